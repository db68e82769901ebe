/*
 * Builds an A4 PDF listing every order placed on a client card within a date range, with each
 * order's products and a grand total. PrintComenziClient stores the client id and range in fields,
 * ensures a Card folder under vfu.root_path, and opens an iTextSharp document on a per-client
 * file. It then calls PrintLista, which reads those fields, queries COMENZI and, for each order,
 * COMENZI_PROD on the shared Firebird connection, and returns a four-column table. The table is
 * added to the document, and the file path is returned. removeSpecialCharacters and SplitString
 * are standalone string helpers.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

namespace Bar
{
    public partial class CardSellDetPrinter
    {
        private DateTime data_emiterii;

        private FbConnection vfdbcon;
        private vflog mylog;
        private ObneTra.VFUtils vfuvf;
        private VFUtils vfu;

        // set datele client de mai jos
        private int client_id;
        /// <summary>
        /// Report range bounds; PrintLista uses both as inclusive limits on DATA_ADD and prints
        /// them in the header.
        /// </summary>
        private DateTime from;
        private DateTime to;

        /// <summary>
        /// The connection must already be open, because PrintLista creates commands on it directly.
        /// client_id starts at -1 until PrintComenziClient sets it.
        /// </summary>
        public CardSellDetPrinter(FbConnection vfdbcon, VFUtils vfu, ObneTra.VFUtils vfuvf)
        {
            client_id = -1;
            from = DateTime.Now;
            to = DateTime.Now;

            data_emiterii = DateTime.Now;

            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfuvf = vfuvf;

            mylog = new vflog();
        }
        /// <summary>
        /// Replaces path and markup characters with spaces and drops quotes and apostrophes. Runs
        /// of spaces then become underscores, three spaces becoming one underscore. For example, "A
        /// - B" becomes "A   B" and then "A_B", while "x(y)" becomes "x_y_".
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            // Because every space has already become an underscore by the end, the final Trim(' ')
            // never has anything to remove.
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }
        /// <summary>
        /// Inserts "\n" after every strlength characters. strlength must be at least 1, or the loop
        /// never ends.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string hs = "";

            bool done = false;
            // Trace with strlength 3 on "abcdef": "abc\n" is appended, then "def\n", then the
            // empty rest. A length that is an exact multiple therefore ends with a trailing
            // newline.
            while (!done)
            {
                if (str2split.Length < strlength)
                {
                    hs = hs + str2split;
                    done = true;
                }
                else
                {
                    hs = hs + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);

                    done = false;
                }
            }

            return hs;
        }
        /// <summary>
        /// Reads the client_id, from and to fields, so they must be set first. The fixed layout is
        /// a header block, then for each order a summary row, an optional address row and one row
        /// per product, then a total row.
        /// </summary>
        private iTextSharp.text.Table PrintLista()
        {
            // A decimal sum of each order's total rounded to two places, so the printed total
            // matches the printed order totals.
            decimal totalt = 0;

            iTextSharp.text.Table newTable = new iTextSharp.text.Table(4);

            // Relative widths, giving the last column two thirds of the width of each of the first
            // three.
            float[] widths = new float[] { 30f, 30f, 30f, 20f };
            newTable.Widths = widths;
            newTable.WidthPercentage = 100;
            newTable.BorderWidth = 0f;

            newTable.Cellspacing = 2f;
            newTable.CellsFitPage = false;
            // Rows that supply fewer than four columns are padded with empty cells.
            newTable.AutoFillEmptyCells = true;

            iTextSharp.text.Cell txtCell = new iTextSharp.text.Cell(new Phrase(7, vfu.GetNumeFirma(), FontFactory.GetFont("Courier", 8)));
            txtCell.Colspan = 4;
            txtCell.Border = Rectangle.BOX;
            txtCell.HorizontalAlignment = Element.ALIGN_LEFT;
            newTable.AddCell(txtCell);

            string raportZtl = "Raport vanzari pe CARD CLIENT :: " + vfu.GetNumeDistribuitor(client_id);
            string headerSaloanPrintPhone = vfuvf.GetDistribuitorTel(client_id);
            // The phone number is added only when it is longer than 9 characters; shorter or empty
            // values are left out of the heading.
            if (headerSaloanPrintPhone.Length > 9)
            {
                raportZtl += " Tel: "+headerSaloanPrintPhone;
            }

            txtCell = new iTextSharp.text.Cell(new Phrase(7, raportZtl, FontFactory.GetFont("Courier", 10)));
            txtCell.Colspan = 4;
            txtCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            txtCell.HorizontalAlignment = Element.ALIGN_LEFT;
            newTable.AddCell(txtCell);


            string perioada = "Perioada: "+from.ToString(vfu.fullclientdateformat) + " - " + to.ToString(vfu.fullclientdateformat);

            txtCell = new iTextSharp.text.Cell(new Phrase(7, perioada, FontFactory.GetFont("Courier", 8)));
            txtCell.Colspan = 4;
            txtCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            txtCell.HorizontalAlignment = Element.ALIGN_LEFT;
            newTable.AddCell(txtCell);


            FbCommand fbsqlcomenzi = vfdbcon.CreateCommand();
            // Orders come back in ID order for the given client, with both date bounds inclusive.
            string sqlComenzi = "SELECT ID, DATA_ADD,ANGAJAT_ID,MASA,VALOARE_CU_TVA,ADRESA_LIVRARE FROM COMENZI WHERE CLIENT_ID=@client_id AND DATA_ADD >= @data_from AND DATA_ADD <= @data_to ORDER BY ID";
            fbsqlcomenzi.CommandText = sqlComenzi;
            fbsqlcomenzi.Parameters.AddWithValue("@client_id", client_id);
            // The dates are sent as text in vfu.dblongdateformat rather than as DateTime values,
            // so comparison relies on the database parsing that format.
            fbsqlcomenzi.Parameters.AddWithValue("@data_from", from.ToString(vfu.dblongdateformat));
            fbsqlcomenzi.Parameters.AddWithValue("@data_to", to.ToString(vfu.dblongdateformat));
            IDataReader fbrqcomenzi = fbsqlcomenzi.ExecuteReader();

            double totalural = 0;
            while (fbrqcomenzi.Read())
            {
                // NULL columns fall back to -1 for ids, the current time for the date, 0 for the
                // total and an empty address, and are still printed.
                int id = -1;
                if (!fbrqcomenzi.IsDBNull(0))
                {
                    id = fbrqcomenzi.GetInt32(0);
                }

                DateTime data = DateTime.Now;
                if (!fbrqcomenzi.IsDBNull(1))
                {
                    data = fbrqcomenzi.GetDateTime(1);
                }

                int emp = -1;
                if (!fbrqcomenzi.IsDBNull(2))
                {
                    emp = fbrqcomenzi.GetInt32(2);
                }

                int masa = -1;
                if (!fbrqcomenzi.IsDBNull(3))
                {
                    masa = fbrqcomenzi.GetInt32(3);
                }

                double tota_tv = 0;
                if (!fbrqcomenzi.IsDBNull(4))
                {
                    tota_tv = fbrqcomenzi.GetDouble(4);
                }

                string adresalivrare = "";
                if (!fbrqcomenzi.IsDBNull(5))
                {
                    adresalivrare = fbrqcomenzi.GetString(5);
                }
                // Address parts are stored separated by '#' and shown separated by commas.
                adresalivrare = adresalivrare.Replace("#", ", ");

                // Four bold cells, with colspan 1 each, fill exactly one table row per order.
                string sir = "Comanda: " + id.ToString() + "/" + data.ToString(vfu.shortclientdateformat);
                txtCell = new iTextSharp.text.Cell(new Phrase(7, sir, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                txtCell.Colspan = 1;
                txtCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                txtCell.HorizontalAlignment = Element.ALIGN_LEFT;
                newTable.AddCell(txtCell);

                sir = "Ospatar: " + vfu.GetNumeAngajat(emp);
                txtCell = new iTextSharp.text.Cell(new Phrase(7, sir, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                txtCell.Colspan = 1;
                txtCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                txtCell.HorizontalAlignment = Element.ALIGN_LEFT;
                newTable.AddCell(txtCell);

                sir = "Masa: " + vfu.GetNumeMasa(masa);
                txtCell = new iTextSharp.text.Cell(new Phrase(7, sir, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                txtCell.Colspan = 1;
                txtCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                txtCell.HorizontalAlignment = Element.ALIGN_LEFT;
                newTable.AddCell(txtCell);

                sir = "Total: " + System.Math.Round(tota_tv, 2);
                txtCell = new iTextSharp.text.Cell(new Phrase(7, sir, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                txtCell.Colspan = 1;
                txtCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                txtCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                newTable.AddCell(txtCell);

                // The address row spans all four columns and is added only for non-empty
                // addresses.
                if (adresalivrare.Length > 0)
                {
                    sir = "Adresa: " + adresalivrare;
                    txtCell = new iTextSharp.text.Cell(new Phrase(7, sir, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                    txtCell.Colspan = 4;
                    txtCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                    txtCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    newTable.AddCell(txtCell);
                }

                // The addition uses the same two-place rounding as the printed "Total:" cell.
                totalt += (decimal)Math.Round(tota_tv, 2);

                // A new command and reader are created per order while the outer reader is still
                // open on the same connection. Both are disposed at the end of each pass.
                FbCommand fbsqlcomenzi_prod = vfdbcon.CreateCommand();
                sqlComenzi = "SELECT PRODID, CANT,PRODUS,VALOARE_CU_TVA,CANT_ACHITAT FROM COMENZI_PROD WHERE COMANDA_ID=@comanda_id";

                fbsqlcomenzi_prod.CommandText = sqlComenzi;
                fbsqlcomenzi_prod.Parameters.AddWithValue("@comanda_id", id);
                IDataReader fbrqcomenzi_prod = fbsqlcomenzi_prod.ExecuteReader();

                while (fbrqcomenzi_prod.Read())
                {
                    if (!fbrqcomenzi_prod.IsDBNull(0))
                    {
                        fbrqcomenzi_prod.GetString(0);
                    }

                    double prod_cantitate = 0;
                    if (!fbrqcomenzi_prod.IsDBNull(1))
                    {
                        prod_cantitate = fbrqcomenzi_prod.GetDouble(1);
                    }

                    string prod_nume = "";
                    if (!fbrqcomenzi_prod.IsDBNull(2))
                    {
                        prod_nume = fbrqcomenzi_prod.GetString(2);
                    }

                    double prod_valoaretva = 0;
                    if (!fbrqcomenzi_prod.IsDBNull(3))
                    {
                        prod_valoaretva = fbrqcomenzi_prod.GetDouble(3);
                    }

                    double prod_cantitate_achitat = 0;
                    if (!fbrqcomenzi_prod.IsDBNull(4))
                    {
                        prod_cantitate_achitat = fbrqcomenzi_prod.GetDouble(4);
                    }

                    // Quantity and unit price are rounded before use, so the line value is
                    // computed from the rounded figures.
                    prod_cantitate = Math.Round(prod_cantitate, 2);
                    prod_valoaretva = Math.Round(prod_valoaretva, 2);

                    // Example: a quantity of 2 at a price of 12.5 prints "2 x 12.5" and a line
                    // value of 25. Line values are not added to the printed client total.
                    double prod_valtva = Math.Round(prod_valoaretva * prod_cantitate, 2);
                    double prod_neachitat_cant = Math.Round((prod_cantitate - prod_cantitate_achitat) * prod_valoaretva, 2);
                    totalural += prod_neachitat_cant;

                    sir = "     " + prod_nume;
                    txtCell = new iTextSharp.text.Cell(new Phrase(7, sir, FontFactory.GetFont("Courier", 8)));
                    txtCell.Colspan = 1;
                    txtCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                    txtCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    newTable.AddCell(txtCell);

                    sir = prod_cantitate + " x " + prod_valoaretva;
                    txtCell = new iTextSharp.text.Cell(new Phrase(7, sir, FontFactory.GetFont("Courier", 8)));
                    txtCell.Colspan = 1;
                    txtCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    txtCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    newTable.AddCell(txtCell);

                    sir = prod_valtva.ToString();
                    txtCell = new iTextSharp.text.Cell(new Phrase(7, sir, FontFactory.GetFont("Courier", 8)));
                    // The value cell spans two columns, so name, quantity and value fill one
                    // four-column row.
                    txtCell.Colspan = 2;
                    txtCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    txtCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    newTable.AddCell(txtCell);
                }
                // The product reader is closed before the next outer Read, which keeps at most one
                // inner reader alive at a time.
                fbrqcomenzi_prod.Close();
                fbrqcomenzi_prod.Dispose();

                fbsqlcomenzi_prod.Dispose();
            }
            fbrqcomenzi.Close();
            fbrqcomenzi.Dispose();

            fbsqlcomenzi.Dispose();

            // The final row is two cells spanning two columns each, with the label on the left and
            // totalt plus "Lei" on the right.
            txtCell = new iTextSharp.text.Cell(new Phrase(7, "Total client: ", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            txtCell.Colspan = 2;
            txtCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            txtCell.HorizontalAlignment = Element.ALIGN_LEFT;
            newTable.AddCell(txtCell);

            txtCell = new iTextSharp.text.Cell(new Phrase(7, Math.Round(totalt, 2) + " Lei", FontFactory.GetFont("Courier", 8, Font.BOLD)));
            txtCell.Colspan = 2;
            txtCell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
            txtCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            newTable.AddCell(txtCell);

            return newTable;       
        }

        /// <summary>
        /// Sets the fields PrintLista depends on, writes the PDF and returns its path. The path is
        /// returned even when writing failed, and the file name depends only on client_id.
        /// </summary>
        public string PrintComenziClient(int client_id, DateTime from, DateTime to)
        {
            this.client_id = client_id;
            this.from = from;
            this.to = to;
            // The Card folder is created on first use, so the FileStream below does not fail on a
            // missing directory.
            if (!Directory.Exists(vfu.root_path + "/Card"))
            {
                Directory.CreateDirectory(vfu.root_path + "/Card");
            }

            // FileMode.Create overwrites the previous report for the same client on every call.
            string filePath = vfu.root_path+"/Card/vanzari_client_"+client_id+".pdf";

            Document document = new Document(PageSize.A4);
            document.AddAuthor("Sample Software [http://www.sample-software.example]");
            document.AddSubject("ObneTra BAR Z Printer");
            document.AddCreator("VFPrinter 1.0");

            // Only DocumentException and IOException are caught and written to standard error.
            // Database exceptions from PrintLista propagate to the caller.
            try
            {
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(filePath, FileMode.Create));
                document.Open();

                iTextSharp.text.Table lista = PrintLista();

                document.Add(lista);
            }
            catch (iTextSharp.text.DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Close runs after either catch as well, which also closes the output file.
            document.Close();

            // Callers receive the path whether or not the table was written.
            return filePath;
        }       
    }
}
