/*
 * Validates a goods-receipt form and saves it as a RECEPTIE header with one RECEPTIE_PROD line per
 * grid row, then updates product stock, prices, inventory values and a RAP_GEST_DATA entry.
 * SaveNotaReceptie first checks the required fields and highlights any that are missing. It then
 * compares the invoice total with the received total and looks up an existing receipt with the
 * same number and series. Finally it writes everything through separate commands on the shared
 * vfdbcon connection. It reads and resets the form-level total_* fields and returns a status
 * string for the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace ObneTra
{
	public partial class DalnoraReceptieProduseCuAmanuntul : Form
	{
        /// <summary>
        /// Adds a named text parameter to the command, with null sent as an empty string, so these
        /// parameters never carry DBNull; every value is bound as a string.
        /// </summary>
        private static void AddTextParam(IDbCommand cmd, string name, string value)
        {
            IDbDataParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value ?? "";
            cmd.Parameters.Add(p);
        }

        /// <summary>
        /// Returns "NR_INCOMPLET", "NR_EXISTA", "NR_OK", "NR_NOPROD", or "" when the totals dialog
        /// is declined or an error is caught before any status is set.
        /// </summary>
        private string SaveNotaReceptie()
        {
            string saveresult = "";
            string mesajeroare = "";
            // Reset on each call so that only the first invalid control in this pass takes the
            // focus.
            focussetonerror = false;
            var altgest = "";
            // This runs before the try, so an exception from SelectedItem or GetIdCategorie is not
            // handled by the catch below and reaches the caller.
            int gestioncurenta = vfu.GetIdCategorie(combo_gest.SelectedItem.ToString(), true);
            try
            {
                // numar document
                altgest = vfu.LeaveJustNumbersNumber(box_nr_document.Text);
                // altgest holds the document number stripped by vfu.LeaveJustNumbersNumber; an
                // empty result counts as missing. Each failed check appends its label,
                // comma-separated, so a missing document number and supplier give "Numar document,
                // Furnizor", and focus goes to the document box.
                if (altgest.Length < 1)
                {
                    if (mesajeroare != "") { mesajeroare += ", "; }
                    mesajeroare += "Numar document";
                    box_nr_document.BackColor = ERRORCOLOR;
                    if (!focussetonerror)
                    {
                        box_nr_document.Focus();
                        focussetonerror = true;
                    }
                }
                else
                {
                    box_nr_document.BackColor = NORMALCOLOR;
                }
                
		          var nirseries = "";
		          // Index 0 is treated as no series, so nirseries stays empty and the series
		          // counter below is not advanced.
		          if (combo_serie_nir.SelectedIndex > 0)
 		          {
  		              nirseries = combo_serie_nir.SelectedItem.ToString();
  		          }
 		          
                // numar factura
                string factnr = box_nr_factura.Text;
                if (factnr.Length < 1)
                {
                    if (mesajeroare != "") { mesajeroare += ", "; }
                    mesajeroare += "Numar factura";
                    box_nr_factura.BackColor = ERRORCOLOR;
                    if (!focussetonerror)
                    {
                        box_nr_factura.Focus();
                        focussetonerror = true;
                    }
                }
                else
                {
                    box_nr_factura.BackColor = NORMALCOLOR;
                }


                // furnizorul
                string furnizor = box_client_name.Text;
                int idfurnizor = vfu.GetIdDistribuitor(furnizor);
                // The supplier is resolved from the typed name; zero or a negative id marks it as
                // missing.
                if (idfurnizor <= 0)
                {
                    if (mesajeroare != "") { mesajeroare += ", "; }
                    mesajeroare += "Furnizor";
                    box_client_name.BackColor = ERRORCOLOR;
                    if (!focussetonerror)
                    {
                        box_client_name.Focus();
                        focussetonerror = true;
                    }
                }
                else
                {
                    box_client_name.BackColor = NORMALCOLOR;
                }


                // completat
                string completat = Convert.ToString(combo_completat.SelectedItem);
                int idcompletatde = vfu.GetIdAngajat(completat);
                // Only an id of exactly zero counts as missing here, unlike the supplier check,
                // which also rejects negatives.
                if (idcompletatde == 0)
                {
                    if (mesajeroare != "") { mesajeroare += ", "; }
                    mesajeroare += "Angajat firma";
                    combo_completat.BackColor = ERRORCOLOR;
                    if (!focussetonerror)
                    {
                        combo_completat.Focus();
                        focussetonerror = true;
                    }
                }
                else
                {
                    combo_completat.BackColor = NORMALCOLOR;
                }

                if (mesajeroare != "")
                {
	                saveresult = "NR_INCOMPLET";
                    // The label list follows the colon with no space, e.g. "...câmpuri:Numar
                    // factura".
                    MessageBox.Show("Va rugam sa completati urmatoarele câmpuri:" + mesajeroare, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
               }
               else
               {
	                // A label that fails to parse leaves 0. Both totals are rounded to 2 decimals
	                // away from zero, e.g. 10.005 becomes 10.01, before they are compared.
	                decimal totalfactura = 0; // asta ii totalul facturii in care sa incadream
	                try {totalfactura = decimal.Parse(lbl_total_factura.Text);  } catch (Exception){}
	                totalfactura = Math.Round(totalfactura,2, MidpointRounding.AwayFromZero);
	                  
	                decimal receptionat_cu_tva = 0;
		                try {receptionat_cu_tva = decimal.Parse(lbl_factura_total.Text); } catch (Exception){}
		                receptionat_cu_tva = Math.Round(receptionat_cu_tva,2, MidpointRounding.AwayFromZero);
		                
                        var itsok = true;
		                // On a mismatch the ReceptieQ dialog decides; any answer other than "OK"
		                // stops the save with the result still "".
		                if (totalfactura != receptionat_cu_tva)
		                {
                            ReceptieQ subwin = new ReceptieQ(receptionat_cu_tva, totalfactura);
                            subwin.ShowDialog();
                            if (subwin.answer != "OK")
                            {
								itsok = false;
                            }
                            subwin.Dispose();
                       }
                       
                         if (itsok){ // salvam/modificam inregistrare
                             // daca avem nr document -  Verificam daca exista deja o receptie cu acelasi numar
                            bool rescriepeste = false;
		                    IDbCommand dbcmde = vfdbcon.CreateCommand();
		                    // Looks up a receipt with the same number and series; SingleRow reads
		                    // at most the first match, and recid stays -1 when there is none or
		                    // its ID is NULL.
		                    dbcmde.CommandText = "SELECT ID,GEST_ID FROM RECEPTIE WHERE NR_DOCUMENT=@nrdoc AND SERIA=@seria";
		                    AddTextParam(dbcmde, "@nrdoc", altgest);
		                    AddTextParam(dbcmde, "@seria", nirseries);
		                    IDataReader rde = dbcmde.ExecuteReader(CommandBehavior.SingleRow);
		                    int recid = -1;
		                    // Remembers the stock location the existing receipt was saved under,
		                    // so its old quantities are reversed there even if the form now names
		                    // another one.
		                    int oldgestiuneid = 0;
		                    if (rde.Read())
		                    {
		                        if (!rde.IsDBNull(0)){
		                            recid = rde.GetInt32(0);
		                        }
		                        if (!rde.IsDBNull(1)){
		                            oldgestiuneid = rde.GetInt32(1);
		                        }
		                    }
		                    rde.Close();
                            rde.Dispose();
                            dbcmde.Dispose();

                            // Answering No returns "NR_EXISTA" before anything is written; Yes
                            // sets rescriepeste and continues.
                            if (recid > 0)
                            {
                                saveresult = "NR_EXISTA";
                                rescriepeste = true;
                                if (MessageBox.Show("Receptionarea marfii cu seria " + nirseries + " numarul " + altgest + " exista deja!" + " Doriti rescrierea inregistrarilor salvate?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    return saveresult;
                                }
                            }

                            
		                  //save new products	if we have some
		                  SaveNewProducts();
		                  
		                  // SaveNewProducts, just above, has already run by this point, even when
		                  // the grid turns out to be empty. The row count can include rows without
		                  // a product id; the loop skips those, but any count above zero takes the
		                  // save path.
		                  int nrreceptii = dataGridView_receptionate.Rows.Count;
                            decimal TOTAL_CU_TVA = 0;
                            decimal TOTAL_CALCULAT_LOCAL = 0;
                            string totalstr = "";

                            if (nrreceptii > 0)
                            {
                                // salvam receptia propriuzisa
                                if (rescriepeste)
                                {
                                    IDbCommand dbcmdupdate = vfdbcon.CreateCommand();
                                    // The header is rewritten with the total_* fields as they
                                    // stand before this save; the final UPDATE after the row loop
                                    // replaces those figures with the rebuilt ones.
                                    totalstr = "UPDATE RECEPTIE SET NR_DOCUMENT=@nrdoc,SERIA=@seria,NR_FACTURA=@nrfact,DATA_ADD='" + dt_dataemiterii.Value.ToString(vfu.dbdateformat) + "',FURNIZOR=" + idfurnizor + ",ANGAJAT=" + idcompletatde + ", TVA_DEDUCTIBIL = " + total_deductibil + ", ADAOS_COM=" + total_adaos + ", TVA_NEEXIGIBIL=" + total_neexigibil + ", VAL_AMANUNT=" + total_cu_amanuntul + ", GEST_ID=" + gestioncurenta + " WHERE ID=" + recid;
                                    dbcmdupdate.CommandText = totalstr;
                                    AddTextParam(dbcmdupdate, "@nrdoc", altgest);
                                    AddTextParam(dbcmdupdate, "@seria", nirseries);
                                    AddTextParam(dbcmdupdate, "@nrfact", factnr);
                                    dbcmdupdate.ExecuteNonQuery();
                                    dbcmdupdate.Parameters.Clear();
                                    // first remove old products to stock
                                    dbcmdupdate.CommandText = "SELECT PROD_ID, CANTITATEA,PRETCLIENT_BRUT FROM RECEPTIE_PROD WHERE REC_ID=" + recid;
                                    IDataReader rdu = dbcmdupdate.ExecuteReader();
                                    while (rdu.Read())
                                    {
                                        // GetString requires PROD_ID to be stored as text, the
                                        // same way it is written through @prodid.
                                        string prodid = rdu.GetString(0);
                                        decimal prodcant = rdu.GetDecimal(1);
                                        prodcant = Math.Round(prodcant, 3, MidpointRounding.AwayFromZero);
                                        decimal brutpret = 0;
                                        if (!rdu.IsDBNull(2)) { brutpret = rdu.GetDecimal(2); }
                                        decimal cantnou = vfu.GetStocProdus(prodid, oldgestiuneid) - prodcant;
                                        vfu.SetStocProdus(prodid, cantnou, oldgestiuneid, "Salvare receptie - Stergere NIR Existent la salvare " + nirseries + altgest, "Receptie cu Amanuntul",brutpret, DateTime.Now, vfu.loggeduserid);
                                        mylog.LogEvent("MODIFICARE STOC PRODUS (Receptie CU AMANUNTUL - Stergere NIR)" + prodid + "(" + vfu.GetNumeProdus(prodid) + ") :: " + prodcant + " >>> " + cantnou);
                                    }
                                    rdu.Close();
                                    rdu.Dispose();
                                    dbcmdupdate.Dispose();
                                }
                                else
                                {
                                    // Salvam receptia propriuzisa
		                            IDbCommand dbcmds = vfdbcon.CreateCommand();
		                            // A new receipt gets max(ID)+1; an empty table yields NULL, so
		                            // the first ID is 1.
		                            dbcmds.CommandText = "SELECT max(ID) FROM RECEPTIE";
		                            IDataReader rds = dbcmds.ExecuteReader(CommandBehavior.SingleRow);

		                            int nrrec = 0;
		                            if (rds.Read())
		                            {
		                                if (!rds.IsDBNull(0))
		                                    nrrec = rds.GetInt32(0);
                                    }

                                    recid = nrrec + 1;
		                            rds.Close();
                                    rds.Dispose();
                                    dbcmds.Dispose();

                                    // salvam receptia propriuzisa
		                            dbcmds = vfdbcon.CreateCommand();
		                            totalstr = "INSERT INTO RECEPTIE(ID, NR_DOCUMENT,SERIA,NR_FACTURA,DATA_ADD,FURNIZOR,ANGAJAT,TVA_DEDUCTIBIL,ADAOS_COM,TVA_NEEXIGIBIL,VAL_AMANUNT,GEST_ID) VALUES (" + recid + ",@nrdoc,@seria,@nrfact,'" + dt_dataemiterii.Value.ToString(vfu.dbdateformat) + "'," + idfurnizor + "," + idcompletatde + "," + total_deductibil + "," + total_adaos + "," + total_neexigibil + "," + total_cu_amanuntul + "," + gestioncurenta + ")";
		                            dbcmds.CommandText = totalstr;
		                            AddTextParam(dbcmds, "@nrdoc", altgest);
		                            AddTextParam(dbcmds, "@seria", nirseries);
		                            AddTextParam(dbcmds, "@nrfact", factnr);
		                            dbcmds.ExecuteNonQuery();
                                    dbcmds.Dispose();
                                    // The series counter is advanced only when a new receipt with
                                    // a series is created; rewriting an existing one leaves it
                                    // unchanged.
                                    if (nirseries.Length > 0)
                                    {
                                        dbcmds = vfdbcon.CreateCommand();
                                        dbcmds.CommandText = "UPDATE SERII_FACT SET NUMAR=NUMAR+1 WHERE SERIE=@seria";
                                        AddTextParam(dbcmds, "@seria", nirseries);
                                        dbcmds.ExecuteNonQuery();
                                        dbcmds.Dispose();
                                    }
                                }
                                
                                // docstring is appended to every stock-change note written in the
                                // row loop.
                                string docstring = " Furnizor:" + vfu.GetNumeDistribuitor(idfurnizor) + " Document:" + factnr;
                                IDbCommand dbcmd = vfdbcon.CreateCommand();
                                // Clears the lines for recid on both paths; for a new receipt this
                                // deletes nothing.
                                totalstr = "DELETE FROM RECEPTIE_PROD WHERE REC_ID = '" + recid + "'";
                                dbcmd.CommandText = totalstr;
                                dbcmd.ExecuteNonQuery();
                                
                                // Batch data is saved before the lines are rewritten, when either
                                // mode flag is on.
                                if (vfu.ModFarmacie || vfu.ModLoturi)
                                {
                                    SaveLot(recid, dt_dataemiterii.Value);
                                }

                                // The totals are rebuilt from the grid below.
                                total_deductibil = 0;
                                total_adaos = 0;
                                total_cu_amanuntul = 0;
                                total_neexigibil = 0;
                           
                                progressBar_sx.Minimum = 0;
                                progressBar_sx.Maximum = nrreceptii;
                                // Per-rate accumulators for the header: base and deductible amount
                                // from the purchase rate, and retail gross and non-exigible amount
                                // from the selling rate, bucketed by the values 19, 9 and 5.
                                decimal dGrupa19 = 0, tvaDg19 = 0;
                                decimal dGrupa9 = 0, tvaDg9 = 0;
                                decimal dGrupa5 = 0, tvaDg5 = 0;
                                decimal tvaNex19 = 0;  decimal tvaNex9 = 0;	decimal tvaNex5 = 0;
                                decimal brut19=0, brut9=0, brut5=0;

                                for (int i = 0; i < nrreceptii; i++)
                                {
                                    // Rows whose id cell is null, or whose id text is empty, are
                                    // skipped without writing anything.
                                    if (dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value != null)
                                    {
                                        progressBar_sx.Value = i + 1;
                                        string pcod1 = "";
                                        try
                                        {
                                            pcod1 = dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            pcod1 = "";
                                        }
                                        if (pcod1.Length > 0)
                                        {
                                            dbcmd = vfdbcon.CreateCommand();
                                            // The line ID is re-read for every row, because each
                                            // insert below raises the maximum by one.
                                            dbcmd.CommandText = "SELECT max(ID) FROM RECEPTIE_PROD";
                                            IDataReader rds = dbcmd.ExecuteReader(CommandBehavior.SingleRow);

                                            int rpid = 0;
                                            if (rds.Read())
                                            {
                                                if (!rds.IsDBNull(0))
                                                    rpid = rds.GetInt32(0);
                                            }
                                            rpid++;
                                            rds.Close();
                                            rds.Dispose();
                                            dbcmd.Dispose();

                                            string pcod = dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value.ToString();

                                            // Each numeric cell that fails to parse falls back to
                                            // 0; quantity is rounded to 3 decimals.
                                            decimal radaospromo = 0;
                                            try {
                                                radaospromo = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_AdaosProcColumn"].Value.ToString());
                                            }
                                            catch (Exception){
                                                radaospromo = 0;
                                            }
                                            decimal rcantitate = 0;
                                            try
                                            {
                                                rcantitate = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_CantColumn"].Value.ToString());
                                            }
                                            catch (Exception)
                                            {
                                                rcantitate = 0;
                                            }
                                            rcantitate = Math.Round(rcantitate, 3, MidpointRounding.AwayFromZero);
                                            decimal rneapret = 0;
                                            try
                                            {
                                                rneapret = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_NetColumn"].Value.ToString());
                                            }
                                            catch (Exception) { }
                                            try
                                            {
                                                decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_NetTotColumn"].Value.ToString());
                                            }
                                            catch (Exception) { }
                                            decimal rtvavalcol = 0;
                                            try
                                            {
                                                rtvavalcol = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_ValTvaDeductibilaColumn"].Value.ToString());
                                            }
                                            catch (Exception) { }
                                            // Per-unit deductible VAT from the row total, rounded
                                            // to 4 decimals; e.g. 19.00 over 10 units gives
                                            // 1.9000. A zero quantity gives 0.
                                            decimal rtva = rcantitate != 0 ? Math.Round(rtvavalcol / rcantitate, 4, MidpointRounding.AwayFromZero) : 0;

                                            // The starting 19 is always replaced by the
                                            // GetValueTva result for the purchase-rate cell, with
                                            // id 0 passed when that lookup throws.
                                            decimal tvavalInt = 19;
                                            int idTvaIntOut = 0;
                                            try
                                            {
                                                idTvaIntOut = vfu.GetTvaId(dataGridView_receptionate.Rows[i].Cells["F_TipTvaInColumn"].Value.ToString());
                                            }
                                            catch (Exception)
                                            {
                                                idTvaIntOut = 0;
                                            }
                                            tvavalInt = vfu.GetValueTva(idTvaIntOut);
                                            if (tvavalInt == 19)
                                            {
                                                // Base for the group is quantity times net unit
                                                // price, e.g. 10 units at 2.50 adds 25.00 to
                                                // dGrupa19. Rates other than 19, 9 and 5 fall into
                                                // no group but still count in the overall totals.
                                                dGrupa19 += rcantitate * rneapret;
                                                tvaDg19 += rtvavalcol;
                                            }

                                            if (tvavalInt == 9)
                                            {
                                                dGrupa9 += rcantitate * rneapret;
                                                tvaDg9 += rtvavalcol;
                                            }
                                            if (tvavalInt == 5)
                                            {
                                                dGrupa5 += rcantitate * rneapret;
                                                tvaDg5 += rtvavalcol;
                                            }
                                            // This parse has no fallback: a blank or non-numeric
                                            // gross-total cell ends the save in the outer catch,
                                            // leaving earlier rows and stock changes already
                                            // written.
                                            decimal receptionattotalcutva = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_AmBrutTotColumn"].Value.ToString());
                                            TOTAL_CU_TVA += receptionattotalcutva;

                                            decimal rbrutcol = 0;
                                            decimal rpretcol = 0;
                                            // Keeps 19 if the selling-rate lookup throws. The cast
                                            // drops any fraction of the returned value.
                                            int cotatvaout = 19;
                                            try
                                            {
                                                rbrutcol = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_AmNetColumn"].Value.ToString());
                                                rbrutcol = Math.Round(rbrutcol, 2, MidpointRounding.AwayFromZero);
                                            }
                                            catch (Exception) { rbrutcol = 0; }
                                            try
                                            {
                                                rpretcol = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_AmBrutColumn"].Value.ToString());
                                                rpretcol = Math.Round(rpretcol, 2, MidpointRounding.AwayFromZero);
                                                // Adds the rounded retail price times quantity, e.g.
                                                // 12.345 becomes 12.35, and 2 units add 24.70.
                                                // Nothing is added when the price cell fails to
                                                // parse.
                                                total_cu_amanuntul += rpretcol * rcantitate;
                                            }
                                            catch (Exception) { }
                                            try
                                            {
                                                int idTvaOut = vfu.GetTvaId(dataGridView_receptionate.Rows[i].Cells["F_TipTvaColumn"].Value.ToString());
	                                             cotatvaout = (int) vfu.GetValueTva(idTvaOut);
                                            }
                                            catch (Exception) { }
                                            
                                            decimal rpretneex = 0;
                                            try
                                            {
                                                // The ExColumn value is stored in EUR_VAL and
                                                // defaults to 0.
                                                rpretneex = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["ExColumn"].Value.ToString());
                                            }
                                            catch (Exception)
                                            {
                                                rpretneex = 0;
                                            }
                                            if (cotatvaout == 19)
                                            {
			                                   brut19 += receptionattotalcutva;
		                                    }
		                                    if (cotatvaout == 9)
		                                    {
			                                            brut9 +=receptionattotalcutva;
		                                    }
		                                    if (cotatvaout == 5)
		                                    {
		 	                                            brut5 += receptionattotalcutva;
		                                    }
                                            // Writes the line with the purchase rate in PROC_TVA,
                                            // the selling rate in TVA_PROC_VANZARE and the
                                            // per-unit value rtva computed above.
                                            totalstr = "INSERT INTO RECEPTIE_PROD(ID, REC_ID, NR_DOCUMENT, PROD_ID, CANTITATEA, VALOARE_BUC, VALOARE_TVA_BUC, PROC_TVA,ADAOS,TVA_ID,PRETCLIENT_NET,PRETCLIENT_BRUT,TVA_PROC_VANZARE,EUR_VAL) VALUES (" + rpid + "," + recid + ",@nrdoc,@prodid," + rcantitate + "," + rneapret + "," + rtva + "," + tvavalInt + "," + radaospromo + "," + idTvaIntOut + "," + rbrutcol + "," + rpretcol + "," + cotatvaout+ "," + rpretneex+ ")";
                                            dbcmd = vfdbcon.CreateCommand();
                                            dbcmd.CommandText = totalstr;
                                            AddTextParam(dbcmd, "@nrdoc", altgest);
                                            AddTextParam(dbcmd, "@prodid", pcod);
                                            dbcmd.ExecuteNonQuery(); 
                                            
                                            try
                                            {
                                                // Non-exigible, markup and deductible sums use each
                                                // row's rounded cell value; a row whose cell fails
                                                // to parse adds nothing to that sum.
                                                decimal tvanex = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_ValoareTvaNeexigibila"].Value.ToString());
                                                tvanex = Math.Round(tvanex, 2, MidpointRounding.AwayFromZero);
                                                total_neexigibil += tvanex;
                                                if (cotatvaout == 19) { tvaNex19 += tvanex; }
                                                if (cotatvaout == 9) { tvaNex9 += tvanex; }
                                                if (cotatvaout == 5) { tvaNex5 += tvanex; }
                                            }
                                            catch (Exception) {; }
                                            try
                                            {
                                                decimal totaladaos = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_ValoareAdaosColumn"].Value.ToString());
                                                totaladaos = Math.Round(totaladaos, 2, MidpointRounding.AwayFromZero);
                                                total_adaos += totaladaos;
                                            }
                                            catch (Exception) {; }

                                            try
                                            {
                                                decimal totaltva = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_ValTvaDeductibilaColumn"].Value.ToString());
                                                totaltva = Math.Round(totaltva, 2, MidpointRounding.AwayFromZero);
                                                total_deductibil += totaltva;
                                            }
                                            catch (Exception) {; }
                                            
                                            // The old retail price, stock and inventory value are
                                            // read before SetValoareProdus and SetStocProdus
                                            // change them, so the comparisons and the average
                                            // below use the pre-receipt figures.
                                            decimal oldpretbrut = vfu.GetPretBrutProdus(pcod);
                                            decimal vechistoc = vfu.GetStocProdus(pcod, gestioncurenta);
                                            decimal oldpretint = vfu.GetValoareProdus(pcod);
                                            // Salvare lista modificari preturi daca se modifica pretul
                                            if (oldpretbrut != rpretcol)
                                            {
                                                dbcmd = vfdbcon.CreateCommand();
                                                dbcmd.CommandText = "SELECT max(ID) FROM MODIFICARI_PRET";
                                                rds = dbcmd.ExecuteReader(CommandBehavior.SingleRow);

                                                int idmp = 0;
                                                if (rds.Read())
                                                {
                                                    if (!rds.IsDBNull(0))
                                                        idmp = rds.GetInt32(0);
                                                }
                                                int idmpn = idmp + 1;
                                                rds.Close(); rds.Dispose(); dbcmd.Dispose();
                                                string mpbarcod = vfu.GetBarcodeProdus(pcod).Trim();
                                                // The barcode is trimmed and cut to its first 50
                                                // characters.
                                                if (mpbarcod.Length > 50)
                                                { mpbarcod = mpbarcod.Substring(0, 50); }
                                                dbcmd = vfdbcon.CreateCommand();
                                                dbcmd.CommandText = "INSERT INTO MODIFICARI_PRET(ID,CANT,PROD_ID,BARCODE,BRUT_VECHI,BRUT_NOU,NUME,DATA_MODIF,GESTID) VALUES(" + idmpn + "," + vechistoc + ",@prodid,@barcode," + oldpretbrut + "," + rpretcol + ",@nume,'" + DateTime.Now.ToString(vfu.dblongdateformat) + "'," + gestioncurenta + ")";
                                                AddTextParam(dbcmd, "@prodid", pcod);
                                                AddTextParam(dbcmd, "@barcode", mpbarcod);
                                                AddTextParam(dbcmd, "@nume", vfu.GetNumeProdus(pcod));
                                                dbcmd.ExecuteNonQuery();
                                                dbcmd.Parameters.Clear();
                                                dbcmd.CommandText = "UPDATE PRODUSE SET PRET= " + rbrutcol + ", BRUT=" + rpretcol + " WHERE ID=@prodid";
                                                AddTextParam(dbcmd, "@prodid", pcod);
                                                dbcmd.ExecuteNonQuery();
                                                dbcmd.Dispose();
                                            }
                                            // Sum of rounded retail price times quantity, used as
                                            // the report value in the mode_lucru_en_detail branch.
                                            TOTAL_CALCULAT_LOCAL += rpretcol * rcantitate;

                                            decimal valoareinventar = oldpretint;
                                            decimal stocnou = vechistoc + rcantitate;
                                            // modificare valoare inventar
                                            if (oldpretint > 0)
                                            {
                                                if (calcul_inventar_pe_baza_medie)
                                                {
                                                    var vechisoldvalic = vechistoc * oldpretint;
                                                    var nouavaloare = rcantitate * rneapret;
                                                    decimal valoaresum = vechisoldvalic + nouavaloare;
                                                    decimal stocsum = stocnou;
                                                    if (stocsum != 0)
                                                    {
                                                        valoareinventar = valoaresum / stocsum;
                                                    }
                                                }
                                                else
                                                {
                                                    valoareinventar = rneapret;
                                                }
                                            }
                                            else
                                            {
                                                valoareinventar = rneapret;
                                            }

                                            // A negative result is possible when old stock is
                                            // negative; e.g. -3 at 4.00 plus 5 at 1.00 gives
                                            // (-12+5)/2 = -3.5. In that case the value is not
                                            // stored and a message names the product.
                                            if (valoareinventar >= 0)
                                            {
                                                vfu.SetValoareProdus(pcod, valoareinventar);
                                            }
                                            else
                                            {
                                                MessageBox.Show("Valoarea de inventar la produsul " + vfu.GetNumeProdus(pcod) + "[" + pcod + "] nu a fost modificata, deoarece nu poate fi negativa! \nVerificati corectitudinea datelor!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                            // Stock becomes old stock plus the received quantity,
                                            // logged with the receipt date and the rounded retail
                                            // price; the product's supplier is then set to this
                                            // receipt's supplier.
                                            vfu.SetStocProdus(pcod, stocnou, gestioncurenta, "Salvare receptie - " + altgest + " " + docstring, "Receptie cu Amanuntul",rpretcol, dt_dataemiterii.Value, vfu.loggeduserid);
                                            vfu.SetFurnizorProdus(pcod, idfurnizor);                                       
                                        }
                                    }
                                }
					
					 			dbcmd = vfdbcon.CreateCommand();
					 			// Replaces the header totals written earlier with the sums rebuilt
					 			// from the grid, plus the per-rate bases, amounts and gross
					 			// values.
					 			totalstr = "UPDATE RECEPTIE SET TVA_DEDUCTIBIL = " + total_deductibil + ", ADAOS_COM=" + total_adaos + ", TVA_NEEXIGIBIL=" + total_neexigibil + ", VAL_AMANUNT=" + total_cu_amanuntul +  ",BAZA_19="+dGrupa19 + ",TVA_19="+tvaDg19 +  ",BAZA_9="+dGrupa9 + ",TVA_9="+tvaDg9 +  ",BAZA_5="+dGrupa5 + ",TVA_5="+tvaDg5 + ",TVA_NEX_19="+tvaNex19 + ",TVA_NEX_9="+tvaNex9 + ",TVA_NEX_5="+tvaNex5 + ",BRUT_19="+brut19 + ",BRUT_9="+brut9 + ",BRUT_5="+brut5 + " WHERE ID=" + recid;
					 			dbcmd.CommandText = totalstr;
					 			dbcmd.ExecuteNonQuery();
					 			dbcmd.Dispose();
					 			
                                dbcmd = vfdbcon.CreateCommand();
                                // TOTAL_CU_TVA is the unrounded sum of the rows' gross-total
                                // cells.
                                totalstr = "UPDATE RECEPTIE SET TOTAL_CU_TVA=" + TOTAL_CU_TVA + " WHERE ID=" + recid;
                                dbcmd.CommandText = totalstr;
                                dbcmd.ExecuteNonQuery();
                                // The status is set before the report entry below is written, so a
                                // failure there still returns "NR_OK" after the error message.
                                saveresult = "NR_OK";
                                // updatam rap gest data
                                decimal valfactura = TOTAL_CU_TVA;
                                 // In mod_lucru_en_detail the report uses the locally computed
                                 // retail total instead of the summed gross cells; either way it
                                 // is rounded to 2 decimals.
                                 if (mod_lucru_en_detail)
                                {
                                    valfactura = TOTAL_CALCULAT_LOCAL;                                
                                }
		                       valfactura = Math.Round(valfactura,2, MidpointRounding.AwayFromZero);
		                       
                                // The stock location is read from the combo again, giving the same
                                // id as gestioncurenta unless the selection changed during the
                                // save.
                                var altgest3 = combo_gest.SelectedItem.ToString();
                                int gestioncurenta3 = vfu.GetIdCategorie(altgest3, true);

                                IDbCommand dbcmdrgd = vfdbcon.CreateCommand();
                                // The next report ID is taken before the DELETE below, which
                                // removes any earlier 'F.' entry for the same date, invoice number
                                // and location, so a re-save replaces its entry instead of adding
                                // a second one.
                                dbcmdrgd.CommandText = "SELECT max(ID) FROM RAP_GEST_DATA";
                                IDataReader rdrgd = dbcmdrgd.ExecuteReader(CommandBehavior.SingleRow);

                                int idrgd = 0;
                                if (rdrgd.Read())
                                {
                                    if (!rdrgd.IsDBNull(0))
                                        idrgd = rdrgd.GetInt32(0);
                                }

                                int idrgd1 = idrgd + 1;
                                rdrgd.Close();
                                rdrgd.Dispose();
                                dbcmdrgd.CommandText = "DELETE FROM RAP_GEST_DATA WHERE DOCTYPE='F.' AND INS_DATE='" + dt_dataemiterii.Value.ToString(vfu.dbdateformat) + "' AND NRDOC=@nrfact AND GEST=" + gestioncurenta3;
                                AddTextParam(dbcmdrgd, "@nrfact", factnr);
                                dbcmdrgd.ExecuteNonQuery();                               
                                dbcmdrgd.Parameters.Clear();
                                // The new entry is an 'IN' movement of valfactura with AMBALAJ 0,
                                // and the supplier text typed on the form as its explanation.
                                dbcmdrgd.CommandText = "INSERT INTO RAP_GEST_DATA(ID,GEST,INS_DATE,MARFA,AMBALAJ,DOCTYPE,NRDOC,DIRECTION,EXPLICATIE) VALUES(" + idrgd1 + "," + gestioncurenta3 + ",'" + dt_dataemiterii.Value.ToString(vfu.dbdateformat) + "'," + valfactura + ",0,'F.',@nrfact,'IN',@explicatie)";
                                AddTextParam(dbcmdrgd, "@nrfact", factnr);
                                AddTextParam(dbcmdrgd, "@explicatie", furnizor);
                                dbcmdrgd.ExecuteNonQuery();
                                dbcmdrgd.Dispose();
                                MessageBox.Show("Receptie salvata cu succes!", "Succes",MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // After a successful save the form is cleared, the next document
                                // number is filled in and this_saved is set.
                                ResetFields();
                                box_nr_document.Text = GetNextNotaReceptie().ToString();
                                this_saved = true;
                            }
                            else
                            {
                                // Reached only when the grid has no rows: no receipt is written,
                                // though SaveNewProducts has already run.
                                saveresult = "NR_NOPROD";
                                MessageBox.Show("Nu aveti ingrediente pe bon!", "Eroare",MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
            }
            catch (Exception x)
            {
                // Any error is logged and shown; the result keeps whatever value it had reached,
                // and rows written before the error stay in the database.
                mylog.LogMessage("NotaReceptieCuAM::save" + x.ToString());
                // The full exception goes to the log; the user sees only its message.
                MessageBox.Show("Eroare la salvarea receptiei!\n\n" + x.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return saveresult;
        }

	}
}
