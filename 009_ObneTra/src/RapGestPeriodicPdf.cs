/*
 * Builds a one-page-wide A4 PDF report of stock movements for one gestiune (the gest id) over a
 * date range, reading from a Firebird database. GenPdf is the entry point: it stores gest, widens
 * the dates to whole days, creates the output file and document, then calls GenPdfForPeriod.
 * GenPdfForPeriod reads the gest field rather than taking it as a parameter, so GenPdf must set it
 * first. The table builder reads the last saved balance before the period. It then lists each
 * movement in date order while adding it to input or output sums for MARFA and AMBALAJ. It ends
 * with the totals and the closing balances, each equal to the opening balance plus inputs minus
 * outputs.
 */
using System;
using System.Text;

using System.Windows.Forms;

using System.Data;
using FirebirdSql.Data.FirebirdClient;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;


namespace ObneTra
{
    /// <summary>
    /// Holds the shared connection, the utility object and the chosen gest between GenPdf and the
    /// table builder; GenPdf overwrites gest and both dates on every call, so one instance can
    /// produce several reports one after another.
    /// </summary>
    class RapGestPeriodicPdf
    {
        /// <summary>
        /// Set by GenPdf to the widened period bounds; GenPdfForPeriod receives them as arguments
        /// instead of reading these fields.
        /// </summary>
        DateTime date_from;
        DateTime date_to;

        /// <summary>
        /// Stays -1 until GenPdf stores the caller's value; GenPdfForPeriod uses this field in both
        /// queries and in the heading, so building the table before GenPdf runs would query gest
        /// -1.
        /// </summary>
        int gest = -1;

        /// <summary>
        /// Used as given: commands are created on it but it is never opened or closed here, so it
        /// must already be open when GenPdf runs.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;

        /// <summary>
        /// Only the logger is created here; the connection and the utility object stay shared with
        /// the caller.
        /// </summary>
        public RapGestPeriodicPdf(FbConnection vfdbcon,VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
        }

