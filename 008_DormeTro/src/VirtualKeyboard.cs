using System;
using System.Windows.Forms;

namespace DormeTro
{
    /// <summary>
    /// On-screen keyboard for touch tills. str2ret holds the typed text; opened by the till for a
    /// product search ("cautprodus") it writes each key into the till's search box and searches.
    /// </summary>
    public partial class VirtualKeyboard : Form
    {
        public string str2ret = "";
        private string mode;

        public VirtualKeyboard(string mode)
        {
            InitializeComponent();
            this.mode = mode;
            Text = mode;
            foreach (char k in "1234567890QWERTYUIOPASDFGHJKLZXCVBNM.-")
                AddKey(k.ToString());
            AddKey("SPACE");
            AddKey("<-");
            AddKey("OK");
        }

        private void AddKey(string key)
        {
            Button b = new Button();
            b.Size = new System.Drawing.Size(key.Length > 2 ? 110 : 54, 50);
            b.Text = key;
            b.Click += new EventHandler(this.key_Click);
            flow_taste.Controls.Add(b);
        }

        private void key_Click(object sender, EventArgs e)
        {
            string key = ((Button)sender).Text;
            Casa casa = Owner as Casa;
            if (key == "OK")
            {
                Close();
                if (casa != null) casa.box_cecaut.Focus();
                return;
            }
            if (key == "<-") { if (str2ret.Length > 0) str2ret = str2ret.Substring(0, str2ret.Length - 1); }
            else str2ret += key == "SPACE" ? " " : key;
            if (casa != null && mode == "cautprodus")
            {
                casa.box_cecaut.Text = str2ret;
                casa.CautaProdus();
            }
        }
    }
}
