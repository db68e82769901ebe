/*
 * Prints a sales report from the rows of a DataGridView to the configured receipt printer.
 * PrintDocument stores the grid and header text, resets running totals and page state, and starts
 * the print job. The PrintPage handler then calls BuildContent, which draws the head on the first
 * page, then the product lines, then the footer with totals. Horizontal layout comes from the band
 * setting read in the constructor, while the vertical cursor py is shared by every drawing method
 * and moves only through GoNextLine. When a fastfood.txt file exists in the application root, up
 * to three top-level product groups are loaded, item lines use a compact form, and the footer adds
 * one subtotal per group.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Holds drawing resources, layout coordinates and per-job counters; one instance can print
    /// several reports because PrintDocument resets counters and totals before each job.
    /// </summary>
    public class RapVanzTermicPrinter
    {
        /// <summary>
        /// Graphics of the page being printed; it is assigned in OnPrintPage and is only valid
        /// while that event runs, so the Build methods depend on being called from there.
        /// </summary>
        Graphics mypage;
        System.Drawing.Font Font_6N = new System.Drawing.Font("Arial", 6, FontStyle.Regular, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_8I = new System.Drawing.Font("Arial", 8, FontStyle.Italic, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_8B = new System.Drawing.Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_8N = new System.Drawing.Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_9B = new System.Drawing.Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_9N = new System.Drawing.Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_9I = new System.Drawing.Font("Arial", 9, FontStyle.Italic, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_10N = new System.Drawing.Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_10B = new System.Drawing.Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_11N = new System.Drawing.Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_11B = new System.Drawing.Font("Arial", 11, FontStyle.Bold, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_12N = new System.Drawing.Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_12B = new System.Drawing.Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_14N = new System.Drawing.Font("Arial", 14, FontStyle.Regular, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_14B = new System.Drawing.Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Point, 0);
        System.Drawing.Font Font_20B = new System.Drawing.Font("Arial", 20, FontStyle.Bold, GraphicsUnit.Point, 0);
        System.Drawing.Brush brush = new SolidBrush(Color.Black);
        System.Drawing.Pen BlackPen = new System.Drawing.Pen(Color.Black, 1);
        private PrintDialog printDialog1;
        private PrintDocument printDocument1;
	    private PrintPreviewDialog printPreviewDialog1;
        /// <summary>
        /// The constructor overwrites this from vfu.SET_banda(1); values 80 and 99 change the right
        /// edge and column positions, and any other value keeps the defaults below.
        /// </summary>
        private int banda = 57;
        /// <summary>
        /// Left and right drawing edges; page_right is used for centring the head line and
        /// right-aligning line values.
        /// </summary>
        int page_left = 7; 
        int page_right = 200; 
        int page_top = 10;
        /// <summary>
        /// X positions of the quantity, price and value headings; only band 80 draws these
        /// headings.
        /// </summary>
        int poz_cant = 160; 
        int poz_pret = 190; 
        int poz_total = 230; 
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;
        /// <summary>
        /// Count of counted rows already handled by BuildListaArticole; that many rows are skipped
        /// on a later call, and it is reset to zero once the list is finished.
        /// </summary>
        private int products_printed;
        private Boolean all_products_printed;
        private Boolean footer_printed;
        /// <summary>
        /// Incremented at the start of each PrintPage; the head is drawn only when it equals 1.
        /// </summary>
        private int page_number;

        /// <summary>
        /// True when fastfood.txt exists; switches item lines to the compact form and enables
        /// per-group subtotals.
        /// </summary>
        private Boolean fastfood;
        private int py;

        private DataGridView dgv;
        /// <summary>
        /// Running sum of the already rounded line values, kept in decimal.
        /// </summary>
        private decimal total_plata = 0;
        private string header = "";

        /// <summary>
        /// Subtotals for the three groups loaded in the constructor; a line adds to the slot whose
        /// id matches its product's group.
        /// </summary>
        private decimal gest1_total = 0;
        private decimal gest2_total = 0;
        private decimal gest3_total = 0;

        private string gest1_nume = "";
        private string gest2_nume = "";
        private string gest3_nume = "";
        /// <summary>
        /// Ids stay -1 when fewer than three groups exist, and BuildFoot prints a subtotal only for
        /// ids above zero.
        /// </summary>
        int gest1_id = -1; int gest2_id = -1; int gest3_id = -1;

        /// <summary>
        /// Order matters here: the pen is set up and the print objects created first, then the
        /// band-dependent coordinates override the field defaults.
        /// </summary>
        public RapVanzTermicPrinter(VFUtils vfu, FbConnection vfdbcon)
        {
            this.vfu = vfu;
            this.vfdbcon = vfdbcon;
            this.mylog = new vflog();

            InitializeComponent();
            ResetValues();
            banda = vfu.SET_banda(1);
            if (banda == 80)
            {
                page_right = 258;
            }

            // Band 99 shifts the whole layout right, with left edge 130, right edge 389 and the
            // columns moved to 242, 280 and 330.
            if (banda == 99)
            {
                page_left = 130;
                page_right = 289 + 100;
                
                poz_cant = 242;
                poz_pret = 280;
                poz_total = 330;
            }

            // Fastfood mode is switched on by the presence of the file alone; its content is not
            // read.
            if (System.IO.File.Exists(vfu.root_path + "/fastfood.txt"))
            {
                fastfood = true;
                FbCommand cmd = vfdbcon.CreateCommand();
                // Top-level groups sorted by name; only the first three rows fill slots, and later
                // rows are read and ignored.
                cmd.CommandText = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE PARENT=0 ORDER BY DENUMIRE";
                FbDataReader dr = cmd.ExecuteReader();
                int gest_cnt = 1;
                while(dr.Read())
                {
                    int t_id = -1;
                    // A null id leaves the slot at -1, so it never gets a footer subtotal; a null
                    // name prints as N/A.
                    if (!(dr.IsDBNull(0))) { t_id = dr.GetInt32(0); }
                    string t_nume = "N/A";
                    if (!(dr.IsDBNull(1))) { t_nume = dr.GetString(1); }
                    if (gest_cnt == 1) { gest1_id = t_id; gest1_nume = t_nume; }
                    if (gest_cnt == 2) { gest2_id = t_id; gest2_nume = t_nume; }
                    if (gest_cnt == 3) { gest3_id = t_id; gest3_nume = t_nume; }
                    gest_cnt++;
                }
                dr.Close(); dr.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Thins the shared pen to half width with bevelled joins before any drawing happens.
        /// </summary>
        private void InitializeComponent()
        {
            BlackPen.Width = 0.5f;
            BlackPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
        }

        /// <summary>
        /// Moves the cursor down by pix units; every vertical step in the layout goes through here.
        /// </summary>
        private void GoNextLine(int pix)
        {
            py += pix;
        }

        /// <summary>
        /// Creates a new PrintDocument wired to OnBeginPrint and OnPrintPage, plus a print dialog
        /// and a preview dialog bound to it; it runs again before each job, so every job starts
        /// with a fresh document object.
        /// </summary>
        private void ResetValues()
        {
            printDocument1 = new PrintDocument();
            printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(OnBeginPrint);
            printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(OnPrintPage);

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
        /// Draws the head at the current cursor: an optional centred line from settings, the title,
        /// the caller's header text, and then a table header or separator depending on the band.
        /// </summary>
        private void BuildHead()
        {
            try
            {
                //--------HEADER-----------------------------------
                string domiciliu = vfu.SET_ComandaText(1);
                // Band 99 leaves 80 units of blank space above the head.
                if (banda == 99)
                {
                    GoNextLine(80);
                }
                if (domiciliu.Length > 0)
                {
                    // Centred on half the distance between the edges; for example, band 57 gives
                    // (200 - 7) / 2 = 96 by integer division, minus half the measured text width.
                    mypage.DrawString(domiciliu, Font_14N, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(domiciliu, Font_14N).Width / 2), py);
                    GoNextLine(20);
                }
                mypage.DrawString("Raport vanzari", Font_14B, brush, page_left, py);
                GoNextLine(22);
                mypage.DrawString(header, Font_10B, brush, page_left, py);
                // Advances by the measured header height, so multi-line header text does not
                // overlap what follows.
                GoNextLine((int)mypage.MeasureString(header, Font_10B).Height);
                //-------TABLE HEADER------------------------------
                if (banda == 80)
                {
                    mypage.DrawString("Denumire", Font_11B, brush, page_left, py);
                    mypage.DrawString("Cnt.", Font_11B, brush, poz_cant - 10, py);
                    // In fastfood mode, item lines show only quantity and name, so the price and
                    // value headings are left out.
                    if (!fastfood)
                    {
                        mypage.DrawString("Pret", Font_11B, brush, poz_pret, py);
                        mypage.DrawString("Val.", Font_11B, brush, poz_total, py);
                    }
                    
                    GoNextLine(17);
                    mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ", Font_8N, brush, page_left, py);
                    GoNextLine(2);
                }
                // Band 57 has no column headings, only a separator drawn from x = 0.
                if (banda == 57)
                {
                    GoNextLine(3);
                    mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ", Font_8N, brush, 0, py);
                    GoNextLine(2);
                }

                GoNextLine(8);
            }
            catch (Exception e)
            {
                // A drawing error is logged and the rest of the head is skipped; printing
                // continues with the item list.
                mylog.LogMessage("RAP.57h:BuildHead()" + e.ToString());
            }

        }

        /// <summary>
        /// Draws a separator, the grand total, the group subtotals, and the firm, user and time
        /// lines. It returns false in every path, which BuildContent reads as the footer fitting on
        /// this page.
        /// </summary>
        private Boolean BuildFoot()
        {
            try
            {
                GoNextLine(1);
                mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ", Font_8N, brush, 0, py);
                GoNextLine(12);

                string totalString = vfu.ZeroFormatNumber(total_plata.ToString(), 2);
           
                // Totals are right-aligned to x = 190 (200 minus the 10 margin) for every band,
                // while line values use page_right instead.
                int totStartingpoint = 200;
               
                mypage.DrawString("Total " + vfu.ExchangeId + ": ", Font_11B, brush, page_left, py);
                mypage.DrawString(totalString, Font_11B, brush, totStartingpoint - mypage.MeasureString(totalString, Font_11B).Width - 10, py);
                GoNextLine(5);

                // Each subtotal line needs fastfood mode and a slot filled with a positive id.
                if ((gest1_id > 0) && (fastfood))
                {
                    GoNextLine(15);
                    string g1string = vfu.ZeroFormatNumber(gest1_total.ToString(), 2);
                    mypage.DrawString(gest1_nume, Font_11B, brush, page_left, py);
                    mypage.DrawString(g1string, Font_10B, brush, totStartingpoint - mypage.MeasureString(g1string, Font_10B).Width - 10, py);
                }

                if ((gest2_id > 0) && (fastfood))
                {
                    GoNextLine(15);
                    string g2string = vfu.ZeroFormatNumber(gest2_total.ToString(), 2);
                    mypage.DrawString(gest2_nume, Font_11B, brush, page_left, py);
                    mypage.DrawString(g2string, Font_10B, brush, totStartingpoint - mypage.MeasureString(g2string, Font_10B).Width - 10, py);
                }

                if ((gest3_id > 0) && (fastfood))
                {
                    GoNextLine(15);
                    string g3string = vfu.ZeroFormatNumber(gest3_total.ToString(), 2);
                    mypage.DrawString(gest3_nume, Font_11B, brush, page_left, py);
                    mypage.DrawString(g3string, Font_10B, brush, totStartingpoint - mypage.MeasureString(g3string, Font_10B).Width - 10, py);
                }

                //-------FIRMA--------------
                GoNextLine(18);
                mypage.DrawString(vfu.NumeFirma, Font_9N, brush, page_left, py); GoNextLine(13);
                // Name of the logged-in user, looked up by id at print time.
                string anname = vfu.GetNumeAngajat(vfu.loggeduserid);
                mypage.DrawString("Tiparit de: " + anname, Font_9N, brush, page_left, py); GoNextLine(13);
                mypage.DrawString(DateTime.Now.ToString(vfu.fullclientdateformat), Font_10N, brush, page_left, py); GoNextLine(15);
                // Fixed credit line drawn from x = 0.
                mypage.DrawString("(c)Example::POS /// www.pos-vendor.example", Font_8N, brush, 0, py); GoNextLine(10);

                return false;

            }
            catch (Exception e)
            {
                mylog.LogMessage("PrintRAP57a:BuildFoot()" + e.ToString());
                return false;
            }

        }

        /// <summary>
        /// Draws one entry per grid row, skipping the first products_printed counted rows so a
        /// continued page resumes where the last one stopped. Rows with a null product id or an
        /// empty name are passed over without being counted. It returns false in every path, so the
        /// whole list is treated as printed on the current page.
        /// </summary>
        private Boolean BuildListaArticole()
        {
            int index = 0;
            Boolean let_print = false;

            try
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    index++;
                    if (index > products_printed)
                    {
                        let_print = true;
                    }


                    if (let_print)
                    {
                        if (dgv.Rows[i].Cells["PR_ProdIdColumn"].Value != null)
                        {
                            string den = "";
                            try
                            {
                                // A missing name cell throws here and is treated as an empty name,
                                // which skips the row.
                                den = dgv.Rows[i].Cells["PR_DenumireColumn"].Value.ToString();
                            }
                            catch (Exception)
                            {
                                den = "";
                            }
                            if (den.Length > 0)
                            {
                                string prod_id = dgv.Rows[i].Cells["PR_ProdIdColumn"].Value.ToString();
                                
                                double cant = 0;
                                try
                                {
                                    // Double.Parse uses the current culture; a null cell or
                                    // unparsable text gives 0, and such a row is counted but not
                                    // drawn.
                                    cant = Double.Parse(dgv.Rows[i].Cells["PR_CantColumn"].Value.ToString());
                                }
                                catch (Exception)
                                {
                                    cant = 0;
                                }
                                // Quantity is kept to three decimals before it is multiplied and
                                // printed.
                                cant = Math.Round(cant, 3);

                                double pret = 0;
                                try
                                {
                                    pret = Double.Parse(dgv.Rows[i].Cells["PR_PretColumn"].Value.ToString());
                                }
                                catch (Exception)
                                {
                                    pret = 0;
                                }

                                // Separator rows and non-positive quantities add nothing to the
                                // totals and draw nothing, but they still count toward
                                // products_printed.
                                if ((cant > 0) && (prod_id != "SEPARATOR"))
                                {
                                    
                                    // Line value is rounded to two decimals with the default
                                    // to-even rule; for example, cant 1.5 and pret 3.99 give
                                    // 5.985, which rounds to 5.98.
                                    decimal linetotal = Math.Round((decimal)cant * (decimal)pret, 2);
                                    if (fastfood)
                                    {
                                        // Maps the product to its category and the category to its
                                        // top-level group; a group matching none of the three
                                        // slots counts only in the grand total.
                                        int catprodcatgrup = vfu.GetGestCatGrup(vfu.GetCatProdus(prod_id));
                                        if (catprodcatgrup == gest1_id) { gest1_total += linetotal; }
                                        if (catprodcatgrup == gest2_id) { gest2_total += linetotal; }
                                        if (catprodcatgrup == gest3_id) { gest3_total += linetotal; }
                                    }
                                    string lineTotalString = vfu.ZeroFormatNumber(linetotal.ToString(), 2);
                                    total_plata += linetotal;

                                    
                                    if (fastfood)
                                    {
                                        // Compact one-line form, for example 2 X followed by the
                                        // name.
                                        mypage.DrawString(cant.ToString() + " X " + den, Font_10N, brush, page_left, py);
                                    }
                                    else
                                    {
                                        mypage.DrawString(den, Font_11N, brush, page_left, py);
                                        GoNextLine(17);
                                        // Quantity is right-aligned to end 20 units from the left
                                        // edge, followed by the price and raw line value; the
                                        // rounded value is right-aligned 10 units inside
                                        // page_right.
                                        mypage.DrawString(cant.ToString(), Font_10N, brush, page_left + 20 - mypage.MeasureString(cant.ToString(), Font_10N).Width, py);
                                        mypage.DrawString(" X " + pret.ToString() + " = " + linetotal.ToString(), Font_10N, brush, page_left + 20, py);
                                        mypage.DrawString(lineTotalString, Font_10N, brush, page_right - mypage.MeasureString(lineTotalString, Font_10N).Width - 10, py);
                                    }

                                    

                                    // Inside the loop i is always below the row count, so each
                                    // drawn row advances 17 units.
                                    if (i < dgv.Rows.Count)
                                    {
                                        GoNextLine(17);
                                    }
                                    else
                                    {
                                        GoNextLine(5);
                                    }
                                }
                                products_printed++;

                                
                            }
                        }

                    }
                }
                return false;
            }
            catch (Exception e)
            {
                mylog.LogMessage("PrintRap57:PrintArticole()" + e.ToString());
                return false;
            }

        }

        /// <summary>
        /// Runs once per page: the head on page 1, then the list unless it is finished, then the
        /// footer unless it is printed. A true result from either builder ends the page early and
        /// becomes HasMorePages, and the done flags make the next page skip the finished parts.
        /// </summary>
        private Boolean BuildContent()
        {
            Boolean has_more_pages = false;

            if (page_number == 1)
            {
                BuildHead();
            }
            if (!all_products_printed)
            {
                has_more_pages = BuildListaArticole();
                if (has_more_pages)
                {
                    return has_more_pages;
                }
                else
                {
                    // Clearing the counter and setting the flag keep later pages from redrawing
                    // the list.
                    products_printed = 0;
                    all_products_printed = true;
                }
            }
            if (!footer_printed)
            {
                has_more_pages = BuildFoot();
                if (has_more_pages)
                {
                    return has_more_pages;
                }
                else
                {
                    footer_printed = true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts the first page at page_top and later pages at 0, hands the page Graphics to the
        /// builders, and reports whether another page follows.
        /// </summary>
        private void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            page_number++;

            

            py = page_top;
            if (page_number > 1) 
            {
                py = 0;
            }


            mypage = e.Graphics;
            if (BuildContent())
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }

        }

        public void SetupPage()
        {
        }

        private void OnBeginPrint(Object sender, System.Drawing.Printing.PrintEventArgs e)
        {

        }

        /// <summary>
        /// Keeps the grid and header for the print callbacks, rebuilds the print objects, resets
        /// counters and totals, then prints to the printer named by setting 5 without showing a
        /// dialog. Errors are logged, and the method still returns OK.
        /// </summary>
        public string PrintDocument(DataGridView dgv, string header)
        {
            this.dgv = dgv;
            this.header = header;
            try
            {
                ResetValues();
                // These must be zeroed before Print, because the page handler adds to them and a
                // reused instance would otherwise carry over the previous job's sums.
                page_number = 0; products_printed = 0;
                all_products_printed = false; footer_printed = false;
                total_plata = 0; gest1_total = 0; gest2_total = 0; gest3_total = 0;

                printDocument1.PrinterSettings.PrinterName = vfu.SET_printer(5); //receipt printer
                // Print raises BeginPrint and then PrintPage until HasMorePages is false, filling
                // the totals as it draws.
                printDocument1.Print();
            }
            catch (Exception e)
            {
                mylog.LogMessage("RAP.Print:" + e.ToString());
            }
            return "OK";
        }
    }
}
