/*
 * Repeats a one-page printer test until the exit button is pressed. The start button prints at
 * once and starts timer1, which prints again on each tick (10000 ms in the designer). GoPrint
 * rebuilds the document in ResetValues and names the printer from vfu.SET_printer for the number 1
 * to 4 in numeric_prnnr. Printing raises OnPrintPage, which draws a timestamp and two fixed lines.
 * Each print that returns is logged in bold; errors go to mylog.ShowError.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace Bar
{
    public partial class PrintTester : Form
    {
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;


        // Print Document related
        Graphics mypage;

        // Print Settings can be assigned to printDocument1.PrinterSettings
        PrintDialog printDialog1;
        /// <summary>
        /// Recreated by ResetValues before every print.
        /// </summary>
        PrintDocument printDocument1;

        // PrintPreview Needs
        PrintPreviewDialog printPreviewDialog1;
        private Button btn_close_test;
        private RichTextBox rtfTerminal;
        private Button button_start;
        private Label label1;
        private NumericUpDown numeric_prnnr;
        /// <summary>
        /// A Windows Forms timer, so Tick and each repeat print run on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        Font Font_8N = new System.Drawing.Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        Brush brush = new SolidBrush(Color.Black);
        Pen BlackPen = new Pen(Color.Black, 1);


        public PrintTester(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            this.BlackPen.Width = 0.5f;
            this.BlackPen.LineJoin = LineJoin.Bevel;
        }
        /// <summary>
        /// Callers here run on the UI thread, where Invoke runs the delegate directly.
        /// </summary>
        private void Log(String msg)
        {
            msg += "\n";
            rtfTerminal.Invoke(new EventHandler(delegate
            {
                rtfTerminal.SelectedText = string.Empty;
                rtfTerminal.SelectionFont = new Font(rtfTerminal.SelectionFont, FontStyle.Bold);
                rtfTerminal.AppendText(msg);
                rtfTerminal.ScrollToCaret();
            }));
            mylog.LogEvent(msg);
        }

        private void btn_close_test_Click(object sender, EventArgs e)
        {
            // Stopping the timer first keeps a pending tick from printing while the form closes.
            timer1.Stop();
            Close();
        }

        /// <summary>
        /// Three lines at y = 5, 15 and 25 in 8-point Arial; HasMorePages false ends the job after
        /// this page.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            mypage = e.Graphics;  // Get the Graphics object

            mypage.DrawString(DateTime.Now.ToString(vfu.extraclientdateformat), Font_8N, brush, 5f, 5f);
            mypage.DrawString("Printer test Printer test ", Font_8N, brush, 5f, 15f);
            mypage.DrawString("123456789012345678901234567890", Font_8N, brush, 5f, 25f);
            e.HasMorePages = false;
        }

        public void SetupPage()
        {


        }

        private void OnBeginPrint(object sender, PrintEventArgs e)
        {



        }
        void ResetValues()
        {
            // print document settings:

            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            // Attached to the fresh document, so repeated prints never stack duplicate PrintPage
            // handlers.
            printDocument1.BeginPrint += new PrintEventHandler(OnBeginPrint);
            printDocument1.PrintPage += new PrintPageEventHandler(OnPrintPage);

            printDialog1 = new PrintDialog();
            printDialog1.Document = printDocument1;
            printDialog1.AllowPrintToFile = true;
            printDialog1.AllowSelection = false;
            printDialog1.AllowSomePages = false;

            // print preview settings:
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
        private void GoPrint()
        {
            try
            {
                ResetValues();
                printDocument1.PrinterSettings.PrinterName = vfu.SET_printer((int)numeric_prnnr.Value);
                printDocument1.Print();
                // Reached only if Print returns without throwing; same date format as the page, so
                // log and page can be matched.
                Log("TEST:" + DateTime.Now.ToString(vfu.extraclientdateformat));
            }
            catch (Exception eeee)
            {
                // The timer keeps running, so the next tick retries 10 s later.
                mylog.ShowError("PRINT TEST ERROR!!!: " + eeee.ToString());
            }
        }

        private void button_start_Click(object sender, EventArgs e)
        {            
            // First print at once; the timer adds one every 10 s after.
            GoPrint();
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            GoPrint();
        }
    }
}
