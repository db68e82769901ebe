/*
 * Builds a PDF that lists each order recorded under one Z report id, with the product lines of
 * each order, and saves it in the Z folder under the application root. PrintZ stores the report id
 * and sort type in fields, opens an iTextSharp document over a new file, and asks PrintLista for
 * the table. PrintLista reads those fields, so it only gives the intended output after PrintZ has
 * set them. Order rows come from COMENZI. For each order, a second reader on COMENZI_PROD is
 * opened while the order reader is still open. Waiter, table and company names come from VFUtils.
 */
using System;
using System.Data;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Bar
{
    public class ZDetPrinter
    {
        private DateTime data_emiterii = System.DateTime.Now;
        /// <summary>
        /// Every query in this class runs on this connection, and the class never opens or closes
        /// it, so the caller has to pass a connection that is already open.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// Stays -1 until PrintZ sets it, and is used both in the report title and in the order
        /// query.
        /// </summary>
        private int zet_id = -1;
        /// <summary>
        /// "C" sorts orders by time alone, and any other value sorts by employee first and then by
        /// time.
        /// </summary>
        private string type = "C";
        public ZDetPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Replaces separators with spaces, drops quotes, then turns runs of spaces into
        /// underscores, e.g. "a (b)" becomes "a  b " and then "a_b_".
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return (orig.Replace("\\", " ")
                        .Replace("(", " ").Replace(")", " ")
                        .Replace("/", " ").Replace("-", " ")
                        .Replace(",", " ").Replace(">", " ")
                        .Replace("<", " ").Replace("-", " ")
                        .Replace("&", " ").Replace("'", "")
                        .Replace("\"", "").Replace("’", "")
                        .Replace("   ", "_")
                        .Replace("  ", "_").Replace(" ", "_").Trim(' '));
        }

        /// <summary>
        /// Cuts the text into pieces of strlength characters, each followed by a newline, e.g.
        /// "abcdef" with 3 gives "abc\ndef\n", because a remainder of exactly strlength still takes
        /// the else branch.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string outstr = "";
            bool done = false;


            while (!done)
            {
                if (str2split.Length < strlength)
                {
                    outstr += str2split;
                    done = true;
                }
                else
                {
                    outstr = outstr + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    done = false;
                }
            }
            return outstr;
        }
        /// <summary>
        /// Lays out four columns: two header rows, then for each order a bold row of four cells
        /// followed by one row per product, then a closing sales total.
        /// </summary>
        private Table PrintLista()
        {
            Table t = new Table(4);
            double _t_total = 0;
            // These are relative widths, so the last column gets 20 of the 110 parts of the full
            // page width.
            float[] widths = new float[] { 30f, 30f, 30f, 20f };
            t.Widths = widths;
            t.WidthPercentage = 100;
            t.BorderWidth = 0.0f;
            t.Cellspacing = 2;
            t.CellsFitPage = false;
            // Pads any row that is left short with empty cells so the next row starts in the first
            // column.
            t.AutoFillEmptyCells = true;

            Cell cel = new Cell(new Phrase(7, vfu.GetNumeFirma(), FontFactory.GetFont("Courier", 8)));
            cel.Colspan = 4;
            cel.Border = Rectangle.BOX;
            cel.HorizontalAlignment = Element.ALIGN_LEFT;
            t.AddCell(cel);
            string _actiune = "Raport Z (pe baza de comenzi) Nr. " + zet_id;
            // An id of 0 gets a title naming the current date instead of a Z report number.
            if (zet_id == 0)
            {
                _actiune = "Raport comenzi pe ziua curenta " + DateTime.Now.ToString(vfu.clientdateformat);
            }
            cel = new Cell(new Phrase(7, _actiune, FontFactory.GetFont("Courier", 8)));
            cel.Colspan = 4;
            // In iTextSharp 14 is left, right and bottom borders with no top, so stacked rows read
            // as one framed block.
            cel.Border = 14;
            cel.HorizontalAlignment = Element.ALIGN_LEFT;
            t.AddCell(cel);

            IDbCommand cmd2 = vfdbcon.CreateCommand();
            // The id is concatenated into the SQL as a quoted literal.
            string query_str = "SELECT ID, DATA_ADD,ANGAJAT_ID,MASA,VALOARE_CU_TVA,NR,SELFORDERID,POSNR FROM COMENZI WHERE ZET='" + zet_id + "'";
            if (type == "C")
                query_str = query_str + " ORDER BY DATA_ADD";
            else
                query_str = query_str + " ORDER BY ANGAJAT_ID, DATA_ADD";
            cmd2.CommandText = query_str;

            // This reader stays open for the whole loop, while a product reader on the same
            // connection is opened and closed for each order.
            IDataReader rd2 = cmd2.ExecuteReader();
            double total_raport = 0;
            while (rd2.Read())
            {

                // Null columns fall back to -1 for ids, the current time for the date, 0 for the
                // value and an empty order number.
                int id_comanda = -1;
                if (!rd2.IsDBNull(0)) id_comanda = rd2.GetInt32(0);
                DateTime data_comanda = System.DateTime.Now;
                if (!rd2.IsDBNull(1)) data_comanda = rd2.GetDateTime(1);
                int id_ang = -1;
                if (!rd2.IsDBNull(2)) id_ang = rd2.GetInt32(2);
                int id_masa = -1;
                if (!rd2.IsDBNull(3)) id_masa = rd2.GetInt32(3);
                double valoare = 0;
                if (!rd2.IsDBNull(4)) valoare = rd2.GetDouble(4);
                string nr_com = "";
                if (!rd2.IsDBNull(5)) nr_com = rd2.GetString(5);
                int selfOrderID = -1;
                if (!rd2.IsDBNull(6)) selfOrderID = rd2.GetInt32(6);
                int popos = 0;
                if (!rd2.IsDBNull(7)) popos = rd2.GetInt32(7);

                String str_comanda = "Comanda: " + id_comanda.ToString();
                str_comanda = str_comanda + "/" + data_comanda.ToString(vfu.shortclientdateformat);
                //#2.0.21.09 - adaugat mutare de pe masa
                if (nr_com.Length > 0 && nr_com.Length > 10 && nr_com.Substring(0, 10) == "MOVE_FROM_")
                {
                    int mid_from = int.Parse(nr_com.Substring(10));
                    str_comanda += "\n MUTARE DE PE MASA:" + vfu.GetNumeMasa(mid_from);
                }
                cel = new Cell(new Phrase(7, str_comanda, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cel);
                str_comanda = ("Ospatar: " + vfu.GetNumeAngajat(id_ang));
                // The self-order id is shown only when it is positive, so the -1 default for a
                // null column stays hidden.
                if (selfOrderID > 0)
                {
                    str_comanda += "\nSelfOrder:" + selfOrderID;
                }
                cel = new Cell(new Phrase(7, str_comanda, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cel);
                str_comanda = ("Masa: " + vfu.GetNumeMasa(id_masa) + " #Pos: " + popos);
                cel = new Cell(new Phrase(7, str_comanda, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cel);
                // The value is rounded only for display, while the unrounded value is added to
                // total_raport.
                str_comanda = ("Total: " + Math.Round(valoare, 2));
                cel = new Cell(new Phrase(7, str_comanda, FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cel.Colspan = 1;
                cel.Border = 10;
                cel.HorizontalAlignment = Element.ALIGN_RIGHT;
                t.AddCell(cel);
                total_raport += valoare;
                IDbCommand cmd3 = vfdbcon.CreateCommand();
                // Reads the product lines of the current order.
                query_str = "SELECT PRODID, CANT,PRODUS,VALOARE_CU_TVA,CANT_ACHITAT FROM COMENZI_PROD WHERE COMANDA_ID='" + id_comanda + "'";
                cmd3.CommandText = query_str;

                IDataReader rd3 = cmd3.ExecuteReader();
                while (rd3.Read())
                {
                    string proid = "";
                    if (!rd3.IsDBNull(0)) proid = rd3.GetString(0);
                    double cant = 0;
                    if (!rd3.IsDBNull(1)) cant = rd3.GetDouble(1);
                    string prunit = "";
                    if (!rd3.IsDBNull(2)) prunit = rd3.GetString(2);
                    double pret = 0;
                    if (!rd3.IsDBNull(3)) pret = rd3.GetDouble(3);
                    double cant_achitat = 0;
                    if (!rd3.IsDBNull(4)) cant_achitat = rd3.GetDouble(4);

                    // Quantity and price are rounded before use, e.g. quantity 3, paid 1 and price
                    // 2.5 give val 7.5 and total_de_achitat (3-1)*2.5 = 5.
                    cant = Math.Round(cant, 2);
                    pret = Math.Round(pret, 2);
                    double val = Math.Round(pret * cant, 2);
                    double total_de_achitat = Math.Round((cant - cant_achitat) * pret, 2);

                    _t_total += total_de_achitat;

                    cel = new Cell(new Phrase(7, "     " + prunit, FontFactory.GetFont("Courier", 8)));
                    cel.Colspan = 1;
                    cel.Border = 14;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);
                    // Shown as quantity times price, e.g. "3 x 2.5".
                    str_comanda = (cant + " x " + pret);
                    cel = new Cell(new Phrase(7, str_comanda, FontFactory.GetFont("Courier", 8)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);
                    str_comanda = val.ToString();
                    cel = new Cell(new Phrase(7, str_comanda, FontFactory.GetFont("Courier", 8)));
                    // Spans two columns so the product row fills all four columns.
                    cel.Colspan = 2;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);
                }
                // Closes the product reader for each order before the order reader moves to the
                // next row.
                rd3.Close();
                rd3.Dispose();
                cmd3.Dispose();
            }
            rd2.Close();
            rd2.Dispose();
            cmd2.Dispose();
            // Prints the unrounded sum with ExchangeId appended directly after the number.
            cel = new Cell(new Phrase(7, "Total vanzari: " + total_raport + vfu.ExchangeId, FontFactory.GetFont("Courier", 8)));
            cel.Colspan = 4;
            cel.Border = Rectangle.NO_BORDER;
            cel.HorizontalAlignment = Element.ALIGN_LEFT;
            t.AddCell(cel);

            return t;
        }

        /// <summary>
        /// Sets the fields that PrintLista reads, makes sure the Z folder exists, removes any
        /// earlier file for the same id, writes the PDF and returns its path.
        /// </summary>
        public string PrintZ(int zet_id, string type)
        {
            this.zet_id = zet_id;
            this.type = type;
            if (!Directory.Exists(vfu.root_path + "/Z"))
            {
                Directory.CreateDirectory(vfu.root_path + "/Z");
            }
            string finalname = vfu.root_path + "/Z/z_" + zet_id + ".pdf";
            if (File.Exists(finalname))
            {
                File.Delete(finalname);
            }
            Document document = new Document(PageSize.A4);
            document.AddAuthor("Example Software [http://www.vendor.example]");
            document.AddSubject("ObneTra BAR Z Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                // The writer is attached before Open, so the table added afterwards goes into this
                // file.
                PdfWriter.GetInstance(document, new FileStream(finalname, System.IO.FileMode.Create));
                document.Open();
                Table t = PrintLista();
                document.Add(t);
            }
            catch (DocumentException de)
            {
                System.Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                System.Console.Error.WriteLine(ioe.Message);
            }

            // Closing the document writes out the PDF, and the path is returned even if one of the
            // caught errors happened.
            document.Close();
            return finalname;
        }
    }
}
