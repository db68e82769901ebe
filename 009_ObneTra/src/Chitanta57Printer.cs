/*
 * Prints a cash receipt on a narrow roll printer. PrintChitanta first looks up the receipt row by
 * series and number. It then loads the customer and employee rows into instance fields and prints
 * nr_ex copies, each through a fresh PrintDocument. The constructor reads the roll width setting
 * and loads the issuing company data once. Every Print raises OnPrintPage, which resets the cursor
 * py and hands the page Graphics to BuildChitanta_C57. That method draws the receipt top to
 * bottom, moving py down by each block's measured height. All data travels through fields, so the
 * loads must finish before Print is called.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using FirebirdSql.Data.FirebirdClient;


namespace ObneTra
{
    public class Chitanta57Printer
    {
        // declarations of objects 
        Graphics mypage;
        PrintDialog printDialog1;
        PrintDocument printDocument1;
        PrintPreviewDialog printPreviewDialog1;
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;

        //Local Declarations
        //fonts
        Font Font_6N = new Font("Arial", 6, FontStyle.Regular, GraphicsUnit.Point, 0);
        Font Font_6B = new Font("Arial", 6, FontStyle.Bold, GraphicsUnit.Point, 0);
        Font Font_7N = new Font("Arial", 7, FontStyle.Regular, GraphicsUnit.Point, 0);
        Font Font_7I = new Font("Arial", 7, FontStyle.Italic, GraphicsUnit.Point, 0);
        Font Font_7B = new Font("Arial", 7, FontStyle.Bold, GraphicsUnit.Point, 0);
        Font Font_8I = new Font("Arial", 8, FontStyle.Italic, GraphicsUnit.Point, 0);
        Font Font_8B = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point, 0);
        Font Font_8N = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point, 0);
        Font Font_9B = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
        Font Font_9N = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
        Font Font_9I = new Font("Arial", 9, FontStyle.Italic, GraphicsUnit.Point, 0);
        Font Font_10N = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Point, 0);
        Font Font_11N = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point, 0);
        Font Font_11B = new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.Point, 0);
        Font Font_12N = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point, 0);
        Font Font_12B = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point, 0);
        Font Font_14N = new Font("Arial", 14, FontStyle.Regular, GraphicsUnit.Point, 0);
        Font Font_14B = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Point, 0);
        //Brushes and pen
        Brush brush = new SolidBrush(Color.Black);
        Pen BlackPen = new Pen(Color.Black, 1);
        //page settings
        int banda = 57;
        /// <summary>
        /// Horizontal bounds in page units. Centred items use x = (page_right - page_left) / 2
        /// minus half the item width; with 5 and 200 the integer centre is 195 / 2 = 97, and with
        /// page_right 258 it is 126.
        /// </summary>
        int page_left = 5;
        int page_right = 200;
        int page_top = 10;
        //start pos y cursor
        int py;
        /// <summary>
        /// Defaults to 1 and is overwritten by EXCHANGE_ID when the receipt row is found;
        /// PrintChitanta turns it into the currency text.
        /// </summary>
        int exchange_id_used=1;
        /// <summary>
        /// Copy count set by PrintChitanta. current_printed_copie starts at 1 and is incremented
        /// after each Print, giving the "Ex. n din m" label.
        /// </summary>
        int nr_ex = 1;
        int current_printed_copie = 1;
        //factura doc number
        string nr_factura = "";
        //beneficiar id
        int beneficiar_id = -1;
        int angajat_id = -1;
        string seria_chitanta = "";
        string nr_chitanta = "";
        DateTime data_emiterii = DateTime.Now;
        decimal total_valoare_cu_tva = 0;
        string chit_text = "";
        /// <summary>
        /// Target line length in characters passed to SplitString for the "Reprezentand" text; '#'
        /// is the line separator that SplitString emits and BuildChitanta_C57 splits on.
        /// </summary>
        int v_nr_car_nota = 30;
        char diez_separator = '#';
        /// <summary>
        /// show_en is only ever set to true, in PrintChitanta when the receipt currency differs
        /// from the local one, and adds bilingual labels. just_en comes from settings and is tested
        /// after show_en, so where both apply its English-only label wins.
        /// </summary>
        bool show_en=false;
        bool just_en = false;

        //calls vars
        // eu
        string my_numefirma = "", my_strada = "", my_numar = "", my_bloc = "", my_scara = "", my_apartament = "", my_localitate = "",
        my_judet = "", my_codpostal = "", my_cui = "", my_cif = "", my_regcom = "",
        my_telefon = "", my_fax = "", my_email = "", my_web = "", my_iban = "", my_banca = "", my_iban_1 = "", my_banca_1 = "", my_capsoc = "";

        /// <summary>
        /// Branch-office data, filled by LoadDatePunctDeLucru only when an ID=1 row marked
        /// DEFSEL='YES' exists.
        /// </summary>
        string mypl_numefirma = "", mypl_strada = "", mypl_numar = "", mypl_bloc = "", mypl_scara = "", mypl_apartament = "", mypl_localitate = "",
        mypl_judet = "", mypl_codpostal = "", mypl_cui = "", mypl_cif = "", mypl_regcom = "",
        mypl_telefon = "", mypl_fax = "", mypl_email = "", mypl_web = "", mypl_iban = "", mypl_banca = "";

        //beneficiar
        string ben_numefirma = "", ben_strada = "", ben_numar = "", ben_bloc = "", ben_scara = "", ben_apartament = "",
            ben_localitate = "", ben_judet = "", ben_codpostal = "", ben_cui = "", ben_cif = "", ben_regcom = "", ben_telefon = "",
            ben_fax = "", ben_email = "", ben_web = "", ben_iban = "", ben_banca = "";
        //angajat
        string ang_nume = "", ang_bul_seria = "", ang_bul_nr = "", ang_bul_elib = "",ang_cnp="";

        /* Constructor */
        public Chitanta57Printer(FbConnection vfdbcon, VFUtils vfu)
        {
            //firebird connection for queries
            this.vfdbcon = vfdbcon;
            // vfu and mylog must be set before LoadDateFirma, which reads settings and logs its
            // own failures.
            this.vfu = vfu;
            mylog = new vflog();
            InitializeComponent();
            ResetValues();
            // Only 80 widens page_right to 258; any other returned value keeps the default 200,
            // although banda itself takes that value.
            banda = vfu.SET_banda(4);
            if ( banda==80 )
            {
                page_right = 258;
            }
            // Company data is loaded once here and reused for every receipt this instance prints.
            LoadDateFirma();
            just_en = vfu.SET_ENGLISH_ONLY();
        }

        /// <summary>
        /// Sets the pen to half a unit wide with bevelled joins.
        /// </summary>
        private void InitializeComponent()
        {
            BlackPen.Width = (float)0.5;
            BlackPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
        }
        //GoNextLine
        private void GoNextLine(int pix)
        {
            py += pix;
        }
        /// <summary>
        /// Builds a new PrintDocument, wires its events and binds both dialogs to it. PrintChitanta
        /// calls it once per copy, so each Print starts from a freshly configured document.
        /// </summary>
        private void ResetValues()
        {
            //printing part
            printDocument1 = new PrintDocument();
            // The BeginPrint handler is empty; all drawing happens in the PrintPage handler.
            printDocument1.BeginPrint +=
            new System.Drawing.Printing.PrintEventHandler(this.OnBeginPrint);
            printDocument1.PrintPage +=
            new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);

            // Print-to-file is allowed, but selection and page ranges are disabled, since the
            // receipt is always a single page.
            printDialog1 = new PrintDialog();
            printDialog1.Document = this.printDocument1;
            printDialog1.AllowPrintToFile = true;
            printDialog1.AllowSelection = false;
            printDialog1.AllowSomePages = false;

            // The preview window is bound to the same document and kept hidden with a small
            // default size.
            printPreviewDialog1 = new PrintPreviewDialog();
            printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            printPreviewDialog1.Document = printDocument1;
            printPreviewDialog1.Enabled = true;
            printPreviewDialog1.Location = new Point(88, 116);
            printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
            printPreviewDialog1.Name = "printPreviewDialog1";
            printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
            printPreviewDialog1.Visible = false;
        }

        private void BuildChitanta_C57()
        {
            // Any exception stops drawing at that point. Whatever was already drawn stays on the
            // page, and the error is only logged.
            try
            {
                // The logo is optional. When present it is centred and the cursor moves down by
                // its height plus 20; for example, a 100-unit-wide image on the 57 roll is drawn
                // at x = 97 - 50 = 47.
                if (System.IO.File.Exists(vfu.root_path + "/bg/logo.jpg"))
                {

                    Image x = new Bitmap(vfu.root_path + "/bg/logo.jpg");
                    mypage.DrawImage(x, (page_right - page_left) / 2 - x.Width / 2, py);
                    GoNextLine(x.Height + 20);
                }
                GoNextLine(15);
                // For the second of three copies this gives "-= Ex.2 din 3 =-".
                string print_string = "-= Ex." + current_printed_copie + " din " + nr_ex + " =-";
                mypage.DrawString(print_string, Font_7N, brush,
                (page_right - page_left) / 2 - mypage.MeasureString(print_string, Font_7N).Width / 2, py);
                GoNextLine(20);

                string header1_text = "Furnizor:";
                if (show_en) header1_text = "Furnizor/Supplier:";
                if (just_en) header1_text = "Supplier:";
                mypage.DrawString(header1_text, Font_7N, brush, page_left, py);
                // MeasureString on a multi-line string returns the height of the whole block, so
                // one call moves the cursor past every line drawn.
                GoNextLine((int)mypage.MeasureString(header1_text, Font_7N).Height);
                mypage.DrawString(this.my_numefirma, Font_8B, brush, page_left, py);
                GoNextLine((int)mypage.MeasureString(this.my_numefirma, Font_8B).Height);

                // The company block is rebuilt for every page, and this includes a fresh
                // branch-office query.
                string text_my_fact = BuildHeaderText_My_Fact();
                mypage.DrawString(text_my_fact, Font_7N, brush, page_left, py);
                GoNextLine((int)mypage.MeasureString(text_my_fact, Font_7N).Height);
                GoNextLine(17);
                string chitanta = "CHITANTA";
                mypage.DrawString(chitanta, Font_14B, brush,
                            (page_right - page_left) / 2 - mypage.MeasureString(chitanta, Font_14B).Width / 2, py);
                // The cursor advances by one line of the title font, measured with a single
                // character rather than the title itself.
                GoNextLine((int)mypage.MeasureString("X", Font_14B).Height);
                string text_seria_nr = "Seria: " + seria_chitanta + " Nr. " + nr_chitanta;
                mypage.DrawString(text_seria_nr, Font_9B, brush,
                              (page_right - page_left) / 2 - mypage.MeasureString(text_seria_nr, Font_9B).Width / 2, py);
                GoNextLine((int)mypage.MeasureString("X", Font_8B).Height);
                string text_data_emetere = "Data: " + data_emiterii.ToString(vfu.clientdateformat);
                mypage.DrawString(text_data_emetere, Font_8B, brush,
                              (page_right - page_left) / 2 - mypage.MeasureString(text_data_emetere, Font_8B).Width / 2, py);
                GoNextLine((int)mypage.MeasureString("X", Font_8N).Height);
                GoNextLine(17);

                string text_received_from = "Am primit de la";
                // The embedded newline makes the label two lines tall; the measured height that
                // follows covers both.
                if (show_en) text_received_from = "Am primit de la/\nreceived from";
                mypage.DrawString(text_received_from, Font_7N, brush, page_left, py);
                GoNextLine((int)mypage.MeasureString(text_received_from, Font_7N).Height);
                mypage.DrawString(ben_numefirma, Font_8B, brush, page_left, py);
                GoNextLine((int)mypage.MeasureString("X", Font_8B).Height);

                string text_client = BuildHederText_Client_Chit();
                mypage.DrawString(text_client, Font_7N, brush, page_left, py);
                GoNextLine((int)mypage.MeasureString(text_client, Font_7N).Height);

                // The small label is drawn 3 units lower than the 11 pt amount next to it, and the
                // amount starts at the label's measured width.
                mypage.DrawString("Suma de ", Font_7N, brush, page_left, py + 3);

                // The amount is formatted through vfu.ZeroFormatNumber with 2 as the second
                // argument and followed by the currency text that PrintChitanta stored in
                // vfu.ExchangeId.
                mypage.DrawString(vfu.ZeroFormatNumber(total_valoare_cu_tva.ToString(), 2) + " " + vfu.ExchangeId, Font_11B, brush,
                    page_left + (int)mypage.MeasureString("Suma de ", Font_7N).Width, py);

                GoNextLine((int)mypage.MeasureString("X", Font_11B).Height);

                NumberCls nm = new NumberCls(this.vfu);
                // The text after "Adica: " comes from nm.cifretolitere on the same total, with
                // false as its second argument.
                string text_suma_scrisa = "Adica: " + nm.cifretolitere(total_valoare_cu_tva, false);

                mypage.DrawString(text_suma_scrisa, Font_6N, brush, page_left, py);
                GoNextLine((int)mypage.MeasureString(text_suma_scrisa, Font_6N).Height);

                // SplitString returns the lines joined by '#', and splitting on diez_separator
                // recovers them. Each piece then takes one Font_7N line height.
                string[] param = SplitString("Reprezentand: " + this.chit_text, this.v_nr_car_nota).Split(this.diez_separator);

                for (int i = 0; i < param.Length; i++)
                {
                    mypage.DrawString(param[i], Font_7N, brush, page_left, py);
                    GoNextLine((int)mypage.MeasureString("X", Font_7N).Height);
                }

                // The employee fields come from LoadAngajat and stay empty strings when no
                // employee row was read.
                string text_casier = "Casier: ";
                mypage.DrawString(text_casier, Font_7N, brush, page_left, py);
                GoNextLine((int)mypage.MeasureString(text_casier, Font_7N).Height);
                mypage.DrawString(this.ang_nume, Font_7N, brush, page_left, py);
                GoNextLine((int)mypage.MeasureString(this.ang_nume, Font_7N).Height);
                mypage.DrawString("CNP: " + ang_cnp, Font_7N, brush, page_left, py);
                GoNextLine((int)mypage.MeasureString("X", Font_7N).Height);
                string text_cnp = "Act Id.:" + ang_bul_seria + " " + ang_bul_nr + " Elib." + ang_bul_elib;
                mypage.DrawString(text_cnp, Font_7N, brush, page_left, py);
                GoNextLine((int)mypage.MeasureString("X", Font_7N).Height);

                // Fixed gaps leave room for the signature and stamp before the footer line.
                GoNextLine(20);
                mypage.DrawString("Semnatura si stampila", Font_7N, brush, page_left, py);
                GoNextLine(50);

                mypage.DrawString("Generat cu ELNOTIX::POS v." + vfu.VersionNumber + " /// www.vendor.example", Font_6N,
                brush, page_left, py);
                GoNextLine(20);
                mypage.DrawString(".", Font_7N, brush, page_left, py);

            }
            catch (System.Exception e)
            {
                mylog.LogMessage("Chitanta57Printer:BuildHead C57 FACTURA " + e.ToString());
            }
        }

        /// <summary>
        /// Builds the company block as newline-separated text. Optional parts are skipped when
        /// empty, but the locality line, the street line and the county line are always emitted.
        /// </summary>
        private string BuildHeaderText_My_Fact()
        {
             string retstr = "C.U.I.:" + this.my_cui;
                string header_text = "C.I.F.:";
                if (show_en) header_text = "C.I.F./Tax reg.no.:";
                if (just_en) header_text = "Tax reg.no.:";
                if (this.my_cif != "") retstr += "\n" + header_text + this.my_cif;
                if (this.my_regcom != "") retstr += "\nReg.Com.:" + this.my_regcom;
                retstr += "\n";
                if (this.my_codpostal != "") retstr += this.my_codpostal + ", ";
                retstr += this.my_localitate;
                retstr += "\n" + this.my_strada + " " + this.my_numar;
                if (this.my_bloc != "") retstr += " Bl:" + this.my_bloc;
                if (this.my_scara != "") retstr += " Sc:" + this.my_scara;
                if (this.my_apartament != "") retstr += " Ap:" + this.my_apartament;
                retstr += "\nJudet/Reg.: " + this.my_judet;
                if (this.my_telefon != "") retstr += "\nTel:" + this.my_telefon;
                // When both bank names match after trimming, both IBANs are listed followed by a
                // single bank line. Otherwise each IBAN is followed by its own bank. For example,
                // two accounts at the same bank give IBAN, IBAN, Banca, and two empty bank names
                // also take this branch.
                if (this.my_banca.Trim() == this.my_banca_1.Trim())
                {

                    if (this.my_iban != "") retstr += "\nIBAN:" + this.my_iban.Trim();
                    if (this.my_iban_1 != "") retstr += "\nIBAN:" + this.my_iban_1.Trim();
                    if (this.my_banca != "") retstr += "\nBanca:" + this.my_banca.Trim();

                }
                else
                {
                    if (this.my_iban != "") retstr += "\nIBAN:" + this.my_iban.Trim();
                    if (this.my_banca != "") retstr += "\nBanca:" + this.my_banca.Trim();
                    if (this.my_iban_1 != "") retstr += "\nIBAN:" + this.my_iban_1.Trim();
                    if (this.my_banca_1 != "") retstr += "\nBanca:" + this.my_banca_1.Trim();

                }
                if (this.my_email != "") retstr += "\nEmail:" + this.my_email.Trim();
                if (this.my_web != "") retstr += "\nWeb:" + this.my_web.Trim();
                // This is a database query on every call. The branch block is added only when it
                // returns true.
                if (LoadDatePunctDeLucru())
                {
                    retstr += "\nP.L.: ";
                    if (this.mypl_codpostal != "") retstr += this.mypl_codpostal + ", ";
                    retstr += this.mypl_localitate + " Jud." + this.mypl_judet;
                    string temp_title_text = "";
                    if (this.mypl_strada != "") { temp_title_text += this.mypl_strada + " " + this.mypl_numar; }
                    if (this.mypl_bloc != "") { temp_title_text += " Bl:" + this.mypl_bloc; }
                    if (this.mypl_scara != "") { temp_title_text += " Sc:" + this.mypl_scara; }
                    if (this.mypl_apartament != "") { temp_title_text += " Ap:" + this.mypl_apartament; }
                    // The address line is only added if at least one of its parts is non-empty, so
                    // no blank line appears.
                    if (temp_title_text != "")
                    {
                        retstr += "\n" + temp_title_text;
                    }
                    if (this.mypl_telefon != "") retstr += "\nTel:" + this.mypl_telefon;
                    if (this.mypl_fax != "") retstr += "\nFax:" + this.mypl_fax;
                    if (this.mypl_iban != "") retstr += "\nIBAN:" + this.mypl_iban.Trim();
                    if (this.mypl_banca != "") retstr += "\nBanca:" + this.mypl_banca.Trim();
                    if (this.mypl_email != "") retstr += "\nEmail:" + this.mypl_email.Trim();
                    if (this.mypl_web != "") retstr += "\nWeb:" + this.mypl_web.Trim();
                }
                if (this.my_capsoc != "") retstr += "\nCap.soc.:" + this.my_capsoc.Trim();
                return retstr;
        }
        /// <summary>
        /// Builds the customer block the same way as the company block. The CUI, locality, street
        /// and Judet lines are always present, even when their values are empty.
        /// </summary>
        private string BuildHederText_Client_Chit()
        {
            string retstr = "C.U.I.: " + this.ben_cui;
                if (this.ben_cif != "") retstr += "\nC.I.F.:" + ben_cif;
                if (this.ben_regcom != "") retstr += "\nReg.Com.:" + ben_regcom;
                retstr += "\n";
                if (this.ben_codpostal != "") retstr += this.ben_codpostal + ", ";
                retstr += this.ben_localitate;
                retstr += "\n" + this.ben_strada + " " + this.ben_numar;
                if (this.ben_bloc != "") retstr += " Bl:" + this.ben_bloc;
                if (this.ben_scara != "") retstr += " Sc:" + this.ben_scara;
                if (this.ben_apartament != "") retstr += " Ap:" + this.ben_apartament;
                retstr += "\nJudet: " + this.ben_judet;
                return retstr;
        }

        /// <summary>
        /// Wraps text into pieces of about strlength characters joined by '#'. Existing '#'
        /// characters become spaces so they cannot act as separators, and CRLF becomes '#'. A '#'
        /// with a space on either side is removed together with that space. Words are split on
        /// spaces and '-', so hyphens are dropped, and every piece begins with a space.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string retstr = "";
            bool done = false;
            str2split = str2split.Replace("#", " ");
            str2split = System.Text.RegularExpressions.Regex.Replace(str2split, "\\r\\n", "#", System.Text.RegularExpressions.RegexOptions.Multiline);
            str2split = System.Text.RegularExpressions.Regex.Replace(str2split, "# ", "", System.Text.RegularExpressions.RegexOptions.Multiline);
            str2split = System.Text.RegularExpressions.Regex.Replace(str2split, " #", "", System.Text.RegularExpressions.RegexOptions.Multiline);

            while (!done)
            {
                // Worked example with strlength 10 and "aaaa bbbb cccc" (14 characters). The first
                // pass builds " aaaa" then " aaaa bbbb" (5 + 4 < 10), and carries " cccc" because
                // 10 + 4 is not under 10. The second pass is shorter than 10 and is appended,
                // giving " aaaa bbbb# cccc".
                if (str2split.Length < strlength)
                {
                    retstr += str2split;
                    done = true;
                }
                else
                {
                    string buffer = "";
                    string[] words = str2split.Split(new Char[] { ' ', '-' }, System.StringSplitOptions.RemoveEmptyEntries);
                    bool start = false;
                    str2split = "";
                    for (int i = 0; i < words.Length; i++)
                    {
                        // Words are taken in order until one does not fit; from then on every
                        // remaining word is carried to the next pass, so word order is kept. A
                        // single word of strlength characters or more is placed on a line of its
                        // own.
                        if (!start && (buffer.Length == 0 || buffer.Length + words[i].Length < strlength))
                        { buffer += " " + words[i]; }
                        else { str2split = str2split + " " + words[i]; start = true; }
                    }

                    // Every full pass adds its line plus '#'; only the final short remainder is
                    // appended without a separator.
                    retstr += buffer + "#";
                    done = false;
                }
            }
            return retstr;
        }
        //logic used for main page
        private bool BuildContent()
        {
            // This is the single drawing entry point used by the page handler; its return value is
            // fixed.
            BuildChitanta_C57();
            return false;
        }
        //begin print event handler
        private void OnBeginPrint(object sender,
        System.Drawing.Printing.PrintEventArgs e)
        {
        }
        //print page event handler
        private void OnPrintPage(object sender,
        System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Each PrintPage event restarts at the top, so every copy is drawn from page_top.
            py = page_top;
            mypage = e.Graphics;
            //start writing
             BuildContent();

            // Each document prints exactly one page.
            e.HasMorePages = false;
        }
        //page setup event handler
        public void SetupPage()
        {

        }
        /// <summary>
        /// Reads the first row without checking that Read found one. Any exception, for example
        /// from a missing row or a NULL column, is logged, and the fields not yet assigned keep
        /// their earlier values. Here CIF is read after REGCOM, in the column order of this SELECT.
        /// </summary>
        private void LoadBeneficiar(int dist_id)
        {
            try
            {
                FbCommand command = vfdbcon.CreateCommand();
                command.CommandText = "SELECT NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, " +
                                    "CODPOSTAL, CUI, REGCOM,CIF, TEL, FAX, EMAIL, WEB, IBAN, BANCA FROM DISTRIBUITORI WHERE ID=" + dist_id;
                FbDataReader reader = command.ExecuteReader();
                reader.Read();
                this.ben_numefirma = reader.GetString(0);
                this.ben_strada = reader.GetString(1);
                this.ben_numar = reader.GetString(2);
                this.ben_bloc = reader.GetString(3);
                this.ben_scara = reader.GetString(4);
                this.ben_apartament = reader.GetString(5);
                this.ben_localitate = reader.GetString(6);

                int judet_id = reader.GetInt32(7);
                // JUDET is stored as an integer id and turned into a name through
                // vfu.GetNumeJudet.
                this.ben_judet = vfu.GetNumeJudet(judet_id);

                this.ben_codpostal = reader.GetString(8);
                this.ben_cui = reader.GetString(9);
                this.ben_regcom = reader.GetString(10);
                this.ben_cif = reader.GetString(11);
                this.ben_telefon = reader.GetString(12);
                this.ben_fax = reader.GetString(13);
                this.ben_email = reader.GetString(14);
                this.ben_web = reader.GetString(15);
                this.ben_iban = reader.GetString(16);
                this.ben_banca = reader.GetString(17);

                reader.Close();
                reader.Dispose();
                command.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("Chitanta57Printer::LoadBeneficiar" + ex.ToString()); }
        }

        /// <summary>
        /// Loads the company row with ID=0. The printed name comes from vfu.NumeFirma rather than
        /// column 0, and column 18 (DEFSEL) is skipped. If no row exists, every field stays an
        /// empty string.
        /// </summary>
        private void LoadDateFirma()
        {

            try
            {
                FbCommand command = vfdbcon.CreateCommand();
                command.CommandText = "SELECT NUMEFIRMA, CUI, REGCOM, CIF, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DEFSEL,IBAN_1,BANCA_1,CAPSOC FROM MYFIRMA_DATA WHERE ID=0";
                FbDataReader reader = command.ExecuteReader();


                if (reader.Read())
                {

                    this.my_numefirma = vfu.NumeFirma;

                    this.my_cui = reader.GetString(1);
                    this.my_regcom = reader.GetString(2);
                    this.my_cif = reader.GetString(3);

                    this.my_strada = reader.GetString(4);
                    this.my_numar = reader.GetString(5);
                    this.my_bloc = reader.GetString(6);
                    this.my_scara = reader.GetString(7);
                    this.my_apartament = reader.GetString(8);

                    this.my_localitate = reader.GetString(9);

                    int judet_id = reader.GetInt32(10);
                    this.my_judet = vfu.GetNumeJudet(judet_id);

                    this.my_codpostal = reader.GetString(11);
                    this.my_telefon = reader.GetString(12);
                    this.my_fax = reader.GetString(13);
                    this.my_email = reader.GetString(14);
                    this.my_web = reader.GetString(15);
                    this.my_iban = reader.GetString(16);
                    this.my_banca = reader.GetString(17);
                    this.my_iban_1 = reader.GetString(19);
                    this.my_banca_1 = reader.GetString(20);
                    this.my_capsoc = reader.GetString(21);
                }
                reader.Close();
                reader.Dispose();
                command.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("ProformaPrinter::LoadDateFirma" + ex.ToString()); }
        }

        /// <summary>
        /// Returns true once the DEFSEL='YES' row with ID=1 is found. retval is set before the
        /// field reads, so an exception during those reads still returns true with the fields
        /// filled up to that point.
        /// </summary>
        private bool LoadDatePunctDeLucru()
        {
            bool retval = false;
            try
            {
                FbCommand command = vfdbcon.CreateCommand();
                command.CommandText = "SELECT NUMEFIRMA, CUI, REGCOM, CIF, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DEFSEL FROM MYFIRMA_DATA WHERE ID=1 AND DEFSEL='YES'";
                FbDataReader reader = command.ExecuteReader();


                if (reader.Read())
                {
                    retval = true;
                    this.mypl_numefirma = reader.GetString(0);

                    this.mypl_cui = reader.GetString(1);
                    this.mypl_regcom = reader.GetString(2);
                    this.mypl_cif = reader.GetString(3);

                    this.mypl_strada = reader.GetString(4);
                    this.mypl_numar = reader.GetString(5);
                    this.mypl_bloc = reader.GetString(6);
                    this.mypl_scara = reader.GetString(7);
                    this.mypl_apartament = reader.GetString(8);

                    this.mypl_localitate = reader.GetString(9);

                    int judet_id = reader.GetInt32(10);
                    this.mypl_judet = vfu.GetNumeJudet(judet_id);

                    this.mypl_codpostal = reader.GetString(11);
                    this.mypl_telefon = reader.GetString(12);
                    this.mypl_fax = reader.GetString(13);
                    this.mypl_email = reader.GetString(14);
                    this.mypl_web = reader.GetString(15);
                    this.mypl_iban = reader.GetString(16);
                    this.mypl_banca = reader.GetString(17);
                }
                reader.Close();
                reader.Dispose();
                command.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("ProformaPrinter::LoadDateFirma" + ex.ToString()); }
            return retval;
        }
   

        /// <summary>
        /// Fields change only when a row exists; otherwise the previous or empty values are
        /// printed.
        /// </summary>
        private void LoadAngajat(int ang_id)
        {
            try
            {
                FbCommand command = vfdbcon.CreateCommand();
                command.CommandText = "SELECT NUME, BUL_SERIA, BUL_NR, BUL_ELIB, CNP FROM ANGAJAT WHERE ID=" + ang_id;
                FbDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    this.ang_nume = reader.GetString(0);
                    this.ang_bul_seria = reader.GetString(1);
                    this.ang_bul_nr = reader.GetString(2);
                    this.ang_bul_elib = reader.GetString(3);
                    this.ang_cnp = reader.GetString(4);
                }
                reader.Close();
                reader.Dispose();
                command.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("Chitanta57Printer::LoadAngajat" + ex.ToString()); }

        }


        /// <summary>
        /// The receipt is looked up with parameters by number and series. The method returns "OK"
        /// whether or not the lookup or printing succeeded; failures are only logged.
        /// </summary>
        public string PrintChitanta(string seria_chitanta, string nr_chitanta, int nr_ex)
        {
            this.nr_ex = nr_ex;

            this.seria_chitanta = seria_chitanta;
            this.nr_chitanta = nr_chitanta;


            try
            {
                //load chitanta data
                FbCommand command = vfdbcon.CreateCommand();
                command.CommandText = "SELECT DATA_INC, SUMA_REP,SUMA,CLIENT_ID,NR_FACTURA,ANGAJAT_ID,EXCHANGE_ID " +
                                    "FROM INCASARI WHERE CHITANTA=@chitanta AND SERIA=@seria";
                command.Parameters.AddWithValue("@chitanta", nr_chitanta);
                command.Parameters.AddWithValue("@seria", seria_chitanta);
        
                FbDataReader reader = command.ExecuteReader();

                // Without a matching row, the date stays at construction time, the total stays 0
                // and both ids stay -1 (or the values from an earlier call), and the later loads
                // run with those ids.
                if(reader.Read())
                {
                    this.data_emiterii = reader.GetDateTime(0);
                    this.chit_text = reader.GetString(1);
                    this.total_valoare_cu_tva = reader.GetDecimal(2);
                    this.beneficiar_id = reader.GetInt32(3);
                    this.nr_factura = reader.GetString(4);
                    this.angajat_id = reader.GetInt32(5);
                    int exchange_id = reader.GetInt32(6);
                    this.exchange_id_used = exchange_id;
                    this.vfu.ExchangeId = this.vfu.GetExchangeText(exchange_id);
                }
                reader.Close();
                reader.Dispose();
                command.Dispose();

                // Sets the currency text from exchange_id_used, which holds the receipt's
                // EXCHANGE_ID when the row is found (1 otherwise); the printed currency and the
                // show_en decision both follow it.
                this.vfu.ExchangeId = this.vfu.GetExchangeText(this.exchange_id_used);
                // A foreign currency switches on the bilingual labels. Nothing in this class turns
                // show_en back off, so it stays on for later calls on the same instance.
                if(this.vfu.ExchangeId != this.vfu.GetExchangeText(this.vfu.exchange_local_id))
                    this.show_en = true;
                // These loads must finish before the loop, because OnPrintPage reads only fields.
                this.LoadBeneficiar(this.beneficiar_id);
                this.LoadAngajat(this.angajat_id);

                // Each copy gets a new document, with the printer name from vfu.SET_printer(1).
                // Print raises the PrintPage event during the call, and the counter then moves on
                // for the next copy's label.
                for (int a = 0; a < this.nr_ex; a++)
                {
                    //prepare paper for printing
                    ResetValues();
                    printDocument1.PrinterSettings.PrinterName = vfu.SET_printer(1);
                    printDocument1.Print();
                    this.current_printed_copie++;
                }
            }
            catch(System.Exception e)
            {
                mylog.LogMessage("ComandaDirPrint:" + e.ToString());
            }
            return "OK";


        }
    }
}
