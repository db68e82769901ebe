/*
 * Builds two price-change reports as iTextSharp tables from a Firebird database. The first lists
 * every price-change line of one PV id, and the second summarises all PV headers dated in one
 * month. GenPdf and GenPdfLuna store their argument in the PvId or lunaCentr field, open a
 * document at a fixed path under vfu.root_path, and then call the matching private builder. Each
 * builder reads that field, runs its queries on the shared connection and returns a filled Table.
 * The single-PV builder also writes a CSV copy of its lines next to the PDF. Errors inside a
 * builder are logged, and the partly built table is still returned.
 */
using System;
using System.Text;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using System.IO;

namespace ObneTra
{
    class RapModifPretPdf
    {
        /// <summary>
        /// Builds the landscape report for the PV id held in the PvId field, so GenPdf must set
        /// that field first. It adds title rows and reads the MODIFICARI_PRET_PV header for date,
        /// employee and category. It then adds one row per MODIFICARI_PRET line and ends with old
        /// value, new value, total change split by tax rate, and footer rows. Along the way it
        /// writes pv_&lt;PvId&gt;.csv with the title lines and one record per line.
        /// </summary>
        iTextSharp.text.Table GenPdfProcesVerbal()
        {

            // The ten columns are number, change date, product code, barcode, name, quantity, old
            // price, new price, rate and change in value; every row below sets Colspan so its
            // cells add up to ten.
            iTextSharp.text.Table mytable = new iTextSharp.text.Table(10);
            // Relative widths sum to 420, so the name column gets 150/420 (about 36%) and the
            // number column 20/420 (under 5%); the array length must equal the column count.
            float[] widthstable = { 20, 30, 35, 35,150, 30, 30, 30, 30, 30};
            mytable.Widths = widthstable;
            mytable.WidthPercentage = 100;
            mytable.BorderWidth = 0;
            mytable.BorderColor = iTextSharp.text.Color.GRAY;
            mytable.Cellspacing = 1;
            // CellsFitPage keeps a row from being split across pages, and AutoFillEmptyCells pads
            // an incomplete row with empty cells.
            mytable.CellsFitPage = true;
            mytable.AutoFillEmptyCells = true;
            iTextSharp.text.Cell mycell;
            // Running totals over all lines: dsumval is quantity times old price, dtotalvalneta is
            // quantity times new price, dval is total quantity, and dtotaldif is the sum of the
            // rounded per-line changes.
            decimal dsumval = 0;
            decimal dtotaldif = 0;
            decimal dval = 0;
            decimal dtotalvalneta = 0;
            // Copied from iPozitii after the loop and printed in the closing count sentence.
            int nrPozitii = 0;
            try
            {
                //head
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.GetHeadText(), iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER, 10)));
                // Spanning all ten columns gives the company heading its own borderless full-width
                // row.
                mycell.Colspan = 10;
                mycell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mytable.AddCell(mycell);

                //validare director todaydate savedir
                if (!Directory.Exists(vfu.root_path + "/ProcesVerbalDeModificarePret"))
                {
                    // The CSV below is written into this folder, so the folder has to exist before
                    // CreateText runs.
                    Directory.CreateDirectory(vfu.root_path + "/ProcesVerbalDeModificarePret");
                }
                //validare file

                string myfile = vfu.root_path + "/ProcesVerbalDeModificarePret/pv_" + PvId + ".csv";

                // Removes a CSV left by an earlier run for the same PV id, so the file holds only
                // this run's output.
                if (File.Exists(myfile)) { File.Delete(myfile); }

                System.IO.FileInfo MyFile = new System.IO.FileInfo(myfile);
                // The writer stays open through the line loop and is closed after the totals,
                // before the footer cells are added; each W.WriteLine below adds one CSV line.
                System.IO.StreamWriter W = MyFile.CreateText();
                //ANTET

