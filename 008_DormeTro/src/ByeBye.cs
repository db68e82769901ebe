using System.Windows.Forms;

namespace DormeTro
{
    /// <summary>
    /// Shown while the till closes (ports, printer and display are shut down meanwhile).
    /// </summary>
    public partial class ByeBye : Form
    {
        public ByeBye()
        {
            InitializeComponent();
        }
    }
}
