/*
 * Builds a PDF receipt-and-payment form for one purchase record ("dispozitie") read from a
 * Firebird database, using iTextSharp tables. The constructor reads the company's own data once
 * into fields. PrintAdeverinta then resets the per-document fields, reads the DISPOZITIE header,
 * the client row from DISTRIBUITORI and the logged-in employee from ANGAJAT into fields, and
 * writes the PDF. For each requested copy it calls BuildAdeverinta_2014, which builds the whole
 * form as one five-column table from those fields plus the DISPOZITIE_PROD lines. Because the
 * fields are shared instance state, BuildAdeverinta_2014 only produces a correct form after
 * PrintAdeverinta has loaded them for the same record.
 */
using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public class AdeverintaDePrimireSiPlata_Printer
    {
        /// <summary>
        /// Holds the 1-based index of the copy being built; PrintAdeverinta sets it at the start of
        /// each pass of its copy loop.
        /// </summary>
        int current_printed_copie = 0;
        /// <summary>
        /// Number of copies written into one PDF, one page run per copy; at zero or below the copy
        /// loop adds no table at all.
        /// </summary>
        public int nr_ex = 1;
        int nrdisp = 0; string nume = "";
        string bul_tip = "", bul_ser = "", bul_nr = "";
        string scop = "", functia = "";

        /// <summary>
        /// Defaults here and below are reapplied by PrintAdeverinta before each read, so a missing
        /// or NULL column never carries over a value from the previous record.
        /// </summary>
        string tipdispo = "I";
        DateTime data_disp = DateTime.Now;
        decimal suma = 0;

        string exchange_name = "Lei";
        FbConnection vfdbcon; vflog mylog;

        /// <summary>
        /// Created once per instance and shared by every cell; the 10 and 8 point bold fonts serve
        /// headings, 7 point serves body text and 5 point serves the footer.
        /// </summary>
        Font Font_Head1 = FontFactory.GetFont("Times-Bold", 10f);
        Font Font_Head2 = FontFactory.GetFont("Times-Bold", 8f);
        Font Font_Text = FontFactory.GetFont("Times", 7f);
        Font Font_Footer = FontFactory.GetFont("Times", 5f);
        VFUtils vfu;
        
        /// <summary>
        /// Tax, environment-fund and pre-tax totals come from the stored DISPOZITIE row and are
        /// printed as stored; nothing here recomputes them from the product lines.
        /// </summary>
        decimal impozit_val = 0;
        decimal impozit_sut = 0;
        decimal fondmediu_val = 0;
        decimal fondmediu_sut = 0;
        decimal total_fara_impozit = 0;

        /// <summary>
        /// Company data is loaded during construction, so the connection must already be open. Both
        /// loaders log their exceptions instead of throwing, so a failed load still yields an
        /// instance, with empty strings in the affected fields.
        /// </summary>
        public AdeverintaDePrimireSiPlata_Printer(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon; this.vfu = vfu;
            mylog = new vflog();

            LoadDateFirma();
            LoadDatePunctDeLucru();
        }

        /// <summary>
        /// Filled by LoadDateFirma from the MYFIRMA_DATA row with ID 0.
        /// </summary>
        string my_numefirma = ""; string my_strada = ""; string my_numar = ""; string my_bloc = "";
        string my_scara = ""; string my_apartament = ""; string my_localitate = "";
        string my_judet = ""; string my_codpostal = ""; string my_cui = "";
        string my_cif = ""; string my_regcom = ""; string my_telefon = "";
        string my_fax = ""; string my_email = ""; string my_web = "";
        string my_iban = ""; string my_banca = "";

        /// <summary>
        /// Filled by LoadDatePunctDeLucru from the MYFIRMA_DATA row with ID 1, but only when that
        /// row is marked DEFSEL='YES'.
        /// </summary>
        string mypl_numefirma = ""; string mypl_strada = ""; string mypl_numar = ""; string mypl_bloc = "";
        string mypl_scara = ""; string mypl_apartament = ""; string mypl_localitate = "";
        string mypl_judet = ""; string mypl_codpostal = ""; string mypl_cui = "";
        string mypl_cif = ""; string mypl_regcom = ""; string mypl_telefon = "";
        string mypl_fax = ""; string mypl_email = ""; string mypl_web = "";
        string mypl_iban = ""; string mypl_banca = "";
        /// <summary>
        /// Vehicle identifier from DISPOZITIE.NR_MASINA, printed in the opening paragraph of the
        /// form.
        /// </summary>
        string nr_masina = "";
        /// <summary>
        /// Only the first matching row is read. The company name comes from vfu.NumeFirma rather
        /// than from column 0, and the county is stored as an integer code that vfu.GetNumeJudet
        /// turns into a name. On any exception the message is logged and the fields keep whatever
        /// they held before.
        /// </summary>
        private void LoadDateFirma()
        {
            try
            {
                FbCommand tmpcmd = vfdbcon.CreateCommand();
                tmpcmd.CommandText = "SELECT NUMEFIRMA, CUI, REGCOM, CIF, STRADA, NUMAR," +
                " BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB," +
                " IBAN, BANCA, DEFSEL,IBAN_1,BANCA_1,CAPSOC FROM MYFIRMA_DATA WHERE ID=0";
                FbDataReader rdr = tmpcmd.ExecuteReader();
                if (rdr.Read())
                {
                    my_numefirma = vfu.NumeFirma;
                    my_cui = rdr.GetString(1);
                    my_regcom = rdr.GetString(2);
                    my_cif = rdr.GetString(3);
                    my_strada = rdr.GetString(4);
                    my_numar = rdr.GetString(5);
                    my_bloc = rdr.GetString(6);
                    my_scara = rdr.GetString(7);
                    my_apartament = rdr.GetString(8);
                    my_localitate = rdr.GetString(9);
                    int tmpjud = rdr.GetInt32(10);
                    my_judet = vfu.GetNumeJudet(tmpjud);
                    my_codpostal = rdr.GetString(11);
                    my_telefon = rdr.GetString(12);
                    my_fax = rdr.GetString(13);
                    my_email = rdr.GetString(14);
                    my_web = rdr.GetString(15);
                    my_iban = rdr.GetString(16);
                    my_banca = rdr.GetString(17);
                }
                rdr.Close(); rdr.Dispose();
                tmpcmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("adeverintaPrinter::LoadDateFirma" + e.ToString());
            }
        }

        /// <summary>
        /// Returns true only when the selected work-point row exists and was read without an
        /// exception. The constructor discards this result, so callers cannot tell whether the
        /// mypl_ fields are filled.
        /// </summary>
        private bool LoadDatePunctDeLucru()
        {
            bool returnVal = false;

            try
            {
                FbCommand tmpcmd = vfdbcon.CreateCommand();
                tmpcmd.CommandText = "SELECT NUMEFIRMA, CUI, REGCOM, CIF, STRADA, NUMAR," +
                " BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB," +
                " IBAN, BANCA, DEFSEL FROM MYFIRMA_DATA WHERE ID=1 AND DEFSEL='YES'";
                FbDataReader rdr = tmpcmd.ExecuteReader();
                if (rdr.Read())
                {
                    returnVal = true;
                    mypl_numefirma = rdr.GetString(0);
                    mypl_cui = rdr.GetString(1);
                    mypl_regcom = rdr.GetString(2);
                    mypl_cif = rdr.GetString(3);
                    mypl_strada = rdr.GetString(4);
                    mypl_numar = rdr.GetString(5);
                    mypl_bloc = rdr.GetString(6);
                    mypl_scara = rdr.GetString(7);
                    mypl_apartament = rdr.GetString(8);
                    mypl_localitate = rdr.GetString(9);
                    int tmpjud = rdr.GetInt32(10);
                    mypl_judet = vfu.GetNumeJudet(tmpjud);
                    mypl_codpostal = rdr.GetString(11);
                    mypl_telefon = rdr.GetString(12);
                    mypl_fax = rdr.GetString(13);
                    mypl_email = rdr.GetString(14);
                    mypl_web = rdr.GetString(15);
                    mypl_iban = rdr.GetString(16);
                    mypl_banca = rdr.GetString(17);
                }
                rdr.Close(); rdr.Dispose();
                tmpcmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("adeverintaPrinter::LoadDateFirma" + e.ToString());
            }

            return returnVal;
        }

        /// <summary>
        /// Lays the whole form out as one table. The order is: centred header rows, the paragraph
        /// naming the holder, a column-title row and a column-index row, one row per product line,
        /// four summary rows, the payment paragraph, the receiver and declaration blocks, and a
        /// footer. Every full-width row uses Colspan 5 so that it fills exactly one table row.
        /// </summary>
        private Table BuildAdeverinta_2014()
        {
            Cell tmpcell;
            Table adevdatatable = new Table(5);
            // Relative widths that sum to 100, so the description column takes 40% of the page
            // width and each numeric column takes 15%.
            float[] headerwidths = { 40f, 15f, 15f, 15f, 15f }; // percentages
            adevdatatable.Widths = headerwidths;
            adevdatatable.WidthPercentage = 100;
            adevdatatable.BorderWidth = 0;
            adevdatatable.Cellspacing = 1;
            adevdatatable.Cellpadding = 1;
            adevdatatable.CellsFitPage = true;
            adevdatatable.SpaceInsideCell = 0;
            // Pads any incomplete row with empty cells, so a row whose column spans do not add up
            // to five does not break the grid.
            adevdatatable.AutoFillEmptyCells = true;

            tmpcell = new Cell(new Phrase(12f, vfu.NumeFirma + " " + vfu.SET_ComandaText(1), Font_Head1));
            tmpcell.Colspan = 5;
            tmpcell.Border = Rectangle.NO_BORDER;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(12f, vfu.SET_ComandaText(2), Font_Head1));
            tmpcell.Colspan = 5;
            tmpcell.Border = Rectangle.NO_BORDER;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(12f, "BORDEROU", Font_Head1));
            tmpcell.Colspan = 5;
            tmpcell.Border = Rectangle.NO_BORDER;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(12f, "de achizitie de deseuri metalice feroase si neferoase si a aliajelor acestora", Font_Head1));
            tmpcell.Colspan = 5;
            tmpcell.Border = Rectangle.NO_BORDER;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            // The number is the DISPOZITIE id passed to PrintAdeverinta, and the date is formatted
            // with the client's configured date format.
            tmpcell = new Cell(new Phrase(12f, "Nr." + nrdisp + " din " + data_disp.ToString(vfu.clientdateformat), Font_Head2));
            tmpcell.Colspan = 5;
            tmpcell.Border = Rectangle.NO_BORDER;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            // Identity and address come from the DISTRIBUITORI-derived client_ fields, not from
            // bul_ser/bul_nr read from DISPOZITIE. The ADRESA_CORESPONDENTA value is printed after
            // "eliberat/eliberata de". Block, staircase, floor and flat are left as blank gaps to
            // be filled by hand.
            string Line1 = "S-au primit de la (detinator) " + nume + " domiciliat in localitatea " + client_adresa_localitatea + " str." + client_adresa_strada + " nr." + client_adresa_nr + " bl.    sc.    et.    ap.     legitimat cu buletinul/cartea de identitate seria " + client_bul_seria + " nr. " + client_bul_nr + " eliberat/eliberata de " + client_adresa2 + " CNP." + client_cnp + " cu mijloc de transport " + nr_masina + " urmatoarele deseuri metalice:";

            tmpcell = new Cell(new Phrase(15f, Line1, Font_Text));
            tmpcell.Colspan = 5;
            tmpcell.Border = Rectangle.NO_BORDER;
            tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, "Denumirea deseului si descrierea acestuia", Font_Head2));
            tmpcell.Colspan = 1;
            tmpcell.Border = Table.LEFT | Table.TOP | Table.BOTTOM | Table.RIGHT;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, "Codul conform codificarii din Hotararea Guvernului nr. 856/2002", Font_Head2));
            tmpcell.Colspan = 1;
            tmpcell.Border = Table.TOP | Table.BOTTOM | Table.RIGHT;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, "Cantitatea (kg)", Font_Head2));
            tmpcell.Colspan = 1;
            tmpcell.Border = Table.TOP | Table.RIGHT | Table.BOTTOM;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, "Pretul unitar (lei/kg)", Font_Head2));
            tmpcell.Colspan = 1;
            tmpcell.Border = Table.TOP | Table.RIGHT | Table.BOTTOM;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, "Valoarea (lei)", Font_Head2));
            tmpcell.Colspan = 1;
            tmpcell.Border = Table.TOP | Table.RIGHT | Table.BOTTOM;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            // Index row labelling columns 0 to 4. Column 4 is described as column 2 times column
            // 3, but each line shows the stored TOTAL, which is not recomputed.
            tmpcell = new Cell(new Phrase(10f, "0", Font_Head2));
            tmpcell.Colspan = 1;
            tmpcell.Border = Table.TOP | Table.BOTTOM | Table.LEFT | Table.RIGHT;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, "1", Font_Head2));
            tmpcell.Colspan = 1;
            tmpcell.Border = Table.TOP | Table.BOTTOM | Table.RIGHT;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, "2", Font_Head2));
            tmpcell.Colspan = 1;
            tmpcell.Border = Table.TOP | Table.BOTTOM | Table.RIGHT;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, "3", Font_Head2));
            tmpcell.Colspan = 1;
            tmpcell.Border = Table.TOP | Table.BOTTOM | Table.RIGHT;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, "4(2 x 3)", Font_Head2));
            tmpcell.Colspan = 1;
            tmpcell.Border = Table.TOP | Table.BOTTOM | Table.RIGHT;
            tmpcell.HorizontalAlignment = Element.ALIGN_CENTER;
            adevdatatable.AddCell(tmpcell);

            // Adds exactly five cells per DISPOZITIE_PROD row, so the grid stays aligned however
            // many lines there are. NULL columns print as an empty string or a zero, and the ID
            // column is selected but never read. With no rows, the summary rows follow the index
            // row directly.
            System.Data.IDbCommand cmdx = vfdbcon.CreateCommand();
            cmdx.CommandText = "SELECT ID,PRODID,PRODUS,CANT,VALOARE,TOTAL FROM DISPOZITIE_PROD WHERE DISP_ID=" + nrdisp;
            FbDataReader rdr = (FbDataReader)cmdx.ExecuteReader();
            while (rdr.Read())
            {
                string prod_id = "";
                string prod_name = "";
                decimal prod_cant = 0;
                decimal prod_val = 0;
                decimal prod_total = 0;
                if (!rdr.IsDBNull(1)) { prod_id = rdr.GetString(1); }
                if (!rdr.IsDBNull(2)) { prod_name = rdr.GetString(2); }
                if (!rdr.IsDBNull(3)) { prod_cant = rdr.GetDecimal(3); }
                if (!rdr.IsDBNull(4)) { prod_val = rdr.GetDecimal(4); }
                if (!rdr.IsDBNull(5)) { prod_total = rdr.GetDecimal(5); }

                tmpcell = new Cell(new Phrase(10f, prod_name, Font_Text));
                tmpcell.Colspan = 1;
                tmpcell.Border = Table.TOP | Table.LEFT | Table.RIGHT;
                tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
                adevdatatable.AddCell(tmpcell);

                tmpcell = new Cell(new Phrase(10f, prod_id, Font_Text));
                tmpcell.Colspan = 1;
                tmpcell.Border = Table.TOP | Table.RIGHT;
                tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
                adevdatatable.AddCell(tmpcell);

                // Quantity is formatted with 3 decimals, and unit price and value with 2. The two
                // trailing spaces keep right-aligned numbers away from the cell border.
                tmpcell = new Cell(new Phrase(10f, vfu.ZeroFormatNumber(prod_cant.ToString(), 3) + "  ", Font_Text));
                tmpcell.Colspan = 1;
                tmpcell.Border = Table.TOP | Table.RIGHT;
                tmpcell.HorizontalAlignment = Element.ALIGN_RIGHT;
                adevdatatable.AddCell(tmpcell);

                tmpcell = new Cell(new Phrase(10f, vfu.ZeroFormatNumber(prod_val.ToString(), 2) + "  ", Font_Text));
                tmpcell.Colspan = 1;
                tmpcell.Border = Table.TOP | Table.RIGHT;
                tmpcell.HorizontalAlignment = Element.ALIGN_RIGHT;
                adevdatatable.AddCell(tmpcell);

                tmpcell = new Cell(new Phrase(10f, vfu.ZeroFormatNumber(prod_total.ToString(), 2) + "  ", Font_Text));
                tmpcell.Colspan = 1;
                tmpcell.Border = Table.TOP | Table.RIGHT;
                tmpcell.HorizontalAlignment = Element.ALIGN_RIGHT;
                adevdatatable.AddCell(tmpcell);
            }
            rdr.Close(); rdr.Dispose(); cmdx.Dispose();

            // Each summary row is a four-column label plus a one-column value, giving the five
            // columns of a row. The taxable total is concatenated as a raw decimal without
            // ZeroFormatNumber, so its decimal places follow the stored value, unlike the rows
            // below.
            tmpcell = new Cell(new Phrase(10f, "TOTAL IMPOZABIL", Font_Text));
            tmpcell.Colspan = 4;
            tmpcell.Border = Table.TOP | Table.LEFT;
            tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, total_fara_impozit + " lei", Font_Text));
            tmpcell.Colspan = 1;
            tmpcell.Border = Table.TOP | Table.RIGHT;
            tmpcell.HorizontalAlignment = Element.ALIGN_RIGHT;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, "IMPOZIT " + impozit_sut + "%", Font_Text));
            tmpcell.Colspan = 4;
            tmpcell.Border = Table.TOP | Table.LEFT;
            tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, vfu.ZeroFormatNumber(impozit_val.ToString(), 2) + " lei", Font_Text));
            tmpcell.Colspan = 1;
            tmpcell.Border = Table.TOP | Table.RIGHT;
            tmpcell.HorizontalAlignment = Element.ALIGN_RIGHT;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, "FOND MEDIU " + fondmediu_sut + "%", Font_Text));
            tmpcell.Colspan = 4;
            tmpcell.Border = Table.TOP | Table.LEFT;
            tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, vfu.ZeroFormatNumber(fondmediu_val.ToString(), 2) + " lei", Font_Text));
            tmpcell.Colspan = 1;
            tmpcell.Border = Table.TOP | Table.RIGHT;
            tmpcell.HorizontalAlignment = Element.ALIGN_RIGHT;
            adevdatatable.AddCell(tmpcell);

            // TOTAL prints DISPOZITIE.SUMA as stored; it is not the sum of the product lines or of
            // the rows above.
            tmpcell = new Cell(new Phrase(10f, "TOTAL", Font_Text));
            tmpcell.Colspan = 4;
            tmpcell.Border = Table.TOP | Table.LEFT | Table.BOTTOM;
            tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, vfu.ZeroFormatNumber(suma.ToString(), 2) + " lei", Font_Text));
            tmpcell.Colspan = 1;
            tmpcell.Border = Table.TOP | Table.BOTTOM | Table.RIGHT;
            tmpcell.HorizontalAlignment = Element.ALIGN_RIGHT;
            adevdatatable.AddCell(tmpcell);

            // Single-dot cells here and below act as vertical spacers between blocks; this one
            // also draws the rule closing the summary area.
            tmpcell = new Cell(new Phrase(10f, ". ", Font_Text));
            tmpcell.Colspan = 5;
            tmpcell.Border = Table.TOP;
            tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
            adevdatatable.AddCell(tmpcell);

            // The payment sentence states the amount twice, once as the raw decimal and once in
            // words produced by NumberCls.cifretolitere. It repeats the record number and date as
            // the receipt reference and leaves the bank account and bank as dotted blanks to be
            // filled by hand.
            NumberCls mynumbercls = new NumberCls(vfu);
            string LineX = "Se achita suma de " + suma + " lei, adica (" + mynumbercls.cifretolitere(suma, true) + "), reprezentand contravaloarea deseurilor metalice feroase si neferoase si a aliajelor acestora achizitionate cu chitanta nr. " + nrdisp + " din " + data_disp.ToString(vfu.clientdateformat) + " sau in termen de maximum 3 zile lucratoare de la data prezentei, prin virament bancar in contul detinatorului nr. . . . . . . . . . . . . . . . . . . . . . . . , deschis la . . . . . . . …………… Impozitul pe venit de " + impozit_sut + "% si contributia de " + fondmediu_sut + "% la Administratia Fondului pentru Mediu (conform Ordonantei de urgenta a Guvernului nr. 196/2005 privind Fondul pentru mediu, aprobată cu modificări şi completări prin Legea nr. 105/2006, cu modificarile şi completarile ulterioare) din contravaloarea deseurilor predate au fost retinute la sursa din valoarea bruta.";

            tmpcell = new Cell(new Phrase(10f, LineX, Font_Text));
            tmpcell.Colspan = 5;
            tmpcell.Border = Rectangle.NO_BORDER;
            tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, ". ", Font_Text));
            tmpcell.Colspan = 5;
            tmpcell.Border = Rectangle.NO_BORDER;
            tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, "Gestionar primitor(Numele si prenumele, CNP, semnatura) ........................ ", Font_Text));
            tmpcell.Colspan = 5;
            tmpcell.Border = Rectangle.NO_BORDER;
            tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
            adevdatatable.AddCell(tmpcell);

            // Prints the logged-in employee's name and CNP under the receiver line. These ang_
            // fields are not reset by PrintAdeverinta, so when no ANGAJAT row matches they keep
            // the previous call's values.
            tmpcell = new Cell(new Phrase(10f, ang_nume+" "+ang_cnp, Font_Text));
            tmpcell.Colspan = 5;
            tmpcell.Border = Rectangle.NO_BORDER;
            tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, ". ", Font_Text));
            tmpcell.Colspan = 5;
            tmpcell.Border = Rectangle.NO_BORDER;
            tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
            adevdatatable.AddCell(tmpcell);

            // The holder's declaration and signature area are fixed text, with dotted lines for
            // the handwritten name and signature.
            string selBodyX1 = "Detinator de deseuri - persoana fizica" +
                "\n1. Cunosc faptul ca falsul în declaratie constituie infractiune si se pedepseste conform Codului penal." +
                "\n2. Declar pe propria raspundere ca deseurile pe care le predau provin din gospodaria proprie." +
                "\n3. Avand in vedere: prevederile REG. UE. NR.679/2016 privind protectia persoanelor fizice in ceea ce priveste prelucrarea datelor cu caracter personal si libera circulatie a acestor date, care este aplicabil din data de 25.05.2018. Sunt de acord cu prelucrarea datelor mele personale" +
                "\n\nNume si prenume (detinator) . . . . . . . . . . . . . . . . . . . . . . \n" +
                "Semnatura . .\n";

            tmpcell = new Cell(new Phrase(10f, selBodyX1, Font_Text));
            tmpcell.Colspan = 5;
            tmpcell.Border = Rectangle.NO_BORDER;
            tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
            adevdatatable.AddCell(tmpcell);

            tmpcell = new Cell(new Phrase(10f, ". ", Font_Text));
            tmpcell.Colspan = 5;
            tmpcell.Border = Rectangle.NO_BORDER;
            tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
            adevdatatable.AddCell(tmpcell);

            //footer
            string selPlataFooter = "Generat cu ELNOTIX :: POS " + vfu.VersionNumber + " www.elnotix.example ";
            // Footer with 6 point leading and the 5 point font; its top border separates it from
            // the form body.
            tmpcell = new Cell(new Phrase(6f, selPlataFooter, Font_Footer));
            tmpcell.Colspan = 5;
            tmpcell.Border = Table.TOP;
            tmpcell.HorizontalAlignment = Element.ALIGN_LEFT;
            adevdatatable.AddCell(tmpcell);

            return adevdatatable;
        }

        /// <summary>
        /// These fields are reset by PrintAdeverinta before each print. The -1 default makes the
        /// DISTRIBUITORI lookup match no row unless one has ID -1, which leaves every client_ field
        /// empty.
        /// </summary>
        int client_id = -1;
        string client_cnp = "";
        string client_bul_seria = "";
        string client_bul_nr = "";
        string client_adresa2 = "";
        string client_adresa_strada = "";
        string client_adresa_nr = "";
        string client_adresa_localitatea = "";

        /// <summary>
        /// Employee fields are filled from ANGAJAT for vfu.loggeduserid, and unlike the client
        /// fields they are not cleared between prints.
        /// </summary>
        string ang_nume = "";
        string ang_bul_seria = "";
        string ang_bul_nr = "";
        string ang_bul_elib = "";
        string ang_cnp = "";
        /// <summary>
        /// Writes the PDF for record nrdisp and returns its path. The path is returned even when a
        /// DocumentException or IOException stopped the writing, so the file may be missing or
        /// incomplete. Database exceptions are not caught here and reach the caller.
        /// </summary>
        public string PrintAdeverinta(int nrdisp)
        {
            // Stores the record id for BuildAdeverinta_2014 and restores every per-record default,
            // because the same instance may print several records in turn.
            this.nrdisp = nrdisp;
            tipdispo = "I"; nume = ""; functia = ""; bul_tip = ""; bul_ser = ""; bul_nr = "";
            data_disp = DateTime.Now; suma = 0; scop = ""; exchange_name = "Lei";
            total_fara_impozit = 0; impozit_val = 0; impozit_sut = 0; nr_masina = "";
            fondmediu_val = 0; fondmediu_sut = 0; client_id = -1;
            client_cnp = ""; client_bul_seria = ""; client_bul_nr = ""; client_adresa2 = "";
            client_adresa_strada = ""; client_adresa_nr = ""; client_adresa_localitatea = "";

            // Creates the output folder under vfu.root_path on first use; CreateDirectory also
            // creates any missing parent folders.
            if (!Directory.Exists(vfu.root_path + "/AdeverintaDePrimireSiPlata"))
            {
                Directory.CreateDirectory(vfu.root_path + "/AdeverintaDePrimireSiPlata");
            }

            // For nrdisp 42 this gives root_path +
            // "/AdeverintaDePrimireSiPlata/adev_conf_dispozitie_42.pdf"; FileMode.Create below
            // overwrites a file left by an earlier print of the same record.
            string fname = vfu.root_path + "/AdeverintaDePrimireSiPlata/adev_conf_dispozitie_" + nrdisp + ".pdf";

            try
            {
                Document dispdoc = new Document(PageSize.A4);
                PdfWriter DocWriter = PdfWriter.GetInstance(dispdoc, new FileStream(fname, FileMode.Create));
                dispdoc.AddAuthor("Zalvaren WebSolutions [http://www.elnotix.example]");
                dispdoc.AddSubject("ObneTra Printer");
                dispdoc.AddCreator("ObneTraPrinter " + vfu.VersionNumber);

                FbCommand cmdx = vfdbcon.CreateCommand();
                // Reads the header row by column position, so the indices used below depend on
                // this column order. Columns 9 and 10 are selected but not read.
                cmdx.CommandText = "SELECT TIPDOC,NUME,FUNCTIA,ACTID,SERIA,NRSER,DATA_EMITERII,SUMA," +
                    "SCOP,ANGAJAT,EXCHANGE_ID,EXCHANGE,TOTAL_FARA_IMPOZIT,IMPOZIT_VAL,IMPOZIT_SUT,NR_MASINA,FONDMEDIU_VAL,FONDMEDIU_SUT,CLIENT_ID FROM DISPOZITIE WHERE ID=" + nrdisp;
                FbDataReader rdr = (FbDataReader)cmdx.ExecuteReader();
                // If no DISPOZITIE row matches, every field keeps the default set above, and
                // client_id stays at -1.
                if (rdr.Read())
                {
                    if (!rdr.IsDBNull(0))
                    {
                        tipdispo = rdr.GetString(0);
                    }
                    if (!rdr.IsDBNull(1))
                    {
                        nume = rdr.GetString(1);
                    }
                    if (!rdr.IsDBNull(2)) { functia = rdr.GetString(2); }
                    if (!rdr.IsDBNull(3)) { bul_tip = rdr.GetString(3); }
                    if (!rdr.IsDBNull(4)) { bul_ser = rdr.GetString(4); }
                    if (!rdr.IsDBNull(5)) { bul_nr = rdr.GetString(5); }
                    if (!rdr.IsDBNull(6)) { data_disp = rdr.GetDateTime(6); }
                    if (!rdr.IsDBNull(7)) { suma = rdr.GetDecimal(7); }
                    if (!rdr.IsDBNull(8)) { scop = rdr.GetString(8); }
                    if (!rdr.IsDBNull(11)) { exchange_name = rdr.GetString(11); }
                    if (!rdr.IsDBNull(12)) { total_fara_impozit = rdr.GetDecimal(12); }
                    if (!rdr.IsDBNull(13)) { impozit_val = rdr.GetDecimal(13); }
                    if (!rdr.IsDBNull(14)) { impozit_sut = rdr.GetDecimal(14); }
                    if (!rdr.IsDBNull(15)) { nr_masina = rdr.GetString(15); }
                    if (!rdr.IsDBNull(16)) { fondmediu_val = rdr.GetDecimal(16); }
                    if (!rdr.IsDBNull(17)) { fondmediu_sut = rdr.GetDecimal(17); }
                    if (!rdr.IsDBNull(18)) { client_id = rdr.GetInt32(18); }
                }
                rdr.Close(); rdr.Dispose(); cmdx.Dispose();

                //luam datele despre persoana fizica
                FbCommand clcmd = vfdbcon.CreateCommand();
                // Reads the client as a DISTRIBUITORI row. REGCOM is used as the ID-card series
                // and number separated by a space, CUI is used as the CNP and ADRESA_CORESPONDENTA
                // is used as the card issuer; NUMEFIRMA is not read.
                string sql = "SELECT NUMEFIRMA,REGCOM,CUI,STRADA,NUMAR,LOCALITATE," +
                    "ADRESA_CORESPONDENTA FROM DISTRIBUITORI WHERE ID=" + client_id;
                clcmd.CommandText = sql;

                rdr = (FbDataReader)clcmd.ExecuteReader();
                string bulstr = "";
                if (rdr.Read())
                {
                    if (!rdr.IsDBNull(1)) { bulstr = rdr.GetString(1); }
                    if (!rdr.IsDBNull(2)) { client_cnp = rdr.GetString(2); }
                    if (!rdr.IsDBNull(3)) { client_adresa_strada = rdr.GetString(3); }
                    if (!rdr.IsDBNull(4)) { client_adresa_nr = rdr.GetString(4); }
                    if (!rdr.IsDBNull(5)) { client_adresa_localitatea = rdr.GetString(5); }
                    if (!rdr.IsDBNull(6)) { client_adresa2 = rdr.GetString(6); }
                }

                rdr.Close(); rdr.Dispose(); clcmd.Dispose();
                // Splits on single spaces. For "AB 123456" the series is "AB" and the number is
                // "123456". For an empty string, Split returns one empty element, so both stay
                // empty. For "AB  123" with two spaces, the second element is empty, so the number
                // comes out as "".
                string[] a_str = bulstr.Split(' ');
                if (a_str.Length > 0) { client_bul_seria = a_str[0]; }
                if (a_str.Length > 1) { client_bul_nr = a_str[1]; }

                //luam datele angajatului
                FbCommand angcmd = vfdbcon.CreateCommand();
                // The employee is whoever is logged in through vfu, not the ANGAJAT id stored on
                // the DISPOZITIE row.
                angcmd.CommandText = "SELECT NUME, BUL_SERIA, BUL_NR, BUL_ELIB, CNP FROM ANGAJAT WHERE ID=" + vfu.loggeduserid;
                rdr = (FbDataReader)angcmd.ExecuteReader();
                if (rdr.Read())
                {
                    ang_nume = rdr.GetString(0);
                    ang_bul_seria = rdr.GetString(1);
                    ang_bul_nr = rdr.GetString(2);
                    ang_bul_elib = rdr.GetString(3);
                    ang_cnp = rdr.GetString(4);
                }
                rdr.Close(); rdr.Dispose();
                angcmd.Dispose();

                // iText requires the writer to be attached before Open and content to be added
                // only after it, which is why GetInstance comes first and all drawing follows this
                // call.
                dispdoc.Open();

                // Text on the direct content belongs to the current page only, so the rotated
                // watermark drawn twice at 35 degrees for unregistered versions appears on the
                // first page and not on the pages of later copies. If arial.ttf cannot be loaded,
                // the resulting exception goes to the handlers below.
                PdfContentByte cb = DocWriter.DirectContent;
                cb.BeginText();
                BaseFont bf = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, BaseFont.EMBEDDED);

                if (!vfu.RegisteredVersion)
                {
                    cb.SetFontAndSize(bf, 36f);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 30f, 150f, 35);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 30f, 400f, 35);
                }
                cb.EndText();

                // Each copy rebuilds the table from scratch, re-reading the product lines, and
                // then forces a page break so the next copy starts on a new page. ResetPageCount
                // restarts page numbering for every copy.
                for (int curex = 1; curex <= nr_ex; curex++)
                {
                    dispdoc.ResetPageCount();
                    current_printed_copie = curex;

                    Table disptable2 = BuildAdeverinta_2014();
                    dispdoc.Add(disptable2);
                    dispdoc.NewPage();
                }

                // Closing the document flushes the PDF to the file stream; if an exception skips
                // this call, the file may be left incomplete.
                dispdoc.Close();
            }
            catch (DocumentException de)
            {
                // Errors are written only to standard error; the caller still receives fname and
                // cannot tell that the write failed.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            return fname;
        }
    }
}
