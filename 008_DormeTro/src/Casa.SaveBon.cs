/*
 * Handles keypad input and mode flags on the cash-register form, and writes a finished sale to the
 * Firebird database. The three mode setters each store a flag, recolor an input box and move focus
 * back to box_cecaut. AddDigit sends keypad presses to whichever price or payment box is flagged
 * as focused, and otherwise to box_cecaut. SaveBon first checks every grid row without writing
 * anything. It then inserts the receipt header, one product row per grid line, stock movements,
 * recipe deductions, price-change records and rentals, and can also settle an imported invoice or
 * a hotel room. It relies on form-level state such as bon_id, bon_pe_baza_facturii,
 * factura_id_importat, hotel_camera_id and gest_id, and resets some of these when a save succeeds.
 */
namespace DormeTro {
	using System;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;

	using FirebirdSql.Data.FirebirdClient;

	public partial class Casa : System.Windows.Forms.Form {

		/// <summary>
		/// Only the background of the quantity box shows which mode is on. Focus then returns to
		/// box_cecaut so the next keypad press lands there.
		/// </summary>
		public void SetReturnMode(bool mode)
		{
			return_mode=mode;
			if(mode)
			{
				box_cant2add.BackColor = color_elnotix_orange_btn;
			}
			else
			{
				box_cant2add.BackColor = color_elnotix_grey_bg_light;
			}
			box_cecaut.Focus();
		}
		private void SetCheckPriceMode(bool mode)
		{
			check_price_mode = mode;
			if(mode)
			{
				box_cecaut.BackColor = Color.FromArgb(51,146,46);
			}
			else
			{
				box_cecaut.BackColor = Color.FromArgb(126,156,194);
			}
			box_cecaut.Focus();
		}
		/// <summary>
		/// This and SetCheckPriceMode both write box_cecaut's colors, so the box shows whichever
		/// mode was set last, whatever the other flag holds.
		/// </summary>
		private void SetImportBfCloudMode(bool mode)
		{
			import_bf_cloud = mode;
			if(mode)
			{
				box_cecaut.BackColor = Color.Yellow;
				box_cecaut.ForeColor = Color.Black;
			}
			else
			{
				box_cecaut.BackColor = Color.FromArgb(126,156,194);
				box_cecaut.ForeColor = Color.White;
			}
			box_cecaut.Focus();
		}

