/*
 * Builds a monthly sales journal as a landscape A4 PDF table and a matching comma-separated file,
 * both written under a JurnalVanzari folder relative to the working directory. PrintJurnal does
 * all the work. It lays out a three-row header, runs one query for the month's documents, and for
 * each document splits the amount into 19%, 9%, 5% and 0% bands, writing a PDF row and a CSV line
 * as it goes. When dupaZ is set, it reads cash-register day reports or till receipts instead of
 * invoices, and the band amounts come from those rows rather than from invoice lines. Every query
 * goes through the FbConnection given to the constructor, while the VFUtils helper supplies header
 * text, names, exchange rates and VAT arithmetic. Running totals per band and overall are kept in
 * locals and printed as a closing row before the table is added and the document closed.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.IO;
using System.Text;
using Element = iTextSharp.text.Element;

namespace ObneTra
{
    /// <summary>
    /// One instance is bound to a connection, a helper and a management-unit filter set at
    /// construction. PrintJurnal reads these fields but never changes them, so the same instance
    /// can print several months.
    /// </summary>
    public class JurnalVanzariPrinter
    {
        /// <summary>
        /// Used for every query and never opened or closed here. The caller must pass it already
        /// open, because ADO.NET commands cannot execute readers on a closed connection.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        private DateTime data_emiterii = DateTime.Now;
        /// <summary>
        /// Management-unit filter. With -1 the invoice query gets no GEST_ID condition and the
        /// title reads "Toate gestiunile". Any other value is appended to the invoice query and its
        /// name is looked up for the title. The till-based queries built when dupaZ is set do not
        /// use it.
        /// </summary>
        private int gest_id = -1;

        public JurnalVanzariPrinter(FbConnection vfdbcon, VFUtils vfu, int gest_id)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.gest_id = gest_id;
            mylog = new vflog();
        }

         /// <summary>
         /// Turns free text into a token of letters joined by underscores. Backslash, brackets,
         /// slash, dash, comma, angle brackets and ampersand become spaces, quote characters are
         /// dropped, and runs of spaces collapse to underscores. For example, "A (B)-C" becomes "A
         /// B  C" after the replacements, and each double space then becomes one underscore, giving
         /// "A_B_C". A null argument throws at the first Replace.
         /// </summary>
         public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Cuts str2split into chunks of strlength characters and puts a newline after each full
        /// chunk. For example, "ABCDEFG" with 3 gives "ABC\nDEF\n" and then appends the short rest
        /// "G". A string whose length is an exact multiple ends with a newline, because the empty
        /// remainder is appended last. strlength must be positive: with zero, the length test is
        /// never true and the loop does not end.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string mtmp = "";
            bool ex = false;
            while (!ex)
            {
                if (str2split.Length < strlength)
                {
                    mtmp += str2split;
                    ex = true;
                }
                else
                {
                    mtmp = mtmp + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    ex = false;
                }
            }
            return mtmp;
        }

        /// <summary>
        /// Writes the journal for the calendar month that contains luna and returns the relative
        /// PDF path. dupaZ switches the data source from invoices to till data and adds "_Z" to
        /// both file names. The path is returned even after a caught iText or I/O error, so the
        /// file behind it may be incomplete.
        /// </summary>
        public string PrintJurnal(DateTime luna, bool dupaZ)
        {

            // Relative to the process's current directory, so the output lands wherever the
            // application was started from.
            if (!Directory.Exists("JurnalVanzari")) Directory.CreateDirectory("JurnalVanzari");
            // The month is not zero-padded, so month M of year Y gives
            // "JurnalVanzari/jurnal_vanzari_Y_M". The PDF and CSV share this stem and differ only
            // in extension.
            string filename = @"JurnalVanzari/jurnal_vanzari_" + luna.Year + "_" + luna.Month;
            string filename_csv = @"JurnalVanzari/jurnal_vanzari_" + luna.Year + "_" + luna.Month;
            if (dupaZ)
            {
                filename += "_Z";
                filename_csv += "_Z";
            }
            filename += ".pdf";
            filename_csv += ".csv";

            // AppendText would otherwise add this run's lines after the previous run's content.
            // Deleting first makes each run start an empty CSV.
            if (File.Exists(filename_csv))
            {
                File.Delete(filename_csv);
            }
            StreamWriter sw = File.AppendText(filename_csv);
            // A separator hint line that spreadsheet programs such as Excel read before the real
            // header, so the file opens split on commas.
            sw.WriteLine("sep=,");

            iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4.Rotate());
            document.AddAuthor("Sample Software [http://www.sample-software.example]");
            document.AddSubject("ObneTra Jurnal Printer");
            document.AddCreator("VFPrinter 1.0");

            // Number of rated VAT bands (19%, 9% and 5%). Per-document loops go one step further,
            // to index 3, for the 0% band, which gets a single cell in the PDF.
            int max_tva_count = 3;
            try
            {
                // The writer must be attached before Open. FileMode.Create overwrites an existing
                // PDF of the same month, and the stream is released when document.Close runs at
                // the end.
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));
                document.Open();
                // 6 identity columns (row number, document number, date, name, tax code, total),
                // plus 3 bands × 2, plus 1 exempt column, plus 7 trailing columns, gives 20. Every
                // header and data row below is laid out to fill exactly these 20 cells.
                int cols = 6 + max_tva_count * 2 + 1 + 7;
                iTextSharp.text.Table tbl = new iTextSharp.text.Table(cols);

                float[] columns = new float[cols];
                // Widths are relative weights. All columns weigh 10 except the customer-name
                // column at index 3, which weighs 20 and so is twice as wide.
                for (int i = 0; i < cols; i++) columns[i] = 10f;
                columns[3] = 20f;
                // Sized max_tva_count+1 so that the 0% band at index 3 can be accumulated
                // alongside the three rated bands.
                decimal[] BazaTotalPeTva=new decimal[max_tva_count+1];
                decimal[] TvaTotalPeTva=new decimal[max_tva_count+1];
                for (int i = 0; i < max_tva_count; i++)
                {
                    BazaTotalPeTva[i] = 0;
                    TvaTotalPeTva[i] = 0;
                }
                tbl.Widths = columns;
                tbl.WidthPercentage = 100;
                tbl.BorderWidth = 0;
                tbl.Cellspacing = 2;
                tbl.CellsFitPage = false;
                // Lets iText pad a row with empty cells when fewer cells than columns are added
                // before the table is placed.
                tbl.AutoFillEmptyCells = true;
                decimal TotalVanzari = 0;

                // First title row: 6 columns of header text from the helper, plus the journal
                // title over the other 14. Font style 1 is iText's bold flag.
                iTextSharp.text.Cell cl1 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.GetHeadText(), iTextSharp.text.FontFactory.GetFont("Courier", 10, 1)));
                cl1.Colspan = 6;
                cl1.Rowspan = 1;
                cl1.Border = iTextSharp.text.Rectangle.NO_BORDER;
                cl1.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(cl1);

                // The month name comes from ToString("MMMM yyyy"), so it follows the current
                // culture of the thread.
                string titlu = "JURNAL PENTRU VANZARI pentru luna:" + luna.ToString("MMMM yyyy");
                if (dupaZ) titlu += " (Vanzari prin CASA)";
                if (gest_id == -1) titlu += " Toate gestiunile";
                else titlu += " Gestiunea: " + vfu.GetNumeCategorie(gest_id);
                iTextSharp.text.Cell cl2 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, titlu, iTextSharp.text.FontFactory.GetFont("Courier", 10, 1)));
                cl2.Colspan = cols - 6;
                cl2.Rowspan = 1;
                cl2.Border = iTextSharp.text.Rectangle.NO_BORDER;
                cl2.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(cl2);
                sw.WriteLine(titlu);

                // The column header is three rows high. Cells with Rowspan 3 fill a column on all
                // three rows. Cells with Colspan greater than 1 get their sub-headings on the rows
                // below. Border 3+4 sets iText's top (1), bottom (2) and left (4) flags, so each
                // cell draws no right edge and the neighbour's left edge serves as the divider.
                iTextSharp.text.Cell c1 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Nr.\ncrt.", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c1.Colspan = 1;
                c1.Rowspan = 3;
                c1.Border = 3 + 4;
                c1.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c1);

                iTextSharp.text.Cell c2 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Documentul", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c2.Colspan = 2;
                c2.Rowspan = 1;
                c2.Border = 3 + 4;
                c2.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c2);

                iTextSharp.text.Cell cBenef = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Beneficiarul", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                cBenef.Colspan = 2;
                cBenef.Rowspan = 1;
                cBenef.Border = 3 + 4;
                cBenef.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(cBenef);

                iTextSharp.text.Cell c3 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Total document (inclusiv TVA)", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c3.Colspan = 1;
                c3.Rowspan = 3;
                c3.Border = 3 + 4;
                c3.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c3);

                // Spans the 7 columns of the three rated bands (two columns each) plus the single
                // exempt column.
                iTextSharp.text.Cell c46 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Operatiuni taxabile", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c46.Colspan = max_tva_count * 2 + 1;
                c46.Rowspan = 1;
                c46.Border = 3 + 4;
                c46.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c46);

                iTextSharp.text.Cell c7 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Livrari in afara RO", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c7.Colspan = 2;
                c7.Rowspan = 1;
                c7.Border = 3 + 4;
                c7.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c7);

                iTextSharp.text.Cell c9 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Livrari intracomun", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c9.Colspan = 2;
                c9.Rowspan = 1;
                c9.Border = 3 + 4;
                c9.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c9);

                iTextSharp.text.Cell c10 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Livrari de bunuri scutite cu drept deducere", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c10.Colspan = 1;
                c10.Rowspan = 3;
                c10.Border = 3 + 4;
                c10.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c10);

                iTextSharp.text.Cell c11 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Livrari de bunuri scutite fara dr. deducere", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c11.Colspan = 1;
                c11.Rowspan = 3;
                c11.Border = 3 + 4;
                c11.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c11);

                // Last column of the table. Border 15 adds the right edge (8) to the other three,
                // closing the grid on the right side. The same value is used for the last cell of
                // every later row.
                iTextSharp.text.Cell c13 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Operati-\nuni neimpozabile", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c13.Colspan = 1;
                c13.Rowspan = 3;
                c13.Border = 15 + 0;
                c13.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c13);

                // Second header row. Number, date, name and tax code sit under "Documentul" and
                // "Beneficiarul" with Rowspan 2. The rate headings span two columns each, and the
                // exempt and out-of-country columns span two rows.
                iTextSharp.text.Cell c4 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Numar de ordine", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c4.Colspan = 1;
                c4.Rowspan = 2;
                c4.Border = 3 + 4;
                c4.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c4);

                iTextSharp.text.Cell c5 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Data", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c5.Colspan = 1;
                c5.Rowspan = 2;
                c5.Border = 3 + 4;
                c5.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c5);

                iTextSharp.text.Cell c6 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Denumirea", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c6.Colspan = 1;
                c6.Rowspan = 2;
                c6.Border = 3 + 4;
                c6.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c6);

                iTextSharp.text.Cell c66 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Cod inr. in sc. de TVA", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c66.Colspan = 1;
                c66.Rowspan = 2;
                c66.Border = 3 + 4;
                c66.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c66);

                // The rate headings run 19%, 9%, 5%. The per-document band loop produces its cells
                // in the same order (i = 0, 1, 2), so reordering one without the other mislabels
                // the amounts.
                iTextSharp.text.Cell c610 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "19%", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c610.Colspan = 2;
                c610.Rowspan = 1;
                c610.Border = 3 + 4;
                c610.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c610);

                iTextSharp.text.Cell c614 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "9%", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c614.Colspan = 2;
                c614.Rowspan = 1;
                c614.Border = 3 + 4;
                c614.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c614);

                iTextSharp.text.Cell c618 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "5%", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c618.Colspan = 2;
                c618.Rowspan = 1;
                c618.Border = 3 + 4;
                c618.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c618);

                iTextSharp.text.Cell c630 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Scutite", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c630.Colspan = 1;
                c630.Rowspan = 2;
                c630.Border = 3 + 4;
                c630.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c630);

                iTextSharp.text.Cell c651 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Scutite cu drept deducere", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c651.Colspan = 1;
                c651.Rowspan = 2;
                c651.Border = 3 + 4;
                c651.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c651);

                iTextSharp.text.Cell c654 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Scutite fara dr. deducere", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c654.Colspan = 1;
                c654.Rowspan = 2;
                c654.Border = 3 + 4;
                c654.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c654);

                iTextSharp.text.Cell c657 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Scutite cf.art. 143,a,d", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c657.Colspan = 1;
                c657.Rowspan = 2;
                c657.Border = 3 + 4;
                c657.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c657);

                iTextSharp.text.Cell c660 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Scutite cf.art. 143,b,c", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c660.Colspan = 1;
                c660.Rowspan = 2;
                c660.Border = 3 + 4;
                c660.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c660);

                // Third header row: one "Baza" and one "TVA" cell under each of the three rate
                // headings. These 6 cells fill the columns not already taken by the cells spanning
                // from rows above.
                for (int i = 0; i < max_tva_count; i++)
                {
                    string ss = "Baza";
                    if (i == 0 & dupaZ) ss = "Baza";
                    iTextSharp.text.Cell c664 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, ss, iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c664.Colspan = 1;
                    c664.Rowspan = 1;
                    c664.Border = 3 + 4;
                    c664.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c664);

                    iTextSharp.text.Cell c666 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "TVA", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c666.Colspan = 1;
                    c666.Rowspan = 1;
                    c666.Border = 3 + 4;
                    c666.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c666);
                }

                // Header of 21 CSV columns. Each data line below also writes 21 fields: 6 identity
                // fields, then two per band for four bands, then 7 blanks.
                string csvrow = "\"Nr.Crt\",\"Numar de ordine\",\"Data\",\"Denumirea\",\"Cod.Inreg.in scopuri TVA\",\"Total doc. inclusiv TVA\"";
                csvrow += ",\"Baza 19%\",\"TVA 19%\"";
                csvrow += ",\"Baza 9%\",\"TVA 9%\"";
                csvrow += ",\"Baza 5%\",\"TVA 5%\"";
                csvrow += ",\"Scutit\",\"Scutite cu drept deducere\"";
                csvrow += ",\"Livrari in afara RO Scutite fara dr.deducere\",\"Livrari in afara RO Scutite cf.art.143,a,d\",\"Livrari intracomun.scutit cf art 143,b,c\",\"Baza/Tva\",\"Livrari de bunuri scutite cu drept deducere\",\"Livrari de bunuri scutite fara dr.deducere\",\"Operatiuni neimpozabile\"";
                sw.WriteLine(csvrow);

                // The month runs from midnight on day 1 up to 23:59:59 on its last day. Both
                // bounds are inclusive in the queries.
                DateTime dstart = new DateTime(luna.Year, luna.Month, 1);

                // Finds the first day of the following month. For month 12 of year Y this gives
                // month 1 of Y+1; otherwise only the month advances.
                int month = 1;
                if (luna.Month != 12) month = luna.Month + 1;
                int year = luna.Year;
                if (luna.Month == 12) year = luna.Year + 1;

                // One day before the next month's first day, at 23:59:59. For month 12 of year Y
                // this gives day 31 of month 12 at 23:59:59, which stays correct for every month
                // length and for leap years.
                DateTime dend = (new DateTime(year, month, 1, 23, 59, 59)).AddDays(-1);
                IDbCommand dbcmdl = vfdbcon.CreateCommand();
                // Invoice source. Rows whose ACHITAT is 'ANULAT' and rows whose TIP_PLATA is 98
                // are left out, and dates are formatted with the helper's database date format.
                // Column order matters, because the read loop takes values by index.
                string strsel = "SELECT ID,NR,BENEFICIAR,DATA_EMITERII,VALOARE_CU_TVA,ACHITAT,SERIA,EXCHANGE_ID FROM FACTURI WHERE ACHITAT!='ANULAT' AND DATA_EMITERII >= '" + dstart.ToString(vfu.dblongdateformat) + "' AND DATA_EMITERII<='" + dend.ToString(vfu.dblongdateformat) + "' AND TIP_PLATA !=98";
                if (gest_id != -1) strsel += " AND GEST_ID=" + gest_id;
                strsel+=" ORDER BY DATA_EMITERII";
                // The till source replaces the invoice query entirely. Both till queries return 10
                // columns, so the reader indexes 0 to 9 are valid for either one.
                if (dupaZ)
                {
                    string zraport_clienti = vfu.SET_RapGest_ZCasa();
                    if (zraport_clienti == "YES" || zraport_clienti == "CASA")
                    {
                        // Day-report source. Columns 4 and 5 carry the report's VAT rate and its
                        // text form, and columns 6 to 9 are constant filler (an empty string and
                        // zeros) that keep the column count equal to the receipt query's.
                        strsel = "SELECT ZID,NRZ,BRUT_FISCAL,DATA_Z,TVAVAL,TVA_NAME,'',0,0,0 FROM ZCASA WHERE DATA_Z >= '" + dstart.ToString(vfu.dblongdateformat) + "' AND DATA_Z<='" + dend.ToString(vfu.dblongdateformat) + "'";
                    }
                    else
                    {
                         // Receipt source, limited to rows with CLIENT_ID -5. Column 4 is the
                         // constant -1, which sends every receipt row into the branch that reads
                         // per-band VAT amounts from columns 7 to 9.
                         strsel = "SELECT ID,CHITANTA,SUMA,DATA_INC,-1,'',SUMA_REP,Z5TVA,Z9TVA,Z20TVA FROM INCASARI WHERE DATA_INC >= '" + dstart.ToString(vfu.dblongdateformat) + "' AND DATA_INC<='" + dend.ToString(vfu.dblongdateformat) + "' AND CLIENT_ID=-5 ORDER BY 1";
                    }
                }

                dbcmdl.CommandText = strsel;
                IDataReader dbrdrl = dbcmdl.ExecuteReader();
                int nri = 0;
                while (dbrdrl.Read())
                {
                    // One-based row number printed in the first column of the PDF and the CSV.
                    nri++;
                    int inv_id = -1;
                    string inv_nr = "";
                    int inv_benef = -1;
                    DateTime inv_date = DateTime.Now;
                    decimal inv_total = 0;
                    string inv_achitat = "";
                    string inv_seria = "";
                    string benef = "";
                    string cif = "";
                    string nrdoc = "";
                    // Starts as the local currency, so a row with a null EXCHANGE_ID, and every
                    // till row, is treated as local and never converted.
                    int document_exchange_id = vfu.exchange_local_id;
                    string exchange_text = "";
                    string curssuffix = "";
                    decimal curs = 0;
                    decimal tva19 = 0;
                    decimal tva5 = 0;
                    decimal tva9 = 0;
                    // Invoice path: customer name and tax code are looked up by the customer id in
                    // column 2, and a foreign-currency total is converted before being added to
                    // the running total.
                    if (!dupaZ)
                    {
                        inv_id = dbrdrl.GetInt32(0);
                        inv_nr = dbrdrl.GetString(1);
                        inv_benef = dbrdrl.GetInt32(2);
                        inv_date = dbrdrl.GetDateTime(3);
                        inv_total = dbrdrl.GetDecimal(4);
                        inv_achitat = dbrdrl.GetString(5);
                        inv_seria = dbrdrl.GetString(6);
                        benef = vfu.GetNumeDistribuitor(inv_benef);
                        cif = vfu.GetCifOrCuiDistribuitor(inv_benef);
                        // Series and zero-padded number are split by a newline so they stack in
                        // the narrow PDF cell. The CSV line later replaces that newline with a
                        // space.
                        nrdoc = inv_seria + "\n" + vfu.AddZeros(inv_nr, vfu.SET_nr_length());
                        if (!dbrdrl.IsDBNull(7)) document_exchange_id = dbrdrl.GetInt32(7);
                        if (document_exchange_id != vfu.exchange_local_id)
                        {
                            exchange_text = vfu.GetExchangeText(document_exchange_id);
                            // Rate lookup falls back twice: first to the invoice date, then to
                            // today's date, then to today's date with a third argument of true,
                            // stopping at the first non-zero result.
                            curs = vfu.GetCursValutar(exchange_text, inv_date);
                            if (curs == 0) curs = vfu.GetCursValutar(exchange_text, DateTime.Now);
                            if (curs == 0) curs = vfu.GetCursValutar(exchange_text, DateTime.Now, true);
                            curssuffix = "\n" + inv_total + exchange_text;
                            // Keeps the original amount and currency text for the cell suffix,
                            // then converts. For example, 100 at a rate of 4.9755 gives 497.55.
                            // AwayFromZero makes a midpoint such as 12.345 round to 12.35.
                            inv_total = Math.Round(inv_total * curs, 2, MidpointRounding.AwayFromZero);
                        }
                        TotalVanzari += inv_total;
                    }
                    else
                    {
                        // Till path: the gross amount in column 2 goes into the running total
                        // unconverted. Customer tax code stays empty for every till row.
                        inv_id = dbrdrl.GetInt32(0);
                        inv_nr = dbrdrl.GetString(1);
                        inv_total = dbrdrl.GetDecimal(2);
                        TotalVanzari += inv_total;
                        inv_date = dbrdrl.GetDateTime(3);
                        decimal TvaToLook = 0;
                        string TvaToLookName = "";
                        string TvaToLookSeria = "";
                        if (!dbrdrl.IsDBNull(4)) TvaToLook = dbrdrl.GetDecimal(4);//TVAVAL tva pe casa
                        if (!dbrdrl.IsDBNull(5)) TvaToLookName = dbrdrl.GetString(5);//TVA_NAME TVAVAL tva pe casa in format text x%
                        if (!dbrdrl.IsDBNull(6)) TvaToLookSeria = dbrdrl.GetString(6);
                        // A rate below 1 (the receipt query's -1, or a day report with rate 0)
                        // means the VAT amounts are read directly from columns 7, 8 and 9 for 5%,
                        // 9% and 19%. Here the name cell shows column 6 and the document number
                        // stays empty.
                        if (TvaToLook < 1)
                        {
                            benef = TvaToLookSeria;
                            if (!dbrdrl.IsDBNull(7)) tva5 = dbrdrl.GetDecimal(7);
                            if (!dbrdrl.IsDBNull(8)) tva9 = dbrdrl.GetDecimal(8);
                            if (!dbrdrl.IsDBNull(9)) tva19 = dbrdrl.GetDecimal(9);
                        }
                        else
                        {
                            // A day report with a real rate gets a synthetic name and a "Z."
                            // number. Only rates of exactly 5, 9 or 19 fill a band, through the
                            // helper's gross-to-VAT calculation; any other rate leaves all three
                            // bands at 0.
                            benef = "Z CASA TVA " + TvaToLookName;
                            nrdoc = "Z." + inv_nr;
                            if (TvaToLook == 5) tva5 = vfu.CALC_GetTvaValueFromBrut(inv_total, 5);
                            if (TvaToLook == 9) tva9 = vfu.CALC_GetTvaValueFromBrut(inv_total, 9);
                            if (TvaToLook == 19) tva19 = vfu.CALC_GetTvaValueFromBrut(inv_total, 19);
                        }
                    }
                    // First six data cells, in the same column order as the header: row number,
                    // document number, date on two lines, name, tax code and total.
                    iTextSharp.text.Cell c31 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, nri.ToString(), iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c31.Colspan = 1;
                    c31.Rowspan = 1;
                    c31.Border = 3 + 4;
                    c31.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c31);

                    iTextSharp.text.Cell c32 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, nrdoc, iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c32.Colspan = 1;
                    c32.Rowspan = 1;
                    c32.Border = 3 + 4;
                    c32.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c32);

                    iTextSharp.text.Cell c33 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, inv_date.ToString("dd.MM\nyyyy"), iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c33.Colspan = 1;
                    c33.Rowspan = 1;
                    c33.Border = 3 + 4;
                    c33.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c33);

                    iTextSharp.text.Cell c34 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, benef, iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c34.Colspan = 1;
                    c34.Rowspan = 1;
                    c34.Border = 3 + 4;
                    c34.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c34);

                    iTextSharp.text.Cell c35 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, cif, iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c35.Colspan = 1;
                    c35.Rowspan = 1;
                    c35.Border = 3 + 4;
                    c35.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c35);

                    // For a foreign invoice, the converted total is followed by the original
                    // amount and currency on a new line.
                    string tmptotlei = inv_total.ToString();
                    if (curssuffix!="") tmptotlei+=curssuffix;
                    iTextSharp.text.Cell c37 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10,tmptotlei, iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c37.Colspan = 1;
                    c37.Rowspan = 1;
                    c37.Border = 3 + 4;
                    c37.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c37);

                    csvrow = "\"" + nri.ToString() + "\",\"" + nrdoc + "\",\"" + inv_date.ToString("dd.MM.yyyy") + "\",\"" + benef + "\",\"" + cif + "\",\"" + inv_total.ToString() + "\"";

                    // Runs four times, for 19%, 9%, 5% and then 0%. Each pass adds the band's
                    // cells to the PDF row and two fields to the CSV line.
                    for (int i = 0; i <= max_tva_count; i++)
                    {
                        int tvaval = 19;

                        // Collects every TVA row id with this rate into a comma list such as
                        // "4,7". Several ids can share one rate, and an empty list means no id has
                        // that rate.
                        string sql = "SELECT ID,TVA_VAL FROM TVA ";
                        if (i == 1) tvaval = 9;
                        if (i == 2) tvaval = 5;
                        if (i == 3) tvaval = 0;
                        sql += " WHERE TVA_VAL=" + tvaval;
                        string tva_id_in = "";
                        IDbCommand dbcmdt = vfdbcon.CreateCommand();
                        dbcmdt.CommandText = sql;
                        IDataReader dbrdrt = dbcmdt.ExecuteReader();
                        while (dbrdrt.Read())
                        {
                            int tva_id = dbrdrt.GetInt32(0);
                            if (tva_id_in != "") tva_id_in += ",";
                            tva_id_in += tva_id;
                        }
                        dbrdrt.Close();
                        dbrdrt.Dispose();
                        dbcmdt.Dispose();
                        decimal base_tva = 0;
                        decimal val_tva = 0;
                        decimal brut_tva = 0;

                        // Invoice bands: sums price times quantity over the invoice lines whose
                        // VAT id belongs to the band. The helper's result on that sum goes in the
                        // "TVA" column and the remainder in the "Baza" column. With no matching
                        // ids, both stay 0.
                        if (!dupaZ)
                        {
                            if (tva_id_in != "")
                            {
                                IDbCommand dbcmdf = vfdbcon.CreateCommand();
                                dbcmdf.CommandText = "SELECT BRUT,CANTITATEA FROM FACTURI_PROD WHERE FACT_ID=" + inv_id + " AND TVA_ID IN (" + tva_id_in + ")";
                                IDataReader dbrdrf = dbcmdf.ExecuteReader();
                                while (dbrdrf.Read())
                                {
                                    decimal brut = dbrdrf.GetDecimal(0);
                                    decimal cant = dbrdrf.GetDecimal(1);
                                    base_tva += (brut * cant);
                                }
                                dbrdrf.Close();
                                dbrdrf.Dispose();
                                dbcmdf.Dispose();
                            }
                            // The summed amount is rounded to cents before the VAT split, and the
                            // remainder is rounded again after subtraction, so the two printed
                            // cells add back to the rounded sum.
                            base_tva = Math.Round(base_tva, 2, MidpointRounding.AwayFromZero);
                            brut_tva = vfu.CALC_GetTvaValueFromBrut(base_tva, tvaval);
                            val_tva = base_tva - brut_tva;
                            val_tva = Math.Round(val_tva, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            //TVAVAL tva pe casa
                            //TVA_NAME TVAVAL tva pe casa in format text x%
                            if (i == 0)
                            {
                                // Till bands: the VAT amount read or computed earlier goes in the
                                // "TVA" column, and the helper derives the net base from it at the
                                // band's rate. The 0% pass leaves both at zero.
                                brut_tva = tva19;
                                val_tva = vfu.CALC_GetNetValueFromTva(tva19, 19);
                            }
                            if (i == 1)
                            {
                                brut_tva = tva9;
                                val_tva = vfu.CALC_GetNetValueFromTva(tva9, 9);
                            }
                            if (i == 2)
                            {
                                brut_tva = tva5;
                                val_tva = vfu.CALC_GetNetValueFromTva(tva5, 5);
                            }
                            if (i == 3)
                            {
                                brut_tva = 0;
                            }

                            // For till rows, the band base follows from the VAT amount alone. The
                            // document total is not split further.
                            base_tva = inv_total;
                            val_tva = Math.Round(val_tva, 2, MidpointRounding.AwayFromZero);
                        }
                        // Band amounts are computed in the document's own currency and converted
                        // here, with the same rate as the total and the same two-decimal rounding.
                        if (document_exchange_id != vfu.exchange_local_id)
                        {
                            val_tva = Math.Round(val_tva * curs, 2, MidpointRounding.AwayFromZero);
                        }
                        iTextSharp.text.Cell c38 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, val_tva.ToString(), iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                        c38.Colspan = 1;
                        c38.Rowspan = 1;
                        c38.Border = 3 + 4;
                        c38.HorizontalAlignment = Element.ALIGN_LEFT;
                        tbl.AddCell(c38);
                        // Only the three rated bands get a second PDF cell. The 0% band's single
                        // cell sits under the "Scutite" heading, while the CSV still receives both
                        // of its fields.
                        if (i < 3)
                        {
                            if (document_exchange_id != vfu.exchange_local_id)
                            {
                                brut_tva = Math.Round(brut_tva * curs, 2, MidpointRounding.AwayFromZero);
                            }
                            iTextSharp.text.Cell c381 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, brut_tva.ToString(), iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                            c381.Colspan = 1;
                            c381.Rowspan = 1;
                            c381.Border = 3 + 4;
                            c381.HorizontalAlignment = Element.ALIGN_LEFT;
                            tbl.AddCell(c381);
                        }
                        // Index 3 accumulates the 0% band too, but the closing row prints only
                        // indexes 0 to 2.
                        BazaTotalPeTva[i] += val_tva;
                        TvaTotalPeTva[i] += brut_tva;
                        csvrow += ",\"" + val_tva.ToString() + "\",\"" + brut_tva.ToString() + "\"";
                    }
                    // Seven empty quoted fields fill the CSV columns from the out-of-country
                    // deliveries to the non-taxable operations.
                    csvrow += ",\" \",\" \",\" \",\" \",\" \",\" \",\" \"";
                    // Removes the embedded newlines from the document number, total suffix and the
                    // like, so each document stays on one CSV line.
                    sw.WriteLine(csvrow.Replace('\n', ' '));

                    // Seven empty cells fill columns 13 to 19, bringing the row to 20 cells. The
                    // last one uses border 15 to close the right edge.
                    iTextSharp.text.Cell c45 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c45.Colspan = 1;
                    c45.Rowspan = 1;
                    c45.Border = 3 + 4;
                    c45.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c45);

                    iTextSharp.text.Cell c71 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c71.Colspan = 1;
                    c71.Rowspan = 1;
                    c71.Border = 3 + 4;
                    c71.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c71);

                    iTextSharp.text.Cell c91 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c91.Colspan = 1;
                    c91.Rowspan = 1;
                    c91.Border = 3 + 4;
                    c91.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c91);

                    iTextSharp.text.Cell c6101 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c6101.Colspan = 1;
                    c6101.Rowspan = 1;
                    c6101.Border = 3 + 4;
                    c6101.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c6101);

                    iTextSharp.text.Cell c6102 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c6102.Colspan = 1;
                    c6102.Rowspan = 1;
                    c6102.Border = 3 + 4;
                    c6102.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c6102);

                    iTextSharp.text.Cell c61031 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c61031.Colspan = 1;
                    c61031.Rowspan = 1;
                    c61031.Border = 3 + 4;
                    c61031.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c61031);

                    iTextSharp.text.Cell c61030 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c61030.Colspan = 1;
                    c61030.Rowspan = 1;
                    c61030.Border = 15 + 0;
                    c61030.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c61030);

                }
                // The main reader is closed only after every row is processed; the per-band
                // commands above are created and disposed inside the loop.
                dbrdrl.Close();
                dbrdrl.Dispose();
                dbcmdl.Dispose();

                // The CSV is finished before the totals row, so it holds only the header and one
                // line per document, with no totals.
                sw.Close();
                sw.Dispose();

                // Totals row: a label spanning the five identity columns, then the overall total
                // rounded to cents under the document-total column.
                iTextSharp.text.Cell c4111= new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "TOTAL:", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c4111.Colspan = 5;
                c4111.Rowspan = 1;
                c4111.Border = 3 + 4;
                c4111.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c4111);

                iTextSharp.text.Cell c411 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, Math.Round(TotalVanzari,2, MidpointRounding.AwayFromZero).ToString(), iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c411.Colspan = 1;
                c411.Rowspan = 1;
                c411.Border = 3 + 4;
                c411.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c411);

                // Base and VAT totals for the three rated bands, each rounded to cents only at
                // print time, so the per-row values are summed unrounded by this step.
                for (int i = 0; i < max_tva_count; i++)
                {
                    string sss=Math.Round(BazaTotalPeTva[i],2, MidpointRounding.AwayFromZero).ToString();
                    iTextSharp.text.Cell c412 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10,sss, iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c412.Colspan = 1;
                    c412.Rowspan = 1;
                    c412.Border = 3 + 4;
                    c412.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c412);

                    iTextSharp.text.Cell c413 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, Math.Round(TvaTotalPeTva[i],2, MidpointRounding.AwayFromZero).ToString(), iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                    c413.Colspan = 1;
                    c413.Rowspan = 1;
                    c413.Border = 3 + 4;
                    c413.HorizontalAlignment = Element.ALIGN_LEFT;
                    tbl.AddCell(c413);
                }

                // Trailing cells after the band totals. Together they place 19 cells in this row,
                // and the last one carries the right border.
                iTextSharp.text.Cell c4141 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c4141.Colspan = 1;
                c4141.Rowspan = 1;
                c4141.Border = 3 + 4;
                c4141.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c4141);

                iTextSharp.text.Cell c4151 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c4151.Colspan = 1;
                c4151.Rowspan = 1;
                c4151.Border = 3 + 4;
                c4151.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c4151);

                iTextSharp.text.Cell c4161 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c4161.Colspan = 1;
                c4161.Rowspan = 1;
                c4161.Border = 3 + 4;
                c4161.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c4161);

                iTextSharp.text.Cell c4171 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c4171.Colspan = 1;
                c4171.Rowspan = 1;
                c4171.Border = 3 + 4;
                c4171.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c4171);

                iTextSharp.text.Cell c4181 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c4181.Colspan = 1;
                c4181.Rowspan = 1;
                c4181.Border = 3 + 4;
                c4181.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c4181);

                iTextSharp.text.Cell c4191 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c4191.Colspan = 1;
                c4191.Rowspan = 1;
                c4191.Border = 3 + 4;
                c4191.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c4191);

                // The final cell holds "." and uses border 15, closing the grid's right side as
                // the data rows do.
                iTextSharp.text.Cell c4101 = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, ".", iTextSharp.text.FontFactory.GetFont("Courier", 7)));
                c4101.Colspan = 1;
                c4101.Rowspan = 1;
                c4101.Border = 15 + 0;
                c4101.HorizontalAlignment = Element.ALIGN_LEFT;
                tbl.AddCell(c4101);

                // The whole table is added in one call, after every row is built. iText splits it
                // across pages on its own, since CellsFitPage is false.
                document.Add(tbl);
            }
            catch (iTextSharp.text.DocumentException de)
            {
                // Only iText document errors and I/O errors are caught and written to standard
                // error; other exception types, such as database errors, propagate to the caller.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Runs after the try block whether or not one of the two caught exceptions occurred,
            // so the PDF writer is finalised and its stream released in those cases.
            document.Close();
            return filename;
        }//PrintJurnal
    }//JurnalVanzariPrinter
}//namespace
