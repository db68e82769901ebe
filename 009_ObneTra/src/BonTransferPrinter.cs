/*
 * Builds two kinds of A4 PDF stock documents with iTextSharp and returns the path of the file it
 * wrote. PrintBonTransfer reads one transfer header from BON_TRANSFER by its number, then reads
 * that transfer's lines from BON_TRANSFER_PROD by the header ID, and lays them out in a 10-column
 * table with per-line values and totals. PrintBonTransferPeLuna builds a 9-column monthly
 * consumption table from the rows of a DataGridView instead of the database. Both follow the same
 * order: attach a writer to a new file, open the document, optionally stamp a watermark, add
 * title, column-heading, line, total, signature and footer cells row by row, then add the table
 * and close the document. Product names, units, category names, head text, date format and the
 * registration flag all come from the shared VFUtils instance.
 */
namespace ObneTra
{
    using FirebirdSql.Data.FirebirdClient;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Holds the database connection and helper that both print methods share; each call builds its
    /// own Document and table, so calls do not share layout state.
    /// </summary>
    public class BonTransferPrinter
    {
        /// <summary>
        /// Used only through CreateCommand; neither method opens or closes it, so the caller must
        /// pass an open connection.
        /// </summary>
        private FbConnection vfdbcon;
        /// <summary>
        /// Set once when the printer is constructed, and PrintBonTransferPeLuna prints it as the
        /// issue date, so a long-lived instance prints its construction time rather than the time
        /// of printing.
        /// </summary>
        DateTime data_emiterii = DateTime.Now;

        private vflog mylog;
        /// <summary>
        /// Supplies lookups (product, unit, category and employee names), the company head text,
        /// the client date format, the registration flag and the watermark text.
        /// </summary>
        private VFUtils vfu;
        /// <summary>
        /// Receives the header SQL text built in PrintBonTransfer.
        /// </summary>
        private string query;

