using System;
using System.Diagnostics;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace Hotel
{
    /// <summary>
    /// The invoices issued in a period, with the hotel tax (product codprodus_taxa_hoteliera) split
    /// from the lodging, listed into the grid that FacturiEmisePrinter prints: the hotel-tax list
    /// or the general list.
    /// </summary>
    public partial class ListaFacturiEmise : Form
    {
        FbConnection vfdbcon;
        HotelUtils hut;
        VFUtils vfuvf;
        vflog mylog;

        public ListaFacturiEmise(FbConnection vfdbcon, HotelUtils hut, VFUtils vfuvf)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.hut = hut;
            this.vfuvf = vfuvf;
            mylog = new vflog();
            dt_dela.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dt_pinala.Value = DateTime.Today;
        }

        public void LoadFacturi()
        {
            // On a query error, rows already read stay in the grid and the exception is only
            // logged.
            dgv_facturi.Rows.Clear();
            try
            {
                using (FbCommand cmd = vfdbcon.CreateCommand())
                {
                    cmd.CommandText = "SELECT f.ID,f.DATA_EMITERII,f.DATA_PLATII,f.SERIA,f.NR,d.NUMEFIRMA,f.VALOARE_CU_TVA,f.ACHITAT," +
                        "(SELECT SUM(p.CANTITATEA*p.PRET_FINAL_FARA_TVA) FROM FACTURI_PROD p WHERE p.FACT_ID=f.ID AND p.PROD_ID=@taxa) " +
                        "FROM FACTURI f LEFT JOIN DISTRIBUITORI d ON d.ID=f.BENEFICIAR WHERE f.DATA_EMITERII>=@dela AND f.DATA_EMITERII<@pinala ORDER BY f.DATA_EMITERII,f.NR";
                    cmd.Parameters.AddWithValue("@taxa", vfuvf.codprodus_taxa_hoteliera);
                    cmd.Parameters.AddWithValue("@dela", dt_dela.Value.Date);
                    // The exclusive bound one day past the end date keeps invoices issued at any
                    // time on that day; for 31.05 the query takes DATA_EMITERII < 01.06.
                    cmd.Parameters.AddWithValue("@pinala", dt_pinala.Value.Date.AddDays(1));
                    using (FbDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            decimal total = r.IsDBNull(6) ? 0 : r.GetDecimal(6);
                            // NULL from the subquery means the invoice has no hotel-tax line.
                            // Rounding comes before the filter and the split: total 250.00 with
                            // taxa 12.50 gives Cazare 237.50.
                            decimal taxa = r.IsDBNull(8) ? 0 : Math.Round(r.GetDecimal(8), 2);
                            if (check_taxa.Checked && taxa == 0) continue;
                            DateTime data = r.IsDBNull(1) ? DateTime.MinValue : r.GetDateTime(1);
                            // Values follow the grid's column order; total fills both Total and
                            // the hidden Suma, and a missing due date falls back to the issue
                            // date.
                            dgv_facturi.Rows.Add(r.GetInt32(0), data, r.IsDBNull(2) ? data : r.GetDateTime(2), r.IsDBNull(3) ? "" : r.GetString(3),
                                r.IsDBNull(4) ? "" : r.GetString(4), r.IsDBNull(5) ? "" : r.GetString(5), total - taxa, taxa, total, total, r.IsDBNull(7) ? "" : r.GetString(7));
                        }
                }
            }
            catch (Exception ex) { mylog.LogMessage("ListaFacturiEmise:LoadFacturi " + ex.ToString()); }
        }

        private void btn_afiseaza_Click(object sender, EventArgs e)
        {
            LoadFacturi();
        }

        private void btn_print_taxa_Click(object sender, EventArgs e)
        {
            ShowPdf(new FacturiEmisePrinter(vfdbcon, hut).PrintFacturiEmise(dgv_facturi, false));
        }

        private void btn_print_Click(object sender, EventArgs e)
        {
            ShowPdf(new FacturiEmisePrinter(vfdbcon, hut).PrintFactura(dgv_facturi, false));
        }

        private static void ShowPdf(string pdf)
        {
            // An empty path means no file was produced, so no viewer is started.
            if (pdf != "") Process.Start("RalvoRo.exe", "\"" + System.IO.Path.GetFullPath(pdf) + "\"");
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
