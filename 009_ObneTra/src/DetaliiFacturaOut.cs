using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Shows an issued invoice (FACTURI) with its lines (FACTURI_PROD): client, date, issuer,
    /// totals, and per line the quantity, prices and value.
    /// </summary>
    public partial class DetaliiFacturaOut : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;

        public DetaliiFacturaOut(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
        }

        /// <summary>Loads invoice seria/nr; tip "F" is an issued invoice (the only kind kept in FACTURI).</summary>
        public void LoadFactura(string seria, int nr, string tip)
        {
            try
            {
                // Cleared first so an invoice that is not found never shows the previous invoice's
                // lines.
                dataGridView_list.Rows.Clear();
                int fact_id = -1;
                FbCommand cmd = vfdbcon.CreateCommand();
                // FIRST 1 with no ORDER BY: if several rows share seria/nr, only one of them is
                // shown.
                cmd.CommandText = "SELECT FIRST 1 ID,DATA_EMITERII,BENEFICIAR,ANGAJAT,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,ACHITAT,EXCHANGE_ID FROM FACTURI WHERE SERIA=@seria AND NR=@nr";
                cmd.Parameters.AddWithValue("@seria", seria);
                cmd.Parameters.AddWithValue("@nr", nr);
                FbDataReader rd = cmd.ExecuteReader();
                if (rd.Read())
                {
                    fact_id = rd.GetInt32(0);
                    Text = "Detalii factura " + seria + " " + nr;
                    lbl_factura.Text = "Factura seria " + seria + " nr. " + nr + " din " + (rd.IsDBNull(1) ? "" : rd.GetDateTime(1).ToString(vfu.clientdateformat))
                        + (rd.IsDBNull(3) ? "" : ", emisa de " + vfu.GetNumeAngajat(rd.GetInt32(3)));
                    lbl_client.Text = "Client: " + (rd.IsDBNull(2) ? "" : vfu.GetNumeDistribuitor(rd.GetInt32(2)));
                    lbl_total.Text = "Total fara TVA: " + rd.GetValue(4) + "   TVA: " + rd.GetValue(5) + "   Total: " + rd.GetValue(6) + " "
                        + (rd.IsDBNull(8) ? "" : vfu.GetExchangeText(rd.GetInt32(8))) + "   Achitat: " + rd.GetValue(7);
                }
                else
                {
                    lbl_factura.Text = "Factura " + seria + " " + nr + " nu exista!";
                }
                rd.Close();
                cmd.Dispose();
                // fact_id stays -1 when no invoice matched, so no lines are read and the grid
                // stays empty.
                if (fact_id < 0) return;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT PROD_ID,NUMEPROD,CANTITATEA,PRET_FINAL_FARA_TVA,TVA_VAL,BRUT FROM FACTURI_PROD WHERE FACT_ID=@id ORDER BY ID";
                cmd.Parameters.AddWithValue("@id", fact_id);
                rd = cmd.ExecuteReader();
                int nrcrt = 1;
                while (rd.Read())
                {
                    string prod = rd.IsDBNull(0) ? "" : rd.GetValue(0).ToString();
                    // A null or empty stored name falls back to a lookup by product code.
                    string nume = rd.IsDBNull(1) || rd.GetString(1).Length == 0 ? vfu.GetNumeProdus(prod) : rd.GetString(1);
                    decimal cant = rd.IsDBNull(2) ? 0 : rd.GetDecimal(2);
                    decimal brut = rd.IsDBNull(5) ? 0 : rd.GetDecimal(5);
                    // Line value is the gross unit price times quantity, rounded to 2 decimals
                    // with halves away from zero. For example 12.345 × 3 = 37.035 shows as 37.04.
                    // A null price or quantity counts as 0.
                    dataGridView_list.Rows.Add(nrcrt++, prod, nume, cant, rd.GetValue(3), rd.GetValue(4), brut, Math.Round(brut * cant, 2, MidpointRounding.AwayFromZero));
                }
                rd.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                // Errors are only logged, so labels and grid may be left partly filled.
                mylog.LogMessage("DetaliiFacturaOut:LoadFactura(" + seria + "," + nr + "," + tip + ") " + ex.ToString());
            }
        }
    }
}
