/*
 * Renders one payment or collection order (or a receipt) as an A4 PDF with iTextSharp, reading the
 * record by ID from the DISPOZITIE table over a Firebird connection. PrintDispozitie is the entry
 * point: it loads the row into the instance fields, opens the document, may stamp a rotated
 * watermark, then calls BuildDispozitia, which reads those same fields to lay out one five-column
 * table. Because the fields carry the record between the two methods, the query must run before
 * the table is built. The PDF path is returned whether or not writing succeeded.
 */
using System;
using System.IO;
using iTextSharp;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Keeps one record's values in fields, so an instance can print several IDs in turn; an ID
    /// with no matching row is printed with whatever the fields already hold from an earlier call
    /// or their initializers.
    /// </summary>
    public class DispozitiePrinter
    {

        /// <summary>
        /// Set inside the print loop of PrintDispozitie to the copy number being built, counting
        /// from 1 up to nr_ex.
        /// </summary>
        private int current_printed_copie;
        /// <summary>
        /// Number of copies written into one PDF; each copy is a separate table appended by the
        /// loop in PrintDispozitie.
        /// </summary>
        private int nr_ex = 1;
        /// <summary>
        /// ID of the record being printed; it feeds the SQL filter, the file name and the "nr."
        /// line of the table.
        /// </summary>
        private int nrdisp;
        /// <summary>
        /// Record values filled by the query in PrintDispozitie and read by BuildDispozitia; the
        /// initializers are what gets printed if no row matches.
        /// </summary>
        private string nume = "";
        private string bul_tip = "";
        private string bul_ser = "";
        private string bul_nr = "";
        private string scop = "";
        private string functia = "";
        private decimal suma = 0;
        /// <summary>
        /// Record type: "P" gives the payment title with the beneficiary's ID, amount and date
        /// filled in; any other value, including the default "I", gives the collection title with
        /// dotted placeholders in the beneficiary column.
        /// </summary>
        private string tipdispo = "I";
        /// <summary>
        /// When true the heading becomes CHITANTA whatever tipdispo holds; set only through the
        /// second parameter of PrintDispozitie.
        /// </summary>
        private bool este_chitanta = false;
        private DateTime data_disp = DateTime.Now;
        /// <summary>
        /// Currency label printed after every amount; overwritten from the EXCHANGE column when a
        /// row is found.
        /// </summary>
        private string exchange_name = "Lei";

        /// <summary>
        /// 10 pt bold for the document title, 8 pt bold for the beneficiary column header, 9 pt
        /// body text and 6 pt footer.
        /// </summary>
        private iTextSharp.text.Font Font_Head1 = iTextSharp.text.FontFactory.GetFont("Times-Bold", 10);
        private iTextSharp.text.Font Font_Head2 = iTextSharp.text.FontFactory.GetFont("Times-Bold", 8);
        private iTextSharp.text.Font Font_Text = iTextSharp.text.FontFactory.GetFont("Times", 9);
        private iTextSharp.text.Font Font_Footer = iTextSharp.text.FontFactory.GetFont("Times", 6);

        /// <summary>
        /// The connection is only used here, never opened or closed, so it must already be open
        /// when PrintDispozitie runs.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;

        /// <summary>
        /// Stores the caller's connection and utilities; vfu supplies the company name, date
        /// format, number formatting, paths and version used throughout.
        /// </summary>
        public DispozitiePrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        #region Building_Dispozitie
        /// <summary>
        /// Builds the whole form as one table from the current field values. Cells fill rows left
        /// to right, so each run of AddCell calls whose colspans add up to five forms one row.
        /// Upper rows split 3 + 1 + 1: the order on the left, a narrow middle column and the wide
        /// beneficiary column on the right; lower rows switch to 1 + 1 + 1 + 2 for signatures and
        /// the cashier block.
        /// </summary>
        private iTextSharp.text.Table BuildDispozitia()
        {
            iTextSharp.text.Cell thiscell;
            iTextSharp.text.Table h = new iTextSharp.text.Table(5);

            // Relative widths summing to 100, so the last column takes 40% of the page width and
            // the fourth 10%.
            float[] headerwidthsdetails = { 15, 15, 20, 10, 40 };
            h.Widths = headerwidthsdetails;
            h.WidthPercentage = 100;
            h.BorderWidth = 0;
            h.Cellspacing = 1;
            h.Cellpadding = 1;
            h.CellsFitPage = true;
            h.SpaceInsideCell = 0;
            // Lets iTextSharp pad any row whose colspans fall short of five with empty cells.
            h.AutoFillEmptyCells = true;

            // First row, 3 + 2 columns; the Phrase's first argument is the line leading in points.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(15, "Unitatea:  " + vfu.NumeFirma, Font_Text));
            thiscell.Colspan = 3;
            thiscell.Border = Rectangle.NO_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(12, "(verso)", Font_Text));
            thiscell.Colspan = 2;
            thiscell.Border = Rectangle.NO_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            // For tipdispo "P" and este_chitanta false the title reads "DISPOZITIE DE PLATA CATRE
            // CASERIE"; with este_chitanta true it is just "CHITANTA".
            String titl = "INCASARE";
            if (tipdispo == "P") titl = "PLATA";
            String tip = "DISPOZITIE DE " + titl + " CATRE CASERIE";
            if (este_chitanta) tip = "CHITANTA";

            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, tip, Font_Head1));
            thiscell.Colspan = 3;
            // Border values are iTextSharp's bit flags (top 1, bottom 2, left 4, right 8), so 1 +
            // 4 + 8 draws top, left and right and leaves the bottom open for the rows beneath.
            thiscell.Border = 1 + 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Head2));
            thiscell.Colspan = 1;
            thiscell.Border = 1 + 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            // Header of the beneficiary column; 1 + 8 draws top and right only, since its left
            // edge is the right border of the middle cell.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "DATE SUPLIMENTARE PRIVIND BENEFICIARUL SUMEI", Font_Head2));
            thiscell.Colspan = 1;
            thiscell.Border = 1 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            // Same 3 + 1 + 1 split as the title row; 4 + 8 gives side borders only so these rows
            // read as one continuous box.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "          nr. " + this.nrdisp + " din " + data_disp.ToString(vfu.clientdateformat), Font_Text));
            thiscell.Colspan = 3;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            // Right border only, because the neighbouring middle cell already draws the line on
            // its left.
            thiscell.Border = Rectangle.RIGHT_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Numele si prenumele: " + this.nume, Font_Text));
            thiscell.Colspan = 3;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            // The middle column holds one fragment per row ("Se", "completeaza", "numai pentru",
            // "plati"), which read downwards as one note beside the beneficiary column.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Se", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            // Example: tipdispo "P" with bul_tip "CI", bul_ser "AB", bul_nr "123" prints "Actul de
            // identitate CI Seria AB nr 123"; any other type keeps the dotted form to be filled by
            // hand.
            String bul = "Actul de identitate..... Seria... nr....";
            if (tipdispo == "P") bul = "Actul de identitate " + bul_tip + " Seria " + bul_ser + " nr " + bul_nr;
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, bul, Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = Rectangle.RIGHT_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Functia(calitatea): " + this.functia, Font_Text));
            thiscell.Colspan = 3;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "completeaza", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            // Only payments show the formatted amount; other types leave dots before the currency
            // name.
            String am = "Am primit suma de ......." + exchange_name;
            if (tipdispo == "P") am = "Am primit suma de " + vfu.DoubleToString(suma) + " " + exchange_name;
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, am, Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = Rectangle.RIGHT_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            // Built on each call from vfu; its cifretolitere result is appended after the figures
            // on the amount line.
            NumberCls nrc = new NumberCls(vfu);

            // The amount appears in figures and in words.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Suma " + vfu.DoubleToString(suma) + " " + exchange_name + " " + nrc.cifretolitere(suma, true), Font_Text));
            thiscell.Colspan = 3;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "numai pentru", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "                (in cifre)", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = Rectangle.RIGHT_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            // Captions placed directly under the amount line to label its figures and words parts.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "  (in cifre)                   (in litere)", Font_Text));
            thiscell.Colspan = 3;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "plati", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            // The date beside the beneficiary's signature is filled only for payments.
            String dt = "      Data .............";
            if (tipdispo == "P") dt = "      Data " + data_disp.ToString(vfu.clientdateformat);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, dt, Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = Rectangle.RIGHT_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Scopul incasarii/platii", Font_Text));
            thiscell.Colspan = 3;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            // Completes the row 3 + 1 + 1 with the beneficiary's signature placeholder.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "      Semnatura............. ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = Rectangle.RIGHT_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            // The purpose text is the last row of the left block; 2 + 4 + 8 closes that block with
            // a bottom edge.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, scop, Font_Text));
            thiscell.Colspan = 3;
            thiscell.Border = 2 + 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 2 + 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            // This single cell fills column five to finish the row, closing the beneficiary column
            // with bottom and right borders (2 + 8).
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 2 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            // From here the first three columns hold one-column signature captions and the last
            // two join into the cashier block, so every remaining row is 1 + 1 + 1 + 2.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Conducatorul unitatii", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Viza de control", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = Rectangle.RIGHT_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Compartimen financiar", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = Rectangle.RIGHT_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            // Colspan 2 spans columns four and five, the 10% and 40% columns together.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "CASIER", Font_Text));
            thiscell.Colspan = 2;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            // The first caption column uses 2 + 4 + 8 to close with bottom and left edges; the
            // next two use 2 + 8 because their left edge is the neighbour's right border.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 2 + 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "financiar preventiv", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 2 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "contabil", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 2 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            // This amount line is filled for every type, unlike the beneficiary's amount, which
            // only payments fill.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Platit/incasat suma de " + vfu.DoubleToString(suma) + " " + exchange_name, Font_Text));
            thiscell.Colspan = 2;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            // Blank cells keep the three signature columns in step so the cashier lines stay in
            // columns four and five.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = Rectangle.RIGHT_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = Rectangle.RIGHT_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "                    (in cifre) ", Font_Text));
            thiscell.Colspan = 2;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = Rectangle.RIGHT_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = Rectangle.RIGHT_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            // The cashier's date is always taken from data_disp, formatted with the client date
            // format.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "       Data: " + data_disp.ToString(vfu.clientdateformat), Font_Text));
            thiscell.Colspan = 2;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = Rectangle.RIGHT_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, " ", Font_Text));
            thiscell.Colspan = 1;
            thiscell.Border = Rectangle.RIGHT_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            // Leading 20 instead of 10 leaves a taller line for the handwritten signature.
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(20, "       Semnatura:.........", Font_Text));
            thiscell.Colspan = 2;
            thiscell.Border = 4 + 8;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);


            // Footer credit line with the program version and the current year, spanning all five
            // columns above a top border.
            String genlocd1 = "Generat cu ELNOTIX :: FACTURA " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " S.C. Example Software S.R.L. http://www.invoicing.example ";
            thiscell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, genlocd1, Font_Footer));
            thiscell.Colspan = 5;
            thiscell.Border = Rectangle.TOP_BORDER;
            thiscell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            h.AddCell(thiscell);

            // The caller adds the returned table to an already opened document.
            return h;

        }
        #endregion

        #region OutputResult
        /// <summary>
        /// Prints the order without the receipt heading.
        /// </summary>
        public String PrintDispozitie(int nrdisp)
        {
            return PrintDispozitie(nrdisp, false);
        }
        /// <summary>
        /// Writes the PDF for record nrdisp and returns its path; the file name depends only on the
        /// ID, so reprinting an ID replaces the earlier file.
        /// </summary>
        public String PrintDispozitie(int nrdisp, bool este_chitanta)
        {
            this.nrdisp = nrdisp;
            this.este_chitanta = este_chitanta;
            // Creates the output folder on first use so the FileStream below does not fail on a
            // missing directory.
            if (!Directory.Exists(vfu.root_path + "/Dispozitie"))
            {
                Directory.CreateDirectory(vfu.root_path + "/Dispozitie");
            }
            // Example: nrdisp 42 gives root_path + "/Dispozitie/dispozitie_42.pdf";
            // FileMode.Create below truncates any existing file of that name.
            string absolute_path = vfu.root_path + "/Dispozitie/dispozitie_" + nrdisp + ".pdf";
            try
            {
                Document document = new Document(iTextSharp.text.PageSize.A4);
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(absolute_path, FileMode.Create));
                document.AddAuthor("Example Software [http://www.invoicing.example]");
                document.AddSubject("ObneTra Printer");
                document.AddCreator("ObneTraPrinter " + vfu.VersionNumber);

                FbCommand vfcmd;
                vfcmd = vfdbcon.CreateCommand();
                // The reads below use column ordinals, so they depend on this select order;
                // ordinals 9 and 10 are not read.
                vfcmd.CommandText = "SELECT TIPDOC,NUME,FUNCTIA,ACTID,SERIA,NRSER,DATA_EMITERII,SUMA,SCOP,ANGAJAT,EXCHANGE_ID,EXCHANGE FROM DISPOZITIE WHERE ID=" + nrdisp;
                IDataReader datar = vfcmd.ExecuteReader();
                // Only the first row is used; if none matches, the fields keep their previous
                // values and the PDF is still produced.
                if (datar.Read())
                {
                    tipdispo = datar.GetString(0);
                    nume = datar.GetString(1);
                    functia = datar.GetString(2);
                    bul_tip = datar.GetString(3);
                    bul_ser = datar.GetString(4);
                    bul_nr = datar.GetString(5);
                    data_disp = datar.GetDateTime(6);
                    suma = datar.GetDecimal(7);
                    scop = datar.GetString(8);
                    exchange_name = datar.GetString(11);
                }
                // The reader and command are released before any PDF content is written.
                datar.Close();
                datar.Dispose();
                vfcmd.Dispose();

                // The document must be open before the direct content is drawn on and before
                // tables are added.
                document.Open();

                PdfContentByte cb = writer.DirectContent;
                cb.BeginText();
                // Loads the TrueType file with Cp1252 encoding and embeds it; this happens even
                // when no watermark is drawn.
                BaseFont anulatfont = BaseFont.CreateFont("arial.ttf", "Cp1252", true);
                // For an unregistered version, draws vfu.text_anulat twice at 36 pt, rotated 30
                // degrees, starting at x 150 and x 400, 35 points above the page's bottom edge.
                if (!vfu.RegisteredVersion)
                {
                    cb.SetFontAndSize(anulatfont, 36);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 150, 35);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 400, 35);
                }
                cb.EndText();

                // Each pass rebuilds the table from the same fields and appends it, so copies are
                // identical in content.
                for (int i = 1; i <= nr_ex; i++)
                {
                    // Page numbering restarts for every copy.
                    document.ResetPageCount();
                    current_printed_copie = i;
                    iTextSharp.text.Table table = this.BuildDispozitia();
                    document.Add(table);
                }
                // Closing finishes the PDF; if an exception skips this line, the file may be left
                // incomplete.
                document.Close();
            }
            catch (DocumentException de)
            {
                // Only DocumentException and IOException are caught and written to standard error;
                // other exceptions, such as database errors, reach the caller.
                System.Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                System.Console.Error.WriteLine(ioe.Message);
            }
            // The path is returned even after a caught failure, so callers cannot tell from it
            // alone whether the file is complete.
            return absolute_path;
        }
        #endregion

    }
}
