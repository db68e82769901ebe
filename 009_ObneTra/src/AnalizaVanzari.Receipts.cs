/*
 * Builds the fiscal-receipt reports on this form and imports receipts and sold lines from a web
 * API into the local Firebird tables. GoBfAnuale compares two chosen years month by month in lei
 * and euro and charts a per-store total for the first year. GoBfZilnic charts one day (dataCur) by
 * hour and gives per-store totals for that day and its month. Changing tab starts timerload, whose
 * tick calls the loader for the selected tab, while the buttons call the loaders directly.
 * btn_sync_Click calls DownloadData repeatedly from LastEntry forward until a short batch arrives,
 * and InitSync sets LastEntry from the stored sync point when the licence has not expired.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlClient;
using FirebirdSql.Data.FirebirdClient;

using System.Text;
using System.ServiceProcess;
using System.Drawing.Printing;

using RestSharp;
using Newtonsoft.Json;

namespace ObneTra
{
    public partial class AnalizaVanzari : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills the yearly receipt report: a 12-row grid and two charts comparing the years picked
        /// in combo_anbf and combo_anbfc, the totals, the percentage change, the monthly averages,
        /// and a chart of per-store totals for the first year. Any exception, including a combo
        /// with nothing selected, goes to the catch and is shown through mylog.ShowError.
        /// </summary>
        private void GoBfAnuale()
        {
            try
            {
                DateTime dela, pinala;
                decimal totalbf1= 0;
                decimal totalbfeur1 = 0;
                decimal totalbf2 = 0;
                decimal totalbfeur2 = 0;
                // The first year (anulbf1) is the one reported on, and the second (anulbf2) is the
                // one it is compared against.
                int anulbf1 = int.Parse(combo_anbf.SelectedItem.ToString());
                int anulbf2 = int.Parse(combo_anbfc.SelectedItem.ToString());
                lbl_bftl1.Text = "Total BF lei (" + anulbf1 + ")";
                lbl_bftl2.Text = "Total BF lei (" + anulbf2 + ")";
                lbl_bftl1e.Text = "Total BF eur (" + anulbf1 + ")";
                lbl_bftl2.Text = "Total BF eur (" + anulbf2 + ")";
                // The grid rows and chart points are cleared first because the loop below adds
                // exactly one row per month and addresses it as Rows[i - 1].
                dataGridView_bf.Rows.Clear();
                dataGridView_bf.Columns["BfLeiColumn"].HeaderText = "lei "+anulbf1;
                dataGridView_bf.Columns["BfEurColumn"].HeaderText = "eur " + anulbf1;
                dataGridView_bf.Columns["BfLeiCompColumn"].HeaderText = "lei " + anulbf2;
                dataGridView_bf.Columns["BfEurCompColumn"].HeaderText = "eur " + anulbf2;
                chart_bf_lei.Series["bfLei1"].Points.Clear();
                chart_bf_lei.Series["bfLei2"].Points.Clear();
                chart_bf_eur.Series["bfEur1"].Points.Clear();
                chart_bf_eur.Series["bfEur2"].Points.Clear();
                lbl_bf_med1lei.Text = anulbf1.ToString();
                lbl_bf_med2lei.Text = anulbf2.ToString();
                lbl_bf_med1eur.Text = anulbf1.ToString();
                lbl_bf_med2eur.Text = anulbf2.ToString();
                lbl_tl_clienti_f1.Text = anulbf1.ToString();
                lbl_tl_clienti_f2.Text = anulbf2.ToString();
                // Each pass covers one calendar month in both years and runs two SUM queries on
                // BON_FISCAL, one for each year.
                for (int i=1;i<=12;i++)
                {
                    decimal totalbf1lun=0;
                    decimal totalbfeur1lun = 0;
                    decimal totalbf2lun = 0;
                    decimal totalbfeur2lun = 0;
                    // A month runs from one second past midnight on its first day up to the same
                    // moment one month later, and the upper bound is exclusive in the query.
                    dela = new DateTime(anulbf1, i, 1, 0, 0, 1);
                    pinala = dela.AddMonths(1);

                    DateTime dela1 = new DateTime(anulbf2, i, 1, 0, 0, 1);
                    DateTime pinala1 = dela1.AddMonths(1);
                    // A single exchange rate is used per month, taken for the start of the
                    // following month in the first year, and it converts both years' totals for
                    // that month.
                    decimal curs =  vfu.GetCursValutar("EUR", pinala);
                    //prima data
                    string sqlString = "SELECT SUM(VALOARE_CU_TVA) FROM BON_FISCAL WHERE DATA_ADD>='" + dela.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<'" + pinala.ToString(vfu.dblongdateformat) + "'";
                    FbCommand fbGetContune = vfdbcon.CreateCommand();
                    fbGetContune.CommandText = sqlString;
                    FbDataReader drTerms = fbGetContune.ExecuteReader();
                    if (drTerms.Read())
                    {
                        if (!drTerms.IsDBNull(0))
                        {
                           totalbf1lun = drTerms.GetDecimal(0);
                        }
                        // With demodata set, a random amount is added only to the first year's
                        // monthly total. The comparison year stays real.
                        if (demodata)
                        {
                            totalbf1lun += vfu.RandomNumber(0, 9999);
                        }
                    }
                    drTerms.Close();
                    drTerms.Dispose();
                    fbGetContune.Dispose();
                    fbGetContune = vfdbcon.CreateCommand();
                    sqlString = "SELECT SUM(VALOARE_CU_TVA) FROM BON_FISCAL WHERE DATA_ADD>='" + dela1.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<'" + pinala1.ToString(vfu.dblongdateformat) + "'";
                    fbGetContune.CommandText = sqlString;
                    drTerms = fbGetContune.ExecuteReader();
                    if (drTerms.Read())
                    {
                        if (!drTerms.IsDBNull(0))
                        {
                            totalbf2lun = drTerms.GetDecimal(0);
                        }
                    }
                    drTerms.Close();
                    drTerms.Dispose();
                    fbGetContune.Dispose();
                    // The euro value is the lei total divided by the rate, rounded to 2 places
                    // with midpoints away from zero, so 4950 lei at a rate of 4.95 gives 1000.00.
                    // A rate of 0 throws DivideByZeroException, which the catch reports.
                    totalbfeur1lun = Math.Round(totalbf1lun/curs,2, MidpointRounding.AwayFromZero);
                    totalbfeur2lun = Math.Round(totalbf2lun / curs, 2, MidpointRounding.AwayFromZero);
                    dataGridView_bf.Rows.Add();
                    // The year here only serves to name month i in Romanian, so its value does not
                    // change the result.
                    DateTime firstOfNextMonth = new DateTime(2015, i, 1);
                    string localizedMonth = firstOfNextMonth.ToString("MMMM", System.Globalization.CultureInfo.CreateSpecificCulture("ro"));
                    dataGridView_bf.Rows[i-1].Cells["BfLunaColumn"].Value= localizedMonth;
                    dataGridView_bf.Rows[i - 1].Cells["BfLeiColumn"].Value = Math.Round(totalbf1lun, 2, MidpointRounding.AwayFromZero);
                    dataGridView_bf.Rows[i - 1].Cells["BfEurColumn"].Value = totalbfeur1lun;
                    dataGridView_bf.Rows[i - 1].Cells["BfLeiCompColumn"].Value = Math.Round(totalbf2lun, 2, MidpointRounding.AwayFromZero);
                    dataGridView_bf.Rows[i - 1].Cells["BfEurCompColumn"].Value = totalbfeur2lun;
                    // The lei totals add up the unrounded monthly sums. The euro totals add up the
                    // already-rounded monthly euro values.
                    totalbf1 += totalbf1lun;
                    totalbf2 += totalbf2lun;
                    totalbfeur1 += totalbfeur1lun;
                    totalbfeur2 += totalbfeur2lun;
                    chart_bf_lei.Series["bfLei1"].Points.AddXY(i, totalbf1lun);
                    chart_bf_lei.Series["bfLei2"].Points.AddXY(i, totalbf2lun);

                    chart_bf_eur.Series["bfEur1"].Points.AddXY(i, totalbfeur1lun);
                    chart_bf_eur.Series["bfEur2"].Points.AddXY(i, totalbfeur2lun);
                }
                chart_bf_lei.Invalidate();
                chart_bf_eur.Invalidate();
                lbl_tl_bf1.Text = Math.Round(totalbf1,2, MidpointRounding.AwayFromZero).ToString();
                lbl_tl_bf2.Text = Math.Round(totalbf2, 2, MidpointRounding.AwayFromZero).ToString();
                lbl_tl_bf1e.Text = Math.Round(totalbfeur1, 2, MidpointRounding.AwayFromZero).ToString();
                lbl_tl_bf2e.Text = Math.Round(totalbfeur2, 2, MidpointRounding.AwayFromZero).ToString();
                // A positive or zero difference shows the up icon and a "+" prefix. A negative one
                // shows the down icon and no prefix, because the number already carries its minus
                // sign.
                decimal totaldifluni = totalbf1 - totalbf2;
                string plusdif = "+";
                if (totaldifluni>=0)
                {
                    pb_bf_medial.BackgroundImage = Properties.Resources.ico_up_32g;
                    pb_bf_mediaeu.BackgroundImage = Properties.Resources.ico_up_32g;
                }
                else
                {
                    pb_bf_medial.BackgroundImage = Properties.Resources.ico_dw_32p;
                    pb_bf_mediaeu.BackgroundImage = Properties.Resources.ico_dw_32p;
                    plusdif = "";
                }
                string lbl_proc = "--";
                // Worked example: 1200 against 1000 gives 200 * 100 / 1200 = 16.67, which rounds
                // to "+17%", while 800 against 1000 gives "-25%". When the first year has no sales
                // the label shows "--%" instead of dividing by zero.
                if (totalbf1>0)
                {
                    lbl_proc = plusdif + Math.Round(totaldifluni * 100 / totalbf1);
                }
                lbl_tlbf_proc.Text = lbl_proc + "%";
                // A past year is averaged over 12 months, but the current year only over the
                // months so far. In May, for example, the total is divided by 5, even though all
                // 12 months were queried.
                int nrlunilebf1 = 12;
                int nrlunilebf2 = 12;
                if (anulbf1==DateTime.Now.Year)
                {
                    nrlunilebf1 = DateTime.Now.Month;
                }
                if (anulbf2 == DateTime.Now.Year)
                {
                    nrlunilebf2 = DateTime.Now.Month;
                }
                // Example: 15000 lei in the current year in May gives an average of 3000.00.
                decimal median1bf = Math.Round(totalbf1 / nrlunilebf1, 2, MidpointRounding.AwayFromZero);
                decimal median2bf = Math.Round(totalbf2 / nrlunilebf2, 2, MidpointRounding.AwayFromZero);
                lbl_media1bf_lei.Text = median1bf.ToString();
                lbl_media2bf_lei.Text = median2bf.ToString();
                decimal median1bfeur = Math.Round(totalbfeur1 / nrlunilebf1, 2, MidpointRounding.AwayFromZero);
                decimal median2bfeur = Math.Round(totalbfeur2 / nrlunilebf2, 2, MidpointRounding.AwayFromZero);
                lbl_media1bf_eur.Text = median1bfeur.ToString();
                lbl_media2bf_eur.Text = median2bfeur.ToString();
                decimal mediadifbfeur = median1bfeur - median2bfeur;
                plusdif = "+";
                // Shows the difference between the two euro monthly averages, rounded to whole
                // euros.
                lbl_feurbfdif.Text = plusdif + Math.Round(mediadifbfeur).ToString() + "€";


                lbl_bftl1x.Text = "Total BF lei pe gestiuni (" + anulbf1 + ")";
                chart_bf_an_gest.Series["bfLei1"].Points.Clear();
                // The per-store chart covers the whole first selected year.
                DateTime dela0 = new DateTime(anulbf1, 1, 1, 0, 0, 0);
                // The per-store query covers the first selected year from Jan 1 00:00:00 up to,
                // but not including, Dec 31 23:59:59.
                DateTime pinala0 = new DateTime(anulbf1, 12, 31, 23, 59, 59);
                // Top-level GRUP_PRODUSE rows (PARENT=0) act as stores. Each one's CODSYNC is
                // matched against POSNR in BON_FISCAL, and a NULL CODSYNC becomes 0.
                string sqlString_gest = "SELECT DENUMIRE,CODSYNC FROM GRUP_PRODUSE WHERE PARENT=0 ORDER BY DENUMIRE";
                FbCommand fbGetContune_gest = vfdbcon.CreateCommand();
                fbGetContune_gest.CommandText = sqlString_gest;
                FbDataReader dr_gest = fbGetContune_gest.ExecuteReader();
                while (dr_gest.Read())
                {
                    string gest_den = "";
                    if (!dr_gest.IsDBNull(0))
                    {
                        gest_den = dr_gest.GetString(0);
                    }
                    int gest_codsync = 0;
                    if (!dr_gest.IsDBNull(1))
                    {
                        gest_codsync = dr_gest.GetInt32(1);
                    }
                    decimal gest_val = 0;
                    FbCommand fbGetContune_gest_val = vfdbcon.CreateCommand();
                    // A separate SUM query runs for each store while the store reader is still
                    // open. It adds one chart point per store, in the order of DENUMIRE.
                    string sqlString_gest_val = "SELECT SUM(VALOARE_CU_TVA) FROM BON_FISCAL WHERE DATA_ADD>='" + dela0.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<'" + pinala0.ToString(vfu.dblongdateformat) + "' AND POSNR=" + gest_codsync;
                    fbGetContune_gest_val.CommandText = sqlString_gest_val;
                    FbDataReader dr_gest_val = fbGetContune_gest_val.ExecuteReader();
                    if (dr_gest_val.Read())
                    {
                        if (!dr_gest_val.IsDBNull(0))
                        {
                            gest_val = dr_gest_val.GetDecimal(0);
                        }
                    }
                    dr_gest_val.Close();
                    dr_gest_val.Dispose();
                    fbGetContune_gest_val.Dispose();
                    gest_val = Math.Round(gest_val,2, MidpointRounding.AwayFromZero);
                    int ptidx = chart_bf_an_gest.Series["bfLei1"].Points.AddXY(gest_den, gest_val);
                    // Each store's bar gets its colour from PaletteColor, so the chart shows one
                    // colour per store.
                    chart_bf_an_gest.Series["bfLei1"].Points[ptidx].Color = PaletteColor();
                }
                dr_gest.Close();
                dr_gest.Dispose();
                fbGetContune_gest.Dispose();
                chart_bf_an_gest.Invalidate();
                // colorIdx is set back to 1 after the charts are filled, as GoBfZilnic also does,
                // so each fill starts from the same value.
                colorIdx = 1;
            }
            catch (Exception ex)
            {
                mylog.ShowError("Eroare citire date BF Anual! " + ex.ToString());
            }

        }

        /// <summary>
        /// Fills the daily receipt view for dataCur. It builds 24 hourly points with the day's
        /// total value and receipt count, optionally limited to one store, then per-store totals
        /// for that day and for the whole month. Errors are shown through mylog.ShowError.
        /// </summary>
        private void GoBfZilnic()
        {
            try
            {
                // The date labels are refreshed first, so they match dataCur even if a query later
                // fails.
                ShowZiCurBf();
                decimal bftotal=0;
                decimal bftotbon = 0;
                int showBfGest = 0;
                // Index 0 of combo_posnr_bf means no store filter. Any other entry is turned into
                // a store code through GetIdCategorie and GetGestCodSync, and a code of 0 also
                // leaves the filter off.
                if (combo_posnr_bf.SelectedIndex>0)
                {
                    string gestSelName = combo_posnr_bf.SelectedItem.ToString();
                    int avIdGrpProd = vfu.GetIdCategorie(gestSelName, true, false);
                    showBfGest = vfu.GetGestCodSync(avIdGrpProd);
                }
                chart_bf_zi.Series["bfLei1"].Points.Clear();
                // Each hour is one query, from minute 0 up to, but not including, second 59 of
                // minute 59.
                for (int i=0;i<=23;i++)
                {
                    decimal totalbf = 0;
                    int totalbon = 0;
                    DateTime dela = new DateTime(dataCur.Year, dataCur.Month, dataCur.Day, i,0,0);
                    DateTime pinala = new DateTime(dataCur.Year, dataCur.Month, dataCur.Day, i, 59, 59);
                    string sqlString = "SELECT SUM(VALOARE_CU_TVA),COUNT(ID) FROM BON_FISCAL WHERE DATA_ADD>='" + dela.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<'" + pinala.ToString(vfu.dblongdateformat) + "'";
                    // POSNR is added to the filter only when a store code greater than 0 was
                    // resolved.
                    if (showBfGest > 0)
                    {
                        sqlString += " AND POSNR=" + showBfGest;
                    }
                    FbCommand fbGetContune = vfdbcon.CreateCommand();
                    fbGetContune.CommandText = sqlString;
                    FbDataReader drTerms = fbGetContune.ExecuteReader();
                    if (drTerms.Read())
                    {
                        if (!drTerms.IsDBNull(0))
                        {
                            totalbf = drTerms.GetDecimal(0);
                        }
                        if (!drTerms.IsDBNull(1))
                        {
                            totalbon = drTerms.GetInt32(1);
                        }
                        // Demo mode adds random amounts to both the value and the receipt count of
                        // each hour.
                        if (demodata)
                        {
                            totalbf += vfu.RandomNumber(0, 9999);
                            totalbon += vfu.RandomNumber(0, 999);
                        }
                    }
                    drTerms.Close();
                    drTerms.Dispose();
                    fbGetContune.Dispose();
                    // The day totals add up the unrounded hourly values. Only the chart point is
                    // rounded to 2 decimals.
                    bftotal += totalbf;
                    bftotbon += totalbon;
                    totalbf = Math.Round(totalbf, 2, MidpointRounding.AwayFromZero);
                    chart_bf_zi.Series["bfLei1"].Points.AddXY(i, totalbf);
                }
                chart_bf_zi.Invalidate();
                colorIdx = 1;
                lbl_tlbf1.Text = Math.Round(bftotal,2, MidpointRounding.AwayFromZero).ToString();
                // lbl_tlbf2 shows the number of receipts counted for the day, and lbl_tlbf1 shows
                // their value.
                lbl_tlbf2.Text = Math.Round(bftotbon,2, MidpointRounding.AwayFromZero).ToString();

                //by pos
                chart_bf_zi_gest.Series["bfLei1"].Points.Clear();
                chart_bf_luna_gest.Series["bfLei1"].Points.Clear();
                // The day range runs from 00:00:00 to 23:59:59 of dataCur.
                DateTime dela0 = new DateTime(dataCur.Year, dataCur.Month, dataCur.Day, 0,0,0);
                DateTime pinala0 = new DateTime(dataCur.Year, dataCur.Month, dataCur.Day, 23, 59, 59);
                DateTime dela1 = new DateTime(dataCur.Year, dataCur.Month, 1, 0, 0, 0);
                // The month range runs from the first day at midnight to one second before the
                // next month, so for a 30-day month it ends on day 30 at 23:59:59.
                DateTime pinala1 = dela1.AddMonths(1).AddSeconds(-1);
                string sqlString_gest = "SELECT DENUMIRE,CODSYNC FROM GRUP_PRODUSE WHERE PARENT=0 ORDER BY DENUMIRE";
                FbCommand fbGetContune_gest = vfdbcon.CreateCommand();
                fbGetContune_gest.CommandText = sqlString_gest;
                FbDataReader dr_gest = fbGetContune_gest.ExecuteReader();
                // Each store gets two queries, one for the day and one for the month, and a bar is
                // added to each of the two per-store charts.
                while (dr_gest.Read())
                {
                    string gest_den = "";
                    if (!dr_gest.IsDBNull(0))
                    {
                        gest_den = dr_gest.GetString(0);
                    }
                    int gest_codsync = 0;
                    if (!dr_gest.IsDBNull(1))
                    {
                        gest_codsync = dr_gest.GetInt32(1);
                    }
                    decimal gest_val = 0;
                    FbCommand fbGetContune_gest_val = vfdbcon.CreateCommand();
                    string sqlString_gest_val = "SELECT SUM(VALOARE_CU_TVA) FROM BON_FISCAL WHERE DATA_ADD>='" + dela0.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<'" + pinala0.ToString(vfu.dblongdateformat) + "' AND POSNR=" + gest_codsync;
                    fbGetContune_gest_val.CommandText = sqlString_gest_val;
                    FbDataReader dr_gest_val = fbGetContune_gest_val.ExecuteReader();
                    if (dr_gest_val.Read())
                    {
                        if (!dr_gest_val.IsDBNull(0))
                        {
                            gest_val = dr_gest_val.GetDecimal(0);
                        }
                    }
                    dr_gest_val.Close();
                    dr_gest_val.Dispose();
                    fbGetContune_gest_val.Dispose();
                    gest_val = Math.Round(gest_val, 2, MidpointRounding.AwayFromZero);
                    int ptidx = chart_bf_zi_gest.Series["bfLei1"].Points.AddXY(gest_den, gest_val);
                    chart_bf_zi_gest.Series["bfLei1"].Points[ptidx].Color = PaletteColor();
                    // colorIdx is stepped back by one between the day and month PaletteColor calls
                    // for the same store.
                    colorIdx--;
                    gest_val = 0;
                    fbGetContune_gest_val = vfdbcon.CreateCommand();
                    sqlString_gest_val = "SELECT SUM(VALOARE_CU_TVA) FROM BON_FISCAL WHERE DATA_ADD>='" + dela1.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<'" + pinala1.ToString(vfu.dblongdateformat) + "' AND POSNR=" + gest_codsync;
                    fbGetContune_gest_val.CommandText = sqlString_gest_val;
                    dr_gest_val = fbGetContune_gest_val.ExecuteReader();
                    if (dr_gest_val.Read())
                    {
                        if (!dr_gest_val.IsDBNull(0))
                        {
                            gest_val = dr_gest_val.GetDecimal(0);
                        }
                    }
                    dr_gest_val.Close();
                    dr_gest_val.Dispose();
                    fbGetContune_gest_val.Dispose();
                    gest_val = Math.Round(gest_val, 2, MidpointRounding.AwayFromZero);
                    ptidx = chart_bf_luna_gest.Series["bfLei1"].Points.AddXY(gest_den, gest_val);
                    chart_bf_luna_gest.Series["bfLei1"].Points[ptidx].Color = PaletteColor();
                }
                // The store reader is closed only after every inner query has finished, because
                // those queries run while it is still open.
                dr_gest.Close();
                dr_gest.Dispose();
                fbGetContune_gest.Dispose();
                chart_bf_zi_gest.Invalidate();
                colorIdx =1;
            }
            catch (Exception ex)
            {
                mylog.ShowError("Eroare citire date BF Anual! " + ex.ToString());
            }

        }

        private void btn_go_fact_Click(object sender, EventArgs e)
        {
            GoFacturiAnuale();
        }

        /// <summary>
        /// Changing tab only starts the timer, so the report loads on its tick and not inside the
        /// tab-change event.
        /// </summary>
        private void tabControl_rap_SelectedIndexChanged(object sender, EventArgs e)
        {
            timerload.Start();
        }

        private void timerload_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so each tab change loads only once.
            timerload.Stop();
            // The Wait form stays up while the chosen loader runs synchronously and is disposed
            // afterwards.
            Wait wd = new Wait("Colectez date...Așteptati vă rog!");
            wd.StartPosition = FormStartPosition.CenterParent;
            wd.BringToFront();
            wd.Show();
            // Only the loader matching the selected tab page runs. A tab not listed here loads
            // nothing.
            if (tabControl_rap.SelectedTab == tp_facturareAn)
            {
                GoFacturiAnuale();
            }
            if (tabControl_rap.SelectedTab == tp_topClienti)
            {
                GoTopClienti();
            }
            if (tabControl_rap.SelectedTab == tp_topProduse)
            {
                GoTopProduse();
            }
            if (tabControl_rap.SelectedTab == tp_bfzi)
            {
                GoBfZilnic();
            }
            if (tabControl_rap.SelectedTab == tp_bfan)
            {
                GoBfAnuale();
            }
            wd.Dispose();
        }

        private void btn_goclientitop_Click(object sender, EventArgs e)
        {
            GoTopClienti();
        }

        private void btn_topprod_Click(object sender, EventArgs e)
        {
            GoTopProduse();
        }

        private void btn_gen_bfrap_Click(object sender, EventArgs e)
        {
            GoBfAnuale();
        }

        #region api rap web

        /// <summary>
        /// Fetches sales entries between the two dates from the Rapoarte endpoint and imports them,
        /// returning the number of entries received. It creates missing stores and products, writes
        /// receipt headers and lines, lowers stock, and moves LastEntry to each entry's document
        /// time, so after a full batch LastEntry holds the last entry's time.
        /// </summary>
        private int DownloadData(DateTime dela,DateTime pinala)
        {
            int countentries = 0;
            string lp = "";
            try
            {
                //Download Data
                var client = new RestClient(vfu.ApiWebServerLive);
                // cod_client comes from ApiCode, which InitSync loads, and the dates are formatted
                // with vfu.WebApidateformat.
                var request = new RestRequest("Rapoarte", Method.GET);
                request.AddQueryParameter("cod_client", ApiCode);
                request.AddQueryParameter("dela", dela.ToString(vfu.WebApidateformat));
                request.AddQueryParameter("la", pinala.ToString(vfu.WebApidateformat));
                var json = client.Execute(request).Content;
                // A response body that deserializes to null makes items.Count throw, so the catch
                // reports the error and the method returns 0.
                List<Vanzari> items = JsonConvert.DeserializeObject<List<Vanzari>>(json);
                // The count is set before any entry is imported, so the full batch size is
                // returned even if importing stops partway on an exception.
                countentries = items.Count;
                for (int i=0;i< countentries;i++)
                {
                    string prodid = items[i].PROD_ID;
                   
                    //check if category exists else create it
                    int ctegid = vfu.GetIdCategorie(items[i].GESTIUNE_NUME, true,false);
                    if (ctegid<=0)
                    {

                        int gestCodSync = 0;
                        int.TryParse(items[i].GESTIUNEID,out gestCodSync);
                        // Answering Yes keeps GESTIUNEID as the new store's CODSYNC. Answering No
                        // stores 0, which makes the sync check below skip that store's receipts.
                        if (MessageBox.Show("Gestiune noua gasita: "+ items[i].GESTIUNE_NUME + "\n Aceasta gestiune va fi sincronizata?", "Gestiune noua", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            gestCodSync = 0;
                        }
                        //find next id
                        FbCommand FbAddCommand = vfdbcon.CreateCommand();
                        FbAddCommand.CommandText = "SELECT max(ID) FROM GRUP_PRODUSE";
                        FbDataReader dr_maxid_gp = FbAddCommand.ExecuteReader(CommandBehavior.SingleRow);
                        // The new ID is max(ID) + 1, so an empty table starts at 1.
                        int next_group_id = 0;
                        if (dr_maxid_gp.Read() && !dr_maxid_gp.IsDBNull(0))
                        {
                            next_group_id = dr_maxid_gp.GetInt32(0);
                        }
                        ctegid = next_group_id + 1;
                        dr_maxid_gp.Close();
                        dr_maxid_gp.Dispose();
                        FbAddCommand = vfdbcon.CreateCommand();
                        // The new group is stored with PARENT = 0, so the report queries above
                        // treat it as a store. Only the name is passed as a parameter.
                        string sqlString = "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,STATUS,DEFSEL,EXTRAOPT,CASA_GRUP,PARENT,PRINTER,CODSYNC) "
                                           + "VALUES("
                                           + ctegid + ","
                                           + "@denumire,"
                                           + "'OK',"
                                           + "'NO',"
                                           + "'',1,0,1,"
                                           + gestCodSync
                                           + ")";
                        FbAddCommand.CommandText = sqlString;
                        FbAddCommand.Parameters.AddWithValue("@denumire", items[i].GESTIUNE_NUME);
                        FbAddCommand.ExecuteNonQuery();
                        FbAddCommand.Dispose();
                    }

                    //detailed data  doc
                    int user_id = 0;
                    int anulbf = 2000;
                    int lunabf = 0;
                    int zibf = 0;
                    int orabf = 0;
                    int minbf = 0;
                    int sbf = 0;
                    // DOCDATA is read as a date and a time separated by a space, with '-' between
                    // year, month and day and ':' between hour, minute and second. Parts that fail
                    // to parse keep their defaults.
                    string[] xts = items[i].DOCDATA.Split(' ');
                    if (xts.Length > 1)
                    {
                        
                        string[] dstr = xts[0].Split('-');
                        if (dstr.Length > 2)
                        {
                            int.TryParse(dstr[0], out anulbf);
                            int.TryParse(dstr[1], out lunabf);
                            int.TryParse(dstr[2], out zibf);
                            
                        }
                        string[] hstr = xts[1].Split(':');
                        if (hstr.Length > 2)
                        {
                            int.TryParse(hstr[0], out orabf);
                            int.TryParse(hstr[1], out minbf);
                            int.TryParse(hstr[2], out sbf);
                        }
                    }
                    // If DOCDATA has no space, the month and day stay 0, this constructor throws
                    // ArgumentOutOfRangeException, and the catch ends the whole batch. When it
                    // succeeds, this time becomes LastEntry at the end of the pass.
                    DateTime lastenty = new DateTime(anulbf, lunabf, zibf, orabf, minbf, sbf);

                    //val totala
                    decimal BruttoSV=0;
                    // BRUT, TVA_VAL and VALINV are parsed with the current culture, and any value
                    // that does not parse counts as 0.
                    decimal.TryParse(items[i].BRUT, out BruttoSV);
                    decimal TvaValSV = 0;
                    decimal.TryParse(items[i].TVA_VAL, out TvaValSV);
                    decimal ValBazaInv = 0;
                    decimal.TryParse(items[i].VALINV, out ValBazaInv);

                    // The net unit price is the gross price minus the VAT amount, for example
                    // 11.90 - 1.90 = 10.00.
                    decimal NettSV = BruttoSV - TvaValSV;
                    decimal total = 0;
                    decimal rest = 0;
                    decimal cashincdoc = 0;
                    decimal totalronpb = 0;
                    int id_tva = default_tva_id;
                    string sarr = "";
                    decimal cant = 0;
                    decimal.TryParse(items[i].CANT, out cant);
                    int wabid = 0;
                    int.TryParse(items[i].id, out wabid);
                    // Only entries whose DOCTYPE is "bf", in any letter case, create receipts.
                    // Other types only get the store check and the LastEntry update.
                    if (items[i].DOCTYPE.ToLower() == "bf")
                    {



                        //cauta prod in cache, daca l-a cunoscut, atunci e deja in acest bon
                        int newbfid = 0;
                        // A line already imported with this WEBAPI_ID gives a non-zero BON_ID, and
                        // the whole import of this entry is then skipped, so repeating a sync
                        // window does not duplicate lines.
                        string sqlbfprodWebApi = "SELECT BON_ID FROM BON_FISCAL_PROD WHERE WEBAPI_ID=" + wabid;
                        FbCommand fbNewBfCWeAPI = vfdbcon.CreateCommand();
                        fbNewBfCWeAPI.CommandText = sqlbfprodWebApi;
                        FbDataReader drbfwAPI = fbNewBfCWeAPI.ExecuteReader(CommandBehavior.SingleRow);
                        if (drbfwAPI.Read() && !drbfwAPI.IsDBNull(0))
                        {
                            newbfid = drbfwAPI.GetInt32(0);
                        }
                        drbfwAPI.Close();
                        drbfwAPI.Dispose();
                        fbNewBfCWeAPI.Dispose();
                        // Receipts are imported only for stores whose CODSYNC is greater than 0.
                        if (newbfid<=0 && vfu.GetGestCodSync(ctegid) > 0)
                        {
                            //daca nu, cauta il inregistrat pe bf

                            FbCommand fbNewBfC = vfdbcon.CreateCommand();
                            // An existing header with the same document number and POSNR receives
                            // this line, so several lines of one receipt add up in one row.
                            fbNewBfC.CommandText = "SELECT ID FROM BON_FISCAL WHERE NR = @docnr AND POSNR=@posnr";
                            fbNewBfC.Parameters.AddWithValue("@docnr", items[i].DOCNR);
                            fbNewBfC.Parameters.AddWithValue("@posnr", items[i].POSNR);
                            FbDataReader drbf = fbNewBfC.ExecuteReader(CommandBehavior.SingleRow);
                            if (drbf.Read() && !drbf.IsDBNull(0))
                            {
                                newbfid = drbf.GetInt32(0);
                            }
                            drbf.Close();
                            drbf.Dispose();
                            fbNewBfC.Dispose();


                            //calcul valori doc, foloesc variabile existente
                            decimal total_fara_tva = Math.Round(NettSV * cant, 2, MidpointRounding.AwayFromZero);
                            // Line totals are the unit values times the quantity, each rounded to
                            // 2 places: BRUT 11.90, TVA 1.90 and CANT 2 give 23.80 gross, 3.80 VAT
                            // and 20.00 net.
                            decimal total_cu_tva = Math.Round(BruttoSV * cant, 2, MidpointRounding.AwayFromZero);
                            decimal total_tva = Math.Round(TvaValSV * cant, 2, MidpointRounding.AwayFromZero);
                            total = total_cu_tva;
                            //inregistrez pe bf daca nu exista
                            if (newbfid <= 0)
                            {
                                //adaug pe bf doc
                                sarr = "INSERT INTO BON_FISCAL(" +
                                               "NR, " +
                                               "ANGAJAT_ID," +
                                               "DATA_ADD," +
                                               "VALOARE_FARA_TVA," +
                                               "VALOARE_TVA," +
                                               "VALOARE_CU_TVA," +
                                               "STATUS," +
                                               "CLIENT_ID," +
                                               "NOTASUBS," +
                                               "POSNR," +
                                               "CASH," +
                                               "CARD," +
                                               "CEC," +
                                               "TICHET) " +
                                               "VALUES (" +
                                               "@docnr," +
                                               user_id + "," +
                                               "'" + lastenty.ToString(vfu.dbextradateformat) + "'," +
                                               "" + total_fara_tva + "," +
                                               "" + total_tva + "," +
                                               "" + total_cu_tva + "," +
                                               "'CLOSED'" + "," +
                                               "-1" + "," +
                                               "''," +
                                               "@posnr, " +
                                               "" + total + "," +
                                               "" + cashincdoc + "," +
                                               "" + totalronpb + "," +
                                               "" + rest + ") " +
                                               "RETURNING ID";
                                // The header is inserted as CLOSED for client -1, the full gross
                                // value goes into CASH, and RETURNING ID gives the new receipt ID
                                // used for the line below.
                                FbCommand fbAdd4Command = vfdbcon.CreateCommand();
                                fbAdd4Command.CommandText = sarr;
                                fbAdd4Command.Parameters.AddWithValue("@docnr", items[i].DOCNR);
                                fbAdd4Command.Parameters.AddWithValue("@posnr", items[i].GESTIUNEID);
                                newbfid = (int)fbAdd4Command.ExecuteScalar();
                                fbAdd4Command.Dispose();
                            }
                            else
                            {
                                //fac update pe doc
                                sarr = "UPDATE BON_FISCAL SET " +
                                               "VALOARE_FARA_TVA=VALOARE_FARA_TVA+" + total_fara_tva + ", " +
                                               "VALOARE_TVA=VALOARE_TVA+" + total_tva + "," +
                                               "VALOARE_CU_TVA=VALOARE_CU_TVA+" + total_cu_tva + "," +
                                               "CASH=CASH+" + total +
                                               " WHERE ID=" + newbfid;
                                // For an existing header, the line's totals are added to its
                                // stored values instead of replacing them.
                                FbCommand fbAdd4Command = vfdbcon.CreateCommand();
                                fbAdd4Command.CommandText = sarr;
                                fbAdd4Command.ExecuteNonQuery();
                                fbAdd4Command.Dispose();
                            }

                            //Check if product exists else add it
                            int grpid = vfu.GetIdCategorie(items[i].CATEGORIE_NUME, false, true);
                            decimal stoc_actual = 0;
                            // A product that GetIdMProdus does not find (a result below 0) is
                            // created in the group resolved from CATEGORIE_NUME, with stock 0, the
                            // entry's net and gross prices and the default unit and VAT rate.
                            if (vfu.GetIdMProdus(items[i].PROD_ID) < 0)
                            {
                                int um_id = default_um_id;
                                FbCommand fbNewIDMC = vfdbcon.CreateCommand();
                                fbNewIDMC.CommandText = "SELECT max(IDM) FROM PRODUSE";
                                FbDataReader drNewIDMC = fbNewIDMC.ExecuteReader(CommandBehavior.SingleRow);
                                int ixidm = 0;
                                if (drNewIDMC.Read() && !drNewIDMC.IsDBNull(0))
                                {
                                    ixidm = drNewIDMC.GetInt32(0);
                                }
                                // IDM is max(IDM) + 1, so an empty PRODUSE table starts at 1.
                                int newidm = ixidm + 1;
                                drNewIDMC.Close();
                                drNewIDMC.Dispose();
                                fbNewIDMC = vfdbcon.CreateCommand();
                                sarr = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,TVA_ID,BRUT,PRODTYPE,VOLUM,DESCRIERE,VALOARE,UNITATI,DEPARTAMENT,DISCOUNT,MAXDISCOUNT,SKU) " +
                                                   "VALUES (" +
                                                   "'" + newidm + "'," +
                                                   "@prodid," +
                                                   "@nume," +
                                                   "" + grpid + "," +
                                                   "0," +
                                                   "" + NettSV + "," +
                                                   "" + um_id + "," +
                                                   "0" + "," +
                                                   "'OK'" + "," +
                                                   "@barcode," +
                                                   "" + id_tva + "," +
                                                   "" + BruttoSV + "," +
                                                   "@prodtype," +
                                                   "" + 0 + "," +
                                                   "''," +
                                                   "" + ValBazaInv + "," +
                                                   "" + 1 + "," +
                                                   "" + 1 + "," +
                                                   "" + 0 + "," +
                                                   "" + 0 + "," +
                                                   "''" +
                                                   ")";
                                fbNewIDMC.CommandText = sarr;
                                fbNewIDMC.Parameters.AddWithValue("@prodid", items[i].PROD_ID);
                                fbNewIDMC.Parameters.AddWithValue("@nume", items[i].NUME);
                                fbNewIDMC.Parameters.AddWithValue("@barcode", items[i].BARCODE);
                                fbNewIDMC.Parameters.AddWithValue("@prodtype", items[i].PRODTYPE);
                                fbNewIDMC.ExecuteNonQuery();
                                fbNewIDMC.Dispose();
                        }

                        //=========================
                        //trecere pe bonuri produse
                            sarr = "INSERT INTO BON_FISCAL_PROD(BON_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DISCOUNT,VALOARE_FARA_DISCOUNT,VALOARE_DISCOUNT,WEBAPI_ID) " +
                                "VALUES (" + newbfid + ",@prodid,@produs," + cant + "," + id_tva + "," + NettSV + "," + TvaValSV + "," + BruttoSV + ",@discsut," + BruttoSV + ",@discval,"+wabid+ ")";
                            // The line stores WEBAPI_ID = wabid, which the duplicate check above
                            // looks up on later syncs.
                            FbCommand fbAdd4CommandProd = vfdbcon.CreateCommand();
                            fbAdd4CommandProd.CommandText = sarr;
                            fbAdd4CommandProd.Parameters.AddWithValue("@prodid", prodid);
                            fbAdd4CommandProd.Parameters.AddWithValue("@produs", items[i].NUME);
                            fbAdd4CommandProd.Parameters.AddWithValue("@discsut", items[i].DISC_SUT);
                            fbAdd4CommandProd.Parameters.AddWithValue("@discval", items[i].DISC_VAL);
                            fbAdd4CommandProd.ExecuteNonQuery();
                            fbAdd4CommandProd.Dispose();
                            //recalculeaza stocul



                            stoc_actual = vfu.GetStocProdus(prodid, ctegid) - cant;

                            // The stock move is labelled with the store name and the receipt ID
                            // and dated with the import time, not the receipt time.
                            vfu.SetStocProdus(prodid, stoc_actual, ctegid, "BF PL." + items[i].GESTIUNE_NUME + " Bf." + newbfid, "CASA", BruttoSV, DateTime.Now, user_id);

                        }


                    }
                    //salvez data ultimei intrari
                    
                    LastEntry = lastenty;
                    
                }
            }
            catch (Exception ex)
            {
                mylog.ShowError("AnalizaEroare -INITSync! " + ex.ToString()+ " line:" +lp);
            }
            // btn_sync_Click compares this count with 199 to decide whether to ask for another
            // batch.
            return countentries;
        }

        /// <summary>
        /// Loads ApiCode and checks the licence date of the reporting module. If it has not
        /// expired, it enables btn_sync and restores LastEntry from the stored sync point. Any API
        /// error is shown through mylog.ShowError.
        /// </summary>
        private void InitSync()
        {
            try
            {
                //check acces
                ApiCode = vfu.API_get_usercode();
                DateTime dtlic;
                vfu.API_get_Module("Andro.RAPV", out dtlic);
                // A licence year of 2000 or earlier leaves the sync button and labels as they are.
                if (dtlic.Year>2000)
                {
                    // Days counts whole days only, so a licence expiring later today gives 0 and
                    // is shown as expired.
                    int expdays = (dtlic - DateTime.Now).Days;
                    if (expdays > 0)
                    {
                        lbl_licval.Text = expdays + " zile";
                        btn_sync.Enabled = true;
                        LastEntry = vfu.Api_get_LastSyncWebApi();
                        lbl_last_entry.Text = LastEntry.ToString(vfu.fullclientdateformat);
                    }
                    else
                    {
                        btn_sync.Enabled = false;
                        lbl_licval.Text = "expirat";
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.ShowError("AnalizaEroare -INITSync! " + ex.ToString());
            }
        }

        /// <summary>
        /// The first click runs the sync loop and a second click during it asks the loop to stop.
        /// Sync is only allowed when vfu.API_get_sync_modules("rapcentral") returns true.
        /// </summary>
        private void btn_sync_Click(object sender, EventArgs e)
        {
            if (vfu.API_get_sync_modules("rapcentral"))
            {
                if (!refreshing)
                {
                    lbl_wait.Text = "Asteptati!";
                    lbl_wait.Visible = true;
                    refreshing = true;
                    Application.DoEvents();
                    // np starts at 200 so the first batch always runs. After that, the loop
                    // continues while a batch returned 200 or more entries and no stop was
                    // requested.
                    int np = 200;
                    while (np > 199 && !stop)
                    {
                        var htkarr = LastEntry;
                        np = DownloadData(LastEntry, DateTime.Now);
                        lbl_last_sync.Text = DateTime.Now.ToString(vfu.fullclientdateformat);
                        lbl_last_entry.Text = LastEntry.ToString(vfu.fullclientdateformat);
                        // If a batch did not move LastEntry, it is pushed one second forward so
                        // the next request does not start from the same instant again.
                        if (htkarr==LastEntry)
                        {
                            LastEntry = LastEntry.AddSeconds(1);
                        }
                        // The sync point is saved after every batch, so an interrupted sync
                        // resumes from the last batch that finished.
                        vfu.Api_set_LastSyncWebApi(LastEntry);
                        Application.DoEvents();
                    }
                    refreshing = false;
                    lbl_wait.Visible = false;
                    Application.DoEvents();
                    stop = false;
                }
                else
                {
                    // Application.DoEvents inside the loop lets this second click run. Setting
                    // stop ends the loop after the current batch, and the loop clears stop again
                    // when it finishes.
                    stop = true;
                    lbl_wait.Text = "Oprire...";
                    Application.DoEvents();
                }
            }
            else
            {
                MessageBox.Show("Operatiune disponibila doar de pe serverul central!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// The previous and next day buttons move dataCur by one day and reload the daily view.
        /// </summary>
        private void btn_zilebfprev_Click(object sender, EventArgs e)
        {
            dataCur = dataCur.AddDays(-1);
            GoBfZilnic();
        }

        private void btn_zilebfnext_Click(object sender, EventArgs e)
        {
            dataCur = dataCur.AddDays(+1);
            GoBfZilnic();
        }

        private void ShowZiCurBf()
        {
            // dataCur is shown as year and short month name in one label and the day number in the
            // other.
            lbl_bf_zicur1.Text = dataCur.ToString("yyyy MMM");
            lbl_bf_zicur2.Text = dataCur.ToString("dd");
        }

        private void combo_posnr_bf_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The reload is skipped while working is set, so setting the combo from code does not
            // trigger a query.
            if (!working)
            {
                GoBfZilnic();
            }
        }

        /// <summary>
        /// AddMonths keeps the day where it can and clamps it otherwise, so the 31st moved to a
        /// 30-day month becomes the 30th.
        /// </summary>
        private void btn_lunibfprev_Click(object sender, EventArgs e)
        {
            dataCur=dataCur.AddMonths(-1);
            GoBfZilnic();
        }

        private void btn_lunibfnext_Click(object sender, EventArgs e)
        {
            dataCur = dataCur.AddMonths(1);
            GoBfZilnic();
        }

        /// <summary>
        /// Disposes the components container, when there is one, before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
