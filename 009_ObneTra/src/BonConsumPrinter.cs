/*
 * Renders stock consumption vouchers and a period summary as PDF tables with iTextSharp, reading
 * header and item rows from Firebird over one shared connection and taking names, formats and
 * paths from vfu. PrintBonConsum looks up one voucher by series and number, then its item rows by
 * the voucher id, and lays both out in a nine-column table. PrintBonConsumPeLuna fills the same
 * layout from the rows of a DataGridView instead of the database. PrintCentralizatorBonConsum
 * first stores the period and filters in fields and only then calls PrintCentralizatorReceptie,
 * which reads them to query vouchers, sum each one's items and write a matching CSV file. The PDF
 * methods return the path they wrote to even when a DocumentException or IOException was caught
 * and logged to standard error.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;


namespace ObneTra
{
    /// <summary>
    /// The date and filter fields carry state from PrintCentralizatorBonConsum into
    /// PrintCentralizatorReceptie, so every summary call overwrites them; the connection and vfu
    /// are shared by all methods for the life of the instance.
    /// </summary>
    public class BonConsumPrinter
    {
        /// <summary>
        /// Set once when the instance is built. PrintBonConsumPeLuna prints this value as the issue
        /// date, so a printer kept alive for a long time shows its own creation time.
        /// PrintBonConsum declares a local of the same name that hides it.
        /// </summary>
        DateTime data_emiterii = DateTime.Now;
        /// <summary>
        /// Start and end of the summary period, written by PrintCentralizatorBonConsum before
        /// PrintCentralizatorReceptie reads them; dt1 also supplies the year in whole-year mode and
        /// is part of the CSV and PDF file names.
        /// </summary>
        DateTime dt1, dt2;
        /// <summary>
        /// Summary filters where -1 means no filter; any other value adds a GEST_ID or ANGAJAT
        /// condition to the query and a label to the title. angajat_id starts at -1, gest at 0
        /// until a summary call sets it. PrintBonConsumPeLuna takes a parameter named gest that
        /// hides this field.
        /// </summary>
        int gest, angajat_id = -1;
        /// <summary>
        /// Holds the last header query text built by PrintBonConsum.
        /// </summary>
        string query;
        /// <summary>
        /// Every command here is created on this connection and run without opening it, so, as
        /// ADO.NET requires, it must already be open when a print method is called.
        /// </summary>
        private FbConnection vfdbcon;
        vflog mylog;
        /// <summary>
        /// Supplies the category, product, unit and employee name lookups, the header text, date
        /// formats, root_path, the registration flag and the version string used in footers.
        /// </summary>
        private VFUtils vfu;
        /// <summary>
        /// Only stores the references and creates the log object; no database or file work happens
        /// until a print method runs.
        /// </summary>
        public BonConsumPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }
        /// <summary>
        /// Turns free text into a file-name-like token: the listed punctuation becomes a space,
        /// apostrophes and double quotes are dropped, and the remaining spaces become underscores,
        /// longest runs first. A null argument throws NullReferenceException on the first Replace.
        /// </summary>
        public String removeSpecialCharacters(String orig)
        {
            // Example: "Foo (Bar)" becomes "Foo  Bar " after the bracket replacements; the
            // two-space run turns into one underscore, giving "Foo_Bar ", and the last single
            // space turns into another, so the result is "Foo_Bar_". A run of four spaces ends as
            // two underscores, since three are taken first and the fourth is replaced alone.
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }
        /// <summary>
        /// Cuts str2split into pieces of strlength characters and appends the two characters slash
        /// and n after each full piece. strlength must be positive: with zero the remaining text
        /// never gets shorter and the loop does not end, and a negative value makes Substring
        /// throw.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string rezultat = "";
            bool cond = false;

            // Example with strlength 4: "abcdefghij" yields "abcd/n", then "efgh/n", and the rest
            // "ij" is shorter than 4, so it is appended and ends the loop, giving
            // "abcd/nefgh/nij". A string of exactly four characters goes through the else branch
            // first, so "abcd" becomes "abcd/n" followed by the empty rest.
            while (!cond)
            {
                if (str2split.Length < strlength)
                {
                    rezultat += str2split;
                    cond = true;
                }
                else
                {
                    rezultat += str2split.Substring(0, strlength) + "/n";
                    str2split = str2split.Substring(strlength);
                    cond = false;
                }
            }
            return rezultat;
        }



        /// <summary>
        /// Prints a single copy through the three-argument form.
        /// </summary>
        public String PrintBonConsum(String seria_bc,String nr_document)
        {
            return PrintBonConsum(seria_bc, nr_document, 1);
        }
        /// <summary>
        /// Looks up the voucher whose NR and SERIA match, then its item rows, and builds one table
        /// that is added nrex times, so the copies follow each other in the same PDF. The file name
        /// uses only the number, and FileMode.Create overwrites an existing file with that name.
        /// </summary>
        public String PrintBonConsum(String seria_bc,String nr_document,int nrex)
        {
            // The folder is relative to the current working directory, and so is the path returned
            // at the end.
            if (!Directory.Exists("BonConsum"))
            {
                Directory.CreateDirectory("BonConsum");
            }
            string filename = "BonConsum/bc_" + nr_document + ".pdf";
            Document document = new Document(PageSize.A4);
            document.AddAuthor("Orion WebSoft [http://www.orion-websoft.example]");
            document.AddSubject("ObneTra Bon Consum Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                FbCommand cm = vfdbcon.CreateCommand();
                // Named parameters carry the number and series; only the first matching row is
                // read below.
                query = "SELECT ID, DATA_EMITERII,ANGAJAT,GEST_ID,PRODUCTIE_ID,DEVIZ_ID,GEST,DESCRIERE FROM BON_CONSUM WHERE NR=@nr AND SERIA=@seria";
                cm.CommandText = query;
                // A null argument is bound as an empty string instead of a null parameter value.
                cm.Parameters.AddWithValue("@nr", nr_document ?? "");
                cm.Parameters.AddWithValue("@seria", seria_bc ?? "");
                IDataReader dr = cm.ExecuteReader();
                // These defaults remain when no row matches: bon_id -1 feeds the item query,
                // gestiune 0 goes to the category lookup, and the zero ids and empty description
                // suppress their optional subtitle lines, so an unknown voucher still yields a PDF
                // with all headers.
                int bon_id = -1, angajat = -1;
                string descriere = "";
                int gestiune = 0;
                int productie_id = 0;
                int deviz_id = 0;
                int gestiune_productie = 0;
                // Hides the field of the same name and keeps the current time only when no header
                // row is found.
                DateTime data_emiterii = DateTime.Now;
                if (dr.Read())
                {
                    bon_id = dr.GetInt32(0);
                    data_emiterii = dr.GetDateTime(1);
                    angajat = dr.GetInt32(2);
                    gestiune = dr.GetInt32(3);
                    productie_id = dr.GetInt32(4);
                    // ID, DATA_EMITERII, ANGAJAT, GEST_ID and PRODUCTIE_ID are read with no null
                    // check, so a null in any of them throws; DEVIZ_ID, GEST and DESCRIERE may be
                    // null and then keep their defaults.
                    if (!dr.IsDBNull(5))
                        deviz_id = dr.GetInt32(5);
                    if (!dr.IsDBNull(6))
                        gestiune_productie = dr.GetInt32(6);
                    if (!dr.IsDBNull(7))
                        descriere = dr.GetString(7);

                }
                // The first reader and command are released here because the variables dr and cm
                // are reassigned for the item query further down.
                dr.Close();
                dr.Dispose();
                cm.Dispose();
                //write content
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));
                // GetInstance has to come before Open so the opened document writes into the new
                // FileStream.
                document.Open();
                //watermark
                
                PdfContentByte cb = writer.DirectContent;
                // Direct text drawing must sit between BeginText and EndText; the pair runs even
                // when no watermark is drawn.
                cb.BeginText();
                // The font is loaded with Cp1252 encoding and embedding on, before the
                // registration check, so the font file must be loadable for registered copies too.
                BaseFont bf = BaseFont.CreateFont("arial.ttf", "Cp1252", true);
                // Unregistered copies get vfu.text_anulat twice at 36 points, at x 30 and heights
                // 150 and 400, rotated 35 degrees; registered copies get no watermark.
                if (!vfu.RegisteredVersion)
                {
                    cb.SetFontAndSize(bf, 36);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 150, 35);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 400, 35);
                }
                cb.EndText();
                ///BON CONSUM
                Table table = new Table(9);
                // Relative column weights summing to 215, so the 50-wide materials column takes
                // about 23 percent of the width and the 10-wide row number column under 5 percent.
                // Every row must add up to nine columns, for example 7 plus 2 for the title row
                // and 1+2+1+1+1+1+1+1 for the column headers.
                float[] widths = new float[] { 10f, 50f, 20f, 20f, 40f,15f,20f,20f,20f };
                table.Widths = widths;
                table.WidthPercentage = 100;
                table.BorderWidth = 0;
                table.Cellspacing = 2;
                // Here cells are kept from being split by a page break; the monthly and summary
                // tables set this to false.
                table.CellsFitPage = true;
                // A row left short of nine columns is padded with empty cells instead of letting
                // the next cells move up into it.
                table.AutoFillEmptyCells = true;
                //titlul
                Cell cell = new Cell(new Phrase(10, "BON DE CONSUM (COLECTIV)", FontFactory.GetFont(FontFactory.COURIER, 14, Font.BOLD)));
                // The title takes seven columns and the label cell that follows takes the last
                // two, completing the first row.
                cell.Colspan = 7;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Gestiunea", FontFactory.GetFont(FontFactory.COURIER, 11)));
                cell.Colspan = 2;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                //headul
                cell = new Cell(new Phrase(10, "Unitatea: " + vfu.GetHeadText(), FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
                // Second row: the header text over seven columns, then the category name for
                // GEST_ID over two, right-aligned under the label above it.
                cell.Colspan = 7;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, vfu.GetNumeCategorie(gestiune), FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                //subtitlul
                String dtText = "Numar document: " + seria_bc + " " + nr_document + "  Data:" + data_emiterii.ToString(vfu.clientdateformat);
                // Full-width line with series, number and the issue date in vfu.clientdateformat.
                cell = new Cell(new Phrase(10, dtText, FontFactory.GetFont(FontFactory.COURIER, 12)));
                cell.Colspan = 9;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                // The extra full-width lines appear only for values above zero, so a null or zero
                // id hides them; each has only a bottom border, separating it from the next line.
                if (productie_id > 0)
                {
                    dtText = "Gestiunea:" + vfu.GetNumeCategorie(gestiune_productie) +
                    "  Conf.rap.productie:" + productie_id;
                    cell = new Cell(new Phrase(10, dtText, FontFactory.GetFont(FontFactory.COURIER, 12)));
                    cell.Colspan = 9;
                    cell.Border = Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                }
                // Same rule as above: a zero DEVIZ_ID, or a null read as zero, prints nothing.
                if (deviz_id > 0)
                {
                    dtText = "Conform DEVIZ Nr. " + deviz_id;
                    cell = new Cell(new Phrase(10, dtText, FontFactory.GetFont(FontFactory.COURIER, 12)));
                    cell.Colspan = 9;
                    cell.Border = Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                }
                // Needs non-empty text; a null description was already left at the empty default.
                if (descriere.Length > 0)
                {
                    dtText = "Motivul extragerii din stoc: " + descriere;
                    cell = new Cell(new Phrase(10, dtText, FontFactory.GetFont(FontFactory.COURIER, 12)));
                    cell.Colspan = 9;
                    cell.Border = Rectangle.BOTTOM_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                }
                //headul tabelului
                cell = new Cell(new Phrase(10, "Nr.\nCrt", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                // iTextSharp border values are sums of TOP 1, BOTTOM 2, LEFT 4 and RIGHT 8, so BOX
                // is 15 and the 11 used on the following headers is top, bottom and right, leaving
                // each left edge to the right border of the cell before it.
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX; //left,right,top,bottom
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Denumirea materialelor(inclusiv sort,marca,profil,dimensiune)", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 11;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Cant.necesara", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 11;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Cod", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 11;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "U.M.", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 11;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Cant. eliberata", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 11;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Pret unitar", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 11;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Valoare", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 11;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);


                //itemii
                cm = vfdbcon.CreateCommand();
                // Items are selected by the id found in the header row, which is still -1 when no
                // header row matched.
                String query6 = "SELECT PROD_ID, CANTITATEA, PRET_ORIG FROM BON_CONSUM_PROD WHERE BON_ID=" + bon_id;
                cm.CommandText = query6;
                dr = cm.ExecuteReader();
                // Row counter shown in the first column, so the first item is numbered 1.
                int nr_crt = 0;
                decimal total = 0; 

                while (dr.Read())
                {
                    nr_crt = nr_crt + 1;
                    // PROD_ID is read as a string and serves both as the printed code and as the
                    // key for the name and unit lookups through vfu.
                    string product_id = dr.GetString(0);
                    string product = vfu.GetNumeProdus(product_id);
                    
                    string um_name = vfu.GetUM_NameProdus(product_id);
                    decimal cantitatea = dr.GetDecimal(1);
                    // Quantity keeps three decimals and price four, halves rounding away from
                    // zero, and the product is rounded to four decimals before it joins the total.
                    // Example: quantity 1.2345 becomes 1.235, price 2.00005 becomes 2.0001, and
                    // 1.235 times 2.0001 is 2.4701235, stored as 2.4701.
                    cantitatea = Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero);
                    decimal pret_orig = dr.GetDecimal(2);
                    pret_orig = Math.Round(pret_orig, 4, MidpointRounding.AwayFromZero);
                    decimal valoare = pret_orig * cantitatea;
                    valoare = Math.Round(valoare, 4, MidpointRounding.AwayFromZero);
                    // The total adds already rounded line values, so it matches the sum of the
                    // Valoare column digit for digit.
                    total += valoare;
                    cell = new Cell(new Phrase(10, nr_crt + "", FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cell.Colspan = 1;
                    cell.Border = 14; //left,right,bottom
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(10, product, FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cell.Colspan = 2;
                    // Border 10 is RIGHT 8 plus BOTTOM 2; only the first cell of the row, with 14,
                    // also draws the left edge, and the top edges come from the row above.
                    cell.Border = 10;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                    // Both quantity columns, requested and issued, print this same rounded
                    // CANTITATEA value.
                    cell = new Cell(new Phrase(10, cantitatea + "", FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cell.Colspan = 1;
                    cell.Border = 10;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                    // The code column shows the raw PROD_ID string.
                    cell = new Cell(new Phrase(10, product_id, FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cell.Colspan = 1;
                    cell.Border = 10;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(10, um_name, FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cell.Colspan = 1;
                    cell.Border = 10;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(10, cantitatea + "", FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cell.Colspan = 1;
                    cell.Border = 10;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(10, pret_orig + "", FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cell.Colspan = 1;
                    cell.Border = 10;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(10, valoare + "", FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cell.Colspan = 1;
                    cell.Border = 10;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                }


                // The item reader is released before the totals and signatures are appended, which
                // need no more database access.
                dr.Close();
                dr.Dispose();
                cm.Dispose();
                //adaugam rindul de total
                cell = new Cell(new Phrase(10, "Total:", FontFactory.GetFont(FontFactory.COURIER, 9)));
                // The label spans the first eight columns so the sum lands under the Valoare
                // column.
                cell.Colspan = 8;
                cell.Border =14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                // Printed with the decimal's default ToString in the current culture, so trailing
                // zeros kept by the four-decimal rounding stay visible.
                cell = new Cell(new Phrase(10, total+"", FontFactory.GetFont(FontFactory.COURIER, 9)));
                cell.Colspan = 1;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
//semnaturile
                cell = new Cell(new Phrase(10, "Data si semnatura", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                // Signature captions span 2, 2, 3 and 2 columns to fill the nine; 12 is LEFT 4
                // plus RIGHT 8, so this cell has no top or bottom edge.
                cell.Colspan = 2;
                cell.Border = 12;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Sef compartiment", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Gestionar", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 3;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Primitor", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                //isnerare numele
                cell = new Cell(new Phrase(10, ".", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                // Name row under the captions: a dot in the first cell, blanks in the next two,
                // and the employee name for ANGAJAT in the last, below Primitor.
                cell.Colspan = 2;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 3;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, vfu.GetNumeAngajat(angajat), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);


                //footerul
                string footer_text = "Generat cu OWS::POS " + vfu.VersionNumber + " www.orion-websoft.example\n\n ";
                // Footer with vfu.VersionNumber; the trailing line breaks add space below it.
                cell = new Cell(new Phrase(10, footer_text, FontFactory.GetFont(FontFactory.COURIER, 6)));
                cell.Colspan = 9;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                //new end
                cell = new Cell(new Phrase(12, ".", FontFactory.GetFont(FontFactory.COURIER, 6)));
                // A final borderless full-width cell with 12-point leading closes the table and
                // spaces consecutive copies apart.
                cell.Colspan = 9;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                // Each pass adds the same finished Table again, so nrex sets how many identical
                // copies follow each other in the file.
                for (int k = 0; k < nrex; k++)
                {
                    document.Add(table);
                }
                

            }
            catch (DocumentException de)
            {
                // Only these two exception types are caught; the message goes to standard error
                // and execution continues to Close, so the caller still gets the path.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Closing the document finishes the PDF and closes the file stream handed to the
            // writer.
            document.Close();
            return filename;
        }

        /// <summary>
        /// Builds the same voucher layout for a month from grid rows rather than from the database;
        /// luna names the file and appears in the title next to the category name of gest. The
        /// issue date shown comes from the instance field set at construction.
        /// </summary>
        public string PrintBonConsumPeLuna(DateTime luna, int gest,DataGridView dgv)
        {
            if (!Directory.Exists("BonConsum"))
            {
                Directory.CreateDirectory("BonConsum");
            }
            // The month name follows the current culture's MMMM format, so each month and year
            // maps to one file and printing the same month again overwrites it.
            string filename = vfu.root_path+"/BonConsum/bc_productie_" + luna.ToString("MMMM_yyyy") + ".pdf";
            Document document = new Document(PageSize.A4);
            document.AddAuthor("Orion WebSoft [http://www.orion-websoft.example]");
            document.AddSubject("ObneTra Bon Consum Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                //write content
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));
                document.Open();
                //watermark
                PdfContentByte cb = writer.DirectContent;
                cb.BeginText();
                // Same watermark as the single voucher: only unregistered copies get
                // vfu.text_anulat twice, rotated 35 degrees.
                BaseFont bf = BaseFont.CreateFont("arial.ttf", "Cp1252", true);
                if (!vfu.RegisteredVersion)
                {
                    cb.SetFontAndSize(bf, 36);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 150, 35);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 400, 35);
                }
                cb.EndText();

                ///BON CONSUM
                Table table = new Table(9);
                float[] widths = new float[] { 10f, 50f, 20f, 20f, 40f, 15f, 20f, 20f, 20f };
                table.Widths = widths;
                table.WidthPercentage = 100;
                table.BorderWidth = 0;
                table.Cellspacing = 2;
                // Unlike the single voucher, cells are not forced to fit on one page, so a long
                // month list can flow across pages.
                table.CellsFitPage = false;
                table.AutoFillEmptyCells = true;             
                //titlul
                Cell cell = new Cell(new Phrase(10, "BON DE CONSUM (COLECTIV) PE BAZA PRODUCTIEI PE LUNA " + luna.ToString("MM yyyy") + " GESTIUNEA:" + vfu.GetNumeCategorie(gest), FontFactory.GetFont(FontFactory.COURIER, 14, Font.BOLD)));
                // The title spans all nine columns in a box; the header and date lines below use
                // left, right and bottom borders only, which join to it without a doubled top
                // edge.
                cell.Colspan = 9;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                //headul
                cell = new Cell(new Phrase(10, "Unitatea: " + vfu.GetHeadText(), FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
                cell.Colspan = 9;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                //subtitlul
                String dtText = "Data emiterii:" + data_emiterii.ToString(vfu.clientdateformat);
                // Prints the field data_emiterii, the moment this printer instance was created,
                // not a date taken from luna.
                cell = new Cell(new Phrase(10, dtText, FontFactory.GetFont(FontFactory.COURIER, 12)));
                cell.Colspan = 9;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                //headul tabelului
                cell = new Cell(new Phrase(10, "Nr.\nCrt", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                // Column headers match PrintBonConsum's, with the same widths and border values.
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX; //left,right,top,bottom
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Denumirea materialelor(inclusiv sort,marca,profil,dimensiune)", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 11;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Cant.necesara", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 11;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Cod", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 11;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "U.M.", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 11;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Cant. eliberata", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 11;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Pret unitar", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 11;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Valoare", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 11;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

    
                //itemii
                int nr_crt=0;
                // Running sum of the rounded line values, shown in the Total row.
                decimal total = 0;
       
                    // Every grid row is visited, including the empty new-row line a grid shows
                    // when adding rows is allowed; the F_PIdColumn check below decides which rows
                    // print.
                    for (int k = 0; k < dgv.Rows.Count; k++)
                    {
                        // Only a null F_PIdColumn skips a row; once it passes, F_IdColumn,
                        // F_NumeColumn, F_UmColumn, F_CantColumn and F_NetColumn must all be
                        // non-null or ToString throws, and numbering counts only printed rows.
                        if (dgv.Rows[k].Cells["F_PIdColumn"].Value != null)
                        {
                            nr_crt++;
                            string product_id = dgv.Rows[k].Cells["F_IdColumn"].Value.ToString();
                            
                            string product = dgv.Rows[k].Cells["F_NumeColumn"].Value.ToString();

                            string um_name = dgv.Rows[k].Cells["F_UmColumn"].Value.ToString();
                            // decimal.Parse reads the cell text in the current culture, so the
                            // grid text must use that culture's decimal separator; a non-numeric
                            // cell throws FormatException, which neither catch block below
                            // handles.
                            decimal cantitatea = decimal.Parse(dgv.Rows[k].Cells["F_CantColumn"].Value.ToString());
                            // This report rounds quantity, price and value to two decimals, halves
                            // away from zero. Example: quantity 1.235 becomes 1.24, price 3.005
                            // becomes 3.01, and 1.24 times 3.01 is 3.7324, printed as 3.73.
                            cantitatea = Math.Round(cantitatea, 2, MidpointRounding.AwayFromZero);
                            decimal pret_orig = decimal.Parse(dgv.Rows[k].Cells["F_NetColumn"].Value.ToString());
                            pret_orig = Math.Round(pret_orig, 2, MidpointRounding.AwayFromZero);
                            decimal valoare = pret_orig * cantitatea;
                            valoare = Math.Round(valoare, 2, MidpointRounding.AwayFromZero);
                            total += valoare;
                            cell = new Cell(new Phrase(10, nr_crt + "", FontFactory.GetFont(FontFactory.COURIER, 9)));
                            cell.Colspan = 1;
                            cell.Border = 14; //left,right,bottom
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);
                            cell = new Cell(new Phrase(10, product, FontFactory.GetFont(FontFactory.COURIER, 9)));
                            cell.Colspan = 2;
                            cell.Border = 10;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);
                            cell = new Cell(new Phrase(10, cantitatea + "", FontFactory.GetFont(FontFactory.COURIER, 9)));
                            cell.Colspan = 1;
                            cell.Border = 10;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);
                            cell = new Cell(new Phrase(10, product_id, FontFactory.GetFont(FontFactory.COURIER, 9)));
                            cell.Colspan = 1;
                            cell.Border = 10;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);
                            cell = new Cell(new Phrase(10, um_name, FontFactory.GetFont(FontFactory.COURIER, 9)));
                            cell.Colspan = 1;
                            cell.Border = 10;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);
                            cell = new Cell(new Phrase(10, cantitatea + "", FontFactory.GetFont(FontFactory.COURIER, 9)));
                            cell.Colspan = 1;
                            cell.Border = 10;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);
                            cell = new Cell(new Phrase(10, pret_orig + "", FontFactory.GetFont(FontFactory.COURIER, 9)));
                            cell.Colspan = 1;
                            cell.Border = 10;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);
                            cell = new Cell(new Phrase(10, valoare + "", FontFactory.GetFont(FontFactory.COURIER, 9)));
                            cell.Colspan = 1;
                            cell.Border = 10;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);
                        }
                    }

                //adaugam rindul de total
                cell = new Cell(new Phrase(10, "Total:", FontFactory.GetFont(FontFactory.COURIER, 9)));
                cell.Colspan = 8;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, total + "", FontFactory.GetFont(FontFactory.COURIER, 9)));
                cell.Colspan = 1;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                //semnaturile
                cell = new Cell(new Phrase(10, "Data si semnatura", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 12;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Sef compartiment", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Gestionar", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 3;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, "Primitor", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                //isnerare numele
                cell = new Cell(new Phrase(10, ".", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                cell = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 3;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                // The Primitor name cell is left empty here, where the single voucher prints the
                // employee name.
                cell = new Cell(new Phrase(10, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);


                //footerul
                string footer_text = "Generat cu OWS :: FACTURA " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " S.C. Orion WebSoft S.R.L. http://www.orion-websoft.example ";
                // Footer with vfu.VersionNumber and the current year.
                cell = new Cell(new Phrase(10, footer_text, FontFactory.GetFont(FontFactory.COURIER, 6)));
                cell.Colspan = 9;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

             
                // Added once; this method has no copy count.
                document.Add(table);



            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Reached after either caught exception too, so the returned path may point to an
            // incomplete file.
            document.Close();
            return filename;
        }

        /// <summary>
        /// Builds the summary table and also writes a CSV file with one line per voucher. It reads
        /// dt1, dt2, gest and angajat_id from the fields, so PrintCentralizatorBonConsum must set
        /// them first. With print_details, each voucher's item rows follow it in the PDF with a
        /// blank first cell.
        /// </summary>
        private iTextSharp.text.Table PrintCentralizatorReceptie(bool print_details,bool pe_tot_anul)
        {
            // The CSV folder sits under vfu.root_path and is created on first use.
            string path_file_saft = vfu.root_path + "/ExportCentralizatorBonConsum";
            if ((!System.IO.Directory.Exists(path_file_saft)))
            {
                System.IO.Directory.CreateDirectory(path_file_saft);
            }
            // Uses dt1's year and unpadded month, so a period starting in month 3 gives a name
            // ending in _3.csv; whole-year mode uses only the year.
            string document_name_fisier = path_file_saft + "/" + dt1.Year + "_" + dt1.Month + ".csv";
            if (pe_tot_anul)
            {
                document_name_fisier = path_file_saft + "/" + dt1.Year + ".csv";
            }
            // Deleting first makes AppendText start an empty file, so each run replaces the
            // previous export for the same name instead of adding to it.
            if (System.IO.File.Exists(document_name_fisier))
            {
                System.IO.File.Delete(document_name_fisier);
            }
            System.IO.StreamWriter csv_file = System.IO.File.AppendText(document_name_fisier);


            //populam rows-urile
            DateTime dtA = dt1, dtB = dt2;
            // In whole-year mode dt2 is ignored for the query and dt1 supplies only the year.
            if (pe_tot_anul)
            {
                dtA = new DateTime(dt1.Year, 1, 1, 0, 0, 0);
                // For 2024 this works out to 2024-12-31 23:59:59, the upper bound used in the
                // query.
                dtB = new DateTime(dt1.Year, 12, 31, 23, 59, 59);
            }
            // Five columns weighted 20, 30, 50, 70 and 50 out of 220: row number, voucher number,
            // date, product and net value.
            iTextSharp.text.Table table = new iTextSharp.text.Table(5);
        float[] widths = new float[] { 20f, 30f, 50f,70f,50f };
          table.Widths = widths;
            table.WidthPercentage = 100;
            table.BorderWidth = 0;
            table.Cellspacing = 2;
            table.CellsFitPage = false;
            table.AutoFillEmptyCells = true;
            //headers CSV
            csv_file.WriteLine(vfu.GetHeadText());
            Cell cell;
            // The same title text goes to the CSV and to the PDF; filters add labels only when not
            // -1, matching the conditions added to the query.
            String gestione_text = "CENTRALIZATOR BON CONSUM PERIOADA: " + dt1.ToString(vfu.fullclientdateformat) + "/" + dt2.ToString(vfu.fullclientdateformat);
            if (pe_tot_anul)
            {
                gestione_text = "CENTRALIZATOR BON CONSUM PE ANUL: " + dt1.Year;
            }
            if (gest != -1)
            {
                gestione_text = gestione_text + " Gestiunea: " + vfu.GetNumeCategorie(gest);
            }
            if (angajat_id != -1)
            {
                gestione_text = gestione_text + " Angajat: " + vfu.GetNumeAngajat(angajat_id);
            }



            csv_file.WriteLine(gestione_text);
            // CSV column headers are quoted, and the data lines below quote their fields the same
            // way.
            string gestione = "\"Nr.Crt\",\"Nr.BC\",\"Data BC (zz.ll.aa)\",\"Prod\",\"Valoare NET\"";
            csv_file.WriteLine(gestione);
            // The first argument of Phrase is the leading, so 7 packs lines tighter than the
            // 12-point font; the title row below uses 12.
            cell = new Cell(new Phrase(7, vfu.GetHeadText(), FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
            cell.Colspan = 5;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);
            cell = new Cell(new Phrase(12, gestione_text, FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
            cell.Colspan = 5;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);
            // Border 7 is TOP 1 plus BOTTOM 2 plus LEFT 4; each header's right edge comes from the
            // next cell's left edge, and the last header uses BOX to close the row.
            cell = new Cell(new Phrase(7, "Nr.\ncrt.", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 7;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, "Nr. BC", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 7;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);
     
            cell = new Cell(new Phrase(7, "Data BC", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 7;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);
            // Blank header over the column that detail lines fill with product names.
            cell = new Cell(new Phrase(7, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 7;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, "NET", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOX; //left,right,top,bottom
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);

            // Sum of each voucher's value after rounding to two decimals, printed in the Total
            // row.
            decimal suma_bc_generat = 0;
            IDbCommand cmz = vfdbcon.CreateCommand();
            // Dates are written into the SQL text with vfu.dblongdateformat and compared
            // inclusively at both ends; gest and angajat_id are appended as integers only when not
            // -1.
            string queryz = "SELECT ID, DATA_EMITERII,NR, ANGAJAT,GEST_ID,SERIA FROM BON_CONSUM WHERE DATA_EMITERII>='" + dtA.ToString(vfu.dblongdateformat)
    + "' AND DATA_EMITERII<='" + dtB.ToString(vfu.dblongdateformat) + "'";
            if (gest != -1)
            {
                queryz = queryz + " AND GEST_ID=" + gest;
            }
            if (angajat_id != -1)
            {
                queryz = queryz + " AND ANGAJAT=" + angajat_id;
            }
            // Ordering by ID sets the row numbering and the order of CSV lines.
            queryz = queryz + " ORDER BY ID";
            cmz.CommandText = queryz;
            IDataReader drz = cmz.ExecuteReader();
            int nr_crt = 0;
            // For each voucher a separate query sums its items, and with print_details a third
            // lists them, while this outer reader stays open on the same connection.
            while (drz.Read())
            {
                // Every header column is null-checked here: a missing id stays 0, a missing date
                // falls back to the current time and missing strings to empty.
                int bon_id = 0;
                if (!drz.IsDBNull(0))
                {
                    bon_id = drz.GetInt32(0);
                }
                DateTime data_emiterii = DateTime.Now;
                if (!drz.IsDBNull(1))
                {
                    data_emiterii = drz.GetDateTime(1);
                }
                string seria = "";
                // Column 2 is NR, stored in the variable named seria; column 5 is SERIA, kept in
                // seria_bc.
                if (!drz.IsDBNull(2))
                {
                    seria = drz.GetString(2);
                }
                string seria_bc = "";
                if (!drz.IsDBNull(5))
                {
                    seria_bc = drz.GetString(5);
                }
                //find value
                decimal valoare_bc = 0;
                FbCommand cj = vfdbcon.CreateCommand();
                // SUM over no matching rows yields NULL, which the check below turns into a value
                // of 0.
                cj.CommandText = "SELECT SUM(CANTITATEA * PRET_ORIG) FROM BON_CONSUM_PROD WHERE BON_ID=" + bon_id;
                IDataReader drj = cj.ExecuteReader();
                if (drj.Read())
                {
                    if (!drj.IsDBNull(0))
                    {
                        valoare_bc = drj.GetDecimal(0);
                    }
                    // Each voucher is rounded to two decimals before joining the total. Example:
                    // vouchers worth 10.005 and 3.333 print as 10.01 and 3.33, and the total is
                    // 13.34, the sum of those rounded values.
                    valoare_bc = Math.Round(valoare_bc, 2, MidpointRounding.AwayFromZero);
                }
                drj.Close();
                drj.Dispose();
                cj.Dispose();
                suma_bc_generat += valoare_bc;

                //printat linia
                nr_crt++;
                cell = new Cell(new Phrase(7, nr_crt.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                // The PDF shows series and number separated by a space.
                cell = new Cell(new Phrase(7, seria_bc + " " + seria, FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
       
                cell = new Cell(new Phrase(7, (data_emiterii.ToString(vfu.clientdateformat)), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                // Voucher lines leave the product column blank.
                cell = new Cell(new Phrase(7, (" "), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                cell.Border = 6;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                // vfu.DoubleToString formats the value for both the PDF and the CSV, while the
                // Total row uses the decimal's own ToString.
                cell = new Cell(new Phrase(7, (vfu.DoubleToString(valoare_bc, false)), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 1;
                // Border 14 (LEFT, RIGHT, BOTTOM) closes the right edge of the row, which the
                // cells with 6 leave open.
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                // Writes the row number, the number, the date, the text "x" and the net value to the CSV.
                gestione = "\"" + nr_crt + "\",\"" + seria + "\",\"" + data_emiterii.ToString(vfu.clientdateformat) + "\",\"x\",\"" + vfu.DoubleToString(valoare_bc, false) + "\"";
                csv_file.WriteLine(gestione);
                // Detail lines go to the PDF only; the CSV keeps one line per voucher.
                if (print_details)
                {
                    FbCommand bj = vfdbcon.CreateCommand();
                    // Same item query as PrintBonConsum, opened as a third reader on the
                    // connection.
                    bj.CommandText = "SELECT PROD_ID, CANTITATEA, PRET_ORIG FROM BON_CONSUM_PROD WHERE BON_ID=" + bon_id;
                    IDataReader drY = bj.ExecuteReader();
                    while (drY.Read())
                    {
                        //printam detaliile
                        string product_id = drY.GetString(0);
                        // Quantity and PRET_ORIG are read without null checks, so a null in either
                        // throws.
                        decimal cantitatea = drY.GetDecimal(1);
                        decimal net = drY.GetDecimal(2);

                        cell = new Cell(new Phrase(7, "", FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = 6;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        table.AddCell(cell);
                        // Quantity rounded to three decimals followed by " X " reads as a
                        // multiplication with the unit price in the last column.
                        cell = new Cell(new Phrase(7, Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero) + " X ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = 6;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        table.AddCell(cell);
                        cell = new Cell(new Phrase(7, product_id, FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = 6;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        table.AddCell(cell);
                        cell = new Cell(new Phrase(7, vfu.GetNumeProdus(product_id),
                            FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = 6;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        table.AddCell(cell);
                        // This is the unit price rounded to two decimals, not the line value; the
                        // voucher line above already holds the summed value.
                        cell = new Cell(new Phrase(7, Math.Round(net,    2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = 14;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        table.AddCell(cell);
                    }
                    drY.Close();
                    drY.Dispose();
                    bj.Dispose();
                }

            }
            // Outer reader and command are released after the last voucher.
            drz.Close();
            drz.Dispose();
            cmz.Dispose();

            // The CSV is closed before the PDF table is finished, so the grand total is not
            // written to it.
            csv_file.Close();
            csv_file.Dispose();

            // The label spans the first four columns so the grand total sits under the net column.
            cell = new Cell(new Phrase(7, "Total : ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 4;
            cell.Border = 6;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);
            cell = new Cell(new Phrase(7, Math.Round(suma_bc_generat,    2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = 10;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);
            // The caller adds this table to an open document; here only the CSV file is created.
            return table;
        }
        /// <summary>
        /// Forwards with whole-year mode off, so dt1 to dt2 is used as given.
        /// </summary>
        public String PrintCentralizatorBonConsum(DateTime dt1, DateTime dt2, int gest, int angajat_id, bool print_details)
        {
            return PrintCentralizatorBonConsum(dt1, dt2, gest, angajat_id, print_details, false);
        }
        /// <summary>
        /// Copies the period and filters into fields, opens a landscape A4 PDF, then lets
        /// PrintCentralizatorReceptie build the table and the CSV; the fields must be set before
        /// that call because the helper takes no date or filter parameters.
        /// </summary>
        public String PrintCentralizatorBonConsum(DateTime dt1, DateTime dt2, int gest, int angajat_id, bool print_details, bool pe_tot_anul)
        {
            this.dt1 = dt1;
            this.dt2 = dt2;
            this.gest = gest;
            this.angajat_id = angajat_id;
            // This folder is under vfu.root_path, like the returned path.
            if (!Directory.Exists(vfu.root_path + "/BonConsum"))
            {
                Directory.CreateDirectory(vfu.root_path + "/BonConsum");
            }
            // The name joins dt1's month name and year in the current culture with the string from
            // vfu.RandomString(5).
            string filename = vfu.root_path + "/BonConsum/centralizator_bon_consum_" + dt1.ToString("MMMM_yyyy_")+vfu.RandomString(5) + ".pdf";
            // Rotate swaps the width and height of A4, giving a landscape page for the five-column
            // summary.
            Document document = new Document(PageSize.A4.Rotate());
            document.AddAuthor("Orion WebSoft [http://www.orion-websoft.example]");
            document.AddSubject("ObneTra BC PRINTER");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                //prepare content
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));
                document.Open();
                iTextSharp.text.Table table = PrintCentralizatorReceptie(print_details,pe_tot_anul);
                document.Add(table);
            }
            catch (DocumentException de)
            {
                // An IOException from the CSV part also lands here, since the helper runs inside
                // this try.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // The document is closed even after a caught exception, and the path is returned for
            // the caller to open.
            document.Close();
            return filename;
        }
    }
}
