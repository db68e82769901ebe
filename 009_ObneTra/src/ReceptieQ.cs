using System;
using System.Windows.Forms;

namespace ObneTra
{
    /// <summary>
    /// Asks whether a goods receipt whose total differs from its invoice total is saved anyway.
    /// The caller reads answer: "OK" to save, "" otherwise.
    /// </summary>
    public partial class ReceptieQ : Form
    {
        public string answer = "";

        public ReceptieQ(decimal total_receptionat, decimal total_factura)
        {
            InitializeComponent();
            lbl_receptionat.Text = "Total receptionat (cu TVA): " + total_receptionat;
            lbl_factura.Text = "Total factura: " + total_factura;
            lbl_diferenta.Text = "Diferenta: " + (total_receptionat - total_factura);
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            answer = "OK";
            Close();
        }

        private void btn_renunta_Click(object sender, EventArgs e)
        {
            answer = "";
            Close();
        }
    }
}
