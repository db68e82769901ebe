/*
 * Prints a payment receipt for one BON_FISCAL record. It either draws the receipt with GDI+
 * through a PrintDocument or writes it as a text file of prefixed lines when the configured
 * printer equals vfu.PRINTER_KUBE. PrintDocument loads the header row into fields and then picks
 * the output path. Both paths run BuildContent, which calls BuildHead, BuildNotaPlata and
 * BuildFoot in that order, and BuildFoot calls BuildTva on the drawing path. The builders share
 * instance state: the cursor py and Graphics mypage for drawing, the StreamWriter sw and flag
 * imp_fisc_kube for the text file, and the header values. Each builder logs and swallows its own
 * exceptions, so a failing section does not stop the sections after it.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.IO;
using System.Data;

namespace ObneTra
{
    /// <summary>
    /// One instance keeps its connection, helper and print objects across calls, so several
    /// receipts can be printed in turn; header fields are overwritten by each PrintDocument call.
    /// </summary>
    public class ProtocolPrinter
    {
        // ---------------------- VARIABLES
        Graphics mypage;
        /// <summary>
        /// Header values read from BON_FISCAL by PrintDocument, where -1 means not set. client_id
        /// and masa_id are reset to -1 before each read, but angajat_id is not, so a null
        /// ANGAJAT_ID keeps the previous receipt's value.
        /// </summary>
        int angajat_id = -1;
        int client_id = -1;
        
        /// <summary>
        /// Footer note drawn near the end of the drawing path; when empty, no line is drawn and no
        /// space is used.
        /// </summary>
        string nota_subsol = "";
        /// <summary>
        /// Receipt timestamp printed under the operator name; it keeps its current value when
        /// DATA_ADD is null.
        /// </summary>
        DateTime data_bon=DateTime.Now;
        int masa_id = -1;

        /// <summary>
        /// Gross receipt total printed as the total line on both output paths.
        /// </summary>
        decimal total_bon = 0;
        decimal total_tva = 0;
        /// <summary>
        /// Open only between File.AppendText and Close in PrintDocument; the builders write to it
        /// only while imp_fisc_kube is true.
        /// </summary>
        StreamWriter sw;
        /// <summary>
        /// Selects the output mode inside all three builders: true writes lines to sw, false draws
        /// on mypage.
        /// </summary>
        bool imp_fisc_kube = false;
        Font Font_6N = new Font("Arial", 6, FontStyle.Regular, GraphicsUnit.Point, 0);
        Font Font_7N = new Font("Arial", 7, FontStyle.Regular, GraphicsUnit.Point, 0);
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
        Font Font_20B = new Font("Arial", 20, FontStyle.Bold, GraphicsUnit.Point, 0);

        /// <summary>
        /// Paper width setting, replaced in the constructor by vfu.SET_banda(4); only the value 80
        /// changes the layout, giving the wider page_right and the four-column item rows.
        /// </summary>
        int banda = 57;
        Brush brush = new SolidBrush(Color.Black);
        Pen BlackPen = new Pen(Color.Black, 1);
        /// <summary>
        /// Horizontal bounds of the drawing area. Centred text uses (page_right - page_left) / 2 in
        /// integer arithmetic, which gives 97 for the default 200 and 126 when page_right is 258.
        /// </summary>
        int page_left = 5;
        int page_right = 200;
        int page_top = 10;

        /// <summary>
        /// X positions of the quantity, price and value columns, used only when banda is 80.
        /// </summary>
        int poz_cant = 160;
        int poz_pret = 190;
        int poz_total = 230;

        /// <summary>
        /// Vertical drawing cursor, reset to page_top at the start of each page and moved only
        /// through GoNextLine.
        /// </summary>
        int py;
        /// <summary>
        /// Set by PrintDocument before any query so that log messages name the receipt; a
        /// comanda_id above zero adds the order number and barcode to the footer.
        /// </summary>
        int bon_id = -1;
        int comanda_id = -1;

        /// <summary>
        /// Supplied by the caller; every query here creates its own command on it and does not open
        /// or close it.
        /// </summary>
        FbConnection vfdbcon;

        PrintDialog printDialog1;
        PrintDocument printDocument1;
        PrintPreviewDialog printPreviewDialog1;
        /// <summary>
        /// The order matters: mylog must exist before anything that can log, ResetValues creates
        /// the print objects, and banda is read last so page_right can be widened to 258 for the 80
        /// setting.
        /// </summary>
        public ProtocolPrinter(FbConnection vfdbcon, 
                    VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();

            InitializeComponent();
            ResetValues();

            banda = vfu.SET_banda(4);
            if (banda == 80) page_right = 258;
            
           


        }


        // --------------------  CLASSES
        vflog mylog;
        /// <summary>
        /// Source of settings, formatting helpers, name lookups and the root and export paths used
        /// throughout.
        /// </summary>
        VFUtils vfu;

        // --------------------  METHODS

        private void InitializeComponent()
        {
            BlackPen.Width = 0.5f;
            BlackPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
        }

        /// <summary>
        /// Moves the cursor down by pix; negative values move it up, as BuildFoot does with -8.
        /// </summary>
        private void GoNextLine(int pix)
        {

            py += pix;
        }

        /// <summary>
        /// Creates a new PrintDocument with its BeginPrint and PrintPage handlers, and binds the
        /// dialog and preview to it. PrintDocument calls this again before each drawn print, so
        /// each print uses a fresh document with its handlers attached once.
        /// </summary>
        private void ResetValues()
        {

            printDocument1 = new PrintDocument();
            printDocument1.BeginPrint += new PrintEventHandler(OnBeginPrint);
            printDocument1.PrintPage += new PrintPageEventHandler(OnPrintPage);
            
            printDialog1 = new PrintDialog();
            printDialog1.Document = this.printDocument1;
            printDialog1.AllowPrintToFile = true;
            printDialog1.AllowSelection = false;
            printDialog1.AllowSomePages = false;
            
            printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            printPreviewDialog1.Document = this.printDocument1;
            printPreviewDialog1.Enabled = true;
            printPreviewDialog1.Location = new System.Drawing.Point(88, 116);
            printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
            printPreviewDialog1.Name = "printPreviewDialog1";
            printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
            printPreviewDialog1.Visible = false;

        }

        /// <summary>
        /// Writes or draws the receipt header. Up to four title lines come from
        /// SET_ComandaText(1..4), and an empty title is skipped on both paths.
        /// </summary>
        private void BuildHead()
        {
            try
            {
                string titlu1 = vfu.SET_ComandaText(1);
                string titlu2 = vfu.SET_ComandaText(2);
                string titlu3 = vfu.SET_ComandaText(3);
                string titlu4 = vfu.SET_ComandaText(4);

                // Every text line is the prefix followed by text padded to 32 with AddSpacesAfter.
                // The column heading is 15+5+6+6 = 32 wide, matching the item rows written by
                // BuildNotaPlata.
                if (imp_fisc_kube == true)
                {
                    if (titlu1.Length > 0)
                        sw.WriteLine("21;2;" + vfu.AddSpacesAfter(titlu1, 32));
                    if (titlu2.Length > 0)
                        sw.WriteLine("21;1;" + vfu.AddSpacesAfter(titlu2, 32));
                    if (titlu3.Length > 0)
                        sw.WriteLine("21;1;" + vfu.AddSpacesAfter(titlu3, 32));
                    if (titlu4.Length > 0)
                        sw.WriteLine("21;1;" + vfu.AddSpacesAfter(titlu4, 32));
                    
                    sw.WriteLine("21;1;" + vfu.AddSpacesAfter("Unitatea:", 32));
                    sw.WriteLine("21;1;" + vfu.AddSpacesAfter(vfu.NumeFirma, 32));

                    sw.WriteLine("21;5;" + vfu.AddSpacesAfter("BON DE PLATA", 32));
                    sw.WriteLine("21;2;" + vfu.AddSpacesAfter("Denumire", 15) + 
                        vfu.AddSpacesAfter("Cnt.", 5) + 
                        vfu.AddSpacesAfter("Pret", 6) +
                        vfu.AddSpacesAfter("Val", 6)); 
                    sw.WriteLine("21;2;--------------------------------");
                }
                else
                {
                    // The logo is drawn only if the file exists, centred on the page, and the
                    // cursor then skips the image height plus 20; for example, a 100-pixel-wide
                    // logo on the default page is drawn at x = 97 - 50 = 47.
                    if (File.Exists(vfu.root_path + "/bg/logo.jpg") == true)
                    {
                        Image myImage = new Bitmap(vfu.root_path + "/bg/logo.jpg");
                        mypage.DrawImage(myImage, (page_right-page_left)/2 - myImage.Width/2, py);

                        GoNextLine(myImage.Height + 20);
                    }
                    GoNextLine(15);
                    mypage.DrawString("Unitatea: ", Font_8N, brush, page_left, py);
                    GoNextLine(13);
                    mypage.DrawString(vfu.NumeFirma, Font_9N, brush, page_left, py);
                    GoNextLine(13);

                    if (titlu1.Length > 0)
                    {
                        // Titles are centred by subtracting half their measured width from the
                        // page centre; a title measuring 60 units on the default page starts at 97
                        // - 30 = 67.
                        mypage.DrawString(titlu1, Font_9N, brush, ((page_right - page_left) / 2 - (mypage.MeasureString(titlu1, Font_9N).Width / 2)), py);
                        GoNextLine(15);
                    }
                    if (titlu2.Length > 0)
                    {
                        mypage.DrawString(titlu2, Font_9N, brush, ((page_right - page_left) / 2 - (mypage.MeasureString(titlu2, Font_9N).Width / 2)), py);
                        GoNextLine(15);
                    }
                    if (titlu3.Length > 0)
                    {
                        mypage.DrawString(titlu3, Font_9N, brush, ((page_right - page_left) / 2 - (mypage.MeasureString(titlu3, Font_9N).Width / 2)), py);
                        GoNextLine(15);
                    }
                    if (titlu4.Length > 0)
                    {
                        mypage.DrawString(titlu4, Font_9N, brush, ((page_right - page_left) / 2 - (mypage.MeasureString(titlu4, Font_9N).Width / 2)), py);
                        GoNextLine(15);
                    }

                    

                    GoNextLine(2);
                    mypage.DrawString("BON DE PLATA", Font_11B, brush, ((page_right - page_left) / 2 - (mypage.MeasureString("BON DE PLATA", Font_11B).Width / 2)), py);
                    GoNextLine(15);

                    // Column headings and the rule under them appear only for banda 80; the
                    // narrower layout prints quantity and price on a second line under each
                    // product name instead.
                    if (banda == 80)
                    {
                        mypage.DrawString("Denumire", Font_11B, brush, page_left, py);
                        mypage.DrawString("Cnt.", Font_11B, brush, poz_cant, py);
                        mypage.DrawString("Pret", Font_11B, brush, poz_pret, py);
                        mypage.DrawString("Val.", Font_11B, brush, poz_total, py);

                        GoNextLine(17);
                        mypage.DrawLine(BlackPen, page_left, py, page_right, py);
                        GoNextLine(2);
                    }

                    GoNextLine(1);
                    // The dashed separator starts at x 0 rather than page_left, and the 8-unit gap
                    // after it is where the first item row begins.
                    mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ", Font_8N, brush, 0, py);
                    GoNextLine(8);

                };
                

                
                

            }
            catch (Exception e)
            {
                // The log entry carries bon_id so failures can be matched to the receipt.
                mylog.LogMessage("ProtocolPrint:BuildHead(BF:" + bon_id + ")" + e.ToString());
            }
            
        }

        /// <summary>
        /// Adds one VAT line per distinct TVA_ID on the receipt. Each line shows the VAT name and
        /// the VAT contained in the gross values of the rows with that rate, followed by the
        /// currency id.
        /// </summary>
        private void BuildTva()
        {
            try
            {
                GoNextLine(20);

                // Runs only from the drawing path of BuildFoot, so the text file has no VAT lines.
                // The inner reader is opened on the same connection while this one is still open.
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT DISTINCT TVA_ID FROM BON_FISCAL_PROD WHERE BON_ID=" + bon_id;
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    int tva_id = rd.GetInt32(0);
                    decimal valoare_tva = vfu.GetValueTva(tva_id);


                    // Calculez tot ce are tva_id = cod_tva
                    string proceed_sql = "SELECT VALOARE_CU_TVA,CANT FROM BON_FISCAL_PROD WHERE TVA_ID = " + tva_id + " AND BON_ID=" + bon_id;
                    // Per-rate sum, restarted for each TVA_ID.
                    decimal tva_de_scos = 0;

                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = proceed_sql;
                    FbDataReader rd2 = cmd2.ExecuteReader();
                    while (rd2.Read())
                    {
                        decimal cnt = 0;
                        decimal valoare_cu_tva = 0;
                        // A null value or quantity counts as 0, so that row adds nothing to the
                        // sum.
                        if (rd2.IsDBNull(0) == false) valoare_cu_tva = rd2.GetDecimal(0);

                        if (rd2.IsDBNull(1) == false) cnt = rd2.GetDecimal(1);
                        // Each row's VAT amount times quantity is rounded to 2 decimals away from
                        // zero before summing, so rounding happens per row; a per-unit VAT of
                        // 0.335 with quantity 1 adds 0.34, not 0.33.
                        tva_de_scos = tva_de_scos + Math.Round((vfu.CALC_GetTvaValueFromBrut(valoare_cu_tva, valoare_tva) * cnt), 2, MidpointRounding.AwayFromZero);
                    };
                    rd2.Close();
                    rd2.Dispose();
                    cmd2.Dispose();

                    string zz = "TVA " + vfu.GetNumeTva(tva_id) + ": ";
                    // The decimal is appended with default formatting and the currency id follows
                    // without a space.
                    zz=zz + tva_de_scos + vfu.ExchangeId;

                    mypage.DrawString(zz, Font_7N, brush, page_left, py);
                    GoNextLine(10);


                }
                rd.Close();
                rd.Dispose();
                cmd.Dispose();

            }
            catch (Exception e)
            {
                mylog.LogMessage("ProtocolPrint:BuildTva (BF:" + bon_id + ")" + e.ToString());
            }

        }

        /// <summary>
        /// Closes the receipt on either path and always returns false, and BuildContent ignores the
        /// result.
        /// </summary>
        private bool BuildFoot() 
        {
            try
            {

                // Text path: separator, then the total padded to 32 with AddSpaces after
                // ZeroFormatNumber with argument 5. The operator comes from vfu.loggeduserid here,
                // while the drawing path uses the receipt's angajat_id.
                if (imp_fisc_kube == true)
                {
                    sw.WriteLine("21;2;--------------------------------");
                    sw.WriteLine("21;2;" + vfu.AddSpaces(vfu.ZeroFormatNumber(total_bon.ToString(), 5), 32));
                    // Mai fac un foot
                    // linia 1: titlu5
                    string aux = vfu.SET_ComandaText(5);
                    if (aux.Length > 0)
                        sw.WriteLine("21;3;" + vfu.AddSpacesAfter(aux, 32));

                    sw.WriteLine("21;1;" + vfu.AddSpacesAfter("Unitatea: " + vfu.NumeFirma, 32));
                    string angajat = vfu.GetNumeAngajat(vfu.loggeduserid);
                    sw.WriteLine("21;1;" + vfu.AddSpacesAfter("Operator: " + angajat, 32));

                    sw.WriteLine("21;3;" + vfu.AddSpacesAfter("(c)POS::Soft /// www.pos-vendor.example", 32));

                }
                else
                {
                    // Moves the cursor back up 8 so the closing dashed line sits closer to the
                    // last item row.
                    GoNextLine(-8);

                    mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ", Font_8N, brush, 0, py);
                    GoNextLine(12);


                    // 1. imprimare valoare totala
                    string ttotal = vfu.ZeroFormatNumber(total_bon.ToString(), 2);
                    // For banda 80 the amount sits in the price column. Otherwise its x is
                    // page_right minus the measured width of the number alone and 10 more units,
                    // and the appended currency text is not included in that measurement.
                    if (banda == 80)
                    {
                        mypage.DrawString("Total: ", Font_11B, brush, page_left, py);
                        mypage.DrawString(ttotal + " " + vfu.ExchangeId.ToLower(), Font_11B, brush, poz_pret, py);
                    }
                    else
                    {
                        mypage.DrawString("Total : ", Font_11B, brush, page_left, py);
                        mypage.DrawString(ttotal + " " + vfu.ExchangeId.ToLower(),
                                Font_11B, brush, page_right - mypage.MeasureString(ttotal, Font_11B).Width - 10, py);
                    }

                    // VAT lines start 20 units below the total line.
                    BuildTva();



                    string ftitlu5 = vfu.SET_ComandaText(5);
                    if (ftitlu5.Length > 0)
                    {
                        GoNextLine(17);
                        mypage.DrawString(ftitlu5, Font_9N, brush, ((page_right - page_left) / 2 - (mypage.MeasureString(ftitlu5, Font_9N).Width / 2)), py);
                        GoNextLine(20);
                    }




                    // The client block appears only for client_id above zero. It shows the name
                    // with the CUI in brackets, then the sales from the first day of the current
                    // month at 00:00:01 until now; printed on the 17th, the range starts on the
                    // 1st at 00:00:01.
                    if (client_id > 0)
                    {
                        GoNextLine(15);
                        string client = vfu.GetNumeDistribuitor(client_id) + " [" + vfu.GetCuiDistribuitor(client_id) + "]";
                        mypage.DrawString("Client: " + client, Font_9N, brush, page_left, py);
                        GoNextLine(13);
                        DateTime datap = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 0, 0, 1);
                        decimal total_produse = vfu.GetProduseVandutePrinCasaPeClient(client_id, datap, DateTime.Now, true);
                        mypage.DrawString("Vanzari din: " + datap.ToString(vfu.clientdateformat)  + ": " + total_produse + vfu.ExchangeId, Font_9N, brush, page_left, py);
                        GoNextLine(15);
                    }

                    // Unlike client_id, a table id of 0 still prints because the test is greater
                    // than -1.
                    if (masa_id > -1)
                    {
                        GoNextLine(10);
                        string masa_pos_nomes = vfu.GetNumeMasa(masa_id);
                        mypage.DrawString("Masa: " + masa_pos_nomes, Font_9N, brush, page_left, py);
                        GoNextLine(15);
                    }


                    // 2. imprimare operator + transaction date
                    GoNextLine(15);
                    string angajat = vfu.GetNumeAngajat(angajat_id);
                    mypage.DrawString("Operator: " + angajat, Font_9N, brush, page_left, py);
                    GoNextLine(13);
                    mypage.DrawString(data_bon.ToString(vfu.fullclientdateformat), Font_10N, brush, page_left, py);
                    GoNextLine(13);

                

                    // Barcode pentru comanda id
                    if (comanda_id > 0)
                    {
                        if (File.Exists(vfu.root_path + "/nocomanda.txt") == false)
                        {
                            mypage.DrawString("Comanda:", Font_10N, brush, page_left, py);
                            GoNextLine(13);
                            // The same AddZeros(…, 5) string is used for the printed number and
                            // the barcode, so both show the same value.
                            mypage.DrawString(vfu.AddZeros(comanda_id.ToString(), 5), Font_20B, brush, page_left, py);
                            GoNextLine(30);
                        }

                        if (File.Exists(vfu.root_path + "/nobarcode.txt") == false)
                        {
                            // A Code 128 barcode with 2-pixel bars, drawn at x 0; the cursor
                            // advances by its height plus 2.
                            Image pic = Code128Rendering.MakeBarcodeImage(vfu.AddZeros(comanda_id.ToString(), 5)  /* img_value */, 2 /* Pixel width for barcode */, false);
                            mypage.DrawImage(pic, 0, py);
                            GoNextLine(pic.Height + 2);
                        }

                    }

                    if (nota_subsol.Length > 0)
                    {
                        mypage.DrawString(nota_subsol, Font_10N, brush, page_left, py);
                        GoNextLine(13);
                    }



                    // The trailing dot 30 units below the last line extends the printed area; if
                    // doublebr.txt exists in root_path, a second dot is drawn 30 units further
                    // down.
                    mypage.DrawString("(c)POS::Soft /// www.pos-vendor.example", Font_8N, brush, page_left, py);
                    GoNextLine(30);
                    mypage.DrawString(".", Font_8N, brush, page_left, py);


                    if (File.Exists(vfu.root_path + "/doublebr.txt") == true)
                    {
                        GoNextLine(30);
                        mypage.DrawString(".", Font_8N, brush, page_left, py);

                    }

                };


                return false;

            }
            catch (Exception e)
            {
                mylog.LogMessage("PrintProtocol:BuildFoot(bf " + bon_id + ")" + e.ToString());
                return false;
            }

        }

        /// <summary>
        /// Prints one entry per BON_FISCAL_PROD row of the receipt. Columns 0 to 4 are read without
        /// a null check, so a null there throws and the catch ends the list, while rows already
        /// output stay printed.
        /// </summary>
        private bool BuildNotaPlata()
        {
            try
            {

                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT PRODID, CANT, TVA_ID, VALOARE_CU_TVA,PRODUS,DISCOUNT,VALOARE_FARA_DISCOUNT,VALOARE_DISCOUNT FROM BON_FISCAL_PROD WHERE BON_ID='" + bon_id + "'";
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    string prodid = rd.GetString(0);
                    decimal cnt = rd.GetDecimal(1);
                    int tva_id = rd.GetInt32(2);
                    // pret holds VALOARE_CU_TVA and is treated as the unit price.
                    decimal pret = rd.GetDecimal(3);
                    string produs = rd.GetString(4);

                    int pr_discount = 0;
                    decimal valoare_fara_discount = 0;
                    decimal valoare_discount = 0;


                    if (rd.IsDBNull(5) == false) pr_discount = rd.GetInt32(5);
                    if (rd.IsDBNull(6) == false) valoare_fara_discount = rd.GetDecimal(6);
                    if (rd.IsDBNull(7) == false) valoare_discount = rd.GetDecimal(7);

                    // Quantity is rounded to 3 decimals away from zero before the line total is
                    // computed.
                    cnt = Math.Round(cnt, 3, MidpointRounding.AwayFromZero);
                    

                    
                    produs = produs.Trim();

                    // Math.Round without a mode uses banker's rounding on this exact decimal
                    // product: 2.5 x 1.25 = 3.125 becomes 3.12, whereas BuildTva would round the
                    // same midpoint away from zero.
                    decimal total_row = Math.Round(cnt * pret,2);

                    if (imp_fisc_kube == false)
                    {
                        if (banda == 80)
                        {
                            // Names are cut to 14 characters on banda 80 and 22 otherwise, plus a
                            // dot; a 20-character name prints as 15 characters on the wide layout.
                            if (produs.Length > 14)
                            {
                                produs = produs.Substring(0, 14) + ".";
                            }

                        }
                        else
                        {
                            if (produs.Length > 22)
                            {
                                produs = produs.Substring(0, 22) + ".";
                            }
                        }
                        
                        
                        string par_separator = prodid;
                        string stotal = vfu.ZeroFormatNumber(total_row.ToString(), 2);

                        if (banda == 80)
                        {
                            mypage.DrawString(produs, Font_11N, brush, page_left, py);
                            // Rows whose PRODID is exactly "SEPARATOR" print only their name, with
                            // no quantity, price or total.
                            if (par_separator != "SEPARATOR")
                            {
                                mypage.DrawString(cnt.ToString(), Font_11N, brush, poz_cant, py);
                                mypage.DrawString(pret.ToString(), Font_11N, brush, poz_pret, py);
                                mypage.DrawString(total_row.ToString() + " " + vfu.ExchangeId.ToLower(), Font_11N, brush, poz_total, py);
                            }
                            GoNextLine(17);
                        }
                        else
                        {
                            mypage.DrawString(produs, Font_11N, brush, page_left, py);
                            GoNextLine(17);
                            if (par_separator != "SEPARATOR")
                            {
                                // The quantity is right-aligned to end at page_left + 20 = 25, and
                                // " X price = total currency" continues from that point.
                                mypage.DrawString(cnt.ToString(), Font_10N, brush, (page_left + 20) - mypage.MeasureString(cnt.ToString(), Font_10N).Width, py);
                                mypage.DrawString(" X " + pret.ToString() + " = " + total_row.ToString() + " " + vfu.ExchangeId.ToLower(), Font_10N, brush, page_left + 20, py);
                                GoNextLine(17);
                            }
                        }



                    }
                    else
                    {
                        // cnt X pret = valoare
                        string scant = vfu.ZeroFormatNumber(cnt.ToString(), 2);
                        // Removes ".00" from the formatted quantity, so whole quantities print
                        // without decimals.
                        scant = scant.Replace(".00", "");
                        string spret = vfu.ZeroFormatNumber(pret.ToString(), 2);
                        string stotal = vfu.ZeroFormatNumber(total_row.ToString(), 2);

                        string line1 = produs;
                        string line2 = "";
                        // Names longer than 15 characters are split: the first 15 go in the name
                        // column and the rest go on their own line padded to 32.
                        if (line1.Length > 15)
                        {
                            line1 = produs.Substring(0, 15);
                            line2 = produs.Substring(15);
                        }

                        // Row widths of 15+5+6+6 = 32 match the heading written by BuildHead; the
                        // name is padded after the text and the numbers are padded with AddSpaces.
                        sw.WriteLine("21;1;" + vfu.AddSpacesAfter(line1, 15) + vfu.AddSpaces(scant, 5) + vfu.AddSpaces(spret, 6) + vfu.AddSpaces(stotal, 6));
                        if (line2 != "") sw.WriteLine("21;1;" + vfu.AddSpacesAfter(line2, 32));




                    }

                }
                rd.Close();
                rd.Dispose();
                cmd.Dispose();
                return false;

            }
            catch (Exception e)
            {
                mylog.LogMessage("PrintProtocol:BuildNotaPlata(" + bon_id + ")" + e.ToString());
                return false;
            }

        }

        /// <summary>
        /// The call order sets the vertical order on the page and the line order in the file, since
        /// each builder continues from py or from the writer position left by the previous one.
        /// Their results are ignored.
        /// </summary>
        private bool BuildContent()
        {

            BuildHead();
            BuildNotaPlata();
            BuildFoot();

            return false;
        }


        /// <summary>
        /// Runs once for each page the PrintDocument requests. The cursor is reset here so a
        /// reprint starts at the top, and HasMorePages false means anything below the page edge is
        /// not continued on a second page.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {

           

            py = page_top;
            mypage = e.Graphics;
            
            
            BuildContent();
            
            
            e.HasMorePages = false;
        }

        public void SetupPage()
        {

        }

        private void OnBeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

        }

        // --------- PUBLIC

        public string PrintDocument(int bon_id)
        {
            // Passes -1 as the order id, so the footer has no order number or barcode.
            return PrintDocument(bon_id, -1);
        }

        /// <summary>
        /// Prints one receipt and returns "OK" in every case, including when an exception was only
        /// logged.
        /// </summary>
        public string PrintDocument(int bon_id, int comanda_id)
        {
            this.bon_id = bon_id;
            this.comanda_id = comanda_id;

            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                // Only the first row is used; if no row matches, the header fields keep their
                // values from the previous call.
                string sqlproceed = "SELECT ANGAJAT_ID,VALOARE_CU_TVA,CLIENT_ID,NOTASUBS,DATA_ADD,VALOARE_TVA,MASA FROM BON_FISCAL WHERE ID='" + bon_id + "'";
                cmd.CommandText = sqlproceed;
                FbDataReader rd = cmd.ExecuteReader();
                if (rd.Read() == true)
                {
                    // These three fields are reset before reading, so nulls in this row leave them
                    // at their "absent" values.
                    client_id = -1;
                    nota_subsol = "";
                    masa_id = -1;
                    if (rd.IsDBNull(0) == false) angajat_id = rd.GetInt32(0);
                    if (rd.IsDBNull(1) == false) total_bon = rd.GetDecimal(1);
                    if (rd.IsDBNull(2) == false) client_id = rd.GetInt32(2);
                    if (rd.IsDBNull(3) == false) nota_subsol = rd.GetString(3);
                    if (rd.IsDBNull(4) == false) data_bon = rd.GetDateTime(4);
                    if (rd.IsDBNull(5) == false) total_tva = rd.GetDecimal(5);
                    if (rd.IsDBNull(6) == false) masa_id = rd.GetInt32(6);
                };

                rd.Close();
                rd.Dispose();
                cmd.Dispose();


                // The same setting both selects the text path and serves as the printer name on
                // the drawing path.
                string myKUBEprinter = vfu.SET_printer(5);

                
                // Daca are printer setat kube = intra
                if (myKUBEprinter == vfu.PRINTER_KUBE)
                {
                    // The text path sets the flag so the builders write to sw; it is cleared again
                    // only after the file has been moved.
                    imp_fisc_kube = true;
                    // Delete temp file if exist
                    // New instance of sw 

                    string tempf = vfu.root_path + "/temp";
                    if (!Directory.Exists(tempf)) Directory.CreateDirectory(tempf);
                    string midsw = vfu.root_path + "/xbube_tmp.txt";
                    if (File.Exists(midsw)) File.Delete(midsw);
                    // Deleting first means AppendText starts an empty file; the first line written
                    // is "20", and the builders then add their lines.
                    sw = File.AppendText(midsw);

                    sw.WriteLine("20");

                    BuildContent();

                    // The writer must be closed before the move, since the file cannot be moved
                    // while it is still open.
                    sw.Close();
                    sw.Dispose();

                    string bonfdproblemak = vfu.SET_BF_Export_Path();
                    // File.Move throws when the destination exists, so an earlier export for the
                    // same bon_id is deleted first.
                    if (File.Exists(bonfdproblemak + "/ONLINE_BPL" + bon_id + ".txt"))
                    {
                        File.Delete(bonfdproblemak + "/ONLINE_BPL" + bon_id + ".txt");
                    }

                    File.Move(midsw, bonfdproblemak + "/ONLINE_BPL" + bon_id + ".txt");

                    imp_fisc_kube = false;
                }
                else
                {
                    // A fresh document per print. Print raises BeginPrint and then PrintPage,
                    // which sets mypage and runs BuildContent on the drawing path.
                    ResetValues();
                    printDocument1.PrinterSettings.PrinterName = myKUBEprinter;
                    printDocument1.Print();
                }



            }
            catch (Exception e)
            {
                // Failures from the header query, file operations or printing end up here.
                mylog.LogMessage("ComandaDirPrint:" + e.ToString());
            };






            return "OK";
        }




        
    }
}
