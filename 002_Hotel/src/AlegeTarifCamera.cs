using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace Hotel
{
    /// <summary>
    /// Tariff picker of the booking: the service products (or all products) with their gross
    /// price; the chosen one is returned in selected_id, selected_name and selected_brut.
    /// </summary>
    public partial class AlegeTarifCamera : Form
    {
        FbConnection vfdbcon;
        HotelUtils hut;
        VFUtils vfuvf;
        vflog mylog;

        /// <summary>
        /// These keep "" and 0 when the dialog is closed without a choice.
        /// </summary>
        public string selected_id = "";
        public string selected_name = "";
        public decimal selected_brut = 0;

        public AlegeTarifCamera(FbConnection vfdbcon, HotelUtils hut, VFUtils vfuvf)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.hut = hut;
            this.vfuvf = vfuvf;
            mylog = new vflog();
            LoadTarife();
        }

        private void LoadTarife()
        {
            dgv_tarife.Rows.Clear();
            // A failed query is only logged; the grid keeps whatever rows were read before it
            // failed.
            try
            {
                using (FbCommand cmd = vfdbcon.CreateCommand())
                {
                    // This is a case-insensitive substring match on the name, and an empty search
                    // lists every named product. Without 'Toate produsele', only the SERVICII type
                    // is listed.
                    cmd.CommandText = "SELECT ID, NUME, BRUT FROM PRODUSE WHERE UPPER(NUME) LIKE @nume" +
                        (check_toate.Checked ? "" : " AND PRODTYPE=@tip") + " ORDER BY NUME";
                    cmd.Parameters.AddWithValue("@nume", "%" + box_cauta.Text.Trim().ToUpper() + "%");
                    if (!check_toate.Checked) cmd.Parameters.AddWithValue("@tip", "SERVICII"); // the stored code (PROD_SERVICII is its label)
                    // A null price is added as 0m, so the decimal cast in btn_alege_Click holds
                    // for every row.
                    using (FbDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                            dgv_tarife.Rows.Add(r.GetString(0), r.IsDBNull(1) ? "" : r.GetString(1), r.IsDBNull(2) ? 0m : r.GetDecimal(2));
                }
            }
            catch (Exception ex) { mylog.LogMessage("AlegeTarifCamera:LoadTarife " + ex.ToString()); }
        }

        /// <summary>
        /// This handler is also wired to the checkbox, so the list reloads on every keystroke and
        /// toggle.
        /// </summary>
        private void box_cauta_TextChanged(object sender, EventArgs e)
        {
            LoadTarife();
        }

        private void btn_alege_Click(object sender, EventArgs e)
        {
            if (dgv_tarife.CurrentRow == null) return;
            selected_id = dgv_tarife.CurrentRow.Cells["IdColumn"].Value.ToString();
            selected_name = dgv_tarife.CurrentRow.Cells["NumeColumn"].Value.ToString();
            selected_brut = (decimal)dgv_tarife.CurrentRow.Cells["BrutColumn"].Value;
            Close();
        }

        private void dgv_tarife_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the header, which must not pick anything.
            if (e.RowIndex >= 0) btn_alege_Click(sender, e);
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
