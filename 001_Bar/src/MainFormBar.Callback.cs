/*
 * Adds to the form a private delegate type that takes a control and a string and returns nothing.
 */
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace Bar
{
    public partial class MainFormBar : Form
    {
        private delegate void SetTextCallback(Control ctrl, string text);
    }
}
