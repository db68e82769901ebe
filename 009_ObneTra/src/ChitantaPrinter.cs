/*
 * Produces a PDF receipt for one stored payment, found by series and number, and returns the path
 * of that PDF. The constructor loads the issuing company's data once. PrintDocument then reads the
 * payment row and takes the payer and employee ids from it. It loads their data and renders nr_ex
 * copies, calling BuildChitanta once per copy. The loaders and the builder pass everything through
 * instance fields, not parameters, so PrintDocument must fill the payment fields and run the
 * loaders before BuildChitanta reads them. Database errors inside the loaders are logged, and any
 * field not yet reached keeps its previous value.
 */
using System;
using System.Data;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// One instance holds the fonts, the loaded issuer, payer and employee data, and the per-print
    /// state, so a second PrintDocument call on the same object starts from whatever the first one
    /// left in these fields.
    /// </summary>
    public class ChitantaPrinter
    {
        /// <summary>
        /// Fonts come from FontFactory by built-in Times face name and point size; the sizes set
        /// the visual weight, from 14 point bold for the title block down to 6 point for the
        /// footer.
        /// </summary>
        private iTextSharp.text.Font Font_PageHeader = FontFactory.GetFont("Times", 11);
        private iTextSharp.text.Font Font_HeaderTitle = FontFactory.GetFont("Times-Bold", 14);
        private iTextSharp.text.Font Font_HeaderCorner = FontFactory.GetFont("Times", 9);
        private iTextSharp.text.Font Font_HeaderNumeFirma = FontFactory.GetFont("Times-Bold", 10);
        private iTextSharp.text.Font Font_DateFirma = FontFactory.GetFont("Times", 10);

        //tabelul cu factura & seria
        private iTextSharp.text.Font Font_HeaderTableHead = FontFactory.GetFont("Times-Bold", 11);
        private iTextSharp.text.Font Font_HeaderTableBody = FontFactory.GetFont("Times", 11);
        private iTextSharp.text.Font Font_HeaderTableFactNo = FontFactory.GetFont("Times-Bold", 12);

        private iTextSharp.text.Font Font_TableHeader = FontFactory.GetFont("Times-Bold", 11);
        private iTextSharp.text.Font Font_TableBody = FontFactory.GetFont("Times", 11);
        private iTextSharp.text.Font Font_NotaText = FontFactory.GetFont("Times-Italic", 10);
        private iTextSharp.text.Font Font_SignText = FontFactory.GetFont("Times", 9);

        //tabelul cu suma TOTAL
        private iTextSharp.text.Font Font_SumaTableTotal = FontFactory.GetFont("Times-Bold", 11);
        //tabelul cu suma TEXT
        private iTextSharp.text.Font Font_SumaTableText = FontFactory.GetFont("Times", 10);
        private iTextSharp.text.Font Font_FooterText = FontFactory.GetFont("Times", 6);

        /// <summary>
        /// Copy index shown in the top-right corner; PrintDocument sets it to 1, 2 … nr_ex just
        /// before each BuildChitanta call.
        /// </summary>
        int current_printed_copie = 0;
        /// <summary>
        /// Number of copies written into one PDF; with 3, the corner reads "Exemplar Nr.1 din 3"
        /// through "Exemplar Nr.3 din 3".
        /// </summary>
        int nr_ex = 3;
        string nr_chitanta = "";
        string seria_chitanta = "";
        string nr_factura = "";
        /// <summary>
        /// Payer and employee ids stay -1 until PrintDocument reads them from the payment row, and
        /// they are passed as-is to LoadBeneficiar and LoadAngajat.
        /// </summary>
        int beneficiar_id = -1;
        int angajat_id = -1;
        string chit_text = "";
        /// <summary>
        /// Issue date printed in the title block and used as the date for the exchange-rate lookup;
        /// it starts as construction time and is replaced from the payment row.
        /// </summary>
        DateTime data_emiterii = DateTime.Now;

        //my_X - date belong to me
        //mypl_X - date belong to me - punct lucru
        //ben_X - date belonging to client
        //ang_X - date belonging to angajat
        string my_numefirma = "", my_strada = "", my_numar = "", my_bloc = "", my_scara = "",
            my_apartament = "", my_localitate = "", my_judet = "", my_codpostal = "",
            my_cui = "", my_cif = "", my_regcom = "", my_telefon = "", my_fax = "",
            my_email = "", my_web = "", my_iban = "", my_banca = "";
        /// <summary>
        /// Filled only when LoadDatePunctDeLucru finds a row, and BuildChitanta reads them only
        /// when that call returned true.
        /// </summary>
        string mypl_numefirma = "", mypl_strada = "", mypl_numar = "", mypl_bloc = "", mypl_scara = "",
            mypl_apartament = "", mypl_localitate = "", mypl_judet = "", mypl_codpostal = "",
            mypl_cui = "", mypl_cif = "", mypl_regcom = "", mypl_telefon = "", mypl_fax = "",
            mypl_email = "", mypl_web = "", mypl_iban = "", mypl_banca = "";
        /// <summary>
        /// Payer fields read by BuildChitanta; LoadBeneficiar fills them, and PrintDocument clears
        /// them when no payment row matches.
        /// </summary>
        string ben_numefirma = "", ben_strada = "", ben_numar = "", ben_bloc = "", ben_scara = "",
            ben_apartament = "", ben_localitate = "", ben_judet = "", ben_codpostal = "",
            ben_cui = "", ben_cif = "", ben_regcom = "", ben_telefon = "", ben_fax = "",
            ben_email = "", ben_web = "", ben_iban = "", ben_banca = "";
        string ang_nume = "";
        /// <summary>
        /// Payment amount; BuildChitanta rounds it in place to two decimals before printing it both
        /// in figures and in words.
        /// </summary>
        decimal total_valoare = 0.00m;
        FbConnection vfdbcon;
        vflog mylog;
        /// <summary>
        /// Switches the labels to their two-language form and adds the exchange-rate line;
        /// PrintDocument sets it when the payment currency differs from the local one.
        /// </summary>
        bool show_en = false;
        VFUtils vfu;
        /// <summary>
        /// The company query runs immediately here, so the connection must already be usable; if
        /// the query fails, the error is logged and the my_ fields stay empty. The same connection
        /// and vfu object serve every later query.
        /// </summary>
        public ChitantaPrinter(FbConnection vfdbcon,VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
            LoadDateFirma();
        }



        /// <summary>
        /// Reads one DISTRIBUITORI row by id into the ben_ fields by column position, so the SELECT
        /// list order and the Get indexes must change together; note CUI, REGCOM and CIF map to
        /// indexes 9, 10 and 11. The county is stored as an integer id and turned into a name by
        /// vfu.GetNumeJudet. With no matching row nothing changes; a null column makes GetString
        /// throw, which is logged, and the fields after it keep their old values.
        /// </summary>
        void LoadBeneficiar(int dist_id)
        {
            try
            {
                FbCommand fbc_dist = vfdbcon.CreateCommand();
                fbc_dist.CommandText = "SELECT " +
                "NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM,CIF, TEL, FAX, EMAIL, WEB, IBAN, BANCA " +
                "FROM DISTRIBUITORI WHERE ID=" + dist_id;

                IDataReader fbdr_dist = fbc_dist.ExecuteReader();
                if (fbdr_dist.Read()) 
                {
                    ben_numefirma = fbdr_dist.GetString(0);
                    ben_strada = fbdr_dist.GetString(1);
                    ben_numar = fbdr_dist.GetString(2);
                    ben_bloc = fbdr_dist.GetString(3);
                    ben_scara = fbdr_dist.GetString(4);
                    ben_apartament = fbdr_dist.GetString(5);
                    ben_localitate = fbdr_dist.GetString(6);
                    int judet_id = fbdr_dist.GetInt32(7);
                    ben_judet = vfu.GetNumeJudet(judet_id);
                    ben_codpostal = fbdr_dist.GetString(8);
                    ben_cui = fbdr_dist.GetString(9);
                    ben_regcom = fbdr_dist.GetString(10);
                    ben_cif = fbdr_dist.GetString(11);
                    ben_telefon = fbdr_dist.GetString(12);
                    ben_fax = fbdr_dist.GetString(13);
                    ben_email = fbdr_dist.GetString(14);
                    ben_web = fbdr_dist.GetString(15);
                    ben_iban = fbdr_dist.GetString(16);
                    ben_banca = fbdr_dist.GetString(17);
                }
                fbdr_dist.Close();
                fbdr_dist.Dispose();
                fbc_dist.Dispose();
            }catch (Exception e) 
            {
                mylog.LogMessage("ChitantaPrinter::LoadBeneficiar" + e.ToString());
            }
        }
        /// <summary>
        /// Loads the issuer from the MYFIRMA_DATA row with ID 0. The name is taken from
        /// vfu.NumeFirma instead of column 0, and DEFSEL is selected but never read. All other
        /// values are read by index, and the indexes are shifted against LoadBeneficiar's, so here
        /// CUI is index 1.
        /// </summary>
        void LoadDateFirma() 
        {
            try
            {
                FbCommand fbc_dev = vfdbcon.CreateCommand();
                fbc_dev.CommandText = "SELECT " +
                "NUMEFIRMA, CUI, REGCOM, CIF, " +
                "STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, " +
                "TEL, FAX, EMAIL, WEB, IBAN, BANCA, DEFSEL " +
                "FROM MYFIRMA_DATA WHERE ID=0";
                IDataReader fbdr_dev = fbc_dev.ExecuteReader();
                if (fbdr_dev.Read()) {
                    my_numefirma = vfu.NumeFirma;
                    my_cui = fbdr_dev.GetString(1);
                    my_regcom = fbdr_dev.GetString(2);
                    my_cif = fbdr_dev.GetString(3);

                    my_strada = fbdr_dev.GetString(4);
                    my_numar = fbdr_dev.GetString(5);
                    my_bloc = fbdr_dev.GetString(6);
                    my_scara = fbdr_dev.GetString(7);
                    my_apartament = fbdr_dev.GetString(8);
                    my_localitate = fbdr_dev.GetString(9);
                    int judet_id = fbdr_dev.GetInt32(10);
                    my_judet = vfu.GetNumeJudet(judet_id);
                    my_codpostal = fbdr_dev.GetString(11);

                    my_telefon = fbdr_dev.GetString(12);
                    my_fax = fbdr_dev.GetString(13);
                    my_email = fbdr_dev.GetString(14);
                    my_web = fbdr_dev.GetString(15);
                    my_iban = fbdr_dev.GetString(16);
                    my_banca = fbdr_dev.GetString(17);

                }
                fbdr_dev.Close();
                fbdr_dev.Dispose();
                fbc_dev.Dispose();


            }catch (Exception e) 
            {
                mylog.LogMessage("ChitantaPrinter::LoadDateFirma" + e.ToString());
            }

        }

        /// <summary>
        /// Looks for a secondary address: a MYFIRMA_DATA row other than ID 0 whose DEFSEL is 'YES',
        /// using only the first row returned. foundPl is set before the columns are read, so the
        /// method still returns true when a later GetString throws and is logged. BuildChitanta
        /// calls this once per copy, so the query runs nr_ex times per document.
        /// </summary>
        bool LoadDatePunctDeLucru() 
        {
            
            bool foundPl = false;
            try
            {
                FbCommand fbc_dev = vfdbcon.CreateCommand();
                fbc_dev.CommandText = "SELECT " +
                "NUMEFIRMA, CUI, REGCOM, CIF, " +
                "STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, " +
                "TEL, FAX, EMAIL, WEB, IBAN, BANCA, DEFSEL " +
                "FROM MYFIRMA_DATA WHERE ID!=0 AND DEFSEL='YES'";
                IDataReader fbdr_dev = fbc_dev.ExecuteReader();
                if (fbdr_dev.Read()) 
                {
                    foundPl = true;
                    mypl_numefirma = fbdr_dev.GetString(0);
                    mypl_numefirma = vfu.NumeFirma;
                    mypl_cui = fbdr_dev.GetString(1);
                    mypl_regcom = fbdr_dev.GetString(2);
                    mypl_cif = fbdr_dev.GetString(3);

                    mypl_strada = fbdr_dev.GetString(4);
                    mypl_numar = fbdr_dev.GetString(5);
                    mypl_bloc = fbdr_dev.GetString(6);
                    mypl_scara = fbdr_dev.GetString(7);
                    mypl_apartament = fbdr_dev.GetString(8);
                    mypl_localitate = fbdr_dev.GetString(9);
                    int judet_id = fbdr_dev.GetInt32(10);
                    mypl_judet = vfu.GetNumeJudet(judet_id);
                    mypl_codpostal = fbdr_dev.GetString(11);

                    mypl_telefon = fbdr_dev.GetString(12);
                    mypl_fax = fbdr_dev.GetString(13);
                    mypl_email = fbdr_dev.GetString(14);
                    mypl_web = fbdr_dev.GetString(15);
                    mypl_iban = fbdr_dev.GetString(16);
                    mypl_banca = fbdr_dev.GetString(17);

                }
                fbdr_dev.Close();
                fbdr_dev.Dispose();
                fbc_dev.Dispose();


            }
            catch (Exception e)
            {
                mylog.LogMessage("ProformaPrinter::LoadDateFirma" + e.ToString());
            }
            return foundPl;
        }

        /// <summary>
        /// Reads the employee by id; the identity-card and CNP columns are selected, but only NUME
        /// at index 0 is stored, into ang_nume.
        /// </summary>
        void LoadAngajat(int ang_id) 
        {
            try
            {
                FbCommand fbc_ang = vfdbcon.CreateCommand();
                fbc_ang.CommandText = "SELECT " +
                "NUME, BUL_SERIA, BUL_NR, BUL_ELIB, CNP " +
                "FROM ANGAJAT WHERE ID=" + ang_id;

                IDataReader fbdr_ang = fbc_ang.ExecuteReader();
                if (fbdr_ang.Read())
                {
                    ang_nume = fbdr_ang.GetString(0);
                }
                fbdr_ang.Close();
                fbdr_ang.Dispose();
                fbc_ang.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("ChitantaPrinter::LoadAngajat" + e.ToString());
            }
        }

        /// <summary>
        /// Builds one copy as a single four-column table. The colspans of each row add up to 4
        /// (2+2, 3+1, 3+1, 1+3, 1+1+2, 3+1, 4), so every cell lands in the intended column. Left
        /// borders sit on first-column cells and right borders on last-column cells, which together
        /// frame the copy. The method reads the fields set by the loaders and by PrintDocument, and
        /// it also rounds total_valoare in place.
        /// </summary>
        Table BuildChitanta() 
        {
            
            // Widths are relative weights: 4, 7, 3 and 8 sum to 22, so the first column takes
            // 4/22, about 18%, of the full width set on the next lines.
            float[] table_widths = { 4.00f, 7f, 3f, 8.00f };
            Table fact_meta = new Table(4);
            fact_meta.Widths = table_widths;
            fact_meta.WidthPercentage = 100; // percentage
            fact_meta.BorderWidth = 0;
            fact_meta.Cellspacing = 1;
            fact_meta.Cellpadding = 1;
            fact_meta.CellsFitPage = true;
            fact_meta.SpaceInsideCell = 0;
            // Grid positions left without a cell are filled with empty cells when the table is
            // laid out.
            fact_meta.AutoFillEmptyCells = true;

            string s_firma = "Unitatea:";
            if (show_en) s_firma = "Unitatea/Supplier:";
            /////////////// head /////////
            Cell cell;
            // Phrase's first argument is the leading in points. This row puts the issuer name in
            // the left half and the copy counter in the right half.
            cell = new Cell(new Phrase(15, s_firma + " " + my_numefirma, Font_HeaderNumeFirma));
            cell.Colspan = 2; //merge cells horizontally
            // Border constants are bit flags and are added to combine them; left plus top draws
            // the upper-left corner of the frame.
            cell.Border = 0 + Cell.LEFT_BORDER + Cell.TOP_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);

            // Corner text; for copy 2 of 3 in series AB it reads "Exemplar Nr.2 din 3 AB",
            // followed by the number as returned by vfu.AddZeros with vfu.SET_nr_length().
            cell = new Cell(new Phrase(12, "Exemplar Nr."+current_printed_copie+ " din "+nr_ex+" "+seria_chitanta + vfu.AddZeros(nr_chitanta, vfu.SET_nr_length()) + " ", Font_HeaderCorner));
            cell.Colspan = 2; //merge cells horizontally
            cell.Border = 0 + Cell.RIGHT_BORDER + Cell.TOP_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);

            string my_date_firma = "C.U.I.:" + my_cui;
            string s_cif = "C.I.F.:";
            if (show_en) s_cif = "C.I.F./Tax reg.no.:";
            // CIF and Reg.Com. are appended only when non-empty, so an issuer with only a CUI gets
            // the single line "C.U.I.:" plus its value.
            if (my_cif != "") my_date_firma += " "+s_cif + my_cif;
            if (my_regcom != "") my_date_firma += "\nReg.Com.:" + my_regcom;

            string s_adr = "Adresa:";
            if (show_en) s_adr = "Adresa/Address:";

            string s_adresa = s_adr;
            // The postal code gets ", " only when present, while street and number are always
            // added with a leading space. For example, code 100, town Oras, street Lunga and
            // number 5 give "Adresa:100, Oras Lunga 5".
            if (my_codpostal != "") s_adresa += my_codpostal + ", ";
            s_adresa += my_localitate;
            s_adresa += " " + my_strada + " " + my_numar;
            if (my_bloc != "") s_adresa += " Bl:" + my_bloc;
            if (my_scara != "") s_adresa += " Sc:" + my_scara;
            if (my_apartament != "") s_adresa += " Ap:" + my_apartament;
            s_adresa += " Judet: " + my_judet;

            if (my_telefon != "") s_adresa += "\nTel:" + my_telefon;
            // IBAN and bank name are trimmed of surrounding whitespace before printing.
            if (my_iban != "") s_adresa += "\nIBAN:" + my_iban.Trim();
            if (my_banca != "") s_adresa += "\nBanca:" + my_banca.Trim();

            // The secondary address is queried here for every copy, and its lines are appended to
            // the same address block only when a row was found.
            if (LoadDatePunctDeLucru())
            {
                s_adresa += "\nPunct de lucru:";
                if (mypl_codpostal != "") s_adresa += mypl_codpostal + ", ";
                s_adresa += mypl_localitate;
                s_adresa += " " + mypl_strada + " " + mypl_numar;
                if (mypl_bloc != "") s_adresa += " Bl:" + mypl_bloc;
                if (mypl_scara != "") s_adresa += " Sc:" + mypl_scara;
                if (mypl_apartament != "") s_adresa += " Ap:" + mypl_apartament;
                s_adresa += " Judet: " + mypl_judet;
            }
            
           

            // Block, staircase and apartment are joined without a leading space. For example,
            // street Lunga, number 5 and block B give "Lunga 5Bl.B", followed by a space and the
            // town.
            string ben_adresa = ben_strada + " " + ben_numar;
            if (ben_bloc != "") ben_adresa += "Bl." + ben_bloc;
            if (ben_scara != "") ben_adresa += "Sc." + ben_scara;
            if (ben_apartament != "") ben_adresa += "Ap." + ben_apartament;
            ben_adresa += " " + ben_localitate;
            
            cell = new Cell(new Phrase(10, my_date_firma, Font_DateFirma));
            cell.Colspan = 3; //merge cells horizontally
            cell.Border = 0 + Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);
            
            // A blank fourth-column cell completes the tax-id row, so that the title cell in the
            // next row starts in the last column.
            cell = new Cell(new Phrase(10, " ", Font_HeaderTitle));
            cell.Colspan = 1; //merge cells horizontally
            cell.Border = 0 + Cell.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);

            cell = new Cell(new Phrase(10,s_adresa , Font_DateFirma));
            cell.Colspan = 3; //merge cells horizontally
            cell.Border = 0 + Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);

            // Title block in the last column: the label, then series, padded number and issue date
            // (formatted with vfu.clientdateformat), each on its own line.
            cell = new Cell(new Phrase(12,  "Chitanta\n\n" +
                "Seria:"+seria_chitanta + "\n"+
             "Nr:   " + vfu.AddZeros(nr_chitanta,vfu.SET_nr_length()) + "\n"+
             "Din:  " + data_emiterii.ToString(vfu.clientdateformat), Font_HeaderTitle));
            cell.Colspan = 1; //merge cells horizontally
            cell.Border = 0 + Cell.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);
            
            ///////// client cell
            string s_en = "Am primit de la";
            if (show_en) s_en = "Am primit de la/\nreceived from";
            cell = new Cell(new Phrase(12, s_en, Font_TableHeader));
            cell.Colspan = 1; //merge cells horizontally
            cell.Border = 0 + Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);
             
            cell = new Cell(new Phrase(12, ben_numefirma, Font_TableBody));
            cell.Colspan = 3; //merge cells horizontally
            cell.Border = 0 + Cell.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);

            // The payer's tax ids are printed with their labels even when empty, unlike the issuer
            // block above.
            string ben_date = "Cui:" + ben_cui + " Cif:" + ben_cif + " Reg.Com:" + ben_regcom;
            cell = new Cell(new Phrase(12, " ", Font_TableHeader));
            cell.Colspan = 1; //merge cells horizontally
            cell.Border = 0 + Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);

            cell = new Cell(new Phrase(10, ben_date, Font_TableBody));
            cell.Colspan = 3; //merge cells horizontally
            cell.Border = 0 + Cell.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);
            
            string s_adr2 = "Adresa";
            if (show_en) s_adr2 = "Adresa./\nAddress";
            cell = new Cell(new Phrase(10,s_adr2 , Font_TableHeader));
            cell.Colspan = 1; //merge cells horizontally
            cell.Border = 0 + Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);

            cell = new Cell(new Phrase(10,  ben_adresa, Font_TableBody));
            cell.Colspan = 3; //merge cells horizontally
            cell.Border = 0 + Cell.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);


            //////////// suma header
            string s_suma = "Suma de";
            if (show_en) s_suma = "Suma de./Sold";
            cell = new Cell(new Phrase(10, s_suma, Font_TableHeader));
            cell.Colspan = 1; //merge cells horizontally
            cell.Border = 0 + Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);

            // Rounding is done in place on the field, so the figure, the amount in words and the
            // converted total all use the same value. For example, 10.005 becomes 10.01 with
            // AwayFromZero, whereas the default midpoint rule would give 10.00.
            total_valoare = Math.Round(total_valoare, 2, MidpointRounding.AwayFromZero);
            // The amount and the currency text are concatenated with no separator, and the decimal
            // separator follows the current culture.
            cell = new Cell(new Phrase(10, total_valoare.ToString()+""+vfu.ExchangeId, Font_SumaTableTotal));
            cell.Colspan = 1; //merge cells horizontally
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);

            string s_adica = "Adica";
            if (show_en) s_adica = "Adica./In text";
            cell = new Cell(new Phrase(10, s_adica, Font_TableHeader));
            cell.Colspan = 2; //merge cells horizontally
            cell.Border = 0 + Cell.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);

            string my_rate_en = " ";
            // Only for a foreign-currency payment: fetches the rate for the payment currency on
            // the issue date and builds a line such as "1 X = 4.5 Y. Total Y: 45.00" for an amount
            // of 10.00. This second Math.Round uses the default midpoint rule, not AwayFromZero.
            if (show_en)
            {
                decimal currentRate = vfu.GetCursValutar(vfu.ExchangeId.ToUpper(), data_emiterii);
                string my_exchangetext = vfu.GetExchangeText(vfu.exchange_local_id);
                my_rate_en = "1 " + vfu.ExchangeId + " = " + currentRate + " " + my_exchangetext;
                my_rate_en += ". Total " + my_exchangetext + ": " + Math.Round(currentRate*total_valoare,2);
            }

            

            // An empty first-column cell moves the amount in words under the value columns, where
            // it spans columns two to four.
            cell = new Cell(new Phrase(10, "" , Font_TableHeader));
            cell.Colspan = 1; //merge cells horizontally
            cell.Border = 0 + Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);
            // The amount in words comes from NumberCls.cifretolitere, applied to the already
            // rounded total.
            NumberCls n1 = new NumberCls(vfu);
            
            cell = new Cell(new Phrase(10, n1.cifretolitere( total_valoare,true), Font_TableBody));
            cell.Colspan = 3; //merge cells horizontally
            cell.Border = 0 + Cell.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);
            
            string s_rep = "Reprezentand";
            if (show_en) s_rep = "Reprezentand/Payment for";
            cell = new Cell(new Phrase(10,s_rep , Font_TableHeader));
            cell.Colspan = 1; //merge cells horizontally
            cell.Border = 0 + Cell.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);
            
            // chit_text holds the SUMA_REP column of the payment row.
            cell = new Cell(new Phrase(10, chit_text, Font_TableBody));
            cell.Colspan = 3; //merge cells horizontally
            cell.Border = 0 + Cell.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);

            // The rate line spans the first three columns; when show_en is false it is a single
            // space, so the cell is still drawn and closes the bottom of the frame.
            cell = new Cell(new Phrase(10, my_rate_en, Font_TableBody));
            cell.Colspan = 3; //merge cells horizontally
            cell.Border = 0 + Cell.LEFT_BORDER + Cell.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);

            // The cashier label sits in the last column, with two blank lines below it as signing
            // space, and closes the frame's bottom-right corner.
            string s_cas = "Casier,";
            if (show_en) s_cas = "Casier/Received";
            cell = new Cell(new Phrase(10, s_cas+"\n\n", Font_TableHeader));
            cell.Colspan = 1; //merge cells horizontally
            cell.Border = 0 + Cell.BOTTOM_BORDER + Cell.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);

            // A borderless full-width "--" row separates this copy from the next one added to the
            // same document.
            cell = new Cell(new Phrase(10, "--", Font_TableHeader));
            cell.Colspan = 4; //merge cells horizontally
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            fact_meta.AddCell(cell);

            return fact_meta;
        }


        /// <summary>
        /// Looks up the payment by series and number, loads the parties, writes every copy into one
        /// PDF and returns the PDF's relative path. Only DocumentException and IOException are
        /// caught, with their message written to standard error. The path is returned in those
        /// cases too, so a returned path does not prove the file is complete. Other exceptions
        /// reach the caller.
        /// </summary>
        public string PrintDocument(string seria_chitanta,string nr_chitanta)
        {
            this.nr_chitanta = nr_chitanta;
            this.seria_chitanta = seria_chitanta;

            // The folder is relative to the process working directory.
            if (!Directory.Exists("Chitante")) {
                Directory.CreateDirectory("Chitante");
            }

            // Series "AB" and number "15" give "Chitante/chitanta_AB_15.pdf"; FileMode.Create
            // overwrites an earlier file for the same receipt.
            string mypdffile = "Chitante/chitanta_"+seria_chitanta+"_"+nr_chitanta+".pdf";
            try {
                Document document = new Document(PageSize.A4);
                // GetInstance binds the writer and the file stream to this document, and the
                // stream is closed through document.Close.
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(mypdffile, FileMode.Create));
                document.AddAuthor("Delta Soft [http://www.deltasoft.example]");
                document.AddSubject("ObneTra Printer");
                document.AddCreator("ObneTraPrinter "+vfu.VersionNumber);

                // The footer is assigned before document.Open so it applies from the first page;
                // the false argument means no page number is appended to it.
                string footerText = "Generat cu ELNOTIX :: FACTURA "+vfu.VersionNumber+" ©"+DateTime.Now.Year+" S.C. Delta Soft S.R.L. http://www.deltasoft.example ";
                Phrase baseFooterPhrase = new Phrase(10, footerText, Font_FooterText);
                HeaderFooter footer = new HeaderFooter(baseFooterPhrase, false);
                footer.Border = Rectangle.TOP_BORDER;
                document.Footer = footer;

                IDbCommand fbCom = vfdbcon.CreateCommand();
                // Series and number are sent as command parameters, and a null argument is sent as
                // an empty string.
                fbCom.CommandText = "SELECT DATA_INC, SUMA_REP,SUMA,CLIENT_ID,NR_FACTURA,ANGAJAT_ID,EXCHANGE_ID FROM INCASARI WHERE CHITANTA=@chitanta AND SERIA=@seria";
                IDbDataParameter p_chitanta = fbCom.CreateParameter();
                p_chitanta.ParameterName = "@chitanta";
                p_chitanta.Value = nr_chitanta ?? "";
                fbCom.Parameters.Add(p_chitanta);
                IDbDataParameter p_seria = fbCom.CreateParameter();
                p_seria.ParameterName = "@seria";
                p_seria.Value = seria_chitanta ?? "";
                fbCom.Parameters.Add(p_seria);
                IDataReader fbReader = fbCom.ExecuteReader();
                // When no row matches the series and number, the fields are reset to their
                // defaults, -1 for both ids and 0 for the total, so the loaders
                // below find no row and the copies print with empty payer data.
                if (fbReader.Read())
                {
                    data_emiterii = fbReader.GetDateTime(0);
                    chit_text = fbReader.GetString(1);
                    total_valoare = fbReader.GetDecimal(2);
                    beneficiar_id = fbReader.GetInt32(3);
                    nr_factura = fbReader.GetString(4);
                    angajat_id = fbReader.GetInt32(5);
                    int incasare_exchange_id = fbReader.GetInt32(6);
                    // The currency text is written onto the shared vfu object, which is where
                    // BuildChitanta and the comparison below read the payment's currency from.
                    vfu.ExchangeId = vfu.GetExchangeText(incasare_exchange_id);
                }
                else
                {
                    data_emiterii = DateTime.Now;
                    chit_text = "";
                    total_valoare = 0.00m;
                    beneficiar_id = -1;
                    nr_factura = "";
                    angajat_id = -1;
                    ang_nume = "";
                    ben_numefirma = ben_strada = ben_numar = ben_bloc = ben_scara = "";
                    ben_apartament = ben_localitate = ben_judet = ben_codpostal = "";
                    ben_cui = ben_cif = ben_regcom = ben_telefon = ben_fax = "";
                    ben_email = ben_web = ben_iban = ben_banca = "";
                }
                fbReader.Close();
                fbReader.Dispose();
                fbCom.Dispose();


                // A currency whose text differs from the local one turns on the two-language
                // labels and the rate line.
                if (vfu.ExchangeId != vfu.GetExchangeText(vfu.exchange_local_id))
                {
                    show_en = true;
                }

                // The loaders run after the payment row is read because they need its ids, and
                // before the copies are built because BuildChitanta reads their fields.
                LoadBeneficiar(beneficiar_id);
                LoadAngajat(angajat_id);

                document.Open();
                PdfContentByte cb = writer.DirectContent;
                // The watermark is drawn straight onto the page content, outside the table flow,
                // between BeginText and EndText.
                cb.BeginText();
                // The font is loaded from "arial.ttf" with Cp1252 encoding and embedded; this
                // happens on every call, whether the version is registered or not.
                BaseFont arial2 = BaseFont.CreateFont("arial.ttf", "Cp1252", true);

                if (!vfu.RegisteredVersion)
                {
                    // For an unregistered version, vfu.text_anulat is drawn twice at x 30, at
                    // heights 150 and 400 points from the bottom and rotated 35 degrees, on the
                    // page that is current at this point, which is the first one.
                    cb.SetFontAndSize(arial2, 36);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 30, 150, 35);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 30, 400, 35);
                }
                cb.EndText();

                // Copies are numbered from 1 to nr_ex, and each copy's table is added in turn to
                // the same document, with page breaks wherever iText places them.
                for (int i = 1; i <= nr_ex; i++)
                {
                    document.ResetPageCount();
                    current_printed_copie = i;

                    Table chitantaPage = BuildChitanta();
                    document.Add(chitantaPage);
                }

                // Close finishes the document and writes out the PDF.
                document.Close();
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            return mypdffile;
        }



    }
}
