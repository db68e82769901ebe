/*
 * Builds a per-product sales report for a chosen date range from a Firebird database and shows it
 * in the grid declared in the designer part of the form. Pressing Calculeaza runs LoadListProduse,
 * which walks every product in PRODUSE, reads its order lines and fiscal-receipt lines inside the
 * range, and passes each line to AddToCartVandute with a one-letter code that picks the grid
 * column pair to add to. Once the walk ends, a second pass derives the Nefiscal columns from the
 * totals already in the grid. A separate query stores the first order in str_prima for the printed
 * header. Start, Stop and GetElapsedTimeSecs time the load, and Tiparire hands the filled grid to
 * a printer class.
 */
#region "imports"

using System;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;

using System.Text;

using Microsoft.Win32;

using FirebirdSql.Data.FirebirdClient;

using System.Net.Http;

using System.Net.NetworkInformation;

using ObneTra;

using System.Drawing.Printing;

using WooCommerceNET;
using WooCommerceNET.WooCommerce.v2;

#endregion

namespace Bar
{
    public partial class RapFiscal : System.Windows.Forms.Form
    {
        /// <summary>
        /// The database connection, the two helper objects and the logger all come from the
        /// constructor, except mylog, which the form creates itself; none of them is disposed here.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        ObneTra.VFUtils vfuvf;

        /// <summary>
        /// vfu supplies the database date format, the client date format and the
        /// product-to-category lookup used when a grid row is created.
        /// </summary>
        private VFUtils vfu;

        /// <summary>
        /// Timing state used by Start, Stop and GetElapsedTimeSecs; running decides whether elapsed
        /// time is measured up to now or up to stopTime.
        /// </summary>
        private DateTime startTime;
        private DateTime stopTime;
        private bool running = false;

        /// <summary>
        /// Text about the first order in the database; LoadListProduse fills it and btn_print_Click
        /// passes it to the printer, so printing before any load passes an empty string.
        /// </summary>
        String str_prima = "";

        #region "init"

        /// <summary>
        /// Keeps the injected connection and helpers and creates its own logger; the grid is empty
        /// until Calculeaza is pressed.
        /// </summary>
        public RapFiscal(FbConnection vfdbcon, VFUtils vfu, ObneTra.VFUtils vfuvf)
        {
            this.str_prima = "";

            InitializeComponent();

            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfuvf = vfuvf;

            this.mylog = new vflog();
        }  

        #endregion

        #region "incarca stoc"

        /// <summary>
        /// Disables the button while the load runs so it cannot be started twice; LoadListProduse
        /// catches its own exceptions, so the button is re-enabled even after a failure.
        /// </summary>
        private void button_calculeaza_Click(object sender, EventArgs e)
        {
            this.button_calculeaza.Enabled = false;

            LoadListProduse();

            this.button_calculeaza.Enabled = true;
        }

        /// <summary>
        /// Adds one named parameter through the provider-neutral IDbCommand interface; both
        /// per-product queries bind the product id this way.
        /// </summary>
        private static void AddParam(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value;
            cmd.Parameters.Add(param);
        }
        
