/*
 * Prints a Self Order report on a receipt printer: a header, then every SELFORDER row whose
 * DATA_ADD falls between dt_start and dt_stop with its barcode image, then a grand total and a
 * footer. A caller sets dt_start, dt_stop and optionally DoarCardFaraBf, then calls PrintDocument,
 * which builds a fresh PrintDocument and sends it to the printer named by vfuvf. For each page the
 * print engine raises OnPrintPage, which resets the cursor py and runs BuildContent. The list is
 * queried again for every page, and rows_done records how many rows earlier pages drew so that
 * later pages skip them.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using FirebirdSql.Data.FirebirdClient;
using System.Drawing.Text;
using ObneTra;

namespace Bar
{
    public class SelfOrderRapPrinter
    {
        #region Global Stuff

        /// <summary>
        /// Graphics of the page being printed, set in OnPrintPage; the Build methods draw through
        /// it, so they only work while a PrintPage event is running.
        /// </summary>
        Graphics mypage;

        Font Font_6N;
        Font Font_8I;
        Font Font_8B;
        Font Font_8N;
        Font Font_9B;
        Font Font_9N;
        Font Font_9I;
        Font Font_11N;
        Font Font_11B;
        Font Font_12N;
        Font Font_12B;
        Font Font_14N;
        Font Font_14B;

        Font HeaderFont;
        Font TextFont;

        private PrintDialog printDialog1;
        private PrintDocument printDocument1;
        private PrintPreviewDialog printPreviewDialog1;

        Brush brush = new SolidBrush(Color.Black);

        Pen BlackPen = new Pen(Color.Black);
        /// <summary>
        /// Paper width read from vfuvf in the constructor; the value 80 selects the wider layout
        /// and any other value keeps the narrow one.
        /// </summary>
        int banda = 56;

        FbConnection vfdbcon;
        vflog mylog;
        public DateTime dt_start = DateTime.Now;
        public DateTime dt_stop = DateTime.Now;
        /// <summary>
        /// When true, the query keeps only rows with STATUS='BF' and PAYED='CARD'.
        /// </summary>
        public bool DoarCardFaraBf = false;
        /// <summary>
        /// HeaderFont and TextFont are set to refer to the font objects created here, not to copies
        /// of them. ResetValues runs here and again in PrintDocument, so each print gets new
        /// document objects.
        /// </summary>
        public SelfOrderRapPrinter(FbConnection vfdbcon, ObneTra.VFUtils vfuvf)
        {
            Font_6N = new Font("Arial", 6f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            Font_8I = new Font("Arial", 8f, FontStyle.Italic, GraphicsUnit.Point, Convert.ToByte(0));
            Font_8B = new Font("Arial", 8f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
            Font_8N = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            Font_9B = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
            Font_9N = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            Font_9I = new Font("Arial", 9f, FontStyle.Italic, GraphicsUnit.Point, Convert.ToByte(0));
            Font_11N = new Font("Arial", 11f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            Font_11B = new Font("Arial", 11f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
            Font_12N = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            Font_12B = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
            Font_14N = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            Font_14B = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
            this.vfdbcon = vfdbcon;
            this.vfuvf = vfuvf;
            this.mylog = new vflog();
            InitializeComponent();
            ResetValues();
            banda = vfuvf.SET_banda(1); // citeste banda imprimantei de bonuri fiscale

            HeaderFont = Font_12B;
            TextFont = Font_12N;

            page_left = 10;
            page_right = 200;
            page_top = 10;
            // With banda 80 the right edge moves from 200 to 258, and the header and text fonts
            // grow from 12pt to 14pt.
            if (banda == 80)
            {
                page_right = 258;
                HeaderFont = Font_14B;
                TextFont = Font_14N;
            }
            ztip = vfuvf.SET_ZTip();
        }
        #endregion
        #region Window Initialization

        private void InitializeComponent()
        {
            BlackPen.Width = Convert.ToSingle(0.5);
            BlackPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;

        }
        #endregion
        private int page_number = 0;
        private int page_left = 10;
        private int page_right = 200;
        private int page_top = 10;
        /// <summary>
        /// Vertical drawing cursor; GoNextLine only adds to it, and OnPrintPage sets it back to
        /// page_top for each page.
        /// </summary>
        private int py;
        /// <summary>
        /// Count of list rows already drawn on earlier pages of the current job; when the query
        /// runs again, this many rows are skipped.
        /// </summary>
        private int rows_done = 0;
        /// <summary>
        /// Lower edge of the printable area, read from VisibleClipBounds on each page; the row and
        /// footer fit checks compare py against it.
        /// </summary>
        private int page_bottom = 0;
        private void GoNextLine(int pix)
        {
            py += pix;
        }

        /// <summary>
        /// A new PrintDocument is created on each call and gets its BeginPrint and PrintPage
        /// handlers attached, so handlers never pile up on a reused document.
        /// </summary>
        private void ResetValues()
        {
            this.printDocument1 = new PrintDocument();
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(OnBeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);

            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.AllowPrintToFile = true;
            this.printDialog1.AllowSelection = false;
            this.printDialog1.AllowSomePages = false;
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Location = new System.Drawing.Point(88, 116);
            this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
            this.printPreviewDialog1.Visible = false;
        }

        public void BuildHead()
        {
            try
            {
                string compname = vfuvf.SET_ComandaText(1);
                if (compname.Length > 0)
                {
                    // The x position is half of (page_right - page_left) minus half the measured
                    // text width. In the narrow layout (10, 200) this centres text on x=95; with
                    // banda 80 it centres on 124. An empty line from vfuvf is skipped and does not
                    // move py.
                    mypage.DrawString(compname, HeaderFont, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(compname, HeaderFont).Width / 2), py);
                    GoNextLine(20);
                }

                string txt1 = vfuvf.SET_ComandaText(2);
                if (txt1.Length > 0)
                {
                    mypage.DrawString(txt1, HeaderFont, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(txt1, HeaderFont).Width / 2), py);
                    GoNextLine(20);
                }

                // The header is drawn on every page, because BuildContent calls BuildHead each
                // time.
                mypage.DrawString("Raport comenzi Self Order", Font_11B, brush, page_left, py);
                GoNextLine(20);
                mypage.DrawString("Perioada: ", Font_11B, brush, page_left, py);
                GoNextLine(20);
                mypage.DrawString("    " + dt_start.ToString(vfuvf.fullclientdateformat), Font_11B, brush, page_left, py);
                GoNextLine(20);
                mypage.DrawString("    " + dt_stop.ToString(vfuvf.fullclientdateformat), Font_11B, brush, page_left, py);
                GoNextLine(20);
            }
            catch (Exception Ex)
            {
                mylog.LogMessage("SelfOrderRap:BuildHead()" + Ex.ToString());
            }
        }

        /// <summary>
        /// Returns false on both paths, and BuildContent does not use the result.
        /// </summary>
        bool BuildFoot()
        {
            try
            {
                GoNextLine(20);
                mypage.DrawString("Unitatea: ", Font_8N, brush, page_left, py);
                GoNextLine(13);
                mypage.DrawString(vfuvf.NumeFirma, Font_9N, brush, page_left, py);
                GoNextLine(25);
                mypage.DrawString("Sample Venue // www.pos-vendor.example", Font_8N, brush, page_left, py);
                GoNextLine(30);
                mypage.DrawString(".", Font_8N, brush, page_left, py);


                return (false);

            }
            catch (Exception Ex)
            {
                mylog.LogMessage("SelfOrderRap:BuildFoot()" + Ex.ToString());
                return (false);
            }
        }
        private bool BuildListaComenzi()
        {
            try
            {
                // Both ends of the date range are inclusive. The card filter is added before ORDER
                // BY so that the clauses stay in valid SQL order.
                string txt001 = "SELECT BFID,PAYED,OBS,DATA_ADD,VALOARE_CU_TVA,STATUS,BARCODE,LAPACHET FROM SELFORDER WHERE DATA_ADD>=@dt_start AND DATA_ADD<=@dt_stop";
                if (DoarCardFaraBf)
                {
                    txt001 += " AND STATUS='BF' AND PAYED='CARD'";
                }
                txt001 += " ORDER BY DATA_ADD";
                IDbCommand dbcmd = vfdbcon.CreateCommand();
                dbcmd.CommandText = txt001;
                IDbDataParameter p_start = dbcmd.CreateParameter();
                p_start.ParameterName = "@dt_start";
                // The dates are sent as text formatted with vfuvf.dbextradateformat rather than as
                // DateTime values, so the database has to convert that text to a date.
                p_start.Value = dt_start.ToString(vfuvf.dbextradateformat);
                dbcmd.Parameters.Add(p_start);
                IDbDataParameter p_stop = dbcmd.CreateParameter();
                p_stop.ParameterName = "@dt_stop";
                p_stop.Value = dt_stop.ToString(vfuvf.dbextradateformat);
                dbcmd.Parameters.Add(p_stop);
                IDataReader ldr11 = dbcmd.ExecuteReader();
                decimal totalvaloare = 0;
                int count = 1;
                bool more_pages = false;
                // Columns are read by position, so the indexes below must follow the column order
                // in the SELECT.
                while (ldr11.Read())
                {
                    int f_cod = 0;
                    string f_nume = "";
                    string f_barcode = "";
                    decimal bf_valoare = 0;
                    // A row with a null DATA_ADD prints as 1970-01-01.
                    DateTime dtdt_start = new DateTime(1970, 1, 1);
                    if (!(ldr11.IsDBNull(0)))
                    {
                        f_cod = ldr11.GetInt32(0);
                    }
                    if (!(ldr11.IsDBNull(1)))
                    {
                        f_nume = ldr11.GetString(1);
                    }
                    if (!(ldr11.IsDBNull(2)))
                    {
                        string f_string = ldr11.GetString(2);
                    }
                    if (!(ldr11.IsDBNull(3)))
                    {
                        dtdt_start = ldr11.GetDateTime(3);
                    }
                    if (!(ldr11.IsDBNull(4)))
                    {
                        bf_valoare = ldr11.GetDecimal(4);
                    }
                    if (!(ldr11.IsDBNull(5)))
                    {
                        string f_string = ldr11.GetString(5);
                    }
                    if (!(ldr11.IsDBNull(6)))
                    {
                        f_barcode = ldr11.GetString(6);
                    }
					if (!(ldr11.IsDBNull(7)))
                    {
                        int la_pachet = ldr11.GetInt32(7);
                    }
                    // The sum is added before the skip check. On every page it therefore covers
                    // all returned rows, including ones drawn on earlier pages, so the printed
                    // total is for the whole period.
                    totalvaloare += bf_valoare;
                    // Skips rows drawn on earlier pages. For example, with rows_done=5, rows 1 to
                    // 5 continue here and row 6 is the first one drawn.
                    if (count <= rows_done)
                    {
                        count++;
                        continue;
                    }
                    string txtbon = f_cod.ToString();
                    // A zero or null BFID prints as "-".
                    if (f_cod == 0)
                    {
                        txtbon = "-";
                    }
                    Image barcodeCustom = Code128Rendering.MakeBarcodeImage(f_barcode, 1, false);
                    // A row needs 13 for its text line, the barcode height plus 2, and 20 of
                    // spacing. The first row on a page (count == rows_done+1) is always drawn, so
                    // every page moves forward by at least one row. Example: rows_done=5, row 6 is
                    // drawn, and row 7 does not fit, so rows_done becomes 6 and the page ends.
                    if (count > rows_done + 1 && py + 13 + barcodeCustom.Height + 2 + 20 > page_bottom)
                    {
                        rows_done = count - 1;
                        more_pages = true;
                        break;
                    }
                    mypage.DrawString(count + ". " + f_barcode + " " + f_nume +" Bf:" + txtbon, Font_8B, brush, page_left, py);
                    GoNextLine(13);
                    mypage.DrawImage(barcodeCustom, 2, py);
                    GoNextLine(barcodeCustom.Height + 2);
                    mypage.DrawString(dtdt_start.ToString(vfuvf.extraclientdateformat) + "/" + bf_valoare + " lei", Font_8B, brush, page_left, py);
                    GoNextLine(20);

                    count++;
                }
                ldr11.Close();
                ldr11.Dispose();
                dbcmd.Dispose();
                if (more_pages)
                {
                    return (true);
                }
                // Reserves 115 plus one Font_8N line for the total and footer. If these do not fit
                // after rows were drawn on this page, the page ends. The next page skips every
                // row, and because count-1 then equals rows_done, it draws the total without this
                // check. With no rows at all, count stays 1 and a total of 0 is printed.
                if (count - 1 > rows_done && py + 115 + (int)Font_8N.GetHeight(mypage) > page_bottom)
                {
                    rows_done = count - 1;
                    return (true);
                }
                mypage.DrawString("Total valoare: " + totalvaloare + " lei", Font_8B, brush, page_left, py);
                GoNextLine(15);
                mypage.DrawString("#################################", Font_8N, brush, 5, py);
                GoNextLine(12);

                return (false);
            }
            catch (Exception Ex)
            {
                // If an exception occurs it is logged and false is returned, so the job ends after
                // this page.
                mylog.LogMessage("PrintMasaZ:PrintMasa" + Ex.ToString());
                return (false);
            }
        }
        /// <summary>
        /// Returns true while more pages are needed; the footer is drawn only on the last page.
        /// </summary>
        private bool BuildContent()
        {
            BuildHead();
            if (BuildListaComenzi())
            {
                return (true);
            }
            BuildFoot();
            return (false);
        }

        #region Printing functions

        private void OnPrintPage(object sender,
           System.Drawing.Printing.PrintPageEventArgs e)
        {
            // py restarts at page_top on every page; the Build methods only add to it, and
            // BuildContent returns true when the remaining orders or the footer need another page.
            py = page_top;
            page_number++;
            //Get Graphics
            mypage = e.Graphics;
            page_bottom = (int)e.Graphics.VisibleClipBounds.Bottom;


            //Build Content
            if (BuildContent())
            {
                // Reached when the list or the footer did not fit on this page.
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

        #endregion

        #region Global Declaration

        ObneTra.VFUtils vfuvf;
        string ztip = "bf";
        #endregion
        private void OnBeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Clearing rows_done here makes each print job start at the first row.
            rows_done = 0;

        }

        public string PrintDocument()
        {
            try
            {
                ResetValues();
                // The printer name comes from vfuvf.SET_printer(1), and Print sends the job
                // straight to that printer without showing a dialog.
                printDocument1.PrinterSettings.PrinterName = vfuvf.SET_printer(1);
                printDocument1.Print();
            }
            catch (Exception Ex)
            {
                mylog.LogMessage("SO-PrintR1:" + Ex.ToString());
            }
            // Returns "OK" whether or not printing threw; errors only reach the log.
            return ("OK");
        }
    } //EndClass
} //EndNameSpace
