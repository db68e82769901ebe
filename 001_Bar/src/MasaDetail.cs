/*
 * Saves the current table order and builds the gestiune and category pickers of the order form.
 * SaveComanda inserts a COMENZI header with status WAIT, adds one COMENZI_PROD row per grid line
 * of dataGridView_facturate, and lowers stock for each product. For recipe products it also lowers
 * stock for the ingredients and one level of sub-ingredients. It then checks its own total against
 * tg_cu_tva, stamps the table's LASTORDER and sets the order to OPEN. SaveComandaBiliard writes a
 * header plus a single line priced from lbl_plata, with no stock changes. BuildGestiuni lays out
 * one panel per top-level FOOD group, then calls ShowGestiunea and BuildCategorii, which draws a
 * paged 4 by 7 grid of subgroups.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Resources;
using System.Text;

namespace Bar
{
    public partial class MasaDetail : Form
    {
        // SAVE COMANDA
        private int SaveComanda()
        {
            // -1 is what the caller gets on every failure path; only a successful header INSERT
            // replaces it with a real id.
            int comanda_id = -1;
            // Cleared only at the end of the success path; the early returns and the catch leave
            // this value in place.
            vfu.WorkingOn = "SAVE Comanda";
            try
            {
                // Sums the rounded brut times cant of every line actually saved, for the
                // comparison with tg_cu_tva after the loop.
                decimal check_total;
                check_total = 0;
                // Counts every grid row, including rows the loop later skips for a null id or an
                // empty name.
                int rn = dataGridView_facturate.Rows.Count;
                if (rn < 1)
                {
                    MessageBox.Show("Nu aveti nici un produs pe aceasta comanda!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return -1;
                }
                string adrlivr = lbl_adresa_livrare.Text;
                // Totals come from label text and tg_cu_tva as rendered strings, and NR is left
                // empty. Only the delivery address is passed as a parameter. RETURNING ID makes
                // ExecuteScalar yield the new header id.
                string sqlstring = "INSERT INTO COMENZI(NR, ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CLIENT_ID,ADRESA_LIVRARE,POSNR) "
                + "VALUES (''," + vfu.loggeduserid + ",'" + DateTime.Now.ToString(vfu.dbextradateformat) + "'," + lbl_total_fara_tva.Text + "," + lbl_tva_val.Text + "," + tg_cu_tva + ","
                + masa_id + ",'WAIT'," + client_id + ",@adresa," + vfuvf.posnr + ") RETURNING ID";
                // The statement is built first so the logged message shows what would have run;
                // the form closes with userLoginError set and nothing is written.
                if (vfu.loggeduserid < 0)
                {
                    MessageBox.Show("Sesiune expirate! Vă rugăm să vă autentificați din nou!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    mylog.LogMessage(vfu.posnr + " Bar.CE1. USER LOGGED OUT!!! " + sqlstring);
                    userLoginError = true;
                    this.Close();
                    return -1;
                }

                var dbcmd = vfdbcon.CreateCommand();
                dbcmd.CommandText = sqlstring;
                dbcmd.Parameters.AddWithValue("@adresa", adrlivr);
                // The cast expects the returned ID as Int32; any exception from here on ends in
                // the catch with -1.
                comanda_id = (int)dbcmd.ExecuteScalar();
                dbcmd.Dispose();

                // Runs once the header id exists and before any line rows are inserted.
                vfuvf.setTodayInCommand(comanda_id);

                // Collects a short text per saved line; it is logged only when the recalculated
                // total differs from tg_cu_tva.
                string REFRESHBRIEF = "";
                int rr;
                for (rr = 0; rr < rn; rr++)
                {
                    // Rows without a product id are skipped completely: no line row, no stock
                    // change and no share of check_total.
                    if (dataGridView_facturate.Rows[rr].Cells["F_IdColumn"].Value != null)
                    {
                        string prodname = "";
                        // A null name throws on ToString; the error is logged, prodname stays
                        // empty, and the check below then skips the row.
                        try
                        {
                            prodname = dataGridView_facturate.Rows[rr].Cells["F_NumeColumn"].Value.ToString();
                        }
                        catch(Exception ex)
                        {
                            prodname = "";
                            mylog.LogMessage("BAR:Comanda >" + comanda_id + "< Eroare citire Nume prod.din tabel: >" + dataGridView_facturate.Rows[rr].Cells["F_NumeColumn"].Value + "< PCODE: >" + dataGridView_facturate.Rows[rr].Cells["F_IdColumn"].Value.ToString() + "< ERROR:" + ex.ToString());
                        }
                        if (prodname.Length > 0)
                        {
                            // Names longer than 100 characters are cut before they are stored and
                            // before they go into the log summary.
                            if (prodname.Length > 100)
                            {                                
                                prodname = prodname.Substring(0, 100);
                            }
                            string pcode = dataGridView_facturate.Rows[rr].Cells["F_IdColumn"].Value.ToString();
                            string pobs = "";
                            if (dataGridView_facturate.Rows[rr].Cells["FObs_Column"].Value != null)
                            {
                                pobs = dataGridView_facturate.Rows[rr].Cells["FObs_Column"].Value.ToString();
                            }
                            // Apostrophes are removed before the 300-character cut, so the limit
                            // applies to the cleaned text.
                            pobs = pobs.Replace("'", "");
                            if (pobs.Length > 300)
                                pobs = pobs.Substring(0, 300);
                            int tva_id = vfu.GetTvaCatProdus(pcode);
                            decimal cant;
                            cant = 0;
                            // Each numeric cell falls back to 0 when it is null or does not parse
                            // under the current culture. Math.Round here uses midpoint-to-even, so
                            // 1.2345 becomes 1.234; the ingredient math below rounds away from
                            // zero instead.
                            try { cant = decimal.Parse(dataGridView_facturate.Rows[rr].Cells["F_CantColumn"].Value.ToString()); }
                            catch { cant = 0; }
                            cant = Math.Round(cant, 3);
                            decimal brut;
                            brut = 0;
                            try { brut = decimal.Parse(dataGridView_facturate.Rows[rr].Cells["F_BrutColumn"].Value.ToString()); }
                            catch { brut = 0; }
                            decimal brut_orig;
                            brut_orig = 0;
                            try { brut_orig = decimal.Parse(dataGridView_facturate.Rows[rr].Cells["F_BrutOrigColumn"].Value.ToString()); }
                            catch { brut_orig = 0; }
                            decimal discsut;
                            discsut = 0;
                            try { discsut = decimal.Parse(dataGridView_facturate.Rows[rr].Cells["F_DiscSutColumn"].Value.ToString()); }
                            catch { discsut = 0; }
                            decimal discval;
                            discval = 0;
                            try { discval = decimal.Parse(dataGridView_facturate.Rows[rr].Cells["F_DiscValColumn"].Value.ToString()); }
                            catch { discval = 0; }
                            // The discount percent is stored as DISC_SUT, made non-negative below,
                            // so -10 is written as 10.
                            decimal pretnormal = discsut;
                            // A free order prices every line at 0.01. That price feeds the stored
                            // VALOARE_CU_TVA, check_total and the price sent with the stock
                            // movement.
                            if (comandagratis)
                            {
                                brut = (decimal)0.01;
                            }
                            // Example: brut 12.50 times cant 1.235 is 15.4375, which is stored in
                            // check_total as 15.44.
                            decimal total_brut = Math.Round(brut * cant, 2);
                            check_total += total_brut;
                            if (pretnormal < 0) pretnormal = -pretnormal;
                            REFRESHBRIEF += "* Comanda:" + comanda_id + " Prod:" + pcode + " Prodname:" + prodname + " Cant:" + cant + " PRET:" + brut;

                            // VALOARE_FARA_TVA and VALOARE_TVA are written as 0, and
                            // VALOARE_CU_TVA holds the unit price, not the line total. Numbers
                            // enter the text through their string conversion; id, name and notes
                            // go in as parameters.
                            sqlstring = "INSERT INTO COMENZI_PROD(COMANDA_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,CANT_ACHITAT,PRODUCTIE,OBS,DISC_SUT,DISC_VAL,BRUT_ORIG) VALUES ("
                                + comanda_id + ",@prodid,@produs," + cant + "," + tva_id + ",0,0," + brut + ",0,0,@obs," + pretnormal + "," + discval + "," + brut_orig + ")";
                            dbcmd = vfdbcon.CreateCommand();
                            dbcmd.CommandText = sqlstring;
                            dbcmd.Parameters.AddWithValue("@prodid", pcode);
                            dbcmd.Parameters.AddWithValue("@produs", prodname);
                            dbcmd.Parameters.AddWithValue("@obs", pobs);
                            dbcmd.ExecuteNonQuery();
                            dbcmd.Dispose();

                            // Stock is taken from def_gest unless mono_gestiune is set. In that
                            // case the gestiune comes from the product category's group, and its
                            // ingredients are debited in that same gestiune.
                            int targetgest = vfu.def_gest;
                            if (vfu.mono_gestiune) targetgest = vfu.GetGestCatGrup(vfu.GetCatProdus(pcode));
                            decimal curstoc;
                            decimal targetstoc;
                            curstoc = vfuvf.GetStocProdus(pcode, targetgest);
                            // The stock is read and the new absolute level is written back, rather
                            // than applying a relative change. SetStocProdus also receives a
                            // reason text naming the order, "BAR", the unit price, the time and
                            // the user.
                            targetstoc = curstoc - cant;
                            vfuvf.SetStocProdus(pcode, targetstoc, targetgest, "Comanda " + comanda_id + "(Vanzare)", "BAR", brut, DateTime.Now, vfu.loggeduserid);
                            string producttype = vfuvf.GetProdusType(pcode);
                            // Ingredients are debited when scadeingredientele is set or when the
                            // product is a PROD_COMPUS. The price-change record below applies only
                            // to PROD_COMPUS.
                            if ((scadeingredientele) || (producttype == vfuvf.PROD_COMPUS))
                            {
                                decimal costprodus;
                                costprodus=0;
                                var dbcmd_reteta = vfdbcon.CreateCommand();
                                // The join to PRODUSE supplies each ingredient's name, price and
                                // type, which the cost sum and the SPRE check need.
                                dbcmd_reteta.CommandText = "SELECT R.INGRID,R.CANT,R.UM,P.NUME,P.BRUT,P.PRODTYPE " +
                                                            "FROM RETETE R " +
                                                            "JOIN PRODUSE P ON R.INGRID=P.ID " +
                                                            "WHERE R.PRODID=@prodid";
                                dbcmd_reteta.Parameters.AddWithValue("@prodid", pcode);
                                FbDataReader RetReader = dbcmd_reteta.ExecuteReader();
                                while (RetReader.Read())
                                {
                                    try
                                    {
                                        string ingrid = "";
                                        decimal ingcant = 0;
                                        string pname = "";
                                        decimal pbrut = 0;
                                        string ingrtype = "";
                                        // Each column is read only when it is not null; column 2
                                        // is read, but its value is not kept.
                                        if (!RetReader.IsDBNull(0)) ingrid = RetReader.GetString(0);
                                        if (!RetReader.IsDBNull(1)) ingcant = RetReader.GetDecimal(1);
                                        if (!RetReader.IsDBNull(2)) RetReader.GetInt32(2);
                                        if (!RetReader.IsDBNull(3)) pname = RetReader.GetString(3);
                                        if (!RetReader.IsDBNull(4)) pbrut = RetReader.GetDecimal(4);
                                        if (!RetReader.IsDBNull(5)) ingrtype = RetReader.GetString(5);

                                        // Recipe quantities are per unit of product, so they are
                                        // scaled by cant. Example: 0.3333 per unit times 2 is
                                        // 0.6666, rounded to 0.667.
                                        ingcant = cant * ingcant;
                                        ingcant = Math.Round(ingcant, 3, MidpointRounding.AwayFromZero);
                                        curstoc = vfuvf.GetStocProdus(ingrid,targetgest);
                                        targetstoc = curstoc - ingcant;
                                        // Ingredient movements carry price 0; only the sold
                                        // product's movement carries brut.
                                        vfuvf.SetStocProdus(ingrid, targetstoc, targetgest, "Comanda " + comanda_id + "(Reteta la preparat " + prodname + ")", "BAR", 0, DateTime.Now, vfu.loggeduserid);
                                        // Cost covers the whole sold quantity because ingcant is
                                        // already scaled. Example: price 40 times 0.75 adds 30.00.
                                        costprodus = costprodus + Math.Round(pbrut * ingcant, 2, MidpointRounding.AwayFromZero);
                                        // A semi-prepared ingredient is broken down one more
                                        // level, using the amount already scaled in ingcant. Deeper
                                        // recipes are not expanded.
                                        if (ingrtype == "SPRE")
                                        {
                                            // This query does not join PRODUSE, so sub-ingredients
                                            // only lose stock and add nothing to costprodus.
                                            var dbcmd_subreteta = vfdbcon.CreateCommand();
                                            dbcmd_subreteta.CommandText = "SELECT INGRID,CANT,UM " +
                                                                        "FROM RETETE " +
                                                                        "WHERE PRODID=@ingrid";
                                            dbcmd_subreteta.Parameters.AddWithValue("@ingrid", ingrid);
                                            FbDataReader SubRetReader = dbcmd_subreteta.ExecuteReader();
                                            while (SubRetReader.Read())
                                            {
                                                // A failing sub-ingredient is logged and skipped;
                                                // the others in the same recipe are still processed.
                                                try
                                                {
                                                    string subingrid = "";
                                                    decimal subingcant = 0;
                                                    if (!SubRetReader.IsDBNull(0)) subingrid = SubRetReader.GetString(0);
                                                    if (!SubRetReader.IsDBNull(1)) subingcant = SubRetReader.GetDecimal(1);
                                                    if (!SubRetReader.IsDBNull(2)) SubRetReader.GetInt32(2);
                                                    // Example: ingcant 0.75 times sub-recipe 0.2 is
                                                    // 0.15.
                                                    subingcant = ingcant * subingcant;
                                                    subingcant = Math.Round(subingcant, 3, MidpointRounding.AwayFromZero);
                                                    curstoc = vfuvf.GetStocProdus(subingrid, targetgest);
                                                    targetstoc = curstoc - subingcant;
                                                    vfuvf.SetStocProdus(subingrid, targetstoc, targetgest, "Comanda " + comanda_id + "(Reteta la semipreparat " + pname + ")", "BAR", 0, DateTime.Now, vfu.loggeduserid);
                                                }
                                                catch (Exception ex)
                                                {
                                                    mylog.LogMessage("MASADET.ExtrageConfRetete::ERROR LOADING SMPREP! " + ex.ToString());
                                                }
                                            }
                                            // This reader ran while RetReader was still open on
                                            // the same connection, and it is closed before the
                                            // outer loop reads on.
                                            SubRetReader.Close();
                                            SubRetReader.Dispose();
                                            dbcmd_subreteta.Dispose();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failing ingredient is logged and the loop moves to the
                                        // next one; stock already changed for it is not reverted.
                                        mylog.LogMessage("MASADET.ExtrageConfRetete::ERROR LOADING LINE MP! " + ex.ToString());
                                    }
                                }
                                RetReader.Close();
                                RetReader.Dispose();
                                dbcmd_reteta.Dispose();
                                // Compares the rounded whole-quantity cost with the unit price.
                                // Example: cost 30.00 against brut 35.00 gives -5.00, which is
                                // non-zero, so a MODIFICARI_PRET row is written.
                                if ((producttype == vfuvf.PROD_COMPUS) && (Math.Round(costprodus-brut,2,MidpointRounding.AwayFromZero)!=0))
                                {
                                    dbcmd = vfdbcon.CreateCommand();
                                    // The next id is read as max plus 1; an empty table yields a
                                    // null max, so max_id stays 0 and the first id is 1.
                                    dbcmd.CommandText = "SELECT max(ID) FROM MODIFICARI_PRET";
                                    FbDataReader DataR = dbcmd.ExecuteReader(CommandBehavior.SingleRow);
                                    int max_id;
                                    max_id = 0;
                                    if (DataR.Read())
                                        if (!DataR.IsDBNull(0))
                                            max_id = DataR.GetInt32(0);
                                    int newidm = max_id + 1;
                                    DataR.Close();
                                    DataR.Dispose();

                                    dbcmd = vfdbcon.CreateCommand();
                                    // BRUT_VECHI receives the ingredient cost and BRUT_NOU the
                                    // sale price; NUME is tagged with the order id.
                                    dbcmd.CommandText =
                                        "INSERT INTO MODIFICARI_PRET(ID,CANT,PROD_ID,BARCODE,BRUT_VECHI,BRUT_NOU,NUME,DATA_MODIF,GESTID) VALUES("
                                        + newidm + "," + cant + ",@prodid,'',"+
                                        costprodus+ "," + brut + ",@nume,'" +
                                         DateTime.Now.ToString(vfu.dblongdateformat) + "'," + targetgest + ")";
                                    dbcmd.Parameters.AddWithValue("@prodid", pcode);
                                    dbcmd.Parameters.AddWithValue("@nume", prodname + " [Pr.compus comanda FF-" + comanda_id + "]");
                                    dbcmd.ExecuteNonQuery();
                                    dbcmd.Dispose();


                                }
                            }
                        }
                    }
                }
                // Any exact mismatch is logged with the line summary, but the user is warned only
                // when the gap exceeds 1. Example: 50.00 against 49.50 is only logged, while 52.00
                // against 50.00 shows the warning.
                if (check_total != tg_cu_tva)
                {
                    mylog.LogMessage("BAR:Comanda >" + comanda_id + "< Eroare TOTAL COMANDA: TOTAL.GEN:" + tg_cu_tva + "  TOT.RECALCULAT: " + check_total + " /// " + REFRESHBRIEF);
                    decimal dif = tg_cu_tva - check_total;
                    if (dif > 1 || dif < -1)
                    {
                        mylog.ShowError("ATENTIE! Totalul comenzii difera de totalul recalculat cu " + dif + " LEI!\n Va rugam sa notati produsele de pe comanda orinala si sa anuntati personalul de la IT.!\n");
                    }
                }
                dbcmd = vfdbcon.CreateCommand();
                // Records the time of the latest order on the table row.
                string RUNCOM = "UPDATE BAR_MESE SET LASTORDER='" + DateTime.Now.ToString(vfu.dbextradateformat) + "' WHERE ID=" + masa_id;
                dbcmd.CommandText = RUNCOM;
                dbcmd.ExecuteNonQuery();
                dbcmd.Dispose();

                dbcmd = vfdbcon.CreateCommand();
                // The order becomes OPEN only after all lines and stock moves; an exception
                // earlier leaves the header in WAIT.
                RUNCOM = "UPDATE COMENZI SET STATUS='OPEN' WHERE ID=" + comanda_id;
                dbcmd.CommandText = RUNCOM;
                dbcmd.ExecuteNonQuery();
                dbcmd.Dispose();
                vfu.WorkingOn = "";
                return comanda_id;
            }
            catch (Exception ex)
            {
                // Statements already executed are not undone here; the caller only sees -1.
                mylog.LogMessage("masa::cmdsave"+ex.ToString());
                return -1;
            }
        }
        /// <summary>
        /// Saves a billiard time charge as a one-line order and returns a status string ("CMD_OK",
        /// "BF_ERR" or "CMD_EXC") instead of the order id.
        /// </summary>
        private string SaveComandaBiliard()
        {
            try
            {
                // The table type returned here selects which billiard product is billed.
                int gestbiliard = vfu.GetTipMasa(masa_id);
                string prodbiliard = vfu.SET_PridIdBiliard(gestbiliard);
                // The amount is parsed from the label text under the current culture; a parse
                // failure lands in the catch and returns CMD_EXC.
                double total_cu_tva = Math.Round(double.Parse(lbl_plata.Text), 2);
                int tvaid = vfu.GetTvaCatProdus(prodbiliard);
                double val_tva = (double)vfu.GetValueTva(tvaid);
                // The tax is whatever is left between gross and net. Example: if net comes back as
                // 100.00 for 119.00 gross, the tax is 19.00.
                double totalfara = (double)vfu.CALC_GetNetValueFromBrut((decimal)total_cu_tva, (decimal)val_tva);
                double val_tva_doi = Math.Round((total_cu_tva - totalfara), 2);
                // This check runs after the tax values are computed; a zero amount means the
                // counter was never started, so nothing is inserted.
                if (total_cu_tva == 0)
                {
                    MessageBox.Show("Nu aveti pornit contorul!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return "BF_ERR";
                }
                // Unlike SaveComanda, the header has no delivery address and uses no parameters;
                // the totals come from the values computed above.
                string sqlstring = "INSERT INTO COMENZI(NR, ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CLIENT_ID,POSNR) "
                + "VALUES (''," + vfu.loggeduserid + ",'" + DateTime.Now.ToString(vfu.dbextradateformat) + "'," + totalfara + "," + val_tva_doi + "," + total_cu_tva + ","
                + masa_id + ",'WAIT'," + client_id + "," + vfuvf.posnr + ") RETURNING ID";
                if (vfu.loggeduserid < 0)
                {
                    MessageBox.Show("Sesiune expirate! Vă rugăm să vă autentificați din nou!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    mylog.LogMessage(vfu.posnr + " Bar.CE2. USER LOGGED OUT!!! " + sqlstring);
                    userLoginError = true;
                    this.Close();
                    return "BF_ERR";
                }

                var dbcmd = vfdbcon.CreateCommand();
                dbcmd.CommandText = sqlstring;
                int comanda_id = (int)dbcmd.ExecuteScalar();
                dbcmd.Dispose();

                vfuvf.setTodayInCommand(comanda_id);

                // The line name is the clock label text followed by the billiard product's name.
                string nume_linie = lbl_clock.Text;
                string biliard_nume = vfu.GetNumeProdus(prodbiliard);
                nume_linie = nume_linie + " " + biliard_nume;

                // A single line with quantity 1, priced at the whole amount. No stock movement and
                // no LASTORDER update follow, unlike in SaveComanda.
                sqlstring = "INSERT INTO COMENZI_PROD(COMANDA_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,CANT_ACHITAT,PRODUCTIE) VALUES ("
                + comanda_id + ",@prodid,@produs,1," + tvaid
                + ",0,0," + total_cu_tva + ",0,0)";
                var dbcmd_prod = vfdbcon.CreateCommand();
                dbcmd_prod.CommandText = sqlstring;
                dbcmd_prod.Parameters.AddWithValue("@prodid", prodbiliard);
                dbcmd_prod.Parameters.AddWithValue("@produs", nume_linie);
                dbcmd_prod.ExecuteNonQuery();
                dbcmd_prod.Dispose();

                // As in SaveComanda, the status changes from WAIT to OPEN only after the line is
                // stored.
                var dbcmd_status = vfdbcon.CreateCommand();
                string RUNCOM = "UPDATE COMENZI SET STATUS='OPEN' WHERE ID=" + comanda_id;
                dbcmd_status.CommandText = RUNCOM;
                dbcmd_status.ExecuteNonQuery();
                dbcmd_status.Dispose();

                return "CMD_OK";
            }
            catch (Exception ex)
            {
                // Uses the same log prefix as SaveComanda, so entries from both methods look
                // alike.
                mylog.LogMessage("masa::cmdsave"+ex.ToString());
                return "CMD_EXC";
            }
        }
        /// <summary>
        /// working is raised while the panels are rebuilt. The return for a zero count leaves the
        /// method before the reset at the end.
        /// </summary>
        private void BuildGestiuni()
        {
            working = true;
            try
            {
                curent_gest_prod_id = 0;
                ClearPanelCategorii();
                // The count sizes GestProd and divides the strip width among the panels, so it
                // should match the rows the query below returns.
                int count = vfu.CountCategory4Bar(vfu.gestiunea_fastfood,vfu.fastfoodexclusiv);
                if (count == 0)
                {
                    MessageBox.Show("Nu aveti nici o gestiune de vanzare definita! La date fixe / gestiuni bifati cateva gestiuni!",
                        "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                    
                GestProd = new Panel[count];
                var dbcmd = vfdbcon.CreateCommand();
                // Only top-level FOOD groups are listed. When a fast-food gestiune is set and
                // exclusive, it is left out.
                string sqlstring = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE PARENT=0 AND EXTRAOPT='FOOD'";
                if ((vfu.gestiunea_fastfood != -1) && (vfu.fastfoodexclusiv))
                {
                    sqlstring += " AND ID !=" + vfu.gestiunea_fastfood;
                }
                sqlstring += " ORDER BY DENUMIRE";
                dbcmd.CommandText = sqlstring;
                FbDataReader MyReaderProd = dbcmd.ExecuteReader();
                int prev = 0;
                // Example: an 800-pixel strip with 3 gestiuni gives ceil(266.67) = 267, so panels
                // start at 1, 268 and 535, each 266 wide.
                int gest_width=(int)Math.Ceiling((double)this.panel_gestiuni.Width/(double)count);
                int gest_height=this.panel_gestiuni.Height-1;
                int left = 1;
                int top = 1;
                while (MyReaderProd.Read())
                {
                    int gest_id = -1;
                    if (!MyReaderProd.IsDBNull(0)) gest_id = MyReaderProd.GetInt32(0);
                    if (curent_gest_prod_id == -1) curent_gest_prod_id = gest_id;
                    string nume = "N/A"; if (!MyReaderProd.IsDBNull(1)) nume = MyReaderProd.GetString(1);
                    Panel up = new Panel();
                    Label lblup = new Label();
                    up.BackColor = Color.FromArgb(48, 55, 74);
                    up.BorderStyle = BorderStyle.None;
                    up.Location = new Point(left, top);
                    // ShowGestiunea finds the selected panel by this name.
                    up.Name = "panel_gest_" + gest_id;
                    up.Size = new Size(gest_width-1, gest_height-1);
                    up.TabIndex = 7;
                    up.MouseClick += panel_gest_MouseClick;
                    lblup.BackColor = Color.Transparent;
                    lblup.Font = new Font("Roboto", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                    lblup.ForeColor = Color.White;
                    lblup.Location = new Point(0, 0);
                    lblup.Name = "label_gest_" + gest_id;
                    lblup.Size = new Size(up.Width, up.Height);
                    lblup.TabIndex = 9;
                    lblup.Text = vfuvf.ConvertToBeautyString(nume);
                    lblup.TextAlign = ContentAlignment.MiddleCenter;
                    lblup.MouseClick += lbl_nume_gest_MouseClick;
                    up.Controls.Add(lblup);
                    this.panel_gestiuni.Controls.Add(up);
                    left += gest_width;
                    // The first row read, in DENUMIRE order, becomes the current gestiune.
                    if (prev == 0)
                    {
                        curent_gest_prod_id = gest_id;
                    }
                    prev++;
                }
                MyReaderProd.Close();
                MyReaderProd.Dispose();
                dbcmd.Dispose();
                // The chosen gestiune is highlighted first, and then its categories are built.
                this.ShowGestiunea(curent_gest_prod_id);
                this.BuildCategorii(curent_gest_prod_id);
                box_filter.Focus();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR::BuildGestiuni::" + ex.ToString());
            }
            working = false;
        }
        /// <summary>
        /// Recolors every panel_gest_ child of the strip: the exact name match gets the selected
        /// colour and all others the normal one. Because the match is exact, panel_gest_1 does not
        /// highlight panel_gest_12.
        /// </summary>
        private void ShowGestiunea(int gestid)
        {
            try
            {
                int i;
                for (i = 0; i < panel_gestiuni.Controls.Count; i++)
                {
                    string ctrl_name = panel_gestiuni.Controls[i].Name;
                    if (ctrl_name.Contains("panel_gest_"))
                    {
                        Panel ctrl_panel = (System.Windows.Forms.Panel)panel_gestiuni.Controls[i];
                        if (ctrl_name == "panel_gest_" + gestid)
                        {
                            ctrl_panel.BackColor = vfu.color_header_selected;
                        }
                        else
                        {
                            ctrl_panel.BackColor = vfu.color_header_normal;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR-MasaDet::ShowGestiunea::"+gestid+" "+ex.ToString());
            }
            
        }
        /// <summary>
        /// Passing -1 builds categories without filtering on a gestiune.
        /// </summary>
        private void BuildCategorii()
        {
            BuildCategorii(-1);
        }
        /// <summary>
        /// arrow_focus is true only while the button changes and box_filter takes focus. A disabled
        /// button also loses its image.
        /// </summary>
        public void SetPrevPage(bool status)
        {
            arrow_focus = true;
            btn_pgl.Enabled = status;
            if (status)
            {
                btn_pgl.BackgroundImage = Bar.Properties.Resources.ico_le_tr;
            } else
            {
                btn_pgl.BackgroundImage = null;
            }
            box_filter.Focus();
            arrow_focus = false;
        }
        /// <summary>
        /// Same pattern as SetPrevPage, for the next-page button and its image.
        /// </summary>
        public void SetNextPage(bool status)
        {
            arrow_focus = true;
            btn_pgr.Enabled=status;
            if (status)
            {
                btn_pgr.BackgroundImage = Bar.Properties.Resources.ico_ri_tr;
            } else
            {
                btn_pgr.BackgroundImage = null;
            }            
            box_filter.Focus();
            arrow_focus = false;
        }
        private void BuildCategorii(int cgest_id)
        {
            try
            {
                this.btn_back.Enabled = false;
                this.btn_back.Text = "";
                this.lbl_h_msg.Text = vfuvf.Translate("alege categoria", rm, ci);
                // With a gestiune given, the header names it before the prompt to choose a
                // category.
                if(cgest_id!=-1)
                {
                    this.lbl_h_msg.Text = vfuvf.Translate("gestiune", rm, ci)+" "+vfuvf.ConvertToBeautyString(vfu.GetNumeCategorie(cgest_id))+" / "+vfuvf.Translate("alege categoria", rm, ci);
                }
                this.arrow_mode = "cat";
                ClearPanelCategorii();
                int count = vfu.CountCategory4Bar(cgest_id);
                // Fixed grid of 4 columns by 7 rows, so one page holds 28 categories.
                int width = 4;
                int height = 7;
                int maxitems = width * height;
                if (this.page < 1) this.page = 1;
                // Page count example: 30 categories make ceil(30/28) = 2 pages. page is kept at 1
                // or more and at most rows; with no categories rows is 0 and the label reads
                // "1/0".
                int rows = (int)Math.Ceiling((decimal)count / (decimal)maxitems);
                if (this.page > rows && rows>0)
                    this.page = rows;
                if (this.page == 1)
                {
                    this.SetPrevPage(false);
                }
                else
                {
                    this.SetPrevPage(true);
                }
                // Next is enabled only when a later page exists.
                if (this.page < rows && rows > 1)
                {                    
                    this.SetNextPage(true);
                }
                else
                {
                    this.SetNextPage(false);
                }
                this.lbl_h_pag.Text = page + "/" + rows;
                // GrupProd is indexed by absolute position, so entries of earlier pages stay null.
                GrupProd = new Panel[count];
                var dbcmd = vfdbcon.CreateCommand();                
                // Keeps FOOD groups whose POS is empty or contains posnr as a substring, minus
                // children of an exclusive fast-food gestiune, and optionally only children of
                // cgest_id.
                string sqlstring = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE EXTRAOPT='FOOD' AND (POS='' OR POS LIKE '%"+vfu.posnr+"%')";
                if((vfu.gestiunea_fastfood!=-1) && (vfu.fastfoodexclusiv))
                {
                    sqlstring += " AND PARENT !=" + vfu.gestiunea_fastfood;
                }
                if(cgest_id!=-1)
                {
                    sqlstring += " AND PARENT =" + cgest_id;
                }
                sqlstring += " ORDER BY DENUMIRE";
                dbcmd.CommandText = sqlstring;
                FbDataReader MyReaderProd = dbcmd.ExecuteReader();
                int prev = 0;
                int x = 0;
                // Example: a 400 by 350 panel gives xw 397 and yh 344, so cells are ceil(99.25) =
                // 100 wide and floor(49.14) = 49 high.
                int xw = this.panel_categorii.Width - width + 1;
                int yh = this.panel_categorii.Height - height + 1;
                int grupprod_width = (int)Math.Ceiling((double)xw / (double)width);
                int grupprod_height = (int)Math.Floor((double)yh / (double)height);
                int grup_width = 0;
                int grup_height = 0;
                int poz = 0;
                // Example: page 2 places positions 28 to 55, with the end capped at count.
                int poz_start = (this.page - 1) * maxitems;
                int poz_end = this.page * maxitems;

                if (poz_end > count)
                    poz_end = count;
                
                // Every row is read, but only rows whose running position falls inside the page
                // window get a panel.
                while (MyReaderProd.Read())
                {
                    if ((poz >= poz_start) && (poz < poz_end))
                    {
                        int grupp_id = -1;
                        if (!MyReaderProd.IsDBNull(0)) grupp_id = MyReaderProd.GetInt32(0);
                        // The first category placed becomes current only when none was set before.
                        if (curent_grup_prod_id == -1) curent_grup_prod_id = grupp_id;
                        string nume = "N/A"; if (!MyReaderProd.IsDBNull(1)) nume = MyReaderProd.GetString(1);
                        Panel up = new Panel();
                        Label lblup = new Label();
                        up.BackColor = Color.FromArgb(48, 55, 74);
                        up.BorderStyle = BorderStyle.None;
                        up.Location = new Point(grup_width, grup_height);
                        up.Name = "panel_cat_" + grupp_id;
                        up.Size = new Size(grupprod_width - 1, grupprod_height - 1);
                        up.TabIndex = 7;
                        up.MouseClick += panel_cat_MouseClick;
                        lblup.BackColor = Color.FromArgb(48, 55, 74);
                        lblup.Font = new Font("Roboto", 12, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                        lblup.ForeColor = Color.White;
                        lblup.Location = new Point(0, 0);
                        lblup.Name = "label_cat_" + grupp_id;
                        lblup.Size = new Size(up.Width, up.Height);
                        lblup.TabIndex = 9;
                        lblup.Text = vfuvf.ConvertToBeautyString(nume);
                        lblup.TextAlign = ContentAlignment.MiddleCenter;
                        lblup.MouseClick += lbl_nume_cat_MouseClick;
                        up.Controls.Add(lblup);
                        this.panel_categorii.Controls.Add(up);
                        GrupProd[poz] = up;
                        x++;
                        grup_width = grup_width + grupprod_width;
                        // After the fourth panel in a row, placement wraps to the start of the
                        // next row.
                        if (x > width - 1)
                        {
                            x = 0;
                            prev++;
                            grup_width = 0;
                            grup_height = grup_height+grupprod_height;
                        }
                    }
                    poz++;
                }
                
                MyReaderProd.Close();
                MyReaderProd.Dispose();
                dbcmd.Dispose();
                box_filter.Focus();
            }
            catch(Exception ex)
            {
                mylog.LogMessage("BAR::BuildCategorii::" + ex.ToString());
            }
        }
    }
}
