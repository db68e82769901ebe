/*
 * Writes the rows of a task grid into a landscape A4 PDF and returns the path of the new file. The
 * public PrintListaSarcini(DataGridView) stores the grid in a field and makes sure the output
 * folder under vfu.root_path exists. It then builds a unique file name, opens the document and
 * calls the private overload. That overload lays out a six-column table: a company header, a
 * title, a column header row, one row per grid row that has an Id, and a footer. The grid field is
 * set only by the public method, so the private overload must never run before it.
 */
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ObneTra
{
    public class CRM_ListaSarciniPrinter
    {
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Grid read by the private table builder; it stays null until the public PrintListaSarcini
        /// has been called, and each call replaces it.
        /// </summary>
        DataGridView dgv;
        DateTime data_emiterii = DateTime.Now;

        public CRM_ListaSarciniPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Turns text into a name made of word characters and underscores. Separators and brackets
        /// become spaces, quotes and apostrophes are dropped, and each run of up to three spaces
        /// becomes one underscore. Example: "A (B)" becomes "A  B " after the replacements, then
        /// "A_B " after the two-space rule, then "A_B_" after the single-space rule. The Trim runs
        /// after every space has already become an underscore. A null argument throws.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace(@"\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ")
                .Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "")
                .Replace("   ", "_").Replace("  ", "_").Replace(" ", "_")
                .Trim(new Char[] { ' ' });
        }


        /// <summary>
        /// Inserts a newline after every strlength characters. Example with "abcdefg" and 3:
        /// "abc\n" with "defg" left, then "def\n" with "g" left, and "g" is shorter than 3, so the
        /// result is "abc\ndef\ng". When the length is an exact multiple, the result ends with
        /// "\n".
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string result = "";
            bool done = false;
            while (!done)
            {
                if (str2split.Length < strlength)
                {
                    result = result + str2split;
                    done = true;
                }
                else
                {
                    result = result + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    done = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the table from the grid stored in dgv. The cells must be added in the order of
        /// the six columns, because each AddCell fills the next free slot, left to right and row by
        /// row.
        /// </summary>
        private iTextSharp.text.Table PrintListaSarcini()
        {
            //create a table of 6 columns
            iTextSharp.text.Table htmlt = new iTextSharp.text.Table(6);

            //relative column widths
            float[] widths = new float[] { 
                10f, //Nr. crt
                30f,  //Data error
                20f,  //Prioritate
                30f,  //Stare                
                50f, //Rezumat
                160f  //Detalii                
            };
            // These widths are relative. They sum to 300, so Detalii gets 160/300, about 53% of
            // the page width, and the first column gets about 3%.
            htmlt.Widths = widths;
            htmlt.WidthPercentage = 100;


            htmlt.BorderWidth = (float)0.0;
            htmlt.Cellspacing = (float)2.0;
            // CellsFitPage keeps a row from being split across two pages. AutoFillEmptyCells pads
            // an incomplete row with empty cells.
            htmlt.CellsFitPage = true;
            htmlt.AutoFillEmptyCells = true;


            //Informatii Firma            
            Cell cell = new Cell(new Phrase(10, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
            // A colspan of 6 makes the header fill a whole row.
            cell.Colspan = 6;
            cell.Border = Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER + Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            htmlt.AddCell(cell);
                     

            //Titlu                
            string fattext = "Lista Sarcini";             
            cell = new Cell(new Phrase(10, fattext, FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 6;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            htmlt.AddCell(cell);            


            //Header
            // NR CRT, DATA ERROARE, Prioritate, Stare, Rezumat, Detalii
            cell = new Cell(new Phrase(10, "Cnt.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            // The header labels follow the same order as the widths array. Only the last header
            // cell gets a right border, which closes the row.
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            htmlt.AddCell(cell);

            cell = new Cell(new Phrase(10, "Data", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            htmlt.AddCell(cell);

            cell = new Cell(new Phrase(10, "Prior.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            htmlt.AddCell(cell);

            cell = new Cell(new Phrase(10, "Stare", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            htmlt.AddCell(cell);

            cell = new Cell(new Phrase(10, "Rezumat", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            htmlt.AddCell(cell);

            cell = new Cell(new Phrase(10, "Detalii", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            htmlt.AddCell(cell);

            // Counts only the rows that are printed, so the numbering has no gaps where grid rows
            // are skipped.
            int nrcrt = 0;
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Rows whose IdColumn value is null are skipped entirely.
                if (dgv.Rows[i].Cells["IdColumn"].Value != null)
                {
                    nrcrt++;
                    string dispozitie = "";

                    cell = new Cell(new Phrase(7, nrcrt.ToString(), FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.NORMAL)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    htmlt.AddCell(cell);


                    // The remaining columns are read with Value.ToString(). A row that has an Id
                    // but a null value in any of these cells throws a NullReferenceException and
                    // stops the build.
                    dispozitie = dgv.Rows[i].Cells["DataColumn"].Value.ToString();
                    cell = new Cell(new Phrase(7, dispozitie, FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.NORMAL)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    htmlt.AddCell(cell);

                    cell = new Cell(new Phrase(7, dgv.Rows[i].Cells["PrioritateColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.NORMAL)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    htmlt.AddCell(cell);

                    cell = new Cell(new Phrase(7, dgv.Rows[i].Cells["StareColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.NORMAL)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    htmlt.AddCell(cell);

                    cell = new Cell(new Phrase(7, dgv.Rows[i].Cells["NumeColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.NORMAL)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    htmlt.AddCell(cell);

                    
                    cell = new Cell(new Phrase(7, dgv.Rows[i].Cells["DetaliiColumn"].Value.ToString(), FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.NORMAL)));
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    htmlt.AddCell(cell);

                }
            }

            // PIE
            string pietext = "Generat cu ELNOTIX :: POS & Contabilitate Primara " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " S.C. Example Software S.R.L. http://www.pos-soft.example " + '\n';
            // The footer spans all six columns, has no border and uses a 6-point font. It is added
            // once, after the last data row.
            cell = new Cell(new Phrase(10, pietext, FontFactory.GetFont("Courier", 6, iTextSharp.text.Font.NORMAL)));
            cell.Colspan = 6;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            htmlt.AddCell(cell);   
                         
            return htmlt;
        }


        /// <summary>
        /// Entry point: it sets the grid, writes the PDF and returns its full path.
        /// </summary>
        public string PrintListaSarcini(DataGridView dgv)
        {

            this.dgv = dgv;

            // Creates the output folder on first use, so the FileStream below can open a path
            // inside it.
            if (!Directory.Exists(vfu.root_path + "/" + "CMR_ListaSarcini")) Directory.CreateDirectory(vfu.root_path + "/" + "CMR_ListaSarcini");

            // The file name joins the current time in vfu.filenameformat with a number from
            // vfu.RandomNumber(100, 999). Two prints in the same time unit therefore usually get
            // different names.
            string output = vfu.root_path + @"/CMR_ListaSarcini/" + "ListaSarcini_" + DateTime.Now.ToString(vfu.filenameformat) + "_" + vfu.RandomNumber(100, 999) + ".pdf";
            // Rotating A4 gives a landscape page, which leaves room for the wide details column.
            Document doc = new Document(PageSize.A4.Rotate());
            doc.AddAuthor("Example Software [http://www.pos-soft.example]");
            doc.AddSubject("ObneTra ListaSarcini Printer");
            doc.AddCreator("VFPrinter 1.0");

            try
            {
                // The writer must be attached before doc.Open. FileMode.Create replaces any file
                // that already has the same name.
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, new FileStream(output, FileMode.Create));
                doc.Open();

                // The table is built only after doc.Open, because iTextSharp accepts content only
                // while the document is open.
                iTextSharp.text.Table ttable = PrintListaSarcini();
                doc.Add(ttable);

            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
                throw;
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
                throw;
            }
            // A DocumentException or IOException is logged and rethrown, so the path is returned
            // only when the PDF was written. The document is closed in every case.
            finally
            {
                doc.Close();
            }
            return output;

        }





    }


}
