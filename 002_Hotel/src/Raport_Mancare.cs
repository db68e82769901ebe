/*
 * Builds a PDF report of one meal type (breakfast, lunch or dinner, picked by the tipraport
 * string) for the rooms currently occupied, reading rooms and stays from a Firebird database and
 * laying them out with iTextSharp. PrintRaport is the entry point: it creates the output file,
 * then adds the table from PrintRaportMancare and the footer from PrintFoot, in that order.
 * PrintRaportMancare walks the occupied rooms, looks up each room's open stay, and adds a row and
 * running totals when the stay's meal flag and date rule match. A room with no matching open stay
 * is switched to the free-clean state as a side effect of building the report.
 */
using System;
using System.Text;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;


namespace Hotel
{
    public class Raport_Mancare
    {
        /// <summary>
        /// Shared connection used by every query and update here; the class never opens it, so it
        /// must already be open when PrintRaport runs.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfuvf;
        HotelUtils hut;
        /// <summary>
        /// Only the exact strings "MIC DEJUN", "PRANZ" and "CINA" select rows below; any other
        /// value still prints the title and a total row of zeros.
        /// </summary>
        string tipraport="MIC DEJUN";

        /// <summary>
        /// Keeps the caller's connection and helper objects; tipraport is used verbatim both in the
        /// title and in the case-sensitive branch tests.
        /// </summary>
        public Raport_Mancare(FbConnection vfdbcon, HotelUtils hut, VFUtils vfuvf, string tipraport)
        {
            this.vfdbcon = vfdbcon;
            this.vfuvf = vfuvf;
            this.hut = hut;
            this.tipraport = tipraport;
            mylog = new vflog();

        }

        /// <summary>
        /// Turns a label into a token: listed punctuation becomes a space, quotes are dropped, then
        /// runs of one to three spaces become one underscore. Example: "Ion, Pop" becomes "Ion
        /// Pop" and then "Ion_Pop".
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');

        }

        /// <summary>
        /// Cuts a string into pieces of strlength characters joined by "\n". Example with 3:
        /// "abcdefg" gives "abc\ndef\ng", and "abcdef" gives "abc\ndef\n" because the empty
        /// remainder is appended last. strlength must be positive, otherwise the remaining text
        /// never shrinks.
        /// </summary>
        string SplitString(string str2split, int strlength)
        {

            String strrez = "";
            bool continua = false;

            while (continua == false)
            {
                if (str2split.Length < strlength)
                {
                    strrez = strrez + str2split;
                    continua = true;

                }
                else
                {

                    strrez = strrez + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    continua = false;

                }
            }

            return strrez;
        }

        /// <summary>
        /// Adds a provider-neutral parameter to the command; names carry the "@" prefix exactly as
        /// written in the SQL text.
        /// </summary>
        private void AddParam(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value;
            cmd.Parameters.Add(p);
        }

