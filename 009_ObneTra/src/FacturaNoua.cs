/*
 * Runs the product grid of an invoice form. It adds catalog products to dataGridView_facturate,
 * reprices them with the form-wide percentage in num_discount, recomputes row and invoice totals,
 * and saves unknown products through a NewProduct dialog. AddToCart reads a product from PRODUSE,
 * then either merges its quantity into matching rows or appends a row, and normally ends by
 * calling CalculPretTotal. In the code here only CalculPretTotal writes the three total labels: it
 * regenerates the hotel-tax row, sums lines per VAT group and computes VAT on each group sum.
 * brut_mode decides whether the gross or the net unit price is the input and the other one
 * derived.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using FirebirdSql.Data.FirebirdClient;
using System.Drawing.Printing;
using Newtonsoft.Json;
using System.Data.Common;
using System.Text;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.Upload;
using System.Security.Cryptography.X509Certificates;
using UblSharp;
using System.Net.Http;
using RestSharp;
namespace ObneTra
{
    public partial class FacturaNoua: Form
    {
        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //fill the field box_nota with the suitable subsol note
        private void FillNotaSubsol(String tipnota)
        {
            // Clears box_nota first, so the box stays empty when no NOTA_SUBS row has VALIDTO
            // equal to tipnota; only the first matching row is read, and any database error is
            // logged and swallowed.
            try
            {
                box_nota.Text = "";
                FbCommand command = vfdbcon.CreateCommand();
                command.CommandText = "SELECT NOTATEXT FROM NOTA_SUBS WHERE VALIDTO=@tipnota";
                command.Parameters.AddWithValue("@tipnota", tipnota);
                IDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    box_nota.Text = reader.GetString(0);
                }
                reader.Close(); reader.Dispose();
                command.Dispose();
            }
            catch (Exception exc)
            {
                mylog.LogMessage("FacturaNoua::FillNotaSubsol" + exc.ToString());
            }
        }
        //save only the products that were not saved before
        private void SaveNewProducts()
        {
            try
            {
                // Walks every grid row including the last one, which the other loops in this form
                // leave out with Count - 1.
                for (int i = 0; i < this.dataGridView_facturate.Rows.Count; i++)
                {
                    //auto-save missing product
                    bool canADD = false;
                    // A row needs saving when it has no catalog id, or when its id is neither
                    // hotel product code and parses to zero or less. For example, "-1" qualifies
                    // and "15" does not. The code comparisons come first so the && short-circuit
                    // keeps hotel rows, whose F_PIdColumn holds a product code (see
                    // CalculPretTotal), away from Int32.Parse. A non-numeric id throws, and the
                    // outer catch then ends the loop for all later rows.
                    if (this.dataGridView_facturate.Rows[i].Cells["F_PIdColumn"].Value == null)
                    {
                        canADD = true;
                    }
                    else
                    {
                        if( this.dataGridView_facturate.Rows[i].Cells["F_PIdColumn"].Value.ToString() != vfu.codprodus_taxa_hoteliera &&
                            this.dataGridView_facturate.Rows[i].Cells["F_PIdColumn"].Value.ToString() != vfu.codprodus_serv_hoteliera &&
                            Int32.Parse(this.dataGridView_facturate.Rows[i].Cells["F_PIdColumn"].Value.ToString()) <= 0
                        )
                        {
                            canADD = true;
                        }
                    }

                    if (canADD)
                    {
                        String cod = "";
                        if (this.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value != null)
                        {
                            cod = this.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString();
                            cod.Replace("'", "`");
                        }
                        String nume = "";
                        if (this.dataGridView_facturate.Rows[i].Cells["F_NumeColumn"].Value != null)
                        {
                            nume = this.dataGridView_facturate.Rows[i].Cells["F_NumeColumn"].Value.ToString();
                            nume.Replace("'", "`");
                        }
                        decimal net = 0;
                        // A missing cell throws on ToString and a non-numeric one fails to parse;
                        // either way the net price, and the gross price below, fall back to 0
                        // instead of aborting the row.
                        try
                        {
                            net = decimal.Parse(this.dataGridView_facturate.Rows[i].Cells["F_NetColumn"].Value.ToString());
                        }
                        catch (Exception)
                        {
                            net = 0;
                        }

                        decimal brut = 0;
                        try
                        {
                            brut = decimal.Parse(this.dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value.ToString());
                        }
                        catch (Exception)
                        {
                            brut = 0;
                        }

                        // Unit and VAT ids stay 0 when their cells are empty; otherwise vfu
                        // resolves them from the displayed names.
                        int um_id = 0;
                        if (this.dataGridView_facturate.Rows[i].Cells["F_UmColumn"].Value != null)
                        {
                            um_id = vfu.GetIdUM(this.dataGridView_facturate.Rows[i].Cells["F_UmColumn"].Value.ToString());
                        }

                       

                       
                        int tva_id = 0;
                        if (this.dataGridView_facturate.Rows[i].Cells["F_TipTvaColumn"].Value != null)
                        {
                            tva_id = vfu.GetTvaId(this.dataGridView_facturate.Rows[i].Cells["F_TipTvaColumn"].Value.ToString());
                        }

                        // Rows without a name are not saved and keep their missing or non-positive
                        // id.
                        if (nume.Length > 0)
                        {
                            //add the damn product
                            int cat_id = vfu.SET_DEFAUL_GRUP();
                            // The defaults are the default group and PROD_MARFA. Only codes longer
                            // than five characters that start with "ADEV." switch to a service
                            // product in the "Manopere" category: "ADEV.7" qualifies, while
                            // exactly "ADEV." fails the length test.
                            String tipprod = vfu.PROD_MARFA;

                            //MANOPERA HAS SPECIAL FLAGS
                            if (cod.Length > 5 && cod.Substring(0, 5) == "ADEV.")
                            {
                                tipprod = vfu.PROD_SERVICII;
                                cat_id = vfu.GetIdCategorie("Manopere", false, true);
                            }

                            // NewProduct opens modally with the row's values prefilled. Its id,
                            // code, name and prices are copied back into the row after it closes;
                            // the dialog result is not checked.
                            NewProduct myf = new NewProduct(this.vfdbcon, this.vfu, false);
                            myf.nume_produs = nume;
                            myf.cod_produs = cod;
                            myf.um_id = um_id;

                            myf.tva_id = tva_id;
                            myf.cat_id = cat_id;
                            myf.net = net;
                            myf.brut = brut;
                            myf.tip_prod = tipprod;
                            myf.ShowDialog();
                            // A positive idm_produs in F_PIdColumn is what stops this row from
                            // being offered for saving again on a later pass.
                            this.dataGridView_facturate.Rows[i].Cells["F_PIdColumn"].Value = myf.idm_produs;
                            this.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value = myf.cod_produs;
                            this.dataGridView_facturate.Rows[i].Cells["F_NumeColumn"].Value = myf.nume_produs;

                            this.dataGridView_facturate.Rows[i].Cells["F_NetColumn"].Value = myf.net;
                            this.dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value = myf.brut;
                            myf.Dispose();
                        }
                    }
                    //end auto-save missing product
                }//end for
            }
            catch (Exception exc)
            {
                mylog.LogMessage("FacturaNoua::SaveNewProducts()" + exc.ToString());
            }
        }
        //calculeaza valoarea totala si tva-ul, cu recalcularea preturilor fara tva ori a celor cu tva + recalcul brut
        private void CalculPretTotal()
        {
            CanRecalculate = false; //just to be sure. avoid recursion
            decimal pretcutva = 0;
            decimal pretfaratva = 0;
            decimal tvacalculat = 0;
            decimal pretcubrut = 0;

            // The per-group arrays are indexed by vfu.GetCasaGrup4Tva and sized ntipi_tva + 1 so
            // that indexes 0 to ntipi_tva inclusive fit. t_pretcutva sums line net totals and
            // t_pretcubrut sums line gross totals.
            int ntipi_tva = vfu.SET_CASA_max_tva_grup();

            decimal []t_pretcutva = new decimal[ntipi_tva + 1];
            decimal []t_tvacalculat = new decimal[ntipi_tva + 1];
            decimal []t_pretcubrut = new decimal[ntipi_tva + 1];

            for (int i = 0; i <= ntipi_tva; i++)
            {
                t_pretcutva[i] = 0;
                t_tvacalculat[i] = 0;
                t_pretcubrut[i] = 0;
            }



            //calculate and reload taxa hoteliera value
            if(vfu.ThisVersionCan_Hotel)
            {
                // Generated hotel-tax rows, found by the tax product code in F_IdColumn, are
                // removed before the totals are rebuilt. The tax row is then created again further
                // down from the fresh sum and is not counted as a product line.
                for (int i = 0; i < this.dataGridView_facturate.Rows.Count - 1; i++)
                {
                    if (this.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value != null && 
                        this.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString() == vfu.codprodus_taxa_hoteliera)
                    {
                        this.dataGridView_facturate.Rows.RemoveAt(i);
                    }
                }
            }
            //END CALCULATE taxa hoteliera
            for (int i = 0; i < this.dataGridView_facturate.Rows.Count - 1; i++)
            {
                

                // Rows whose quantity cell is empty are neither repriced nor counted in any total.
                if (this.dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value != null)
                {
                    #region Recalculate worthless fields
                    decimal cantitate_produs = 0;
                    String prod_id_ = "";
                    if (this.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value != null)
                    {
                        prod_id_ = this.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString();
                    }
                    // A quantity, net or gross cell that cannot be parsed is reset to 0 in the
                    // grid and counts as 0 in this pass.
                    try
                    {
                        cantitate_produs = decimal.Parse(this.dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value.ToString());
                    }
                    catch (Exception)
                    {
                        this.dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value = 0;
                    }

                    decimal pretx_net = 0;
                    try
                    {
                        pretx_net = decimal.Parse(this.dataGridView_facturate.Rows[i].Cells["F_NetColumn"].Value.ToString());
                    }
                    catch (Exception)
                    {
                        this.dataGridView_facturate.Rows[i].Cells["F_NetColumn"].Value = 0;
                    }

                    decimal pretx_brut = 0;
                    try
                    {
                        pretx_brut = decimal.Parse(this.dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value.ToString());
                    }
                    catch (Exception)
                    {
                        this.dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value = 0;
                    }

                    
                    #endregion
         
                    
                    // When the VAT type cell is empty or its lookup throws, the default VAT id is
                    // used instead and its name is written into the cell.
                    int t_id = -1;
                    try
                    {
                        t_id = vfu.GetTvaId(this.dataGridView_facturate.Rows[i].Cells["F_TipTvaColumn"].Value.ToString());
                    }
                    catch (Exception)
                    {
                        t_id = vfu.SET_DEFAUL_TVA();

                        String numetva = vfu.GetNumeTva(t_id);
                        this.dataGridView_facturate.Rows[i].Cells["F_TipTvaColumn"].Value = numetva;
                    }

                    // This serves as a check: when the unit cell is empty or its lookup throws,
                    // the first unit name from vfu.GetFirstUm is written into the cell.
                    try
                    {
                        int um_id = vfu.GetIdUM(this.dataGridView_facturate.Rows[i].Cells["F_UmColumn"].Value.ToString());
                    }
                    catch (Exception)
                    {
                        String um_name = vfu.GetFirstUm();
                        this.dataGridView_facturate.Rows[i].Cells["F_UmColumn"].Value = um_name;
                    }

                    decimal taxa_prod = vfu.GetValueTva(t_id); //re-get taxa, it may have been changed
                    decimal totalbrut = 0;
                    #region Apply taxa hoteliera
                    //apply taxa hoteliera
                    if (vfu.ThisVersionCan_Hotel && vfu.GetCatProdus(prod_id_) == this.hotel_grup && procent_taxe > 0)
                    {
                        //if billing statiunea turistica, then the tax will not be multiplied by Cantitate !!
                        bool facturez_statiunea_turistica = vfu.SET_StatiuneTuristica();
                        // This branch applies only when the version supports hotels, the product
                        // belongs to hotel_grup and procent_taxe is positive. In brut mode the net
                        // price is taken out of the gross price using the product VAT and the
                        // hotel percentage together.
                        if (this.brut_mode)
                        {
                            pretx_net = vfu.CALC_GetNetValueFromBrut(pretx_brut, taxa_prod + this.procent_taxe, false);
                        }
                        // tva_taxa is the hotel tax for one unit, derived by CALC_GetTvaValueProd
                        // from the net unit price and procent_taxe. From here on pretcutva
                        // accumulates this tax across lines rather than holding a price.
                        decimal tva_taxa = vfu.CALC_GetTvaValueProd(pretx_net, this.procent_taxe, true);

                        // On a tourist-resort invoice the tax is taken once for the line and not
                        // multiplied by quantity. The gross unit price below is then lowered by
                        // tax / quantity, and is left as it is when the quantity is 0.
                        if (facturez_statiunea_turistica)
                        {
                            pretcutva += tva_taxa;
                        }
                        else
                        {
                            pretcutva += cantitate_produs * tva_taxa;
                        }
                        if (this.brut_mode)
                        {
                            pretx_net = vfu.CALC_GetNetValueFromBrut(pretx_brut, this.procent_taxe + taxa_prod);
                        }

                        if (facturez_statiunea_turistica)
                        {
                            if (cantitate_produs != 0)
                            {
                                pretx_brut = pretx_brut - (tva_taxa / cantitate_produs);
                            }
                        }
                        else
                        {
                            // Outside resort billing the whole per-unit tax comes off the gross
                            // unit price. For example, gross 110 with tva_taxa 5 leaves 105 before
                            // the trade-mode step below.
                            pretx_brut = pretx_brut - tva_taxa;
                        }

                        // Hotel lines are locked on their code and marked green with "H" in
                        // F_SnColumn. In brut mode the reduced gross stays local, so the gross
                        // cell keeps what the user entered.
                        this.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].ReadOnly = true;
                        this.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Style.BackColor = Color.Green;
                        this.dataGridView_facturate.Rows[i].Cells["F_SnColumn"].Style.BackColor = Color.Green;
                        this.dataGridView_facturate.Rows[i].Cells["F_SnColumn"].Value = "H";
                        if (!this.brut_mode)
                        {
                            this.dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value = pretx_brut;
                        }
                        this.dataGridView_facturate.Rows[i].Cells["F_NetColumn"].Value = pretx_net;
                    }
                    //end apply taxa hoteliera
                    #endregion

                    //recalculate all values according to trade mode
                    if (this.brut_mode)
                    {
                        // In brut mode the gross unit price is the input and net and VAT are
                        // derived from it. The line total is gross × quantity, rounded to 2
                        // decimals away from zero, so 3.335 × 1 gives 3.34.
                        pretx_net = vfu.CALC_GetNetValueFromBrut(pretx_brut, taxa_prod, false);
                        this.dataGridView_facturate.Rows[i].Cells["F_NetColumn"].Value = pretx_net;
                        this.dataGridView_facturate.Rows[i].Cells["F_TvaColumn"].Value = vfu.CALC_GetTvaValueFromBrut(pretx_brut, taxa_prod);
                        totalbrut = Math.Round(pretx_brut * cantitate_produs, 2, MidpointRounding.AwayFromZero);
                        this.dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value = totalbrut;
                    }
                    else
                    {
                        // In net mode the net unit price is the input, and vfu derives the VAT,
                        // the gross unit price and the line total from it.
                        this.dataGridView_facturate.Rows[i].Cells["F_TvaColumn"].Value = vfu.CALC_GetTvaValueProd(pretx_net, taxa_prod);
                        this.dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value = vfu.CALC_GetBrutValueProd(pretx_net, taxa_prod);
                        totalbrut = vfu.CALC_GetTotalBrutValueProd(pretx_net, taxa_prod, cantitate_produs);
                        this.dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value = totalbrut;
                    }

                    // Each line adds its net total (rounded to 2 decimals) and its gross total to
                    // its VAT group's slot, and the gross slot is rounded again after every
                    // addition. VAT is not summed line by line; the final loop computes it on each
                    // group sum.
                    int index_vector_tva = vfu.GetCasaGrup4Tva(t_id);
                    decimal nett = Math.Round(pretx_net * cantitate_produs, 2, MidpointRounding.AwayFromZero);

                    t_pretcutva[index_vector_tva] += nett;
                    t_pretcubrut[index_vector_tva] += totalbrut;
                    t_pretcubrut[index_vector_tva] = Math.Round(t_pretcubrut[index_vector_tva], 2, MidpointRounding.AwayFromZero);
                }
            }
            //calculeaza taxa hoteliera, daca e cazul

            if (pretcutva > 0)
            {
                // A tax row is generated only when the hotel lines produced a positive tax total.
                int um_default = vfu.GetIdUMBuc();
                int tva_hotel = vfu.SET_HOTEL_TVA();

                // The hotel-tax product is created in PRODUSE on first use. Its IDM is one above
                // the current maximum, or 1 on an empty table, and it gets the default group, the
                // unit from GetIdUMBuc and the hotel VAT id.
                if (vfu.GetIdMProdus(vfu.codprodus_taxa_hoteliera) < 0)
                {
                    FbCommand command = vfdbcon.CreateCommand();
                    command.CommandText = "SELECT max(IDM) FROM PRODUSE";
                    IDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);
                    int newidm = 0;
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                            newidm = reader.GetInt32(0);
                    }
                    int idm = newidm + 1;
                    reader.Close(); reader.Dispose();
                    command.Dispose();
                    command = vfdbcon.CreateCommand();
                    // Code and name are passed as parameters, while IDM, group, unit, VAT id and
                    // the date (formatted with vfu.dbdateformat) are written into the SQL text.
                    command.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,BRUT,VALOARE,TVA_ID,PRODTYPE,DATALAST) VALUES ('" + idm + "',@cod,@nume," + vfu.SET_DEFAUL_GRUP() + ",0,0," + um_default + ",0,'OK','',0,0," + tva_hotel + ",'','" + DateTime.Now.ToString(this.vfu.dbdateformat) + "')";
                    command.Parameters.AddWithValue("@cod", vfu.codprodus_taxa_hoteliera);
                    command.Parameters.AddWithValue("@nume", this.vfu.taxa_hoteliera);
                    command.ExecuteNonQuery();
                    command.Dispose();
                }

                // The index is taken before Rows.Add, the same way as in AddToCart. The generated
                // row gets quantity 1, the tax total as its net, gross and line total, and VAT 0,
                // and it is made read-only.
                int currentIndex = dataGridView_facturate.Rows.Count-1;
                this.dataGridView_facturate.Rows.Add(); 
                dataGridView_facturate.Rows[currentIndex].Cells["F_PIdColumn"].Value = this.vfu.codprodus_taxa_hoteliera;
                dataGridView_facturate.Rows[currentIndex].Cells["F_SnColumn"].Value = "T";
                dataGridView_facturate.Rows[currentIndex].Cells["F_IdColumn"].Value = this.vfu.codprodus_taxa_hoteliera;
                dataGridView_facturate.Rows[currentIndex].Cells["F_NumeColumn"].Value = this.vfu.taxa_hoteliera;
                dataGridView_facturate.Rows[currentIndex].Cells["F_UmColumn"].Value = vfu.GetNumeScurtUM(um_default);
                dataGridView_facturate.Rows[currentIndex].Cells["F_CantColumn"].Value = 1;
                dataGridView_facturate.Rows[currentIndex].Cells["F_NetColumn"].Value = pretcutva;
                dataGridView_facturate.Rows[currentIndex].Cells["F_BrutColumn"].Value = pretcutva;
                dataGridView_facturate.Rows[currentIndex].Cells["F_TvaColumn"].Value = 0;
                dataGridView_facturate.Rows[currentIndex].Cells["F_TipTvaColumn"].Value = vfu.GetNumeTva(tva_hotel);
                dataGridView_facturate.Rows[currentIndex].Cells["F_BrutTotColumn"].Value = pretcutva;
                dataGridView_facturate.Rows[currentIndex].ReadOnly = true;
                dataGridView_facturate.Rows[currentIndex].Cells["F_IdColumn"].Style.BackColor = Color.Green;
                dataGridView_facturate.Rows[currentIndex].Cells["F_SnColumn"].Style.BackColor = Color.Green;

                // The tax amount joins the totals of the hotel VAT group, so the final loop
                // applies that group's rate to it as well.
                int index_vector_tva = vfu.GetCasaGrup4Tva(tva_hotel);
                decimal pretx_net = Math.Round(pretcutva, 2, MidpointRounding.AwayFromZero);
                t_pretcutva[index_vector_tva] += pretx_net;
                t_pretcubrut[index_vector_tva] += pretcutva;
                t_pretcubrut[index_vector_tva] = Math.Round(t_pretcubrut[index_vector_tva], 2, MidpointRounding.AwayFromZero);
            }
            //end taxa hoteliera

            for (int i = 0; i <= ntipi_tva; i++)
            {
                // Each group's VAT is computed once on its summed amount. In brut mode VAT is
                // taken out of the gross sum and net is gross minus VAT; otherwise VAT is added on
                // the net sum and gross is net plus VAT. Two lines of net 10.00 in one group
                // therefore give a single VAT computation on 20.00.
                decimal taxa = vfu.GetValueTvaByCasaGroup(i);
                if (this.brut_mode)
                {
                    t_tvacalculat[i] = vfu.CALC_GetTvaValueFromBrut(t_pretcubrut[i], taxa);
                    t_pretcutva[i] = t_pretcubrut[i] - t_tvacalculat[i];
                }
                else
                {
                    t_tvacalculat[i] = vfu.CALC_GetTvaValueProd(t_pretcutva[i], taxa);
                    t_pretcubrut[i] = t_pretcutva[i] + t_tvacalculat[i];
                }
                
                // The grand totals are sums over the groups, so they agree with the group-level
                // VAT; the labels show them rounded to 2 decimals.
                pretcubrut += t_pretcubrut[i];
                tvacalculat += t_tvacalculat[i];
                pretfaratva += t_pretcutva[i];
            }

            //ok, save the current totaluri pentru valori cu mai multe zecimale
            lbl_total_fara_tva.Text = Math.Round(pretfaratva, 2, MidpointRounding.AwayFromZero).ToString();
            lbl_tva_val.Text = Math.Round(tvacalculat, 2, MidpointRounding.AwayFromZero).ToString();
            lbl_total_cu_tva.Text = Math.Round(pretcubrut, 2, MidpointRounding.AwayFromZero).ToString();
            //ends
            CanRecalculate = true;
        }
        /// <summary>
        /// The overload chain fills in defaults: brutum 0 means no forced gross price, totals are
        /// recalculated, and no remark is appended to the name.
        /// </summary>
        private void AddToCart(String prod_id, decimal cant)
        {
            AddToCart(prod_id, cant, 0);
        }
        private void AddToCart(String prod_id, decimal cant, decimal brutum)
        {
            AddToCart(prod_id, cant, brutum, true);
        }

        private void AddToCart(String prod_id, decimal cant, decimal brutum, bool can_reload_total)
        {
            AddToCart(prod_id, cant, brutum, can_reload_total, "");
        }
        private void AddToCart(String prod_id, decimal cant, decimal brutum, bool can_reload_total, String obsProd)
        {
            // The quantity is rounded to 3 decimals first (1.2345 becomes 1.235), and that value
            // is used both for merging and for new rows.
            cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
            bool ExistaInGrid = false;
            // With AdunaProdusePeComanda on, every row holding the same code gets the quantity
            // added and its line total recomputed from its gross unit price. For example, gross
            // 12.50 with quantity 2 plus 1 gives 3 and 37.50. On this path net, VAT and brutum are
            // not used.
            if (this.AdunaProdusePeComanda)
            {
                //mai intai caut produsul in gridview
                for (int i = 0; i < dataGridView_facturate.Rows.Count; i++)
                {
                    if (dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value != null)
                    {
                        if (dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString() == prod_id)
                        {
                            ExistaInGrid = true;
                            decimal gcant = decimal.Parse(dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value.ToString());
                            decimal gbrut = decimal.Parse(dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value.ToString());
                            decimal gnet = decimal.Parse(dataGridView_facturate.Rows[i].Cells["F_NetColumn"].Value.ToString());

                            decimal stocgest = this.vfu.GetStocProdus(prod_id, gest_id);
                            dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value = gcant + cant;
                            dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value = Math.Round(gbrut * (gcant + cant), 2, MidpointRounding.AwayFromZero);
                        }
                    }
                }
            }

            // When no row was merged, the product is read from PRODUSE by its code. If no row
            // matches, the new line gets id -1, an empty name, zero prices and VAT id -1.
            if (!ExistaInGrid)
            {
                int prod_Id = -1;
                String prod_name = "";
                decimal prod_pret = 0;
                int prod_tva_id = -1;
                decimal prod_tva_valoare = 0;
                decimal prod_pret_vanzare = 0;
                FbCommand command = vfdbcon.CreateCommand();
                command.CommandText = "SELECT IDM,NUME,PRET,TVA_ID,BRUT,VALOARE,PRET FROM PRODUSE WHERE ID=@prod_id";
                command.Parameters.AddWithValue("@prod_id", prod_id);
                IDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        prod_Id = reader.GetInt32(0);
                    if (!reader.IsDBNull(1))
                        prod_name = reader.GetString(1);
                    // The remark is appended after a space even when it is empty, so such a name
                    // ends in a space.
                    prod_name += " " + obsProd;
                    if (!reader.IsDBNull(2))
                        prod_pret = reader.GetDecimal(2);
                    if (!reader.IsDBNull(3))
                        prod_tva_id = reader.GetInt32(3);
                    if (!reader.IsDBNull(4))
                        prod_pret_vanzare = reader.GetDecimal(4);
                    if (!reader.IsDBNull(5))
                        prod_tva_valoare = reader.GetDecimal(5);
                }
                reader.Close(); reader.Dispose();
                command.Dispose();


                decimal tvaval = vfu.GetValueTva(prod_tva_id);
                // When WindowAction is "A", the caller's brutum is replaced. With avize_zero_tva
                // set it becomes the stored BRUT price; otherwise it is a gross derived from the
                // VALOARE column and the product VAT.
                if (WindowAction == "A")
                {
                    if (this.avize_zero_tva)
                    {
                        brutum = prod_pret_vanzare;
                    }
                    else
                    {
                        brutum = vfu.CALC_GetBrutValueProd(prod_tva_valoare, tvaval);
                    }
                }

                //daca nu exista in grid, adaug o noua linie in grid
                int newindex = this.dataGridView_facturate.Rows.Count - 1;
                this.dataGridView_facturate.Rows.Add();

                


                this.dataGridView_facturate.Rows[newindex].Cells["F_PIdColumn"].Value = prod_Id;
                this.dataGridView_facturate.Rows[newindex].Cells["F_IdColumn"].Value = prod_id;
                this.dataGridView_facturate.Rows[newindex].Cells["F_NumeColumn"].Value = prod_name;
                this.dataGridView_facturate.Rows[newindex].Cells["F_UmColumn"].Value = vfu.GetUM_NameProdus(prod_id);
                this.dataGridView_facturate.Rows[newindex].Cells["F_CantColumn"].Value = cant;
                //avem de unde lua barem valoarea assumata de utilizator ca fiind neta
                prod_pret = Math.Round(prod_pret, 4, MidpointRounding.AwayFromZero);
                decimal prodPret = prod_pret;
                decimal pretcudiscount = CalculPretCuDiscount(prod_id, prodPret);
                this.dataGridView_facturate.Rows[newindex].Cells["F_NetColumn"].Value = pretcudiscount;

                decimal valoaretva = vfu.CALC_GetTvaValueProd(pretcudiscount, tvaval);

                // For hotel-group products with a positive procent_taxe the gross is not
                // recomputed here. It stays the stored BRUT value, or the value chosen for
                // WindowAction "A", and CalculPretTotal handles the tax.
                bool do_not_calculate_brut = true;
                if (this.vfu.ThisVersionCan_Hotel && vfu.GetCatProdus(prod_id) == this.hotel_grup && procent_taxe > 0)
                {
                    do_not_calculate_brut = false;
                }


                if (do_not_calculate_brut)
                {
                    // Other products take the catalog gross price in brut mode, or the gross
                    // derived from the discounted net price in net mode.
                    if (this.brut_mode)
                    {
                        prod_pret_vanzare = this.vfu.GetPretBrutProdus(prod_id);
                    }
                    else
                    {
                        prod_pret_vanzare = vfu.CALC_GetBrutValueProd(pretcudiscount, tvaval);
                    }
                }

                // A nonzero brutum overrides both: it becomes the gross price, and the net cell is
                // derived back from it.
                if(brutum != 0)
                {
                    prod_pret_vanzare = brutum;
                    pretcudiscount = vfu.CALC_GetNetValueFromBrut(prod_pret_vanzare, tvaval);
                    this.dataGridView_facturate.Rows[newindex].Cells["F_NetColumn"].Value = pretcudiscount;
                }
                
                this.dataGridView_facturate.Rows[newindex].Cells["F_BrutColumn"].Value = prod_pret_vanzare;
                this.dataGridView_facturate.Rows[newindex].Cells["F_TvaColumn"].Value = valoaretva;
                this.dataGridView_facturate.Rows[newindex].Cells["F_TipTvaColumn"].Value = vfu.GetNumeTva(prod_tva_id);
                // The line total here is gross × quantity without rounding; CalculPretTotal
                // recomputes it rounded when the totals are reloaded.
                this.dataGridView_facturate.Rows[newindex].Cells["F_BrutTotColumn"].Value = prod_pret_vanzare * cant;
                
            }
            // A caller adding many products can pass false and call CalculPretTotal once at the
            // end, which rewrites VAT, derived prices and line totals of the counted rows.
            if (can_reload_total)
            {
                this.CalculPretTotal();
            }
            // Renumbering runs only when a row was added, because a merge keeps the row count.
            if (!ExistaInGrid)
            {
                this.NumeroteazaProdusefacturate();
            }

            // The quantity box is reset to 1 and the add panel hidden after every call, whether or
            // not a merge happened.
            box_cant2add.Text = "1";
            panel_adauga_pe_factura.Visible = false;
        }

        private void RecalculeazaDiscount()
        {
            try
            {
                // Reprices every product row except the generated hotel-tax row from the catalog:
                // the gross price in brut mode, the net price otherwise, each passed through
                // CalculPretCuDiscount. Prices typed into the grid are overwritten. Totals are
                // rebuilt once after the loop, and any exception is logged and skips both the
                // remaining rows and the total refresh.
                for (int i = 0; i < this.dataGridView_facturate.Rows.Count-1; i++)
                {
                        if (this.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value != null)
                        {
                            if (this.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString() != vfu.codprodus_taxa_hoteliera)
                            {
                                String idprod = this.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString();

                                if (this.brut_mode)
                                {
                                    decimal prod_pret = this.vfu.GetPretBrutProdus(idprod);


                                    decimal pretNEW = prod_pret;
                                    
                                    decimal pretcudiscount = this.CalculPretCuDiscount(idprod, pretNEW);
                                    this.dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value = pretcudiscount;

                                }
                                else
                                {
                                    decimal prod_pret = this.vfu.GetPretProdus(idprod);


                                    decimal pretNEW = prod_pret;

                                    decimal pretcudiscount = this.CalculPretCuDiscount(idprod, pretNEW);
                                    this.dataGridView_facturate.Rows[i].Cells["F_NetColumn"].Value = pretcudiscount;
                                }
                            }
                        }
                }
                this.CalculPretTotal();
            }
            catch (Exception exc)
            {
                mylog.LogMessage("FacturaNoua::RecalculeazaDiscount" + exc.ToString());
            }
        }
        private decimal CalculPretCuDiscount(String prod_id, decimal pret_original)
        {
            decimal pret = 0;
            bool isDiscountOferta = false;
            try
            {
                #region Calculul discountului/preturilor
                if (pret_original == -1) //asa imi trebe pt modul de transfer din alta parte
                {
                    // A price of -1 asks for the catalog price, gross or net according to the
                    // trade mode.
                    if (this.brut_mode)
                    {
                        pret_original = this.vfu.GetPretBrutProdus(prod_id);
                    }
                    else
                    {
                        pret_original = this.vfu.GetPretProdus(prod_id);
                    }
                }

                pret = pret_original;



                // The percentage is added, not subtracted: num_discount 10 on 20.00 adds 2.00 and
                // gives 22.00, while -15 adds -3.00 and gives 17.00. The int cast drops any
                // fraction of the control's value, so 7.5 acts as 7.
                int discount = (int)this.num_discount.Value;
                decimal brut = pret_original * discount / 100;

                pret = pret_original + brut;
                pret = Math.Round(pret, 2, MidpointRounding.AwayFromZero);
                #endregion
            }
            catch (Exception exc)
            {
                mylog.LogMessage("FacturaNoua::CalculPretCuDiscount" + exc.ToString());
            }

            // Rounding is repeated outside the try, so the value held when an exception hit is
            // still returned at 2 decimals. If loading the catalog price throws, the result is 0.
            pret = Math.Round(pret, 2, MidpointRounding.AwayFromZero);
            this.discount_pe_produs = isDiscountOferta;
            return pret;
        }
        private void PuneProdusPeFactura()
        {
            // Uses the product code shown in lbl_idsel and the quantity typed in box_cant2add. A
            // non-numeric quantity shows an error and nothing is added.
            String cod = this.lbl_idsel.Text;
            box_cant2add.BackColor = NORMALCOLOR;
            decimal cant = 0;
            try
            {
                cant = decimal.Parse(box_cant2add.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Cantitatea trebue sa fie numerica! Folositi doar cifre si .", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            

            // The stock prompt appears only when warehouse stock is below the quantity,
            // SET_Att_Stoc_negativ returns true and the product type is PROD_MARFA. Other product
            // types are added without a stock check, and answering No adds nothing and returns
            // focus to the quantity box.
            decimal stocgest = this.vfu.GetStocProdus(this.lbl_idsel.Text, this.gest_id);
            if ((stocgest < cant) && this.vfu.SET_Att_Stoc_negativ() && vfu.GetProdusType(lbl_idsel.Text) == this.vfu.PROD_MARFA)
            {

                DialogResult dialogResult = MessageBox.Show("Stoc insuficient!\nDoriti vanzarea in avans al acestui produs?", "Stoc lipsa", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    box_cant2add.Focus();
                    this.AddToCart(cod, cant);
                }
                else
                {
                    box_cant2add.Focus();
                }


            }
            else
            {
                // CanRecalculate is cleared around the add on this path. CalculPretTotal, run
                // inside AddToCart, also sets it back to true when it finishes.
                this.CanRecalculate = false;
                AddToCart(cod, cant);
                this.CanRecalculate = true;
            }
            
        }
    }
}