        /// <summary>
        /// Clears the grid and rebuilds it. Each row is one product at one unit price, and
        /// quantities accumulate across all order and receipt lines. The calls run on the UI
        /// thread, and DoEvents keeps the progress label repainting.
        /// </summary>
        private void LoadListProduse()
        {
            //stergem datagrid
            this.dataGridView_prod_vindute.Rows.Clear();

            //vizibil texgt
            this.lbl_progress.Visible = true;

            DateTime from = this.dateTime_masa_from.Value;
            // Moves the upper bound one minute later so records inside the last displayed minute
            // are included; an end of 18:30 is compared as up to 18:31.
            DateTime to = this.dateTime_masa_to.Value.AddMinutes(1);

            try
            {
                //luam numarul total de articole
                int numar_total = vfuvf.CountProduse(false);

                // Starts the timer that feeds the "OK:…sec" title after the loop.
                Start();

                //luam articolele din baza de date
                IDbCommand dbcmdarticole = vfdbcon.CreateCommand();
                // Products are read in name order, which sets the row order of the grid because
                // rows are appended the first time a product and price pair is seen.
                string selectarticole = "SELECT ID,NUME,BRUT,GRUP_PRODUS FROM PRODUSE ORDER BY NUME";
                dbcmdarticole.CommandText = selectarticole;

                IDataReader readerarticole = dbcmdarticole.ExecuteReader();
                int iarticole = 0;
                while (readerarticole.Read())
                {
                    iarticole += 1;

                    // The percentage uses decimal arithmetic, so 37 of 120 gives 3700/120 = 30.83,
                    // rounded to 31. The zero check avoids dividing by zero when the count is 0;
                    // the count comes from a separate call, so it can differ from the rows
                    // actually read.
                    int procent = 0;
                    if (numar_total > 0)
                    {
                        procent = (int)Math.Round((decimal)iarticole * 100 / numar_total);
                    }

                    lbl_progress.Text = "Articol " + iarticole + "/" + numar_total + " [" + procent + "%]";
                    System.Windows.Forms.Application.DoEvents();

                    string IDARTICOL = "";
                    string NUMEARTICOL = "";
                    double BRUTARTICOL = 0;
                    int GRUPARTICOL = 0;

                    // Null columns keep their defaults, so a product with a null ID is queried
                    // with an empty string.
                    if (!readerarticole.IsDBNull(0)) IDARTICOL = readerarticole.GetString(0);
                    if (!readerarticole.IsDBNull(1)) NUMEARTICOL = readerarticole.GetString(1);
                    if (!readerarticole.IsDBNull(2)) BRUTARTICOL = readerarticole.GetDouble(2);
                    if (!readerarticole.IsDBNull(3)) GRUPARTICOL = readerarticole.GetInt32(3);

                    //produse comenzi                  
                    IDbCommand dbcmdprodcom = vfdbcon.CreateCommand();
                    // Order lines joined to their order header, filtered by product and by the
                    // header's DATA_ADD inside the range; the dates are written into the SQL as
                    // text in vfu.dblongdateformat.
                    string selectprodcom = "SELECT CP.CANT,CP.COMANDA_ID,C.MASA,CP.VALOARE_CU_TVA,CP.PRODUS FROM COMENZI_PROD CP JOIN COMENZI C ON CP.COMANDA_ID=C.ID WHERE CP.PRODID=@prodid";
                    selectprodcom += " AND C.DATA_ADD >= '" + from.ToString(vfu.dblongdateformat) + "' AND C.DATA_ADD <= '" + to.ToString(vfu.dblongdateformat) + "'";
                    dbcmdprodcom.CommandText = selectprodcom;
                    AddParam(dbcmdprodcom, "@prodid", IDARTICOL);
                    IDataReader readerprodcom = dbcmdprodcom.ExecuteReader();
                    while (readerprodcom.Read())
                    {
                        double CANT_ART = 0;
                        int MASA = 0;

                        if (!readerprodcom.IsDBNull(0)) CANT_ART = readerprodcom.GetDouble(0);
                        if (!readerprodcom.IsDBNull(2)) MASA = readerprodcom.GetInt32(2);
                        // The price used for grouping is the line's VALOARE_CU_TVA when present;
                        // when it is null, the value already in BRUTARTICOL is kept, which may be
                        // the PRODUSE price or the value from an earlier line.
                        if (!readerprodcom.IsDBNull(3)) BRUTARTICOL = readerprodcom.GetDouble(3);

                        // Lines whose order has table 999 go to the Retur columns ("R"); all
                        // others count as ordered ("C"). A line therefore adds to one column pair
                        // or the other, never both.
                        if (MASA == 999)
                        {
                            AddToCartVandute(IDARTICOL, CANT_ART, BRUTARTICOL, NUMEARTICOL, "R");
                        }
                        else
                        {
                            AddToCartVandute(IDARTICOL, CANT_ART, BRUTARTICOL, NUMEARTICOL, "C");
                        }
                    }
                    readerprodcom.Close();
                    readerprodcom.Dispose();
                    dbcmdprodcom.Dispose();

                    //produse bon fiscal
                    IDbCommand dbcmdproduribf = vfdbcon.CreateCommand();
                    // Receipt lines are counted only when their receipt has a positive CASH or
                    // CARD amount.
                    string selectproduribf = "SELECT CP.CANT,CP.BON_ID,CP.VALOARE_CU_TVA,C.MASA FROM BON_FISCAL_PROD CP JOIN BON_FISCAL C ON CP.BON_ID=C.ID WHERE CP.PRODID=@prodid";
                    selectproduribf += " AND C.DATA_ADD >= '" + from.ToString(vfu.dblongdateformat) + "' AND C.DATA_ADD <= '" + to.ToString(vfu.dblongdateformat) + "' AND (C.CASH>0 OR C.CARD>0)";
                    dbcmdproduribf.CommandText = selectproduribf;
                    AddParam(dbcmdproduribf, "@prodid", IDARTICOL);
                    IDataReader readerproduribf = dbcmdproduribf.ExecuteReader();
                    while (readerproduribf.Read())
                    {
                        double CANT_ART = 0;
                        int MASA = 0;

                        if (!readerproduribf.IsDBNull(0)) CANT_ART = readerproduribf.GetDouble(0);
                        if (!readerproduribf.IsDBNull(2)) BRUTARTICOL = readerproduribf.GetDouble(2);
                        if (!readerproduribf.IsDBNull(3)) MASA = readerproduribf.GetInt32(3);

                        // Receipts with table 0 fill the Alte BF columns ("P"); any other table
                        // fills the BF columns ("B").
                        if (MASA == 0)
                        {
                            AddToCartVandute(IDARTICOL, CANT_ART, BRUTARTICOL, NUMEARTICOL, "P");
                        }
                        else
                        {
                            AddToCartVandute(IDARTICOL, CANT_ART, BRUTARTICOL, NUMEARTICOL, "B");
                        }
                    }
                    readerproduribf.Close();
                    readerproduribf.Dispose();
                    dbcmdproduribf.Dispose();
                }
                readerarticole.Close();
                readerarticole.Dispose();
                dbcmdarticole.Dispose();

                // Stops the timer before the net pass and the first-order query, so the shown
                // seconds cover only the product walk.
                Stop();

                this.Text = "OK:" + GetElapsedTimeSecs() + "sec";

                //calculeaza net
                for (int i = 0; i < dataGridView_prod_vindute.Rows.Count; i++)
                {
                    // Every row has a price because AddToCartVandute always sets PR_PretColumn
                    // when it creates a row.
                    double brutprod = double.Parse(dataGridView_prod_vindute.Rows[i].Cells["PR_PretColumn"].Value.ToString());
                    double cantvandute = 0;

                    if (dataGridView_prod_vindute.Rows[i].Cells["PR_CantColumn"].Value != null)
                        cantvandute = double.Parse(dataGridView_prod_vindute.Rows[i].Cells["PR_CantColumn"].Value.ToString());

                    double cantfiscale = 0;
                    if (dataGridView_prod_vindute.Rows[i].Cells["PR_BfColumn"].Value != null)
                        cantfiscale = double.Parse(dataGridView_prod_vindute.Rows[i].Cells["PR_BfColumn"].Value.ToString());
                    double cantreturnate = 0;
                    if (dataGridView_prod_vindute.Rows[i].Cells["PR_ReturColumn"].Value != null)
                        cantreturnate = double.Parse(dataGridView_prod_vindute.Rows[i].Cells["PR_ReturColumn"].Value.ToString());

                    // Nefiscal = ordered − BF − retur. For example, 10 ordered, 6 on BF and 1
                    // returned give 3, and at a price of 12.5 that is 37.5. Alte BF quantities are
                    // not subtracted, and the result can be negative.
                    double cantneserv = cantvandute - cantfiscale - cantreturnate;
                    dataGridView_prod_vindute.Rows[i].Cells["PR_NefColumn"].Value = cantneserv;
                    dataGridView_prod_vindute.Rows[i].Cells["PR_TotalNefColumn"].Value = Math.Round(cantneserv * brutprod, 2);                    
                }


                //luam data primei comenzi
                this.str_prima = "Prima comanda in DB: ";
                IDbCommand dbcmdprima = vfdbcon.CreateCommand();
                // FIRST 1 with ORDER BY COMANDA_ID returns the order with the lowest id; if the
                // table is empty the loop does not run and str_prima keeps only its prefix.
                string selectprima = "SELECT FIRST 1 COMANDA_ID,DATA_ADD FROM COMENZI ORDER BY COMANDA_ID";
                dbcmdprima.CommandText = selectprima;

                IDataReader readerprima = dbcmdprima.ExecuteReader();
                while (readerprima.Read())
                {
                    int ID_PRIMA = 0;
                    // A null DATA_ADD is shown as the current time.
                    DateTime DATA_PRIMA = DateTime.Now;

                    if (!readerprima.IsDBNull(0)) ID_PRIMA = readerprima.GetInt32(0);
                    if (!readerprima.IsDBNull(1)) DATA_PRIMA = readerprima.GetDateTime(1);

                    this.str_prima += ID_PRIMA + " / " + DATA_PRIMA.ToString(vfu.fullclientdateformat);
                }
                readerprima.Close();
                readerprima.Dispose();
                dbcmdprima.Dispose();

                // The progress label is hidden only on success; after an exception it stays
                // visible with the last progress text.
                this.lbl_progress.Visible = false;
            }
            catch (Exception eeee)
            {
                // A failure is logged and the timer is stopped, and the grid keeps whatever rows
                // were added before the error.
                mylog.LogMessage("RapFiscal:LoadListProduse:" + eeee.ToString());
                Stop();
            }
        }