        /// <summary>
        /// Returns a one-column, full-width table of three rows: the logged-in employee's name, the
        /// edit time in the client date format, and a generation line.
        /// </summary>
        private iTextSharp.text.Table PrintFoot()
        {
            iTextSharp.text.Table footer = new iTextSharp.text.Table(1);
            float[] footerwidths = new float[] { 100f };
            footer.Widths = footerwidths;
            footer.WidthPercentage = 100;
            footer.BorderWidth = 0;
            footer.Cellspacing = 2;
            footer.CellsFitPage = false;
            footer.AutoFillEmptyCells = true;


            iTextSharp.text.Cell hc;
            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(20, "Intocmit:" + vfuvf.GetNumeAngajat(vfuvf.loggeduserid), FontFactory.GetFont("Courier", 7)));
            hc.Colspan = 1;
            hc.Border = Rectangle.NO_BORDER;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            footer.AddCell(hc);

 
            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7, "Editat la:" + DateTime.Now.ToString(vfuvf.fullclientdateformat), FontFactory.GetFont("Courier", 7)));
            hc.Colspan = 1;
            hc.Border = Rectangle.NO_BORDER;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            footer.AddCell(hc);


            // The generation line carries the helper's version number and the current year; its
            // top border separates it from the two rows above.
            string strw = "Generat cu ELNOTIX::Imperial Rooms " + hut.VersionNumber + " ©" + DateTime.Now.Year + " www.suitesoft.example ";
            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7, strw, FontFactory.GetFont("Courier", 6)));
            hc.Colspan = 1;
            hc.Border = Rectangle.TOP_BORDER;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            footer.AddCell(hc);




            return footer;
        }


        /// <summary>
        /// Builds the six-column report table: two title rows, a header row, one row per qualifying
        /// room, a total row and a closing blank row.
        /// </summary>
        private iTextSharp.text.Table PrintRaportMancare()
        {
            iTextSharp.text.Table TableRepMancare = new iTextSharp.text.Table(6);
            // Relative column widths (sum 44) stretched to the full page width, so the first and
            // last columns each take 10/44 of it.
            float[] TableRepMancareeaders = new float[] { 10f, 6f, 5f, 5f, 8f, 10f };
            TableRepMancare.Widths = TableRepMancareeaders;
            TableRepMancare.WidthPercentage = 100;
            TableRepMancare.BorderWidth = 0;
            TableRepMancare.Cellspacing = 2;
            TableRepMancare.CellsFitPage = false;
            TableRepMancare.AutoFillEmptyCells = true;


            iTextSharp.text.Cell hc;
            // Header text and title both span all six columns, so each fills a whole row before
            // the column headers start.
            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(20, vfuvf.GetHeadText(), FontFactory.GetFont("Courier", 8)));
            hc.Colspan = 6;
            hc.Border = Rectangle.NO_BORDER;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            TableRepMancare.AddCell(hc);

            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(20, "RAPORT "+tipraport+" PE CAMERA", FontFactory.GetFont("Courier", 10)));
            hc.Colspan = 6;
            hc.Border = Rectangle.NO_BORDER;
            hc.HorizontalAlignment = Element.ALIGN_CENTER;
            TableRepMancare.AddCell(hc);

            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Cam.", FontFactory.GetFont("Courier", 8)));
            hc.Colspan = 1;
            hc.Border = Rectangle.BOX;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            TableRepMancare.AddCell(hc);

            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Tip", FontFactory.GetFont("Courier", 8)));
            hc.Colspan = 1;
            // In iTextSharp border flags 11 is top, bottom and right; the left edge comes from the
            // previous cell's right border, while the first cell in each row uses BOX to draw all
            // four sides.
            hc.Border = 11;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            TableRepMancare.AddCell(hc);

            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Adulti", FontFactory.GetFont("Courier", 8)));
            hc.Colspan = 1;
            hc.Border = 11;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            TableRepMancare.AddCell(hc);


            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Copii", FontFactory.GetFont("Courier", 8)));
            hc.Colspan = 1;
            hc.Border = 11;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            TableRepMancare.AddCell(hc);

            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Brut", FontFactory.GetFont("Courier", 8)));
            hc.Colspan = 1;
            hc.Border = 11;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            TableRepMancare.AddCell(hc);


            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Client", FontFactory.GetFont("Courier", 8)));
            hc.Colspan = 1;
            hc.Border = 11;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            TableRepMancare.AddCell(hc);


            // Running totals for the total row; they grow only for rows actually printed.
            int adultitotal = 0;
            int copiitotal = 0;
            double camtotal = 0;

            IDbCommand dbcom = vfdbcon.CreateCommand();
            // Only rooms in the occupied state are read, and they come back in POZ order, which is
            // the printed row order.
            string selsql = "SELECT ID,NUME,TIP FROM HOTEL_CAMERE WHERE STARE=@STARE ORDER BY POZ";
            dbcom.CommandText = selsql;
            AddParam(dbcom, "@STARE", hut.stare_camera_ocupat);
            IDataReader dbread = dbcom.ExecuteReader();
            // Year 1970 marks "no date read"; the Year > 1970 test further down rejects a stay
            // whose arrival date stayed at this value.
            DateTime dataintrare = new DateTime(1970, 1, 1);
            DateTime dataout = new DateTime(1970, 1, 1);

            int miscareID = -1;
            string nume_client = "";
            int adulti = 0;
            int copii = 0;

            while (dbread.Read())
            {
             
                //setare variabile
                int camid = 0;
                if (!dbread.IsDBNull(0)) camid = dbread.GetInt32(0);
                string numecam = "N/A";
                if (!dbread.IsDBNull(1)) numecam = dbread.GetString(1);
                int tipcam = -1;
                if (!dbread.IsDBNull(2)) tipcam = dbread.GetInt32(2);

                string micdejun = "";
                string pranz = "";
                string cina = "";
                Decimal micdejun_tax = 0;
                Decimal pranz_tax = 0;
                Decimal cina_tax = 0;

                // Reset per room so that -1 after the inner loop means no open stay row matched
                // this room.
                miscareID = -1;
                IDbCommand dbselmisc = vfdbcon.CreateCommand();
                // Selects stays on this room that have arrived by now, have an estimated departure
                // not before now, and have no actual departure recorded.
                dbselmisc.CommandText = "SELECT CLIENT_ID,NUME_CLIENT,ADULTI,COPII,BRUT_ZI,PRODID,DATASOSIRE,MICDEJUN,PRANZ,CINA,MICDEJUN_PRET,PRANZ_PRET,CINA_PRET,DATA_OUT_ESTIMAT,FACTURAT_PE FROM HOTEL_MISCARI WHERE CAMERA_ID=@CAMID AND DATASOSIRE<=@DATASOSIRE AND DATA_OUT_ESTIMAT>=@DATAOUT AND DATA_OUT IS NULL";
                AddParam(dbselmisc, "@CAMID", camid);
                // Both date bounds are the same moment, passed as strings in the database date
                // format rather than as DateTime values.
                AddParam(dbselmisc, "@DATASOSIRE", DateTime.Now.ToString(vfuvf.dblongdateformat));
                AddParam(dbselmisc, "@DATAOUT", DateTime.Now.ToString(vfuvf.dblongdateformat));
                IDataReader dbreadmisc = dbselmisc.ExecuteReader();
                // With several matching stays, each row overwrites the values, so the last row
                // read is the one reported.
                while (dbreadmisc.Read())
                {
                    // Takes CLIENT_ID; a NULL gives 0, which still counts as a found stay because
                    // only -1 means none.
                    miscareID = dbreadmisc.IsDBNull(0) ? 0 : dbreadmisc.GetInt32(0);
                    if (!dbreadmisc.IsDBNull(1)) nume_client = dbreadmisc.GetString(1);
                    if (!dbreadmisc.IsDBNull(2)) adulti = dbreadmisc.GetInt32(2);
                    if (!dbreadmisc.IsDBNull(3)) copii = dbreadmisc.GetInt32(3);
                    if (!dbreadmisc.IsDBNull(4)) { double brut_zi = dbreadmisc.GetDouble(4); };
                    if (!dbreadmisc.IsDBNull(5)) { string prodid = dbreadmisc.GetString(5); }
                    if (!dbreadmisc.IsDBNull(6)) dataintrare = dbreadmisc.GetDateTime(6);
                    if (!dbreadmisc.IsDBNull(7)) { micdejun = dbreadmisc.GetString(7); };
                    if (!dbreadmisc.IsDBNull(8)) { pranz = dbreadmisc.GetString(8); };
                    if (!dbreadmisc.IsDBNull(9)) { cina = dbreadmisc.GetString(9); };
                    if (!dbreadmisc.IsDBNull(10)) micdejun_tax = dbreadmisc.GetDecimal(10);
                    if (!dbreadmisc.IsDBNull(11)) pranz_tax = dbreadmisc.GetDecimal(11);
                    if (!dbreadmisc.IsDBNull(12)) cina_tax = dbreadmisc.GetDecimal(12);
                    if (!dbreadmisc.IsDBNull(13)) dataout = dbreadmisc.GetDateTime(13);
                    if (!dbreadmisc.IsDBNull(14)) { int factpe = dbreadmisc.GetInt32(14); }
                
                }
                // The stay reader is closed before the next room or the update below uses the
                // connection again.
                dbreadmisc.Close();
                dbreadmisc.Dispose();
                dbselmisc.Dispose();

                // A found stay leads to the meal checks; no stay leads to the state update in the
                // else branch.
                if (miscareID != -1)
                {
                    //test validare data
                    if (dataintrare.Year > 1970)
                    {

                        // The meal flag must be exactly "DA"; any other text or NULL (left as "")
                        // skips the room.
                        if (tipraport == "MIC DEJUN" && micdejun == "DA")
                        {
                            // Breakfast counts only guests who arrived before today's midnight:
                            // arrival yesterday at 14:00 is counted, arrival today at 10:00 is
                            // not.
                            if (dataintrare < new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0))
                            {
                                adultitotal = adultitotal + adulti;
                                copiitotal = copiitotal + copii;
                                // The decimal price is summed as a double and printed with double
                                // formatting in the total row.
                                camtotal = camtotal + (double)micdejun_tax;




                                //aici scriere cam
                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, numecam, FontFactory.GetFont("Courier", 8)));
                                // Row cells are added in header order (room, type, adults,
                                // children, price, client) so they line up with the six columns.
                                hc.Colspan = 1;
                                hc.Border = Rectangle.BOX;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);

                               



                                // The room type id read from HOTEL_CAMERE is turned into its short
                                // label by the helper; -1 is passed when TIP was NULL.
                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, hut.GetTipCameraPrescurtare(tipcam), FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);

                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, adulti.ToString(), FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);


                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, copii.ToString(), FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);

                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, micdejun_tax.ToString(), FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);


                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, nume_client, FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);

                            }




                        }


                        // Lunch uses the departure side instead: the estimated departure must be
                        // after today's midnight, so a departure at exactly 00:00 today is
                        // excluded.
                        if (tipraport == "PRANZ" && pranz == "DA")
                        {
                            if (dataout > new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0))
                            {
                                adultitotal = adultitotal + adulti;
                                copiitotal = copiitotal + copii;
                                camtotal = camtotal + (double)pranz_tax;



                                //aici scriere cam
                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, numecam, FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = Rectangle.BOX;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);

                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, hut.GetTipCameraPrescurtare(tipcam), FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);

                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, adulti.ToString(), FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);


                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, copii.ToString(), FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);

                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, pranz_tax.ToString(), FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);


                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, nume_client, FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);

                            }

                        }


                        // Dinner follows the same departure rule as lunch, with its own flag and
                        // price.
                        if (tipraport == "CINA" && cina == "DA")
                        {
                            if (dataout > new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0))
                            {
                                adultitotal = adultitotal + adulti;
                                copiitotal = copiitotal + copii;
                                camtotal = camtotal + (double)cina_tax;




                                //aici scriere cam
                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, numecam, FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = Rectangle.BOX;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);

                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, hut.GetTipCameraPrescurtare(tipcam), FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);

                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, adulti.ToString(), FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);


                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, copii.ToString(), FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);

                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, cina_tax.ToString(), FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);


                                hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, nume_client, FontFactory.GetFont("Courier", 8)));
                                hc.Colspan = 1;
                                hc.Border = 11;
                                hc.HorizontalAlignment = Element.ALIGN_LEFT;
                                TableRepMancare.AddCell(hc);

                            }



                        }
                    }
                }
                else
                {

                    // An occupied room with no open stay is set to the free-clean state in the
                    // database. This runs while the room reader is still open, so each such room
                    // is updated during the same pass that reads them.
                    dbselmisc = vfdbcon.CreateCommand();
                    dbselmisc.CommandText = "UPDATE HOTEL_CAMERE SET STARE=@STARE WHERE ID=@ID";
                    AddParam(dbselmisc, "@STARE", hut.stare_camera_liber_curat);
                    AddParam(dbselmisc, "@ID", camid);
                    dbselmisc.ExecuteNonQuery();
                    dbselmisc.Dispose();
                }
            }

            // Readers and commands are released only after the loop, so the room reader stays open
            // across all the stay queries and updates.
            dbread.Close();
            dbread.Dispose();
            dbcom.Dispose();



            //footer

            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7, "TOTAL", FontFactory.GetFont("Courier", 8)));
            // TOTAL spans two columns, so with the four one-column cells that follow the row fills
            // exactly six columns.
            hc.Colspan = 2;
            hc.Border = 13;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            TableRepMancare.AddCell(hc);

            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7, adultitotal.ToString(), FontFactory.GetFont("Courier", 8)));
            hc.Colspan = 1;
            hc.Border = 9;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            TableRepMancare.AddCell(hc);

            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7, copiitotal.ToString(), FontFactory.GetFont("Courier", 8)));
            hc.Colspan = 1;
            hc.Border = 9;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            TableRepMancare.AddCell(hc);

            // Sum of the chosen meal's prices for the printed rows.
            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7, camtotal.ToString(), FontFactory.GetFont("Courier", 8)));
            hc.Colspan = 1;
            hc.Border = 9;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            TableRepMancare.AddCell(hc);

            // Empty cell under the client column completes the total row.
            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7, "", FontFactory.GetFont("Courier", 8)));
            hc.Colspan = 1;
            hc.Border = 9;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            TableRepMancare.AddCell(hc);

          
            // Full-width blank row whose top border closes off the table.
            hc = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", FontFactory.GetFont("Courier", 8)));
            hc.Colspan = 6;
            hc.Border = Rectangle.TOP_BORDER;
            hc.HorizontalAlignment = Element.ALIGN_LEFT;
            TableRepMancare.AddCell(hc);


            return TableRepMancare;



        }








        /// <summary>
        /// Creates the Rapoarte folder when needed and writes a file whose name carries the current
        /// time in filenameformat. "" is returned instead of the path if a DocumentException or
        /// IOException was caught and logged to the error console.
        /// </summary>
        public string PrintRaport()
        {

            // The Rapoarte folder under root_path is created on first use so the file stream below
            // can be opened.
            if (!System.IO.Directory.Exists(vfuvf.root_path + @"/Rapoarte"))
                System.IO.Directory.CreateDirectory(vfuvf.root_path + @"/Rapoarte");

            // Example name: root_path + "/Rapoarte/Raport_Mancare" + current time in
            // filenameformat + ".pdf"; FileMode.Create overwrites a file with the same name.
            string fname = vfuvf.root_path + @"/Rapoarte/Raport_Mancare" + DateTime.Now.ToString(vfuvf.filenameformat) + ".pdf";



            // A4 page; the metadata is set before Open so it is written into the file.
            iTextSharp.text.Document document = new iTextSharp.text.Document(PageSize.A4);
            document.AddAuthor("Contoso WebWorks [http://www.contosoweb.example]");
            document.AddSubject("ELNOTIX::ImperialRooms Raport Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {
                // The writer must be attached to the document before Open, otherwise nothing is
                // written to the file stream.
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, new FileStream(fname, FileMode.Create));
                document.Open();




                // The data table goes first and the footer second, so the footer follows the
                // totals.
                document.Add(PrintRaportMancare());

                document.Add(PrintFoot());


            }
            catch (DocumentException de)
            {
                // The error goes to standard error only, and the empty name tells the caller no
                // report was produced.
                System.Console.Error.WriteLine(de.Message);
                fname = "";
            }
            catch (System.IO.IOException ioe)
            {
                System.Console.Error.WriteLine(ioe.Message);
                fname = "";
            }





            // Close runs whether or not an exception was caught; it finishes the PDF and flushes
            // it to the file.
            document.Close();


            // Either the full path of the new PDF or "" when a caught exception occurred.
            return fname;




        }

    }
}
