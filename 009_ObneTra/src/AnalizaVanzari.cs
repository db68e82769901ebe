/*
 * Compares invoice activity between two years chosen in combo boxes, reading from the FACTURI
 * table. GoFacturiAnuale sums invoices month by month for each year, converts the sums to euro
 * with a rate from vfu.GetCursValutar, and fills a grid, two charts and summary labels with
 * totals, averages and signed percentage differences. GoTopClienti ranks up to 25 customers by
 * invoiced value in one year against their totals in the other year, then splits each year's total
 * into shares per active subscription on two more charts. Every query is built as text with dates
 * formatted by vfu.dblongdateformat and runs on vfdbcon with its own command and reader, which are
 * closed and disposed after use. Any exception is caught and passed to mylog.ShowError.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace ObneTra
{
    public partial class AnalizaVanzari : Form
    {
        /// <summary>
        /// Fills the invoice tab in two passes: a twelve-month loop that queries both years and
        /// feeds the grid and charts, then yearly aggregate queries that feed the customer, maximum
        /// and count labels. The comparisons divide by the first year (an1), so its value is the
        /// base of every percentage.
        /// </summary>
        private void GoFacturiAnuale()
        {
            try
            {
                // Yearly accumulators filled inside the month loop; the euro totals are sums of
                // monthly euro values that were already rounded.
                decimal Totall1 = 0, Totall2 = 0, Totaleur1 = 0, Totaleur2 = 0;

                // Both combo boxes must hold a selected year; a missing selection or a non-numeric
                // item throws here and ends in the catch block.
                int an1 = int.Parse(combo_fact_an.SelectedItem.ToString());
                int an2 = int.Parse(combo_fact_anc.SelectedItem.ToString());

                lbl_f1.Text = "Total facturi lei (" + an1 + ")";
                lbl_f2.Text = "Total facturi lei (" + an2 + ")";
                lbl_f1e.Text = "Total facturi eur (" + an1 + ")";
                lbl_f2e.Text = "Total facturi eur (" + an2 + ")";

                // The grid is cleared so that the row added for month con sits at index con - 1,
                // which the cell assignments below depend on.
                dataGridView_facturi.Rows.Clear();
                dataGridView_facturi.Columns["LeiColumn"].HeaderText = "lei " + an1;
                dataGridView_facturi.Columns["EurColumn"].HeaderText = "eur " + an1;
                dataGridView_facturi.Columns["LeiCompColumn"].HeaderText = "lei " + an2;
                dataGridView_facturi.Columns["EurCompColumn"].HeaderText = "eur " + an2;

                chart_facturi_lei.Series["factLei1"].Points.Clear();
                chart_facturi_lei.Series["factLei2"].Points.Clear();

                chart_facturi_eur.Series["factEur1"].Points.Clear();
                chart_facturi_eur.Series["factEur2"].Points.Clear();

                lbl_f_med1lei.Text = an1.ToString();
                lbl_f_med2lei.Text = an2.ToString();
                lbl_f_med1eur.Text = an1.ToString();
                lbl_f_med2eur.Text = an2.ToString();


                lbl_tl_clienti_f1.Text = an1.ToString();
                lbl_tl_clienti_f2.Text = an2.ToString();
                lbl_f_med_clienti1.Text = an1.ToString();
                lbl_f_med_clienti2.Text = an2.ToString();

                lblf_a1.Text = an1.ToString();
                lblf_a2.Text = an2.ToString();
                lblf_a3.Text = an1.ToString();
                lblf_a4.Text = an2.ToString();
                lblf_a5.Text = an1.ToString();
                lblf_a6.Text = an2.ToString();

                lbl_fa1.Text = an1.ToString();
                lbl_fa2.Text = an2.ToString();

                // One pass per calendar month; each pass runs two sum queries, one for each year.
                for (int con = 1; con <= 12; con++)
                {
                    decimal Total1 = 0, Total2 = 0;

                    // The month window runs from the first of the month up to, but not including,
                    // the first of the next month. AddMonths rolls December into January of the
                    // following year, so con = 12 still gives a closed window.
                    DateTime ld1 = new DateTime(an1, con, 1, 0, 0, 1);
                    DateTime ld2 = ld1.AddMonths(1);

                    DateTime ld3 = new DateTime(an2, con, 1, 0, 0, 1);
                    DateTime ld4 = ld3.AddMonths(1);

                    // A single rate, taken at the end of the month for the first year, is used to
                    // convert both years' values for this month.
                    decimal Camb = vfu.GetCursValutar("EUR", ld2);

                    IDbCommand dbcmd = vfdbcon.CreateCommand();
                    string sql = "SELECT SUM(VALOARE_CU_TVA) FROM FACTURI WHERE DATA_EMITERII>='" + ld1.ToString(vfu.dblongdateformat) + "' AND DATA_EMITERII<'" + ld2.ToString(vfu.dblongdateformat) + "'";
                    dbcmd.CommandText = sql;
                    IDataReader reader = dbcmd.ExecuteReader();
                    // SUM returns one row holding NULL when no invoice matches, so the IsDBNull
                    // check leaves the total at 0 for empty months.
                    if (reader.Read())
                    {
                        if (!(reader.IsDBNull(0)))
                            Total1 = reader.GetDecimal(0);

                        // When demodata is set, a random amount from vfu.RandomNumber is added to
                        // the first year's monthly total.
                        if (demodata) Total1 += (decimal)vfu.RandomNumber(0, 9999);
                    }
                    reader.Close();
                    reader.Dispose();
                    dbcmd.Dispose();

                    dbcmd = vfdbcon.CreateCommand();
                    sql = "SELECT SUM(VALOARE_CU_TVA) FROM FACTURI WHERE DATA_EMITERII>='" + ld3.ToString(vfu.dblongdateformat) + "' AND DATA_EMITERII<'" + ld4.ToString(vfu.dblongdateformat) + "'";
                    dbcmd.CommandText = sql;
                    reader = dbcmd.ExecuteReader();
                    if (reader.Read())
                    {
                        if (!(reader.IsDBNull(0)))
                            Total2 = reader.GetDecimal(0);
                    }
                    reader.Close();
                    reader.Dispose();
                    dbcmd.Dispose();

                    decimal val1eur = 0, val2eur = 0;
                    // If no positive rate is returned, the euro values stay 0 rather than dividing
                    // by zero. Example: 4950 lei with a rate of 4.95 gives 1000.00 eur.
                    if (Camb > 0) val1eur = Math.Round(Total1 / Camb, 2, MidpointRounding.AwayFromZero);
                    if (Camb > 0) val2eur = Math.Round(Total2 / Camb, 2, MidpointRounding.AwayFromZero);
                    dataGridView_facturi.Rows.Add();

                    // The fixed year only serves to name the month; the Romanian culture gives the
                    // month name shown in LunaColumn.
                    DateTime date = new DateTime(2015, con, 1);
                    string monthName = date.ToString("MMMM", CultureInfo.CreateSpecificCulture("ro"));
                    dataGridView_facturi.Rows[con - 1].Cells["LunaColumn"].Value = monthName;
                    dataGridView_facturi.Rows[con - 1].Cells["LeiColumn"].Value = Math.Round(Total1, 2, MidpointRounding.AwayFromZero);
                    dataGridView_facturi.Rows[con - 1].Cells["EurColumn"].Value = val1eur;
                    dataGridView_facturi.Rows[con - 1].Cells["LeiCompColumn"].Value = Math.Round(Total2, 2, MidpointRounding.AwayFromZero);
                    dataGridView_facturi.Rows[con - 1].Cells["EurCompColumn"].Value = val2eur;

                    Totall1 += Total1;
                    Totall2 += Total2;
                    Totaleur1 += val1eur;
                    Totaleur2 += val2eur;

                    // The charts take the unrounded lei totals, while the grid shows them rounded
                    // to two decimals.
                    chart_facturi_lei.Series["factLei1"].Points.AddXY(con, Total1);
                    chart_facturi_lei.Series["factLei2"].Points.AddXY(con, Total2);

                    chart_facturi_eur.Series["factEur1"].Points.AddXY(con, val1eur);
                    chart_facturi_eur.Series["factEur2"].Points.AddXY(con, val2eur);
                }
                // Invalidate makes both charts repaint with the points added in the loop.
                chart_facturi_lei.Invalidate();
                chart_facturi_eur.Invalidate();

                lbl_tl_facturi1.Text = Math.Round(Totall1, 2, MidpointRounding.AwayFromZero).ToString();
                lbl_tl_facturi2.Text = Math.Round(Totall2, 2, MidpointRounding.AwayFromZero).ToString();
                lbl_tl_facturi1e.Text = Math.Round(Totaleur1, 2, MidpointRounding.AwayFromZero).ToString();
                lbl_tl_facturi2e.Text = Math.Round(Totaleur2, 2, MidpointRounding.AwayFromZero).ToString();

                // The sign prefix is "+" only for a non-negative difference; for a negative one it
                // is emptied because the number already prints its own minus. Example: 200 against
                // 150 gives "+25%", and 100 against 150 gives "-50%".
                decimal diflunarlei = Totall1 - Totall2;
                string sdiflunarlei = "+";
                if (diflunarlei >= 0)
                {
                    pb_f_medial.BackgroundImage = Properties.Resources.ico_up_32g;
                    pb_f_mediaeu.BackgroundImage = Properties.Resources.ico_up_32g;
                }
                else
                {
                    pb_f_medial.BackgroundImage = Properties.Resources.ico_dw_32p;
                    pb_f_mediaeu.BackgroundImage = Properties.Resources.ico_dw_32p;
                    sdiflunarlei = "";
                }
                // The percentage is taken relative to the first year; with a zero total the label
                // keeps its previous text.
                if (Totall1 != 0)
                    lbl_tlf_proc.Text = sdiflunarlei + Math.Round(diflunarlei * 100 / Totall1) + "%";

                //medie
                int luni1 = 12, luni2 = 12;
                // For the current year the monthly average divides by the current month number, so
                // a year in progress is averaged over the months reached. Example: in month 4 the
                // total is divided by 4. The divisor is always between 1 and 12.
                if (an1 == DateTime.Now.Year) luni1 = DateTime.Now.Month;
                if (an2 == DateTime.Now.Year) luni2 = DateTime.Now.Month;

                int zile1 = 365, zile2 = 365;
                // For the current year the day count is today's day of the year; for any other
                // year it is the day number of 31 December of the current calendar year, which is
                // 365 or 366.
                if (an1 == DateTime.Now.Year)
                    zile1 = DateTime.Now.DayOfYear;
                else
                {
                    var referenceDate = DateTime.Now;
                    var firstDayOfYear = new DateTime(referenceDate.Year, 12, 31);
                    zile1 = firstDayOfYear.DayOfYear;
                }
                if (an2 == DateTime.Now.Year)
                    zile2 = DateTime.Now.DayOfYear;
                else
                {
                    var referenceDate = DateTime.Now;
                    var firstDayOfYear = new DateTime(referenceDate.Year, 12, 31);
                    zile2 = firstDayOfYear.DayOfYear;
                }

                // Monthly averages in lei, rounded to two decimals with midpoints away from zero.
                decimal valmed1 = Math.Round(Totall1 / luni1, 2, MidpointRounding.AwayFromZero);
                decimal valmed2 = Math.Round(Totall2 / luni2, 2, MidpointRounding.AwayFromZero);
                lbl_media1_lei.Text = valmed1.ToString();
                lbl_media2_lei.Text = valmed2.ToString();

                decimal valmed1e = Math.Round(Totaleur1 / luni1, 2, MidpointRounding.AwayFromZero);
                decimal valmed2e = Math.Round(Totaleur2 / luni2, 2, MidpointRounding.AwayFromZero);
                lbl_media1_eur.Text = valmed1e.ToString();
                lbl_media2_eur.Text = valmed2e.ToString();

                // Daily averages per year; these drive both the arrow icon and the percentage
                // below.
                decimal valmed1z = Math.Round(Totall1 / zile1, 2, MidpointRounding.AwayFromZero);
                decimal valmed2z = Math.Round(Totall2 / zile2, 2, MidpointRounding.AwayFromZero);
                lbl_fmedldif.Text = valmed1z.ToString();
                lbl_fmededif.Text = valmed2z.ToString();

                decimal valmeddife = valmed1e - valmed2e;
                string valmedtl = "+";
                decimal valmeddifz = valmed1z - valmed2z;
                if (valmeddifz >= 0)
                    pb_flun.BackgroundImage = Properties.Resources.ico_inc_64;
                else
                {
                    pb_flun.BackgroundImage = Properties.Resources.ico_dec_64;
                    valmedtl = "";
                }
                // The daily comparison is expressed relative to the first year's daily average,
                // with the same sign handling as the yearly totals.
                if (valmed1z != 0)
                    lbl_tl_medfact.Text = valmedtl + Math.Round(valmeddifz * 100 / valmed1z) + "%";


                // The euro difference takes its prefix from valmedtl, which was set by the daily
                // lei comparison above, and is rounded to a whole number.
                lbl_feurbfdif.Text = valmedtl + Math.Round(valmeddife) + "€";

                //Sectiunea 2 ----------------------------------------

                DateTime dtstart1 = new DateTime(an1, 1, 1, 0, 0, 1);
                // Whole-year windows for the aggregate queries, which use the same ">=" and "<"
                // pattern as the monthly ones.
                DateTime dtstop1 = new DateTime(an1, 12, 31, 23, 59, 59);
                DateTime dtstart2 = new DateTime(an2, 1, 1, 0, 0, 1);
                DateTime dtstop2 = new DateTime(an2, 12, 31, 23, 59, 59);

                int nrClienti1 = 0;
                decimal ValMax1 = 0;
                int nrFCale1 = 0;
                IDbCommand dbcmdx = vfdbcon.CreateCommand();
                // One query returns three aggregates for the year: the number of distinct
                // customers, the largest single invoice value and the invoice count. Each column
                // is checked for NULL on its own.
                string sqlx = "SELECT count(DISTINCT BENEFICIAR),MAX(VALOARE_CU_TVA),COUNT(ID) FROM FACTURI WHERE DATA_EMITERII>='" + dtstart1.ToString(vfu.dblongdateformat) + "' AND DATA_EMITERII<'" + dtstop1.ToString(vfu.dblongdateformat) + "'";
                dbcmdx.CommandText = sqlx;
                IDataReader readerx = dbcmdx.ExecuteReader();
                if (readerx.Read())
                {
                    if (!(readerx.IsDBNull(0)))
                        nrClienti1 = readerx.GetInt32(0);
                    if (!(readerx.IsDBNull(1)))
                        ValMax1 = readerx.GetDecimal(1);
                    if (!(readerx.IsDBNull(2)))
                        nrFCale1 = readerx.GetInt32(2);
                    // When demodata is set, random values are added to all three aggregates.
                    if (demodata)
                    {
                        nrClienti1 += vfu.RandomNumber(0, 9999);
                        ValMax1 += vfu.RandomNumber(0, 999);
                        nrFCale1 += vfu.RandomNumber(0, 99);
                    }
                }
                readerx.Close(); readerx.Dispose();
                dbcmdx.Dispose();

                int nrClienti2 = 0;
                decimal ValMax2 = 0;
                int nrFCale2 = 0;
                dbcmdx = vfdbcon.CreateCommand();
                sqlx = "SELECT count(DISTINCT BENEFICIAR),MAX(VALOARE_CU_TVA),COUNT(ID) FROM FACTURI WHERE DATA_EMITERII>='" + dtstart2.ToString(vfu.dblongdateformat) + "' AND DATA_EMITERII<'" + dtstop2.ToString(vfu.dblongdateformat) + "'";
                dbcmdx.CommandText = sqlx;
                readerx = dbcmdx.ExecuteReader();
                if (readerx.Read())
                {
                    if (!(readerx.IsDBNull(0)))
                        nrClienti2 = readerx.GetInt32(0);
                    if (!(readerx.IsDBNull(1)))
                        ValMax2 = readerx.GetDecimal(1);
                    if (!(readerx.IsDBNull(2)))
                        nrFCale2 = readerx.GetInt32(2);
                    if (demodata)
                    {
                        nrClienti2 += vfu.RandomNumber(0, 9999);
                        ValMax2 += vfu.RandomNumber(0, 999);
                        nrFCale2 += vfu.RandomNumber(0, 99);
                    }
                }
                readerx.Close(); readerx.Dispose();
                dbcmdx.Dispose();

                // Each block below repeats one pattern: an increase or decrease icon chosen by the
                // sign of the difference, a "+" prefix only when the difference is not negative,
                // and a percentage relative to the first year's value.
                int diff = nrClienti1 - nrClienti2;
                string diffsemn = "+";
                if (diff >= 0)
                    pb_fcust_tl.BackgroundImage = Properties.Resources.ico_inc_64;
                else
                {
                    pb_fcust_tl.BackgroundImage = Properties.Resources.ico_dec_64;
                    diffsemn = "";
                }

                lbl_f_tlc1.Text = nrClienti1.ToString();
                lbl_f_tlc2.Text = nrClienti2.ToString();
                // valdiff stays 0 when the first year has no customers, so the label shows "+0%"
                // instead of dividing by zero.
                decimal valdiff = 0;
                if (nrClienti1 != 0)
                {
                    valdiff = Math.Round((decimal)diff * 100 / nrClienti1);
                }
                lbl_tl_custf.Text = diffsemn + valdiff + "%";


                // Math.Round without a mode uses banker's rounding on decimals. Example: 30
                // customers over 4 months is 7.5, which becomes 8, while 6.5 would become 6.
                decimal medie1 = Math.Round((decimal)nrClienti1 / luni1);
                decimal medie2 = Math.Round((decimal)nrClienti2 / luni2);
                decimal med_diff = medie1 - medie2;
                diffsemn = "+";
                if (med_diff >= 0)
                    pb_fmedclienti.BackgroundImage = Properties.Resources.ico_inc_64;
                else
                {
                    pb_fmedclienti.BackgroundImage = Properties.Resources.ico_dec_64;
                    diffsemn = "";
                }

                lbl_f_mdc1.Text = medie1.ToString();
                lbl_f_mdc2.Text = medie2.ToString();
                // "-" is shown when the first year's average is 0 and no percentage can be taken.
                string sdifmedie = "-";
                if (medie1 > 0)
                    sdifmedie = diffsemn + Math.Round(med_diff * 100 / medie1) + "%";
                lbl_med_fcust.Text = sdifmedie;

                // The largest invoice values are shown without rounding.
                lbl_fbrmax.Text = ValMax1.ToString();
                lbl_fbrmaxc.Text = ValMax2.ToString();
                decimal diffmax = ValMax1 - ValMax2;

                diffsemn = "+";
                if (diffmax >= 0)
                    pb_brutmax.BackgroundImage = Properties.Resources.ico_inc_64;
                else
                {
                    pb_brutmax.BackgroundImage = Properties.Resources.ico_dec_64;
                    diffsemn = "";
                }

                sdifmedie = "-";
                if (ValMax1 != 0)
                    sdifmedie = diffsemn + Math.Round(diffmax * 100 / ValMax1) + "%";
                lbl_brmaxproc.Text = sdifmedie;

                // The invoice count comparison follows the same icon, sign and zero-guard rules as
                // the customer count.
                int nrfdiff = nrFCale1 - nrFCale2;
                diffsemn = "+";
                if (nrfdiff >= 0)
                    pb_nrf.BackgroundImage = Properties.Resources.ico_inc_64;
                else
                {
                    pb_nrf.BackgroundImage = Properties.Resources.ico_dec_64;
                    diffsemn = "";
                }

                lbl_nrf.Text = nrFCale1.ToString();
                lbl_nrfc.Text = nrFCale2.ToString();
                sdifmedie = "-";
                if (nrFCale1 != 0)
                    sdifmedie = diffsemn + Math.Round((decimal)nrfdiff * 100 / nrFCale1) + "%";
                lbl_nrfpr.Text = sdifmedie;

                // Average number of invoices per month, rounded to a whole number with the same
                // divisors, luni1 and luni2, as the value averages.
                decimal medie1f = Math.Round((decimal)nrFCale1 / luni1);
                decimal medie2f = Math.Round((decimal)nrFCale2 / luni2);
                decimal medfdiff = medie1f - medie2f;
                diffsemn = "+";
                if (medfdiff >= 0)
                    pb_nrfmed.BackgroundImage = Properties.Resources.ico_inc_64;
                else
                {
                    pb_nrfmed.BackgroundImage = Properties.Resources.ico_dec_64;
                    diffsemn = "";
                }

                lbl_med_nrf1.Text = medie1f.ToString();
                lbl_med_nrf2.Text = medie2f.ToString();
                sdifmedie = "-";
                if (medie1f != 0)
                    sdifmedie = diffsemn + Math.Round(medfdiff * 100 / medie1f) + "%";
                lbl_mednrfpr.Text = sdifmedie;
            }
            catch (Exception ex)
            {
                // Any failure, including a parse error or a database error, stops the remaining
                // updates; the labels filled before it keep their new values.
                mylog.ShowError("Eroare citire date RaportAnual! " + ex.ToString());
            }
        }
        /// <summary>
        /// Fills the customer tab: a ranking chart of the top customers in the year An compared
        /// with the year An2, three top-customer panels, and two charts that split each year's
        /// total by subscription.
        /// </summary>
        private void GoTopClienti()
        {
            try
            {
                int An = int.Parse(combo_clienti_an.SelectedItem.ToString());
                DateTime dtstart = new DateTime(An, 1, 1, 0, 0, 1);
                DateTime dtstop = new DateTime(An, 12, 31, 23, 59, 59);

                int An2 = int.Parse(combo_clienti_anc.SelectedItem.ToString());
                DateTime dtstart2 = new DateTime(An2, 1, 1, 0, 0, 1);
                DateTime dtstop2 = new DateTime(An2, 12, 31, 23, 59, 59);

                chart_clienti.Series["facturi"].Points.Clear();
                IDbCommand dbcmd = vfdbcon.CreateCommand();
                // Cancelled invoices (ACHITAT = 'ANULAT') are excluded. Results are grouped by
                // customer and sorted by total, highest first, with at most 25 rows.
                string sql = "SELECT FIRST 25 BENEFICIAR,SUM(VALOARE_CU_TVA),COUNT(ID) AS SU1 FROM FACTURI WHERE ACHITAT!='ANULAT' AND DATA_EMITERII>='" + dtstart.ToString(vfu.dblongdateformat) + "' AND DATA_EMITERII<'" + dtstop.ToString(vfu.dblongdateformat) + "' GROUP BY BENEFICIAR ORDER BY SUM(VALOARE_CU_TVA) DESC";
                dbcmd.CommandText = sql;
                IDataReader reader = dbcmd.ExecuteReader();

                // valpos counts down from 50 for each row: it is the X value of the chart point
                // and also the rank marker, where 50, 49 and 48 select the first three panels.
                int valpos = 50;
                while (reader.Read())
                {
                    int id_distrib_val = 0;
                    if (!(reader.IsDBNull(0)))
                        id_distrib_val = reader.GetInt32(0);

                    decimal Total = 0;
                    if (!(reader.IsDBNull(1)))
                        Total = reader.GetDecimal(1);
                    // The lei total is rounded to a whole number before it is charted, converted
                    // or compared.
                    Total = Math.Round(Total);

                    int nrFCale = 0;
                    if (!(reader.IsDBNull(2)))
                        nrFCale = reader.GetInt32(2);

                    // The point is added before the demo adjustment below, so the chart height
                    // uses the total read from the database.
                    int idx = chart_clienti.Series["facturi"].Points.AddXY(valpos, Total);

                    string valnumedistrib = vfu.GetNumeDistribuitor(id_distrib_val);
                    if (valnumedistrib.Length > 50)
                        valnumedistrib = valnumedistrib.Substring(0, 50) + "...";

                    // The euro value uses the rate at the current moment, not a rate from the
                    // selected year, and the rate is read again for each row.
                    decimal Camb = vfu.GetCursValutar("EUR", DateTime.Now);
                    decimal valoareeur = 0;
                    if (Camb > 0)
                        valoareeur = Math.Round(Total / Camb);

                    // The same customer's invoiced sum in the comparison year is read through
                    // vfu.GetSumaFacturataPentruClient.
                    decimal valFA = vfu.GetSumaFacturataPentruClient(id_distrib_val, dtstart2, dtstop2);
                    if (demodata)
                    {
                        Total += vfu.RandomNumber(0, 9999);
                        valFA += vfu.RandomNumber(0, 9999);
                    }
                    // The difference is relative to the selected year's total. Example: 1000 now
                    // against 800 before gives "+20%". "-" is shown when the total is not
                    // positive.
                    decimal diff = Total - valFA;
                    string diffsemn = "+";
                    if (diff < 0) diffsemn = "";

                    string percDif = "-";
                    if (Total > 0)
                        percDif = diffsemn + Math.Round(diff * 100 / Total) + "%";


                    if (valnumedistrib.Length > 20 && valpos >= 48) valnumedistrib = valnumedistrib.Substring(0, 20);

                    // The first three rows also fill the dedicated panels with name, invoice
                    // count, lei and euro totals, a trend arrow and the percentage.
                    if (valpos == 50)
                    {
                        lbl_nrcl1.Text = valnumedistrib;
                        lbl_nrf1.Text = nrFCale + " facturi";
                        lbl_tlbr1.Text = Total + " lei / " + valoareeur + " €";
                        if (diff >= 0)
                            pb_top1.BackgroundImage = Properties.Resources.ico_up_32g;
                        else
                        {
                            pb_top1.BackgroundImage = Properties.Resources.ico_dw_32p;
                            diffsemn = "";
                        }
                        lbl_ftop1.Text = percDif;
                    }
                    if (valpos == 49)
                    {
                        lbl_nrcl2.Text = valnumedistrib;
                        lbl_nrf2.Text = nrFCale + " facturi";
                        lbl_tlbr2.Text = Total + " lei / " + valoareeur + " €";
                        if (diff >= 0)
                            pb_top2.BackgroundImage = Properties.Resources.ico_up_32g;
                        else
                        {
                            pb_top2.BackgroundImage = Properties.Resources.ico_dw_32p;
                            diffsemn = "";
                        }
                        lbl_ftop2.Text = percDif;
                    }
                    if (valpos == 48)
                    {
                        lbl_nrcl3.Text = valnumedistrib;
                        lbl_nrf3.Text = nrFCale + " facturi";
                        lbl_tlbr3.Text = Total + " lei / " + valoareeur + " €";
                        if (diff >= 0)
                            pb_top3.BackgroundImage = Properties.Resources.ico_up_32g;
                        else
                        {
                            pb_top3.BackgroundImage = Properties.Resources.ico_dw_32p;
                            diffsemn = "";
                        }
                        lbl_ftop3.Text = percDif;
                    }
                    // Each bar is labelled with the name and the percentage change, and its
                    // tooltip shows both years' totals in lei.
                    chart_clienti.Series["facturi"].Points[idx].Label = valnumedistrib + " (" + percDif + ")";
                    chart_clienti.Series["facturi"].Points[idx].ToolTip = An + ": " + Total + "lei "
                                                                            + An2 + ": " + valFA + "lei";

                    valpos--;
                }
                reader.Close(); reader.Dispose();
                dbcmd.Dispose();

                // With no invoices in the year, a single placeholder point carries the message so
                // the chart is not left empty.
                if (chart_clienti.Series["facturi"].Points.Count == 0)
                {
                    chart_clienti.Series["facturi"].Points.Clear();
                    int idx1 = chart_clienti.Series["facturi"].Points.AddXY(1, 100);
                    chart_clienti.Series["facturi"].Points[idx1].Label = "Nu aveti facturi emise!";
                    chart_clienti.Series["facturi"].Points[idx1].ToolTip = "Nu aveti facturi emise!";
                }
                chart_clienti.Invalidate();


                // The year total of invoices that are not cancelled is the denominator for the
                // subscription shares below.
                decimal TotalAn = 0;
                int tot = 0;
                dbcmd = vfdbcon.CreateCommand();
                sql = "SELECT SUM(VALOARE_CU_TVA) FROM FACTURI WHERE ACHITAT!='ANULAT' AND DATA_EMITERII>='" + dtstart.ToString(vfu.dblongdateformat) + "' AND DATA_EMITERII<'" + dtstop.ToString(vfu.dblongdateformat) + "'";
                dbcmd.CommandText = sql;
                reader = dbcmd.ExecuteReader();
                if (reader.Read())
                {
                    if (!(reader.IsDBNull(0)))
                        TotalAn = reader.GetDecimal(0);
                }
                reader.Close(); reader.Dispose();
                dbcmd.Dispose();

                lbl_tipclient1.Text = "Tipuri de clienti: " + An;

                chart_tipclient1.Series["facturi"].Points.Clear();
                // colorIdx is set back to 1 before this chart's points take their colors from
                // PaletteColor.
                colorIdx = 1;

                decimal somma = 0;
                IDbCommand dbcmdabon = vfdbcon.CreateCommand();
                dbcmdabon.CommandText = "SELECT ID,NUME FROM ABONAMENTE WHERE STATUS=1 ORDER BY NUME";
                IDataReader readerabon = dbcmdabon.ExecuteReader();
                // For each active subscription (STATUS = 1, ordered by name), a nested query sums
                // the invoices of customers whose DISTRIBUITORI.ABONAMENT matches. It runs while
                // readerabon is still open.
                while (readerabon.Read())
                {
                    int abon_id = 0;
                    if (!(readerabon.IsDBNull(0)))
                        abon_id = readerabon.GetInt32(0);

                    string abon_nume = "-";
                    if (!(readerabon.IsDBNull(1)))
                        abon_nume = readerabon.GetString(1);

                    dbcmd = vfdbcon.CreateCommand();
                    sql = "SELECT SUM(VALOARE_CU_TVA) FROM FACTURI F JOIN DISTRIBUITORI D ON F.BENEFICIAR = D.ID " +
                        "WHERE F.ACHITAT!='ANULAT' AND F.DATA_EMITERII>='" + dtstart.ToString(vfu.dblongdateformat) +
                        "' AND F.DATA_EMITERII<'" + dtstop.ToString(vfu.dblongdateformat) + "' " +
                        "AND D.ABONAMENT = " + abon_id;
                    dbcmd.CommandText = sql;
                    reader = dbcmd.ExecuteReader();
                    if (reader.Read())
                    {
                        decimal val = 0;
                        if (!(reader.IsDBNull(0)))
                            val = reader.GetDecimal(0);

                        decimal proc = 0;
                        if (TotalAn != 0)
                        {
                            // Each share is a percentage of the year total, rounded to two
                            // decimals, and is added to somma. With a zero year total every share
                            // stays 0.
                            proc = Math.Round(val * 100 / TotalAn, 2, MidpointRounding.AwayFromZero);
                            somma += proc;
                        }
                        tot = chart_tipclient1.Series["facturi"].Points.AddXY(abon_nume, proc);
                        chart_tipclient1.Series["facturi"].Points[tot].Color = PaletteColor();
                    }
                    reader.Close(); reader.Dispose();
                    dbcmd.Dispose();
                }
                readerabon.Close(); readerabon.Dispose();
                dbcmdabon.Dispose();

                // "Diverse" takes the remainder up to 100, covering invoices not matched to any
                // active subscription. Example: shares of 40.00 and 35.50 leave 24.50; with a zero
                // year total the remainder is the full 100.
                decimal diferenta = 100 - somma;
                tot = chart_tipclient1.Series["facturi"].Points.AddXY("Diverse", diferenta);
                chart_tipclient1.Series["facturi"].Points[tot].Color = PaletteColor();

                // The second year repeats the same steps on chart_tipclient2, with its own total,
                // color sequence and remainder.
                TotalAn = 0;
                dbcmd = vfdbcon.CreateCommand();
                sql = "SELECT SUM(VALOARE_CU_TVA) FROM FACTURI WHERE ACHITAT!='ANULAT' AND DATA_EMITERII>='" + dtstart2.ToString(vfu.dblongdateformat) + "' AND DATA_EMITERII<'" + dtstop2.ToString(vfu.dblongdateformat) + "'";
                dbcmd.CommandText = sql;
                reader = dbcmd.ExecuteReader();
                if (reader.Read())
                {
                    if (!(reader.IsDBNull(0)))
                        TotalAn = reader.GetDecimal(0);
                }
                reader.Close(); reader.Dispose();
                dbcmd.Dispose();

                lbl_tipclient2.Text = "Tipuri de clienti: " + An2;

                chart_tipclient2.Series["facturi"].Points.Clear();
                colorIdx = 1;

                somma = 0;
                dbcmdabon = vfdbcon.CreateCommand();
                dbcmdabon.CommandText = "SELECT ID,NUME FROM ABONAMENTE WHERE STATUS=1 ORDER BY NUME";
                readerabon = dbcmdabon.ExecuteReader();
                while (readerabon.Read())
                {
                    int abon_id = 0;
                    if (!(readerabon.IsDBNull(0)))
                        abon_id = readerabon.GetInt32(0);

                    string abon_nume = "-";
                    if (!(readerabon.IsDBNull(1)))
                        abon_nume = readerabon.GetString(1);

                    dbcmd = vfdbcon.CreateCommand();
                    sql = "SELECT SUM(VALOARE_CU_TVA) FROM FACTURI F JOIN DISTRIBUITORI D ON F.BENEFICIAR = D.ID " +
                        "WHERE F.ACHITAT!='ANULAT' AND F.DATA_EMITERII>='" + dtstart2.ToString(vfu.dblongdateformat) +
                        "' AND F.DATA_EMITERII<'" + dtstop2.ToString(vfu.dblongdateformat) + "' " +
                        "AND D.ABONAMENT = " + abon_id;
                    dbcmd.CommandText = sql;
                    reader = dbcmd.ExecuteReader();
                    if (reader.Read())
                    {
                        decimal val = 0;
                        if (!(reader.IsDBNull(0)))
                            val = reader.GetDecimal(0);

                        decimal proc = 0;
                        if (TotalAn != 0)
                        {
                            proc = Math.Round(val * 100 / TotalAn, 2, MidpointRounding.AwayFromZero);
                            somma += proc;
                        }
                        tot = chart_tipclient2.Series["facturi"].Points.AddXY(abon_nume, proc);
                        chart_tipclient2.Series["facturi"].Points[tot].Color = PaletteColor();
                    }
                    reader.Close(); reader.Dispose();
                    dbcmd.Dispose();
                }
                readerabon.Close(); readerabon.Dispose();
                dbcmdabon.Dispose();

                diferenta = 100 - somma;
                tot = chart_tipclient2.Series["facturi"].Points.AddXY("Diverse", diferenta);
                chart_tipclient2.Series["facturi"].Points[tot].Color = PaletteColor();

                if (chart_tipclient2.Series["facturi"].Points.Count == 0)
                {
                    chart_tipclient2.Series["facturi"].Points.Clear();
                    int idx2 = chart_tipclient2.Series["facturi"].Points.AddXY(1, 100);
                    chart_tipclient2.Series["facturi"].Points[idx2].Label = "Nu aveti facturi emise!";
                }
                chart_tipclient1.Invalidate();
             }
            catch (Exception ex)
            {
                // Errors are reported with the full exception text; points already added stay on
                // the charts.
                mylog.ShowError("Eroare -Top Clienti! " + ex.ToString());
            }
        }
    }
}
