using System;
using System.Windows.Forms;

namespace ObneTra
{
    /// <summary>
    /// A modeless "please wait" window shown while the caller works on the UI thread; the caller
    /// disposes it when done.
    /// </summary>
    public partial class Wait : Form
    {
        public Wait(string mesaj)
        {
            InitializeComponent();
            lbl_mesaj.Text = mesaj;
        }

        private void Wait_VisibleChanged(object sender, EventArgs e)
        {
            // The caller keeps the UI thread busy right after Show, so the window is painted now.
            if (Visible) Refresh();
        }
    }
}
