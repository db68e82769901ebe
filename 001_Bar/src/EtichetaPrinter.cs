/*
 * Prints one label per product of an order using System.Drawing printing, reading order details
 * from a Firebird database and settings from a VFUtils helper. A caller fills the public fields
 * (order id, product name, weight, note) and calls PrintLabel4Product. That method picks the
 * printer from the product's category or group, rebuilds the print document and starts the job.
 * The job raises OnPrintPage, which stores the page Graphics in mypage and draws the label through
 * BuildContent and BuildComandaTichete. WrapText measures text on that same shared Graphics, so
 * both methods work only inside a page event. The layout depends on tipHartie, read once at
 * construction, and on which logo file exists under the root path.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Resources;
using FirebirdSql.Data.FirebirdClient;

namespace Bar
{
    public partial class EtichetaPrinter
    {
        /// <summary>
        /// Set only in OnPrintPage. Every drawing and measuring call reads it, so it holds the
        /// Graphics of the page being printed.
        /// </summary>
        private Graphics mypage;
        private bool second_copy;
        /// <summary>
        /// comanda_id, prod_id, nume_prod, brut and obs are read when the page is drawn, not when
        /// they are set. Callers must assign them before PrintLabel4Product.
        /// </summary>
        public int comanda_id;
        public string prod_id;
        public string nume_prod;
        public decimal brut;
        public string obs;
        public string SelfOrderBarcode;
        public string SelfOrderPlata;
        private int masa_id;
        private bool etichete_tiparite_deja;
        public string tipHartie;
        public ResourceManager rm;
        public CultureInfo ci;
        public bool translate;
        private Font Font_6N = new Font("Arial", 6, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
        private Font Font_7N = new Font("Arial", 7, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
        private Font Font_8I = new Font("Arial", 8, System.Drawing.FontStyle.Italic, GraphicsUnit.Point, (byte)(0));
        private Font Font_8B = new Font("Arial", 8, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
        private Font Font_8N = new Font("Arial", 8, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
        private Font Font_9B = new Font("Arial", 9, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
        private Font Font_9N = new Font("Arial", 9, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
        private Font Font_9I = new Font("Arial", 9, System.Drawing.FontStyle.Italic, GraphicsUnit.Point, (byte)(0));
        private Font Font_10N = new Font("Arial", 10, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
        private Font Font_11N = new Font("Arial", 11, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
        private Font Font_11B = new Font("Arial", 11, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
        private Font Font_12N = new Font("Arial", 12, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
        private Font Font_12B = new Font("Arial", 12, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
        private Font Font_14N = new Font("Arial", 14, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
        private Font Font_14B = new Font("Arial", 14, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
        private Font Font_16B = new Font("Arial", 16, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
        private Font Font_20B = new Font("Arial", 20, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        /// <summary>
        /// Black fill plus white text gives the inverted header boxes. Black text on the page uses
        /// brush alone.
        /// </summary>
        private Brush brush = new SolidBrush(Color.Black);
        private Brush brushw = new SolidBrush(Color.White);
        private Pen BlackPen = new Pen(Color.Black);
        private Pen WhitePen = new Pen(Color.White);
        private FbConnection vfdbcon;
        private vflog mylog;
        private ObneTra.VFUtils vfuvf;
        private string refer = "";
        private decimal total_plata = 0;
        /// <summary>
        /// Defaults mark "no order" (-1) and empty text, then the pens and print document are
        /// built. tipHartie is loaded last from the product-separation setting and replaces the
        /// blank default set above.
        /// </summary>
        public EtichetaPrinter(FbConnection vfdbcon, ObneTra.VFUtils vfuvf)
        {
            comanda_id = -1;
            prod_id = "";
            nume_prod = "";
            obs = "";
            SelfOrderBarcode = "";
            SelfOrderPlata = "";
            masa_id = -1;
            tipHartie = "";
            this.vfdbcon = vfdbcon;
            this.vfuvf = vfuvf;
            mylog = new vflog();
            InitializeComponent();
            ResetValues();
            tipHartie = vfuvf.SET_produse_separat_pe_comanda();
        }

        /// <summary>
        /// Both pens are half-unit wide with beveled joins. They are set once here and, unlike the
        /// print document, ResetValues does not recreate them.
        /// </summary>
        private void InitializeComponent()
        {
            BlackPen.Width = 0.5f;
            BlackPen.LineJoin = LineJoin.Bevel;
            WhitePen.Width = 0.5f;
            WhitePen.LineJoin = LineJoin.Bevel;
        }

        /// <summary>
        /// Builds a fresh PrintDocument and binds the page handlers to it. Both dialogs are bound
        /// to the same new instance. Anything set on the previous document, such as the printer
        /// name, is lost, so this must run before those settings.
        /// </summary>
        private void ResetValues()
        {
            second_copy = false;
            printDocument1 = new System.Drawing.Printing.PrintDocument();
            printDocument1.BeginPrint += new
                System.Drawing.Printing.PrintEventHandler(OnBeginPrint);
            printDocument1.PrintPage += new
                System.Drawing.Printing.PrintPageEventHandler(OnPrintPage);
            printDialog1 = new System.Windows.Forms.PrintDialog();
            printDialog1.Document = printDocument1;
            printDialog1.AllowPrintToFile = true;
            printDialog1.AllowSelection = false;
            printDialog1.AllowSomePages = false;
            printPreviewDialog1 = new PrintPreviewDialog();
            printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            printPreviewDialog1.ClientSize = new Size(400, 300);
            printPreviewDialog1.Document = printDocument1;
            printPreviewDialog1.Enabled = true;
            printPreviewDialog1.Location = new System.Drawing.Point(88, 116);
            printPreviewDialog1.MinimumSize = new Size(375, 250);
            printPreviewDialog1.Name = "printPreviewDialog1";
            printPreviewDialog1.TransparencyKey = Color.Empty;
            printPreviewDialog1.Visible = false;
            total_plata = 0;
        }

        /// <summary>
        /// Draws the whole label onto mypage and always returns false, which ends the job after one
        /// page. Any exception is caught and logged with the order id. Whatever was drawn before
        /// the failure stays on the page.
        /// </summary>
        private bool BuildComandaTichete()
        {
            try
            {
                string adresa = "";
                int distribuitor = 0;
                // Only the two LIV layouts need the delivery address and client id, so only they
                // query COMENZI. With no matching row, adresa stays empty and distribuitor stays
                // 0.
                if (tipHartie == "LIV110" || tipHartie == "LIV55")
                {
                    DateTime myoldtime = new DateTime(1970, 1, 1);
                    string judet = vfuvf.SET_FF_Judet();
                    string localitate = vfuvf.SET_FF_Localitate();
                    if (judet.Length > 0)
                    {
                        adresa = adresa.Replace(judet, "");
                    }
                    if (localitate.Length > 0)
                    {
                        adresa = adresa.Replace(localitate, "");
                    }
                    adresa = adresa.Replace(",,", "");
                    FbCommand mycom = vfdbcon.CreateCommand();
                    // The order id is passed as a parameter rather than concatenated into the SQL
                    // text.
                    mycom.CommandText = "SELECT ADRESA_LIVRARE,MASA,DATA_ADD,VALOARE_CU_TVA,CLIENT_ID FROM COMENZI WHERE ID = @id";
                    mycom.Parameters.AddWithValue("@id", comanda_id);
                    IDataReader reader = mycom.ExecuteReader();
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                        {
                            // Replaces the empty adresa outright, so the county and locality
                            // removals above do not act on this value.
                            adresa = reader.GetString(0); //ADRESA_LIVRARE
                        }
                        if (!reader.IsDBNull(1))
                        {
                            reader.GetInt32(1); //MASA
                        }
                        if (!reader.IsDBNull(2))
                        {
                            myoldtime = reader.GetDateTime(2); //DATA_ADD
                        }
                        if (!reader.IsDBNull(3))
                        {
                            reader.GetDecimal(3); //VALOARE_CU_TVA
                        }
                        if (!reader.IsDBNull(4))
                        {
                            // Kept for the LIV110 layout, which prints the distributor name for
                            // this client id under the address.
                            distribuitor = reader.GetInt32(4); //CLIENT_ID
                        }
                    }
                    reader.Close();
                    reader.Dispose();
                    mycom.Dispose();
                }
                bool myprinted = false;
                // A full logo takes precedence and switches to a fixed layout that ignores
                // tipHartie. The 343 by 120 box is drawn from the top-left corner.
                if (System.IO.File.Exists(vfuvf.root_path + "/logo-full.jpg"))
                {
                    Image m_Image = Image.FromFile(vfuvf.root_path + "/logo-full.jpg");
                    mypage.DrawImage(m_Image, 0, 0, 343, 120);
                    myprinted = true;
                }
                // The label logo is only a fallback when the full logo is absent. It is drawn
                // without changing which tipHartie layout follows.
                if ((!myprinted) && System.IO.File.Exists(vfuvf.root_path + "/logo-label.jpg"))
                {
                    Image m_Image = Image.FromFile(vfuvf.root_path + "/logo-label.jpg");
                    mypage.DrawImage(m_Image, 0, 47, 120, 80);
                }
                // The barcode is built for every layout but is drawn only in the full-logo, LIV55
                // and LIV110 branches. Its text is comanda_id passed through AddZeros with 5.
                Image bmpBarcode = ObneTra.Code128Rendering.MakeBarcodeImage(vfuvf.AddZeros(comanda_id.ToString(), 5), 1, false);
                if (myprinted)
                {
                    // Prints the running count that this label represents: the rounded total
                    // already sold for the product, plus one. For example, a total of 3.6 rounds
                    // to 4 and is printed as 5.
                    int bf_qty = (int)(Math.Round(vfuvf.TotalProduseVandutePeBf(prod_id)));
                    bf_qty++;
                    mypage.DrawImage(bmpBarcode, 5, 85);
                    mypage.DrawString(bf_qty.ToString(), Font_16B, brush, 120, 80);
                    string nrr = nume_prod.ToUpper();
                    string myscale = vfuvf.ZeroFormatNumber(brut.ToString(), 2);
                    if (nrr.Length > 200)
                    {
                        nrr = nrr.Substring(0, 200);
                    }
                    // The rectangle takes the measured size of the text, so the black box fits the
                    // name exactly and the white text drawn over it reads as inverted.
                    Rectangle r1 = new Rectangle(2, 37, (int)mypage.MeasureString(nrr, Font_11N).Width, (int)mypage.MeasureString(nrr, Font_11N).Height);
                    mypage.FillRectangle(brush, r1);
                    mypage.DrawString(nrr, Font_11N, brushw, 2, 37);
                }
                else
                {
                    if (tipHartie == "LIV55")
                    {
                        // A nobarcode.txt file in the root path turns off both the barcode and the
                        // printed order number for this layout.
                        if (!System.IO.File.Exists(vfuvf.root_path + "/nobarcode.txt"))
                        {
                            mypage.DrawImage(bmpBarcode, 10, 70);
                            mypage.DrawString(comanda_id.ToString(), Font_16B, brush, 208, 70);
                        }
                        string comanda_timp_text = vfuvf.SET_ComandaText(5);
                        mypage.DrawString(comanda_timp_text, Font_11N, brush, 2, 85);
                        string x = adresa.ToUpper().Replace("#", " ");
                        // Starts the phone part of the address on a new, indented line before
                        // wrapping.
                        x = x.Replace("TEL.", "\n              TEL.");
                        // Wraps at 340 page units so the address fits the label width. Any '#'
                        // left in the text is a space by now.
                        x = WrapText(x, 340, Font_10N);
                        mypage.DrawString(x, Font_10N, brush, 2, 35);
                        string nrr = nume_prod.ToUpper();
                        if (nrr.Length > 200)
                        {
                            nrr = nrr.Substring(0, 200);
                        }
                        Rectangle r1 = new Rectangle(2, 2, (int)mypage.MeasureString(nrr, Font_11N).Width, (int)mypage.MeasureString(nrr, Font_11N).Height);
                        mypage.FillRectangle(brush, r1);
                        mypage.DrawString(nrr, Font_11N, brushw, 2, 2);
                        if (obs != "")
                        {
                            string prod_obs = "* " + obs.ToUpper();
                            // The 300-character cap includes the two-character "* " prefix.
                            if (prod_obs.Length > 300)
                            {
                                prod_obs = prod_obs.Substring(0, 300);
                            }
                            mypage.DrawString(prod_obs, Font_10N, brush, 2, 20);
                        }
                    }
                    else if (tipHartie == "LIV110")
                    {
                        if (!System.IO.File.Exists(vfuvf.root_path + "/nobarcode.txt"))
                        {
                            mypage.DrawImage(bmpBarcode, 120, 85);
                            mypage.DrawString(comanda_id.ToString(), Font_16B, brush, 220, 79);
                        }
                        string comanda_timp_text = vfuvf.SET_ComandaText(5);
                        mypage.DrawString(comanda_timp_text, Font_11N, brush, 110 + 16, 20 + 82);
                        string x = adresa.ToUpper().Replace("#", " ");
                        // Adds the distributor name as its own line, so wrapping treats it like
                        // part of the address.
                        x = x + "\n" + vfuvf.GetNumeDistribuitor(distribuitor);
                        x = WrapText(x, 340, Font_10N);
                        mypage.DrawString(x, Font_10N, brush, 2, 25);
                        string myscale = vfuvf.ZeroFormatNumber(brut.ToString(), 2);
                        string nrr = nume_prod.ToUpper();
                        if (nrr.Length > 200)
                        {
                            nrr = nrr.Substring(0, 200);
                        }
                        Rectangle r1 = new Rectangle(2, 2, (int)mypage.MeasureString(nrr, Font_11N).Width, (int)mypage.MeasureString(nrr, Font_11N).Height);
                        mypage.FillRectangle(brush, r1);
                        mypage.DrawString(nrr, Font_11N, brushw, 2, 2);
                        if (obs != "")
                        {
                            string prod_obs = "* " + obs.ToUpper();
                            if (prod_obs.Length > 300)
                            {
                                prod_obs = prod_obs.Substring(0, 300);
                            }
                            mypage.DrawString(prod_obs, Font_10N, brush, 150, 45);
                        }
                    }
                    else if (tipHartie == "PROD55")
                    {
                        // In PROD55 each missing text setting is replaced by a visible warning on
                        // the label instead of a blank line.
                        string comanda_nr_text = vfuvf.SET_ComandaText(1);
                        if (comanda_nr_text == "")
                        {
                            comanda_nr_text = "Nota text 1 lipsa!";
                        }
                        Rectangle r1 = new Rectangle(2, 2, (int)mypage.MeasureString(comanda_nr_text, Font_12N).Width, (int)mypage.MeasureString(comanda_nr_text, Font_12N).Height);
                        mypage.FillRectangle(brush, r1);
                        mypage.DrawString(comanda_nr_text, Font_12N, brushw, 2, 2);
                        if (nume_prod.Length > 200)
                        {
                            // This truncation writes back to the nume_prod field, so the shortened
                            // name remains for later reads.
                            nume_prod = nume_prod.Substring(0, 200);
                        }
                        mypage.DrawString(nume_prod, Font_11N, brush, 2, 22);
                        string prod_descriere = vfuvf.GetDescriereLungaProdus(prod_id);
                        // Splitting on both CR and LF with empty entries removed turns a CRLF
                        // description into one entry per visible line.
                        string[] orderLines = prod_descriere.Split(new char[] { '\r', '\n' },
                                           StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 1; i <= orderLines.Length; i++)
                            if (i < 7)
                                mypage.DrawString(orderLines[i - 1].Trim(), Font_9N, brush,
                                             2, 30 + i * (int)mypage.MeasureString(orderLines[i - 1].Trim(), Font_9N).Height);
                        // The packing time is the current time when the page is drawn, formatted
                        // with the client date format.
                        mypage.DrawString("Ambalat la: " + DateTime.Now.ToString(vfuvf.clientdateformat), Font_9B, brush, 2, 120);
                        string comanda_text = vfuvf.SET_ComandaText(2);
                        if (comanda_text == "")
                        {
                            comanda_text = "Nota text 2 lipsa!";
                        }
                        mypage.DrawString(comanda_text, Font_9N, brush, 2, 133);
                        string comanda_timp_text = vfuvf.SET_ComandaText(5);
                        if (comanda_timp_text == "")
                        {
                            comanda_timp_text = "Nota text 5 lipsa!";
                        }
                        mypage.DrawString(comanda_timp_text, Font_9N, brush, 2, 147);
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                // Logged, not rethrown, so the print job still completes with one page.
                mylog.LogMessage("BuildComandaTichete(" + comanda_id + ")" + e.ToString());
            }
            return false;
        }

        /// <summary>
        /// The single indirection between the page event and the label builder.
        /// </summary>
        private bool BuildContent()
        {
            return BuildComandaTichete();
        }

        private void OnPrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            mypage = e.Graphics;
            // BuildContent returns false in every path, so HasMorePages ends false and each Print
            // call yields one page.
            if (BuildContent())
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        private void OnBeginPrint(Object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        /// Inserts line breaks so no line grows much past width_pixeli, breaking inside words if
        /// needed. It measures with mypage, so it must run during a page event. On an exception it
        /// returns the text built so far, with its markers not yet turned into line breaks.
        /// </summary>
        private string WrapText(string text2split, int width_pixeli, Font myfont)
        {
            string mysplit = "";
            try
            {
                int buchii = 0;
                // Spaces replace any input '#', so that the only '#' characters left are the break
                // markers added below.
                text2split = text2split.Replace("#", " ");
                for (int i = 0; i < text2split.Length; i++)
                {
                    mysplit += text2split.Substring(i, 1);
                    // Every inserted marker adds its own width, so that width is subtracted, and
                    // the limit grows by one width per break. With width 340, the first break
                    // comes once the text passes 340, the next once it passes 680. The break
                    // follows the character that crossed the limit.
                    if ((mypage.MeasureString(mysplit, myfont).Width - buchii * mypage.MeasureString("#", myfont).Width) > ((buchii + 1) * width_pixeli))
                    {
                        mysplit += "#";
                        buchii++;
                    }
                }
                // Markers become real newlines only after all measuring is done.
                mysplit = mysplit.Replace("#", "\n");
            }
            catch (Exception er)
            {
                mylog.LogMessage("ComandaPrint:WRAPTEXT " + er.ToString());
            }
            return mysplit;
        }

        /// <summary>
        /// Entry point for one product label. A SEPARATOR id prints nothing. In PROD55, only
        /// products whose category POS list contains "E" (any case) are printed. All errors are
        /// logged and not thrown to the caller.
        /// </summary>
        public void PrintLabel4Product(string prod_id)
        {
            try
            {
                this.prod_id = prod_id;
                if (prod_id == "SEPARATOR")
                {
                    return;
                }
                int cat_id = vfuvf.GetCatProdus(prod_id);
                if (tipHartie == "PROD55")
                {
                    if (!vfuvf.GetPosListCategorie(cat_id).ToUpper().Contains("E"))
                    {
                        return;
                    }
                }
                int cat_grup = vfuvf.GetGestCatGrup(cat_id);
                int printer = 1;
                // The printer_cat setting decides whether printers are assigned per category or
                // per category group. The lookup is passed 1 as its second argument.
                if (vfuvf.printer_cat)
                {
                    //printer for category products
                    printer = vfuvf.GetPrinterForCatProd(cat_id, 1);
                }
                else
                {
                    //printer for group products
                    printer = vfuvf.GetPrinterForCatProd(cat_grup, 1);
                }
                string myprinter = vfuvf.SET_printer(printer);
                int ignore = vfuvf.SET_printerEx(1);
                // A printer resolving to NO_PRINTER skips printing silently.
                if (myprinter != vfuvf.NO_PRINTER)
                {
                    // This must come before PrinterName is set, because it replaces
                    // printDocument1. Print then draws the page through OnPrintPage.
                    ResetValues();
                    printDocument1.PrinterSettings.PrinterName = myprinter;
                    printDocument1.Print();
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("PrintLabel4Product:" + e.ToString());
            }
        }
    }
}
