/*
 * Prints a stored proforma, aviz or invoice (tipdocument "P", "A" or "F") from Firebird tables
 * through GDI+, with optional preview and printer dialog. PrintDocument loads the header,
 * beneficiary, employee and delegate data into fields and starts the job. Each PrintPage event
 * then runs BuildContent, which draws header, footer, product rows, VAT summary, totals, note,
 * signatures and sometimes a receipt. A model_document equal to vfu.DOC_FACT_NEW_1, DOC_PROF_NEW_1
 * or DOC_AVIZ_NEW_1 selects the _tip2 builders, and any other value selects the _tip1 ones. All
 * builders share the cursor py and the Graphics mypage, and field counters let each page resume
 * where the previous one stopped.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;

namespace ObneTra
{
    /// <summary>
    /// Holds one document's data and its pagination progress in instance fields. PrintDocument
    /// fills them, and the PrintPage callbacks read and advance them. A second PrintDocument call
    /// on the same instance overwrites the state of the first document.
    /// </summary>
    public class AFPDirPrinter
    {
        // declare the Printdialog and printdocument objects used in
        // connection to Windows GDI printing
        private PrintDialog printDialog1;
        /// <summary>
        /// Recreated on every ResetValues call, together with both dialogs that point at it. The
        /// BeginPrint and PrintPage handlers are attached to each new instance.
        /// </summary>
        private PrintDocument printDocument1;
        private PrintPreviewDialog printPreviewDialog1;
        /// <summary>
        /// Set to the page's Graphics at the start of each OnPrintPage call. Every Build* method,
        /// DrawEndFactura and WrapText draw or measure through it, so they can only run inside a
        /// PrintPage event.
        /// </summary>
        private System.Drawing.Graphics mypage;

        /// <summary>
        /// vfdbcon and vfu are stored before LoadDateFirma runs, because that method queries the
        /// connection and resolves the county name through vfu. mylog is created first so a failing
        /// query can be logged. The connection must be usable when the object is built, and the
        /// supplier data read here is reused for every later print.
        /// </summary>
        public AFPDirPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            // Supplier data is read once per instance, so a later change in MYFIRMA_DATA does not
            // reach an existing instance. The work point (ID=1) is different: it is re-read each
            // time the invoice header text is built.
            LoadDateFirma();
            InitializeComponent();
                        
            // Creates the first PrintDocument and dialogs. PrintDocument calls ResetValues again
            // before previewing and before printing.
            ResetValues();
                        
            // just_en is fixed for the lifetime of the instance, while show_en is decided per
            // document in PrintDocument. In every label choice the just_en test comes after the
            // show_en test, so it overrides the bilingual text.
            just_en = vfu.SET_ENGLISH_ONLY();
            hide_plata = vfu.SET_ascunde_mod_plata_factura();
            
        }
        /// <summary>
        /// Builds a fresh PrintDocument plus a PrintDialog and PrintPreviewDialog bound to it, and
        /// restarts the copy counter. A preview consumes the same field-based pagination state as a
        /// real print. Calling this between preview and print therefore lets the real job start
        /// again at copy 1 on a new document object.
        /// </summary>
        private void ResetValues()
        {
            // Only the copy counter is restarted here. products_printed, nota_printed and
            // current_printed_page return to zero inside BuildContent when a copy finishes.
            current_printed_copie = 1;   
            // create document
            printDocument1 = new System.Drawing.Printing.PrintDocument();
            // set up eventhandlers for print operation
            printDocument1.BeginPrint +=
                new System.Drawing.Printing.PrintEventHandler(this.OnBeginPrint);
            // OnPrintPage drives the whole layout. It sets e.HasMorePages from BuildContent's
            // result, and that is what makes GDI+ raise the event again for the next page.
            printDocument1.PrintPage +=
                new PrintPageEventHandler(this.OnPrintPage);

            // setup printer dialog box
            printDialog1 = new PrintDialog();
            printDialog1.Document = printDocument1;
            // Print to file is offered, but page ranges and selection are switched off.
            // OnPrintPage does not read a requested range; pages are produced in sequence from the
            // first.
            printDialog1.AllowPrintToFile = true;
            printDialog1.AllowSelection = false;
            printDialog1.AllowSomePages = false;
            // UseEXDialog requests the newer Windows print dialog style instead of the classic
            // one.
            printDialog1.UseEXDialog = true;
            
            // setup print preview dialog box
            printPreviewDialog1 = new PrintPreviewDialog();
            // Preview window geometry: a 400×300 client area with a 375×250 minimum. The window
            // stays hidden until PrintDocument calls ShowDialog.
            printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            printPreviewDialog1.ClientSize = new Size(400, 300);
            printPreviewDialog1.Document = printDocument1;
            printPreviewDialog1.Enabled = true;
            printPreviewDialog1.Location = new Point(88, 116);
            printPreviewDialog1.MinimumSize = new Size(375, 250);
            printPreviewDialog1.Name = "printPreviewDialog1";
            printPreviewDialog1.TransparencyKey = Color.Empty;
            printPreviewDialog1.Visible = false;
        }
        /// <summary>
        /// Only configures BlackPen, giving it a half-unit line width and bevelled joins. That pen
        /// draws every table border and separator.
        /// </summary>
        private void InitializeComponent()
        {
            BlackPen.Width = (float)0.5;
            BlackPen.LineJoin = LineJoin.Bevel;
        }

        // used to render the page
        private System.Drawing.Font Font_6N = new Font("Arial", 6, FontStyle.Regular, GraphicsUnit.Point);
        private System.Drawing.Font Font_8I = new Font("Arial", 8, FontStyle.Italic , GraphicsUnit.Point);
        private System.Drawing.Font Font_8B = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point);
        private System.Drawing.Font Font_8N = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point);
        private System.Drawing.Font Font_9B = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point);
        private System.Drawing.Font Font_9N = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point);
        private System.Drawing.Font Font_9I = new Font("Arial", 9, FontStyle.Italic, GraphicsUnit.Point);
        private System.Drawing.Font Font_11N = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point);
        private System.Drawing.Font Font_11B = new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.Point);
        private System.Drawing.Font Font_12B = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point);
        private System.Drawing.Font Font_14B = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Point);
        
        /// <summary>
        /// The single black brush passed to every DrawString call on every page.
        /// </summary>
        private System.Drawing.Brush brush = new SolidBrush(System.Drawing.Color.Black);
        private System.Drawing.Pen BlackPen = new Pen(System.Drawing.Color.Black);
        

        /// <summary>
        /// Currency row id read from the document header; PrintDocument turns it into
        /// vfu.ExchangeId text. It stays 1 when no header row is found on the first call.
        /// </summary>
        private int exchange_id_used = 1;
        /// <summary>
        /// Page frame in Graphics page units. All x positions are offsets from page_left or
        /// page_right, and the fit tests compare against page_bottom minus a 5-unit margin (1005).
        /// Under Mono, OnPrintPage rescales the Graphics so these units again correspond to
        /// hundredths of an inch.
        /// </summary>
        private int page_left = 39;
        private int page_right = 787;
        private int page_top = 59;
        private int page_bottom = 1010;

        // for the rest
        string tipdocument = "F";
        /// <summary>
        /// model_document is compared against the three vfu.DOC_*_NEW_1 values in every layout
        /// dispatcher. tipdocument picks the tables, the title and the number field; its value is
        /// "P", "A" or "F", with "F" as the default.
        /// </summary>
        string model_document = "";
        /// <summary>
        /// Background image name, looked up under vfu.root_path + "/fundaluri/" on every page. An
        /// absent file just means the page has no background.
        /// </summary>
        string fundal_file = "fundal_factura.jpg";
        /// <summary>
        /// Number of copies to print. BuildContent repeats the whole document while
        /// current_printed_copie &lt;= nr_ex, so nr_ex 2 produces the pages of copy 1 followed by
        /// those of copy 2 in one print job.
        /// </summary>
        int nr_ex = 1;
        /// <summary>
        /// 1-based page number within the current copy. It is incremented before the header is
        /// drawn and reset to 0 when a copy ends.
        /// </summary>
        int current_printed_page = 0;
        /// <summary>
        /// Holds the page count of the copy that just finished. BuildContent assigns it right
        /// before clearing current_printed_page.
        /// </summary>
        int current_ended_page = 0;
        int current_printed_copie = 1;
        int current_printed_copie_chit = 1;
        /// <summary>
        /// false when PrintDocument is called with copie = true. In that case the header prints
        /// "COPIE" (or its English forms) instead of "ORIGINAL" on every copy.
        /// </summary>
        bool original = true;
        /// <summary>
        /// Record ids stay -1 until PrintDocument finds the header row. Only the id that matches
        /// tipdocument goes into the product and VAT queries.
        /// </summary>
        int id_proforma = -1;
        int id_aviz = -1;
        int id_factura = -1;
        string nr_proforma = "";
        string nr_aviz = "";
        string nr_factura = "";
        string seria = "";
        int beneficiar_id = -1;
        int angajat_id = -1;
        int delegat_id = -1;
        /// <summary>
        /// Payment state string from the header. "YES" and the three STARE_FACTURA_ACHITAT_* values
        /// count as paid, both for the paid line in tip2 totals and for the receipt lookup.
        /// </summary>
        string achitat = "";
        string seria_chitanta = "";
        string nr_chitanta = "";
        DateTime data_emiterii = DateTime.Now;
        DateTime data_platii = DateTime.Now;
        DateTime data_discount = DateTime.Now;
        /// <summary>
        /// Line-break marker used on vfu.SplitString results. WrapText uses the same character
        /// internally, which is why it first turns any '#' in its input into a space.
        /// </summary>
        char diez_separator = '#';
        string discounts_used = "";
        string nota_subsol = "";
        /// <summary>
        /// Payment type id from the header. It is shown through vfu.GetTipPlata, and on a paid
        /// invoice the value 99 enables the receipt block.
        /// </summary>
        int plata_id = -1;
        /// <summary>
        /// Rows already drawn for the current copy. The product builders skip this many rows on the
        /// next page, and BuildContent clears the counter once the list is complete.
        /// </summary>
        int products_printed = 0;
        /// <summary>
        /// Set once the last product row of a copy is drawn, so continuation pages for totals, note
        /// or signature redraw only header and footer. It is cleared again at the end of the copy.
        /// </summary>
        bool all_products_printed = false;
        /// <summary>
        /// Note lines already drawn. BuildNota skips them on a continuation page, and BuildContent
        /// clears the counter after the note completes.
        /// </summary>
        int nota_printed = 0;
        /// <summary>
        /// Set when BuildSign reports no room. On the next page BuildContent skips totals and note
        /// and draws only the signature block.
        /// </summary>
        bool sign_pending = false;
        /// <summary>
        /// Vertical start of the note in the tip1 layout. BuildProducts_tip1 sets it 20 units below
        /// the table's closing line.
        /// </summary>
        int nota_start_y_tip1 = 0;
        /// <summary>
        /// y position 12 units above the tip1 table top. The currency caption is drawn there, and
        /// the VAT summary goes 15 units higher still.
        /// </summary>
        int tvaline_start_y_tip1 = 0;
        /// <summary>
        /// Vertical drawing cursor shared by all builders. Every PrintPage resets it to page_top,
        /// and it moves mainly through GoNextLine. px is the horizontal cursor, used only while
        /// composing the tip2 series and number line.
        /// </summary>
        int py = 0;
        int px = 0;
        /// <summary>
        /// Character limit passed to vfu.SplitString for product names. Each product builder
        /// overwrites it before the first row: tip1 always sets 60, tip2 sets 47 or 60.
        /// </summary>
        int v_nr_car_nume_produs = 45;
        /// <summary>
        /// Character limit for each note line; BuildNota splits the note text with it.
        /// </summary>
        int v_nr_car_nota = 125;
        /// <summary>
        /// Both flags are set only for "A" documents. When ascunde_preturi_aviz is true, the
        /// product rows leave their price cells empty and BuildContent skips the VAT and totals
        /// block.
        /// </summary>
        bool ascunde_preturi_aviz = false;
        bool afiseaza_cod_client_aviz = false;
        /// <summary>
        /// show_en switches labels to their bilingual forms and adds the exchange-rate lines.
        /// PrintDocument sets it to true when the document currency text differs from the local
        /// one. hide_plata removes the payment type and the paid line.
        /// </summary>
        bool show_en = false;
        bool just_en = false;
        bool hide_plata = false;
        /// <summary>
        /// Row number printed in the "Poz." column. BuildContent zeroes it on every page, but the
        /// product loops also increment it for skipped rows, so numbering continues across pages.
        /// With 30 rows on page 1, the first row on page 2 is numbered 31.
        /// </summary>
        int line_counter_index = 0;
        /// <summary>
        /// Sum of the rounded quantities read by the product loops. DrawEndFactura prints it in the
        /// closing summary, and BuildContent zeroes it at the start of each page.
        /// </summary>
        decimal total_product_counter = 0;
        /// <summary>
        /// Running discount totals for the separate discount row in tip1. They grow with each drawn
        /// row and are cleared once all products are printed.
        /// </summary>
        decimal discount_total_fara_tva = 0;
        decimal discount_total_tva = 0;
        /// <summary>
        /// Document totals read from the header row. The totals blocks print them directly,
        /// BuildTva snaps near-equal per-rate sums to them, and BuildProducts_tip2 borrows the net
        /// total for one-row documents.
        /// </summary>
        decimal total_valoare_fara_tva = 0;
        decimal total_valoare_tva = 0;
        decimal total_valoare_cu_tva = 0;
        // for my firm
        string my_numefirma = "";
        /// <summary>
        /// Supplier fields filled by LoadDateFirma from MYFIRMA_DATA row ID=0. The second IBAN and
        /// bank pair decides the order of the bank lines in the invoice header.
        /// </summary>
        string my_strada = "";
        string my_numar = "";
        string my_bloc = "";
        string my_scara = "";
        string my_apartament = "";
        string my_localitate = "";
        string my_judet = "";
        string my_codpostal = "";
        string my_cui = "";
        string my_cif = "";
        string my_regcom = "";
        string my_telefon = "";
        string my_fax = "";
        string my_email = "";
        string my_web = "";
        string my_iban = "";
        string my_banca = "";
        string my_iban_1 = "";
        string my_banca_1 = "";
        string my_capsoc = "";

        // for my firm - punct de lucru
        string mypl_numefirma = "";
        /// <summary>
        /// Work point fields, filled only when LoadDatePunctDeLucru finds the selected ID=1 row.
        /// Otherwise they are not printed.
        /// </summary>
        string mypl_strada = "";
        string mypl_numar = "";
        string mypl_bloc = "";
        string mypl_scara = "";
        string mypl_apartament = "";
        string mypl_localitate = "";
        string mypl_judet = "";
        string mypl_codpostal = "";
        string mypl_cui = "";
        string mypl_cif = "";
        string mypl_regcom = "";
        string mypl_telefon = "";
        string mypl_fax = "";
        string mypl_email = "";
        string mypl_web = "";
        string mypl_iban = "";
        string mypl_banca = "";

        // for client firm
        string ben_numefirma = "";
        /// <summary>
        /// Customer fields filled by LoadBeneficiar from DISTRIBUITORI. ben_numefirma also appears,
        /// wrapped, in the header and, unwrapped, in the signature and receipt blocks.
        /// </summary>
        string ben_strada = "";
        string ben_numar = "";
        string ben_bloc = "";
        string ben_scara = "";
        string ben_apartament = "";
        string ben_localitate = "";
        string ben_judet = "";
        string ben_codpostal = "";
        string ben_cui = "";
        string ben_cif = "";
        string ben_regcom = "";
        string ben_telefon = "";
        string ben_fax = "";
        string ben_email = "";
        string ben_web = "";
        string ben_iban = "";
        string ben_banca = "";
        /// <summary>
        /// Employee (ang_) and delegate (del_) fields loaded by LoadAngajat and LoadDelegat. They
        /// stay empty when the id has no matching row, and the signature blocks then print their
        /// labels with no details.
        /// </summary>
        string ang_nume = "";
        string ang_bul_seria = "";
        string ang_bul_nr = "";
        string ang_bul_elib = "";
        string ang_cnp = "";
        string del_nume = "";
        string del_bul_seria = "";
        string del_bul_nr = "";
        string del_bul_elib = "";
        string del_cnp = "";
        string del_masina = "";
        /// <summary>
        /// Goods destination read from AVIZE.DEST_MARFA. The customer block appends it only for "A"
        /// documents and only when its trimmed text is longer than one character.
        /// </summary>
        string destinatia_marfii = "";
        

        /// <summary>
        /// Reads one DISTRIBUITORI row into the ben_ fields. The Read() result is not checked, so
        /// for an id with no row the first GetString throws. The catch then logs it, and the ben_
        /// fields keep what they held before. Only the county column is null-guarded: a NULL there
        /// becomes id 0 for vfu.GetNumeJudet, while a NULL string column throws and stops the
        /// remaining assignments.
        /// </summary>
        private void LoadBeneficiar(int dist_id)
        {
            try
            {
                FbCommand mycom = vfdbcon.CreateCommand();
                // The column order differs from the MYFIRMA_DATA query (REGCOM at 10, CIF at 11),
                // and the GetString indexes below follow this order.
                mycom.CommandText = "SELECT NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM,CIF, TEL, FAX, EMAIL, WEB, IBAN, BANCA FROM DISTRIBUITORI WHERE ID=" + dist_id;
                IDataReader mydr = mycom.ExecuteReader();
                mydr.Read();
                ben_numefirma = mydr.GetString(0);
                ben_strada = mydr.GetString(1);
                ben_numar = mydr.GetString(2);
                ben_bloc = mydr.GetString(3);
                ben_scara = mydr.GetString(4);
                ben_apartament = mydr.GetString(5);
                ben_localitate = mydr.GetString(6);
                int judet_id = 0;
                if (!mydr.IsDBNull(7))
                {
                    judet_id = mydr.GetInt32(7);
                }
                ben_judet = vfu.GetNumeJudet(judet_id);
                ben_codpostal = mydr.GetString(8);
                ben_cui = mydr.GetString(9);
                ben_regcom = mydr.GetString(10);
                ben_cif = mydr.GetString(11);
                ben_telefon = mydr.GetString(12);
                ben_fax = mydr.GetString(13);
                ben_email = mydr.GetString(14);
                ben_web = mydr.GetString(15);
                ben_iban = mydr.GetString(16);
                ben_banca = mydr.GetString(17);
                mydr.Close();
                mydr.Dispose();
                mycom.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFprinter::LoadBeneficiar" + ex.ToString());
            }
        }

        /// <summary>
        /// Loads supplier row ID=0 of MYFIRMA_DATA into the my_ fields. The printed name comes from
        /// vfu.NumeFirma rather than column 0. Indexes 19 to 21 read the second IBAN, the second
        /// bank and the capital, skipping DEFSEL at 18. With no row every field stays empty; errors
        /// are logged and swallowed.
        /// </summary>
        private void LoadDateFirma()
        {
            try
            {
                FbCommand mycom = vfdbcon.CreateCommand();
                mycom.CommandText = "SELECT NUMEFIRMA, CUI, REGCOM, CIF, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DEFSEL,IBAN_1,BANCA_1,CAPSOC FROM MYFIRMA_DATA WHERE ID=0";
                IDataReader mydr = mycom.ExecuteReader();
                if (mydr.Read())
                {
                    my_numefirma = vfu.NumeFirma;
                    my_cui = mydr.GetString(1);
                    my_regcom = mydr.GetString(2);
                    my_cif = mydr.GetString(3);
                    my_strada = mydr.GetString(4);
                    my_numar = mydr.GetString(5);
                    my_bloc = mydr.GetString(6);
                    my_scara = mydr.GetString(7);
                    my_apartament = mydr.GetString(8);
                    my_localitate = mydr.GetString(9);
                    int judet_id = mydr.GetInt32(10);
                    my_judet = vfu.GetNumeJudet(judet_id);
                    my_codpostal = mydr.GetString(11);
                    my_telefon = mydr.GetString(12);
                    my_fax = mydr.GetString(13);
                    my_email = mydr.GetString(14);
                    my_web = mydr.GetString(15);
                    my_iban = mydr.GetString(16);
                    my_banca = mydr.GetString(17);
                    my_iban_1 = mydr.GetString(19);
                    my_banca_1 = mydr.GetString(20);
                    my_capsoc = mydr.GetString(21);
                }
                mydr.Close();
                mydr.Dispose();
                mycom.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ProformaPrinter::LoadDateFirma" + ex.ToString());
            }
        }

        /// <summary>
        /// Fills the mypl_ fields and returns true when MYFIRMA_DATA has row ID=1 with
        /// DEFSEL='YES'. It returns false when no such row exists or the query fails before a row
        /// is read. BuildHeaderText_My_Fact calls it each time it builds the supplier text, so the
        /// work point is queried again for every page header.
        /// </summary>
        private bool LoadDatePunctDeLucru()
        {
            bool in_db = false;
            try
            {
                FbCommand mycom = vfdbcon.CreateCommand();
                mycom.CommandText = "SELECT NUMEFIRMA, CUI, REGCOM, CIF, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DEFSEL FROM MYFIRMA_DATA WHERE ID=1 AND DEFSEL='YES'";
                IDataReader mydr = mycom.ExecuteReader();
                if (mydr.Read())
                {
                    in_db = true;
                    mypl_numefirma = mydr.GetString(0);
                    mypl_cui = mydr.GetString(1);
                    mypl_regcom = mydr.GetString(2);
                    mypl_cif = mydr.GetString(3);
                    mypl_strada = mydr.GetString(4);
                    mypl_numar = mydr.GetString(5);
                    mypl_bloc = mydr.GetString(6);
                    mypl_scara = mydr.GetString(7);
                    mypl_apartament = mydr.GetString(8);
                    mypl_localitate = mydr.GetString(9);
                    int judet_id = mydr.GetInt32(10);
                    mypl_judet = vfu.GetNumeJudet(judet_id);
                    mypl_codpostal = mydr.GetString(11);
                    mypl_telefon = mydr.GetString(12);
                    mypl_fax = mydr.GetString(13);
                    mypl_email = mydr.GetString(14);
                    mypl_web = mydr.GetString(15);
                    mypl_iban = mydr.GetString(16);
                    mypl_banca = mydr.GetString(17);
                }
                mydr.Close();
                mydr.Dispose();
                mycom.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ProformaPrinter::LoadDateFirma" + ex.ToString());
            }
            return in_db;
        }

        /// <summary>
        /// Fills the ang_ fields from ANGAJAT. An id with no row leaves them unchanged, and
        /// exceptions are only logged.
        /// </summary>
        private void LoadAngajat(int ang_id)
        {
            try
            {
                FbCommand mycom = vfdbcon.CreateCommand();
                mycom.CommandText = "SELECT NUME, BUL_SERIA, BUL_NR, BUL_ELIB, CNP FROM ANGAJAT WHERE ID=" + ang_id;
                IDataReader mydr = mycom.ExecuteReader();
                if (mydr.Read())
                {
                    ang_nume = mydr.GetString(0);
                    ang_bul_seria = mydr.GetString(1);
                    ang_bul_nr = mydr.GetString(2);
                    ang_bul_elib = mydr.GetString(3);
                    ang_cnp = mydr.GetString(4);
                }
                mydr.Close();
                mydr.Dispose();
                mycom.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFPrinter::LoadAngajat" + ex.ToString());
            }
        }

        /// <summary>
        /// Same pattern as LoadAngajat for DELEGAT. It also reads AUTONR into del_masina, which the
        /// signature blocks print as the vehicle.
        /// </summary>
        private void LoadDelegat(int del_id)
        {
            try
            {
                FbCommand mycom = vfdbcon.CreateCommand();
                mycom.CommandText = "SELECT NUME, BUL_SERIA, BUL_NR, BUL_ELIB, CNP, AUTONR FROM DELEGAT WHERE ID=" + del_id;
                IDataReader mydr = mycom.ExecuteReader();
                if (mydr.Read())
                {
                    del_nume = mydr.GetString(0);
                    del_bul_seria = mydr.GetString(1);
                    del_bul_nr = mydr.GetString(2);
                    del_bul_elib = mydr.GetString(3);
                    del_cnp = mydr.GetString(4);
                    del_masina = mydr.GetString(5);
                }
                mydr.Close();
                mydr.Dispose();
                mycom.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFPrinter::LoadDelegat" + ex.ToString());
            }
        }

        /// <summary>
        /// Builds the label for the tip1 discount row: "Discount acordat: ", then TIP_DISCOUNT of
        /// the FACTURI row with that number, then "%". For example, TIP_DISCOUNT "5" gives
        /// "Discount acordat: 5%". With no row or on error only the prefix is returned. The lookup
        /// matches NR alone and passes it as a parameter.
        /// </summary>
        private string GetDiscountList(string fact_nr)
        {
            string ret = "Discount acordat: ";
            try
            {
                FbCommand mycom = vfdbcon.CreateCommand();
                mycom.CommandText = "SELECT TIP_DISCOUNT FROM FACTURI WHERE NR=@NR";
                mycom.Parameters.AddWithValue("@NR", fact_nr);
                IDataReader mydr = mycom.ExecuteReader();
                if (mydr.Read())
                {
                    ret += mydr.GetString(0) + "%";
                }
                mydr.Close();
                mydr.Dispose();
                mycom.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FacturaPrinter::GetDiscountList(" + fact_nr + ")" + ex.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Returns the whole content of AvizeDM/&lt;aviz_nr&gt;.dmf, or an empty string when the
        /// file is absent or reading fails. The path is relative, so it resolves against the
        /// process's current directory.
        /// </summary>
        private string GetDestinatiaMarfii(string aviz_nr)
        {
            string ret = "";
            string dmf_filename = "AvizeDM/" + aviz_nr + ".dmf";
            try
            {
                if (System.IO.File.Exists(dmf_filename))
                {
                    System.IO.StreamReader fil = System.IO.File.OpenText(dmf_filename);
                    string buf = "";
                    while ((buf = fil.ReadLine()) != null)
                    {
                        // ReadLine strips line endings and nothing is inserted between lines, so
                        // "Str. A" followed by "nr 3" comes back as "Str. Anr 3".
                        ret += buf;
                    }
                    fil.Close();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FacturaPrinter::GetDestinatiaMarfii(" + aviz_nr + ")" + ex.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Moves the shared cursor py down. Layout code moves it either through this helper or by
        /// assigning py directly.
        /// </summary>
        private void GoNextLine(int pix)
        {
            py += pix;
        }
        /// <summary>
        /// Builds the multi-line supplier text for invoice-style headers. Each optional part is
        /// included only when non-empty and goes on its own line, except street, number, block,
        /// stair and apartment, which share one line. When the selected work point exists, its
        /// address and contacts follow a "P.L.: " line. The capital line comes last.
        /// </summary>
        private string BuildHeaderText_My_Fact()
        {
            string ret = "C.U.I.:" + my_cui;
            string c_i_f_txt = "C.I.F.:";
            if (show_en)
            {
                c_i_f_txt = "C.I.F./Tax reg.no.:";
            }
            // just_en is tested after show_en, so when both are set the label is the English-only
            // "Tax reg.no.:". Every bilingual label in this class uses the same override order.
            if (just_en)
            {
                c_i_f_txt = "Tax reg.no.:";
            }
            if (my_cif != "")
            {
                ret += '\n' + c_i_f_txt + my_cif;
            }
            if (my_regcom != "")
            {
                ret += "\nReg.Com.:" + my_regcom;
            }
            // The address line starts even when postal code and locality are empty. Street and
            // number are appended unconditionally, so empty values only contribute spaces.
            ret += '\n';
            if (my_codpostal != "")
            {
                ret += my_codpostal + ", ";
            }
            ret += my_localitate;
            ret += " " + my_strada + " " + my_numar;
            if (my_bloc != "") ret += " Bl:" + my_bloc;
            if (my_scara != "") ret += " Sc:" + my_scara;
            if (my_apartament != "") ret += " Ap:" + my_apartament;
            ret += "\nJudet/Reg.: " + my_judet;
            if (my_telefon != "") ret += "\nTel:" + my_telefon;
            // When the trimmed bank names are identical (including both empty), both IBANs print
            // followed by a single bank line. Different banks print each IBAN followed by its own
            // bank. Banks "B1"/"B1" give IBAN, IBAN, Banca:B1; banks "B1"/"B2" give IBAN,
            // Banca:B1, IBAN, Banca:B2.
            if (my_banca.Trim() == my_banca_1.Trim())
            {// daca e in aceeasi banca folosesc cont catre cont
                if (my_iban != "") ret += "\nIBAN:" + my_iban.Trim();
                if (my_iban_1 != "") ret += "\nIBAN:" + my_iban_1.Trim();
                if (my_banca != "") ret += "\nBanca:" + my_banca.Trim();
            }
            else
            {// daca sint in banci diferite folosesc ciclu clasic
                if (my_iban != "") ret += "\nIBAN:" + my_iban.Trim();
                if (my_banca != "") ret += "\nBanca:" + my_banca.Trim();
                if (my_iban_1 != "") ret += "\nIBAN:" + my_iban_1.Trim();
                if (my_banca_1 != "") ret += "\nBanca:" + my_banca_1.Trim();
            }
            if (my_email != "") ret += "\nEmail:" + my_email.Trim();
            if (my_web != "") ret += "\nWeb:" + my_web.Trim();
            // pun datele punctului de lucru e cazul
            if (LoadDatePunctDeLucru())
            {
                // Reached only when LoadDatePunctDeLucru found the selected work point. Its street
                // line is added only when the composed street, block, stair and apartment text is
                // non-empty.
                ret += "\nP.L.: ";
                if (mypl_codpostal != "") ret += mypl_codpostal + ", ";
                ret += mypl_localitate + " Jud." + mypl_judet;
                string adresa_sediu = "";
                if (mypl_strada != "") adresa_sediu += mypl_strada + " " + mypl_numar;
                if (mypl_bloc != "") adresa_sediu += " Bl:" + mypl_bloc;
                if (mypl_scara != "") adresa_sediu += " Sc:" + mypl_scara;
                if (mypl_apartament != "") adresa_sediu += " Ap:" + mypl_apartament;
                if (adresa_sediu != "") ret += "\n" + adresa_sediu;
                if (mypl_telefon != "") ret += "\nTel:" + mypl_telefon;
                if (mypl_fax != "") ret += "\nFax:" + mypl_fax;
                if (mypl_iban != "") ret += "\nIBAN:" + mypl_iban.Trim();
                if (mypl_banca != "") ret += "\nBanca:" + mypl_banca.Trim();
                if (mypl_email != "") ret += "\nEmail:" + mypl_email.Trim();
                if (mypl_web != "") ret += "\nWeb:" + mypl_web.Trim();
            }
            if (my_capsoc != "") ret += "\nCap.soc.:" + my_capsoc.Trim();

            return ret;
        }

        /// <summary>
        /// Receipt variant of the supplier text. The identifiers share the first line, separated by
        /// spaces instead of newlines, and only the first IBAN and bank are printed. There is no
        /// work point, email or web.
        /// </summary>
        private string BuildHeaderText_My_Chit()
        {
            string ret = "C.U.I.:" + my_cui;
            string c_i_f_txt = "C.I.F.:";
            if (show_en)
            {
                c_i_f_txt = "C.I.F./Tax reg.no.:";
            }
            if (just_en)
            {
                c_i_f_txt = "Tax reg.no.:";
            }
            
            if (my_cif != "")
            {
                ret += " " + c_i_f_txt + my_cif;
            }
            if (my_regcom != "")
            {
                ret += " Reg.Com.:" + my_regcom;
            }
            ret += '\n';
            if (my_codpostal != "")
            {
                ret += my_codpostal + ", ";
            }
            ret += my_localitate;
            ret += " " + my_strada + " " + my_numar;
            if (my_bloc != "") ret += " Bl:" + my_bloc;
            if (my_scara != "") ret += " Sc:" + my_scara;
            if (my_apartament != "") ret += " Ap:" + my_apartament;
            ret += "\nJudet/Reg.: " + my_judet;
            if (my_telefon != "") ret += "\nTel:" + my_telefon;
            if (my_iban != "") ret += "\nIBAN:" + my_iban.Trim();
            if (my_banca != "") ret += "\nBanca:" + my_banca.Trim();
            if (my_capsoc != "") ret += "\nCap.Soc.:" + my_capsoc.Trim();
            return ret;
        }

        /// <summary>
        /// Customer text for invoice-style headers. Unlike the supplier text, street and number
        /// start a new line after the locality, and the CIF label has no English variant.
        /// </summary>
        private string BuildHeaderText_Client_fact()
        {
            string ret = "C.U.I.: " + ben_cui;
            if (ben_cif != "")
            {
                ret += "\nC.I.F.:" + ben_cif;
            }
            if (ben_regcom != "")
            {
                ret += "\nReg.Com.:" + ben_regcom;
            }
            
            ret += '\n';
            if (ben_codpostal != "")
            {
                ret += ben_codpostal + ", ";
            }
            ret += ben_localitate;
            ret += "\n" + ben_strada + " " + ben_numar;
            if (ben_bloc != "") ret += " Bl:" + ben_bloc;
            if (ben_scara != "") ret += " Sc:" + ben_scara;
            if (ben_apartament != "") ret += " Ap:" + ben_apartament;
            ret += "\nJudet: " + ben_judet;
            if (ben_telefon != "") ret += "\nTel:" + ben_telefon;
            if (ben_iban != "") ret += "\nIBAN:" + ben_iban.Trim();
            if (ben_banca != "") ret += "\nBanca:" + ben_banca.Trim();
            if (ben_email != "") ret += "\nEmail:" + ben_email.Trim();
            if (ben_web != "") ret += "\nWeb:" + ben_web.Trim();
            // The goods destination is appended only on "A" documents. A one-character value
            // counts as absent because the trimmed length must exceed 1.
            if (tipdocument == "A" && destinatia_marfii.Trim().Length > 1)
            {
                ret += "\nDest.marfii:" + destinatia_marfii;
            }
            return ret;
        }

        /// <summary>
        /// Single-line customer address for the receipt. Postal code, locality, street, number, the
        /// optional block, stair and apartment, and the county are joined with commas and spaces
        /// instead of newlines.
        /// </summary>
        private string BuildHeaderText_Client_chit()
        {
            string ret = "";
            if (ben_codpostal != "")
            {
                ret += ben_codpostal + ", ";
            }
            ret += ben_localitate;
            ret += ", " + ben_strada + " " + ben_numar;
            if (ben_bloc != "") ret += " Bl:" + ben_bloc;
            if (ben_scara != "") ret += " Sc:" + ben_scara;
            if (ben_apartament != "") ret += " Ap:" + ben_apartament;
            ret += " Judet: " + ben_judet;
            return ret;
        }

        /// <summary>
        /// Picks the layout builder. The same three-way model_document test appears in
        /// BuildProducts, BuildTotal, BuildTva, BuildNota, BuildSign and BuildContent, so a new
        /// tip2 model must be added to all of them.
        /// </summary>
        private void BuildHeader()
        {
            if (model_document == vfu.DOC_FACT_NEW_1 || model_document == vfu.DOC_PROF_NEW_1 || model_document == vfu.DOC_AVIZ_NEW_1)
            {
                BuildHeader_tip2();
            }
            else
            {
                BuildHeader_tip1();
            }
        }

        /// <summary>
        /// Draws the tip1 header from the current py (page_top + 5). It draws the page/copy line,
        /// then a framed two-column supplier and customer block, then the title, the series/number
        /// and the dates. The columns start at page_left + 10 and at page_mid + 100 (510). The
        /// frame's vertical sides are drawn last, because their length is known only after the
        /// taller column is measured.
        /// </summary>
        private void BuildHeader_tip1()
        {
            // linia de mijloc
            int page_mid = 410;

            string doc_name = "FACTURA PROFORMA";
            string doc_nr = nr_proforma;
            if (tipdocument == "A") 
            { 
                doc_name = "AVIZ DE INSOTIRE A MARFII";
                doc_nr = nr_aviz;
            }
            if (tipdocument == "F") 
            { 
                doc_name = "FACTURA";
                if (show_en)
                {
                    doc_name += "/INVOICE";
                }
                if (just_en)
                {
                    doc_name = "INVOICE";
                }
                doc_nr = nr_factura;
            }
            
            // The number shown in both the page line and the title line passes through
            // vfu.AddZeros, with the length taken from vfu.SET_nr_length().
            doc_nr = vfu.AddZeros(doc_nr, vfu.SET_nr_length());
            GoNextLine(5);

            // Afisez numarul paginii si al exemplarului
            string dest_str = "ORIGINAL";
            if (original == false)
            {
                dest_str = "COPIE";
                if (show_en)
                {
                    dest_str += "/COPY";
                }
                if (just_en)
                {
                    dest_str = "COPY";
                }
            }
            // For the second of two copies printed as a copy, this reads "Ex.2 din 2 COPIE". The
            // string is right-aligned by subtracting its measured width from page_right.
            string copie_exemplar = "Ex." + current_printed_copie + " din " + nr_ex + " " + dest_str;
            mypage.DrawString(seria + " " + doc_nr + " Pagina " + current_printed_page, Font_8N, brush, page_left, py);
            mypage.DrawString(copie_exemplar, Font_8N, brush, page_right - (mypage.MeasureString(copie_exemplar, Font_8N).Width), py);
            GoNextLine(15);

            // Top border of the framed block; line_y_start just below remembers this y for the
            // vertical sides.
            mypage.DrawLine(BlackPen, page_left, py, page_right, py);
            // tin linia verticala de sus
            int line_y_start = py;
            GoNextLine(2);
            // informatii despre furnizor
            string furnizor_txt = "Furnizor:";
            if (show_en)
            {
                furnizor_txt = "Furnizor/Supplier:";
            }
            if (just_en)
            {
                furnizor_txt = "Supplier:";
            }
            mypage.DrawString(furnizor_txt, Font_9I, brush, page_left + 10, py);
            // informatii peste informatiile despre client
            string client_txt = "Cumparator:";
            if (show_en)
            {
                client_txt = "Cumparator/Customer:";
            }
            if (just_en)
            {
                client_txt = "Customer:";
            }
            mypage.DrawString(client_txt, Font_9I, brush, page_mid + 100, py);
            GoNextLine(15);

            // nume firma

            mypage.DrawString(my_numefirma, Font_11B, brush, page_left + 10, py);
            // The customer name is wrapped to 250 units so it stays in the right column, and py
            // advances by the wrapped height, which may span several lines. The supplier name on
            // the left is not wrapped.
            string b_numefirma = WrapText(ben_numefirma, 250, Font_11B);
            mypage.DrawString(b_numefirma, Font_11B, brush, page_mid + 100, py);
            GoNextLine((int)mypage.MeasureString(b_numefirma, Font_11B).Height);

            string my_firm_news = BuildHeaderText_My_Fact();
            string client_news = BuildHeaderText_Client_fact();
            mypage.DrawString(my_firm_news, Font_8N, brush, page_left + 10, py);
            mypage.DrawString(client_news, Font_8N, brush, page_mid + 100, py);
            int hight1 = (int)mypage.MeasureString(my_firm_news, Font_8N).Height;
            int hight2 = (int)mypage.MeasureString(client_news, Font_8N).Height;
            // Both address blocks start at the same y, so the cursor moves by the taller one.
            // Heights of 110 and 95 advance py by 110.
            if (hight1 > hight2)
            {
                GoNextLine(hight1);
            }
            else
            {
                GoNextLine(hight2);
            }

            GoNextLine(5);
            mypage.DrawString(doc_name, Font_14B, brush, page_left + 10, py);
            GoNextLine(22);
            mypage.DrawString("Seria: " + seria + "  Nr: " + doc_nr, Font_11N, brush, page_left + 10, py);
            GoNextLine(18);
            // The issue date uses vfu.fullclientdateformat and the due date vfu.clientdateformat.
            // They are concatenated with no separator before "Scadent: ".
            mypage.DrawString("Data:" + data_emiterii.ToString(vfu.fullclientdateformat) + "Scadent: " + data_platii.ToString(vfu.clientdateformat), Font_9N, brush, page_left + 10, py);
            GoNextLine(23);
            // Bottom of the framed block. The left and right verticals run from line_y_start down
            // to here, and the product table begins at this y.
            int line_y_end = py;
            // pun linia verticala stanga
            mypage.DrawLine(BlackPen, page_left, line_y_start, page_left, line_y_end);
            // pun linia verticala dreapta
            mypage.DrawLine(BlackPen, page_right, line_y_start, page_right, line_y_end);
        }
        /// <summary>
        /// Draws the tip2 header at fixed positions that ignore page_top. The supplier column
        /// starts at y=30 on the left, with the title, series/number and issue date below it. The
        /// customer block sits at fixed x=page_left+400, y=180. py then continues 10 units below
        /// whichever column ended lower. The page/copy line is drawn last, at y=20 above everything
        /// else.
        /// </summary>
        private void BuildHeader_tip2()
        {
            py = 30;

            // nume firma
            string furnizor_txt = "Furnizor:";
            if (show_en)
            {
                furnizor_txt = "Furnizor/Supplier:";
            }
            if (just_en)
            {
                furnizor_txt = "Supplier:";
            }
            mypage.DrawString(furnizor_txt, Font_9I, brush, page_left + 3, py);
            GoNextLine((int)mypage.MeasureString(furnizor_txt, Font_9I).Height);
            mypage.DrawString(my_numefirma, Font_11B, brush, page_left + 3, py);
            GoNextLine((int)mypage.MeasureString(my_numefirma, Font_11B).Height);
            string my_firm_news = BuildHeaderText_My_Fact();
            mypage.DrawString(my_firm_news, Font_8N, brush, page_left + 3, py);
            // 22 extra units separate the supplier text from the document title.
            GoNextLine((int)mypage.MeasureString(my_firm_news, Font_8N).Height + 22);

            string doc_name = "FACTURA PROFORMA";
            string doc_nr = nr_proforma;
            if (tipdocument == "A")
            {
                doc_name = "AVIZ DE INSOTIRE A MARFII";
                doc_nr = nr_aviz;
            }
            if (tipdocument == "F")
            {
                doc_name = "FACTURA";
                if (show_en)
                {
                    doc_name += "/INVOICE";
                }
                if (just_en)
                {
                    doc_name = "INVOICE";
                }
                doc_nr = nr_factura;
            }
            doc_nr = vfu.AddZeros(doc_nr, vfu.SET_nr_length());
            // Numele facturii
            mypage.DrawString(doc_name, Font_14B, brush, page_left + 30, py);
            GoNextLine((int)mypage.MeasureString(doc_name, Font_14B).Height + 2);
            // Seria si numarul facturii
            px = page_left + 30;
            // The labels use 9-point text shifted down 3 units, while series and number use bold
            // 11-point, so the mixed sizes sit on one visual line. px advances by each measured
            // width so the pieces follow each other.
            mypage.DrawString("Seria: ", Font_9N, brush, px, py + 3);
            px += (int)(mypage.MeasureString("Seria: ", Font_9N).Width);
            mypage.DrawString(seria, Font_11B, brush, px, py);
            px += (int)(mypage.MeasureString(seria, Font_11B).Width);
            mypage.DrawString(" Nr: ", Font_9N, brush, px, py + 3);
            px += (int)(mypage.MeasureString(" Nr: ", Font_9N).Width);
            mypage.DrawString(doc_nr, Font_11B, brush, px, py);
            px = page_left + 30;
            // The line height comes from a 14-point "X", which is taller than any piece on the
            // series line.
            GoNextLine((int)mypage.MeasureString("X", Font_14B).Height);
            // Data facturii
            mypage.DrawString("Data emiterii: ", Font_9B, brush, px, py);
            px += (int)mypage.MeasureString("Data emiterii: ", Font_9B).Width;
            doc_name = data_emiterii.ToString(vfu.fullclientdateformat);
            mypage.DrawString(doc_name, Font_9N, brush, px, py);
            GoNextLine((int)mypage.MeasureString("X", Font_9N).Height);
            // Remembers where the left column ends before py jumps to the customer block.
            int py_avail_ref = py;

            // informatii despre client
            px = page_left + 400;
            // Fixed y for the customer block, independent of how tall the supplier column is.
            py = 180;
            // informatii peste informatiile despre client
            string client_txt = "Cumparator:";
            if (show_en)
            {
                client_txt = "Cumparator/Customer:";
            }
            if (just_en)
            {
                client_txt = "Customer:";
            }
            mypage.DrawString(client_txt, Font_9I, brush, px, py);
            GoNextLine((int)mypage.MeasureString(client_txt, Font_9I).Height);
            // nume client
            string b_numefirma = WrapText(ben_numefirma, 340, Font_11B);
            mypage.DrawString(b_numefirma, Font_11B, brush, px, py);
            GoNextLine((int)mypage.MeasureString(b_numefirma, Font_11B).Height);
            // adresa de facturare client
            string client_news = BuildHeaderText_Client_fact();
            mypage.DrawString(client_news, Font_8N, brush, px, py);
            GoNextLine((int)mypage.MeasureString(client_news, Font_8N).Height);

            // fin ce e mai jos
            if (py > py_avail_ref) py_avail_ref = py;
            // py becomes the lower of the two column ends. A left column ending at 240 and a right
            // one at 300 give 300, and 10 more units are added before the product table.
            py = py_avail_ref;
            GoNextLine(10);

            // inca o data mai sus, scriu ORIGINAL si nr. pag. si ex.
            string dest_str = "ORIGINAL";
            if (original == false)
            {
                dest_str = "COPIE";
                if (show_en)
                {
                    dest_str += "/COPY";
                }
                if (just_en)
                {
                    dest_str = "COPY";
                }
            }
            string copie_exemplar = "Ex." + current_printed_copie + " din " + nr_ex + " " + dest_str;
            // Drawn at y=20 rather than at py, so it sits above the header whatever the cursor
            // position.
            mypage.DrawString(seria + " " + doc_nr + " Pagina " + current_printed_page, Font_8N, brush, page_left, 20);
            mypage.DrawString(copie_exemplar, Font_8N, brush, page_right - (mypage.MeasureString(copie_exemplar, Font_8N).Width), 20);

            
        }

        /// <summary>
        /// Returns true when a product row did not fit and the page must end. Returns false once
        /// the list is exhausted, after which BuildContent marks all products as printed.
        /// </summary>
        private bool BuildProducts()
        {
            if (model_document == vfu.DOC_FACT_NEW_1 || model_document == vfu.DOC_PROF_NEW_1 || model_document == vfu.DOC_AVIZ_NEW_1)
            {
                return BuildProducts_tip2();
            }
            else
            {
                return BuildProducts_tip1();
            }
        }

        /// <summary>
        /// Draws the tip1 product table, with column x positions as offsets from page_left that
        /// shift right when vfu.SET_hide_brut() hides the gross columns. Rows come from the *_PROD
        /// table of the current document, skipping the first products_printed rows that earlier
        /// pages drew. A row reaching my_ref_py - 5 ends the page with true. Otherwise the table is
        /// closed, separators are drawn down to my_ref_py, py is left there and false is returned.
        /// </summary>
        private bool BuildProducts_tip1()
        {
            int nr_loop_products = 0;
            bool next_p_page = false;
            // Read on each call, so the column layout follows the current setting rather than a
            // value cached at construction.
            bool hide_brut = vfu.SET_hide_brut();

            // pozitia separatorului vertical 1
            int page_poz1_1 = page_left + 0;
            // pozitia separatorului vertical 2
            int page_poz2_1 = page_left + 11;
            // pozitia separatorului vertical 3
            int page_poz3_1 = page_left + 35;
            // pozitia separatorului vertical 4
            int page_poz4_1 = page_left + 325;
            // pozitia separatorului vertical 5
            int page_poz5_1 = page_left + 355;
            // pozitia separatorului vertical 6
            int page_poz6_1 = page_left + 394;
            // pozitia separatorului vertical 7
            int page_poz7_1 = page_left + 453;
            // pozitia separatorului vertical 8
            int page_poz8_1 = page_left + 512;
            // pozitia separatorului vertical 9
            int page_poz9_1 = page_left + 538;
            // pozitia separatorului vertical 10
            int page_poz10_1 = page_left + 610;
            // pozitia separatorului vertical 11
            int page_poz11_1 = page_left + 575;
            // pozitia separatorului vertical 12
            int page_poz12_1 = page_left + 711;
            // Hiding the gross columns frees space: the unit price, value and VAT columns move
            // right, and page_poz10_1 becomes the last separator at page_left + 711.
            if (hide_brut)
            {
                page_poz6_1 = page_left + 440;
                page_poz7_1 = page_left + 520;
                page_poz8_1 = page_left + 600;
                page_poz9_1 = page_left + 650;
                page_poz10_1 = page_left + 711;
                v_nr_car_nume_produs = 60;
            }

            int py_linie_sus = py;
            // Fixed relative to the table top. The currency caption goes 12 units above it, and
            // BuildTva later places the VAT summary 15 units above that.
            tvaline_start_y_tip1 = py_linie_sus - 12;

            // When the customer is set to show discounts separately and the document is "F", rows
            // show the net price minus the discount, and the discount totals accumulate for the
            // summary row.
            bool afiseaza_discount = vfu.AfiseazaDiscountSeparatPeFactura(beneficiar_id);
                        
        // Spatiul folosit de produse
        // linie sus
            mypage.DrawLine(BlackPen, page_left, py, page_right, py);
            GoNextLine(2);
        // pun coloanele in sus
            mypage.DrawString("*", Font_8B, brush, page_poz1_1 + 2, py);
            mypage.DrawString("Poz.", Font_8B, brush, page_poz2_1 + 1, py);
            string txt_den = "Denumire";
            if (show_en)
            {
                txt_den = "Denumire/Description";
            }
            if (just_en)
            {
                txt_den = "Description";
            }
            mypage.DrawString(txt_den, Font_8B, brush, page_poz3_1 + 3, py);
            string txt_um = "U.M.";
            if (show_en)
            {
                txt_um = "U.M.\nUnit";
            }
            if (just_en)
            {
                txt_um = "Unit";
            }
            mypage.DrawString(txt_um, Font_8B, brush, page_poz4_1 + 2, py);
            
            string txt_um_net = "Pret unitar";
            if (show_en)
            {
                txt_um_net = "Pret unitar\nNet/Unit";
            }
            if (just_en)
            {
                txt_um_net = "Net/Unit";
            }
            string txt_cant = "Cant.";
            if (show_en)
            {
                txt_cant = "Cant.\nQty";
            }
            if (just_en)
            {
                txt_cant = "Qty";
            }
            mypage.DrawString(txt_cant, Font_8B, brush, page_poz5_1 + 3, py);
            mypage.DrawString(txt_um_net, Font_8B, brush, page_poz6_1 + 3, py);
            mypage.DrawString("Valoare", Font_8B, brush, page_poz7_1 + 3, py);
            // Currency caption above the unit price column, for example "- EUR -" when
            // vfu.ExchangeId is "eur". It is drawn at tvaline_start_y_tip1, outside the table.
            mypage.DrawString("- " + vfu.ExchangeId.ToUpper() + " -", Font_8B, brush, page_poz6_1 + 3, tvaline_start_y_tip1);
            string txt_tva = "TVA";
            if (show_en)
            {
                txt_tva = "TVA\nVAT";
            }
            if (just_en)
            {
                txt_tva = "VAT";
            }
            mypage.DrawString(txt_tva, Font_8B, brush, page_poz9_1 + 3, py);
            if (hide_brut == false)
            {
                string txt_br = "Br./buc";
                if (show_en)
                {
                    txt_br = "Br./buc\nBr./Unit";
                }
                if (just_en)
                {
                    txt_br = "Br./Unit";
                }
                mypage.DrawString(txt_br, Font_8B, brush, page_poz10_1 + 3, py);
                mypage.DrawString("Br./total", Font_8B, brush, page_poz12_1 - 30, py);
                v_nr_car_nume_produs = 60;
            }
            int hy = py;
            // Bilingual labels contain "\n", so show_en adds a second 15-unit header line before
            // the lower border.
            GoNextLine(15);
            if (show_en)
            {
                GoNextLine(15);
            }
        // linie jos
            mypage.DrawLine(BlackPen, page_left, py, page_right, py);
            GoNextLine(2);

            // end of header
            // spatiul ramas pentru a pune semnatura si restul necesar
            int my_ref_py = page_bottom - 50;
            // incerc sa numar ce si cate produse am de facut pozitie
            FbCommand mycom = vfdbcon.CreateCommand();
            // my_ref_py (page_bottom - 50 = 960) is the lowest y for product rows, so each row
            // must end before 955. The "F" query also reads NUMEPROD as a ninth column, which the
            // loop detects through FieldCount.
            string cmdtext = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA,DISCOUNT_VIZIBIL,TVA_VAL,UM_IDX  FROM PROFORME_PROD WHERE PROF_ID=" + id_proforma;
            if (tipdocument == "A")
            {
                cmdtext = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA,DISCOUNT_VIZIBIL,TVA_VAL,UM_IDX  FROM AVIZE_PROD WHERE AVIZ_ID=" + id_aviz;
            }
            if (tipdocument == "F")
            {
                cmdtext = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA,DISCOUNT_VIZIBIL,TVA_VAL,UM_IDX,NUMEPROD  FROM FACTURI_PROD WHERE FACT_ID=" + id_factura;
                // For a paid invoice with plata_id 99 when receipts on invoices are enabled, 200
                // more units are reserved and the limit becomes 760. Table and totals then end
                // near 848, above the receipt that BuildContent places at page_bottom - 150 (860).
                if (plata_id == 99 && vfu.SET_chitanta_pe_factura() && achitat == "YES") my_ref_py -= 200;
            }
            mycom.CommandText = cmdtext;
            IDataReader mydr = mycom.ExecuteReader();
            // Every page reads all rows of the document. Rows up to products_printed are only
            // counted, which keeps the row numbers and the skipping in step.
            while (mydr.Read())
            {
                nr_loop_products++;
                line_counter_index++;
                // Once nr_loop_products passes products_printed, every later row is drawn. With
                // products_printed 25, rows 1 to 25 are skipped and row 26 is the first drawn on
                // this page.
                if (nr_loop_products > products_printed)
                {
                    next_p_page = true;
                }
                if (next_p_page == true)
                {
                    string p_id = mydr.GetString(0); // ProdId
                    decimal cant = mydr.GetDecimal(1); // cantitate
                    // Quantities are rounded to 3 decimals away from zero before being totalled
                    // and printed, so 1.2345 becomes 1.235.
                    cant = Math.Round(cant,3, MidpointRounding.AwayFromZero);
                    total_product_counter += cant;
                    int tva_id = mydr.GetInt32(2); // tva_id
                    decimal pret_orig = mydr.GetDecimal(3); // pret_orig
                    decimal pret_final_fara_tva = mydr.GetDecimal(4); // pret_final_fara_tva
                    decimal discount_doc = mydr.GetDecimal(5); // discountul vizibil pe document
                    decimal tva_val = mydr.GetDecimal(6);
                    int p_um_idx = mydr.GetInt32(7);
                    string disc_prod_name = "";                    
                    // Only the "F" query has a ninth column. A NULL or empty stored name falls
                    // back to vfu.GetNumeProdus(p_id).
                    if (mydr.FieldCount > 8 && !mydr.IsDBNull(8)) disc_prod_name = mydr.GetString(8);

                    // Mai intii iau denumirile materialelor NU in forcach-ul de mai sus
                    if (disc_prod_name == "") disc_prod_name = vfu.GetNumeProdus(p_id);

                    string disc_prod_ext_code = p_id;
                    // On invoices for customers flagged by vfu.AfiseazaCodClientPeFactura, the
                    // product code is replaced by the customer's own code from
                    // vfu.GetCodDistribuitor.
                    if (vfu.AfiseazaCodClientPeFactura(beneficiar_id) && tipdocument == "F")
                    {//inlocuiesc codul in document cu codul extern, furnizat de client
                        disc_prod_ext_code = vfu.GetCodDistribuitor(p_id, beneficiar_id);
                        
                    }
                    // Codes starting with "A" are not printed. Any other non-empty code prefixes
                    // the name in brackets: code "P12" with name "Bolt" gives "[P12] Bolt". The
                    // Length test skips an empty code before Substring is called.
                    if (disc_prod_ext_code.Length>0 && disc_prod_ext_code.Substring(0, 1) != "A")
                    {//nu mai pun codul intern
                            disc_prod_name = "[" + disc_prod_ext_code + "] " + disc_prod_name;
                    }
                    // The result of vfu.SplitString is split on '#' and rejoined with newlines, so
                    // each '#' becomes a printed line break inside the name cell.
                    string[] slab = vfu.SplitString(disc_prod_name, v_nr_car_nume_produs).Split(diez_separator);
                    string ext_disc_prod_name = slab[0];
                    if (slab.Length > 1)
                    {
                        for (int nf = 1; nf < slab.Length; nf++)
                        {
                            ext_disc_prod_name = ext_disc_prod_name + "\n" + slab[nf];
                        }
                    }
                    // Row height is the taller of the wrapped name and the code, both measured in
                    // Font_8N. It drives both the fit test and the advance of py.
                    int doc_residual_height = (int)mypage.MeasureString(ext_disc_prod_name, Font_8N).Height;
                    int doc_residual_height2 = (int)mypage.MeasureString(disc_prod_ext_code, Font_8N).Height;
                    if (doc_residual_height2 > doc_residual_height)
                    {
                        doc_residual_height = doc_residual_height2;
                    }
                    // test if product row is within the outer border
                    if (py + doc_residual_height >= my_ref_py - 5)
                    {
                        // linie sus
                        mypage.DrawLine(BlackPen, page_left, py, page_right, py);
                        GoNextLine(2);

                        // The row that did not fit is not counted in products_printed, so the next
                        // page skips exactly the drawn rows and starts with this one. The
                        // horizontal line just drawn closes the table on this page.
                        next_p_page = false;
                        mycom.Dispose();
                        mydr.Close();
                        mydr.Dispose();
                        return true;
                    }

                    // Counted before drawing; from this point the row belongs to this page.
                    products_printed++;
                    // aflu care e numele Unitatii de Masura
                    string um_den = vfu.GetNumeScurtUM(p_um_idx);
                    decimal ftva = vfu.GetValueTva(tva_id);
                    decimal doc_total_net = pret_final_fara_tva;
                    // Example: net 10.00, discount 2.00, quantity 3 and ftva 19 show a net of
                    // 8.00. They add 6.00 to discount_total_fara_tva and 1.14 to
                    // discount_total_tva.
                    if (afiseaza_discount && tipdocument == "F")
                    {
                        doc_total_net = pret_final_fara_tva - discount_doc;
                        decimal dtn = discount_doc * cant;
                        decimal dtt = dtn * ftva / 100;
                        discount_total_fara_tva += dtn;
                        discount_total_tva += dtt;
                    }
                    // Row values come from the vfu.CALC_* helpers using the stored final net
                    // price. Each printed value is rounded to 2 decimals away from zero before
                    // vfu.ZeroFormatNumber formats it, so 12.345 becomes 12.35.
                    decimal my_rand_valoare_vanzare_prod = vfu.CALC_GetTotalNetValueProd(pret_final_fara_tva, cant);
                    decimal my_rand_valoare_tva_prod = vfu.CALC_GetTotalTvaValueProd(pret_final_fara_tva, ftva, cant);
                    decimal my_rand_valoare_vanzare_prod_unit = vfu.CALC_GetBrutValueProd(pret_final_fara_tva, ftva);
                    decimal my_rand_valoare_vanzare_prod_tot = vfu.CALC_GetTotalBrutValueProd(pret_final_fara_tva, ftva, cant);

                    // The position number is right-aligned 3 units left of the name column's
                    // separator.
                    mypage.DrawString(line_counter_index.ToString(), Font_8N, brush, page_poz3_1 - mypage.MeasureString(line_counter_index.ToString(), Font_8N).Width - 3, py);
                    mypage.DrawString(ext_disc_prod_name, Font_8N, brush, page_poz3_1 + 3, py);
                    mypage.DrawString(um_den, Font_8N, brush, page_poz4_1 + 3, py);
                    // The quantity is right-aligned against page_poz6_1.
                    mypage.DrawString(Math.Round(cant, 3, MidpointRounding.AwayFromZero).ToString(), Font_8N, brush, page_poz6_1 - (mypage.MeasureString(cant.ToString(), Font_8N).Width) - 3, py);
                    // Price, value and VAT cells stay blank only on "A" documents with the
                    // price-hiding setting on.
                    if (tipdocument != "A" || !ascunde_preturi_aviz)
                    {
                        string docstring0 = vfu.ZeroFormatNumber(Math.Round(doc_total_net, 2, MidpointRounding.AwayFromZero).ToString(), 2);
                        mypage.DrawString(docstring0, Font_8N, brush, page_poz7_1 - (mypage.MeasureString(docstring0, Font_8N).Width) - 3, py);
                        string docstring = vfu.ZeroFormatNumber(Math.Round(my_rand_valoare_vanzare_prod, 2, MidpointRounding.AwayFromZero).ToString(), 2);
                        mypage.DrawString(docstring, Font_8N, brush, page_poz9_1 - (mypage.MeasureString(docstring, Font_8N).Width) - 3, py);
                        string docstring2 = vfu.ZeroFormatNumber(Math.Round(my_rand_valoare_tva_prod, 2, MidpointRounding.AwayFromZero).ToString(), 2);
                        // With gross columns shown, the VAT value sits before page_poz10_1 and the
                        // unit and total gross follow. Without them, the VAT value moves to the
                        // right page edge.
                        if (hide_brut == false)
                        {
                            mypage.DrawString(docstring2, Font_8N, brush, page_poz10_1 - (mypage.MeasureString(docstring2, Font_8N).Width) - 3, py);
                            string docstring3 = vfu.ZeroFormatNumber(Math.Round(my_rand_valoare_vanzare_prod_unit, 2, MidpointRounding.AwayFromZero).ToString(), 2); ;
                            mypage.DrawString(docstring3, Font_8N, brush, page_poz12_1 - 30 - (mypage.MeasureString(docstring3, Font_8N).Width) - 3, py);
                            string docstring4 = vfu.ZeroFormatNumber(Math.Round(my_rand_valoare_vanzare_prod_tot, 2, MidpointRounding.AwayFromZero).ToString(), 2); ;
                            mypage.DrawString(docstring4, Font_8N, brush, page_right - (mypage.MeasureString(docstring4, Font_8N).Width) - 3, py);
                        }
                        else
                        {
                            mypage.DrawString(docstring2, Font_8N, brush, page_right - (mypage.MeasureString(docstring2, Font_8N).Width) - 3, py);
                        }
                    }
                    GoNextLine(doc_residual_height);
                    
                }

            }
            mydr.Close();
            mydr.Dispose();
            mycom.Dispose();

            // next_p_page is true only if some row past products_printed was read, so an empty
            // document gets no discount row. Otherwise the row appears on the page that finishes
            // the list.
            if (next_p_page)
            {
                if (afiseaza_discount && tipdocument == "F")
                {
                    mypage.DrawString(GetDiscountList(nr_factura), Font_8N, brush, page_poz1_1 + 3, py);
                    string docstring = vfu.ZeroFormatNumber(discount_total_fara_tva.ToString(), 2);
                    mypage.DrawString(docstring, Font_8N, brush, page_poz8_1 - (mypage.MeasureString(docstring, Font_8N).Width) + 3, py);
                    string docstring2 = vfu.ZeroFormatNumber(discount_total_tva.ToString(), 2);
                    mypage.DrawString(docstring2, Font_8N, brush, page_poz10_1 - (mypage.MeasureString(docstring2, Font_8N).Width) + 3, py);
                    string docstring3 = vfu.ZeroFormatNumber((discount_total_fara_tva + discount_total_tva).ToString(), 2);
                    mypage.DrawString(docstring3, Font_8N, brush, page_poz12_1 - (mypage.MeasureString(docstring3, Font_8N).Width) + 3, py);
                    mypage.DrawString(vfu.ExchangeId, Font_8N, brush, page_poz12_1, py);
                    GoNextLine(25);

                    // inchid casutele
                    mypage.DrawLine(BlackPen, page_right, py - 25, page_right, py);
                }
            }
            // linie jos
            mypage.DrawLine(BlackPen, page_left, py, page_right, py);
            GoNextLine(2);
            // The tip1 note starts 20 units below the table's closing line, recorded here before
            // py jumps to my_ref_py.
            nota_start_y_tip1 = py + 20;
            py = my_ref_py;
            // drawing lines
            mypage.DrawLine(BlackPen, page_poz1_1, py_linie_sus, page_poz1_1, py);
            // The separators run from the table top to my_ref_py, so the frame reaches the same
            // depth however many rows were drawn. page_poz8_1 gets no separator here.
            mypage.DrawLine(BlackPen, page_poz2_1, py_linie_sus, page_poz2_1, py);
            mypage.DrawLine(BlackPen, page_poz3_1, py_linie_sus, page_poz3_1, py);
            mypage.DrawLine(BlackPen, page_poz4_1, py_linie_sus, page_poz4_1, py);
            mypage.DrawLine(BlackPen, page_poz5_1, py_linie_sus, page_poz5_1, py);
            mypage.DrawLine(BlackPen, page_poz6_1, py_linie_sus, page_poz6_1, py);
            mypage.DrawLine(BlackPen, page_poz7_1, py_linie_sus, page_poz7_1, py);
            mypage.DrawLine(BlackPen, page_poz9_1, py_linie_sus, page_poz9_1, py);
            if (hide_brut == false)
            {
                mypage.DrawLine(BlackPen, page_poz10_1, py_linie_sus, page_poz10_1, py);
                mypage.DrawLine(BlackPen, page_poz12_1 - 30, py_linie_sus, page_poz12_1 - 30, py);
            }
            mypage.DrawLine(BlackPen, page_right, py_linie_sus, page_right, py);
            // false tells BuildContent that the product list is complete for this copy.
            return false;
        }
        /// <summary>
        /// Draws the tip2 product table. Unlike tip1, each row draws its own vertical separators,
        /// so the table is only as tall as its rows and can fill down to page_bottom - 5. A first
        /// query counts the document's rows. The second reads them together with the gross price
        /// BRUT, which drives the row VAT. Returns true when a row does not fit, false when all
        /// remaining rows were drawn.
        /// </summary>
        private bool BuildProducts_tip2()
        {
            int nr_loop_products = 0;
            bool next_p_page = false;
            bool hide_brut = vfu.SET_hide_brut();

            // pozitia separatorului vertical 1
            int page_poz1_1 = page_left + 0;
            // pozitia separatorului vertical 2
            int page_poz2_1 = page_left + 11;
            // pozitia separatorului vertical 3
            int page_poz3_1 = page_left + 35;
            // pozitia separatorului vertical 4
            int page_poz4_1 = page_left + 340;
            // pozitia separatorului vertical 5
            int page_poz5_1 = page_left + 373;
            // pozitia separatorului vertical 6
            int page_poz6_1 = page_left + 416;
            // pozitia separatorului vertical 7
            int page_poz7_1 = page_left + 495;
            // pozitia separatorului vertical 8
            int page_poz8_1 = page_left + 549;
            // pozitia separatorului vertical 9
            int page_poz9_1 = page_left + 589;
            // pozitia separatorului vertical 10
            int page_poz10_1 = page_left + 641;
            // pozitia separatorului vertical 12
            int page_poz12_1 = page_left + 696;
            // Name width limit: 47 characters with gross columns, 60 when they are hidden and the
            // other columns move right. In that case page_poz10_1 coincides with page_right.
            v_nr_car_nume_produs = 47;
            if (hide_brut)
            {
                page_poz4_1 = page_left + 442;
                page_poz5_1 = page_left + 475;
                page_poz6_1 = page_left + 515;
                page_poz7_1 = page_left + 582;
                page_poz8_1 = page_left + 646;
                page_poz9_1 = page_left + 686;
                page_poz10_1 = page_right;
                v_nr_car_nume_produs = 60;
            }

        // Spatiul folosit de produse
        // linie sus
            mypage.DrawLine(BlackPen, page_left, py, page_right, py);
            GoNextLine(2);
        // pun coloanele in sus
            mypage.DrawString("*", Font_8B, brush, page_poz1_1 + 2, py);
            mypage.DrawString("Poz.", Font_8B, brush, page_poz2_1 + 1, py);
            string txt_den = "Denumire produselor si serviciilor";
            if (show_en)
            {
                txt_den = "Denumire/Description";
            }
            if (just_en)
            {
                txt_den = "Description";
            }
            mypage.DrawString(txt_den, Font_8B, brush, page_poz3_1 + 3, py);
            string txt_um = "U.M.";
            if (show_en)
            {
                txt_um = "U.M.\nUnit";
            }
            if (just_en)
            {
                txt_um = "Unit";
            }
            mypage.DrawString(txt_um, Font_8B, brush, page_poz4_1 + 2, py);
            string txt_cant = "Cant.";
            if (show_en)
            {
                txt_cant = "Cant.\nQty";
            }
            if (just_en)
            {
                txt_cant = "Qty";
            }
            mypage.DrawString(txt_cant, Font_8B, brush, page_poz5_1 + 3, py);
            string txt_um_net = "Net/buc";
            if (show_en)
            {
                txt_um_net = "Net/buc\nNet/Unit";
            }
            if (just_en)
            {
                txt_um_net = "Net/Unit";
            }
            mypage.DrawString(txt_um_net, Font_8B, brush, page_poz6_1 + 3, py);
            mypage.DrawString("Net/total", Font_8B, brush, page_poz7_1 + 3, py);
            string txt_tva = "TVA%";
            if (show_en)
            {
                txt_tva = "TVA%\nVAT%";
            }
            if (just_en)
            {
                txt_tva = "VAT%";
            }
            mypage.DrawString(txt_tva, Font_8B, brush, page_poz8_1 + 2, py);
            string txt_tva_val = "TVA val";
            if (show_en)
            {
                txt_tva_val = "TVA val\nVAT val";
            }
            if (just_en)
            {
                txt_tva_val = "VAT val";
            }
            mypage.DrawString(txt_tva_val, Font_8B, brush, page_poz9_1 + 3, py);
            if (hide_brut == false)
            {
                string txt_br = "Br./buc";
                if (show_en)
                {
                    txt_br = "Br./buc\nBr./Unit";
                }
                if (just_en)
                {
                    txt_br = "Br./Unit";
                }
                mypage.DrawString(txt_br, Font_8B, brush, page_poz10_1 + 3, py);
                mypage.DrawString("Br./total", Font_8B, brush, page_poz12_1 + 3, py);
            }
            int hy = py;
            GoNextLine(15);
            if (show_en)
            {
                GoNextLine(15);
            }
            // desenez separatoarele de linii
            mypage.DrawLine(BlackPen, page_poz1_1, hy, page_poz1_1, py);
            // Header separators run from hy, the top of the header text, to the current py, so
            // they frame just the header cells.
            mypage.DrawLine(BlackPen, page_poz2_1, hy, page_poz2_1, py);
            mypage.DrawLine(BlackPen, page_poz3_1, hy, page_poz3_1, py);
            mypage.DrawLine(BlackPen, page_poz4_1, hy, page_poz4_1, py);
            mypage.DrawLine(BlackPen, page_poz5_1, hy, page_poz5_1, py);
            mypage.DrawLine(BlackPen, page_poz6_1, hy, page_poz6_1, py);
            mypage.DrawLine(BlackPen, page_poz7_1, hy, page_poz7_1, py);
            mypage.DrawLine(BlackPen, page_poz8_1, hy, page_poz8_1, py);
            mypage.DrawLine(BlackPen, page_poz9_1, hy, page_poz9_1, py);
            if (hide_brut == false)
            {
                mypage.DrawLine(BlackPen, page_poz10_1, hy, page_poz10_1, py);
                mypage.DrawLine(BlackPen, page_poz12_1, hy, page_poz12_1, py);
            }
            mypage.DrawLine(BlackPen, page_right, hy, page_right, py);
        // linie jos
            mypage.DrawLine(BlackPen, page_left, py, page_right, py);
            GoNextLine(2);

            // end of header

            // incerc sa numar ce si cate produse am de facut pozitie
            int nr_tot_rec = 0;
            // nr_tot_rec is the document's total row count; it is used only to recognise
            // single-row documents below.
            FbCommand mycom = vfdbcon.CreateCommand();
            string cmdtext = "SELECT PROD_ID FROM PROFORME_PROD WHERE PROF_ID=" + id_proforma;
            if (tipdocument == "A")
            {
                cmdtext = "SELECT PROD_ID FROM AVIZE_PROD WHERE AVIZ_ID=" + id_aviz;
            }
            if (tipdocument == "F")
            {
                cmdtext = "SELECT PROD_ID FROM FACTURI_PROD WHERE FACT_ID=" + id_factura;
            }
            mycom.CommandText = cmdtext;
            IDataReader mydr = mycom.ExecuteReader();
            while (mydr.Read())
            {
                nr_tot_rec++;
            }
            mydr.Close();
            mydr.Dispose();
            mycom.Dispose();

            // End numaratoare

            mycom = vfdbcon.CreateCommand();
            // The empty-string tenth column gives all three queries the same column count, so
            // index 9 can always be read as the stored name. For "P" and "A" it is empty, and the
            // name comes from vfu.GetNumeProdus.
            cmdtext = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA,DISCOUNT_VIZIBIL,TVA_VAL,UM_IDX,BRUT,''  FROM PROFORME_PROD WHERE PROF_ID=" + id_proforma;
            if (tipdocument == "A")
            {
                cmdtext = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA,DISCOUNT_VIZIBIL,TVA_VAL,UM_IDX,BRUT,''  FROM AVIZE_PROD WHERE AVIZ_ID=" + id_aviz;
            }
            if (tipdocument == "F")
            {
                cmdtext = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA,DISCOUNT_VIZIBIL,TVA_VAL,UM_IDX,BRUT,NUMEPROD FROM FACTURI_PROD WHERE FACT_ID=" + id_factura;
            }
            mycom.CommandText = cmdtext;
            mydr = mycom.ExecuteReader();
            while (mydr.Read())
            {
                nr_loop_products++;
                line_counter_index++;
                if (nr_loop_products > products_printed)
                {
                    next_p_page = true;
                }
                if (next_p_page == true)
                {
                    string p_id = mydr.GetString(0); // ProdId
                    decimal cant = mydr.GetDecimal(1); // cantitate
                    cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                    total_product_counter += cant;
                    int tva_id = mydr.GetInt32(2); // tva_id
                    decimal pret_orig = mydr.GetDecimal(3); // pret_orig
                    decimal pret_final_fara_tva = mydr.GetDecimal(4); // pret_final_fara_tva
                    decimal discount_doc = mydr.GetDecimal(5); // discountul vizibil pe document
                    decimal tva_val = mydr.GetDecimal(6);
                    int p_um_idx = mydr.GetInt32(7);
                    // A NULL BRUT leaves the gross at 0, and the row VAT below is computed from
                    // p_brut * cant.
                    decimal p_brut = 0;
                    if (!mydr.IsDBNull(8)) p_brut = mydr.GetDecimal(8);
                    string disc_prod_name = "";
                    if (!mydr.IsDBNull(9)) disc_prod_name = mydr.GetString(9);

                    // Mai intii iau denumirile materialelor NU in forcach-ul de mai sus
                    if (disc_prod_name == "") disc_prod_name = vfu.GetNumeProdus(p_id);

                    string disc_prod_ext_code = p_id;

                    // tip2 never substitutes the customer's own product code. Only the "A"-prefix
                    // rule decides whether the internal code is shown.
                    if (disc_prod_ext_code.Length > 0 && disc_prod_ext_code.Substring(0, 1) != "A")
                    {//nu mai pun codul intern
                            disc_prod_name = "[" + disc_prod_ext_code + "] " + disc_prod_name;
                    }
                    string[] slab = vfu.SplitString(disc_prod_name, v_nr_car_nume_produs).Split(diez_separator);
                    string ext_disc_prod_name = slab[0];
                    if (slab.Length > 1)
                    {
                        for (int nf = 1; nf < slab.Length; nf++)
                        {
                            ext_disc_prod_name = ext_disc_prod_name + "\n" + slab[nf];
                        }
                    }
                    int doc_residual_height = (int)mypage.MeasureString(ext_disc_prod_name, Font_8N).Height;
                    int doc_residual_height2 = (int)mypage.MeasureString(disc_prod_ext_code, Font_8N).Height;
                    if (doc_residual_height2 > doc_residual_height)
                    {
                        doc_residual_height = doc_residual_height2;
                    }
                    // test if product row is within the outer border
                    if (py + doc_residual_height >= page_bottom - 5)
                    {
                        // linie sus
                        mypage.DrawLine(BlackPen, page_left, py, page_right, py);
                        GoNextLine(2);

                        // The unprinted row stays uncounted, so the next page resumes with it. The
                        // line drawn just above closes the table.
                        next_p_page = false;
                        mycom.Dispose();
                        mydr.Close();
                        mydr.Dispose();
                        return true;
                    }

                    products_printed++;

                    // aflu care e numele Unitatii de Masura
                    string um_den = vfu.GetNumeScurtUM(p_um_idx);
                    decimal ftva = vfu.GetValueTva(tva_id);
                    decimal doc_total_net = pret_final_fara_tva;
                    
                    decimal my_rand_valoare_vanzare_prod = vfu.CALC_GetTotalNetValueProd(pret_final_fara_tva, cant);
                    // The row VAT comes from the gross value p_brut * cant through
                    // vfu.CALC_GetTvaValueFromBrut. The net and gross columns still use the final
                    // net price.
                    decimal my_rand_valoare_tva_prod = vfu.CALC_GetTvaValueFromBrut(p_brut * cant,ftva);
                    decimal my_rand_valoare_vanzare_prod_unit = vfu.CALC_GetBrutValueProd(pret_final_fara_tva, ftva);
                    decimal my_rand_valoare_vanzare_prod_tot = vfu.CALC_GetTotalBrutValueProd(pret_final_fara_tva, ftva, cant);
                    // For a one-row document whose computed VAT equals the stored total VAT, the
                    // row net is replaced by the stored document net. The single row then matches
                    // the totals block.
                    if (my_rand_valoare_tva_prod == total_valoare_tva && nr_tot_rec == 1)
                    {
                        my_rand_valoare_vanzare_prod = total_valoare_fara_tva;
                    }

                    mypage.DrawString(line_counter_index.ToString(), Font_8N, brush, page_poz3_1 - mypage.MeasureString(line_counter_index.ToString(), Font_8N).Width - 3, py);
                    mypage.DrawString(ext_disc_prod_name, Font_8N, brush, page_poz3_1 + 3, py);
                    mypage.DrawString(um_den, Font_8N, brush, page_poz4_1 + 3, py);
                    mypage.DrawString(Math.Round(cant, 3, MidpointRounding.AwayFromZero).ToString(), Font_8N, brush, page_poz6_1 - (mypage.MeasureString(cant.ToString(), Font_8N).Width) - 3, py);
                    if (tipdocument != "A" || !ascunde_preturi_aviz)
                    {
                        // The net unit price is rounded to 4 decimals (2.34567 becomes 2.3457)
                        // before being passed to vfu.ZeroFormatNumber.
                        string docstring0 = vfu.ZeroFormatNumber(Math.Round(doc_total_net, 4, MidpointRounding.AwayFromZero).ToString(), 2);
                        mypage.DrawString(docstring0, Font_8N, brush, page_poz7_1 - (mypage.MeasureString(docstring0, Font_8N).Width) - 3, py);
                        string docstring = vfu.ZeroFormatNumber(Math.Round(my_rand_valoare_vanzare_prod, 2, MidpointRounding.AwayFromZero).ToString(), 2);
                        mypage.DrawString(docstring, Font_8N, brush, page_poz8_1 - (mypage.MeasureString(docstring, Font_8N).Width) - 3, py);
                        string docstring01 = vfu.ZeroFormatNumber(Math.Round(ftva, 2, MidpointRounding.AwayFromZero).ToString(), 2);
                        mypage.DrawString(docstring01, Font_8N, brush, page_poz9_1 - (mypage.MeasureString(docstring01, Font_8N).Width) - 3, py);
                        string docstring2 = vfu.ZeroFormatNumber(Math.Round(my_rand_valoare_tva_prod, 2, MidpointRounding.AwayFromZero).ToString(), 2);
                        mypage.DrawString(docstring2, Font_8N, brush, page_poz10_1 - (mypage.MeasureString(docstring2, Font_8N).Width) - 3, py);
                        if (hide_brut == false)
                        {
                            string docstring3 = vfu.ZeroFormatNumber(Math.Round(my_rand_valoare_vanzare_prod_unit, 2, MidpointRounding.AwayFromZero).ToString(), 2); ;
                            mypage.DrawString(docstring3, Font_8N, brush, page_poz12_1 - (mypage.MeasureString(docstring3, Font_8N).Width) - 3, py);
                            string docstring4 = vfu.ZeroFormatNumber(Math.Round(my_rand_valoare_vanzare_prod_tot, 2, MidpointRounding.AwayFromZero).ToString(), 2); ;
                            mypage.DrawString(docstring4, Font_8N, brush, page_right - (mypage.MeasureString(docstring4, Font_8N).Width) - 3, py);


                        }
                    }
                    GoNextLine(doc_residual_height);
                    // desenez separatoarele de linii
                    mypage.DrawLine(BlackPen, page_poz1_1, py - doc_residual_height - 1, page_poz1_1, py);
                    // Each row's separators start 1 unit above the row, so they join the line or
                    // row above without a gap.
                    mypage.DrawLine(BlackPen, page_poz2_1, py - doc_residual_height - 1, page_poz2_1, py);
                    mypage.DrawLine(BlackPen, page_poz3_1, py - doc_residual_height - 1, page_poz3_1, py);
                    mypage.DrawLine(BlackPen, page_poz4_1, py - doc_residual_height - 1, page_poz4_1, py);
                    mypage.DrawLine(BlackPen, page_poz5_1, py - doc_residual_height - 1, page_poz5_1, py);
                    mypage.DrawLine(BlackPen, page_poz6_1, py - doc_residual_height - 1, page_poz6_1, py);
                    mypage.DrawLine(BlackPen, page_poz7_1, py - doc_residual_height - 1, page_poz7_1, py);
                    mypage.DrawLine(BlackPen, page_poz8_1, py - doc_residual_height - 1, page_poz8_1, py);
                    mypage.DrawLine(BlackPen, page_poz9_1, py - doc_residual_height - 1, page_poz9_1, py);
                    if (hide_brut == false)
                    {
                        mypage.DrawLine(BlackPen, page_poz10_1, py - doc_residual_height - 1, page_poz10_1, py);
                        mypage.DrawLine(BlackPen, page_poz12_1, py - doc_residual_height - 1, page_poz12_1, py);
                    }
                    mypage.DrawLine(BlackPen, page_right, py - doc_residual_height - 1, page_right, py);
                }

            }
            mydr.Close();
            mydr.Dispose();
            mycom.Dispose();

            // The closing line is drawn only when this call drew at least one row.
            if (next_p_page)
            {
                // linie jos
                mypage.DrawLine(BlackPen, page_left, py, page_right, py);
                GoNextLine(2);
            }
            return false;
        }

        private void BuildTotal()
        {
            if (model_document == vfu.DOC_FACT_NEW_1 || model_document == vfu.DOC_PROF_NEW_1 || model_document == vfu.DOC_AVIZ_NEW_1)
            {
                BuildTotal_tip2();
            }
            else
            {
                BuildTotal_tip1();
            }
        }

        /// <summary>
        /// Draws the tip1 footer table. The left cell holds the supplier signature, the delegate
        /// and employee details start at x=130, and the net, VAT and payable totals sit on the
        /// right. The top is 20 units above the incoming py; BuildContent advanced 20 past
        /// my_ref_py, so the block joins the bottom of the product table. The grid is drawn last,
        /// down to the lower of the two columns, and py ends 5 units below it.
        /// </summary>
        private void BuildTotal_tip1()
        {
            bool hide_brut = vfu.SET_hide_brut();
            // Right-hand column positions for the totals. With hide_brut they take the same
            // shifted values as in BuildProducts_tip1.
            int page_poz6_1 = page_left + 394;
            int page_poz7_1 = page_left + 453;
            int page_poz8_1 = page_left + 512;
            int page_poz9_1 = page_left + 547;
            int page_poz10_1 = page_left + 599;
            if (hide_brut)
            {
                page_poz6_1 = page_left + 440;
                page_poz7_1 = page_left + 520;
                page_poz8_1 = page_left + 600;
                page_poz9_1 = page_left + 650;
                page_poz10_1 = page_left + 711;
            }

            int py_poz_sava_start_y_tip1 = py - 20;
            int lpx_start = page_left + 0;
            mypage.DrawString("Semnatura si\nstampila\nfurnizorului", Font_9N, brush, lpx_start + 3, py);
            // Left edge of the delegate column; the second vertical grid line is drawn here.
            int page_start_x = 130;
            py -= 20;
            mypage.DrawString("Numele delegatului: " + del_nume, Font_9N, brush, page_start_x + 3, py);
            GoNextLine(13);
            mypage.DrawString("Act identitate: " + del_bul_seria + " " + del_bul_nr, Font_9N, brush, page_start_x + 3, py);
            GoNextLine(13);
            mypage.DrawString("Eliberat de: " + del_bul_elib + "CNP: " + del_cnp, Font_9N, brush, page_start_x + 3, py);
            GoNextLine(13);
            mypage.DrawString("Mijloc de transport: " + del_masina, Font_9N, brush, page_start_x + 3, py);
            GoNextLine(17);
            mypage.DrawString("Eliberat de: " + ang_nume, Font_9N, brush, page_start_x + 3, py);
            GoNextLine(13);
            mypage.DrawString("CNP: " + ang_cnp + " Act.Identitate: " + ang_bul_seria + " " + ang_bul_nr, Font_9N, brush, page_start_x + 3, py);
            GoNextLine(13);
            // End of the details column, compared later with the end of the totals column to size
            // the grid.
            int py_fiecare_tva_end = py;


            // The totals column restarts from the block top, so both columns begin on the same
            // line.
            py = py_poz_sava_start_y_tip1;
        // Spatiul folosit
            GoNextLine(10);

            // The net and VAT totals are right-aligned against page_poz8_1 and page_poz10_1 by
            // subtracting their measured widths.
            mypage.DrawString(vfu.ZeroFormatNumber(total_valoare_fara_tva.ToString(), 2), Font_12B, brush, page_poz8_1 - mypage.MeasureString(vfu.ZeroFormatNumber(total_valoare_fara_tva.ToString(), 2), Font_12B).Width, py);
            mypage.DrawString(vfu.ZeroFormatNumber(total_valoare_tva.ToString(), 2), Font_12B, brush, page_poz10_1 - mypage.MeasureString(vfu.ZeroFormatNumber(total_valoare_tva.ToString(), 2), Font_12B).Width, py);
            GoNextLine(28);
            mypage.DrawString("Total\ndin care\naccize", Font_8N, brush, page_poz6_1, py_poz_sava_start_y_tip1 + 2);
        // aceste 3 linii mai jos
            mypage.DrawLine(BlackPen, page_poz7_1, py, page_right, py);
            mypage.DrawString(" ", Font_12B, brush, page_poz7_1, py);
            mypage.DrawString("X", Font_12B, brush, page_poz9_1, py);
            GoNextLine(20);
            // mai jos mai bag linia pt "semnatura primirii"
            mypage.DrawLine(BlackPen, page_poz6_1, py, page_right, py);

            mypage.DrawString("Semnatura\nde primire", Font_9N, brush, page_poz6_1, py);
            mypage.DrawString("Total de plata", Font_9N, brush, page_poz7_1 + 2, py + 2);
            // The payable total is drawn left-aligned at page_poz9_1 in 14-point bold, 5 units
            // below the label line.
            mypage.DrawString(vfu.ZeroFormatNumber(total_valoare_cu_tva.ToString(), 2), Font_14B, brush, page_poz9_1, py + 5);
            // dir verticala marcata cu X
            mypage.DrawLine(BlackPen, page_poz9_1 - 10, py_poz_sava_start_y_tip1, page_poz9_1 - 10, py);

            GoNextLine(30);

            // The grid bottom is the lower of the two columns. With the default my_ref_py the
            // details end at 1042 and the totals at 1048, so the grid ends at 1048.
            if (py > py_fiecare_tva_end) py_fiecare_tva_end = py;
            
        // line for "drawing" table lines
            // line 1 - cea de sus
            mypage.DrawLine(BlackPen, lpx_start, py_poz_sava_start_y_tip1, page_right, py_poz_sava_start_y_tip1);
            // line 1 - cea de jos
            mypage.DrawLine(BlackPen, lpx_start, py_fiecare_tva_end, page_right, py_fiecare_tva_end);
            // line 2 - verticala prima
            mypage.DrawLine(BlackPen, lpx_start, py_poz_sava_start_y_tip1, lpx_start, py_fiecare_tva_end);
            // line 3
            mypage.DrawLine(BlackPen, page_start_x, py_poz_sava_start_y_tip1, page_start_x, py_fiecare_tva_end);
            // linia verticala 4
            mypage.DrawLine(BlackPen, page_poz6_1, py_poz_sava_start_y_tip1, page_poz6_1, py_fiecare_tva_end);
            // line 4
            mypage.DrawLine(BlackPen, page_poz7_1, py_poz_sava_start_y_tip1, page_poz7_1, py_fiecare_tva_end);
            // line 4
            mypage.DrawLine(BlackPen, page_right, py_poz_sava_start_y_tip1, page_right, py_fiecare_tva_end);

            py = py_fiecare_tva_end + 5;
        }

        private void BuildTotal_tip2()
        {
            int page_offs = 157;
            int page_offs_2 = 39;
            if (show_en)
            {
                // Bilingual labels are longer, so the label column moves twice as far left: 787 -
                // 157 - 39 = 591 normally, 787 - 314 - 39 = 434 with show_en.
                page_offs = page_offs * 2;
            }

            string totfara_tva_txt = "Total fara TVA:";
            if (show_en)
            {
                totfara_tva_txt = "Total fara TVA:/Total without VAT";
            }
            if (just_en)
            {
                totfara_tva_txt = "Total without VAT";
            }
            mypage.DrawString(totfara_tva_txt, Font_8N, brush, page_right - page_offs - page_offs_2, py);
            string val = vfu.ZeroFormatNumber(total_valoare_fara_tva.ToString(), 2);
            string val2 = vfu.ZeroFormatNumber(total_valoare_fara_tva.ToString(), 2);
            // val2 holds the same text as val and serves only to measure for right alignment.
            mypage.DrawString(val, Font_8N, brush, page_right - page_offs_2 - mypage.MeasureString(val2, Font_8N).Width, py);
            GoNextLine(20);
            string totva_txt = "Total TVA:";
            if (show_en)
            {
                totva_txt = "Total TVA:/Total VAT";
            }
            if (just_en)
            {
                totva_txt = "Total VAT";
            }
            mypage.DrawString(totva_txt, Font_8N, brush, page_right - page_offs - page_offs_2, py);
            val = vfu.ZeroFormatNumber(total_valoare_tva.ToString(), 2);
            val2 = vfu.ZeroFormatNumber(total_valoare_tva.ToString(), 2);
            mypage.DrawString(val, Font_8N, brush, page_right - page_offs_2 - mypage.MeasureString(val2, Font_8N).Width, py);
            GoNextLine(20);
            string str_xs = "---------------------";
            mypage.DrawString(str_xs, Font_8N, brush, page_right - page_offs_2 - mypage.MeasureString(str_xs, Font_8N).Width, py);
            GoNextLine(20);
            string totdep_txt = "Total de plata:";
            if (show_en)
            {
                totdep_txt = "Total de plata/Total Amount";
            }
            if (just_en)
            {
                totdep_txt = "Total Amount";
            }
            mypage.DrawString(totdep_txt, Font_8N, brush, page_right - page_offs - page_offs_2, py);
            val = vfu.ZeroFormatNumber(total_valoare_cu_tva.ToString(), 2);
            val2 = vfu.ZeroFormatNumber(total_valoare_cu_tva.ToString(), 2);
            mypage.DrawString(val, Font_8B, brush, page_right - page_offs_2 - mypage.MeasureString(val2, Font_8B).Width, py);
            GoNextLine(20);
            decimal redundant_valoarecutva = total_valoare_cu_tva;
            NumberCls nc = new NumberCls(vfu);
            // The payable total also goes through NumberCls.cifretolitere, prefixed with "Adica: "
            // and right-aligned with the other values.
            string cifre_in_litere = "Adica: " + nc.cifretolitere(redundant_valoarecutva, false);
            mypage.DrawString(cifre_in_litere, Font_8N, brush, page_right - page_offs_2 - mypage.MeasureString(cifre_in_litere, Font_8N).Width, py);
            GoNextLine(20);

            // Scriu ACHITAT
            if (tipdocument == "F")
            {
                // Only "F" documents in one of these four payment states get the paid line, and
                // hide_plata suppresses it. The line shows the payment type plus the receipt
                // series and number found by PrintDocument, which stay empty when no receipt was
                // found.
                if (achitat == "STARE_FACTURA_ACHITAT_CHIT" || achitat == "STARE_FACTURA_ACHITAT_BF" || achitat == "STARE_FACTURA_ACHITAT_X" || achitat == "YES")
                {
                    if (hide_plata == false)
                    {
                        string achitat_str = "ACHITAT: ";
                        if (show_en)
                        {
                            achitat_str = "ACHITAT/PAYED:";
                        }
                        if (just_en)
                        {
                            achitat_str = "PAYED:";
                        }
                        achitat_str = achitat_str + " " + vfu.GetTipPlata(plata_id) + " " + seria_chitanta + " " + nr_chitanta;
                        mypage.DrawString(achitat_str, Font_8N, brush, page_right - page_offs_2 - mypage.MeasureString(achitat_str, Font_8N).Width, py);
                        GoNextLine(30);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one summary line per distinct VAT rate id, shaped like "&lt;rate name&gt;:
        /// Net:&lt;net&gt;&lt;currency&gt; Tva:&lt;vat&gt;&lt;currency&gt;". It then appends the
        /// payment type (unless hide_plata is set) and, on invoices with the setting on, "TVA la
        /// incasare". tip2 draws the text at the left margin 20 units below the incoming py; tip1
        /// right-aligns it above the product table. Errors are logged and the summary is skipped.
        /// </summary>
        private void BuildTva()
        {
            try
            {
                string ret_value = "";
                FbCommand mycom = vfdbcon.CreateCommand();
                // DISTINCT returns each VAT rate id once, and an inner query per rate then reads
                // that rate's rows.
                string cmdtext = "SELECT DISTINCT TVA_ID FROM PROFORME_PROD WHERE PROF_ID=" + id_proforma;
                if (tipdocument == "A")
                {
                    cmdtext = "SELECT DISTINCT TVA_ID FROM AVIZE_PROD WHERE AVIZ_ID=" + id_aviz;
                }
                if (tipdocument == "F")
                {
                    cmdtext = "SELECT DISTINCT TVA_ID FROM FACTURI_PROD WHERE FACT_ID=" + id_factura;
                }
                mycom.CommandText = cmdtext;
                IDataReader mydr = mycom.ExecuteReader();
                while (mydr.Read())
                {
                    int tva_id = mydr.GetInt32(0);
                    ret_value = ret_value + vfu.GetNumeTva(tva_id) + ": ";
                    // The inner command runs while the outer reader is still open, so the
                    // connection must allow two active readers.
                    cmdtext = "SELECT TVA_VAL,CANTITATEA,BRUT,PRET_FINAL_FARA_TVA FROM PROFORME_PROD WHERE TVA_ID = " + tva_id + " AND PROF_ID=" + id_proforma;
                    if (tipdocument == "A")
                    {
                        cmdtext = "SELECT TVA_VAL,CANTITATEA,BRUT,PRET_FINAL_FARA_TVA FROM AVIZE_PROD WHERE TVA_ID = " + tva_id + " AND AVIZ_ID=" + id_aviz;
                    }
                    if (tipdocument == "F")
                    {
                        cmdtext = "SELECT TVA_VAL,CANTITATEA,BRUT,PRET_FINAL_FARA_TVA FROM FACTURI_PROD WHERE TVA_ID = " + tva_id + " AND FACT_ID=" + id_factura;
                    }
                    decimal lp_totval = 0;
                    decimal lp_totalnet = 0;
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = cmdtext;
                    IDataReader mydr2 = cmd.ExecuteReader();
                    while (mydr2.Read())
                    {
                        decimal tvaval=0;
                        if (!mydr2.IsDBNull(0))
                        {
                            tvaval = mydr2.GetDecimal(0); 
                        }
                        decimal cant=0;
                        if (!mydr2.IsDBNull(1))
                        {
                            cant = mydr2.GetDecimal(1); 
                        }
                        decimal prod_brut = 0;
                        if (!mydr2.IsDBNull(2))
                        {
                            prod_brut = mydr2.GetDecimal(2); 
                        }
                        decimal prod_price_netvat = 0;
                        if (!mydr2.IsDBNull(3))
                        {
                            prod_price_netvat = mydr2.GetDecimal(3); 
                        }
                        decimal tvaproc = vfu.GetValueTva(tva_id);

                        // Per-row VAT is derived from BRUT × quantity, as in BuildProducts_tip2,
                        // and rounded to 2 decimals away from zero before summing. The per-row net
                        // goes through Math.Round without a mode, which rounds midpoints to even,
                        // so a net of 2.345 adds 2.34.
                        decimal prod_tva = vfu.CALC_GetTvaValueFromBrut(prod_brut * cant, tvaproc);
                        prod_tva = Math.Round(prod_tva, 2, MidpointRounding.AwayFromZero);
                        lp_totval += prod_tva;
                        decimal prod_net = vfu.CALC_GetTotalNetValueProd(prod_price_netvat, cant);
                        lp_totalnet += Math.Round(prod_net,2);
                    }
                    mydr2.Close();
                    mydr2.Dispose();
                    cmd.Dispose();

                    // rotunjiri de siguranta
                    decimal df = lp_totval - total_valoare_tva;
                    // A rate sum within 0.05 of the stored total VAT is replaced by that total, so
                    // rows of 0.33, 0.33 and 0.33 summing to 0.99 print the stored 1.00. The net
                    // uses a wider 0.2 window against the stored net total. Both comparisons use
                    // the whole-document totals.
                    if (df < 0) df = -df;
                    if (df <(decimal)0.05) lp_totval = total_valoare_tva;

                    decimal df2 = lp_totalnet - total_valoare_fara_tva;
                    if (df2 < 0) df2 = -df2;
                    if (df2 < (decimal)0.2) lp_totalnet = total_valoare_fara_tva;
                    // append total net
                    ret_value = ret_value + "Net:" + vfu.ZeroFormatNumber(lp_totalnet.ToString(), 2) + vfu.ExchangeId;
                    // append total valoare tva
                    ret_value = ret_value + " Tva:" + vfu.ZeroFormatNumber(lp_totval.ToString(), 2) + vfu.ExchangeId + "\n";
                }
                mydr.Close();
                mydr.Dispose();
                mycom.Dispose();

                string tva_str = ret_value;
                // The payment type is appended after the last rate line's newline, with a leading
                // space.
                if (hide_plata == false)
                {
                    tva_str = tva_str + " Mod plata:" + vfu.GetTipPlata(plata_id);
                }
                if (tipdocument == "F")
                {
                    if (vfu.SET_TVA_la_incasare())
                    {
                        tva_str += "\nTVA la incasare";
                    }
                }
                // suplimentar a patea oara - cand model e tip2
                if (model_document == vfu.DOC_FACT_NEW_1 || model_document == vfu.DOC_PROF_NEW_1 || model_document == vfu.DOC_AVIZ_NEW_1)
                {
                    // In tip2 the summary goes 20 units below the incoming py at the left margin.
                    // DrawString does not move py, so only those 20 units count toward the
                    // caller's maximum.
                    GoNextLine(20);
                    mypage.DrawString(tva_str, Font_8N, brush, page_left + 0, py);
                }
                else
                {
                    // In tip1 the text is right-aligned to page_right and placed 15 units above
                    // tvaline_start_y_tip1, above the product table header, without moving py.
                    mypage.DrawString(tva_str, Font_8N, brush, page_right - mypage.MeasureString(tva_str, Font_8N).Width, tvaline_start_y_tip1 - 15);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFprinter::BuildTvaTable" + ex.ToString());
            }
        }

        /// <summary>
        /// Draws the footnote line by line, 20 units apart, resuming after nota_printed lines. It
        /// returns true when the next line would pass page_bottom - 5, so the rest continues on the
        /// next page. tip1 starts at nota_start_y_tip1 and tip2 at the current py. With show_en an
        /// extra line gives the official rate for the issue date and the totals converted into the
        /// local currency.
        /// </summary>
        private bool BuildNota()
        {
            if (model_document != vfu.DOC_FACT_NEW_1 && model_document != vfu.DOC_PROF_NEW_1 && model_document != vfu.DOC_AVIZ_NEW_1)
            {
                py = nota_start_y_tip1;
            }

            int nr_loop = 0;
            // The note text is split with the limit v_nr_car_nota (125) and an extra true
            // argument, then separated on '#' into printable lines.
            string[] slab = vfu.SplitString(this.nota_subsol, v_nr_car_nota, true).Split(diez_separator);
            for (int nf = 0; nf < slab.Length; nf++)
            {
                nr_loop++;
                if (nr_loop > nota_printed)
                {
                    // Each line needs 20 units. At py 990 the test gives 990 + 20 = 1010 ≥ 1005,
                    // so the page ends and the line waits for the next page.
                    if (py + 20 >= page_bottom - 5)
                    {
                        return true;
                    }
                    mypage.DrawString(slab[nf], Font_8I, brush, page_left, py);
                    GoNextLine(20);
                    nota_printed++;
                }
            }
            if (show_en)
            {
                // the exchange official from BNR
                decimal exchange_txt_ex = vfu.GetCursValutar(vfu.ExchangeId.ToUpper(), data_emiterii);
                // the local exchange output text RON
                string exchange_txt_local = vfu.GetExchangeText(vfu.exchange_local_id);
                
                string exchange_txt = "1 " + vfu.ExchangeId + " = " + exchange_txt_ex + " " + exchange_txt_local;
                // Example: a rate of 4.9 and a total with VAT of 100.00 give a converted total of
                // 490.00. The VAT part is converted the same way, and both are rounded to 2
                // decimals.
                exchange_txt += ". Total " + exchange_txt_local + " cu TVA: " + Math.Round((exchange_txt_ex * total_valoare_cu_tva), 2);
                exchange_txt += ". Din care TVA " + Math.Round((exchange_txt_ex * total_valoare_tva), 2) + " " + exchange_txt_local;
                mypage.DrawString(exchange_txt, Font_8I, brush, page_left, py);
                GoNextLine(20);
            }
            return false;
        }

        /// <summary>
        /// Only the tip2 models draw a signature block here; for tip1 it returns false at once,
        /// since that layout prints delegate and employee details in BuildTotal_tip1. The block
        /// needs 90 units. Without them it returns true, and BuildContent retries on a new page
        /// with sign_pending set.
        /// </summary>
        private bool BuildSign()
        {
            if (model_document == vfu.DOC_FACT_NEW_1 || model_document == vfu.DOC_PROF_NEW_1 || model_document == vfu.DOC_AVIZ_NEW_1)
            {
                if (py + 90 >= page_bottom - 5)
                {
                    return true;
                }

                // Employee line: the name, then CNP and identity document only when present. The
                // issuer is added only when a document number exists.
                string completed_by_name = ang_nume;
                if (ang_cnp != "")
                {
                    completed_by_name += " CNP:" + ang_cnp;
                }
                if (ang_bul_nr != "")
                {
                    completed_by_name += " Act Id.:" + ang_bul_seria + " " + ang_bul_nr;
                    if (ang_bul_elib != "")
                    {
                        completed_by_name += " Elib.de:" + ang_bul_elib;
                    }
                }
                GoNextLine(5);
                // The payment due line appears only when the due date is later than the current
                // time at printing, so reprinting after the due date omits it.
                if (data_platii > DateTime.Now)
                {
                    string sname = "Termen plata: ";
                    if (show_en)
                    {
                        sname = "Termen plata.\nPayment due";
                    }
                    if (just_en)
                    {
                        sname = "Payment due";
                    }
                    mypage.DrawString(sname, Font_8B, brush, page_left + 3, py);
                    mypage.DrawString(data_platii.ToString(vfu.clientdateformat), Font_8N, brush, page_left + mypage.MeasureString(sname, Font_8B).Width, py);
                    GoNextLine(18);
                }

                string cby = "Completat de: ";
                if (show_en)
                {
                    cby = "Completat/Completed by: ";
                }
                if (just_en)
                {
                    cby = "Completed by: ";
                }
                mypage.DrawString(cby, Font_8B, brush, page_left + 3, py);
                mypage.DrawString(completed_by_name, Font_8N, brush, page_left + mypage.MeasureString(cby, Font_8B).Width, py);
                GoNextLine(18);
                string completed_by_name2 = del_nume;
                if (del_cnp != "")
                {
                    completed_by_name2 += " CNP:" + del_cnp;
                }
                if (del_bul_nr != "")
                {
                    completed_by_name2 += " Act Id.:" + del_bul_seria + " " + del_bul_nr;
                    if (del_bul_elib != "")
                    {
                        completed_by_name2 += " Elib.de:" + del_bul_elib;
                    }
                }
                if (del_masina != "")
                {
                    completed_by_name2 = completed_by_name2 + " Vehicul:" + del_masina;
                }
                string cby2 = "Delegat: ";
                if (show_en)
                {
                    cby2 = "Delegat/Representant: ";
                }
                if (just_en)
                {
                    cby2 = "Representant: ";
                }
                mypage.DrawString(cby2, Font_8B, brush, page_left + 3, py);
                mypage.DrawString(completed_by_name2, Font_8N, brush, page_left + mypage.MeasureString(cby2, Font_8B).Width, py);

            // these values are important later
                int signleft_x_start = 316;
                // Signature columns are centred 100 units left of 316 (at 216) and 100 units right
                // of 518 (at 618). Each text is centred by subtracting half its measured width.
                int signright_x_start = 518;
                GoNextLine(50);
                string lines = ".......................................................................";
                mypage.DrawString(lines, Font_8N, brush, signleft_x_start - mypage.MeasureString(lines, Font_8N).Width / 2 - 100, py);
                mypage.DrawString(lines, Font_8N, brush, signright_x_start - mypage.MeasureString(lines, Font_8N).Width / 2 + 100, py);
                GoNextLine(20);
                string sleft = ben_numefirma;
                string sright = my_numefirma;
                // The mere existence of wrapsign.txt under vfu.root_path turns on wrapping the
                // supplier name to 240 units; the file's content is not read.
                if (System.IO.File.Exists(vfu.root_path + "/wrapsign.txt")) 
                {
                    sright = WrapText(my_numefirma, 240, Font_8N);
                }
                // The supplier name goes under the left dotted line and the customer name under
                // the right one.
                mypage.DrawString(sright, Font_8N, brush, signleft_x_start - mypage.MeasureString(sright, Font_8N).Width / 2 - 100, py);
                mypage.DrawString(sleft, Font_8N, brush, signright_x_start - mypage.MeasureString(sleft, Font_8N).Width / 2 + 100, py);
                // py advances by the height of the possibly wrapped supplier name plus 5.
                GoNextLine((int)mypage.MeasureString(sright, Font_8N).Height + 5);
                string sexpleft = "(Semnatura si stampila)";
                mypage.DrawString(sexpleft, Font_8N, brush, signleft_x_start - mypage.MeasureString(sexpleft, Font_8N).Width / 2 - 100, py);
                mypage.DrawString(sexpleft, Font_8N, brush, signright_x_start - mypage.MeasureString(sexpleft, Font_8N).Width / 2 + 100, py);

                DrawEndFactura();
            }
            return false;
        }

        /// <summary>
        /// Draws a receipt anchored 150 units above page_bottom (y 860). Supplier details sit on
        /// the left, and title, series, number and date at x=500. Below come payer, address,
        /// amount, amount text and the invoice paid. It returns true without drawing when py + 150
        /// would reach page_bottom - 5. ps_page, the value column, is 200, or 400 with bilingual
        /// labels.
        /// </summary>
        private bool BuildChitanta()
        {
            // spatiul folosit de chitanta 200
            int del_py = 150;
            int ps_page = 200;
            if (show_en) ps_page = 400;
            int hc_page = 500;
            if (py + del_py >= page_bottom - 5)
            {
                return true;
            }
            try
            {
                string news_header = "";

                // The receipt position is fixed relative to page_bottom, not to the current
                // cursor.
                py = page_bottom - del_py;
                // linie sus chitanta
                mypage.DrawLine(BlackPen, page_left, py, page_right, py);
                GoNextLine(2);
                // informatiile privind datele chitantei
                string chit_title = "Chitanta";
                if (show_en)
                {
                    chit_title = "Chitanta/Payment";
                }
                mypage.DrawString(chit_title, Font_12B, brush, hc_page, py + 20);
                mypage.DrawString(news_header, Font_8N, brush, page_right - mypage.MeasureString(news_header, Font_8N).Width, py + 8);
                mypage.DrawString("Seria:" + seria_chitanta, Font_12B, brush, hc_page, py + 45);
                // The receipt number gets the same vfu.AddZeros length as document numbers.
                mypage.DrawString("Nr.:" + vfu.AddZeros(nr_chitanta, vfu.SET_nr_length()), Font_12B, brush, hc_page, py + 60);
                mypage.DrawString("Data:" + data_emiterii.ToString(vfu.clientdateformat), Font_12B, brush, hc_page, py + 75);

                // my detail
                string my_head_txt = BuildHeaderText_My_Chit();
                string url_text = "Unitatea:"; if (show_en) url_text = "Unitatea/Supplier:";
                mypage.DrawString(url_text, Font_8B, brush, page_left + 3, py);
                GoNextLine(14);
                mypage.DrawString(my_numefirma, Font_9B, brush, page_left + 3, py);
                GoNextLine(16);
                mypage.DrawString(my_head_txt, Font_8N, brush, page_left + 3, py);
                GoNextLine(11);

                // empty line
                GoNextLine(82);

                // sensul de miscare al banilor
                string recev_txt = "Am primit de la:"; if (show_en) recev_txt = "Am primit de la/Received from:";
                mypage.DrawString(recev_txt, Font_8B, brush, page_left + 3, py);
                mypage.DrawString(ben_numefirma, Font_9N, brush, ps_page, py);
                GoNextLine(14);
                // ghestiuni introductive privind beneficiarul
                string buf = "Cui:" + ben_cui + " Cif:" + ben_cif + " Reg.Com:" + ben_regcom;
                mypage.DrawString(buf, Font_9N, brush, ps_page, py);
                GoNextLine(14);
                // beneficiar detail
                buf = "Adresa:"; 
                if (show_en) buf="Adresa/Address:";
                mypage.DrawString(buf, Font_8B, brush, page_left + 3, py);
                mypage.DrawString(BuildHeaderText_Client_chit(), Font_8N, brush, ps_page, py);
                GoNextLine(14);

                // suma exprimata in cifre si litere
                string suma = "Suma de:"; if (show_en) suma = "Suma de/Amount of:";
                // The amount is printed with total_valoare_cu_tva's default ToString, followed by
                // the currency text.
                string cifre_din_cuvinte = "" + total_valoare_cu_tva + " " + vfu.ExchangeId;
                mypage.DrawString(suma, Font_8B, brush, page_left + 3, py-2);
                mypage.DrawString(cifre_din_cuvinte, Font_11B, brush, ps_page, py);
                GoNextLine(14);
                string cext = " ";
                if (show_en)
                {
                    // the exchange official from BNR
                    decimal exchange_txt_ex = vfu.GetCursValutar(vfu.ExchangeId.ToUpper(), data_emiterii);
                    // the local exchange output text RON
                    string exchange_txt_local = vfu.GetExchangeText(vfu.exchange_local_id);

                    cext = "1 " + vfu.ExchangeId + " = " + exchange_txt_ex + " " + exchange_txt_local;
                    cext += ". Total " + exchange_txt_local + ": " + Math.Round((exchange_txt_ex * total_valoare_cu_tva), 2);                    
                }
                mypage.DrawString(cext, Font_8N, brush, page_left + 23, py);
                NumberCls nc = new NumberCls(vfu);
                string cifre_in_litere = "Adica: " + nc.cifretolitere(total_valoare_cu_tva, false);
                mypage.DrawString(cifre_in_litere, Font_8N, brush, ps_page, py + 2);
                GoNextLine(14);

                // ce am platit si cu ce act
                string ourweplay = "Reprezentand:"; 
                if (show_en) ourweplay = "Reprezentand/Payment for:";
                mypage.DrawString(ourweplay, Font_8B, brush, page_left + 3, py);
                string text2print = "Contravaloare factura ";
                if (show_en) text2print += "/invoice: ";
                // The series and the zero-extended invoice number are concatenated without a
                // space.
                text2print = text2print + seria + vfu.AddZeros(nr_factura, vfu.SET_nr_length());
                mypage.DrawString(ourweplay, Font_8B, brush, page_left + 3, py);
                mypage.DrawString(text2print, Font_8N, brush, ps_page, py);
                GoNextLine(13);

                // pun orizontalele inchiderii
                mypage.DrawLine(BlackPen, page_left, page_bottom - del_py, page_left, py);
                // The side borders run from the receipt's top line (page_bottom - 150) down to the
                // final py.
                mypage.DrawLine(BlackPen, page_right, page_bottom - del_py, page_right, py);

                // linie jos chitanta
                mypage.DrawLine(BlackPen, page_left, py, page_right, py);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFprinter::BuildChitanta" + ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Writes a generator line with the vfu version numbers and the current year, rotated with
        /// StringFormatFlags.DirectionVertical. It is placed 17 units left of page_left, starting
        /// at y=300.
        /// </summary>
        private void BuildFooter()
        {
            string foot_str = "Generat cu ELNOTIX :: POS." + vfu.VersionNumber + "-" + vfu.BetaVersionNumber + " " + DateTime.Now.Year + " www.elnotix.example";
            System.Drawing.StringFormat strf = new System.Drawing.StringFormat();
            strf.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
            mypage.DrawString(foot_str, Font_6N, brush, page_left - 17, 300, strf);
        }    

        /// <summary>
        /// Attached to BeginPrint in ResetValues, but its body is empty. All resets happen in
        /// ResetValues, PrintDocument or BuildContent.
        /// </summary>
        private void OnBeginPrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// Draws a 200-unit rule, then a 6-point summary from line_counter_index and
        /// total_product_counter: 12 rows and 35 units read "...contine 12 pozitii si 35 unitati".
        /// </summary>
        private void DrawEndFactura()
        {
            GoNextLine(20);
            mypage.DrawLine(BlackPen, page_left, py, page_left + 200, py);
            GoNextLine(2);
            string p_info_d = "Aceasta factura contine " + line_counter_index + " pozitii si " + total_product_counter + " unitati";
            mypage.DrawString(p_info_d, Font_6N, brush, page_left, py);
        }

        /// <summary>
        /// Produces one page and returns whether another follows. Every page redraws background,
        /// header and footer, and product rows continue until BuildProducts finishes. VAT/totals,
        /// note and signature follow, and each can end the page and resume on the next through
        /// all_products_printed, nota_printed or sign_pending. When a copy completes, the counters
        /// reset, and another copy starts on the next page while current_printed_copie &lt;= nr_ex.
        /// </summary>
        private bool BuildContent()
        {
            bool morePages = false;
            // Every page inside this guard belongs to copy current_printed_copie.
            if (current_printed_copie <= nr_ex)
            {// ijn asta nu intra doar in cazul chitantei pentru al doilea exemplar al chitantei             
                // Reset on every page, which is why the product loops count skipped rows again.
                line_counter_index = 0;
                total_product_counter = 0;
                
                
                // se incearca desenarea unei imagini de fundal
                string filename = vfu.root_path + "/fundaluri/"+fundal_file;                
                // The background is stretched to page_right × page_bottom from the page origin,
                // beneath everything drawn later.
                if (System.IO.File.Exists(filename))
                {
                    // aflu cine e imaginea
                    Bitmap foobimg = new Bitmap(filename);
                    // o desenez in fundal
                    mypage.DrawImage(foobimg, 0, 0, page_right, page_bottom);
                }
                // Incremented before BuildHeader, so the first page of each copy prints "Pagina
                // 1".
                current_printed_page++;
                BuildHeader();
                BuildFooter();

                if (all_products_printed == false)
                {
                    morePages = BuildProducts();
                    if (morePages == true)
                    {
                        return morePages;
                    }
                    // The product list is finished. The row counter is cleared for the next copy,
                    // and all_products_printed stops continuation pages from redrawing rows.
                    products_printed = 0;
                    all_products_printed = true;
                    discount_total_fara_tva = 0;
                    discount_total_tva = 0;
                }

                // 20 units of space below the product table before the totals. In tip1 this moves
                // py from my_ref_py to my_ref_py + 20, for example from 960 to 980.
                GoNextLine(20);
                // care e cea mai mica pozitie pe verticala
                if ((tipdocument != "A" || !ascunde_preturi_aviz) && !sign_pending)
                {
                    // The totals need 130 units. For tip2 without room the page ends here and the
                    // totals start on the next page. For tip1 both branches run the same
                    // BuildTva/BuildTotal sequence.
                    if (py + 130 >= page_bottom - 5)
                    {
                        if (model_document == vfu.DOC_FACT_NEW_1 || model_document == vfu.DOC_PROF_NEW_1 || model_document == vfu.DOC_AVIZ_NEW_1)
                        {
                            return true;//this page is ending here - nothing after
                        }
                        // BuildTva and BuildTotal start from the same py, and the cursor then
                        // continues from the lower of their two end positions.
                        int savy1=py;
                        BuildTva();
                        int savy2 = py;
                        py = savy1;
                        BuildTotal();
                        int savy3 = py;
                        if (savy2 > savy3) py = savy2;
                    }
                    else
                    {
                        int savy1 = py;
                        BuildTva();
                        int savy2 = py;
                        py = savy1;
                        BuildTotal();
                        int savy3 = py;
                        if (savy2 > savy3) py = savy2;
                    }
                }

                // BuildNota is skipped on a signature-only page. A true result ends the page, and
                // since sign_pending is still false, the next page evaluates the totals block
                // again before the remaining note lines.
                if (!sign_pending) morePages = BuildNota();
                if (morePages) return morePages;// combine total and nota_sub on 2 pages
                // The note is finished, and its counter is cleared for the next copy.
                nota_printed = 0;


                // When the signature does not fit, sign_pending makes the next page skip totals
                // and note.
                morePages = BuildSign();
                if (morePages) { sign_pending = true; return morePages; } // combine total and nota_sub and signans on 3 pages

                // The copy is finished. Counters and flags return to their start values, so the
                // next copy reprints from its first page.
                current_printed_copie++;
                current_ended_page = current_printed_page;
                current_printed_page = 0;
                sign_pending = false;
                all_products_printed = false;                
                if (current_printed_copie <= nr_ex)
                {
                    morePages = true;
                }


                // the last thing to do
                if (tipdocument == "F" && plata_id == 99 && vfu.SET_chitanta_pe_factura() && achitat == "YES")
                {// if payment in cash, and get haz no receit for this, print a receit also
                    // For a paid invoice with plata_id 99 and receipts on invoices enabled, a
                    // receipt follows on the copy's last page. BuildChitanta draws nothing when
                    // less than 150 units remain.
                    BuildChitanta();
                    current_printed_copie_chit++;
                }
            }
            return morePages;
        }
  
        // The event handler for the PrintPage event in the printDocument1
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            {
                // Each page restarts the cursor at page_top; tip2 headers then set their own fixed
                // y.
                py = page_top;
                // libgdiplus (Mono) prints text in points but lines in page units: both in points, scaled to 1/100 inch
                if (Type.GetType("Mono.Runtime") != null && !((PrintDocument)sender).PrintController.IsPreview) { e.Graphics.PageUnit = GraphicsUnit.Point; e.Graphics.Transform = new Matrix(0.72f, 0, 0, 0.72f, 0, 0); }
                // mypage is assigned after the optional Mono rescale, so all builders see the
                // transformed Graphics. With the 0.72 factor, 100 units become 72 points, which is
                // one inch.
                mypage = e.Graphics;

                // true sets HasMorePages, so another PrintPage follows. The preview runs this same
                // loop, which is why ResetValues recreates the document before the real print.
                if (BuildContent()) 
                { 
                    e.HasMorePages = true; 
                    return; 
                }

                e.HasMorePages = false;     
            }
        }

        
        public void SetupPage()
        {

        }

        /// <summary>
        /// The connection used by every query in this class; nothing here opens or closes it.
        /// </summary>
        private FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Convenience overload that always shows the printer dialog.
        /// </summary>
        public string PrintDocument(string seria_facturare, string nr_facturare, string tipdocument, string model_document, int nr_ex, bool copie, bool pprew, string fundal_file)
        {
            return PrintDocument(seria_facturare, nr_facturare, tipdocument, model_document, nr_ex, copie, pprew, fundal_file, true);
        }
        /// <summary>
        /// Loads the document identified by series and number into fields, then previews and/or
        /// prints it. tipdocument "P", "A" or "F" selects the header table, and the number is also
        /// stored in the matching nr_ field. Exceptions are logged, and the method returns "OK" in
        /// every case.
        /// </summary>
        public string PrintDocument(string seria_facturare, string nr_facturare, string tipdocument, string model_document, int nr_ex, bool copie, bool pprew, string fundal_file, bool ask4printer)
        {
            this.tipdocument = tipdocument;
            this.model_document = model_document;
            this.nr_ex = nr_ex;
            original = !copie;
            this.fundal_file = fundal_file;
            if (tipdocument == "P") nr_proforma = nr_facturare;
            if (tipdocument == "A") nr_aviz = nr_facturare;
            if (tipdocument == "F") nr_factura = nr_facturare;
            seria = seria_facturare;
            // When vfu.SET_header_subtire() is true, Font_8N is recreated with the same family,
            // size and style as its initializer.
            if (vfu.SET_header_subtire())
            {
                Font_8N = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point);
            }
            try
            {
                if (tipdocument == "P")
                {
                    // Iau datele aferente Proformei
                    string cmdtext = "SELECT ID, NR_AVIZ,NR_FACTURA,BENEFICIAR,ANGAJAT,DELEGAT,DATA_EMITERII,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID FROM PROFORME WHERE NR=@NR AND SERIA =@SERIA";
                    // The header queries pass NR and SERIA as parameters, and only the first
                    // matching row is read. With no matching row the id stays -1 and the other
                    // fields keep their earlier values.
                    FbCommand mycom = vfdbcon.CreateCommand();
                    mycom.CommandText = cmdtext;
                    mycom.Parameters.AddWithValue("@NR", nr_facturare);
                    mycom.Parameters.AddWithValue("@SERIA", seria_facturare);
                    IDataReader mydr = mycom.ExecuteReader();
                    if (mydr.Read())
                    {
                        id_proforma = mydr.GetInt32(0);
                        nr_aviz = mydr.GetString(1);
                        nr_factura = mydr.GetString(2);
                        beneficiar_id = mydr.GetInt32(3);
                        angajat_id = mydr.GetInt32(4);
                        delegat_id = mydr.GetInt32(5);
                        data_emiterii = mydr.GetDateTime(6);
                        total_valoare_fara_tva = mydr.GetDecimal(7);
                        total_valoare_tva = mydr.GetDecimal(8);
                        total_valoare_cu_tva = mydr.GetDecimal(9);
                        data_discount = mydr.GetDateTime(10);
                        discounts_used = mydr.GetString(11);
                        nota_subsol = mydr.GetString(12);
                        data_platii = mydr.GetDateTime(13);
                        achitat = mydr.GetString(14);
                        plata_id = mydr.GetInt32(15);
                        exchange_id_used = mydr.GetInt32(16);
                    }
                    mydr.Close();
                    mydr.Dispose();
                    mycom.Dispose();
                }
                if (tipdocument == "A")
                {
                    // Iau datele aferente Avizului
                    string cmdtext = "SELECT ID, NR_FACTURA, BENEFICIAR, ANGAJAT, DELEGAT, DATA_EMITERII,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID,DEST_MARFA FROM AVIZE WHERE NR=@NR AND SERIA =@SERIA";
                    FbCommand mycom = vfdbcon.CreateCommand();
                    mycom.CommandText = cmdtext;
                    mycom.Parameters.AddWithValue("@NR", nr_facturare);
                    mycom.Parameters.AddWithValue("@SERIA", seria_facturare);
                    IDataReader mydr = mycom.ExecuteReader();
                    if (mydr.Read())
                    {
                        id_aviz = mydr.GetInt32(0);
                        nr_factura = mydr.GetString(1);
                        beneficiar_id = mydr.GetInt32(2);
                        angajat_id = mydr.GetInt32(3);
                        delegat_id = mydr.GetInt32(4);
                        data_emiterii = mydr.GetDateTime(5);
                        total_valoare_fara_tva = mydr.GetDecimal(6);
                        total_valoare_tva = mydr.GetDecimal(7);
                        total_valoare_cu_tva = mydr.GetDecimal(8);
                        data_discount = mydr.GetDateTime(9);
                        discounts_used = mydr.GetString(10);
                        nota_subsol = mydr.GetString(11);
                        data_platii = mydr.GetDateTime(12);
                        achitat = mydr.GetString(13);
                        plata_id = mydr.GetInt32(14);
                        exchange_id_used = mydr.GetInt32(15);
                        destinatia_marfii = mydr.GetString(16);
                    }
                    mydr.Close();
                    mydr.Dispose();
                    mycom.Dispose();
                    // The price-hiding and customer-code flags are read only for "A" documents,
                    // after the header supplies the customer id.
                    ascunde_preturi_aviz = vfu.SET_pret_aviz_nu();
                    afiseaza_cod_client_aviz = vfu.AfiseazaCodClientPeAviz(beneficiar_id);
                }
                if (tipdocument == "F")
                {
                    // Iau datele aferente Facturii load data for invoice
                    string cmdtext = "SELECT ID, NR_AVIZ, BENEFICIAR, ANGAJAT, DELEGAT, DATA_EMITERII, VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID FROM FACTURI WHERE NR=@NR AND SERIA =@SERIA";
                    FbCommand mycom = vfdbcon.CreateCommand();
                    mycom.CommandText = cmdtext;
                    mycom.Parameters.AddWithValue("@NR", nr_facturare);
                    mycom.Parameters.AddWithValue("@SERIA", seria_facturare);
                    IDataReader mydr = mycom.ExecuteReader();
                    if (mydr.Read())
                    {
                        id_factura = mydr.GetInt32(0);
                        nr_aviz = mydr.GetString(1);
                        beneficiar_id = mydr.GetInt32(2);
                        angajat_id = mydr.GetInt32(3);
                        delegat_id = mydr.GetInt32(4);
                        data_emiterii = mydr.GetDateTime(5);
                        total_valoare_fara_tva = mydr.GetDecimal(6);
                        total_valoare_tva = mydr.GetDecimal(7);
                        total_valoare_cu_tva = mydr.GetDecimal(8);
                        data_discount = mydr.GetDateTime(9);
                        discounts_used = mydr.GetString(10);
                        nota_subsol = mydr.GetString(11);
                        data_platii = mydr.GetDateTime(12);
                        achitat = mydr.GetString(13);
                        plata_id = mydr.GetInt32(14);
                        exchange_id_used = mydr.GetInt32(15);
                    }
                    mydr.Close();
                    mydr.Dispose();
                    // For a paid invoice the receipt is looked up.
                    // vfu.GetChitantaPentruFacturaEmisa returns a comma list; the last entry is
                    // split on ';', and its first part is parsed as the INCASARI id. "12;a,15;b"
                    // gives id 15, and a parse failure leaves -1.
                    if (achitat == "STARE_FACTURA_ACHITAT_CHIT" || achitat == "STARE_FACTURA_ACHITAT_BF" || achitat == "STARE_FACTURA_ACHITAT_X" || achitat == "YES")
                    {// caut chitanta
                        string[] achitat_mod = vfu.GetChitantaPentruFacturaEmisa(id_factura).Split(',');
                        if (achitat_mod[0] != "")
                        {
                            string[] achitat_mod_det = achitat_mod[achitat_mod.Length - 1].Split(';');
                            int chit_id = -1;
                            try
                            {
                                chit_id = int.Parse(achitat_mod_det[0]);
                            }
                            catch (Exception)
                            {
                            }
                            // The same command object is reused with its parameters cleared. With
                            // no matching row the receipt series and number stay empty.
                            cmdtext = "SELECT CHITANTA,SERIA FROM INCASARI WHERE ID='" + chit_id + "'";
                            mycom.Parameters.Clear();
                            mycom.CommandText = cmdtext;
                            mydr = mycom.ExecuteReader();
                            if (mydr.Read())
                            {
                                nr_chitanta = mydr.GetString(0);
                                seria_chitanta = mydr.GetString(1);
                            }
                            mydr.Close();
                            mydr.Dispose();
                        }
                    }
                    mycom.Dispose();
                }
                // vfu.ExchangeId is overwritten on the shared vfu object with the document's
                // currency text, and every currency text printed later reads it.
                vfu.ExchangeId = vfu.GetExchangeText(exchange_id_used);

                // show_en becomes true when the document currency text differs from the local
                // currency text; this is the only place it is set to true.
                if (vfu.ExchangeId != vfu.GetExchangeText(vfu.exchange_local_id))
                {                    
                    show_en = true;                    
                }


                // iau ceilalti detinatori ai datelor facturii
                LoadBeneficiar(beneficiar_id);
                // Customer, employee and delegate rows are loaded after the header, because their
                // ids come from it.
                LoadAngajat(angajat_id);
                LoadDelegat(delegat_id);
                // The preview runs the full pagination on its own document object. Calling
                // ResetValues before and after gives both the preview and the real print a fresh
                // document with the copy counter at 1.
                if (pprew)
                {
                    ResetValues();
                    printPreviewDialog1.ShowDialog();
                }
                ResetValues();
                // With ask4printer false the job goes straight to printDocument1's default printer
                // settings with no dialog. A cancelled dialog only shows an error message.
                if (ask4printer)
                {
                    DialogResult result1 = printDialog1.ShowDialog();
                    if (result1 == DialogResult.OK)
                    {
                        printDocument1.Print();
                    }
                    else
                    {
                        mylog.ShowError("Nu ati ales nici o imprimanta sau sint probleme cu imprimanta dvs.! [" + result1.ToString() + "]");
                    }
                }
                else
                {
                    printDocument1.Print();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DirPrint:" + ex.ToString());
            }
            return "OK";
        }

        /// <summary>
        /// Wraps text by inserting a break whenever the measured width, minus the width of markers
        /// already inserted, passes the next multiple of width_pixeli. With 250, the first break
        /// follows the character that passes 250 and the second the one that passes 500. Breaks
        /// fall between characters, not words. It measures through mypage, so it works only during
        /// a PrintPage event; on error it logs and returns the partial text.
        /// </summary>
        private string WrapText(string text2split, int width_pixeli, System.Drawing.Font myfont)
        {
            string ret = "";
            try
            {
                int ncar = 0;
                // Existing '#' characters become spaces, so only the inserted markers turn into
                // newlines at the end.
                text2split = text2split.Replace("#", " ");
                for (int i = 0; i < text2split.Length; i++)
                {
                    ret += text2split.Substring(i, 1);
                    // Subtracting ncar marker widths keeps the inserted '#' characters from
                    // counting toward the line width.
                    if (mypage.MeasureString(ret, myfont).Width - ncar * mypage.MeasureString("#", myfont).Width > ((ncar + 1) * width_pixeli))
                    {
                        ret = ret + "#";
                        ncar++;
                    }
                }
                ret = ret.Replace("#", "\n");
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ComandaPrint:WRAPTEXT " + ex.ToString());
            }
            return ret;
        }
    }
}
