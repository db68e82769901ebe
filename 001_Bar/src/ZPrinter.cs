/*
 * Prints a two-page end-of-day Z report for one Z id, using System.Drawing printing, with figures
 * from the Firebird connection and from the rows of a DataGridView. PrintDocument stores the grid
 * and Z id, rebuilds the print objects through ResetValues, optionally shows a preview, and then
 * prints. Every job raises OnBeginPrint, which resets the section state and shared totals, and
 * then OnPrintPage once per page. OnPrintPage passes the page Graphics to BuildContent, which
 * steps printzone from "comenzi" to "bonuri" to "final". It draws the orders report and then the
 * fiscal receipts report, each framed by BuildHead and BuildFoot, and all drawing shares the py
 * cursor.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace Bar
{
    public partial class ZPrinter
    {
        // Fonts and brushes
        private Graphics mypage;
        private Font Font_6N;
        private Font Font_8I;
        private Font Font_8B;
        private Font Font_8N;
        private Font Font_9B;
        private Font Font_9N;
        private Font Font_9I;
        private Font Font_11N;
        private Font Font_11B;
        private Font Font_12N;
        private Font Font_12B;
        private Font Font_14N;
        private Font Font_14B;

        /// <summary>
        /// Picked in the constructor by band width: 12pt for the default band, 14pt when the band
        /// is 80. HeaderFont draws the two centered header texts in BuildHead.
        /// </summary>
        private Font HeaderFont;
        private Font TextFont;
        /// <summary>
        /// ResetValues recreates these together before every job, so each preview or print runs on
        /// a fresh PrintDocument carrying its own BeginPrint and PrintPage handlers.
        /// </summary>
        private PrintDialog printDialog1;
        private PrintDocument printDocument1;
        private PrintPreviewDialog printPreviewDialog1;
        /// <summary>
        /// Shared black brush used by every DrawString call. The pen's width and join style are set
        /// in InitializeComponent.
        /// </summary>
        private Brush brush;
        private Pen BlackPen;

        /// <summary>
        /// Connection and helpers passed in by the caller. Every query here runs on vfdbcon, while
        /// vfu and vfuvf supply settings such as band width, printer name, header texts, date
        /// formats and number formatting.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        private ObneTra.VFUtils vfuvf;
        private VFUtils vfu;

        /// <summary>
        /// Band width setting. The constructor compares it only against 80 to choose the layout.
        /// </summary>
        private int banda;
        /// <summary>
        /// Id of the Z being printed, set by PrintDocument. It is spliced into the queries as the
        /// filter on RAP_Z.ID, COMENZI.ZET and BON_FISCAL.ZBAR.
        /// </summary>
        private int z_id;
        /// <summary>
        /// Value read from RAP_Z by BuildHead. Unlike the three totals below, OnBeginPrint does not
        /// clear it; each BuildHead call overwrites it instead.
        /// </summary>
        private double total_z;
        /// <summary>
        /// Summed per employee in BuildListaVanzariComenzi and zeroed in OnBeginPrint. Because of
        /// that reset, a preview followed by the real print starts each job from zero instead of
        /// adding the figures twice.
        /// </summary>
        private double total_retur;
        private double total_protocol;
        private double total_discount;

        /// <summary>
        /// Number of grid rows already handled. BuildListaVanzariComenzi skips rows up to this
        /// count, and OnBeginPrint and BuildContent set it back to 0.
        /// </summary>
        private int products_printed;
        /// <summary>
        /// Set once both sections are done. While it is true, BuildContent draws nothing and
        /// reports no further page.
        /// </summary>
        private bool all_products_printed;
        /// <summary>
        /// Pages started in the current job, incremented in OnPrintPage and zeroed in OnBeginPrint.
        /// </summary>
        private int page_number;

        /// <summary>
        /// Section state for the page being drawn: "comenzi" for the orders page, "bonuri" for the
        /// fiscal page, "final" after both. BuildHead also reads it to choose the section label.
        /// </summary>
        private string printzone;
        /// <summary>
        /// Page area in Graphics units. The default is 10..200 across and 10..240 down, widened to
        /// 258 and 320 for an 80 band. page_left and page_right center the header texts, page_top
        /// resets the cursor, and page_bottom is read only by BuildFoot's break test.
        /// </summary>
        private int page_left;
        private int page_right;
        private int page_top;
        private int page_bottom;
        /// <summary>
        /// Vertical draw position, reset to page_top at the start of each page and moved only
        /// forward through GoNextLine.
        /// </summary>
        private int py;

        /// <summary>
        /// Selects which sections get content. "bf" leaves the orders page blank, "comenzi" leaves
        /// the fiscal page blank, and any other value fills both. The constructor replaces the "bf"
        /// default with the value from vfuvf.SET_ZTip.
        /// </summary>
        private string ztip;

        /// <summary>
        /// Grid set by PrintDocument. BuildListaVanzariComenzi reads its OspatarColumn,
        /// OspatarIdColumn and SumaColumn cells as one employee per row.
        /// </summary>
        DataGridView dgv;

        /// <summary>
        /// Builds the fonts, brush and pen, sets the narrow-band layout, creates the print objects,
        /// then reads the band and the Z type from the helpers and widens the layout for an 80
        /// band. InitializeComponent has to run after BlackPen is created because it writes the
        /// pen's properties.
        /// </summary>
        public ZPrinter(FbConnection vfdbcon, VFUtils vfu, ObneTra.VFUtils vfuvf)
        {
            Font_6N = new Font("Arial", 6F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Font_8I = new Font("Arial", 8F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            Font_8B = new Font("Arial", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Font_8N = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Font_9B = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Font_9N = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Font_9I = new Font("Arial", 9F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            Font_11N = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Font_11B = new Font("Arial", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Font_12N = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Font_12B = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Font_14N = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Font_14B = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            brush = new SolidBrush(Color.Black);
            BlackPen = new Pen(Color.Black);
            banda = 56;         // Dimensiune default
            printzone = "comenzi";               // Zona de printare ce va fi printata
            page_left = 10;
            page_right = 200;
            page_top = 10;
            page_bottom = 240;
            ztip = "bf";

            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfuvf = vfuvf;

            mylog = new vflog();
            InitializeComponent();

            // Builds the print document and dialogs here so the fields are set before the first
            // PrintDocument call, which rebuilds them again.
            ResetValues();

            // DETERMINARE BANDA IMPRIMANTA Z - 80 sau 56
            banda = vfu.SET_banda(1);

            HeaderFont = Font_12B;
            TextFont = Font_12N;
            // Only an exact 80 switches the layout; any other value keeps the 200 by 240 area and
            // 12pt fonts. Example: with 80 the header centering span is (258-10)/2 = 124 instead
            // of (200-10)/2 = 95.
            if (banda == 80)
            {   
                page_right = 258;
                HeaderFont = Font_14B;
                TextFont = Font_14N;
                page_bottom = 320;
            }

            // Setam tip Z-ul - BF, Comenzi, Ambele
            ztip = vfuvf.SET_ZTip();
        }

        /// <summary>
        /// Configures the shared pen: width of half a unit, with bevelled corners where connected
        /// line segments meet.
        /// </summary>
        private void InitializeComponent()
        {
            BlackPen.Width = 0.5f;          // Drawing line
            BlackPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;    // Connected lines style
        }

        /// <summary>
        /// Moves the shared cursor down by pix units, and every drawing step calls it after a line
        /// so the next DrawString lands below. It does no bound check, so nothing here moves
        /// content to a new page when py passes page_bottom.
        /// </summary>
        private void GoNextLine(int pix)
        {
            py += pix;
        }

        /// <summary>
        /// Adds a named parameter through the provider-neutral IDbCommand interface, mapping a null
        /// value to DBNull.Value so the driver sends SQL NULL. The queries that filter on a product
        /// id or a price use it.
        /// </summary>
        private void AddParam(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// Creates a new PrintDocument with the BeginPrint and PrintPage handlers and points both
        /// dialogs at it. Because the document is new on every call, each handler is attached once
        /// per document, so every page fires a single OnPrintPage even though this runs before
        /// every job.
        /// </summary>
        private void ResetValues()
        {
            printDocument1 = new PrintDocument();
            printDocument1.BeginPrint += new PrintEventHandler(OnBeginPrint);
            printDocument1.PrintPage += new PrintPageEventHandler(OnPrintPage);

            printDialog1 = new PrintDialog();
            printDialog1.Document = printDocument1;
            printDialog1.AllowPrintToFile = true;
            printDialog1.AllowSelection = false;
            printDialog1.AllowSomePages = false;

            // Preview window settings: 400 by 300 client area, minimum 375 by 250, bound to the
            // same document as the print dialog.
            printPreviewDialog1 = new PrintPreviewDialog();
            // printPreviewDialog1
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

        /// <summary>
        /// Draws the section header at the cursor: up to two configured texts centered, a line with
        /// the Z number and section label, then the Z date. It also loads the Z value into total_z,
        /// which the orders section prints as Total(1). If anything throws, the rest of the header
        /// is skipped and the exception is logged.
        /// </summary>
        public void BuildHead()
        {
            try
            {
                // Din parametrii
                string txt = vfu.SET_ComandaText(1);
                // An empty text draws nothing and does not move the cursor, so a missing line
                // takes no space. Centering example on the narrow band: x = 95 minus half the
                // measured width, so a text 60 units wide starts at 65.
                if (txt.Length > 0)
                {
                    mypage.DrawString(txt, HeaderFont, brush,
                        (page_right - page_left) / 2 - mypage.MeasureString(txt, HeaderFont).Width / 2,
                        py);
                    GoNextLine(20);
                }
                // Din parametrii
                txt = vfu.SET_ComandaText(2);
                if (txt.Length > 0)
                {
                    mypage.DrawString(txt, HeaderFont, brush,
                        (page_right - page_left) / 2 - mypage.MeasureString(txt, HeaderFont).Width / 2,
                        py);
                    GoNextLine(20);
                }
                string zname = "COMENZI";
                // printzone is still "comenzi" while the orders page head is drawn and "bonuri" on
                // the fiscal page, so the label names the section being printed.
                if (printzone== "bonuri")
                {
                    zname = "FISCAL";
                }

                // Z detalii
                mypage.DrawString("Z.Nr. " + z_id+" ///"+zname+"///", Font_11B, brush, page_left, py);
                GoNextLine(20);

                // Detalii pentru z
                FbCommand myqq = vfdbcon.CreateCommand();
                // Reads at most one row for the Z id. If there is no row or a column is null, the
                // date falls back to the current time and the value to 0.
                myqq.CommandText = "SELECT DATA_ADD,VALOARE_CU_TVA FROM RAP_Z WHERE ID=" + z_id;
                IDataReader myqqdr = myqq.ExecuteReader();
                DateTime tdate = DateTime.Now;
                double tval = 0;
                if (myqqdr.Read())
                {
                    if (!myqqdr.IsDBNull(0)) tdate = myqqdr.GetDateTime(0);
                    if (!myqqdr.IsDBNull(1)) tval = myqqdr.GetDouble(1);
                }
                myqqdr.Close();
                myqqdr.Dispose();
                myqq.Dispose();
                // Kept for the orders section's Total(1) and Total(2) lines. The fiscal page
                // re-reads the same row and overwrites the field with the same value.
                total_z = tval;

                // The date is formatted with the client's full date format string from vfu.
                mypage.DrawString("Data: " + tdate.ToString(vfu.fullclientdateformat), Font_11B, brush, page_left, py);
                GoNextLine(20);
            }
            catch (Exception e)
            {
                mylog.LogMessage("PrintRapZ:BuildHead()" + e.ToString());
            }
        }

        /// <summary>
        /// Draws the footer: a label, the firm name from vfu.NumeFirma, a fixed text line and a
        /// trailing dot. It returns true without drawing anything when the cursor is within 50
        /// units of page_bottom and vfu.AutoPageBreak is set, and false otherwise, including when
        /// an exception is logged.
        /// </summary>
        private bool BuildFoot()
        {
            try
            {
                // Threshold example on the narrow band: 240 - 50 = 190, so py 195 meets the test
                // while py 150 does not.
                if (py >= page_bottom - 50)
                {
                    if (vfu.AutoPageBreak) return true;
                }
                GoNextLine(20);

                // Label and firm name sit 13 units apart, followed by a 25-unit gap before the
                // fixed line and 30 more before the final dot.
                mypage.DrawString("Unitatea: ", Font_8N, brush, page_left, py);
                GoNextLine(13);
                mypage.DrawString(vfu.NumeFirma, Font_9N, brush, page_left, py);
                GoNextLine(25);

                mypage.DrawString("Sample Lounge // www.pos-vendor.example", Font_8N, brush, page_left, py);

                GoNextLine(30);
                mypage.DrawString(".", Font_8N, brush, page_left, py);
                return false;
            }
            catch (Exception e)
            {
                mylog.LogMessage("PrintZ:BuildFoot()" + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Draws the orders section. For each employee row of the grid that has orders in this Z,
        /// it prints billiard product totals, a per-group breakdown walked down to each product
        /// price, and that employee's return, protocol and discount figures. Along the way it adds
        /// into total_retur, total_protocol and total_discount, the recomputed figure t_pt_z, and
        /// the per-group slots, all printed at the end beside the Z totals. Any exception stops the
        /// section and is logged; what was already drawn stays on the page.
        /// </summary>
        private bool BuildListaVanzariComenzi()
        {
            // li numbers grid rows from 1. Once li exceeds products_printed, printmyrow turns true
            // and stays true, so only rows before that count are skipped; after OnBeginPrint the
            // count is 0 and every row is handled.
            int li = 0;
            bool printmyrow = false;
            // Detailed mode adds three lines per product price, plus a marker line when that price
            // has returns or protocol.
            bool lDetaliat = vfu.SET_Bar_Zdetailat();

            // Recomputed sum of every product price line across all employees, each line rounded
            // to 2 places before it is added. It is printed near the end for comparison with
            // Total(1).
            decimal t_pt_z = 0;

            // Parallel arrays, one slot per top-level group position. An empty name marks an
            // unused slot, which the closing list skips.
            string[] ospatari = new string[10];
            decimal[] suma_osp = new decimal[10];

            for (int i = 0; i < 10; i++)
            {
                ospatari[i] = "";
                suma_osp[i] = 0;
            }

            // Incercam sa lucram si in caz ca se treg imprimarea pentru un Z trecut
            try
            {
                for (int ri=0;ri<dgv.Rows.Count;ri++)
                {
                    li++;
                    if (li > products_printed) printmyrow = true;

                    // Rows with a null employee name are skipped before parsing. Int32.Parse on
                    // the next line throws on a null or non-numeric id cell, and that exception
                    // ends the whole section through the outer catch.
                    if (!printmyrow || dgv.Rows[ri].Cells["OspatarColumn"].Value == null) continue;

                    // Lucram cu fiecare linie 
                    int os_id = Int32.Parse(dgv.Rows[ri].Cells["OspatarIdColumn"].Value.ToString());
                    string os_dsc = dgv.Rows[ri].Cells["OspatarColumn"].Value.ToString();

                    // Empty names and the "RETUR" and "PROTOCOL" rows are not treated as
                    // employees: they draw no block and do not advance products_printed.
                    if (os_dsc.Length > 0 && os_dsc != "RETUR" && os_dsc!= "PROTOCOL")
                    {

                        double osp_suma = 0;

                        // SumaColumn text that does not parse counts as 0 for this employee only
                        // instead of aborting the section. Double.Parse follows the current
                        // culture, so the grid text must use its decimal separator.
                        try
                        {
                            osp_suma = Double.Parse(dgv.Rows[ri].Cells["SumaColumn"].Value.ToString());
                        }
                        catch (Exception)
                        {
                            osp_suma = 0;
                        }

                        int hasPrints = 0;
                        IDbCommand myqq = vfdbcon.CreateCommand();
                        // Counts this employee's orders in the Z. Only a nonzero count opens the
                        // employee's block.
                        myqq.CommandText = "SELECT COUNT(ID) FROM COMENZI WHERE ZET = "+z_id+" AND ANGAJAT_ID="+os_id;
                        IDataReader myqqdr = myqq.ExecuteReader();
                        if (myqqdr.Read() && !myqqdr.IsDBNull(0))
                        {
                            hasPrints = myqqdr.GetInt32(0);
                        }
                        myqqdr.Close();
                        myqqdr.Dispose();
                        myqq.Dispose();

                        // Employees with no orders in this Z draw nothing, yet still advance
                        // products_printed after this block.
                        if (hasPrints > 0)
                        {
                            GoNextLine(17);
                            mypage.DrawString("===== " + os_dsc + " =========================================", Font_11N, brush, page_left, py);
                            GoNextLine(17);

                            double total_gest = 0;

                            // Billiard product ids come from settings indexes 1 to 3, and an empty
                            // id is skipped. Their totals go into total_gest, which is later
                            // subtracted from the employee's grid sum.
                            for (int i=1;i<=3;i++)
                            {
                                string bil_prodid = vfu.SET_PridIdBiliard(i);
                                if (bil_prodid !="")
                                {
                                    string sqlbl = "SELECT CP.VALOARE_CU_TVA,CP.CANT,CP.COMANDA_ID,C.MASA FROM COMENZI_PROD CP JOIN COMENZI C ON CP.COMANDA_ID=C.ID WHERE CP.PRODID=@prodid AND C.ZET="+z_id+" AND C.ANGAJAT_ID="+os_id;
                                    IDbCommand myblp = vfdbcon.CreateCommand();
                                    myblp.CommandText = sqlbl;
                                    AddParam(myblp, "@prodid", bil_prodid);
                                    IDataReader myblpdr = myblp.ExecuteReader();
                                    double tempblsum = 0;
                                    while (myblpdr.Read())
                                    {
                                        double temp_val = 0;
                                        if (!myblpdr.IsDBNull(0))
                                        {
                                            temp_val = myblpdr.GetDouble(0);
                                        }
                                        double temp_cant = 0;
                                        if (!myblpdr.IsDBNull(1))
                                        {
                                            temp_cant = myblpdr.GetDouble(1);
                                        }
                                        // Adunam totalul la suma pentru biliard
                                        tempblsum = tempblsum + temp_val * temp_cant;
                                    }

                                    tempblsum = Math.Round(tempblsum,2);
                                    total_gest = total_gest + tempblsum;

                                    if (tempblsum>0)
                                    {
                                        // The product name is looked up through vfu; the amount
                                        // goes in a second column at x 110, followed by
                                        // vfu.ExchangeId.
                                        mypage.DrawString("* "+vfu.GetNumeProdus(bil_prodid), Font_8B, brush, page_left, py);
                                        mypage.DrawString("  "+tempblsum.ToString()+" "+vfu.ExchangeId, Font_8N, brush, 110, py);
                                        GoNextLine(15);
                                    }

                                    myblpdr.Close();
                                    myblpdr.Dispose();
                                    myblp.Dispose();
                                }
                            }

                            // Aici facem comanda directa asta doar pana cand separam cu totul produsele
                            IDbCommand mxcmd = vfdbcon.CreateCommand();
                            // Walks two levels: top-level groups (PARENT = 0) by name, then each
                            // one's direct child groups. Products are read only from those child
                            // groups. The readers stay open while nested commands run on the same
                            // connection.
                            mxcmd.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
                            IDataReader thisMXQ = mxcmd.ExecuteReader();
                            // Facem Zuperul
                            int tosp = 0;
                            // tosp indexes the per-group slots and restarts at 0 for each
                            // employee. Because groups come back in the same name order every
                            // time, slot i keeps adding up the same top-level group across
                            // employees. om_tz_disc collects this employee's discount over all
                            // groups.
                            decimal om_tz_disc = 0;
                            while (thisMXQ.Read())
                            {
                                // Per top-level group sums for this employee: value, discount
                                // value, return value and protocol value.
                                decimal thismaster_cant = 0;
                                decimal thismaster_cant_disc = 0;

                                decimal thismaster_cant_return = 0;
                                decimal thismaster_cant_protocol = 0;

                                int pgid = 0;
                                if (!thisMXQ.IsDBNull(0)) pgid = thisMXQ.GetInt32(0);
                                string pgdenumire = "N/A";
                                if (!thisMXQ.IsDBNull(1)) pgdenumire = thisMXQ.GetString(1);

                                // Group heading drawn before its children are read, so a group
                                // with no sales still shows a heading and a zero summary.
                                mypage.DrawString("Gest."+pgdenumire, Font_8B, brush, page_left, py);
                                GoNextLine(15);

                                IDbCommand mxq = vfdbcon.CreateCommand();
                                mxq.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE PARENT ="+pgid+" ORDER BY DENUMIRE";
                                IDataReader thisMXQ2 = mxq.ExecuteReader();

                                while (thisMXQ2.Read())
                                {
                                    int tgid = 0;
                                    if (!thisMXQ2.IsDBNull(0)) tgid = thisMXQ2.GetInt32(0);
                                    string tgdenumire = "N/A";
                                    if (!thisMXQ2.IsDBNull(1)) tgdenumire = thisMXQ2.GetString(1);

                                    // Products of one child group ordered by name. Only the ID,
                                    // NUME and IDM columns are read from each row.
                                    string sqlmaster = "SELECT ID,NUME,BRUT,IDM FROM PRODUSE WHERE GRUP_PRODUS=" + tgid + " ORDER BY NUME";

                                    IDbCommand mxmasterq = vfdbcon.CreateCommand();
                                    mxmasterq.CommandText = sqlmaster;
                                    IDataReader thisMXQ3 = mxmasterq.ExecuteReader();

                                    int line_x = 0;
                                    while(thisMXQ3.Read())
                                    {
                                        line_x++;
                                        string produs_prodid = "";
                                        string produs_nume = "";
                                        int produs_idm = 0;
                                        if (!thisMXQ3.IsDBNull(0)) produs_prodid = thisMXQ3.GetString(0);
                                        if (!thisMXQ3.IsDBNull(1)) produs_nume = thisMXQ3.GetString(1);
                                        if (!thisMXQ3.IsDBNull(3)) produs_idm = thisMXQ3.GetInt32(3);

                                        // Icitam toate aparitiile pentru TVA diferit si le adunam
                                        IDbCommand mtq2 = vfdbcon.CreateCommand();
                                        // Distinct BRUT_ORIG values for this product, employee and
                                        // Z. Each distinct value is handled on its own as the unit
                                        // price tiva, so a product sold at two prices produces two
                                        // sets of lines.
                                        mtq2.CommandText = string.Format("SELECT DISTINCT CP.BRUT_ORIG CP FROM COMENZI_PROD CP JOIN COMENZI C ON(CP.COMANDA_ID = C.ID) WHERE C.ZET = {0} AND CP.PRODID=@prodid AND C.ANGAJAT_ID={1}", z_id, os_id);
                                        AddParam(mtq2, "@prodid", produs_prodid);
                                        IDataReader dr7 = mtq2.ExecuteReader();
                                        while (dr7.Read())
                                        {
                                            decimal tiva = 0;

                                            // TVA 
                                            if (!dr7.IsDBNull(0))
                                            {
                                                tiva = dr7.GetDecimal(0);
                                            }

                                            // Avem pretul pentru TVA
                                            // Cantitate
                                            string sqlz = String.Format("SELECT CANT, DISC_VAL FROM COMENZI_PROD CP JOIN COMENZI C ON(CP.COMANDA_ID = C.ID) WHERE C.ZET = {0} AND CP.PRODID=@prodid AND C.ANGAJAT_ID={1} AND CP.BRUT_ORIG=@tiva", z_id, os_id);
                                            // Quantity and discount at this price: tcant sums CANT
                                            // and disc_val sums CANT x DISC_VAL, with nulls read
                                            // as 0. Example: rows (2, 1.00) and (1, 0) give tcant
                                            // 3 and disc_val 2.00.
                                            IDbCommand mtqz = vfdbcon.CreateCommand();
                                            mtqz.CommandText = sqlz;
                                            AddParam(mtqz, "@prodid", produs_prodid);
                                            AddParam(mtqz, "@tiva", tiva);
                                            IDataReader drz = mtqz.ExecuteReader();
                                            decimal tcant = 0;
                                            decimal disc_val = 0;
                                            while (drz.Read())
                                            {
                                                decimal xcant = 0;

                                                if (!drz.IsDBNull(0))
                                                {
                                                    xcant = drz.GetDecimal(0);
                                                }
                                                decimal xdisc = 0;
                                                if (!drz.IsDBNull(1))
                                                {
                                                    xdisc = drz.GetDecimal(1);
                                                }

                                                tcant = tcant + xcant;
                                                disc_val = disc_val + (xcant * xdisc);
                                            }
                                            drz.Close();
                                            drz.Dispose();
                                            mtqz.Dispose();


                                            // The discount is added before the quantity test
                                            // below, so it counts even when the net quantity at
                                            // this price is zero.
                                            thismaster_cant_disc = thismaster_cant_disc + disc_val;

                                            //Rotunjim la 2 zeci
                                            decimal thiscant_tva = tcant * tiva;
                                            // The value at this price is rounded to 2 places
                                            // before it enters both the group total and t_pt_z.
                                            // Example: 3 x 12.50 = 37.50. Math.Round on decimal
                                            // rounds a midpoint to even, so 2.345 becomes 2.34,
                                            // whereas the Z totals at the end round away from
                                            // zero.
                                            thiscant_tva = Math.Round(thiscant_tva, 2);

                                            thismaster_cant = thismaster_cant + thiscant_tva;
                                            thismaster_cant = Math.Round(thismaster_cant, 2);

                                            t_pt_z = Math.Round(t_pt_z+thiscant_tva, 2);

                                            // Nu contorizam Retur si Protocol la acelasi nivel
                                            if (tcant != 0)
                                            {
                                                // Daca e peste 10
                                                if (tgdenumire.Length > 10)
                                                {
                                                    // Names longer than 10 characters become their first
                                                    // 9 plus a dot, so "ABCDEFGHIJKL" becomes
                                                    // "ABCDEFGHI.". The variable itself changes, so
                                                    // later products in the same child group reuse the
                                                    // already shortened name.
                                                    tgdenumire = tgdenumire.Substring(0, 9) + ".";
                                                }

                                                if (lDetaliat)
                                                {
                                                    mypage.DrawString(tgdenumire + ": " + produs_nume, Font_8N, brush, 5, py);
                                                    GoNextLine(12);

                                                    mypage.DrawString(tcant.ToString() + " x " + tiva.ToString() + " = " + thiscant_tva.ToString(), Font_8N, brush, 5, py);
                                                    GoNextLine(12);

                                                    mypage.DrawString("Din care discount: " + disc_val.ToString(), Font_8N, brush, 5, py);
                                                    GoNextLine(12);
                                                }

                                                decimal xthis_cant_return = 0;

                                                // Retur
                                                string sqlz2 = string.Format("SELECT SUM(CP.CANT) FROM COMENZI_PROD CP JOIN COMENZI C ON(CP.COMANDA_ID = C.ID) WHERE C.ZET = {0} AND CP.PRODID=@prodid AND C.ANGAJAT_ID={1} AND CP.VALOARE_CU_TVA=@tiva AND C.MASA=999", z_id, os_id);
                                                // Return quantity is the SUM(CANT) over orders with
                                                // MASA 999, matched where VALOARE_CU_TVA equals this
                                                // price. With no match SUM yields one null row,
                                                // which leaves the quantity at 0.
                                                IDbCommand mtqz2 = vfdbcon.CreateCommand();
                                                mtqz2.CommandText = sqlz2;
                                                AddParam(mtqz2, "@prodid", produs_prodid);
                                                AddParam(mtqz2, "@tiva", tiva);
                                                IDataReader drz2 = mtqz2.ExecuteReader();
                                                while (drz2.Read())
                                                {

                                                    // Totalul de retur
                                                    if (!drz2.IsDBNull(0))
                                                    {
                                                        xthis_cant_return = drz2.GetDecimal(0);
                                                    }
                                                }
                                                drz2.Close();
                                                drz2.Dispose();
                                                mtqz2.Dispose();

                                                // Turned into a value with this price. Example: 2
                                                // returned at 12.50 adds 25.00 to the group's return
                                                // figure.
                                                thismaster_cant_return = thismaster_cant_return + (xthis_cant_return*tiva);

                                                decimal xthis_cant_protocol = 0;

                                                // Protocol
                                                string sqlz3 = string.Format("SELECT SUM(CP.CANT) FROM COMENZI_PROD CP JOIN COMENZI C ON(CP.COMANDA_ID = C.ID) WHERE C.ZET = {0} AND CP.PRODID=@prodid AND C.ANGAJAT_ID={1} AND CP.VALOARE_CU_TVA=@tiva AND C.MASA=1000", z_id, os_id);
                                                // Same query as the return one, but summing over
                                                // orders with MASA 1000 for the protocol quantity.
                                                IDbCommand mtqz3 = vfdbcon.CreateCommand();
                                                mtqz3.CommandText = sqlz3;
                                                AddParam(mtqz3, "@prodid", produs_prodid);
                                                AddParam(mtqz3, "@tiva", tiva);
                                                IDataReader drz3 = mtqz3.ExecuteReader();
                                                while (drz3.Read())
                                                {
                                                    // Totalul de Protocol
                                                    if (!drz3.IsDBNull(0))
                                                    {
                                                        xthis_cant_protocol = drz3.GetDecimal(0);
                                                    }
                                                }
                                                drz3.Close();
                                                drz3.Dispose();
                                                mtqz3.Dispose();

                                                // Totalul de Protocol
                                                thismaster_cant_protocol = thismaster_cant_protocol + (xthis_cant_protocol*tiva);

                                                // Daca au retur sau protocol, trecem
                                                if (xthis_cant_return != 0 || xthis_cant_protocol != 0)
                                                {
                                                    // Retur Protocol
                                                    if (lDetaliat)
                                                    {
                                                        // The marker lists only the nonzero kinds, in the
                                                        // smallest font. Example: return 2 and protocol 0
                                                        // gives "!  RETUR: 2".
                                                        string extrai = "! ";
                                                        if (xthis_cant_return != 0)
                                                        {
                                                            extrai = extrai + " RETUR: " + xthis_cant_return;
                                                        }
                                                        if (xthis_cant_protocol != 0)
                                                        {
                                                            extrai = extrai + " PROTOCOL: " + xthis_cant_protocol;
                                                        }

                                                        mypage.DrawString(extrai, Font_6N, brush, 5, py);
                                                        GoNextLine(12);
                                                    }
                                                }
                                            }
                                        }
                                        dr7.Close();
                                        dr7.Dispose();
                                        mtq2.Dispose();
                                    }
                                    thisMXQ3.Close();
                                    thisMXQ3.Dispose();
                                    mxmasterq.Dispose();
                                }
                                thisMXQ2.Close();
                                thisMXQ2.Dispose();
                                mxq.Dispose();

                                // Adunam la cel general
                                om_tz_disc = om_tz_disc + thismaster_cant_disc;

                                // Group names are cut to 10 characters here without a dot, unlike
                                // child names. Only the value was rounded while summing; discount,
                                // return and protocol print as accumulated.
                                if (pgdenumire.Length > 10) pgdenumire = pgdenumire.Substring(0,10);
                                mypage.DrawString("Total gest. " + pgdenumire + ": " + thismaster_cant.ToString(), Font_8N, brush, 5, py);
                                GoNextLine(15);
                                mypage.DrawString("din care ", Font_6N, brush, 5, py);
                                GoNextLine(12);
                                mypage.DrawString("-Discount: " + thismaster_cant_disc, Font_8N, brush, 12, py);
                                GoNextLine(12);
                                mypage.DrawString("-Retur: " + thismaster_cant_return, Font_8N, brush, 12, py);
                                GoNextLine(12);
                                mypage.DrawString("-Protocol: " + thismaster_cant_protocol, Font_8N, brush, 12, py);
                                GoNextLine(12);
                                mypage.DrawString("--------------------------------------", Font_8N, brush, 5, py);
                                GoNextLine(15);

                                // The arrays start with 10 slots and grow, one per top-level group in name order.
                                if (tosp >= ospatari.Length)
                                {
                                    Array.Resize(ref ospatari, tosp + 1);
                                    Array.Resize(ref suma_osp, tosp + 1);
                                }
                                // The shortened name is stored, so the closing list shows the
                                // 10-character form. Each employee writes the same name again
                                // while the value keeps adding.
                                ospatari[tosp] = pgdenumire;
                                suma_osp[tosp] = suma_osp[tosp] + thismaster_cant;
                                tosp++;
                            }
                            thisMXQ.Close();
                            thisMXQ.Dispose();
                            mxcmd.Dispose();

                            // Cu retur
                            IDbCommand myretur = vfdbcon.CreateCommand();
                            // Employee-wide return and protocol values over all products, each
                            // summed as price x quantity for MASA 999 and 1000 orders. These
                            // figures, not the per-group ones, feed total_retur and
                            // total_protocol.
                            decimal xt_retur = 0;
                            myretur.CommandText = "SELECT SUM(CP.VALOARE_CU_TVA * CP.CANT) FROM COMENZI_PROD CP JOIN COMENZI C ON(CP.COMANDA_ID = C.ID) WHERE C.ZET = " + z_id + " AND C.MASA=999 AND C.ANGAJAT_ID="+os_id;
                            IDataReader myretdr = myretur.ExecuteReader();
                            while (myretdr.Read())
                            {
                                if (!myretdr.IsDBNull(0))
                                {
                                    xt_retur = myretdr.GetDecimal(0);
                                    total_retur = total_retur + (double)xt_retur;
                                }
                            }
                            myretdr.Close();
                            myretdr.Dispose();
                            myretur.Dispose();

                            // Cu protocol
                            myretur = vfdbcon.CreateCommand();
                            decimal xt_protocol = 0;
                            myretur.CommandText = "SELECT SUM(CP.VALOARE_CU_TVA * CP.CANT) FROM COMENZI_PROD CP JOIN COMENZI C ON(CP.COMANDA_ID = C.ID) WHERE C.ZET = " + z_id + " AND C.MASA=1000 AND C.ANGAJAT_ID="+os_id;
                            myretdr = myretur.ExecuteReader();
                            while (myretdr.Read())
                            {
                                if (!myretdr.IsDBNull(0))
                                {
                                    xt_protocol = myretdr.GetDecimal(0);
                                    total_protocol = total_protocol + (double)xt_protocol;
                                }
                            }
                            myretdr.Close();
                            myretdr.Dispose();
                            myretur.Dispose();

                            total_discount = total_discount + (double)om_tz_disc;

                            // The employee's grid sum minus the billiard total, rounded to 2
                            // places. Example: 250.00 - 28.00 = 222.00.
                            double fara_comenzi = Math.Round(osp_suma - total_gest,2);

                            mypage.DrawString("TOTAL COMENZI(fara jocuri, toate gest.)", Font_8B, brush, page_left, py);
                            GoNextLine(15);
                            mypage.DrawString("  " + fara_comenzi.ToString() + " " + vfu.ExchangeId, Font_8N, brush, 80, py);
                            GoNextLine(15);

                            mypage.DrawString("Din Care", Font_6N, brush, page_left, py);
                            GoNextLine(12);
                            mypage.DrawString("-Discount: " + Math.Round(om_tz_disc,2), Font_8N, brush, 15, py);
                            GoNextLine(12);
                            mypage.DrawString("-Retur: " + Math.Round(xt_retur, 2), Font_8N, brush, 15, py);
                            GoNextLine(12);
                            mypage.DrawString("-Protocol: " + Math.Round(xt_protocol, 2), Font_8N, brush, 15, py);
                            GoNextLine(12);
                        }
                        // end if has prints
                        products_printed += 1;

                    }
                }
                // Printed once after all employees. Placing t_pt_z above Total(1) lets the reader
                // compare the recomputed line sum with the stored Z value.
                mypage.DrawString("Total recalculat (verificare)", Font_8B, brush, page_left, py);
                GoNextLine(15);
                mypage.DrawString("** " + t_pt_z + " **", Font_8B, brush, page_left, py);
                GoNextLine(15);

                mypage.DrawString("#################################", Font_8N, brush, 5, py);
                GoNextLine(12);

                // Walks every slot, including any added by resizing. Initial slots that were never
                // filled still hold "" and are skipped.
                for (int i=0;i<ospatari.Length; i++)
                {
                    if (ospatari[i]!="")
                    {
                       mypage.DrawString(ospatari[i], Font_8N, brush, 5, py);
                       mypage.DrawString(Math.Round(suma_osp[i],2).ToString(), Font_8N, brush, 100, py);
                       GoNextLine(12);
                    }
                }

                // Rounded half away from zero, so an exact midpoint such as 0.125 becomes 0.13.
                // These doubles were summed from decimal query results converted one at a time.
                total_retur = Math.Round(total_retur, 2, MidpointRounding.AwayFromZero);
                total_protocol = Math.Round(total_protocol, 2, MidpointRounding.AwayFromZero);
                total_discount = Math.Round(total_discount, 2, MidpointRounding.AwayFromZero);

                // Total(1) is total_z from BuildHead, printed as read from RAP_Z.
                mypage.DrawString("Total(1): " + total_z + " "+ vfu.ExchangeId, Font_11B, brush, page_left, py);
                GoNextLine(20);
                mypage.DrawString("Din Care", Font_6N, brush, page_left, py);
                GoNextLine(12);
                mypage.DrawString("# Discount: " + total_discount + " " + vfu.ExchangeId, Font_9N, brush, page_left, py);
                GoNextLine(15);
                mypage.DrawString("# Retur: " + total_retur + " " + vfu.ExchangeId, Font_9N, brush, page_left, py);
                GoNextLine(15);
                mypage.DrawString("# Protocol: " + total_protocol + " " + vfu.ExchangeId, Font_9N, brush, page_left, py);
                GoNextLine(15);

                // Total(2) = total_z - returns - protocol - discount. Example: 1000 - 20 - 15 - 5
                // = 960.
                double grand_z2 = total_z - total_retur - total_protocol - total_discount;
                mypage.DrawString("Total(2) : " + grand_z2 + " " + vfu.ExchangeId, Font_11B, brush, page_left, py);
                GoNextLine(20);
                mypage.DrawString("(fara disc,retur,protocol)", Font_6N, brush, page_left, py);
                GoNextLine(20);

                mypage.DrawString("TOTALUL NU INCLUDE BACSISUL!", Font_11B, brush, page_left, py);
                GoNextLine(20);

                return false;
            }
            catch (Exception e)
            {
                mylog.LogMessage("PrintMasaZ:PrintMasa" + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Draws the fiscal receipts section from BON_FISCAL rows linked to this Z through ZBAR. It
        /// prints the first and last receipt time, then the overall count and value with a line per
        /// positive payment type, then the same block per POS number and per employee with tips,
        /// and finally the value per VAT rate. Each block comes from one aggregate query, and a
        /// block whose receipt count is 0 is not drawn. Any exception ends the section and is
        /// logged.
        /// </summary>
        private bool BuildListaVanzariFiscal()
        {
            // x position of the value column beside each label.
            int xa = 120;
            bool lDetaliat = vfu.SET_Bar_Zdetailat();
            // vector de stocare ospatar
            string[] ospatari = new string[10];
            decimal[] suma_osp = new decimal[10];

            for (int i = 0; i < 10; i++)
            {
                ospatari[i] = "";
                suma_osp[i] = 0;
            }

            // Incercam sa lucram si in caz ca se treg imprimarea pentru un Z trecut
            try
            {
                // Defaults apply when the Z has no receipts: both times become the current time
                // and maxpos becomes 1, so the POS loop still runs once and finds nothing.
                DateTime dtm2 = DateTime.Now;
                DateTime dtm3 = DateTime.Now;
                int maxpos = 1;
                // Bonurile fiscale general
                IDbCommand myq5 = vfdbcon.CreateCommand();
                myq5.CommandText = "SELECT min(DATA_ADD), max(DATA_ADD),max(POSNR) FROM BON_FISCAL WHERE ZBAR = " + z_id;
                IDataReader thisMXQ5 = myq5.ExecuteReader();

                if (thisMXQ5.Read())
                {
                    if (!thisMXQ5.IsDBNull(0)) dtm2 = thisMXQ5.GetDateTime(0);
                    if (!thisMXQ5.IsDBNull(1)) dtm3 = thisMXQ5.GetDateTime(1);
                    if (!thisMXQ5.IsDBNull(2)) maxpos = thisMXQ5.GetInt32(2);
                }
                thisMXQ5.Close();
                thisMXQ5.Dispose();
                myq5.Dispose();
                //  Prima si ultima factura
                mypage.DrawString("Primul BF", Font_8N, brush, 5, py);
                // Times use the client's short date format from vfu.
                mypage.DrawString(dtm2.ToString(vfu.shortclientdateformat), Font_8N, brush, xa, py);
                GoNextLine(12);

                mypage.DrawString("Ultimul BF", Font_8N, brush, 5, py);
                mypage.DrawString(dtm3.ToString(vfu.shortclientdateformat), Font_8N, brush, xa, py);
                GoNextLine(16);

                mypage.DrawString("Total Vanzari ", Font_12N, brush, 5, py);
                GoNextLine(16);

                mypage.DrawString("#===================================================================", Font_8B, brush, 5, py);
                GoNextLine(12);

                // Bonuri fiscale total per Z
                IDbCommand myq13 = vfdbcon.CreateCommand();
                // One aggregate row holds the count, the total value and a sum per payment column.
                // With no receipts COUNT is 0 and every SUM is null, so all fields stay 0 and the
                // block below is skipped.
                string sql13 = "SELECT COUNT(ID),SUM(VALOARE_CU_TVA),SUM(CASH),SUM(CARD),SUM(CEC),SUM(TICHET),SUM(PROTOCOL),SUM(PUNCTE),SUM(HOTEL) FROM BON_FISCAL WHERE ZBAR=" + z_id;
                myq13.CommandText = sql13;
                IDataReader thisMXQ13 = myq13.ExecuteReader();

                int tInvCount = 0;
                decimal tBonVal = 0;
                decimal tBonCash = 0;
                decimal tBonCard = 0;
                decimal tBonCec = 0;
                decimal tBonTichet = 0;
                decimal tBonProtocol = 0;
                decimal tBonPuncte = 0;
                decimal tBonHotel = 0;

                if (thisMXQ13.Read())
                {
                    if (!thisMXQ13.IsDBNull(0)) tInvCount = thisMXQ13.GetInt32(0);
                    if (!thisMXQ13.IsDBNull(1)) tBonVal = thisMXQ13.GetDecimal(1);
                    if (!thisMXQ13.IsDBNull(2)) tBonCash = thisMXQ13.GetDecimal(2);
                    if (!thisMXQ13.IsDBNull(3)) tBonCard = thisMXQ13.GetDecimal(3);
                    if (!thisMXQ13.IsDBNull(4)) tBonCec = thisMXQ13.GetDecimal(4);
                    if (!thisMXQ13.IsDBNull(5)) tBonTichet = thisMXQ13.GetDecimal(5);
                    if (!thisMXQ13.IsDBNull(6)) tBonProtocol = thisMXQ13.GetDecimal(6);
                    if (!thisMXQ13.IsDBNull(7)) tBonPuncte = thisMXQ13.GetDecimal(7);
                    if (!thisMXQ13.IsDBNull(8)) tBonHotel = thisMXQ13.GetDecimal(8);
                }
                thisMXQ13.Close();
                thisMXQ13.Dispose();
                myq13.Dispose();

                // Count and total value always show inside the block. Each payment line appears
                // only for a positive sum, and the cash line is bold with a one-unit taller step.
                // Amounts are formatted by vfuvf.DoubleToString.
                if (tInvCount > 0)
                {
                    mypage.DrawString("Total bonuri:", Font_11N, brush, 5, py);
                    mypage.DrawString(tInvCount.ToString(), Font_11N, brush, xa, py);
                    GoNextLine(15);

                    mypage.DrawString("Total valoare:", Font_11N, brush, 5, py);
                    mypage.DrawString(vfuvf.DoubleToString(tBonVal, false), Font_11N, brush, xa, py);
                    GoNextLine(15);

                    if (tBonCash > 0)
                    {
                        mypage.DrawString("Numerar:", Font_11B, brush, 5, py);
                        mypage.DrawString(vfuvf.DoubleToString(tBonCash, false), Font_11B, brush, xa, py);
                        GoNextLine(16);
                    }

                    if (tBonCard > 0)
                    {
                        mypage.DrawString("Card:", Font_11N, brush, 5, py);
                        mypage.DrawString(vfuvf.DoubleToString(tBonCard, false), Font_11N, brush, xa, py);
                        GoNextLine(15);
                    }

                    if (tBonCec > 0)
                    {
                        mypage.DrawString("Virament:", Font_11N, brush, 5, py);
                        mypage.DrawString(vfuvf.DoubleToString(tBonCec, false), Font_11N, brush, xa, py);
                        GoNextLine(15);
                    }

                    if (tBonTichet > 0)
                    {
                        mypage.DrawString("Tichet:", Font_11N, brush, 5, py);
                        mypage.DrawString(vfuvf.DoubleToString(tBonTichet, false), Font_11N, brush, xa, py);
                        GoNextLine(15);
                    }

                    if (tBonProtocol > 0)
                    {
                        mypage.DrawString("Protocol:", Font_11N, brush, 5, py);
                        mypage.DrawString(vfuvf.DoubleToString(tBonProtocol, false), Font_11N, brush, xa, py);
                        GoNextLine(15);
                    }

                    if (tBonPuncte > 0)
                    {
                        mypage.DrawString("Puncte:", Font_11N, brush, 5, py);
                        mypage.DrawString(vfuvf.DoubleToString(tBonPuncte, false), Font_11N, brush, xa, py);
                        GoNextLine(15);
                    }

                    if (tBonHotel > 0)
                    {
                        mypage.DrawString("Pe camera:", Font_11N, brush, 5, py);
                        mypage.DrawString(vfuvf.DoubleToString(tBonHotel, false), Font_11N, brush, xa, py);
                        GoNextLine(15);
                    }
                }
                GoNextLine(30);
                // Bonuri fiscale total per Z pentru fiecare POS
                mypage.DrawString("Raport pe POS ", Font_12N, brush, 5, py);
                GoNextLine(16);

                // Queries each POS number from 1 up to the highest POSNR in this Z separately, and
                // a number without receipts draws nothing. Example: maxpos 3 with receipts on POS
                // 1 and 3 prints two blocks.
                for (int i3=1;i3<=maxpos;i3++)
                {
                    IDbCommand myq13a = vfdbcon.CreateCommand();
                    string sql13a = "SELECT COUNT(ID),SUM(VALOARE_CU_TVA),SUM(CASH),SUM(CARD),SUM(CEC),SUM(TICHET),SUM(PROTOCOL),SUM(PUNCTE),SUM(HOTEL) FROM BON_FISCAL WHERE ZBAR=" + z_id+" AND POSNR="+i3;
                    myq13a.CommandText = sql13a;
                    IDataReader thisMXQ13a = myq13a.ExecuteReader();

                    // Cleared before each read, so a POS whose query returns no row cannot show
                    // the previous POS's figures.
                    tInvCount = 0;
                    tBonVal = 0;
                    tBonCash = 0;
                    tBonCard = 0;
                    tBonCec = 0;
                    tBonTichet = 0;
                    tBonProtocol = 0;
                    tBonPuncte = 0;
                    tBonHotel = 0;


                    if (thisMXQ13a.Read())
                    {
                        if (!thisMXQ13a.IsDBNull(0)) tInvCount = thisMXQ13a.GetInt32(0);
                        if (!thisMXQ13a.IsDBNull(1)) tBonVal = thisMXQ13a.GetDecimal(1);
                        if (!thisMXQ13a.IsDBNull(2)) tBonCash = thisMXQ13a.GetDecimal(2);
                        if (!thisMXQ13a.IsDBNull(3)) tBonCard = thisMXQ13a.GetDecimal(3);
                        if (!thisMXQ13a.IsDBNull(4)) tBonCec = thisMXQ13a.GetDecimal(4);
                        if (!thisMXQ13a.IsDBNull(5)) tBonTichet = thisMXQ13a.GetDecimal(5);
                        if (!thisMXQ13a.IsDBNull(6)) tBonProtocol = thisMXQ13a.GetDecimal(6);
                        if (!thisMXQ13a.IsDBNull(7)) tBonPuncte = thisMXQ13a.GetDecimal(7);
                        if (!thisMXQ13a.IsDBNull(8)) tBonHotel = thisMXQ13a.GetDecimal(8);
                    }
                    thisMXQ13a.Close();
                    thisMXQ13a.Dispose();
                    myq13a.Dispose();

                    if (tInvCount>0)
                    {
                        mypage.DrawString("#===================================================================", Font_8N, brush, 5, py);
                        GoNextLine(12);
                        // POS header line, drawn only for POS numbers that have receipts in this
                        // Z.
                        mypage.DrawString("# POS "+i3, Font_8B, brush, 5, py);
                        GoNextLine(15);

                        mypage.DrawString("Total bonuri:", Font_11N, brush, 5, py);
                        mypage.DrawString(tInvCount.ToString(), Font_11N, brush, xa, py);
                        GoNextLine(15);

                        mypage.DrawString("Total valoare:", Font_11N, brush, 5, py);
                        mypage.DrawString(vfuvf.DoubleToString(tBonVal, false), Font_11N, brush, xa, py);
                        GoNextLine(15);

                        if (tBonCash > 0)
                        {
                            mypage.DrawString("Numerar:", Font_11B, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(tBonCash, false), Font_11B, brush, xa, py);
                            GoNextLine(16);
                        }

                        if (tBonCard > 0)
                        {
                            mypage.DrawString("Card:", Font_11N, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(tBonCard, false), Font_11N, brush, xa, py);
                            GoNextLine(15);
                        }

                        if (tBonCec > 0)
                        {
                            mypage.DrawString("Virament:", Font_11N, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(tBonCec, false), Font_11N, brush, xa, py);
                            GoNextLine(15);
                        }

                        if (tBonTichet > 0)
                        {
                            mypage.DrawString("Tichet:", Font_11N, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(tBonTichet, false), Font_11N, brush, xa, py);
                            GoNextLine(15);
                        }

                        if (tBonProtocol > 0)
                        {
                            mypage.DrawString("Protocol:", Font_11N, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(tBonProtocol, false), Font_11N, brush, xa, py);
                            GoNextLine(15);
                        }

                        if (tBonPuncte > 0)
                        {
                            mypage.DrawString("Puncte:", Font_11N, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(tBonPuncte, false), Font_11N, brush, xa, py);
                            GoNextLine(15);
                        }

                        if (tBonHotel > 0)
                        {
                            mypage.DrawString("Pe camera:", Font_11N, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(tBonHotel, false), Font_11N, brush, xa, py);
                            GoNextLine(15);
                        }
                    }
                }

                GoNextLine(30);
                // Per angajat
                mypage.DrawString("Raport pe angajat", Font_12N, brush, 5, py);
                GoNextLine(16);

                // Every employee in ANGAJAT, ordered by name, is checked against this Z's
                // receipts, and employees without receipts are skipped. The employee reader stays
                // open while the per-employee commands run.
                FbCommand t_ang_cmd = vfdbcon.CreateCommand();
                t_ang_cmd.CommandText = "SELECT ID, NUME FROM ANGAJAT ORDER BY NUME";
                IDataReader t_ang_cmddr = t_ang_cmd.ExecuteReader();
                while (t_ang_cmddr.Read())
                {
                    int ide = -1;
                    string nume = "";
                    if (!t_ang_cmddr.IsDBNull(0)) ide = t_ang_cmddr.GetInt32(0);
                    if (!t_ang_cmddr.IsDBNull(1)) nume = t_ang_cmddr.GetString(1);

                    IDbCommand myq13a = vfdbcon.CreateCommand();
                    string sql13a = "SELECT COUNT(ID),SUM(VALOARE_CU_TVA),SUM(CASH),SUM(CARD),SUM(CEC),SUM(TICHET),SUM(PROTOCOL),SUM(PUNCTE),SUM(HOTEL) FROM BON_FISCAL WHERE ZBAR=" + z_id + " AND ANGAJAT_ID=" + ide;
                    myq13a.CommandText = sql13a;
                    IDataReader thisMXQ13a = myq13a.ExecuteReader();

                    tInvCount = 0;
                    tBonVal = 0;
                    tBonCash = 0;
                    tBonCard = 0;
                    tBonCec = 0;
                    tBonTichet = 0;
                    tBonProtocol = 0;
                    tBonPuncte = 0;
                    tBonHotel = 0;


                    if (thisMXQ13a.Read())
                    {
                        if (!thisMXQ13a.IsDBNull(0)) tInvCount = thisMXQ13a.GetInt32(0);
                        if (!thisMXQ13a.IsDBNull(1)) tBonVal = thisMXQ13a.GetDecimal(1);
                        if (!thisMXQ13a.IsDBNull(2)) tBonCash = thisMXQ13a.GetDecimal(2);
                        if (!thisMXQ13a.IsDBNull(3)) tBonCard = thisMXQ13a.GetDecimal(3);
                        if (!thisMXQ13a.IsDBNull(4)) tBonCec = thisMXQ13a.GetDecimal(4);
                        if (!thisMXQ13a.IsDBNull(5)) tBonTichet = thisMXQ13a.GetDecimal(5);
                        if (!thisMXQ13a.IsDBNull(6)) tBonProtocol = thisMXQ13a.GetDecimal(6);
                        if (!thisMXQ13a.IsDBNull(7)) tBonPuncte = thisMXQ13a.GetDecimal(7);
                        if (!thisMXQ13a.IsDBNull(8)) tBonHotel = thisMXQ13a.GetDecimal(8);
                    }
                    thisMXQ13a.Close();
                    thisMXQ13a.Dispose();
                    myq13a.Dispose();

                    if (tInvCount > 0)
                    {
                        mypage.DrawString("#===================================================================", Font_8B, brush, 5, py);
                        GoNextLine(12);
                        // Employee block header with the name from ANGAJAT, drawn in the same
                        // payment layout as the totals and POS blocks.
                        mypage.DrawString("# " + nume, Font_8B, brush, 5, py);
                        GoNextLine(15);

                        mypage.DrawString("Total bonuri:", Font_11N, brush, 5, py);
                        mypage.DrawString(tInvCount.ToString(), Font_11N, brush, xa, py);
                        GoNextLine(15);

                        mypage.DrawString("Total valoare:", Font_11N, brush, 5, py);
                        mypage.DrawString(vfuvf.DoubleToString(tBonVal, false), Font_11N, brush, xa, py);
                        GoNextLine(15);

                        if (tBonCash > 0)
                        {
                            mypage.DrawString("Numerar:", Font_11B, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(tBonCash, false), Font_11B, brush, xa, py);
                            GoNextLine(16);
                        }

                        if (tBonCard > 0)
                        {
                            mypage.DrawString("Card:", Font_11N, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(tBonCard, false), Font_11N, brush, xa, py);
                            GoNextLine(15);
                        }

                        if (tBonCec > 0)
                        {
                            mypage.DrawString("Virament:", Font_11N, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(tBonCec, false), Font_11N, brush, xa, py);
                            GoNextLine(15);
                        }

                        if (tBonTichet > 0)
                        {
                            mypage.DrawString("Tichet:", Font_11N, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(tBonTichet, false), Font_11N, brush, xa, py);
                            GoNextLine(15);
                        }

                        if (tBonProtocol > 0)
                        {
                            mypage.DrawString("Protocol:", Font_11N, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(tBonProtocol, false), Font_11N, brush, xa, py);
                            GoNextLine(15);
                        }

                        if (tBonPuncte > 0)
                        {
                            mypage.DrawString("Puncte:", Font_11N, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(tBonPuncte, false), Font_11N, brush, xa, py);
                            GoNextLine(15);
                        }

                        if (tBonHotel > 0)
                        {
                            mypage.DrawString("Pe camere:", Font_11N, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(tBonHotel, false), Font_11N, brush, xa, py);
                            GoNextLine(15);
                        }

                        // Total Bacsis
                        IDbCommand t_bac13 = vfdbcon.CreateCommand();
                        // Tip amount is the sum of VALOARE_CU_TVA over receipt lines whose product
                        // is vfu.codprodus_bacsis, for this employee and Z. Unlike the VAT query,
                        // it does not multiply by CANT. It shows only when positive.
                        string t_bac_sql = "SELECT SUM(BFP.VALOARE_CU_TVA) FROM BON_FISCAL_PROD BFP JOIN BON_FISCAL BF ON BFP.BON_ID = BF.ID "+
                            "WHERE BF.ZBAR=" + z_id + " AND BFP.PRODID=@prodid AND BF.ANGAJAT_ID=" + ide;
                        t_bac13.CommandText = t_bac_sql;
                        AddParam(t_bac13, "@prodid", vfu.codprodus_bacsis);
                        IDataReader t_bac13dr = t_bac13.ExecuteReader();
                        decimal total_bacsis = 0;
                        if (t_bac13dr.Read()&&!t_bac13dr.IsDBNull(0))
                        {
                            total_bacsis = t_bac13dr.GetDecimal(0);
                        }
                        t_bac13dr.Close();
                        t_bac13dr.Dispose();
                        t_bac13.Dispose();

                        if (total_bacsis > 0)
                        {
                            mypage.DrawString("Bacsis:", Font_11N, brush, 5, py);
                            mypage.DrawString(vfuvf.DoubleToString(total_bacsis, false), Font_11N, brush, xa, py);
                            GoNextLine(19);
                        }

                    }
                }

                GoNextLine(30);
                mypage.DrawString("Raport dupa TVA", Font_12N, brush, 5, py);
                GoNextLine(16);

                mypage.DrawString("#===================================================================", Font_8B, brush, 5, py);
                GoNextLine(12);

                // One line per VAT rate from TVA, in rate order: the receipt-line value (price x
                // quantity) for this Z with that TVA_ID. Rates whose sum is zero are skipped,
                // negative sums still print, and names are cut to 10 characters.
                FbCommand myq6a = vfdbcon.CreateCommand();
                myq6a.CommandText = "SELECT ID, TVA_NAME,TVA_VAL FROM TVA ORDER BY TVA_VAL";
                IDataReader thisMXQ6a = myq6a.ExecuteReader();
                while (thisMXQ6a.Read())
                {
                    int ide = -1;
                    string nume = "";
                    decimal tax_perc = 0;
                    decimal tax_amount = 0;
                    if (!thisMXQ6a.IsDBNull(0)) ide = thisMXQ6a.GetInt32(0);
                    if (!thisMXQ6a.IsDBNull(1)) nume = thisMXQ6a.GetString(1);
                    if (!thisMXQ6a.IsDBNull(2)) tax_perc = thisMXQ6a.GetDecimal(2);

                    IDbCommand myq13a = vfdbcon.CreateCommand();
                    string sql13a = "SELECT SUM(BFP.VALOARE_CU_TVA*BFP.CANT) FROM BON_FISCAL_PROD BFP JOIN BON_FISCAL BF ON BFP.BON_ID = BF.ID WHERE (BF.ZBAR=" + z_id + " AND BFP.TVA_ID="+ide+")";
                    myq13a.CommandText = sql13a;
                    IDataReader thisMXQ13a = myq13a.ExecuteReader();

                    if (thisMXQ13a.Read())
                    {
                        if (!thisMXQ13a.IsDBNull(0)) tax_amount = thisMXQ13a.GetDecimal(0);
                    }
                    thisMXQ13a.Close();
                    thisMXQ13a.Dispose();
                    myq13a.Dispose();

                    if (tax_amount != 0)
                    {
                        if (nume.Length > 10) nume = nume.Substring(0, 10);
                        // Label combines the rate name with its percentage, e.g. a name "A" at
                        // rate 19 prints "A 19%: ".
                        mypage.DrawString(nume+" "+tax_perc+"%: ", Font_11N, brush, 5, py);
                        mypage.DrawString(vfuvf.DoubleToString(tax_amount, false), Font_11N, brush, xa, py);
                        GoNextLine(19);
                    }
                }

                // Spacing and an end marker close the fiscal section before BuildFoot draws the
                // footer below it.
                GoNextLine(2);

                GoNextLine(15);

                mypage.DrawString("-=SFARSIT LISTARE=-", Font_8N, brush, 5, py);
                GoNextLine(12);
                GoNextLine(12);

                GoNextLine(15);
                return false;
            }
            catch (Exception e)
            {
                mylog.LogMessage("PrintMasaZ:PrintMasa" + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Drives the two-page sequence and returns whether another page follows. The first call
        /// draws the orders section unless ztip is "bf", moves to "bonuri" and returns true. The
        /// second call draws the fiscal section unless ztip is "comenzi", moves to "final", clears
        /// products_printed, sets all_products_printed and returns false. So each job has two
        /// pages, and one is blank when ztip selects a single section. Later calls draw nothing and
        /// return false.
        /// </summary>
        private bool BuildContent()
        {
            bool xattempt = false;
            if (!all_products_printed)
            {
                if (printzone == "comenzi")
                {
                    if (ztip!="bf")
                    {
                        BuildHead();
                        BuildListaVanzariComenzi();
                        BuildFoot();
                    }
                    // Na si la resetam pentru a merge sa print;am mai departe
                    all_products_printed = false;
                    printzone = "bonuri";
                    return true;
                }
                else
                {
                    if (printzone == "bonuri")
                    {
                        if (ztip != "comenzi")
                        {
                            BuildHead();
                            BuildListaVanzariFiscal();
                            BuildFoot();
                        }
                        // Na si la resetam pentru a merge sa print;am mai departe
                        all_products_printed = false;
                        printzone = "final";
                        xattempt = false;
                    }
                }
                if (xattempt) return xattempt;
                products_printed = 0;
                all_products_printed = true;
            }
            return false;
        }


        /// <summary>
        /// Page handler: resets the cursor to page_top, exposes this page's Graphics through mypage
        /// for the Build methods, and turns BuildContent's result into HasMorePages. That makes the
        /// print system call it again for the fiscal page and stop after it. mypage is valid only
        /// during this callback.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            py = page_top;
            page_number++;
            mypage = e.Graphics;
            if (BuildContent())
            {
                e.HasMorePages = true;
                return;
            }
            else
            {
                e.HasMorePages = false;
                return;
            }
        }

        public void SetupPage()
        {
        }

        /// <summary>
        /// Runs at the start of every job, preview or real print, putting the section state back to
        /// the orders page and the shared totals to zero. Without it, the print that follows a
        /// preview would start at "final" with all_products_printed set and draw nothing.
        /// </summary>
        private void OnBeginPrint(object sender, PrintEventArgs e)
        {
            printzone = "comenzi";
            products_printed = 0;
            all_products_printed = false;
            page_number = 0;
            total_retur = 0;
            total_protocol = 0;
            total_discount = 0;
        }

        // Aici avem functiile de printare
        public string PrintDocument(DataGridView dgv, int z_id , bool pprew)
        {
            // Stores the grid and Z id that every section reads. With pprew set, a fresh document
            // is shown in the preview dialog first. Printing follows in either case on another
            // fresh document, so the whole report is queried and drawn again. Exceptions are
            // logged, and the method returns "OK" on every path.
            this.dgv = dgv;
            this.z_id = z_id;
            try
            {
                if (pprew)
                {
                    ResetValues();

                    DialogResult myresult = printPreviewDialog1.ShowDialog();
                }

                ResetValues();
                // The printer is chosen by name from settings index 1, and Print() sends the job
                // without showing printDialog1.
                printDocument1.PrinterSettings.PrinterName = vfu.SET_printer(1);
                printDocument1.Print();

            }
            catch (Exception e)
            {
                mylog.LogMessage("ComandaDirPrint:" + e.ToString());
            }
            return "OK";
        }
    }
}
