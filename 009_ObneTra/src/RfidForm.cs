using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Pays a sale with the loyalty points of a client card (one point = one leu). The card is
    /// read into the box (an RFID reader types it followed by Enter). When the points cover the
    /// total they pay all of it; otherwise every point is used and the rest is paid in cash or
    /// by card. The points taken are written to FIDELIZARE; the caller reads incasat_ok,
    /// selected_client*, extra_plata(_tip), puncte_client and pctId (the FIDELIZARE row).
    /// </summary>
    public partial class RfidForm : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;
        private decimal total_plata;
        private decimal puncte_card = 0;

        public bool incasat_ok = false;
        public int selected_client = -1;
        public string selected_client_card = "";
        public string selected_client_name = "";
        public decimal extra_plata = 0;
        public string extra_plata_tip = "";
        public decimal puncte_client = 0;
        public int pctId = -1;

        public RfidForm(FbConnection vfdbcon, VFUtils vfu, decimal total_plata)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.total_plata = total_plata;
            mylog = new vflog();
        }

        private void RfidForm_Load(object sender, EventArgs e)
        {
            lbl_total.Text = "Total de plata: " + total_plata;
            ShowButtons();
            box_card.Focus();
        }

        private void ShowButtons()
        {
            bool gasit = selected_client > 0;
            // Both button sets stay hidden until a client is found, and points equal to the total
            // count as full payment.
            btn_puncte.Visible = gasit && puncte_card >= total_plata;
            btn_numerar.Visible = btn_card.Visible = gasit && puncte_card < total_plata;
            // A negative balance shows the full total as the rest.
            lbl_rest.Text = gasit && puncte_card < total_plata ? "Rest de plata: " + (total_plata - Math.Max(puncte_card, 0)) : "";
        }

        private void box_card_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            // Stops the Enter sent by the reader from also reaching the box as a keypress.
            e.SuppressKeyPress = true;
            // Reset first, so an unknown card or a failed query leaves -1 and shows "Card
            // necunoscut!".
            selected_client = -1;
            selected_client_card = box_card.Text.Trim();
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT FIRST 1 ID,NUMEFIRMA FROM DISTRIBUITORI WHERE CARDID=@card";
                cmd.Parameters.AddWithValue("@card", selected_client_card);
                FbDataReader rd = cmd.ExecuteReader();
                if (rd.Read())
                {
                    selected_client = rd.GetInt32(0);
                    selected_client_name = rd.IsDBNull(1) ? "" : rd.GetString(1);
                }
                rd.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RfidForm:card " + ex.ToString());
            }
            if (selected_client > 0)
            {
                puncte_card = vfu.GetPuncteCard(selected_client_card);
                lbl_client.Text = "Client: " + selected_client_name;
                lbl_puncte.Text = "Puncte disponibile: " + puncte_card;
            }
            else
            {
                lbl_client.Text = "Card necunoscut!";
                lbl_puncte.Text = "";
            }
            // The box is cleared for the next scan; the card stays in selected_client_card.
            box_card.Text = "";
            ShowButtons();
        }

        /// <summary>Takes the points, writes the FIDELIZARE row and closes.</summary>
        private void Incaseaza(string tip_rest)
        {
            // Negative balances count as zero and no more than the total is spent. For example,
            // total 50 with 30 points spends 30 and leaves 20 to pay; total 50 with 80 points
            // spends 50 and leaves 30 on the card.
            decimal folosite = Math.Min(Math.Max(puncte_card, 0), total_plata);
            extra_plata = total_plata - folosite;
            // The payment type stays empty when the points cover the whole total, so the "" from
            // btn_puncte matches.
            extra_plata_tip = extra_plata > 0 ? tip_rest : "";
            puncte_client = puncte_card - folosite;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT MAX(ID) FROM FIDELIZARE";
                object mx = cmd.ExecuteScalar();
                cmd.Dispose();
                // The next ID is MAX(ID)+1, and an empty table starts at 1.
                pctId = (mx == null || mx == DBNull.Value) ? 1 : Convert.ToInt32(mx) + 1;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "INSERT INTO FIDELIZARE(ID,CARDID,SHOPID,CLIENTID,CLIENTNUME,PUNCTEPRIMITE,PUNCTETOTAL,VALOARE_BON,ANGAJAT_ID,ANGAJATNUME,DATA_ADD,NOTA) "
                    + "VALUES(@id,@card,@shop,@client,@nume,@primite,@total,@valoare,@ang,@angnume,@data,'Plata cu puncte')";
                cmd.Parameters.AddWithValue("@id", pctId);
                cmd.Parameters.AddWithValue("@card", selected_client_card);
                cmd.Parameters.AddWithValue("@shop", vfu.SET_FIDELIZARE_SHOP());
                cmd.Parameters.AddWithValue("@client", selected_client);
                cmd.Parameters.AddWithValue("@nume", selected_client_name);
                // Points spent are stored as a negative PUNCTEPRIMITE, and PUNCTETOTAL holds the
                // balance left.
                cmd.Parameters.AddWithValue("@primite", -folosite);
                cmd.Parameters.AddWithValue("@total", puncte_client);
                cmd.Parameters.AddWithValue("@valoare", total_plata);
                cmd.Parameters.AddWithValue("@ang", vfu.loggeduserid);
                cmd.Parameters.AddWithValue("@angnume", vfu.loggedusername);
                cmd.Parameters.AddWithValue("@data", DateTime.Now);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                incasat_ok = true;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RfidForm:Incaseaza " + ex.ToString());
                MessageBox.Show("Eroare la plata cu puncte: " + ex.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The form closes even when the insert fails; incasat_ok then stays false.
            Close();
        }

        private void btn_puncte_Click(object sender, EventArgs e)
        {
            Incaseaza("");
        }

        private void btn_numerar_Click(object sender, EventArgs e)
        {
            Incaseaza("numerar");
        }

        private void btn_card_Click(object sender, EventArgs e)
        {
            Incaseaza("card");
        }

        private void btn_renunta_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
