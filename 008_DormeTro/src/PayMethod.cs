using System;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace DormeTro
{
    /// <summary>
    /// Lets the cashier pick the card type (TIP_PLATA.CARD=1) or voucher type (CARD=2) of a
    /// payment; payTypeId stays 0 when the choice is cancelled.
    /// </summary>
    public partial class PayMethod : Form
    {
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private vflog mylog = new vflog();
        public int payTypeId;
        public string payTypeName = "";

        public PayMethod(FbConnection vfdbcon, VFUtils vfu, bool card, bool cec)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID,DENUMIRE FROM TIP_PLATA WHERE (CARD=@c1 OR CARD=@c2) ORDER BY DENUMIRE";
                // A false flag binds -1 instead of 1 or 2, so that kind of payment type is left
                // out of the list.
                cmd.Parameters.AddWithValue("@c1", card ? 1 : -1);
                cmd.Parameters.AddWithValue("@c2", cec ? 2 : -1);
                IDataReader r = cmd.ExecuteReader();
                while (r.Read())
                {
                    Button b = new Button();
                    b.Size = new System.Drawing.Size(180, 60);
                    // Tag carries the TIP_PLATA ID as a boxed int, which btn_tip_Click unboxes
                    // into payTypeId. Storing any other type makes that cast throw.
                    b.Tag = r.GetInt32(0);
                    b.Text = r.IsDBNull(1) ? "" : r.GetString(1);
                    b.Click += new EventHandler(this.btn_tip_Click);
                    flow_tipuri.Controls.Add(b);
                }
                r.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                // If the query fails, it is only logged. The dialog still opens, with no type
                // buttons, and only cancel leaves it.
                mylog.LogMessage("PayMethod::Load " + ex);
            }
        }

        private void btn_tip_Click(object sender, EventArgs e)
        {
            payTypeId = (int)((Button)sender).Tag;
            payTypeName = ((Button)sender).Text;
            Close();
        }

        private void btn_anulare_Click(object sender, EventArgs e)
        {
            payTypeId = 0;
            payTypeName = "";
            Close();
        }
    }
}
