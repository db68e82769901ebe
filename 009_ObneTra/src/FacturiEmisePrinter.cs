/*
 * Builds invoice-list reports from the rows of a Windows Forms grid and returns the path of the
 * file it wrote: a landscape or portrait PDF through iTextSharp, or a CSV file. Each print method
 * walks the grid rows and reads fixed column names such as IdColumn, SeriaColumn, NrColumn,
 * ClientColumn, SumaColumn and AchitatColumn. Numbers, dates and document numbers are formatted
 * through the shared VFUtils instance. When detail output is requested, each listed invoice's
 * product lines are read from FACTURI_PROD over the Firebird connection given to the constructor,
 * one query per invoice. The landscape PDF can also print per-client subtotals and a grand total,
 * and for the user named admin a margin line per product and overall.
 */
using System;
using System.Windows.Forms;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace ObneTra
{
    /// <summary>
    /// Keeps the connection and the utility object for the life of the instance. Each print call
    /// stores its grid in the dgv field, but keeps all running totals in local variables, so one
    /// report's totals never carry into the next call.
    /// </summary>
    public class FacturiEmisePrinter
    {
        /// <summary>
        /// Used only by the product-line queries. No method here opens or closes it, so it must
        /// already be open whenever a report is printed with detail output.
        /// </summary>
        FbConnection vfdbcon;
        /// <summary>
        /// Used only by the CSV export, to record the text of any exception it catches.
        /// </summary>
        vflog mylog;
        /// <summary>
        /// Supplies the file-name and client date formats, VAT values, number formatting, product
        /// lookups, the CSV root path and the logged-in user name used throughout.
        /// </summary>
        VFUtils vfu;
        /// <summary>
        /// Overwritten by each print method with the grid it was given; the loops read rows through
        /// their own parameter.
        /// </summary>
        DataGridView dgv;
        DateTime data_emiterii = DateTime.Now;

        /// <summary>
        /// Only stores the connection and the utilities and creates the logger; nothing is read
        /// from the database until a print method runs.
        /// </summary>
        public FacturiEmisePrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
        }

        /// <summary>
        /// Each of \ ( ) / - , &gt; &lt; &amp; becomes a space, and straight or curly single quotes
        /// and double quotes are removed. The space runs are then replaced longest first: three
        /// spaces, then two, then one each become "_". For example, "A (B)/C" becomes "A  B  C" and
        /// then "A_B_C", and "O'Neil" becomes "ONeil". A null argument throws on the first Replace.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Builds the result by cutting off strlength characters at a time and adding a line break
        /// after each piece. For example, "ABCDEFG" with 3 gives "ABC", "DEF" and "G" on three
        /// lines. strlength must be positive for the loop to reach the done branch.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            String result = "";
            Boolean done = false;
            while (!done)
            {
                // The test is strictly less than, so a tail exactly strlength long gets its own
                // line break, followed by an empty remainder. "ABCDEF" with 3 therefore ends with
                // a trailing line break after "DEF".
                if (str2split.Length < strlength)
                {
                    result += str2split;
                    done = true;
                }
                else
                {
                    result += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    done = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Writes a landscape PDF of the visible invoices and payments and returns its relative
        /// path. printdetail adds product lines under type F rows. printtotalpeclient adds a Total
        /// row each time the client id changes and one more for the last client. The rows are
        /// expected to come grouped by client.
        /// </summary>
        public string PrintFacturiEmise(DataGridView dgv, bool printdetail,Boolean printtotalpeclient)
        {
            this.dgv = dgv;

            // value_tva is the VAT value for the index that this call returns. It is used only in
            // the admin margin calculation; each product line looks up its own VAT through its
            // TVA_ID.
            int tva_index = vfu.SET_DEFAUL_TVA(); // setez tva cu valoarea implicita
            decimal value_tva = vfu.GetValueTva(tva_index);
            // Accumulates margin over the whole report. It only grows when printdetail is true and
            // the user is admin, and otherwise stays 0.
            decimal totaladaos = 0;

            // The path is relative, so the folder is created under the process's current
            // directory. The CSV export uses vfu.root_path instead.
            if (!Directory.Exists("AFRap"))
            {
                Directory.CreateDirectory("AFRap");
            }
            // The name carries the current time in vfu.filenameformat. Two reports made within the
            // same formatted time get the same name, and FileMode.Create below replaces the
            // earlier file. PrintFactura uses the same name pattern.
            String pdffile = "AFRap/Rap_facturi_emise_" + DateTime.Now.ToString(vfu.filenameformat) + ".pdf";
            // A4 rotated to landscape, to fit the seven columns.
            Document doc = new Document(PageSize.A4.Rotate());
            doc.AddAuthor("Contoso Labs [http://www.contoso.example]");
            doc.AddSubject("ObneTra AF Printer");
            doc.AddCreator("VFPrinter 1.0");
            try
            {
                // The file is created or truncated here, before any grid row is read. Everything
                // added to doc is written through this writer.
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, new FileStream(pdffile, FileMode.Create));
                doc.Open();
                // Seven columns with relative widths summing to 205. At WidthPercentage 100, the
                // client column gets 70/205, about 34% of the width, and each amount column gets
                // 15/205, about 7%.
                Table table = new Table(7);
                float[] widths = new float[] { 20, 20, 30, 35, 70, 15, 15 };
                table.Widths = widths;
                table.WidthPercentage = 100;
                table.BorderWidth = 0;
                table.Cellspacing = 2;
                table.CellsFitPage = false;
                // Lets iTextSharp fill any positions that a row's cells leave empty.
                table.AutoFillEmptyCells = true;


                // The head text from vfu spans all seven columns. Rectangle.BOX draws all four
                // sides.
                Cell cell = new Cell(new Phrase(10, vfu.GetHeadText(), FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
                cell.Colspan = 7;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, "Lista facturi emise", FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
                cell.Colspan = 7;
                // Border 14 is LEFT (4) + BOTTOM (2) + RIGHT (8) with no TOP (1), so this row sits
                // under the boxed head without a doubled line.
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                // In the column headings and every data row, the first cell uses 14 and draws the
                // left edge. The others use 10 (BOTTOM + RIGHT), so neighbouring cells share one
                // vertical line.
                cell = new Cell(new Phrase(10, "Data fact", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, "Scadent", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, "Tip doc", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, "Nr.Doc", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, "Client", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                // The column headed Credit shows SumaColumn, and the one headed Debit shows
                // AchitatColumn.
                cell = new Cell(new Phrase(10, "Credit", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, "Debit", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);


                // achitat and total are grand totals for the whole report. totalachitat and
                // totaltotal are the current client's running subtotals and are reset at each
                // client change.
                decimal achitat = 0;
                decimal total = 0;
                decimal totalachitat = 0;
                decimal totaltotal=0;
                // lg is passed to vfu.AddZeros for every document number in this report.
                int lg = vfu.SET_nr_length();
                // -1 means no client has been seen yet. The first counted row adopts its own id,
                // so no subtotal is printed before it.
                int lastclientid = -1;
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    // Only rows that are visible and have an id are printed or counted, so
                    // filtered-out rows and rows with no id add nothing to any total.
                    if (dgv.Rows[i].Visible && dgv.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        // ClientIdColumn must hold text that int.Parse accepts. A null value
                        // throws before parsing.
                        int thisclientid =int.Parse( dgv.Rows[i].Cells["ClientIdColumn"].Value.ToString());
                        if (lastclientid == -1)
                        {
                            lastclientid = thisclientid;
                        }

                        // While per-client totals are on, every row drives the subtotal check
                        // here, so a client whose first row is a payment still closes the
                        // previous client's subtotal. The row printing below runs for every row.
                        if (printtotalpeclient)
                        { 
                        // For example, take rows A 100, A 50, B 30. At the first B row, totaltotal
                        // is 150, so a Total row with 150 is added and the subtotals are reset
                        // before B's own 30 is added; B's subtotal comes after the loop. A client
                        // that appears again later, after another client, gets a second, separate
                        // subtotal.
                        if (lastclientid != thisclientid && printtotalpeclient)
                        {
                                // de printat linia cu totatul pe client !!
                                if ((totaltotal > 0 || totalachitat > 0) && printtotalpeclient)
                                {
                                    // The label spans the first five columns (5 + 1 + 1 = 7),
                                    // which puts the two sums under Credit and Debit.
                                    cell = new Cell(new Phrase(10, "Total:", FontFactory.GetFont(FontFactory.COURIER, 10)));
                                    cell.Colspan = 5;
                                    cell.Border = 14;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                    table.AddCell(cell);

                                    cell = new Cell(new Phrase(10, vfu.ZeroFormatNumber(totaltotal.ToString(), 2), FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                                    cell.Colspan = 1;
                                    cell.Border = 10;
                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
                                    table.AddCell(cell);

                                    cell = new Cell(new Phrase(10, vfu.ZeroFormatNumber(totalachitat.ToString(), 2), FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                                    cell.Colspan = 1;
                                    cell.Border = 10;
                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
                                    table.AddCell(cell);
                                }
                                // The reset runs whether or not a Total row was printed, so
                                // amounts never spill into the next client.
                                totaltotal = 0; totalachitat = 0;
                            }
                        }
                        {
                            // DataColumn must hold a DateTime. Only DocumentException and
                            // IOException are caught below, so a failed cast leaves the method
                            // before doc.Close.
                            DateTime date = (DateTime)dgv.Rows[i].Cells["DataColumn"].Value;
                            String scadent = "";
                            // A due date is printed only when the value's text is longer than five
                            // characters. A null, a DBNull (whose text is empty) or another short
                            // value leaves the cell blank, and the DateTime cast is never tried.
                            if (dgv.Rows[i].Cells["ScadentColumn"].Value != null && dgv.Rows[i].Cells["ScadentColumn"].Value.ToString().Length > 5)
                            {
                                scadent = ((DateTime)dgv.Rows[i].Cells["ScadentColumn"].Value).ToString(vfu.clientdateformat);
                            }
                            cell = new Cell(new Phrase(10, date.ToString(vfu.clientdateformat), FontFactory.GetFont(FontFactory.COURIER, 10)));
                            cell.Colspan = 1;
                            cell.Border = 14;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);

                            cell = new Cell(new Phrase(10, scadent, FontFactory.GetFont(FontFactory.COURIER, 10)));
                            cell.Colspan = 1;
                            cell.Border = 10;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);

                            // A DelColumn value of exactly "Stergere" marks a cancelled document.
                            // It is still listed, tagged ANULAT, but its SumaColumn is left out of
                            // both totals. DelColumn must not be null, because of the ToString
                            // call.
                            Boolean stergere = false;
                            String stergemsg = "";
                            if (dgv.Rows[i].Cells["DelColumn"].Value.ToString() == "Stergere")
                            {
                                stergere = true;
                                stergemsg = " !!!ANULAT!!!";
                            }
                            cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["TipDocColumn"].Value.ToString() + stergemsg, FontFactory.GetFont(FontFactory.COURIER, 10)));
                            cell.Colspan = 1;
                            cell.Border = 10;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);

                            // The document number is the series text followed by the number text
                            // passed through vfu.AddZeros with lg.
                            cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["SeriaColumn"].Value.ToString() + vfu.AddZeros(dgv.Rows[i].Cells["NrColumn"].Value.ToString(),lg), FontFactory.GetFont(FontFactory.COURIER, 10)));
                            cell.Colspan = 1;
                            cell.Border = 10;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);

                            cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["ClientColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                            cell.Colspan = 1;
                            cell.Border = 10;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);

                            // SumaColumn is added only when it is present, its text passes
                            // vfu.isNumeric, and the row is not cancelled. The value must be a
                            // boxed decimal for the cast to succeed. The amount is still printed
                            // on cancelled rows.
                            if (dgv.Rows[i].Cells["SumaColumn"].Value != null && (vfu.isNumeric(dgv.Rows[i].Cells["SumaColumn"].Value.ToString(), System.Globalization.NumberStyles.Number)) && !stergere)
                            {
                                total += (decimal)dgv.Rows[i].Cells["SumaColumn"].Value;
                                totaltotal += (decimal)dgv.Rows[i].Cells["SumaColumn"].Value;
                            }

                            cell = new Cell(new Phrase(10, vfu.ZeroFormatNumber(dgv.Rows[i].Cells["SumaColumn"].Value.ToString(), 2), FontFactory.GetFont(FontFactory.COURIER, 10)));
                            cell.Colspan = 1;
                            cell.Border = 10;
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);

                            // Paid amounts count only on rows whose TipColumn is "I". Unlike
                            // SumaColumn, they are added even when the row is cancelled.
                            if (dgv.Rows[i].Cells["AchitatColumn"].Value != null && (dgv.Rows[i].Cells["TipColumn"].Value.ToString() == "I") && vfu.isNumeric(dgv.Rows[i].Cells["AchitatColumn"].Value.ToString(), System.Globalization.NumberStyles.Number))
                            {
                                achitat += (decimal)dgv.Rows[i].Cells["AchitatColumn"].Value;
                                totalachitat += (decimal)dgv.Rows[i].Cells["AchitatColumn"].Value;
                            }

                            // AchitatColumn is printed for every row, whatever its type, so it
                            // must not be null.
                            cell = new Cell(new Phrase(10, vfu.ZeroFormatNumber(dgv.Rows[i].Cells["AchitatColumn"].Value.ToString(), 2), FontFactory.GetFont(FontFactory.COURIER, 10)));
                            cell.Colspan = 1;
                            cell.Border = 10;
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);

                            // Product lines are expanded only for TipColumn "F" rows when
                            // printdetail is true, with one FACTURI_PROD query per such row.
                            if (printdetail && (dgv.Rows[i].Cells["TipColumn"].Value.ToString() == "F"))
                            {

                                IDbCommand fcmd = vfdbcon.CreateCommand();
                                // The invoice id goes in as a parameter, not as SQL text. Fields
                                // are read by position below, so this SELECT's column order must
                                // match the Get calls' indexes.
                                fcmd.CommandText = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA, DISCOUNT_VIZIBIL,BRUT,UM_IDX FROM FACTURI_PROD WHERE FACT_ID=@factid";
                                IDbDataParameter factidparam = fcmd.CreateParameter();
                                factidparam.ParameterName = "@factid";
                                factidparam.Value = dgv.Rows[i].Cells["IdColumn"].Value;
                                fcmd.Parameters.Add(factidparam);
                                // The query runs on vfdbcon, which must be open at this point.
                                IDataReader fread = fcmd.ExecuteReader();
                                while (fread.Read())
                                {
                                    string prodid = fread.GetString(0);
                                    // The quantity is rounded to 3 decimals with halves going away
                                    // from zero. For example, 2.0005 becomes 2.001 and -2.0005
                                    // becomes -2.001.
                                    decimal cantproc = fread.GetDecimal(1);
                                    cantproc = Math.Round(cantproc, 3, MidpointRounding.AwayFromZero);
                                    int tvaid = fread.GetInt32(2);
                                    decimal tvaval = vfu.GetValueTva(tvaid);
                                    // Field 4 (PRET_FINAL_FARA_TVA) is the price shown, rounded to
                                    // 4 decimals the same way; 1.23455 becomes 1.2346.
                                    decimal pret = fread.GetDecimal(4);
                                    pret = Math.Round(pret, 4, MidpointRounding.AwayFromZero);
                                    // The gross amount is shown unrounded and is also the base of
                                    // the admin margin.
                                    decimal brut = fread.GetDecimal(6);
                                    int um = fread.GetInt32(7);
                                    String barcodeprod = vfu.GetBarcodeProdus(prodid);
                                    String nprodus = vfu.GetNumeProdus(prodid);

                                    // Each product line fills the seven columns as 1+2+1+1+2. The
                                    // first cell is a blank white cell under the date column.
                                    // Yellow cells follow for quantity with product id, barcode,
                                    // name, and price with gross and VAT.
                                    cell = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                                    cell.Colspan = 1;
                                    cell.BackgroundColor = iTextSharp.text.Color.WHITE;
                                    cell.Border = 14;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                    table.AddCell(cell);

                                    cell = new Cell(new Phrase(10, (cantproc + " X " + prodid), FontFactory.GetFont(FontFactory.COURIER, 10)));
                                    cell.Colspan = 2;
                                    cell.BackgroundColor = iTextSharp.text.Color.YELLOW;
                                    cell.Border = 14;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                    table.AddCell(cell);

                                    cell = new Cell(new Phrase(10, barcodeprod, FontFactory.GetFont(FontFactory.COURIER, 10)));
                                    cell.Colspan = 1;
                                    cell.BackgroundColor = iTextSharp.text.Color.YELLOW;
                                    cell.Border = 10;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                    table.AddCell(cell);

                                    cell = new Cell(new Phrase(10, nprodus, FontFactory.GetFont(FontFactory.COURIER, 10)));
                                    cell.Colspan = 1;
                                    cell.BackgroundColor = iTextSharp.text.Color.YELLOW;
                                    cell.Border = 10;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                    table.AddCell(cell);

                                    // For example, quantity 2, price 10.5, gross 12.71 and VAT 21
                                    // give "2 X 10.5" on one line and "12.71 cu TVA 21%" on the
                                    // next. The decimals use the current culture's text form.
                                    cell = new Cell(new Phrase(10, (cantproc + " X " + pret + " \n" + brut + " cu TVA " + tvaval + "%"), FontFactory.GetFont(FontFactory.COURIER, 10)));
                                    cell.Colspan = 2;
                                    cell.BackgroundColor = iTextSharp.text.Color.YELLOW;
                                    cell.Border = 10;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                    table.AddCell(cell);

                                    // Margin lines are added only when vfu.loggedusername equals
                                    // "admin" exactly.
                                    if (vfu.loggedusername == "admin")
                                    {
                                        decimal valna = vfu.GetValoareProdus(prodid);
                                        // pconvert is the result of vfu.CALC_GetBrutValueProd on
                                        // the product's value and the report-wide value_tva, not
                                        // on this line's own VAT.
                                        decimal pconvert = vfu.CALC_GetBrutValueProd(valna, value_tva);

                                        // The margin per unit is gross minus pconvert, multiplied
                                        // by the rounded quantity. Gross 12.10, pconvert 9.68 and
                                        // quantity 2 give 2.42 per unit and 4.84 in total. A
                                        // negative margin lowers totaladaos.
                                        decimal adaosnuconv = brut - pconvert;
                                        decimal adaos = adaosnuconv * cantproc;
                                        totaladaos += adaos;

                                        String adaostext = "Adaos cu TVA: " + cantproc + " X " + adaosnuconv + " = " + adaos + " " + vfu.ExchangeId;

                                        cell = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                                        cell.Colspan = 1;
                                        cell.BackgroundColor = iTextSharp.text.Color.WHITE;
                                        cell.Border = 14;
                                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                        table.AddCell(cell);

                                        // The margin text spans six columns after one blank cell,
                                        // so the line fills the seven-column grid.
                                        cell = new Cell(new Phrase(10, adaostext, FontFactory.GetFont(FontFactory.COURIER, 10)));
                                        cell.Colspan = 6;
                                        cell.BackgroundColor = iTextSharp.text.Color.GREEN;
                                        cell.Border = 14;
                                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                        table.AddCell(cell);

                                    }

                                }
                                // The reader and command are released here, before the next grid
                                // row runs its own query on the same connection.
                                fread.Close();
                                fread.Dispose();
                                fcmd.Dispose();
                            }

                        }
                        // Updated after every counted row, so the next row is compared with the
                        // client of the row just printed.
                        lastclientid = thisclientid;
                    }

                }

                // After the loop there is no further client change to trigger the last client's
                // subtotal, so the same test and Total row are repeated here.
                if ((totaltotal > 0 || totalachitat > 0) && printtotalpeclient)
                {
                    cell = new Cell(new Phrase(10, "Total:", FontFactory.GetFont(FontFactory.COURIER, 10)));
                    cell.Colspan = 5;
                    cell.Border = 14;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(10, vfu.ZeroFormatNumber(totaltotal.ToString(), 2), FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                    cell.Colspan = 1;
                    cell.Border = 10;
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(10, vfu.ZeroFormatNumber(totalachitat.ToString(), 2), FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                    cell.Colspan = 1;
                    cell.Border = 10;
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                }

                // Grand total row: five blank cells, then the total and the paid amount under
                // their columns. The last client's subtotal is printed just above it.
                cell = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.Colspan = 1;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                // The grand totals cover all counted rows, whether or not per-client subtotals are
                // printed.
                cell = new Cell(new Phrase(10, vfu.ZeroFormatNumber(total.ToString(), 2), FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, vfu.ZeroFormatNumber(achitat.ToString(), 2), FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                // This sums only the margin lines printed above, so without printdetail it reads
                // 0.
                if (vfu.loggedusername == "admin")
                {
                    cell = new Cell(new Phrase(10, "Total adaos(cu TVA) = " + totaladaos + " " + vfu.ExchangeId, FontFactory.GetFont(FontFactory.COURIER, 10)));
                    cell.Colspan = 7;
                    cell.BackgroundColor = iTextSharp.text.Color.GREEN;
                    cell.Border = 14;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                }

                // The whole table is built in memory and added once, so no rows reach the PDF
                // until every grid row has been processed.
                doc.Add(table);
            }
            catch (DocumentException de)
            {
                // Document and file errors are only written to standard error. The document is
                // still closed and the path returned, even if the file is incomplete.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Runs after a normal finish and after either caught exception.
            doc.Close();

            // The path is relative to the current directory, as built above.
            return pdffile;

        }

        /// <summary>
        /// Writes a CSV of the visible rows that have an id to vfu.root_path/AFRap and returns the
        /// path. Any failure is logged instead of thrown, so callers get the path even when the
        /// file is partial or missing.
        /// </summary>
        public string PrintFacturiEmiseCsv(DataGridView dgv, bool printdetail)
        {
            if (!Directory.Exists(vfu.root_path + "/AFRap"))
            {
                Directory.CreateDirectory(vfu.root_path + "/AFRap");
            }
            String csvFile = vfu.root_path + "/AFRap/Rap_facturi_emise_" + DateTime.Now.ToString(vfu.filenameformat) + ".csv";
            try
            {
                this.dgv = dgv;
                // Deleting first means AppendText starts on an empty file when a report with the
                // same timestamp name already exists.
                if (File.Exists(csvFile))
                {
                    File.Delete(csvFile);
                }
                StreamWriter writer = File.AppendText(csvFile);

                // Every field is quoted. The header names the five fields that each invoice line
                // fills.
                String CsvHeader = "\"Nr.\",\"Data Fact\",\"Scadent\",\"Client\",\"Suma\"";
                writer.WriteLine(CsvHeader);


               
                // The same length value as the PDF reports, so document numbers match across
                // formats.
                int lg = vfu.SET_nr_length();
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    // NRcsv: seria nr -- data - scadent - client - suma
                    if (dgv.Rows[i].Cells["IdColumn"].Value != null && dgv.Rows[i].Visible)
                    {
                        // Both DataColumn and ScadentColumn must hold DateTime values here. A
                        // failed cast ends the export and goes to the catch below, leaving the
                        // rows already written.
                        DateTime date = (DateTime)dgv.Rows[i].Cells["DataColumn"].Value;
                        DateTime scadent = (DateTime)dgv.Rows[i].Cells["ScadentColumn"].Value;
                        // Values are wrapped in double quotes. Quotes inside the client name are
                        // doubled.
                        writer.WriteLine("\"" + dgv.Rows[i].Cells["SeriaColumn"].Value.ToString() + vfu.AddZeros(dgv.Rows[i].Cells["NrColumn"].Value.ToString(),lg) + "\",\"" + date.ToString(vfu.clientdateformat) + "\",\"" + scadent.ToString(vfu.clientdateformat) + "\",\"" + dgv.Rows[i].Cells["ClientColumn"].Value.ToString().Replace("\"", "\"\"") + "\",\"" + dgv.Rows[i].Cells["SumaColumn"].Value.ToString() + "\"");
                        // Unlike the landscape PDF, product lines are added for every listed row,
                        // not only type F rows.
                        if (printdetail)
                        {
                            IDbCommand fcmd = vfdbcon.CreateCommand();
                            fcmd.CommandText = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA, DISCOUNT_VIZIBIL,BRUT,UM_IDX FROM FACTURI_PROD WHERE FACT_ID=@factid";
                            IDbDataParameter factidparam = fcmd.CreateParameter();
                            factidparam.ParameterName = "@factid";
                            factidparam.Value = dgv.Rows[i].Cells["IdColumn"].Value;
                            fcmd.Parameters.Add(factidparam);
                            IDataReader fread = fcmd.ExecuteReader();
                            while (fread.Read())
                            {
                                string prodid = fread.GetString(0);
                                decimal cantproc = fread.GetDecimal(1);
                                cantproc = Math.Round(cantproc, 3, MidpointRounding.AwayFromZero);
                                int tvaid = fread.GetInt32(2);
                                decimal tvaval = vfu.GetValueTva(tvaid);
                                decimal pret = fread.GetDecimal(4);
                                pret = Math.Round(pret, 4, MidpointRounding.AwayFromZero);
                                decimal brut = fread.GetDecimal(6);
                                int um = fread.GetInt32(7);
                                String barcodeprod = vfu.GetBarcodeProdus(prodid);
                                String nprodus = vfu.GetNumeProdus(prodid);
                                // A detail line has five fields: blank, quantity, product id,
                                // product name and gross. Numbers use the current culture's text,
                                // and the quotes keep a comma decimal separator inside one field.
                                writer.WriteLine("\" \",\"" + cantproc + "\",\"" + prodid + "\",\"" + nprodus + "\",\"" + brut + "\"");
                            }
                            fread.Close();
                            fread.Dispose();
                            fcmd.Dispose();
                        }
                    }
                }
                // Closing flushes the buffered lines to the file.
                writer.Close();
                writer.Dispose();
            }
            catch (Exception er)
            {
                // The full exception text, including its stack trace, goes to the log.
                mylog.LogMessage("Export CSv lista facturi." + er.ToString());
            }

            return csvFile;

        }

        /// <summary>
        /// Writes a portrait PDF with one five-column line per grid row that has an id, hidden rows
        /// included. It prints no subtotals, totals or margin lines. With printdetail, every listed
        /// row gets its product lines, whatever its type.
        /// </summary>
        public string PrintFactura(DataGridView dgv, bool printdetail)
        {
            this.dgv = dgv;
            // This uses the same relative folder and name pattern as the landscape report, so a
            // call within the same formatted time replaces that file.
            if (!Directory.Exists("AFRap"))
            {
                Directory.CreateDirectory("AFRap");
            }
            String pdffile = "AFRap/Rap_facturi_emise_" + DateTime.Now.ToString(vfu.filenameformat) + ".pdf";
            Document doc = new Document(PageSize.A4);
            doc.AddAuthor("Contoso Labs [http://www.contoso.example]");
            doc.AddSubject("ObneTra AF Printer");
            doc.AddCreator("VFPrinter 1.0");
            try
            {
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, new FileStream(pdffile, FileMode.Create));
                doc.Open();
                // Five columns with relative widths summing to 220. The client column gets 60/220,
                // about 27% of the width.
                Table table = new Table(5);
                float[] widths = new float[] { 40, 40, 60, 40, 40 };
                table.Widths = widths;
                table.WidthPercentage = 100;
                table.BorderWidth = 0;
                table.Cellspacing = 2;
                table.CellsFitPage = false;
                table.AutoFillEmptyCells = true;


                Cell cell = new Cell(new Phrase(10, vfu.GetHeadText(), FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
                cell.Colspan = 5;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, "Lista facturi emise", FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
                cell.Colspan = 5;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                // The headings follow the same border pattern: 14 for the first cell and 10 for
                // the rest.
                cell = new Cell(new Phrase(10, "Nr.", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                // The invoice date and due date share one column, one per line.
                cell = new Cell(new Phrase(10, "Data Fact.\nScadent", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, "Client", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, "Suma", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                cell = new Cell(new Phrase(10, "Achitat", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);

                int lg = vfu.SET_nr_length();
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    // Only the id is checked here, not Visible, so rows hidden in the grid still
                    // appear.
                    if (dgv.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["SeriaColumn"].Value.ToString() + vfu.AddZeros(dgv.Rows[i].Cells["NrColumn"].Value.ToString(),lg), FontFactory.GetFont(FontFactory.COURIER, 10)));
                        cell.Colspan = 1;
                        cell.Border = 14;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        table.AddCell(cell);

                        DateTime date = (DateTime)dgv.Rows[i].Cells["DataColumn"].Value;
                        // ScadentColumn must hold a DateTime. An empty due date fails the cast,
                        // which neither catch below handles.
                        DateTime scad = (DateTime)dgv.Rows[i].Cells["ScadentColumn"].Value;
                        cell = new Cell(new Phrase(10, date.ToString(vfu.clientdateformat) + "\n" + scad.ToString(vfu.clientdateformat), FontFactory.GetFont(FontFactory.COURIER, 10)));
                        cell.Colspan = 1;
                        cell.Border = 10;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        table.AddCell(cell);

                        cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["ClientColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                        cell.Colspan = 1;
                        cell.Border = 10;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        table.AddCell(cell);

                        // Amounts are printed as their own ToString text, without
                        // vfu.ZeroFormatNumber, so their decimal places follow the stored values.
                        cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["SumaColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                        cell.Colspan = 1;
                        cell.Border = 10;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        table.AddCell(cell);

                        cell = new Cell(new Phrase(10, dgv.Rows[i].Cells["AchitatColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                        cell.Colspan = 1;
                        cell.Border = 10;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        table.AddCell(cell);

                        // Here product lines are queried for every listed row, not only type F
                        // rows.
                        if (printdetail)
                        {
                            IDbCommand fcmd = vfdbcon.CreateCommand();
                            fcmd.CommandText = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA, DISCOUNT_VIZIBIL,BRUT,UM_IDX FROM FACTURI_PROD WHERE FACT_ID=@factid";
                            IDbDataParameter factidparam = fcmd.CreateParameter();
                            factidparam.ParameterName = "@factid";
                            factidparam.Value = dgv.Rows[i].Cells["IdColumn"].Value;
                            fcmd.Parameters.Add(factidparam);
                            IDataReader fread = fcmd.ExecuteReader();
                            while (fread.Read())
                            {
                                string prodid = fread.GetString(0);
                                decimal cantproc = fread.GetDecimal(1);
                                cantproc = Math.Round(cantproc, 3, MidpointRounding.AwayFromZero);
                                int tvaid = fread.GetInt32(2);
                                decimal tvaval = vfu.GetValueTva(tvaid);
                                decimal pret = fread.GetDecimal(4);
                                pret = Math.Round(pret, 4, MidpointRounding.AwayFromZero);
                                decimal brut = fread.GetDecimal(6);
                                int um = fread.GetInt32(7);
                                String barcodeprod = vfu.GetBarcodeProdus(prodid);
                                String nprodus = vfu.GetNumeProdus(prodid);

                                // A product line fills 1+1+1+2 = 5 columns: a blank white cell,
                                // quantity with id and barcode on two lines, the name, and the
                                // price text. For example, the last cell reads "2 X 10.5 (12.71 cu
                                // TVA 21%)".
                                cell = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                                cell.Colspan = 1;
                                cell.BackgroundColor = iTextSharp.text.Color.WHITE;
                                cell.Border = 14;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                table.AddCell(cell);

                                cell = new Cell(new Phrase(10, (cantproc + " X " + prodid + "\n" + barcodeprod), FontFactory.GetFont(FontFactory.COURIER, 10)));
                                cell.Colspan = 1;
                                cell.BackgroundColor = iTextSharp.text.Color.YELLOW;
                                cell.Border = 10;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                table.AddCell(cell);

                                cell = new Cell(new Phrase(10, nprodus, FontFactory.GetFont(FontFactory.COURIER, 10)));
                                cell.Colspan = 1;
                                cell.BackgroundColor = iTextSharp.text.Color.YELLOW;
                                cell.Border = 10;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                table.AddCell(cell);

                                cell = new Cell(new Phrase(10, (cantproc + " X " + pret + " (" + brut + " cu TVA " + tvaval + "%)"), FontFactory.GetFont(FontFactory.COURIER, 10)));
                                cell.Colspan = 2;
                                cell.BackgroundColor = iTextSharp.text.Color.YELLOW;
                                cell.Border = 10;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                table.AddCell(cell);
                            }
                            // The reader is released before the next grid row runs its own query
                            // on the same connection.
                            fread.Close();
                            fread.Dispose();
                            fcmd.Dispose();
                        }

                    }
                }
                // The table is added once, after all rows and product lines are built.
                doc.Add(table);
            }
            catch (DocumentException de)
            {
                // Errors go only to standard error; the document is still closed below and the
                // path returned.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Runs on both the normal and the caught-error paths.
            doc.Close();

            return pdffile;

        }

    }
}
