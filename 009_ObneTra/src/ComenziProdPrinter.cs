/*
 * Builds a PDF list of the orders ticked in a grid and returns the path of the file it wrote.
 * PrintComenziProd walks the grid rows, reads each ticked order's header from COMENZI_PIESE over
 * the shared Firebird connection and, when asked, its product lines from COMENZI_PIESE_PROD. Each
 * value becomes a cell of one five-column iTextSharp table, which is added to the document only
 * after the last row. Folder, date format, header text, carrier names and addresses come from the
 * VFUtils instance given to the constructor. Two string helpers clean or wrap text;
 * PrintComenziProd does not call them.
 */
using System.IO;
using System.Windows.Forms;
using System;
using System.IO.Ports;
using System.Drawing.Printing;
using System.Data;
using System.Management;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Net.Http;
using System.Net.Http.Headers;




namespace ObneTra
{
    /// <summary>
    /// One instance can print many lists. Each PrintComenziProd call replaces the stored grid and
    /// builds its own file.
    /// </summary>
    public class ComenziProdPrinter
    {


        /// <summary>
        /// Every query in PrintComenziProd creates its own command on this connection and disposes
        /// it after reading, so the connection itself stays in the caller's hands.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// Set on each PrintComenziProd call to the grid passed in.
        /// </summary>
        private DataGridView dgv;

        private DateTime data_emiterii = DateTime.Now;
        /// <summary>
        /// Only stores the connection and utilities; nothing is opened or queried until
        /// PrintComenziProd runs.
        /// </summary>
        public ComenziProdPrinter(FbConnection vfdbcon,VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;

            this.mylog = new vflog();
        }
        /// <summary>
        /// Punctuation becomes a space, quotes and apostrophes are dropped, then runs of three, two
        /// and one spaces each turn into one underscore, in that order. Trace: "A (B)" gives "A  B
        /// ", then "A_B ", then "A_B_". Four spaces give "_ " after the triple pass and "__" at the
        /// end. A null argument throws on the first Replace.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {

            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(new Char[] { ' ' });
        }



        /// <summary>
        /// Cuts the text into pieces of strlength characters with a newline after each full piece.
        /// "abcdefg" at 3 gives "abc\ndef\ng"; "abcdef" at 3 gives "abc\ndef\n" with a trailing
        /// newline, because the empty rest is appended last. strlength must be above zero for the
        /// loop to end.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string newstring = "";
            bool notfinished = false;



            // The loop stops only once the remaining text is shorter than strlength, so any text
            // at least that long is consumed in full pieces first.
            while (notfinished == false)
            {
                if (str2split.Length < strlength)
                {
                    newstring += str2split;
                    notfinished = true;
                }
                else
                {
                    newstring = newstring + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    notfinished = false;
                }

            }

