using System;
using System.IO;
using System.Windows.Forms;

namespace RalvoRo
{
    public partial class RalvoRo : Form
    {
        private PdfLog log = new PdfLog();

        /// <summary>
        /// Shows one document, a PDF path or an http URL, in the window's browser control; the title
        /// names the document.
        /// </summary>
        public RalvoRo(string doc)
        {
            InitializeComponent();
            this.Text = doc.Length > 0 ? Path.GetFileName(doc.TrimEnd('/')) + " - " + doc : "RalvoRo";
            try
            {
                if (doc.Length > 0)
                    webBrowser_my.Navigate(doc.StartsWith("http") ? new Uri(doc) : new Uri(Path.GetFullPath(doc.Replace("\"", ""))));
            }
            catch (Exception ex)
            {
                log.LogMessage("RalvoRo error: " + ex.ToString());
            }
        }
    }
}