                string mymsg = "PROCES VERBAL DE MODIFICARE A PRETURILOR";
                // The title goes into a 12-point PDF cell and also, unquoted, becomes the first
                // CSV line.
                iTextSharp.text.Phrase myphrase = new iTextSharp.text.Phrase(10, mymsg
                     , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER, 12));
                W.WriteLine(mymsg);
                mycell = new iTextSharp.text.Cell(myphrase);
                mycell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.Colspan = 10;
                mytable.AddCell(mycell);

                //query antet
                DateTime dtP = DateTime.Now;
                // Both ids stay -1 when the header row is missing or the column is null, and -1 is
                // then passed to the name lookups below.
                int GestId = -1;
                int AngajatId = -1;
                FbCommand dbcmd = vfdbcon.CreateCommand();
                // Reads the PV header by position: 0 value with tax, 1 employee, 2 PV date, 3
                // category. Only the first row returned is used.
                dbcmd.CommandText = "SELECT VALOARE_CU_TVA,ANGAJAT_ID,DATA_PV,GESTID FROM MODIFICARI_PRET_PV WHERE ID=@PVID";
                dbcmd.Parameters.AddWithValue("@PVID", this.PvId);
                IDataReader rd = dbcmd.ExecuteReader();
                // If no header row exists, dtP stays the current time and both ids stay -1, and
                // the report is still built.
                if(rd.Read())
                {
                    if (!rd.IsDBNull(0))
                    {
                        rd.GetDecimal(0);
                    }
                    if (!rd.IsDBNull(1))
                    {
                        // The employee id feeds the GESTIONAR line.
                        AngajatId = rd.GetInt32(1);
                    }
                    if (!rd.IsDBNull(2))
                    {
                        // The PV date feeds the header line and the 1970 check below.
                        dtP = rd.GetDateTime(2);
                    }
                    if (!rd.IsDBNull(3))
                    {
                        // The category id feeds the Gestiunea name in the header line.
                        GestId = rd.GetInt32(3);
                    }
                    
                }
                // The reader and command are released before dbcmd is reassigned for the next
                // query on the same connection.
                rd.Close();
                rd.Dispose();
                dbcmd.Dispose();
                // A header date in the year 1970 is replaced by a change date of one of the PV's
                // lines. A null or missing header date is not replaced, because dtP then holds
                // DateTime.Now.
                if(dtP.Year==1970)
                {
                    dbcmd = vfdbcon.CreateCommand();
                    // FIRST 1 without ORDER BY takes whichever matching line the database returns
                    // first; if none matches, dtP keeps its 1970 value.
                    dbcmd.CommandText = "SELECT FIRST 1 DATA_MODIF FROM MODIFICARI_PRET WHERE PVID=@PVID";
                    dbcmd.Parameters.AddWithValue("@PVID", this.PvId);
                    rd = dbcmd.ExecuteReader();
                    if(rd.Read())
                    {
                        if(!rd.IsDBNull(0))
                        {
                            dtP = rd.GetDateTime(0);
                        }
                    }
                    rd.Close();
                    rd.Dispose();
                    dbcmd.Dispose();
                }

                // Header line with PV number, date in vfu.clientdateformat and the category name
                // looked up from GestId; the same text goes to the CSV.
                mymsg = "Nr. " + this.PvId + " Data: " + dtP.ToString(vfu.clientdateformat) + "  Gestiunea: " + vfu.GetNumeCategorie(GestId);
                iTextSharp.text.Phrase myp = new iTextSharp.text.Phrase(10, mymsg
                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER, 10));
                W.WriteLine(mymsg);
                mycell = new iTextSharp.text.Cell(myp);
                mycell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.Colspan = 10;
                mytable.AddCell(mycell);

                // The employee name is looked up from AngajatId, which is -1 when the header gave
                // none.
                mymsg= "GESTIONAR: " + vfu.GetNumeAngajat(AngajatId);
                iTextSharp.text.Phrase myp2 = new iTextSharp.text.Phrase(10, mymsg
                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER, 10));
                W.WriteLine(mymsg);
                mycell = new iTextSharp.text.Cell(myp2);
                mycell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.Colspan = 10;
                mytable.AddCell(mycell);

                // Column header row: the first cell gets a full BOX border and the other nine get
                // border 11, so neighbouring cells do not draw their shared edge twice.
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Nr.Crt."
                                 , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                 8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = iTextSharp.text.Rectangle.BOX;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Data.Modif."
                                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                // Border is an iTextSharp bit mask with TOP 1, BOTTOM 2, LEFT 4 and RIGHT 8. The
                // value 11 is 1+2+8, every side but the left, which the cell to its left already
                // draws as its right edge.
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);

                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Cod produs"
                                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);


                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Cod bare"
                                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Denumire produs"
                                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Cantitatea"
                                 , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                 8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Val.Initiala"
                                 , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                 8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);

                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Val.Finala"
                                 , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                 8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);


                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Tva"
                                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);

                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Modificari valoare gestiune"
                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);

                // The CSV header has nine fields, one fewer than the PDF because it has no change
                // date column; the records written in the loop follow this order.
                W.WriteLine("\"Nr.Crt.\",\"Cod produs\",\"Cod bare\",\"Denumire produs\",\"Cantitatea\",\"Val.Initiala\",\"Val.Finala\",\"Tva\",\"Modificari valoare gestiune\"");

                //data
                string dbstr = "SELECT ID,CANT,PROD_ID,BARCODE,BRUT_VECHI,BRUT_NOU,NUME,DATA_MODIF,PVID FROM MODIFICARI_PRET WHERE PVID=@PVID";
                // Selects all lines of this PV in whatever order the database returns them.
                // Columns 0 to 7 are read by position below, so the select list order must stay as
                // it is.
                dbcmd = vfdbcon.CreateCommand();
                dbcmd.CommandText = dbstr;
                dbcmd.Parameters.AddWithValue("@PVID", PvId);
                rd = dbcmd.ExecuteReader();
                // iPozitii numbers the lines from 1. The three cur sums collect the per-line
                // change of products whose rate is 19, 9 or 5.
                int iPozitii = 0;
                decimal curTVA19 = 0;
                decimal curTVA9 = 0;
                decimal curTVA5 = 0;



                // Each pass reads one line, updates the totals, and appends ten PDF cells and one
                // CSV record.
                while (rd.Read()) //citire info per produs
                {
                    int iDocId = 0;
                    if (!rd.IsDBNull(0))
                    {
                        iDocId = rd.GetInt32(0);
                    }
                    decimal valcant = 0;
                    // Null columns fall back to 0 or an empty string. A line with a null quantity
                    // therefore adds 0 to every total but still gets a number and a row.
                    if (!rd.IsDBNull(1))
                    {
                        valcant = rd.GetDecimal(1);
                    }
                    string cod = "";
                    if (!rd.IsDBNull(2))
                    {
                        cod = rd.GetString(2);
                    }
                    string barcod = "";
                    if (!rd.IsDBNull(3))
                    {
                        barcod = rd.GetString(3);
                    }
                    decimal valinit = 0;
                    if (!rd.IsDBNull(4))
                    {
                        valinit = rd.GetDecimal(4);
                    }
                    decimal valfinal = 0;
                    if (!rd.IsDBNull(5))
                    {
                        valfinal = rd.GetDecimal(5);
                    }
                    string den = "";
                    if (!rd.IsDBNull(6))
                    {
                        den = rd.GetString(6);
                    }
                    // A null change date is shown as the current time.
                    DateTime dt = DateTime.Now;
                    if (!rd.IsDBNull(7))
                    {
                        dt = rd.GetDateTime(7);
                    }
                    // Change in stock value for the line, rounded to 2 decimals with halves away
                    // from zero. Quantity 2.5, old 4.10, new 4.37 gives 2.5 × 0.27 = 0.675, shown
                    // as 0.68; the reverse change gives -0.68.
                    decimal diferenta = Math.Round(valcant * (valfinal - valinit), 2, MidpointRounding.AwayFromZero);

                    // Old and new values are summed unrounded and rounded once after the loop,
                    // while dtotaldif sums already rounded lines. The printed change total can
                    // therefore differ from new minus old by a few hundredths.
                    dsumval += valcant * valinit;
                    dtotalvalneta += valcant * valfinal;

                    // iPozitii counts lines, and dval adds their quantities for the closing
                    // sentence.
                    iPozitii++;
                    dval += valcant;
                    dtotaldif += diferenta;

                    // The rate comes from the product code through two vfu lookups. The cast to
                    // int drops any fraction, so a rate of 9.5 would be treated as 9.
                    int tvaId = vfu.GetTvaId4Produs(cod);
                    int tvaVal = (int)(vfu.GetValueTva(tvaId));
                    // Only rates 19, 9 and 5 have a bucket. A line with any other rate appears in
                    // the table and in dtotaldif but in none of the three partial sums.
                    if (tvaVal == 19)
                    { curTVA19 += diferenta; }
                    if (tvaVal == 9)
                    { curTVA9 += diferenta; }
                    if (tvaVal == 5)
                    { curTVA5 += diferenta; }

                    // Row cells follow the header's column order; the first has a full box and the
                    // next four use border 11, as in the header row.
                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, iPozitii.ToString()
                                     , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                     8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    mycell.Border = iTextSharp.text.Rectangle.BOX;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);
                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, dt.ToString(vfu.clientdateformat)
                                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                    8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    mycell.Border = 11;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);

                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, cod
                                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                    8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    mycell.Border = 11;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);
                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, barcod
                                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                    8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    mycell.Border = 11;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);
                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, den
                                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                    8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    mycell.Border = 11;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);
                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, valcant.ToString()
                                 , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                 8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    // From the quantity onward the cells use border 10 (BOTTOM 2 + RIGHT 8), with
                    // no top and no left, since the row above and the cell to the left draw those
                    // edges.
                    mycell.Border = 10;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);
                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, valinit.ToString()
                                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                    8)));
                    // Prices, rate and change are centered, while the text columns and quantity
                    // are left-aligned.
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    mycell.Border = 10;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);
                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, valfinal.ToString()
                                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                    8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    mycell.Border = 10;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);
                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, tvaVal.ToString()
                                 , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                 8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    mycell.Border = 10;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);

                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, diferenta.ToString()
                                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                    8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    mycell.Border = 10;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);
                    // Text fields are wrapped in quotes, and embedded quotes are doubled.
                    // Numbers use the current culture's ToString; every caller runs on the UI
                    // thread, which the program sets to en-US, so the decimal mark is a dot.
                    W.WriteLine(iPozitii.ToString() + ",\"" + cod.Replace("\"", "\"\"") + "\",\"" + barcod.Replace("\"", "\"\"") + "\",\"" + den.Replace("\"", "\"\"") + "\"," + valcant.ToString() + "," + valinit + "," + valfinal + "," + tvaVal + "," + diferenta);
                }
                // With the line reader closed, the running totals are final.
                rd.Close();
                rd.Dispose();
                dbcmd.Dispose();
                nrPozitii = iPozitii;
                // Both value totals are rounded once to 2 decimals with halves away from zero,
                // like each line's change.
                dsumval = Math.Round(dsumval, 2, MidpointRounding.AwayFromZero);
                dtotalvalneta = Math.Round(dtotalvalneta, 2, MidpointRounding.AwayFromZero);

                // Each summary row is a five-column label plus a five-column value, filling the
                // ten columns.
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Valoare de gestiune veche:"
                   , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                   8)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                // Border 14 is BOTTOM 2 + LEFT 4 + RIGHT 8, so the label closes the table's left
                // edge while the row above supplies the top.
                mycell.Border = 14;
                mycell.Colspan = 5;
                mytable.AddCell(mycell);
                // Totals are followed by a space and vfu.ExchangeId.
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, dsumval.ToString() + " " + vfu.ExchangeId
                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                    8)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.Border = 10;
                mycell.Colspan = 5;
                mytable.AddCell(mycell);

                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Valoare de gestiune noua:"
                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                    8)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.Border = 14;
                mycell.Colspan = 5;
                mytable.AddCell(mycell);
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, dtotalvalneta.ToString() + " " + vfu.ExchangeId
                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                    8)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.Border = 10;
                mycell.Colspan = 5;
                mytable.AddCell(mycell);
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Total modificari valoare gestiune:"
                   , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                   8)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.Border = 14;
                mycell.Colspan = 5;
                mytable.AddCell(mycell);
                string msgmys = dtotaldif.ToString() + " " + vfu.ExchangeId
                    + "\n\nDin care: \n19%: "
                    + curTVA19 + vfu.ExchangeId + " (tva: " + vfu.CALC_GetTvaValueFromBrut(curTVA19, 19) + ")"
                            + "\n 9%: "
                            + curTVA9 + vfu.ExchangeId + " (tva: " + vfu.CALC_GetTvaValueFromBrut(curTVA9, 9) + ")"
                            + "\n 5%: "
                            + curTVA5 + vfu.ExchangeId + " (tva: " + vfu.CALC_GetTvaValueFromBrut(curTVA5, 5) + ")\n";

                // One cell holds the total change and, on separate lines, the parts from 19%, 9%
                // and 5% products, each with the amount vfu.CALC_GetTvaValueFromBrut returns for
                // it. Lines at other rates add to the total only, so the three parts need not sum
                // to it.
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, msgmys
                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                    8)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.Border = 10;
                mycell.Colspan = 5;
                mytable.AddCell(mycell);



                //end fisier
                W.Close();
                // The CSV ends here, holding the title lines, the header and one record per line
                // but none of the totals or footer text added below.
                W.Dispose();

                //generare pdf

                string VF_SIGN_MSG = "Generat cu ELNOTIX::POS v." + vfu.VersionNumber + " ©" + DateTime.Now.Year + " www.elnotix.ro " + "\n";

                // Signature row in 5-point type with the program version and the current year,
                // spanning all ten columns.
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(6, VF_SIGN_MSG
                  , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                  5)));

                mycell.Colspan = 10;
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.BorderWidth = 0;
                mytable.AddCell(mycell);

                // Closing count sentence: three lines with quantities 1, 2 and 0.5 give 3
                // positions and 3.5 units. dval is printed unrounded.
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Acest proces verbal contine " + nrPozitii + " pozitii si " + dval + " unitati"
                  , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                  8)));

                mycell.Colspan = 10;
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                mytable.AddCell(mycell);

                // Leading 20 instead of 10 leaves extra vertical space around the employee label.
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(20, "Gestionar: "
                  , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                  8, iTextSharp.text.Font.BOLD)));

                mycell.Colspan = 10;
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                mytable.AddCell(mycell);


            }
            catch (Exception)
            {

                // Any exception in the builder is logged with a fixed text and swallowed, so the
                // caller receives the rows added before the failure.
                mylog.LogMessage("RapModifPret::GenPdfForDay");
            }
            // The table is returned even after an error, and GenPdf adds it to the open document.
            return mytable;

        }
        /// <summary>
        /// Builds the monthly summary for the month in lunaCentr, which GenPdfLuna sets first. It
        /// adds one row per PV header dated in that month, with its gross value and per-rate gross
        /// parts. A total row follows, in which each rate's tax is computed from that rate's sum.
        /// No CSV is written.
        /// </summary>
        iTextSharp.text.Table GenPdfProcesVerbalLunar()
            {
            // The seven columns are number, PV number, date, gross, and gross at 19%, 9% and 5%;
            // the widths sum to 210, so each 30 is about 14% of the row.
            iTextSharp.text.Table mytable = new iTextSharp.text.Table(7);
            float[] widthstable = { 20, 30, 35, 35, 30, 30, 30};
            mytable.Widths = widthstable;
            mytable.WidthPercentage = 100;
            mytable.BorderWidth = 0;
            mytable.BorderColor = iTextSharp.text.Color.GRAY;
            mytable.Cellspacing = 1;
            mytable.CellsFitPage = true;
            mytable.AutoFillEmptyCells = true;
            iTextSharp.text.Cell mycell;
            // Per-rate gross sums and the overall gross total are added up per header row and
            // printed in the total row.
            decimal i19 = 0;
            decimal i9 = 0;
            decimal i5 = 0;
            decimal dtotal = 0;
            try
            {
                //head
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.GetHeadText(), iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER, 10)));
                mycell.Colspan = 7;
                mycell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mytable.AddCell(mycell);

                //validare director todaydate savedir
                if (!Directory.Exists(vfu.root_path + "/ProcesVerbalDeModificarePret"))
                {
                    // The folder is ensured here as well, although this builder writes no file
                    // itself.
                    Directory.CreateDirectory(vfu.root_path + "/ProcesVerbalDeModificarePret");
                }

                //ANTET
                
                string mymsg = "Centralizator PROCES VERBAL DE MODIFICARE A PRETURILOR pe luna " + this.lunaCentr.ToString("MM yyyy");
                // The title shows the month as a two-digit month and four-digit year; month 3
                // prints as 03 followed by the year.
                iTextSharp.text.Phrase myphrase = new iTextSharp.text.Phrase(10, mymsg
                     , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER, 12));
                
                mycell = new iTextSharp.text.Cell(myphrase);
                mycell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.Colspan = 7;
                mytable.AddCell(mycell);

                //query antet
                DateTime dtB = new DateTime(this.lunaCentr.Year, this.lunaCentr.Month, 1, 0, 0, 0);
                // dtB is midnight on day 1 of lunaCentr's month, whatever its day and time. dtE is
                // one second before day 1 of the next month, i.e. the month's last day at
                // 23:59:59. AddMonths rolls month 12 into month 1 of the next year.
                DateTime dtE = dtB.AddMonths(1).AddSeconds(-1);
                // The header row is bordered like the single report, with a full box first and
                // border 11 after it.
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Nr.Crt."
                                 , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                 8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = iTextSharp.text.Rectangle.BOX;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "PV Nr."
                                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);

                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Data"
                                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);

                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Brut"
                                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);


                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Brut 19%"
                                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);

                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Brut 9%"
                                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Brut 5%"
               , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
               8, iTextSharp.text.Font.BOLD)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);

                //data
                string dbstr = "SELECT VALOARE_CU_TVA,ANGAJAT_ID,DATA_PV,GESTID,BRUT_19,BRUT_9,BRUT_5,ID FROM MODIFICARI_PRET_PV WHERE DATA_PV>=@DTB AND DATA_PV<@DTE ORDER BY DATA_PV,ID";
                
                // Selects headers with DATA_PV from dtB inclusive up to dtE exclusive, ordered by
                // date and then id so numbering follows time. Columns 0 to 7 are read by position.
                FbCommand dbcmd = vfdbcon.CreateCommand();
                
                dbcmd.CommandText = dbstr;
                dbcmd.Parameters.AddWithValue("@DTB", dtB);
                dbcmd.Parameters.AddWithValue("@DTE", dtE);
                IDataReader rd = dbcmd.ExecuteReader();
                int iPozitii = 0;
                // Each pass handles one PV header and adds seven cells.
                while (rd.Read())
                {
                    int cAngId = 0;
                    int cGestId = 0;
                    int vPvNr = 0;
                    // The counter is incremented before any column is read, so numbering runs 1,
                    // 2, 3 whatever the values are.
                    iPozitii++;
                    decimal ValoareCuTVA = 0;
                    if (!rd.IsDBNull(0))
                    {
                        ValoareCuTVA = rd.GetDecimal(0);
                    }
                    if (!rd.IsDBNull(1))
                    {
                        cAngId = rd.GetInt32(1);
                    }
                    // A null PV date is shown as the current time.
                    DateTime dtPv =  DateTime.Now;
                    if (!rd.IsDBNull(2))
                    {
                        dtPv = rd.GetDateTime(2);
                    }
                    if (!rd.IsDBNull(3))
                    {
                        cGestId = rd.GetInt32(3);
                    }
                    decimal vBrutTVA19 = 0;
                    if (!rd.IsDBNull(4))
                    {
                        vBrutTVA19 = rd.GetDecimal(4);
                    }
                    decimal vBrutTVA9 = 0;
                    if (!rd.IsDBNull(5))
                    {
                        vBrutTVA9 = rd.GetDecimal(5);
                    }
                    decimal vBrutTVA5 = 0;
                    if (!rd.IsDBNull(6))
                    {
                        vBrutTVA5 = rd.GetDecimal(6);
                    }
                    if (!rd.IsDBNull(7))
                    {
                        vPvNr = rd.GetInt32(7);
                    }
                    // As in the single report, a 1970 date is replaced by the first change date
                    // returned for that PV. Here the replacement runs as a second command while
                    // the outer reader is still open. It changes only the printed date, not which
                    // headers were selected.
                    if (dtPv.Year == 1970)
                    {
                        FbCommand dbcmd2 = vfdbcon.CreateCommand();
                        dbcmd2.CommandText = "SELECT FIRST 1 DATA_MODIF FROM MODIFICARI_PRET WHERE PVID=@PVID";
                        dbcmd2.Parameters.AddWithValue("@PVID", vPvNr);
                        IDataReader rd2 = dbcmd2.ExecuteReader();
                        if (rd2.Read())
                        {
                            if (!rd2.IsDBNull(0))
                            {
                                dtPv = rd2.GetDateTime(0);
                            }
                        }
                        rd2.Close();
                        rd2.Dispose();
                        dbcmd2.Dispose();
                    }

                    // Per-row values are summed unrounded; they come from the header's stored
                    // columns and are not recalculated from its lines.
                    i19 += vBrutTVA19;
                    i9 += vBrutTVA9;
                    i5 += vBrutTVA5;
                    dtotal += ValoareCuTVA;

                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, iPozitii.ToString()
                                     , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                     8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    mycell.Border = iTextSharp.text.Rectangle.BOX;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);
                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vPvNr.ToString()
                                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                    8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    mycell.Border = 11;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);
                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, dtPv.ToString(vfu.clientdateformat)
                                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                    8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    mycell.Border = 11;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);
                    // Money columns are formatted by vfu.DoubleToString with false, followed by a
                    // trailing space, and right-aligned.
                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.DoubleToString(ValoareCuTVA,false) + " "
                                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                    8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    mycell.Border = 11;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);

                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.DoubleToString( vBrutTVA19,false) + " "
                                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                    8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    mycell.Border = 11;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);
                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.DoubleToString(vBrutTVA9,false) + " "
                                    , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                    8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    mycell.Border = 11;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);
                    mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.DoubleToString(vBrutTVA5,false) + " "
                   , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                   8)));
                    mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    // The last cell uses border 10, like the last column of the single report's
                    // rows.
                    mycell.Border = 10;
                    mycell.Colspan = 1;
                    mytable.AddCell(mycell);
                 
                }
                // The reader is released before the total row is drawn.
                rd.Close();
                rd.Dispose();
                dbcmd.Dispose();

                /****************************************************
                 * TOTAL  
                 * *************************************+*/
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Total:"
                   , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                   8)));
                // The label spans the first three columns, so the four sums line up under Brut,
                // 19%, 9% and 5%.
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.Border = iTextSharp.text.Rectangle.BOX;
                mycell.Colspan = 3;
                mytable.AddCell(mycell);
                // Tax is computed once from each rate's month sum rather than per PV, so any
                // rounding inside vfu.CALC_GetTvaValueFromBrut applies once per rate.
                var sTVa19 = vfu.CALC_GetTvaValueFromBrut(i19, 19);
                var sTVa9 = vfu.CALC_GetTvaValueFromBrut(i9, 9);
                var sTVa5 = vfu.CALC_GetTvaValueFromBrut(i5, 5);
                // Overall tax is the sum of the three per-rate amounts; no tax is computed from
                // dtotal itself.
                var sTotalTva = sTVa19 + sTVa9 + sTVa5;
                // Each total cell shows the gross sum and, on a second line, its tax.
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.DoubleToString(dtotal, false) + "\nTva:" + vfu.DoubleToString(sTotalTva, false)
                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                8)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);

                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.DoubleToString(i19, false) + "\nTva:" + vfu.DoubleToString(sTVa19, false)
                                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                8)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.DoubleToString( i9,false) + "\nTva:" + vfu.DoubleToString(sTVa9, false)
                                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                8)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                mycell.Border = 11;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.DoubleToString( i5, false) + "\nTva:" + vfu.DoubleToString(sTVa5, false)
                                , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                                8)));
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                mycell.Border = 10;
                mycell.Colspan = 1;
                mytable.AddCell(mycell);

                //generare pdf

                string VF_SIGN_MSG = "Generat cu ELNOTIX::POS v." + vfu.VersionNumber + " ©" + DateTime.Now.Year + " www.elnotix.ro " + "\n";

                // The signature row is the same as in the single report but spans seven columns.
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(6, VF_SIGN_MSG
                  , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                  5)));

                mycell.Colspan = 7;
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.BorderWidth = 0;
                mytable.AddCell(mycell);

                // Leading 20 leaves extra vertical space around the employee label.
                mycell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(20, "Gestionar: "
                  , iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.COURIER,
                  8, iTextSharp.text.Font.BOLD)));

                mycell.Colspan = 7;
                mycell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                mycell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                mytable.AddCell(mycell);


            }
            catch (Exception)
            {

                // The error is logged with the same fixed text as the single report, and the
                // partial table is returned.
                mylog.LogMessage("RapModifPret::GenPdfForDay");
            }
            return mytable;

        }
        /// <summary>
        /// Shared Firebird connection on which every query here runs; it has to be open before
        /// either builder is called.
        /// </summary>
        private FbConnection vfdbcon;
        /// <summary>
        /// Log target for errors the builders and public methods catch; it is created in the
        /// constructor.
        /// </summary>
        vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// PV id read by GenPdfProcesVerbal; it stays -1 until GenPdf sets it.
        /// </summary>
        int PvId = -1;
        /// <summary>
        /// Month read by GenPdfProcesVerbalLunar, of which only the year and month are used;
        /// GenPdfLuna sets it.
        /// </summary>
        DateTime lunaCentr = DateTime.Now;
        /// <summary>
        /// Keeps the given connection and utility object and creates its own log.
        /// </summary>
        public RapModifPretPdf(FbConnection vfdbcon,VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }
        /// <summary>
        /// Writes pv_&lt;PvId&gt;.pdf into the report folder and returns its path; the builder also
        /// rewrites pv_&lt;PvId&gt;.csv beside it.
        /// </summary>
        public String GenPdf(int PvId)
        {
            string savedir = vfu.root_path + "/ProcesVerbalDeModificarePret/pv_" + PvId + ".pdf";
            // Must be set before GenPdfProcesVerbal runs, since the builder reads the field rather
            // than a parameter.
            this.PvId = PvId;
            // A4 is turned to landscape to give the ten columns more width.
            iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4.Rotate());
            doc.AddAuthor("ELNOTIX::POS[www.elnotix.ro]");
            doc.AddSubject("PV modificare preti");
            doc.AddCreator("ELNOTIX Technologies");
            try
            {   //validare existenta director 
                // The folder must exist before the FileStream opens; otherwise a
                // DirectoryNotFoundException, which is an IOException, is thrown and caught below.
                if (!Directory.Exists(vfu.root_path + "/ProcesVerbalDeModificarePret"))
                {
                    Directory.CreateDirectory(vfu.root_path + "/ProcesVerbalDeModificarePret");
                }
                // FileMode.Create creates or truncates the file. The writer is bound to doc, so
                // content added after Open goes to this stream.
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, new FileStream(savedir, FileMode.Create));
                // The document must be opened before anything is added to it.
                doc.Open();

                // Errors inside the builder never reach this method; only the returned table,
                // complete or partial, is added.
                iTextSharp.text.Table armyTable = GenPdfProcesVerbal();


                doc.Add(armyTable);




            }
            catch (iTextSharp.text.DocumentException de)
            {
                // Only DocumentException and IOException are caught and logged; any other
                // exception type leaves this method.
                mylog.LogMessage("GENPDF::" + de.ToString());
            }
            catch (IOException ioe)
            {
                mylog.LogMessage("GENPDF::" + ioe.ToString());
            }

            // Closing the document finishes writing the PDF.
            doc.Close();
            // The path is returned whether or not the PDF was written.
            return savedir;
        }
        /// <summary>
        /// Writes the monthly summary PDF for lunaCentr's month and returns its path.
        /// </summary>
        public String GenPdfLuna(DateTime lunaCentr)
        {
            // Stored before the builder runs, because GenPdfLuna's builder reads this field.
            this.lunaCentr = lunaCentr;
            // The name joins pv_centralizator_ with the year and the current culture's abbreviated
            // month name. The file name therefore depends on culture, and a rerun for the same
            // month overwrites the file.
            string savedir = vfu.root_path + "/ProcesVerbalDeModificarePret/pv_centralizator_"+lunaCentr.ToString("yyyy_MMM")+".pdf";
            // Uses portrait A4, unlike the landscape single report.
            iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
            doc.AddAuthor("ELNOTIX::POS[www.elnotix.ro]");
            doc.AddSubject("Centralizator PV pret");
            doc.AddCreator("ELNOTIX Technologies");
            try
            {   //validare existenta director 
                if (!Directory.Exists(vfu.root_path + "/ProcesVerbalDeModificarePret"))
                {
                    Directory.CreateDirectory(vfu.root_path + "/ProcesVerbalDeModificarePret");
                }
                // As in GenPdf, FileMode.Create truncates an existing file before the document is
                // opened.
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, new FileStream(savedir, FileMode.Create));
                doc.Open();

                // The returned table is added whether the builder completed or stopped at an
                // error.
                iTextSharp.text.Table armyTable = GenPdfProcesVerbalLunar();


                doc.Add(armyTable);




            }
            catch (iTextSharp.text.DocumentException de)
            {
                mylog.LogMessage("GENPDF::" + de.ToString());
            }
            catch (IOException ioe)
            {
                mylog.LogMessage("GENPDF::" + ioe.ToString());
            }

            // Closing the document finishes writing the PDF.
            doc.Close();
            // The path is returned even if writing failed.
            return savedir;
        }

    }
}
