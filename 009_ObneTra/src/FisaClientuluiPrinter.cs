/*
 * Builds a customer account statement from the rows of a DataGridView and writes it to a file
 * under the ListePlati folder of vfu.root_path, either as an A4 PDF table built with iTextSharp or
 * as a comma-separated file. The public PDF method stores the grid, period and supplier index in
 * fields and then calls the private table builder, which reads only those fields, so they must be
 * set before it runs. Both exports skip rows whose IdColumn is null and sum the Credit and Debit
 * columns. Both show a balance of debits minus credits rounded to two decimals. Each returns the
 * path it built, named from a timestamp and a random number.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    public class FisaClientuluiPrinter
    {
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// dgv, from, to and furnizor_idx are filled by the public PrintFisaClientului overload and
        /// read by the parameterless table builder; the CSV export sets only dgv.
        /// </summary>
        DataGridView dgv;
        DateTime from, to;
        DateTime data_emiterii = DateTime.Now;
        /// <summary>
        /// Stays -1 until the PDF export assigns it, and is passed unchanged to
        /// vfu.GetNumeDistribuitor when the title is built.
        /// </summary>
        int furnizor_idx = -1;

        //--------------
        public FisaClientuluiPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            // The log is used only by the CSV export to record a failed write.
            mylog = new vflog();
        }
        //-------------
        public string removeSpecialCharacters(string orig)
        {
            // Separators and brackets become spaces and quote marks are dropped, then runs of
            // spaces become a single underscore; for example "A (B)" becomes "A  B " and then
            // "A_B_", so a trailing bracket leaves a trailing underscore.
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }
        //----------------
        private String SplitString(String str2split, int strlength)
        {
            String delstring = "";
            Boolean done2go = false;

            // Cuts the text into chunks of strlength characters joined by newlines; "abcdefg" with
            // 3 gives "abc\ndef\ng", and "abc" with 3 gives "abc\n" because the empty remainder is
            // appended last. strlength must be greater than zero, since Substring(0) leaves the
            // string unchanged and the loop would never end.
            while (!done2go)
            {
                if (str2split.Length < strlength)
                {
                    delstring += str2split;
                    done2go = true;

                }
                else
                {
                    delstring += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    done2go = false;
                }
            }
            return delstring;
        }
        //-------------
        private iTextSharp.text.Table PrintFisaClientului()
        {
            // Six columns; every row added below must fill exactly six column slots, either with
            // six single cells or with spans that add up to six, or rows will shift.
            iTextSharp.text.Table tabela1 = new iTextSharp.text.Table(6);
            // Relative widths, so the description column gets 200 of 450 parts of the page width.
            float[] widths = new float[] { 60f, 30f, 60f, 200f, 50f, 50f};
            tabela1.Widths = widths;
            tabela1.WidthPercentage = 100;
            tabela1.BorderWidth = 0;
            tabela1.Cellspacing = 2;
            tabela1.CellsFitPage = true;
            tabela1.AutoFillEmptyCells = true;

            // The document header spans all six columns in a full box; the title row below omits
            // its top border because this box already draws it.
            string Docheader = vfu.GetHeadText();
            Phrase antPhrase = new Phrase(10, Docheader, FontFactory.GetFont("Courier", 12, Font.BOLD));
            Cell celula = new Cell(antPhrase);
            celula.Colspan = 6;
            celula.Border = Rectangle.BOX;
            celula.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela1.AddCell(celula);

            // from and to come from the public overload, so calling this builder before those
            // fields are set prints their default DateTime values.
            string Headerstr1 = "Fisa clientului " + vfu.GetNumeDistribuitor(furnizor_idx) + " pe perioada " + from.ToString(vfu.clientdateformat) + " - "+to.ToString(vfu.clientdateformat);
            Phrase antPhrase12 = new Phrase(10, Headerstr1, FontFactory.GetFont("Courier", 12, Font.BOLD));
            Cell celula12 = new Cell(antPhrase12);
            celula12.Colspan = 6;
            celula12.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
            celula12.HorizontalAlignment = Element.ALIGN_CENTER;
            tabela1.AddCell(celula12);

            // The header order Data, Tip Doc., Nr.Doc., Descriere, Credit, Debit must match the
            // order in which each data row adds its cells. Only the last cell in a row carries a
            // right border, so the table is closed on the right once.
            Phrase PhrNrFact = new Phrase(10, "Data", FontFactory.GetFont("Courier", 8, Font.BOLD));
            Cell cellNrFact = new Cell(PhrNrFact);
            cellNrFact.Colspan = 1;
            cellNrFact.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cellNrFact.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela1.AddCell(cellNrFact);

            Phrase PhrTipDoc = new Phrase(10, "Tip Doc.", FontFactory.GetFont("Courier", 8, Font.BOLD));
            Cell cellTipDoc = new Cell(PhrTipDoc);
            cellTipDoc.Colspan = 1;
            cellTipDoc.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cellTipDoc.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela1.AddCell(cellTipDoc);

            Phrase PhrNrDoc = new Phrase(10, "Nr.Doc.", FontFactory.GetFont("Courier", 8, Font.BOLD));
            Cell cellNrDoc = new Cell(PhrNrDoc);
            cellNrDoc.Colspan = 1;
            cellNrDoc.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cellNrDoc.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela1.AddCell(cellNrDoc);

            Phrase PhrTotal = new Phrase(10, "Descriere", FontFactory.GetFont("Courier", 8, Font.BOLD));
            Cell cellTotal = new Cell(PhrTotal);
            cellTotal.Colspan = 1;
            cellTotal.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cellTotal.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela1.AddCell(cellTotal);

            Phrase Phrtva = new Phrase(10, "Credit", FontFactory.GetFont("Courier", 8, Font.BOLD));
            Cell cellTva = new Cell(Phrtva);
            cellTva.Colspan = 1;
            cellTva.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cellTva.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela1.AddCell(cellTva);

            Phrase Phrpret = new Phrase(10, "Debit", FontFactory.GetFont("Courier", 8, Font.BOLD));
            Cell cellPret = new Cell(Phrpret);
            cellPret.Colspan = 1;
            cellPret.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
            cellPret.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela1.AddCell(cellPret);


            // Totals accumulate unrounded and are rounded only after the loop.
            decimal TotFactDebite=0, TotFactCredite=0, sold = 0;
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Rows without an IdColumn value are skipped. Every other row must hold non-null
                // values in the date, type, number, text, credit and debit cells, or ToString
                // throws.
                if (dgv.Rows[i].Cells["IdColumn"].Value != null)
                {

                    // DateTime.Parse and decimal.Parse use the current culture, so the grid text
                    // must match it.
                    DateTime dtFact = DateTime.Parse(dgv.Rows[i].Cells["DataColumn"].Value.ToString());
                    string tipdoc = dgv.Rows[i].Cells["TipColumn"].Value.ToString();
                    string NrFact = dgv.Rows[i].Cells["FactNrColumn"].Value.ToString();
                    string DescrAjustare = dgv.Rows[i].Cells["TextColumn"].Value.ToString();
                    decimal credit = 0;
                    decimal debit = 0;
                    // An empty credit or debit cell counts as 0 and adds nothing to the totals.
                    if (dgv.Rows[i].Cells["CreditColumn"].Value.ToString() != "")
                    {
                        credit = decimal.Parse(dgv.Rows[i].Cells["CreditColumn"].Value.ToString());

                    }
                    if (dgv.Rows[i].Cells["DebitColumn"].Value.ToString() != "")
                    {
                        debit = decimal.Parse(dgv.Rows[i].Cells["DebitColumn"].Value.ToString());

                    }

                    TotFactDebite += debit;    
                    TotFactCredite += credit;
                    Phrase phrdtFact = new Phrase(7, dtFact.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 8));
                    Cell celldtFact = new Cell(phrdtFact);
                    celldtFact.Colspan = 1;
                    celldtFact.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    celldtFact.HorizontalAlignment = Element.ALIGN_LEFT;
                    tabela1.AddCell(celldtFact);

                    Phrase phrtipdoc = new Phrase(7, tipdoc, FontFactory.GetFont("Courier", 8));
                    Cell cellTipDocument = new Cell(phrtipdoc);
                    cellTipDocument.Colspan = 1;
                    cellTipDocument.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cellTipDocument.HorizontalAlignment = Element.ALIGN_LEFT;
                    tabela1.AddCell(cellTipDocument);

                    Phrase phrNrFactura = new Phrase(7, NrFact, FontFactory.GetFont("Courier", 8));
                    Cell cellNrFactura = new Cell(phrNrFactura);
                    cellNrFactura.Colspan = 1;
                    cellNrFactura.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cellNrFactura.HorizontalAlignment = Element.ALIGN_LEFT;
                    tabela1.AddCell(cellNrFactura);

                    Phrase phrAjustare2 = new Phrase(7, DescrAjustare, FontFactory.GetFont("Courier", 8));
                    Cell cellAjustare2 = new Cell(phrAjustare2);
                    cellAjustare2.Colspan = 1;
                    cellAjustare2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cellAjustare2.HorizontalAlignment = Element.ALIGN_LEFT;
                    tabela1.AddCell(cellAjustare2);

                    string strCredit = "";
            
                    // A zero amount prints as an empty cell rather than "0", so a row with only a
                    // debit shows a blank credit column.
                    if (credit != 0)
                    {
                        strCredit = credit.ToString();
                    }
                    Phrase phrCredit2 = new Phrase(7, strCredit, FontFactory.GetFont("Courier", 8));
                    Cell cellCredit2 = new Cell(phrCredit2);
                    cellCredit2.Colspan = 1;
                    cellCredit2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
                    cellCredit2.HorizontalAlignment = Element.ALIGN_LEFT;
                    tabela1.AddCell(cellCredit2);


                    string strDebit = "";

                    if (debit != 0)
                    {
                        strDebit = debit.ToString();
                    }
                    Phrase phrDebit2 = new Phrase(7, strDebit, FontFactory.GetFont("Courier", 8));
                    Cell cellDebit2 = new Cell(phrDebit2);
                    cellDebit2.Colspan = 1;
                    cellDebit2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cellDebit2.HorizontalAlignment = Element.ALIGN_LEFT;
                    tabela1.AddCell(cellDebit2);
                }
            }
            // Each total is rounded before subtracting. With debits 100.005 and credits 40.004,
            // this gives 100.01 and 40.00 and a balance of 60.01.
            TotFactCredite = Math.Round(TotFactCredite, 2, MidpointRounding.AwayFromZero);
            TotFactDebite = Math.Round(TotFactDebite, 2, MidpointRounding.AwayFromZero);   
            sold = TotFactDebite - TotFactCredite;
            sold = Math.Round(sold, 2, MidpointRounding.AwayFromZero);

            // The label spans the first four columns, so the two total cells land under Credit and
            // Debit.
            Phrase phrTotal = new Phrase(7, "Total:", FontFactory.GetFont("Courier", 8));
            Cell cellTotal2 = new Cell(phrTotal);
            cellTotal2.Colspan = 4;
            cellTotal2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cellTotal2.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela1.AddCell(cellTotal2);

           

            Phrase phrCredit3 = new Phrase(7, TotFactCredite.ToString(), FontFactory.GetFont("Courier", 8));
            Cell cellCredit3 = new Cell(phrCredit3);
            cellCredit3.Colspan = 1;
            cellCredit3.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER;
            cellCredit3.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela1.AddCell(cellCredit3);


            Phrase phrDebit3 = new Phrase(7, TotFactDebite.ToString(), FontFactory.GetFont("Courier", 8));
            Cell cellDebit3 = new Cell(phrDebit3);
            cellDebit3.Colspan = 1;
            cellDebit3.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
            cellDebit3.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela1.AddCell(cellDebit3);


            //total de incasat
            Phrase phrtvadechiderii = new Phrase(10, "De incasat: ", FontFactory.GetFont("Courier", 8, Font.BOLD));
            Cell cellTvaDeChiderii = new Cell(phrtvadechiderii);
            cellTvaDeChiderii.Colspan = 4;
            cellTvaDeChiderii.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
            cellTvaDeChiderii.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela1.AddCell(cellTvaDeChiderii);

            // The balance spans both amount columns, so this row is 4 + 2 = 6 columns wide.
            Phrase phrtvadechiderii2 = new Phrase(7, sold.ToString(), FontFactory.GetFont("Courier", 8));
            Cell cellTvaDeChiderii2 = new Cell(phrtvadechiderii2);
            cellTvaDeChiderii2.Colspan = 2;
            cellTvaDeChiderii2.Border = Rectangle.LEFT_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
            cellTvaDeChiderii2.HorizontalAlignment = Element.ALIGN_CENTER;
            tabela1.AddCell(cellTvaDeChiderii2);



            // Footer
            string mess = "Generat cu DEMO :: FACTURA " + vfu.VersionNumber + " ©"+DateTime.Now.Year +" S.C. Demo Software S.R.L. http://www.demo-software.example \n";
            // The footer spans the full width with no border, leaving it outside the boxed
            // statement.
            Phrase antFooter = new Phrase(7, mess, FontFactory.GetFont("Courier", 6));
            Cell celulaFooter = new Cell(antFooter);
            celulaFooter.Colspan = 6;
            celulaFooter.HorizontalAlignment = Element.ALIGN_LEFT;
            celulaFooter.BorderWidth = 0;
            tabela1.AddCell(celulaFooter);

            return tabela1;
        }
        //------------
        public string PrintFisaClientului(DataGridView dgv, DateTime from, DateTime to, int furnizor_idx)
        {
            // These fields must be set before the table builder is called, because it reads them
            // instead of taking parameters.
            this.dgv = dgv;
            this.from = from;
            this.to = to;
            this.furnizor_idx = furnizor_idx;

            // Creates the output folder on first use; CreateDirectory also builds any missing
            // parent folders.
            if (!Directory.Exists(vfu.root_path + "/ListePlati"))
            {
                Directory.CreateDirectory(vfu.root_path + "/ListePlati");
            }

            // The PDF lands in ListePlati and is named plati_ plus the timestamp in
            // vfu.filenameformat and a random three-digit suffix, which keeps exports from the
            // same moment apart.
            string fullfilename = vfu.root_path + "/ListePlati/plati_" + System.DateTime.Now.ToString(vfu.filenameformat) + "_" + vfu.RandomNumber(100, 999) + ".pdf";
            Document MyDoc = new Document(PageSize.A4);
            MyDoc.AddAuthor("Demo Software [http://www.demo-software.example]");
            MyDoc.AddSubject("ObneTra FisaClientului Printer");
            MyDoc.AddCreator("VFPrinter 1.0");
            
            try
            {
                // GetInstance ties the writer to the document and creates the file, and Open must
                // come before Add. If this throws, nothing is added.
                PdfWriter.GetInstance(MyDoc, new FileStream(fullfilename, FileMode.Create));
                MyDoc.Open();
                iTextSharp.text.Table table = this.PrintFisaClientului();
                MyDoc.Add(table);
            }
            catch (DocumentException de)
            {
                // Only document and I/O errors are caught and written to standard error. Other
                // exception types leave the method, and after a caught error the path is still
                // returned.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Close runs after a caught error as well, and flushes the table to the file when it
            // was added.
            MyDoc.Close();

            // The caller gets the path it built whether or not the PDF was written.
            return fullfilename;

        }


        /// <summary>
        /// Exports the same columns as the PDF, using the dates in vfu.clientdateformat. Rows with
        /// no IdColumn value are skipped as in the PDF; every other row must hold values in all six cells.
        /// </summary>
        public string PrintFisaClientuluiCsv(DataGridView dgv)
        {
            // Only the grid is taken here; the period and supplier index are not used in the CSV.
            this.dgv = dgv;

            if (!Directory.Exists(vfu.root_path + "/ListePlati"))
            {
                Directory.CreateDirectory(vfu.root_path + "/ListePlati");
            }

            // The same folder is used as for the PDF, with a fisa_ prefix and a .csv extension.
            string fullfilename = vfu.root_path + "/ListePlati/fisa_" + System.DateTime.Now.ToString(vfu.filenameformat) + "_" + vfu.RandomNumber(100, 999) + ".csv";
            try
            {
                // The old file is deleted so AppendText, which creates the file when missing,
                // starts from an empty file.
                if (File.Exists(fullfilename))
                {
                    File.Delete(fullfilename);
                }

                StreamWriter sw = File.AppendText(fullfilename);
                // The sep=, line tells Excel to use commas as the separator regardless of regional
                // settings.
                sw.WriteLine("sep=,");
                decimal totalcredit = 0;
                decimal totaldebit = 0;
                sw.WriteLine("\"Data\",\"Tip Doc.\",\"Nr Doc\",\"Descriere\",\"Credit\",\"Debit\"");
                decimal sold;

                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Cells["IdColumn"].Value == null)
                    {
                        continue;
                    }
                    DateTime dtFact = DateTime.Parse(dgv.Rows[i].Cells["DataColumn"].Value.ToString());
                    string tipdoc = dgv.Rows[i].Cells["TipColumn"].Value.ToString();
                    string NrFact = dgv.Rows[i].Cells["FactNrColumn"].Value.ToString();
                    // Newlines in the description are replaced by spaces so each grid row stays on
                    // one CSV line.
                    string DescrAjustare = dgv.Rows[i].Cells["TextColumn"].Value.ToString().Replace("\n", " ");
                    decimal credit = 0;
                    decimal debit = 0;
                    if (dgv.Rows[i].Cells["CreditColumn"].Value.ToString() != "")
                    {
                        credit = decimal.Parse(dgv.Rows[i].Cells["CreditColumn"].Value.ToString());
                        // Totals grow only for non-empty cells; empty cells still print as 0 in
                        // the row.
                        totalcredit += credit;
                    }
                    if (dgv.Rows[i].Cells["DebitColumn"].Value.ToString() != "")
                    {
                        debit = decimal.Parse(dgv.Rows[i].Cells["DebitColumn"].Value.ToString());
                        totaldebit += debit;
                    }

                    // Amounts are written quoted with the current culture's decimal format. Zero
                    // amounts are written as 0, not left blank as in the PDF.
                    string line = "\"" + dtFact.ToString(vfu.clientdateformat) + "\",\"" + tipdoc.Replace("\"", "\"\"") + "\",\"" + NrFact.Replace("\"", "\"\"") + "\",\"" + DescrAjustare.Replace("\"", "\"\"") + "\",\"" + credit + "\",\"" + debit + "\"";
                    sw.WriteLine(line);
                }

                // Unlike the PDF, the totals are not rounded before subtracting; only the balance
                // is. With debits 100.005 and credits 40.004, this gives 60.001, which rounds to
                // 60.00.
                sold = totaldebit - totalcredit;
                sold = Math.Round(sold, 2, MidpointRounding.AwayFromZero);
                sw.WriteLine("\"\",\"\",\"\",\"\",\"----------------\",\"----------------\"");
                // The total and balance values are written unquoted with the culture's decimal
                // format. The balance sits in the Credit column with an empty Debit cell.
                sw.WriteLine("\"\",\"\",\"\",\"Total\"," + totalcredit + "," + totaldebit);
                sw.WriteLine("\"\",\"\",\"\",\"Sold\"," + sold + ",\"\"");
                // The writer is closed only on the success path; on an exception the method moves
                // to the logging below.
                sw.Close();
                sw.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure is written to the log and not rethrown, so the returned path may
                // name a missing or partial file.
                mylog.LogMessage("Fisaclient export csv." + ex.ToString());
            }

            // The path is returned even after a logged failure.
            return fullfilename;

        }
    }
}
