using System;
using System.Windows.Forms;

namespace ObneTra
{
    /// <summary>
    /// Warns that the setting being changed lets sales go out without a fiscal receipt. The
    /// caller reads answer: 1 when the user confirmed, 0 otherwise.
    /// </summary>
    public partial class AlertNonFiscal : Form
    {
        public int answer = 0;

        public AlertNonFiscal()
        {
            InitializeComponent();
        }

        private void btn_da_Click(object sender, EventArgs e)
        {
            answer = 1;
            Close();
        }

        private void btn_nu_Click(object sender, EventArgs e)
        {
            answer = 0;
            Close();
        }
    }
}