        /// <summary>
        /// Keeps the caller's connection and helper as given; only the vflog is created here.
        /// </summary>
        public BonTransferPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }
        /// <summary>
        /// Turns free text into an underscore-joined token: punctuation becomes a space, quotes are
        /// dropped, then space runs become underscores. Example: "a, b" gives "a  b" after the
        /// comma step, and the two-space rule then gives "a_b"; "O'Neil" gives "ONeil".
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            // The space-run replacements must stay in this order: three spaces are replaced before
            // two and one, so a run of three becomes a single "_". A run of four becomes "__",
            // because the three-space rule leaves one space for the single-space rule.
            return orig
                .Replace("\\", " ")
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
            .Trim(' ')
            ;
        }

        /// <summary>
        /// Inserts a newline after every strlength characters. Example with strlength 3: "abcdefg"
        /// gives "abc\ndef\ng". strlength must be at least 1, or the remaining string never
        /// shrinks.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string ret = "";
            bool ok = false;
            while (!ok)
            {
                // The test is strict, so an exact multiple ends with a newline: "abcdef" with
                // length 3 gives "abc\ndef\n" followed by the empty remainder.
                if (str2split.Length < strlength)
                {
                    ret += str2split;
                    ok = true;
                }
                else
                {
                    ret = ret + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    ok = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes the transfer note numbered nr_document to BonTransfer/bt_&lt;nr&gt;.pdf and
        /// returns that relative path. The header query runs first because its ID selects the lines
        /// and its warehouse, employee and date fields fill the title and signature rows.
        /// </summary>
        public String PrintBonTransfer(String nr_document)
        {
            // The folder is relative to the process working directory, as is the returned path.
            if (!Directory.Exists("BonTransfer"))
            {
                Directory.CreateDirectory("BonTransfer");
            }

            // One file per document number. For example, "12" gives "BonTransfer/bt_12.pdf", and
            // printing the same number again overwrites it because the stream below uses
            // FileMode.Create.
            string pdfname = "BonTransfer/bt_" + nr_document + ".pdf";
            Document document = new Document(PageSize.A4);

            document.AddAuthor("Demo Soft [http://www.demosoft.example]");
            document.AddSubject("ObneTra Bon Transfer Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {
                IDbCommand dbcmd = vfdbcon.CreateCommand();

                // The document number is bound as a parameter, so its text is never spliced into
                // the SQL.
                query = "SELECT ID, DATA_EMITERII,ANGAJAT,GEST_FROM,GEST_TO " +
                    "FROM BON_TRANSFER WHERE NR=@nr";

                dbcmd.CommandText = query;
                IDbDataParameter nrParam = dbcmd.CreateParameter();
                nrParam.ParameterName = "@nr";
                // A null number is sent as DBNull instead of a null object.
                nrParam.Value = (object)nr_document ?? DBNull.Value;
                dbcmd.Parameters.Add(nrParam);
                IDataReader reader = dbcmd.ExecuteReader();
                // These defaults remain when no header row matches: id -1, employee -1, both
                // warehouses 0, and the current time as the printed date.
                int id = -1;
                int id_angajat = -1;
                int gest_from = 0;
                int gest_to = 0;
                DateTime data = DateTime.Now;
                // Only the first matching header row is read; any further rows with the same NR
                // are ignored.
                if (reader.Read())
                {
                    id = reader.GetInt32(0);
                    data = reader.GetDateTime(1);                    
                    id_angajat = reader.GetInt32(2);
                    gest_from = reader.GetInt32(3);
                    gest_to = reader.GetInt32(4);
                }
                // The header reader and command are released before the second command is created
                // on the same connection.
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();


                // The writer must be attached before Open so that page content streams into the
                // file. FileMode.Create truncates any earlier PDF with this name.
                PdfWriter writer = PdfWriter.GetInstance(document,
                    new FileStream(pdfname, FileMode.Create));

                document.Open();
                PdfContentByte cb = writer.DirectContent;

                // The watermark goes into the direct content of the page open at this point. It is
                // drawn only for an unregistered copy: the text is drawn twice at x 30, at y 150
                // and y 400, rotated 35 degrees.
                cb.BeginText();
                // The font is loaded from the file name arial.ttf with the Cp1252 encoding and
                // embedded; only the watermark text uses it.
                BaseFont bf = BaseFont.CreateFont("arial.ttf", "Cp1252", BaseFont.EMBEDDED);

                if (!vfu.RegisteredVersion)
                {
                    cb.SetFontAndSize(bf, 36);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 150, 35);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 400, 35);
                }
                cb.EndText();

                // Table fills cells left to right and wraps to a new row after 10 columns, so
                // every logical row below adds colspans that sum to exactly 10. Otherwise later
                // cells shift into the wrong columns.
                Table datatable = new Table(10);
                // The widths are relative: they total 235, so the name column gets 50/235, about
                // 21% of the page width, and the first column gets about 4%.
                var widths = new[] { 10f, 50f, 20f, 35f, 25f, 15f, 20f, 20f, 20f,20f};
                datatable.Widths = widths;
                datatable.WidthPercentage = 100;
                datatable.BorderWidth = 0;
                datatable.Cellspacing = 2;

                datatable.CellsFitPage = true;
                // AutoFillEmptyCells pads an incomplete last row with empty cells.
                datatable.AutoFillEmptyCells = true;
                Cell cel;

                cel = new Cell(new Phrase(10, "BON TRANSFER",
                    FontFactory.GetFont(FontFactory.COURIER, 14, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 10;
                cel.Border = Rectangle.BOX;
                cel.HorizontalAlignment = Element.ALIGN_CENTER;
                datatable.AddCell(cel);

                // Category names for the source and target warehouses. When no header was found,
                // both lookups receive 0.
                cel = new Cell(new Phrase(10, 
                    "Din gestiunea: "+vfu.GetNumeCategorie(gest_from) +
                    " in gestiunea: " + vfu.GetNumeCategorie(gest_to), 
                    FontFactory.GetFont(FontFactory.COURIER, 14, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 10;
                cel.Border = Rectangle.BOX;
                cel.HorizontalAlignment = Element.ALIGN_CENTER;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Unitatea: " + vfu.GetHeadText(),
                    FontFactory.GetFont(FontFactory.COURIER, 12, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 10;
                // In iText, border flags combine TOP 1, BOTTOM 2, LEFT 4 and RIGHT 8. So 14 draws
                // left, right and bottom with no top line, and Rectangle.BOX is all four sides.
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                string title3 = "Numar document:" + nr_document + "  Data:" +
                data.ToString(vfu.clientdateformat);
                cel = new Cell(new Phrase(10, title3,
                    FontFactory.GetFont(FontFactory.COURIER, 12)));
                cel.Colspan = 10;
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                // Column-heading row: 1+2+1+1+1+1+1+1+1 columns, which fills the 10-column grid.
                cel = new Cell(new Phrase(10, "Nr.\nCrt",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = Rectangle.BOX;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);


                cel = new Cell(new Phrase(10, "Denumirea materialelor" +
                    "(inclusiv sort,marca,profil,dimensiune)",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 2;
                // 11 is TOP, BOTTOM and RIGHT without LEFT; the previous cell's right edge
                // supplies the separator between columns.
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);
                cel = new Cell(new Phrase(10, "Cod",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "U.M.",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Cant.",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Val.Inv\nunitar",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Valoare",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Brut",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Brut total",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                dbcmd = vfdbcon.CreateCommand();

                // Lines are tied to the header by its ID. When the header lookup found nothing,
                // the filter uses the default -1.
                string prodQuery = "SELECT PROD_ID, CANTITATEA, PRET_NET,BRUT FROM BON_TRANSFER_PROD" +
                    " WHERE BON_ID=" + id;

                dbcmd.CommandText = prodQuery;
                reader = dbcmd.ExecuteReader();
                int counter = 0;
                decimal sum = 0;
                decimal sum_brut = 0;
                // Each product row adds one 10-column table row and updates both running totals.
                while (reader.Read())
                {
                    counter += 1;
                    // PROD_ID is read as a string and serves as the product code: it is passed to
                    // the name and unit lookups and printed in the Cod column.
                    string cod = reader.GetString(0);
                    String descriere = vfu.GetNumeProdus(cod);
                    String um = vfu.GetUM_NameProdus(cod);

                    decimal cant = 0;
                    // NULL quantity, price and gross values count as 0, so such a line prints and
                    // sums as zero.
                    if (!reader.IsDBNull(1))
                    {
                        cant = reader.GetDecimal(1);
                    }
                    // Rounds half away from zero to 2 places, so 2.345 becomes 2.35.
                    cant = Math.Round(cant, 2, MidpointRounding.AwayFromZero);

                    decimal net = 0;
                    if (!reader.IsDBNull(2))
                    {
                        net = reader.GetDecimal(2);
                    }
                    // The unit price keeps 4 decimals, so 1.23456 becomes 1.2346.
                    net = Math.Round(net, 4, MidpointRounding.AwayFromZero);

                    // Uses the rounded inputs: 2.35 × 1.2346 = 2.90131, which rounds to 2.90.
                    decimal valoare = net * cant;
                    valoare = Math.Round(valoare, 2, MidpointRounding.AwayFromZero);
                    // The total adds the already rounded line values, so it equals the sum of the
                    // printed Valoare column.
                    sum += valoare;
                    decimal brut = 0;
                    if (!reader.IsDBNull(3))
                    {
                        brut = reader.GetDecimal(3);                        
                    }
                    // Gross is multiplied unrounded and rounded only afterwards: 0.125 × 3 = 0.375
                    // becomes 0.38.
                    decimal brut_total = brut * cant;
                    brut_total = Math.Round(brut_total, 2, MidpointRounding.AwayFromZero);
                    sum_brut += brut_total;

                    cel = new Cell(new Phrase(10, counter.ToString(),
                   FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cel.Colspan = 1;
                    // Only the first cell of a line has a left edge (14); the rest use 10, bottom
                    // and right only, which closes each cell on the right.
                    cel.Border = 14;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cel);

                    cel = new Cell(new Phrase(10, descriere,
                        FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cel.Colspan = 2;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cel);
                    cel = new Cell(new Phrase(10, cod,
                        FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cel);

                    cel = new Cell(new Phrase(10, um,
                        FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cel);

                    cel = new Cell(new Phrase(10, cant.ToString(),
                       FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cel);

                    cel = new Cell(new Phrase(10, net.ToString(),
                       FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cel);

                    cel = new Cell(new Phrase(10, valoare.ToString(),
                      FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cel);

                    cel = new Cell(new Phrase(10, brut.ToString(),
                      FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cel);

                    cel = new Cell(new Phrase(10, brut_total.ToString(),
                      FontFactory.GetFont(FontFactory.COURIER, 9)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    datatable.AddCell(cel);
                    
                }
                // Releases the line reader and command once all lines have been added.
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();

               

                // Total row: the label spans the first 7 columns, up to the unit-value column, so
                // the net sum sits under Valoare. A blank cell goes under Brut and the gross sum
                // under Brut total.
                cel = new Cell(new Phrase(10, "Total:",
                       FontFactory.GetFont(FontFactory.COURIER, 9)));
                cel.Colspan = 7;
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, sum.ToString(),
                   FontFactory.GetFont(FontFactory.COURIER, 9)));
                cel.Colspan = 1;
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, " ",
                   FontFactory.GetFont(FontFactory.COURIER, 9)));
                cel.Colspan = 1;
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, sum_brut.ToString(),
                    FontFactory.GetFont(FontFactory.COURIER, 9)));
                cel.Colspan = 1;
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);


                // Signature caption row with spans 2+2+3+3 = 10. A value of 12 (LEFT and RIGHT)
                // leaves out the bottom line, so this caption joins the name row below it.
                cel = new Cell(new Phrase(10, "Data si semnatura",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 2;
                cel.Border = 12;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Sef compartiment",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 2;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Gestionar",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 3;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Primitor",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 3;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                // Second signature row, aligned with the caption row above (2+2+3+3); only the
                // receiver slot is filled in.
                cel = new Cell(new Phrase(10, ".",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 2;
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, " ",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 2;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, " ",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 3;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);
				
                // The receiver is the header's ANGAJAT employee; when no header was found, the
                // lookup receives -1.
                cel = new Cell(new Phrase(10, vfu.GetNumeAngajat(id_angajat),
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 3;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                // The footer shows the helper's version number and the current year, and spans all
                // 10 columns with no border.
                string copyright = "Generat cu Demo :: FACTURA " + vfu.VersionNumber
               + " ©" + DateTime.Now.Year + " S.C. Demo Soft S.R.L. http://www.demosoft.example ";
                cel = new Cell(new Phrase(10, copyright,
                      FontFactory.GetFont(FontFactory.COURIER, 6)));
                cel.Colspan = 10;
                cel.Border = Rectangle.NO_BORDER;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);


                // The table is added only after every row is built, so on the page nothing but the
                // watermark comes before it.
                document.Add(datatable);


            }
            catch (DocumentException de)
            {
                // Only document and I/O errors are caught, and only their message is written to
                // standard error. Any other exception, such as a database error, leaves the method
                // before Close runs.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Closing the document writes out the PDF. This runs after a caught error as well,
            // closing whatever was built.
            document.Close();

            // The path is returned whether or not one of the catch blocks ran.
            return pdfname;

        }

        //AFISARE BT DIN PRODUCTIE
        public String PrintBonTransferPeLuna(DateTime luna, int gest,
            DataGridView dgv)
        {
            // Builds the monthly consumption note for warehouse gest. Its lines come from the
            // caller's grid, not from the database; luna only shapes the title and the file name.
            if (!Directory.Exists("BonTransfer"))
            {
                Directory.CreateDirectory("BonTransfer");
            }

            // The "MMMM_yyyy" format gives the full month name in the current culture and a
            // four-digit year, so there is one file per month, and printing the same month again
            // overwrites it.
            string pdfname = vfu.root_path + "/BonTransfer/bc_productie_" + luna.ToString("MMMM_yyyy") + ".pdf";
            Document document = new Document(PageSize.A4);

            document.AddAuthor("Demo Soft [http://www.demosoft.example]");
            document.AddSubject("ObneTra Bon Consum Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {
                PdfWriter writer = PdfWriter.GetInstance(document,
                     new FileStream(pdfname, FileMode.Create));

                document.Open();
                PdfContentByte cb = writer.DirectContent;

                cb.BeginText();
                BaseFont bf = BaseFont.CreateFont("arial.ttf", "Cp1252", BaseFont.EMBEDDED);

                // Same conditional watermark as in PrintBonTransfer: the text is drawn twice,
                // rotated 35 degrees.
                if (!vfu.RegisteredVersion)
                {
                    cb.SetFontAndSize(bf, 36);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 150, 35);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 400, 35);
                }
                cb.EndText();

                // The 9 columns have relative widths that total 215. Every logical row below adds
                // colspans that sum to 9.
                Table datatable = new Table(9);
                var widths = new[] { 10f, 50f, 20f, 20f, 40f, 15f, 20f, 20f, 20f };
                datatable.Widths = widths;
                datatable.WidthPercentage = 100;
                datatable.BorderWidth = 0;
                datatable.Cellspacing = 2;

                // Unlike the transfer note, CellsFitPage is turned off here.
                datatable.CellsFitPage = false;
                datatable.AutoFillEmptyCells = true;
                Cell cel;

                // The title uses the numeric "MM yyyy" month, while the file name uses the month's
                // name.
                cel = new Cell(new Phrase(10, "BON DE CONSUM (COLECTIV) PE BAZA PRODUCTIEI "
                    +"PE LUNA "+luna.ToString("MM yyyy")+" GESTIUNEA:"+vfu.GetNumeCategorie(gest),
                    FontFactory.GetFont(FontFactory.COURIER, 14, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 9;
                cel.Border = Rectangle.BOX;
                cel.HorizontalAlignment = Element.ALIGN_CENTER;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Unitatea: " + vfu.GetHeadText(),
                    FontFactory.GetFont(FontFactory.COURIER, 12, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 9;
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                // The issue date is the instance's construction time, formatted with the client
                // date format.
                string title3 = "Data emiterii:" + data_emiterii.ToString(vfu.clientdateformat);
                cel = new Cell(new Phrase(10, title3,
                    FontFactory.GetFont(FontFactory.COURIER, 12)));
                cel.Colspan = 9;
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Nr.\nCrt",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = Rectangle.BOX;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);


                cel = new Cell(new Phrase(10, "Denumirea materialelor" +
                    "(inclusiv sort,marca,profil,dimensiune)",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 2;
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                // Heading order here is name, needed quantity, code, unit, released quantity,
                // price, value: 1+2+1+1+1+1+1+1 = 9 columns.
                cel = new Cell(new Phrase(10, "Cant.necesara",
                     FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Cod",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "U.M.",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Cant. eliberata",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Pret unitar",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Valoare",
                    FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 11;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                int counter = 0;
                decimal suma = 0;
                // Goes through every grid row, including any row the grid displays for new
                // entries.
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    // Only rows whose F_PIdColumn holds a value are printed. counter counts
                    // printed rows only, so the row numbers have no gaps where rows are skipped.
                    if (dgv.Rows[i].Cells["F_PIdColumn"].Value != null)
                    {
                        counter += 1;
                        // On a printed row, the id, name and unit cells must hold values, since
                        // ToString is called on each directly.
                        string idcolumn = dgv.Rows[i].Cells["F_IdColumn"].Value.ToString();
                        string denumire = dgv.Rows[i].Cells["F_NumeColumn"].Value.ToString();
                        string um = dgv.Rows[i].Cells["F_UmColumn"].Value.ToString();

                        // The cell text is parsed with the current culture. Text that does not
                        // parse throws a FormatException, which the catch blocks below do not
                        // handle.
                        decimal cant = decimal.Parse(dgv.Rows[i].Cells["F_CantColumn"].Value.ToString());
                        cant = Math.Round(cant, 2, MidpointRounding.AwayFromZero);

                        // The price comes from F_NetColumn and is rounded to 2 places here, not 4.
                        // Example: 2.335 becomes 2.34, and with quantity 1.5 the value is 1.5 ×
                        // 2.34 = 3.51.
                        decimal brut = decimal.Parse(dgv.Rows[i].Cells["F_NetColumn"].Value.ToString());
                        brut = Math.Round(brut, 2, MidpointRounding.AwayFromZero);
                        decimal val = brut * cant;
                        val = Math.Round(val, 2, MidpointRounding.AwayFromZero);

                        // The total adds rounded line values, so it matches the printed Valoare
                        // column.
                        suma += val;

                        // One grid row becomes 1+2+1+1+1+1+1+1 = 9 cells, in the same order as the
                        // column headings.
                        cel = new Cell(new Phrase(10, counter.ToString(),
                            FontFactory.GetFont(FontFactory.COURIER, 9)));
                        cel.Colspan = 1;
                        cel.Border = 14;
                        cel.HorizontalAlignment = Element.ALIGN_LEFT;
                        datatable.AddCell(cel);

                        cel = new Cell(new Phrase(10, denumire,
                            FontFactory.GetFont(FontFactory.COURIER, 9)));
                        cel.Colspan = 2;
                        cel.Border = 10;
                        cel.HorizontalAlignment = Element.ALIGN_LEFT;
                        datatable.AddCell(cel);

                        // The same rounded quantity fills both the needed column here and the
                        // released column below.
                        cel = new Cell(new Phrase(10, cant.ToString(),
                           FontFactory.GetFont(FontFactory.COURIER, 9)));
                        cel.Colspan = 1;
                        cel.Border = 10;
                        cel.HorizontalAlignment = Element.ALIGN_LEFT;
                        datatable.AddCell(cel);

                        cel = new Cell(new Phrase(10, idcolumn,
                            FontFactory.GetFont(FontFactory.COURIER, 9)));
                        cel.Colspan = 1;
                        cel.Border = 10;
                        cel.HorizontalAlignment = Element.ALIGN_LEFT;
                        datatable.AddCell(cel);

                        cel = new Cell(new Phrase(10, um,
                            FontFactory.GetFont(FontFactory.COURIER, 9)));
                        cel.Colspan = 1;
                        cel.Border = 10;
                        cel.HorizontalAlignment = Element.ALIGN_LEFT;
                        datatable.AddCell(cel);

                        cel = new Cell(new Phrase(10, cant.ToString(),
                           FontFactory.GetFont(FontFactory.COURIER, 9)));
                        cel.Colspan = 1;
                        cel.Border = 10;
                        cel.HorizontalAlignment = Element.ALIGN_LEFT;
                        datatable.AddCell(cel);

                        // The rounded F_NetColumn value is printed under Pret unitar.
                        cel = new Cell(new Phrase(10, brut.ToString(),
                           FontFactory.GetFont(FontFactory.COURIER, 9)));
                        cel.Colspan = 1;
                        cel.Border = 10;
                        cel.HorizontalAlignment = Element.ALIGN_LEFT;
                        datatable.AddCell(cel);

                        cel = new Cell(new Phrase(10, val.ToString(),
                          FontFactory.GetFont(FontFactory.COURIER, 9)));
                        cel.Colspan = 1;
                        cel.Border = 10;
                        cel.HorizontalAlignment = Element.ALIGN_LEFT;
                        datatable.AddCell(cel);
                    }
                }

                // Total row: the label spans 8 columns, so the sum lands under Valoare in the
                // ninth.
                cel = new Cell(new Phrase(10, "Total:",
                      FontFactory.GetFont(FontFactory.COURIER, 9)));
                cel.Colspan = 8;
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, suma.ToString(),
                   FontFactory.GetFont(FontFactory.COURIER, 9)));
                cel.Colspan = 1;
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);


                // Signature caption row with spans 2+2+3+2 = 9. A value of 12 draws only the left
                // and right edges.
                cel = new Cell(new Phrase(10, "Data si semnatura",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 2;
                cel.Border = 12;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Sef compartiment",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 2;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Gestionar",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 3;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "Primitor",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 2;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                // Second signature row, aligned with the captions (2+2+3+2); every slot is left
                // blank, including the receiver's.
                cel = new Cell(new Phrase(10, ".",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 2;
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, " ",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 2;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, " ",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 3;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                cel = new Cell(new Phrase(10, "",
                      FontFactory.GetFont(FontFactory.COURIER, 8, iTextSharp.text.Font.BOLD)));
                cel.Colspan = 2;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                // The footer is the same as in PrintBonTransfer but spans 9 columns.
                string copyright = "Generat cu Demo :: FACTURA " + vfu.VersionNumber
               + " ©" + DateTime.Now.Year + " S.C. Demo Soft S.R.L. http://www.demosoft.example ";
                cel = new Cell(new Phrase(10, copyright,
                      FontFactory.GetFont(FontFactory.COURIER, 6)));
                cel.Colspan = 9;
                cel.Border = Rectangle.NO_BORDER;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cel);

                // The completed table is added in one call, after all rows are built.
                document.Add(datatable);
            }
            catch (DocumentException de)
            {
                // As in PrintBonTransfer, only document and I/O errors are caught and their
                // messages written to standard error; parse or null errors from the grid leave the
                // method.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Closing the document writes out the PDF and ends the file stream opened for the
            // writer.
            document.Close();

            // The path is returned whether or not a caught error occurred.
            return pdfname;

        }
    }
}
