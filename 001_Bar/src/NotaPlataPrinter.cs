/*
 * Prints a payment note for the rows of a DataGridView, either as graphics through
 * System.Drawing.Printing or as text records in a file that is moved to an export folder.
 * PrintDocument picks the route from the configured printer. For paper it starts a PrintDocument
 * whose OnPrintPage handler calls BuildContent once per page. For the file route it sets
 * imp_fisc_kube, opens sw and calls BuildContent directly. BuildContent runs header, product rows,
 * footer and then either the client block or the delivery block. These share the py cursor, the
 * page geometry chosen in the constructor from banda, and the running totals total_plata and
 * discount_np.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Drawing2D;
using FirebirdSql.Data.FirebirdClient;
using System.Globalization;
using System.Resources;
using ObneTra;
namespace Bar
{
    public partial class NotaPlataPrinter
    {
        /// <summary>
        /// Graphics of the page being printed, assigned in OnPrintPage; it is not set on the file
        /// route, so every drawing call sits in a branch where imp_fisc_kube is false.
        /// </summary>
        private Graphics mypage;
        public ResourceManager rm;
        public CultureInfo ci;
        /// <summary>
        /// When true, BuildHead and BuildFoot replace their built-in labels with vfuvf.Translate
        /// lookups that use rm and ci, so callers must set those two fields before printing.
        /// </summary>
        public bool translate = false;
        private Font Font_6N = new Font("Arial", 6, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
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
        private PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private PrintPreviewDialog printPreviewDialog1;
        private Brush brush = new SolidBrush(Color.Black);
        /// <summary>
        /// Its width is lowered to 0.5 with a bevel join in InitializeComponent; it draws the
        /// separator lines in the client and delivery blocks.
        /// </summary>
        private Pen BlackPen = new Pen(Color.Black, 1);
        /// <summary>
        /// Overwritten in the constructor by SET_banda(1); the values 57, 80 and 99 each select
        /// their own layout branch in every Build method, and any other value gets none of the
        /// per-row layouts.
        /// </summary>
        private int banda = 57;
        /// <summary>
        /// Summed across rows in BuildNotaPlata as per-unit discount times quantity; BuildFoot
        /// prints a discount line only when this is above zero.
        /// </summary>
        private decimal discount_np = 0;
        private FbConnection vfdbcon;
        private vflog mylog;
        private ObneTra.VFUtils vfuvf;
        /// <summary>
        /// Number of grid rows with a non-empty name already handled; BuildNotaPlata resumes after
        /// this many rows, and BuildContent resets it to 0 once the product list is finished.
        /// </summary>
        private int products_printed = 0;
        /// <summary>
        /// With footer_printed, lets BuildContent skip finished sections when it is called again
        /// for a later page.
        /// </summary>
        private bool all_products_printed = false;
        private bool footer_printed = false;
        /// <summary>
        /// Incremented by OnPrintPage before each page is built; BuildContent draws the header only
        /// when it equals 1, which is why the file route sets it to 1 itself.
        /// </summary>
        private int page_number = 0;
        private int comanda_id = 0;
        /// <summary>
        /// Defaults used for banda 57; the constructor replaces them for banda 80 and 99.
        /// </summary>
        private int page_left = 7;
        private int page_right = 200;
        private int page_top = 10;
        private int page_bottom = 230;
        /// <summary>
        /// X positions that the banda 80 and 99 row layouts use to right-align quantity, unit price
        /// and line total; BuildHead places the column headings on the same positions.
        /// </summary>
        private int poz_cant = 160;
        private int poz_pret = 190;
        private int poz_total = 230;
        /// <summary>
        /// Vertical drawing cursor; only GoNextLine moves it, and OnPrintPage resets it at the
        /// start of every page.
        /// </summary>
        private int py;
        private int masa_id = -1;
        /// <summary>
        /// Callers may set this before printing; PrintDocument looks up the client for the masa
        /// only while it is still zero or below.
        /// </summary>
        public int client_id = -1;
        private string head_text = "";
        private string foot_text = "";
        private DataGridView dgv;
        /// <summary>
        /// Sum of the rounded line totals of printed, priced rows; BuildFoot prints it and uses it
        /// in the discount percent.
        /// </summary>
        private decimal total_plata;
        /// <summary>
        /// Set in the constructor from ThisVersionCan_Comenzi; it decides whether BuildContent adds
        /// the delivery block or the plain client block.
        /// </summary>
        private bool adresapenotaplata = false;
        /// <summary>
        /// Open only on the file route in PrintDocument, between File.AppendText and Close.
        /// </summary>
        private StreamWriter sw;
        /// <summary>
        /// True only while PrintDocument builds the export file; every Build method branches on it
        /// to write records to sw instead of drawing.
        /// </summary>
        private bool imp_fisc_kube = false;
        /// <summary>
        /// Lines separated by '#', split by BuildAdresaLivrare; a non-empty value can add the
        /// delivery block even without a client.
        /// </summary>
        public string adresa_livrare = "";
        /// <summary>
        /// Printed in the header instead of comanda_id when vfuvf.numerotareZilnicaComenzi is set.
        /// </summary>
        public int todayId;
        ///CONSTRUCTOR
        public NotaPlataPrinter(FbConnection vfdbcon, ObneTra.VFUtils vfuvf)
            : base()
        {
            // The connection is kept for GetClientBonus; vfuvf supplies settings, translations,
            // names and number formatting for every Build method.
            this.vfdbcon = vfdbcon;
            this.vfuvf = vfuvf;
            mylog = new vflog();
            InitializeComponent();
            // The print objects are created before the geometry is set; the geometry is only read
            // while drawing, so the order is free.
            ResetValues();
            // For banda 80 the right edge moves from 200 to 258 and the bottom from 230 to 320;
            // for banda 99 the left edge becomes 130, the right edge 389 and the three columns
            // 242, 280 and 330.
            banda = vfuvf.SET_banda(1);
            if (banda == 80)
            {
                page_right = 258;
                page_bottom = 320;
            }
            if (banda == 99)
            {
                page_left = 130;
                page_right = 389;
                page_bottom = 827;
                poz_cant = 242;
                poz_pret = 280;
                poz_total = 330;
            }
            if (vfuvf.ThisVersionCan_Comenzi)
            {
                // The delivery block replaces the plain client block only when this flag is set at
                // construction time.
                adresapenotaplata = true;
            }
        }

        //PENTRU PRINT DOC
        private void InitializeComponent()
        {
            BlackPen.Width = 0.5f;
            BlackPen.LineJoin = LineJoin.Bevel;
        }
        private void GoNextLine(int pix)
        {
            // Moves the cursor down by pix page units; it never moves up, so every block is drawn
            // below the one before it.
            py += pix;
        }
        private void ResetValues()
        {
            // Builds a new PrintDocument with default settings and hooks both handlers to it;
            // PrintDocument calls this again before each paper print, so a printer name or paper
            // size from an earlier print does not carry over.
            printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.OnBeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);
            //PrintDialog
            printDialog1 = new System.Windows.Forms.PrintDialog();
            // The dialog and the preview are attached to the same PrintDocument, so they would
            // show and print the same pages.
            printDialog1.Document = printDocument1;
            printDialog1.AllowPrintToFile = true;
            printDialog1.AllowSelection = false;
            printDialog1.AllowSomePages = false;
            //PrintPreviewDialog
            printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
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
        /// Writes the header: optional logo, up to four configured extra lines, the title, the masa
        /// or order line and, for banda 80 and 99, the column headings. Any exception is logged and
        /// the header ends where it failed while printing goes on.
        /// </summary>
        private void BuildHead()
        {
            try
            {
                // Built-in labels, used unless translate is set.
                string nota_text = "Nota de plata";
                string totalBrut_pr_text = "T.Brut";
                string comanda_text = "Comanda";
                string ospatar_text = "Ospatar";
                string denumire_text = "Denumire";
                string cantitate_pr_text = "Cant";
                string masa_text = "Masa";
                string brut_text = "Pret";
                if (translate)
                {
                    nota_text = vfuvf.Translate("nota plata", rm, ci);
                    totalBrut_pr_text = vfuvf.Translate("totalBrut_pr", rm, ci);
                    comanda_text = vfuvf.Translate("comanda", rm, ci);
                    ospatar_text = vfuvf.Translate("ospatar", rm, ci);
                    denumire_text = vfuvf.Translate("denumire", rm, ci);
                    cantitate_pr_text = vfuvf.Translate("cantitate_pr", rm, ci);
                    masa_text = vfuvf.Translate("masa", rm, ci);
                    brut_text = vfuvf.Translate("brut", rm, ci);
                }
                // Four configured header lines; an empty one is skipped on both routes and takes
                // no vertical space.
                string extra_line1 = vfuvf.SET_ComandaText(1);
                string extra_line2 = vfuvf.SET_ComandaText(2);
                string extra_line3 = vfuvf.SET_ComandaText(3);
                string extra_line4 = vfuvf.SET_ComandaText(4);
                if (imp_fisc_kube)
                {
                    // Each record gets a fixed prefix and is padded with AddSpacesAfter to 32
                    // characters, as in every other record of the file.
                    if (extra_line1.Length > 0)
                    {
                        sw.WriteLine("21;2;" + vfuvf.AddSpacesAfter(extra_line1, 32));
                    }
                    if (extra_line2.Length > 0)
                    {
                        sw.WriteLine("21;1;" + vfuvf.AddSpacesAfter(extra_line2, 32));
                    }
                    if (extra_line3.Length > 0)
                    {
                        sw.WriteLine("21;1;" + vfuvf.AddSpacesAfter(extra_line3, 32));
                    }
                    if (extra_line4.Length > 0)
                    {
                        sw.WriteLine("21;1;" + vfuvf.AddSpacesAfter(extra_line4, 32));
                    }
                    string xmasa = masa_text + ": " + vfuvf.GetNumeMasa(masa_id);
                    // On the file route only masa_id 0 gets the dash-wrapped order label, without
                    // a number, and head_text is appended without a separating space.
                    if (masa_id == 0)
                    {
                        xmasa = "-" + comanda_text + "-";
                    }
                    if (head_text != "")
                    {
                        xmasa += head_text;
                    }
                    sw.WriteLine("21;5;" + vfuvf.AddSpacesAfter(nota_text, 32));
                    sw.WriteLine("21;2;" + vfuvf.AddSpacesAfter(xmasa, 32));
                    // Heading widths 15 + 5 + 6 + 6 give 32 characters and match the product
                    // records written by BuildNotaPlata.
                    sw.WriteLine("21;2;" + vfuvf.AddSpacesAfter(denumire_text, 15) + vfuvf.AddSpacesAfter(cantitate_pr_text, 5) + vfuvf.AddSpacesAfter(brut_text, 6) + vfuvf.AddSpacesAfter(totalBrut_pr_text, 6));
                    sw.WriteLine("21;2;--------------------------------");
                }
                else
                {
                    // The logo is drawn at x = 10 at its natural size, but never for banda 99.
                    if (File.Exists(vfuvf.root_path + "/bg/logo.jpg")) //Cautam logo
                    {
                        if (banda != 99)
                        {
                            Image logo = new Bitmap(vfuvf.root_path + "/bg/logo.jpg");
                            mypage.DrawImage(logo, 10, py);
                            float logo_height = logo.Height;
                            // The cursor drops by the logo height plus 20; a logo 60 units high
                            // moves the cursor 80 down.
                            GoNextLine((int)Math.Round(logo_height) + 20);
                        }
                    }
                    //PRINTAM HEADUL
                    if (banda == 99)
                    {
                        // Banda 99 has no logo and starts its text 80 units lower instead.
                        GoNextLine(80);
                    }
                    if (extra_line1.Length > 0)
                    {
                        if (banda == 99)
                        {
                            mypage.DrawString(extra_line1, Font_14N, brush, page_left, py);
                            GoNextLine(20);
                        }
                        else
                        {
                            // Centering uses the integer half of the printable width minus half
                            // the measured text; with left 7 and right 200 the half is 96, so text
                            // 100 units wide starts at x = 46.
                            mypage.DrawString(extra_line1, Font_14N, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(extra_line1, Font_14N).Width / 2.0F), py);
                            GoNextLine(20);
                        }
                    }
                    if (extra_line2.Length > 0)
                    {
                        if (banda == 99)
                        {
                            mypage.DrawString(extra_line2, Font_14N, brush, page_left, py);
                            GoNextLine(20);
                        }
                        else
                        {
                            mypage.DrawString(extra_line2, Font_12N, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(extra_line2, Font_12N).Width / 2.0F), py);
                            GoNextLine(20);
                        }
                    }
                    if (extra_line3.Length > 0)
                    {
                        if (banda == 99)
                        {
                            mypage.DrawString(extra_line3, Font_14N, brush, page_left, py);
                            GoNextLine(20);
                        }
                        else
                        {
                            mypage.DrawString(extra_line3, Font_11N, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(extra_line3, Font_12N).Width / 2.0F), py);
                            GoNextLine(20);
                        }
                    }
                    if (extra_line4.Length > 0)
                    {
                        if (banda == 99)
                        {
                            mypage.DrawString(extra_line4, Font_14N, brush, page_left, py);
                            GoNextLine(20);
                        }
                        else
                        {
                            mypage.DrawString(extra_line4, Font_11N, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(extra_line4, Font_12N).Width / 2.0F), py);
                            GoNextLine(20);
                        }
                    }
                    GoNextLine(18);
                    string xmasa = masa_text + ": " + vfuvf.GetNumeMasa(masa_id);
                    // masa_id 0 or 998 prints the order label with a number instead of the masa
                    // name: todayId when daily numbering is on, otherwise comanda_id.
                    if ((masa_id == 0) || (masa_id == 998))
                    {
                        xmasa = comanda_text + " ";
                        if (vfuvf.numerotareZilnicaComenzi)
                        {
                            xmasa += " " + todayId;
                        }
                        else
                        {
                            xmasa += " " + comanda_id;
                        }

                    }
                    // On paper head_text follows after a space.
                    if (head_text != "")
                    {
                        xmasa += " " + head_text;
                    }
                    // Banda 99 places title and masa line left-aligned 30 units from page_left;
                    // the other layouts center them and add an extra 20-unit gap afterwards.
                    if (banda == 99)
                    {
                        mypage.DrawString(nota_text, Font_14B, brush, page_left + 30, py);
                        GoNextLine(20);
                        mypage.DrawString(xmasa, Font_11B, brush, page_left + 30, py);
                        GoNextLine(20);
                    }
                    else
                    {
                        mypage.DrawString(nota_text, Font_14B, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(nota_text, Font_14B).Width / 2.0F), py);
                        GoNextLine(20);
                        mypage.DrawString(xmasa, Font_11B, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(xmasa, Font_11B).Width / 2.0F), py);
                        GoNextLine(20);
                        GoNextLine(20);
                    }
                    // Column headings appear only for banda 80 and 99; banda 57 puts quantity and
                    // price on a second line under each name, so it gets only the dashed rule.
                    if (banda == 80)
                    {
                        mypage.DrawString(denumire_text, Font_11B, brush, page_left, py);
                        // For banda 80 the quantity heading sits 10 units left of poz_cant, where
                        // the row quantities end.
                        mypage.DrawString(cantitate_pr_text, Font_11B, brush, poz_cant - 10, py);
                        mypage.DrawString(brut_text, Font_11B, brush, poz_pret, py);
                        mypage.DrawString(totalBrut_pr_text, Font_11B, brush, poz_total, py);
                        GoNextLine(17);
                        mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ", Font_8N, brush, page_left, py);
                        GoNextLine(2);
                    }
                    if (banda == 99)
                    {
                        mypage.DrawString(denumire_text, Font_11B, brush, page_left, py);
                        mypage.DrawString(cantitate_pr_text, Font_11B, brush, poz_cant, py);
                        mypage.DrawString(brut_text, Font_11B, brush, poz_pret, py);
                        mypage.DrawString(totalBrut_pr_text, Font_11B, brush, poz_total, py);
                        GoNextLine(17);
                        mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ", Font_8N, brush, page_left, py);
                        GoNextLine(2);
                    }
                    if (banda == 57)
                    {
                        GoNextLine(1);
                        mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ", Font_8N, brush, 0, py);
                    }
                    // Leaves an 8-unit gap before the first product row on every layout.
                    GoNextLine(8);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("PrintMasa:BuildHead(" + masa_id + ")" + ex.ToString());

            }
        }
        /// <summary>
        /// Adds the BONUS values of every CLIENT_BONUS row with status 'NEW' for client_id,
        /// counting NULL as 0. On an exception it logs and returns the sum read so far, which is 0
        /// if the query failed.
        /// </summary>
        private int GetClientBonus()
        {
            int totalBonus = 0;
            try
            {
                IDbCommand icmd = this.vfdbcon.CreateCommand();
                icmd.CommandText = "SELECT ID,BONUS FROM CLIENT_BONUS WHERE CLIENT_ID=" + client_id + " AND STATUS='NEW'";
                IDataReader ird = icmd.ExecuteReader();
                while (ird.Read())
                {
                    int xid = 0;
                    if (!ird.IsDBNull(0)) xid = ird.GetInt32(0);
                    int xbonus = 0;
                    if (!ird.IsDBNull(1)) xbonus = ird.GetInt32(1);
                    totalBonus += xbonus;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MasaDetail:GetClientBonus(" + client_id + ")" + ex.ToString());
            }
            return totalBonus;
        }
        private bool BuildFoot()
        {
            try
            {
                string unitatea_text = "Unitatea";
                string comanda_text = "Comanda";
                string ospatar_text = "Ospătar";
                if (translate)
                {
                    unitatea_text = vfuvf.Translate("unitatea", rm, ci);
                    comanda_text = vfuvf.Translate("comanda", rm, ci);
                    ospatar_text = vfuvf.Translate("ospatar", rm, ci);
                }
                if (imp_fisc_kube)
                {
                    sw.WriteLine("21;2;--------------------------------");
                    // The total is formatted and padded on the left with AddSpaces, so the amount
                    // ends at the right edge of the 32-character record.
                    sw.WriteLine("21;2;" + vfuvf.AddSpaces(vfuvf.ZeroFormatNumber(total_plata.ToString(), 5), 32));
                    int totalBonus = GetClientBonus();
                    string cnbnr = vfuvf.SET_ComandaText(5);
                    if (cnbnr.Length > 0)
                    {
                        sw.WriteLine("21;3;" + vfuvf.AddSpacesAfter(cnbnr, 32));
                    }
                    // The file route names the waiter with GetNumeAngajat, while the paper route
                    // uses GetSemnaturaAngajat; both look up loggeduserid.
                    sw.WriteLine("21;1;" + vfuvf.AddSpacesAfter(unitatea_text + ": " + vfuvf.NumeFirma, 32));
                    string semnatura_ospatar = vfuvf.GetNumeAngajat(vfuvf.loggeduserid);
                    sw.WriteLine("21;1;" + vfuvf.AddSpacesAfter(ospatar_text + ": " + semnatura_ospatar, 32));
                    // The order line is written only for a positive comanda_id, so the
                    // four-argument PrintDocument overload, which passes -1, writes none.
                    if (comanda_id > 0)
                    {
                        sw.WriteLine("21;2;" + vfuvf.AddSpacesAfter(comanda_text + ": " + comanda_id, 32));
                    }
                    sw.WriteLine("21;3;" + vfuvf.AddSpacesAfter("(c)Imperial Bar /// www.possoft.example", 32));
                }
                else
                {
                    GoNextLine(1);
                    if (banda == 99)
                    {
                        mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ", Font_8N, brush, page_left, py);
                    }
                    else
                    {
                        mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ", Font_8N, brush, 0, py);
                    }
                    GoNextLine(12);


                    // Both layouts print the total with two decimals from ZeroFormatNumber.
                    String totalPlataS = vfuvf.ZeroFormatNumber(total_plata.ToString(), 2);
                    // Banda 80 and 99 put the amount and currency at the price column; banda 57
                    // puts the currency in the label and right-aligns the amount 10 units inside
                    // page_right.
                    if (banda == 80 || banda == 99)
                    {
                        mypage.DrawString("Total: ", Font_11B, brush, page_left, py);
                        mypage.DrawString(totalPlataS + " " + vfuvf.ExchangeId, Font_11B, brush, poz_pret, py);
                    }
                    else
                    {
                        mypage.DrawString("Total " + vfuvf.ExchangeId + ": ", Font_11B, brush, page_left, py);
                        mypage.DrawString(totalPlataS, Font_11B, brush, page_right - mypage.MeasureString(totalPlataS, Font_11B).Width - 10, py);
                    }
                    if (discount_np > 0)
                    {
                        GoNextLine(15);
                        // The percent is taken of total_plata + discount_np and rounded half away
                        // from zero: a discount of 5 on a total of 45 gives 10, and 1 on 7 gives
                        // 12.5, printed as 13.
                        int procent = (int)Math.Round(discount_np * 100 / (total_plata + discount_np), MidpointRounding.AwayFromZero);
                        string discount_text = "Ati economisit: " + vfuvf.ZeroFormatNumber(discount_np.ToString(), 2) + " " + vfuvf.ExchangeId;
                        // If procentpenota.txt exists in root_path, the percent replaces the saved
                        // amount in the discount line.
                        if (File.Exists(vfuvf.root_path + "/procentpenota.txt"))
                        {
                            discount_text = "Discount acordat: " + procent + "%";
                        }
                        if (banda == 99)
                        {
                            mypage.DrawString(discount_text, Font_12N, brush, page_left, py);
                            GoNextLine(16);
                        }
                        else
                        {
                            mypage.DrawString(discount_text, Font_12N, brush, page_left, py);
                            GoNextLine(16);
                        }
                    }
                    // Outside banda 99 the cursor drops by the measured height of foot_text plus
                    // 5, so text holding line breaks clears all its lines; banda 99 always drops
                    // 16.
                    if (foot_text.Length > 0)
                    {
                        GoNextLine(16);
                        if (banda == 99)
                        {
                            mypage.DrawString(foot_text, Font_12N, brush, page_left, py);
                            GoNextLine(16);
                        }
                        else
                        {
                            mypage.DrawString(foot_text, Font_12N, brush, page_left, py);
                            GoNextLine((int)mypage.MeasureString(foot_text, Font_12N).Height + 5);
                        }
                    }
                    string cnbnr = vfuvf.SET_ComandaText(5);
                    if (cnbnr.Length > 0)
                    {
                        GoNextLine(20);
                        if (banda == 99)
                        {
                            mypage.DrawString(cnbnr, Font_14N, brush, page_left, py);
                            GoNextLine(16);
                        }
                        else
                        {
                            mypage.DrawString(cnbnr, Font_14N, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(cnbnr, Font_14N).Width / 2.0F), py);
                            GoNextLine(16);
                        }
                    }
                    GoNextLine(17);
                    mypage.DrawString(unitatea_text + ": ", Font_8N, brush, page_left, py);
                    GoNextLine(13);
                    mypage.DrawString(vfuvf.NumeFirma, Font_9N, brush, page_left, py);
                    GoNextLine(13);
                    // The signature text has "Ospatar" replaced by the current label, so a
                    // translated label also changes the signature.
                    string semnatura_ospatar = vfuvf.GetSemnaturaAngajat(vfuvf.loggeduserid);
                    semnatura_ospatar = semnatura_ospatar.Replace("Ospatar", ospatar_text);
                    mypage.DrawString(semnatura_ospatar, Font_9N, brush, page_left, py);
                    GoNextLine(13);
                    // The timestamp is the time of printing in fullclientdateformat, not a time
                    // from the grid.
                    mypage.DrawString(DateTime.Now.ToString(vfuvf.fullclientdateformat), Font_9N, brush, page_left, py);
                    // The barcode appears unless nobarcode.txt exists in root_path, and only for a
                    // positive comanda_id.
                    if (!File.Exists(vfuvf.root_path + "/nobarcode.txt"))
                    {
                        if (comanda_id > 0)
                        {
                            GoNextLine(15);
                            //Print BARCODE
                            Image cb = ObneTra.Code128Rendering.MakeBarcodeImage(vfuvf.AddZeros(comanda_id.ToString(), 5, false), 2, false);
                            mypage.DrawImage(cb, 0, py);
                            GoNextLine((int)cb.Height + 3);
                            string comanda_nr = vfuvf.AddZeros(comanda_id.ToString(), 5, false);
                            // The number is split before its last three characters, so "12345"
                            // prints "12" in 11 pt bold at page_left + 110 and "345" in 14 pt bold
                            // 3 units past it. A string shorter than three characters makes
                            // Substring throw; the catch logs it and the rest of the footer is not
                            // drawn.
                            string comanda_nr1 = comanda_nr.Substring(0, comanda_nr.Length - 3);
                            string comanda_nr2 = comanda_nr.Substring(comanda_nr.Length - 3, 3);
                            mypage.DrawString(comanda_text + ":", Font_14B, brush, page_left, py);
                            mypage.DrawString(comanda_nr1, Font_11B, brush, page_left + 110, py);
                            mypage.DrawString(comanda_nr2, Font_14B, brush, page_left + 113 + mypage.MeasureString(comanda_nr1, Font_11B).Width, py);
                            GoNextLine(15);
                        }
                    }
                    //Semnatura system
                    if (banda == 99)
                    {
                        // On banda 99 the signature runs vertically at (page_left - 10,
                        // page_bottom - 300), which is (120, 527), whatever py is.
                        StringFormat strFormat = new StringFormat();
                        strFormat.FormatFlags = StringFormatFlags.DirectionVertical;
                        mypage.DrawString("(c)Imperial Bar /// www.possoft.example", Font_8N, brush, new Point(page_left - 10, page_bottom - 300), strFormat);
                    }
                    else
                    {
                        GoNextLine(17);
                        mypage.DrawString("(c)Imperial Bar /// www.possoft.example", Font_8N, brush, page_left, py);
                    }
                    GoNextLine(30);
                    // A dot is printed 30 units below the last line, and another 30 units further
                    // down when vfuvf.doublebrnota is set; banda 99 prints no dot.
                    if (banda != 99)
                    {
                        mypage.DrawString(".", Font_8N, brush, page_left, py);
                        if (vfuvf.doublebrnota)
                        {
                            GoNextLine(30);
                            mypage.DrawString(".", Font_8N, brush, page_left, py);
                        }
                    }
                }
                // Because this is false, BuildContent marks the footer done after a single call.
                return false;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("PrintMasa:BuildFoot(" + masa_id + ")" + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Writes the delivery block: a rule, a heading, the recipient name, the '#'-separated
        /// address lines and, under several conditions, a stored map image. Errors are logged and
        /// it returns false.
        /// </summary>
        private bool BuildAdresaLivrare()
        {
            try
            {
                // Without the ThisVersionCan_Comenzi flag the address is replaced by a fixed
                // notice. BuildContent calls this method only when adresapenotaplata was set from
                // that same flag, so this runs only if the flag has changed since construction.
                if(!vfuvf.ThisVersionCan_Comenzi)
                {
                    adresa_livrare = "LICENTA INVALIDA";
                }
                GoNextLine(2);
                // This line is drawn only on paper; the fiscal file has no graphics to draw on.
                if (!imp_fisc_kube)
                {
                    mypage.DrawLine(BlackPen, page_left, py, page_right, py);
                }
                GoNextLine(2);
                if (imp_fisc_kube)
                {
                    sw.WriteLine("21;2;DATE LIVRARE: ");
                    // Splitting on '#' gives one record per address line; an empty address still
                    // gives one empty line.
                    string[] lines = adresa_livrare.Split('#');
                    for (int i = 0; i < lines.Length; i++)
                    {
                        sw.WriteLine("21;1;" + vfuvf.AddSpacesAfter(lines[i], 32));
                    }
                }
                else
                {
                    mypage.DrawString("DATE LIVRARE: ", Font_9N, brush, page_left, py);
                    GoNextLine(13);
                    // The recipient name comes from GetNumeDistribuitor(client_id), which is
                    // called even when client_id is not positive.
                    mypage.DrawString(vfuvf.GetNumeDistribuitor(this.client_id), Font_9B, brush, page_left, py);
                    GoNextLine(13);
                    string[] lines = adresa_livrare.Split('#');
                    for (int i = 0; i < lines.Length; i++)
                    {
                        mypage.DrawString(lines[i], Font_9N, brush, page_left, py);
                        GoNextLine(13);
                    }
                    // The map is drawn only for a positive client, with the flag set, a file
                    // temp/map_{client_id}.jpg present and SET_AfisareHartaPeNota true.
                    if (client_id > 0)
                    {
                        if (vfuvf.ThisVersionCan_Comenzi)
                        {
                            if (File.Exists(vfuvf.root_path + "/temp/map_" + client_id + ".jpg"))
                            {
                                if (vfuvf.SET_AfisareHartaPeNota())
                                {
                                    Image xmap = Image.FromFile(vfuvf.root_path + "/temp/map_" + client_id + ".jpg");
                                    mypage.DrawImage(xmap, page_left, py);
                                    float img_height = xmap.Height;
                                    // The cursor drops by the map height plus 20, as it does after
                                    // the logo.
                                    GoNextLine((int)Math.Round(img_height) + 20);
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("PrintMasa:BuildAdresaLivrare" + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Writes a short client block with the name from GetNumeDistribuitor; on paper it ends
        /// with a rule across the printable width.
        /// </summary>
        private bool BuildDateMembru()
        {
            try
            {
                if (imp_fisc_kube)
                {
                    sw.WriteLine("21;2;*** CLIENT ***");
                    sw.WriteLine("21;1;" + vfuvf.AddSpacesAfter(vfuvf.GetNumeDistribuitor(this.client_id), 32));
                }
                else
                {
                    GoNextLine(2);

                    mypage.DrawString("*** CLIENT ***", Font_9N, brush, page_left, py);
                    GoNextLine(13);
                    mypage.DrawString(vfuvf.GetNumeDistribuitor(this.client_id), Font_9B, brush, page_left, py);
                    GoNextLine(13);
                    mypage.DrawLine(BlackPen, page_left, py, page_right, py);
                    GoNextLine(2);
                }
                return false;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("PrintMasa:BuildDateMembru" + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Walks the grid rows after the first products_printed, prices each one, adds to
        /// total_plata and discount_np, and writes a record or draws a row depending on route and
        /// banda.
        /// </summary>
        private bool BuildNotaPlata()
        {
            int countrh = 0;
            bool pstart = false;
            try
            {
                // countrh is the 1-based position of the row; once it exceeds products_printed,
                // pstart stays true for all later rows.
                for (int rpf = 0; rpf < dgv.Rows.Count; rpf++)
                {
                    countrh++;
                    if (countrh > products_printed)
                    {
                        pstart = true;
                    }
                    if (pstart)
                    {
                        // Rows with a null id cell are skipped and do not count in
                        // products_printed.
                        if (dgv.Rows[rpf].Cells["F_IdColumn"].Value != null)
                        {
                            string denprod = "";
                            // An unreadable name becomes empty, and the row is then skipped
                            // without counting.
                            try { denprod = dgv.Rows[rpf].Cells["F_NumeColumn"].Value.ToString(); }
                            catch (Exception ex) { denprod = ""; }
                            if (denprod.Length > 0)
                            {
                                bool themod = false;
                                // A name starting with "_" marks themod: the row still adds its
                                // discount and counts as handled, but it is not priced, totalled
                                // or printed.
                                if (denprod.Substring(0, 1) == "_")
                                {
                                    themod = true;
                                }
                                string idprod = dgv.Rows[rpf].Cells["F_IdColumn"].Value.ToString();
                                vfuvf.GetTvaCatProdus(idprod);
                                double xcant = 0;
                                // Failed parses give 0, so an unreadable quantity makes the row
                                // print nothing; parsing follows the current culture.
                                try { xcant = double.Parse(dgv.Rows[rpf].Cells["F_CantColumn"].Value.ToString()); }
                                catch (Exception ex) { xcant = 0; }
                                xcant = Math.Round(xcant, 3);
                                double xcantorig = 0;
                                try { xcantorig = double.Parse(dgv.Rows[rpf].Cells["F_CantOrigColumn"].Value.ToString()); }
                                catch (Exception ex) { xcantorig = 0; }
                                xcantorig = Math.Round(xcantorig, 3);
                                // The quantity is capped at the original quantity: 3 with an
                                // original of 2 prints and prices 2.
                                if (xcant > xcantorig)
                                {
                                    xcant = xcantorig;
                                }
                                double xbrutct = 0;
                                try { xbrutct = double.Parse(dgv.Rows[rpf].Cells["F_BrutColumn"].Value.ToString()); }
                                catch (Exception ex) { xbrutct = 0; }
                                decimal xdiscproc = 0;
                                try { xdiscproc = decimal.Parse(dgv.Rows[rpf].Cells["DiscSutColumn"].Value.ToString()); }
                                catch (Exception ex) { xdiscproc = 0; }
                                decimal xdisc = 0;
                                try { xdisc = decimal.Parse(dgv.Rows[rpf].Cells["DiscValColumn"].Value.ToString()); }
                                catch (Exception ex) { xdisc = 0; }
                                // The discount is per unit times the capped quantity, added before
                                // the quantity and SEPARATOR checks; 0.50 on 3 units adds 1.50
                                // even for a row that is not printed.
                                if (xdisc > 0)
                                {
                                    discount_np += xdisc * (decimal)xcant;
                                }
                                // Rows with zero quantity or the SEPARATOR id add nothing to the
                                // total and are not printed.
                                if ((xcant > 0) && (idprod != "SEPARATOR"))
                                {
                                    if (!themod)
                                    {
                                        // The line total is rounded to two decimals before it is
                                        // added, so 2 × 1.333 adds 2.67 and total_plata is the sum
                                        // of printed amounts.
                                        decimal pbrut = Math.Round((decimal)xcant * (decimal)xbrutct, 2);
                                        String pbrutS = vfuvf.ZeroFormatNumber(pbrut.ToString(), 2);
                                        total_plata += pbrut;
                                        if (imp_fisc_kube)
                                        {
                                            string xcantS = vfuvf.ZeroFormatNumber(xcant.ToString(), 2);
                                            // ".00" is removed, so "2.00" becomes "2" while "1.50"
                                            // stays.
                                            xcantS = xcantS.Replace(".00", "");
                                            string bbrutS = vfuvf.ZeroFormatNumber(xbrutct.ToString(), 2);
                                            string totalS = vfuvf.ZeroFormatNumber(pbrut.ToString(), 2);
                                            string denprodw = denprod;
                                            string denprod1 = "";
                                            // Names longer than 15 characters keep 15 on the main
                                            // record, and the rest goes on its own record padded
                                            // to 32.
                                            if (denprodw.Length > 15)
                                            {
                                                denprodw = denprod.Substring(0, 15);
                                                denprod1 = denprod.Substring(15);
                                            }
                                            sw.WriteLine("21;1;" + vfuvf.AddSpacesAfter(denprodw, 15) + vfuvf.AddSpaces(xcantS, 5) + vfuvf.AddSpaces(bbrutS, 6) + vfuvf.AddSpaces(totalS, 6));
                                            if (denprod1 != "")
                                            {
                                                sw.WriteLine("21;1;" + vfuvf.AddSpacesAfter(denprod1, 32));
                                            }
                                        }
                                        else
                                        {
                                            if (banda == 80)
                                            {
                                                string xcantS = vfuvf.ZeroFormatNumber(xcant.ToString(), 2);
                                                // "2.00" becomes "2" followed by three spaces before
                                                // the string is right-aligned.
                                                xcantS = xcantS.Replace(".00", "   ");
                                                string bbrutS = vfuvf.ZeroFormatNumber(xbrutct.ToString(), 2);
                                                string totalS = vfuvf.ZeroFormatNumber(pbrut.ToString(), 2);
                                                // The name wraps at 126 units, and the cursor drops
                                                // by the wrapped height, so a two-line name pushes
                                                // the next row down by two lines.
                                                string denprodw = WrapText(denprod, 126, Font_11N);
                                                mypage.DrawString(denprodw, Font_11N, brush, page_left, py);
                                                // The offsets reduce to right edges at poz_cant,
                                                // poz_total - 15 and poz_total + 40, which are 160,
                                                // 215 and 270 for banda 80.
                                                mypage.DrawString(xcantS, Font_11N, brush, poz_cant + 10 - mypage.MeasureString(xcantS, Font_11N).Width - 10, py);
                                                mypage.DrawString(bbrutS, Font_11N, brush, poz_total - 5 - mypage.MeasureString(bbrutS, Font_11N).Width - 10, py);
                                                mypage.DrawString(totalS, Font_11N, brush, poz_total + 50 - mypage.MeasureString(totalS, Font_11N).Width - 10, py);
                                                GoNextLine((int)mypage.MeasureString(denprodw, Font_11N).Height);
                                            }
                                            if (banda == 99)
                                            {
                                                string xcantS = vfuvf.ZeroFormatNumber(xcant.ToString(), 2);
                                                xcantS = xcantS.Replace(".00", "   ");
                                                string bbrutS = vfuvf.ZeroFormatNumber(xbrutct.ToString(), 2);
                                                string totalS = vfuvf.ZeroFormatNumber(pbrut.ToString(), 2);
                                                string denprodw = WrapText(denprod, 126, Font_11N);
                                                mypage.DrawString(denprodw, Font_11N, brush, page_left, py);
                                                // On banda 99 the right edges are poz_pret - 10,
                                                // poz_total - 10 and page_right - 10, which are 270,
                                                // 320 and 379.
                                                mypage.DrawString(xcantS, Font_11N, brush, poz_pret - mypage.MeasureString(xcantS, Font_11N).Width - 10, py);
                                                mypage.DrawString(bbrutS, Font_11N, brush, poz_total - mypage.MeasureString(bbrutS, Font_11N).Width - 10, py);
                                                mypage.DrawString(totalS, Font_11N, brush, page_right - mypage.MeasureString(totalS, Font_11N).Width - 10, py);
                                                GoNextLine((int)mypage.MeasureString(denprodw, Font_11N).Height);
                                            }
                                            if (banda == 57)
                                            {
                                                // Banda 57 uses two lines: the name wrapped at 190,
                                                // then the quantity right-aligned to end at
                                                // page_left + 20, " X " and the unit price, and the
                                                // line total right-aligned 10 units inside
                                                // page_right.
                                                string denprodw = WrapText(denprod, 190, Font_11N);
                                                mypage.DrawString(denprodw, Font_11N, brush, page_left, py);
                                                GoNextLine((int)mypage.MeasureString(denprodw, Font_11N).Height);
                                                mypage.DrawString(xcant.ToString(), Font_10N, brush, page_left + 20 - mypage.MeasureString(xcant.ToString(), Font_10N).Width, py);
                                                mypage.DrawString(" X " + xbrutct.ToString(), Font_10N, brush, page_left + 20, py);
                                                mypage.DrawString(pbrutS, Font_10N, brush, page_right - mypage.MeasureString(pbrutS, Font_10N).Width - 10, py);
                                                if (rpf < dgv.Rows.Count)
                                                {
                                                    GoNextLine(17);
                                                }
                                                else
                                                {
                                                    GoNextLine(5);
                                                }
                                            }
                                        }

                                    }
                                } //cantitate
                                // Counted for every row with an id and a name, printed or not, so
                                // a later call resumes after it.
                                products_printed += 1;
                            } //denprod
                        } //F_IdColumn			
                    } //pstart			
                }
                // Returning false tells BuildContent the list is complete.
                return false;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("PrintMasa:LoadMasa(" + masa_id + ")" + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Inserts line breaks into text so that each line stays about width_pixeli wide in myfont
        /// as measured on mypage, and returns the result with "\n" as breaks.
        /// </summary>
        private string WrapText(string text2split, int width_pixeli, Font myfont)
        {
            string ret = "";
            try
            {
                int nrlines = 0;
                // '#' in the input becomes a space because the loop uses '#' as its own break
                // marker.
                text2split = text2split.Replace("#", " ");
                for (int i = 0; i < text2split.Length; i++)
                {
                    ret += text2split.Substring(i, 1);
                    // The whole string is measured on one line, so the width of each marker
                    // already inserted is subtracted and the limit grows by one width per line.
                    // With 126 the first break comes once the text passes 126, the next once it
                    // passes 252 after removing one marker's width.
                    if (mypage.MeasureString(ret, myfont).Width - (nrlines * mypage.MeasureString("#", myfont).Width) > (nrlines + 1) * width_pixeli)
                    {
                        ret += "#";
                        nrlines++;
                    }
                }
                // Markers become real line breaks only here, so measuring inside the loop is not
                // affected by them.
                ret = ret.Replace("#", "\n");
            }
            catch (Exception ex)
            {
                // On an exception the partial text is returned with its markers not yet turned
                // into line breaks.
                mylog.LogMessage("NotaPlataPrint:WRAPTEXT " + ex.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Builds one page and returns true when another page is needed. Each section is skipped
        /// once its flag shows it done, so on later pages output resumes where it stopped.
        /// </summary>
        private bool BuildContent()
        {
            bool print_more = false;
            // The header only ever goes on page 1.
            if (page_number == 1) { BuildHead(); }
            if (!all_products_printed)
            {
                print_more = BuildNotaPlata();
                if (print_more)
                {
                    return true;
                }
                else
                {
                    // Resets the row cursor and marks the list done, so later pages go straight to
                    // the footer.
                    products_printed = 0;
                    all_products_printed = true;
                }
            }
            if (!footer_printed)
            {
                print_more = BuildFoot();
                if (print_more)
                {
                    return true;
                }
                else
                {
                    footer_printed = true;
                }
            }
            // With a client and no delivery-address mode, the plain client block is added.
            if (client_id > 0 && !adresapenotaplata)
            {
                print_more = BuildDateMembru();
                if (print_more)
                {
                    return true;
                }
            }
            // The delivery block needs address mode plus either a client or an address; since the
            // two blocks need opposite adresapenotaplata values, at most one of them appears.
            if (client_id > 0 || adresa_livrare.Length > 0)
            {
                if (adresapenotaplata)
                {
                    print_more = BuildAdresaLivrare();
                    if (print_more)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        //ARATA FIECARE PAGINA
        private void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Runs for each page that the PrintDocument requests; the page count and the section
            // flags carry over between calls.
            page_number += 1;
            py = page_top;
            if (page_number > 1)
            {
                // Page 1 starts at page_top (10); later pages start at the very top.
                py = 0;
            }
            mypage = e.Graphics;
            bool print_more = BuildContent();
            if (print_more)
            {
                // HasMorePages follows BuildContent, so the print job ends as soon as it returns
                // false.
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }
        /// <summary>
        /// Has no body; calling it does nothing.
        /// </summary>
        public void SetupPage()
        {
        }
        private void OnBeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }
        public String PrintDocument(System.Windows.Forms.DataGridView dgv, int masa_id, string head_text, string foot_text)
        {
            // Prints without an order number; -1 suppresses the order lines and the barcode, which
            // need a positive comanda_id.
            return PrintDocument(dgv, masa_id, head_text, foot_text, -1);
        }
        public String PrintDocument(System.Windows.Forms.DataGridView dgv, int masa_id, string head_text, string foot_text, int comanda_id)
        {
            this.masa_id = masa_id;
            this.dgv = dgv;
            this.comanda_id = comanda_id;
            // The MasaBiliard result is passed to the client lookup.
            bool isbil = vfuvf.MasaBiliard(masa_id);
            // A client already set by the caller is kept; otherwise it is looked up for a positive
            // masa_id.
            if (client_id <= 0 && masa_id > 0)
            {
                client_id = vfuvf.GetClientCurentMasa(masa_id, isbil);
            }
            this.head_text = head_text;
            this.foot_text = foot_text;
            try
            {
                // The first configured printer decides the route; NO_PRINTER prints nothing and
                // the method still returns "OK".
                string defprinter = vfuvf.SET_printer(1);
                if (defprinter != vfuvf.NO_PRINTER)
                {
                    if (defprinter == vfuvf.PRINTER_KUBE)
                    {
                        imp_fisc_kube = true;
                        // OnPrintPage is not used on this route, so page_number is set to 1 here
                        // to make BuildContent write the header.
                        page_number = 1;
                        string desSer = vfuvf.root_path + "/temp";
                        if (!Directory.Exists(desSer))
                        {
                            Directory.CreateDirectory(desSer);
                        }
                        string bfilepath = vfuvf.root_path + "/xbube_tmp.txt";
                        // An existing temporary file is deleted first, so AppendText starts on an
                        // empty file.
                        if (File.Exists(bfilepath))
                        {
                            File.Delete(bfilepath);
                        }
                        sw = File.AppendText(bfilepath);
                        // This fixed first record goes before all content records.
                        sw.WriteLine("20");
                        BuildContent();
                        // The writer is closed before the move, because the file cannot be moved
                        // while it is still open.
                        sw.Close();
                        sw.Dispose();
                        string ffpath = vfuvf.SET_BF_Export_Path();
                        if (File.Exists(ffpath + "/ONLINE_NP.txt"))
                        {
                            File.Delete(ffpath + "/ONLINE_NP.txt");
                        }
                        // Any previous ONLINE_NP.txt in the export path is deleted first, because
                        // File.Move fails when the target already exists.
                        File.Move(bfilepath, ffpath + "/ONLINE_NP.txt");
                        imp_fisc_kube = false;
                    }
                    else
                    {
                        // A fresh PrintDocument is built and given the configured printer name, so
                        // only this print's settings apply.
                        ResetValues();
                        // ASIGNARE PRINTER
                        printDocument1.PrinterSettings.PrinterName = defprinter;
                        if (banda == 99)
                        {
                            // PaperSize takes hundredths of an inch, so banda 99 uses a 390 × 827
                            // page named "DL".
                            printDocument1.DefaultPageSettings.PaperSize = new PaperSize("DL", 390, 827);
                        }
                        // START PRINT!
                        printDocument1.Print();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from either route are logged and not passed on; the caller gets the same
                // result as on success.
                mylog.LogMessage("BAR::NotaPlataPrint:" + ex.ToString());
            }
            // The return value is constant and does not show whether anything was printed.
            return "OK";
        }
    }
}
