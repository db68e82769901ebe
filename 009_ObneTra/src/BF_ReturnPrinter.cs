/*
 * Builds an A4 PDF report for one receipt record. PrintBFList stores the receipt id in a field,
 * prepares the output folder and file, then calls PrintLista. PrintLista reads the receipt header
 * and its product lines through the shared Firebird connection and lays them out in a five-column
 * iTextSharp table. Lines with negative quantity are listed as returned items and lines with
 * positive quantity as new purchases, each group with its own subtotal. A footer follows with the
 * receipt id and date, the cashier and the receipt total. PrintLista reads bon_id, so PrintBFList
 * must set it before the table is built.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Text;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.Sql;

namespace ObneTra
{
    public class BF_ReturnPrinter
    {
        /// <summary>
        /// Connection that every command in PrintLista is created from; it comes from the caller
        /// and is neither opened nor closed in this class.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Receipt id shared between the two steps: PrintBFList writes it, and PrintLista reads it
        /// into its header query; it stays 0 until PrintBFList runs.
        /// </summary>
        int bon_id ;

        System.DateTime data_emiterii = System.DateTime.Now;

        /// <summary>
        /// Only keeps the caller's connection and helper object; no query runs until PrintBFList is
        /// called.
        /// </summary>
        public BF_ReturnPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();

        }

        /// <summary>
        /// Maps path and markup characters to spaces and drops quotes, then turns the spaces into
        /// underscores; for example "A (B)" becomes "A  B " and then "A_B_", since the double space
        /// becomes one underscore and the trailing space another.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ")
                .Replace("(", " ").Replace(")", " ")
                .Replace("/", " ").Replace("-", " ")
                .Replace(",", " ").Replace(">", " ")
                .Replace("<", " ").Replace("-", " ")
                .Replace("&", " ").Replace("'","")
                .Replace("\"","").Replace("’","")
                .Replace("   ", "_").Replace("  ", "_")
                .Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Cuts the text into chunks of strlength characters joined by newlines; for example
        /// "abcdefg" with 3 gives "abc\ndef\ng", while "abcdef" with 3 gives "abc\ndef\n" because
        /// the empty remainder is appended last; strlength must be positive for the loop to end.
        /// </summary>
        string SplitString(string str2split, int strlength)
        {
            string afisare = "";
            bool gata = false;
            while (!gata)
            {
                if (str2split.Length < strlength)       // daca string-ul trimis spre printare e mai scurt decat cat se afiseaza pe rand, ies din bucla si returnez rezultatul
                {
                    afisare += str2split;
                    gata = true;
                }
                else
                {
                    afisare += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    gata = false;       // nu inseamna ca e gata data de exit! in caz contrat bucla nu se va repeta
                }
            }
            return afisare;
        }

        // creeaza un obiect table
        private Table PrintLista()
        {
            string printstr;

            // Relative widths 30:60:30:20:20 sum to 160, so the second column takes 37.5% of the
            // page width; every row added below must fill exactly five columns of colspan, as 5,
            // 3+1+1, 4+1 and 2+2+1.
            Table tabela = new Table(5);
            float[] widths = new float[] { 30, 60, 30, 20, 20 };
            tabela.Widths = widths;

            tabela.WidthPercentage = 100;
            tabela.BorderWidth = 0;
            tabela.Cellspacing = 2;
            tabela.CellsFitPage = true;
            tabela.AutoFillEmptyCells = true;

            Cell cell = new Cell(new Phrase(10, vfu.GetHeadText(),
                        FontFactory.GetFont(FontFactory.COURIER,
                        11)
            ));
            cell.Colspan = 5;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela.AddCell(cell);


            string title = "Proces verbal de returnare articole";

            cell = new Cell(new Phrase(10, title,
                FontFactory.GetFont(FontFactory.COURIER,
                14)
            ));
            cell.Colspan = 5;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            tabela.AddCell(cell);

            // Header query for the receipt stored in bon_id; if no row matches, the whole if block
            // is skipped and the table holds only the two heading rows and the trailing spacer.
            IDbCommand dbcmd = vfdbcon.CreateCommand();

            string sql = "SELECT ID, DATA_ADD,ANGAJAT_ID,VALOARE_CU_TVA FROM BON_FISCAL WHERE ID=" + bon_id;
            dbcmd.CommandText = sql;
            IDataReader reader = dbcmd.ExecuteReader();


            decimal total_bf = 0;

            if (reader.Read())
            {
                // Each column falls back to a default when NULL: -1 for ids, the current time for
                // the date and 0 for the value, so a partial record still prints.
                int id = -1;
                if (!reader.IsDBNull(0))
                    id = reader.GetInt32(0);

                DateTime dataadd = DateTime.Now;
                if (!reader.IsDBNull(1))
                    dataadd = reader.GetDateTime(1);

                int angajat_id = -1;
                if (!reader.IsDBNull(2))
                    angajat_id = reader.GetInt32(2);
           

                decimal valoare_ctva = 0;
                if (!reader.IsDBNull(3))
                    valoare_ctva = reader.GetDecimal(3);

                total_bf += valoare_ctva;

                title = "Lista produse returnate";

                cell = new Cell(new Phrase(10, title,
                    FontFactory.GetFont(FontFactory.COURIER,
                    8, Font.BOLD)
                ));
                cell.Colspan = 5;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabela.AddCell(cell);


                decimal total_pos = 0;
                decimal total_neg = 0;


                IDbCommand cmd_prod = vfdbcon.CreateCommand();


                // Returned items are the receipt's lines stored with a negative CANT; the id is
                // the one read back from the header row.
                sql = "SELECT PRODID, CANT,PRODUS,VALOARE_CU_TVA FROM BON_FISCAL_PROD WHERE BON_ID='" + id + "' AND CANT<0";

                cmd_prod.CommandText = sql;

                IDataReader r_prod = cmd_prod.ExecuteReader();

                while (r_prod.Read())
                {
                    string m_cod = "";
                    if (!r_prod.IsDBNull(0))
                        m_cod = r_prod.GetString(0);

                    decimal m_cantitate = 0;
                    if (!r_prod.IsDBNull(1))
                        m_cantitate = r_prod.GetDecimal(1);

                    string m_denumire = "";
                    if (!r_prod.IsDBNull(2))
                        m_denumire = r_prod.GetString(2);

                    decimal m_pretvanzcutva = 0;
                    if (!r_prod.IsDBNull(3))
                        m_pretvanzcutva = r_prod.GetDecimal(3);

                    // Quantity and value are rounded to two decimals before multiplying, so the
                    // printed "qty x price" matches the printed line total.
                    m_cantitate = Math.Round(m_cantitate, 2, MidpointRounding.AwayFromZero);
                    m_pretvanzcutva = Math.Round(m_pretvanzcutva, 2, MidpointRounding.AwayFromZero);

                    // Negating the quantity makes returned lines print as positive amounts; for
                    // example CANT -2 with value 10.005 rounds to 10.01 and gives 2 x 10.01 =
                    // 20.02, added to total_neg as a positive number.
                    m_cantitate = -m_cantitate;
                    decimal total_art = Math.Round(m_pretvanzcutva * m_cantitate, 2, MidpointRounding.AwayFromZero);
                    total_neg += total_art;

                    // Each line is one row: code and name over three columns, then "qty x price"
                    // and the line total in one column each.
                    printstr =  "   [" + m_cod + "]" + m_denumire;
                    cell = new Cell(new Phrase(10, 
                           printstr,
                            FontFactory.GetFont(FontFactory.COURIER,
                            8)
                    ));
                    cell.Colspan = 3;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    tabela.AddCell(cell);


                    printstr = m_cantitate + " x " + m_pretvanzcutva;

                    cell = new Cell(new Phrase(10,
                           printstr,
                            FontFactory.GetFont(FontFactory.COURIER,
                            8)
                    ));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    tabela.AddCell(cell);


                    printstr = total_art.ToString();

                    cell = new Cell(new Phrase(10,
                          printstr,
                            FontFactory.GetFont(FontFactory.COURIER,
                            8)
                    ));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    tabela.AddCell(cell);
                }

                // The product reader and its command are released before the second product query
                // reuses both variables.
                r_prod.Close();
                r_prod.Dispose();
                cmd_prod.Dispose();

                cell = new Cell(new Phrase(10, "Total returnat:",
                    FontFactory.GetFont(FontFactory.COURIER,
                    8, Font.BOLD)
                ));
                cell.Colspan = 4;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabela.AddCell(cell);

                // Subtotal of the returned lines; total_neg is already a sum of positive,
                // two-decimal amounts.
                cell = new Cell(new Phrase(10,
                    Math.Round(total_neg, 2, MidpointRounding.AwayFromZero).ToString(),
                    FontFactory.GetFont(FontFactory.COURIER,
                    8, Font.BOLD)
                ));
                cell.Colspan = 1;

                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabela.AddCell(cell);

                

                // PRODUSE NOI

                title = "Lista produse achizitionate";

                cell = new Cell(new Phrase(10, title,
                    FontFactory.GetFont(FontFactory.COURIER,
                    8, Font.BOLD)
                ));
                cell.Colspan = 5;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabela.AddCell(cell);

                cmd_prod = vfdbcon.CreateCommand();


                // Same query with CANT>0 picks the newly purchased lines of the same receipt.
                sql = "SELECT PRODID, CANT,PRODUS,VALOARE_CU_TVA FROM BON_FISCAL_PROD WHERE BON_ID='" + id + "' AND CANT>0";

                cmd_prod.CommandText = sql;

                r_prod = cmd_prod.ExecuteReader();

                while (r_prod.Read())
                {
                    string m_cod = "";
                    if (!r_prod.IsDBNull(0))
                        m_cod = r_prod.GetString(0);

                    decimal m_cantitate = 0;
                    if (!r_prod.IsDBNull(1))
                        m_cantitate = r_prod.GetDecimal(1);

                    string m_denumire = "";
                    if (!r_prod.IsDBNull(2))
                        m_denumire = r_prod.GetString(2);

                    decimal m_pretvanzcutva = 0;
                    if (!r_prod.IsDBNull(3))
                        m_pretvanzcutva = r_prod.GetDecimal(3);

                    m_cantitate = Math.Round(m_cantitate, 2, MidpointRounding.AwayFromZero);
                    m_pretvanzcutva = Math.Round(m_pretvanzcutva, 2, MidpointRounding.AwayFromZero);

 
                    // No sign change here, since purchased quantities are already positive; each
                    // line total goes into total_pos.
                    decimal total_art = Math.Round(m_pretvanzcutva * m_cantitate, 2, MidpointRounding.AwayFromZero);
                    total_pos += total_art;

                    printstr = "   [" + m_cod + "]" + m_denumire;
                    cell = new Cell(new Phrase(10,
                           printstr,
                            FontFactory.GetFont(FontFactory.COURIER,
                            8)
                    ));
                    cell.Colspan = 3;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    tabela.AddCell(cell);


                    printstr = m_cantitate + " x " + m_pretvanzcutva;

                    cell = new Cell(new Phrase(10,
                           printstr,
                            FontFactory.GetFont(FontFactory.COURIER,
                            8)
                    ));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    tabela.AddCell(cell);


                    printstr = total_art.ToString();

                    cell = new Cell(new Phrase(10,
                          printstr,
                            FontFactory.GetFont(FontFactory.COURIER,
                            8)
                    ));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    tabela.AddCell(cell);
                    
                }

                cell = new Cell(new Phrase(10, "Total produse noi:",
                    FontFactory.GetFont(FontFactory.COURIER,
                    8, Font.BOLD)
                ));
                cell.Colspan = 4;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabela.AddCell(cell);

                cell = new Cell(new Phrase(10,
                    Math.Round(total_pos, 2, MidpointRounding.AwayFromZero).ToString(),
                    FontFactory.GetFont(FontFactory.COURIER,
                    8, Font.BOLD)
                ));
                cell.Colspan = 1;

                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabela.AddCell(cell);


                r_prod.Close();
                r_prod.Dispose();
                cmd_prod.Dispose();


                // Footer row: receipt id with the header date, formatted with the helper's client
                // date format, over two columns.
                printstr = "BF DIFERENTA: " + id.ToString() + "/" + dataadd.ToString(vfu.clientdateformat);
                cell = new Cell(new Phrase(10,
                    printstr,
                    FontFactory.GetFont(FontFactory.COURIER,
                    9, Font.BOLD)
                ));
                cell.Colspan = 2;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;

                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabela.AddCell(cell);

                // When the cashier column was NULL, -1 is passed to the name lookup.
                printstr = "Casier: " + vfu.GetNumeAngajat(angajat_id);

                cell = new Cell(new Phrase(10,
                    printstr,
                    FontFactory.GetFont(FontFactory.COURIER,
                    8, Font.BOLD)
                ));
                cell.Colspan = 2;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabela.AddCell(cell);

                // This total comes from the header's VALOARE_CU_TVA, not from the two subtotals
                // above; it is rounded to two decimals away from zero.
                printstr = "Total: " + Math.Round(valoare_ctva, 2, MidpointRounding.AwayFromZero);

                cell = new Cell(new Phrase(10,
                    printstr,
                    FontFactory.GetFont(FontFactory.COURIER,
                    8, Font.BOLD)
                ));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                tabela.AddCell(cell);

            }


            // The header reader is closed only after both product readers, so it stays open while
            // they run on the same connection.
            reader.Close();
            reader.Dispose();
            dbcmd.Dispose();

            // A borderless full-width cell of blank lines leaves empty space after the report; it
            // is added whether or not the receipt was found.
            cell = new Cell(new Phrase(10, ".\n\n\n\n\n\n\n\n\n\n",
                FontFactory.GetFont(FontFactory.COURIER,
                8, Font.BOLD)
            ));
            cell.Colspan = 5;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela.AddCell(cell);

            return tabela;
        }

        #region NOTE PLATA

        /// <summary>
        /// Entry point: stores bon_id for PrintLista, writes the PDF under root_path/BFRet and
        /// returns its path. The path is returned even when writing failed, because the exceptions
        /// are only logged to standard error.
        /// </summary>
        public string PrintBFList(int bon_id)
        {
            this.bon_id = bon_id;
            // sa vadd daca exista path-ul
            if (!Directory.Exists(vfu.root_path + "/BFRet"))
            {
                Directory.CreateDirectory(vfu.root_path + "/BFRet");
            }
            // For bon_id 57 the file is root_path + "/BFRet/bf_ret_57.pdf", so printing the same
            // receipt again targets the same file.
            string pathpdf = vfu.root_path + @"/BFRet/bf_ret_" + bon_id + ".pdf";


            Document doc = new Document(PageSize.A4);
            doc.AddAuthor("Example Software [http://www.example-software.example]");
            doc.AddSubject("ObneTra BF RAPORT Printer");
            doc.AddCreator("VFPrinter 1.0");

            try
            {
                // FileMode.Create replaces any existing file with that name. The writer must be
                // bound before doc.Open, so content added afterwards goes to this file.
                PdfWriter.GetInstance(doc, new FileStream(pathpdf, FileMode.Create));

                doc.Open();
                // PrintLista runs after the document is open, and its queries use the bon_id
                // stored above.
                Table tabela = PrintLista();

                doc.Add(tabela);

                // The same table is added a second time, so the document holds two copies of the
                // report one after the other.
                doc.Add(tabela);

            }
            catch (DocumentException dex)
            {
                // Document and IO errors are only written to standard error. Other exception
                // types, such as database errors from PrintLista, are not caught here.
                Console.Error.WriteLine(dex.Message);
            }
            catch (IOException ioex)
            {
                Console.Error.WriteLine(ioex.Message);
            }

            // Closing the document finishes the PDF output; it runs after the try block whenever
            // no uncaught exception escaped.
            doc.Close();
            return pathpdf;
        }
        #endregion
    }
}
