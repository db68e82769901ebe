/*
 * Writes a PDF listing of issued proforma documents from the rows of a DataGridView, using
 * iTextSharp tables, and returns the path of the file it created. PrintProformeEmise builds a
 * seven-column table: a heading, a column header row, then one summary row per grid row. When
 * detail is requested, it queries the open Firebird connection for each row's product lines and
 * adds them underneath. VFUtils supplies the header text, the number formatting, the file-name
 * timestamp format, and the VAT and product lookups. The two string helpers work on their own and
 * share no state with the printer.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    public class ProformeEmisePrinter
    {

        /// <summary>
        /// Connection used for the per-proforma product queries; ADO.NET requires it to be open
        /// before ExecuteReader runs.
        /// </summary>
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        private VFUtils vfu;
        vflog mylog;
        /// <summary>
        /// Holds the grid passed to the most recent PrintProformeEmise call; it is overwritten on
        /// each call.
        /// </summary>
        DataGridView dgv;
        public ProformeEmisePrinter(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
        }


        /// <summary>
        /// Turns separator and punctuation characters into spaces and drops quote characters, then
        /// turns runs of spaces into underscores. The three-space run is replaced before the
        /// two-space run, then single spaces. For example "a (b)" becomes "a  b " and then "a_b_",
        /// so a trailing underscore can remain.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace(@"\", " ")
                            .Replace("(", " ")
                             .Replace(")", " ")
                             .Replace("/", " ")
                             .Replace("-", " ")
                             .Replace(",", " ")
                             .Replace(">", " ")
                             .Replace("<", " ")
                             .Replace("-", " ")
                             .Replace("&", " ")
                             .Replace("'", "")
                             .Replace("\"", "")
                             .Replace("’", "")
                             .Replace("   ", "_")
                             .Replace("  ", "_")
                             .Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Breaks a string into chunks of strlength characters joined by newlines, for example
        /// ("abcdefg", 3) gives "abc\ndef\ng". The test is strictly less-than, so a length that is
        /// an exact multiple ends with a newline: ("abcdef", 3) gives "abc\ndef\n". strlength must
        /// be positive for the loop to end.
        /// </summary>
        private string SplitString(String str2split, int strlength)
        {

            string result = "";
            Boolean finished = false;
            while (!finished)
            {
                if (str2split.Length < strlength)
                {
                    result += str2split;
                    finished = true;
                    break;
                }
                else
                {
                    result += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    finished = false;
                }
            }
            return result;
        }

        private DateTime data_emiterii = DateTime.Now;

        /// <summary>
        /// Creates the PDF under the relative AFRap folder, which is resolved against the current
        /// working directory. Each added row must fill exactly seven columns: the header row uses
        /// spans 2+1+2+2, summary rows use 2+2+2+1, and detail rows use 1+2+1+3. Only
        /// DocumentException and IOException are caught and written to standard error. Any other
        /// exception propagates out of the method. After a caught failure the filename is still
        /// returned.
        /// </summary>
        public string PrintProformeEmise(DataGridView dgv, bool printdetail)
        {
            this.dgv = dgv;
            if (!Directory.Exists("AFRap"))
                Directory.CreateDirectory("AFRap");
            // The timestamp format comes from VFUtils. FileMode.Create below overwrites any file
            // that already has the same name.
            string filename = "AFRap/Rap_proforme_emise_" + DateTime.Now.ToString(vfu.filenameformat) + ".pdf";

            iTextSharp.text.Document document = new iTextSharp.text.Document(PageSize.A4);
            document.AddAuthor("Sample Software [http://www.sample-software.example]");
            document.AddSubject("ObneTra AF Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {
                PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));

                document.Open();


                // The seven relative widths sum to 205 units, which are stretched across the full
                // page width.
                iTextSharp.text.Table table = new iTextSharp.text.Table(7);

                float[] widths = new float[] { 20f, 20f, 30f, 35f, 70f, 15f, 15f };
                table.Widths = widths;
                table.WidthPercentage = 100;
                table.BorderWidth = 0;
                table.Cellspacing = 2;
                table.CellsFitPage = false;
                // Lets the table fill any columns that a row leaves unset.
                table.AutoFillEmptyCells = true;

                // The first two rows span all seven columns: the header text from VFUtils, then
                // the report title.
                iTextSharp.text.Cell cell = new iTextSharp.text.Cell(new Phrase(10, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 7;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new iTextSharp.text.Cell(new Phrase(10, "Lista proforme emise", FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));

                cell.Colspan = 7;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);




                cell = new iTextSharp.text.Cell(new Phrase(10, "Nr.", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);


                cell = new iTextSharp.text.Cell(new Phrase(10, "Data", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 1;

                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);


                cell = new iTextSharp.text.Cell(new Phrase(10, "Client", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 2;

                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new iTextSharp.text.Cell(new Phrase(10, "Suma", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                // Padding length for document numbers, read once and reused for every row.
                int number_length = vfu.SET_nr_length();
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    // Grid rows without an Id value are skipped entirely. The other cell values
                    // are read with ToString and so are expected to be non-null in rows that have
                    // an Id.
                    if (dgv.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        // The series is followed directly by the number, which is passed through
                        // AddZeros with the configured length.
                        cell = new iTextSharp.text.Cell(new Phrase(10, dgv.Rows[i].Cells["SeriaColumn"].Value.ToString() + "" + vfu.AddZeros(dgv.Rows[i].Cells["NrColumn"].Value.ToString(), number_length), FontFactory.GetFont("Courier", 10)));

                        cell.Colspan = 2;
                        cell.Border = 14;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);


                        cell = new iTextSharp.text.Cell(new Phrase(10, dgv.Rows[i].Cells["DataColumn"].Value.ToString() + "", FontFactory.GetFont("Courier", 10)));
                        cell.Border = 10;
                        cell.Colspan = 2;

                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);


                        cell = new iTextSharp.text.Cell(new Phrase(10, dgv.Rows[i].Cells["ClientColumn"].Value.ToString() + "", FontFactory.GetFont("Courier", 10)));
                        cell.Colspan = 2;
                        cell.Border = 10;

                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);

                        cell = new iTextSharp.text.Cell(new Phrase(10, dgv.Rows[i].Cells["SumaColumn"].Value.ToString() + "", FontFactory.GetFont("Courier", 10)));
                        cell.Colspan = 1;

                        cell.Border = 10;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        // Detail lines run one query per printed proforma, so large grids mean
                        // many round trips.
                        if (printdetail)
                        {
                            var sel = vfdbcon.CreateCommand();
                            // Product lines are selected by the proforma id, which is bound as a
                            // parameter from the grid's Id cell.
                            sel.CommandText = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA, DISCOUNT_VIZIBIL,BRUT" +
                                ",UM_IDX FROM PROFORME_PROD WHERE PROF_ID=@prof_id";
                            sel.Parameters.AddWithValue("@prof_id", dgv.Rows[i].Cells["IdColumn"].Value.ToString());
                            var sqlr = sel.ExecuteReader();
                            while (sqlr.Read())
                            {
                                var id = sqlr.GetString(0);
                                var cantitatea = sqlr.GetDecimal(1);
                                // Quantity is rounded to three decimals with midpoint values going
                                // away from zero, so 2.0005 prints as 2.001.
                                cantitatea = Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero);
                                var tva_id = sqlr.GetInt32(2);
                                // The VAT id is resolved to a printable percentage through
                                // VFUtils.
                                var tva_value = vfu.GetValueTva(tva_id);
                                var pret_final_fara_tva = sqlr.GetDecimal(4);
                                // The unit price without VAT is kept to four decimals using the
                                // same midpoint rule.
                                pret_final_fara_tva = Math.Round(pret_final_fara_tva, 4, MidpointRounding.AwayFromZero);
                                var pret_brut = sqlr.GetDecimal(6);
                                var um_idx = sqlr.GetInt32(7);
                                // Barcode and product name come from separate VFUtils lookups
                                // keyed by the product id string.
                                string barcode = vfu.GetBarcodeProdus(id);
                                string prodname = vfu.GetNumeProdus(id);

                                // An empty white cell indents each detail line one column under
                                // its proforma row.
                                cell = new iTextSharp.text.Cell(new Phrase(10, " ", FontFactory.GetFont("Courier", 10)));

                                cell.Colspan = 1;
                                cell.BackgroundColor = Color.WHITE;
                                cell.Border = 6;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                table.AddCell(cell);

                                cell = new iTextSharp.text.Cell(new Phrase(10, cantitatea + ""+" X "+ id, FontFactory.GetFont("Courier", 10)));

                                cell.Colspan = 2;
                                cell.BackgroundColor = Color.YELLOW;
                                cell.Border = 10;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                table.AddCell(cell);

                                cell = new iTextSharp.text.Cell(new Phrase(10, barcode, FontFactory.GetFont("Courier", 10)));

                                cell.Colspan = 1;
                                cell.BackgroundColor = Color.YELLOW;
                                cell.Border = 10;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                table.AddCell(cell);

                                // Builds a three-line block: the product name, then quantity times
                                // net price, then the gross value with the VAT percentage.
                                var info_prod = prodname + "\n" + cantitatea + " X "+pret_final_fara_tva+" \n"+pret_brut + " cu TVA "+tva_value+"%";
                                cell = new iTextSharp.text.Cell(new Phrase(10,info_prod, FontFactory.GetFont("Courier", 10)));

                                cell.Colspan = 3;
                                cell.BackgroundColor = Color.YELLOW;
                                cell.Border = 10;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                table.AddCell(cell);
                            }
                            // The reader and command are released after each proforma so that the
                            // next row's query starts with a fresh command.
                            sqlr.Close();
                            sqlr.Dispose();
                            sel.Dispose();
                        }
                    }
                }

                // The table is added to the document only once, after all rows are built. If an
                // exception occurs earlier, none of the table reaches the PDF.
                document.Add(table);

            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Runs whether or not one of the two handled exceptions was caught, so the document is
            // closed before the path is returned.
            document.Close();
            return filename;
        }

    }
}