        /// <summary>
        /// Logs and rethrows any exception raised while building the table, so the caller never
        /// gets a table that stops partway through.
        /// </summary>
        Table GenPdfForPeriod(DateTime de_la,DateTime pina_la)
        {
            // Eight columns: Nr.Crt., Data, Numar document, Explicatii, then Intrari and Iesiri
            // for Marfuri, then Intrari and Iesiri for Ambalaje.
            Table t = new Table(8);
            // Relative widths summing to 190, so with WidthPercentage 100 the Explicatii column
            // gets 80/190, about 42% of the usable page width.
            float[] widths1 = new float[] { 10f, 20f, 20f, 80f, 15f, 15f, 15f, 15f };
            t.Widths = widths1;
            t.WidthPercentage = 100;
            t.BorderWidth = 0;
            t.BorderColor = Color.GRAY;
            t.Cellspacing = 1f;
            // CellsFitPage keeps a cell from being split over a page break, and AutoFillEmptyCells
            // pads any row left short with empty cells.
            t.CellsFitPage = true;
            t.AutoFillEmptyCells = true;

            Cell c;

            // Sums over the movement rows: INTOTAL and IESTOTAL for goods, AINTOTAL and AIESTOTAL
            // for packaging; FINTOTAL and FIAMBTOTAL are the closing balances computed after the
            // loop.
            decimal INTOTAL = 0;
            decimal IESTOTAL = 0;
            decimal AINTOTAL = 0;
            decimal AIESTOTAL = 0;
            decimal FINTOTAL = 0;
            decimal FIAMBTOTAL = 0;

            try
            {
                // Write the name of the gestiune
                c = new Cell(new Phrase(10, "GESTIUNEA: "+vfu.GetNumeCategorie(gest), FontFactory.GetFont("Courier", 10)));
                // Each of the four heading rows spans all 8 columns with no border, so they read
                // as plain text above the grid.
                c.Border = Rectangle.NO_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                c.Colspan = 8;
                t.AddCell(c);
                // write the name of Gestionar
                c = new Cell(new Phrase(10, "GESTIONAR: " + vfu.GetNumeAngajat(vfu.loggeduserid), FontFactory.GetFont("Courier", 10)));
                c.Border = Rectangle.NO_BORDER;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                c.Colspan = 8;
                t.AddCell(c);

                c = new Cell(new Phrase(15, "RAPORT DE GESTIUNE PERIODIC", FontFactory.GetFont("Courier", 12)));
                c.Colspan = 8;
                c.Border = Rectangle.NO_BORDER;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(c);
                // Write the period information
                c = new Cell(new Phrase(20, "de la "+de_la.ToString(vfu.clientdateformat)+" pana la "+pina_la.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 10)));
                c.Colspan = 8;
                c.Border = Rectangle.NO_BORDER;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(c);

                //Write table header
                c = new Cell(new Phrase(10, "Nr.Crt.", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                c.Colspan = 1;
                // The header takes two rows: the first four titles use Rowspan 2 and Marfuri and
                // Ambalaje use Colspan 2, giving 1+1+1+1+2+2 = 8 columns in the first row.
                c.Rowspan = 2;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Data", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                c.Colspan = 1;
                c.Rowspan = 2;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Numar document", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                c.Colspan = 1;
                c.Rowspan = 2;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Explicatii", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                c.Colspan = 1;
                c.Rowspan = 2;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Marfuri", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                c.Colspan = 2;
                c.Rowspan = 1;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Ambalaje", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                c.Colspan = 2;
                c.Rowspan = 1;
                t.AddCell(c);

                // The second header row has only four cells because columns 0 to 3 are already
                // filled by the Rowspan 2 titles; its order (Marfuri Intrari, Marfuri Iesiri,
                // Ambalaje Intrari, Ambalaje Iesiri) is the order every data row below must
                // follow.
                c = new Cell(new Phrase(10, "Intrari", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                c.Colspan = 1;
                c.Rowspan = 1;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Iesiri", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                c.Colspan = 1;
                c.Rowspan = 1;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Intrari", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                c.Colspan = 1;
                c.Rowspan = 1;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Iesiri", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                c.Colspan = 1;
                c.Rowspan = 1;
                t.AddCell(c);

                // Opening balances; they stay 0 when no earlier RAP_GEST_ZI row exists or when its
                // columns are NULL.
                decimal lastintSold = 0;
                decimal lastiesSold = 0;

                FbCommand cmd2 = vfdbcon.CreateCommand();
                // Takes the newest daily row strictly before the period start for this gest, so a
                // row stamped exactly at de_la (midnight of the first day) is not used as the
                // opening balance. The date is passed as a string in vfu.dbdateformat, not as a
                // DateTime value.
                string command2 = "SELECT FIRST 1 SOLD_MARFA, SOLD_AMBALAJ FROM RAP_GEST_ZI WHERE INS_DATE < @de_la AND GESTIUNEA=@gest ORDER BY INS_DATE DESC ";
                cmd2.CommandText = command2;
                cmd2.Parameters.AddWithValue("@de_la", de_la.ToString(vfu.dbdateformat));
                cmd2.Parameters.AddWithValue("@gest", gest);
                // SingleRow matches FIRST 1 in the query; Read() returns false when there is no
                // earlier row, leaving both balances at 0.
                FbDataReader rd2 = cmd2.ExecuteReader(CommandBehavior.SingleRow);
                if (rd2.Read())
                {
                    if (!rd2.IsDBNull(0)) lastintSold = rd2.GetDecimal(0);
                    if (!rd2.IsDBNull(1)) lastiesSold = rd2.GetDecimal(1);
                }
                // Rounded to 2 decimals away from zero, so 12.345 becomes 12.35 and -12.345
                // becomes -12.35; only these opening values are rounded, while the movement
                // amounts are summed as read.
                lastintSold = Math.Round(lastintSold, 2, MidpointRounding.AwayFromZero);
                lastiesSold = Math.Round(lastiesSold, 2, MidpointRounding.AwayFromZero);
                // The reader and command are released before rd2 is reused for the next query on
                // the same connection.
                rd2.Close();
                rd2.Dispose();
                cmd2.Dispose();

                // Opening balance row, 1+1+2+1+1+1+1 = 8 columns: two blanks, the label across
                // Numar document and Explicatii, the goods balance under Marfuri Intrari, a blank,
                // the packaging balance under Ambalaje Intrari, and a blank.
                c = new Cell(new Phrase(10, "", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 1;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 1;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "Sold final(report):", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 2;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);
                c = new Cell(new Phrase(10, lastintSold.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 1;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 1;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);
                c = new Cell(new Phrase(10, lastiesSold.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 1;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);
                c = new Cell(new Phrase(10, "", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 1;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);

                // Counts the printed movement rows; it numbers each row from 1 and later decides
                // how many filler rows are added.
                int whilecnt = 0;
                // Both bounds are inclusive, so with GenPdf's bounds this covers 00:00:00 of the
                // first day through 23:59:59 of the last, and rows come in INS_DATE order.
                string command = "SELECT MARFA,AMBALAJ,DOCTYPE,NRDOC,EXPLICATIE,DIRECTION,INS_DATE FROM RAP_GEST_DATA WHERE INS_DATE>=@de_la AND INS_DATE<=@pina_la AND GEST=@gest ORDER BY INS_DATE";
                FbCommand cmd3 = vfdbcon.CreateCommand();
                cmd3.CommandText = command;
                cmd3.Parameters.AddWithValue("@de_la", de_la.ToString(vfu.dbdateformat));
                cmd3.Parameters.AddWithValue("@pina_la", pina_la.ToString(vfu.dbdateformat));
                cmd3.Parameters.AddWithValue("@gest", gest);
                rd2 = cmd3.ExecuteReader();

                while (rd2.Read())
                {
                    // Defaults for NULL columns: amounts 0, text blank, DIRECTION "IN" and the
                    // date now, so a row with a NULL DIRECTION is counted and shown as an input.
                    decimal MARFA = 0;
                    decimal AMBALAJ = 0;
                    string DOCTYPE = "";
                    string NRDOC = " ";
                    string EXPLICATIE = " ";
                    string DIRECTION = "IN";
                    DateTime insdate = System.DateTime.Now;

                    if (!rd2.IsDBNull(0)) MARFA = rd2.GetDecimal(0);
                    if (!rd2.IsDBNull(1)) AMBALAJ = rd2.GetDecimal(1);
                    if (!rd2.IsDBNull(2)) DOCTYPE = rd2.GetString(2);
                    if (!rd2.IsDBNull(3)) NRDOC = rd2.GetString(3);
                    if (!rd2.IsDBNull(4)) EXPLICATIE = rd2.GetString(4);
                    if (!rd2.IsDBNull(5)) DIRECTION = rd2.GetString(5);
                    if (!rd2.IsDBNull(6)) insdate = rd2.GetDateTime(6);

                    // Only the exact string "IN" counts as an input; any other DIRECTION value,
                    // including other letter case or added spaces, goes to the Iesiri totals.
                    if (DIRECTION == "IN")
                    {
                        INTOTAL = INTOTAL + MARFA;
                        AINTOTAL = AINTOTAL + AMBALAJ;
                    }
                    else
                    {
                        IESTOTAL = IESTOTAL + MARFA;
                        AIESTOTAL = AIESTOTAL + AMBALAJ;
                    }
                    whilecnt++;

                    c = new Cell(new Phrase(10, whilecnt.ToString(), FontFactory.GetFont("Courier", 8)));
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    c.Border = Rectangle.RIGHT_BORDER + Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                    t.AddCell(c);
                    c = new Cell(new Phrase(10, insdate.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 8)));
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                    t.AddCell(c);
                    c = new Cell(new Phrase(10, NRDOC, FontFactory.GetFont("Courier", 8)));
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                    t.AddCell(c);
                    c = new Cell(new Phrase(10, EXPLICATIE, FontFactory.GetFont("Courier", 8)));
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                    t.AddCell(c);

                    // A zero amount prints as a blank instead of 0; for example MARFA 25 with
                    // AMBALAJ 0 shows 25 under goods and an empty packaging cell.
                    string marfagyg = " ";
                    string ambalajqweqwe = " ";
                    if (MARFA != 0) marfagyg = MARFA.ToString();
                    if (AMBALAJ != 0) ambalajqweqwe = AMBALAJ.ToString();

                    // IN rows put their amounts in columns 4 and 6 (Intrari), other rows in
                    // columns 5 and 7 (Iesiri), and the opposite cells stay empty so each row
                    // remains 8 cells wide.
                    if (DIRECTION == "IN")
                    {//Intrari marfa
                        c = new Cell(new Phrase(10, marfagyg, FontFactory.GetFont("Courier", 8)));
                        c.HorizontalAlignment = Element.ALIGN_CENTER;
                        c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        t.AddCell(c);
                        c = new Cell(new Phrase(10, "", FontFactory.GetFont("Courier", 8)));
                        c.HorizontalAlignment = Element.ALIGN_CENTER;
                        c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        t.AddCell(c);
                        c = new Cell(new Phrase(10, ambalajqweqwe, FontFactory.GetFont("Courier", 8)));
                        c.HorizontalAlignment = Element.ALIGN_CENTER;
                        c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        t.AddCell(c);
                        c = new Cell(new Phrase(10, "", FontFactory.GetFont("Courier", 8)));
                        c.HorizontalAlignment = Element.ALIGN_CENTER;
                        c.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        t.AddCell(c);
                    }
                    else
                    {// Iesiri Marfa
                        c = new Cell(new Phrase(10, "", FontFactory.GetFont("Courier", 8)));
                        c.HorizontalAlignment = Element.ALIGN_CENTER;
                        c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        t.AddCell(c);
                        c = new Cell(new Phrase(10, marfagyg, FontFactory.GetFont("Courier", 8)));
                        c.HorizontalAlignment = Element.ALIGN_CENTER;
                        c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        t.AddCell(c);
                        c = new Cell(new Phrase(10, "", FontFactory.GetFont("Courier", 8)));
                        c.HorizontalAlignment = Element.ALIGN_CENTER;
                        c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        t.AddCell(c);
                        c = new Cell(new Phrase(10, ambalajqweqwe, FontFactory.GetFont("Courier", 8)));
                        c.HorizontalAlignment = Element.ALIGN_CENTER;
                        c.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        t.AddCell(c);
                    }
                }
                // The reader is closed here because the padding, totals and footer that follow
                // need no further database access.
                rd2.Close();
                rd2.Dispose();

                // Pads the body to at least 18 rows of 8 cells, each filler row marked with a dot
                // in the first column; for example 5 movements add 13 filler rows, while 18 or
                // more add none.
                for (int i = whilecnt; i < 18; i++)
                {
                    c = new Cell(new Phrase(10, ".", FontFactory.GetFont("Courier", 8)));
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    c.Border = Rectangle.RIGHT_BORDER + Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                    t.AddCell(c);
                    c = new Cell(new Phrase(10, " ", FontFactory.GetFont("Courier", 8)));
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                    t.AddCell(c);
                    c = new Cell(new Phrase(10, " ", FontFactory.GetFont("Courier", 8)));
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                    t.AddCell(c);
                    c = new Cell(new Phrase(10, " ", FontFactory.GetFont("Courier", 8)));
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                    t.AddCell(c);
                    c = new Cell(new Phrase(10, " ", FontFactory.GetFont("Courier", 8)));
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                    t.AddCell(c);
                    c = new Cell(new Phrase(10, " ", FontFactory.GetFont("Courier", 8)));
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                    t.AddCell(c);
                    c = new Cell(new Phrase(10, " ", FontFactory.GetFont("Courier", 8)));
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                    t.AddCell(c);
                    c = new Cell(new Phrase(10, " ", FontFactory.GetFont("Courier", 8)));
                    c.HorizontalAlignment = Element.ALIGN_LEFT;
                    c.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                    t.AddCell(c);
                }

                // Closing balance = opening + inputs − outputs, for example 100.00 + 50 − 30 =
                // 120.00 for goods; packaging uses the same rule with its own opening value.
                FINTOTAL = lastintSold + INTOTAL - IESTOTAL;
                FIAMBTOTAL = lastiesSold + AINTOTAL - AIESTOTAL;

                // The totals block spans two rows. This blank cell covers columns 0 to 2 in both.
                // The first row then adds Total: and the four sums (3+1+4 = 8). The second row
                // adds Sold final and the two closing balances at Colspan 2 each (3+1+2+2 = 8).
                c = new Cell(new Phrase(10, " ", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 3;
                c.Rowspan = 2;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);

                c = new Cell(new Phrase(10, "Total:", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 1;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);
                c = new Cell(new Phrase(10, INTOTAL.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 1;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);
                c = new Cell(new Phrase(10, IESTOTAL.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 1;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);
                c = new Cell(new Phrase(10, AINTOTAL.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 1;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);
                c = new Cell(new Phrase(10, AIESTOTAL.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 1;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);

                c = new Cell(new Phrase(10, "Sold final", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 1;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);
                // Colspan 2 places each closing balance under both the Intrari and Iesiri columns
                // of its group.
                c = new Cell(new Phrase(10, FINTOTAL.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 2;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);
                c = new Cell(new Phrase(10, FIAMBTOTAL.ToString(), FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 2;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                t.AddCell(c);

                // The footer text includes vfu.VersionNumber and the year at the moment the report
                // is built, and it spans all 8 columns with zero border width.
                string myfooter = "Generat cu ELNOTIX :: FACTURA " + vfu.VersionNumber + " ©" + System.DateTime.Now.Year + " S.C. Zalvaren WebSolutions S.R.L. http://www.elnotix.example \n";
                c = new Cell(new Phrase(7, myfooter, FontFactory.GetFont("Courier", 6)));
                c.Colspan = 8;
                c.HorizontalAlignment = Element.ALIGN_LEFT;
                c.BorderWidth = 0;
                t.AddCell(c);

                // Signature row: Gestionar across 4 columns, a blank spacer, then Verificat across
                // 3, giving 4+1+3 = 8.
                c = new Cell(new Phrase(20, "Gestionar", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 4;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.NO_BORDER;
                t.AddCell(c);

                c = new Cell(new Phrase(10, " ", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 1;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.NO_BORDER;
                t.AddCell(c);

                c = new Cell(new Phrase(20, "Verificat", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                c.Colspan = 3;
                c.HorizontalAlignment = Element.ALIGN_CENTER;
                c.Border = Rectangle.NO_BORDER;
                t.AddCell(c);

            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown, so a partial table is never written as a report.
                mylog.LogMessage("RegCasa::GenPdfForPeriod" + ex.ToString());
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
            return t;
        }
        /// <summary>
        /// Returns the path of the new PDF. The path is built before any file work and is returned
        /// whether or not a DocumentException or IOException was caught and logged. Other
        /// exceptions, such as database errors rethrown by GenPdfForPeriod, propagate to the
        /// caller.
        /// </summary>
        public string GenPdf(DateTime date_from,DateTime date_to, int gest)
        {
            this.gest = gest;
            // The name joins root_path, the RaportGestiuneZi folder, the current time in
            // vfu.filenameformat and a number from vfu.RandomNumber(100, 999), with no separator
            // before .pdf.
            string newfile = vfu.root_path + "\\RaportGestiuneZi\\" + System.DateTime.Now.ToString(vfu.filenameformat) + vfu.RandomNumber(100, 999) + ".pdf";
             // The bounds are widened to whole days: the start becomes 00:00:00 and the end
             // 23:59:59, so any time of day passed for the last day still covers that day up to
             // 23:59:59.
             this.date_from = new DateTime(date_from.Year, date_from.Month, date_from.Day, 0, 0, 0);
             this.date_to = new DateTime(date_to.Year, date_to.Month, date_to.Day, 23, 59, 59);


            // step 1: creation of a document-object
            Document document = new Document(PageSize.A4);

            // Author
            document.AddAuthor("ObneTra[www.elnotix.example]");
            document.AddSubject("Raport de gestiune");
            document.AddCreator("ObneTra");
            // step 2:
            // we create a writer that listens to the document
            try
            {
                // The output folder is created if it is missing before the FileStream is opened,
                // since FileMode.Create makes the file but not its directory.
                if (!Directory.Exists(vfu.root_path + "/RaportGestiuneZi"))
                {
                    Directory.CreateDirectory(vfu.root_path + "/RaportGestiuneZi");
                }

                // The writer is bound to the document and writes into this FileStream;
                // FileMode.Create replaces an existing file with the same name.
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(newfile, FileMode.Create));

                // step 3: we open the document
                document.Open();

                Table t;
                // Passes the widened fields, not the raw method arguments, so the queries and the
                // printed period both use whole-day bounds.
                t = GenPdfForPeriod(this.date_from, this.date_to);
                document.Add(t);
            }
            catch (DocumentException de)
            {
                mylog.LogMessage("GENPDF::" + de.ToString());
            }
            catch (IOException ioe)
            {
                mylog.LogMessage("GENPDF::" + ioe.ToString());
            }
           
            // Closing the document finishes the PDF; this also runs after a caught
            // DocumentException or IOException, but not when any other exception leaves the try
            // block.
            document.Close();
            return newfile;
        }
    }
}
