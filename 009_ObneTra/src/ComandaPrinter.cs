/*
 * Builds a PDF for one parts order: it reads the order header from COMENZI_PIESE and its lines
 * from COMENZI_PIESE_PROD over the Firebird connection passed in, then lays them out with
 * iTextSharp and writes the file under root_path/Comanda. The header query must be fully closed
 * before the lines query runs, because both reuse the dbcmd and reader fields. All order data goes
 * into one nine-column table; a one-cell footer table follows it, and both are nested in an outer
 * table that is added exnr times. Document and IO errors are only logged, and the output path is
 * returned in every case that reaches the end.
 */
using System;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using QRCoder;
namespace ObneTra
{
    /// <summary>
    /// One instance keeps its command, reader and query in fields, so calls to PrintComanda on the
    /// same instance must not overlap.
    /// </summary>
    public class ComandaPrinter
    {
        /// <summary>
        /// Set when the instance is constructed, not when a document is printed.
        /// </summary>
        private DateTime data_emiterii = DateTime.Now;
        /// <summary>
        /// Shared connection supplied by the caller; it is not opened here, so it must already be
        /// open when PrintComanda executes its readers.
        /// </summary>
        private FbConnection vfdbcon;
        /// <summary>
        /// Receives the message text of the DocumentException and IOException caught in
        /// PrintComanda.
        /// </summary>
        private vflog mylog;
        private VFUtils vfu;

        /// <summary>
        /// Command and reader are reused for both queries, so each must be closed and disposed
        /// before it is reassigned.
        /// </summary>
        private IDbCommand dbcmd;
        private IDataReader reader;
        private string query;
        /// <summary>
        /// Read once in the constructor, so a later change to the setting does not reach an
        /// existing instance.
        /// </summary>
        bool print_barcode_on_nir;

        public ComandaPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            mylog = new vflog();

