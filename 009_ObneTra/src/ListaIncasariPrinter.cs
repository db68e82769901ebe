/*
 * Turns the rows of a DataGridView into an A4 PDF that lists each payment for a date range,
 * followed by a subtotal for each payment method and a grand total. The public PrintIncasari
 * stores the grid and the two dates in fields, opens a new PDF file under vfu.root_path, and then
 * calls the private PrintIncasari, which reads those fields to build a six-column iTextSharp
 * table. The private overload takes no arguments, so it must only run after the public one has set
 * dgv, from and to. The file path is returned even when a DocumentException or IOException stopped
 * the writing.
 */
using System;
using System.Windows.Forms;
using System.IO;

using iTextSharp.text;
using iTextSharp.text.pdf;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{

    public class ListaIncasariPrinter
    {

        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Set on every call to the public PrintIncasari and read by the private overload, so it is
        /// null until the first such call.
        /// </summary>
        DataGridView dgv;
        DateTime from;
        DateTime to;
        DateTime data_emiterii = DateTime.Now;
        
        public ListaIncasariPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Spaces stand in for separators, quotes are dropped, and then runs of spaces become
        /// underscores. For example, "A - B" becomes "A   B" and then "A_B", while four spaces in a
        /// row become "__". A null argument throws NullReferenceException.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace(@"\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Inserts a newline after every strlength characters, so "abcdefg" with 3 gives
        /// "abc\ndef\ng". strlength must be positive for the loop to end.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {

                string newstr = "";
                
                bool canexit = false;
                while (!canexit)
                {
                    // The test is < and not <=, so a string whose length is an exact multiple ends
                    // with a newline: "abcdef" with 3 gives "abc\ndef\n".
                    if (str2split.Length < strlength)
                    {
                        newstr += str2split;
                        canexit = true;
                    }
                    else
                    {
                        newstr += str2split.Substring(0, strlength) + "\n";
                        str2split = str2split.Substring(strlength);
                        canexit = false;
                    }
                }
                return newstr;

        }

        /// <summary>
        /// Builds the table in this order: a boxed header, the title with the period, six column
        /// headings, one row per grid row that has an id, the per-method subtotals, and the grand
        /// total.
        /// </summary>
        private Table PrintIncasari()
        {
            Table tabel = new Table(6);
            // These widths are relative. Out of a sum of 470, the last column gets 200, about 43%
            // of the page width.
            float[] widths = new float[] { 60f, 50f, 40f, 80f, 40f, 200f };
            tabel.Widths = widths;
            tabel.WidthPercentage = 100;
            tabel.BorderWidth = 0;
            tabel.Cellspacing = 2;
            tabel.CellsFitPage = true;
            // Pads any row with fewer than six cells, so every row stays six columns wide.
            tabel.AutoFillEmptyCells = true;

            Cell cell = new Cell(new iTextSharp.text.Phrase(10.0f, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 6;
            cell.Border = Rectangle.BOX;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            tabel.AddCell(cell);

            string mytitle = "Lista incasarilor pe perioada " + from.ToString(vfu.clientdateformat) + " - " + to.ToString(vfu.clientdateformat);

            cell = new Cell(new iTextSharp.text.Phrase(10.0f, mytitle, FontFactory.GetFont("Courier", 12f, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 6;
            // Border flags add up as bottom 2 + left 4 + right 8 = 14. The top is left open
            // because the cell above already draws that line.
            cell.Border = 14;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            tabel.AddCell(cell);

                  cell = new Cell(new iTextSharp.text.Phrase(10.0f, "Data", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                      cell.Colspan = 1;
                      // 6 is bottom + left. Only the last cell in each row uses 14, which adds the
                      // right edge and closes the grid.
                      cell.Border = 6;
                      cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                      tabel.AddCell(cell);

                  cell = new Cell(new iTextSharp.text.Phrase(10.0f, "Document", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                      cell.Colspan = 1;
                      cell.Border = 6;
                      cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                      tabel.AddCell(cell);

                  cell = new Cell(new iTextSharp.text.Phrase(10.0f, "Suma", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                      cell.Colspan = 1;
                      cell.Border = 6;
                      cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                      tabel.AddCell(cell);

                  cell = new Cell(new iTextSharp.text.Phrase(10.0f, "Platitor", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                      cell.Colspan = 1;
                      cell.Border = 6;
                      cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                      tabel.AddCell(cell);

                  cell = new Cell(new iTextSharp.text.Phrase(10.0f, "Plata", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                      cell.Colspan = 1;
                      cell.Border = 6;
                      cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                      tabel.AddCell(cell);
                  cell = new Cell(new iTextSharp.text.Phrase(10.0f, "Reprezentand", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                      cell.Colspan = 1;
                      cell.Border = 14;
                      cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                      tabel.AddCell(cell);
                

                decimal total = 0;
                for (int i = 0; i < dgv.Rows.Count; i++)
                {

                   
                    // Rows with a null id cell are left out of both the listing and all the
                    // totals.
                    if (dgv.Rows[i].Cells["Ch_IdColumn"].Value != null)
                    {
                        // The other five cells must be non-null in any row that has an id,
                        // otherwise ToString throws NullReferenceException.
                        string myd = dgv.Rows[i].Cells["Ch_DataColumn"].Value.ToString();
                        string myn = dgv.Rows[i].Cells["Ch_ChitNrColumn"].Value.ToString();
                        // Parses with the current culture. Text that is not a number throws
                        // FormatException, and the public method does not catch it.
                        decimal mys = decimal.Parse(dgv.Rows[i].Cells["Ch_SumaColumn"].Value.ToString());
                        string myc = dgv.Rows[i].Cells["Ch_ClientColumn"].Value.ToString();
                        string mym = dgv.Rows[i].Cells["Ch_ModeColumn"].Value.ToString();
                        string myu = dgv.Rows[i].Cells["Ch_RepColumn"].Value.ToString();

                        // Sums the unrounded amounts, and rounds only once after the loop.
                        total += mys;
                        
                      
                                      cell = new Cell(new iTextSharp.text.Phrase(7.0f, myd, FontFactory.GetFont("Courier", 8f)));
                                     cell.Colspan = 1;
                                        cell.Border = 6;
                                     cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                     tabel.AddCell(cell);

                                     cell = new Cell(new iTextSharp.text.Phrase(7.0f, myn, FontFactory.GetFont("Courier", 8f)));
                                     cell.Colspan = 1;
                                        cell.Border = 6;
                                     cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                     tabel.AddCell(cell);

                             
                                     cell = new Cell(new iTextSharp.text.Phrase(7.0f, mys.ToString(), FontFactory.GetFont("Courier", 8f)));
                                     cell.Colspan = 1;
                                        cell.Border = 6;
                                     cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                     tabel.AddCell(cell);

                                    
                                     cell = new Cell(new iTextSharp.text.Phrase(7.0f, myc, FontFactory.GetFont("Courier", 8f)));
                                     cell.Colspan = 1;
                                        cell.Border = 6;
                                     cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                     tabel.AddCell(cell);

                             
                                     cell = new Cell(new iTextSharp.text.Phrase(7.0f, mym, FontFactory.GetFont("Courier", 8f)));
                                     cell.Colspan = 1;
                                        cell.Border = 6;
                                     cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                     tabel.AddCell(cell);

                     
                                     cell = new Cell(new iTextSharp.text.Phrase(7.0f, myu, FontFactory.GetFont("Courier", 8f)));
                                     cell.Colspan = 1;
                                        cell.Border = 14;
                                     cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                                     tabel.AddCell(cell);

                    }

                }
                   
                // AwayFromZero turns 2.345 into 2.35, where the default to-even rounding would
                // give 2.34.
                total = Math.Round(total, 2, MidpointRounding.AwayFromZero);

                       cell = new Cell(new iTextSharp.text.Phrase(10.0f, "Incasari dupa modalitati de plata: ", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                      cell.Colspan = 6;
                      cell.Border = Rectangle.BOTTOM_BORDER;
                      cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                      tabel.AddCell(cell);
                      bool canexit = false;
                      // Indexed by grid row, in step with dgv.Rows, so a row is counted in at most
                      // one method group.
                      bool[] counted = new bool[dgv.Rows.Count];
                      // Each pass takes the first non-empty payment method of a row not yet
                      // counted, sums every row with exactly that method, and marks those rows
                      // counted. The loop ends on the first pass that finds no method left.
                      // Example: Cash 10, Card 5, Cash 2.5 gives Cash 12.5, then Card 5, then a
                      // third pass that exits. Methods come out in order of first appearance.
                      while (!canexit)
                      {

                      // Reset on each pass. It stays empty only when no uncounted row with a
                      // method is left.
                      string curmode = "";
                      decimal totalpeplata = 0;
                      for (int i = 0; i < dgv.Rows.Count; i++)
                      {


                          if (dgv.Rows[i].Cells["Ch_IdColumn"].Value != null)
                          {
                                decimal mys = decimal.Parse(dgv.Rows[i].Cells["Ch_SumaColumn"].Value.ToString());
                                string mym = dgv.Rows[i].Cells["Ch_ModeColumn"].Value.ToString();

                              // A row with a blank method is never counted. Its amount appears in
                              // the grand total but in no subtotal, so the subtotals can add up to
                              // less than the total.
                              if (mym.Trim().Length > 0 && !counted[i])
                              {
                                  
                                  if (curmode == "") { curmode = mym; }
                                  // The comparison is exact and untrimmed, so "Card" and "Card "
                                  // make two separate groups, even though the blank test above
                                  // trims.
                                  if (mym == curmode)
                                  {
                                      totalpeplata += mys;
                                        // Later passes skip rows already counted; the grid's
                                        // method column is left as the user sees it.
                                        counted[i] = true;
                                  }

                              }
                                  
                          }
                      }
                      // A pass that sets no method means every row with a method is counted, which
                      // ends the loop.
                      if (curmode == "")
                      {
                          canexit = true;
                      }
                      else
                      {
                          cell = new Cell(new iTextSharp.text.Phrase(7.0f, curmode, FontFactory.GetFont("Courier", 8f)));
                          // The widths 2 + 4 fill one six-column row for each method.
                          cell.Colspan = 2;
                          cell.Border = 6;
                          cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                          tabel.AddCell(cell);

                          // Each subtotal is rounded on its own. Two groups of 0.005 each show
                          // 0.01 and 0.01, while the grand total of 0.01 rounds to 0.01.
                          cell = new Cell(new iTextSharp.text.Phrase(7.0f, Math.Round(totalpeplata,2,MidpointRounding.AwayFromZero).ToString()+" Lei", FontFactory.GetFont("Courier", 8f)));
                          cell.Colspan = 4;
                          cell.Border = 14;
                          cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                          tabel.AddCell(cell);
                      
                      
                      }

                      }

                      cell = new Cell(new iTextSharp.text.Phrase(10.0f,"Total Incasari: ", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                      cell.Colspan = 2;
                      cell.Border = 6;
                      cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                      tabel.AddCell(cell);

                      // total was rounded above, and it is formatted with the current culture's
                      // decimal separator.
                      cell = new Cell(new iTextSharp.text.Phrase(10.0f, total + " Lei", FontFactory.GetFont("Courier", 8f, iTextSharp.text.Font.BOLD)));
                      cell.Colspan = 4;
                      cell.Border = 14;
                      cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                      tabel.AddCell(cell);
            
            return tabel;
        
        }

        /// <summary>
        /// Stores the arguments for the private overload, writes the PDF, and returns its full
        /// path.
        /// </summary>
        public string PrintIncasari(DataGridView dgv, DateTime from, DateTime to)
        {
            this.dgv = dgv;
            this.from = from;
            this.to = to;
            // The folder is created on first use so that the FileStream below can open a file
            // inside it.
            if (!Directory.Exists(vfu.root_path + "/ListeIncasari")) { Directory.CreateDirectory(vfu.root_path + "/ListeIncasari"); }
            // A timestamp plus a number from vfu.RandomNumber(100,999) names the file. The number
            // tells apart files made within the same timestamp, because FileMode.Create below
            // would overwrite an existing file of the same name.
            string PdfFileName = vfu.root_path + "/ListeIncasari/" + "Incasari" + "_" + DateTime.Now.ToString(vfu.filenameformat) + "_" + vfu.RandomNumber(100,999) + ".pdf";
            Document document = new Document(PageSize.A4);
            document.AddAuthor("Example Soft [http://www.maker.example]");
            document.AddSubject("ObneTra Incasari Printer");
            document.AddCreator("VFPrinter 1.0");


            try
            {
                // The writer attaches to the document and writes into the new file stream as
                // content is added.
                PdfWriter.GetInstance(document, new FileStream(PdfFileName, FileMode.Create));
                document.Open();


                // Content can only be added once Open has run, so the table is built and added
                // inside the try after Open.
                Table tabel = PrintIncasari();
                document.Add(tabel);


               
            }

            catch (DocumentException de)
            {
                // These errors are only written to standard error and are not shown in the UI.
                // Exceptions of other types skip Close and leave the method.
                Console.Error.WriteLine(de.Message);
            }

            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);

            }

            // Runs after a normal finish or after either caught exception, and it completes the
            // PDF.
            document.Close();

            // The path is returned even if writing failed. A caller cannot tell from this value
            // alone that the file is complete.
            return PdfFileName;

        }
    }
}
