/*
 * Turns the rows of a DataGridView into a PDF shortage report. PrintStoc stores the grid in the
 * dgv field, builds a time-stamped path under vfu.root_path/Stoc and opens an A4 iTextSharp
 * document. It then adds the single table that PrintStocProduse builds. That table starts with a
 * header (company name, report date, gestiune name, six column titles) and then has one row for
 * each grid row whose minimum and difference are both non-zero. When tipareste_sursa is true, each
 * printed row is followed by up to three lines from the Firebird reception tables. Set
 * data_emiterii, nume_gestiune and tipareste_sursa before calling PrintStoc, because the table
 * reads them during that call.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

//for PDF 
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    public class NecesarPrinter
    {
        /// <summary>
        /// Used only to create the supplier-history command; this class never opens or closes it.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        private DataGridView dgv;
        /// <summary>
        /// Defaults to the moment the printer object is created, not the moment the report is
        /// printed.
        /// </summary>
        public DateTime data_emiterii = DateTime.Now;
        public String nume_gestiune = "";
        public bool tipareste_sursa;
        //constructor
        public NecesarPrinter(FbConnection vfdbcon,VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }
        //utils
        public String removeSpecialCharacters(string orig)
        {
            // Spaces, including those produced by earlier replacements, all become underscores, so
            // the final Trim finds no spaces. For example, "A/B (C)" becomes "A B  C " and then
            // "A_B_C_". Quote and apostrophe characters are dropped outright.
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ")
                .Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ")
                .Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "")
                .Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }
        /// <summary>
        /// Inserts "\n" after every strlength characters, e.g. "abcdefg" with 3 gives
        /// "abc\ndef\ng". A length that is an exact multiple leaves a trailing "\n", since the
        /// empty remainder is appended last. strlength must be positive: with 0, Substring(0) never
        /// shortens the string and the loop does not end.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string str2ret = "";
            bool done = false;
            while (done == false)
            {
                if (str2split.Length < strlength)
                {
                    str2ret += str2split;
                    done = true;
                }
                else
                {
                    str2ret += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    done = false;
                }
            }
            return str2ret;
        }
        //header stocuri MP
        private Table PrintStocProduse()
        {
            // Number of columns; used as Colspan for every full-width row (header lines and
            // supplier lines).
            int headerwidths = 6;
            Table table = new Table(6);
            // Relative widths over 310 units, stretched to the full page width by WidthPercentage,
            // so Denumire gets about 35% of the row.
            float[] widths = new float[] { 60f,110f,20f,40f,40f,40f };
            table.Widths = widths;
            
            table.WidthPercentage = 100;
            table.BorderWidth = 0;
            table.Cellspacing = 2f;
            table.CellsFitPage = true;
            // Pads an incomplete row with empty cells so the six-column grid stays aligned.
            table.AutoFillEmptyCells = true;

            // tiparire antent
            Cell cell = new Cell(new Phrase(10, vfu.GetNumeFirma(), FontFactory.GetFont("Courier", 12, Font.BOLD)));

            // The company name row spans all six columns inside a full box.
            cell.Colspan = headerwidths;
            cell.Border = Rectangle.BOX;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);
            
            //tipareste descrierea raportului
            
            String descriere_stoc = "Necesar produse la data de " + data_emiterii.ToString(vfu.clientdateformat);
            cell = new Cell(new Phrase(10, descriere_stoc, FontFactory.GetFont("Courier", 12, Font.BOLD)));

            cell.Colspan = headerwidths;
            // The lines below omit the top border because the cell above already draws that edge.
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            table.AddCell(cell);

            //tipareste gestiune
            Cell cell2 = new Cell(new Phrase(10, "Gestiunea: " + nume_gestiune, FontFactory.GetFont("Courier", 10, Font.BOLD)));
            cell2.Colspan = headerwidths;
            cell2.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            cell2.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
            table.AddCell(cell2);

            //MP
            cell2 = new Cell(new Phrase(10, "Cod", FontFactory.GetFont("Courier", 10, Font.BOLD)));
            cell2.Colspan = 1;
            cell2.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            // Only the last column (Dif.) adds a right border, so vertical lines between columns
            // are drawn once.
            cell2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            table.AddCell(cell2);

            cell2 = new Cell(new Phrase(10, "Denumire", FontFactory.GetFont("Courier", 10, Font.BOLD)));
            cell2.Colspan = 1;
            cell2.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            cell2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            table.AddCell(cell2);
            
            cell2 = new Cell(new Phrase(10, "UM", FontFactory.GetFont("Courier", 10, Font.BOLD)));
            cell2.Colspan = 1;
            cell2.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            cell2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            table.AddCell(cell2);

            cell2 = new Cell(new Phrase(10, "Stoc.Act.", FontFactory.GetFont("Courier", 10, Font.BOLD)));
            cell2.Colspan = 1;
            cell2.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            cell2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            table.AddCell(cell2);

            cell2 = new Cell(new Phrase(10, "Stoc.Min", FontFactory.GetFont("Courier", 10, Font.BOLD)));
            cell2.Colspan = 1;
            cell2.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            cell2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            table.AddCell(cell2);

            cell2 = new Cell(new Phrase(10, "Dif.", FontFactory.GetFont("Courier", 10, Font.BOLD)));
            cell2.Colspan = 1;
            cell2.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            cell2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
            table.AddCell(cell2);

            //body

            for(int i=0;i<this.dgv.Rows.Count;i++)
            {
                // Rows with an empty code cell are skipped. In a kept row, the other cells are
                // read without null checks, so a null name, unit or number cell throws here.
                if(this.dgv.Rows[i].Cells["CodColumn"].Value!=null)
                {
                    String cod = this.dgv.Rows[i].Cells["CodColumn"].Value.ToString();
                    String denumire = this.dgv.Rows[i].Cells["NumeColumn"].Value.ToString();
                    String um = this.dgv.Rows[i].Cells["UmColumn"].Value.ToString();
                    // Numbers go through ToString and Decimal.Parse, both using the current
                    // culture, so the text round-trips in the same culture.
                    decimal stoc = Decimal.Parse(this.dgv.Rows[i].Cells["StocColumn"].Value.ToString());
                    decimal min = Decimal.Parse(this.dgv.Rows[i].Cells["MinColumn"].Value.ToString());
                    decimal dif = Decimal.Parse(this.dgv.Rows[i].Cells["DifColumn"].Value.ToString());
                    //only them that missing
                    if(min!=0 && dif!=0)
                    {
                        // Body rows use a leading of 7, tighter than the 10 used in the header.
                        cell2 = new Cell(new Phrase(7,cod, FontFactory.GetFont("Courier", 10)));
                        cell2.Colspan = 1;
                        cell2.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        cell2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                        table.AddCell(cell2);
                        //den
                        cell2 = new Cell(new Phrase(7,denumire, FontFactory.GetFont("Courier", 10)));
                        cell2.Colspan = 1;
                        cell2.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        cell2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                        table.AddCell(cell2);
                        //um
                        cell2 = new Cell(new Phrase(7,um, FontFactory.GetFont("Courier", 8)));
                        cell2.Colspan = 1;
                        cell2.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        cell2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                        table.AddCell(cell2);
                        //stoc
                        cell2 = new Cell(new Phrase(7,stoc.ToString(), FontFactory.GetFont("Courier", 10)));
                        cell2.Colspan = 1;
                        cell2.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        cell2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                        table.AddCell(cell2);
                        //min
                        cell2 = new Cell(new Phrase(7, min.ToString(), FontFactory.GetFont("Courier", 10)));
                        cell2.Colspan = 1;
                        cell2.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        cell2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                        table.AddCell(cell2);
                        //dif
                        cell2 = new Cell(new Phrase(7,dif.ToString(), FontFactory.GetFont("Courier", 10)));
                        cell2.Colspan = 1;
                        cell2.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                        cell2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        table.AddCell(cell2);

                        // Runs one query for each printed product, so N printed rows cost N round
                        // trips.
                        if (tipareste_sursa==true)
                        {
                            //scoatem furnizorul
                            IDbCommand com = this.vfdbcon.CreateCommand();
                            // FIRST 3 is Firebird's row limit. ORDER BY 2 DESC sorts on DATA_ADD,
                            // so the three newest receptions of the product come first. The two
                            // tables are joined on REC_ID = ID.
                            string com_text = "SELECT FIRST 3 RECEPTIE_PROD.VALOARE_BUC AS VALOARE_BUC, RECEPTIE.DATA_ADD AS DATA_ADD,RECEPTIE.FURNIZOR "+
                                " FROM RECEPTIE_PROD,RECEPTIE WHERE RECEPTIE_PROD.REC_ID = RECEPTIE.ID AND RECEPTIE_PROD.PROD_ID=@prod_id" + 
                                " ORDER BY 2 DESC";

                            com.CommandText = com_text;
                            IDbDataParameter prodParam = com.CreateParameter();
                            prodParam.ParameterName = "@prod_id";
                            // The grid's code text is bound as the product id parameter instead of
                            // being concatenated into the SQL.
                            prodParam.Value = cod;
                            com.Parameters.Add(prodParam);
                            IDataReader reader = com.ExecuteReader();
                            while(reader.Read())
                            {
                                // The typed getters throw if the price, date or supplier column is
                                // NULL for a reception.
                                decimal pret_last = reader.GetDecimal(0);
                                DateTime data_last = reader.GetDateTime(1);
                                int furnizor = reader.GetInt32(2);
                                string nume_furnizor = this.vfu.GetNumeDistribuitor(furnizor);

                                // Produces a full-width line of the form "date supplier (price
                                // currency)", with the date in the client format and the currency
                                // taken from vfu.ExchangeId.
                                cell2 = new Cell(new Phrase(10, data_last.ToString(this.vfu.clientdateformat) + " "+nume_furnizor+" (" + pret_last + " " + vfu.ExchangeId + ")", FontFactory.GetFont("Courier", 8)));
                                cell2.Colspan = headerwidths;
                                cell2.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                cell2.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                                table.AddCell(cell2);
                            }
                            // Reader and command are released before the next product's query, so
                            // only one reader is open on the connection at a time.
                            reader.Close();
                            reader.Dispose();
                            com.Dispose();
                        }
                    }
                }
            }
            return table;
        }
        public string PrintStoc(DataGridView dgv)
        {
            this.dgv = dgv;
            // The Stoc folder is created on first use under the configured root path.
            if (!Directory.Exists(vfu.root_path + "/Stoc"))
            {
                Directory.CreateDirectory(vfu.root_path + "/Stoc");
            }
            string filename = vfu.root_path + "/Stoc/necesar_produse_";
            // The time stamp keeps runs apart. Two runs with the same formatted time write to the
            // same name, and FileMode.Create overwrites the earlier file.
            filename = filename + DateTime.Now.ToString(vfu.filenameformat) + ".pdf";

            Document mydoc = new Document(PageSize.A4);
            mydoc.AddAuthor("Sample Soft [http://www.samplesoft.example]");
            mydoc.AddSubject("ObneTra Stoc Necesar Printer");
            mydoc.AddCreator("VFPrinter 1.0");
            try
            {
                // The writer must be attached before Open so that content added afterwards goes
                // into the file stream.
                PdfWriter.GetInstance(mydoc, new FileStream(filename, FileMode.Create));
                mydoc.Open();

                Table table = PrintStocProduse();
                mydoc.Add(table);
                
            }
            catch (DocumentException de)
            {
                // Errors are only written to standard error; the caller still receives the file
                // name and cannot tell that the PDF may be incomplete.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Close runs after the try and either catch, finishing the PDF output whether or not
            // the table was added.
            mydoc.Close();
            // Returns the path whether or not writing succeeded; callers may open it directly.
            return filename;
        }
    }
}
