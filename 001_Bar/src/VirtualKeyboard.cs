using System;
using System.Globalization;
using System.Windows.Forms;

namespace Bar
{
    /// <summary>
    /// Numeric on-screen keypad: the title says what is asked, nr2ret holds the start value and,
    /// after OK, the number typed (masked when parola is set); ESC leaves it unchanged.
    /// </summary>
    public partial class VirtualKeyboard : Form
    {
        public decimal nr2ret;
        private bool parola;

        public VirtualKeyboard(bool parola, string titlu)
        {
            InitializeComponent();
            this.parola = parola;
            Text = titlu;
            lbl_titlu.Text = titlu;
            if (parola) box_valoare.PasswordChar = '*';
            // The keys fill the panel three per row; the wide OK button takes a row of its own.
            foreach (string k in new string[] { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0", ".", "C", "<-", "ESC", "OK" })
            {
                Button b = new Button();
                b.Size = new System.Drawing.Size(k == "OK" ? 216 : 70, 60);
                b.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
                b.Text = k;
                b.Click += new EventHandler(this.tasta_Click);
                flow_taste.Controls.Add(b);
            }
        }

        private void VirtualKeyboard_Shown(object sender, EventArgs e)
        {
            // Zero and masked values start empty. The invariant culture writes the decimal point
            // as '.', the only separator the keys produce.
            box_valoare.Text = nr2ret != 0 && !parola ? nr2ret.ToString(CultureInfo.InvariantCulture) : "";
        }

        private void tasta_Click(object sender, EventArgs e)
        {
            string k = ((Button)sender).Text;
            if (k == "OK") { Accept(); return; }
            if (k == "ESC") { Close(); return; }
            if (k == "C") box_valoare.Text = "";
            else if (k == "<-") { if (box_valoare.Text.Length > 0) box_valoare.Text = box_valoare.Text.Substring(0, box_valoare.Text.Length - 1); }
            else if (k != "." || !box_valoare.Text.Contains(".")) box_valoare.Text += k;
        }

        private void box_valoare_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) Accept();
            if (e.KeyCode == Keys.Escape) Close();
        }

        private void Accept()
        {
            decimal v;
            // A comma is turned into a point, so '12,5' and '12.5' both give 12.5. An empty box
            // returns 0. Text that does not parse clears the box and keeps the dialog open with
            // nr2ret unchanged.
            if (decimal.TryParse(box_valoare.Text.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out v)) nr2ret = v;
            else if (box_valoare.Text == "") nr2ret = 0;
            else { box_valoare.Text = ""; return; }
            Close();
        }
    }
}
