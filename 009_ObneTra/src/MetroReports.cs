/*
 * Lists, for each day of the month picked in dtLuna, the rows stored in METRO_RAPOARTE and lets
 * the user resend one day's reports or a whole month's. FillReportList queries the table one day
 * at a time to fill dataGridView_rep, adding a "NOT FOUND" row for any day without a stored
 * report. Each resend goes through TrimiteRapoarteZi, which deletes that day's rows and then calls
 * MetroApi.SendReports; the list is rebuilt afterwards. Errors go to the log rather than to the
 * user.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Text;
using System.Globalization;

using System.Windows.Forms;

namespace ObneTra
{
    public partial class MetroReports : Form
    {
        /// <summary>
        /// Supplied by the caller; this form only creates commands on it and never opens or closes
        /// it.
        /// </summary>
        private FbConnection vfdbcon;

        private vflog mylog;
        private VFUtils vfu;

        public MetroReports(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            InitializeComponent();
            vfu.SetTableStyle(dataGridView_rep, "Tbl_Gri");
            // The wait panel stays hidden until a resend starts, and the list is filled once for
            // the picker's starting value.
            this.panel_wait.Visible = false;
            FillReportList();

        }

        private void FillReportList()
        {
            try
            {
                dataGridView_rep.Rows.Clear();
                DateTime F = new DateTime(dtLuna.Value.Year, dtLuna.Value.Month , 1, 0, 0, 0);
                // L is the last second of the month: for a 30-day month, day 1 plus one month
                // minus one second is 23:59:59 on day 30, so the loop visits every day at
                // midnight.
                DateTime L = new DateTime(dtLuna.Value.Year, dtLuna.Value.Month, 1, 0, 0, 0).AddMonths(1).AddSeconds(-1);

                // Rows.Add() appends an empty row whose cells are then set through Rows[i], so i
                // must equal the row count; this holds only because the grid was cleared first.
                int i = 0;
                for (DateTime d = F; d <= L; d = d.AddDays(1))
                {
                    bool found = false;
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = "SELECT RAPID,RAPTYPE,DATA_SEND,DATA_SHED,STARE FROM METRO_RAPOARTE WHERE DATA_SHED=@dshed ORDER BY RAPTYPE";
                    fbcmd.Parameters.AddWithValue("@dshed", d.ToString(vfu.dbdateformat));
                    FbDataReader fbrd = fbcmd.ExecuteReader();
                    while (fbrd.Read())
                    {
                        found = true;
                        int
                            RapId = 0;
                        if (!fbrd.IsDBNull(0)) { RapId = fbrd.GetInt32(0); };
                        string
                            RapType = "";
                        if (!fbrd.IsDBNull(1)) { RapType = fbrd.GetString(1); };
                        // A NULL send date falls back to DateTime.Now, so an unsent report shows
                        // today's date under "Trimis la".
                        DateTime
                            RapSent = DateTime.Now;
                        if (!fbrd.IsDBNull(2)) { RapSent = fbrd.GetDateTime(2); };
                        DateTime
                            RapDate = DateTime.Now;
                        if (!fbrd.IsDBNull(3)) { RapDate = fbrd.GetDateTime(3); };
                        string
                            RapStatus = "";
                        if (!fbrd.IsDBNull(4)) { RapStatus = fbrd.GetString(4); };

                        dataGridView_rep.Rows.Add();
                        dataGridView_rep.Rows[i].Cells["RapIdColumn"].Value = RapId;
                        dataGridView_rep.Rows[i].Cells["RapTypeColumn"].Value = RapType;
                        dataGridView_rep.Rows[i].Cells["RapDataColumn"].Value = RapDate.ToString("yyyy.MM.dd");
                        dataGridView_rep.Rows[i].Cells["RapSentColumn"].Value = RapSent.ToString("yyyy.MM.dd");
                        dataGridView_rep.Rows[i].Cells["SendColumn"].Value = "Trimite";


                        i++;
                    }
                    fbrd.Close();
                    fbrd.Dispose();
                    fbcmd.Dispose();
                    // The placeholder still carries the day's date, so its Send button can be
                    // parsed and used like any other row.
                    if(!found)
                    {
                        dataGridView_rep.Rows.Add();
                        dataGridView_rep.Rows[i].Cells["RapIdColumn"].Value = 0;
                        dataGridView_rep.Rows[i].Cells["RapTypeColumn"].Value = "NOT FOUND";
                        dataGridView_rep.Rows[i].Cells["RapDataColumn"].Value = d.ToString("yyyy.MM.dd");
                        dataGridView_rep.Rows[i].Cells["RapSentColumn"].Value = "MISS";
                        dataGridView_rep.Rows[i].Cells["SendColumn"].Value = "Trimite";
                        i++;
                    }

                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MetroReports::FillList: " + ex.ToString());

            }
        }

        private void btn_rap_Click(object sender, EventArgs e)
        {
            FillReportList();
        }

        private void dataGridView_rep_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == this.SendColumn.Index && e.RowIndex > -1)
                {
                    // The date is read back from the display text written as "yyyy.MM.dd", so the
                    // same pattern and invariant culture restore the day.
                    DateTime dprap = DateTime.ParseExact(dataGridView_rep.Rows[e.RowIndex].Cells["RapDataColumn"].Value.ToString(), "yyyy.MM.dd", CultureInfo.InvariantCulture);

                    TrimiteRapoarteZi(dprap);
                    FillReportList();

                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("MetroReports::dataGridView_rep_CellContentClick: " + ex.ToString());

            }

        }

        private void TrimiteRapoarteZi(DateTime rapdate)
        {
            try
            {
                panel_wait.Visible = true;
                lbl_wait.Text = "Retrimit date pe: " + rapdate.ToString(vfu.clientdateformat);
                // Lets the wait panel paint before the delete and send block the UI thread.
                Application.DoEvents();
                FbCommand fbcmddel = vfdbcon.CreateCommand();
                fbcmddel.CommandText = "DELETE FROM METRO_RAPOARTE WHERE DATA_SHED=@dshed";
                fbcmddel.Parameters.AddWithValue("@dshed", rapdate.ToString(vfu.dbdateformat));
                // The day's rows are gone before sending starts; if SendReports throws, the catch
                // only logs, the deleted rows are not restored and the wait panel stays visible.
                fbcmddel.ExecuteNonQuery();
                fbcmddel.Dispose();
                MetroApi mapi = new MetroApi(vfdbcon, vfu);
                mapi.SendReports(rapdate, "manual-" + vfu.loggedusername);
                panel_wait.Visible = false;

            }
            catch (Exception ex)
            {
                mylog.LogMessage("MetroReports::dataGridView_rep_CellContentClick: " + ex.ToString());

            }

        }

        private void btn_lunar_Click(object sender, EventArgs e)
        {

            DateTime SelectedDate = dtLuna.Value;
            if (MessageBox.Show("Retrimit toate rapoartele pe luna " + SelectedDate.Month.ToString() + " / " + SelectedDate.Year.ToString()+"?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                DateTime F = new DateTime(SelectedDate.Year, SelectedDate.Month, 1, 0, 0, 0);
                DateTime L = new DateTime(SelectedDate.Year, SelectedDate.Month, 1, 0, 0, 0).AddMonths(1).AddSeconds(-1);
                // Using < instead of <= still covers every day, because the last midnight is
                // earlier than L's 23:59:59.
                for(DateTime d=F;d<L;d=d.AddDays(1))
                {
                    TrimiteRapoarteZi(d);
                }
                // The list is reloaded once, after all days have been resent.
                FillReportList();

            }

        }

    }

}