            return newstring;
        }


        /// <summary>
        /// Returns the path even when writing failed with a DocumentException or IOException, since
        /// both are caught below; other exceptions, such as a bad grid value or a database error,
        /// leave the method before doc.Close.
        /// </summary>
        public string PrintComenziProd(DataGridView dgv,bool printdetail)
        {
            this.dgv = dgv;
            DateTime czi = DateTime.Now;
            // The folders are built one level at a time under root_path as
            // DocumentePostale/year/month/day. Month and day are not zero-padded, so 5 March lands
            // in ".../3/5".
            if (!System.IO.Directory.Exists(this.vfu.root_path + "/DocumentePostale"))
            {
                System.IO.Directory.CreateDirectory(this.vfu.root_path + "/DocumentePostale");
            }
            if (!System.IO.Directory.Exists(this.vfu.root_path + "/DocumentePostale/" + czi.Year.ToString()))
            {
                System.IO.Directory.CreateDirectory(this.vfu.root_path + "/DocumentePostale/" + czi.Year.ToString());
            }
            if (!System.IO.Directory.Exists(this.vfu.root_path + "/DocumentePostale/" + czi.Year.ToString() + "/" + czi.Month.ToString()))
            {
                System.IO.Directory.CreateDirectory(this.vfu.root_path + "/DocumentePostale/" + czi.Year.ToString() + "/" + czi.Month.ToString());
            }
            if (!System.IO.Directory.Exists(this.vfu.root_path + "/DocumentePostale/" + czi.Year.ToString() + "/" + czi.Month.ToString() + "/" + czi.Day.ToString()))
            {
                System.IO.Directory.CreateDirectory(this.vfu.root_path + "/DocumentePostale/" + czi.Year.ToString() + "/" + czi.Month.ToString() + "/" + czi.Day.ToString());
            }


            // The name carries only hour and minute, and FileMode.Create overwrites. Two lists
            // made in the same minute on the same day therefore keep only the later one. The file
            // is written in the day folder.
            string pdfpath = this.vfu.root_path + "/DocumentePostale/" + czi.Year.ToString() + "/" + czi.Month.ToString() + "/" + czi.Day.ToString() + "/comenzi_list_" + czi.Hour.ToString() + "_" + czi.Minute.ToString() + ".pdf";



            // Metadata is set before Open, while the document still accepts it.
            Document doc = new Document(PageSize.A4);
            doc.AddAuthor("Sample Software [http://www.sample-software.example]");
            doc.AddSubject("ObneTra AF Printer");
            doc.AddCreator("VFPrinter 1.0");




            try
            {

                // The writer must be bound to the document before doc.Open, so page content goes
                // to this file.
                PdfWriter.GetInstance(doc,
                                            new FileStream(pdfpath, FileMode.Create));

                doc.Open();



                // Widths are relative: out of 220 in total, the client column gets about 27% of
                // the page and each other column about 18%.
                Table datatable = new Table(5);
                float[] fwidths = { 40, 40, 60, 40, 40 };
                datatable.Widths = fwidths;
                datatable.WidthPercentage = 100;
                datatable.BorderWidth = 0;
                datatable.Cellspacing = 2;





                // Cells may break across pages, and a row left short of five cells is padded with
                // empty cells.
                datatable.CellsFitPage = false;
                datatable.AutoFillEmptyCells = true;


                // The first row spans all five columns and holds the header text from VFUtils
                // inside a full box.
                Cell cell = new Cell(new Phrase(12, this.vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 5;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);


                // Title row. It has no top border, since the header box above already draws that
                // line.
                cell = new Cell(new Phrase(12, "Lista comenzi", FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 5;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER + Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);


                // Column headings. Only the first cell draws a left border; the others rely on the
                // right border of their neighbour.
                cell = new Cell(new Phrase(12, "Nr.", FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER + Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(12, "Data/Transp", FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);


                cell = new Cell(new Phrase(12, "Client", FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);


                cell = new Cell(new Phrase(12, "Suma/greut", FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(12, "OBS", FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);

                // Sum of TOTAL_BRUT over the ticked orders only. An order with no row or a null
                // total adds 0.
                decimal total_suma = 0;
                for (int i = 0; i < dgv.Rows.Count; i++)
                {

                    // A SelectColumn value of null counts as not ticked. Otherwise it must read as
                    // "True" or "False"; any other text throws here and stops the whole list.
                    if (dgv.Rows[i].Cells["SelectColumn"].Value != null && bool.Parse(dgv.Rows[i].Cells["SelectColumn"].Value.ToString()))
                    {
                        // IdColumn must hold text that parses as an int, or the list stops here.
                        int row_id = int.Parse(dgv.Rows[i].Cells["IdColumn"].Value.ToString());

                        FbCommand EDIT_DOCUMENT_PRODS = this.vfdbcon.CreateCommand();
                        // One parameterised query per ticked order, keyed by the grid's id.
                        EDIT_DOCUMENT_PRODS.CommandText = @"SELECT ID,BENEFICIAR,BENEFICIAR_NUME,DATA_COMANDA,ANGAJAT,OBS,TOTAL_BRUT,TOTAL_GREUT,DATA_LIVRARE,NRCOLET,TRANSPORT,DESTINATAR,DESTINATAR_NUME FROM COMENZI_PIESE WHERE ID=@ID";
                        EDIT_DOCUMENT_PRODS.Parameters.AddWithValue("@ID", row_id);

                        
                        FbDataReader iReader = EDIT_DOCUMENT_PRODS.ExecuteReader();
                        // These defaults stay when the query returns no row or a column is null:
                        // -1 for the two party ids, empty names, the current time for the order
                        // date, and zero for amounts and parcels.
                        int beneficiar = -1;
                        string beneficiarname = "";
                        int destinatar = -1;
                        string destinatarname = "";
                        DateTime dataid = DateTime.Now;
                        string obsid = "";
                        decimal sumacomanda = 0;
                        decimal greutac = 0;
                        DateTime termendata = new DateTime(1970, 1, 1);
                        int nrcolet = 0;
                        string transportator = "";
                        string transportnume = "";
                        // Only the first returned row is read.
                        if (iReader.Read())
                        {
                            
                            if (!iReader.IsDBNull(1))
                            {
                                beneficiar = iReader.GetInt32(1);
                            }

                            if (!iReader.IsDBNull(2))
                            {
                                beneficiarname = iReader.GetString(2);
                            }

                            if (!iReader.IsDBNull(3))
                            {
                                dataid = iReader.GetDateTime(3);
                            }

                            if (!iReader.IsDBNull(4))
                            {
                                iReader.GetInt32(4);
                            }

                            
                            if (!iReader.IsDBNull(5))
                            {
                                obsid = iReader.GetString(5);
                            }

                            if (!iReader.IsDBNull(6))
                            {
                                sumacomanda = iReader.GetDecimal(6);
                            }


                            if (!iReader.IsDBNull(7))
                            {
                                greutac = iReader.GetDecimal(7);
                            }


                            if (!iReader.IsDBNull(8))
                            {
                                termendata = iReader.GetDateTime(8);
                            }



                            if (!iReader.IsDBNull(9))
                            {
                                nrcolet = iReader.GetInt32(9);
                            }

                            if (!iReader.IsDBNull(10))
                            {
                                transportator = iReader.GetString(10);
                            }
                            // The carrier lookup runs even when TRANSPORT is null, and then it
                            // gets an empty string.
                            transportnume = this.vfu.GetTransportatorName(transportator);
                            if (!iReader.IsDBNull(11))
                            {
                                destinatar = iReader.GetInt32(11);
                            }

                            if (!iReader.IsDBNull(12))
                            {
                                destinatarname = iReader.GetString(12);
                            }

                        }
                        // The reader is closed before the next command runs on the same
                        // connection.
                        iReader.Close();
                        iReader.Dispose();
                        EDIT_DOCUMENT_PRODS.Dispose();
                        total_suma += sumacomanda;
                       
                        // First column: order id with its parcel count, e.g. id 57 with 3 parcels
                        // prints "57" and "Colet:3" on two lines.
                        cell = new Cell(new Phrase(12, row_id.ToString() + "\nColet:"+nrcolet, FontFactory.GetFont("Courier", 12)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER + Rectangle.LEFT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        datatable.AddCell(cell);



                        // Order date in the client's date format, with the carrier name below it.
                        cell = new Cell(new Phrase(12, dataid.ToString(this.vfu.clientdateformat)+"\n"+transportnume, FontFactory.GetFont("Courier", 12)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        datatable.AddCell(cell);

                        // Client name and address. A second "Dest" block is added whenever the two
                        // ids differ. With beneficiar 10 and a null DESTINATAR, destinatar stays
                        // -1, so the block appears with an empty name and the address lookup for
                        // -1.
                        string clientinfo = "Client: " + beneficiarname+"\n"+this.vfu.GetAdresaFurnizor(beneficiar);
                        if (destinatar != beneficiar)
                        {
                            clientinfo += "\nDest: " + destinatarname + "\n" + this.vfu.GetAdresaFurnizor(destinatar);
                        }
                        cell = new Cell(new Phrase(12, clientinfo, FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        datatable.AddCell(cell);


                        // Amount and weight use decimal's default ToString, unrounded and
                        // formatted by the current culture.
                        cell = new Cell(new Phrase(12, sumacomanda + "\n" + greutac+" kg", FontFactory.GetFont("Courier", 12)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        datatable.AddCell(cell);


                        cell = new Cell(new Phrase(12, obsid, FontFactory.GetFont("Courier", 12)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        datatable.AddCell(cell);



                        // With printdetail, each product of the order adds one table row right
                        // under the order's row.
                        if (printdetail)
                        {
                            FbCommand UI_getInvoicesProds = this.vfdbcon.CreateCommand();
                            UI_getInvoicesProds.CommandText = "SELECT PROD_ID, CANTITATEA, PRET_BRUT,UM_STR,STATUS,PROD_NUME,GREUT_UM FROM COMENZI_PIESE_PROD WHERE COMANDA_ID=@COMANDA_ID ORDER BY PROD_ID";
                            UI_getInvoicesProds.Parameters.AddWithValue("@COMANDA_ID", row_id);

                            FbDataReader UI_PRODS_READER = UI_getInvoicesProds.ExecuteReader();
                            while (UI_PRODS_READER.Read())
                            {
                                // PROD_ID, CANTITATEA and PRET_BRUT are read with no null check,
                                // so a null in any of them throws. Quantity rounds to 3 places and
                                // price to 2, halves away from zero: 2.0005 becomes 2.001 and
                                // 1.005 becomes 1.01.
                                string prod_id = UI_PRODS_READER.GetString(0);
                                decimal cant = UI_PRODS_READER.GetDecimal(1);
                                cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);

                                decimal pretb = UI_PRODS_READER.GetDecimal(2);
                                pretb = Math.Round(pretb, 2, MidpointRounding.AwayFromZero);
                                String tmp_um = "";
                                if (!UI_PRODS_READER.IsDBNull(3))
                                {
                                    tmp_um = UI_PRODS_READER.GetString(3);
                                }

                                
                                string prodstatus = "";
                                if (!UI_PRODS_READER.IsDBNull(4))
                                {
                                    prodstatus = UI_PRODS_READER.GetString(4);
                                }

                                string prod_nume = "";
                                if (!UI_PRODS_READER.IsDBNull(5))
                                {
                                    prod_nume = UI_PRODS_READER.GetString(5);
                                 

                                }

                                decimal prodgreut = 0;
                                if (!UI_PRODS_READER.IsDBNull(6))
                                {
                                    prodgreut = UI_PRODS_READER.GetDecimal(6);
                                }

                                // A detail row fills exactly five columns: a blank cell, quantity
                                // and product id, name, and a last cell spanning two columns.
                                cell = new Cell(new Phrase(12, " ", FontFactory.GetFont("Courier", 12)));
                                cell.Colspan = 1;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER + Rectangle.LEFT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                datatable.AddCell(cell);

                                cell = new Cell(new Phrase(12, cant +" X " + prod_id, FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                                cell.Colspan = 1;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                datatable.AddCell(cell);


                                cell = new Cell(new Phrase(12, prod_nume, FontFactory.GetFont("Courier", 12)));
                                cell.Colspan = 1;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                datatable.AddCell(cell);

                                // GREUT_UM is printed as stored, not multiplied by the quantity.
                                cell = new Cell(new Phrase(12, cant + " X " + pretb+"\n"+prodgreut+" kg", FontFactory.GetFont("Courier", 12)));
                                cell.Colspan = 2;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                datatable.AddCell(cell);




                            }
                            // Closing the product reader frees the connection before the next grid
                            // row queries it.
                            UI_PRODS_READER.Close();
                            UI_PRODS_READER.Dispose();
                            UI_getInvoicesProds.Dispose();

                        }


                        // Thin separator row in 5-point type across all five columns, with only a
                        // bottom border, closing each order's block.
                        cell = new Cell(new Phrase(5, ".", FontFactory.GetFont("Courier", 5)));
                        cell.Colspan = 5;
                        cell.Border = Rectangle.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        datatable.AddCell(cell);

                    }


                }

                // Math.Round(decimal, int) rounds halves to even, unlike the lines above it, so
                // 10.125 prints as 10.12 and 10.135 as 10.14.
                cell = new Cell(new Phrase(12, "Total comenzi: " + Math.Round(total_suma,2).ToString(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 5;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER + Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                datatable.AddCell(cell);


                // The table is added only here, so the whole list is built in memory before any of
                // it goes into the PDF.
                doc.Add(datatable);
            }
            catch (DocumentException docEx)
            {
                // Errors go only to standard error; the method still closes the document and
                // returns the path.
                Console.Error.WriteLine(docEx.Message);

            }
            catch (IOException ioEx)
            {
                Console.Error.WriteLine(ioEx.Message);
            }
            // Closing finalises the PDF; it is reached after a normal run or one of the two caught
            // exceptions.
            doc.Close();

            // The caller gets the path with no sign of whether the table was written.
            return pdfpath;
        }
    }
}
