/*
 * Prints the document chosen by a type code ("P", "A" or "F") by drawing text directly on a print
 * page, reading all data through a Firebird connection. The constructor loads the own company
 * details and the width setting. PrintFactura then reads the document header by series and number,
 * loads the customer, ANGAJAT and DELEGAT records, sets the currency and language flags, and
 * starts one print job per copy. Each job raises OnPrintPage, which points mypage at the page
 * Graphics, resets the cursor py and calls BuildContent; that runs BuildHead_C57 and then
 * BuildProducts_C57, which calls BuildTva_C57. These methods share the document fields and the
 * cursor, advance py through GoNextLine, and only work in that order, after PrintFactura has set
 * the ids and tipdocument; their errors are logged rather than raised.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// All printing state lives in fields, so one instance carries the loaded document from
    /// PrintFactura through every page render; the drawing methods read these fields instead of
    /// taking parameters.
    /// </summary>
    public class Factura57Printer
    {
        /// <summary>
        /// Graphics of the page being rendered, set by OnPrintPage before any Build method runs.
        /// The Build methods both draw and measure text with it, so they are only meaningful while
        /// a PrintPage event is being handled.
        /// </summary>
        Graphics mypage;
        PrintDialog printDialog1;
        /// <summary>
        /// Replaced by ResetValues before every copy, so each copy prints through a fresh document
        /// with its own handlers attached.
        /// </summary>
        System.Drawing.Printing.PrintDocument printDocument1;
        PrintPreviewDialog printPreviewDialog1;

        private Font Font_6N = new Font("Arial", 6, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_6B = new Font("Arial", 6, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_7N = new Font("Arial", 7, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_7I = new Font("Arial", 7, FontStyle.Italic, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_7B = new Font("Arial", 7, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_8I = new Font("Arial", 8, FontStyle.Italic, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_8B = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_8N = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_9B = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_9N = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_9I = new Font("Arial", 9, FontStyle.Italic, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_10N = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_11N = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_11B = new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_12N = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_12B = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_14N = new Font("Arial", 14, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
        private Font Font_14B = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
        Brush brush = new SolidBrush(Color.Black);
        Pen BlackPen = new Pen(Color.Black, 1);

        /// <summary>
        /// Width setting read from vfu.SET_banda(4) in the constructor; only the value 80 widens
        /// page_right, any other value keeps the default.
        /// </summary>
        private int banda = 57;
        /// <summary>
        /// Horizontal bounds used for centering: a centered line starts at (page_right - page_left)
        /// / 2 minus half its measured width. With the defaults the centre is (200 - 5) / 2 = 97 by
        /// integer division, so a title 40 wide starts at 77; with page_right 258 the centre is
        /// 126. Product table columns depend on page_left only, so they do not move with the width
        /// setting.
        /// </summary>
        private int page_left = 5;
        private int page_right = 200;
        /// <summary>
        /// Value the vertical cursor py is reset to at the start of each rendered page.
        /// </summary>
        private int page_top = 10;

        /// <summary>
        /// Currency id from the document header; PrintFactura turns it into the text stored in
        /// vfu.ExchangeId before printing.
        /// </summary>
        private int exchange_id_used = 1;

        /// <summary>
        /// Type code "P", "A" or "F". It picks the header table PrintFactura reads and the item
        /// table every product and VAT query uses; any value other than "A" or "F" falls through to
        /// the PROFORME_PROD queries with id_proforma.
        /// </summary>
        string tipdocument = "F";
        /// <summary>
        /// nr_ex is the number of copies; current_printed_copie starts at 1 and grows after each
        /// copy, and both appear in the "Ex. n din m" line at the top.
        /// </summary>
        int nr_ex = 1;
        int current_printed_copie = 1;
        /// <summary>
        /// False when PrintFactura is called with copie set; the title then reads as a copy on
        /// every copy printed, not only on later ones.
        /// </summary>
        bool original = true;
        /// <summary>
        /// Header keys, left at -1 until the matching header query finds a row; only the one for
        /// the current tipdocument is used by the item queries.
        /// </summary>
        int id_proforma = -1;
        int id_aviz = -1;
        int id_factura = -1;

        /// <summary>
        /// PrintFactura puts the requested number in the field matching tipdocument, and the header
        /// record may overwrite the related ones.
        /// </summary>
        string nr_proforma = "";
        string nr_aviz = "";
        string nr_factura = "";
        string seria = "";
        int beneficiar_id = -1;
        int angajat_id = -1;
        int delegat_id = -1;
        /// <summary>
        /// Payment state from the header. Four exact values count as paid; for "F" documents that
        /// triggers the receipt lookup in PrintFactura and the paid line under the totals.
        /// </summary>
        string achitat = "";
        string seria_chitanta = "";
        string nr_chitanta = "";
        /// <summary>
        /// Both dates default to construction time. data_platii is compared with the current time
        /// when drawing, so a due date that is not strictly in the future, including the default,
        /// prints no payment-due line.
        /// </summary>
        DateTime data_emiterii = DateTime.Now;
        DateTime data_platii = DateTime.Now;
        /// <summary>
        /// Row number drawn before each product. It is a field, so PrintFactura resets it to 0
        /// after each copy to restart numbering at 1.
        /// </summary>
        int line_counter_index = 0;
        decimal total_product_counter = 0;
        /// <summary>
        /// The totals drawn under the product list come from these header values, not from summing
        /// the rows that were drawn.
        /// </summary>
        decimal total_valoare_fara_tva = 0.0M;
        decimal total_valoare_tva = 0.0M;
        decimal total_valoare_cu_tva = 0.0M;
        DateTime data_discount = DateTime.Now;

        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Vertical drawing cursor. Every Draw call uses it as y and GoNextLine moves it down, so
        /// the order of the Build calls is the order on the page.
        /// </summary>
        int py=0;
        /// <summary>
        /// The strings returned by vfu.SplitString are cut at this character, and each piece
        /// becomes its own printed line.
        /// </summary>
        char diez_separator = '#';
        string discounts_used = "";
        string nota_subsol = "";
        int plata_id = -1;

        /// <summary>
        /// Second arguments passed to SplitString: 15 for product names, 30 for the footer note.
        /// </summary>
        int v_nr_car_nume_produs = 15;
        int v_nr_car_nota = 30;


        /// <summary>
        /// Set only for "A" documents in PrintFactura; ascunde_preturi_aviz hides the price columns
        /// of every product row.
        /// </summary>
        bool ascunde_preturi_aviz = false;
        bool afiseaza_cod_client_aviz = false;



        /// <summary>
        /// Own company details, filled once by LoadDateFirma from MYFIRMA_DATA row ID=0 when the
        /// instance is built.
        /// </summary>
        string my_numefirma = "";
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


        /// <summary>
        /// Filled from MYFIRMA_DATA row ID=1 each time the supplier text is built, and printed as
        /// the P.L. block only when that row exists with DEFSEL='YES'.
        /// </summary>
        string mypl_numefirma = "";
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

        /// <summary>
        /// Customer details from DISTRIBUITORI, loaded by LoadBeneficiar for the header's
        /// BENEFICIAR id.
        /// </summary>
        string ben_numefirma = "";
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
        /// ANGAJAT record for the header's ANGAJAT id, printed under the totals after the
        /// "Completat de" label.
        /// </summary>
        string ang_nume = "";
        string ang_bul_seria = "";
        string ang_bul_nr = "";
        string ang_bul_elib = "";
        string ang_cnp = "";

        /// <summary>
        /// DELEGAT record for the header's DELEGAT id, printed under the customer block; del_masina
        /// holds the AUTONR column.
        /// </summary>
        string del_nume = "";
        string del_bul_seria = "";
        string del_bul_nr = "";
        string del_bul_elib = "";
        string del_cnp = "";
        string del_masina = "";

        /// <summary>
        /// Language switches. show_en is set by PrintFactura when the document currency differs
        /// from the local one and gives two-language labels; just_en comes from settings. Each
        /// label tests show_en first and just_en second, so just_en wins when both are set.
        /// </summary>
        private bool show_en = false;
        private bool just_en = false;

        /// <summary>
        /// Read only for "A" documents and printed only when its trimmed length is above 1.
        /// </summary>
        private string destinatia_marfii = "";


        /// <summary>
        /// Setting that removes the payment mode line from the VAT block and the paid line under
        /// the totals.
        /// </summary>
        bool hide_plata = false;



        /// <summary>
        /// Order matters: ResetValues builds the print objects, the width setting fixes page_right,
        /// and LoadDateFirma fills the company fields once for the life of the instance. Document
        /// data is loaded later, by PrintFactura.
        /// </summary>
        public Factura57Printer(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
            InitializeComponent();
            ResetValues();

           // Only 80 changes the right edge; a setting of 57, for example, keeps page_right at
           // 200.
           this.banda=  vfu.SET_banda(4);
            if (banda == 80)
            {
                page_right = 258;
            }

            LoadDateFirma();

            just_en = vfu.SET_ENGLISH_ONLY();

            hide_plata = vfu.SET_ascunde_mod_plata_factura();
        }



       



        //Init
        void InitializeComponent()
        {
            BlackPen.Width = 0.5f;
            BlackPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
        }

        /// <summary>
        /// Only way the cursor advances; callers pass measured text heights or fixed gaps.
        /// </summary>
        void GoNextLine(int pix)
        {
            this.py = this.py + pix;
        }
        /// <summary>
        /// Creates a new PrintDocument, attaches OnBeginPrint and OnPrintPage, and binds a print
        /// dialog and a preview dialog to it. PrintFactura calls this before each copy, so the
        /// handlers are attached once per new document rather than piling up on one.
        /// </summary>
        void ResetValues()
        {
            printDocument1 = new System.Drawing.Printing.PrintDocument();
            printDocument1.BeginPrint += new PrintEventHandler(this.OnBeginPrint);
            printDocument1.PrintPage += new PrintPageEventHandler(this.OnPrintPage);


            printDialog1 = new PrintDialog();
            printDialog1.Document = printDocument1;
            printDialog1.AllowPrintToFile = true;
            printDialog1.AllowSelection = false;
            printDialog1.AllowSomePages = false;

            printPreviewDialog1 = new PrintPreviewDialog();
            printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            printPreviewDialog1.Document = printDocument1;
            printPreviewDialog1.Enabled = true;
            printPreviewDialog1.Location = new System.Drawing.Point(88, 116);
            printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
            printPreviewDialog1.Name = "printPreviewDialog1";
            printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
            printPreviewDialog1.Visible = false;


        }

        


        /// <summary>
        /// Draws the top section at the cursor: optional logo, copy line, supplier block, document
        /// title with series, number and date, then customer and DELEGAT lines. An exception is
        /// logged and stops the header where it happened; BuildContent still goes on to the
        /// products.
        /// </summary>
        void BuildHead_C57()
        {
            try
            {

                // The logo is optional: it is drawn only when bg/logo.jpg exists under
                // vfu.root_path, centered, and the cursor then moves by its height plus 20.
                if (System.IO.File.Exists(vfu.root_path + "/bg/logo.jpg"))
                {
                    Image imag = new Bitmap(vfu.root_path + "/bg/logo.jpg");
                    mypage.DrawImage(imag, ((page_right - page_left) / 2) - imag.Width / 2, this.py);
                    GoNextLine(imag.Height + 20);
                }


                GoNextLine(15);
                //titlu/copie
                string titlu = "ORIGINAL";
                // Only copies change the title; an original prints "ORIGINAL" whatever the
                // language flags.
                if (!this.original)
                {
                    titlu = "COPIE";
                    if (this.show_en)
                    {
                        titlu += "/COPY";
                    }
                    if (this.just_en)
                    {
                        titlu = "COPY";
                    }
                }

                // Example: copy 2 of 3 printed with copie set gives "-= Ex.2 din 3 COPIE =-", or
                // "COPIE/COPY" in place of the last word when show_en is on.
                string mid_text = "-= Ex." + this.current_printed_copie + " din " + this.nr_ex + " " + titlu + " =-";
                mypage.DrawString(mid_text, this.Font_7N, (this.brush), (((page_right - page_left))) / 2 - this.mypage.MeasureString(mid_text, this.Font_7N).Width / 2, py);


                GoNextLine(20);

                //HEADER FURNIZOR
               string txt_2 = "Furnizor:";
                if (show_en)
                {
                    txt_2 = "Furnizor/Supplier:";
                }
                if (just_en)
                {
                    txt_2 = "Supplier:";
                }

                mypage.DrawString(txt_2, (this.Font_7N), (this.brush), page_left, py);
                // Text blocks advance by their measured height, so a multi-line block pushes the
                // next one down by all of its lines.
                this.GoNextLine((int)this.mypage.MeasureString(txt_2, this.Font_7N).Height);

                mypage.DrawString(my_numefirma, (this.Font_8B), (this.brush), page_left, py);
               this.GoNextLine((int)this.mypage.MeasureString(my_numefirma, this.Font_8B).Height);

               string ctext = this.BuildHeaderText_My_Fact();

                mypage.DrawString(ctext, (this.Font_7N), (this.brush), page_left, py);
                this.GoNextLine((int)this.mypage.MeasureString(ctext, this.Font_7N).Height);

                this.GoNextLine(17);


               // Defaults to the proforma title and number; "A" and "F" override both, so any
               // other type code prints with the proforma title.
               string txt_3 = "FACTURA PROFORMA";
               string txt_3_nr = nr_proforma;
                if (tipdocument == "A")
                {
                    txt_3 = "AVIZ DE INSOTIRE A MARFII";
                    txt_3_nr = nr_aviz;
                }
                if (tipdocument == "F")
                {
                    txt_3 = "FACTURA";

                    if (show_en)
                    {
                        txt_3 = "FACTURA/INVOICE";
                    }
                    if (just_en)
                    {
                        txt_3 = "INVOICE";
                    }

                    txt_3_nr = nr_factura;
                }
                mypage.DrawString(txt_3, (this.Font_14B), (this.brush), (((page_right - page_left))) / 2 - (this.mypage.MeasureString(txt_3, this.Font_14B).Width / 2), py);
                // The steps after the title, series and date use the height of a single "X", i.e.
                // one text line, not the measured string.
                this.GoNextLine((int)this.mypage.MeasureString("X", this.Font_14B).Height);


               string txt_3_1 = "Seria: " + seria + " Nr. " + txt_3_nr;
                mypage.DrawString(txt_3_1, (this.Font_9B), (this.brush), (((page_right - page_left))) / 2 - (this.mypage.MeasureString(txt_3_1, this.Font_9B).Width / 2), py);
                this.GoNextLine((int)this.mypage.MeasureString("X", this.Font_8B).Height);

               string txt_3_2 = "Data: " + data_emiterii.ToString(vfu.fullclientdateformat);
                mypage.DrawString(txt_3_2, (this.Font_8B), (this.brush), (((page_right - page_left))) / 2 - (this.mypage.MeasureString(txt_3_2, this.Font_8B).Width / 2), py);
                this.GoNextLine((int)this.mypage.MeasureString("X", this.Font_8N).Height);


                this.GoNextLine(17);

               string txt_4 = "Cumparator:";
                if (show_en)
                {
                    txt_4 = "Cumparator/Customer:";
                }
                if (just_en)
                {
                    txt_4 = "Customer:";
                }

                mypage.DrawString(txt_4, (this.Font_7N), (this.brush), page_left, py);
                // The customer name advances by one 8-point line whatever its content, because the
                // step is measured on "X" rather than on the name.
                this.GoNextLine((int)this.mypage.MeasureString("X", this.Font_7N).Height);

                mypage.DrawString(ben_numefirma, (this.Font_8B), (this.brush), page_left, py);
                this.GoNextLine((int)this.mypage.MeasureString("X", this.Font_8B).Height);

               string txt_5 = this.BuildHeaderText_Client_fact();
                mypage.DrawString(txt_5, (this.Font_7N), (this.brush), page_left, py);
                this.GoNextLine((int)this.mypage.MeasureString(txt_5, this.Font_7N).Height);

                // DELEGAT lines are always drawn; with no matching row their labels print with
                // empty values after them.
                mypage.DrawString("Delegat: " + del_nume, (this.Font_7N), (this.brush), page_left, py);
                this.GoNextLine((int)this.mypage.MeasureString("X", this.Font_7N).Height);

                mypage.DrawString("Act id." + del_bul_seria + " " + del_bul_nr + " emis de " + del_bul_elib, (this.Font_7N), (this.brush), page_left, py);
                this.GoNextLine((int)this.mypage.MeasureString("X", this.Font_7N).Height);

                mypage.DrawString("CNP " + del_cnp, (this.Font_7N), (this.brush), page_left, py);
                this.GoNextLine((int)this.mypage.MeasureString("X", this.Font_7N).Height);

                mypage.DrawString("Mijloc de transp. " + del_masina, (this.Font_7N), (this.brush), page_left, py);
                this.GoNextLine((int)this.mypage.MeasureString("X", this.Font_7N).Height);


            }
            catch (Exception p)
            {
                mylog.LogMessage("Factura57Printer:BuildHead C57 FACTURA " + p.ToString());
            }
        }


        /// <summary>
        /// Builds the supplier text as one newline-separated string: tax ids, address, county,
        /// phone, bank accounts, email, web, the P.L. block and share capital. Empty fields are
        /// skipped, except locality, street and county, whose lines always print.
        /// </summary>
        string BuildHeaderText_My_Fact()
        {
           string tmp = "C.U.I.:" + my_cui;
           string tmp4 = "C.I.F.:";
            if (show_en)
            {
                tmp4 = "C.I.F./Tax reg.no.:";
            }
            if (just_en)
            {
                tmp4 = "Tax reg.no.:";
            }

            // The C.U.I. line always prints; the CIF and Reg.Com. lines only when their values are
            // set.
            if (my_cif != "") tmp = tmp + "\n" + tmp4 + my_cif;
            if (my_regcom != "") tmp = tmp + "\nReg.Com.:" + my_regcom;

            tmp += "\n";
           
            if (my_codpostal != "")
                tmp = tmp + my_codpostal + ", ";
            tmp += this.my_localitate;
            tmp = tmp + "\n" + my_strada + " " + my_numar;
            if (this.my_bloc != "")
                tmp = tmp + " Bl:" + my_bloc;
            if (my_scara != "")
                tmp = tmp + " Sc:" + my_scara;
            if (my_apartament != "")
                tmp = tmp + " Ap:" + my_apartament;

            tmp = tmp + "\nJudet/Reg.: " + my_judet;
            if (my_telefon != "") tmp = tmp + "\nTel:" + my_telefon;

            // Bank lines depend on whether the two bank names match after trimming. Same bank:
            // both IBANs, then one Banca line. Different banks: each IBAN followed by its own
            // bank. Two empty bank names also count as equal, so then only the non-empty IBANs
            // print.
            if (my_banca.Trim() == my_banca_1.Trim())
            {
                if (my_iban != "") tmp = tmp + "\nIBAN:" + my_iban.Trim();
                if (my_iban_1 != "") tmp = tmp + "\nIBAN:" + my_iban_1.Trim();
                if (my_banca != "") tmp = tmp + "\nBanca:" + my_banca.Trim();
            }
            else
            {
                if (my_iban != "") tmp = tmp + "\nIBAN:" + my_iban.Trim();
                if (my_banca != "") tmp = tmp + "\nBanca:" + my_banca.Trim();
                if (my_iban_1 != "") tmp = tmp + "\nIBAN:" + my_iban_1.Trim();
                if (my_banca_1 != "") tmp = tmp + "\nBanca:" + my_banca_1.Trim();
            }

            if (my_email != "") tmp = tmp + "\nEmail:" + my_email.Trim();
            if (my_web != "") tmp = tmp + "\nWeb:" + my_web.Trim();

            // Queries the second MYFIRMA_DATA row on every call, which means once per rendered
            // page; the P.L. block is added only when LoadDatePunctDeLucru returns true.
            if (LoadDatePunctDeLucru())
            {
                tmp += "\nP.L.: ";
                if (mypl_codpostal != "")
                    tmp = tmp + mypl_codpostal + ", ";
                tmp = tmp + mypl_localitate + " Jud." + mypl_judet;    
                // The street line of the P.L. block is built separately and added only when it has
                // content, so an empty address adds no blank line.
                string stmp = "";
                if (mypl_strada != "")
                    stmp = stmp + mypl_strada + " " + mypl_numar;
                if (this.mypl_bloc != "")
                    stmp = stmp + " Bl:" + mypl_bloc;
                if (mypl_scara != "")
                    stmp = stmp + " Sc:" + mypl_scara;
                if (mypl_apartament != "")
                    stmp = stmp + " Ap:" + mypl_apartament;
                if (stmp != "")
                {
                    tmp = tmp + "\n" + stmp;
                }
              

                if (mypl_telefon != "") tmp = tmp + "\nTel:" + mypl_telefon;
                if (mypl_fax != "") tmp = tmp + "\nFax:" + mypl_fax;

                
                if (mypl_iban != "") tmp = tmp + "\nIBAN:" + mypl_iban.Trim();
                if (mypl_banca != "") tmp = tmp + "\nBanca:" + mypl_banca.Trim();

                if (mypl_email != "") tmp = tmp + "\nEmail:" + mypl_email.Trim();
                if (mypl_web != "") tmp = tmp + "\nWeb:" + mypl_web.Trim();
            }

           if (my_capsoc != "") tmp = tmp + "\nCap.soc.:" + my_capsoc.Trim();
          

            return tmp;
        }


        /// <summary>
        /// Same layout as the supplier text, built from the ben_ fields, with one bank account and
        /// no P.L. block; for "A" documents it may end with the goods destination.
        /// </summary>
        string BuildHeaderText_Client_fact()
        {
           string tmp = "C.U.I.: " + ben_cui;
            if (ben_cif != "")
                tmp = tmp + "\nC.I.F.:" + ben_cif;
            if (ben_regcom != "")
                tmp = tmp + "\nReg.Com.:" + ben_regcom;

            tmp += "\n";
            
            if (ben_codpostal != "")
                tmp = tmp + ben_codpostal + ", ";
            tmp += ben_localitate;
            tmp = tmp + "\n" + ben_strada + " " + ben_numar;
            if (ben_bloc != "")
                tmp = tmp + " Bl:" + ben_bloc;
            if (ben_scara != "")
                tmp = tmp + " Sc:" + ben_scara;
            if (ben_apartament != "")
                tmp = tmp + " Ap:" + ben_apartament;

            tmp = tmp + "\nJudet: " + ben_judet;
            if (ben_telefon != "") tmp = tmp + "\nTel:" + ben_telefon;
            
            if (ben_iban != "") tmp = tmp + "\nIBAN:" + ben_iban.Trim();
            if (ben_banca != "") tmp = tmp + "\nBanca:" + ben_banca.Trim();
            if (ben_email != "") tmp = tmp + "\nEmail:" + ben_email.Trim();
            if (ben_web != "") tmp = tmp + "\nWeb:" + ben_web.Trim();

            if (tipdocument == "A")
            {
                // Length above 1 after trimming, so a single character such as "-" is not printed.
                if (this.destinatia_marfii.Trim().Length > 1)
                {
                    tmp = tmp + "\n" + "Dest.marfii:" + this.destinatia_marfii;
                }
            }


            return tmp;
        }





        //Build elements
        bool BuildProducts_C57()
        {

            // Draws, from the cursor down: the product table, the stored totals, the amount in
            // words, payment lines, the ANGAJAT block, the VAT summary, the footer note, the
            // exchange line and the signature area. Both paths return false; an exception is
            // logged and ends the drawing where it happened.
            GoNextLine(2);
            mypage.DrawString("---------------------------------------------------------------------------------", (this.Font_7N), (this.brush), page_left, py); this.GoNextLine(10);

            try
            {
                 // Column edges relative to page_left; with 5 they are 5, 102, 133, 158 and 188.
                 // Values are right-aligned by subtracting their measured width from an edge:
                 // quantity ends at 121, unit price at 162, per-unit VAT at 186 and line net at
                 // 216.
                 int North1 = page_left;
                 int North1N = page_left+97;
                 int North2 = page_left + 128;
                 int North3 = page_left + 153;
                 int North4 = page_left + 183;
                string northstring1 = "Denumire bunuri\n sau servicii";
                if (show_en)
                {
                    northstring1 = "Denumire\nDescription";
                }
                if (just_en)
                {
                    northstring1 = "Description";
                }
                mypage.DrawString(northstring1, (this.Font_7B), (this.brush), (float)North1, (float)py);


               string northstring1N = "Cant.";
                if (show_en)
                {
                    northstring1N = "Cant.\nQty";
                }
                if (just_en)
                {
                    northstring1N = "Qty";
                }
                mypage.DrawString(northstring1N, (this.Font_7B), (this.brush), (float)North1N, (float)py);


                string northstring2 = "Pret\nunitar";
                if (show_en)
                {
                    northstring2 = "Net\nNet";
                }
                if (just_en)
                {
                    northstring2 = "Net\nUnit";
                }
                mypage.DrawString(northstring2, (this.Font_7B), (this.brush), (float)North2, (float)py);


               string northstring3 = "Tva";
                if (show_en)
                {
                    northstring3 = "Tva\nVat";
                }
                if (just_en)
                {
                    northstring3 = "Vat";
                }
                mypage.DrawString(northstring3, (this.Font_7B), (this.brush), (float)North3 + 5, (float)py);


               string northstring4 = "Net TL";
                if (show_en)
                {
                    northstring4 = "Net TL\nNet TL";
                }
                if (just_en)
                {
                    northstring4 = "Net TL";
                }
                mypage.DrawString(northstring4, (this.Font_7B), (this.brush), (float)North4 + 5, (float)py);



                // The header row advances by the height of the first column's label as chosen, so
                // it is two lines when that label holds a line break.
                this.GoNextLine((int)this.mypage.MeasureString(northstring1, this.Font_7B).Height + 2);


               int proditems = 0;
                IDbCommand fbqCount_0 = this.vfdbcon.CreateCommand();

               string cevalori_0 = "SELECT PROD_ID FROM PROFORME_PROD WHERE PROF_ID=" + this.id_proforma;
                if (tipdocument == "A")
                {
                    cevalori_0 = "SELECT PROD_ID FROM AVIZE_PROD WHERE AVIZ_ID=" + this.id_aviz;
                }
                if (tipdocument == "F")
                {
                    cevalori_0 = "SELECT PROD_ID FROM FACTURI_PROD WHERE FACT_ID=" + this.id_factura;
                }

                fbqCount_0.CommandText = cevalori_0;
                IDataReader myr_0 = fbqCount_0.ExecuteReader();
                while (myr_0.Read())
                {
                    proditems++;
                }
                myr_0.Close();
                myr_0.Dispose();
                fbqCount_0.Dispose();


                IDbCommand fbq1 = this.vfdbcon.CreateCommand();

               string cevalori = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA,DISCOUNT_VIZIBIL,TVA_VAL,UM_IDX  FROM PROFORME_PROD WHERE PROF_ID=" + this.id_proforma;
                if (tipdocument == "A")
                {
                    cevalori = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA,DISCOUNT_VIZIBIL,TVA_VAL,UM_IDX  FROM AVIZE_PROD WHERE AVIZ_ID=" + this.id_aviz;
                }
                if (tipdocument == "F")
                {
                    cevalori = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA,DISCOUNT_VIZIBIL,TVA_VAL,UM_IDX FROM FACTURI_PROD WHERE FACT_ID=" + this.id_factura;
                }

                // Reads the line items of the document named by tipdocument and its id; rows print
                // in the order the database returns them.
                fbq1.CommandText = cevalori;
                IDataReader myr1 = fbq1.ExecuteReader();
                while (myr1.Read())
                {
                    // A field counter, so numbering carries on across calls unless reset;
                    // PrintFactura resets it after each copy.
                    this.line_counter_index++;
                   string _prod_id = myr1.GetString(0);
                   decimal _cantitatea = myr1.GetDecimal(1);
                    // Quantity is rounded to 3 decimals away from zero, e.g. 2.0005 becomes 2.001,
                    // and that rounded value is the one drawn and used in the VAT and line totals.
                    _cantitatea = Math.Round(_cantitatea, 3, MidpointRounding.AwayFromZero);
                    this.total_product_counter = this.total_product_counter + _cantitatea;
                   int _tva_id = myr1.GetInt32(2);
                    myr1.GetDecimal(3);
                   decimal _pret_final_fara_tva = myr1.GetDecimal(4);
                    myr1.GetDecimal(5);
                    myr1.GetDecimal(6);
                    myr1.GetInt32(7);

                   string numeprodus = this.vfu.GetNumeProdus(_prod_id);
                   string _new_cod_produs = _prod_id;
                    // Codes starting with "A" print the name alone; other codes are put in
                    // brackets before it, e.g. code 1234 gives "[1234] " plus the name. An empty
                    // code skips the prefix because of the length test.
                    if (_prod_id.Length > 0 && _prod_id.Substring(0, 1) != "A")
                    {
                        numeprodus = "[" + _new_cod_produs + "] " + numeprodus;
                    }
                   // SplitString gets the 15 limit and returns '#'-separated pieces; joining them
                   // with newlines draws the name as stacked lines.
                   string[] myarrays = this.vfu.SplitString(numeprodus, v_nr_car_nume_produs).Split(diez_separator);
                   string finalText = myarrays[0];
                    for (int j = 1; j < myarrays.Length; j++)
                        finalText = finalText + "\n" + myarrays[j];


                   decimal _tvaval = this.vfu.GetValueTva(_tva_id);
                   decimal _fara_tva = _pret_final_fara_tva;
                    this.vfu.CALC_GetTotalNetValueProd(_pret_final_fara_tva, _cantitatea);
                    // _tva is the VAT for the whole row, from the unit net price, the rate from
                    // GetValueTva and the quantity; the per-unit figure below divides it back by
                    // the quantity.
                    decimal _tva = this.vfu.CALC_GetTotalTvaValueProd(_pret_final_fara_tva, _tvaval, _cantitatea);
                    this.vfu.CALC_GetBrutValueProd(_pret_final_fara_tva, _tvaval);
                    this.vfu.CALC_GetTotalBrutValueProd(_pret_final_fara_tva, _tvaval, _cantitatea);


                    // Row number first, then the name starting 2 units past the number's measured
                    // width, so longer numbers push the name right.
                    mypage.DrawString(this.line_counter_index.ToString(), (this.Font_7B), (this.brush), North1, py);

                    mypage.DrawString(finalText, (this.Font_6B), (this.brush), North1 + this.mypage.MeasureString(this.line_counter_index.ToString(), this.Font_7B).Width + 2, py);



                   string cev = Math.Round(_cantitatea, 3, MidpointRounding.AwayFromZero).ToString();

                    mypage.DrawString(cev, (this.Font_7N), (this.brush), North2 - this.mypage.MeasureString(cev, this.Font_7N).Width - 12, py);

                    // Prices are hidden only for "A" documents with the setting on; row numbers,
                    // names and quantities always print.
                    if (!(tipdocument == "A" && this.ascunde_preturi_aviz == true))
                    {
                       // The unit net price is rounded to 4 decimals, then passed to
                       // ZeroFormatNumber with 2 for display.
                       string cev1 = this.vfu.ZeroFormatNumber(Math.Round(_fara_tva, 4, MidpointRounding.AwayFromZero).ToString(), 2);
                        mypage.DrawString(cev1, (this.Font_7N), (this.brush), North3 - this.mypage.MeasureString(cev1, this.Font_7N).Width - 2 + 6, py);
                       
                       // Shows the per-unit VAT, derived as line VAT divided by quantity. A zero
                       // quantity shows 0.
                       string cev2 = this.vfu.ZeroFormatNumber(Math.Round(_cantitatea != 0 ? _tva / _cantitatea : 0M, 2, MidpointRounding.AwayFromZero).ToString(), 2);
                        mypage.DrawString(cev2, (this.Font_7N), (this.brush), North3 + 30 - this.mypage.MeasureString(cev2, this.Font_7N).Width - 2, py);

                       // Line net is unit net times the rounded quantity, rounded to 2 places away
                       // from zero: 12.50 × 3 gives 37.50.
                       string cev3 = this.vfu.ZeroFormatNumber(Math.Round((_fara_tva * _cantitatea), 2, MidpointRounding.AwayFromZero).ToString(), 2);
                        mypage.DrawString(cev3, (this.Font_7N), (this.brush), North4 + 30 - this.mypage.MeasureString(cev3, this.Font_7N).Width - 2, py);

                            // The VAT rate is drawn in 6-point, one 7-point line below the
                            // per-unit VAT and right-aligned on the same edge, with the percent
                            // sign in parentheses.
                            cev2 = "(";
                            cev2 = cev2 + _tvaval;
                            cev2 = cev2 + "%)";
                            mypage.DrawString(cev2, (this.Font_6N), (this.brush), North3 + 30 - this.mypage.MeasureString(cev2, this.Font_6N).Width - 2, py + mypage.MeasureString("X", this.Font_7N).Height);
                    }


                   // Row height is the name's height measured in 7-point, with a floor of two
                   // lines so the rate line under the prices fits before the next row.
                   int delta_height = (int)mypage.MeasureString(finalText, this.Font_7N).Height;
                    if (delta_height < 2 * mypage.MeasureString("X", this.Font_7N).Height)
                        delta_height = 2 * (int)mypage.MeasureString("X", this.Font_7N).Height;

                    GoNextLine(delta_height);

                }
                myr1.Close();
                myr1.Dispose();
                fbq1.Dispose();

               // Totals are the header values, each drawn right-aligned so it ends at North3 + 30.
               string txt_report_total_1 = "Total fara TVA:";
                if (show_en)
                {
                    txt_report_total_1 = "Total fara TVA\nTotal without VAT";
                }
                if (just_en)
                {
                    txt_report_total_1 = "Total without VAT";
                }

                mypage.DrawString(txt_report_total_1, (this.Font_7N), (this.brush), (float)North1, (float)py);
               string cevtext_0 = this.vfu.ZeroFormatNumber(total_valoare_fara_tva.ToString(), 2);
                mypage.DrawString(cevtext_0, (this.Font_7N), (this.brush), North3 + 30 - this.mypage.MeasureString(cevtext_0, this.Font_7N).Width, py);
                this.GoNextLine((int)this.mypage.MeasureString(txt_report_total_1, this.Font_7N).Height);


               string txt_report_total_2 = "Total TVA:";
                if (show_en)
                {
                    txt_report_total_2 = "Total TVA\nTotal VAT";
                }
                if (just_en)
                {
                    txt_report_total_2 = "Total VAT";
                }


                mypage.DrawString(txt_report_total_2, (this.Font_7N), (this.brush), (float)North1, (float)py);
               string cevtext_1 = this.vfu.ZeroFormatNumber(total_valoare_tva.ToString(), 2);
                mypage.DrawString(cevtext_1, (this.Font_7N), (this.brush), North3 + 30 - this.mypage.MeasureString(cevtext_1, this.Font_7N).Width, py);
                this.GoNextLine((int)this.mypage.MeasureString(txt_report_total_2, this.Font_7N).Height);


               string txt_report_total_3 = "Total de plata:";
                if (show_en)
                {
                    txt_report_total_3 = "Total de plata\nTotal Amount";
                }
                if (just_en)
                {
                    txt_report_total_3 = "Total Amount";
                }

                // The label is drawn 3 units lower than the amount so it sits near the baseline of
                // the larger 11-point bold figure.
                mypage.DrawString(txt_report_total_3, (this.Font_7B), (this.brush), (float)North1, (float)(py + 3));
               string cevtext_2 = this.vfu.ZeroFormatNumber(total_valoare_cu_tva.ToString(), 2);
                mypage.DrawString(cevtext_2, (this.Font_11B), (this.brush), North3 + 30 - this.mypage.MeasureString(cevtext_2, this.Font_11B).Width, py);

               // The cursor moves by the taller of the amount in 11-point bold and the label
               // measured in 7-point, so a two-line label is not overlapped by what follows.
               int delta_y_plata = (int)mypage.MeasureString(cevtext_2, this.Font_11B).Height;
                if (mypage.MeasureString(txt_report_total_3, this.Font_7N).Height > delta_y_plata)
                {
                    delta_y_plata = (int)mypage.MeasureString(txt_report_total_3, this.Font_7N).Height;
                }

                this.GoNextLine(delta_y_plata);

                // NumberCls.cifretolitere turns the total into words; the result is prefixed with
                // "Adica: " and drawn in 6-point.
                NumberCls CLS = new NumberCls(this.vfu);
               string litere = "Adica: " + CLS.cifretolitere(total_valoare_cu_tva, false);
                mypage.DrawString(litere, (this.Font_6N), (this.brush), page_left, py);
                this.GoNextLine((int)this.mypage.MeasureString(litere, this.Font_6N).Height);

                mypage.DrawString("---------------------------------------------------------------------------------", (this.Font_7N), (this.brush), page_left, py); this.GoNextLine(10);
                // The paid line appears only for "F", one of the four paid states and hide_plata
                // off. It shows the payment type for plata_id and the receipt series and number
                // PrintFactura found, which stay empty if none matched.
                if (tipdocument == "F")
                {
                    string achitatsemn = "";
                    if (this.achitat == "STARE_FACTURA_ACHITAT_CHIT" || this.achitat == "STARE_FACTURA_ACHITAT_BF" || this.achitat == "STARE_FACTURA_ACHITAT_X" || this.achitat == "YES")
                    {
                        if (!this.hide_plata) {
                       
                                                                   achitatsemn = "ACHITAT: ";
                                if (show_en)
                                {
                                    achitatsemn = "ACHITAT/PAYED:";
                                }
                                if (just_en)
                                {
                                    achitatsemn = "PAYED:";
                                }



                                achitatsemn = achitatsemn + " " + vfu.GetTipPlata(this.plata_id) + " " + seria_chitanta + " " + nr_chitanta;
                                mypage.DrawString(achitatsemn, (this.Font_7N), (this.brush), page_left, py);
                                this.GoNextLine((int)this.mypage.MeasureString(achitatsemn, this.Font_7N).Height);
                            }
                        }
                    }
                
                // This check applies to every type code. The due date prints only when strictly
                // later than now, in vfu.clientdateformat rather than the full format used for the
                // issue date.
                if (data_platii > DateTime.Now)
                {
                   
                   string achitatsemn2 = "Termen plata: ";
                    if (show_en)
                    {
                        achitatsemn2 = "Termen plata.\nPayment due";
                    }
                    if (just_en)
                    {
                        achitatsemn2 = "Payment due";
                    }
                    achitatsemn2 = achitatsemn2 + this.data_platii.ToString(vfu.clientdateformat);
                    mypage.DrawString(achitatsemn2, (this.Font_7N), (this.brush), page_left, py);
                    this.GoNextLine((int)this.mypage.MeasureString(achitatsemn2, this.Font_7N).Height);
                }



               string cevtext_3 = "Completat de: ";
                if (show_en)
                {
                    cevtext_3 = "Completat\nCompleted by: ";
                }
                if (just_en)
                {
                    cevtext_3 = "Completed by: ";
                }

                mypage.DrawString(cevtext_3, (this.Font_7N), (this.brush), page_left, py);
                this.GoNextLine((int)this.mypage.MeasureString(cevtext_3, this.Font_7N).Height);

                // The ANGAJAT name advances by its own measured height; the CNP and ID card lines
                // advance by one line each.
                mypage.DrawString(ang_nume, (this.Font_7N), (this.brush), page_left, py);
                this.GoNextLine((int)this.mypage.MeasureString(ang_nume, this.Font_7N).Height);

                mypage.DrawString("CNP: " + ang_cnp, (this.Font_7N), (this.brush), page_left, py);
                this.GoNextLine((int)this.mypage.MeasureString("X", this.Font_7N).Height);


               string id_bul = "Act Id.:" + ang_bul_seria + " " + ang_bul_nr + " Elib." + ang_bul_elib;
                mypage.DrawString(id_bul, (this.Font_7N), (this.brush), page_left, py);
                this.GoNextLine((int)this.mypage.MeasureString("X", this.Font_7N).Height);


                // The VAT summary goes between the ANGAJAT block and the footer note, moving the
                // cursor by its own height.
                BuildTva_C57();

               string acl;
                // The footer note is split with the 30 limit into '#'-separated pieces, each drawn
                // in italic on its own line; every piece, even an empty one, takes one line.
                string[] myarraysacl = this.vfu.SplitString(nota_subsol, v_nr_car_nota).Split(diez_separator);
                for (int k = 0; k < myarraysacl.Length; k++)
                {
                    acl = myarraysacl[k];
                    mypage.DrawString(acl, (this.Font_7I), (this.brush), page_left, py);
                    this.GoNextLine((int)this.mypage.MeasureString("X", this.Font_7N).Height);
                }

                // Only when show_en is set: the rate of the document currency at the issue date
                // and the total converted to local currency. Rate 4.95 and total 100.00 give
                // 495.00. Math.Round without a mode rounds midpoints to even here, unlike the
                // away-from-zero rounding used for rows.
                if (show_en)
                {
                    //exchange
                    decimal curs_report = vfu.GetCursValutar(vfu.ExchangeId.ToUpper(), this.data_emiterii);
                    string current_exchange_1 = vfu.GetExchangeText(vfu.exchange_local_id);
                    string report_exchange_text = "1 " + vfu.ExchangeId + " = " + curs_report + " " + current_exchange_1;
                    report_exchange_text = report_exchange_text + ". Total " + current_exchange_1 + ": " + Math.Round((curs_report * total_valoare_cu_tva), 2);
                    mypage.DrawString(report_exchange_text, (this.Font_7N), (this.brush), page_left, py);
                    this.GoNextLine((int)this.mypage.MeasureString("X", this.Font_7N).Height);
                }


                // Fixed gaps leave room for the supplier's signature and stamp (50) and the
                // customer's (30) before the footer text.
                GoNextLine(20);


                mypage.DrawString("Semnatura si stampila furnizor:", (this.Font_7N), (this.brush), page_left, py);
                GoNextLine(50);
                mypage.DrawString("Semnatura si stampila beneficiar:", (this.Font_7N), (this.brush), page_left, py);
                GoNextLine(30);

                mypage.DrawString("(c)ELNOTIX::POS v." + this.vfu.VersionNumber + " /// www.elnotix.example", this.Font_6N, this.brush, page_left, py);

                GoNextLine(20);
                // A final dot 20 units below the footer is the last mark drawn on the page.
                mypage.DrawString(".", (this.Font_7N), (this.brush), page_left, py);


                return false;
            }
            catch (Exception e1)
            {
                this.mylog.LogMessage("PrintFACTURA 57: PRODUSE" + e1.ToString());
                return false;
            }
        }


       /// <summary>
       /// Header first, then products; each catches its own exceptions, so a failure in the header
       /// still lets the products print. Returns false regardless.
       /// </summary>
       bool BuildContent()
       {
            this.BuildHead_C57();
            this.BuildProducts_C57();
            return false;
        }



        //Events
        void OnPrintPage(object sender, PrintPageEventArgs e)
        {
           
            // Each page starts at page_top with the event's Graphics. Everything is drawn on this
            // one page and HasMorePages is false, so content is never continued onto a second
            // page.
            this.py = this.page_top;
            this.mypage = e.Graphics;
            this.BuildContent();
            e.HasMorePages = false;
        }


        public void SetupPage()
        {
        }
        /// <summary>
        /// Nothing is prepared here; all state is set by PrintFactura before Print is called.
        /// </summary>
        void OnBeginPrint(object sender, PrintEventArgs e)
        {
          
        }



        //Searches
        void LoadBeneficiar(int dist_id)
        {
            // Fills the ben_ fields from the DISTRIBUITORI row with dist_id. Any exception,
            // including one from a missing row or a NULL column, is logged and leaves the fields
            // as they were before the failing read.
            try
            {
                FbCommand fbqCount_3 = vfdbcon.CreateCommand();
                fbqCount_3.CommandText = "SELECT NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM,CIF, TEL, FAX, EMAIL, WEB, IBAN, BANCA FROM DISTRIBUITORI WHERE ID=" + dist_id;
                IDataReader myr_3 = fbqCount_3.ExecuteReader();
                myr_3.Read();
                ben_numefirma = myr_3.GetString(0);
                ben_strada = myr_3.GetString(1);
                ben_numar = myr_3.GetString(2);
                ben_bloc = myr_3.GetString(3);
                ben_scara = myr_3.GetString(4);
                ben_apartament = myr_3.GetString(5);
                ben_localitate = myr_3.GetString(6);
               // JUDET holds a numeric id that GetNumeJudet turns into the printed name. REGCOM is
               // read at 10 and CIF at 11, following the SELECT list order.
               int _judid = myr_3.GetInt32(7);
                ben_judet = vfu.GetNumeJudet(_judid);
                ben_codpostal = myr_3.GetString(8);
                ben_cui = myr_3.GetString(9);
                ben_regcom = myr_3.GetString(10);
                ben_cif = myr_3.GetString(11);
                ben_telefon = myr_3.GetString(12);
                ben_fax = myr_3.GetString(13);
                ben_email = myr_3.GetString(14);
                ben_web = myr_3.GetString(15);
                ben_iban = myr_3.GetString(16);
                ben_banca = myr_3.GetString(17);
                myr_3.Close();
                myr_3.Dispose();
                fbqCount_3.Dispose();
            }
            catch (Exception ex)
            {
            mylog.LogMessage("Factura57Printer::LoadBeneficiar" + ex.ToString());
            }
        }
        
        
        /// <summary>
        /// Builds the VAT summary as one block at the cursor: for each distinct TVA_ID among the
        /// document's items, its name from GetNumeTva and the summed VAT with vfu.ExchangeId after
        /// it, then the payment mode and the "TVA la incasare" line when they apply. Exceptions are
        /// logged and nothing is drawn.
        /// </summary>
        void BuildTva_C57()
        {
            try
            {
               string tvatext = "";
                IDbCommand fbq2 = this.vfdbcon.CreateCommand();

                string cevaidtva = "SELECT DISTINCT TVA_ID FROM PROFORME_PROD WHERE PROF_ID=" + this.id_proforma;
                if (tipdocument == "A")
                {
                    cevaidtva = "SELECT DISTINCT TVA_ID FROM AVIZE_PROD WHERE AVIZ_ID=" + this.id_aviz;
                }
                if (tipdocument == "F")
                {
                    cevaidtva = "SELECT DISTINCT TVA_ID FROM FACTURI_PROD WHERE FACT_ID=" + this.id_factura;
                }
                fbq2.CommandText = cevaidtva;
                IDataReader myr2 = fbq2.ExecuteReader();
                while (myr2.Read())
                {
                   int _tva_id = myr2.GetInt32(0);

                    // Groups after the first start on a new line with a leading space.
                    if (tvatext != "") tvatext = tvatext + "\n ";
                    tvatext = tvatext + vfu.GetNumeTva(_tva_id) + ": ";
                   // One extra query per distinct VAT id collects that group's rows from the same
                   // item table.
                   string cevaord = "SELECT TVA_VAL,CANTITATEA,BRUT,PRET_FINAL_FARA_TVA FROM PROFORME_PROD WHERE TVA_ID = " + _tva_id + " AND PROF_ID=" + id_proforma;
                    if (tipdocument == "A")
                    {
                        cevaord = "SELECT TVA_VAL,CANTITATEA,BRUT,PRET_FINAL_FARA_TVA FROM AVIZE_PROD WHERE TVA_ID = " + _tva_id + " AND AVIZ_ID=" + id_aviz;
                    }
                    if (tipdocument == "F")
                    {
                        cevaord = "SELECT TVA_VAL,CANTITATEA,BRUT,PRET_FINAL_FARA_TVA FROM FACTURI_PROD WHERE TVA_ID = " + _tva_id + " AND FACT_ID=" + id_factura;
                    }
                    decimal cevanetvaltva = 0.0M;
                    IDbCommand fbq1 = this.vfdbcon.CreateCommand();
                    fbq1.CommandText = cevaord;
                    IDataReader myr1 = fbq1.ExecuteReader();
                    while (myr1.Read())
                    {
                        decimal _tva_val = 0;
                        decimal _cantitate_buc = 0;
                        decimal _brut = 0;
                        decimal _finalnet = 0;
                       
                        // NULL columns are read as 0 instead of throwing.
                        if (!myr1.IsDBNull(0))
                            _tva_val = myr1.GetDecimal(0);
                        if (!myr1.IsDBNull(1))
                            _cantitate_buc = myr1.GetDecimal(1);

                        if (!myr1.IsDBNull(2))
                            _brut = myr1.GetDecimal(2);

                        if (!myr1.IsDBNull(3))
                            _finalnet = myr1.GetDecimal(3);

                        // VAT per row is (BRUT - PRET_FINAL_FARA_TVA) × CANTITATEA, rounded to 2
                        // places away from zero before summing: (12.10 - 10.00) × 3 gives 6.30.
                        // Rounding each row means the group sum can differ from rounding the group
                        // total once.
                        cevanetvaltva = cevanetvaltva + Math.Round((_brut - _finalnet) * _cantitate_buc, 2, MidpointRounding.AwayFromZero);
                    }
                    myr1.Close();
                    myr1.Dispose();
                    fbq1.Dispose();

                    // The amount and the currency text are joined with no space between them.
                    tvatext = tvatext + cevanetvaltva + vfu.ExchangeId;
                }

                myr2.Close();
                myr2.Dispose();
                fbq2.Dispose();

               string tvadefinal = "Cota TVA: \n" + tvatext;
                // The payment mode line is left out when hide_plata is on; the "TVA la incasare"
                // line needs both type "F" and the setting.
                if (!this.hide_plata)
                {
                    tvadefinal = tvadefinal + "\nMod plata: " + vfu.GetTipPlata(plata_id);
                }

                if (tipdocument == "F" && vfu.SET_TVA_la_incasare() == true)
                {
                    tvadefinal += "\nTVA la incasare";
                }

                mypage.DrawString(tvadefinal, (this.Font_7N), (this.brush), page_left, py);
                GoNextLine((int)mypage.MeasureString(tvadefinal, this.Font_7N).Height);
            }
            catch (Exception p)
            {
                mylog.LogMessage("Fact57printer::BuildTvaTable" + p.ToString());
            }
        }
        
        
        /// <summary>
        /// Fills the my_ fields from MYFIRMA_DATA row ID=0. The company name comes from
        /// vfu.NumeFirma, not from the NUMEFIRMA column. With no row every field stays empty; an
        /// exception is logged and keeps only the fields read before it.
        /// </summary>
        void LoadDateFirma()
        {
           
            try
            {
                FbCommand fbqCount_3 = vfdbcon.CreateCommand();
                fbqCount_3.CommandText = "SELECT NUMEFIRMA, CUI, REGCOM, CIF, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DEFSEL,IBAN_1,BANCA_1,CAPSOC FROM MYFIRMA_DATA WHERE ID=0";
                IDataReader myr_3 = fbqCount_3.ExecuteReader();
                if (myr_3.Read())
                {
                    my_numefirma = vfu.NumeFirma;
                    my_cui = myr_3.GetString(1);
                    my_regcom = myr_3.GetString(2);
                    my_cif = myr_3.GetString(3);
                    my_strada = myr_3.GetString(4);

                    my_numar = myr_3.GetString(5);
                    my_bloc = myr_3.GetString(6);
                    my_scara = myr_3.GetString(7);
                    my_apartament = myr_3.GetString(8);
                    my_localitate = myr_3.GetString(9);
                   int _judid = myr_3.GetInt32(10);
                    my_judet = vfu.GetNumeJudet(_judid);

                    my_codpostal = myr_3.GetString(11);
                    my_telefon = myr_3.GetString(12);
                    my_fax = myr_3.GetString(13);
                    my_email = myr_3.GetString(14);
                    my_web = myr_3.GetString(15);
                    my_iban = myr_3.GetString(16);
                    my_banca = myr_3.GetString(17);
                    // IBAN_1, BANCA_1 and CAPSOC sit at positions 19 to 21, after DEFSEL at 18.
                    my_iban_1 = myr_3.GetString(19);
                    my_banca_1 = myr_3.GetString(20);
                    my_capsoc = myr_3.GetString(21);
                }
                myr_3.Close();
                myr_3.Dispose();
                fbqCount_3.Dispose();
            }
            catch (Exception ex)
            {
               mylog.LogMessage("ProformaPrinter::LoadDateFirma" + ex.ToString());
            }
        }
        
        
        /// <summary>
        /// Returns whether MYFIRMA_DATA has a row ID=1 with DEFSEL='YES' and fills the mypl_ fields
        /// from it. hasrecord is set before the columns are read, so an exception while reading
        /// still returns true, with the fields filled up to the failing column.
        /// </summary>
        bool LoadDatePunctDeLucru()
        {
            bool hasrecord = false;
            try
            {
                FbCommand fbqCount_3 = vfdbcon.CreateCommand();
                fbqCount_3.CommandText = "SELECT NUMEFIRMA, CUI, REGCOM, CIF, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DEFSEL FROM MYFIRMA_DATA WHERE ID=1 AND DEFSEL='YES'";
                IDataReader myr_3 = fbqCount_3.ExecuteReader();
                if (myr_3.Read())
                {
                    hasrecord = true;
                    mypl_numefirma = myr_3.GetString(0);
                    mypl_cui = myr_3.GetString(1);
                    mypl_regcom = myr_3.GetString(2);
                    mypl_cif = myr_3.GetString(3);
                    mypl_strada = myr_3.GetString(4);
                    mypl_numar = myr_3.GetString(5);
                    mypl_bloc = myr_3.GetString(6);
                    mypl_scara = myr_3.GetString(7);
                    mypl_apartament = myr_3.GetString(8);
                    mypl_localitate = myr_3.GetString(9);
                   int _judid = myr_3.GetInt32(10);
                    mypl_judet = vfu.GetNumeJudet(_judid);

                    mypl_codpostal = myr_3.GetString(11);
                    mypl_telefon = myr_3.GetString(12);
                    mypl_fax = myr_3.GetString(13);
                    mypl_email = myr_3.GetString(14);
                    mypl_web = myr_3.GetString(15);
                    mypl_iban = myr_3.GetString(16);
                    mypl_banca = myr_3.GetString(17);
                }
                myr_3.Close();
                myr_3.Dispose();
                fbqCount_3.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ProformaPrinter::LoadDateFirma" + ex.ToString());
            }
            return hasrecord;
        }
        
        
        /// <summary>
        /// Fills the ang_ fields when the ANGAJAT row exists; with no row they keep their previous
        /// values, empty on a new instance.
        /// </summary>
        void LoadAngajat(int ang_id)
        {
            try
            {
                FbCommand fbqCount_3 = vfdbcon.CreateCommand();
                fbqCount_3.CommandText = "SELECT NUME, BUL_SERIA, BUL_NR, BUL_ELIB, CNP FROM ANGAJAT WHERE ID=" + ang_id;
                IDataReader myr_3 = fbqCount_3.ExecuteReader();
                if (myr_3.Read())
                {
                    ang_nume = myr_3.GetString(0);
                    ang_bul_seria = myr_3.GetString(1);
                    ang_bul_nr = myr_3.GetString(2);
                    ang_bul_elib = myr_3.GetString(3);
                    ang_cnp = myr_3.GetString(4);
                }
                myr_3.Close();
                myr_3.Dispose();
                fbqCount_3.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Factura57Printer::LoadAngajat" + ex.ToString());
            }
        }
        
        
        /// <summary>
        /// Fills the del_ fields when the DELEGAT row exists; AUTONR becomes the transport line
        /// under the customer block.
        /// </summary>
        void LoadDelegat(int del_id)
        {
            try
            {
                FbCommand fbqCount_3 = vfdbcon.CreateCommand();
                fbqCount_3.CommandText = "SELECT NUME, BUL_SERIA, BUL_NR, BUL_ELIB, CNP, AUTONR FROM DELEGAT WHERE ID=" + del_id;
                IDataReader myr_3 = fbqCount_3.ExecuteReader();
                if (myr_3.Read())
                {
                    del_nume = myr_3.GetString(0);
                    del_bul_seria = myr_3.GetString(1);
                    del_bul_nr = myr_3.GetString(2);
                    del_bul_elib = myr_3.GetString(3);
                    del_cnp = myr_3.GetString(4);
                    del_masina = myr_3.GetString(5);
                }
                myr_3.Close();
                myr_3.Dispose();
                fbqCount_3.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Factura57Printer::LoadDelegat" + ex.ToString());
            }
        }
        
        
        /// <summary>
        /// Stores the type, copy count and copy flag, reads the header for the series and number,
        /// loads the customer, ANGAJAT and DELEGAT records, sets the currency and language, then
        /// prints nr_ex copies, each as its own print job. Returns "OK" in every case; failures
        /// only reach the log.
        /// </summary>
        public string PrintFactura(string seria_facturare, string nr_facturare, string tipdocument, int nr_ex, bool copie)
        {
            this.tipdocument = tipdocument;
            this.nr_ex = nr_ex;
            original = !copie;


            // The requested number goes into the field matching the type, which the title line
            // prints.
            if (tipdocument == "P")
            {
                this.nr_proforma = nr_facturare;
            }
            if (tipdocument == "A")
            {
                this.nr_aviz = nr_facturare;
            }
            if (tipdocument == "F")
            {
                this.nr_factura = nr_facturare;
            }

            seria = seria_facturare;

            try
            {
                // Series and number are passed as parameters. If no row matches, the ids stay -1
                // and the other fields keep their defaults, and printing still goes ahead with
                // those values.
                if (tipdocument == "P")
                {
                   string cevaord_3 = "SELECT ID, NR_AVIZ,NR_FACTURA,BENEFICIAR,ANGAJAT,DELEGAT,DATA_EMITERII,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID FROM PROFORME WHERE NR=@nr AND SERIA =@seria";

                    FbCommand fbqCount_3 = this.vfdbcon.CreateCommand();
                    fbqCount_3.CommandText = cevaord_3;
                    fbqCount_3.Parameters.AddWithValue("@nr", nr_facturare);
                    fbqCount_3.Parameters.AddWithValue("@seria", seria_facturare);
                    IDataReader myr_3 = fbqCount_3.ExecuteReader();
                    if (myr_3.Read())
                    {
                        this.id_proforma = myr_3.GetInt32(0);
                        // A proforma header also carries related aviz and invoice numbers, which
                        // replace nr_aviz and nr_factura.
                        this.nr_aviz = myr_3.GetString(1);
                        this.nr_factura = myr_3.GetString(2);
                        this.beneficiar_id = myr_3.GetInt32(3);
                        this.angajat_id = myr_3.GetInt32(4);
                        this.delegat_id = myr_3.GetInt32(5);
                        this.data_emiterii = myr_3.GetDateTime(6);
                        this.total_valoare_fara_tva = myr_3.GetDecimal(7);
                        this.total_valoare_tva = myr_3.GetDecimal(8);
                        this.total_valoare_cu_tva = myr_3.GetDecimal(9);
                        this.data_discount = myr_3.GetDateTime(10);
                        this.discounts_used = myr_3.GetString(11);
                        this.nota_subsol = myr_3.GetString(12);
                        this.data_platii = myr_3.GetDateTime(13);
                        this.achitat = myr_3.GetString(14);
                        this.plata_id = myr_3.GetInt32(15);
                        this.exchange_id_used = myr_3.GetInt32(16);
                    }

                    myr_3.Close();
                    myr_3.Dispose();
                    fbqCount_3.Dispose();
                }

                if (tipdocument == "A")
                {
                   string cevaord_9 = "SELECT ID, NR_FACTURA, BENEFICIAR, ANGAJAT, DELEGAT, DATA_EMITERII,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID,DEST_MARFA FROM AVIZE WHERE NR=@nr AND SERIA =@seria";

                    FbCommand fbqCount_3 = vfdbcon.CreateCommand();
                    fbqCount_3.CommandText = cevaord_9;
                    fbqCount_3.Parameters.AddWithValue("@nr", nr_facturare);
                    fbqCount_3.Parameters.AddWithValue("@seria", seria_facturare);
                    IDataReader myr_3 = fbqCount_3.ExecuteReader();
                    if (myr_3.Read())
                    {
                        this.id_aviz = myr_3.GetInt32(0);
                        this.nr_factura = myr_3.GetString(1);
                        this.beneficiar_id = myr_3.GetInt32(2);
                        this.angajat_id = myr_3.GetInt32(3);
                        this.delegat_id = myr_3.GetInt32(4);
                        this.data_emiterii = myr_3.GetDateTime(5);
                        this.total_valoare_fara_tva = myr_3.GetDecimal(6);
                        this.total_valoare_tva = myr_3.GetDecimal(7);
                        this.total_valoare_cu_tva = myr_3.GetDecimal(8);
                        this.data_discount = myr_3.GetDateTime(9);
                        this.discounts_used = myr_3.GetString(10);
                        this.nota_subsol = myr_3.GetString(11);
                        this.data_platii = myr_3.GetDateTime(12);
                        this.achitat = myr_3.GetString(13);
                        this.plata_id = myr_3.GetInt32(14);
                        this.exchange_id_used = myr_3.GetInt32(15);
                        this.destinatia_marfii = myr_3.GetString(16);
                    }

                    myr_3.Close();
                    myr_3.Dispose();
                    fbqCount_3.Dispose();


                    // Settings for "A" documents only: whether to hide prices, and a per-customer
                    // flag from AfiseazaCodClientPeAviz.
                    this.ascunde_preturi_aviz = this.vfu.SET_pret_aviz_nu();
                    this.afiseaza_cod_client_aviz = this.vfu.AfiseazaCodClientPeAviz(this.beneficiar_id);
                   
                }



                if (tipdocument == "F")
                {
                   string cevaord_9 = "SELECT ID, NR_AVIZ, BENEFICIAR, ANGAJAT, DELEGAT, DATA_EMITERII, VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID FROM FACTURI WHERE NR=@nr AND SERIA =@seria";

                    FbCommand fbqCount_3 = vfdbcon.CreateCommand();
                    fbqCount_3.CommandText = cevaord_9;
                    fbqCount_3.Parameters.AddWithValue("@nr", nr_facturare);
                    fbqCount_3.Parameters.AddWithValue("@seria", seria_facturare);
                    IDataReader myr_3 = fbqCount_3.ExecuteReader();
                    if (myr_3.Read())
                    {
                        this.id_factura = myr_3.GetInt32(0);
                        this.nr_aviz = myr_3.GetString(1);
                        this.beneficiar_id = myr_3.GetInt32(2);
                        this.angajat_id = myr_3.GetInt32(3);
                        this.delegat_id = myr_3.GetInt32(4);
                        this.data_emiterii = myr_3.GetDateTime(5);
                        this.total_valoare_fara_tva = myr_3.GetDecimal(6);
                        this.total_valoare_tva = myr_3.GetDecimal(7);
                        this.total_valoare_cu_tva = myr_3.GetDecimal(8);
                        this.data_discount = myr_3.GetDateTime(9);
                        this.discounts_used = myr_3.GetString(10);
                        this.nota_subsol = myr_3.GetString(11);
                        this.data_platii = myr_3.GetDateTime(12);
                        this.achitat = myr_3.GetString(13);
                        this.plata_id = myr_3.GetInt32(14);
                        this.exchange_id_used = myr_3.GetInt32(15);
                    }
                    myr_3.Close();
                    myr_3.Dispose();

                    // For a paid invoice the receipt number and series come from INCASARI by
                    // invoice id, reusing the command with its parameters cleared; no match leaves
                    // them empty.
                    if (achitat == "STARE_FACTURA_ACHITAT_CHIT" || achitat == "STARE_FACTURA_ACHITAT_BF" || achitat == "STARE_FACTURA_ACHITAT_X" || achitat == "YES")
                    {
                        cevaord_9 = "SELECT CHITANTA,SERIA FROM INCASARI WHERE NR_FACTURA='" + id_factura + "'";
                        fbqCount_3.Parameters.Clear();
                        fbqCount_3.CommandText = cevaord_9;
                        myr_3 = fbqCount_3.ExecuteReader();
                        if (myr_3.Read())
                        {
                            nr_chitanta = myr_3.GetString(0);
                            seria_chitanta = myr_3.GetString(1);
                        }
                        myr_3.Close();
                        myr_3.Dispose();
                    }

                    fbqCount_3.Dispose();
                }


                // vfu.ExchangeId is shared state: it is set to the document currency here and read
                // later by the VAT block and the exchange line. A currency different from the
                // local one turns on the two-language labels.
                this.vfu.ExchangeId = vfu.GetExchangeText(exchange_id_used);
                if (this.vfu.ExchangeId != vfu.GetExchangeText(this.vfu.exchange_local_id))
                {
                    this.show_en = true;
                }

                // The records are loaded once and reused for every copy.
                LoadBeneficiar(beneficiar_id);
                LoadAngajat(angajat_id);
                LoadDelegat(delegat_id);

                // nr_ex of 0 or less prints nothing. Each pass rebuilds the document, targets the
                // printer named by vfu.SET_printer(4), prints, then advances the copy counter and
                // restarts row numbering.
                for (int cate_ex = 0; cate_ex < nr_ex; cate_ex++)
                {
                    ResetValues();
                    printDocument1.PrinterSettings.PrinterName = vfu.SET_printer(4);
                    printDocument1.Print();
                    current_printed_copie++;
                    line_counter_index = 0;
                }
            }
            catch (Exception p)
            {
                mylog.LogMessage("ComandaDirPrint:" + p.ToString());
            }

            return "OK";
        }
    }
}
