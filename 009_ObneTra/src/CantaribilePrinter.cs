/*
 * Builds an A4 PDF table of products from the database and returns its path under
 * vfu.root_path/Articole. PrintCantaribile reads products whose PRODIMG starts with vfu.codcantar
 * and whose BRUT is positive, ordered by category. It lays them out in a nine-column table with
 * three products per row, each product taking an image cell, a number cell and a name-and-price
 * cell. Each category gets a full-width header row, and rows left short are padded with filler
 * cells before the next header and at the end.
 */
using System;
using System.Text;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Reflection.Emit;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    /// <summary>
    /// Holds the connection and the shared utility object used by the single report method, and
    /// keeps no per-call state between calls.
    /// </summary>
    public class CantaribilePrinter
    {

        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;


        /// <summary>
        /// Expects vfdbcon to be open already, because PrintCantaribile runs a command on it
        /// without opening it.
        /// </summary>
        public CantaribilePrinter(FbConnection vfdbcon,VFUtils vfu)
        {
            this.vfdbcon=vfdbcon;
            this.vfu=vfu;
            mylog = new vflog();
        }

        public string PrintCantaribile()
        {

            // Creates the Articole folder on demand so the FileStream below can open, and
            // FileMode.Create then overwrites any earlier report at this fixed path.
            if (!Directory.Exists(vfu.root_path + "/Articole")) { Directory.CreateDirectory(vfu.root_path + "/Articole"); }
            string outputFile = vfu.root_path + "/Articole/articole_cantaribile.pdf";
            iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);

            document.AddAuthor("ELNOTIX Technologies [http://www.elnotix.example]");
            document.AddSubject("ObneTra Bon Consum Printer");
            document.AddCreator("VFPrinter 5.0");

            try
            {
                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, new FileStream(outputFile, FileMode.Create));
                document.Open();
                PdfContentByte cb = writer.DirectContent;
                BaseFont Arial = iTextSharp.text.pdf.BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, BaseFont.EMBEDDED);

                // The nine columns form three product slots of three cells each, and the 20/20/60
                // widths keep the image and number columns narrow and the text column widest.
                iTextSharp.text.Table ptable = new iTextSharp.text.Table(9);
                float[] widths = { 20, 20, 60, 20, 20, 60, 20, 20, 60};
                ptable.Widths = widths;
                ptable.WidthPercentage = 100;
                ptable.BorderWidth = 0;
                ptable.Cellspacing = 2;
                ptable.CellsFitPage=true;
                ptable.AutoFillEmptyCells=true;

                iTextSharp.text.Cell cell;
                // crtCategory starts at 0, so a first product whose group is 0 gets no header row,
                // while a null group reads as -1 and does get one.
                int crtCategory = 0;

                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Tabel articole cantaribile", iTextSharp.text.FontFactory.GetFont("Courier", 10, 1)));
                cell.Colspan = 9;
                cell.Border = iTextSharp.text.Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                ptable.AddCell(cell);

                IDbCommand dbcmda = vfdbcon.CreateCommand();
                // Ordering by GRUP_PRODUS keeps each category's rows together, which the header
                // logic below relies on to print one header per category, and within a category
                // rows follow PRODIMG.
                string sQuery = "SELECT P.IDM,P.ID,P.NUME,P.GRUP_PRODUS,P.BRUT,P.PRODIMG,P.DESCRIERE FROM PRODUSE P WHERE P.PRODIMG LIKE @codcantar AND P.BRUT>0 ORDER BY P.GRUP_PRODUS, P.PRODIMG";


                dbcmda.CommandText = sQuery;
                IDbDataParameter pCodCantar = dbcmda.CreateParameter();
                pCodCantar.ParameterName = "@codcantar";
                pCodCantar.Value = vfu.codcantar + "%";
                dbcmda.Parameters.Add(pCodCantar);
                IDataReader reader = dbcmda.ExecuteReader();

                // count is the 1-based slot, from 1 to 3, that the next printed product takes in
                // the current table row.
                int count = 1;

                while (reader.Read())
                {

                    // Product data
                    int idm = -1;
                    if (!reader.IsDBNull(0)) { idm = reader.GetInt32(0); }
                    string id = "";
                    if (!reader.IsDBNull(1)) { id = reader.GetString(1); }
                    string nume = "";
                    if (!reader.IsDBNull(2)) { nume = reader.GetString(2); }
                    int grupP = -1;
                    if (!reader.IsDBNull(3)) { grupP = reader.GetInt32(3); }

                    decimal brut = 0;
                    if (!reader.IsDBNull(4)) { brut = reader.GetDecimal(4); }
                    string prodimg = "";
                    if (!reader.IsDBNull(5)) { prodimg = reader.GetString(5); }
                    string descriere = "";
                    if (!reader.IsDBNull(6)) { descriere = reader.GetString(6); }

                    // checks
                    if (prodimg.Length > 13) { prodimg = prodimg.Substring(0, 13); }
                    // PRODIMG is forced to exactly 13 characters, truncated above and padded by
                    // vfu.AddZerosAfter here, so Substring(2, 5) cannot run past the end.
                    if (prodimg.Length < 13) { prodimg = vfu.AddZerosAfter(prodimg, 13); }

                    int codnr = 0;
                    // Characters 2 to 6 form the product number: for 2101234000005, codnrs is
                    // 01234 and codnr is 1234, printed without leading zeros, and text that does
                    // not parse leaves codnr at 0.
                    string codnrs = prodimg.Substring(2, 5);
                    int.TryParse(codnrs, out codnr);

                    // On a group change the open row is finished first, then a header spanning all
                    // nine columns starts the new category.
                    if (crtCategory != grupP)
                    {
                        if (count > 1)
                        {
                            // Fills slots count through 3 with three blank cells each, so count 2
                            // adds six cells and completes the nine-cell row, and resetting count
                            // starts the new category at slot 1.
                            for (int i = count; i <= 3; i++)
                            {
                                // Empty cell
                                for (int j = 0; j < 3; j++)
                                {
                                    cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", iTextSharp.text.FontFactory.GetFont("Courier", 10, 0)));
                                    cell.Colspan = 1;
                                    cell.Border = iTextSharp.text.Rectangle.BOX;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    ptable.AddCell(cell);
                                }
                                count = 1;
                            }

                        }

                        cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.GetNumeCategorie(grupP), iTextSharp.text.FontFactory.GetFont("Courier", 10, 1)));
                        cell.Colspan = 9;
                        cell.Border = iTextSharp.text.Rectangle.BOX;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        ptable.AddCell(cell);

                    }

                    crtCategory = grupP;

         
                    // Rows whose product number is 00000 print nothing and take no slot, though
                    // they can still trigger a category header above.
                    if (codnrs != "00000")
                    {

                        // Uses 1.jpg from the product's folder under prod_img when it exists,
                        // otherwise a dot cell keeps the slot's first column filled.
                        string prod_img = vfu.root_path + "/prod_img/" + id + "/1.jpg";
                        if (File.Exists(prod_img))
                        {
                            cell = new iTextSharp.text.Cell(iTextSharp.text.Image.GetInstance(prod_img));
                            cell.Colspan = 1;
                            cell.Border = iTextSharp.text.Rectangle.BOX;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            ptable.AddCell(cell);
                        }
                        else
                        {

                            cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, ".", iTextSharp.text.FontFactory.GetFont("Courier", 10, 0)));
                            cell.Colspan = 1;
                            cell.Border = iTextSharp.text.Rectangle.BOX;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            ptable.AddCell(cell);
                        }



                        cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, codnr.ToString(), iTextSharp.text.FontFactory.GetFont("Courier", 10, 1)));
                        cell.Colspan = 1;
                        cell.Border = 11;
                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                        ptable.AddCell(cell);

                        // Name and gross price go on two lines with vfu.ExchangeId after the
                        // price, and the decimal is formatted with the current culture.
                        cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, nume + "\n" + brut + " " + vfu.ExchangeId, iTextSharp.text.FontFactory.GetFont("Courier", 8, 0)));
                        cell.Colspan = 1;
                        cell.Border = 11;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        ptable.AddCell(cell);


                        count++;

                        // After the third product the row is full, so count wraps back to 1.
                        if (count > 3)
                        {
                            count = 1;
                        }

                    }
                }

                // Reader and command are released before the table is finished, and the connection
                // stays open for the caller.
                reader.Close();
                reader.Dispose();
                dbcmda.Dispose();


                // empty cells fill
                for (int i = count; i <= 3; i++)
                {
                    // Empty cell
                    for (int j = 0; j < 3; j++)
                    {
                        // Pads the last row with dash cells from slot count to 3, and when count
                        // is already 1 this adds a full row of nine dash cells.
                        cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " - ", iTextSharp.text.FontFactory.GetFont("Courier", 10, 0)));
                        cell.Colspan = 1;
                        cell.Border = iTextSharp.text.Rectangle.BOX;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        ptable.AddCell(cell);
                    }
                }

                // Borderless footer spanning all columns, carrying vfu.VersionNumber.
                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Generat cu ELNOTIX::POS " + vfu.VersionNumber + " www.elnotix.example" + "\n\n ", iTextSharp.text.FontFactory.GetFont("Courier", 6)));
                cell.Colspan = 9;
                cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                ptable.AddCell(cell);


                // The table reaches the document only after every row is built, so a
                // DocumentException or IOException before this point leaves it out, and the
                // message goes only to standard error.
                document.Add(ptable);
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }



            // Closing the document writes out the PDF, and the path is returned even after a
            // caught exception, while other exceptions such as database errors propagate to the
            // caller.
            document.Close();

            return outputFile;
        }

    }
}
