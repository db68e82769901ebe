using System;
using System.Windows.Forms;

namespace ObneTra
{
    /// <summary>
    /// Tells the cashier that the fiscal printer is not a registered (fiscal) one. The caller
    /// gives the texts, already translated, before showing it.
    /// </summary>
    public partial class CasaAlert : Form
    {
        public string txt_atentie = "";
        public string txt_casa_nefiscala = "";
        public string txt_legatura = "";
        public string txt_corect = "";
        public string txt_casa_z = "";
        public string txt_casa_repo = "";
        public string txt_aminteles = "";

        public CasaAlert()
        {
            InitializeComponent();
        }

        private void CasaAlert_Load(object sender, EventArgs e)
        {
            lbl_atentie.Text = txt_atentie;
            lbl_casa_nefiscala.Text = txt_casa_nefiscala;
            lbl_legatura.Text = txt_legatura;
            lbl_corect.Text = txt_corect;
            lbl_casa_z.Text = txt_casa_z;
            lbl_casa_repo.Text = txt_casa_repo;
            if (txt_aminteles.Length > 0) btn_aminteles.Text = txt_aminteles;
        }

        private void btn_aminteles_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