        /// <summary>
        /// Merges one sale line into the grid. It scans every row for the same product id with
        /// exactly the same price (a double compared with ==), so one product sold at two prices
        /// gets two rows. The code picks which quantity and value columns to update: "C" ordered,
        /// "R" retur, "B" BF, "P" alte BF. Any other code is ignored, except that it can still
        /// create a row with no quantities.
        /// </summary>
        private void AddToCartVandute(String prod_id,Double cant, Double brut_vinzare, String nume_prod, String inspoz)
        {
            try
            {
                // Rounds the quantity to three decimals before it is added, so 0.33333 is stored
                // as 0.333.
                cant = Math.Round(cant, 3);

                bool gasit = false;

                //add to list clienti vanzari
                for (int i = 0; i < dataGridView_prod_vindute.Rows.Count; i++)
                {
                    if (dataGridView_prod_vindute.Rows[i].Cells["PR_ProdIdColumn"].Value != null)
                    {
                        String prod_id_exist = dataGridView_prod_vindute.Rows[i].Cells["PR_ProdIdColumn"].Value.ToString();
                        Double brut_vinzare_exist = double.Parse(dataGridView_prod_vindute.Rows[i].Cells["PR_PretColumn"].Value.ToString());

                        // The loop does not stop at the first match; if two rows ever shared an id
                        // and price, both would be updated.
                        if (prod_id_exist == prod_id && brut_vinzare_exist == brut_vinzare)
                        {
                            gasit = true;

                            // The value is recomputed from the accumulated quantity rather than
                            // added line by line: 2 already present plus 1.5 at 4.2 gives 3.5 and
                            // a value of 14.7.
                            if (inspoz == "C")
                            {
                                Double cant_now = 0;
                                if (dataGridView_prod_vindute.Rows[i].Cells["PR_CantColumn"].Value != null)
                                    cant_now = double.Parse(dataGridView_prod_vindute.Rows[i].Cells["PR_CantColumn"].Value.ToString());

                                Double cant_new_comenzi = cant_now + cant;

                                dataGridView_prod_vindute.Rows[i].Cells["PR_CantColumn"].Value = cant_now + cant;
                                dataGridView_prod_vindute.Rows[i].Cells["PR_TotalColumn"].Value = Math.Round(cant_new_comenzi * brut_vinzare, 2);
                            }

                            if (inspoz == "R")
                            {
                                Double cant_now = 0;

                                if (dataGridView_prod_vindute.Rows[i].Cells["PR_ReturColumn"].Value != null)
                                    cant_now = double.Parse(dataGridView_prod_vindute.Rows[i].Cells["PR_ReturColumn"].Value.ToString());

                                Double cant_new_retur = cant_now + cant;
                                
                                dataGridView_prod_vindute.Rows[i].Cells["PR_ReturColumn"].Value = cant_now + cant;
                                dataGridView_prod_vindute.Rows[i].Cells["PR_TotalReturColumn"].Value = Math.Round(cant_new_retur * brut_vinzare, 2);
                            }

                            if (inspoz == "B")
                            {
                                Double cant_now_bf = 0;

                                if (dataGridView_prod_vindute.Rows[i].Cells["PR_BfColumn"].Value != null)
                                    cant_now_bf = double.Parse(dataGridView_prod_vindute.Rows[i].Cells["PR_BfColumn"].Value.ToString());

                                Double cant_new_bf = cant_now_bf + cant;

                                dataGridView_prod_vindute.Rows[i].Cells["PR_BfColumn"].Value = cant_now_bf + cant;
                                dataGridView_prod_vindute.Rows[i].Cells["PR_TotalBfColumn"].Value = Math.Round(cant_new_bf * brut_vinzare, 2);
                            }

                            if (inspoz == "P")
                            {
                                Double cant_now_bf = 0;

                                if (dataGridView_prod_vindute.Rows[i].Cells["PR_Bf1Column"].Value != null)
                                    cant_now_bf = double.Parse(dataGridView_prod_vindute.Rows[i].Cells["PR_Bf1Column"].Value.ToString());

                                Double cant_new_bf = cant_now_bf + cant;

                                dataGridView_prod_vindute.Rows[i].Cells["PR_Bf1Column"].Value = cant_now_bf + cant;
                                dataGridView_prod_vindute.Rows[i].Cells["PR_TotalBf1Column"].Value = Math.Round(cant_new_bf * brut_vinzare, 2);
                            }
                        }
                    }
                }

                // A new row is added only when no existing row has the same id and price;
                // Rows.Count read before Add is the index of the new row.
                if (!gasit)
                {
                    int lastrow = dataGridView_prod_vindute.Rows.Count;
                    dataGridView_prod_vindute.Rows.Add();
                    dataGridView_prod_vindute.Rows[lastrow].Cells["PR_ProdIdColumn"].Value = prod_id;
                    dataGridView_prod_vindute.Rows[lastrow].Cells["PR_DenumireColumn"].Value = nume_prod;
                    // The category name comes from two vfu lookups per new row, first the
                    // product's category and then its name.
                    dataGridView_prod_vindute.Rows[lastrow].Cells["PR_GrupColumn"].Value = vfu.GetNumeCategorie(vfu.GetCatProdus(prod_id));
                    dataGridView_prod_vindute.Rows[lastrow].Cells["PR_PretColumn"].Value = brut_vinzare;

                    if (inspoz == "C")
                    {
                        dataGridView_prod_vindute.Rows[lastrow].Cells["PR_CantColumn"].Value = cant;
                        dataGridView_prod_vindute.Rows[lastrow].Cells["PR_TotalColumn"].Value = Math.Round(brut_vinzare * cant, 2);
                    }

                    if (inspoz == "R")
                    {
                        dataGridView_prod_vindute.Rows[lastrow].Cells["PR_ReturColumn"].Value = cant;
                        dataGridView_prod_vindute.Rows[lastrow].Cells["PR_TotalReturColumn"].Value = Math.Round(brut_vinzare * cant, 2);
                    }

                    if (inspoz == "B")
                    {
                        dataGridView_prod_vindute.Rows[lastrow].Cells["PR_BfColumn"].Value = cant;
                        dataGridView_prod_vindute.Rows[lastrow].Cells["PR_TotalBfColumn"].Value = Math.Round(brut_vinzare * cant, 2);
                    }

                    if (inspoz == "P")
                    {
                        dataGridView_prod_vindute.Rows[lastrow].Cells["PR_Bf1Column"].Value = cant;
                        dataGridView_prod_vindute.Rows[lastrow].Cells["PR_TotalBf1Column"].Value = Math.Round(brut_vinzare * cant, 2);
                    }
                }
            }
            catch (Exception eadd)
            {
                mylog.LogMessage("RapFiscal:Add2List:" + eadd.ToString());
                Stop();
            }
        }

