using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    public partial class DalnoraEtikett : System.Windows.Forms.Form
    {
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private vflog mylog;
        private int model_foaie = 37;
        private bool afiseaza_nume_firma = true;
        private string GestiuneStoc = "";

        public DalnoraEtikett(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            GestiuneStoc = vfu.GetNumeCategorie(vfu.SET_DEFAUL_GEST());
        }

        /// <summary>
        /// Adds a product line (code, name, label count, barcode); an existing code gets the count added.
        /// </summary>
        private void AddToCart(string prod_id, decimal cant)
        {
            foreach (DataGridViewRow row in dataGridView_receptionate.Rows)
            {
                if (row.Cells["F_IdColumn"].Value != null && row.Cells["F_IdColumn"].Value.ToString() == prod_id)
                {
                    // A code already in the grid gets the count added instead of a second row.
                    row.Cells["F_CantColumn"].Value = decimal.Parse(row.Cells["F_CantColumn"].Value.ToString()) + cant;
                    return;
                }
            }
            dataGridView_receptionate.Rows.Add(prod_id, vfu.GetNumeProdus(prod_id), cant, vfu.GetBarcodeProdus(prod_id));
        }

        /// <summary>
        /// Word-wraps text to lines of at most len characters, separated by "\n".
        /// </summary>
        private string SplitString(string text, int len)
        {
            string ret = "", line = "";
            foreach (string word in text.Split(' '))
            {
                string w = word;
                // A word longer than len flushes the pending line, then is cut into len-sized
                // pieces.
                while (w.Length > len) { if (line != "") { ret += line + "\n"; line = ""; } ret += w.Substring(0, len) + "\n"; w = w.Substring(len); }
                // The extra 1 counts the joining space.
                if (line.Length + w.Length + (line == "" ? 0 : 1) > len) { ret += line + "\n"; line = w; }
                else line = line == "" ? w : line + " " + w;
            }
            // The last line has no trailing newline; empty text returns "".
            return ret + line;
        }

        private void btn_adauga_produs_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct sp = new SearchDalnoraProduct(vfdbcon, vfu, false);
            sp.ShowDialog();
            string prod = sp.selected_prod_id;
            // The selected id is read before the dialog is disposed.
            sp.Dispose();
            if (!string.IsNullOrEmpty(prod))
                AddToCart(prod, num_cant_adaug.Value);
        }

        private void btn_sterge_lista_Click(object sender, EventArgs e)
        {
            dataGridView_receptionate.Rows.Clear();
        }

        /// <summary>
        /// Prints the grid's labels on an A4 sheet laid out by model_foaie (columns x rows; the
        /// discount models show the old and the reduced price) and opens the PDF.
        /// </summary>
        private void goPrint()
        {
            if (dataGridView_receptionate.Rows.Count == 0)
            {
                MessageBox.Show("Adaugati produse in lista!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                int cols = 3, rows = 7;
                bool disc = false;
                // Model 37 and any unknown model use the default 3x7 grid without discount.
                switch (model_foaie)
                {
                    case 511: rows = 11; break;
                    case 35702: rows = 8; disc = true; break;
                    case 35402: cols = 5; rows = 8; disc = true; break;
                    case 645: cols = 2; rows = 3; break;
                    case 6451: cols = 2; rows = 3; disc = true; break;
                }
                if (!Directory.Exists(vfu.root_path + "/Eticheta")) Directory.CreateDirectory(vfu.root_path + "/Eticheta");
                string out_file = vfu.root_path + "/Eticheta/eticheta_A4_" + model_foaie + "_" + vfu.RandomNumber(111111, 999999) + ".pdf";
                Document document = new Document(PageSize.A4, 0, 0, 0, 0);
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(out_file, FileMode.Create));
                document.Open();
                PdfContentByte cb = writer.DirectContent;
                BaseFont arial = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, true);
                float w = PageSize.A4.Width / cols, h = PageSize.A4.Height / rows;
                // Font size follows label height but is capped at 14.
                float fs = Math.Min(h / 5, 14);
                int pos = 0;
                for (int r = 0; r < dataGridView_receptionate.Rows.Count; r++)
                {
                    if (dataGridView_receptionate.Rows[r].Cells["F_IdColumn"].Value == null) continue;
                    string id = dataGridView_receptionate.Rows[r].Cells["F_IdColumn"].Value.ToString();
                    decimal cant = decimal.Parse(dataGridView_receptionate.Rows[r].Cells["F_CantColumn"].Value.ToString());
                    string cod = "" + dataGridView_receptionate.Rows[r].Cells["F_BarcodeColumn"].Value;
                    // Codes shorter than 12 digits are padded to 12, then a check digit makes them
                    // 13 long. Only 13-digit numeric codes get an EAN-13 barcode; other codes
                    // print without one.
                    if (cod.Length > 0 && cod.Length < 12) cod = vfu.AddZeros(cod, 12);
                    if (cod.Length == 12) cod = cod + vfu.CalculateChecksum(cod);
                    // Characters are assumed to be about 0.55*fs wide. For 3x7, w is about 198, fs
                    // is 14, so lines wrap at 25 characters.
                    string[] nume = SplitString(vfu.GetNumeProdus(id), (int)(w / (fs * 0.55f))).Split('\n');
                    decimal pret = vfu.GetPretBrutProdus(id);
                    int d = Math.Abs(vfu.GetDiscountProdus(id));
                    // The discount is taken as a positive percent and rounded half away from zero:
                    // 19.99 at 15% gives 16.9915, shown as 16.99.
                    decimal pret_nou = Math.Round(pret - pret * d / 100, 2, MidpointRounding.AwayFromZero);
                    // Counting up against a decimal rounds fractional counts up, so 2.5 prints 3
                    // labels. Zero or negative counts print none.
                    for (int c = 0; c < cant; c++, pos++)
                    {
                        // A page holds cols*rows labels. The pos > 0 check keeps a blank first
                        // page from being added.
                        if (pos > 0 && pos % (cols * rows) == 0) document.NewPage();
                        // Slot pos maps to column pos % cols and row (pos / cols) % rows counted
                        // from the top. With 3x7, pos 22 lands on the second page, column 1, top
                        // row.
                        float x = (pos % cols) * w + 6, y = PageSize.A4.Height - ((pos / cols) % rows + 1) * h + 4;
                        cb.Rectangle(x - 4, y - 2, w - 4, h - 4);
                        cb.Stroke();
                        cb.BeginText();
                        cb.SetFontAndSize(arial, fs * 0.6f);
                        if (afiseaza_nume_firma) cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.NumeFirma, x, y + h - 6 - fs * 0.6f, 0);
                        cb.SetFontAndSize(arial, fs);
                        // Only the first two wrapped name lines fit on a label; the rest are
                        // dropped.
                        for (int l = 0; l < nume.Length && l < 2; l++)
                            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nume[l], x, y + h - 8 - fs * (l + 1.6f), 0);
                        cb.SetFontAndSize(arial, fs * 1.8f);
                        cb.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, (disc ? pret_nou : pret) + " " + vfu.ExchangeId, x + w - 12, y + 4, 0);
                        if (!vfu.RegisteredVersion) cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, x, y + h / 3, 20);
                        if (disc)
                        {
                            cb.SetFontAndSize(arial, fs * 0.8f);
                            cb.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, "-" + d + "% (" + pret + ")", x + w - 12, y + 6 + fs * 1.8f, 0);
                        }
                        cb.EndText();
                        if (cod.Length == 13 && vfu.isNumeric(cod, System.Globalization.NumberStyles.Integer))
                        {
                            BarcodeEAN codeEAN = new BarcodeEAN();
                            codeEAN.CodeType = Barcode.EAN13;
                            codeEAN.BarHeight = h / 5;
                            codeEAN.Code = cod;
                            iTextSharp.text.Image img = codeEAN.CreateImageWithBarcode(cb, null, null);
                            cb.AddImage(img, img.Width * 0.8f, 0, 0, img.Height * 0.8f, x, y + 2);
                        }
                    }
                }
                document.Close();
                if (File.Exists(out_file))
                    Process.Start("RalvoRo.exe", out_file);
            }
            catch (Exception ex)
            {
                // Failures are only logged; no message is shown.
                mylog.LogMessage("DalnoraEtikett::goPrint(" + model_foaie + ")" + ex.ToString());
            }
        }
    }
}
