/*
 * Turns the rows of a Windows Forms grid into PDF reports with iTextSharp, writing each report to
 * a new file in the "AFRap" folder under the working directory and returning its relative path.
 * Each print method keeps the same order: make sure the folder exists, build a timestamped file
 * name, bind a PdfWriter to a FileStream, open the document, fill one Table cell by cell (title
 * rows, column headers, data rows, totals), add the table and close the document. Values are read
 * from grid cells by column name, so the grid must carry the named columns each method uses.
 * Formatting, header text and lookups come from the shared VFUtils object, and only the detailed
 * invoice listing reads from the Firebird connection, with one query per invoice. A
 * DocumentException or IOException is written to standard error, after which the document is still
 * closed and the file name still returned.
 */
using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Windows.Forms;

namespace ObneTra
{
    /// <summary>
    /// One instance can serve many print calls; a call only reassigns the grid fields, while the
    /// connection and VFUtils references stay as given to the constructor.
    /// </summary>
    public class FacturiReceptionatePrinter
    {
        /// <summary>
        /// Firebird connection handed in by the caller. The code here never opens or closes it, so
        /// it has to be usable before PrintFactura is called with printdetail set, the only path
        /// that runs a query on it.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        /// <summary>
        /// Shared helper for every report: header text, date and file-name formats, number
        /// formatting and the supplier, product, barcode and VAT lookups all go through it.
        /// </summary>
        VFUtils vfu;
        System.DateTime data_emiterii = System.DateTime.Now;
        /// <summary>
        /// Grid of the most recent print call. PrintFacturiReceptionate also stores the same grid
        /// in dgv1 and walks it through both fields, so its supplier scan and its row scan read the
        /// same rows.
        /// </summary>
        DataGridView dgv;
        DataGridView dgv1;
        /// <summary>
        /// Stores the two shared objects and creates the log object; no database work happens here.
        /// </summary>
        public FacturiReceptionatePrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }
        /// <summary>
        /// Turns text into a single token: backslash, parentheses, slash, hyphen, comma, angle
        /// brackets and ampersand become spaces, straight and curly apostrophes and double quotes
        /// are dropped, then runs of up to three spaces become one underscore and longer runs more
        /// than one. The replacements run in order, so "A/B (C)" becomes "A B  C ", then "A B_C ",
        /// and finally "A_B_C_". Because every space is already an underscore when Trim runs, a
        /// special character at either end leaves an underscore there. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }
        /// <summary>
        /// Breaks text into lines of strlength characters by inserting "\n" after each full chunk.
        /// Traced with "ABCDEFG" and 3: "ABC\n" is taken, then "DEF\n", and the remaining "G" is
        /// shorter than 3, so the result is "ABC\nDEF\nG". When the length is an exact multiple, as
        /// "ABCDEF" with 3, the leftover is empty and the result ends in "\n". strlength has to be
        /// at least 1: with 0 the text never shrinks and the loop never ends.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string rezString = "";
            bool isdone = false;
            while (isdone == false)
            {
                if (str2split.Length < strlength)
                {
                    rezString = rezString + str2split;
                    isdone = true;
                }
                else
                {
                    rezString = rezString + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    isdone = false;
                }
            }
            return rezString;
        }


        /// <summary>
        /// Landscape report that groups the visible grid rows by supplier: every row of one
        /// supplier is printed together, followed by a total row with its debit and credit sums and
        /// a balance row, and the table ends with grand debit and credit totals. Groups appear in
        /// the order in which each supplier first shows up in the grid.
        /// </summary>
        public string PrintFacturiReceptionate(DataGridView dgv,bool printdetail) {
        string filename;
            this.dgv = dgv;
            // The inner scan below goes through dgv1, so it must refer to the same grid as dgv for
            // each group to come from the rows being printed.
            dgv1 = dgv;
            // The folder is relative to the process's current directory, so where reports land
            // depends on where the program was started from.
            if (!Directory.Exists("AFRap"))
            {
                Directory.CreateDirectory("AFRap");
            }
            // The name changes only with the timestamp in vfu.filenameformat; two reports made
            // within the same formatted time get the same name, and FileMode.Create below
            // overwrites the earlier file.
            filename = "AFRap/Rap_facturi_Receptionate_" + System.DateTime.Now.ToString(vfu.filenameformat) + ".pdf";
            // A4 rotated to landscape to give room for the eight columns.
            Document document = new Document(PageSize.A4.Rotate());
            document.AddAuthor("Contoso Software [http://www.contoso.example]");
            document.AddSubject("ObneTra AF Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {

                // The writer is attached before Open, so the opened document sends its content
                // into this file.
                PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));
                document.Open();
                // Eight columns; the widths are relative and sum to 215, so the Furnizor column
                // gets 70/215, about 32.6% of the page width. Every row has to fill eight columns
                // through its Colspans, and AutoFillEmptyCells pads a row left short.
                Table datatable = new Table(8);
                float[] widthsd = new float[] { 20, 20, 30, 35, 10, 70, 15, 15 };
                datatable.Widths = widthsd;
                datatable.WidthPercentage = 100;
                datatable.BorderWidth = 0;
                datatable.Cellspacing = 2;
                datatable.CellsFitPage = false;
                datatable.AutoFillEmptyCells = true;
                

                // Title row spanning all eight columns in a full box; the first Phrase argument is
                // the line leading.
                Cell cell = new Cell(new Phrase(8, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 8;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Lista facturi Receptionate", FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 8;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);
                   
                // Column headers from left to right; each data row below adds its cells in this
                // same order, so moving a header means moving the matching cell code in the row,
                // total and footer blocks too.
                cell = new Cell(new Phrase(8, "Data", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Scadent", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Tip Doc", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Nr Doc", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Nir", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Furnizor", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

               
                cell = new Cell(new Phrase(8, "Debit", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Credit", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);
               
                Decimal total_debit, total_credit;
                total_debit = 0;
                total_credit = 0;
                // Called here without keeping its result, unlike PrintFactura, which passes the
                // returned length to AddZeros.
                vfu.SET_nr_length();
                // currfurn holds the supplier printed last and printedfurn every supplier already
                // printed; printedfurn alone decides whether a supplier is skipped, and the
                // currfurn test only short-circuits runs of rows from the supplier just done.
                int currfurn = -1;
                System.Collections.Generic.List<int> printedfurn = new System.Collections.Generic.List<int>();
                // total_front_debit and total_front_credit collect one supplier's amounts and are
                // reset after its total rows, while total_debit and total_credit keep running over
                // the whole report.
                Decimal total_front_debit = 0,total_front_credit=0, diff;
                // The outer loop only detects a supplier not printed yet. The rows themselves are
                // printed by the inner scan, which gathers every visible row of that supplier
                // anywhere in the grid, so a supplier whose rows are not adjacent (the grid
                // sorted by date) is still printed as one group, once.
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    // Rows that are hidden, or have no IdColumn value, do not start a group.
                    if (dgv.Rows[i].Visible && dgv.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        // The supplier id is parsed from its text; an empty or non-integer value
                        // throws, and since only DocumentException and IOException are caught,
                        // that exception leaves the method before document.Close.
                        int furn = int.Parse(dgv.Rows[i].Cells["FurnizorIdColumn"].Value.ToString());
                        if (furn != currfurn && !printedfurn.Contains(furn))
                        {
                            for (int y = 0; y < dgv1.Rows.Count; y++)
                            {
                                // Unlike the outer test, this one does not look at IdColumn, so
                                // any visible row with this supplier id is printed in the group.
                                // The full grid is scanned once per supplier, so the work grows
                                // with rows times suppliers.
                                if (dgv1.Rows[y].Visible && int.Parse(dgv1.Rows[y].Cells["FurnizorIdColumn"].Value.ToString()) == furn)
                                {
                                    // The cell must hold a boxed DateTime; an empty cell or a
                                    // value of another type throws on this cast.
                                    System.DateTime data1 = (System.DateTime)dgv1.Rows[y].Cells["DataColumn"].Value;
                                    System.DateTime scadent1=data1;
                                    string scadent="";
                                    // A due date is printed only when its text is longer than five
                                    // characters; an empty cell or DBNull, whose text is "",
                                    // leaves the Scadent column blank.
                                    if (dgv1.Rows[y].Cells["ScadentColumn"].Value != null && dgv1.Rows[y].Cells["ScadentColumn"].Value.ToString().Length > 5)
                                    {
                                        scadent1 = (System.DateTime)dgv1.Rows[y].Cells["ScadentColumn"].Value;
                                        scadent = scadent1.ToString(vfu.clientdateformat);
                                    }
                                    // Data rows use 8-point Courier; the first cell carries the
                                    // left border that closes the row frame on that side.
                                    cell = new Cell(new Phrase(8, data1.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 8)));
                                cell.Colspan = 1;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                                datatable.AddCell(cell);

                                cell = new Cell( new Phrase(8, scadent, FontFactory.GetFont("Courier", 8)));
                                cell.Colspan = 1;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                                datatable.AddCell(cell);

                               

                                // Document type, number, NIR and supplier name are printed through
                                // ToString, so each of these cells needs a value in every row of
                                // the group.
                                cell = new Cell(new Phrase(8, dgv1.Rows[y].Cells["TipDocColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                                cell.Colspan = 1;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                                datatable.AddCell(cell);

                                cell = new Cell(new Phrase(8, dgv1.Rows[y].Cells["FactNrColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                                cell.Colspan = 1;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                                datatable.AddCell(cell);
                                cell = new Cell(new Phrase(8, dgv1.Rows[y].Cells["NirColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                                cell.Colspan = 1;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                                datatable.AddCell(cell);

                                cell = new Cell(new Phrase(8, dgv1.Rows[y].Cells["FurnizorColumn"].Value.ToString(),FontFactory.GetFont("Courier", 8)));
                                cell.Colspan = 1;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                                datatable.AddCell(cell);

                                // Only rows whose TipColumn is "F" add their SumaColumn to the
                                // debit totals, and the cell has to hold a boxed decimal for the
                                // cast. Traced for one supplier with an "F" row of Suma 100 and
                                // Plata 40 and an "I" row of Suma 50 and Plata 50: the group debit
                                // is 100, the group credit 40 (only the "F" payment), and the
                                // grand totals gain 100 debit and 50 credit (only the "I"
                                // payment).
                                if (dgv1.Rows[y].Cells["SumaColumn"].Value!=null && dgv1.Rows[y].Cells["TipColumn"].Value.ToString()== "F" && vfu.isNumeric(dgv1.Rows[y].Cells["SumaColumn"].Value.ToString(), System.Globalization.NumberStyles.Number))
                                {
                                    Decimal supby = (decimal)dgv1.Rows[y].Cells["SumaColumn"].Value;
                                    total_debit += supby;
                                    total_front_debit += supby;
                                }
                                // The amount is printed for every row, summed or not, so the
                                // printed amounts of rows that are not "F" do not appear in the
                                // debit totals.
                                cell = new Cell(new Phrase(8, vfu.ZeroFormatNumber(dgv1.Rows[y].Cells["SumaColumn"].Value.ToString(),2),FontFactory.GetFont("Courier", 8)));
                                cell.Colspan = 1;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0 = Left, 1 = Centre, 2 = Right
                                datatable.AddCell(cell);
                                // Payments are split by type: an "I" row adds to the report-wide
                                // credit only, an "F" row to the current supplier's credit only,
                                // and any other type adds to neither.
                                if (dgv1.Rows[y].Cells["PlataColumn"].Value != null)
                                {
                                    if (dgv1.Rows[y].Cells["TipColumn"].Value.ToString() == "I" &&
                                        vfu.isNumeric(dgv1.Rows[y].Cells["PlataColumn"].Value.ToString(), System.Globalization.NumberStyles.Number))
                                    {
                                        total_credit += (decimal)dgv1.Rows[y].Cells["PlataColumn"].Value;

                                    }
                                    if (dgv1.Rows[y].Cells["TipColumn"].Value.ToString() == "F" &&
                                        vfu.isNumeric(dgv1.Rows[y].Cells["PlataColumn"].Value.ToString(), System.Globalization.NumberStyles.Number))
                                    {
                                        total_front_credit += (decimal)dgv1.Rows[y].Cells["PlataColumn"].Value;
                                    }
                                }
                                // The payment is printed whatever its type, right-aligned like the
                                // amount.
                                cell = new Cell(new Phrase(8, vfu.ZeroFormatNumber(dgv1.Rows[y].Cells["PlataColumn"].Value.ToString(),2), FontFactory.GetFont("Courier", 8)));
                                cell.Colspan = 1;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0 = Left, 1 = Centre, 2 = Right
                                datatable.AddCell(cell);
                                    
                                }
                            }

                            // Supplier total row: a six-column label with the name looked up by
                            // id, then the group debit and credit under their headers, filling all
                            // eight columns. These sums are printed with decimal.ToString in the
                            // current culture, not with ZeroFormatNumber like the row amounts.
                            cell = new Cell(new Phrase(8, "Total " + vfu.GetNumeDistribuitor(furn), FontFactory.GetFont("Courier", 8,iTextSharp.text.Font.BOLD)));
                            cell.Colspan = 6;
                            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                            datatable.AddCell(cell);

                            cell = new Cell(new Phrase(8, total_front_debit.ToString(), FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                            cell.Colspan = 1;
                            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0 = Left, 1 = Centre, 2 = Right
                            datatable.AddCell(cell);
                            cell = new Cell(new Phrase(8, total_front_credit.ToString(), FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                            cell.Colspan = 1;
                            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0 = Left, 1 = Centre, 2 = Right
                            datatable.AddCell(cell);
                            // Balance of the group; with the trace above, 100 - 40 gives a Sold of
                            // 60.
                            diff = total_front_debit - total_front_credit;
                            // Balance row: a six-column label plus a two-column centred value make
                            // eight.
                            cell = new Cell(new Phrase(8, "Sold", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                            cell.Colspan = 6;
                            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                            datatable.AddCell(cell);

                            cell = new Cell(new Phrase(8, diff.ToString(), FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                            cell.Colspan = 2;
                            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER; //0 = Left, 1 = Centre, 2 = Right
                            datatable.AddCell(cell);
                            // The sums are reset before the next group, and the supplier is
                            // recorded so the outer loop skips its later rows.
                            total_front_debit = 0;
                            total_front_credit = 0;
                            currfurn = furn;
                            printedfurn.Add(furn);
                        }
                    }
                }
                // Footer row: six blank cells under the text columns, then the grand debit and
                // credit, making eight.
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);


                // The grand debit sums "F" amounts across all printed groups, each supplier's
                // once.
                cell = new Cell(new Phrase(8, vfu.ZeroFormatNumber(total_debit.ToString(),2), FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);
                // The grand credit holds only "I" payments while each group credit holds only "F"
                // payments, so it need not equal the sum of the printed group credits.
                cell = new Cell(new Phrase(8, vfu.ZeroFormatNumber(total_credit.ToString(), 2), FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);
                // The table reaches the document only here, once it is complete; a caught error
                // while building it leaves the PDF without the table.
                document.Add(datatable);
            }
            catch (DocumentException de)
            {
                // Only the message goes to standard error; the caller is not told and still
                // receives the file name.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Runs after a caught error too, ending the document; exceptions of other types skip
            // it.
            document.Close();
            return filename;
        }
        /// <summary>
        /// Landscape report that prints the visible rows in grid order with no supplier grouping
        /// and no group totals, adding a Val.Gest column from BrutNirColumn; it ends with totals
        /// for that column and for debit and credit, using the same "F" and "I" rules as the
        /// grouped report.
        /// </summary>
        public string PrintFacturiReceptionateAsIs(DataGridView dgv, bool printdetail)
        {
            string filename;
            // This method does not set dgv1; it reads only the grid passed in.
            this.dgv = dgv;
            if (!Directory.Exists("AFRap"))
            {
                Directory.CreateDirectory("AFRap");
            }
            // Same folder and name pattern as the grouped report, so both reports share one set of
            // file names.
            filename = "AFRap/Rap_facturi_Receptionate_" + System.DateTime.Now.ToString(vfu.filenameformat) + ".pdf";
            Document document = new Document(PageSize.A4.Rotate());
            document.AddAuthor("Contoso Software [http://www.contoso.example]");
            document.AddSubject("ObneTra AF Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {

                PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));
                document.Open();
                // Nine columns with relative widths summing to 255; Val.Gest sits between Nir and
                // Furnizor, so each row adds its cells in that order.
                Table datatable = new Table(9);
                float[] widthsd = new float[] { 20, 20, 30, 35,20, 30, 70, 15, 15 };
                datatable.Widths = widthsd;
                datatable.WidthPercentage = 100;
                datatable.BorderWidth = 0;
                datatable.Cellspacing = 2;
                datatable.CellsFitPage = false;
                datatable.AutoFillEmptyCells = true;


                Cell cell = new Cell(new Phrase(8, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 9;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Lista facturi Receptionate", FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 9;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Data", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Scadent", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Tip Doc", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Nr Doc", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Nir", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Val.Gest", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Furnizor", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);


                cell = new Cell(new Phrase(8, "Debit", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Credit", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                Decimal total_debit, total_credit;
                total_debit = 0;
                total_credit = 0;

                Decimal total_front_debit = 0, total_front_brutnir = 0, total_front_credit = 0;
                vfu.SET_nr_length();
                // One pass in grid order; hidden rows and rows without IdColumn are skipped, as in
                // the grouped report.
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Visible && dgv.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        // Same date rules as the grouped report: DataColumn must hold a DateTime,
                        // and a due date whose text is five characters or shorter prints blank.
                        System.DateTime data1 = (System.DateTime)dgv.Rows[i].Cells["DataColumn"].Value;
                        System.DateTime scadent1 = data1;
                        string scadent = "";
                        if (dgv.Rows[i].Cells["ScadentColumn"].Value != null && dgv.Rows[i].Cells["ScadentColumn"].Value.ToString().Length > 5)
                        {
                            scadent1 = (System.DateTime)dgv.Rows[i].Cells["ScadentColumn"].Value;
                            scadent = scadent1.ToString(vfu.clientdateformat);
                        }
                        cell = new Cell(new Phrase(8, data1.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                        datatable.AddCell(cell);

                        cell = new Cell(new Phrase(8, scadent, FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                        datatable.AddCell(cell);



                        cell = new Cell(new Phrase(8, dgv.Rows[i].Cells["TipDocColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                        datatable.AddCell(cell);

                        cell = new Cell(new Phrase(8, dgv.Rows[i].Cells["FactNrColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                        datatable.AddCell(cell);
                        cell = new Cell(new Phrase(8, dgv.Rows[i].Cells["NirColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                        datatable.AddCell(cell);

                        // Starts at 0, so a missing or non-numeric gross value prints as zero and
                        // adds nothing to the column total; a present one has to be a boxed
                        // decimal.
                        Decimal totalbrutnir = 0;
                        if (dgv.Rows[i].Cells["BrutNirColumn"].Value != null && vfu.isNumeric(dgv.Rows[i].Cells["BrutNirColumn"].Value.ToString(), System.Globalization.NumberStyles.Number))
                        {
                            totalbrutnir = (decimal)dgv.Rows[i].Cells["BrutNirColumn"].Value;
                            total_front_brutnir += totalbrutnir;
                        }
                        // Left-aligned, unlike the debit and credit amounts.
                        cell = new Cell(new Phrase(8, vfu.ZeroFormatNumber(totalbrutnir.ToString(), 2), FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                        datatable.AddCell(cell);

                        cell = new Cell(new Phrase(8, dgv.Rows[i].Cells["FurnizorColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                        datatable.AddCell(cell);

                        // Debit counts "F" rows only, as in the grouped report.
                        if (dgv.Rows[i].Cells["SumaColumn"].Value != null && dgv.Rows[i].Cells["TipColumn"].Value.ToString() == "F" && vfu.isNumeric(dgv.Rows[i].Cells["SumaColumn"].Value.ToString(), System.Globalization.NumberStyles.Number))
                        {
                            Decimal supby = (decimal)dgv.Rows[i].Cells["SumaColumn"].Value;
                            total_debit += supby;
                            total_front_debit += supby;
                        }
                        cell = new Cell(new Phrase(8, vfu.ZeroFormatNumber(dgv.Rows[i].Cells["SumaColumn"].Value.ToString(), 2), FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0 = Left, 1 = Centre, 2 = Right
                        datatable.AddCell(cell);
                        // Only "I" payments feed the grand credit printed at the end.
                        if (dgv.Rows[i].Cells["PlataColumn"].Value != null)
                        {
                            if (dgv.Rows[i].Cells["TipColumn"].Value.ToString() == "I" &&
                                vfu.isNumeric(dgv.Rows[i].Cells["PlataColumn"].Value.ToString(), System.Globalization.NumberStyles.Number))
                            {
                                total_credit += (decimal)dgv.Rows[i].Cells["PlataColumn"].Value;

                            }
                            if (dgv.Rows[i].Cells["TipColumn"].Value.ToString() == "F" &&
                                vfu.isNumeric(dgv.Rows[i].Cells["PlataColumn"].Value.ToString(), System.Globalization.NumberStyles.Number))
                            {
                                total_front_credit += (decimal)dgv.Rows[i].Cells["PlataColumn"].Value;
                            }
                        }
                        cell = new Cell(new Phrase(8, vfu.ZeroFormatNumber(dgv.Rows[i].Cells["PlataColumn"].Value.ToString(), 2), FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0 = Left, 1 = Centre, 2 = Right
                        datatable.AddCell(cell);

                    }
                }
            
        
                // Footer: five blanks under Data through Nir, the gross total under Val.Gest, a
                // blank under Furnizor, then the grand debit and credit, nine cells in all.
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                // The gross total sums every row with a numeric BrutNirColumn, whatever its
                // TipColumn.
                cell = new Cell(new Phrase(8, vfu.ZeroFormatNumber(total_front_brutnir.ToString(), 2), FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, vfu.ZeroFormatNumber(total_debit.ToString(), 2), FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);
                cell = new Cell(new Phrase(8, vfu.ZeroFormatNumber(total_credit.ToString(), 2), FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);
                document.Add(datatable);
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // As in the grouped report, the document is closed and the name returned even after a
            // caught error.
            document.Close();
            return filename;
        }


		/// <summary>
		/// Portrait report with one row per invoice: series and number, invoice and due dates,
		/// client, amount and paid amount; with printdetail set, each invoice is followed by its
		/// product lines read from the FACTURI_PROD table.
		/// </summary>
		public string PrintFactura(DataGridView dgv, bool printdetail) {
        string filename;
            this.dgv = dgv;
            if (!Directory.Exists("AFRap"))
            {
                Directory.CreateDirectory("AFRap");
            }
            // Same file-name prefix as the two receipt reports.
            filename = "AFRap/Rap_facturi_Receptionate_" + System.DateTime.Now.ToString(vfu.filenameformat) + ".pdf";
            // Plain A4 portrait, enough for five columns.
            Document document = new Document(PageSize.A4);
            document.AddAuthor("Contoso Software [http://www.contoso.example]");
            document.AddSubject("ObneTra AF Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {

                PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));
                document.Open();
                // Five columns with relative widths summing to 220, so the Client column gets
                // 60/220, about 27% of the page width.
                Table datatable = new Table(5);
                float[] widthsd = new float[] { 40, 40, 60, 40, 40 };
                datatable.Widths = widthsd;
                datatable.WidthPercentage = 100;
                datatable.BorderWidth = 0;
                datatable.Cellspacing = 2;
                datatable.CellsFitPage = false;
                datatable.AutoFillEmptyCells=true;
                

                Cell cell = new Cell(new Phrase(8, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 5;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Lista facturi Receptionate", FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 5;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);
                
                cell = new Cell(new Phrase(8, "Nr.", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                // One header holds two labels on two lines, matching the data cell that stacks
                // both dates.
                cell = new Cell(new Phrase(8, "Data Fact.\nScadent", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Client", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Suma", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);
               
                cell = new Cell(new Phrase(8, "Achitat", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                datatable.AddCell(cell);
                // The returned length is kept for AddZeros, which builds the number text for each
                // invoice.
                int nrl = vfu.SET_nr_length();
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    // Every row with an IdColumn value is printed; Visible is not tested here, so
                    // rows a filter has hidden appear too.
                    if (dgv.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        
                        // Series and number are joined with no separator.
                        cell = new Cell(new Phrase(8, dgv.Rows[i].Cells["SeriaColumn"].Value.ToString() + vfu.AddZeros(dgv.Rows[i].Cells["NrColumn"].Value.ToString(), nrl), FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                        datatable.AddCell(cell);
                        System.DateTime datafact = (System.DateTime)dgv.Rows[i].Cells["DataColumn"].Value;
                        // Both cells must hold boxed DateTime values; unlike the other reports
                        // there is no check for a missing due date, so an empty one throws.
                        System.DateTime datascad = (System.DateTime)dgv.Rows[i].Cells["ScadentColumn"].Value;
                        cell = new Cell(new Phrase(8, datafact.ToString(vfu.clientdateformat) + "\n" + datascad.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                        datatable.AddCell(cell);

                        cell = new Cell(new Phrase(8, dgv.Rows[i].Cells["ClientColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                        datatable.AddCell(cell);

                        // Amount and paid amount are printed through ToString as they stand, with
                        // no number formatting.
                        cell = new Cell(new Phrase(8, dgv.Rows[i].Cells["SumaColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                        datatable.AddCell(cell);

                        cell = new Cell(new Phrase(8, dgv.Rows[i].Cells["AchitatColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                        datatable.AddCell(cell);

                        // One query per printed invoice, filtered by its id through the @fact_id
                        // parameter, whose value is the IdColumn text.
                        if (printdetail)
                        {
                            IDbCommand cmd = vfdbcon.CreateCommand();
                            // The reader reads by position: 0 product id, 1 quantity, 2 VAT id, 4
                            // net price, 6 gross, 7 unit index; reordering the SELECT list shifts
                            // all of these.
                            cmd.CommandText = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA, DISCOUNT_VIZIBIL,BRUT,UM_IDX FROM FACTURI_PROD WHERE FACT_ID=@fact_id";
                            IDbDataParameter factparam = cmd.CreateParameter();
                            factparam.ParameterName = "@fact_id";
                            factparam.Value = Convert.ToString(dgv.Rows[i].Cells["IdColumn"].Value);
                            cmd.Parameters.Add(factparam);

                            IDataReader rdr;
                            rdr = cmd.ExecuteReader();
                            while (rdr.Read())
                            {
                                string prod_id;
                                Decimal cant, valtva, pret, brut;
                                int tva_id, um_id;

                                // GetString needs a non-null product id; a null one throws.
                                prod_id = rdr.GetString(0);
                                cant = rdr.GetDecimal(1);
                                // Rounded to three decimals, halves away from zero: 2.0005 becomes
                                // 2.001.
                                cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);

                                tva_id = rdr.GetInt32(2);
                                // The VAT id is turned into a rate by vfu and shown after the
                                // gross in the price text.
                                valtva = vfu.GetValueTva(tva_id);
                                pret = rdr.GetDecimal(4);
                                // Rounded to four decimals the same way: 1.23455 becomes 1.2346.
                                pret = Math.Round(pret, 4, MidpointRounding.AwayFromZero);
                                brut = rdr.GetDecimal(6);
                                um_id = rdr.GetInt32(7);
                                string b1;
                                b1 = vfu.GetBarcodeProdus(prod_id);

                                string prodname = vfu.GetNumeProdus(prod_id);

                                // Each detail line fills five columns: a blank white cell under
                                // Nr., two single cells, and one cell spanning Suma and Achitat.
                                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont("Courier", 8)));
                                cell.Colspan = 1;
                                cell.BackgroundColor = iTextSharp.text.Color.WHITE;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                                datatable.AddCell(cell);

                                // Quantity, product id and, on a second line, the barcode looked
                                // up by vfu; the yellow background sets detail lines apart from
                                // invoice rows.
                                cell = new Cell(new Phrase(8, cant + " X " + prod_id + "\n" + b1, FontFactory.GetFont("Courier", 8)));
                                cell.Colspan = 1;
                                cell.BackgroundColor = iTextSharp.text.Color.YELLOW;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                                datatable.AddCell(cell);

                                cell = new Cell(new Phrase(8, prodname, FontFactory.GetFont("Courier", 8)));
                                cell.Colspan = 1;
                                cell.BackgroundColor = iTextSharp.text.Color.YELLOW;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                                datatable.AddCell(cell);

                                // Quantity times net price, with the gross and the VAT rate in
                                // brackets; the decimals are concatenated as text, so the current
                                // culture picks their separator.
                                cell = new Cell(new Phrase(8, cant + " X " + pret + " (" + brut + " cu TVA " + valtva + "%)", FontFactory.GetFont("Courier", 8)));
                                cell.Colspan = 2;
                                cell.BackgroundColor = iTextSharp.text.Color.YELLOW;
                                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT; //0 = Left, 1 = Centre, 2 = Right
                                datatable.AddCell(cell);



                            }
                            // The reader and command are released before the next invoice's query.
                            rdr.Close();
                            rdr.Dispose();
                            cmd.Dispose();
                        }
                    }
                }
                // Added once all invoices and their lines are in the table.
                document.Add(datatable);
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Closed after a caught error too; the file name is returned either way.
            document.Close();
            return filename;
        }
    }
}
