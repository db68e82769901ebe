using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Adds (or, with a negative number, takes away) loyalty points on a client card by hand: the
    /// card is read into the box, its client and balance are shown, and "Adauga" writes a
    /// FIDELIZARE row with the new balance.
    /// </summary>
    public partial class ClientPassSimplu : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;
        private int client_id = -1;
        private string client_nume = "";
        private string card = "";
        private decimal puncte = 0;

        public ClientPassSimplu(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            btn_adauga.Enabled = false;
        }

        private void box_card_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            // Stops Enter from being passed on to the text box as a key press.
            e.SuppressKeyPress = true;
            // Reset before the lookup, so an unknown card or a failed query leaves the form with
            // no client and the add button disabled.
            client_id = -1;
            card = box_card.Text.Trim();
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT FIRST 1 ID,NUMEFIRMA FROM DISTRIBUITORI WHERE CARDID=@card";
                cmd.Parameters.AddWithValue("@card", card);
                FbDataReader rd = cmd.ExecuteReader();
                if (rd.Read())
                {
                    client_id = rd.GetInt32(0);
                    client_nume = rd.IsDBNull(1) ? "" : rd.GetString(1);
                }
                rd.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ClientPassSimplu:card " + ex.ToString());
            }
            // The balance is read only for a known card. Otherwise it is 0 and the labels show
            // "Card necunoscut!".
            puncte = client_id > 0 ? vfu.GetPuncteCard(card) : 0;
            lbl_client.Text = client_id > 0 ? "Client: " + client_nume : "Card necunoscut!";
            lbl_puncte.Text = client_id > 0 ? "Puncte: " + puncte : "";
            btn_adauga.Enabled = client_id > 0;
            num_puncte.Focus();
        }

        private void btn_adauga_Click(object sender, EventArgs e)
        {
            // A zero change writes nothing. Negative values pass this check and lower the balance.
            if (client_id < 0 || num_puncte.Value == 0) return;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT MAX(ID) FROM FIDELIZARE";
                object mx = cmd.ExecuteScalar();
                cmd.Dispose();
                // The next ID is MAX(ID)+1, or 1 when the table is empty. For example, a highest
                // ID of 41 gives 42.
                int id = (mx == null || mx == DBNull.Value) ? 1 : Convert.ToInt32(mx) + 1;
                // The balance written as PUNCTETOTAL is the shown balance plus the entered change.
                // For example, 120 points with -20 entered stores 100.
                puncte += num_puncte.Value;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "INSERT INTO FIDELIZARE(ID,CARDID,SHOPID,CLIENTID,CLIENTNUME,PUNCTEPRIMITE,PUNCTETOTAL,ANGAJAT_ID,ANGAJATNUME,DATA_ADD,NOTA) "
                    + "VALUES(@id,@card,@shop,@client,@nume,@primite,@total,@ang,@angnume,@data,'Adaugare manuala')";
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@card", card);
                cmd.Parameters.AddWithValue("@shop", vfu.SET_FIDELIZARE_SHOP());
                cmd.Parameters.AddWithValue("@client", client_id);
                cmd.Parameters.AddWithValue("@nume", client_nume);
                cmd.Parameters.AddWithValue("@primite", num_puncte.Value);
                cmd.Parameters.AddWithValue("@total", puncte);
                cmd.Parameters.AddWithValue("@ang", vfu.loggeduserid);
                cmd.Parameters.AddWithValue("@angnume", vfu.loggedusername);
                cmd.Parameters.AddWithValue("@data", DateTime.Now);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                lbl_puncte.Text = "Puncte: " + puncte;
                // Clearing the value means a second click without a new entry writes no row.
                num_puncte.Value = 0;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ClientPassSimplu:adauga " + ex.ToString());
                MessageBox.Show("Eroare: " + ex.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
