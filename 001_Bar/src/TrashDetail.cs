/*
 * Shows the open orders on table '999', which serves as the return bin, and lets an admin empty
 * them. The constructor loads the data straight away. LoadMasaHistory fills the list box with one
 * block of text per order and fills the grid with product quantities that are still unpaid, merged
 * through AddToComandateList. The two admin buttons call GolireCos. Depending on the flag, it
 * first adds each grid quantity back to stock, and its recipe ingredients too when automatic
 * deduction is on, then closes the open orders on table 999 through GolesteCos. The print button
 * passes the grid and the list box to TrashPrinter.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using RestSharp;
using RestSharp.Authenticators;

namespace Bar
{
    public partial class TrashDetail: Form
    {
        /// <summary>
        /// Shared connection supplied by the caller; this form only creates commands on it and
        /// never opens or closes it.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        /// <summary>
        /// Used only for reading and writing stock levels in GolireCos.
        /// </summary>
        private ObneTra.VFUtils vfuvf;
        /// <summary>
        /// Supplies names, date format, settings and the logged user; its loggedusername decides
        /// whether the emptying buttons are enabled.
        /// </summary>
        private VFUtils vfu;

        public TrashDetail(FbConnection vfdbcon, VFUtils vfu, ObneTra.VFUtils vfuvf)
        {
            InitializeComponent();
            // The fields must be assigned before LoadMasaHistory runs, because it reads vfdbcon,
            // vfu and mylog.
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfuvf = vfuvf;
            mylog = new vflog();
            LoadMasaHistory();
            // Both emptying buttons start disabled in the designer, so any user other than "admin"
            // can only view and print.
            if (vfu.loggedusername== "admin") { btn_golire_trash.Enabled = true; btn_golire_cos_punestoc.Enabled = true; }
        }

        public void LoadMasaHistory()
        {

            string sql = "";
            
            try
            {


                // Both views are cleared first, so calling this again rebuilds the lists instead
                // of appending to them.
                listBox_history.Items.Clear();
                dataGridView_comandate.Rows.Clear();
                IDbCommand fbcom = vfdbcon.CreateCommand();
                sql = "SELECT ID, DATA_ADD,NR,ANGAJAT_ID FROM COMENZI WHERE MASA='999' AND STATUS='OPEN' ORDER BY DATA_ADD";
                fbcom.CommandText = sql;
                IDataReader reader = fbcom.ExecuteReader();
              
                
                // Sums only the unpaid part of each line across all orders, not the full line
                // value.
                double total_masa = 0;

                while (reader.Read())
                {

                    int idcom = -1;
                    if (!reader.IsDBNull(0)) idcom = reader.GetInt32(0);
                    DateTime data_add = DateTime.Now;
                    if (!reader.IsDBNull(1)) data_add = reader.GetDateTime(1);
                    string numar_com = "";
                    if (!reader.IsDBNull(2)) numar_com = reader.GetString(2);
                    int angajat_id = -1;
                    if (!reader.IsDBNull(3)) angajat_id = reader.GetInt32(3);
                    string nume_masa = "??";
                  
                    // Text after the first ten characters of NR is parsed as a table id, so an NR
                    // of twelve characters ending in "07" looks up table 7. A non-numeric tail
                    // throws, and the outer catch then stops loading for this and every later
                    // order.
                    if (numar_com.Length > 10) nume_masa = vfu.GetNumeMasa(int.Parse(numar_com.Substring(10)));
                    sql = "Comanda " + idcom.ToString() + " din " + data_add.ToString(vfu.shortclientdateformat); 
                    listBox_history.Items.Add(sql);
                    sql = "   Retur de pe masa " + nume_masa+ " de catre " + vfu.GetNumeAngajat(angajat_id); 
                    listBox_history.Items.Add(sql);

                    IDbCommand fbprod = vfdbcon.CreateCommand();
                    // The order id comes from the database as an int, which is concatenated into
                    // the query text.
                    sql = "SELECT PRODID, CANT,PRODUS,VALOARE_CU_TVA,CANT_ACHITAT FROM COMENZI_PROD WHERE COMANDA_ID='" + idcom + "'";
                    fbprod.CommandText = sql;
                    IDataReader readprod = fbprod.ExecuteReader();

                    while (readprod.Read())
                    {
                       
                        string prod_id = "";
                        if (!readprod.IsDBNull(0)) prod_id = readprod.GetString(0);
                        double cant = 0;
                        if (!readprod.IsDBNull(1)) cant = readprod.GetDouble(1);
                        string produs = "";
                        if (!readprod.IsDBNull(2)) produs = readprod.GetString(2);
                        double valoarecutva = 0;
                        if (!readprod.IsDBNull(3)) valoarecutva = readprod.GetDouble(3);

                        double cant_achitat = 0;
                        if (!readprod.IsDBNull(4)) cant_achitat = readprod.GetDouble(4);

                        // Quantity and unit price are rounded to two decimals before any total is
                        // computed; CANT_ACHITAT is not rounded.
                        cant = Math.Round(cant, 2);
                        valoarecutva = Math.Round(valoarecutva, 2);

                        double valtot = Math.Round(valoarecutva * cant, 2);
                        // Example: CANT 3, CANT_ACHITAT 1 and price 12.50 give valtot 37.5 and
                        // valdebit 25. The grid then gets 2, and 25 is added to the total.
                        double valdebit = Math.Round(((cant - cant_achitat) * valoarecutva), 2);

                    
                        // The quantity still unpaid is merged into the grid even when it is zero,
                        // so fully paid lines still get a row.
                        AddToComandateList(prod_id,(cant-cant_achitat));

                        total_masa += valdebit;

                        sql = "     " + produs + " (" + cant + " x " + valoarecutva + " = " + valtot + ")";
                        
                        listBox_history.Items.Add(sql);
                        

                    }
                    readprod.Close();
                    readprod.Dispose();
                    fbprod.Dispose();
                }
                reader.Close();
                reader.Dispose();
                fbcom.Dispose();
                total_masa = Math.Round(total_masa, 2);
                listBox_history.Items.Add("--------------------------------------");
                listBox_history.Items.Add("Total de plata: " + total_masa);
               

            }
            catch (Exception e)
            {
                

                // On any error the lists keep whatever was added before the failure, and neither
                // the separator nor the total line is shown.
                mylog.LogMessage("TrashDetail:LoadMasaHistory()" + e.ToString());

            }
        }

        /// <summary>
        /// Returns true only when a row with that id exists and its NR is not null. A query error
        /// is logged and reported as false.
        /// </summary>
        private bool ComandaExista(int id_comanda)
        {

            bool exista = false;

            try
            {
                FbCommand comanda = vfdbcon.CreateCommand();
                comanda.CommandText = "SELECT NR FROM COMENZI WHERE ID='" + id_comanda + "'";
                IDataReader rd = comanda.ExecuteReader(CommandBehavior.SingleRow);
                if (rd.Read())
                {
                    if (!rd.IsDBNull(0)) exista = true;
                }
                rd.Close();
                rd.Dispose();
                comanda.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("TrashDetail::ComandaExista" + e.ToString());
            }
            return exista;
        }
        /// <summary>
        /// The order header is deleted before its product lines. True is returned only if both
        /// statements ran without an exception, so a failure on the second leaves the header gone
        /// and returns false.
        /// </summary>
        private bool DeleteComanda(int id_comanda)
        {
            bool del = false;
            try
            {
                
                FbCommand cmd = vfdbcon.CreateCommand();
  
                cmd.CommandText = "DELETE FROM COMENZI WHERE ID='" + id_comanda + "'";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "DELETE FROM COMENZI_PROD WHERE COMANDA_ID='" + id_comanda + "'";
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                del = true;
            }
            catch (Exception e)
            {
                mylog.LogMessage("masa::DeleteComnanda" + e.ToString());
            }
            return del;
        }

        private void SaveComanda()
        {
        }
        /// <summary>
        /// Adds up CANT for one product over every open order on the given table, rounding each
        /// line and the sum to three decimals. It returns 0 when nothing matches. After an error it
        /// returns the partial sum gathered so far.
        /// </summary>
        private double LoadProduspeMasa(int masa_id, string prod_id)
        {

            double nr = 0;

            try
            {


                IDbCommand fbcom = vfdbcon.CreateCommand();
                string sql = "SELECT ID, DATA_ADD FROM COMENZI WHERE MASA='" + masa_id + "' AND STATUS='OPEN' ORDER BY DATA_ADD";
                fbcom.CommandText = sql;
                IDataReader reader = fbcom.ExecuteReader();
                while (reader.Read())
                {

                    int idcom = -1;
                    if (!reader.IsDBNull(0)) idcom = reader.GetInt32(0);
                    DateTime data_add = DateTime.Now;
                    if (!reader.IsDBNull(1)) data_add = reader.GetDateTime(1);



                    IDbCommand fbprod = vfdbcon.CreateCommand();
                    sql = "SELECT CANT FROM COMENZI_PROD WHERE COMANDA_ID='" + idcom + "' AND PRODID=@prodid";
                    fbprod.CommandText = sql;
                    IDbDataParameter prodparam = fbprod.CreateParameter();
                    prodparam.ParameterName = "@prodid";
                    // The product id is bound as a parameter, while the order id is inlined into
                    // the query text.
                    prodparam.Value = (object)prod_id ?? DBNull.Value;
                    fbprod.Parameters.Add(prodparam);
                    IDataReader readprod = fbprod.ExecuteReader();


                    while (readprod.Read())
                    {
                        double cant = 0;
                        if (!readprod.IsDBNull(0)) cant = readprod.GetDouble(0);
                        cant = Math.Round(cant, 3);
                        nr += cant;
                    }
                    readprod.Close();
                    readprod.Dispose();
                    fbprod.Dispose();

                }
                reader.Close();
                reader.Dispose();
                fbcom.Dispose();




            }
            catch (Exception e)
            {



                mylog.LogMessage("TrashDetail:LoadProduspeMasa(" + masa_id + "," + prod_id + ")" + e.ToString());

            }

            nr = Math.Round(nr, 3);

            return nr;

        }
        /// <summary>
        /// Keeps one grid row per product id by comparing the hidden id cell as a string. Calls
        /// with ("15", 2) and then ("15", 0.5) leave a single row holding 2.5.
        /// </summary>
        private void AddToComandateList(string prod_id, double cant)
        {
            cant = Math.Round(cant, 3);

            bool exista = false;
            for (int i = 0; i < this.dataGridView_comandate.Rows.Count; i++)
            {

                if (dataGridView_comandate.Rows[i].Cells["List_IdColumn"].Value != null && dataGridView_comandate.Rows[i].Cells["List_IdColumn"].Value.ToString() == prod_id)
                {


                    exista = true;
                    // The stored value is turned into text and parsed back under the current
                    // culture, which relies on both steps using the same separator.
                    double new_cant = double.Parse(dataGridView_comandate.Rows[i].Cells["List_CantColumn"].Value.ToString());
                    new_cant = new_cant + cant;
                    dataGridView_comandate.Rows[i].Cells["List_CantColumn"].Value = new_cant;

                }
            }
            if (!exista)
            {
                int row_index = dataGridView_comandate.Rows.Count;
                // The new row's index equals the old row count, because AllowUserToAddRows is off
                // and so there is no placeholder row at the end.
                dataGridView_comandate.Rows.Add();
                dataGridView_comandate.Rows[row_index].Cells["List_IdColumn"].Value = prod_id;
                dataGridView_comandate.Rows[row_index].Cells["List_NumeColumn"].Value = vfu.GetNumeProdus(prod_id);
                dataGridView_comandate.Rows[row_index].Cells["List_CantColumn"].Value = cant;
            }

        }


        /// <summary>
        /// A single UPDATE closes every open order on table 999, whatever is in the grid. Errors
        /// are only logged.
        /// </summary>
        private void GolesteCos()
        {
            try
            {
                FbCommand upd = vfdbcon.CreateCommand();
                upd.CommandText = "UPDATE COMENZI SET STATUS='CLOSED' WHERE MASA=999 AND STATUS='OPEN'";
                upd.ExecuteNonQuery();
                upd.Dispose();
            }
            catch (Exception e)

            {
                mylog.LogMessage("GolesteCos:" + e.ToString());
            }
        }
        private void btn_close_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        private void btn_golire_trash_Click(object sender, EventArgs e)
        {
            GolireCos(true);
        }

        /// <summary>
        /// When retur_mp is true, each grid quantity is added back to the product's stock. When it
        /// is false, no stock changes and the orders are only closed.
        /// </summary>
        private void GolireCos(bool retur_mp)
        {
            try
            {

                //verific daca sunt bonurile de consum automat
                bool ru = vfu.SET_scade_ingredientele_automat();

                for (int i = 0; i < dataGridView_comandate.Rows.Count; i++)
                {

                    if (dataGridView_comandate.Rows[i].Cells["List_IdColumn"].Value != null)
                    {

                       
                        string prodid = dataGridView_comandate.Rows[i].Cells["List_IdColumn"].Value.ToString();

                        // The quantity was stored as a double and is read back as a decimal, so
                        // stock arithmetic from here on is in decimal.
                        decimal cant = decimal.Parse(dataGridView_comandate.Rows[i].Cells["List_CantColumn"].Value.ToString());


                       
                     
                        // The stock location comes from the product's category group, and its
                        // ingredients are returned to that same location.
                        int gestcod = vfu.GetGestCatGrup(vfu.GetCatProdus(prodid));

                        decimal chkstoc = vfuvf.GetStocProdus(prodid, gestcod);

                        decimal stoc_nou = chkstoc + cant;

                        if (retur_mp)
                        {
                            vfuvf.SetStocProdus(prodid, stoc_nou, gestcod, "Golire cos retur (retur vanzare)", "BAR", decimal.Zero, DateTime.Now, vfu.loggeduserid);

                            //extrag ingredientele pt produsul selectat (conf retetar)
                            if (ru)
                            {
                                IDbCommand selecom = vfdbcon.CreateCommand();
                                String sql = "SELECT INGRID,CANT,UM FROM RETETE WHERE PRODID=@prodid";
                                selecom.CommandText = sql;
                                IDbDataParameter prodparam = selecom.CreateParameter();
                                prodparam.ParameterName = "@prodid";
                                prodparam.Value = prodid;
                                selecom.Parameters.Add(prodparam);
                                IDataReader reader = selecom.ExecuteReader();


                                while (reader.Read())
                                {
                                    try
                                    {

                                        String ingred_id = "";
                                        Decimal ingr_cant;
                                        ingr_cant = 0;


                                        if (!reader.IsDBNull(0)) ingred_id = reader.GetString(0);
                                        if (!reader.IsDBNull(1)) ingr_cant = reader.GetDecimal(1);

                                        // The recipe amount is per unit sold, so it scales by the
                                        // returned quantity. Example: 2 returned with 0.045 per
                                        // unit gives 0.09, and an ingredient stock of 1.5 becomes
                                        // 1.59.
                                        ingr_cant = cant * ingr_cant;

                                        ingr_cant = Math.Round(ingr_cant, 3, MidpointRounding.AwayFromZero);


                                        Decimal ingchk = vfuvf.GetStocProdus(ingred_id,  gestcod);
                                      
                                        Decimal temp_ingstoc = ingchk + ingr_cant;
                                       
                                        vfuvf.SetStocProdus(ingred_id, temp_ingstoc, gestcod, "Golire cos retur (retur Mat.Prima)", "BAR", decimal.Zero, DateTime.Now, vfu.loggeduserid);
                                   
                                    }
                                    catch (Exception e)
                                    {

                                        // A failing ingredient line is logged and skipped; the
                                        // remaining ingredients and products still go on.
                                        mylog.LogMessage("ExtrageConfRetete::ERROR LOADING LINE! " + e.ToString());

                                    }
                                }



                                reader.Close();
                                reader.Dispose();
                                selecom.Dispose();

                            }
                        }

                       
                        // This sits inside the row loop, so only the first call changes anything
                        // and later calls find no open orders. An empty grid means no call
                        // happens, and the orders stay open.
                        GolesteCos();



                        
                     
                    }

                }
              
                // This is reached only when no exception escaped the loop; otherwise the error is
                // logged and the form stays open.
                this.Close();


            }
            catch (Exception x)
            {
                mylog.LogMessage("GolirecosGO:" + x.ToString());
            }
        }

        private void btn_golire_cos_punestoc_Click(object sender, EventArgs e)
        {
            GolireCos(false);
        }

        private void button_printretur_Click(object sender, EventArgs e)
        {
            // The printer gets the grid and the list box as they stand, so it prints whatever
            // LoadMasaHistory last produced.
            TrashPrinter ticket = new TrashPrinter(vfdbcon, vfu);

            ticket.PrintDocument(dataGridView_comandate, listBox_history);
        }
    }
}
