/*
 * Prints a list of one waiter's sales over a time range, taken from the rows of a DataGridView,
 * and can show it in a preview dialog before sending it to a configured printer. PrintDocument
 * stores the grid, the waiter id and the range, rebuilds the print objects and starts printing.
 * The framework then raises OnBeginPrint once, which clears the counters and the total, and
 * OnPrintPage once per page. Each page resets the vertical cursor py and runs BuildContent: the
 * header on page one, then item rows resumed from products_printed, then the footer with the
 * accumulated total_plata. A builder returns true to end the page and ask for another, and it does
 * so only when vfu.AutoPageBreak is set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.Odbc;

// For printer
using System.Drawing.Imaging;
using FirebirdSql.Data.FirebirdClient;
using DormeTro;
using ObneTra;
namespace Bar
{
    /// <summary>
    /// The builders share print state through the fields below, so one instance carries one print
    /// job at a time from BeginPrint to its last page.
    /// </summary>
    public class VanzariOspatarPrinter

    {
        /// <summary>
        /// Graphics of the page being drawn, replaced on every OnPrintPage; the builders draw only
        /// on it, so they work only inside a page event.
        /// </summary>
        Graphics mypage;

        /// <summary>
        /// Used for the centred head text: 12 pt bold in the narrow layout and 14 pt bold when
        /// banda is 80.
        /// </summary>
        Font HeaderFont;
        Font TextFont;

        PrintDialog printDialog1;
        PrintDocument printDocument1;
        PrintPreviewDialog printPreviewDialog1;

		FbConnection vfdbcon;

        vflog mylog;

        VFUtils vfu;

        Font Font_6N = new Font("Arial", 6, FontStyle.Regular, GraphicsUnit.Point);
        Font Font_8I = new Font("Arial", 8, FontStyle.Italic, GraphicsUnit.Point);
        Font Font_8B = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point);
        Font Font_8N = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point);

        Font Font_9B = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point);
        Font Font_9N = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point);
        Font Font_9I = new Font("Arial", 9, FontStyle.Italic, GraphicsUnit.Point);

        Font Font_11N = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point);
        Font Font_11B = new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.Point);
        
        Font Font_12N = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point);
        Font Font_12B = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point);

        Font Font_14N = new Font("Arial", 14, FontStyle.Regular, GraphicsUnit.Point);
        Font Font_14B = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Point);

        Brush brush = new SolidBrush(Color.Black);
        Pen BlackPen = new Pen(Color.Black);

        /// <summary>
        /// Paper width selector read in the constructor; only 80 switches to the wide layout, and
        /// any other value keeps the narrow defaults below.
        /// </summary>
        int banda = 56;
        /// <summary>
        /// Drawing bounds for the narrow layout; the constructor raises page_right to 258 and
        /// page_bottom to 320 for the wide one.
        /// </summary>
        int    page_left = 10;
        int    page_right = 200;
        int    page_top = 10;
        int    page_bottom = 240;
        /// <summary>
        /// X positions of the quantity, price and value columns, used only in the wide layout,
        /// where each item fits on one line.
        /// </summary>
        int    poz_cant = 160;
        int    poz_pret = 190;
        int    poz_total = 230;


        /// <summary>
        /// Number of grid rows, counting skipped ones too, consumed up to the last item handled;
        /// the next page skips that many rows before printing again.
        /// </summary>
        int products_printed;
        /// <summary>
        /// Set once the whole list has been drawn, so that any later page draws only the footer.
        /// </summary>
        bool all_products_printed;

        /// <summary>
        /// Zero at BeginPrint and incremented at the start of each page, so the first page sees 1
        /// and is the only one that gets the header.
        /// </summary>
        int page_number;

        /// <summary>
        /// Vertical drawing cursor; it is reset to page_top on every page and moved only through
        /// GoNextLine.
        /// </summary>
        int py;

        /// <summary>
        /// Stays at -1 until PrintDocument sets it; BuildHead passes it on to look up the waiter's
        /// name.
        /// </summary>
        int ospatar_id = -1;

        DateTime from;
        DateTime to;

        DataGridView dgv;

        /// <summary>
        /// Running sum of rounded line totals across all pages, printed in the footer and cleared
        /// at BeginPrint.
        /// </summary>
        double total_plata;
     

        #region constructors

        /// <summary>
        /// ResetValues runs before banda is read, because the print objects it creates do not
        /// depend on the layout; the layout values only matter when pages are drawn.
        /// </summary>
        public VanzariOspatarPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            InitializeComponent();
            ResetValues();
            banda = vfu.SET_banda(1);
            
			HeaderFont = Font_12B;
            TextFont = Font_12N;

            // Example: in the wide layout the centre used by BuildHead is (258 - 10) / 2 = 124
            // instead of (200 - 10) / 2 = 95.
            if (banda == 80)
            {
                page_right = 258;
                HeaderFont = Font_14B;
                TextFont = Font_14N;
                page_bottom = 320;

            }
        }
        #endregion

        #region initializators

        /// <summary>
        /// A 0.5 width pen gives the thin rules drawn under the column titles and above the total.
        /// </summary>
        private void InitializeComponent()
        {
 
            BlackPen.Width = 0.5f;
            BlackPen.LineJoin = LineJoin.Bevel;
        }

        /// <summary>
        /// Example: py at 10 followed by GoNextLine(17) places the next line at 27.
        /// </summary>
        private void GoNextLine(int pix)
        {
            py = py + pix;
        }

        /// <summary>
        /// Creates a new PrintDocument with both handlers on each call, and points the print and
        /// preview dialogs at it, so a preview and a later print never share a document.
        /// </summary>
        void ResetValues()
        {
            printDocument1 = new PrintDocument();
            // Tell the PrintDocument to raise the BeginPrint event at the beginning
            // of the printing process:
            printDocument1.BeginPrint += new PrintEventHandler(this.OnBeginPrint);

            // Tell the PrintDocument to raise the PrintPage event for each page:
            printDocument1.PrintPage += new PrintPageEventHandler(this.OnPrintPage);

            printDialog1 = new PrintDialog();
            printDialog1.Document = printDocument1;
            printDialog1.AllowPrintToFile = true;
            printDialog1.AllowSelection = false;
            printDialog1.AllowSomePages = false;

            // Initializes a new instance of the PrintPreviewDialog class
            // with default settings.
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
        #endregion

        #region builders

        /// <summary>
        /// Runs only on page one. It draws the logo, the centred head text, the title, the waiter,
        /// the date range and, in the wide layout, the column titles. An exception is logged and
        /// the rest of the head is skipped, but the page goes on with the list.
        /// </summary>
        public void BuildHead()
        {
            try
            {
                // Adaugare antet
                string head_text = "";

                // The logo is optional; when the file is missing, nothing is drawn and py does not
                // move.
                if (System.IO.File.Exists(vfu.root_path + @"/bg/logo.jpg"))
                {

                    Image img1 = new Bitmap(vfu.root_path + @"/bg/logo.jpg");
                    // Integer centring, for example a 100 wide logo in the narrow layout: 95 - 50
                    // = 45; the cursor then drops by the image height plus 20.
                    mypage.DrawImage(img1, (page_right - page_left) / 2 - img1.Width / 2, py);
                    GoNextLine(img1.Height + 20);
                }



                head_text = vfu.SET_ComandaText(1);
                // An empty head text is skipped entirely; otherwise its measured width centres it
                // around the same midpoint as the logo.
                if (head_text.Length > 0)
                {
                    mypage.DrawString(head_text, HeaderFont, brush, ((page_right - page_left) / 2) - mypage.MeasureString(head_text, HeaderFont).Width / 2, py);
                    GoNextLine(20);


                }

                mypage.DrawString("Lista vinzari: ", Font_11B, brush, page_left, py);
                GoNextLine(20);

                string ospatar_nume = vfu.GetNumeAngajat(ospatar_id);
                mypage.DrawString("Ospatar: " + ospatar_nume, Font_11B, brush, page_left, py);
                GoNextLine(20);

                // Both range ends use the date format supplied by vfu, so the printed form follows
                // that setting.
                mypage.DrawString("De la: " + from.ToString(vfu.fullclientdateformat), Font_11B, brush, page_left, py);
                GoNextLine(20);

                mypage.DrawString("Pina la: " + to.ToString(vfu.fullclientdateformat), Font_11B, brush, page_left, py);
                GoNextLine(20);

                // Only the wide layout gets column titles and a rule; the narrow layout prints
                // each item on two lines without columns.
                if (banda == 80)
                {
                    mypage.DrawString("Denumire" , Font_11B, brush, page_left, py);
                    mypage.DrawString("Cnt.", Font_11B, brush, poz_cant, py);
                    mypage.DrawString("Pret", Font_11B, brush, poz_pret, py);
                    mypage.DrawString("Val.", Font_11B, brush, poz_total, py);
                    GoNextLine(17);
                    mypage.DrawLine(BlackPen, page_left, py, page_right, py);
                    GoNextLine(2);
                }
     
            }
            catch (Exception exc)
            {
                mylog.LogMessage("PrintRapOspatar:BuildHead(" + ospatar_id + ")" + exc.ToString());
            }

        }
       /// <summary>
       /// Returns true to push the footer to a new page, and false after drawing it or on an
       /// exception. It needs py below page_bottom - 50, which is 190 in the narrow layout and 270
       /// in the wide one. If py is past that and AutoPageBreak is on, nothing is drawn, and the
       /// next page holds only the footer, because the header and the list are already done. With
       /// AutoPageBreak off, the footer is drawn wherever py is.
       /// </summary>
       private bool BuildFoot()
        {
            try
            {
                if (py >= page_bottom - 50)
                {
                    if (vfu.AutoPageBreak)
                        return true;
                }
                mypage.DrawLine(BlackPen, page_left, py, page_right, py);
                GoNextLine(2);


                // The wide layout places the amount under the price column; the narrow one joins
                // the label and amount, for example a total of 13.5 prints as "Total: 13.50"
                // followed by the currency id.
                if (banda == 80)
                {
                    
                    // subtotal
                    mypage.DrawString("Total: ", Font_11B, brush, page_left, py);
                    mypage.DrawString(total_plata.ToString("0.00") + " " + vfu.ExchangeId, Font_11B, brush, poz_pret, py);
                }
                else
                {
                    mypage.DrawString("Total: " + total_plata.ToString("0.00") + " " + vfu.ExchangeId, Font_11B, brush, page_left, py);

                }

                GoNextLine(20);
                mypage.DrawString("Unitatea: ", Font_8N, brush, page_left, py);
                GoNextLine(13);
                mypage.DrawString(vfu.NumeFirma, Font_9N, brush, page_left, py);

                // Mesaj final
                GoNextLine(25);
                mypage.DrawString("(c)Demo POS www.posvendor.example", Font_8N, brush, page_left, py);


                GoNextLine(30);
                mypage.DrawString(".", Font_8N, brush, page_left, py);


                return false;
            }
            catch (Exception exc)
            {
                mylog.LogMessage("PrintVanzOspatar:BuildFoot()" + exc.ToString());
                return false;
            }
        }

        /// <summary>
        /// Walks the grid from its first row on every page. lpc counts each row, and rows up to
        /// products_printed are passed over; after that canPrint stays true. Example: if the
        /// previous page stopped with products_printed = 4, rows 1 to 4 are skipped and printing
        /// resumes at row 5. It returns true when the page is full and AutoPageBreak is on, and
        /// false when the rows run out or on an exception.
        /// </summary>
        bool BuildListaVanzari()
        {
            int lpc = 0;
            bool canPrint = false;

            try
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                {

                    lpc++;
                    if (lpc > products_printed)
                        canPrint = true;

                   
                    // Rows whose product id cell is null are skipped and leave products_printed
                    // unchanged, but they still count in lpc.
                    if (canPrint && dgv.Rows[i].Cells["ProdIdColumn"].Value != null)
                    {

                        string p1="";
                        try
                        {
                            // A null name makes ToString throw; the throw is caught here, so the
                            // name becomes empty.
                            p1 = dgv.Rows[i].Cells["ProdNameColumn"].Value.ToString();
                        }
                        catch (Exception) { p1 = ""; }
                     

                        // Rows with an empty or unreadable name are not printed.
                        if (p1.Length > 0)
                        {

                            // Names are cut to fit the line: 13 characters wide, 17 narrow; for
                            // example "Cappuccino mare" becomes "Cappuccino ma" in the wide layout
                            // but stays whole in the narrow one.
                            if (banda == 80)
                            {
                                if (p1.Length > 13)
                                    p1 = p1.Substring(0, 13);
                            }
                            else
                            {

                                if (p1.Length > 17)
                                    p1 = p1.Substring(0, 17);
                            }



                            string pr1 = dgv.Rows[i].Cells["ProdIdColumn"].Value.ToString();
                            int tva_cat = vfu.GetTvaCatProdus(pr1);

                            double cantitate = 0;
                            try
                            {
                                // A null or unparsable quantity becomes 0; the value is then
                                // rounded to three decimals, so 1.23456 becomes 1.235.
                                cantitate = double.Parse(dgv.Rows[i].Cells["CantColumn"].Value.ToString());
                            }
                            catch (Exception) { cantitate = 0; }
                            cantitate = Math.Round(cantitate, 3);

                            double pret = 0;
                            try
                            {
                                // A null or unparsable price becomes 0, which still prints the row
                                // with a zero value.
                                pret = double.Parse(dgv.Rows[i].Cells["PretColumn"].Value.ToString());
                            }
                            catch (Exception) { pret = 0; }





                            // Rows with zero or negative quantity are neither drawn nor added to
                            // the total, yet they are still counted in products_printed.
                            if (cantitate > 0)
                            {
                                // Each line is rounded to two decimals before it is added, so the
                                // footer equals the sum of the printed values; for example 3 x 4.5
                                // gives 13.5.
                                double total_linie = Math.Round(cantitate * pret, 2);
                                total_plata = total_plata + total_linie;


                                if (banda == 80)
                                {
                                    mypage.DrawString(p1, Font_11N, brush, page_left, py);
                                    mypage.DrawString(cantitate.ToString(), Font_11N, brush, poz_cant, py);
                                    mypage.DrawString(pret.ToString(), Font_11N, brush, poz_pret, py);
                                    mypage.DrawString(total_linie.ToString(), Font_11N, brush, poz_total, py);
                                    GoNextLine(17);
                                }
                                else
                                {
                                    // The narrow layout uses two lines per item, the name and then
                                    // "3 X 4.5 = 13.5", which is 34 units of py per item.
                                    mypage.DrawString(p1, Font_11N, brush, page_left, py);
                                    GoNextLine(17);
                                    mypage.DrawString(cantitate.ToString() + " X " + pret.ToString() + " = " + total_linie.ToString(), Font_11N, brush, page_left, py);
                                    GoNextLine(17);

                                    
                                }


                            }

                            // Set after the row is drawn, so the row that fills a page is not
                            // drawn again on the next one.
                            products_printed = lpc;

                            // Checked after each item: a new page is requested once py reaches 235
                            // in the narrow layout or 315 in the wide one; with AutoPageBreak off,
                            // every row goes on one page.
                            if (py >= (page_bottom - 5))
                            {
                                if (vfu.AutoPageBreak)
                                {
                                    return true;
                                }
                            }
                        }

                    }

                }

                return false;
            }
            catch (Exception exc)
            {
                mylog.LogMessage("PrintMasa:LoadMasa(" + ospatar_id + ")" + exc.ToString());
                return false;
            }
        }
            
   
        /// <summary>
        /// Header on page one, then the list until it completes, then the footer. When the list
        /// finishes, products_printed returns to 0 and all_products_printed is set, so later pages
        /// skip straight to the footer. Returns true only when a builder asked for a new page and
        /// AutoPageBreak is on.
        /// </summary>
        bool BuildContent()
        {
            bool val = false;

            if (page_number == 1)
            {
                BuildHead();
            }

            if (!all_products_printed)
            {
                val = BuildListaVanzari();
                if (val && vfu.AutoPageBreak)
                    return val;

                products_printed = 0;
                all_products_printed = true;
            }

            val = BuildFoot();
            if (val && vfu.AutoPageBreak)
                return val;

            return false;
        }

        #endregion

        #region Events

        private void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {

            // py and page_number must be set before BuildContent, which reads both; the first page
            // therefore starts at page_top with page_number 1.
            py = page_top;
            page_number++;

            this.mypage = e.Graphics;
            if (BuildContent())
            {
                // Telling the framework that more pages follow makes it raise this event again
                // with a fresh Graphics.
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }
        #endregion

        #region Support


        public void SetupPage()
        {
        

            return;
        }

        // Each print run starts from the first page with an empty total.
        private void OnBeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Clearing these here, and not in PrintDocument, also resets them for the preview run,
            // so its total does not carry into the real print.
            page_number = 0;
            products_printed = 0;
            all_products_printed = false;
            total_plata = 0;
        }
        #endregion

        #region interfaces
        /// <summary>
        /// The arguments are stored before printing starts because the page handlers read them from
        /// fields. If pprew is set, the preview is shown modally first; after it closes, a fresh
        /// document is built and printed to the printer named by vfu.SET_printer(1) without showing
        /// a print dialog. The return value is "OK" in every case, and exceptions only reach the
        /// log.
        /// </summary>
        public string PrintDocument(DataGridView dgv, int ospatar_id, DateTime from, DateTime to, bool pprew)
        {
            this.ospatar_id = ospatar_id;
            this.from = from;
            this.to = to;
            this.dgv = dgv;

            // Printing
            try
            {
                if (pprew)
                {
                    // The preview gets its own document, which raises BeginPrint and PrintPage
                    // itself when it renders the pages.
                    this.ResetValues();
                    printPreviewDialog1.ShowDialog();
                }

               

                // Rebuilt here for the real print whether or not a preview ran, so printing starts
                // from a document that has not been used.
                this.ResetValues();

                printDocument1.PrinterSettings.PrinterName = vfu.SET_printer(1);
                printDocument1.Print();
                
             
            }
            catch (Exception exc)
            {
                mylog.LogMessage("ComandaDirPrint:" + exc.ToString());
            }


            return "OK";
        }
        #endregion

       

    }
}