        #endregion

        #region "timer"

        /// <summary>
        /// Marks the start of a measured interval; calling it again restarts the interval.
        /// </summary>
        public void Start()
        {
            this.startTime = DateTime.Now;
            this.running = true;
        }

        /// <summary>
        /// Fixes the end time; GetElapsedTimeSecs then returns stopTime − startTime until Start is
        /// called again.
        /// </summary>
        public void Stop()
        {
            this.stopTime = DateTime.Now;
            this.running = false;
        }

        // elapsed time in seconds
        public double GetElapsedTimeSecs()
        {
            TimeSpan ts;
            // While running, the elapsed time is measured up to now; otherwise it is the closed
            // interval, which is negative or meaningless if Stop ran without an earlier Start.
            if (this.running)
            {
                ts = DateTime.Now - this.startTime;
            }
            else
            {
                ts = this.stopTime - this.startTime;
            }
            return ts.TotalSeconds;
        }
        
        #endregion

        /// <summary>
        /// Prints whatever the grid currently holds; it does not reload the data, so changing the
        /// dates without pressing Calculeaza prints old rows under the new period text.
        /// </summary>
        private void btn_print_Click(object sender, EventArgs e)
        {
            RaportVanzariProdusePrinter pro = new RaportVanzariProdusePrinter(vfdbcon, vfu);

            // The period text uses the raw picker values, without the extra minute added for the
            // query, and vfuvf's client date format.
            string perioada = "Perioada: " + dateTime_masa_from.Value.ToString(vfuvf.fullclientdateformat) + " - " + dateTime_masa_to.Value.ToString(vfuvf.fullclientdateformat);

            // The first-order text must be set before PrintRaportVanzariFiscal runs so the printer
            // can use it.
            pro.str_prima_comanda = this.str_prima; 

            string pdfgen = pro.PrintRaportVanzariFiscal(this.dataGridView_prod_vindute, perioada);
            // A non-empty return value is passed as the argument to an external RalvoRo.exe; an
            // empty string means no process is started.
            if (pdfgen != "")
            {
                System.Diagnostics.Process.Start("RalvoRo.exe", pdfgen);
            }
        }
    }
}
