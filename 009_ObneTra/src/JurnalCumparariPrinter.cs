/*
 * Produces a monthly purchases journal as a landscape A4 PDF table and a semicolon-separated CSV,
 * both built from the invoice receptions stored in a Firebird database. The constructor stores a
 * connection, a VFUtils helper and a category filter, and PrintJurnalCuTvaLaIncasare uses all
 * three. For each invoice in the month it looks up reception numbers in RECEPTIE and payment
 * documents through VFUtils and PLATI. It then writes one table row and one CSV line while keeping
 * running totals, and finally adds a totals row to the PDF. The two string helpers work on their
 * own and share no state with the journal.
 */
namespace ObneTra
{
    #region Using directives

    using FirebirdSql.Data.FirebirdClient;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    

    #endregion

    /// <summary>
    /// Each instance is bound to one connection, one helper and one category filter, so every
    /// journal it prints uses the same category selection.
    /// </summary>
    public class JurnalCumparariPrinter
    {
        /// <summary>
        /// Every query in the journal runs on this connection, which the class only uses through
        /// CreateCommand and never opens or closes; it must already be open when a journal is
        /// printed.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        /// <summary>
        /// Supplies the output root folder, the database date format, the header text, category and
        /// supplier names, and the payment lookup string.
        /// </summary>
        private VFUtils vfu;        
        DateTime data_emiterii = DateTime.Now;
        /// <summary>
        /// -1 selects all categories. Any other value adds a GEST_ID filter to the invoice query
        /// and puts the category name in the header.
        /// </summary>
        int gest_id = -1;


        /// <summary>
        /// Only stores the arguments and creates a vflog; it runs no queries.
        /// </summary>
        public JurnalCumparariPrinter(FbConnection vfdbcon, VFUtils vfu,int gest_id)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.gest_id = gest_id;
            this.mylog = new vflog();           
        }

