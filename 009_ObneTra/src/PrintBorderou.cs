/*
 * Turns the rows ticked in a grid into a landscape A4 PDF consignment list and a matching CSV
 * file. The constructor loads the sender's company details once into string fields.
 * PrintBorderouFromData creates a dated folder, opens the CSV writer and the PDF document, and
 * keeps the grid in a field. It then calls AddPageToBorderou_A4L, which builds one 13-column
 * table: a sender header, two rows of column headings, one row per ticked grid row, a totals row
 * and a signature footer. Each printed row is also written as a CSV line through the shared
 * writer.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    public class PrintBorderou
    {
        /// <summary>
        /// Must be usable for queries when the constructor runs, because LoadDateFirma reads from
        /// it straight away.
        /// </summary>
        FbConnection vfdbcon;
        /// <summary>
        /// Each catch block in this class writes to this log, so it is created in the constructor
        /// before LoadDateFirma can fail.
        /// </summary>
        vflog mylog;
        VFUtils vfu;
        PostaUtil pu;
        /// <summary>
        /// CSV writer for one export. PrintBorderouFromData opens it before AddPageToBorderou_A4L
        /// runs, and the table loop writes to it, so it is only valid during that call.
        /// </summary>
        StreamWriter sw;
        /// <summary>
        /// Grid being printed. PrintBorderouFromData replaces it on each call, and the table
        /// builder reads its named columns.
        /// </summary>
        DataGridView dgv;
        /// <summary>
        /// Sender details default to empty. LoadDateFirma never assigns mySector, myEtaj, myWeb or
        /// myEmail, so the header prints email and web as empty and leaves out the Sector and Et
        /// parts of the address.
        /// </summary>
        string myName = "";
        string myReg = "";
        string myJ = "";
        string myStrada = "";
        string myNumar = "";
        string myBloc = "";
        string myScara = "";
        string myEtaj = "";
        string myAp = "";
        string myCodPostal = "";
        string myLoc = "";
        string mySector = "";
        string myJudet = "";
        string myIban = "";
        string myBank = "";
        string myTel = "";
        string myWeb = "";
        string myEmail = "";

        /// <summary>
        /// Loads the company data during construction, so the fields are ready before any print
        /// call. If loading fails, the error is only logged and the object is still created with
        /// whatever fields were filled.
        /// </summary>
        public PrintBorderou(FbConnection vfdbcon, VFUtils vfu, PostaUtil pu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.pu = pu;
            mylog = new vflog();
            LoadDateFirma();
        }
        /// <summary>
        /// Replaces each listed punctuation mark with a space and drops quotes and apostrophes. It
        /// then turns runs of three spaces, then two, then one into underscores. For example, "A
        /// (B)" becomes "A  B " and then "A_B_". Four spaces in a row become "__". A null argument
        /// throws, because Replace is called on it.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }
        /// <summary>
        /// Quotes a value only when it contains a comma, a double quote, a CR or an LF, and doubles
        /// any quotes inside it. For example, a,"b becomes "a,""b". A value such as 12,50 (a number
        /// in a culture that uses a comma as the decimal separator) becomes "12,50", so it stays
        /// one field.
        /// </summary>
        internal static string CsvField(string v)
        {
            if (v == null)
                return "";
            if (v.IndexOfAny(new char[] { ',', '"', '\n', '\r' }) < 0)
                return v;
            return "\"" + v.Replace("\"", "\"\"") + "\"";
        }
        /// <summary>
        /// Reads the single MYFIRMA_DATA row with ID=0 into the sender fields. If no row exists,
        /// the fields stay empty. A NULL column makes GetString throw, and the catch logs the error
        /// and keeps only the fields already assigned.
        /// </summary>
        private void LoadDateFirma()
        {
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                // Columns are read by position below (CIF is 3, REGCOM is 2, JUDET is 10, IBAN is
                // 16, BANCA is 17), so this column list and those indexes must change together.
                string selectstr = "SELECT NUMEFIRMA, CUI, REGCOM, CIF, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB, IBAN, BANCA, IBAN_1, BANCA_1,CAPSOC DEFSEL FROM MYFIRMA_DATA WHERE ID=0";
                cmd.CommandText = selectstr;
                IDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // The printed name comes from vfu.NumeFirma, not from column 0 of the query.
                    myName = vfu.NumeFirma;
                    // When vfu.ThisVersionCan_CRM is false, the name is replaced by a fixed marker
                    // text, which then appears in the PDF header.
                    if (!vfu.ThisVersionCan_CRM)
                    {
                        myName = "XXX LICENTA INVALIDA! XXX";
                    }
                    myReg = reader.GetString(3);
                    myJ = reader.GetString(2);
                    myStrada = reader.GetString(4);
                    myNumar = reader.GetString(5);
                    myBloc = reader.GetString(6);
                    myScara = reader.GetString(7);
                    myAp = reader.GetString(8);
                    myLoc = reader.GetString(9);
                    // JUDET is stored as an integer and turned into a name through
                    // vfu.GetNumeJudet.
                    int DenJudet = reader.GetInt32(10);
                    myJudet = vfu.GetNumeJudet(DenJudet);
                    myCodPostal = reader.GetString(11);
                    myTel = reader.GetString(12);
                    myIban = reader.GetString(16);
                    myBank = reader.GetString(17);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("PrintBorderou::LoadDateFirma" + ex.ToString());
            }
        }
        /// <summary>
        /// Builds the whole page as one table and returns it. Each row's column spans must add up
        /// to 13 so the cells line up: the header row is 3+6+4, and the footer rows are 1+2+10. The
        /// relative widths add up to 185, so the recipient column gets about 48/185, roughly 26% of
        /// the page width.
        /// </summary>
        Table AddPageToBorderou_A4L()
        {
            Table t = new Table(13);
            try
            {
                float[] widths = new float[] { 7f, 48f, 22f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 18f };
                t.Widths = widths;
                t.WidthPercentage = 100;
                t.BorderWidth = 0f;
                // 6/3 is integer division, so the cell spacing is 2.
                t.Cellspacing = 6 / 3;
                t.Cellspacing = 6 / 3;
                t.CellsFitPage = true;
                t.SpaceInsideCell = 0f;
                // Any gap in a row is padded with empty cells, so a row whose spans fall short
                // does not shift the next row.
                t.AutoFillEmptyCells = true;
                string beneficiar = "";
                string adresa = "";
                // The sender block has three lines: the name, then "Cod fiscal" with myReg and
                // "Reg.Com." with myJ, then the phone, email and web.
                beneficiar = myName + "\nCod fiscal: " + myReg + " Reg.Com.: " + myJ + "\n";
                beneficiar += "Tel:" + myTel + " email:" + myEmail.Trim();
                beneficiar += " " + myWeb.Trim();

                // The address starts as "postcode, locality". Then a second line holds the street
                // and number. Each of Bl, Sc, Et and Ap is added only when its field is non-empty;
                // for example, myBloc "B2" with myAp "" adds only " Bl:B2".
                adresa = (myCodPostal + ", " + myLoc);
                if (mySector != "")
                {
                    adresa += " Sector:" + mySector;
                }
                adresa+= ("\n" + myStrada + " " + myNumar);
                if (myBloc != "")
                {
                    adresa += " Bl:" + myBloc;
                }
                if (myScara != "")
                {
                    adresa += " Sc:" + myScara;
                }
                if (myEtaj != "")
                {
                    adresa += " Et:" + myEtaj;
                }
                if (myAp != "")
                {
                    adresa += " Ap:" + myAp;
                }
                Cell cell = new Cell(new Phrase(10, ("Beneficiar:\n" + beneficiar + "\nAdresa:" + adresa), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 3;
                cell.Border = Table.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);
                cell = new Cell(new Phrase(10, ("BORDEROU\nPentru trimiteri de colete prezentate in serie"), FontFactory.GetFont(FontFactory.COURIER_BOLD, 8)));
                cell.Colspan = 6;
                cell.Border = Table.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                // The post office text comes from pu.GetOficiuPostal(), and the day, month and
                // year come from the clock when the table is built. The month is unpadded, for
                // example "luna 3".
                cell = new Cell(new Phrase(10, ("Borderou nr._____" + "\nde trimitere colete\nprezentate in serie la oficiul postal\n" + pu.GetOficiuPostal() + "\nIn ziua " + DateTime.Now.Day
                  + " luna " + DateTime.Now.Month + " anul " + DateTime.Now.Year), FontFactory.GetFont(FontFactory.COURIER, 8)));
                cell.Colspan = 4;
                cell.Border = Table.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                // This is the first of two heading rows. Cells with Rowspan 2 fill both rows, and
                // the cells with Colspan 2 or 3 (SERVICII SUPLIMENTARE and the two TARIFE groups)
                // are split by the seven cells of the second row. Spans: 1+1+1+2+1+3+2+1+1 = 13.
                cell = new Cell(new Phrase(6, "Nr.\nCrt.", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.Colspan = 1;
                cell.Rowspan = 2;
                cell.Border = Table.BOX;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(6, "DENUMIREA DESTINATARULUI", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 1;
                cell.Rowspan = 2;
                cell.Border = Table.TOP_BORDER | Table.BOTTOM_BORDER | Table.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(6, "LOCALITATEA SI JUDETUL", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 1;
                cell.Rowspan = 2;
                cell.Border = Table.TOP_BORDER | Table.BOTTOM_BORDER | Table.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(6, "SERVICII SUPLIMENTARE", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = Table.TOP_BORDER | Table.BOTTOM_BORDER | Table.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(6, "GREUTATEA\nKG", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 1;
                cell.Rowspan = 2;
                cell.Border = Table.TOP_BORDER | Table.BOTTOM_BORDER | Table.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(6, "TARIFE\nScutite de TVA", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 3;
                cell.Border = Table.TOP_BORDER | Table.BOTTOM_BORDER | Table.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(6, "TARIFE\ncu TVA", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 2;
                cell.Border = Table.TOP_BORDER | Table.BOTTOM_BORDER | Table.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(6, "TOTAL TAXE", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 1;
                cell.Rowspan = 2;
                cell.Border = Table.TOP_BORDER | Table.BOTTOM_BORDER | Table.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(6, "Nr. de Prezentare", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 1;
                cell.Rowspan = 2;
                cell.Border = Table.BOX;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                // Start of the second heading row. These seven cells fill, in order, the free
                // slots under the 2-column, 3-column and 2-column groups above.
                cell = new Cell(new Phrase(6, "Val.Decl.", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Table.TOP_BORDER | Table.BOTTOM_BORDER | Table.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(6, "Ramburs", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Table.TOP_BORDER | Table.BOTTOM_BORDER | Table.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(6, "Tarif\nVal.Decl.", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Table.TOP_BORDER | Table.BOTTOM_BORDER | Table.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(6, "Tarif\ngreutate", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Table.TOP_BORDER | Table.BOTTOM_BORDER | Table.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(6, "Tarif\nRBS", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Table.TOP_BORDER | Table.BOTTOM_BORDER | Table.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(6, "AR", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Table.TOP_BORDER | Table.BOTTOM_BORDER | Table.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(6, "PCP", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Table.TOP_BORDER | Table.BOTTOM_BORDER | Table.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                decimal tot_tax1 = 0;
                decimal tot_tax2 = 0;
                decimal tot_tax3 = 0;
                decimal tot_taxetotal = 0;
                decimal tot_totaltaxe = 0;
                decimal tot_greut = 0;
                decimal tot_declarat = 0;
                int nrcrt = 0;
                // Requires dgv and sw to be set first, which only PrintBorderouFromData does. Any
                // parse failure below jumps to the catch, which logs it and rethrows, so no partial
                // table is returned; the CSV file is left partial.
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    // Only ticked rows are printed. An unset cell counts as unticked. Boolean.Parse
                    // throws if the value is not "True"/"False", which ends the loop through the catch below.
                    if (dgv.Rows[i].Cells["SelectColumn"].Value != null && Boolean.Parse(dgv.Rows[i].Cells["SelectColumn"].Value.ToString()))
                    {
                        // Counts only printed rows. If grid rows 0 and 2 are ticked, they get
                        // numbers 1 and 2.
                        nrcrt++;
                        // A null cell in this or the next columns throws NullReferenceException
                        // and ends the whole table through the catch.
                        string destinatar = dgv.Rows[i].Cells["DestinatarColumn"].Value.ToString();
                        // The destination text is looked up from the integer id through
                        // vfu.GetAdresaFurnizor rather than read from the grid.
                        int destid = Int32.Parse(dgv.Rows[i].Cells["DestinatarIdColumn"].Value.ToString());
                        string destinatie = vfu.GetAdresaFurnizor(destid);
                        // Parsed with the current culture. This amount is the cash-on-delivery
                        // value shown under Ramburs, and tot_taxetotal is its running sum, printed
                        // in the Ramburs column of the totals row.
                        decimal value = Decimal.Parse(dgv.Rows[i].Cells["SumaColumn"].Value.ToString());

                        tot_taxetotal = tot_taxetotal + value;
                        decimal val_declarata = 0M;
                        // The declared value either equals the Ramburs amount or is the fixed
                        // pu.def_valoare_colet. For example, value 150 gives 150 when the flag is
                        // set, and gives the default (say 10) when it is not, whatever the value
                        // is.
                        if (pu.ValoareEgalRamburs)
                        {
                            val_declarata = value;
                        }
                        else
                        {
                            val_declarata = pu.def_valoare_colet;
                        }
                        tot_declarat = tot_declarat + val_declarata;

                        decimal greutate = Decimal.Parse(dgv.Rows[i].Cells["GreutColumn"].Value.ToString());
                        tot_greut = tot_greut + greutate;

                        string nrcolet = dgv.Rows[i].Cells["NrColetColumn"].Value.ToString();
                        // tax1 depends on the Ramburs amount, tax2 on the weight and that amount,
                        // and tax3 on the declared value. The running totals add the unrounded
                        // taxes.
                        decimal tax1 = pu.CalculTax1(value);
                        tot_tax1 = tot_tax1 + tax1;
                        decimal tax2 = pu.CalculTax2(greutate, value);
                        tot_tax2 = tot_tax2 + tax2;
                        decimal tax3 = pu.CalculTax3(val_declarata);
                        tot_tax3 = tot_tax3 + tax3;

                        // Rounds the row total half away from zero, so 2.125 becomes 2.13.
                        // tot_totaltaxe adds these rounded row totals, while tot_tax1..3 add
                        // unrounded values. With two rows where tax1 is 0.005 and the other taxes
                        // are 0, the total-of-totals is 0.02, but the tax1 total prints 0.01.
                        decimal totaltaxe = System.Math.Round((tax1 + tax2 + tax3), 2, MidpointRounding.AwayFromZero);
                        tot_totaltaxe = tot_totaltaxe + totaltaxe;

                        cell = new Cell(new Phrase(7, nrcrt.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER | Table.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(cell);
                        cell = new Cell(new Phrase(7, destinatar, FontFactory.GetFont(FontFactory.COURIER, 8)));
                        cell.Colspan = 1;
                        cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(cell);
                        cell = new Cell(new Phrase(7, destinatie, FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(cell);
                        // Math.Round without a mode rounds half to even, and ToString uses the
                        // current culture. That is why CsvField may need to quote these strings.
                        string stval_declarata = System.Math.Round(val_declarata, 2).ToString();
                        cell = new Cell(new Phrase(7, stval_declarata, FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(cell);
                        string stramburs = System.Math.Round(value, 2).ToString();
                        cell = new Cell(new Phrase(7, stramburs, FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(cell);
                        string stgreut = "";
                        // The weight shows with three decimals only when the flag is set and the
                        // weight is above zero; otherwise the cell and the CSV field are blank.
                        if (pu.ScrieGreutateaInActe && greutate > 0)
                            stgreut = System.Math.Round(greutate, 3).ToString();
                        cell = new Cell(new Phrase(7, stgreut, FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(cell);

                        string s_t1 = "";
                        string s_t2 = "";
                        string s_t3 = "";
                        string strtotal = "";
                        // When ScrieSumaInActe is false, all fee cells and their CSV fields are
                        // blank. The totals still add up the taxes.
                        if (pu.ScrieSumaInActe)
                        {
                            s_t1 = System.Math.Round(tax1, 2).ToString();
                            s_t2 = System.Math.Round(tax2, 2).ToString();
                            s_t3 = System.Math.Round(tax3, 2).ToString();
                            strtotal = System.Math.Round(totaltaxe, 2).ToString();
                        }
                        // The taxes are placed in reverse order, tax3, tax2, tax1, to sit under
                        // the headings "Tarif Val.Decl.", "Tarif greutate" and "Tarif RBS".
                        cell = new Cell(new Phrase(7, s_t3, FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(cell);
                        cell = new Cell(new Phrase(7, s_t2, FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(cell);
                        cell = new Cell(new Phrase(7, s_t1, FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(cell);
                        // These two blank cells fill the AR and PCP columns, which get no value.
                        cell = new Cell(new Phrase(7, "", FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(cell);
                        cell = new Cell(new Phrase(7, "", FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(cell);

                        cell = new Cell(new Phrase(7, strtotal, FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(cell);
                        // The presentation number closes the row with a right border and is also
                        // the last of the nine CSV fields. Those fields match the header columns
                        // written in PrintBorderouFromData, and the CSV fee fields carry s_t1 and
                        // s_t2.
                        cell = new Cell(new Phrase(7, nrcolet, FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.Colspan = 1;
                        cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER | Table.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        t.AddCell(cell);
                        //Scriem in fisierul CSV
                        sw.WriteLine(nrcrt + "," + CsvField(destinatar) + "," + CsvField(destinatie) + "," + CsvField(stval_declarata) + "," + CsvField(stramburs) + "," + CsvField(stgreut) + "," + CsvField(s_t1) + "," + CsvField(s_t2) + "," + CsvField(nrcolet));
                    }
                }
                //TOTAL
                cell = new Cell(new Phrase(7, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 1;
                cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER | Table.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);
                // "Total:" spans the recipient and destination columns. After the blank first
                // cell, that makes the sums start under Val.Decl.
                cell = new Cell(new Phrase(7, "Total:", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 2;
                cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);

                // Uses half-to-even rounding, unlike the away-from-zero rounding of the row
                // totals.
                cell = new Cell(new Phrase(7, System.Math.Round(tot_declarat, 2).ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 1;
                cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);

                cell = new Cell(new Phrase(7, System.Math.Round(tot_taxetotal, 2).ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 1;
                cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);

                // The total weight is printed whenever the flag is set, even when it is zero, with
                // two decimals rather than the rows' three. For example, weights 0.1234 and 0.5
                // show as 0.123 and 0.5 in the rows, and the total shows 0.62.
                string stgreut1 = "";
                if (pu.ScrieGreutateaInActe)
                    stgreut1 = System.Math.Round(tot_greut, 2).ToString();
                cell = new Cell(new Phrase(7, stgreut1, FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 1;
                cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);

                string st1 = "";
                string st2 = "";
                string st3 = "";
                string strtotal1 = "";
                // The same flag as in the rows decides whether the fee totals are shown.
                if (pu.ScrieSumaInActe)
                {
                    st1 = System.Math.Round(tot_tax1, 2).ToString();
                    st2 = System.Math.Round(tot_tax2, 2).ToString();
                    st3 = System.Math.Round(tot_tax3, 2).ToString();
                    strtotal1 = System.Math.Round(tot_totaltaxe, 2).ToString();
                }
                cell = new Cell(new Phrase(7, st3, FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 1;
                cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);
                cell = new Cell(new Phrase(7, st2, FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 1;
                cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);
                cell = new Cell(new Phrase(7, st1, FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 1;
                cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);

                // Blanks under AR and PCP, then the grand total under TOTAL TAXE, then a blank
                // under the presentation-number column. Together with the cells before them, the
                // spans add up to 13.
                cell = new Cell(new Phrase(7, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 1;
                cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER | Table.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);
                cell = new Cell(new Phrase(7, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 1;
                cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER | Table.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);
                cell = new Cell(new Phrase(7, strtotal1, FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 1;
                cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER | Table.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);
                cell = new Cell(new Phrase(7, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 1;
                cell.Border = Table.LEFT_BORDER | Table.BOTTOM_BORDER | Table.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);

                // The footer uses two rows spanning 1+2+10: stamp captions on the left and the
                // receipt and signature text across the remaining ten columns.
                cell = new Cell(new Phrase(7, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 1;
                cell.Border = Table.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);

                cell = new Cell(new Phrase(10, ("Stampila beneficiarului"), FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 2;
                cell.Border = Table.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);
                cell = new Cell(new Phrase(10, ("Conducerea unitatii,"), FontFactory.GetFont(FontFactory.COURIER_BOLD, 7)));
                cell.Colspan = 10;
                cell.Border = Table.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                cell = new Cell(new Phrase(7, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 1;
                cell.Border = Table.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);
                cell = new Cell(new Phrase(10, ("\n\nStampila cu data prezentarii"), FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 2;
                cell.Border = Table.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);

                cell = new Cell(new Phrase(10, ("Eliberat chitanta de la nr._______________la nr._______________\n(primul si ultimul numar de prezentare)" + "\n\nSalariat postal......................\n(numele si prenumele,semnatura)"),
                    FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.Colspan = 10;
                cell.Border = Table.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                t.AddCell(cell);

                // A last full-width row spanning all 13 columns.
                cell = new Cell(new Phrase(6, "(c)Example.POS 2012", FontFactory.GetFont(FontFactory.COURIER, 6)));
                cell.Colspan = 13;
                cell.Border = Table.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cell);
            }
            catch (Exception ex)
            {
                // Logs the error and rethrows, so no partial table reaches the caller.
                // PrintBorderouFromData catches the exception and returns an empty path.
                mylog.LogMessage("PrintBorderou::AddPageToBorderou A4L" + ex.ToString());
                throw;
            }
            return t;
        }
        /// <summary>
        /// Sets the grid, builds the folder DocumentePostale/year/month/day under vfu.root_path,
        /// and names both files from the hour and minute without padding; for example, 9:05 gives
        /// 9_5.pdf and 9_5.csv. Returns the PDF path, or "" after logging any error, so callers
        /// should treat an empty result as failure.
        /// </summary>
        public string PrintBorderouFromData(DataGridView dgv)
        {
            this.dgv = dgv;
            DateTime dt = DateTime.Now;
            if (!Directory.Exists(vfu.root_path + "/DocumentePostale"))
            {
                Directory.CreateDirectory(vfu.root_path + "/DocumentePostale");
            }
            if (!Directory.Exists(vfu.root_path + "/DocumentePostale/" + dt.Year))
            {
                Directory.CreateDirectory(vfu.root_path + "/DocumentePostale/" + dt.Year);
            }
            if (!Directory.Exists(vfu.root_path + "/DocumentePostale/" + dt.Year + "/" + dt.Month))
            {
                Directory.CreateDirectory(vfu.root_path + "/DocumentePostale/" + dt.Year + "/" + dt.Month);
            }
            if (!Directory.Exists(vfu.root_path + "/DocumentePostale/" + dt.Year + "/" + dt.Month + "/" + dt.Day))
            {
                Directory.CreateDirectory(vfu.root_path + "/DocumentePostale/" + dt.Year + "/" + dt.Month + "/" + dt.Day);
            }
            string file_name = vfu.root_path + "/DocumentePostale/" + dt.Year + "/" + dt.Month + "/" + dt.Day + "/" + dt.Hour + "_" + dt.Minute + ".pdf";
            string file_name1 = vfu.root_path + "/DocumentePostale/" + dt.Year + "/" + dt.Month + "/" + dt.Day + "/" + dt.Hour + "_" + dt.Minute + ".csv";
            // An export in the same minute reuses the same names, so the earlier files are deleted
            // and replaced.
            if (File.Exists(file_name))
                File.Delete(file_name);
            if (File.Exists(file_name1))
                File.Delete(file_name1);

            // The rotated A4 page gives the landscape layout the 13-column table is sized for.
            Document document = new Document(PageSize.A4.Rotate());
            document.AddAuthor("Example Software [http://www.vendor.example]");
            document.AddSubject("Borderou Postal");
            document.AddCreator("ObneTra 1.0");
            try
            {
                // The writer must exist before AddPageToBorderou_A4L runs, because its loop writes
                // a line for each printed row. The header names nine columns, matching the nine
                // fields per row.
                sw = System.IO.File.CreateText(file_name1);
                sw.WriteLine("Nr.Crt.,NUME COMPLET DESTINATAR,DESTINATIA,VALOARE DECLARATA,RAMBURS,GREUTATE,TARIFE(SCUTIT DE TVA FARA DREPT DE DEDUCERE),TARIFE CU TVA INCLUS,NR.PREZENTARE");

                // The PDF writer is attached before Open. The table is added only after Open, and
                // Close writes out the file. The CSV writer is closed last, after all rows have
                // been written.
                PdfWriter.GetInstance(document, new FileStream(file_name, FileMode.Create));
                document.Open();
                Table t = AddPageToBorderou_A4L();
                document.Add(t);
                document.Close();
                sw.Close();
                return file_name;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("PrintBorderou" + ex.ToString());
                return "";
            }
        }
    }
}
