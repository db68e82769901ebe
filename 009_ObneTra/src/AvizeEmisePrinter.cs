/*
 * Builds two exports of the issued notices shown in a DataGridView: a PDF table written under a
 * relative "AFRap" folder, and a CSV file written under the "AFRap" folder inside vfu.root_path.
 * Both read the same grid columns (IdColumn, SeriaColumn, NrColumn, DataColumn, ClientColumn,
 * SumaColumn) and skip rows whose IdColumn is null. The CSV export can also query the Firebird
 * connection for each notice's product lines. Each method returns the path it wrote to, and that
 * path is returned even when writing failed part-way.
 */
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace ObneTra
{
    /// <summary>
    /// Holds the database connection and helper object passed in by the caller; neither is opened,
    /// closed or disposed here.
    /// </summary>
    public class AvizeEmisePrinter
    {
        /// <summary>
        /// Only the CSV detail export uses this connection, and it is expected to be open already,
        /// because the code never opens it.
        /// </summary>
        FbConnection vfdbcon;
        /// <summary>
        /// Receives the error text when the CSV export fails; the PDF export writes its errors to
        /// standard error instead.
        /// </summary>
        vflog mylog;
        VFUtils vfu;
        DateTime data_emiterii = System.DateTime.Now;


        public AvizeEmisePrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Turns a string into an underscore-joined token. Listed punctuation becomes a space,
        /// quotes and apostrophes are dropped, and then space runs become underscores. For example,
        /// "A (B) / C" becomes "A  B    C", then "A_B_ C" after the triple-space step, "A_B_ C" is
        /// unchanged by the double-space step, and it ends as "A_B__C".
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return (orig.Replace("\\", " ")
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
                .Replace(" ", "_")).Trim(' ');
        }

        /// <summary>
        /// Inserts a newline after every full chunk of strlength characters. For example, "abcdefg"
        /// with 3 gives "abc\ndef\ng". A string whose length is an exact multiple ends with a
        /// newline: "abc" with 3 gives "abc\n".
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            String temp = "";
            Boolean done = false;
            while (!done)
            {
                if (str2split.Length < strlength)
                {
                    temp += str2split;
                    done = true;
                }
                else
                {
                    temp += (str2split.Substring(0, strlength) + "\n");
                    str2split = str2split.Substring(strlength);
                    done = false;
                }
            }

            return temp;
        }


        /// <summary>
        /// Keeps the grid from the most recent call of either export method.
        /// </summary>
        private DataGridView dgv;
        
        /// <summary>
        /// Writes every grid row with a non-null IdColumn to the PDF, whether or not the row is
        /// visible, and appends a total of the amounts.
        /// </summary>
        public string PrintAvizeEmise(DataGridView dgv)
        {
            this.dgv = dgv;
            
            if (!System.IO.Directory.Exists("AFRap"))
            {
                System.IO.Directory.CreateDirectory("AFRap");
            }
            // The timestamp in the name separates the reports, so repeated runs do not overwrite
            // each other unless they fall within the same formatted time.
            string filename = "AFRap/Rap_Avize_emise_" + System.DateTime.Now.ToString(vfu.filenameformat) + ".pdf";




            Document document = new Document(PageSize.A4);
            document.AddAuthor("Sample Soft [http://www.samplesoft.example]");
            document.AddSubject("ObneTra AF Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {
                decimal total = 0;
                // The FileStream is handed to the PdfWriter, and closing the document at the end
                // also releases the file.
                PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));
                document.Open();

                Table pdfPTable = new Table(4);
                // These are relative widths: the client column gets 60 of 180 units, one third of
                // the page width, and the other three columns get two ninths each.
                float[] widths = new float[] { 40f, 40f, 60f, 40f };
                pdfPTable.Widths = widths;
                pdfPTable.WidthPercentage = 100;
                pdfPTable.BorderWidth = 0;
                pdfPTable.Cellspacing = 2f;
                pdfPTable.CellsFitPage = false;
                pdfPTable.AutoFillEmptyCells = true;


                Cell cell = null;

                // The two title rows span all four columns; the second leaves out its top border
                // so it joins the boxed first row.
                cell = new Cell(new Phrase(10f, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12F, Font.BOLD)));
                cell.Colspan = 4;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdfPTable.AddCell(cell);
                cell = new Cell(new Phrase(10f, "Lista Avize emise", FontFactory.GetFont("Courier", 12F, Font.BOLD)));
                cell.Colspan = 4;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdfPTable.AddCell(cell);



                // Only the first column draws a left border. The other cells draw just bottom and
                // right borders, so adjacent cells never double a line.
                cell = new Cell(new Phrase(10f, "Nr.", FontFactory.GetFont("Courier", 10F, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdfPTable.AddCell(cell);


                cell = new Cell(new Phrase(10f, "Data", FontFactory.GetFont("Courier", 10F, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdfPTable.AddCell(cell);


                cell = new Cell(new Phrase(10f, "Client", FontFactory.GetFont("Courier", 10F, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdfPTable.AddCell(cell);


                cell = new Cell(new Phrase(10f, "Suma", FontFactory.GetFont("Courier", 10F, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdfPTable.AddCell(cell);

                // This is the digit count used to zero-pad the notice number after its series, in
                // both the PDF and the CSV.
                int nr_lenght = vfu.SET_nr_length();

                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Cells["IdColumn"].Value != null)
                    {

                        // Calls ToString on the cell values directly, so a row with an Id but a
                        // null series, number, date, client or amount throws. That exception type
                        // is not caught below, so it leaves the method.
                        cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["SeriaColumn"].Value.ToString() + vfu.AddZeros(dgv.Rows[i].Cells["NrColumn"].Value.ToString(), nr_lenght), FontFactory.GetFont("Courier", 10F)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        pdfPTable.AddCell(cell);



                        cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["DataColumn"].Value.ToString(), FontFactory.GetFont("Courier", 10F)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        pdfPTable.AddCell(cell);


                        cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["ClientColumn"].Value.ToString(), FontFactory.GetFont("Courier", 10F)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        pdfPTable.AddCell(cell);

                        string nr_str = dgv.Rows[i].Cells["SumaColumn"].Value.ToString();
                        decimal nr = 0;
                        // If parsing fails, nr stays 0. The row then still shows the raw text but
                        // adds nothing to the total. Parsing follows the current culture's number
                        // format.
                        decimal.TryParse(nr_str, out nr);
                        total += nr;

                        cell = new Cell(new Phrase(10f, nr_str, FontFactory.GetFont("Courier", 10F)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        pdfPTable.AddCell(cell);


                    }
                }
                // The label spans the first three columns, so the total lands in the fourth, under
                // the amounts.
                cell = new Cell(new Phrase(10f, "Total:", FontFactory.GetFont("Courier", 10F)));
                cell.Colspan = 3;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdfPTable.AddCell(cell);



                cell = new Cell(new Phrase(10f, vfu.DoubleToString(total, false, false), FontFactory.GetFont("Courier", 10F)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                pdfPTable.AddCell(cell);
                document.Add(pdfPTable);

            }
            catch (DocumentException de)
            {
                System.Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                System.Console.Error.WriteLine(ioe.Message);
            }

            document.Close();



            return filename;
        }


        /// <summary>
        /// Exports only rows that are visible and have a non-null IdColumn. When printdetail is
        /// true, each notice line is followed by its product lines read from the database.
        /// </summary>
        public string  PrintAvizeEmiseCsv(DataGridView dgv, bool printdetail)
        {
            if (!Directory.Exists(vfu.root_path+"/AFRap"))
            {

                System.IO.Directory.CreateDirectory(vfu.root_path + "/AFRap");
            }

            string filename = vfu.root_path + "/AFRap/Rap_avize_emise_" + DateTime.Now.ToString(vfu.filenameformat) + ".csv";
            try
            {
                this.dgv = dgv;


                // The file is deleted first so that AppendText starts an empty file rather than
                // adding to an old export with the same name.
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }

                StreamWriter sw = File.AppendText(filename);

                // Every field is wrapped in double quotes. Quotes inside values are not escaped,
                // so a client name containing a quote breaks that row's columns.
                sw.WriteLine("\"Nr.\",\"Data Aviz\",\"Client\",\"Suma\"");
                int nr_lenght = vfu.SET_nr_length();
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Cells["IdColumn"].Value != null && dgv.Rows[i].Visible)
                    {
                        // The direct cast requires DataColumn to hold a DateTime. Any other value
                        // throws, and the catch below logs it, leaving a truncated file.
                        DateTime data_ems = (DateTime)(dgv.Rows[i].Cells["DataColumn"].Value);

                        sw.WriteLine("\"" + dgv.Rows[i].Cells["SeriaColumn"].Value.ToString() + vfu.AddZeros(dgv.Rows[i].Cells["NrColumn"].Value.ToString(), nr_lenght) + "\"," +
                            "\"" + data_ems.ToString(vfu.clientdateformat) + "\"," +
                            "\"" + dgv.Rows[i].Cells["ClientColumn"].Value.ToString() + "\"," +
                            "\"" + dgv.Rows[i].Cells["SumaColumn"].Value.ToString() + "\"");



                        if (printdetail)
                        {
                            // Runs one parameterised query per exported notice, selecting the
                            // product lines whose FACT_ID matches the row's IdColumn value as
                            // text.
                            IDbCommand cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = @"SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA, DISCOUNT_VIZIBIL,BRUT,UM_IDX FROM FACTURI_PROD WHERE FACT_ID=@fact_id";
                            IDbDataParameter factIdParam = cmd.CreateParameter();
                            factIdParam.ParameterName = "@fact_id";
                            factIdParam.Value = dgv.Rows[i].Cells["IdColumn"].Value.ToString();
                            cmd.Parameters.Add(factIdParam);


                            IDataReader rdr = cmd.ExecuteReader();
                            while (rdr.Read())
                            {
                                string prod_id = rdr.GetString(0);
                                decimal cant = rdr.GetDecimal(1);
                                // Quantities are rounded to three decimals, with halves rounded
                                // away from zero; for example 2.0005 becomes 2.001.
                                cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);

                                int tva_id = rdr.GetInt32(2);
                                vfu.GetValueTva(tva_id);
                                Math.Round(rdr.GetDecimal(4), 4, MidpointRounding.AwayFromZero);

                                decimal pretbrut = rdr.GetDecimal(6);

                                rdr.GetInt32(7);

                                vfu.GetBarcodeProdus(prod_id);
                                var prodname = vfu.GetNumeProdus(prod_id);

                                // Detail lines have five quoted fields: an empty first field, the
                                // quantity, the product id, the product name, and the gross price
                                // from column 6. The decimals are written with the current
                                // culture's separator.
                                sw.WriteLine("\" \",\"" + cant + "\",\"" + prod_id + "\",\"" + prodname + "\",\"" + pretbrut + "\"");
                            }

                            // The reader is closed before the next notice's query, which also
                            // frees the connection for the next ExecuteReader.
                            rdr.Close();
                            rdr.Dispose();
                            cmd.Dispose();
                        }

                    }
                }


                sw.Close();
                sw.Dispose();
            }
            catch (Exception err)
            {
                mylog.LogMessage("Export CSv lista avize." + err.ToString());
            }




            return filename;

        }


    }
}
