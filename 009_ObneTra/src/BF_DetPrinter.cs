/*
 * Builds an A4 PDF report of fiscal receipts (rows of BON_FISCAL and their lines in
 * BON_FISCAL_PROD) read from a Firebird database, for a date range and a set of payment, cashier,
 * POS, client and room filters. PrintBFList is the entry point: it copies its arguments into
 * instance fields, opens the PDF file and calls PrintLista, which reads only those fields.
 * PrintLista turns the filters into one SQL fragment and one readable summary, then reuses the
 * fragment in every receipt query: totals, POS list, CUI count, optional VAT breakdown and
 * per-receipt details with optional product lines. Each call to PrintBFList overwrites the filters
 * left by the previous call.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using FirebirdSql.Data.FirebirdClient;
using System.Data;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    /// <summary>
    /// Holds one database connection and one VFUtils helper for its whole life; all name lookups,
    /// date formats and paths used in the report come from that helper.
    /// </summary>
    public class BF_DetPrinter
    {
        /// <summary>
        /// Used for every query; PrintLista creates commands on it but never opens or closes it, so
        /// it must already be open.
        /// </summary>
        private FbConnection vfdbcon;

        private vflog mylog;
        private VFUtils vfu;

        /// <summary>
        /// Inclusive bounds of the report; PrintLista compares DATA_ADD against both with &gt;= and
        /// &lt;=.
        /// </summary>
        DateTime dt_from, dt_to, data_emiterii = DateTime.Now;
        /// <summary>
        /// Payment flags default to true, so a fresh instance means every payment type is selected;
        /// raport_defalcat adds product lines under each receipt and tva_info adds the VAT section.
        /// </summary>
        bool raport_defalcat, xcash = true, xcard = true, xcec = true, xtichet = true, xprotocol = true, xpuncte=true, xhotel, tva_info;
        /// <summary>
        /// A value of -1 means "no filter" for POS, cashier, client and card or cheque type;
        /// xclient_id 0 has its own meaning in PrintLista (any client).
        /// </summary>
        int xposnr = -1, xcasier =- 1, xclient_id=-1, tipcard_id = -1, tipcec_id = -1;

        /// <summary>
        /// Only used when xhotel is true and the value is non-empty; it then limits receipts to
        /// notes containing "Cam." followed by this text.
        /// </summary>
        string cameraNr = "";

        //Constructor
        public BF_DetPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            // Both references are kept as given; the caller owns the connection and its lifetime.
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;

            mylog = new vflog();
        }

        /// <summary>
        /// Turns punctuation and runs of spaces into underscores so the text can serve as a token.
        /// Worked example: "A (B)" becomes "A  B)" then "A  B ", then the two-space pass gives "A_B
        /// " and the single-space pass gives "A_B_".
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            // Order matters: brackets, slashes and similar become spaces before the space runs are
            // collapsed, so "a-b" and "a - b" end as "a_b" and "a___b"... more precisely, three
            // spaces are replaced first, then two, then one, each with a single underscore.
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
                .Trim(new Char[] { ' ' });


        }

        /// <summary>
        /// Cuts a string into pieces of strlength characters joined by "\n". Worked example:
        /// "abcdefg" with 3 gives "abc\ndef\ng"; "abcdef" with 3 gives "abc\ndef\n", because the
        /// empty remainder is still appended. It expects a positive strlength, since the remainder
        /// only shrinks when strlength is above zero.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string final = "";
            bool eof = false;

            // Each pass either appends the whole short remainder and stops, or appends one full
            // piece plus a newline and continues with the rest.
            while (!eof)
            {
                if (str2split.Length < strlength)
                {
                    final += str2split;
                    eof = true;
                }
                else
                {
                    final = final + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    eof = false;
                }
            }

            return final;
        }

        /// <summary>
        /// Builds the complete report table. It first derives sqladdon (an SQL fragment starting
        /// with " AND") and filtre (its readable form), then runs the totals, POS, CUI, optional
        /// VAT and detail queries, each with the same date range plus sqladdon, so every section
        /// describes exactly the same set of receipts.
        /// </summary>
        private iTextSharp.text.Table PrintLista()
        {
            // sqladdon is appended to WHERE clauses as is, so every piece added to it must start
            // with " AND".
            string sqladdon = "", filtre="";
            // Tracks whether a payment term is already in the OR group, so " OR" is placed before
            // every term except the first.
            bool xor = false;
            // When all seven payment flags are set no payment condition is added; when none is set
            // nothing is added either and filtre gets no "Plata" text, so both cases return
            // receipts of every payment type.
            if (xcash == true && xcard == true && xcec == true && xprotocol == true && xtichet == true && xpuncte == true
                && xhotel == true) 
            {
                filtre += "Plata: ORICARE";
            }
            else if (xcash == true || xcard == true || xcec == true || xprotocol == true || xtichet == true || xpuncte == true
                || xhotel == true)
            {
                //OR
                sqladdon += " AND (";
                // Worked example: xcash and xcard set with tipcard_id 3 produce " AND ( CASH > 0
                // OR (CARD > 0 AND TIPCARD=3) )" and "Plata: Numerar (name of type 3)".
                filtre += "Plata:";
                if (xcash == true)
                {
                    if (xor == true) sqladdon += " OR";
                    sqladdon += " CASH > 0";
                    xor = true;
                    filtre += " Numerar";
                }

                if (xcard == true)
                {
                    if (xor == true)
                        sqladdon += " OR";
                    xor = true;
                    // A positive tipcard_id narrows card receipts to that type through the TIPCARD
                    // column; otherwise any card amount above zero qualifies.
                    if (tipcard_id > 0)
                    {
                        sqladdon = sqladdon + " (CARD > 0 AND TIPCARD=" + tipcard_id + ")";
                        filtre = filtre + " (" + vfu.GetTipPlata(tipcard_id) + ")";
                    }

                    else
                    {
                        sqladdon += " CARD > 0";
                        filtre += " Card";
                    }
                }

                if (xcec == true)
                {
                    if (xor == true)
                        sqladdon += " OR";
                    xor = true;
                    // Cheque payments are narrowed through the same TIPCARD column as cards, using
                    // tipcec_id.
                    if (tipcec_id > 0)
                    {
                        sqladdon = sqladdon + " (CEC > 0 AND TIPCARD=" + tipcec_id + ")";
                        filtre = filtre + " (" + vfu.GetTipPlata(tipcec_id) + ")";
                    }
                    else 
                    { 
                        sqladdon += " CEC > 0";
                        filtre += " Cec";
                    }
                }

                if (xtichet == true)
                {
                    if (xor == true)  sqladdon += " OR";
                    sqladdon += " TICHET > 0";xor = true;
                    filtre += " Tichet";
                }

                if (xprotocol == true)
                {
                    if (xor == true) sqladdon += " OR";
                    sqladdon += " PROTOCOL > 0"; xor = true;
                    filtre += " Protocol";
                }

                if (xpuncte == true)
                {
                    if (xor == true) sqladdon += " OR";
                    sqladdon += " PUNCTE > 0"; xor = true;
                    filtre += " Puncte prepay";
                }

                if (xhotel == true)
                {
                    if (xor == true) sqladdon += " OR";
                    sqladdon += " HOTEL > 0"; xor = true;
                    filtre += " Transfer camera";
                }

                // Closes the bracket opened above, so the OR group is combined with the later AND
                // conditions as one unit.
                sqladdon += " )";
            }

            // Only -1 disables the cashier filter; any other value, including 0, filters on
            // ANGAJAT_ID.
            if (xcasier != -1)
            {
                sqladdon += " AND ANGAJAT_ID="+xcasier;
                filtre += " ANGAJAT:" + vfu.GetNumeAngajat(xcasier);
            }

            if (xposnr != -1)
            {
                sqladdon += " AND POSNR=" + xposnr;
                filtre += " POS:" + xposnr;
            }

            // Client id 0 selects receipts with any client: a linked CLIENT_ID or a note starting
            // with "Client:" or "CUI". It also makes the detail list sort by CLIENT_ID first.
            if (xclient_id == 0)
            {
                sqladdon += " AND (CLIENT_ID>0 OR NOTASUBS LIKE('Client:%') OR NOTASUBS LIKE('CUI%'))";
                filtre += " CLIENT: ORICARE CU CARD";
            }

            // A positive client id filters on that exact client; negative values add no client
            // condition.
            if (xclient_id > 0)
            {
                sqladdon += " AND CLIENT_ID=" + xclient_id;
                filtre += " CLIENT:" + vfu.GetNumeDistribuitor(xclient_id);
            }

            if (xhotel==true && cameraNr.Length>0)
            {
                // Single quotes in the room text are doubled so the value stays inside the SQL
                // string literal; a null cameraNr would throw on .Length here when xhotel is true.
                sqladdon += " AND NOTASUBS LIKE('%Cam.%"+cameraNr.Replace("'", "''")+"%')";
            }

            // Five columns with relative widths 30:50:30:30:20; every row below fills all five
            // through colspans (2+3, 2+2+1, 3+1+1 or 4+1), which keeps the columns aligned.
            iTextSharp.text.Table table = new iTextSharp.text.Table(5);

            float[] widths = new float[] { 30f, 50f, 30f, 30f, 20f };
            table.Widths = widths;
            table.WidthPercentage = 100;
            table.BorderWidth = 0;
            table.Cellspacing = 2;
            table.CellsFitPage = true;
            table.AutoFillEmptyCells = true;


            // Header spans all five columns inside a full box border; leading 7 and Courier 8 are
            // used for every cell of the report.
            iTextSharp.text.Cell cell = new iTextSharp.text.Cell(new Phrase(7, vfu.GetHeadText(), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 5;
            cell.Border = Rectangle.BOX;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            string filter_txt = "Raport Bonuri fiscale pe perioada " + dt_from.ToString(vfu.fullclientdateformat) + " - " + dt_to.ToString(vfu.fullclientdateformat);

            cell = new iTextSharp.text.Cell(new Phrase(7, filter_txt, FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 5;
            // Border values are iTextSharp side flags (top 1, bottom 2, left 4, right 8), so 14
            // draws bottom, left and right but no top, letting stacked cells look like one framed
            // block.
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);


            IDbCommand dbcmd;
            IDataReader reader;
            string sqlquery;

            dbcmd = vfdbcon.CreateCommand();
            // One aggregate row: receipt count, total value and the sum per payment type for the
            // filtered receipts. SUM returns NULL when no receipt matches, which is why each
            // column is checked and left at zero.
            sqlquery = "SELECT COUNT(ID),SUM(VALOARE_CU_TVA),SUM(CASH),SUM(CARD),SUM(CEC),SUM(TICHET),SUM(PROTOCOL),SUM(PUNCTE),SUM(HOTEL) FROM BON_FISCAL WHERE DATA_ADD>='" + dt_from.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<='" + dt_to.ToString(vfu.dblongdateformat) + "' ";
            sqlquery += sqladdon;
            dbcmd.CommandText = sqlquery;

            reader = dbcmd.ExecuteReader();
            int tot_bonuri = 0;
            decimal tot_val = 0, tot_cash = 0, tot_card=0, tot_cec=0, tot_tichet=0, tot_protocol=0, tot_puncte=0, tot_hotel=0;
            if (reader.Read())
            {
                if (!reader.IsDBNull(0))
                    tot_bonuri = reader.GetInt32(0);
                if (!reader.IsDBNull(1))
                    tot_val = reader.GetDecimal(1);
                if (!reader.IsDBNull(2))
                    tot_cash = reader.GetDecimal(2);
                if (!reader.IsDBNull(3))
                    tot_card = reader.GetDecimal(3);
                if (!reader.IsDBNull(4))
                    tot_cec = reader.GetDecimal(4);
                if (!reader.IsDBNull(5))
                    tot_tichet = reader.GetDecimal(5);
                if (!reader.IsDBNull(6))
                    tot_protocol = reader.GetDecimal(6);
                if (!reader.IsDBNull(7))
                    tot_puncte = reader.GetDecimal(7);
                if (!reader.IsDBNull(8))
                    tot_hotel = reader.GetDecimal(8);
            }
            // The reader is closed before the command that produced it, and each query uses a
            // fresh command, so only one reader is open at a time here.
            reader.Close();
            reader.Dispose();
            dbcmd.Dispose();

            //TOTAL
            cell = new iTextSharp.text.Cell(new Phrase(7, "Total bonuri", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            // Each total is a label spanning two columns followed by a value spanning three.
            cell.Colspan = 2;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7,  tot_bonuri.ToString(), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 3;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, "Total valoare", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 2;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, vfu.DoubleToString(tot_val,false), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 3;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, "Numerar", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 2;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7,vfu.DoubleToString(tot_cash,false), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 3;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, "Card", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 2;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, vfu.DoubleToString(tot_card,false), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 3;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, "Cec", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 2;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, vfu.DoubleToString(tot_cec, false), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 3;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, "Tichet", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 2;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, vfu.DoubleToString(tot_tichet, false), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 3;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, "Protocol", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 2;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, vfu.DoubleToString(tot_protocol, false), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 3;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, "Puncte prepay", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 2;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, vfu.DoubleToString(tot_puncte, false), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 3;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, "Traasfer pe camera", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 2;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, vfu.DoubleToString(tot_hotel, false), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 3;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, "\nAlte informatii:", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 5;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            dbcmd = vfdbcon.CreateCommand();
            // Lists the distinct POS numbers present in the filtered receipts as "CASA n" joined
            // by ", "; the cell is empty when no receipt matches.
            sqlquery = "SELECT DISTINCT POSNR FROM BON_FISCAL WHERE DATA_ADD>='" + dt_from.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<='" + dt_to.ToString(vfu.dblongdateformat) + "' ";
            sqlquery += sqladdon;
            dbcmd.CommandText = sqlquery;
            reader = dbcmd.ExecuteReader();
            string buff2 = "";
            int ban_caso = 0;
            while (reader.Read())
            {
                if (!reader.IsDBNull(0))
                    ban_caso = reader.GetInt32(0);

                if (buff2.Length > 0) buff2 += ", ";
                buff2 += "CASA " + ban_caso;
            }
            reader.Close();
            reader.Dispose();
            dbcmd.Dispose();

            cell = new iTextSharp.text.Cell(new Phrase(7, "Case folosite", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 2;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, buff2, FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 3;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            dbcmd = vfdbcon.CreateCommand();
            // Counts filtered receipts whose note starts with "Client:" or "CUI"; the two
            // conditions are ANDed with sqladdon, so with client id 0 they repeat that filter.
            sqlquery = "SELECT COUNT(ID) FROM BON_FISCAL WHERE (NOTASUBS LIKE('Client:%') OR NOTASUBS LIKE('CUI%')) AND DATA_ADD>='" + dt_from.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<='" + dt_to.ToString(vfu.dblongdateformat) + "' ";
            sqlquery += sqladdon;
            dbcmd.CommandText = sqlquery;
            reader = dbcmd.ExecuteReader();
            int tot_bonuri_cui = 0;
            if (reader.Read())
            {
                if (!reader.IsDBNull(0))
                    tot_bonuri_cui = reader.GetInt32(0);
            }
            reader.Close();
            reader.Dispose();
            dbcmd.Dispose();

            cell = new iTextSharp.text.Cell(new Phrase(7, "Nr.BF cu CUI pe bon", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 2;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            cell = new iTextSharp.text.Cell(new Phrase(7, tot_bonuri_cui.ToString(), FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 3;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // Optional VAT section: one row per VAT rate, ordered from the highest rate down.
            if (tva_info==true)
            {
                IDbCommand dbtvacmd = vfdbcon.CreateCommand();
                dbtvacmd.CommandText = "SELECT ID,TVA_NAME,TVA_VAL FROM TVA ORDER BY TVA_VAL DESC";
                IDataReader dr2_tva = dbtvacmd.ExecuteReader();
                bool banme = true;
                // The receipt ID query below is rerun for every rate and returns the same IDs each
                // time, so tot_bontva is the number of filtered receipts, not the number of
                // receipts holding this rate.
                while (dr2_tva.Read())
                {
                    int crttvaid = -1; string crttvaname = ""; decimal crttvaval = 0;
                    if (!dr2_tva.IsDBNull(0))
                        crttvaid = dr2_tva.GetInt32(0);
                    if (!dr2_tva.IsDBNull(1))
                        crttvaname = dr2_tva.GetString(1);
                    if (!dr2_tva.IsDBNull(2))
                        crttvaval= dr2_tva.GetDecimal(2);

                    int tot_bontva = 0, tot_bontvafiscal=0;
                    decimal tot_valtva = 0;


                    IDbCommand dbcmd3 = vfdbcon.CreateCommand();
                    sqlquery = "SELECT ID FROM BON_FISCAL WHERE DATA_ADD>='" + dt_from.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<='" + dt_to.ToString(vfu.dblongdateformat) + "' ";
                    sqlquery += sqladdon;
                    dbcmd3.CommandText = sqlquery;
                    string buff_bonid = "";
                    IDataReader reader3 = dbcmd3.ExecuteReader();
                    while (reader3.Read())
                    {
                        int ban_bonid = -1;
                        if (!reader3.IsDBNull(0))
                            ban_bonid = reader3.GetInt32(0);

                        if (buff_bonid.Length > 0) buff_bonid += ",";
                        buff_bonid += ban_bonid;
                        tot_bontva++;
                    }
                    reader3.Close();
                    reader3.Dispose();
                    dbcmd3.Dispose();

                    // Keeps the IN list non-empty so the next query is valid SQL when no receipt
                    // matches the filters.
                    if (buff_bonid.Length == 0) buff_bonid = "-1";

                    dbcmd = vfdbcon.CreateCommand();
                    // Counts the product lines of the chosen receipts with this VAT rate and sums
                    // price times quantity; a NULL sum with zero lines leaves both totals at zero.
                    dbcmd.CommandText = "SELECT COUNT(ID),SUM(VALOARE_CU_TVA * CANT) FROM BON_FISCAL_PROD WHERE BON_ID IN (" + buff_bonid + ") AND TVA_ID=" + crttvaid;

                    reader = dbcmd.ExecuteReader();
                    int tot_i = 0; decimal tot_sum = 0;
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                            tot_i = reader.GetInt32(0);
                        if (!reader.IsDBNull(1))
                            tot_sum = reader.GetDecimal(1);
                    }
                    reader.Close();
                    reader.Dispose();
                    dbcmd.Dispose();

                    if (tot_i > 0)
                    {
                        tot_bontvafiscal += tot_i;
                        tot_valtva += tot_sum;
                    }

                    string buffprint = "";
                    // Only the first VAT row carries the label; later rows get an empty label cell
                    // so the value column stays aligned.
                    if (banme == true)
                    {
                        buffprint = "Nr.BF care contin produse cu tva ";
                        banme = false;
                    }

                    cell = new iTextSharp.text.Cell(new Phrase(7, buffprint, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                    cell.Colspan = 2;
                    cell.Border = 14;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    string buffpoz = "pozitii";
                    // Singular wording is used only for exactly one line. Worked example: 10
                    // receipts and 3 lines worth 12.504 print as "name(rate%): 10 in 3 pozitii in
                    // valoare de: 12.50 lei".
                    if (tot_bontvafiscal == 1)
                        buffpoz = "pozitie";

                    cell = new iTextSharp.text.Cell(new Phrase(7, crttvaname + "(" + crttvaval + "%): " + tot_bontva + " in " + tot_bontvafiscal + " " + buffpoz + " in valoare de: " + Math.Round(tot_valtva,2)+" lei", FontFactory.GetFont("Courier", 8, Font.NORMAL)));
                    cell.Colspan = 3;
                    cell.Border = 14;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);


                } //while (dr2_tva.Read())
                dr2_tva.Close();
                dr2_tva.Dispose();
                dbtvacmd.Dispose();
            } //if (tva_info==true)

            // From here on the report lists each filtered receipt, preceded by a row showing the
            // readable filter summary.
            cell = new iTextSharp.text.Cell(new Phrase(7, "\nDetalii bf", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 5;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            dbcmd = vfdbcon.CreateCommand();
                // Same date range and sqladdon as the totals query, so the receipts listed here
                // are the ones counted above.
                sqlquery = "SELECT ID, DATA_ADD,ANGAJAT_ID,VALOARE_CU_TVA,NR,CASH,CARD,CEC,TICHET,PROTOCOL,POSNR,NOTASUBS,CLIENT_ID,PUNCTE,VERIFICAT,REST,HOTEL,TIPCARD,PAYINFO,MASA FROM BON_FISCAL WHERE DATA_ADD>='" + dt_from.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<='" + dt_to.ToString(vfu.dblongdateformat) + "'";
            sqlquery += sqladdon;
            if (xclient_id == 0) 
                sqlquery += " ORDER BY CLIENT_ID,ID";
            else 
                sqlquery += " ORDER BY ID";


            dbcmd.CommandText = sqlquery;

            reader = dbcmd.ExecuteReader();
            // Running sum of the unrounded receipt values, printed in the last row of the report.
            decimal buffval_out = 0;


            cell = new iTextSharp.text.Cell(new Phrase(7, "//// Filtre: "+filtre, FontFactory.GetFont("Courier", 8, Font.BOLD)));
            cell.Colspan = 5;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);


            while (reader.Read())
            {
                // Each receipt starts from fresh defaults, so a NULL column shows as empty text,
                // zero or -1 instead of a value from the previous receipt.
                int buffid = -1, buff_posnr=0; DateTime buffdata = DateTime.Now; int buffangajat_id = -1;
                int buffclient_id = 0, buffpayinfo = -1, buffmasa_id = -1;
                decimal buffval = 0, buffcash = 0, buffcard = 0, buffcec = 0, buffrest = 0, buffhotel=0;
                decimal bufftichet = 0, buffprotocol = 0, buffpunctet = 0;

                string buffbon = "", buffbon_origin = "", buffnotasubs = "", buffcontrol = "", buffpayinfotxt="";

                if (!reader.IsDBNull(0))
                    buffid = reader.GetInt32(0);

                if (!reader.IsDBNull(1))
                    buffdata = reader.GetDateTime(1);

                if (!reader.IsDBNull(2))
                    buffangajat_id = reader.GetInt32(2);

                if (!reader.IsDBNull(3))
                    buffval = reader.GetDecimal(3);

                if (!reader.IsDBNull(4))
                    buffbon_origin = reader.GetString(4);

                if (!reader.IsDBNull(5))
                    buffcash = reader.GetDecimal(5);

                if (!reader.IsDBNull(6))
                    buffcard = reader.GetDecimal(6);

                if (!reader.IsDBNull(7))
                    buffcec = reader.GetDecimal(7);

                if (!reader.IsDBNull(8))
                    bufftichet = reader.GetDecimal(8);

                if (!reader.IsDBNull(9))
                    buffprotocol = reader.GetDecimal(9);

                if (!reader.IsDBNull(10))
                    buff_posnr = reader.GetInt32(10);

                if (!reader.IsDBNull(11))
                    buffnotasubs = reader.GetString(11);

                if (!reader.IsDBNull(12))
                    buffclient_id = reader.GetInt32(12);

                if (!reader.IsDBNull(13))
                    buffpunctet = reader.GetDecimal(13);

                // A NULL VERIFICAT becomes "", which the colouring below treats like "NO ANSWER".
                if (!reader.IsDBNull(14))
                    buffcontrol = reader.GetString(14);

                if (!reader.IsDBNull(15))
                    buffrest = reader.GetDecimal(15);
                
                if (!reader.IsDBNull(16))
                    buffhotel = reader.GetDecimal(16);
                
                if (!reader.IsDBNull(17))
                    buffpayinfo = reader.GetInt32(17);
                
                if (!reader.IsDBNull(18))
                    buffpayinfotxt = reader.GetString(18);

                if (!reader.IsDBNull(19))
                    buffmasa_id = reader.GetInt32(19);

                // Notes longer than 8 characters that start with "Client" lose their first 8
                // characters and those starting with "CUI" their first 4; the rest becomes the CUI
                // shown for the receipt and the note is cleared. Worked example: "CUI 12345678"
                // gives "12345678"; "CUI 1234" is only 8 characters long and stays a plain note.
                string buffcuicrt = "";
                if (buffnotasubs.Length>8)
                {
                    if (buffnotasubs.Substring(0, 6) == "Client")
                    { buffcuicrt = buffnotasubs.Substring(8); buffnotasubs = ""; }
                    else if (buffnotasubs.Substring(0, 3) == "CUI")
                    { buffcuicrt = buffnotasubs.Substring(4); buffnotasubs = ""; }
                }

                buffval_out += buffval;

                // First cell: receipt ID, date, POS number and, when present, the NR column in
                // brackets, then the non-zero payment parts and the verification text.
                buffbon = "BF: " + buffid + "/" + buffdata.ToString(vfu.extraclientdateformat) +"   *POS."+buff_posnr+"*";
                if (buffbon_origin!="")
                    buffbon += " ["+buffbon_origin + "]";


                buffbon = buffbon + "\nPlata:";
                if ( buffcash > 0)
                    buffbon = buffbon + " CASH:" + buffcash;
                if (buffcard > 0)
                {
                    buffbon = buffbon + " CARD:" + buffcard;
                    // The same TIPCARD value names the type for both card and cheque parts, so a
                    // receipt with both shows the same type twice.
                    if (buffpayinfo > 0)
                        buffbon = buffbon + " (" + vfu.GetTipPlata(buffpayinfo)+")";
                }
                if (buffcec > 0)
                {
                    buffbon = buffbon + " CEC:" + buffcec;
                    if (buffpayinfo>0)
                        buffbon = buffbon + " ("+vfu.GetTipPlata(buffpayinfo)+")";
                }
                if (bufftichet > 0)
                    buffbon = buffbon + " TICH:" + bufftichet;
                if (buffprotocol > 0) 
                    buffbon = buffbon + " PROT:" + buffprotocol;
                if (buffpunctet>0)
                    buffbon = buffbon + " PUNCTE:" + buffpunctet;

                if (buffhotel > 0)
                    buffbon = buffbon + " Transf.HOTEL:" + buffhotel;

                if (buffrest > 0)
                    buffbon = buffbon + " (Rest:" + buffrest+ ")";

                buffbon += "\nVerificat:" + buffcontrol;

                cell = new iTextSharp.text.Cell(new Phrase(7, buffbon, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                // Background marks the verification state: "ERROR" is red, "NO ANSWER" or empty is
                // yellow, any other text is green.
                if (buffcontrol == "ERROR")
                    cell.BackgroundColor = iTextSharp.text.Color.RED;
                else if (buffcontrol == "NO ANSWER" || buffcontrol == "")
                    cell.BackgroundColor = iTextSharp.text.Color.YELLOW;
                else
                    cell.BackgroundColor = iTextSharp.text.Color.GREEN;

                table.AddCell(cell);

                // Second cell: cashier name and, for a linked client, name and address; the phone
                // is shown only when longer than 9 characters.
                buffbon = "Casier: " + vfu.GetNumeAngajat(buffangajat_id);
                if (buffclient_id>0)
                {
                    buffbon += "\nClient: " + vfu.GetNumeDistribuitor(buffclient_id) +"\n"+vfu.GetAdresaFurnizor(buffclient_id);
                    string crttel = vfu.GetDistribuitorTel(buffclient_id);
                    if (crttel.Length > 9)
                        buffbon = buffbon + " Tel: " + crttel;
                }

                // Payment info text is shown with every "=" removed.
                if (buffpayinfotxt.Length > 0)
                    buffbon = buffbon + "\n" + buffpayinfotxt.Replace("=","");

                if (buffmasa_id > 0)
                    buffbon += "\nMasa: " + vfu.GetNumeMasa(buffmasa_id);

                // The remaining note is shown only for room-transfer receipts; a Client or CUI
                // note was already cleared above.
                if (buffhotel > 0)
                    buffbon = buffbon + " " + buffnotasubs;

                cell = new iTextSharp.text.Cell(new Phrase(7, buffbon, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);


                // Third cell: receipt value rounded to 2 decimals with midpoints away from zero,
                // e.g. 10.005 shows as 10.01.
                buffbon = "Tot: " + Math.Round(buffval,2,MidpointRounding.AwayFromZero);

                cell = new iTextSharp.text.Cell(new Phrase(7, buffbon, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                table.AddCell(cell);

                // An extra row appears when the receipt has a linked client or a parsed CUI, again
                // filling 2+2+1 columns.
                if (buffclient_id > 0 || buffcuicrt!="")
                {
                    buffbon = "";
                    if (buffnotasubs != "")
                        buffbon = buffbon + "* "+buffnotasubs;

                    if (buffclient_id > 0)
                        buffbon = buffbon + vfu.GetNumeDistribuitor(buffclient_id);

                    cell = new iTextSharp.text.Cell(new Phrase(7, buffbon, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                    cell.Colspan = 2;
                    cell.Border = 14;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    buffbon = "";
                    if (buffcuicrt!="")
                        buffbon = "CUI BF: " +buffcuicrt;

                    cell = new iTextSharp.text.Cell(new Phrase(7, buffbon, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                    cell.Colspan = 2;
                    cell.BackgroundColor = iTextSharp.text.Color.GREEN;
                    cell.Border = 10;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    buffbon = " ";

                    cell = new iTextSharp.text.Cell(new Phrase(7, buffbon, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                    cell.Colspan = 1;
                    cell.Border = 10;
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    table.AddCell(cell);
                }

                // With raport_defalcat set, one more query per receipt lists its product lines
                // under it.
                if (raport_defalcat == true)
                {
                    IDbCommand dbprodcmd = vfdbcon.CreateCommand();

                    sqlquery = "SELECT PRODID, CANT,PRODUS,VALOARE_CU_TVA,VALOARE_DISCOUNT,DISCOUNT FROM BON_FISCAL_PROD WHERE BON_ID='" + buffid + "'";
                    dbprodcmd.CommandText = sqlquery;
                    IDataReader madad = dbprodcmd.ExecuteReader();
                    while (madad.Read())
                    {
                        string constatarea = "";
                        decimal total = 0;
                        string denumire = "";
                        decimal pretcutva = 0;
                        decimal val_discount = 0;
                        decimal discount = 0;
                        if (!madad.IsDBNull(0))
                        {
                            constatarea = madad.GetString(0);
                        }
                        if (!madad.IsDBNull(1))
                        {
                            total = madad.GetDecimal(1);
                        }
                        if (!madad.IsDBNull(2))
                        {
                            denumire = madad.GetString(2);
                        }
                        if (!madad.IsDBNull(3))
                        {
                            pretcutva = madad.GetDecimal(3);
                        }
                        if (!madad.IsDBNull(4))
                        {
                            val_discount = madad.GetDecimal(4);
                        }
                        if (!madad.IsDBNull(5))
                        {
                            discount = madad.GetDecimal(5);
                        }

                        // Adds the discount value back to the price before rounding; positive and
                        // negative discount values are both shown below.
                        decimal pretcutvadisc = pretcutva + val_discount;

                        //round
                        total = Math.Round(total, 3, MidpointRounding.AwayFromZero);
                        pretcutva = Math.Round(pretcutva, 2, MidpointRounding.AwayFromZero);
                        pretcutvadisc = Math.Round(pretcutvadisc, 2, MidpointRounding.AwayFromZero);

                        // Quantity is rounded to 3 decimals and price to 2 before multiplying.
                        // Worked example: quantity 1.5 and price 3.333 give 1.5 × 3.33 = 4.995,
                        // which rounds away from zero to 5.00.
                        decimal tot_pozitie = Math.Round(pretcutva * total, 2, MidpointRounding.AwayFromZero);

                        cell = new iTextSharp.text.Cell(new Phrase(7, "     [" + constatarea + "] " + denumire, FontFactory.GetFont("Courier", 8, Font.NORMAL)));
                        cell.Colspan = 3;
                        cell.Border = 14;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);

                        buffbon = total + " x " + pretcutva;
                        // A positive discount value shows the DISCOUNT column with " - "; a
                        // negative one shows the discount value itself, made positive, with " + ".
                        if (val_discount > 0)
                        {
                            buffbon = buffbon + "\n * " + pretcutvadisc + " - " + discount + " %";
                        }
                        if (val_discount < 0)
                        {
                            decimal buffpositive = (-1) * val_discount;
                            buffbon = buffbon + "\n * " + pretcutvadisc + " + " + buffpositive + " %";
                        }

                        cell = new iTextSharp.text.Cell(new Phrase(7, buffbon, FontFactory.GetFont("Courier", 8, Font.NORMAL)));
                        cell.Colspan = 1;
                        cell.Border = 10;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);

                        buffbon = tot_pozitie.ToString();

                        cell = new iTextSharp.text.Cell(new Phrase(7, buffbon, FontFactory.GetFont("Courier", 8, Font.NORMAL)));
                        cell.Colspan = 1;
                        cell.Border = 10;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                    }
                    madad.Close();
                    madad.Dispose();
                    dbprodcmd.Dispose();
                }

            }
            // The detail reader stays open across the per-receipt product queries, so the
            // connection serves two readers at once while raport_defalcat is set.
            reader.Close();
            reader.Dispose();
            dbcmd.Dispose();

            cell = new iTextSharp.text.Cell(new Phrase(7, "Total incasari(TVA inclus):", FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 4;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // Adding a string to a decimal concatenates, so the total is printed unrounded,
            // directly followed by vfu.ExchangeId.
            cell = new iTextSharp.text.Cell(new Phrase(7, buffval_out + vfu.ExchangeId, FontFactory.GetFont("Courier", 8, Font.NORMAL)));
            cell.Colspan = 1;
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// Generates one report file and returns its path. Every argument is stored in a field
        /// before PrintLista runs, because PrintLista reads the fields and not these parameters.
        /// </summary>
        public string PrintBFList(DateTime dt_from, DateTime dt_to, bool raport_defalcat, bool xcash, bool xcard, int tipcard_id, bool xcec, int tipcec_id, bool xtichet,
            bool xprotocol, int xposnr, int xcasier, int xclient_id, bool xpuncte, bool tva_info, bool xhotel, string cameraNr)
        {

            this.dt_from = dt_from;
            this.dt_to = dt_to;
            this.raport_defalcat = raport_defalcat;
            this.xcash = xcash;
            this.xcard = xcard;
            this.tipcard_id = tipcard_id;
            this.xcec = xcec;
            this.tipcec_id = tipcec_id;
            this.xtichet = xtichet;
            this.xprotocol = xprotocol;
            this.xposnr = xposnr;
            this.xcasier = xcasier;
            this.xclient_id = xclient_id;
            this.xpuncte = xpuncte;
            this.xhotel = xhotel;
            this.tva_info = tva_info;
            this.cameraNr = cameraNr;

            // Creates the BFRap folder under root_path on first use; CreateDirectory has no effect
            // when the folder already exists.
            if (!Directory.Exists(vfu.root_path + "/BFRap"))
                Directory.CreateDirectory(vfu.root_path + "/BFRap");

            // The name comes from the current time in filenameformat; FileMode.Create below
            // overwrites a file of the same name, so two reports in the same formatted instant
            // share one file.
            string buffpath = vfu.root_path + "/BFRap/rap_" + DateTime.Now.ToString(vfu.filenameformat) + ".pdf";

            Document document = new Document(PageSize.A4);
            document.AddAuthor("Example Software [http://www.vendor.example]");
            document.AddSubject("ObneTra BF RAPORT Printer");
            document.AddCreator("VFPrinter 1.0");



            try
            {
                // The writer must be attached before Open, so the table added afterwards is
                // written into this file.
                PdfWriter.GetInstance(document, new FileStream(buffpath, FileMode.Create));
                document.Open();

                // Database errors raised while building the table are not among the caught types
                // and leave this method.
                iTextSharp.text.Table table_crt = PrintLista();
                document.Add(table_crt);

            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Closing the document finishes the PDF and, through the writer, closes its file
            // stream.
            document.Close();

            // The path is returned even after a caught DocumentException or IOException, so the
            // file may be missing or incomplete.
            return buffpath;
        }
    }


}