		/// <summary>
		/// Each focused-box branch handles one key the same way. If the box's whole text is
		/// selected it is cleared first, so typing replaces it; with all of "45" selected, pressing
		/// "7" gives "7". "C" then removes the last character and returns at once. "." first strips
		/// any existing dot, so a box holds at most one, and it moves to the end: "12.5" plus "."
		/// gives "125.". If several focus flags are true, each flagged box gets the digit, but a
		/// "C" stops at the first of them.
		/// </summary>
		private void AddDigit(string digit)
		{
			bool editok=true;

			if(focus_on_pret_nou)
			{
				// An empty box also counts as fully selected (0 equals 0), so it is cleared before
				// the key is applied, which changes nothing.
				if(frmTabBon.box_pretnou.SelectionLength==frmTabBon.box_pretnou.TextLength)
				{
					frmTabBon.box_pretnou.Clear();
				}
				if(digit=="C")
				{
					if(frmTabBon.box_pretnou.Text.Length>0)
					{
						frmTabBon.box_pretnou.Text = frmTabBon.box_pretnou.Text.Substring(0,frmTabBon.box_pretnou.Text.Length-1);
					}
					return;
				}
				if(digit==".")
				{
					frmTabBon.box_pretnou.Text = frmTabBon.box_pretnou.Text.Replace(".","");
				}
				frmTabBon.box_pretnou.Text += digit;
				// Clearing editok keeps the key from also reaching box_cecaut in the fallback at
				// the end.
				editok=false;
			}

			if(focus_on_numerar)
			{
				if(frmTabPlata.box_numerar.SelectionLength==frmTabPlata.box_numerar.TextLength)
				{
					// canreloadplata is false only while Clear runs. The later Text changes in
					// this branch happen with it true again.
					canreloadplata=false;
					frmTabPlata.box_numerar.Clear();
					canreloadplata=true;
				}
				if(digit=="C")
				{
					if(frmTabPlata.box_numerar.Text.Length>0)
					{
						frmTabPlata.box_numerar.Text = frmTabPlata.box_numerar.Text.Substring(0,frmTabPlata.box_numerar.Text.Length-1);
					}
					return;
				}
				if(digit==".")
				{
					frmTabPlata.box_numerar.Text = frmTabPlata.box_numerar.Text.Replace(".","");
				}
				frmTabPlata.box_numerar.Text += digit;
				editok=false;
			}

			if(focus_on_card)
			{
				if(frmTabPlata.box_card.SelectionLength==frmTabPlata.box_card.TextLength)
				{
					frmTabPlata.box_card.Clear();
				}
				if(digit=="C")
				{
					if(frmTabPlata.box_card.Text.Length>0)
					{
						frmTabPlata.box_card.Text = frmTabPlata.box_card.Text.Substring(0,frmTabPlata.box_card.Text.Length-1);
					}
					return;
				}
				if(digit==".")
				{
					frmTabPlata.box_card.Text = frmTabPlata.box_card.Text.Replace(".","");
				}
				frmTabPlata.box_card.Text += digit;
				editok=false;
			}
			if(focus_on_cec)
			{
				if(frmTabPlata.box_cec.SelectionLength==frmTabPlata.box_cec.TextLength)
				{
					frmTabPlata.box_cec.Clear();
				}
				if(digit=="C")
				{
					if(frmTabPlata.box_cec.Text.Length>0)
					{
						frmTabPlata.box_cec.Text = frmTabPlata.box_cec.Text.Substring(0,frmTabPlata.box_cec.Text.Length-1);
					}
					return;
				}
				if(digit==".")
				{
					frmTabPlata.box_cec.Text = frmTabPlata.box_cec.Text.Replace(".","");
				}
				frmTabPlata.box_cec.Text += digit;
				editok=false;
			}
			if(focus_on_tichet)
			{
				if(frmTabPlata.box_tichet.SelectionLength==frmTabPlata.box_tichet.TextLength)
				{
					frmTabPlata.box_tichet.Clear();
				}
				if(digit=="C")
				{
					if(frmTabPlata.box_tichet.Text.Length>0)
					{
						frmTabPlata.box_tichet.Text = frmTabPlata.box_tichet.Text.Substring(0,frmTabPlata.box_tichet.Text.Length-1);
					}
					return;
				}
				if(digit==".")
				{
					frmTabPlata.box_tichet.Text = frmTabPlata.box_tichet.Text.Replace(".","");
				}
				frmTabPlata.box_tichet.Text += digit;
				editok=false;
			}

			// This is reached only when no focus flag is set. Unlike the branches above, it never
			// clears a selection first, so keys always append to box_cecaut.
			if(editok)
			{
				if(digit=="C")
				{
					if(box_cecaut.Text.Length>0)
					{
						box_cecaut.Text = box_cecaut.Text.Substring(0,box_cecaut.Text.Length-1);
					}
					return;
				}
				if(digit==".")
				{
					box_cecaut.Text = box_cecaut.Text.Replace(".","");
				}
				box_cecaut.Text += digit;
			}
		}
		/// <summary>
		/// The header row is deleted first, then its product rows, using one reused command. Any
		/// error is logged and swallowed, so the caller gets no signal, and if the first delete
		/// fails the second one does not run.
		/// </summary>
		private void DeleteBon(int bon_id)
		{
			try{
				// 1. Anulare item-uri vandute
				FbCommand cmd = vfdbcon.CreateCommand();
				cmd.CommandText = "DELETE FROM BON_FISCAL WHERE ID='"+bon_id+"'";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "DELETE FROM BON_FISCAL_PROD WHERE BON_ID='"+bon_id+"'";
				cmd.ExecuteNonQuery();
				cmd.Dispose();
			}
			catch(Exception ex){
				mylog.LogMessage("Casa::DeleteBon"+ex.ToString());
			}
		}

		/// <summary>
		/// Wrapper for SaveBon with param default value
		/// </summary>
		string SaveBon()
		{
			return SaveBon(false);
		}

