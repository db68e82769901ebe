using System;
using System.Windows.Forms;

namespace MellaLix
{
    /// <summary>
    /// One CRM_HISTORY event in the activity list: time, type, text, employee and customer. A click
    /// on the customer opens that customer's history (calls for a call, the invoice for an invoice).
    /// </summary>
    public partial class EventLine : UserControl
    {
        VoipPhone MF;
        string _EventType = "", _ClientName = "";
        DateTime _EventDate;

        public int EventId;
        public int ClientId;
        public int ActId;

        public EventLine(VoipPhone MF)
        {
            this.MF = MF;
            InitializeComponent();
        }

        public string EventType { get { return _EventType; } set { _EventType = value; lbl_type.Text = value; } }

        public string EventName { get { return lbl_name.Text; } set { lbl_name.Text = value; } }

        public string AngajatNume { get { return lbl_user.Text; } set { lbl_user.Text = value; } }

        public string ClientName { get { return _ClientName; } set { _ClientName = value; lbl_client.Text = value; } }

        public DateTime EventDate
        {
            get { return _EventDate; }
            set { _EventDate = value; lbl_time.Text = value.Date == DateTime.Today ? value.ToString("HH:mm") : value.ToString("dd.MM.yyyy HH:mm"); }
        }

        private void lbl_client_Click(object sender, EventArgs e)
        {
            if (ClientId > 0)
                MF.ShowHistory(ClientId, _ClientName, _EventType == "CALL" ? 1 : _EventType == "FACTURA" ? 2 : 0, _EventType == "FACTURA" ? ActId : 0);
        }
    }
}
