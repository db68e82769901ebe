using System;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace DormeTro
{
    /// <summary>
    /// Lists the last receipts and prints the chosen one again, as a payment note or as a fiscal
    /// receipt.
    /// </summary>
    public partial class RetiparireNotaPlataCaBf : Form
    {
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private vflog mylog = new vflog();

        public RetiparireNotaPlataCaBf(FbConnection vfdbcon, VFUtils vfu, string terminal_model, string terminal_ip, string terminal_port)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                // Only the 100 highest IDs are listed, newest first. Older receipts cannot be
                // picked here.
                cmd.CommandText = "SELECT FIRST 100 ID,DATA_ADD,VALOARE_CU_TVA,POSNR FROM BON_FISCAL ORDER BY ID DESC";
                IDataReader r = cmd.ExecuteReader();
                // A null date shows as empty text, and a null value or POS shows as 0. Column 0
                // must stay the receipt ID, because SelectedBon reads it.
                while (r.Read())
                    dgv_bonuri.Rows.Add(r.GetInt32(0), r.IsDBNull(1) ? "" : r.GetDateTime(1).ToString(vfu.fullclientdateformat),
                        r.IsDBNull(2) ? 0 : r.GetDecimal(2), r.IsDBNull(3) ? 0 : r.GetInt32(3));
                r.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RetiparireNotaPlataCaBf::Load " + ex);
            }
        }

        private int SelectedBon()
        {
            // With no current row this returns -1. Both print handlers treat any id <= 0 as
            // nothing to print.
            if (dgv_bonuri.CurrentRow == null) return -1;
            return Convert.ToInt32(dgv_bonuri.CurrentRow.Cells[0].Value);
        }

        private void btn_nota_Click(object sender, EventArgs e)
        {
            int id = SelectedBon();
            if (id > 0) new ProtocolPrinter(vfdbcon, vfu).PrintDocument(id);
        }

        private void btn_bf_Click(object sender, EventArgs e)
        {
            int id = SelectedBon();
            if (id <= 0) return;
            // Fiscal printing needs a registered version that can sell, unless BF_casa_sn is
            // exactly "0000000000".
            if (!((vfu.RegisteredVersion && vfu.ThisVersionCan_Sell) || vfu.BF_casa_sn == "0000000000"))
            {
                MessageBox.Show("Tiparirea bonului fiscal este posibil doar din versiunea inregistrata!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            string ret = new BFPrinterN(vfdbcon, vfu).PrintBonFiscal(id);
            // Both "OK" and an empty string count as success. Any other text is shown as the
            // printer's error.
            if (ret != "OK" && ret != "")
                MessageBox.Show("Eroare tiparire bon fiscal " + id + "!\n" + ret, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