		/// <summary>
		/// Salveaza bon in baza de date si descarca stocurile
		/// </summary>
		string SaveBon(bool bon_protocol)
		{
			// Returns "BF_OK" on success, "BF_ERR" when a check refuses the receipt before
			// anything is written, and "BF_EXC" when an exception occurs.
			try{
				// bon_id stays -1 if the header insert never completes.
				bon_id=-1;
				if(vfu.log_all)
				{
					// This is paired with Stop and GetElapsedTimeSecs near the end, and only runs
					// when log_all is set.
					Start();
				}

				int countdgv = frmTabBon.dataGridView_facturate.Rows.Count;
				if(countdgv<1)
				{
					MessageBox.Show("Nu aveti nici un produs pe acest bon!","Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return "BF_ERR";
				}

				DateTime last_bf = vfu.GetLastBf();
				// The save is refused when the stored last-receipt time is more than 10 minutes
				// ahead of this clock. With a last receipt at 12:30, a clock reading 12:15 fails
				// (12:20 > 12:15) and one reading 12:25 passes.
				if(last_bf.AddMinutes(-10)>DateTime.Now)
				{
					MessageBox.Show("Verificati data calculatorului! Exista diferente de peste 10 minute intre punctele de lucru!\nUltimul bf emis la: "+last_bf.ToString(vfu.fullclientdateformat),"Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
					mylog.LogMessage("Casa:: Data BF ERROR!!! DataCalc: "+DateTime.Now+" DataBf: "+last_bf);
					return "BF_ERR";
				}

				string qry;
				FbCommand cmd;
				// This first pass only validates, so any refusal leaves the database untouched.
				// The quantity and price parses here are unguarded: a null or non-numeric cell
				// throws and ends in BF_EXC, still before any write.
				for(int i=0;i<countdgv;i++)
				{        
					decimal tmpcant=decimal.Parse(frmTabBon.dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value.ToString());
					decimal tmpbrut=decimal.Parse(frmTabBon.dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value.ToString());
					string barcode = frmTabBon.dataGridView_facturate.Rows[i].Cells["F_BarcodeColumn"].Value.ToString();

					int tmpdiscsut=0;
					try{
						tmpdiscsut = int.Parse(frmTabBon.dataGridView_facturate.Rows[i].Cells["F_DiscountSutColumn"].Value.ToString());
					}
					catch(Exception){
						tmpdiscsut=0;
					}
					bool isinchiriere=false;
					// A row counts as a rental when its barcode is longer than two characters,
					// starts with codinchiriabil, and that code is not "0". The later rental step
					// requires more than three characters.
					if(barcode.Length>2 && barcode.Substring(0,2)==vfu.codinchiriabil && vfu.codinchiriabil!="0"){
						isinchiriere=true;
					}

					if(tmpcant==decimal.Zero && !isinchiriere)
					{
						MessageBox.Show("Aveti produse cu cantitate zero pe bon!\nStergeti sau modificati pozitiile respective!","Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return "BF_ERR";
					}
					if(tmpbrut==decimal.Zero && !isinchiriere){ // pret zero la N1 si nfox
						// A zero-price row may go on only for models N1, N1FP, N6, N7, N8 and N9.
						// Every other model, N13 and N14 included, is refused here.
						if((vfu.BF_casa_model != vfu.CASA_N1 &&
						     vfu.BF_casa_model != vfu.CASA_N1FP &&
						     vfu.BF_casa_model != vfu.CASA_N6 &&
						     vfu.BF_casa_model != vfu.CASA_N7 &&
						     vfu.BF_casa_model != vfu.CASA_N8 &&
						     vfu.BF_casa_model != vfu.CASA_N9) ||
						     vfu.BF_casa_model == vfu.CASA_N13 ||
						     vfu.BF_casa_model == vfu.CASA_N14)
						{
							MessageBox.Show("Aveti produse cu pret zero pe bon!\nStergeti sau modificati pozitiile respective!","Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "BF_ERR";
						}

						// When ATT_PRETMIC is set, the cashier must confirm a zero-price row with
						// Yes, or the receipt is refused.
						if(ATT_PRETMIC)
						{
							if(MessageBox.Show("Aveti produse cu pret zero pe bon? Trimit bonul la casa?","Atentie BF!", MessageBoxButtons.YesNo, MessageBoxIcon.Question)!=DialogResult.Yes)
							{
								return "BF_ERR";
							}
						}
						// On N9, a zero price is accepted only with a nonzero discount percent.
						if(vfu.BF_casa_model==vfu.CASA_N9 && tmpdiscsut==0)
						{
							MessageBox.Show("Pentru a vinde cu pre zero folositi discount 100%!\nStergeti sau modificati pozitiile respective!","Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "BF_ERR";
						}

					}

				}


				// The exchange-rate text is appended to nota_subsol, which then goes into the
				// header's NOTASUBS.
				if(EUROBF)
				{
					nota_subsol+="#1EUR = "+curs_euro+" LEI ";
				}

				// The three totals are copied from the label texts straight into the SQL, so those
				// labels must hold numbers the database accepts. NR is written empty, and
				// RETURNING ID hands back the new header key.
				qry = "INSERT INTO BON_FISCAL(NR, ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,STATUS,CLIENT_ID,NOTASUBS,POSNR,TIPCARD,PAYINFO) "+
					"VALUES ('',"+
					vfu.loggeduserid+",'"+
					DateTime.Now.ToString(vfu.dbextradateformat)+"',"+
					lbl_total_fara_tva.Text+","+
					lbl_tva_val.Text+","+
					lbl_total_cu_tva.Text+",'CLOSED',"+
					selected_client+",@NOTASUBS,"+
					posnr+","+
					tipcard_id+",@PAYINFO) RETURNING ID";
 
				cmd = vfdbcon.CreateCommand();
				cmd.CommandText = qry;
				// Null note or payment info is stored as an empty string.
				cmd.Parameters.AddWithValue("@NOTASUBS", nota_subsol ?? "");
				cmd.Parameters.AddWithValue("@PAYINFO", payinfo ?? "");

				bon_id = (int) cmd.ExecuteScalar();
				cmd.Dispose();

				// The second pass skips rows with no product id and rows with an empty name. Such
				// rows get no product line, no stock change and no rental.
				for(int i=0;i<countdgv;i++)
				{        
					if(frmTabBon.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value!=null)
					{
						// nume prod poate sa aiba lungimea 0 daca s-a inregistrat doar codul de inchiriere
						string nume_prod = "";
						try{
							nume_prod = frmTabBon.dataGridView_facturate.Rows[i].Cells["F_NumeColumn"].Value.ToString();
						}
						catch(Exception){
							nume_prod="";
						}
						if(nume_prod.Length>0)
						{
							// Names are cut to 100 characters. The euro prefix below is added
							// after this cut.
							if(nume_prod.Length>100)
							{
								nume_prod = nume_prod.Substring(0,100);
							}
							string prodid = frmTabBon.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString();
							int tva_cat = vfu.GetTvaCatProdus(prodid);


							// de luat cantitatea din celula
							decimal tmpcant = 0M;

 
							// tmptva stays zero. It fills VALOARE_FARA_TVA, VALOARE_TVA gets a
							// literal 0, and only VALOARE_CU_TVA carries the price.
							decimal tmptva=0M;

							try{
								tmpcant=decimal.Parse(frmTabBon.dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value.ToString());
							}
							catch(Exception){
								tmpcant=0M;
							}
							// Quantity is rounded to three decimals, halves away from zero: 1.2345
							// becomes 1.235. An unparsable cell becomes 0 here instead of
							// throwing.
							tmpcant = Math.Round(tmpcant,3,MidpointRounding.AwayFromZero);


							decimal tmpbrut = 0M; // de luat pretul cu tva din celula

							try{
								tmpbrut=decimal.Parse(frmTabBon.dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value.ToString());
							}
							catch(Exception){
								tmpbrut=0M;
							}
							decimal tmpbrut_fara_discount=0;
							try{
								tmpbrut_fara_discount=decimal.Parse(frmTabBon.dataGridView_facturate.Rows[i].Cells["F_BrutFaraDiscountColumn"].Value.ToString());
							}
							catch(Exception){
								tmpbrut_fara_discount=0;
							}
							int tmpdiscsut = 0;
							try{
								tmpdiscsut = int.Parse(frmTabBon.dataGridView_facturate.Rows[i].Cells["F_DiscountSutColumn"].Value.ToString());
							}
							catch(Exception){
								tmpdiscsut=0;
							}

							// Discount amount is the undiscounted price minus the charged price:
							// 10.00 - 8.00 = 2.00. If the undiscounted cell fails to parse it
							// counts as 0, giving -8.00.
							decimal tmpdiscsuma = tmpbrut_fara_discount - tmpbrut;

							string typeprod = frmTabBon.dataGridView_facturate.Rows[i].Cells["F_TipColumn"].Value.ToString();

							string barcode_in_table = frmTabBon.dataGridView_facturate.Rows[i].Cells["F_BarcodeColumn"].Value.ToString();

							if(EUROBF){
								// The price in euro, rounded to two decimals, is prefixed to the
								// name: 50 / 4.9 gives "10.20Eur." before the name. This prefixed
								// name is the one stored everywhere below.
								nume_prod = Math.Round(tmpbrut/curs_euro,2,MidpointRounding.AwayFromZero)+"Eur."+nume_prod;
							}



							qry="INSERT INTO BON_FISCAL_PROD(BON_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DISCOUNT,VALOARE_FARA_DISCOUNT,VALOARE_DISCOUNT) "+
								"VALUES ("+(bon_id)+",@PRODID,@PRODUS,"+
								tmpcant+","+
								tva_cat+","+
								tmptva+",0,"+
								tmpbrut+","+
								tmpdiscsut+","+
								tmpbrut_fara_discount+","+
								tmpdiscsuma+")";

							cmd = vfdbcon.CreateCommand();
							cmd.CommandText = qry;
							cmd.Parameters.AddWithValue("@PRODID", prodid);
							cmd.Parameters.AddWithValue("@PRODUS", nume_prod);
							cmd.ExecuteNonQuery();
							cmd.Dispose();


							// descarcare stoc
							if(!bon_pe_baza_facturii){
								// daca bonul e de baza unei facturi nu scad stocul, se stie ca factura actualizeaza stocul si atata timp cat bonul e de tip corectie 
								// atunci rezulta ca factura exista in baza de date deci nu trebuie sa actualizez stocul a 2-a oara, este o corectie nu o vanzare !!!

								if(monogestiune){
									// monogestiune- gest_id shows in every table 
									gest_id = vfu.GetGestCatGrup(vfu.GetCatProdus(prodid));
								}


								// Stock becomes current stock minus the rounded quantity, for
								// example 10 - 2.5 = 7.5; nothing stops it going below zero. With
								// monogestiune, gest_id is first reset from the product's category
								// group, and the field keeps that value afterwards.
								decimal tmpstoc = vfu.GetStocProdus(prodid,gest_id)-tmpcant;
								vfu.SetStocProdus(prodid,tmpstoc,gest_id,"BF - "+bon_id,"CASA",tmpbrut,DateTime.Now,vfu.loggeduserid);
								// A composite product with both feature flags off skips this block
								// and goes to the discount-based price check below instead.
								if(typeprod==vfu.PROD_COMPUS && (vfu.ThisVersionCan_Legume || vfu.ThisVersionCan_Retete)){
									// retetar produs compus sau combo
									decimal pret_piese = 0M;

									// Each recipe row lowers one ingredient's stock. At the same
									// time pret_piese sums ingredient price times recipe quantity,
									// each product rounded to two decimals: 3.50 × 0.125 = 0.4375
									// adds 0.44.
									cmd = vfdbcon.CreateCommand();
									cmd.CommandText = "SELECT R.INGRID,R.CANT,P.BRUT FROM RETETE R JOIN PRODUSE P ON R.INGRID = P.ID WHERE PRODID=@PRODID ORDER BY INGRID";
									cmd.Parameters.AddWithValue("@PRODID", prodid);
									FbDataReader rder = cmd.ExecuteReader();
									while(rder.Read()){
										// scad stoc piese

										string tmp_ingrid = "";
										decimal tmp_cant_reteta=0;
										decimal tmp_piese_pret=0;
										if(!rder.IsDBNull(0)){
											tmp_ingrid = rder.GetString(0);
										}
										if(!rder.IsDBNull(1)){
											tmp_cant_reteta = rder.GetDecimal(1);
										}
										if(!rder.IsDBNull(2)){
											tmp_piese_pret = rder.GetDecimal(2);
										}
										// pret_piese = suma de pret * cantitate pentru fiecare piesa
										pret_piese+=Math.Round(tmp_piese_pret*tmp_cant_reteta,2,MidpointRounding.AwayFromZero);


										// obtin cantitatea pe bon cu rotunjire la 3 zecimale
										tmp_cant_reteta = tmpcant*tmp_cant_reteta;
										// The recipe quantity is scaled by the sold quantity and
										// rounded to three decimals: 2 × 0.125 = 0.25 is taken
										// from the ingredient. pret_piese was already updated with
										// the unscaled recipe quantity.
										tmp_cant_reteta = Math.Round(tmp_cant_reteta,3,MidpointRounding.AwayFromZero);

										decimal tmp_stoc_ingrid = vfu.GetStocProdus(tmp_ingrid,gest_id);

										tmp_stoc_ingrid -= tmp_cant_reteta;

										// Ingredient movements are logged with price 0 and a note
										// naming the composite product and receipt.
										vfu.SetStocProdus(tmp_ingrid,tmp_stoc_ingrid,gest_id,"BF - "+bon_id+" Produs compus ["+prodid+"] "+nume_prod,"CASA",0M,DateTime.Now,vfu.loggeduserid);
									}
									rder.Close();
									rder.Dispose();
									cmd.Dispose();


									// verificare pret produs compus

									if(Math.Round(pret_piese-tmpbrut,2,MidpointRounding.AwayFromZero)!=0)
									{
										// Inseamna ca pretul produs compus se modifica fata de suma pieselor cu care opereaza
										// Trebuie sa fac modificare de pret
										cmd = vfdbcon.CreateCommand();
										// A price change is recorded when pret_piese and tmpbrut
										// differ after two-decimal rounding. The old price is the
										// recipe sum and the new one is the row price.
										cmd.CommandText = "SELECT max(ID) FROM MODIFICARI_PRET";
										FbDataReader rder2 = cmd.ExecuteReader(CommandBehavior.SingleRow);
										int tmp_nr_id=0;
										if(rder2.Read()){if(!rder2.IsDBNull(0)){tmp_nr_id = rder2.GetInt32(0);}}
										// The new ID is the current maximum plus one, and 1 when
										// the table is empty.
										int tmp_id_modpret = tmp_nr_id+1;
										rder2.Close();
										rder2.Dispose();

										qry="INSERT INTO MODIFICARI_PRET(ID,CANT,PROD_ID,BARCODE,BRUT_VECHI,BRUT_NOU,NUME,DATA_MODIF,GESTID) VALUES"+
											"("+tmp_id_modpret+","+tmpcant+",@PROD_ID,@BARCODE,"+pret_piese+","+tmpbrut+",@NUME,'"+DateTime.Now.ToString(vfu.dblongdateformat)+"',"+gest_id+")";

										cmd = vfdbcon.CreateCommand();
										cmd.CommandText = qry;
										cmd.Parameters.AddWithValue("@PROD_ID", prodid);
										cmd.Parameters.AddWithValue("@BARCODE", barcode_in_table);
										cmd.Parameters.AddWithValue("@NUME", nume_prod+" [Pr.compus BF-"+bon_id+"]");
										cmd.ExecuteNonQuery();
										cmd.Dispose();

									}
								}
								else if(tmpdiscsut==0){
									// Nu inregistrez modif pret daca pretul e modificat si e discount
									if(tmpbrut!=tmpbrut_fara_discount){
										// For other products, a price change is logged only when
										// there is no percent discount and the charged price
										// differs from the undiscounted price.
										cmd = vfdbcon.CreateCommand();
										cmd.CommandText = "SELECT max(ID) FROM MODIFICARI_PRET";
										FbDataReader rder2 = cmd.ExecuteReader(CommandBehavior.SingleRow);
										int tmp_nr_id= 0;
										if(rder2.Read()){if(!rder2.IsDBNull(0)){tmp_nr_id = rder2.GetInt32(0);}}
										int tmp_id_modpret = tmp_nr_id+1;
										rder2.Close();
										rder2.Dispose();

										qry="INSERT INTO MODIFICARI_PRET(ID,CANT,PROD_ID,BARCODE,BRUT_VECHI,BRUT_NOU,NUME,DATA_MODIF,GESTID) VALUES"+
											"("+tmp_id_modpret+","+tmpcant+",@PROD_ID,@BARCODE,"+tmpbrut_fara_discount+","+tmpbrut+",@NUME,'"+DateTime.Now.ToString(vfu.dblongdateformat)+"',"+gest_id+")";

										cmd = vfdbcon.CreateCommand();
										cmd.CommandText = qry;
										cmd.Parameters.AddWithValue("@PROD_ID", prodid);
										cmd.Parameters.AddWithValue("@BARCODE", barcode_in_table);
										cmd.Parameters.AddWithValue("@NUME", nume_prod+" [Modificare pret pe BF-"+bon_id+"]");
										cmd.ExecuteNonQuery();
										cmd.Dispose();
									}
								}
							}

							// pre-tratare inchirieri
							string sbarid = "";
							try{
								sbarid = frmTabBon.dataGridView_facturate.Rows[i].Cells["F_BarcodeColumn"].Value.ToString();
							}
							catch(Exception){
								sbarid = "";
							}

							// This step runs whether or not the receipt is invoice-based, and it
							// uses the name with any euro prefix.
							if(sbarid.Length>3 && sbarid.Substring(0,2)==vfu.codinchiriabil && vfu.codinchiriabil!="0"){
								// Cod bare de inchiriere

								cmd = vfdbcon.CreateCommand();
								// Only the most recent rental of this product by start date is
								// read.
								cmd.CommandText= "SELECT FIRST 1 ID,DATA_START,DATA_STOP FROM INCHIRIERI WHERE PROD_ID=@PROD_ID ORDER BY DATA_START DESC";
								cmd.Parameters.AddWithValue("@PROD_ID", prodid);
								FbDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

								int tmpinchid=0;
								// 1 January 1970 stands for "no date". New rentals are written
								// with that DATA_STOP, so an open rental reads back with stop year
								// 1970.
								DateTime dtstart=new DateTime(1970,01,01);
								DateTime dtstop=new DateTime(1970,01,01);

								if(reader.Read()){
									if(!reader.IsDBNull(0)){
										tmpinchid=reader.GetInt32(0);
									}
									if(!reader.IsDBNull(1)){
										dtstart=reader.GetDateTime(1);
									}
									if(!reader.IsDBNull(2)){
										dtstop=reader.GetDateTime(2);
									}
								}
								reader.Close();
								reader.Dispose();
								cmd.Dispose();


								// If the latest rental started but has no stop, scanning the
								// product closes it. If there is none, or it is already closed, a
								// new rental starts, so successive sales alternate between renting
								// and returning.
								if(dtstop.Year==1970 && dtstart.Year>1970)
								{
									// inchiriere exista trebuie inchis doar contractul
									cmd = vfdbcon.CreateCommand();
									// The return is stamped with the current user and time. The
									// message boxes in both branches block the save until
									// dismissed.
									cmd.CommandText = "UPDATE INCHIRIERI SET ANGAJAT2_ID="+vfu.loggeduserid+",ANGAJAT2_NUME=@ANGAJAT2_NUME,DATA_STOP='"+DateTime.Now.ToString(vfu.dblongdateformat)+"' WHERE ID="+tmpinchid;
									cmd.Parameters.AddWithValue("@ANGAJAT2_NUME", vfu.loggedusername ?? "");
									cmd.ExecuteNonQuery();
									MessageBox.Show("Produsul "+nume_prod+" inchiriat la "+dtstart.ToString(vfu.fullclientdateformat)+" a fost inapoiat!","Chirie",MessageBoxButtons.OK,MessageBoxIcon.Information);
								}
								else{
									int last_inch_id=0;
									cmd = vfdbcon.CreateCommand();
									cmd.CommandText= "SELECT max(ID) FROM INCHIRIERI";
									reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
									if(reader.Read()){if(!reader.IsDBNull(0)){last_inch_id=reader.GetInt32(0);}}
									reader.Close();
									reader.Dispose();
									cmd.Dispose();
									int new_inch_id = last_inch_id+1;


									cmd = vfdbcon.CreateCommand();
									// The new rental stores the row price as SUMA and links to
									// this receipt through BF_ID. The second-employee fields start
									// as -1 and empty.
									cmd.CommandText = "INSERT INTO INCHIRIERI(ID,PROD_ID,NUME,ANGAJAT1_ID,ANGAJAT1_NUME,ANGAJAT2_ID,ANGAJAT2_NUME,DATA_ADD,DATA_START,DATA_STOP,CLIENT_ID,SUMA,BF_ID) VALUES "+
										"("+new_inch_id+",@PROD_ID,@NUME,"+
										vfu.loggeduserid+",@ANGAJAT1_NUME,-1,'','"+
										DateTime.Now.ToString(vfu.dblongdateformat)+"','"+
										DateTime.Now.ToString(vfu.dblongdateformat)+"','"+
										new DateTime(1970,01,01).ToString(vfu.dblongdateformat)+"',"+
										selected_client+","+
										tmpbrut+","+
										bon_id+")";
									cmd.Parameters.AddWithValue("@PROD_ID", prodid);
									cmd.Parameters.AddWithValue("@NUME", nume_prod);
									cmd.Parameters.AddWithValue("@ANGAJAT1_NUME", vfu.loggedusername ?? "");
									cmd.ExecuteNonQuery();
									cmd.Dispose();

									MessageBox.Show("Produsul "+nume_prod+" a fost dat in chirie!","Chirie",MessageBoxButtons.OK,MessageBoxIcon.Information);
								}



							}
						}

					}
				}




				// cand bonul este facut pe baza facturii scriu si inregistrarea in incasari 
				// bonurile astea apar diferit in rapoarte
				if(bon_pe_baza_facturii){
					// If the invoice is not found, the label stays empty, the series stays empty
					// and the beneficiary value stays 0.
					string nrfact_label="";
					int nrfact_contract=0;
					string serie="";
					string nr="";


					cmd = vfdbcon.CreateCommand();
					cmd.CommandText = "SELECT SERIA,NR,DATA_EMITERII,BENEFICIAR FROM FACTURI WHERE ID="+factura_id_importat;
					FbDataReader reader = cmd.ExecuteReader();
					if(reader.Read()){
						DateTime data_em = DateTime.Now;
						if(!reader.IsDBNull(0)){
							serie=reader.GetString(0);
						}
						if(!reader.IsDBNull(1)){
							nr=reader.GetString(1);
						}
						if(!reader.IsDBNull(2)){
							data_em=reader.GetDateTime(2);
						}
						if(!reader.IsDBNull(3)){
							nrfact_contract=reader.GetInt32(3);
						}
						// The label reads "Factura", then series, number, "/" and the issue date
						// in clientdateformat.
						nrfact_label = "Factura "+serie+" "+nr+" / "+data_em.ToString(vfu.clientdateformat);
					}
					reader.Close();
					reader.Dispose();
					cmd.Dispose();



					cmd = vfdbcon.CreateCommand();
					cmd.CommandText= "SELECT max(ID) FROM INCASARI";
					reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
					int nr_incasare = 0;
					if(reader.Read()){if(!reader.IsDBNull(0)){nr_incasare=reader.GetInt32(0);}}
					int NEWID = nr_incasare+1;
					reader.Close();
					reader.Dispose();
					cmd.Dispose();


					cmd = vfdbcon.CreateCommand();
					// CHITANTA holds the receipt id and NR_FACTURA the invoice's BENEFICIAR value.
					// The quoted field holds "invoiceId;total", for example "57;120.50". EXT_MODE
					// is the Cash value of CHitanta.
					cmd.CommandText = "INSERT INTO INCASARI(ID, DATA_INC, SUMA_REP,SUMA,CHITANTA,CLIENT_ID,NR_FACTURA,ANGAJAT_ID,EXCHANGE_ID,SERIA,EXT_MODE) "+
						"VALUES ("+NEWID+",'"+
						DateTime.Now.ToString(vfu.dblongdateformat)+"',@SUMA_REP,"+
						lbl_total_cu_tva.Text+",'"+
						bon_id+"',"+
						nrfact_contract+",'"+
						factura_id_importat+";"+lbl_total_cu_tva.Text+"',"+
						vfu.loggeduserid+","+
						vfu.exchange_local_id	+",@SERIA,"+
						(int)vfu.CHitanta.Cash+")";
					cmd.Parameters.AddWithValue("@SUMA_REP", nrfact_label);
					cmd.Parameters.AddWithValue("@SERIA", serie);

					cmd.ExecuteNonQuery();
					cmd.Dispose();


					// inregistrez plata in factura

					cmd = vfdbcon.CreateCommand();
					// The imported invoice is marked paid, with the payment type looked up for
					// invoices settled by receipt.
					cmd.CommandText= "UPDATE FACTURI SET ACHITAT='YES', TIP_PLATA="+vfu.GetTipPlataId(vfu.STARE_FACTURA_ACHITAT_CU_BF)+" WHERE ID="+factura_id_importat;
					cmd.ExecuteNonQuery();
					cmd.Dispose();
				}

				// These resets run only after every step above succeeded; an exception leaves both
				// values set for the next attempt.
				bon_pe_baza_facturii=false;
				factura_id_importat=-1;


				if(vfu.log_all){
					Stop();
					running_time=GetElapsedTimeSecs();
				}

				// Inseamna ca s a emis bon unei camere de hotel mi setez statusul ca sa afiseze icon inchis
				if(hotel_camera_id!=-1){
					// Every not-yet-closed expense row of the room is stamped with series BF and
					// this receipt's id, then the room selection is cleared. This also runs only
					// on the success path.
					cmd = vfdbcon.CreateCommand();
					cmd.CommandText = "UPDATE HOTEL_CHELTUELI SET STATUS='FA', FACTURA_SERIA='BF',FACTURA_NR='"+bon_id+"' WHERE CAMERA_ID="+hotel_camera_id+" AND STATUS!='FA'";
					cmd.ExecuteNonQuery();
					cmd.Dispose();
					hotel_camera_id=-1;
				}


				// The totals sent here come from form fields set elsewhere, not from the values
				// written above.
				if(security_active){
					SendSecurityMessage("Tiparire BF."+bon_id+" Total val:"+total_plata);
					SendSecurityMessage("  Num:"+plata_numerar+" Card:"+plata_card+" Cec:"+plata_cec+" Tich:"+plata_tichet);
				}
  

				// This time feeds the 10-minute check at the start of the next save.
				vfu.SetLastBf(DateTime.Now);

				return "BF_OK";
			}
			catch(Exception ex1){
				// Rows written before the error stay; the cashier is told and the sale stays on
				// screen, as the caller starts a new receipt only on BF_OK.
				mylog.LogMessage("Casa::save"+ex1.ToString());
				MessageBox.Show("Eroare la salvarea bonului!\n\n"+ex1.Message,"Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return "BF_EXC";
			}
		}

		private void SetTotalLabels()
		{

			// decimal.Parse throws if the label does not hold a number, and the payment tab is
			// refreshed only after total_plata is set.
			total_plata = decimal.Parse(lbl_total_cu_tva.Text);
			frmTabPlata.SetTotalLabels();
		}
	}
}