            this.vfu = vfu;
            print_barcode_on_nir = vfu.SET_nir_barcode();
        }
        /// <summary>
        /// Replaces each listed punctuation mark with a space and drops quote characters. Runs of
        /// three, then two spaces, then single spaces become one underscore each. Because Trim runs
        /// after every space is already gone, edge spaces survive as underscores: "A (B)" becomes
        /// "A  B " and then "A_B_". A null argument throws.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Cuts the text into chunks of strlength characters and appends the two characters "/n"
        /// after each full chunk. The shorter remainder is added with no marker. With strlength 3,
        /// "abcdefg" gives "abc/ndef/ng", and "abcdef" gives "abc/ndef/n". strlength must be
        /// positive: with 0 the string never shrinks and the loop does not end.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string newstring = "";
            bool forexit = false;
            while (!forexit)
            {
                if (str2split.Length < strlength)
                {
                    newstring += str2split;
                    forexit = true;
                }
                else
                {
                    newstring += str2split.Substring(0, strlength) + "/n";
                    str2split = str2split.Substring(strlength);
                    forexit = false;
                }
            }
            return newstring;
        }

     

        /// <summary>
        /// Returns the path of the generated file. FileMode.Create overwrites an earlier PDF for
        /// the same order number. SQL errors are not caught here and propagate to the caller.
        /// </summary>
        public string PrintComanda(int nr_document, int exnr)
        {
            if (!Directory.Exists(vfu.root_path + "/Comanda"))
            {
                Directory.CreateDirectory(vfu.root_path + "/Comanda");

            }
            // For order 15 this is root_path + "/Comanda/nr_15.pdf".
            string outputFileName = vfu.root_path + "/Comanda/nr_" + nr_document + ".pdf";

            // The page is A4 whatever exnr is. exnr only controls how many copies of the table are
            // added at the end.
            Document document = new Document(PageSize.A4);
            if (exnr == 2)
            {

                document = new Document(PageSize.A4);
            }

            document.AddAuthor("Example Soft [http://www.examplesoft.example]");
            document.AddSubject("ELNOTIX Factura Comanda Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {
                // The order id is bound as a parameter rather than concatenated into the SQL text.
                dbcmd = vfdbcon.CreateCommand();
                query = "SELECT BENEFICIAR,BENEFICIAR_NUME,DATA_COMANDA,ANGAJAT,OBS,TOTAL_BRUT FROM COMENZI_PIESE WHERE ID=@nr_document";
                dbcmd.CommandText = query;
                IDbDataParameter headerParam = dbcmd.CreateParameter();
                headerParam.ParameterName = "@nr_document";
                headerParam.Value = nr_document;
                dbcmd.Parameters.Add(headerParam);
                reader = dbcmd.ExecuteReader();
                string BENEFICIAR_NUME = "";
                string OBS = "";
                DateTime DATA_COMANDA = DateTime.Now;

                // Only the first matching row is used. If the id has no row, the name and
                // observations stay empty and the date stays at the current time.
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0)) { int BENEFICIAR_ID = reader.GetInt32(0); }
                    if (!reader.IsDBNull(1)) { BENEFICIAR_NUME = reader.GetString(1); }
                    DATA_COMANDA = reader.GetDateTime(2);
                    if (!reader.IsDBNull(4)) { OBS = reader.GetString(4); }
                    if (!reader.IsDBNull(5)) { decimal TOTAL_BRUT = reader.GetDecimal(5); }
                }

                // The reader has to be released here, because dbcmd and reader are reassigned for
                // the lines query below.
                reader.Close(); reader.Dispose(); dbcmd.Dispose();

                // The writer must be attached before Open so that iTextSharp streams page content
                // into the file.
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(outputFileName, FileMode.Create));

                document.Open();

                // Direct content is drawn on the current page only, so these marks appear on the
                // first page and not on later ones.
                PdfContentByte cb = writer.DirectContent;
                cb.BeginText();
                // The font is loaded from the file name "arial.ttf" and embedded, so that file has
                // to be resolvable at run time.
                BaseFont bf = BaseFont.CreateFont("arial.ttf", "Cp1252", true);
                // Without a registered version, the text in vfu.text_anulat is drawn twice at 36
                // pt, rotated 35 degrees, at x 30 and y 150 and 400.
                if (!vfu.RegisteredVersion)
                {
                    cb.SetFontAndSize(bf, 36f);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 30f, 150f, 35f);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 30f, 400f, 35f);
                }
                cb.EndText();

                // Nine columns with relative widths summing to 215. For example, Articol gets
                // 70/215, about 33% of the page width, and Nr.Crt gets about 5%.
                Table header_nir_table = new Table(9);
                float[] headerwidths ={ 10f,70f,30f,10f,15f,20f,20f,20f,20f };
                header_nir_table.Widths = headerwidths;
                header_nir_table.WidthPercentage = 100f;
                header_nir_table.BorderWidth = 0;
                header_nir_table.Cellspacing = 2;

                // CellsFitPage keeps a row from being split across a page break.
                // AutoFillEmptyCells pads any short row up to nine cells.
                header_nir_table.CellsFitPage = true;
                header_nir_table.AutoFillEmptyCells = true;

                // Title row spans all nine columns. Each border is a bit flag, so they are
                // combined with OR.
                Cell cell = new Cell(new Phrase(11f, "COMANDA", FontFactory.GetFont("Courier", 14f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 9;
                cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER| Rectangle.RIGHT_BORDER );
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                header_nir_table.AddCell(cell);

                // Later full-width rows omit TOP_BORDER, since the row above already draws that
                // line.
                cell = new Cell(new Phrase(11f, "Unitatea: "+vfu.GetHeadText(), FontFactory.GetFont("Courier", 12f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 9;
                cell.Border = (Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);

                // The date uses the client format from vfu. The beneficiary name is empty when the
                // header had none.
                string m_hh_txt = "Numar comanda:" + nr_document + "  Data:" + DATA_COMANDA.ToString(vfu.clientdateformat) + "  Beneficiar: "+ BENEFICIAR_NUME;
                cell = new Cell(new Phrase(11f, m_hh_txt, FontFactory.GetFont("Courier", 12f)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 9;
                cell.Border = (Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);

                m_hh_txt = "Obs.: " + OBS;
                cell = new Cell(new Phrase(11f, m_hh_txt, FontFactory.GetFont("Courier", 11f)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 9;
                cell.Border = (Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);

                // Column-heading row: seven labels plus two blank cells make exactly nine cells.
                // Only the first cell has a left border; each other cell draws its right edge, so
                // vertical lines are not doubled.
                cell = new Cell(new Phrase(11f, "Nr.Crt", FontFactory.GetFont("Courier", 8f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER| Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);

                cell = new Cell(new Phrase(11f, "Articol", FontFactory.GetFont("Courier", 9f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER|Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);


                cell = new Cell(new Phrase(11f, "Cod produs", FontFactory.GetFont("Courier", 9f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER|Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);

                cell = new Cell(new Phrase(11f, "U.M.", FontFactory.GetFont("Courier", 9f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);

                cell = new Cell(new Phrase(11f, "Cant.", FontFactory.GetFont("Courier", 9f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);


                cell = new Cell(new Phrase(11f, "Pret brut", FontFactory.GetFont("Courier", 9f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);

                cell = new Cell(new Phrase(11f, "Total", FontFactory.GetFont("Courier", 9f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);

                // These two blank headings fill columns 8 and 9 so the row is complete.
                cell = new Cell(new Phrase(11f, " ", FontFactory.GetFont("Courier", 9f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);

                cell = new Cell(new Phrase(11f, " ", FontFactory.GetFont("Courier", 9f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);
                // END HEADER START TABLE

                decimal products_total_brut = 0;
                // Line items are matched on COMANDA_ID, using the same order number as the header.
                dbcmd=vfdbcon.CreateCommand();
                dbcmd.CommandText = "SELECT  PROD_ID, CANTITATEA, PRET_BRUT,UM_STR,PROD_NUME FROM COMENZI_PIESE_PROD WHERE COMANDA_ID=@nr_document";
                IDbDataParameter linesParam = dbcmd.CreateParameter();
                linesParam.ParameterName = "@nr_document";
                linesParam.Value = nr_document;
                dbcmd.Parameters.Add(linesParam);
                reader=dbcmd.ExecuteReader();
                int nr_crt = 0;
                // Each row adds exactly nine cells, keeping rows aligned with the nine-column
                // grid. nr_crt numbers rows from 1 in reader order.
                while (reader.Read())
                {
                    nr_crt++;
                
                    // These columns are read with no IsDBNull check, so each must be non-null, and
                    // PROD_ID must come back as a string.
                    string cod_produs = reader.GetString(0);
                    Decimal cantitatea = reader.GetDecimal(1);
                    // Quantity is rounded to three decimals and price to two, with midpoints
                    // rounded away from zero. For example, 1.2345 becomes 1.235 and 10.005 becomes
                    // 10.01.
                    cantitatea = Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero);
                    Decimal pret_brut = reader.GetDecimal(2);
                    pret_brut = Math.Round(pret_brut, 2, MidpointRounding.AwayFromZero);
                    string umstr = reader.GetString(3);
                    string p_name = reader.GetString(4);

                    // The line total is computed from the already rounded values: 10.01 × 1.235 =
                    // 12.36235, which rounds to 12.36.
                    Decimal total_brut =Math.Round( pret_brut * cantitatea,2, MidpointRounding.AwayFromZero);
                    // The footer total is the sum of the rounded line totals, recomputed here
                    // rather than taken from the header row.
                    products_total_brut += total_brut;
                   
                    cell = new Cell(new Phrase(11f, nr_crt.ToString(), FontFactory.GetFont("Courier", 9f)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER| Rectangle.RIGHT_BORDER);
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    header_nir_table.AddCell(cell);
                    cell = new Cell(new Phrase(11f, p_name, FontFactory.GetFont("Courier", 9f)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER| Rectangle.RIGHT_BORDER);
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    header_nir_table.AddCell(cell);
                    cell = new Cell(new Phrase(11f, cod_produs, FontFactory.GetFont("Courier", 9f)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    header_nir_table.AddCell(cell);

                    cell = new Cell(new Phrase(11f, umstr, FontFactory.GetFont("Courier", 9f)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    header_nir_table.AddCell(cell);

                    // Numbers are printed with default ToString, so the decimal separator follows
                    // the current culture.
                    cell = new Cell(new Phrase(11f, cantitatea.ToString(), FontFactory.GetFont("Courier", 9f)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    header_nir_table.AddCell(cell);


                    cell = new Cell(new Phrase(11f, pret_brut.ToString(), FontFactory.GetFont("Courier", 9f)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    header_nir_table.AddCell(cell);

                    cell = new Cell(new Phrase(11f, total_brut.ToString(), FontFactory.GetFont("Courier", 9f)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    header_nir_table.AddCell(cell);

                   

                    // Two blank cells fill columns 8 and 9 of each item row.
                    cell = new Cell(new Phrase(11f, " ", FontFactory.GetFont("Courier", 9f)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    header_nir_table.AddCell(cell);

                    cell = new Cell(new Phrase(11f, " ", FontFactory.GetFont("Courier", 9f)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    header_nir_table.AddCell(cell);
                }
                // Released before building the totals row. The same fields are not reused
                // afterwards, but this frees the reader.
                reader.Close();reader.Dispose();dbcmd.Dispose();
                
                
                // The label spans columns 1–6, so the sum lands under the Total column (7). Two
                // blank cells then complete the nine.
                cell = new Cell(new Phrase(11f, "Total", FontFactory.GetFont("Courier", 9f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 6;
                cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER| Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);

                // With no item rows this prints 0.
                cell = new Cell(new Phrase(11f, products_total_brut.ToString(), FontFactory.GetFont("Courier", 9f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);

                cell = new Cell(new Phrase(11f, "", FontFactory.GetFont("Courier", 9f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);

                cell = new Cell(new Phrase(11f, "", FontFactory.GetFont("Courier", 9f, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = (Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                header_nir_table.AddCell(cell);
              
                // Six equal columns with a single cell spanning all of them. CellsFitPage is false
                // here, so this block may break across pages.
                Table footer = new Table(6);
                float[] footerwidths ={ 35f,35f,35f,35f,35f,35f};
                footer.Widths = footerwidths;
                footer.WidthPercentage = 100f;
                footer.BorderWidth = 0;
                footer.Cellspacing = 2;

                footer.CellsFitPage = false;
                footer.AutoFillEmptyCells = true;

                // Credit line with the version number and the current year at generation time, not
                // the order date.
                string hea_ch = "Generat cu ELNOTIX :: FACTURA " + vfu.VersionNumber + " ©" + System.DateTime.Now.Year + " S.C. Example Soft S.R.L. http://www.examplesoft.example \n\n";
                cell = new Cell(new Phrase(11f, hea_ch, FontFactory.GetFont("Courier", 6f)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 6;
                cell.Border = (Rectangle.NO_BORDER);
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                footer.AddCell(cell);


                // One column and two rows: the order table goes in the first row and the footer in
                // the second, each nested as a table.
                Table data2print = new Table(1, 2);
                data2print.Border = Rectangle.NO_BORDER;
                data2print.CellsFitPage = true;
                data2print.AutoFillEmptyCells = true;

                data2print.WidthPercentage = 100f;
                data2print.InsertTable(header_nir_table);
                data2print.InsertTable(footer);
           
                // Adds the same nested table exnr times in sequence; with exnr 2 the second copy
                // flows on after the first. A value of 0 or less adds nothing.
                for(int i = 0; i < exnr;i++)
                    document.Add(data2print);

            }
            catch (DocumentException de)
            {
                // Only these two exception types are caught, and after logging, execution
                // continues to Close and the return.
                mylog.LogMessage(de.Message);

            }
            catch (IOException ioe)
            {
                mylog.LogMessage(ioe.Message);

            }
            // Close finishes and writes the PDF. The path is returned both on success and after a
            // logged error.
            document.Close();
            return outputFileName;
        }
    }
}
