using System;
using System.Diagnostics;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Lists the price-change reports (MODIFICARI_PRET_PV) between two dates and writes the PDF
    /// of the selected one, or the month summary, through RapModifPretPdf.
    /// </summary>
    public partial class RapModifPret : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;

        public RapModifPret(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
            dt_from.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dt_to.Value = DateTime.Today;
        }

        private void LoadValues()
        {
            try
            {
                dataGridView_list.Rows.Clear();
                decimal total = 0;
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID,DATA_PV,GESTID,VALOARE_CU_TVA FROM MODIFICARI_PRET_PV WHERE DATA_PV>=@d1 AND DATA_PV<@d2 ORDER BY DATA_PV,ID";
                // Only the date part is used, so the lower bound starts at 00:00 whatever time the
                // picker holds.
                cmd.Parameters.AddWithValue("@d1", dt_from.Value.Date);
                // The upper bound is exclusive and set to the next midnight, so the whole last day
                // is included. For example, choosing the 15th gives DATA_PV < the 16th at 00:00.
                cmd.Parameters.AddWithValue("@d2", dt_to.Value.Date.AddDays(1));
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    // A missing value shows as 0 and adds nothing to the total.
                    decimal v = rd.IsDBNull(3) ? 0 : rd.GetDecimal(3);
                    total += v;
                    dataGridView_list.Rows.Add(rd.GetInt32(0), rd.IsDBNull(1) ? "" : rd.GetDateTime(1).ToString(vfu.fullclientdateformat),
                        rd.IsDBNull(2) ? "" : vfu.GetNumeCategorie(rd.GetInt32(2)), v);
                }
                rd.Close();
                cmd.Dispose();
                lbl_total.Text = dataGridView_list.Rows.Count + " procese verbale, diferenta totala: " + total;
            }
            catch (Exception ex)
            {
                // Errors are only logged. The grid keeps whatever rows were added before the
                // failure, and the label is not updated.
                mylog.LogMessage("RapModifPret:LoadValues(): " + ex.ToString());
            }
        }

        /// <summary>Writes the PDF of every price-change report of today (run after the Z report).</summary>
        public void AutoLoadDay()
        {
            // The grid must be filled first because it is the only source of the IDs. If loading
            // fails, no PDF is written.
            dt_from.Value = DateTime.Today;
            dt_to.Value = DateTime.Today;
            LoadValues();
            RapModifPretPdf pdf = new RapModifPretPdf(vfdbcon, vfu);
            foreach (DataGridViewRow r in dataGridView_list.Rows)
            {
                pdf.GenPdf(Convert.ToInt32(r.Cells["IdColumn"].Value));
            }
        }

        private void RapModifPret_Load(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void btn_cauta_Click(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void btn_tiparire_Click(object sender, EventArgs e)
        {
            // Without a selected row nothing is generated.
            if (dataGridView_list.SelectedRows.Count == 0) return;
            string pdf = new RapModifPretPdf(vfdbcon, vfu).GenPdf(Convert.ToInt32(dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value));
            Process.Start("RalvoRo.exe", pdf);
        }

        private void btn_luna_Click(object sender, EventArgs e)
        {
            // Only dt_from is passed, so dt_to has no effect on the month summary.
            string pdf = new RapModifPretPdf(vfdbcon, vfu).GenPdfLuna(dt_from.Value);
            Process.Start("RalvoRo.exe", pdf);
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