        /// <summary>
        /// Turns punctuation into spaces, drops quotes and apostrophes, then turns runs of spaces
        /// into underscores. Example: "A (B)" becomes "A  B " after the bracket replacements, then
        /// "A_B " once the double space is replaced, then "A_B_" once the single space is replaced.
        /// A null argument throws on the first Replace.
        /// </summary>
        public String removeSpecialCharacters(String orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ")
                .Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "")
                .Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(new Char[] { ' ' });
        }
        /// <summary>
        /// Inserts a newline after every strlength characters. Example: ("abcdefg", 3) takes
        /// "abc\n", then "def\n", and ends with "g" because 1 &lt; 3. A length that is an exact
        /// multiple, such as ("abcdef", 3), ends with a trailing "\n". The loop stops only once the
        /// remainder is shorter than strlength, so strlength must be at least 1.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string output = "";
            bool str2splitok = false;
            while (!str2splitok)
            {
                if (str2split.Length < strlength)
                {
                    output += str2split;
                    str2splitok = true;
                }
                else
                {
                    output += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    str2splitok = false;
                }
            }
            return output;
        }


        /// <summary>
        /// Builds the purchases journal for the calendar month of luna and writes both the PDF and
        /// the CSV. Returns the PDF path, or "" when the PDF could not be written.
        /// </summary>
        public string PrintJurnalCuTvaLaIncasare(DateTime luna)
        {          

            // The PDF and CSV for every month share one JurnalCumparari folder under the helper's
            // root path, which is created on first use.
            if (!Directory.Exists(vfu.root_path + "/JurnalCumparari")) { Directory.CreateDirectory(vfu.root_path + "/JurnalCumparari"); }
            // The month has no leading zero, so month 3 yields a name ending in "_3.pdf".
            // Rerunning the same month overwrites the same pair of files.
            string filename = vfu.root_path + "/JurnalCumparari/jurnal_cumparari_" + luna.Year + "_" + luna.Month + ".pdf";
            string filecsv = vfu.root_path + "/JurnalCumparari/jurnal_cumparari_" + luna.Year + "_" + luna.Month + ".csv";


            // The old CSV must be deleted first because File.AppendText would otherwise add this
            // run's lines after the previous run's content.
            if (File.Exists(filecsv))
            {
                File.Delete(filecsv);
            }
            // The writer is opened before the try block and closed only after the last data row
            // has been written.
            StreamWriter csvwritter = File.AppendText(filecsv);
            Document document = new Document(iTextSharp.text.PageSize.A4.Rotate());
            document.AddAuthor("Example Soft [http://www.examplesoft.example]");
            document.AddSubject("ObneTra Jurnal Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {
                // Binding the writer to a FileStream opened with FileMode.Create replaces any
                // existing PDF. This binding has to happen before Open, or the document content
                // has no output.
                PdfWriter.GetInstance(document, new System.IO.FileStream(filename, System.IO.FileMode.Create));
                document.Open();



                // The table has 11 columns. The first header row (5 + 6 columns), the column
                // headers, every data row and the totals row (4 + 7) must each fill exactly 11
                // columns.
                Table tabel1 = new Table(11);
                float[] widths = new float[11];
                for (int a = 0; a < 11; a++)
                {
                    // The widths are relative, so eleven equal values give each column one
                    // eleventh of the page width set by WidthPercentage.
                    widths[a] = 15;
                }



                tabel1.Widths = widths;
                tabel1.WidthPercentage = 100f;
                tabel1.BorderWidth= 0;
                tabel1.Cellspacing= 2f;
                tabel1.CellsFitPage= false;
                // AutoFillEmptyCells pads a row that ends short of 11 cells, so a missing cell
                // does not shift later cells into the wrong columns.
                tabel1.AutoFillEmptyCells = true;

                // These running sums feed only the PDF totals row. totaltaxe sums the TVA_19
                // column, totaltaxe_neded sums TVA_DEDUCTIBIL (shown as the VAT total), and
                // totaltaxabaza sums each document's total minus its deductible VAT.
                decimal totalvaloare = 0;
                decimal totaltaxe = 0;
                decimal totaltaxabaza = 0;

                decimal totalvaloare_tva9 = 0;
                decimal totalvaloare_tva5 = 0;
                decimal totaltaxe_neded = 0;
                decimal totalplatit = 0;


                // The helper's head text takes the left five columns of the first row, and the
                // journal title below takes the remaining six.
                iTextSharp.text.Cell celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.GetHeadText(), FontFactory.GetFont("Courier", 10, Font.BOLD)));

                celula.Colspan = 5;
                celula.Rowspan = 1;
                celula.Border = iTextSharp.text.Rectangle.NO_BORDER;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                tabel1.AddCell(celula);

                // The same title, with the month as "MM yyyy" and the category choice appended, is
                // also the first line of the CSV.
                string header = "JURNAL PENTRU CUMPARARI - pentru luna:" + luna.ToString("MM yyyy");
                if (gest_id == -1)
                {
                    header = header + " Toate gestiunile";
                }
                else
                {
                    header = header + " Gestiunea: " + vfu.GetNumeCategorie(gest_id);
                }
                csvwritter.WriteLine(header);
                
                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, header, FontFactory.GetFont("Courier", 10, Font.BOLD)));
                celula.Colspan = 6;

                celula.Rowspan = 1;
                celula.Border = iTextSharp.text.Rectangle.NO_BORDER;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                tabel1.AddCell(celula);

                // Six headers span both header rows (rowspan 2). "Detalii factura" spans the other
                // five columns in the first row, and its five sub-headers fill the second row.
                // Border 7 is TOP|BOTTOM|LEFT, so each cell's left edge serves as the right edge
                // of its neighbour.
                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Nr.\ncrt.", FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 2;
                celula.Border = 7;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                tabel1.AddCell(celula);


                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Document, Nr, Data", FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 2;
                celula.Border = 7;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                tabel1.AddCell(celula);


                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Furnizorul / Prestatorul. Cod de inregistrare in scopuri de TVA", FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 2;
                celula.Border = 7;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                tabel1.AddCell(celula);


                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Document de plata , Numar, Data", FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 2;
                celula.Border = 7;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                tabel1.AddCell(celula);                

                
                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Total document(inclusiv TVA)", FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 2;
                celula.Border = 7;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                tabel1.AddCell(celula);

                // This is the last of the six two-row headers, so it uses BOX to draw its own
                // right edge.
                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Valoare platita inclusiv TVA", FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 2;
                celula.Border = iTextSharp.text.Rectangle.BOX;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                tabel1.AddCell(celula);                

                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Detalii factura", FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 5;
                celula.Rowspan = 1;
                celula.Border = iTextSharp.text.Rectangle.BOX;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                tabel1.AddCell(celula);

                // Border 6 (BOTTOM|LEFT) leaves the top open under the "Detalii factura" cell,
                // which already draws that line.
                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Baza de impozitare", FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 1;
                celula.Border = 6;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                tabel1.AddCell(celula);


                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "TVA 19%", FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 1;
                celula.Border = 6;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                tabel1.AddCell(celula);
                
                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "TVA 9%", FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 1;
                celula.Border = 6;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                tabel1.AddCell(celula);

                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "TVA 5%", FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 1;
                celula.Border = 6;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                tabel1.AddCell(celula);


                // Border 14 adds RIGHT to 6, closing the right edge of the last column.
                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "TVA total", FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 1;
                celula.Border = 14;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                tabel1.AddCell(celula);

                // The CSV has ten columns: the PDF columns without the taxable base. Every header
                // name is quoted and separated by semicolons.
                string headerscsv = "\"Nr.Crt\";\"Document, Nr, Data\";\"Furnizorul / Prestatorul. Cod de inregistrare in scopuri de TVA\";\"Document de plata , Numar, Data\";\"Total doc. inclusiv TVA\";\"Valoare platita inclusiv TVA\"";
                headerscsv = headerscsv+ ";\"TVA 24%\";\"TVA 9%\";\"TVA 5%\"";
                headerscsv = headerscsv+ ";\"Total TVA\"";
                csvwritter.WriteLine(headerscsv);

                // Example: for February, enddate is 1 March 23:59:59 minus one day, which is the
                // last day of February at 23:59:59. For December, the next month rolls over to
                // January of the following year.
                DateTime startdate = new DateTime(luna.Year, luna.Month, 1);
                int nextmonth = 1;
                if (luna.Month != 12) { nextmonth = luna.Month + 1; }
                int nextyear = luna.Year;
                if (luna.Month == 12) { nextyear = luna.Year + 1; }
                DateTime enddate = new DateTime(nextyear, nextmonth, 1, 23, 59, 59).AddDays(-1);
                IDbCommand dbcmd2 = vfdbcon.CreateCommand();
                // The two bounds are inserted as quoted literals in the helper's database date
                // format, so that format must match what the database accepts for DATA_ADD.
                string sql2 = "SELECT ID,NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,ANGAJAT,TOTAL_CU_TVA,TVA_19,TVA_9,TVA_5,TVA_DEDUCTIBIL,TIP_DOCUMENT FROM RECEPTIE_FACTURI WHERE DATA_ADD >= '" + startdate.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<='" + enddate.ToString(vfu.dblongdateformat) + "' ";
                if (gest_id != -1)
                {
                    sql2 += " AND GEST_ID=" + gest_id;
                }
                // The running number nr follows this ordering, by date and then by ID within the
                // same date.
                sql2 += " ORDER BY DATA_ADD,ID";
                dbcmd2.CommandText = sql2;
                IDataReader dbres2 = dbcmd2.ExecuteReader();
                int nr = 0;
                while (dbres2.Read())
                {
                    decimal tva24 = 0;
                    decimal tva9 = 0;
                    decimal tva5 = 0;
                    decimal tvadedus = 0;

                    nr++;
                    // Columns 0 to 10 are read by ordinal without null checks, so these fields
                    // must be non-null for each selected invoice. Only TIP_DOCUMENT (11) may be
                    // null, and it then becomes "". Ordinal 5 is never read.
                    int factura_id = dbres2.GetInt32(0);
                    string receptie_id = dbres2.GetString(1);
                    string numarfactura = dbres2.GetString(2);
                    DateTime datafact = dbres2.GetDateTime(3);
                    int furnizor_id = dbres2.GetInt32(4);
                    decimal totaldupatva = dbres2.GetDecimal(6);
                    totalvaloare = totalvaloare + totaldupatva;
                    tva24 = dbres2.GetDecimal(7);
                    totaltaxe = totaltaxe + tva24;
                    tva9 = dbres2.GetDecimal(8);
                    totalvaloare_tva9 = totalvaloare_tva9 + tva9;
                    tva5 = dbres2.GetDecimal(9);
                    totalvaloare_tva5 = totalvaloare_tva5 + tva5;
                    tvadedus = dbres2.GetDecimal(10);

                    totaltaxe_neded = totaltaxe_neded + tvadedus;
                    string tipdoc = "";

                    if (!dbres2.IsDBNull(11)) { tipdoc = dbres2.GetString(11); }

                    // The taxable base is derived rather than stored. Example: a total of 119 with
                    // 19 deductible VAT gives a base of 100.
                    decimal totalfarartva = totaldupatva - tvadedus;
                    
                    totaltaxabaza = totaltaxabaza + totalfarartva;

                    celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, nr.ToString(), FontFactory.GetFont("Courier", 7)));
                    celula.Colspan = 1;
                    celula.Rowspan = 1;
                    celula.Border = 7;
                    celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tabel1.AddCell(celula);


                    // Gathers the reception numbers recorded for this invoice number and supplier,
                    // joined by commas. The invoice number is passed as a parameter; the supplier
                    // id is concatenated into the query text.
                    string numereceptie = "";
                    IDbCommand dbcmd3 = vfdbcon.CreateCommand();
                    dbcmd3.CommandText = "SELECT NR_DOCUMENT FROM RECEPTIE WHERE NR_FACTURA=@nr_factura AND FURNIZOR=" + furnizor_id;
                    IDbDataParameter nrFacturaParam = dbcmd3.CreateParameter();
                    nrFacturaParam.ParameterName = "@nr_factura";
                    nrFacturaParam.Value = numarfactura;
                    dbcmd3.Parameters.Add(nrFacturaParam);
                    IDataReader dbres3_8 = dbcmd3.ExecuteReader();
                    while (dbres3_8.Read())
                    {
                        if (numereceptie != "") { numereceptie = numereceptie + ","; }
                        if (!dbres3_8.IsDBNull(0)) numereceptie = numereceptie + dbres3_8.GetString(0);
                    }
                    // The inner reader and command are released before the payment lookups open
                    // their own commands.
                    dbres3_8.Close();
                    dbres3_8.Dispose();
                    dbcmd3.Dispose();
                    // Example: type "F", number "123" and receptions "7,8" give "F 123\nNir.7,8"
                    // followed by a line with the invoice date as dd.MM.yyyy. When the type is
                    // empty, the text starts with a space.
                    string NumarDocument = tipdoc + " " + numarfactura;
                    if (numereceptie != "") { NumarDocument = NumarDocument + "\nNir." + numereceptie; }
                    NumarDocument = NumarDocument + "\n"+datafact.ToString("dd.MM.yyyy");


                    celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, NumarDocument, FontFactory.GetFont("Courier", 7)));
                    celula.Colspan = 1;
                    celula.Rowspan = 1;
                    celula.Border = 7;
                    celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tabel1.AddCell(celula);


                    // The supplier name and its CIF/CUI, as returned by the helper, go on two
                    // lines of one cell.
                    string FurnizorCIF = vfu.GetNumeDistribuitor(furnizor_id) + "\n" + vfu.GetCifOrCuiDistribuitor(furnizor_id);
                    celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, FurnizorCIF, FontFactory.GetFont("Courier", 7)));
                    celula.Colspan = 1;
                    celula.Rowspan = 1;
                    celula.Border = 7;
                    celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tabel1.AddCell(celula);


                    decimal valoareplata = 0;
                    string documentplata = "";

                    // The helper returns entries separated by commas, each in the form
                    // "id;amount". Example: "12;50,13;20" gives receipts 12 and 13 and a paid
                    // value of 70.
                    string[] chitantesplitter = vfu.GetChitantaPentruFacturaReceptionata(factura_id).Split(',');
                    for (int k = 0; k < chitantesplitter.Length; k++)
                    {
                        // Empty pieces, such as those from an empty lookup string or a trailing
                        // comma, are skipped.
                        if (chitantesplitter[k] != "")
                        {
                            string[] ch = chitantesplitter[k].Split(';');

                            // When the id does not parse, chitanta_id stays -1 and that value is
                            // still used in the PLATI query.
                            int chitanta_id = -1;
                            try
                            {
                                chitanta_id = int.Parse(ch[0]);

                            }
                            catch (Exception ee)
                            {
                            }
                            decimal platateie = 0;

                            try
                            {
                                // The amount is added only when a second field exists and parses.
                                // decimal.Parse uses the current culture, so the decimal separator
                                // must match it, and an amount that fails to parse leaves the sum
                                // unchanged.
                                if (ch.Length > 1)
                                {
                                    platateie = decimal.Parse(ch[1]);
                                    valoareplata = valoareplata + platateie;
                                }
                            }
                            catch (Exception ee)
                            {
                            }

                            IDbCommand dbcmd9 = vfdbcon.CreateCommand();

                            // Each PLATI row found adds one line, "series number", to the
                            // payment-document cell. The paid value comes from the lookup string,
                            // not from SUMA.
                            dbcmd9.CommandText = "SELECT SUMA,SERIA,CHITANTA,DATA_INC,EXT_MODE FROM PLATI WHERE ID=" + chitanta_id;
                            IDataReader dbres9 = dbcmd9.ExecuteReader();
                            if (dbres9.Read())
                            {
                                string seria_chitanta = "";
                                if (!dbres9.IsDBNull(1))
                                {
                                    seria_chitanta = dbres9.GetString(1);
                                }
                                string numar_chitanta = "";
                                if (!dbres9.IsDBNull(2))
                                {
                                    numar_chitanta = dbres9.GetString(2);
                                }

                                DateTime data_chitantei = DateTime.Now;
                                if (!dbres9.IsDBNull(3))
                                {
                                    data_chitantei = dbres9.GetDateTime(3);
                                }
                                int ext_mode = -1;
                                if (!dbres9.IsDBNull(4))
                                {
                                    ext_mode = dbres9.GetInt32(4);
                                }
                                documentplata = documentplata + seria_chitanta + " " + numar_chitanta + "\n";

                            }

                        }
                    }
                    // The paid total accumulates the amounts parsed from the lookup string across
                    // all invoices.
                    totalplatit = totalplatit + valoareplata;
                    celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, documentplata, FontFactory.GetFont("Courier", 7)));
                    celula.Colspan = 1;
                    celula.Rowspan = 1;
                    celula.Border = 7;
                    celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tabel1.AddCell(celula);



                    // Per-row amounts are printed with the default decimal ToString and are not
                    // rounded; only the totals row is rounded.
                    celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, totaldupatva.ToString(), FontFactory.GetFont("Courier", 7)));
                    celula.Colspan = 1;
                    celula.Rowspan = 1;
                    celula.Border = 7;
                    celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tabel1.AddCell(celula);

                    celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, valoareplata.ToString(), FontFactory.GetFont("Courier", 7)));
                    celula.Colspan = 1;
                    celula.Rowspan = 1;
                    celula.Border = 7;
                    celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tabel1.AddCell(celula);

                    celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, totalfarartva.ToString(), FontFactory.GetFont("Courier", 7)));
                    celula.Colspan = 1;
                    celula.Rowspan = 1;
                    celula.Border = 7;
                    celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tabel1.AddCell(celula);

                    celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, tva24.ToString(), FontFactory.GetFont("Courier", 7)));
                    celula.Colspan = 1;
                    celula.Rowspan = 1;
                    celula.Border = 7;
                    celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tabel1.AddCell(celula);

                    celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, tva9.ToString(), FontFactory.GetFont("Courier", 7)));
                    celula.Colspan = 1;
                    celula.Rowspan = 1;
                    celula.Border = 7;
                    celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tabel1.AddCell(celula);

                    celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, tva5.ToString(), FontFactory.GetFont("Courier", 7)));
                    celula.Colspan = 1;
                    celula.Rowspan = 1;
                    celula.Border = 7;
                    celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tabel1.AddCell(celula);

                    // The eleventh cell of the row uses BOX to close the right edge. The row order
                    // is: number, document, supplier, payment documents, total, paid, base, 19%,
                    // 9%, 5%, deductible.
                    celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, tvadedus.ToString(), FontFactory.GetFont("Courier", 7)));
                    celula.Colspan = 1;
                    celula.Rowspan = 1;
                    celula.Border = iTextSharp.text.Rectangle.BOX;
                    celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tabel1.AddCell(celula);

                    // The first five fields are quoted, so the newlines inside them stay within
                    // one CSV cell. The five amounts are unquoted, and the semicolon delimiter
                    // keeps them apart even when the culture uses a comma as the decimal
                    // separator.
                    string wcsvcontent = "\"" + nr.ToString() + "\";\"" + NumarDocument + "\";\"" + FurnizorCIF + "\";\"" + documentplata + "\";\"" + totaldupatva.ToString()+ "\"";
                    wcsvcontent = wcsvcontent + ";" + valoareplata.ToString() + ";" + tva24.ToString().ToString() + ";" + tva9.ToString() + ";" + tva5.ToString() + ";" + tvadedus.ToString();
                    csvwritter.WriteLine(wcsvcontent);
                }
                // The CSV is complete at this point and gets no totals line. The remaining steps
                // only build the PDF.
                dbres2.Close();
                dbres2.Dispose();
                dbcmd2.Dispose();
                csvwritter.Close();
                csvwritter.Dispose();

                //totaluri

                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "TOTAL:", FontFactory.GetFont("Courier", 7)));
                // "TOTAL:" spans the first four columns, and the seven total cells below fill
                // columns 5 to 11.
                celula.Colspan = 4;
                celula.Rowspan = 1;
                celula.Border = 7;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                tabel1.AddCell(celula);


                // AwayFromZero rounds a midpoint up in magnitude. Example: 10.125 becomes 10.13,
                // where the default banker's rounding would give 10.12.
                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, Math.Round(totalvaloare, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 1;
                celula.Border = 7;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                tabel1.AddCell(celula);

                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, Math.Round(totalplatit, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 1;
                celula.Border = 7;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                tabel1.AddCell(celula);


                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, Math.Round(totaltaxabaza, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 1;
                celula.Border = 7;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                tabel1.AddCell(celula);

                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, Math.Round(totaltaxe, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 1;
                celula.Border = 7;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                tabel1.AddCell(celula);

                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, Math.Round(totalvaloare_tva9, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 1;
                celula.Border = 7;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                tabel1.AddCell(celula);

                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, Math.Round(totalvaloare_tva5, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 1;
                celula.Border = 7;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                tabel1.AddCell(celula);

                celula = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, Math.Round(totaltaxe_neded, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont("Courier", 7)));
                celula.Colspan = 1;
                celula.Rowspan = 1;
                celula.Border = iTextSharp.text.Rectangle.BOX;
                celula.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                tabel1.AddCell(celula);

                // The whole table is built in memory and added once, after all rows are known.
                document.Add(tabel1);

            }
            catch (DocumentException de)
            {
                // Only DocumentException and IOException are caught. Either one blanks the
                // returned path and stops the CSV from being opened, while other exception types
                // propagate to the caller.
                Console.Error.WriteLine(de.Message);
                filename = "";
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
                filename = "";
            }
            // Close flushes and finishes the PDF. It runs after the try block whether the table
            // was added or one of the two caught exceptions occurred.
            document.Close();
            // Opens the CSV through the shell file association, unless one of the two caught
            // exceptions cut the journal short. The PDF path, or "" then, is returned to the
            // caller.
            if (filename != "") Process.Start(filecsv);
            return filename;
        }

    }

}
