/*
 * Prints a current stock report for one storage location on a receipt-width printer: a header,
 * products grouped under category headings with stock, price and value, then a footer with the
 * grand total. The constructor reads the band width, and the value 80 switches to a wider page
 * with larger fonts and a column layout. PrintDocument runs an optional preview and then a real
 * print. Each page goes through OnPrintPage into BuildContent, which chains BuildHead,
 * BuildStocList and BuildFoot; a true result from any step requests another page. Page count, rows
 * already drawn, running total and the vertical cursor py persist between pages, and OnBeginPrint
 * resets them at the start of each job.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;

using FirebirdSql.Data.FirebirdClient;

namespace Bar
{
    public class StocCurentTermicPrinter
    {
        Graphics mypage;
        Font Font_6N = new Font("Arial", 6, FontStyle.Regular, GraphicsUnit.Point, ((byte)0));
        Font Font_8I = new Font("Arial", 8, FontStyle.Italic, GraphicsUnit.Point, ((byte)0));
        Font Font_8B = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point, ((byte)0));
        Font Font_8N = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point, ((byte)0));
        Font Font_9B = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)0));
        Font Font_9N = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)0));
        Font Font_9I = new Font("Arial", 9, FontStyle.Italic, GraphicsUnit.Point, ((byte)0));
        Font Font_11N = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point, ((byte)0));
        Font Font_11B = new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.Point, ((byte)0));
        Font Font_12N = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)0));
        Font Font_12B = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)0));
        Font Font_14N = new Font("Arial", 14, FontStyle.Regular, GraphicsUnit.Point, ((byte)0));
        Font Font_14B = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Point, ((byte)0));

        Font HeaderFont;
        Font TextFont;


        Brush brush = new SolidBrush(Color.Black);
        Pen BlackPen = new Pen(Color.Black);

        /// <summary>
        /// Only the value 80 is tested anywhere; any other width from SET_banda uses the narrow
        /// defaults set here.
        /// </summary>
        int banda = 56;//SET_banda()
        int page_left = 10;
        int page_right = 200;
        int page_top = 10;
        int page_bottom = 240;

        /// <summary>
        /// X positions of the quantity, price and value columns, used only in the 80 layout.
        /// </summary>
        int poz_cant = 160;
        int poz_pret = 190;
        int poz_total = 230;


        PrintDialog printDialog1;
        PrintDocument printDocument1;
        PrintPreviewDialog printPreviewDialog1;

        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Number of product rows, counted in query order across all categories, already drawn in
        /// this job; the next page re-runs the queries and skips that many rows.
        /// </summary>
        int products_printed;
        bool all_products_printed;

        /// <summary>
        /// Used both as the stock location (GESTIUNE_ID) and, when doarsubcat is set, as the PARENT
        /// filter for categories.
        /// </summary>
        int gest_id = -1;
        int page_number;
        /// <summary>
        /// Vertical drawing cursor, reset to page_top at the start of every page and advanced only
        /// through GoNextLine.
        /// </summary>
        int py;

        bool doarsubcat = false;
        /// <summary>
        /// Accumulates across pages because each row is added once when drawn; reset only in
        /// OnBeginPrint.
        /// </summary>
        decimal total_stocval = 0;
        public StocCurentTermicPrinter(FbConnection vfdbcon, VFUtils vfu,int gest_id,bool doarsubcat)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.gest_id = gest_id;
            this.doarsubcat = doarsubcat;
            mylog = new vflog();
            InitializeComponent();
            ResetValues();
            // Read after ResetValues, so the fonts and page limits below depend on the configured
            // band, not on the default of 56.
            banda = vfu.SET_banda(1);

            HeaderFont = Font_12B;
            TextFont = Font_12N;

            if(banda==80)
            {
                page_right = 258;
                HeaderFont = Font_14B;
                TextFont = Font_14N;
                page_bottom = 320;
            }
        }
        private void InitializeComponent()
        {

            BlackPen.Width = (float)0.5;
                BlackPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
        }
        private void GoNextLine(int pix)
        {
            py += pix;
        }
        /// <summary>
        /// Builds a new PrintDocument with the same page handlers and attaches it to both dialogs,
        /// so the preview and the real print each run their own job.
        /// </summary>
        private void ResetValues()
        {
            printDocument1 = new System.Drawing.Printing.PrintDocument();
            printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.OnBeginPrint);
            printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);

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
        public void BuildHead()
        {
            try
            {
                string strLogo = vfu.root_path + "/bg/logo.jpg";
                if (System.IO.File.Exists(strLogo))
                {
                    Image img = new Bitmap(strLogo);
                    // Centres on half the page width using integer division; for example, on the
                    // narrow band with a 100-wide logo, (200-10)/2 - 50 = 45.
                    mypage.DrawImage(img, ((page_right - page_left) / 2) - (img.Width / 2), py);
                    GoNextLine(img.Height + 20);
                }
                string ComandaText = vfu.SET_ComandaText(1);

                if (ComandaText.Length > 0)
                {
                    mypage.DrawString(ComandaText, HeaderFont, this.brush, ((page_right - page_left) / 2) - (mypage.MeasureString(ComandaText, HeaderFont).Width / 2), py);
                    GoNextLine(20);
                }
                mypage.DrawString("Stoc produse la data de ", Font_9B, this.brush, page_left, py);
                GoNextLine(20);
                mypage.DrawString(DateTime.Now.ToString(vfu.fullclientdateformat), Font_11N, this.brush, page_left, py);
                GoNextLine(20);
                // Column headings appear only on the 80 band; the narrow layout prints quantity ×
                // price = value on a second line under each name instead.
                if(banda==80)
                {
                    mypage.DrawString("Denumire", Font_9B, this.brush, page_left, py);
                    mypage.DrawString("Stoc", Font_9B, this.brush, poz_cant, py);
                    mypage.DrawString("Pret", Font_9B, this.brush, poz_pret, py);
                    mypage.DrawString("Val.", Font_9B, this.brush, poz_total, py);
                    GoNextLine(17);
                    mypage.DrawLine(BlackPen, page_left, py, page_right, py);
                    GoNextLine(2);
                }
            }
            catch (Exception sex)
            {
                mylog.LogMessage("PrintRapStocTermic:BuildHead()" + sex.ToString());
            }
        }
        /// <summary>
        /// Returns true without drawing when py is within 50 of page_bottom (py &gt;= 190 on the
        /// narrow band), so the whole footer moves to a new page; otherwise draws it and returns
        /// false. Errors are logged and end the job.
        /// </summary>
        bool BuildFoot()
        {
            try
            {
              

                if (py >= page_bottom - 50)
                {
                    return true;
                }
                mypage.DrawLine(BlackPen, page_left, py, page_right, py);
                GoNextLine(2);

                if(banda==80)
                {
                    mypage.DrawString("Total: ", Font_11B, this.brush, page_left, py);
                    mypage.DrawString(total_stocval + " " + vfu.ExchangeId, Font_11B, this.brush, poz_pret, py);
                }
                else
                {
                    mypage.DrawString("Total: " + total_stocval + " " + vfu.ExchangeId, Font_11B, this.brush, page_left, py);
                }
                GoNextLine(20);
                mypage.DrawString("Unitatea: ", Font_8N, this.brush, page_left, py);
                GoNextLine(13);
                mypage.DrawString(vfu.NumeFirma, Font_9N, this.brush, page_left, py);
                GoNextLine(25);
                mypage.DrawString("(c)Imperial Bar /// www.elnotix.example", Font_8N, this.brush, page_left, py);
                GoNextLine(30);
                mypage.DrawString(".", Font_8N, this.brush, page_left, py);  // ca sa poata taia hartia
              

                return false;
            }
            catch (Exception sex)
            {
                mylog.LogMessage("PrintVanzOspatar:BuildFoot()" + sex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Inserts line breaks so each line stays within width_pixeli. '#' is the internal break
        /// marker, so '#' in the input becomes a space first. After each character, the measured
        /// width minus the width of inserted markers is compared with (breaks+1)×width. For
        /// example, with width 150 the first break comes once the text passes 150 and the second
        /// once it passes 300, even mid-word. Markers become newlines at the end; on an exception
        /// the partly built text is returned.
        /// </summary>
        string WrapText(string text2split, int width_pixeli, Font myfont)
        {
            string splittedtext = "";
            try
            {
                int count_chars = 0;
                text2split = text2split.Replace("#", " ");
                for (int f = 0; f < text2split.Length; f++)
                {
                    splittedtext += text2split.Substring(f, 1);
                    if (mypage.MeasureString(splittedtext, myfont).Width - (count_chars * mypage.MeasureString("#", myfont).Width) > ((count_chars + 1) * width_pixeli))
                    {
                        splittedtext += "#";
                        count_chars++;
                    }
                }
                splittedtext = splittedtext.Replace("#", "\n");
            }
            catch (Exception sex)
            {
                mylog.LogMessage("StocCurentTermicPrint:WRAPTEXT " + sex.ToString());
            }
            return splittedtext;
        }
        /// <summary>
        /// Returns true when the page is full and AutoPageBreak is on, and false when every row is
        /// drawn or an error is logged. Categories are read in name order, and products with
        /// non-zero stock and an empty PRODTYPE are read per category.
        /// </summary>
        bool BuildStocList()
        {
            try
            {
              
                // Comma-separated ids of categories whose heading was drawn in this call; being
                // local, it starts empty on each page, so a category continued from the previous
                // page gets its heading again.
                String printed_cat = "";
                int count = 0;
                bool bContinueBuild = false;


                IDbCommand dbcmd1 = vfdbcon.CreateCommand();
                string cmdtxt = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE";
                // The filter and the stock join both take gest_id directly into the SQL text.
                if (doarsubcat == true)
                    cmdtxt += " WHERE PARENT ="+this.gest_id;

                cmdtxt += " ORDER BY DENUMIRE";

                dbcmd1.CommandText = cmdtxt;
                IDataReader dbread = dbcmd1.ExecuteReader();

                while (dbread.Read())
                {
                    int cat_id = 0;
                    if (!dbread.IsDBNull(0))
                        cat_id = dbread.GetInt32(0);

                    String cat_name = "N/A";
                    if (!dbread.IsDBNull(1))
                        cat_name = dbread.GetString(1);


                    IDbCommand dbcmd1_p = vfdbcon.CreateCommand();
                        string cmdtxt1 = "SELECT P.ID,P.NUME,P.BRUT,S.PRODSTOC FROM PRODUSE P JOIN STOC S ON S.PROD_ID=P.ID AND S.GESTIUNE_ID=" + this.gest_id + " WHERE S.PRODSTOC!=0 AND P.GRUP_PRODUS=" + cat_id + " AND P.PRODTYPE ='' ORDER BY P.NUME";
                    dbcmd1_p.CommandText = cmdtxt1;
                    IDataReader dbread1 = dbcmd1_p.ExecuteReader();

                    bool isCatPrintedAlready = false;
                    // The leading comma gives an empty first piece; int.Parse throws on it and the
                    // catch skips it.
                    string[] printedCats = printed_cat.Split(new Char[] { ',' });
                 
                    for (int xx = 0; xx < printedCats.Length; xx++)
                    {
                        try
                        {

                            if (int.Parse(printedCats[xx].ToString()) == cat_id)
                            {
                                isCatPrintedAlready = true;
                            }

                        }
                        catch (Exception sex)
                        {
                            //by pass
                        }
                    }

                    while (dbread1.Read())
                    {
                        string product_id = "";
                        string product_name = "";
                        decimal stoc_curent = 0;
                        decimal product_price = 0;

                        if (!dbread1.IsDBNull(0))
                            product_id = dbread1.GetString(0);
                        if (!dbread1.IsDBNull(1))
                            product_name = dbread1.GetString(1);
                        if (!dbread1.IsDBNull(2))
                        {
                            product_price = dbread1.GetDecimal(2);
                            // Price is kept to 2 decimals and stock to 3, with midpoints rounded
                            // away from zero; for example, 2.345 becomes 2.35.
                            product_price = Math.Round(product_price, 2, MidpointRounding.AwayFromZero);
                        }
                        if (!dbread1.IsDBNull(3))
                        {
                            stoc_curent =dbread1.GetDecimal(3);
                            stoc_curent = Math.Round(stoc_curent, 3, MidpointRounding.AwayFromZero);
                        }  
                        count++;
                        // Once count passes products_printed, the flag stays true for the rest of
                        // the call; with 12 rows drawn before, rows 1–12 are skipped and drawing
                        // resumes at row 13.
                        if (count > products_printed)
                        {
                            bContinueBuild = true;
                        }
                        if (bContinueBuild)
                        {
                            // Rows with no id or no name are still counted but never drawn.
                            if (product_id != "")
                            {

                                {
                                    if (!isCatPrintedAlready)
                                    {
                                        GoNextLine(5);

                                        mypage.DrawString(cat_name.ToUpper(), Font_9B, this.brush, page_left, py);
                                        GoNextLine(17);
                                        printed_cat = printed_cat + "," + cat_id.ToString();
                                        isCatPrintedAlready = true;
                                    }
                                    if (product_name.Length > 0)
                                    {
                                        // Value per row is stock × price, rounded to 2 decimals;
                                        // for example, 1.5 × 3.99 = 5.985, which becomes 5.99.
                                        decimal val_stoc = Math.Round(stoc_curent * product_price, 2, MidpointRounding.AwayFromZero);
                                        total_stocval += val_stoc;
                                        if (banda == 80)
                                        {
                                            // Width 150 keeps the wrapped name left of the
                                            // quantity column at 160.
                                            product_name = WrapText(product_name, 150, Font_9N);
                                            mypage.DrawString(product_name, Font_9N, this.brush, page_left, py);
                                            mypage.DrawString(stoc_curent.ToString(), Font_9N, this.brush, poz_cant, py);
                                            mypage.DrawString(product_price.ToString(), Font_9N, this.brush, poz_pret, py);
                                            mypage.DrawString(val_stoc.ToString(), Font_9N, this.brush, poz_total, py);
                                            GoNextLine((int)mypage.MeasureString(product_name, Font_9N).Height);
                                        }
                                        else
                                        {
                                            product_name = WrapText(product_name, 170, Font_9N);
                                            mypage.DrawString(product_name, Font_9N, this.brush, page_left, py);
                                            GoNextLine((int)mypage.MeasureString(product_name, Font_9N).Height);
                                            mypage.DrawString(stoc_curent.ToString()+" X "+product_price+" = "+val_stoc, Font_8N, this.brush, page_left, py);
                                            // Advances by the wrapped name's height again, so the
                                            // detail line gets as much space as the whole name
                                            // block.
                                            GoNextLine((int)mypage.MeasureString(product_name, Font_9N).Height);
                                        }
                                        // Recorded after drawing, so the row that fills the page
                                        // is not repeated on the next one.
                                        products_printed = count;

                                        // Checked after each row. When AutoPageBreak is off, rows
                                        // keep drawing past page_bottom on the same page.
                                        if (py >= page_bottom - 5)
                                        {
                                            if (vfu.AutoPageBreak == true)
                                            {

                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    dbread1.Close(); dbread1.Dispose();
                    dbcmd1_p.Dispose();
                }
                dbread.Close(); dbread.Dispose();
                dbcmd1.Dispose();
                return false;
            }
            catch (Exception sex)
            {
                mylog.LogMessage("PrintSocTermic:Print" + sex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Draws the header only on page 1. After the list finishes, all_products_printed is set,
        /// so a later page draws only the deferred footer.
        /// </summary>
        bool BuildContent()
        {
            bool isFinish = false;
            if (page_number == 1)
                BuildHead();
            if (all_products_printed == false)
            {
                isFinish = BuildStocList();
                if (isFinish)
                    return isFinish;
                products_printed = 0;
                all_products_printed = true;
            }
            isFinish = BuildFoot();
            if (isFinish)
                return isFinish;
            return false;
        }
        /// <summary>
        /// Every page restarts the cursor at page_top and increments page_number before drawing;
        /// HasMorePages follows BuildContent's result.
        /// </summary>
        private void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            py = page_top;
            page_number++;

            mypage = e.Graphics;
            if (BuildContent() == true)
            {
                e.HasMorePages = true;
                return;
            }
            e.HasMorePages = false;
        }
        public void SetupPage()
        {


        }
        /// <summary>
        /// Runs at the start of each job, so the preview and the real print both begin from page 0
        /// with a zero total.
        /// </summary>
        private void OnBeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            page_number = 0;
            products_printed = 0;
            all_products_printed = false;
            total_stocval = 0;
        }
        /// <summary>
        /// The preview is modal; after it closes, a fresh document is printed in every case.
        /// Exceptions are logged, and "OK" is returned either way.
        /// </summary>
        public String PrintDocument(bool pprew)
        {

            try
            {

                if (pprew == true)
                {

                    ResetValues();
                    printPreviewDialog1.ShowDialog();
                }
                    

                ResetValues();

                // The printer name comes from settings; the PrintDialog is configured but never
                // shown.
                printDocument1.PrinterSettings.PrinterName = vfu.SET_printer(1);
                printDocument1.Print();
            }
            catch (Exception sex)
            {
                mylog.LogMessage("ComandaDirPrint:" + sex.ToString());
            }
            return "OK";
        }

    }
}
