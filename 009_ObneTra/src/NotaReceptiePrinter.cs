/*
 * Builds reception-note PDFs with iTextSharp, either from Firebird tables or from the rows of an
 * on-screen grid, and builds a monthly or yearly summary of receptions as both a PDF table and a
 * CSV file. Each public print method first reads header values from RECEPTIE and the matching
 * RECEPTIE_FACTURI invoice. It then lays out an iTextSharp Table of product rows and totals,
 * followed by a six-column signature table, adds both to a landscape A4 Document, closes it and
 * returns the file path. Names, prices, VAT rates, formats and layout switches come from the
 * VFUtils object given to the constructor. Every query runs on the shared FbConnection, which this
 * class never opens or closes. The summary path needs an order of calls:
 * PrintCentralizatorNoteReceptie stores its filters in instance fields before the private builder
 * reads them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{

	/// <summary>
	/// Turns reception data into printable documents. The instance keeps a database connection and
	/// a helper, plus report filters that the summary methods write and then read, so one instance
	/// should not run two summaries at once.
	/// </summary>
	public class NotaReceptiePrinter
	{
        /// <summary>
        /// When true, PrintNotaReceptie adds a row under the column headings that numbers the nine
        /// columns 0 to 8. It starts false and no method here changes it.
        /// </summary>
        bool show_extra_head = false;
		/// <summary>
		/// Connection for every command this class creates. It must be open before any print method
		/// runs, because commands are created and executed on it directly.
		/// </summary>
		FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Holds the header query text for the method that is running. Each print method assigns it
        /// before use, so no value carries over between calls.
        /// </summary>
        String query;
        DateTime data_emiterii = DateTime.Now;
        /// <summary>
        /// Month or year to summarize. Only PrintCentralizatorNoteReceptie sets it, and
        /// PrintCentralizatorReceptie builds its date range and CSV name from it.
        /// </summary>
        DateTime luna;
        /// <summary>
        /// Storage filter for the summary. -1 adds no GEST_ID condition and no heading text; any
        /// other value filters RECEPTIE.GEST_ID and adds the name from vfu.GetNumeCategorie.
        /// </summary>
        int gest;
        /// <summary>
        /// Read once in the constructor from vfu.SET_nir_barcode(). When true, the retail notes put
        /// the product code in front of each product label.
        /// </summary>
        bool print_barcode_on_nir = false;
        /// <summary>
        /// When true, the summary shows "-" instead of markup, sale value, retail value and
        /// non-exigible VAT in the document rows and prints those four totals as 0. The CSV still
        /// gets the raw values.
        /// </summary>
        bool engros = false;
        /// <summary>
        /// Product-type filter for summary detail lines. An empty string turns it off. Any other
        /// value is compared against the vfu.PROD_* values, and it only affects which detail lines
        /// are kept when print_details is on.
        /// </summary>
        string prodtype = "";
        /// <summary>
        /// VAT-rate filter for summary detail lines. -1 disables it; any value above -1 keeps only
        /// products whose PROC_TVA equals it exactly, and it is also shown in the heading.
        /// </summary>
        decimal tva_proc_f = -1M;
        /// <summary>
        /// Supplier filter for the summary. Only values above zero add a FURNIZOR condition and the
        /// supplier name to the heading; 0 and negative values mean every supplier.
        /// </summary>
        int furinizorId = -1;

		/// <summary>
		/// Stores the connection and helper. The barcode setting is read here, once, so a later
		/// change to that setting only reaches instances created afterwards.
		/// </summary>
		public NotaReceptiePrinter(FbConnection vfdbcon,VFUtils vfu)
		{
			this.vfdbcon = vfdbcon;
			mylog = new vflog();
            this.vfu = vfu;
            print_barcode_on_nir = vfu.SET_nir_barcode(); 
		}
		/// <summary>
		/// Turns free text into an identifier-like string. Listed punctuation becomes a space,
		/// quote marks are dropped, and spaces become underscores. Example: "A (B)/C" becomes "A  B
		/// C" after the punctuation step and then "A_B_C".
		/// </summary>
		public string removeSpecialCharacters(string orig)
		{
			orig = orig.Replace("\\", " ");
			orig = orig.Replace("(", " ");
			orig = orig.Replace(")", " ");
			orig = orig.Replace("/", " ");
			orig = orig.Replace("-", " ");
			orig = orig.Replace(",", " ");
			orig = orig.Replace(">", " ");
			orig = orig.Replace("<", " ");
			orig = orig.Replace("-", " ");
			orig = orig.Replace("&", " ");
			// Apostrophes and double quotes are removed, not turned into spaces, so "don't"
			// becomes "dont" rather than "don_t".
			orig = orig.Replace("'", "");
			orig = orig.Replace("\"", "");
			orig = orig.Replace("’", "");
			// Longer runs of spaces are replaced first, so a run of two or three spaces becomes
			// one underscore. Four spaces become "_" plus a space, then "__" after the
			// single-space step.
			orig = orig.Replace("   ", "_");
			orig = orig.Replace("  ", "_");
            orig = orig.Replace(" ", "_");
			return orig.Trim(new char[] { ' ' });
		}
        /// <summary>
        /// Cuts text into pieces of strlength characters and joins them with the two-character
        /// sequence "/n". Example: "abcdefg" with 3 gives "abc/ndef/ng".
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string rezstr = "";
            bool exitloop = false;
            while (exitloop == false)
            {
                // The test is strictly less-than, so text whose length is an exact multiple ends
                // with a separator. Example: "abcdef" with 3 gives "abc/ndef/n", because the last
                // pass appends an empty remainder.
                if (str2split.Length < strlength)
                {
                    rezstr += str2split;
                    exitloop = true;
                }
                else
                {
                    rezstr += str2split.Substring(0, strlength) + "/n";
                    str2split = str2split.Substring(strlength);
                    exitloop = false;
                }
            }
            return rezstr;
        }

        /// <summary>
        /// Adds a named parameter to any IDbCommand. A null value is stored as an empty string
        /// rather than DBNull, so a missing invoice number matches rows with an empty NR_FACTURA
        /// instead of comparing with NULL. The name must match the @ placeholder in the command
        /// text.
        /// </summary>
        private void AddParameter(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value ?? (object)string.Empty;
            cmd.Parameters.Add(param);
        }

		/// <summary>
		/// Prints a wholesale-style reception note (nine columns: code, unit, quantity, unit price,
		/// value, VAT, value with VAT) for the NIR with this series and number. It adds the same
		/// table and signature block exnr times, one after another, to one PDF and returns its
		/// relative path.
		/// </summary>
		public string PrintNotaReceptie(string seria_nir,string nr_nir, int exnr)
		{
            // The folder is relative to the process working directory, not to vfu.root_path as in
            // the summary method, so where the file lands depends on how the program was started.
            if (!Directory.Exists("NotaReceptie"))
            {
                Directory.CreateDirectory("NotaReceptie");
            }
            // Only the series is trimmed. Series "A " and number "12" give
            // "NotaReceptie/nr_A12.pdf". Printing the same NIR again overwrites the file, because
            // FileMode.Create truncates it later.
            string pdf_filename = "NotaReceptie/nr_" + seria_nir.Trim() + nr_nir + ".pdf";
			// Rotating A4 gives landscape pages, which the wide tables below need.
			Document doc = new Document(PageSize.A4.Rotate());
			// These three calls only fill the PDF information dictionary (author, subject,
			// creator); they do not affect layout.
			doc.AddAuthor("Zalvaren WebSolutions [http://www.elnotix.ro]");
			doc.AddSubject("ObneTra Nota Receptie Printer");
			doc.AddCreator("VFPrinter 1.0");
            try
            {
                IDbCommand dbcmd = vfdbcon.CreateCommand();
                // Fetches the header row by document number and series, both passed as parameters.
                // Only the first row read is used if several match.
                query = "SELECT ID, NR_FACTURA, DATA_ADD, FURNIZOR,ANGAJAT,GEST_ID,BAZA_19,TVA_19,BAZA_9,TVA_9,BAZA_5,TVA_5 FROM RECEPTIE WHERE NR_DOCUMENT=@nr_document AND SERIA=@seria";
                dbcmd.CommandText = query;
                AddParameter(dbcmd, "@nr_document", nr_nir);
                AddParameter(dbcmd, "@seria", seria_nir);
                IDataReader reader = dbcmd.ExecuteReader();
                int rid = -1;
                String nr_factura = "";
                DateTime data_add = DateTime.Now;
                int furnizor = -1;
                int angajat = -1;
                int gestiunea = -1;
                decimal total_net_tva19 = 0;
                decimal total_net_tva9 = 0;
                decimal total_net_tva5 = 0;
                decimal total_neex_tva19 = 0;
                decimal total_neex_tva9 = 0;
                decimal total_neex_tva5 = 0;
                // When no header row exists, the defaults stay in place. rid stays -1 and goes
                // into the product query, and furnizor stays -1 for the invoice lookup and the
                // supplier lookups.
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        rid = reader.GetInt32(0);
                    if (!reader.IsDBNull(1))
                        nr_factura = reader.GetString(1);
                    if (!reader.IsDBNull(2))
                        data_add = reader.GetDateTime(2);
                    if (!reader.IsDBNull(3))
                        furnizor = reader.GetInt32(3);
                    if (!reader.IsDBNull(4))
                        angajat = reader.GetInt32(4);
                    if (!reader.IsDBNull(5))
                        gestiunea = reader.GetInt32(5);

                    // Columns 6 to 11 pair up as base and VAT per rate. Each BAZA value goes into
                    // a total_net_* variable and each TVA value into a total_neex_* variable;
                    // these are printed later on the B. and T. lines of the totals block.
                    if (!reader.IsDBNull(6))
                        total_net_tva19 = reader.GetDecimal(6);
                    if (!reader.IsDBNull(7))
                        total_neex_tva19 = reader.GetDecimal(7);
                    if (!reader.IsDBNull(8))
                        total_net_tva9 = reader.GetDecimal(8);
                    if (!reader.IsDBNull(9))
                        total_neex_tva9 = reader.GetDecimal(9);
                    if (!reader.IsDBNull(10))
                        total_net_tva5 = reader.GetDecimal(10);
                    if (!reader.IsDBNull(11))
                        total_neex_tva5 = reader.GetDecimal(11);

                }
                // Each reader and command is closed and disposed before the next query on the same
                // connection. The same sequence follows every query in this class.
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();
                //luam totalul si data facturii
                dbcmd = vfdbcon.CreateCommand();
                // Finds the supplier invoice by its number (a parameter) and the supplier id
                // written into the SQL as an integer. With no match, the document total prints as
                // 0 and the entry-document date falls back to the NIR date.
                dbcmd.CommandText = "SELECT TOTAL_CU_TVA,DATA_ADD FROM RECEPTIE_FACTURI WHERE NR_FACTURA=@nr_factura AND FURNIZOR=" + furnizor;
                AddParameter(dbcmd, "@nr_factura", nr_factura);
                reader = dbcmd.ExecuteReader();
                decimal total_valoare_doc = 0;
                DateTime data_doc_intrare = data_add;
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        total_valoare_doc = reader.GetDecimal(0);
                    if (!reader.IsDBNull(1))
                        data_doc_intrare = reader.GetDateTime(1);
                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();

                // The writer is bound to doc and creates or truncates the file. All database reads
                // above happen before this, so a failed header query leaves no file behind.
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(pdf_filename, FileMode.Create));
                // The document must be opened before DirectContent is drawn on and before any
                // table is added.
                doc.Open();
                PdfContentByte cb = writer.DirectContent;
                // Text drawn on the direct content must sit between BeginText and EndText. The
                // pair runs even when nothing is drawn.
                cb.BeginText();
                // Loads arial.ttf by that file name, encoded as CP1252 and embedded in the PDF.
                // The font is only used for the watermark below.
                BaseFont afm = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, BaseFont.EMBEDDED);
                // For an unregistered install, vfu.text_anulat is stamped twice at 36 pt, at x 30
                // and y 150 and 400 points, rotated 35 degrees, on the first page. Later pages
                // carry no stamp.
                if (!vfu.RegisteredVersion)
                {
                    cb.SetFontAndSize(afm, 36);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 150, 35);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 400, 35);
                }
                cb.EndText();
                //tipareste tabelul
                Table table = new Table(9);
                float[] widths = new float[] { 10f, 70f, 30f, 10f, 15f, 20f, 20f, 20f, 20f };
                table.Widths = widths;
                table.WidthPercentage = 100;
                table.BorderWidth = 0;
                table.Cellspacing = 2;
                table.CellsFitPage = true;
                // AutoFillEmptyCells pads a row that has fewer cells than columns, so an
                // incomplete row still lines up.
                table.AutoFillEmptyCells = true;
                // The first row is the title over seven columns plus "Gestiunea:" over two. Every
                // header row must add up to nine columns, or the following cells shift into the
                // wrong row.
                Cell cell = new Cell(new Phrase(14, "NOTA DE RECEPTIE SI CONSTATARE DE DIFERENTE", FontFactory.GetFont(FontFactory.COURIER, 14, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 7;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                table.AddCell(cell);
                cell = new Cell(new Phrase(14, "Gestiunea:", FontFactory.GetFont(FontFactory.COURIER, 11, Font.NORMAL)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 2;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                table.AddCell(cell);
                // The second row has the unit heading from vfu.GetHeadText over five columns and
                // the storage name over four. The storage name uses gestiunea, which stays -1 when
                // the header row was missing.
                cell = new Cell(new Phrase(8, "Unitatea: " + vfu.GetHeadText(), FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 5;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, vfu.GetNumeCategorie(gestiunea), FontFactory.GetFont(FontFactory.COURIER, 16, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 4;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                table.AddCell(cell);
                // Document line: series, number, NIR date in vfu.clientdateformat, invoice number
                // and date, and the invoice total with vfu.ExchangeId. The total uses default
                // decimal formatting, so its number of decimals follows the stored value.
                String doc_txt = "Numar document:" + seria_nir + " " + nr_nir + "  Data:" + data_add.ToString(vfu.clientdateformat) + "  Numar doc.intrare: " + nr_factura + "/" + data_doc_intrare.ToString(vfu.clientdateformat) + "  Total valoare document:" + total_valoare_doc + " " + vfu.ExchangeId;
                cell = new Cell(new Phrase(10, doc_txt, FontFactory.GetFont(FontFactory.COURIER, 12)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 9;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                // Supplier sentence built from four vfu lookups, all keyed by the FURNIZOR id read
                // from the header.
                doc_txt = "Subsemnatii, membrii comisiei de receptie am procedat la receptionarea urmatorilor materiale furnizate de:" + vfu.GetNumeDistribuitor(furnizor) + " din " + vfu.GetAdresaFurnizor(furnizor) + ", inregistrat la Registrul Comertului cu nr. " + vfu.GetRegComDistribuitor(furnizor) + ", cod unic de inregistrare: " + vfu.GetCifOrCuiDistribuitor(furnizor) + ", constatind urmatoare:";
                cell = new Cell(new Phrase(9, doc_txt, FontFactory.GetFont(FontFactory.COURIER, 11)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 9;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                // Column headings. The first cell draws a full box; the following cells draw top,
                // bottom and right only, so neighbouring cells share one vertical line.
                cell = new Cell(new Phrase(8, "Nr.Crt", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Denumirea bunurilor receptionate", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(8, "Cod produs", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "U.M.", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Cant.", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Pret unitar", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Valoare", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "TVA", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Val.cu TVA", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                // Optional row of column numbers 0 to 8, using the same border pattern as the
                // headings.
                if (show_extra_head)
                {
                    cell = new Cell(new Phrase(8, "0", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOX;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(8, "1", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(8, "2", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(8, "3", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(8, "4", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(8, "5", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(8, "6", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(8, "7", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(8, "8", FontFactory.GetFont(FontFactory.COURIER, 9, Font.BOLD)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                }

                //linii produse
                decimal total_general = 0;
                // The general VAT total is not summed directly. It is derived after the loop as
                // the with-VAT total minus the net total.
                decimal valoare_TVA_GENERAL = 0;
                decimal total_general_tva = 0;
                dbcmd = vfdbcon.CreateCommand();
                // Product lines of this reception. The rid value is concatenated into the SQL, and
                // with no ORDER BY the lines come in whatever order the database returns them.
                dbcmd.CommandText = "SELECT PROD_ID, CANTITATEA, VALOARE_BUC, VALOARE_TVA_BUC, PROC_TVA,EUR_VAL FROM RECEPTIE_PROD WHERE REC_ID=" + rid;
                reader = dbcmd.ExecuteReader();
                int lnr = 0;
                // One table row of nine cells per product. lnr gives the printed line number,
                // starting at 1.
                while (reader.Read())
                {
                    lnr++;
                    // This loop reads without DBNull checks, so a NULL in any of the read columns
                    // throws, and that exception is not one of the two types caught below.
                    String cod_produs = reader.GetString(0);
                    String produs = vfu.GetNumeProdus(cod_produs);
                    string produs_um = vfu.GetUM_NameProdus(cod_produs);
                    decimal cantitatea = reader.GetDecimal(1);
                    // Quantity is kept to 3 decimals and unit price to 4, both rounded half away
                    // from zero, before the line value is formed. Example: 2.3455 at 3 places
                    // becomes 2.346.
                    cantitatea = Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero);
                    decimal valoare_fara_tva = reader.GetDecimal(2);
                    valoare_fara_tva = Math.Round(valoare_fara_tva, 4, MidpointRounding.AwayFromZero);
                    decimal valoare_fara_tva_linie = valoare_fara_tva * cantitatea;
                    // Line value = unit price × quantity, rounded to 2 places. Example: 1.2345 × 3
                    // = 3.7035, which becomes 3.70.
                    valoare_fara_tva_linie = Math.Round(valoare_fara_tva_linie, 2, MidpointRounding.AwayFromZero);
                    // PROC_TVA is read as a percentage, such as 19, and is divided by 100 below.
                    decimal tva_proc = reader.GetDecimal(4);
                    decimal eurval = reader.GetDecimal(5);
                    // EUR_VAL is rounded to 2 places and shown next to the unit price only when it
                    // is non-zero.
                    eurval = Math.Round(eurval, 2, MidpointRounding.AwayFromZero);
                    // VAT is computed from the rounded line value, not from the unit price.
                    // Example: 3.70 × 19 / 100 = 0.703, which becomes 0.70, so the value with VAT
                    // is 4.40.
                    decimal valoare_tva_fara_rotunjire = valoare_fara_tva_linie * tva_proc / 100M;
                    decimal valoare_TVA = Math.Round(valoare_tva_fara_rotunjire, 2, MidpointRounding.AwayFromZero);
                    decimal valoare_cu_tva = valoare_fara_tva_linie + valoare_TVA;
                    valoare_cu_tva = Math.Round(valoare_cu_tva, 2, MidpointRounding.AwayFromZero);
                    cell = new Cell(new Phrase(10, lnr.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOX;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(10, produs, FontFactory.GetFont(FontFactory.COURIER, 10)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(10, cod_produs, FontFactory.GetFont(FontFactory.COURIER, 10)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    cell = new Cell(new Phrase(10, produs_um, FontFactory.GetFont(FontFactory.COURIER, 10)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(10, cantitatea.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    // The unit price cell shows the 4-decimal price and, when present, the EUR
                    // value in parentheses, such as "1.2345(0.25)".
                    string vi = valoare_fara_tva.ToString();
                    if (eurval != 0)
                    {
                        vi += "(" + eurval + ")";
                    }
                    cell = new Cell(new Phrase(10, vi, FontFactory.GetFont(FontFactory.COURIER, 10)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(10, valoare_fara_tva_linie.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;

                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(10, valoare_TVA.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;

                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(10, valoare_cu_tva.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;

                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    // The totals add the already-rounded line values, so the printed totals equal
                    // the sum of the printed cells.
                    total_general += valoare_fara_tva_linie;
                    total_general_tva += valoare_cu_tva;
                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();
                // Because each row's with-VAT value is its rounded net plus its rounded VAT, the
                // difference computed here equals the sum of the printed VAT cells. Example: rows
                // 3.70/4.40 and 10.00/11.90 give 13.70, 16.30 and VAT 2.60.
                total_general = Math.Round(total_general, 2, MidpointRounding.AwayFromZero);
                total_general_tva = Math.Round(total_general_tva, 2, MidpointRounding.AwayFromZero);
                valoare_TVA_GENERAL = total_general_tva - total_general;
                valoare_TVA_GENERAL = Math.Round(valoare_TVA_GENERAL, 2, MidpointRounding.AwayFromZero);
                //insumeaza
                cell = new Cell(new Phrase(8, "Total", FontFactory.GetFont(FontFactory.COURIER, 11, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 6;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, total_general.ToString(), FontFactory.GetFont(FontFactory.COURIER, 11, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;

                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, valoare_TVA_GENERAL.ToString(), FontFactory.GetFont(FontFactory.COURIER, 11, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;

                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, total_general_tva.ToString(), FontFactory.GetFont(FontFactory.COURIER, 11, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;

                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                // Breakdown row: an empty cell over six columns, the per-rate bases under Valoare,
                // the per-rate VAT under TVA, and an empty last cell. These come from the RECEPTIE
                // header, not from the product lines.
                cell = new Cell(new Phrase(8, "", FontFactory.GetFont(FontFactory.COURIER, 11, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 6;
                cell.Border = Rectangle.BOX;

                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                // Width passed to vfu.AddSpaces for each formatted amount, so the three rate lines
                // in one cell line up in the Courier font.
                int spnr = 5;
                // Each line shows one rate label followed by the header amount, joined with "\n"
                // so all three rates stack inside a single cell.
                cell = new Cell(new Phrase(8, "B.19% " + vfu.AddSpaces(vfu.DoubleToString(total_net_tva19, false), spnr) + "\n" +
                    "B.9%  " + vfu.AddSpaces(vfu.DoubleToString(total_net_tva9, false), spnr) + "\n" +
                    "B.5%  " + vfu.AddSpaces(vfu.DoubleToString(total_net_tva5, false), spnr), FontFactory.GetFont(FontFactory.COURIER, 9, Font.NORMAL)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;

                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "T.19% " + vfu.AddSpaces(vfu.DoubleToString(total_neex_tva19, false), spnr) + "\n" +
                    "T.9%  " + vfu.AddSpaces(vfu.DoubleToString(total_neex_tva9, false), spnr) + "\n" +
                    "T.5%  " + vfu.AddSpaces(vfu.DoubleToString(total_neex_tva5, false), spnr), FontFactory.GetFont(FontFactory.COURIER, 9, Font.NORMAL)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;

                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "", FontFactory.GetFont(FontFactory.COURIER, 11, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;

                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                //bloc semnaturi
                iTextSharp.text.Table subtable = new iTextSharp.text.Table(6);
                float[] subtablecolumnWidths = new float[] { 35f, 35f, 35f, 35f, 35f, 35f };
                subtable.Widths = subtablecolumnWidths;
                subtable.WidthPercentage = 100;
                subtable.BorderWidth = 0;
                subtable.Cellspacing = 2;
                // Unlike the main table, cells here may be split across pages.
                subtable.CellsFitPage = false;
                subtable.AutoFillEmptyCells = true;

                // The first row is two group titles over four and two columns, which sit over the
                // two name/signature pairs and the date/signature pair below.
                cell = new Cell(new Phrase(8, "COMISIA DE RECEPTIE", FontFactory.GetFont(FontFactory.COURIER, 12)));
                cell.BorderWidth = 0.2f; 
                cell.Colspan = 4;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "PRIMIT IN GESTIUNE", FontFactory.GetFont(FontFactory.COURIER, 12)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 2;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                subtable.AddCell(cell);

                // Label row: name and signature twice, then date and signature. These six cells
                // fill one row.
                cell = new Cell(new Phrase(8, "Numele si prenumele", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Semnatura", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Numele si prenumele", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Semnatura", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Data", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Semnatura", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                // Value row: the name vfu.GetNumeAngajat returns for the header's ANGAJAT id goes
                // under the first name label, and the NIR date under "Data". The other cells are
                // blank spaces that leave room for hand signatures.
                string angajod = vfu.GetNumeAngajat(angajat);
                cell = new Cell(new Phrase(8, angajod, FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, data_add.ToString(vfu.clientdateformat), FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                // Small-print footer carrying vfu.VersionNumber, spanning all six columns. The
                // trailing blank lines add space below it.
                String ifce = "© ELNOTIX::POS " + vfu.VersionNumber + " www.elnotix.ro \n\n";
                cell = new Cell(new Phrase(8, ifce, FontFactory.GetFont(FontFactory.COURIER, 6)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 6;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                // The last row holds one dot with 18-point leading and no border. When several
                // copies are printed, it sits between one copy's signatures and the next copy's
                // title.
                cell = new Cell(new Phrase(18, ".", FontFactory.GetFont(FontFactory.COURIER, 6)));
                cell.Colspan = 6;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);


                //tiparire pdf
                for (int i = 0; i < exnr; i++)
                {
                    doc.Add(table);
                    doc.Add(subtable);

                }

            }
            catch (DocumentException de)
            {
                // Only document and I/O errors are caught, and they are only written to standard
                // error. Database or parse exceptions leave the method without reaching doc.Close.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
			// Close writes out and ends the PDF. It runs after either catch, and the path is
			// returned whether or not the content was complete.
			doc.Close();
			return pdf_filename;
		}





        /// <summary>
        /// Prints a retail reception note (fourteen columns with markup, sale prices and
        /// non-exigible VAT) taking all product values from a DataGridView, while the header still
        /// comes from the database. Grid values are printed as their cell text or parsed with
        /// decimal.Parse, so the grid must hold numbers in the current culture's format.
        /// </summary>
        public string PrintNotaReceptieCuAmanuntul(string nr_document, DataGridView dgv)
        {
            if (!Directory.Exists("NotaReceptie"))
            {
                Directory.CreateDirectory("NotaReceptie");
            }
            // The name uses the document number alone, without a series, so two series with the
            // same number write to the same file.
            string pdf_filename = "NotaReceptie/nr_" + nr_document + ".pdf";
            Document doc = new Document(PageSize.A4.Rotate());
            doc.AddAuthor("Zalvaren WebSolutions [http://www.elnotix.ro]");
            doc.AddSubject("ObneTra Nota Receptie Printer");
            doc.AddCreator("VFPrinter 2.0");
            // Margins are left, right, top and bottom in points. The narrow side margins leave
            // more room for the fourteen columns.
            doc.SetMargins(18f, 18f, 30f, 30f);
            bool ascunde_fara_tva = false;
            // Only the existence of this file in vfu.root_path matters; its content is never read.
            // When it exists, the "fara TVA" / "cu TVA" wording is dropped from the price
            // headings.
            if (File.Exists(vfu.root_path + "/ascunde_fara_tva_nir.txt"))
            {
                ascunde_fara_tva = true;
            }


            try
            {
                IDbCommand dbcmd = vfdbcon.CreateCommand();
                // Looks up the header by document number only, with no series condition, so the
                // first of several matching rows is used. ID (column 0) and TOTAL_CU_TVA (column
                // 6) are selected but not read.
                query = "SELECT ID, NR_FACTURA, DATA_ADD, FURNIZOR,ANGAJAT,GEST_ID,TOTAL_CU_TVA,BAZA_19,TVA_19,BAZA_9,TVA_9,TVA_NEX_19,TVA_NEX_9,BRUT_19,BRUT_9,BAZA_5,TVA_5,TVA_NEX_5,BRUT_5 FROM RECEPTIE WHERE NR_DOCUMENT=@nr_document";
                dbcmd.CommandText = query;
                AddParameter(dbcmd, "@nr_document", nr_document);
                IDataReader reader = dbcmd.ExecuteReader();
                String nr_factura = "";
                DateTime data_add = DateTime.Now;
                int furnizor = -1;
                int angajat = -1;
                int gestiunea = -1;
                decimal total_net_tva19 = 0;
                decimal total_tva19 = 0;
                decimal total_neex_tva19 = 0;
                decimal total_brut_tva19 = 0;
                decimal total_net_tva9 = 0;
                decimal total_tva9 = 0;
                decimal total_neex_tva9 = 0;
                decimal total_brut_tva9 = 0;
                decimal total_net_tva5 = 0;
                decimal total_tva5 = 0;
                decimal total_neex_tva5 = 0;
                decimal total_brut_tva5 = 0;
                if (reader.Read())
                {
                    if (!reader.IsDBNull(1))
                        nr_factura = reader.GetString(1);
                    if (!reader.IsDBNull(2))
                        data_add = reader.GetDateTime(2);
                    if (!reader.IsDBNull(3))
                        furnizor = reader.GetInt32(3);
                    if (!reader.IsDBNull(4))
                        angajat = reader.GetInt32(4);
                    if (!reader.IsDBNull(5))
                        gestiunea = reader.GetInt32(5);
                    // Column mapping: BAZA to total_net_*, TVA to total_tva_*, TVA_NEX to
                    // total_neex_*, and BRUT to total_brut_*, for the 19, 9 and 5 rates. Column
                    // indexes skip 6 because it is not read.
                    if (!reader.IsDBNull(7))
                        total_net_tva19 = reader.GetDecimal(7);
                    if (!reader.IsDBNull(8))
                        total_tva19 = reader.GetDecimal(8);
                    if (!reader.IsDBNull(9))
                        total_net_tva9 = reader.GetDecimal(9);
                    if (!reader.IsDBNull(10))
                        total_tva9 = reader.GetDecimal(10);
                    if (!reader.IsDBNull(11))
                        total_neex_tva19 = reader.GetDecimal(11);
                    if (!reader.IsDBNull(12))
                        total_neex_tva9 = reader.GetDecimal(12);
                    if (!reader.IsDBNull(13))
                        total_brut_tva19 = reader.GetDecimal(13);
                    if (!reader.IsDBNull(14))
                        total_brut_tva9 = reader.GetDecimal(14);
                    if (!reader.IsDBNull(15))
                        total_net_tva5 = reader.GetDecimal(15);
                    if (!reader.IsDBNull(16))
                        total_tva5 = reader.GetDecimal(16);
                    if (!reader.IsDBNull(17))
                        total_neex_tva5 = reader.GetDecimal(17);
                    if (!reader.IsDBNull(18))
                        total_brut_tva5 = reader.GetDecimal(18);
                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();
                //luam totalul si data facturii
                dbcmd = vfdbcon.CreateCommand();
                // The same invoice lookup as in PrintNotaReceptie. With no match, the total prints
                // as 0 and the entry-document date falls back to the NIR date.
                dbcmd.CommandText = "SELECT TOTAL_CU_TVA,DATA_ADD FROM RECEPTIE_FACTURI WHERE NR_FACTURA=@nr_factura AND FURNIZOR=" + furnizor;
                AddParameter(dbcmd, "@nr_factura", nr_factura);
                reader = dbcmd.ExecuteReader();
                decimal total_valoare_doc = 0;
                DateTime data_doc_intrare = data_add;
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        total_valoare_doc = reader.GetDecimal(0);
                    if (!reader.IsDBNull(1))
                        data_doc_intrare = reader.GetDateTime(1);
                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();

                // The writer is created only after both header queries, so a missing document
                // still produces a PDF with default header values.
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(pdf_filename, FileMode.Create));
                doc.Open();
                PdfContentByte cb = writer.DirectContent;
                cb.BeginText();
                BaseFont afm = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, BaseFont.EMBEDDED);
                // Same unregistered-install stamp as in PrintNotaReceptie, drawn on the first page
                // only.
                if (!vfu.RegisteredVersion)
                {
                    cb.SetFontAndSize(afm, 36);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 150, 35);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 400, 35);
                }
                cb.EndText();
                //tipareste tabelul
                Table table = new Table(14);
                float[] widths = new float[] { 10f, 40f, 20f, 20f, 20f, 20f, 20f, 20f, 20f, 20f, 20f, 20f, 20f, 20f };
                table.Widths = widths;
                table.WidthPercentage = 100;
                table.BorderWidth = 0;
                table.Cellspacing = 2;
                table.CellsFitPage = true;
                // The title spans twelve columns and "Gestiunea:" the last two, so the first row
                // fills all fourteen.
                Cell cell = new Cell(new Phrase(12, "NOTA DE RECEPTIE SI CONSTATARE DE DIFERENTE", FontFactory.GetFont(FontFactory.COURIER, 12)));
                cell.Colspan = 12;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                table.AddCell(cell);
                cell = new Cell(new Phrase(14, "Gestiunea:", FontFactory.GetFont(FontFactory.COURIER, 11, Font.NORMAL)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 2;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                table.AddCell(cell);
                // The unit heading and storage name span ten columns and the storage name again
                // spans four. Together they form the second full row.
                cell = new Cell(new Phrase(12, "Unitatea: " + vfu.GetHeadText() + " Gestiunea: " + vfu.GetNumeCategorie(gestiunea), FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 10;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, vfu.GetNumeCategorie(gestiunea), FontFactory.GetFont(FontFactory.COURIER, 16, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 4;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                table.AddCell(cell);
                // Document line without a series: number, NIR date, invoice number and date, and
                // the invoice total with vfu.ExchangeId.
                String doc_txt = "Numar document:" + nr_document + "  Data:" + data_add.ToString(vfu.clientdateformat) + "  Numar doc.intrare: " + nr_factura + "/" + data_doc_intrare.ToString(vfu.clientdateformat) + "  Total valoare document:" + total_valoare_doc + " " + vfu.ExchangeId;
                cell = new Cell(new Phrase(8, doc_txt, FontFactory.GetFont(FontFactory.COURIER, 11)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 14;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                doc_txt = "Subsemnatii, membrii comisiei de receptie am procedat la receptionarea urmatorilor materiale furnizate de:" + vfu.GetNumeDistribuitor(furnizor) + " din " + vfu.GetAdresaFurnizor(furnizor) + ", inregistrat la Registrul Comertului cu nr. " + vfu.GetRegComDistribuitor(furnizor) + ", cod unic de inregistrare: " + vfu.GetCifOrCuiDistribuitor(furnizor) + ", constatind urmatoare:";
                cell = new Cell(new Phrase(8, doc_txt, FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.Colspan = 14;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                // Fourteen heading cells follow. The order of the value cells in each grid row
                // below must match this order.
                cell = new Cell(new Phrase(8, "Nr.Crt", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Denumire", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);               
                cell = new Cell(new Phrase(8, "Cantitate", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                // Each price heading has a short form that is used when the marker file exists.
                string hde = "Pret de achizitie fara TVA";
                if (ascunde_fara_tva)
                {
                    hde = "Pret de achizitie";
                }
                cell = new Cell(new Phrase(8, hde, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                string hdv = "Val.la pret de achizitie fara TVA";
                if (ascunde_fara_tva)
                {
                    hdv = "Val.la pret de achizitie";
                }
                cell = new Cell(new Phrase(8, hdv, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Valoare TVA deductibila", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Adaos comercial %", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Adaos comercial unitar", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Valoare adaos", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                string hdfr = "Pret vanz. fara TVA";
                if (ascunde_fara_tva)
                {
                    hdfr = "Pret vanz.";
                }
                cell = new Cell(new Phrase(8, hdfr, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                string hdfrv = "Valoare la pret vanz. fara TVA";
                if (ascunde_fara_tva)
                {
                    hdfrv = "Valoare la pret vanz.";
                }
                cell = new Cell(new Phrase(8, hdfrv, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                string hdfrc = "Pret vanz. cu TVA";
                if (ascunde_fara_tva)
                {
                    hdfrc = "Pret vanz.";
                }
                cell = new Cell(new Phrase(8, hdfrc, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                string hdfrvc = "Val. la pret vanz. cu TVA";
                if (ascunde_fara_tva)
                {
                    hdfrvc = "Val. la pret vanz.";
                }
                cell = new Cell(new Phrase(8, hdfrvc, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Val. TVA neexigibila", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                
                // Running totals for the totals row. Some add rounded cell values and some add the
                // parsed cell values unrounded, as noted at each step.
                decimal total_general = 0;
                decimal total_fara_adaos = 0;
                decimal total_adaos = 0;
                decimal total_brut = 0;
                decimal total_receptionat = 0;
                decimal total_general_tva = 0;
                decimal total_general_tva_neexigibil = 0;
               
                // Walks every grid row by index. A row whose F_SnColumn cell is null is skipped
                // entirely, so it adds no cells and nothing to the totals.
                for (int l = 0; l < dgv.Rows.Count; l++)
			    {
                    if (dgv.Rows[l].Cells["F_SnColumn"].Value != null)
                    {
			            // The line number is the grid's own F_SnColumn text, not a counter, so
			            // gaps or repeats in that column appear as they are.
			            cell = new Cell(new Phrase(8, dgv.Rows[l].Cells["F_SnColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.BOX;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        // ToString is called on each cell value directly, so a null name or id
                        // cell in a kept row throws.
                        string prod_line = (string)dgv.Rows[l].Cells["F_NumeColumn"].Value.ToString();
                        string prod_line_id = (string)dgv.Rows[l].Cells["F_IdColumn"].Value.ToString();
                        // With the barcode setting on, the product id goes in front of the name,
                        // as in "5941234 Product".
                        if (print_barcode_on_nir)
                        {
                            prod_line = prod_line_id + " " + prod_line;
                        }
                        // In pharmacy or lot mode, the LOT and EXP lines are added under the name.
                        // F_LotColumn must not be null here, because its value is converted to
                        // text directly.
                        if (vfu.ModFarmacie || vfu.ModLoturi)
                        {
                            prod_line += "\nLOT:" + dgv.Rows[l].Cells["F_LotColumn"].Value.ToString();
                            string exp = "";
                            if (dgv.Rows[l].Cells["F_ExpColumn"].Value != null)
                            {
                                try
                                {
                                    // The expiry text is parsed with DateTime.Parse in the current
                                    // culture. A parse failure is swallowed and leaves the date
                                    // blank, and a date whose year is 2999 is also left blank.
                                    DateTime expdt = DateTime.Parse((string)dgv.Rows[l].Cells["F_ExpColumn"].Value.ToString());
                                    if (expdt.Year != 2999)
                                        exp = expdt.ToString(vfu.clientdateformat);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // In this mode the "EXP:" label is always added, even when no date is
                            // printed after it.
                            prod_line += "\nEXP:" + exp;
                        }
                        cell = new Cell(new Phrase(8, prod_line, FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        // The quantity is parsed only for the total. The cell shows the raw grid
                        // text plus the unit from F_UmColumn, so its format follows the grid. A
                        // non-numeric value throws FormatException, which is not caught below.
                        decimal cantitatea = (decimal)decimal.Parse(dgv.Rows[l].Cells["F_CantColumn"].Value.ToString());
                        total_receptionat += cantitatea;
                        cell = new Cell(new Phrase(8, dgv.Rows[l].Cells["F_CantColumn"].Value.ToString() + " " + dgv.Rows[l].Cells["F_UmColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        cell = new Cell(new Phrase(8, dgv.Rows[l].Cells["F_NetColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        // The line purchase value is added to the total unrounded but printed
                        // rounded to 2 places. Example: 3.7035 adds 3.7035 and prints 3.70; the
                        // total is rounded only when it is printed.
                        decimal valoarefaratva = (decimal)decimal.Parse(dgv.Rows[l].Cells["F_NetTotColumn"].Value.ToString());
                        total_general += valoarefaratva;
                        cell = new Cell(new Phrase(8, Math.Round(valoarefaratva, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        //valoare tva
                        decimal tvavalogrid = (decimal)decimal.Parse(dgv.Rows[l].Cells["F_ValTvaDeductibilaColumn"].Value.ToString());
                        total_general_tva += tvavalogrid;
                        cell = new Cell(new Phrase(8, tvavalogrid.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        //adaos comercial
                        cell = new Cell(new Phrase(8, dgv.Rows[l].Cells["F_AdaosProcColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        // Unit markup is parsed and rounded to 2 places for display only; it is
                        // not part of any total.
                        decimal adaosunitarval = (decimal)decimal.Parse(dgv.Rows[l].Cells["F_AdaosUnitarColumn"].Value.ToString());
                        adaosunitarval = Math.Round(adaosunitarval, 2, MidpointRounding.AwayFromZero);
                        cell = new Cell(new Phrase(8, adaosunitarval.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        // The line markup value is added to total_adaos unrounded and printed
                        // exactly as parsed.
                        decimal valoareadaosval = (decimal)decimal.Parse(dgv.Rows[l].Cells["F_ValoareAdaosColumn"].Value.ToString());
                        total_adaos += valoareadaosval;
                        cell = new Cell(new Phrase(8, valoareadaosval.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);

                        //total net unitar
                        decimal amnetval = (decimal)decimal.Parse(dgv.Rows[l].Cells["F_AmNetColumn"].Value.ToString());
                        amnetval = Math.Round(amnetval, 2, MidpointRounding.AwayFromZero);
                        cell = new Cell(new Phrase(8, amnetval.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        // Line net sale value is rounded to 2 places before it is added, so the
                        // total equals the sum of the printed cells. Example: 12.504 and 7.495 add
                        // as 12.50 + 7.50 = 20.00.
                        decimal totamnetval = (decimal)decimal.Parse(dgv.Rows[l].Cells["F_AmNetTotColumn"].Value.ToString());
                        totamnetval = Math.Round(totamnetval, 2, MidpointRounding.AwayFromZero);
                        total_fara_adaos += totamnetval;
                        cell = new Cell(new Phrase(8, totamnetval.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);


                        // Gross sale unit price, rounded to 2 places for display only.
                        decimal brut_unitarval = (decimal)decimal.Parse(dgv.Rows[l].Cells["F_AmBrutColumn"].Value.ToString());
                        brut_unitarval = Math.Round(brut_unitarval, 2, MidpointRounding.AwayFromZero);
                        cell = new Cell(new Phrase(8,brut_unitarval.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        // Line gross sale value is rounded before it is added, like the net sale
                        // value above.
                        decimal totbrutval = (decimal)decimal.Parse(dgv.Rows[l].Cells["F_AmBrutTotColumn"].Value.ToString());
                        totbrutval = Math.Round(totbrutval, 2, MidpointRounding.AwayFromZero);
                        total_brut += totbrutval;
                        cell = new Cell(new Phrase(8, totbrutval.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);

                        // Non-exigible VAT is printed as parsed and added unrounded.
                        decimal neextvaval= (decimal)decimal.Parse(dgv.Rows[l].Cells["F_ValoareTvaNeexigibila"].Value.ToString());
                        total_general_tva_neexigibil += neextvaval;
                        cell = new Cell(new Phrase(8, neextvaval.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
			        }
                }

                // The totals row starts with a blank boxed cell under Nr.Crt and "Total" under
                // Denumire. The cells that follow must keep fourteen columns.
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                //GENERAL
                cell = new Cell(new Phrase(8, "Total", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                // Total quantity is rounded to 3 places. It adds quantities in different units of
                // measure as plain numbers.
                cell = new Cell(new Phrase(8, Math.Round(total_receptionat,3,MidpointRounding.AwayFromZero).ToString() , FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                //totgeneral
                cell = new Cell(new Phrase(8, Math.Round(total_general, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                //totgeneraltva
                cell = new Cell(new Phrase(8, Math.Round(total_general_tva, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                // A blank cell spanning the markup percent and unit markup columns, so the markup
                // total lands under "Valoare adaos".
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7,Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 2;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, Math.Round(total_adaos,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                // The blank cells around this keep the net sale total under the net-value column
                // and the gross total under the gross-value column.
                cell = new Cell(new Phrase(8, Math.Round(total_fara_adaos,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8,Math.Round(total_brut,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER,7, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, Math.Round(total_general_tva_neexigibil, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8,Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                // Breakdown row: four blank cells, then the per-rate bases under the
                // purchase-value column and the per-rate VAT under the deductible-VAT column, all
                // from the RECEPTIE header.
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                //TVA 
                int spnr = 7;
                cell = new Cell(new Phrase(8, "19% " + vfu.AddSpaces(vfu.DoubleToString(total_net_tva19,false), spnr) + "\n" +
                    "9%  " + vfu.AddSpaces(vfu.DoubleToString(total_net_tva9,false), spnr) + "\n" +
                    "5%  " + vfu.AddSpaces(vfu.DoubleToString(total_net_tva5,false), spnr), FontFactory.GetFont(FontFactory.COURIER, 7, Font.NORMAL)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "19% " + vfu.AddSpaces(vfu.DoubleToString(total_tva19,false), spnr) + "\n" +
                    "9%  " + vfu.AddSpaces(vfu.DoubleToString(total_tva9,false), spnr) + "\n" +
                    "5%  " + vfu.AddSpaces(vfu.DoubleToString(total_tva5,false), spnr), FontFactory.GetFont(FontFactory.COURIER, 7, Font.NORMAL)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 2;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                //valoarea adaosului dar si cea a tvaurilor
                cell = new Cell(new Phrase(8, "19% " + vfu.AddSpaces(vfu.DoubleToString(total_brut_tva19,false), spnr) + "\n" +
                    "9%  " + vfu.AddSpaces(vfu.DoubleToString(total_brut_tva9,false), spnr) + "\n" +
                    "5%  " + vfu.AddSpaces(vfu.DoubleToString(total_brut_tva5,false), spnr), FontFactory.GetFont(FontFactory.COURIER, 7, Font.NORMAL)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(8, "19% " + vfu.AddSpaces(vfu.DoubleToString(total_neex_tva19,false), spnr) + "\n" +
                    "9%  " + vfu.AddSpaces(vfu.DoubleToString(total_neex_tva9,false), spnr) + "\n" +
                    "5%  " + vfu.AddSpaces(vfu.DoubleToString(total_neex_tva5,false), spnr), FontFactory.GetFont(FontFactory.COURIER, 7, Font.NORMAL)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                // bloc2
                iTextSharp.text.Table subtable = new iTextSharp.text.Table(6);
                float[] subtablecolumnWidths = new float[] { 35f, 35f, 35f, 35f, 35f, 35f };
                subtable.Widths = subtablecolumnWidths;
                subtable.WidthPercentage = 100;
                subtable.BorderWidth = 0;
                subtable.Cellspacing = 2;
                subtable.CellsFitPage = true;
                subtable.AutoFillEmptyCells = true;

                cell = new Cell(new Phrase(8, "COMISIA DE RECEPTIE", FontFactory.GetFont(FontFactory.COURIER, 12)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 4;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "PRIMIT IN GESTIUNE", FontFactory.GetFont(FontFactory.COURIER, 12)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 2;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                subtable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Numele si prenumele", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Semnatura", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Numele si prenumele", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Semnatura", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Data", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Semnatura", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                // The signer name is taken from the header's ANGAJAT id. It stays -1 when no
                // header row was found.
                string angajod = vfu.GetNumeAngajat(angajat);
                cell = new Cell(new Phrase(8, angajod, FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, data_add.ToString(vfu.clientdateformat), FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                String ifce = "© ELNOTIX::POS " + vfu.VersionNumber + " www.elnotix.ro \n\n";
                cell = new Cell(new Phrase(8, ifce, FontFactory.GetFont(FontFactory.COURIER, 6)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 6;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                // Only one copy is added. There is no copy count in this method.
                doc.Add(table);
                doc.Add(subtable);
            }
            catch (DocumentException de)
            {
                // As in PrintNotaReceptie, only document and I/O errors are caught and written to
                // standard error, and the path is returned after Close.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            doc.Close();
            return pdf_filename;
        }

        /// <summary>
        /// Prints the retail reception note entirely from the database. Product lines come from
        /// RECEPTIE_PROD, lots from PRODUSE_LOT, and missing sale prices are filled through vfu
        /// lookups. The fourteen-column layout matches the grid-based overload.
        /// </summary>
        public string PrintNotaReceptieCuAmanuntul(string seria_nir, string nr_nir)
        {
            if (!Directory.Exists("NotaReceptie"))
            {
                Directory.CreateDirectory("NotaReceptie");
            }
            // The series is used untrimmed here, unlike in PrintNotaReceptie, so a series with
            // trailing spaces gives a file name with spaces.
            string pdf_filename = "NotaReceptie/nr_" + seria_nir + nr_nir + ".pdf";
            Document doc = new Document(PageSize.A4.Rotate());
            doc.AddAuthor("Zalvaren WebSolutions [http://www.elnotix.ro]");
            doc.AddSubject("ObneTra Nota Receptie Printer");
            doc.AddCreator("ELNOTIX Technologies");
            // Same narrow side margins as the grid-based overload.
            doc.SetMargins(18f, 18f, 30f, 30f);
            bool ascunde_fara_tva = false;
            if (File.Exists(vfu.root_path + "/ascunde_fara_tva_nir.txt"))
            {
                ascunde_fara_tva = true;
            }
           
            try
            {
                IDbCommand dbcmd = vfdbcon.CreateCommand();
                // Header by number and series. ID is read here, unlike in the grid overload,
                // because the product and lot queries need it.
                query = "SELECT ID, NR_FACTURA, DATA_ADD, FURNIZOR,ANGAJAT,GEST_ID,TOTAL_CU_TVA,BAZA_19,TVA_19,BAZA_9,TVA_9,TVA_NEX_19,TVA_NEX_9,BRUT_19,BRUT_9,BAZA_5,TVA_5,TVA_NEX_5,BRUT_5 FROM RECEPTIE WHERE NR_DOCUMENT=@nr_document AND SERIA=@seria";
                dbcmd.CommandText = query;
                AddParameter(dbcmd, "@nr_document", nr_nir);
                AddParameter(dbcmd, "@seria", seria_nir);
                IDataReader reader = dbcmd.ExecuteReader();
                int rid = -1;
                String nr_factura = "";
                DateTime data_add = DateTime.Now;
                int furnizor = -1;
                int angajat = -1;
                int gestiunea = -1;
                decimal total_net_tva19 = 0;
                decimal total_tva19 = 0;
                decimal total_neex_tva19 = 0;
                decimal total_brut_tva19 = 0;
                decimal total_net_tva9 = 0;
                decimal total_tva9 = 0;
                decimal total_neex_tva9 = 0;
                decimal total_brut_tva9 = 0;
                decimal total_net_tva5 = 0;
                decimal total_tva5 = 0;
                decimal total_neex_tva5 = 0;
                decimal total_brut_tva5 = 0;
                // With no matching header, rid stays -1 and goes into the product and lot queries,
                // and furnizor stays -1 for the invoice and supplier lookups.
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        rid = reader.GetInt32(0);
                    if (!reader.IsDBNull(1))
                        nr_factura = reader.GetString(1);
                    if (!reader.IsDBNull(2))
                        data_add = reader.GetDateTime(2);
                    if (!reader.IsDBNull(3))
                        furnizor = reader.GetInt32(3);
                    if (!reader.IsDBNull(4))
                        angajat = reader.GetInt32(4);
                    if (!reader.IsDBNull(5))
                        gestiunea = reader.GetInt32(5);
                    if (!reader.IsDBNull(7))
                        total_net_tva19 = reader.GetDecimal(7);
                    if (!reader.IsDBNull(8))
                        total_tva19 = reader.GetDecimal(8);
                    if (!reader.IsDBNull(9))
                        total_net_tva9 = reader.GetDecimal(9);
                    if (!reader.IsDBNull(10))
                        total_tva9 = reader.GetDecimal(10);
                    if (!reader.IsDBNull(11))
                        total_neex_tva19 = reader.GetDecimal(11);
                    if (!reader.IsDBNull(12))
                        total_neex_tva9 = reader.GetDecimal(12);
                    if (!reader.IsDBNull(13))
                        total_brut_tva19 = reader.GetDecimal(13);
                    if (!reader.IsDBNull(14))
                        total_brut_tva9 = reader.GetDecimal(14);
                    if (!reader.IsDBNull(15))
                        total_net_tva5 = reader.GetDecimal(15);
                    if (!reader.IsDBNull(16))
                        total_tva5 = reader.GetDecimal(16);
                    if (!reader.IsDBNull(17))
                        total_neex_tva5 = reader.GetDecimal(17);
                    if (!reader.IsDBNull(18))
                        total_brut_tva5 = reader.GetDecimal(18);
                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();
                //luam totalul si data facturii
                dbcmd = vfdbcon.CreateCommand();
                dbcmd.CommandText = "SELECT TOTAL_CU_TVA,DATA_ADD FROM RECEPTIE_FACTURI WHERE NR_FACTURA=@nr_factura AND FURNIZOR=" + furnizor;
                AddParameter(dbcmd, "@nr_factura", nr_factura);
                reader = dbcmd.ExecuteReader();
                decimal total_valoare_doc = 0;
                DateTime data_doc_intrare = data_add;
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        total_valoare_doc = reader.GetDecimal(0);
                    if (!reader.IsDBNull(1))
                        data_doc_intrare = reader.GetDateTime(1);
                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();

                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(pdf_filename, FileMode.Create));
                doc.Open();
                PdfContentByte cb = writer.DirectContent;
                cb.BeginText();
                BaseFont afm = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, BaseFont.EMBEDDED);
                if (!vfu.RegisteredVersion)
                {
                    cb.SetFontAndSize(afm, 36);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 150, 35);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 400, 35);
                }
                cb.EndText();
                //tipareste tabelul
                Table table = new Table(14);
                float[] widths = new float[] { 10f, 40f, 20f, 20f, 20f, 20f, 20f, 20f, 20f, 20f, 20f, 20f, 20f, 20f };
                table.Widths = widths;
                table.WidthPercentage = 100;
                table.BorderWidth = 0;
                table.Cellspacing = 2;
                table.CellsFitPage = true;
                Cell cell = new Cell(new Phrase(12, "NOTA DE RECEPTIE SI CONSTATARE DE DIFERENTE", FontFactory.GetFont(FontFactory.COURIER, 12)));
                cell.Colspan = 12;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                table.AddCell(cell);
                cell = new Cell(new Phrase(14, "Gestiunea:", FontFactory.GetFont(FontFactory.COURIER, 11, Font.NORMAL)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 2;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(12, "Unitatea: " + vfu.GetHeadText() + " Gestiunea: " + vfu.GetNumeCategorie(gestiunea), FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 10;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, vfu.GetNumeCategorie(gestiunea), FontFactory.GetFont(FontFactory.COURIER, 16, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 4;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                table.AddCell(cell);
                // This document line has a space after "Numar document:" and shows series and
                // number separated by a space.
                String doc_txt = "Numar document: "+seria_nir+" "+nr_nir + "  Data:" + data_add.ToString(vfu.clientdateformat) + "  Numar doc.intrare: " + nr_factura+ "/" + data_doc_intrare.ToString(vfu.clientdateformat) + "  Total valoare document:" + total_valoare_doc + " " + vfu.ExchangeId;
                cell = new Cell(new Phrase(8, doc_txt, FontFactory.GetFont(FontFactory.COURIER, 11)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 14;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                doc_txt = "Subsemnatii, membrii comisiei de receptie am procedat la receptionarea urmatorilor materiale furnizate de:" + vfu.GetNumeDistribuitor(furnizor) + " din " + vfu.GetAdresaFurnizor(furnizor) + ", inregistrat la Registrul Comertului cu nr. " + vfu.GetRegComDistribuitor(furnizor) + ", cod unic de inregistrare: " + vfu.GetCifOrCuiDistribuitor(furnizor) + ", constatind urmatoare:";
                cell = new Cell(new Phrase(8, doc_txt, FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.Colspan = 14;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(8, "Nr.Crt", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Denumire", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Cantitate", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                string hde = "Pret de achizitie fara TVA";
                if (ascunde_fara_tva)
                {
                    hde = "Pret de achizitie";
                }
                cell = new Cell(new Phrase(8, hde, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                string hdv = "Val.la pret de achizitie fara TVA";
                if (ascunde_fara_tva)
                {
                    hdv = "Val.la pret de achizitie";
                }
                cell = new Cell(new Phrase(8, hdv, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Valoare TVA deductibila", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Adaos comercial %", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Adaos comercial unitar", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Valoare adaos", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                string hdfr = "Pret vanz. fara TVA";
                if (ascunde_fara_tva)
                {
                    hdfr = "Pret vanz.";
                }
                cell = new Cell(new Phrase(8, hdfr, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                string hdfrv = "Valoare la pret vanz. fara TVA";
                if (ascunde_fara_tva)
                {
                    hdfrv = "Valoare la pret vanz.";
                }
                cell = new Cell(new Phrase(8, hdfrv, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                string hdfrc = "Pret vanz. cu TVA";
                if (ascunde_fara_tva)
                {
                    hdfrc = "Pret vanz.";
                }
                cell = new Cell(new Phrase(8, hdfrc, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                string hdfrvc = "Val. la pret vanz. cu TVA";
                if (ascunde_fara_tva)
                {
                    hdfrvc = "Val. la pret vanz.";
                }
                cell = new Cell(new Phrase(8, hdfrvc, FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "Val. TVA neexigibila", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                
                decimal total_general = 0;
                decimal total_fara_adaos = 0;
                decimal total_adaos = 0;
                decimal total_brut = 0;
                decimal total_receptionat = 0;
                decimal total_general_tva = 0;
                decimal total_general_tva_neexigibil = 0;
                // Line counter for the printed Nr.Crt column, so numbering restarts at 1 for each
                // document.
                int lnr = 0;
                dbcmd = vfdbcon.CreateCommand();
                // The product lines are ordered by their ID, so rows print in insertion order. The
                // rid value is concatenated into the SQL.
                dbcmd.CommandText = "SELECT PROD_ID, CANTITATEA, VALOARE_BUC, ADAOS,TVA_ID,PRETCLIENT_NET,PRETCLIENT_BRUT,TVA_PROC_VANZARE FROM RECEPTIE_PROD WHERE REC_ID=" + rid + " ORDER BY ID";
                reader = dbcmd.ExecuteReader();
                while (reader.Read())
                {
                    lnr++;
                    String cod_produs = reader.GetString(0);
                    // There are no DBNull checks in this loop, so a NULL in any of the eight
                    // columns throws an exception that is not caught below.
                    decimal cantitatea = reader.GetDecimal(1);
                    // Quantity is rounded to 3 places and purchase unit price to 4, half away from
                    // zero, before any product is formed from them.
                    cantitatea = Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero);
                    decimal valoare_fara_adaos = reader.GetDecimal(2);
                    valoare_fara_adaos = Math.Round(valoare_fara_adaos, 4, MidpointRounding.AwayFromZero);
                    decimal adaos = reader.GetDecimal(3);
                    int tva_id = reader.GetInt32(4);
                    // The VAT rate for purchase VAT comes from vfu.GetValueTva for the line's
                    // TVA_ID, not from a percentage stored on the line.
                    decimal proc_tva = vfu.GetValueTva(tva_id);
                    decimal netreceptie = reader.GetDecimal(5);
                    decimal brutreceptie = reader.GetDecimal(6);
                    // Sale VAT rate stored on the line. It is only used for the non-exigible VAT
                    // below.
                    decimal httva = reader.GetDecimal(7);
                    String produs = vfu.GetNumeProdus(cod_produs);
                    String produs_um = vfu.GetUM_NameProdus(cod_produs);
                    cell = new Cell(new Phrase(8, lnr.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.BOX;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    // The barcode prefix is added before the lot lines, so with both on the label
                    // reads code, name, then LOT and EXP lines.
                    if (print_barcode_on_nir)
                    {
                        produs = cod_produs + " " +produs;
                    }
                    if (vfu.ModFarmacie || vfu.ModLoturi)
                    {
                        // Lot data is looked up per product line with its own command and reader,
                        // nested inside the open product reader. Only the first PRODUSE_LOT row
                        // for this NIR and product is used.
                        IDbCommand dbcmdlot = vfdbcon.CreateCommand();
                        dbcmdlot.CommandText = "SELECT LOT,DATA_EXPIRARE FROM PRODUSE_LOT WHERE NIR_ID=" + rid + " AND PROD_ID=@prod_id";
                        AddParameter(dbcmdlot, "@prod_id", cod_produs);
                        IDataReader readerlot = dbcmdlot.ExecuteReader();
                        if (readerlot.Read())
                        {
                            String lot = "";
                            // When DATA_EXPIRARE is NULL, the expiry defaults to the current date
                            // and is printed as today. A date whose year is 2999 is not printed;
                            // only the LOT line appears.
                            DateTime expdate = DateTime.Now;
                            if (!readerlot.IsDBNull(0))
                                lot = readerlot.GetString(0);
                            if (!readerlot.IsDBNull(1))
                                expdate = readerlot.GetDateTime(1);
                            produs += "\nLOT:" + lot;
                            if (expdate.Year != 2999)
                            {
                                produs += "\nEXP:" + expdate.ToString(vfu.clientdateformat);
                            }
                        }
                        readerlot.Close();
                        readerlot.Dispose();
                        dbcmdlot.Dispose();
                    }
                    cell = new Cell(new Phrase(8, produs, FontFactory.GetFont(FontFactory.COURIER, 7)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    // Quantities in any unit are added into one total, which is printed to 3
                    // decimals.
                    total_receptionat += cantitatea;
                    cell = new Cell(new Phrase(8, cantitatea.ToString() + " " + produs_um, FontFactory.GetFont(FontFactory.COURIER, 7)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    cell = new Cell(new Phrase(8, valoare_fara_adaos.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    // Line purchase value = unit price × quantity rounded to 2 places. Example:
                    // 1.2345 × 3 = 3.7035, which becomes 3.70.
                    decimal valoarefaratva = decimal.Parse(Math.Round(valoare_fara_adaos * cantitatea,2,MidpointRounding.AwayFromZero).ToString());
                    total_general += valoarefaratva;
                    cell = new Cell(new Phrase(8, Math.Round(valoarefaratva, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    //valoare tva
                    decimal tvaval = vfu.CALC_GetTotalTvaValueProd(valoare_fara_adaos, proc_tva, cantitatea);
                    decimal tvavaloare = decimal.Parse(tvaval.ToString());
                    total_general_tva += tvavaloare;
                    cell = new Cell(new Phrase(8, tvavaloare.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    //adaos comercial
                    cell = new Cell(new Phrase(8, adaos.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                        // Unit markup comes from vfu.CALC_GetAdaosValue for the unit price and
                        // percent, rounded to 2 places. The line markup is that rounded unit value
                        // × quantity, rounded again, so the total matches the printed cells.
                        decimal adaosunitarval = vfu.CALC_GetAdaosValue(valoare_fara_adaos, adaos);
                         adaosunitarval = Math.Round(adaosunitarval, 2, MidpointRounding.AwayFromZero);
                        cell = new Cell(new Phrase(8, adaosunitarval.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                        cell.BorderWidth = 0.2f;
                        cell.Colspan = 1;
                        cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    decimal valoareadaosval = decimal.Parse(Math.Round(adaosunitarval * cantitatea, 2, MidpointRounding.AwayFromZero).ToString());
                    total_adaos += valoareadaosval;
                    cell = new Cell(new Phrase(8, valoareadaosval.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    //total net unitar
                    if (netreceptie == 0 && produs.ToLower().IndexOf("discount") < 0)
                    {
                        netreceptie = valoare_fara_adaos + adaosunitarval;
                    }
                    netreceptie = Math.Round(netreceptie, 2, MidpointRounding.AwayFromZero);
                    cell = new Cell(new Phrase(8, netreceptie.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                    // Line net sale value = rounded unit price × quantity, rounded to 2 places.
                    // Example: 12.50 × 3 = 37.50.
                    decimal totamnetval = Math.Round(netreceptie * cantitatea, 2, MidpointRounding.AwayFromZero);
                    totamnetval = Math.Round(totamnetval, 2, MidpointRounding.AwayFromZero);
                    total_fara_adaos += totamnetval;
                    cell = new Cell(new Phrase(8, totamnetval.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);


                    // A stored gross sale price of 0 is replaced by the value from
                    // vfu.GetPretBrutProdus for the product code, with the same discount exception
                    // as the net price.
                    if (brutreceptie == 0 && produs.ToLower().IndexOf("discount") < 0)
                    {
                        brutreceptie = vfu.GetPretBrutProdus(cod_produs);
                    }
                    brutreceptie = Math.Round(brutreceptie, 2, MidpointRounding.AwayFromZero);
                    cell = new Cell(new Phrase(8,brutreceptie.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    // Line gross value = rounded gross unit price × quantity, rounded to 2 places,
                    // and this rounded value is what gets totalled.
                    decimal totbrutval = Math.Round(brutreceptie * cantitatea, 2, MidpointRounding.AwayFromZero);
                    totbrutval = Math.Round(totbrutval, 2, MidpointRounding.AwayFromZero);
                    total_brut += totbrutval;
                    cell = new Cell(new Phrase(8, totbrutval.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);

                    // Non-exigible VAT comes from vfu.CALC_GetTvaValueFromBrut for the line's
                    // rounded gross value and the stored sale VAT rate. It is added to the total
                    // unrounded.
                    decimal neextvaval = vfu.CALC_GetTvaValueFromBrut(totbrutval, httva);
                    total_general_tva_neexigibil += neextvaval;
                    cell = new Cell(new Phrase(8, neextvaval.ToString(), FontFactory.GetFont(FontFactory.COURIER, 7)));
                    cell.BorderWidth = 0.2f;
                    cell.Colspan = 1;
                    cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    table.AddCell(cell);
                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();

                // The totals rows that follow use the same fourteen-column layout as the grid
                // overload, so each total sits under its value column.
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                //GENERAL
                cell = new Cell(new Phrase(8, "Total", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(8, Math.Round(total_receptionat,3,MidpointRounding.AwayFromZero).ToString() , FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                //totgeneral
                cell = new Cell(new Phrase(8, Math.Round(total_general, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                //totgeneraltva
                cell = new Cell(new Phrase(8, Math.Round(total_general_tva, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7,Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 2;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, Math.Round(total_adaos, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, Math.Round(total_fara_adaos, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8,Math.Round(total_brut,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER,7, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, Math.Round(total_general_tva_neexigibil, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8,Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                //TVA 
                int spnr = 7;
                cell = new Cell(new Phrase(8, "19% " + vfu.AddSpaces(vfu.DoubleToString(total_net_tva19,false), spnr) + "\n" +
                    "9%  " + vfu.AddSpaces(vfu.DoubleToString(total_net_tva9,false), spnr) + "\n" +
                    "5%  " + vfu.AddSpaces(vfu.DoubleToString(total_net_tva5,false), spnr), FontFactory.GetFont(FontFactory.COURIER, 7, Font.NORMAL)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "19% " + vfu.AddSpaces(vfu.DoubleToString(total_tva19,false), spnr) + "\n" +
                    "9%  " + vfu.AddSpaces(vfu.DoubleToString(total_tva9,false), spnr) + "\n" +
                    "5%  " + vfu.AddSpaces(vfu.DoubleToString(total_tva5,false), spnr), FontFactory.GetFont(FontFactory.COURIER, 7, Font.NORMAL)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 2;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 7)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                //valoarea adaosului dar si cea a tvaurilor
                cell = new Cell(new Phrase(8, "19% " + vfu.AddSpaces(vfu.DoubleToString(total_brut_tva19,false), spnr) + "\n" +
                    "9%  " + vfu.AddSpaces(vfu.DoubleToString(total_brut_tva9,false), spnr) + "\n" +
                    "5%  " + vfu.AddSpaces(vfu.DoubleToString(total_brut_tva5,false), spnr), FontFactory.GetFont(FontFactory.COURIER, 7, Font.NORMAL)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                cell = new Cell(new Phrase(8, "19% " + vfu.AddSpaces(vfu.DoubleToString(total_neex_tva19,false), spnr) + "\n" +
                    "9%  " + vfu.AddSpaces(vfu.DoubleToString(total_neex_tva9,false), spnr) + "\n" +
                    "5%  " + vfu.AddSpaces(vfu.DoubleToString(total_neex_tva5,false), spnr), FontFactory.GetFont(FontFactory.COURIER, 7, Font.NORMAL)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                // Signature block identical to the grid overload, with one copy and no trailing
                // dot row.
                iTextSharp.text.Table subtable = new iTextSharp.text.Table(6);
                float[] subtablecolumnWidths = new float[] { 35f, 35f, 35f, 35f, 35f, 35f};
                subtable.Widths = subtablecolumnWidths;
                subtable.WidthPercentage = 100;
                subtable.BorderWidth = 0;
                subtable.Cellspacing = 2;
                subtable.CellsFitPage = true;
                subtable.AutoFillEmptyCells = true;

                cell = new Cell(new Phrase(8, "COMISIA DE RECEPTIE", FontFactory.GetFont(FontFactory.COURIER, 12)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 4;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "PRIMIT IN GESTIUNE", FontFactory.GetFont(FontFactory.COURIER, 12)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 2;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                subtable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Numele si prenumele", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Semnatura", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Numele si prenumele", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Semnatura", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Data", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, "Semnatura", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                string angajod = vfu.GetNumeAngajat(angajat);
                cell = new Cell(new Phrase(8, angajod, FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, data_add.ToString(vfu.clientdateformat), FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                cell = new Cell(new Phrase(8, " ", FontFactory.GetFont(FontFactory.COURIER, 10)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 1;
                cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                String ifce = "© ELNOTIX::POS " + vfu.VersionNumber + " www.elnotix.ro \n\n";
                cell = new Cell(new Phrase(8, ifce, FontFactory.GetFont(FontFactory.COURIER, 6)));
                cell.BorderWidth = 0.2f;
                cell.Colspan = 6;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                subtable.AddCell(cell);
                
                // The main table and the signature table are added once. Close, after the catches,
                // writes the file.
                doc.Add(table);
                doc.Add(subtable);
                
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            doc.Close();
            return pdf_filename;
        }


        // +++++++++++++++++++++++++ CENTRALIZATOR ++++++++++++++++++++++++++++
        private Table PrintCentralizatorReceptie(bool print_details, bool pe_tot_anul)
        {
            
            // Unlike the PDFs, the CSV goes under vfu.root_path, in a folder created on first use.
            string exportdir = vfu.root_path + "/ExportCentralizatorReceptie";
            if (!Directory.Exists(exportdir))
            {
                Directory.CreateDirectory(exportdir);
            }
            // The file is named year_month with no leading zero, so month 3 gives "_3.csv". Year
            // mode uses only the year, so monthly and yearly exports never share a name.
            string export_csv = exportdir + "/" + luna.Year + "_" + luna.Month + ".csv";
            if (pe_tot_anul)
            {
                export_csv = exportdir + "/" + luna.Year + ".csv";
            }
            // Any earlier export for the same period is deleted, so AppendText below starts an
            // empty file.
            if (File.Exists(export_csv))
            {
                File.Delete(export_csv);
            }
           
            StreamWriter sw = File.AppendText(export_csv);
            // The period runs from the first day of the month to the last day at 23:59:59. For
            // month 3, day 1 of month 4 at 23:59:59 minus one day gives the last day of month 3.
            // For month 12, the month and year both roll forward first.
            DateTime FirstOfTheMonth = new DateTime(luna.Year,luna.Month, 1);
            int nlun = 1;
            if (luna.Month != 12)
            {
                nlun = luna.Month + 1;
            }
            int nan = luna.Year;
            if (luna.Month == 12)
            {
                nan = luna.Year + 1;
            }
            DateTime LastOfTheMonth = new DateTime(nan, nlun, 1, 23, 59, 59).AddDays(-1);
            // Year mode replaces the range with the whole calendar year, the first day at midnight
            // to the last day at 23:59:59.
            if (pe_tot_anul)
            {
                FirstOfTheMonth = new DateTime(luna.Year, 1, 1, 0, 0, 0);
                LastOfTheMonth = new DateTime(luna.Year, 12, 31, 23, 59, 59);
            }
            // Twenty-column table with relative widths summing to 970. The supplier column, at 70,
            // is the widest.
            Table pdftable = new Table(20);
            float[] widths = new float[] { 20f, 30f, 50f, 70f, 50f, 50f, 50f, 50f, 50f,50f,50f,50f,50f,50f,50f,50f,50f,50f,50f,50f};
            pdftable.Widths = widths;
            pdftable.WidthPercentage = 100;
            pdftable.BorderWidth = 0;
            pdftable.Cellspacing = 2;
            // Cells may split across pages here, because the detail rows can make the table long.
            pdftable.CellsFitPage = false;
            pdftable.AutoFillEmptyCells = true;
            //write csv head
            sw.WriteLine(vfu.GetHeadText());
            
            Cell cell;
            Phrase phrase;
            // The unit heading spans all twenty columns. The same text is the first CSV line.
            phrase = new Phrase(7, vfu.GetHeadText(), FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 20;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            
            // The heading lists only the active filters. Example: month 3 with a storage filter
            // reads "CENTRALIZATOR NIR LUNA:3/<year> Gestiunea:<name>". The VAT filter is shown as
            // "Tva: 19%".
            string raporthead = "CENTRALIZATOR NIR LUNA:" + luna.Month + "/" + luna.Year;
            if (pe_tot_anul)
            {
                raporthead = "CENTRALIZATOR NIR PE ANUL:" + luna.Year;
            }
            if (gest != -1)
            {
                raporthead += " Gestiunea:" + vfu.GetNumeCategorie(gest);
            }
            if (furinizorId > 0)
            {
                raporthead += " Furnizor:" + vfu.GetNumeDistribuitor(furinizorId);
            }
            if (prodtype != "")
            {
                raporthead += " " + prodtype;
            }
            if (tva_proc_f != -1)
            {
                raporthead += " Tva: " + tva_proc_f + "%";
            }
            
            sw.WriteLine(raporthead);
            phrase = new Phrase(12, raporthead, FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 20;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            pdftable.AddCell(cell);
                          
            // The CSV header has 22 fields against 20 PDF columns. Supplier CIF and document date
            // are separate CSV fields, while the PDF puts them on a second line inside the
            // supplier and document cells.
            string hrow = "\"Nr.Crt\",\"Nr.NIR\",\"Data NIR (zz.ll.aa)\",\"Furnizor\",\"CIF sau CUI furnizor\",\"Tip.Doc Intrare\",\"Nr.Document\",\"Data document\",\"Valoarea furnizor cu TVA\",\"Valoarea receptionata cu TVA\",\"Valoarea furnizor fara TVA\",\"Baza 19%\",\"Baza 9%\",\"Baza 5%\",\"TVA deductibil\",\"Tva 19%\",\"Tva 9%\",\"Tva 5%\",\"Adaos comercial\",\"Valoare vanzare fara TVA\",\"Valoare amanunt\",\" TVA neexigibil\"";
            sw.WriteLine(hrow);
            
            //tabel
            phrase = new Phrase(7, "Nr.\ncrt.", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            // The heading cells draw top, bottom and left borders. The last heading, "TVA
            // neexigibil", is a full box, which closes the right edge of the row.
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            phrase = new Phrase(7, "Nr. NIR", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            
            phrase = new Phrase(7, "Data NIR", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            phrase = new Phrase(7, "Furnizor", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            phrase = new Phrase(7, "Tip Doc. intrare", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);

            phrase = new Phrase(7, "Nr. document", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            
            phrase = new Phrase(7, "Valoare Furnizor BRUT", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);

            phrase = new Phrase(7, "Valoare receptionata BRUT", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            
            phrase = new Phrase(7, "Valoare Furnizor NET", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            phrase = new Phrase(7, "Receptionat baza 19", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            phrase = new Phrase(7, "Receptionat baza 9", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);

            phrase = new Phrase(7, "Receptionat baza 5", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);

            phrase = new Phrase(7, "TVA deductibil", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);

            phrase = new Phrase(7, "Tva 19", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);

            phrase = new Phrase(7, "Tva 9", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);

            phrase = new Phrase(7, "Tva 5", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);

            phrase = new Phrase(7, "Adaos comercial", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);

            phrase = new Phrase(7, "Val. vanzare fara TVA", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);

            phrase = new Phrase(7, "Valoare amanunt", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);


            phrase = new Phrase(7, "TVA neexigibil", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOX;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            // Summary totals. The *_doc totals add the NIR and invoice header values of the rows
            // that are kept; total_net_articole and total_tva_deduct add detail lines only, so
            // they stay 0 without print_details.
            decimal total_net_19 = 0M;
            decimal total_brut_19 = 0M;
            decimal total_net_9 = 0M;
            decimal total_brut_9 = 0M;
            decimal total_net_5 = 0M;
            decimal total_brut_5 = 0M;
            decimal total_other = 0M;
            decimal total_other_doc = 0M;
            decimal total_receptionat_doc = 0M;
            decimal total_adaos_com = 0M;
            decimal total_net_articole = 0M;
            decimal total_tva_deduct = 0M;
            decimal total_tva_deduct_doc = 0M;
            decimal total_tva_neex_doc = 0M;
            decimal total_valoare_vanzare = 0M;
            decimal total_valoare_amanunt = 0M;
            IDbCommand dbcmd = vfdbcon.CreateCommand();
            // Selects receptions whose DATA_ADD falls inside the period, both ends included, with
            // dates written into the SQL in vfu.dblongdateformat. The storage and supplier filters
            // are added only when active, and rows come in ID order.
            string q = "SELECT ADAOS_COM,TVA_NEEXIGIBIL,VAL_AMANUNT,NR_DOCUMENT,NR_FACTURA,FURNIZOR,DATA_ADD,TOTAL_CU_TVA,BAZA_19,TVA_19,BAZA_9,TVA_9,BAZA_5,TVA_5 FROM RECEPTIE WHERE DATA_ADD>='" + FirstOfTheMonth.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<='" + LastOfTheMonth.ToString(vfu.dblongdateformat) + "'";
            if (gest != -1)
                q += " AND GEST_ID=" + gest;
            if (furinizorId > 0)
                q += " AND FURNIZOR=" + furinizorId;
            q+=" ORDER BY ID";
            dbcmd.CommandText = q;
            IDataReader reader = dbcmd.ExecuteReader();
            int rownr = 0;
            // One document row of twenty cells per reception. Detail rows follow it when
            // print_details is on.
            while (reader.Read())
            {
                decimal adaos = 0;
                if (!reader.IsDBNull(0))
                    adaos = reader.GetDecimal(0);
                decimal tva_neex = 0;
                if (!reader.IsDBNull(1))
                    tva_neex = reader.GetDecimal(1);
                decimal v_amanunt = 0;
                if (!reader.IsDBNull(2))
                    v_amanunt = reader.GetDecimal(2);
                // Sale value without VAT = retail value - non-exigible VAT, rounded to 2 places.
                // Example: 119.00 - 19.00 = 100.00.
                decimal v_vanzare = Math.Round(v_amanunt - tva_neex,2,MidpointRounding.AwayFromZero);
                string nrdoc_intrare = "";
                if (!reader.IsDBNull(3))
                    nrdoc_intrare = reader.GetString(3);
                string factura = "";
                if (!reader.IsDBNull(4))
                    factura = reader.GetString(4);
                int furnizor = 0;
                if (!reader.IsDBNull(5))
                    furnizor = reader.GetInt32(5);
                string furnizornume = vfu.GetNumeDistribuitor(furnizor);
                string furnizorcif = vfu.GetCifOrCuiDistribuitor(furnizor);
                decimal total_valoare_doc2 = 0;
                if (!reader.IsDBNull(7))
                    total_valoare_doc2 = reader.GetDecimal(7);
                // A NIR with no DATA_ADD shows the current date.
                DateTime data_nir = DateTime.Now;
                if (!reader.IsDBNull(6))
                    data_nir = reader.GetDateTime(6);
                decimal baza19_doc = 0;
                if (!reader.IsDBNull(8))
                    baza19_doc = reader.GetDecimal(8);
                decimal tva19_doc = 0;
                if (!reader.IsDBNull(9))
                    tva19_doc = reader.GetDecimal(9);
                decimal baza9_doc = 0;
                if (!reader.IsDBNull(10))
                    baza9_doc = reader.GetDecimal(10);
                decimal tva9_doc = 0;
                if (!reader.IsDBNull(11))
                    tva9_doc = reader.GetDecimal(11);
                decimal baza5_doc = 0;
                if (!reader.IsDBNull(12))
                    baza5_doc = reader.GetDecimal(12);
                decimal tva5_doc = 0;
                if (!reader.IsDBNull(13))
                    tva5_doc = reader.GetDecimal(13);

                // Looks up this reception's invoice by number and supplier, inside the open outer
                // reader. With no match, the invoice values are 0, the date is now and the type is
                // empty.
                IDbCommand dbcmd2 = vfdbcon.CreateCommand();
                dbcmd2.CommandText = "SELECT ID,TOTAL_CU_TVA,TVA_DEDUCTIBIL,DATA_ADD,TIP_DOCUMENT FROM RECEPTIE_FACTURI WHERE NR_FACTURA=@nr_factura AND FURNIZOR=" + furnizor;
                AddParameter(dbcmd2, "@nr_factura", factura);
                IDataReader reader2 = dbcmd2.ExecuteReader();
                decimal total_valoare_doc = 0;
                decimal total_tva = 0;
                DateTime data_doc = DateTime.Now;
                string tipdoc_intrare = "";
                if (reader2.Read())
                {
                    if (!reader2.IsDBNull(1))
                        total_valoare_doc = reader2.GetDecimal(1);
                    if (!reader2.IsDBNull(2))
                        total_tva = reader2.GetDecimal(2);
                    if (!reader2.IsDBNull(3))
                        data_doc = reader2.GetDateTime(3);
                    if (!reader2.IsDBNull(4))
                        tipdoc_intrare = reader2.GetString(4);
                }
                reader2.Close();
                reader2.Dispose();
                dbcmd2.Dispose();
                // Supplier value without VAT = invoice total with VAT - deductible VAT. Example:
                // 119.00 - 19.00 = 100.00.
                decimal diff_doc = total_valoare_doc - total_tva;
                rownr++;
                phrase = new Phrase(7, rownr.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, nrdoc_intrare, FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, data_nir.ToString(vfu.clientdateformat), FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, furnizornume+"\n"+furnizorcif, FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                // Maps the stored document-type code to a display label from vfu. Codes not
                // listed, including an empty type, show "Factura".
                string ti = "Factura";

                if (tipdoc_intrare == "FAIN")
                {
                    ti = vfu.tip_doc_in_factura_intern;
                }
                if (tipdoc_intrare == "FAEX")
                {
                    ti = vfu.tip_doc_in_factura_extern;
                }
                if (tipdoc_intrare == "AVIN")
                {
                    ti = vfu.tip_doc_in_aviz_intern;
                }
                if (tipdoc_intrare == "AVEX")
                {
                    ti = vfu.tip_doc_in_aviz_extern;
                }
                if (tipdoc_intrare == "BFIN")
                {
                    ti = vfu.tip_doc_in_bon_fiscal;
                }
                if (tipdoc_intrare == "BOIN")
                {
                    ti = vfu.tip_doc_in_borderou;
                }
                if (tipdoc_intrare == "COIN")
                {
                    ti = vfu.tip_doc_in_consignatie;
                }
                phrase = new Phrase(7, ti, FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, factura + "\n" + data_doc.ToString(vfu.clientdateformat), FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                //valoare furnizor brut
                phrase = new Phrase(7, total_valoare_doc.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                //valoare brut receptionat
                phrase = new Phrase(7, total_valoare_doc2.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                //valoare furnizor fara tva
                phrase = new Phrase(7, diff_doc.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                // valoare receptie baza 19
                phrase = new Phrase(7, baza19_doc.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                //valoare receptie baza 9
                phrase = new Phrase(7, baza9_doc.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                // valoare receptie baza 5
                phrase = new Phrase(7, baza5_doc.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                //total tva
                phrase = new Phrase(7, total_tva.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                //tva 19
                phrase = new Phrase(7, tva19_doc.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                //tva 9
                phrase = new Phrase(7, tva9_doc.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                // tva 5
                phrase = new Phrase(7, tva5_doc.ToString(), FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                //Adaos
                string adaosstr = adaos.ToString();
                if (engros == true)
                    adaosstr = "-";
                phrase = new Phrase(7, adaosstr, FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                //valoare vanzare fara tva
                string v_vanzarestr = v_vanzare.ToString();
                if (engros == true)
                    v_vanzarestr = "-";
                phrase = new Phrase(7, v_vanzarestr, FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                //valoare_amanunt
                string v_amanuntstr = v_amanunt.ToString();
                if (engros == true)
                    v_amanuntstr = "-";
                phrase = new Phrase(7, v_amanuntstr, FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                //TVA neexigibil
                string t_neexstr = tva_neex.ToString();
                if (engros == true)
                    t_neexstr = "-";
                phrase = new Phrase(7, t_neexstr, FontFactory.GetFont(FontFactory.COURIER, 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);

                // The CSV row carries the 22 fields in header order, with the raw type code
                // instead of the label and the real numbers even in wholesale mode. Fields are
                // wrapped in double quotes and joined with commas.
                string hrowrow = "\"" + rownr + "\",\"" + nrdoc_intrare + "\",\"" + data_nir.ToString(vfu.clientdateformat) + "\",\"" + furnizornume + "\",\"" + furnizorcif + "\",\"" + tipdoc_intrare + "\",\"" + factura + "\",\"" + data_doc.ToString(vfu.clientdateformat) + "\",\"" + total_valoare_doc + "\",\"" + total_valoare_doc2 + "\",\"" + diff_doc + "\",\"" + baza19_doc + "\",\"" + baza9_doc + "\",\"" + baza5_doc + "\",\"" + total_tva + "\",\"" + tva19_doc+ "\",\"" + tva9_doc + "\",\"" + tva5_doc + "\",\"" + adaos + "\",\"" + v_vanzare + "\",\"" + v_amanunt + "\",\"" + tva_neex + "\"";
                sw.WriteLine(hrowrow);
                // True means this document row counts toward the totals. Without details it stays
                // true for every reception; with details it becomes true only if some product line
                // passes the filters.
                bool linput_added = true;
                if (print_details)
                {
                    linput_added = false;
                    IDbCommand dbcmdfdet = vfdbcon.CreateCommand();
                    // Detail lines are found by joining products to receptions on invoice number
                    // and supplier, not on this NIR's ID. Products of every reception with that
                    // invoice and supplier are listed, whatever their date.
                    string qsd = "SELECT RP.PROD_ID,RP.CANTITATEA,RP.VALOARE_BUC,RP.PROC_TVA,RP.PRETCLIENT_NET,RP.PRETCLIENT_BRUT FROM RECEPTIE_PROD RP JOIN RECEPTIE R ON(RP.REC_ID = R.ID) WHERE R.NR_FACTURA=@nr_factura AND FURNIZOR="+furnizor;
                    dbcmdfdet.CommandText = qsd;
                    AddParameter(dbcmdfdet, "@nr_factura", factura);
                    IDataReader readerfp3 = dbcmdfdet.ExecuteReader();
                    while (readerfp3.Read())
                    {
                        // The detail reader uses no DBNull checks, so a NULL product value throws.
                        string produs_id = readerfp3.GetString(0);
                        decimal produs_cantitatea = readerfp3.GetDecimal(1);

                        decimal produs_valoare = readerfp3.GetDecimal(2);
                        decimal produs_tva = readerfp3.GetDecimal(3);
                        // Per-product values, unrounded until printed: net = unit cost × qty; sale
                        // net = net sale price × qty; gross = gross price × qty; markup = (net
                        // sale price - cost) × qty; non-exigible VAT = gross - sale net. Example:
                        // qty 2, cost 10, net 12.5, gross 14.875 gives 20, 25, 29.75, markup 5 and
                        // VAT 4.75.
                        decimal produs_net_valoare = produs_valoare * produs_cantitatea;
                        decimal produs_tva_valoare = vfu.CALC_GetTvaValueProd(produs_net_valoare, produs_tva);
                        decimal produs_brut_pret = readerfp3.GetDecimal(4);
                    
                      
                        // A net sale price of 0 is replaced by the value from vfu.GetPretProdus,
                        // and a gross price of 0 by the value from vfu.GetPretBrutProdus, for the
                        // product id.
                        if (produs_brut_pret == 0)
                        {
                            produs_brut_pret = vfu.GetPretProdus(produs_id);
                        }
                        decimal produs_brut_det_val = readerfp3.GetDecimal(5);
                        if (produs_brut_det_val == 0)
                        {
                            produs_brut_det_val = vfu.GetPretBrutProdus(produs_id);
                        }
                        decimal produs_net_dat = produs_brut_pret * produs_cantitatea;
                        decimal produs_brut_dat = produs_brut_det_val * produs_cantitatea;
                        decimal produs_adaos_net = (produs_brut_pret - produs_valoare) * produs_cantitatea;
                        decimal produs_tva_neexigibil = produs_brut_dat - produs_net_dat;
                        string produs_ptype = vfu.GetProdusType(produs_id);
                        // Products whose type from vfu.GetProdusType is "INGREDIENT" show zero
                        // markup. Their other values are kept.
                        if (produs_ptype == "INGREDIENT")
                        {
                            produs_adaos_net = 0;
                        }
                        // Product-type filter: with prodtype set, a line is kept only when its
                        // type string matches the one paired with that vfu.PROD_* value, where
                        // PROD_MARFA pairs with an empty type. A prodtype equal to none of them
                        // drops every line.
                        bool addcalc = true;
                        if (prodtype != "")
                        {
                            addcalc = false;
                            if (prodtype == vfu.PROD_FOOD)
                            {
                                if (produs_ptype == "FOOD")
                                    addcalc = true;
                            }
                            if (prodtype == vfu.PROD_INGREDIENT)
                            {
                                if (produs_ptype == "INGREDIENT")
                                    addcalc = true;
                            }
                            if (prodtype == vfu.PROD_MARFA)
                            {
                                if (produs_ptype == "")
                                    addcalc = true;
                            }
                            if (prodtype == vfu.PROD_UZ_INTERN)
                            {
                                if (produs_ptype == "UZINTERN")
                                    addcalc = true;
                            }
                            if (prodtype == vfu.PROD_AMBALAJ)
                            {
                                if (produs_ptype == "AMBALAJ")
                                    addcalc = true;
                            }
                            if (prodtype == vfu.PROD_SERVICII)
                            {
                                if (produs_ptype == "SERVICII")
                                    addcalc = true;
                            }
                        }
                        // With a VAT filter set, addcalc is reset and becomes true exactly when
                        // PROC_TVA equals tva_proc_f, so a rate such as 19 must match the stored
                        // value exactly.
                        if (tva_proc_f > -1M)
                        {
                            addcalc = false;
                            if (tva_proc_f == produs_tva)
                            {
                                addcalc = true;
                            }
                        }
                        // A kept line adds to the article totals, marks the document as kept and
                        // prints a detail row. Its cells span 1+1+1+7+3+3+1+1+1+1 = 20 columns.
                        if (addcalc == true)
                        {
                            
                            total_net_articole += produs_valoare * produs_cantitatea;
                            total_tva_deduct += produs_tva_valoare;
                            linput_added = true;
                            phrase = new Phrase(7, "", FontFactory.GetFont(FontFactory.COURIER, 7));
                            cell = new Cell(phrase);
                            cell.Colspan = 1;
                            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            pdftable.AddCell(cell);
                            phrase = new Phrase(7, Math.Round(produs_cantitatea, 3, MidpointRounding.AwayFromZero) + " X ", FontFactory.GetFont(FontFactory.COURIER, 7));
                            cell = new Cell(phrase);
                            cell.Colspan = 1;
                            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            pdftable.AddCell(cell);
                            phrase = new Phrase(7, produs_id, FontFactory.GetFont(FontFactory.COURIER, 7));
                            cell = new Cell(phrase);
                            cell.Colspan = 1;
                            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            pdftable.AddCell(cell);

                            string produs_nameprint = vfu.GetNumeProdus(produs_id);
                            phrase = new Phrase(7, produs_nameprint, FontFactory.GetFont(FontFactory.COURIER, 7));
                            cell = new Cell(phrase);
                            // The product name spans seven columns, from Furnizor to the
                            // furnizor-brut column, so the value cells that follow line up near
                            // the right-hand columns.
                            cell.Colspan = 7;
                            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            pdftable.AddCell(cell);
                            //valoare TVA si valoare
                            phrase = new Phrase(7, Math.Round(produs_net_valoare, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 7));
                            cell = new Cell(phrase);
                            cell.Colspan = 3;
                            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            pdftable.AddCell(cell);
                            phrase = new Phrase(7, Math.Round(produs_tva_valoare,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 7));
                            cell = new Cell(phrase);
                            cell.Colspan = 3;
                            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            pdftable.AddCell(cell);
                            phrase = new Phrase(7, Math.Round(produs_adaos_net,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 7));
                            cell = new Cell(phrase);
                            cell.Colspan = 1;
                            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            pdftable.AddCell(cell);
                            //valoare vanzare fara tva
                            phrase = new Phrase(7, Math.Round(produs_net_dat,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 7));
                            cell = new Cell(phrase);
                            cell.Colspan = 1;
                            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            pdftable.AddCell(cell);
                            //valoare amanunt
                            phrase = new Phrase(7, Math.Round(produs_brut_dat,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 7));
                            cell = new Cell(phrase);
                            cell.Colspan = 1;
                            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            pdftable.AddCell(cell);

                            phrase = new Phrase(7, Math.Round(produs_tva_neexigibil,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 7));
                            cell = new Cell(phrase);
                            cell.Colspan = 1;
                            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            pdftable.AddCell(cell);

                            // The CSV detail line has a blank first field, the quantity, id and
                            // name, seven empty fields, then the six computed values, all
                            // unrounded.
                            string hrowdat = "\" \",\"" + produs_cantitatea + "\",\"" + produs_id + "\",\"" + produs_nameprint + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"" + produs_net_valoare + "\",\"" + produs_tva_valoare + "\",\"" + produs_adaos_net + "\",\"" + produs_net_dat + "\",\"" + produs_brut_dat + "\",\"" + produs_tva_neexigibil + "\"";
                            sw.WriteLine(hrowdat);
                        }
                    }
                    readerfp3.Close();
                    readerfp3.Dispose();
                    dbcmdfdet.Dispose();
                    // When details are on and no line passed the filters, the document row just
                    // added is removed from the PDF and its values stay out of the totals. Its CSV
                    // line has already been written and stays.
                    if (linput_added==false)
                    {
                        pdftable.DeleteLastRow();
                    }
                }
                // Only kept documents add to the per-document totals. Without details every
                // document is kept.
                if (linput_added == true)
                {
                    total_adaos_com += adaos;
                    total_tva_neex_doc += tva_neex;
                    total_valoare_vanzare += v_vanzare;
                    total_valoare_amanunt += v_amanunt;
                    total_receptionat_doc += total_valoare_doc2;
                    total_net_19 += baza19_doc;
                    total_brut_19 += tva19_doc;
                    total_net_9 += baza9_doc;
                    total_brut_9 += tva9_doc;
                    total_net_5 += baza5_doc;
                    total_brut_5 += tva5_doc;
                    total_other_doc += total_valoare_doc;
                    total_tva_deduct_doc += total_tva;
                    total_other += diff_doc;
                }
            }
            reader.Close();
            reader.Dispose();
            dbcmd.Dispose();
            //lin de totaluri
            sw.Close();
            // The CSV gets no totals line, because the writer is closed and disposed before the
            // totals rows are built. The totals appear in the PDF only.
            sw.Dispose();
            //pe documente=19,9,5
            phrase = new Phrase(7, "Total(pe baza facturii): ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            // The document-totals row has a label over six columns, then fourteen totals in the
            // same order as the columns from "Valoare Furnizor BRUT" to "TVA neexigibil".
            cell = new Cell(phrase);
            cell.Colspan = 6;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            phrase = new Phrase(7, Math.Round(total_other_doc, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            phrase = new Phrase(7, Math.Round(total_receptionat_doc,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            phrase = new Phrase(7, Math.Round(total_other, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            phrase = new Phrase(7, Math.Round(total_net_19,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            phrase = new Phrase(7, Math.Round(total_net_9,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            phrase = new Phrase(7, Math.Round(total_net_5,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            //total tva 
            phrase = new Phrase(7, Math.Round(total_tva_deduct_doc, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            // The three "Tva" totals add the TVA_19, TVA_9 and TVA_5 header values, despite the
            // total_brut_* names.
            phrase = new Phrase(7, Math.Round(total_brut_19,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            phrase = new Phrase(7, Math.Round(total_brut_9,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            phrase = new Phrase(7, Math.Round(total_brut_5,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);

            // In wholesale mode, the four retail totals are forced to 0 just before printing, so
            // the "-" cells above add up to zeros.
            if (engros == true)
            {
                total_adaos_com = 0;
                total_valoare_vanzare = 0;
                total_valoare_amanunt = 0;
                total_tva_neex_doc = 0;
            }
            phrase = new Phrase(7, Math.Round(total_adaos_com,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);

            phrase = new Phrase(7, Math.Round(total_valoare_vanzare,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);
            
            phrase = new Phrase(7, Math.Round(total_valoare_amanunt,2,MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);

            phrase = new Phrase(7, Math.Round(total_tva_neex_doc, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdftable.AddCell(cell);

            //pe articole
            if (print_details)
            {
                // Article totals, only with details: the net total lands under "Valoare Furnizor
                // NET" and deductible VAT under "TVA deductibil". Every other cell is blank, and
                // the widths again add up to twenty.
                phrase = new Phrase(7, "Total(articole): ", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
                cell = new Cell(phrase);
                cell.Colspan = 6;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, Math.Round(total_net_articole, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
                cell = new Cell(phrase);
                cell.Colspan = 2;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, Math.Round(total_tva_deduct, 2, MidpointRounding.AwayFromZero).ToString(), FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
                phrase = new Phrase(7, "", FontFactory.GetFont(FontFactory.COURIER, 8, Font.BOLD));
                cell = new Cell(phrase);
                cell.Colspan = 2;
                cell.Border = Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                pdftable.AddCell(cell);
            }
            // The table is returned unadded. The caller must add it to a document that is already
            // open.
            return pdftable;
        }

        /// <summary>
        /// Monthly variant that passes pe_tot_anul as false. Otherwise it behaves like the full
        /// overload.
        /// </summary>
        public string PrintCentralizatorNoteReceptie(DateTime luna,int gest,bool print_details,bool engros,string prodtype,Decimal tva_proc,int furinizorId)
        {
        
            return PrintCentralizatorNoteReceptie(luna, gest, print_details, false,engros,prodtype,tva_proc, furinizorId);
        }
        /// <summary>
        /// Sets the summary filter fields from the arguments, opens a PDF, builds the table through
        /// PrintCentralizatorReceptie and adds it. The fields must be set before that call, because
        /// the builder reads them rather than parameters.
        /// </summary>
        public string PrintCentralizatorNoteReceptie(DateTime luna,int gest,bool print_details,bool pe_tot_anul, bool engros,string prodtype,Decimal tva_proc_f,int furinizorId)
        {
            this.luna = luna;
            this.gest = gest;
            this.engros = engros;
            this.prodtype = prodtype;
            this.tva_proc_f = tva_proc_f;
            this.furinizorId = furinizorId;
            // Unlike the single-note methods, this PDF goes under vfu.root_path.
            if (!Directory.Exists(vfu.root_path + "/NotaReceptie"))
            {
                Directory.CreateDirectory(vfu.root_path + "/NotaReceptie");
            }
            // The name uses the month name in the current culture and the year, for example
            // "..._March_<year>.pdf" under English settings. Year mode also uses the month of
            // luna, so it shares a name with that month's report.
            string pdf_filename = vfu.root_path + "/NotaReceptie/centralizator_nota_receptie_" + luna.ToString("MMMM_yyyy") + ".pdf";
            Document doc = new Document(PageSize.A4.Rotate());
            doc.AddAuthor("Zalvaren WebSolutions [http://www.elnotix.ro]");
            doc.AddSubject("ObneTra NIR Printer");
            doc.AddCreator("VFPrinter 1.0");
            try
            {
                // The writer is created and the document opened before any database work. A query
                // failure inside the builder therefore leaves an opened document that is never
                // closed here, because such exceptions are not caught.
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(pdf_filename, FileMode.Create));
                doc.Open();               
                // The builder also writes the CSV. Its table is added as one element, and
                // iTextSharp carries it over as many pages as needed.
                Table pdftable = PrintCentralizatorReceptie(print_details, pe_tot_anul);
                doc.Add(pdftable);
             }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Close runs after the two caught exception types. The path is returned whether or not
            // the table was added.
            doc.Close();
            return pdf_filename;
            
        }
	}
}
