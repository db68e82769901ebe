/*
 * Prints a one-page points report for a card on the printer named by the configuration helper,
 * with no dialog shown. PrintDocument stores the card, name and points text in fields, rebuilds
 * the print document, then calls Print. The framework raises OnBeginPrint, which zeroes the page
 * counter, and then OnPrintPage, which resets the vertical cursor py and hands its Graphics to
 * BuildContent. BuildRaportPuncte draws each line at page_left and moves py down through
 * GoNextLine, so text can only be drawn while a page event is running. Errors while drawing or
 * printing are written to the log instead of being thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Drawing.Printing;
using System.Resources;

namespace ObneTra
{
    public class PunctePrinter
    {
        private Graphics mypage;
        private PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private Font Font_6N = new Font("Arial", 6, FontStyle.Regular, GraphicsUnit.Point, 0);
        private Font Font_8I = new Font("Arial", 8, FontStyle.Italic, GraphicsUnit.Point, 0);
        private Font Font_8B = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point, 0);
        private Font Font_8N = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point, 0);
        private Font Font_9B = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
        private Font Font_9N = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
        private Font Font_9I = new Font("Arial", 9, FontStyle.Italic, GraphicsUnit.Point, 0);
        private Font Font_10N = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Point, 0);
        private Font Font_10B = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point, 0);
        private Font Font_11N = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point, 0);
        private Font Font_11B = new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.Point, 0);
        private Font Font_12N = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point, 0);
        private Font Font_12B = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point, 0);

        private Font Font_14N = new Font("Arial", 14, FontStyle.Regular, GraphicsUnit.Point, 0);
        private Font Font_14B = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Point, 0);

        private Font Font_20B = new Font("Arial", 20, FontStyle.Bold, GraphicsUnit.Point, 0);

        private Brush brush = new SolidBrush(Color.Black);

        private Pen BlackPen = new Pen(Color.Black, 1);

        /// <summary>
        /// The constructor replaces this value with vfu.SET_banda(1); drawing only compares it with
        /// 99.
        /// </summary>
        private int banda = 57;
        private string txt_card = "";
        private string txt_nume = "";
        private string txt_puncte = "";
        private vflog mylog;
        private VFUtils vfu;
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;

        /// <summary>
        /// Page count within one print job; OnBeginPrint clears it, so each job's first page is 1.
        /// </summary>
        private int page_number;
        /// <summary>
        /// Vertical drawing position on the current page, in the units of the page Graphics; each
        /// drawn line is placed at it, and GoNextLine moves it down.
        /// </summary>
        private int py;

        private int page_left = 7;
        private int page_top = 10;
        public PunctePrinter(VFUtils vfu, FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon)
        {

            this.vfu = vfu;
            this.vfdbcon = vfdbcon;


            mylog = new vflog();
            InitializeComponent();
            // Building the document here makes the object ready at once; PrintDocument builds it
            // again before each print.
            ResetValues();
            banda = vfu.SET_banda(1);
        }

        private void InitializeComponent()
        {
            this.BlackPen.Width = 0.5f;
            this.BlackPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
        }

        void GoNextLine(int pix)
        {
            // Callers pass the height of the line just drawn plus any gap they want below it.
            this.py = this.py + pix;
        }

        void ResetValues()
        {
            // Each call creates a new document with the two handlers attached, so the dialogs and
            // the next Print all use this new instance.
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.OnBeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);

            this.printDialog1 = new PrintDialog();
            printDialog1.Document = this.printDocument1; //add the document to the dialog box.  
            printDialog1.AllowPrintToFile = true;
            printDialog1.AllowSelection = false;
            printDialog1.AllowSomePages = false;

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

        private void BuildRaportPuncte()
        {
            

            // A drawing error is logged with its stack trace, and the lines after it are skipped;
            // the page still prints whatever was drawn before the error.
            try
            {    

                // An empty header text skips both the header line and its 20-unit gap.
                string t = vfu.SET_ComandaText(1);
                // When banda is 99, the whole report starts 80 units lower; with page_top 10, the
                // title lands at 100 instead of 20.
                if (banda == 99)
                {
                    this.GoNextLine(80);
                }
                if (t.Length > 0)
                {
                    this.mypage.DrawString(t, this.Font_14N, this.brush, page_left, this.py);
                    this.GoNextLine(20);
                }

                // Trace with no header text and banda not 99: py starts at 10, the title is at 20,
                // the card at 42, the name at 57 and the points at 72, and py ends at 87.
                this.GoNextLine(10);
                this.mypage.DrawString("Raport puncte", this.Font_14B, this.brush, page_left, this.py);
                this.GoNextLine(15 + 7);
                this.mypage.DrawString("Card: " + txt_card, this.Font_10B, this.brush, page_left, this.py);
                this.GoNextLine(15);

                this.mypage.DrawString(txt_nume, this.Font_10B, this.brush, page_left, this.py);
                this.GoNextLine(15);

                this.mypage.DrawString(txt_puncte, this.Font_10B, this.brush, page_left, this.py);
                this.GoNextLine(15);
            }
            catch (Exception ex) { mylog.LogMessage("RAP.57h:BuildHead()" + ex.ToString()); }

        }

        private bool BuildContent()
        {
            BuildRaportPuncte();
            // Returning false tells OnPrintPage there are no more pages, so every job has exactly
            // one page.
            return false;

        }


        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            page_number++;
            this.py = page_top;

            if (page_number > 1)
            {
                this.py = 0;
            }



            // BuildRaportPuncte draws on mypage, so it must be set before BuildContent runs; the
            // framework supplies this Graphics for the current page event.
            this.mypage = e.Graphics;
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

        private void OnBeginPrint(object sender, PrintEventArgs e)
        {
            page_number = 0;
        }

        /// <summary>
        /// Returns "OK" whether or not printing threw; failures show only in the log.
        /// </summary>
        public string PrintDocument(string txt_card, string txt_nume, string txt_puncte)
        {

            this.txt_card = txt_card;
            this.txt_nume = txt_nume;
            this.txt_puncte = txt_puncte;
          

            try
            {
                // This must run before the printer name is set, because it replaces printDocument1
                // and a name set on the old document would be lost.
                ResetValues();
                this.printDocument1.PrinterSettings.PrinterName = vfu.SET_printer(1);
                this.printDocument1.Print();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RAP.Print:" + ex.ToString());

            }

            return "OK";
        }

    }
}
