/*
 * Fills the current receipt from imported documents and handles the sales screen's buttons, keys
 * and payment routing. ImportBonCliecked opens a modal BonImporter and checks which id or flag it
 * returned. It then hands off to the matching loader (receipt, invoice, estimate, transfer note)
 * or adds its WooProducts lines directly. The loaders shown here read their rows with plain SQL on
 * vfdbcon and add each line through frmTabBon.AddToCart. The estimate loaders turn CanRecalculate
 * off while adding, then turn it back on and call CalculPretTotal once. The remaining handlers
 * cancel the receipt (BonNou), route payment to printing, cash or cheque, switch discount and PLU
 * modes, and forward keypad characters to AddDigit; exceptions in loaders are written to mylog
 * instead of being shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using ObneTra;
using FirebirdSql.Data.FirebirdClient;


namespace DormeTro
{
     public partial class Casa : System.Windows.Forms.Form
    {


        //************************
        //* IMPORT BON / FACTURA
        //*******************************


        void ImportBonCliecked(string openMode)
        {

            // The try covers the dialog and every loader call, so a failure in any of them is only
            // logged and the rest of the method is skipped.
            try
            {
                // ShowDialog blocks until the importer closes; its public fields then say what was
                // chosen. The checks below are separate ifs, not else-ifs, so if several ids are
                // set, every matching loader runs in this order.
                BonImporter frm = new BonImporter(vfdbcon, vfu);
                frm.openMode = openMode;
                frm.ShowDialog();
                
                
                //BON IMPORTAT
                if (frm.bon_id > 0)
                {
                    // A positive id means a receipt was chosen; zero or negative means none.
                    LoadBon(frm.bon_id);
                }
                //FACTURA IMPORTATA
                if (frm.factura_id > 0)
                {
                    // Marks the receipt as built from an invoice and keeps the invoice id before
                    // its lines are loaded.
                    bon_pe_baza_facturii = true;
                    factura_id_importat = frm.factura_id;
                    // LoadFactura also disables the discount and price-change buttons after adding
                    // the lines.
                    LoadFactura(factura_id_importat);
                }
                //DEVIZ IMPORTAT
                if (frm.deviz_id > 0)
                {
                    // The estimate loader is chosen by which executable sits in vfu.root_path:
                    // AutoDevizGsm.exe wins over AutoDevizIT.exe, and with neither the full
                    // LoadDeviz runs with its labour and material products.
                    if (System.IO.File.Exists(vfu.root_path + "/AutoDevizGsm.exe"))
                        LoadDevizGsm(frm.deviz_id);
                    else if (System.IO.File.Exists(vfu.root_path + "/AutoDevizIT.exe"))
                        LoadDevizIt(frm.deviz_id);
                    else
                        LoadDeviz(frm.deviz_id);
                }

                //GO CLOUDBF
                if (frm.GoCloudBf == true)
                {
                    // Only switches the mode; no lines are added for this case here.
                    SetImportBfCloudMode(true);
                }


                //BON TRANSFER IMPORTAT
                if (frm.btr_id > 0)
                {
                    // LoadBonTransfer re-enables the discount and price buttons after adding the
                    // lines.
                    LoadBonTransfer(frm.btr_id);
                }




                //BON WOO IMPORTAT
                if (frm.WooOrderId != "")
                {

                    // Each WooProducts entry is turned to text and split on commas: field 0 is the
                    // product code, field 1 the quantity, field 2 the gross price. For example
                    // "P12,2,15" adds P12 with quantity 2 at 15.
                    for (int i = 0; i < frm.WooProducts.Count; i++)
                    {
                        string[] woo_fields = frm.WooProducts[i].ToString().Split(',');
                        decimal cant = 0;
                        decimal bruttva = 0;
                        // TryParse leaves the value at 0 when a field does not parse. An entry
                        // with fewer than three fields throws at indexing, and that exception goes
                        // to the catch below.
                        decimal.TryParse(woo_fields[1], out cant);
                        decimal.TryParse(woo_fields[2], out bruttva);

                        frmTabBon.AddToCart(woo_fields[0], cant, bruttva, true);

                    }

                    // Only the WooCommerce path switches the tab page here.
                    SetTabPage(1);
                }


                // Reached only when nothing above threw; on an exception the dialog is not
                // disposed here.
                frm.Dispose();


            }
            catch(Exception Ex)
            {
                // The full exception text, stack included, goes to the log; the user sees nothing.
                mylog.LogMessage("CASA::ImportBonCl:"+ Ex.ToString());
            }
        }






        //========================
        //  FORM EVENTS
        //========================


        private void btn_cat_Click(object sender, System.EventArgs e)
        {
            // An empty openMode opens the importer in its default mode.
            ImportBonCliecked("");
        }




        //#########################
        //          IMPORT DEVIZ
        //########################

        public void LoadDeviz(int DevizId)
        {


            // Builds the receipt from one estimate. First comes one labour line coded "ADEV." plus
            // the id. Materials follow as either one line coded "MATDEV." plus the id, or one line
            // per DEVIZ_MATERIALE row, depending on a setting.
            try
            {

                // Defaults are read once: the piece unit id, the default VAT id and its rate, and
                // the default group. They serve the placeholder products and the totals lines.
                int umbuc = vfu.GetIdUMBuc();
                int tva_id = vfu.SET_DEFAUL_TVA();
                decimal val_tva = vfu.GetValueTva(tva_id);
                int grup_id = vfu.SET_DEFAUL_GRUP();


                //PRETURI TOTAL MANOPERA


                decimal totalmatreal = 0;
                decimal totalmanoperareal = 0;


                IDbCommand dbcmd1 = vfdbcon.CreateCommand();
                // Only TOTAL_MANOPERA (index 3) and TOTAL_MATERIAL (index 4) are read from the
                // row. If the estimate id has no row, or a column is NULL, the total stays 0.
                dbcmd1.CommandText = "SELECT CLIENT_ID,CAR_ID,DEVIZ_DATE,TOTAL_MANOPERA,TOTAL_MATERIAL,TOTAL_REP,STATUS,DEFECTE,BENEFICIAR,NRDOSAR,DEVIZ_START,DATA_FINALIZARE,RESPONSABIL,EXECUTANT,DELEGAT,ASIG_ID FROM DEVIZE WHERE ID=" + DevizId;
                IDataReader dbrd1 = dbcmd1.ExecuteReader();
                if (dbrd1.Read())
                {
                    if (!dbrd1.IsDBNull(3))
                        totalmanoperareal = dbrd1.GetDecimal(3);
                    if (!dbrd1.IsDBNull(4))
                        totalmatreal = dbrd1.GetDecimal(4);



                }

                // The reader is closed before the next commands are issued on vfdbcon.
                dbrd1.Close();
                dbrd1.Dispose();
                dbcmd1.Dispose();







                //will use this to add lines
                int tvaid;
                decimal valoare_tva;

                //pretul manoperii
                decimal net_man = 0;
                decimal brut_man = 0;
                
                
                tvaid = tva_id;
                valoare_tva = val_tva;



                //manopere
                string cod_manop = "ADEV." + DevizId;
                // The labour product is created only once per estimate: GetIdMProdus returns -1
                // when the code is not in PRODUSE, and later imports of the same estimate reuse
                // the existing row.
                if (vfu.GetIdMProdus(cod_manop) == -1)
                {
                    //obtine ultimul proid 

                    IDbCommand dbcmdmq = vfdbcon.CreateCommand();
                    // The new IDM is the current maximum plus one. If the table is empty, MAX
                    // returns NULL, max_idm stays 0 and the first IDM is 1.
                    dbcmdmq.CommandText = "SELECT max(IDM) FROM PRODUSE";
                    IDataReader dbrdmq = dbcmdmq.ExecuteReader(CommandBehavior.SingleRow);
                    int max_idm = 0;
                    if (dbrdmq.Read() && !dbrdmq.IsDBNull(0))
                        max_idm = dbrdmq.GetInt32(0);

                    int idm = max_idm + 1;




                    dbrdmq.Close();
                    dbrdmq.Dispose();
                    dbcmdmq.Dispose();
                    //end obtine ultim


                    

                    DateTime dt = DateTime.Now;
                    // The name carries the estimate id and today's date in vfu.clientdateformat;
                    // for estimate 45 it starts "Lucrari cf.dev45/".
                    string nume_lucr = "Lucrari cf.dev" + DevizId + "/" + dt.ToString(vfu.clientdateformat);
                    // The labour product goes into the category named "Manopere", not into the
                    // default group used for materials.
                    int grup_id_m = vfu.GetIdCategorie("Manopere", false, true);




                    dbcmdmq = vfdbcon.CreateCommand();
                    // The row is inserted with PRET and BRUT at 0 and PRODTYPE 'SERVICII'. The
                    // price on the receipt comes from the AddToCart call below, not from this
                    // product row.
                    dbcmdmq.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, " +
                    "AMBALAJ, PRET, UM, STOC, STATUS" +
                    ",PRODIMG,TVA_ID,BRUT,PRODTYPE,VOLUM," +
                    "DESCRIERE,VALOARE,UNITATI,DEPARTAMENT)" +
                    " " +
                    "VALUES ('" + idm + "','" + cod_manop + "','" + nume_lucr + "'," + grup_id_m + "," +
                    "0,0," + umbuc + ",0,'OK','',"+ tva_id + ",0,'SERVICII'" +
                    ",0,'',0,1,0)";
                     


                        
                    dbcmdmq.ExecuteNonQuery();
                    dbcmdmq.Dispose(); //close 
                }


                //end manopere




                //Manoopera
                tvaid = tva_id;
                valoare_tva = val_tva;

                // The labour total from DEVIZE is the starting amount for the VAT conversion.
                net_man = totalmanoperareal;


                //find tva si net
                if (vfu.TvaInclusPeManoperaDeviz() == true)
                {

                    // When TvaInclusPeManoperaDeviz is true, the stored amount is taken as gross
                    // and net is derived from it. Otherwise it is taken as net and gross is
                    // computed. Only brut_man is passed to AddToCart.
                    brut_man = net_man;
                    net_man = vfu.CALC_GetNetValueFromBrut(brut_man, valoare_tva);
                }
                else
                {
                    brut_man = vfu.CALC_GetBrutValueProd(net_man, valoare_tva);
                }
                





                // Labour goes on the receipt as quantity 1 at the whole gross labour total.
                frmTabBon.AddToCart(cod_manop, 1, brut_man, true);








                // When this setting is on, all parts are collapsed into one line priced at the
                // estimate's material total; otherwise each material row is added on its own.
                if ((vfu.SET_Deviz_piese_pe_o_singura_pozitie_la_facturare() == true))
                {
                    string cod_din_deviz = "MATDEV." + DevizId;
                    // The same create-once rule as for labour applies, but with code "MATDEV."
                    // plus the id, the default group grup_id and an empty PRODTYPE.
                    if (vfu.GetIdMProdus(cod_din_deviz) == -1)
                    {
                        IDbCommand dbcmdmq = vfdbcon.CreateCommand();
                        dbcmdmq.CommandText = "SELECT max(IDM) FROM PRODUSE";
                        IDataReader dbrdmq = dbcmdmq.ExecuteReader(CommandBehavior.SingleRow);
                        int max_idm = 0;
                        if (dbrdmq.Read() && !dbrdmq.IsDBNull(0))
                            max_idm = dbrdmq.GetInt32(0);

                        int idm = max_idm + 1;




                        dbrdmq.Close();
                        dbrdmq.Dispose();
                        dbcmdmq.Dispose();
                        //end obtine ultim
                        DateTime dt = DateTime.Now;
                        string nume_lucr = "Piese si materiale conform deviz" + DevizId + "/" + dt.ToString(vfu.clientdateformat);



                        dbcmdmq = vfdbcon.CreateCommand();
                        dbcmdmq.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, " +
                        "AMBALAJ, PRET, UM, STOC, STATUS" +
                        ",PRODIMG,TVA_ID,BRUT,PRODTYPE,VOLUM," +
                        "DESCRIERE,VALOARE,UNITATI,DEPARTAMENT)" +
                        " " +
                        "VALUES ('" + idm + "','" + cod_din_deviz + "','" + nume_lucr + "'," + grup_id + "," +
                        "0,0," + umbuc + ",0,'OK','',"+ tva_id + ",0,'',0" +
                        ",'',0,1,0)";
                        dbcmdmq.ExecuteNonQuery();
                        dbcmdmq.Dispose(); //close 



                    }


                    tvaid = tva_id;
                    valoare_tva = val_tva;

                    // The material total uses the same gross-or-net flag as labour,
                    // TvaInclusPeManoperaDeviz, with the default VAT rate.
                    net_man = totalmatreal;


                    //find tva si net
                    if (vfu.TvaInclusPeManoperaDeviz() == true)
                    {
                        brut_man = net_man;
                        net_man = vfu.CALC_GetNetValueFromBrut(brut_man, valoare_tva);
                    }
                    else
                    {
                        brut_man = vfu.CALC_GetBrutValueProd(net_man, valoare_tva);
                    }
                    
                        // One line, quantity 1, at the gross material total.
                        frmTabBon.AddToCart(cod_din_deviz, 1, brut_man, true);

                }
                else
                {
                    //piese

                    dbcmd1 = vfdbcon.CreateCommand();
                    // Per-row mode also reads UM_NAME, which the GSM and IT loaders do not
                    // request.
                    dbcmd1.CommandText = "SELECT MATERIAL_ID,MATERIAL_NAME,CANT,CLIENT_CANT,COD_MATERIAL,VAL_UM,UM_NAME FROM DEVIZ_MATERIALE WHERE DEVIZ_ID=" + DevizId;
                    dbrd1 = dbcmd1.ExecuteReader();
                    // Stays false until every row is added; it is set true again just before the
                    // single CalculPretTotal at the end.
                    CanRecalculate = false;

                    while (dbrd1.Read())
                    {
                        int matid = -1;
                        string matname = "";
                        decimal cant = 0;
                        decimal dif = 0;
                        string cod_mat = "";
                        decimal val_um = 0;
                        // "Buc" is kept only when UM_NAME is NULL; an empty or blank value is
                        // replaced from the product just below.
                        string um_name = "Buc";


                        if (!dbrd1.IsDBNull(0)) matid = dbrd1.GetInt32(0);
                        if (!dbrd1.IsDBNull(1)) matname = dbrd1.GetString(1);
                        if (!dbrd1.IsDBNull(2))
                        {
                            cant = dbrd1.GetDecimal(2);
                            // Quantities are rounded to 2 decimals with the default banker's
                            // rounding, e.g. 2.345 becomes 2.34.
                            cant = Math.Round(cant, 2);
                        }
                        if (!dbrd1.IsDBNull(3))
                        {
                            dif = dbrd1.GetDecimal(3);
                            dif = Math.Round(dif, 2);
                        }
                        if (!dbrd1.IsDBNull(4)) cod_mat = dbrd1.GetString(4);

                        if (!dbrd1.IsDBNull(5)) val_um = dbrd1.GetDecimal(5);
                        if (!dbrd1.IsDBNull(6)) um_name = dbrd1.GetString(6);






                        // A blank unit name falls back to the unit of the product with code
                        // cod_mat.
                        if (um_name.Trim() == "")
                        {
                            um_name = vfu.GetUM_NameProdus(cod_mat);
                        }








                        // Final quantity is CANT minus CLIENT_CANT, e.g. 5.00 - 1.50 = 3.50. If
                        // CLIENT_CANT is larger the result is negative, and it is passed on as it
                        // is.
                        decimal cantfinala = cant - dif;






                        // VAT here comes from the product's own VAT setting, not from the default
                        // rate used for the labour and materials totals.
                        tvaid = vfu.GetTvaId4Produs(cod_mat);
                        valoare_tva = vfu.GetValueTva(tvaid);

                        net_man = 0;
                        brut_man = 0;


                        // VAL_UM is a unit price, read as gross or net by the same flag as the
                        // totals.
                        if (vfu.TvaInclusPeManoperaDeviz() == true)
                        {

                            brut_man = val_um;
                            net_man = vfu.CALC_GetNetValueFromBrut(brut_man, valoare_tva);
                        }
                        else
                        {
                            net_man = val_um;
                            brut_man = vfu.CALC_GetBrutValueProd(net_man, valoare_tva);



                        }

                        


                        // A material with no code gets "A.DM" plus its MATERIAL_ID, e.g. 17 gives
                        // "A.DM17". The code is written back to DEVIZ_MATERIALE so the next import
                        // of the row finds it.
                        if (cod_mat == "")
                        {
                            cod_mat = "A.DM" + matid;
                            IDbCommand dbcmd3 = vfdbcon.CreateCommand();
                            dbcmd3.CommandText = "UPDATE DEVIZ_MATERIALE SET COD_MATERIAL='" + cod_mat + "' " +
                            "WHERE MATERIAL_ID=" + matid;
                            dbcmd3.ExecuteNonQuery();
                            dbcmd3.Dispose(); //close 
                        }


                      // For a code that is not yet in PRODUSE, a NewProduct dialog opens prefilled
                      // with name, code, unit, VAT, net, gross and the goods type.
                      if (vfu.GetIdMProdus(cod_mat) == -1)
                        {
                        
                            ObneTra.NewProduct newp = new ObneTra.NewProduct(vfdbcon,vfu,false);
                     
                            newp.nume_produs = matname;

                            newp.cod_produs = cod_mat;
                            // A blank unit falls back to "buc" before its id is looked up; GetIdUM
                            // is called with true.
                            if (um_name.Trim().Length == 0) um_name = "buc";
                            newp.um_id = vfu.GetIdUM(um_name, true);
                            newp.tva_id = tvaid;

                            newp.net = net_man;
                            newp.brut = brut_man;
                            newp.tip_prod = vfu.PROD_MARFA;


                            // After the dialog closes, code, name and prices are read back
                            // whatever way it was closed, so the cart line uses the values shown
                            // in the dialog at that moment.
                            newp.ShowDialog();
                                cod_mat = newp.cod_produs;
                                matname = newp.nume_produs;
                                net_man = newp.net;
                                brut_man = newp.brut;
                          
                            newp.Dispose();

                        
                        }


                        // The line is added with the computed quantity and the gross unit price.
                        frmTabBon.AddToCart(cod_mat, cantfinala, brut_man, true);



                      

                    }

                    dbrd1.Close();
                    dbrd1.Dispose();
                    dbcmd1.Dispose();
             }



                // Set true in both modes, then one total recalculation runs for all added lines.
                CanRecalculate = true;
                frmTabBon.CalculPretTotal();


            }
            catch (Exception Ex)
            {

                // Any failure is only logged. Lines added before the failure stay in the cart, and
                // CanRecalculate is not set back to true on this path.
                mylog.LogMessage("BonImporter:LoadDeviz" + Ex.ToString());
            }

        }


        /// <summary>
        /// Used when AutoDevizGsm.exe exists. It adds only material rows: no labour line, no
        /// placeholder products, no code write-back and no NewProduct dialog. Each row is added
        /// under its stored COD_MATERIAL, which is empty when the column is NULL.
        /// </summary>
        private void LoadDevizGsm(int DevizId)
        {


            try
            {

                //piese

                IDbCommand dbcmd1 = vfdbcon.CreateCommand();
                dbcmd1.CommandText = "SELECT MATERIAL_ID,MATERIAL_NAME,CANT,CLIENT_CANT,COD_MATERIAL,VAL_UM FROM DEVIZ_MATERIALE WHERE DEVIZ_ID=" + DevizId;
                IDataReader dbrd1 = dbcmd1.ExecuteReader();
                // Recalculation stays off while rows are added and is turned on again before the
                // single CalculPretTotal.
                CanRecalculate = false;

                while (dbrd1.Read())
                {
                    int matid = -1;
                    string matname = "";
                    decimal cant = 0;
                    decimal dif = 0;
                    string cod_mat = "";
                    decimal val_um = 0;


                    if (!dbrd1.IsDBNull(0)) matid = dbrd1.GetInt32(0);
                    if (!dbrd1.IsDBNull(1)) matname = dbrd1.GetString(1);
                    if (!dbrd1.IsDBNull(2))
                    {
                        cant = dbrd1.GetDecimal(2);
                        // Rounded to 2 decimals, as in LoadDeviz.
                        cant = Math.Round(cant, 2);
                    }
                    if (!dbrd1.IsDBNull(3))
                    {
                        dif = dbrd1.GetDecimal(3);
                        dif = Math.Round(dif, 2);
                    }
                    if (!dbrd1.IsDBNull(4)) cod_mat = dbrd1.GetString(4);

                    if (!dbrd1.IsDBNull(5)) val_um = dbrd1.GetDecimal(5);






                    // Same rule as LoadDeviz: CANT minus CLIENT_CANT, e.g. 4 - 1 = 3.
                    decimal cantfinala =  cant-dif;



                    //Manoopera
                    int tvaid = vfu.GetTvaId4Produs(cod_mat);
                    // VAT comes from the product's own VAT setting for this code.
                    decimal valoare_tva = vfu.GetValueTva(tvaid);


                   
                   
                        decimal net_man = 0;
                        decimal brut_man = 0;


                    // VAL_UM is read as gross when TvaInclusPeManoperaDeviz is true, otherwise as
                    // net, and gross is derived from it.
                    if (vfu.TvaInclusPeManoperaDeviz() == true)
                    {

                        brut_man = val_um;
                        net_man = vfu.CALC_GetNetValueFromBrut(brut_man, valoare_tva);
                    }
                    else
                    {
                        net_man = val_um;
                        brut_man = vfu.CALC_GetBrutValueProd(net_man, valoare_tva);
                    }







                    // Only the gross unit price reaches the cart.
                    frmTabBon.AddToCart(cod_mat, cantfinala, brut_man, true);


                }

                dbrd1.Close();
                dbrd1.Dispose();
                dbcmd1.Dispose();


                CanRecalculate = true;
                frmTabBon.CalculPretTotal();
            }
            catch (Exception Ex)
            {

                // On failure the rows already added stay, and CanRecalculate remains false.
                mylog.LogMessage("BonImoprter:LoadDevizGSM" + Ex.ToString());
            }
        }




        /// <summary>
        /// Used when AutoDevizIT.exe exists and AutoDevizGsm.exe does not. It runs the same steps
        /// as LoadDevizGsm; only the log text differs.
        /// </summary>
        private void LoadDevizIt(int DevizId)
        {


            try
            {

                //piese

                IDbCommand dbcmd1 = vfdbcon.CreateCommand();
                dbcmd1.CommandText = "SELECT MATERIAL_ID,MATERIAL_NAME,CANT,CLIENT_CANT,COD_MATERIAL,VAL_UM FROM DEVIZ_MATERIALE WHERE DEVIZ_ID=" + DevizId;
                IDataReader dbrd1 = dbcmd1.ExecuteReader();
                // Recalculation is paused while the rows are added.
                CanRecalculate = false;

                while (dbrd1.Read())
                {
                    int matid = -1;
                    string matname = "";
                    decimal cant = 0;
                    decimal dif = 0;
                    string cod_mat = "";
                    decimal val_um = 0;


                    if (!dbrd1.IsDBNull(0)) matid = dbrd1.GetInt32(0);
                    if (!dbrd1.IsDBNull(1)) matname = dbrd1.GetString(1);
                    if (!dbrd1.IsDBNull(2))
                    {
                        cant = dbrd1.GetDecimal(2);
                        cant = Math.Round(cant, 2);
                    }
                    if (!dbrd1.IsDBNull(3))
                    {
                        dif = dbrd1.GetDecimal(3);
                        dif = Math.Round(dif, 2);
                    }
                    if (!dbrd1.IsDBNull(4)) cod_mat = dbrd1.GetString(4);

                    if (!dbrd1.IsDBNull(5)) val_um = dbrd1.GetDecimal(5);






                    // Same rule as the other estimate loaders: CANT minus CLIENT_CANT.
                    decimal cantfinala = cant - dif;



                    //Manoopera
                    int tvaid = vfu.GetTvaId4Produs(cod_mat);
                    decimal valoare_tva = vfu.GetValueTva(tvaid);




                    decimal net_man = 0;
                    decimal brut_man = 0;


                    // Gross or net reading of VAL_UM follows the same flag as in the other
                    // loaders.
                    if (vfu.TvaInclusPeManoperaDeviz() == true)
                    {

                        brut_man = val_um;
                        net_man = vfu.CALC_GetNetValueFromBrut(brut_man, valoare_tva);
                    }
                    else
                    {
                        net_man = val_um;
                        brut_man = vfu.CALC_GetBrutValueProd(net_man, valoare_tva);
                    }







                    // Adds the line under the stored material code at the gross unit price.
                    frmTabBon.AddToCart(cod_mat, cantfinala, brut_man, true);


                }

                dbrd1.Close();
                dbrd1.Dispose();
                dbcmd1.Dispose();


                CanRecalculate = true;
                // One total recalculation runs after all rows are added.
                frmTabBon.CalculPretTotal();
            }
            catch (Exception Ex)
            {

                mylog.LogMessage("BonImoprter:LoadDevizIT" + Ex.ToString());
            }

        }















        //#####################
        // LOAD FACTURA
        //###########################

        void LoadFactura(int factura_id)
        {
            // Copies every line of one invoice into the cart. The columns are read without NULL
            // checks, so a NULL value throws and is logged, and the lines before it stay added.
            try
            {
                IDbCommand dbcmd = vfdbcon.CreateCommand();
                dbcmd.CommandText = "SELECT PROD_ID,CANTITATEA,BRUT FROM FACTURI_PROD WHERE FACT_ID=" + factura_id;
                IDataReader dbrd = dbcmd.ExecuteReader();

                while (dbrd.Read())
                {
                    string prodid = dbrd.GetString(0);
                    decimal cant = dbrd.GetDecimal(1);
                    // Quantity is rounded to 3 decimals and price to 2, with midpoints away from
                    // zero: 2.0005 becomes 2.001 and 10.125 becomes 10.13.
                    cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                    decimal brut = dbrd.GetDecimal(2);
                    brut = Math.Round(brut, 2, MidpointRounding.AwayFromZero);

                    frmTabBon.AddToCart( prodid, cant, brut, true);
                }

                dbrd.Close();
                dbrd.Dispose();
                dbcmd.Dispose();



                // After an invoice is loaded, article discount, receipt discount and price change
                // are disabled.
                btn_discount_articol.Enabled = false;
                btn_discount_bon.Enabled = false;
                btn_modifica_pret.Enabled = false;

            }
            catch (Exception Ex)
            {

                mylog.LogMessage("CASA:LoadFactura" + Ex.ToString());
            }

        }



        /// <summary>
        /// Same steps as LoadFactura, but reads BON_TRANSFER_PROD by BON_ID and leaves the discount
        /// and price buttons enabled afterwards.
        /// </summary>
        void LoadBonTransfer(int btr_id)
        {
            try
            {
                IDbCommand dbcmd = vfdbcon.CreateCommand();
                // Rounding below matches LoadFactura: 3 decimals for quantity, 2 for price,
                // midpoints away from zero.
                dbcmd.CommandText = "SELECT PROD_ID,CANTITATEA,BRUT FROM BON_TRANSFER_PROD WHERE BON_ID=" + btr_id;
                IDataReader dbrd = dbcmd.ExecuteReader();

                while (dbrd.Read())
                {
                    string prodid = dbrd.GetString(0);
                    decimal cant = dbrd.GetDecimal(1);
                    cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                    decimal brut = dbrd.GetDecimal(2);
                    brut = Math.Round(brut, 2, MidpointRounding.AwayFromZero);

                    frmTabBon.AddToCart(prodid, cant, brut, true);
                }

                dbrd.Close();
                dbrd.Dispose();
                dbcmd.Dispose();


                // Turns back on the buttons that LoadFactura disables.
                btn_discount_articol.Enabled = true;
                btn_discount_bon.Enabled = true;
                btn_modifica_pret.Enabled = true;
            }
            catch (Exception Ex)
            {

                mylog.LogMessage("CASA:LoadBonTransfer" + Ex.ToString());
            }
        }












        //Buton Nou Bon
        //================
        private void button_nou_Click(object sender, System.EventArgs e)
        {
            // A manual cancel: the admin rule is enforced and each line is logged before reset.
            BonNou(false, true);
        }







        //------------------------
        //BON NOU
        //------------------------
        public void BonNou(bool anybody, bool ManualClick)
        {
            // Cancelling a non-empty receipt is refused when retur_doar_de_admin is set and the
            // user name is not "admin", unless the caller passes anybody=true. An empty grid
            // always passes.
            if (retur_doar_de_admin == true && frmTabBon.dataGridView_facturate.RowCount > 0 &&
                     vfu.loggedusername != "admin" && anybody == false)
            {
                MessageBox.Show("Operatiune disponibila doar de catre administrator!", "Atentie!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //log credit
            if (ManualClick == true)
            {
                // Only a manual cancel records each grid row as deleted with reason "ANULARE BON".
                // It reads id, quantity, gross and name from the named columns.
                for (int i = 0; i < frmTabBon.dataGridView_facturate.Rows.Count; i++)
                {
                    string p_id = frmTabBon.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString();
                    // decimal.Parse uses the current culture and throws on cell text it cannot
                    // read.
                    decimal cant = decimal.Parse(frmTabBon.dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value.ToString());
                    decimal val = decimal.Parse(frmTabBon.dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value.ToString());
                    string p_nume = frmTabBon.dataGridView_facturate.Rows[i].Cells["F_NumeColumn"].Value.ToString();

                    Add2DeletedList(p_id, p_nume, cant, val, "ANULARE BON");


                }
            }

            ResetFields(true);




            //BF ActiveDisplay
            if (vfu.BF_casa_model == vfu.CASA_N1FP || vfu.BF_casa_model == vfu.CASA_N14 || vfu.BF_casa_model == vfu.CASA_N10FP || vfu.BF_casa_model == vfu.CASA_N16FP)
            {
                // Only these fiscal printer models get the welcome and next-customer texts on the
                // printer's display.
                ObneTra.BFPrinterN bfp = new ObneTra.BFPrinterN(vfdbcon, vfu);
                bfp.ShowTextOnDisplay(vfu.Translate("bine_ati_venit", rm, ci), vfu.Translate("urmatorul_client", rm, ci));
            }



          

            // Other non-empty display models get a two-line greeting tagged "HELLO". Y and A
            // models get only the next-customer text, through the four-argument call below.
            if (model_display != "" && model_display != vfu.DISPLAY_Y 
                && model_display != vfu.DISPLAY_A)
            {
                SendToAuxDisplay(vfu.Translate("bine_ati_venit", rm, ci),
                    vfu.Translate("urmatorul_client", rm, ci), "HELLO");
            }

            if (model_display == vfu.DISPLAY_Y || model_display == vfu.DISPLAY_A)
            {
                SendToAuxDisplay(vfu.Translate("urmatorul_client", rm, ci),
                    "", "",
                    "HELLO");
            }


            // With security on, each new receipt sends a marker message.
            if (security_active == true)
                SendSecurityMessage("*** BON NOU *** " );



          

            // Every payment amount is zeroed for the next receipt. Card type goes back to -1, and
            // the footer note and payment info are cleared.
            plata_numerar = 0;
            plata_card = 0;
            plata_cec = 0;
            plata_tichet = 0;
            plata_protocol = 0;



            tipcard_id = -1;
            nota_subsol = "";
            payinfo = "";


        }



        //#########################
        //TRIMITE BON LA CASA
        //#################################






        public void TrimiteBonLaCasa()
        {

            //plata normala
            if (intreabarest != true)
            {
                // With intreabarest not true, the receipt prints at once. Payment-box focus flags
                // are cleared, the discount box is hidden and zeroed, and the drawer opens when
                // model_sertar is set. With intreabarest true, the cash payment tab opens instead.
                PrintBon();



                //musai focus doar pe button sau trebe reset
                focus_on_numerar = false;
                focus_on_card = false;
                focus_on_cec = false;
                focus_on_tichet = false;

                //reset discount
                ShowDiscountBox(false);





                // An empty model_sertar means no drawer is opened.
                if (model_sertar != "")
                    DeschideSertar();
            }
            else //plata numerar
                PlataNumerar();







            // ActivityStart is refreshed on both paths.
            ActivityStart = DateTime.Now;
        }



        private void button_cash_Click(object sender, System.EventArgs e)
        {

            // The payment buttons are blocked before sending, so a second click during printing
            // cannot send the receipt again. Nothing in this method unblocks them.
            BlockButoaneIncasare(true);
            TrimiteBonLaCasa();
  

        }

        private void BlockButoaneIncasare(bool block)
        {
            //BLOCKS DOUBLE ERROR BUTTONS
           
                button_incasare.Enabled = !block;
          
            // The card button follows the block state only when HideCard is not true; with
            // HideCard it stays disabled either way.
            if (HideCard != true)
            {
                btn_card.Enabled = !block;
            }
            else
                btn_card.Enabled = false;

            if (block == true)
            {
                button_incasare.ForeColor = System.Drawing.Color.Red;
                // Red text marks the blocked state, and timer_incasareblock is started only when
                // blocking.
                timer_incasareblock.Start();
            }
            else
                button_incasare.ForeColor = System.Drawing.Color.White;
            //----------------------------------------------------------------

            Application.DoEvents();

        }






        //########################
        //           BUTOANE
        //########################







        //ADD PRODUS NOU
        //==============
        private void button_produse_Click(object sender, System.EventArgs e)
        {
            AdaugProdusNou();
        }






        //BTN DISCOUNT
        //============



        public void ShowDiscountBox(bool mode)
        {
            // Shows or hides the discount label, value box and type label together.
            lbl_discount_2.Visible = mode;
            num_discount.Visible = mode;
            lbl_tip_discount.Visible = mode;

            // Hiding also resets the value to 0. If the value was not 0, this fires
            // num_discount_ValueChanged and recalculates with no discount.
            if (mode == false) num_discount.Value = 0;
        }



        private void GoDiscountArticol()
        {
    

           // DISCOUNT_MODE decides which recalculation num_discount_ValueChanged runs.
           DISCOUNT_MODE = "ARTICOL";
            lbl_tip_discount.Text = "ARTICOL";
            

             ShowDiscountBox(true);
        }
        private void btn_discount_art_Click(object sender, System.EventArgs e)
        {

            // Enters per-article discount mode and shows the discount box.
            GoDiscountArticol();

        }



        private void GoDiscountBon()
        {
            
            // Receipt-wide discount mode; recalculation is called with true.
            DISCOUNT_MODE = "BON";
            lbl_tip_discount.Text = "BON";

            
             ShowDiscountBox(true);
        }
        private void btn_discount_bon_Click(object sender, System.EventArgs e)
        {
            
            // Enters receipt discount mode and shows the discount box.
            GoDiscountBon();

        }




        //Butoane Tastatura
        //==========

        private void btn_9_Click(object sender, System.EventArgs e)
        {
            // Each keypad button sends one character to AddDigit; "C" and "." are passed the same
            // way as the digits.
            AddDigit("9");

        }

        private void btn_8_Click(object sender, System.EventArgs e)
        {

            AddDigit("8");
        }

        private void btn_7_Click(object sender, System.EventArgs e)
        {

            AddDigit("7");
        }

        private void btn_6_Click(object sender, System.EventArgs e)
        {

            AddDigit("6");
        }

        private void btn_5_Click(object sender, System.EventArgs e)
        {

            AddDigit("5");
        }

        private void btn_4_Click(object sender, System.EventArgs e)
        {

            AddDigit("4");
        }

        private void btn_3_Click(object sender, System.EventArgs e)
        {

            AddDigit("3");
        }

        private void btn_2_Click(object sender, System.EventArgs e)
        {

            AddDigit("2");
        }

        private void btn_1_Click(object sender, System.EventArgs e)
        {

            AddDigit("1");
        }

        private void btn_0_Click(object sender, System.EventArgs e)
        {

            AddDigit("0");
        }

        private void btn_c_Click(object sender, System.EventArgs e)
        {
            AddDigit("C");
        }

        private void btn_point_Click(object sender, System.EventArgs e)
        {

            AddDigit(".");
        }


        //######################################
        // APASA ENTER
        //######################################
       

        //INSERT CODE IN BOX_CECAUT
        //=================
        private void box_cant2add_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
           
            //INCASARE
            if (e.KeyCode == Keys.F2) TrimiteBonLaCasa();

            //ANULARE BON
            else if (e.KeyCode == Keys.F3) BonNou(false, true);

            //ADAUGA PRODUS
            else if (e.KeyCode == Keys.F4) AdaugProdusNou();

            else if (e.KeyCode == Keys.F6) frmTabBon.ModificaPretVanzareClick();

            //PLU MODE
            else if (e.KeyCode == Keys.F7) ChangePluMode();

            else if (e.KeyCode == Keys.F8) BtnXClick();
            
            //CAUTA PRODUS / SELECTEAZA PRODUS
            else if (e.KeyCode == Keys.Return) box_cecaut.Focus();


            else if (e.KeyCode == Keys.F10) BtnCantClick();
           
        }

        //CHANGES DISCOUNT VALUE
        //=================
        private void num_discount_ValueChanged(object sender, System.EventArgs e)
        {

            // The spinner value is stored negated, e.g. 10 becomes discount_actual -10.
            discount_actual = 0 - num_discount.Value;

            // Any mode other than "BON" or "ARTICOL" stores the value without recalculating.
            if (DISCOUNT_MODE == "BON")
            {

               
                frmTabBon.RecalculeazaDiscount(true);
            }
           else if (DISCOUNT_MODE == "ARTICOL")
            {
                frmTabBon.RecalculeazaDiscount(false);
          
            }
        }



       public void SetDiscountValue(int value)
        {
            // Setting the spinner fires ValueChanged when the value changes, so the current
            // discount mode recalculates. NumericUpDown throws for a value outside its Minimum and
            // Maximum.
            num_discount.Value = value;
        }


      public  void SetDiscountTip()
       {
      
        // Any mode other than "ARTICOL", including an empty one, shows the receipt-discount label.
        if (DISCOUNT_MODE == "ARTICOL")
        {
            lbl_tip_discount.Text = "Disc.Ar";
            
        }
       else
        {
            lbl_tip_discount.Text = "Disc.BF";
        }
       }




        public void ChangePluMode()
        {
            // The products panel is hidden even when no user is logged in; the mode switch below
            // needs loggeduserid above -1.
            frmTabArticole.ShowHidePanelProduse(false);
            if (vfu.loggeduserid > -1)
             {
            // Leaving PLU mode shows the search label and, when tastatura_la_cautare is set, a
            // virtual keyboard, then switches to tab 2. Entering PLU mode sets the button to the
            // search text and the label to "PLU:".
            if (PLU_MODE == true)
            {
                PLU_MODE = false; btn_plu_mode.Text = "PLU"; lbl_cefac.Text = vfu.Translate("caut_lbl", rm, ci);
                if (language == "en") lbl_cefac.Font = elnotix_10;
                if (tastatura_la_cautare == true)
                {
                    // An open keyboard is closed before a new one is shown, so this path leaves
                    // one keyboard open.
                    if (vk != null)
                        vk.Close();


                    vk = new VirtualKeyboard("cautprodus");
                    vk.Show(this);
                }

                //cand vezi grafic focusul e pe lista si da cantitate in selectie
                SetTabPage(2);

            }
            else
            {
                if (language == "en")
                lbl_cefac.Font = elnotix_12;

                // English uses the 12-point font here and the 10-point one for the search label.
                PLU_MODE = true; btn_plu_mode.Text = vfu.Translate("cauta_produs_btn", rm, ci); lbl_cefac.Text = "PLU:";
            }

                //pointer focus la box_cecaut
            box_cecaut.Focus(); 

        }
        }

        private void btn_plu_mode_Click(object sender, System.EventArgs e)
        {
            // The button also refuses to switch modes when no user is logged in.
            if (vfu.loggeduserid != -1)
                ChangePluMode();
        }





        //BUTON SCHIMBA SAU IESIRE
        //====================
        private void btn_inchide_Click(object sender, System.EventArgs e)
        {
            //Inchide prog ADMIN
            if (btn_inchide.Text == "OFF")
            {
                // "OFF" button text means close the form after a yes/no confirmation; any other
                // text hands the till to IesireVanzator.
                if (MessageBox.Show(vfu.Translate("q_sigur_inchideti", rm, ci), vfu.Translate("confirmare", rm, ci), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    Close();
            }
            else //scimba vanzator
            {

                IesireVanzator();



            }

        }






        //########################
        //PLATA
        //#######################

        void PlataNumerar()
        {

            // SetTotalLabels runs before total_plata is copied into the cash box.
            SetTotalLabels();

            SetTabPage(3);



            frmTabPlata.box_card.Text = "0";
            // The whole total goes into cash and the other methods are set to "0". SelectAll then
            // Focus lets the cashier overwrite the amount straight away.
            frmTabPlata.box_numerar.Text = total_plata.ToString();
            frmTabPlata.box_cec.Text = "0";
            frmTabPlata.box_tichet.Text = "0";


            //focus on textbox so we can add
            frmTabPlata.box_numerar.SelectAll();
            frmTabPlata.box_numerar.Focus();

            // Records that the cash box holds focus for later key handling.
            focus_on_numerar = true;


        }

        private void btn_numerar_Click(object sender, System.EventArgs e)
        {
            // The same cash payment screen as when intreabarest is set.
            PlataNumerar();
        }

        private void btn_cec_Click(object sender, System.EventArgs e)
        {
            
            SetTotalLabels();

          
            // Same layout as PlataNumerar, but the whole total goes into the cheque box.
            frmTabPlata.box_card.Text = "0";
            frmTabPlata.box_numerar.Text = "0";
            frmTabPlata.box_cec.Text = total_plata.ToString();
            frmTabPlata.box_tichet.Text = "0";

            //focus on textbox so we can add
            frmTabPlata.box_cec.Focus();
            frmTabPlata.box_cec.SelectAll();



            //care banca
            if (MultiPayCec == true)
            {
                // When MultiPayCec is set, the PayMethod dialog picks the cheque type. Its id goes
                // to tipcard_id and its name is appended to payinfo after "#", e.g. "" and name
                // "X" give "#X".
                PayMethod frm = new PayMethod(vfdbcon, vfu, false, true);
                frm.ShowDialog();
                tipcard_id = frm.payTypeId;
                payinfo += ("#" + frm.payTypeName);
                frm.Dispose();

                // An id of 0 returns before the tab switch, leaving the boxes filled and the
                // payment page not shown by this call; the name has already been appended to
                // payinfo.
                if (tipcard_id == 0) //inchide
                {
                    return;
                }

            }




            // Without MultiPayCec, or with a non-zero payment type, the payment page opens with
            // the cheque amount filled in.
            SetTabPage(3);
        }
    }
}
