/*
 * Prints a product sales report from the rows of a DataGridView under a caption line passed in as
 * filtertext, and can preview it before sending it to a configured printer. PrintDocument stores
 * the grid and caption, builds a fresh PrintDocument and prints. OnBeginPrint clears the counters
 * and total, and then each OnPrintPage resets py and calls BuildContent. BuildContent draws the
 * header on page one, resumes item rows after products_printed, and finishes with the footer
 * total. A page ends early only when a builder returns true while vfu.AutoPageBreak is on.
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
    /// Per-job print state lives in the fields below and is shared by all builders, so one instance
    /// carries one print job at a time.
    /// </summary>
    public class VanzariProdusePrinter

    {
        /// <summary>
        /// Set from the page event on every page; the builders draw only on it, so they work only
        /// while a page is being printed.
        /// </summary>
        Graphics mypage;

        /// <summary>
        /// Centred head text font: 12 pt bold, or 14 pt bold when banda is 80.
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
        /// Only the value 80 selects the wide layout; every other value from SET_banda keeps the
        /// narrow settings.
        /// </summary>
        int banda = 56;
        /// <summary>
        /// Narrow layout bounds; the wide layout uses page_right 258 and page_bottom 320.
        /// </summary>
        int    page_left = 10;
        int    page_right = 200;
        int    page_top = 10;
        int    page_bottom = 240;
        /// <summary>
        /// Column x positions used only by the wide layout's single-line items.
        /// </summary>
        int    poz_cant = 160;
        int    poz_pret = 190;
        int    poz_total = 230;

        /// <summary>
        /// Caption printed under the title on page one; it starts empty and is replaced by each
        /// PrintDocument call.
        /// </summary>
        string filtertext="";


        /// <summary>
        /// Grid rows consumed, skipped rows included, up to the last item handled; the next page
        /// passes over this many rows.
        /// </summary>
        int products_printed;
        /// <summary>
        /// Once set, later pages skip the list and draw only the footer.
        /// </summary>
        bool all_products_printed;

        /// <summary>
        /// Counts pages from 1 within a print run; only page 1 draws the header.
        /// </summary>
        int page_number;

        /// <summary>
        /// Vertical cursor for the current page, starting at page_top.
        /// </summary>
        int py;

        DataGridView dgv;

        /// <summary>
        /// Sum of rounded line values over the whole run, shown in the footer.
        /// </summary>
        double total_plata;
     

        #region constructors

        /// <summary>
        /// The print objects are built before the layout is chosen; they only use the layout when
        /// pages are drawn.
        /// </summary>
        public VanzariProdusePrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            InitializeComponent();
            ResetValues();
            banda = vfu.SET_banda(1);
            
			HeaderFont = Font_12B;
            TextFont = Font_12N;

            // Example of the effect: the head text centre moves from 95 to 124.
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
        /// Thin 0.5 width rules separate the column titles and the total.
        /// </summary>
        private void InitializeComponent()
        {
 
            BlackPen.Width = 0.5f;
            BlackPen.LineJoin = LineJoin.Bevel;
        }

        /// <summary>
        /// Example: a narrow-layout item advances py by 17 twice, 34 in all.
        /// </summary>
        private void GoNextLine(int pix)
        {
            py = py + pix;
        }

        /// <summary>
        /// Each call replaces the document and re-attaches both handlers, and the preview dialog is
        /// re-pointed at the new document.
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
        /// Page-one header: optional logo, centred head text, title, caption and, in the wide
        /// layout, column titles. Any exception is logged and the rest of the header is skipped,
        /// but the page continues.
        /// </summary>
        public void BuildHead()
        {
            try
            {
                // Adaugare antet
                string head_text = "";

                // With no logo file under vfu.root_path, this step draws nothing and leaves py
                // unchanged.
                if (System.IO.File.Exists(vfu.root_path + @"/bg/logo.jpg"))
                {

                    Image img1 = new Bitmap(vfu.root_path + @"/bg/logo.jpg");
                    // Centring uses integer halves; a 60 wide logo in the narrow layout lands at
                    // 95 - 30 = 65, and py then drops by its height plus 20.
                    mypage.DrawImage(img1, (page_right - page_left) / 2 - img1.Width / 2, py);
                    GoNextLine(img1.Height + 20);
                }



                head_text = vfu.SET_ComandaText(1);
                // An empty head text leaves no gap; a non-empty one is centred by its measured
                // width.
                if (head_text.Length > 0)
                {
                    mypage.DrawString(head_text, HeaderFont, brush, ((page_right - page_left) / 2) - mypage.MeasureString(head_text, HeaderFont).Width / 2, py);
                    GoNextLine(20);


                }

                mypage.DrawString("Raport vanzari: ", Font_11B, brush, page_left, py);
                GoNextLine(20);

                // The caption is drawn as given, on one line, and an empty caption still moves py
                // down by 20.
                mypage.DrawString(filtertext, Font_11B, brush, page_left, py);
                GoNextLine(20);

            

                // Narrow pages have no column titles, since each item there uses two lines.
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
                mylog.LogMessage("PrintRapOspatar:BuildHead()" + exc.ToString());
            }

        }
       /// <summary>
       /// Returns true when there is no room for the footer, which needs py under page_bottom - 50
       /// (190 narrow, 270 wide) while AutoPageBreak is on; nothing is drawn then, and the next
       /// page contains only the footer. Otherwise it draws the rule, total, unit name and closing
       /// lines, and returns false, also after an exception.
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


                // The wide layout aligns the amount with the price column; both layouts show two
                // decimals, so 7 prints as 7.00.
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
                mypage.DrawString("© Demo POS www.posvendor.example", Font_8N, brush, page_left, py);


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
        /// Scans the grid from the top on every page. lpc counts each row, and printing starts with
        /// the first row past products_printed, after which canPrint stays true. Example:
        /// products_printed = 6 means rows 1 to 6 are skipped and row 7 is the first candidate. It
        /// returns true when the page is full and AutoPageBreak is on, otherwise false at the end
        /// of the rows or after an exception.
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

                   
                    // A row with a null product id is passed over and leaves products_printed
                    // unchanged, though lpc still counts it.
                    if (canPrint && dgv.Rows[i].Cells["PR_ProdIdColumn"].Value != null)
                    {

                        string p1="";
                        try
                        {
                            // A null name makes ToString throw; the catch turns that into an empty
                            // name.
                            p1 = dgv.Rows[i].Cells["PR_DenumireColumn"].Value.ToString();
                        }
                        catch (Exception) { p1 = ""; }
                     

                        // Rows whose name is empty or unreadable are skipped.
                        if (p1.Length > 0)
                        {

                            // Cut to 13 characters in the wide layout and 17 in the narrow one, so
                            // the quantity column or the line width is not overrun.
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



                            string pr1 = dgv.Rows[i].Cells["PR_ProdIdColumn"].Value.ToString();
                            int tva_cat = vfu.GetTvaCatProdus(pr1);

                            double cantitate = 0;
                            try
                            {
                                // A null or unparsable quantity counts as 0, and three-decimal
                                // rounding turns, for example, 0.33333 into 0.333.
                                cantitate = double.Parse(dgv.Rows[i].Cells["PR_CantColumn"].Value.ToString());
                            }
                            catch (Exception) { cantitate = 0; }
                            cantitate = Math.Round(cantitate, 3);

                            double pret = 0;
                            try
                            {
                                // A null or unparsable price counts as 0.
                                pret = double.Parse(dgv.Rows[i].Cells["PR_PretColumn"].Value.ToString());
                            }
                            catch (Exception) { pret = 0; }





                            // Only positive quantities are drawn and added to the total; other
                            // rows are still counted in products_printed.
                            if (cantitate > 0)
                            {
                                // Rounded to cents before summing; for example 2 x 1.75 gives 3.5,
                                // which is both printed and added.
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
                                    // Narrow items take two lines, the name and then "2 X 1.75 =
                                    // 3.5".
                                    mypage.DrawString(p1, Font_11N, brush, page_left, py);
                                    GoNextLine(17);
                                    mypage.DrawString(cantitate.ToString() + " X " + pret.ToString() + " = " + total_linie.ToString(), Font_11N, brush, page_left, py);
                                    GoNextLine(17);

                                    
                                }


                            }

                            // Updated after drawing, so a resumed page starts with the row after
                            // the one that filled the previous page.
                            products_printed = lpc;

                            // The page break threshold is py at 235 in the narrow layout and 315
                            // in the wide one; without AutoPageBreak, the list never splits.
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
                mylog.LogMessage("PrintMasa:BuildListaVanzari()" + exc.ToString());
                return false;
            }
        }
            
   
        /// <summary>
        /// Header on page one, then the list until done, then the footer. Finishing the list resets
        /// products_printed and sets all_products_printed, so any extra page carries only the
        /// footer. It returns true only when a builder requested a new page under AutoPageBreak.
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

            // Reset before BuildContent, which relies on py starting at page_top and on
            // page_number already counting this page.
            py = page_top;
            page_number++;

            this.mypage = e.Graphics;
            if (BuildContent())
            {
                // The framework raises this event again for the next page when this is set.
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
            // The preview render and the real print each raise BeginPrint, so each starts from an
            // empty total and page 1.
            page_number = 0;
            products_printed = 0;
            all_products_printed = false;
            total_plata = 0;
        }
        #endregion

        #region interfaces
        /// <summary>
        /// Stores the grid and caption for the page handlers. If pprew is set, the preview is shown
        /// modally first; in either case a new document is then printed directly to the printer
        /// from vfu.SET_printer(1). It returns "OK" every time, and failures only go to the log.
        /// </summary>
        public string PrintDocument(DataGridView dgv, string filtertext, bool pprew)
        {


            this.filtertext = filtertext;
            this.dgv = dgv;

            // Printing
            try
            {
                if (pprew)
                {
                    // A separate document is built for the preview, which renders pages through
                    // the same handlers.
                    this.ResetValues();
                    printPreviewDialog1.ShowDialog();
                }

               

                // Built again for the real print, so the job does not start on the document the
                // preview rendered.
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
