/*
 * Builds a cash-register PDF. For each day in a range it reads cash receipts and payments from
 * Firebird and lays them out in a six-column iTextSharp table with the opening balance, the day's
 * turnover and the closing balance. It then writes that closing balance back to CASA_ZI. GenPdf
 * walks the days in ascending order and calls GenPdfForDay once per day, so each day's opening
 * balance comes from a CASA_ZI row stored for an earlier day, usually by the previous iteration.
 * Foreign-currency entries are converted with the day's rate, and every amount is labelled with
 * the local currency text set on the shared VFUtils. Days with no cash movement are left out of
 * the document but still get their balance row stored.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.IO;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    /// <summary>
    /// One instance holds the open connection and the shared VFUtils. GenPdf may be called
    /// repeatedly, and each call overwrites the range and page fields.
    /// </summary>
    class RegCasaPdf
    {
        /// <summary>
        /// Range last requested by GenPdf, normalized there to 00:00:00 of the first day and
        /// 23:59:59 of the last day.
        /// </summary>
        private DateTime date_from, date_to;
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// Number of day tables placed on one page before a page break. The 9999 default is always
        /// replaced by the argument GenPdf receives.
        /// </summary>
        private int zilepepag = 9999;

        /// <summary>
        /// The connection must already be open, since queries run on it without opening it.
        /// </summary>
        public RegCasaPdf(FbConnection vfdbcon,VFUtils vfu)
        {
          
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            // Sets the local currency text on the shared VFUtils object, not on a copy held here.
            // Every amount printed by this class is suffixed with it, so other users of the same
            // VFUtils see the change too.
            vfu.ExchangeId = vfu.GetExchangeText(vfu.exchange_local_id);
        }

        /// <summary>
        /// Builds the register table for one calendar day and persists that day's closing balance.
        /// It returns null when the day has no cash receipts and no cash payments, although the
        /// balance row is still written in that case. Any exception is logged with the day and
        /// rethrown to GenPdf.
        /// </summary>
        private Table GenPdfForDay(DateTime today)
        {
            // table with 6 columns
            Table drcnttbl = new Table(6);
            // Relative widths for the six columns: row number, receipt number, original foreign
            // amount, explanation, receipts and payments. Every row below must span exactly these
            // six columns.
            float[] summaryTbWidths = { 30f, 35f, 30f, 125f, 35f, 35f };
            drcnttbl.Widths = summaryTbWidths;
            drcnttbl.WidthPercentage = 100f;
            drcnttbl.BorderWidth = 0f;
            drcnttbl.BorderColor = Color.GRAY;
            drcnttbl.Cellspacing = 1;
            drcnttbl.CellsFitPage = true;
            // Lets a short row be padded with blank cells instead of shifting later cells into the
            // wrong columns.
            drcnttbl.AutoFillEmptyCells = true;
            Cell drcell;
            // castot_in and resttot_out are the day's cash receipts and payments. castot_zi is the
            // opening balance plus receipts, castot_ztm1 is payments, and castot_shouldbe_zi is
            // the closing balance.
            decimal castot_in = 0, resttot_out = 0, castot_zi = 0, castot_ztm1 = 0, castot_shouldbe_zi = 0;
            // Declared outside the try so the catch block can dispose a transaction that was
            // started but never committed.
            FbTransaction soldTx = null;
            try
            {
                drcell = new Cell(new Phrase(10, "REGISTRU DE CASA", FontFactory.GetFont("Courier", 12)));
                drcell.Colspan = 6;
                drcell.Border = Rectangle.NO_BORDER;
                drcell.HorizontalAlignment = Element.ALIGN_CENTER;
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, vfu.GetHeadText(), FontFactory.GetFont("Courier", 10)));
                drcell.Colspan = 4;
                drcell.Border = Rectangle.NO_BORDER;
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, today.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 10)));
                drcell.Border = Rectangle.NO_BORDER;
                drcell.HorizontalAlignment = Element.ALIGN_RIGHT;
                drcell.Colspan = 2;
                drcnttbl.AddCell(drcell);

                // Header row of six bordered cells, matching the six column widths.
                drcell = new Cell(new Phrase(10, "Nr.Crt.", FontFactory.GetFont("Courier", 8)));
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcell.BorderWidth = 1;
                drcell.SetWidth("10");
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, "Nr.Crt.Casa", FontFactory.GetFont("Courier", 8)));
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcell.BorderWidth = 1;
                drcell.SetWidth("50");
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, "Nr.Anexa", FontFactory.GetFont("Courier", 8)));
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, "EXPLICATIA", FontFactory.GetFont("Courier", 8)));
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, "Incasari", FontFactory.GetFont("Courier", 8)));
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, "Plati", FontFactory.GetFont("Courier", 8)));
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                decimal last_achita_in_val = 0;
                // Opening balance is the SOLD_ZI of the most recent CASA_ZI row dated strictly
                // before this day. That is not necessarily yesterday. If no such row exists or its
                // value is null, the balance stays 0.
                string subqlast = "SELECT FIRST 1 SOLD_ZI FROM CASA_ZI WHERE INS_DATE < @ins_date ORDER BY INS_DATE DESC ";
                FbCommand cqlast = vfdbcon.CreateCommand();
                cqlast.CommandText = subqlast;
                cqlast.Parameters.AddWithValue("@ins_date", today.Date);
                FbDataReader dr_last = cqlast.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                if (dr_last.Read())
                {
                    if (!dr_last.IsDBNull(0))
                    {
                        last_achita_in_val = dr_last.GetDecimal(0);
                    }
                    
                }
                dr_last.Close();
                dr_last.Dispose();
                cqlast.Dispose();

                // Opening-balance row: the label spans four columns, the amount goes under
                // receipts, and the payments column is left blank so the row totals six.
                drcell = new Cell(new Phrase(10, "SOLD ZIUA PRECEDENTA:", FontFactory.GetFont("Courier", 8)));
                drcell.Colspan = 4;
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, last_achita_in_val.ToString() +" "+ vfu.ExchangeId, FontFactory.GetFont("Courier", 8)));
                drcell.HorizontalAlignment = Element.ALIGN_RIGHT;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, "", FontFactory.GetFont("Courier", 8)));
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                // date2 is the start of the day's window and date1 its end; both bounds are
                // inclusive in the queries below.
                DateTime date2 = new DateTime(today.Year, today.Month, today.Day, 0, 0, 1);
                DateTime date1 = new DateTime(today.Year, today.Month, today.Day, 23, 59, 59);

                // Row counter shared by the receipts loop and the payments loop. With 3 cash
                // receipts, the first payment is numbered 4.
                int current_zila_gnr = 0;
                // Reads the day's receipts in time order. SUMA_REP is read into client_name and
                // CLIENT_ID into tipserv, and each is used under that name below.
                string su = "SELECT SUMA,SUMA_REP,EXT_MODE,SERIA,CHITANTA,CLIENT_ID,EXCHANGE_ID FROM INCASARI WHERE DATA_INC >= @date_from AND DATA_INC <= @date_to ORDER BY DATA_INC ";
                FbCommand cq = vfdbcon.CreateCommand();
                cq.CommandText = su;
                cq.Parameters.AddWithValue("@date_from", date2);
                cq.Parameters.AddWithValue("@date_to", date1);
                FbDataReader dr_prod_in = cq.ExecuteReader();
                while (dr_prod_in.Read())
                {
                    decimal suma = 0;
                    string client_name = "";
                    string seria = "";
                    string chitanta = "";
                    int ext_mode = -1;
                    string suma_sv_only = "";
                    int tipserv = 0;
                    // A null EXCHANGE_ID counts as local currency, so the amount is used
                    // unconverted.
                    int exchange_id_rec = vfu.exchange_local_id;
                    if (!dr_prod_in.IsDBNull(0))
                    {
                        suma = dr_prod_in.GetDecimal(0);
                    }
                    if (!dr_prod_in.IsDBNull(1))
                    {
                        client_name = dr_prod_in.GetString(1);
                    }
                    if (!dr_prod_in.IsDBNull(2))
                    {
                        ext_mode = dr_prod_in.GetInt32(2);
                    }
                    if (!dr_prod_in.IsDBNull(3))
                    {
                        seria = dr_prod_in.GetString(3);
                    }
                    if (!dr_prod_in.IsDBNull(4))
                    {
                        chitanta = dr_prod_in.GetString(4);
                    }
                    if (!dr_prod_in.IsDBNull(5))
                    {
                        tipserv = dr_prod_in.GetInt32(5);
                    }
                    if (!dr_prod_in.IsDBNull(6))
                    {
                        exchange_id_rec = dr_prod_in.GetInt32(6);
                    }


                    bool avelcash = false;
                    // Only cash entries are listed and totalled: mode 0, or any mode that
                    // IsTipPlataNumerar accepts. A null EXT_MODE is tested as -1.
                    if (ext_mode == 0 || vfu.IsTipPlataNumerar(ext_mode))
                    {
                        avelcash = true;
                    }
                    if (avelcash)
                    {
                        // For a foreign-currency entry, the original amount and currency text go
                        // into the third column, and suma is converted to local currency. For
                        // example, 100 at a rate of 4.95 becomes 495 in the receipts column.
                        if (exchange_id_rec != vfu.exchange_local_id)
                        {
                            string vn = vfu.GetExchangeText(exchange_id_rec).ToUpper();
                            suma_sv_only = suma + " "+vn;
                            suma = suma * vfu.GetCursValutar(vn, today);
                        }

                        // A line is numbered only when it passes the cash filter, so skipped
                        // records leave no gaps.
                        current_zila_gnr++;
                        drcell = new Cell(new Phrase(10, current_zila_gnr.ToString(), FontFactory.GetFont("Courier", 8)));
                        drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                        drcell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                        drcnttbl.AddCell(drcell);

                        drcell = new Cell(new Phrase(10, seria + chitanta, FontFactory.GetFont("Courier", 8)));
                        drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                        drcell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                        drcnttbl.AddCell(drcell);

                        drcell = new Cell(new Phrase(10, suma_sv_only, FontFactory.GetFont("Courier", 8)));
                        drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                        drcell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                        drcnttbl.AddCell(drcell);

                        drcell = new Cell(new Phrase(10, vfu.GetNumeDistribuitor(tipserv) + ": " + client_name, FontFactory.GetFont("Courier", 8)));
                        drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                        drcell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                        drcnttbl.AddCell(drcell);

                        // Receipts fill the fifth column and leave the sixth blank; the payments
                        // loop mirrors this.
                        drcell = new Cell(new Phrase(10, suma + " " + vfu.ExchangeId, FontFactory.GetFont("Courier", 8)));
                        drcell.HorizontalAlignment = Element.ALIGN_RIGHT;
                        drcell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                        drcnttbl.AddCell(drcell);

                        drcell = new Cell(new Phrase(10, "", FontFactory.GetFont("Courier", 8)));
                        drcell.HorizontalAlignment = Element.ALIGN_RIGHT;
                        drcell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                        drcnttbl.AddCell(drcell);


                        // The running total is rounded to two decimals after every addition, half
                        // away from zero, so 0.125 becomes 0.13. The printed suma itself is not
                        // rounded.
                        castot_in += suma;
                        castot_in = Math.Round(castot_in, 2, MidpointRounding.AwayFromZero);
                    }
                }
                dr_prod_in.Close();
                dr_prod_in.Dispose();

                // Same read, filter and conversion as for receipts, but from PLATI. Each amount
                // goes under payments and adds to resttot_out.
                su = "SELECT SUMA,SUMA_REP,EXT_MODE,SERIA,CHITANTA,CLIENT_ID,EXCHANGE_ID FROM PLATI WHERE DATA_INC >= @date_from AND DATA_INC <= @date_to ORDER BY DATA_INC ";
                cq = vfdbcon.CreateCommand();
                cq.CommandText = su;
                cq.Parameters.AddWithValue("@date_from", date2);
                cq.Parameters.AddWithValue("@date_to", date1);
                dr_prod_in = cq.ExecuteReader();
                while (dr_prod_in.Read())
                {
                    decimal suma = 0;
                    string client_name = "";
                    string seria = "";
                    string chitanta = "";
                    int ext_mode = -1;
                    string suma_sv_only = "";
                    int tipserv = 0;
                    int exchange_id_rec = vfu.exchange_local_id;
                    if (!dr_prod_in.IsDBNull(0))
                    {
                        suma = dr_prod_in.GetDecimal(0);
                    }
                    if (!dr_prod_in.IsDBNull(1))
                    {
                        client_name = dr_prod_in.GetString(1);
                    }
                    if (!dr_prod_in.IsDBNull(2))
                    {
                        ext_mode = dr_prod_in.GetInt32(2);
                    }
                    if (!dr_prod_in.IsDBNull(3))
                    {
                        seria = dr_prod_in.GetString(3);
                    }
                    if (!dr_prod_in.IsDBNull(4))
                    {
                        chitanta = dr_prod_in.GetString(4);
                    }
                    if (!dr_prod_in.IsDBNull(5))
                    {
                        tipserv = dr_prod_in.GetInt32(5);
                    }
                    if (!dr_prod_in.IsDBNull(6))
                    {
                        exchange_id_rec = dr_prod_in.GetInt32(6);
                    }



                    bool avelcash = false;
                    if (ext_mode == 0 || vfu.IsTipPlataNumerar(ext_mode))
                    {
                        avelcash = true;
                    }
                    if (avelcash)
                    {
                        // Conversion uses the same day's rate as the receipts.
                        if (exchange_id_rec != vfu.exchange_local_id)
                        {
                            string vn = vfu.GetExchangeText(exchange_id_rec).ToUpper();
                            suma_sv_only = suma + " " + vn;
                            suma = suma * vfu.GetCursValutar(vn, today);
                        }
                        current_zila_gnr++;
                        drcell = new Cell(new Phrase(10, current_zila_gnr.ToString(), FontFactory.GetFont("Courier", 8)));
                        drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                        drcell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                        drcnttbl.AddCell(drcell);

                        drcell = new Cell(new Phrase(10, seria + chitanta, FontFactory.GetFont("Courier", 8)));
                        drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                        drcell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                        drcnttbl.AddCell(drcell);

                        drcell = new Cell(new Phrase(10, suma_sv_only, FontFactory.GetFont("Courier", 8)));
                        drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                        drcell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                        drcnttbl.AddCell(drcell);

                        drcell = new Cell(new Phrase(10, vfu.GetNumeDistribuitor(tipserv) + ": " + client_name, FontFactory.GetFont("Courier", 8)));
                        drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                        drcell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                        drcnttbl.AddCell(drcell);

                        // Blank receipts cell, so the payment amount lands in the sixth column.
                        drcell = new Cell(new Phrase(10, "", FontFactory.GetFont("Courier", 8)));
                        drcell.HorizontalAlignment = Element.ALIGN_RIGHT;
                        drcell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                        drcnttbl.AddCell(drcell);

                        drcell = new Cell(new Phrase(10, suma + " " + vfu.ExchangeId, FontFactory.GetFont("Courier", 8)));
                        drcell.HorizontalAlignment = Element.ALIGN_RIGHT;
                        drcell.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                        drcnttbl.AddCell(drcell);

                        resttot_out += suma;
                        resttot_out = Math.Round(resttot_out, 2, MidpointRounding.AwayFromZero);
                    }
                }
                dr_prod_in.Close();
                dr_prod_in.Dispose();
                cq.Dispose();

                // Worked example: opening 100, receipts 50.01 and payments 30 give a total of
                // 150.01 on the receipts side and a closing balance of 120.01.
                castot_zi = last_achita_in_val + castot_in;
                castot_zi = Math.Round(castot_zi, 2, MidpointRounding.AwayFromZero);
                castot_ztm1 = resttot_out;
                castot_ztm1 = Math.Round(castot_ztm1, 2, MidpointRounding.AwayFromZero);

                castot_shouldbe_zi = castot_zi - castot_ztm1;
                castot_shouldbe_zi = Math.Round(castot_shouldbe_zi, 2, MidpointRounding.AwayFromZero);
                

                // Day turnover row: receipts and payments only, without the opening balance.
                drcell = new Cell(new Phrase(10, "RULAJ ZI:", FontFactory.GetFont("Courier", 8)));
                drcell.Colspan = 4;
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, castot_in.ToString()+" " + vfu.ExchangeId, FontFactory.GetFont("Courier", 8)));
                drcell.HorizontalAlignment = Element.ALIGN_RIGHT;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, resttot_out.ToString() + " " + vfu.ExchangeId, FontFactory.GetFont("Courier", 8)));
                drcell.HorizontalAlignment = Element.ALIGN_RIGHT;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                // Total row: the receipts side includes the opening balance, the payments side is
                // payments alone.
                drcell = new Cell(new Phrase(10, "TOTAL ZI:", FontFactory.GetFont("Courier", 8)));
                drcell.Colspan = 4;
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, castot_zi.ToString() + " " + vfu.ExchangeId, FontFactory.GetFont("Courier", 8)));
                drcell.HorizontalAlignment = Element.ALIGN_RIGHT;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, castot_ztm1.ToString() + " " + vfu.ExchangeId, FontFactory.GetFont("Courier", 8)));
                drcell.HorizontalAlignment = Element.ALIGN_RIGHT;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                // Closing balance row: label over four columns, the balance spanning the last two.
                drcell = new Cell(new Phrase(10, "SOLD ZI:", FontFactory.GetFont("Courier", 8)));
                drcell.Colspan = 4;
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, castot_shouldbe_zi.ToString() + " "+vfu.ExchangeId, FontFactory.GetFont("Courier", 8)));
                drcell.Colspan = 2;
                drcell.HorizontalAlignment = Element.ALIGN_CENTER;
                drcell.BorderWidth = 1;
                drcnttbl.AddCell(drcell);

                // Generated-by footer built from the version number and the current year, printed
                // in small type across all six columns.
                string footmsg = "Generat cu ELNOTIX :: FACTURA " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " S.C. Zalvaren WebSolutions S.R.L. http://www.elnotix.example " + '\n';
                drcell = new Cell(new Phrase(7, footmsg, FontFactory.GetFont("Courier", 6)));
                drcell.Colspan = 6;
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcell.BorderWidth = 0;
                drcnttbl.AddCell(drcell);

                // Signature captions split three and three across the width; the next cell adds
                // spacing before the next day's table.
                drcell = new Cell(new Phrase(10, "CASIER", FontFactory.GetFont("Courier", 10)));
                drcell.Colspan = 3;
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcell.BorderWidth = 0;
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, "COMPARTIMENT FINANCIAR CONTABIL", FontFactory.GetFont("Courier", 10)));
                drcell.Colspan = 3;
                drcell.HorizontalAlignment = Element.ALIGN_RIGHT;
                drcell.BorderWidth = 0;
                drcnttbl.AddCell(drcell);

                drcell = new Cell(new Phrase(10, "\n\n--\n\n", FontFactory.GetFont("Courier", 6)));
                drcell.Colspan = 6;
                drcell.HorizontalAlignment = Element.ALIGN_LEFT;
                drcell.BorderWidth = 0;
                drcnttbl.AddCell(drcell);


                // The delete and insert share one transaction, so regenerating a day replaces its
                // CASA_ZI row rather than adding a second one. Later days then read the new
                // balance as their opening balance.
                soldTx = vfdbcon.BeginTransaction();
                FbCommand cqdm = vfdbcon.CreateCommand();
                cqdm.Transaction = soldTx;
                cqdm.CommandText = "DELETE FROM CASA_ZI WHERE INS_DATE=@ins_date";
                cqdm.Parameters.AddWithValue("@ins_date", today.Date);
                cqdm.ExecuteNonQuery();
                cqdm.Parameters.Clear();
                // TOTAL_IN stores castot_zi, which includes the opening balance, not just the
                // day's receipts.
                cqdm.CommandText = "INSERT INTO CASA_ZI(INS_DATE,SOLD_ZI,TOTAL_IN,TOTAL_OUT) VALUES(@ins_date,@sold_zi,@total_in,@total_out)";
                cqdm.Parameters.AddWithValue("@ins_date", today.Date);
                cqdm.Parameters.AddWithValue("@sold_zi", castot_shouldbe_zi);
                cqdm.Parameters.AddWithValue("@total_in", castot_zi);
                cqdm.Parameters.AddWithValue("@total_out", castot_ztm1);
                cqdm.ExecuteNonQuery();
                soldTx.Commit();
                soldTx.Dispose();
                cqdm.Dispose();
            }
            catch (Exception)
            {
                // Only the day is logged, not the exception; the exception is rethrown after the
                // transaction object is disposed.
                mylog.LogMessage("RegCasa::GenPdfForDay" + today.ToString(vfu.clientdateformat));
                if (soldTx != null) soldTx.Dispose();
                throw;
            }
            // The table and balance row have already been built and stored by this point, but a
            // day without cash receipts or payments is not added to the document. The same happens
            // when both totals come to exactly 0.
            if(castot_in == 0 && resttot_out == 0)
            {
                return null;
            }
            return drcnttbl;
        }

        /// <summary>
        /// Writes one PDF covering every day from date_from to date_to and returns its path. A
        /// DocumentException or IOException is logged, after which the document is still closed and
        /// the path returned. Other exceptions, including those rethrown by GenPdfForDay, leave the
        /// method before Close.
        /// </summary>
        public string GenPdf(DateTime date_from,DateTime date_to, int zilepepag)
        {
            
            // The file name is the current time in vfu.filenameformat followed by a random number,
            // so two runs within the same timestamp still get different names in most cases.
            string FILE_PATH = vfu.root_path + "\\RegistruCasa\\" + System.DateTime.Now.ToString(vfu.filenameformat) + vfu.RandomNumber(100, 999) +".pdf";
            // Time parts of the arguments are dropped, so the loop below starts at midnight and
            // includes the whole last day.
            this.date_from = new DateTime(date_from.Year, date_from.Month, date_from.Day, 0, 0, 0);
            this.date_to = new DateTime(date_to.Year, date_to.Month, date_to.Day, 23, 59, 59);
            this.zilepepag = zilepepag;
            Document document = new Document(PageSize.A4);
            document.AddAuthor("ObneTra[www.elnotix.example]");
            document.AddSubject("Registru de casa");
            document.AddCreator("ELNOTIX Technologies");
            try
            {
                
                // The output folder is created on first use, before the writer opens the file.
                if (!Directory.Exists(vfu.root_path + "/RegistruCasa"))
                {
                    Directory.CreateDirectory(vfu.root_path + "/RegistruCasa");
                }
                // The writer is bound to the document before Open, so everything added afterwards
                // is written to FILE_PATH.
                PdfWriter.GetInstance(document, new FileStream(FILE_PATH, FileMode.Create));
                document.Open();
                DateTime from_day = this.date_from;
                bool nodata = true;
                int nr_zile_pa = 0;
                // Days must run in ascending order, because each GenPdfForDay call stores the
                // balance that the next day reads as its opening balance.
                for (; from_day.CompareTo(this.date_to) <= 0; from_day = from_day.AddDays(1))
                {
                    // Every day is processed, even days that return null, so balances are stored
                    // for each day in the range.
                    Table drcnttbl = GenPdfForDay(from_day);
                    if (drcnttbl != null)
                    {
                        document.Add(drcnttbl);
                        nodata = false;
                        nr_zile_pa++;
                        // Only days that produced a table count toward the page limit. With
                        // zilepepag 2, a page break follows the second and fourth printed days. A
                        // value of 0 or less gives a break after every table.
                        if(nr_zile_pa >= zilepepag)
                        {
                            document.NewPage();
                            nr_zile_pa = 0;
                        }

                    }
                }
                // A document with no pages would not close cleanly, so a placeholder text is added
                // when no day had data.
                if (nodata)
                {
                    document.Add(new Paragraph(new Chunk("NO DATA", FontFactory.GetFont(FontFactory.HELVETICA, 24))));
                }
            }
            catch (DocumentException de)
            {
                mylog.LogMessage("GENPDF::" + de.ToString());
            }

            catch (IOException ioe)
            {
                mylog.LogMessage("GENPDF::" + ioe.ToString());
            }
            
            // Closing the document flushes and finishes the PDF file; it runs after either caught
            // exception as well.
            document.Close();
            return FILE_PATH;
        }
    }
}
