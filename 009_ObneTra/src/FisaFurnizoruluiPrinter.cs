/*
 * Builds a supplier statement as an A4 PDF from the rows of a DataGridView, for a date range and a
 * supplier index. The public PrintFisaFurnizorului overload stores the grid, dates and index in
 * fields, makes sure the output folder exists and picks a file name. It then opens an iTextSharp
 * document and calls the parameterless overload. That overload reads those fields and builds a
 * six-column table: a header, one line per grid row, totals and the remaining balance. Because the
 * fields are shared state, the table builder depends on the public overload having set them first.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Net.Mail;

using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;

using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public class FisaFurnizoruluiPrinter
    {
       

        FbConnection vfdbcon;
        vflog mylog;
        /// <summary>
        /// Helper that supplies the heading text, supplier name, date and file-name formats, root
        /// folder, random numbers and version string used below.
        /// </summary>
        VFUtils vfu ;
        /// <summary>
        /// The grid, period and supplier index are set by the public PrintFisaFurnizorului overload
        /// and read by the table builder; furnizor_idx stays -1 until then.
        /// </summary>
        DataGridView dgv;
        DateTime from;
        DateTime to;
        DateTime data_emiterii = DateTime.Now;
        int furnizor_idx = -1;
       
        /// <summary>
        /// Only stores the connection and helper and creates the logger; no database or file work
        /// happens here.
        /// </summary>
        public FisaFurnizoruluiPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Removes quote characters and turns punctuation into spaces, then replaces runs of three,
        /// two and one spaces with single underscores. For example, "A (B)" becomes "A  B " and
        /// then "A_B_"; no spaces are left for the final Trim. orig must not be null.
        /// </summary>
        public String removeSpecialCharacters(String orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ")
                .Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Inserts a newline after every strlength characters. For example, "abcdefg" with 3 gives
        /// "abc\ndef\ng", and "abcdef" with 3 gives "abc\ndef\n" because the empty remainder is
        /// appended last. strlength must be positive so that each pass shortens the remainder.
        /// </summary>
        String SplitString(String str2split, int strlength)
        {
            String roestring = "";
            bool finished = false;
            while (!finished)
            {
                if (str2split.Length < strlength)
                {
                    roestring += str2split;
                    finished = true;
                }
                else
                {
                   
                    roestring += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    finished = false;
                }
            }
            return roestring;
        }

        /// <summary>
        /// Builds the whole statement table from the fields set by the public overload: the header,
        /// column titles, one line per grid row with an Id, credit and debit totals, the balance,
        /// and a footer.
        /// </summary>
        iTextSharp.text.Table PrintFisaFurnizorului()
        {
            iTextSharp.text.Table roe = new iTextSharp.text.Table(6);
            // These widths are relative, so the description column gets 200 of the 450 units, and
            // the table spans the full page width.
            float[] widths = new float[] { 60.0f, 30f, 60f, 200f, 50f, 50f };
            roe.Widths = widths;
            roe.WidthPercentage = 100;
            roe.BorderWidth = 0.0f;
            roe.Cellspacing = 2;
            roe.CellsFitPage = true;
            roe.AutoFillEmptyCells = true;

            // The first header cell spans all six columns and is boxed on every side; the next
            // cell closes the box below it.
            iTextSharp.text.Cell header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10.0f, vfu.GetHeadText(), iTextSharp.text.FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
            header.Colspan = 6;
            header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.TOP_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
            header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
            roe.AddCell(header);

            // The title includes the supplier name looked up by furnizor_idx and both period ends
            // in the client date format.
            String ExtractText = "Fisa furnizorului " +  vfu.GetNumeDistribuitor(this.furnizor_idx) + " pe perioada " + from.ToString(vfu.clientdateformat) + " - " + to.ToString(vfu.clientdateformat);
            header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10.0f, ExtractText, iTextSharp.text.FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
            header.Colspan = 6;
            header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
            header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_CENTER;
            roe.AddCell(header);

            // Column titles are Date, Doc Type, Doc No, Description, Credit and Debit. Each cell
            // has bottom and left borders, and only the last one adds a right border to close the
            // row.
            header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10.0f, "Data", iTextSharp.text.FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            header.Colspan = 1;
            header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
            header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
            roe.AddCell(header);

            header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10.0f, "Tip Doc.", iTextSharp.text.FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            header.Colspan = 1;
            header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
            header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
            roe.AddCell(header);

            header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10.0f, "Nr.Doc.", iTextSharp.text.FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            header.Colspan = 1;
            header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
            header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
            roe.AddCell(header);

            header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10.0f, "Descriere", iTextSharp.text.FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            header.Colspan = 1;
            header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
            header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
            roe.AddCell(header);

            header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10.0f, "Credit", iTextSharp.text.FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            header.Colspan = 1;
            header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
            header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
            roe.AddCell(header);


            header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10.0f, "Debit", iTextSharp.text.FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            header.Colspan = 1;
            header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
            header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
            roe.AddCell(header);

            // Totals are accumulated unrounded and rounded once after the loop; rest holds credit
            // minus debit.
            decimal totaldebit = 0;
            decimal totalcredit = 0;
            decimal rest ;
            String tipdoc; 
            // Rows whose IdColumn value is null are skipped and produce no line and add nothing to
            // the totals.
            for (int i = 0; i < dgv .Rows.Count; i++)
            {
                if( dgv.Rows[i].Cells["IdColumn"].Value != null)
                {
                    // DateTime.Parse uses the current culture. A FormatException is not one of the
                    // exceptions caught by the caller, so it propagates.
                    DateTime date = DateTime.Parse( dgv.Rows[i].Cells["DataColumn"].Value.ToString());
                    // These cells are converted with ToString, so every included row needs
                    // non-null Type, Number, Text, Credit and Debit values.
                    String tipfactstorno = dgv.Rows[i].Cells["TipColumn"].Value.ToString();
                    String numefactstorno = dgv.Rows[i].Cells["FactNrColumn"].Value.ToString();
                    String numeclientstorno = dgv.Rows[i].Cells["TextColumn"].Value.ToString();
                    decimal credit = 0;
                    decimal debit = 0;
                    // An empty Credit or Debit cell counts as zero; any other text must parse as a
                    // decimal.
                    if (dgv.Rows[i].Cells["CreditColumn"].Value.ToString() != "")
                    {
                        credit = decimal.Parse(dgv.Rows[i].Cells["CreditColumn"].Value.ToString());
                    }

                    if (dgv.Rows[i].Cells["DebitColumn"].Value.ToString() != "")
                    {
                        debit = decimal.Parse(dgv.Rows[i].Cells["DebitColumn"].Value.ToString());
                    }

                   
                    totaldebit += debit;
                    totalcredit += credit;
                    // PRINT ROW
                    header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7.0f, date.ToString(vfu.clientdateformat), iTextSharp.text.FontFactory.GetFont("Courier", 8)));
                    header.Colspan = 1;
                    header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
                    header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
                    roe.AddCell(header);

                    header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7.0f, tipfactstorno, iTextSharp.text.FontFactory.GetFont("Courier", 8 )));
                    header.Colspan = 1;
                    header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
                    header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
                    roe.AddCell(header);

                    header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7.0f, numefactstorno, iTextSharp.text.FontFactory.GetFont("Courier", 8)));
                    header.Colspan = 1;
                    header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
                    header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
                    roe.AddCell(header);


                    header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7.0f, numeclientstorno, iTextSharp.text.FontFactory.GetFont("Courier", 8)));
                    header.Colspan = 1;
                    header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
                    header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
                    roe.AddCell(header);

                    String credstr = "";
                    // A zero amount prints as an empty cell, so each line shows only the side it
                    // uses.
                    if (credit != 0)
                    {
                        credstr = credit.ToString();
                    }
                    header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7.0f, credstr, iTextSharp.text.FontFactory.GetFont("Courier", 8)));
                    header.Colspan = 1;
                    header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
                    header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
                    roe.AddCell(header);

                    String debitstr = "";
                    if (debit != 0)
                    {
                        debitstr = debit.ToString();
                    }
                    header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7.0f, debitstr, iTextSharp.text.FontFactory.GetFont("Courier", 8)));
                    header.Colspan = 1;
                    header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
                    header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
                    roe.AddCell(header);
                }

            }

            // Rounding is half away from zero to two places. For example, credits 10.005 and 5 add
            // up to 15.005 and round to 15.01; with a debit of 7.5, rest is 7.51.
            totalcredit = Math.Round(totalcredit, 2, MidpointRounding.AwayFromZero);
            totaldebit = Math.Round(totaldebit, 2, MidpointRounding.AwayFromZero);
            // rest is negative when debits exceed credits.
            rest = totalcredit - totaldebit;
            rest = Math.Round(rest, 2, MidpointRounding.AwayFromZero);
            // The label spans the first four columns so that the two totals fall under Credit and
            // Debit.
            header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7.0f, "Total:", iTextSharp.text.FontFactory.GetFont("Courier", 8)));
            header.Colspan = 4;
            header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
            header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
            roe.AddCell(header);

            header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7.0f, totalcredit.ToString(), iTextSharp.text.FontFactory.GetFont("Courier", 8)));
            header.Colspan = 1;
            header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
            header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
            roe.AddCell(header);

            header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7.0f, totaldebit.ToString(), iTextSharp.text.FontFactory.GetFont("Courier", 8)));
            header.Colspan = 1;
            header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
            header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
            roe.AddCell(header);

            // totals
            header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10.0f, "Ramas: ", iTextSharp.text.FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
            header.Colspan = 4;
            header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
            header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
            roe.AddCell(header);

            header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7.0f, rest.ToString(), iTextSharp.text.FontFactory.GetFont("Courier", 8)));
            header.Colspan = 2;
            header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER;
            header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_CENTER;
            roe.AddCell(header);

            // footer
            tipdoc = "Generat cu S2S :: FACTURA " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " S.C. Exemplu Soft S.R.L. http://www.exemplu-soft.example \n";
            header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(7.0f, tipdoc, iTextSharp.text.FontFactory.GetFont("Courier", 6)));
            header.Colspan = 6;
            header.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;
            header.BorderWidth = 0.0f;
            roe.AddCell(header);

            return roe;
        }

      
        /// <summary>
        /// Entry point that returns the path of the generated PDF. The fields are assigned first
        /// because the table builder reads them instead of taking parameters.
        /// </summary>
        public String PrintFisaFurnizorului( DataGridView dgv, DateTime from, DateTime to, int furnizor_idx )
        {
            this.dgv = dgv;
            this.from = from;
            this.to = to;
            this.furnizor_idx = furnizor_idx;
            // The ListePlati folder under the root path is created on first use, so the FileStream
            // below has a folder to write into.
            if (!Directory.Exists(vfu.root_path + "/ListePlati"))
            {
                Directory.CreateDirectory(vfu.root_path + "/ListePlati");
            }
            // The name combines a timestamp with a random number from 100 to 999, so two
            // statements made within the same timestamp are unlikely to share a file.
            string strPDFPath = vfu.root_path + "/ListePlati/plati_" + DateTime.Now.ToString(vfu.filenameformat) + "_" + vfu.RandomNumber(100, 999) + ".pdf";
            iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
            doc.AddAuthor("Exemplu Soft [http://www.exemplu-soft.example]");
            doc.AddSubject("ObneTra FisaFurnizorului Printer");
            doc.AddCreator("VFPrinter 1.0");

            try
            {
                // Create a PdfWriter and get an instance of a PdfWriter
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, new FileStream(strPDFPath, FileMode.Create));

                doc.Open();
                iTextSharp.text.Table fisaFurnizoruluiTable = PrintFisaFurnizorului();
                doc.Add(fisaFurnizoruluiTable);

            }
            catch (iTextSharp.text.DocumentException de)
            {
                // Document and IO errors are only written to standard error; the method still
                // closes the document and returns the path.
                System.Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                System.Console.Error.WriteLine(ioe.Message);
            }
            // always close our doc
            doc.Close();
            // The path is returned even when writing failed, so the file there may be missing or
            // incomplete.
            return strPDFPath;
        }




    }

}
