/*
 * Builds a daily stock report ("RAPORT DE GESTIUNE ZILNIC") as a PDF for one management unit over
 * a range of days, one A4 page per day, from iTextSharp tables filled with Firebird data. GenPdf
 * sets the unit, normalizes the date range, creates the file and calls GenPdfForDay once per day
 * in ascending order. For each day, GenPdfForDay reads the latest balance stored in RAP_GEST_ZI
 * before that day. It then lists that day's IN and OUT rows from RAP_GEST_DATA with goods and
 * packaging amounts and prints the totals. Finally it replaces that day's RAP_GEST_ZI row with the
 * new closing balance, so a later day's opening balance is whatever was stored most recently
 * before it.
 */
using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// One instance can produce several reports, but each GenPdf call overwrites gest and the date
    /// fields, so calls on one instance must not overlap.
    /// </summary>
    class RapGestZiPdf
    {
        /// <summary>
        /// Start of the report range, set by GenPdf to midnight of the requested first day.
        /// </summary>
        private DateTime date_from;
        /// <summary>
        /// End of the range, set by GenPdf to 23:59:59 of the requested last day so the day loop
        /// includes that day.
        /// </summary>
        private DateTime date_to;
        /// <summary>
        /// Used for every query, delete and insert; nothing here opens it, so it must already be
        /// open when GenPdf runs.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        /// <summary>
        /// Supplies header text, names, date and file-name formats, the root path, the version and
        /// random numbers.
        /// </summary>
        private VFUtils vfu;
        private int gest = -1;

        /// <summary>
        /// Only stores the shared connection and helper; the logger is the only object created
        /// here.
        /// </summary>
        public RapGestZiPdf(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
           
        }
        /// <summary>
        /// Builds the complete table for one day and then saves that day's totals. On any failure
        /// it logs, disposes the transaction if one was started, and rethrows, so the caller never
        /// receives a partial table.
        /// </summary>
        private Table GenPdfForDay(DateTime today)
        {
            // Five columns: row number, document number, explanation, goods value and packaging
            // value. Every row added below must fill exactly five slots, counting colspans, or
            // later cells shift into the wrong columns.
            Table table = new Table(5);

            // Relative widths sum to 250, so the explanation column gets 125/250 = 50% of the
            // width, each value column 35/250 = 14%, and the row-number column 8%.
            float[] widthsT = new float[] { 20, 35, 125, 35, 35 };
            table.Widths = widthsT;
            table.WidthPercentage = 100;
            table.BorderWidth = 0;
            table.BorderColor = Color.GRAY;
            table.Cellspacing = 1;
            // Keeps each row on one page instead of splitting it across a page break.
            table.CellsFitPage = true;
            // Any slot a row leaves unfilled is padded with an empty cell instead of leaving a
            // hole.
            table.AutoFillEmptyCells = true;

            Cell cellH;

            decimal total_in_marfa = 0;
            decimal total_out_marfa = 0;
            decimal total_in_ambalaj = 0;
            decimal total_out_ambalaj = 0;
            // Declared outside the try so the catch block can reach it; it stays null if the
            // failure happens before the save step.
            FbTransaction soldTx = null;

            try
            {
                // nume client
                cellH = new Cell(new Phrase(10, vfu.GetHeadText(), FontFactory.GetFont(FontFactory.COURIER, 10, Font.NORMAL)));
                // The client header takes columns 1-3, and the date cell that follows (colspan 2)
                // completes the first row in columns 4-5.
                cellH.Colspan = 3;
                cellH.Border = Rectangle.NO_BORDER;
                cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cellH);

                // data
                string thedate = today.ToString(vfu.clientdateformat);
                cellH = new Cell(new Phrase(10, thedate, FontFactory.GetFont(FontFactory.COURIER, 10, Font.NORMAL)));
                cellH.Border = Rectangle.NO_BORDER;
                cellH.HorizontalAlignment = Element.ALIGN_RIGHT;
                cellH.Colspan = 2;
                table.AddCell(cellH);

                cellH = new Cell(new Phrase(10, "GESTIUNEA: " + vfu.GetNumeCategorie(gest), FontFactory.GetFont(FontFactory.COURIER, 10, Font.NORMAL)));
                cellH.Border = Rectangle.NO_BORDER;
                cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                cellH.Colspan = 5;
                table.AddCell(cellH);

                // The manager line shows the currently logged-in user's name, not a name looked up
                // from the unit.
                cellH = new Cell(new Phrase(10, "GESTIONAR: " + vfu.GetNumeAngajat(vfu.loggeduserid), FontFactory.GetFont(FontFactory.COURIER, 10, Font.NORMAL)));
                cellH.Border = Rectangle.NO_BORDER;
                cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                cellH.Colspan = 5;
                table.AddCell(cellH);

                // titlu
                cellH = new Cell(new Phrase(20, "RAPORT DE GESTIUNE ZILNIC", FontFactory.GetFont(FontFactory.COURIER, 12)));
                cellH.Colspan = 5;
                cellH.Border = Rectangle.NO_BORDER;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                table.AddCell(cellH);

                // header tabel
                cellH = new Cell(new Phrase(10, "Nr.Crt.", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.BOX;
                cellH.Colspan = 1;
                cellH.Rowspan = 2;  // the cell will span 2 rows 
                table.AddCell(cellH);

                cellH = new Cell(new Phrase(10, "Numar document", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER;
                cellH.Colspan = 1;
                cellH.Rowspan = 2;  // the cell will span 2 rows 
                table.AddCell(cellH);

                cellH = new Cell(new Phrase(10, "Explicatii", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER;
                cellH.Colspan = 1;
                cellH.Rowspan = 2;  // the cell will span 2 rows 
                table.AddCell(cellH);

                cellH = new Cell(new Phrase(10, "Valoare-lei", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER;
                cellH.Colspan = 2;
                cellH.Rowspan = 1;
                table.AddCell(cellH);

                cellH = new Cell(new Phrase(10, "Marfuri", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                cellH.Colspan = 1;
                cellH.Rowspan = 1;
                table.AddCell(cellH);

                cellH = new Cell(new Phrase(10, "Ambalaje", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                cellH.Colspan = 1;
                cellH.Rowspan = 1;
                table.AddCell(cellH);

                // Opening balances stay 0 when no earlier day is stored for this unit or its
                // balance columns are NULL.
                decimal sold_prec_marfa = 0;
                decimal sold_prec_ambalaj = 0;
                
                // <<< aflam soldul precedent
                string sqltotalin = @"SELECT FIRST 1 SOLD_MARFA, SOLD_AMBALAJ FROM RAP_GEST_ZI WHERE INS_DATE < @insdate AND GESTIUNEA=@gest ORDER BY INS_DATE DESC ";
                
                // Reads the most recent stored balance strictly before this day (FIRST 1 ordered
                // by INS_DATE DESC). Because GenPdf walks the days upward and each day's save
                // below writes its closing balance, day n reads what was written for day n-1 if
                // that day was generated.
                FbCommand fbSelectTotalIn = vfdbcon.CreateCommand();
                fbSelectTotalIn.CommandText = sqltotalin;
                fbSelectTotalIn.Parameters.AddWithValue("@insdate", today);
                fbSelectTotalIn.Parameters.AddWithValue("@gest", gest);
                // SingleRow asks the provider for at most one row, matching the FIRST 1 limit in
                // the query.
                FbDataReader readerTotalIn = fbSelectTotalIn.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                if (readerTotalIn.Read())
                {
                    if (!readerTotalIn.IsDBNull(0)) sold_prec_marfa = readerTotalIn.GetDecimal(0);
                    if (!readerTotalIn.IsDBNull(1)) sold_prec_ambalaj = readerTotalIn.GetDecimal(1); 
                }
                // >>>

                sold_prec_marfa = Math.Round(sold_prec_marfa, 2, MidpointRounding.AwayFromZero);
                // Both opening balances are rounded to two decimals with halves going away from
                // zero, so 12.345 becomes 12.35 and -12.345 becomes -12.35. These rounded values
                // feed every later total and the saved closing balance.
                sold_prec_ambalaj = Math.Round(sold_prec_ambalaj, 2, MidpointRounding.AwayFromZero);
                readerTotalIn.Close();
                readerTotalIn.Dispose();
                // The same reader and command variables are reused for the following queries, so
                // they are released here first.
                fbSelectTotalIn.Dispose();               

                // The 'Intrari:' label (two columns), the opening-balance label and the two
                // balance values together fill one five-slot row.
                cellH = new Cell(new Phrase(10, "Intrari:", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 2;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.BOX;
                table.AddCell(cellH);

                cellH = new Cell(new Phrase(10, "Sold precedent:", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 1;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER;
                table.AddCell(cellH);
                cellH = new Cell(new Phrase(10, sold_prec_marfa.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 1;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER;
                table.AddCell(cellH);
                cellH = new Cell(new Phrase(10, sold_prec_ambalaj.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 1;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER;
                table.AddCell(cellH);

                // Shared by the input and output lists and never reset between them, so output
                // rows continue the numbering: 3 inputs followed by 2 outputs are numbered 1-3 and
                // then 4-5.
                int counter = 0;
                // intrari
                string strIntrari = "SELECT MARFA,AMBALAJ,DOCTYPE,NRDOC,EXPLICATIE FROM RAP_GEST_DATA WHERE INS_DATE=@insdate AND DIRECTION='IN' AND GEST=@gest";
                // Matches rows whose INS_DATE equals the day value passed in, which GenPdf always
                // supplies at 00:00:00, and only rows with DIRECTION 'IN' for this unit.
                fbSelectTotalIn = vfdbcon.CreateCommand();
                fbSelectTotalIn.CommandText = strIntrari;
                fbSelectTotalIn.Parameters.AddWithValue("@insdate", today);
                fbSelectTotalIn.Parameters.AddWithValue("@gest", gest);
                readerTotalIn = fbSelectTotalIn.ExecuteReader();
                while (readerTotalIn.Read())
                {
                    decimal val_marfa_in;
                    decimal val_ambalaj_in;
                    string tip_doc;
                    string nr_doc;
                    string explicatie;

                    // A NULL amount counts as 0, so it adds nothing to the totals and prints as a
                    // blank cell.
                    val_marfa_in = 0;
                    if (!readerTotalIn.IsDBNull(0)) val_marfa_in = readerTotalIn.GetDecimal(0);

                    val_ambalaj_in = 0;
                    if (!readerTotalIn.IsDBNull(1)) val_ambalaj_in = readerTotalIn.GetDecimal(1);

                    if (!readerTotalIn.IsDBNull(2)) tip_doc = readerTotalIn.GetString(2);

                    // A missing document number or explanation becomes a single space, so every
                    // cell still gets a phrase.
                    nr_doc=" ";
                    if (!readerTotalIn.IsDBNull(3)) nr_doc=readerTotalIn.GetString(3);

                    explicatie = " ";
                    if (!readerTotalIn.IsDBNull(4)) explicatie = readerTotalIn.GetString(4);

                    // Running input totals feed the 'Total intrari + sold' row, the closing
                    // balance and the saved RAP_GEST_ZI row.
                    total_in_marfa += val_marfa_in;
                    total_in_ambalaj += val_ambalaj_in;
                    counter++;

                    // counter
                    cellH = new Cell(new Phrase(10, counter.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;

                    table.AddCell(cellH);

                    // doc
                    cellH = new Cell(new Phrase(10, nr_doc, FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);

                    //explicatie
                    cellH = new Cell(new Phrase(10, explicatie, FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);

                    // valoare marfa
                    string show_val_marfa_in = " ";
                    // A zero amount prints as a blank cell instead of 0; a row with goods 150 and
                    // packaging 0 shows 150 and an empty packaging cell.
                    if (val_marfa_in != 0) show_val_marfa_in = val_marfa_in.ToString();

                    cellH = new Cell(new Phrase(10, show_val_marfa_in, FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);

                    // valoare ambalaj
                    string show_val_ambalaj_in = " ";
                    if (val_ambalaj_in != 0) show_val_ambalaj_in = val_ambalaj_in.ToString();
                    cellH = new Cell(new Phrase(10, show_val_ambalaj_in, FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);
                    
                }
                readerTotalIn.Close();
                readerTotalIn.Dispose();

                // Pads the input section with blank rows up to 18. With 3 inputs it adds 15 rows
                // (i = 3..17); with 18 or more it adds none. The loop runs on i, so counter still
                // holds the real row count.
                for (int i = counter; i < 18; i++)
                {
                    // counter
                    cellH = new Cell(new Phrase(10, ".", FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;

                    table.AddCell(cellH);

                    // doc
                    cellH = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);

                    //explicatie
                    cellH = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);

                    // valoare marfa
                    cellH = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);

                    // valoare ambalaj
                    cellH = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);
                }

                // iesiri
                cellH = new Cell(new Phrase(10, "Iesiri+Vanzari", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 2;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.BOX;
                table.AddCell(cellH);

                // Shows the opening balance plus the day's inputs, rounded to two decimals; for
                // example, 100.00 opening and 45.50 in gives 145.50.
                cellH = new Cell(new Phrase(10, "Total intrari + sold:", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 1;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER;
                table.AddCell(cellH);
                cellH = new Cell(new Phrase(10, Math.Round(sold_prec_marfa + total_in_marfa,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 1;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER;
                table.AddCell(cellH);
                cellH = new Cell(new Phrase(10, Math.Round(sold_prec_ambalaj + total_in_ambalaj, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 1;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER;
                table.AddCell(cellH);

                string strIesiri = "SELECT MARFA,AMBALAJ,DOCTYPE,NRDOC,EXPLICATIE FROM RAP_GEST_DATA WHERE INS_DATE=@insdate AND DIRECTION='OUT' AND GEST=@gest";
                // Same query shape as the inputs but with DIRECTION='OUT'; its rows are read and
                // printed the same way and summed into the output totals.
                fbSelectTotalIn = vfdbcon.CreateCommand();
                fbSelectTotalIn.CommandText = strIesiri;
                fbSelectTotalIn.Parameters.AddWithValue("@insdate", today);
                fbSelectTotalIn.Parameters.AddWithValue("@gest", gest);
                readerTotalIn = fbSelectTotalIn.ExecuteReader();
                while (readerTotalIn.Read())
                {
                    // Despite the _in suffix, these hold the current output row's amounts.
                    decimal val_marfa_in;
                    decimal val_ambalaj_in;
                    string tip_doc;
                    string nr_doc;
                    string explicatie;
                    val_marfa_in = 0;
                    if (!readerTotalIn.IsDBNull(0)) val_marfa_in = readerTotalIn.GetDecimal(0);

                    val_ambalaj_in = 0;
                    if (!readerTotalIn.IsDBNull(1)) val_ambalaj_in = readerTotalIn.GetDecimal(1);

                    if (!readerTotalIn.IsDBNull(2)) tip_doc = readerTotalIn.GetString(2);

                    nr_doc = " ";
                    if (!readerTotalIn.IsDBNull(3)) nr_doc = readerTotalIn.GetString(3);

                    explicatie = " ";
                    if (!readerTotalIn.IsDBNull(4)) explicatie = readerTotalIn.GetString(4);

                    // Output amounts go into their own totals, while counter keeps counting on
                    // from the number of input rows.
                    total_out_marfa += val_marfa_in;
                    total_out_ambalaj += val_ambalaj_in;
                    counter++;

                    // counter
                    cellH = new Cell(new Phrase(10, counter.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;

                    table.AddCell(cellH);

                    // doc
                    cellH = new Cell(new Phrase(10, nr_doc, FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);

                    //explicatie
                    cellH = new Cell(new Phrase(10, explicatie, FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);

                    // valoare marfa
                    string show_val_marfa_in = " ";
                    if (val_marfa_in != 0) show_val_marfa_in = val_marfa_in.ToString();

                    cellH = new Cell(new Phrase(10, show_val_marfa_in, FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);

                    // valoare ambalaj
                    string show_val_ambalaj_in = " ";
                    if (val_ambalaj_in != 0) show_val_ambalaj_in = val_ambalaj_in.ToString();
                    cellH = new Cell(new Phrase(10, show_val_ambalaj_in, FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);
                }
                readerTotalIn.Close();
                readerTotalIn.Dispose();

                // Closing balance = opening + inputs - outputs, with no further rounding. For
                // example, 100.00 opening, 45.50 in and 30.25 out gives 115.25. Input and output
                // amounts are summed as stored.
                decimal sold_final_marfa = sold_prec_marfa + total_in_marfa - total_out_marfa;
                decimal sold_final_ambalaj = sold_prec_ambalaj + total_in_ambalaj - total_out_ambalaj;

                // This padding compares against counter, which already includes the input rows, so
                // blank rows are added only while inputs plus outputs are fewer than 7. For
                // example, 3 inputs and 2 outputs add 2 rows, and 7 or more inputs add none.
                for (int i = counter; i < 7; i++)
                {
                    // counter
                    cellH = new Cell(new Phrase(10, ".", FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;

                    table.AddCell(cellH);

                    // doc
                    cellH = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);

                    //explicatie
                    cellH = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);

                    // valoare marfa
                    cellH = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);

                    // valoare ambalaj
                    cellH = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.NORMAL)));
                    cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                    cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER;
                    table.AddCell(cellH);
                }

                // A blank block covers columns 1-2 across two rows, so both the output-total row
                // and the closing-balance row below use only columns 3-5.
                cellH = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 2;
                cellH.Rowspan = 2;  
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.BOX;
                table.AddCell(cellH);

                cellH = new Cell(new Phrase(10, "Total vanzari + iesiri:", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 1;
                cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER;
                table.AddCell(cellH);
                // Output totals and the closing balance are printed with decimal's default
                // ToString, unlike the two-decimal rounding applied to the opening figures and the
                // inputs-plus-balance row.
                cellH = new Cell(new Phrase(10, total_out_marfa.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 1;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER;
                table.AddCell(cellH);
                cellH = new Cell(new Phrase(10, total_out_ambalaj.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 1;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER;
                table.AddCell(cellH);
                // Starts the second row under the blank block, with the closing balances in
                // columns 4 and 5.
                cellH = new Cell(new Phrase(10, "Sold final", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 1;
                cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER;
                table.AddCell(cellH);
                cellH = new Cell(new Phrase(10, sold_final_marfa.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 1;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER;
                table.AddCell(cellH);
                cellH = new Cell(new Phrase(10, sold_final_ambalaj.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 1;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.RIGHT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.TOP_BORDER;
                table.AddCell(cellH);

                
                // watermark
                string watermark = "Generat cu SoftHouse :: FACTURA " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " S.C. SoftHouse Systems S.R.L. http://www.softhouse.example \n";
                // A small 6-point line across all five columns, carrying the program version and
                // the current year.
                cellH = new Cell(new Phrase(7, watermark, FontFactory.GetFont(FontFactory.COURIER, 6, Font.NORMAL)));
                cellH.Colspan = 5;
                cellH.HorizontalAlignment = Element.ALIGN_LEFT;
                cellH.BorderWidth = 0;
                table.AddCell(cellH);

                // footer
                cellH = new Cell(new Phrase(20, "Gestionar", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 2;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.NO_BORDER;
                table.AddCell(cellH);
                cellH = new Cell(new Phrase(10, " ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 1;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.NO_BORDER;
                table.AddCell(cellH);
                cellH = new Cell(new Phrase(20, "Verificat", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cellH.Colspan = 2;
                cellH.HorizontalAlignment = Element.ALIGN_CENTER;
                cellH.Border = Rectangle.NO_BORDER;
                table.AddCell(cellH);

                // delete row
                soldTx = vfdbcon.BeginTransaction();
                fbSelectTotalIn = vfdbcon.CreateCommand();
                fbSelectTotalIn.Transaction = soldTx;
                fbSelectTotalIn.CommandText = "DELETE FROM RAP_GEST_ZI WHERE INS_DATE=@insdate AND GESTIUNEA=@gest";
                fbSelectTotalIn.Parameters.AddWithValue("@insdate", today);
                fbSelectTotalIn.Parameters.AddWithValue("@gest", gest);
                fbSelectTotalIn.ExecuteNonQuery();

                // The command object is reused for the insert, which needs a different set of
                // parameters, so the old ones are cleared first.
                fbSelectTotalIn.Parameters.Clear();
                fbSelectTotalIn.CommandText = "INSERT INTO RAP_GEST_ZI(INS_DATE,GESTIUNEA,SOLD_MARFA,TOTAL_IN_MARFA,TOTAL_OUT_MARFA,SOLD_AMBALAJ,TOTAL_IN_AMBALAJ,TOTAL_OUT_AMBALAJ) VALUES (@insdate,@gest,@soldmarfa,@inmarfa,@outmarfa,@soldambalaj,@inambalaj,@outambalaj)";
                // Saves the closing balances alongside the day's input and output totals; the
                // SOLD_ columns are what the opening-balance query reads for later days.
                fbSelectTotalIn.Parameters.AddWithValue("@insdate", today);
                fbSelectTotalIn.Parameters.AddWithValue("@gest", gest);
                fbSelectTotalIn.Parameters.AddWithValue("@soldmarfa", sold_final_marfa);
                fbSelectTotalIn.Parameters.AddWithValue("@inmarfa", total_in_marfa);
                fbSelectTotalIn.Parameters.AddWithValue("@outmarfa", total_out_marfa);
                fbSelectTotalIn.Parameters.AddWithValue("@soldambalaj", sold_final_ambalaj);
                fbSelectTotalIn.Parameters.AddWithValue("@inambalaj", total_in_ambalaj);
                fbSelectTotalIn.Parameters.AddWithValue("@outambalaj", total_out_ambalaj);
                fbSelectTotalIn.ExecuteNonQuery();
                soldTx.Commit();
                soldTx.Dispose();

                fbSelectTotalIn.Dispose();
            }
            catch (Exception)
            {
                // Logs only the fixed prefix and the day. The bare throw then rethrows the
                // original exception with its stack trace, leaving GenPdf's handlers to decide
                // what happens next.
                mylog.LogMessage("RegCasa::GenPdfForDay" + today.ToString(vfu.clientdateformat));
                // soldTx is non-null only once BeginTransaction has run, so failures before the
                // save step skip this.
                if (soldTx != null) soldTx.Dispose();
                throw;
            }

            return table;
        }
        /// <summary>
        /// Writes pages for every day from date_from to date_to inclusive for unit gest and returns
        /// the file path. The path is returned even when a document or I/O error was caught and
        /// logged.
        /// </summary>
        public string GenPdf(DateTime date_from, DateTime date_to,int gest)
        {
            // Must be set before the day loop, because GenPdfForDay reads this field rather than
            // taking the unit as a parameter.
            this.gest = gest;
            // The path is the root path, then the subfolder, then the current time in
            // vfu.filenameformat, then a number from vfu.RandomNumber(100, 999). The number keeps
            // two reports started within the same formatted time from usually sharing a name.
            string filename = @vfu.root_path + "\\RaportGestiuneZi\\" + DateTime.Now.ToString(vfu.filenameformat) + vfu.RandomNumber(100, 999) + ".pdf";
            this.date_from = new DateTime(date_from.Year, date_from.Month, date_from.Day, 0, 0, 0);
            // date_to is pushed to 23:59:59 so the loop, which starts at midnight of date_from,
            // includes the last day. From the 1st to the 3rd it yields the 1st, 2nd and 3rd,
            // because the 4th at 00:00 is past the 3rd at 23:59:59. If date_from is later than
            // date_to, no day is generated.
            this.date_to = new DateTime(date_to.Year, date_to.Month, date_to.Day, 23, 59, 59);
            
            // A4 pages; author, subject and creator are written into the PDF metadata.
            Document document = new Document(PageSize.A4);                           
            document.AddAuthor("ObneTra[www.softhouse.example]");
            document.AddSubject("Raport de gestiune");
            document.AddCreator("ObneTra");

            try
            {
                // Creates the output folder on first use; CreateDirectory also creates any missing
                // parent folders.
                if (!Directory.Exists(@vfu.root_path + "/RaportGestiuneZi"))
                {
                    System.IO.Directory.CreateDirectory(@vfu.root_path + "/RaportGestiuneZi");
                }
                // FileMode.Create overwrites an existing file of the same name. The writer must be
                // attached before Open so that content added afterwards goes into this file.
                PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));
                document.Open();

                // Each day becomes one table followed by a new page. Days run upward, so a day's
                // closing balance is saved before the next day reads its opening balance.
                for (DateTime i = this.date_from; i.CompareTo(this.date_to) <= 0; i = i.AddDays(1))
                {
                    Table mytable=GenPdfForDay(i);
                    document.Add(mytable);
                    document.NewPage();
                }
                
            }
            catch (DocumentException de)
            {
                // Only document and I/O errors are caught and logged here; database and other
                // exceptions rethrown by GenPdfForDay leave this method before document.Close
                // runs.
                mylog.LogMessage("GENPDF::" + de.ToString());
            }
            catch (IOException ioe)
            {
                mylog.LogMessage("GENPDF::" + ioe.ToString());
            }

            // Closing the document finishes writing the PDF to the file.
            document.Close();
           
            return (filename);
        }
    }
}
