using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    /// <summary>
    /// Loyalty points history (FIDELIZARE) of one card, or of every card when the card is
    /// "ALLCARDS" or empty, between two dates; "Tiparire" writes the list as a PDF.
    /// </summary>
    public partial class ClientHistory : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;

        /// <summary>The card shown; "ALLCARDS" (or "") lists every card.</summary>
        public string selected_client_card = "";

        public ClientHistory(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
            dt_from.Value = DateTime.Today.AddDays(-30);
            dt_to.Value = DateTime.Today;
        }

        private void LoadValues()
        {
            try
            {
                dataGridView_list.Rows.Clear();
                decimal total = 0;
                // "ALLCARDS" and an empty card both drop the CARDID filter, and @card is then
                // never added.
                bool all = selected_client_card == "ALLCARDS" || selected_client_card.Length == 0;
                FbCommand cmd = vfdbcon.CreateCommand();
                // The selected column order must match the grid columns, because each reader row
                // is added as-is; ID fills the hidden IdColumn.
                cmd.CommandText = "SELECT ID,DATA_ADD,CARDID,CLIENTNUME,PUNCTEPRIMITE,PUNCTETOTAL,NRBON,VALOARE_BON,NOTA FROM FIDELIZARE "
                    + "WHERE DATA_ADD>=@d1 AND DATA_ADD<@d2" + (all ? "" : " AND CARDID=@card") + " ORDER BY DATA_ADD,ID";
                cmd.Parameters.AddWithValue("@d1", dt_from.Value.Date);
                // The upper bound is the midnight after dt_to, exclusive, so the whole last day is
                // included: 05.03 to 05.03 reads from 05.03 00:00 up to, but not including, 06.03
                // 00:00.
                cmd.Parameters.AddWithValue("@d2", dt_to.Value.Date.AddDays(1));
                if (!all) cmd.Parameters.AddWithValue("@card", selected_client_card);
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    object[] row = new object[rd.FieldCount];
                    rd.GetValues(row);
                    if (row[1] is DateTime) row[1] = ((DateTime)row[1]).ToString(vfu.fullclientdateformat);
                    // The total sums only PUNCTEPRIMITE (index 4) of the listed rows; NULL points
                    // are skipped.
                    if (!rd.IsDBNull(4)) total += rd.GetDecimal(4);
                    dataGridView_list.Rows.Add(row);
                }
                rd.Close();
                cmd.Dispose();
                lbl_total.Text = dataGridView_list.Rows.Count + " inregistrari, puncte: " + total;
            }
            catch (Exception ex)
            {
                // On failure the error is only logged and lbl_total keeps its previous text.
                mylog.LogMessage("ClientHistory:LoadValues(): " + ex.ToString());
            }
        }

        /// <summary>Writes the listed rows to root_path/Rapoarte/puncte_*.pdf and returns the path.</summary>
        private string PrintPdf()
        {
            string path = vfu.root_path + "/Rapoarte/puncte_" + DateTime.Now.ToString(vfu.filenameformat) + ".pdf";
            try
            {
                Directory.CreateDirectory(vfu.root_path + "/Rapoarte");
                Document doc = new Document(PageSize.A4.Rotate());
                PdfWriter.GetInstance(doc, new FileStream(path, FileMode.Create));
                doc.Open();
                doc.Add(new Paragraph(vfu.GetNumeFirma() + " - Istoric puncte " + dt_from.Value.ToString(vfu.clientdateformat) + " - "
                    + dt_to.Value.ToString(vfu.clientdateformat) + (selected_client_card == "ALLCARDS" || selected_client_card.Length == 0 ? "" : ", card " + selected_client_card),
                    FontFactory.GetFont(FontFactory.COURIER_BOLD, 11)));
                PdfPTable table = new PdfPTable(8);
                table.WidthPercentage = 100;
                table.SetWidths(new float[] { 14, 12, 24, 8, 10, 8, 10, 14 });
                Font f = FontFactory.GetFont(FontFactory.COURIER, 8);
                foreach (string h in new string[] { "Data", "Card", "Client", "Puncte", "Total puncte", "Bon", "Valoare bon", "Nota" })
                {
                    table.AddCell(new Phrase(h, FontFactory.GetFont(FontFactory.COURIER_BOLD, 8)));
                }
                foreach (DataGridViewRow r in dataGridView_list.Rows)
                {
                    // Starts at 1 to leave out the hidden Id column; the 8 remaining columns must
                    // match the 8 headers, widths and PdfPTable(8).
                    for (int c = 1; c < dataGridView_list.Columns.Count; c++)
                    {
                        table.AddCell(new Phrase(Convert.ToString(r.Cells[c].Value), f));
                    }
                }
                doc.Add(table);
                doc.Add(new Paragraph(lbl_total.Text, f));
                doc.Close();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ClientHistory:PrintPdf(): " + ex.ToString());
                // An empty path means no PDF was written; callers test the length before opening
                // it.
                return "";
            }
            return path;
        }

        /// <summary>Lists the points movements of day d and opens their PDF.</summary>
        public void AutoLoadDay(DateTime d)
        {
            // Setting both pickers to the same date lists exactly that day.
            dt_from.Value = d.Date;
            dt_to.Value = d.Date;
            LoadValues();
            string pdf = PrintPdf();
            if (pdf.Length > 0) Process.Start("RalvoRo.exe", pdf);
        }

        private void ClientHistory_Load(object sender, EventArgs e)
        {
            // The box shows "" for "ALLCARDS", and searching with an empty box still lists every
            // card.
            box_card.Text = selected_client_card == "ALLCARDS" ? "" : selected_client_card;
            LoadValues();
        }

        private void btn_cauta_Click(object sender, EventArgs e)
        {
            selected_client_card = box_card.Text.Trim();
            LoadValues();
        }

        private void btn_tiparire_Click(object sender, EventArgs e)
        {
            string pdf = PrintPdf();
            if (pdf.Length > 0) Process.Start("RalvoRo.exe", pdf);
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
