/*
 * Keeps the receipt grid for the sale in progress, adds and edits its lines, and recomputes the
 * totals. AddToCart is the main way in: it checks stock, merges the line with an existing row or
 * adds a new one, applies the discount, and then calls CalculPretTotal. CalculPretTotal sums each
 * row's BrutTot into VAT groups and writes the totals to the public tg_* fields and to
 * MF.total_plata. The price and quantity panel and the weighing panel share box state with their
 * OK handlers, so each panel must be filled before its OK button is pressed. Most steps also send
 * a line of text to the customer display or fiscal printer display.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObneTra;
using System.Data;
using System.IO.Ports;
using System.Net.Sockets;
using System.IO;
using DormeTro.Properties;

namespace DormeTro
{
    public partial class TabBon : Form
    {
        /// <summary>
        /// Logger for exceptions caught in this class; each catch below writes its method name and
        /// the exception text.
        /// </summary>
        private vflog mylog;
        /// <summary>
        /// Net, VAT and gross totals for the whole receipt. CalculPretTotal resets them to zero and
        /// then rebuilds them from every VAT group.
        /// </summary>
        public decimal tg_fara_tva;
        public decimal tg_tva_val;
        public decimal tg_cu_tva;
        /// <summary>
        /// Row count at the last CalculPretTotal. Rows with a null quantity are included in it.
        /// </summary>
        public int total_pozitii;
        /// <summary>
        /// Tracks the parsed contents of box_pretnou through its TextChanged handler; it stays
        /// unchanged when the text does not parse. CalculPretTotal resets it to zero.
        /// </summary>
        public decimal pret_nou;
        /// <summary>
        /// Catalogue gross price of the product shown on the weighing panel, set by
        /// AfisareDateCantaribil and reset to zero by CalculPretTotal.
        /// </summary>
        public decimal pret_kg;
        /// <summary>
        /// Discount last written to a row's discount column. CalculPretCuDiscount overwrites it
        /// when a product maximum wins over the current discount.
        /// </summary>
        decimal discount_actual_linie;
        TableStyle ts;
        Casa MF;

        public TabBon(Casa MF)
        {
            // The designer controls must exist before the colours and header texts below are set
            // on them.
            InitializeComponent();
            this.MF = MF;
            mylog = new vflog();
            ts = new TableStyle();
            ts.elnotixFonts = MF.elnotixFonts;

            btn_pretnou_ok.FlatAppearance.BorderColor = ts.color_elnotix_green_text;
            btn_cnt_ok.FlatAppearance.BorderColor = ts.color_elnotix_green_text;
            btn_cnt_anulare.FlatAppearance.BorderColor = ts.color_elnotix_orange_btn;
            btn_pretnou_del.FlatAppearance.BorderColor = ts.color_elnotix_orange_btn;

            // Only the visible column headers, the panel label and the cancel button get
            // translated texts, looked up by key.
            F_NumeColumn.HeaderText = MF.vfu.Translate("denumire_h", MF.rm, MF.ci);
            F_UmColumn.HeaderText = MF.vfu.Translate("um_h", MF.rm, MF.ci);
            F_CantColumn.HeaderText = MF.vfu.Translate("cant_h", MF.rm, MF.ci);
            F_BrutColumn.HeaderText = MF.vfu.Translate("brut_h", MF.rm, MF.ci);
            F_BrutTotColumn.HeaderText = MF.vfu.Translate("bruttl_h", MF.rm, MF.ci);
            lbl_pretnou.Text = MF.vfu.Translate("pret", MF.rm, MF.ci);
            lbl_conf_cant.Text = MF.vfu.Translate("confirmare_cant", MF.rm, MF.ci);
            btn_cnt_anulare.Text = MF.vfu.Translate("anulare", MF.rm, MF.ci);
        }

        /// <summary>
        /// Removes every row. RowsRemoved then fires, so CalculPretTotal runs and the totals drop
        /// to zero.
        /// </summary>
        public void ClearTable()
        {
            dataGridView_facturate.Rows.Clear();
        }

        /// <summary>
        /// Always moves and enlarges the error picture to a fixed box over the grid, whatever its
        /// designer position, and then only toggles its visibility.
        /// </summary>
        public void ShowHideNotFoundError(bool showerr)
        {
            picture_barcode_error.Location = new Point(111, 97);
            picture_barcode_error.Size = new Size(247, 134);
            if (showerr)
            {
                picture_barcode_error.Visible = true;
            }
            else
            {
                picture_barcode_error.Visible = false;
            }
        }

        public void CalculPretTotal()
        {
            #region calcul totaluri
            tg_fara_tva = 0;
            tg_tva_val = 0;
            tg_cu_tva = 0;
            total_pozitii = 0;
            pret_nou = 0;
            pret_kg = 0;

            // VAT group numbers run from 0 up to this maximum, so each array below has max_tva_grp
            // + 1 slots.
            int max_tva_grp = MF.vfu.SET_CASA_max_tva_grup();

            decimal[] pret_cu_tva = new decimal[max_tva_grp + 1];
            decimal[] pret_fara_tva = new decimal[max_tva_grp + 1];
            decimal[] tva_grp = new decimal[max_tva_grp + 1];
            for (int i = 0; i <= max_tva_grp; i++)
            {
                pret_cu_tva[i] = 0;
                pret_fara_tva[i] = 0;
                tva_grp[i] = 0;
            }

            // Every row is used, and a row with a null quantity adds nothing to its group.
            int numrows = dataGridView_facturate.Rows.Count;
            #region adaugare produse in tabelul bonului
            for (int i = 0; i < numrows; i++)
            {
                if (dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value != null)
                {
                    try
                    {
                        // The parsed value is discarded. This is only a check, and a quantity that
                        // does not parse becomes 0 in the cell.
                        decimal.Parse(dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value.ToString());
                    }
                    catch (Exception) 
                    { 
                        dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value = 0; 
                    }
                    // The product id gives its VAT id, and that id gives the cash register group
                    // that collects this line's gross value.
                    string selid = dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString();
                    int tva_id = MF.vfu.GetTvaId4Produs(selid);
                    decimal pret_linie;
                    pret_linie = 0;
                    // When BrutTot does not parse, pret_linie stays 0, so the cell ends up 0. When
                    // it does parse, the parsed decimal is written back over the cell's earlier
                    // value.
                    try { pret_linie = decimal.Parse(dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value.ToString()); }
                    catch (Exception ex) { dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value = 0; }
                    dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value = pret_linie;

                    int idx_grp = MF.vfu.GetCasaGrup4Tva(tva_id);
                    pret_cu_tva[idx_grp] += pret_linie;
                    // The group sum is rounded to 2 decimals after every line. For example, 10.005
                    // rounds away from zero to 10.01 before the next line is added.
                    pret_cu_tva[idx_grp] = Math.Round(pret_cu_tva[idx_grp], 2, MidpointRounding.AwayFromZero);
                }
            }
            #endregion

            #region calcul subtotaluri pe grupe de tva si total pe bon
            for (int i = 0; i <= max_tva_grp; i++)
            {
                decimal tva = MF.vfu.GetValueTvaByCasaGroup(i);
                // VAT is taken out of the group's gross sum, and net is what is left. For example,
                // a gross of 119.00 at a rate whose VAT part is 19.00 gives a net of 100.00.
                tva_grp[i] = MF.vfu.CALC_GetTvaValueFromBrut(pret_cu_tva[i], tva);
                pret_fara_tva[i] = pret_cu_tva[i] - tva_grp[i];

                tg_cu_tva += pret_cu_tva[i];
                tg_tva_val += tva_grp[i];
                tg_fara_tva += pret_fara_tva[i];
            }
            //totalul pe bon
            MF.total_plata = tg_cu_tva;
            // total_pozitii is only the grid row count, with no sum of quantities behind it.
            total_pozitii = numrows;
            #endregion
            #endregion
            // Runs after MF.total_plata and the tg_* fields are set, so the labels are refreshed
            // from the new totals.
            MF.SetLabels();
        }

        public void AddToCart(string prod_id, decimal cant, decimal brut, bool usebrutparameter)
        {
            try
            {
                MF.ActivityStart = DateTime.Now;
                // Rounds quantity to 3 decimals and price to 2 before anything is compared or
                // stored, so 1.2345 kg is handled as 1.235.
                cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                brut = Math.Round(brut, 2, MidpointRounding.AwayFromZero);
                string prodname = "";
                decimal pretbrut = 0;
                if (MF.return_mode)
                {
                    // In return mode every later step, including the stock check and the row
                    // values, works with the negated quantity.
                    cant = -cant;
                }
                // A product whose unit name is "buc" in any letter case must have a whole
                // quantity. 1.5 or -1.5 leaves a nonzero remainder, so the sale is refused and
                // nothing changes.
                string produm = MF.vfu.GetUM_NameProdus(prod_id);
                string prodtip = MF.vfu.GetProdusType(prod_id);
                //check to see if product contained in um can be sold by fractions
                if (produm.ToLower() == "buc" && (cant % 1) != 0)
                {
                    MessageBox.Show("Vanzarea acestui articol se face doar la bucata!", "Atentie!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //check if selected product is in list and increment quantity //daca am produsul in lista iti mareste cant
                bool alreadyexists = false;
                // alreadyexists marks that a matching row was found, even when the stock check on
                // it failed, so a refused merge never adds a new row. produs_adaugat is true only
                // when a row really changed.
                bool produs_adaugat = false;
                if (MF.AdunaProdusePeComanda)
                {
                    // The loop has no break, so each row with the same product id is increased by
                    // the quantity. The stock check covers the row's quantity plus the new amount.
                    for (int i = 0; i < dataGridView_facturate.Rows.Count; i++)
                    {
                        if (dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value != null)
                        {
                            string temprow_id = dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString();
                            if (temprow_id == prod_id)
                            {
                                alreadyexists = true;
                                decimal tempcant = decimal.Parse(dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value.ToString());
                                decimal tempbrut = decimal.Parse(dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value.ToString());
                                if (StocSuficient(temprow_id, tempcant + cant, MF.gest_id))
                                {
                                    produs_adaugat = true;
                                    dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value = tempcant + cant;
                                    // The merged total is the row's stored unit price times the
                                    // new quantity. For example, 2 at 3.50 plus 1 gives 3 × 3.50 =
                                    // 10.50.
                                    dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value = Math.Round(tempbrut * (tempcant + cant), 2, MidpointRounding.AwayFromZero);
                                    prodname = dataGridView_facturate.Rows[i].Cells["F_NumeColumn"].Value.ToString();
                                    pretbrut = tempbrut; //pret * curs
                                }
                            }
                        }
                    }
                }
                //listen ia un produs nou
                if (alreadyexists == false && StocSuficient(prod_id, cant, MF.gest_id))
                {
                    // Captures the index before Rows.Add, so row_poz points at the row just added
                    // (AllowUserToAddRows is off, so there is no blank new-row line).
                    int row_poz = dataGridView_facturate.Rows.Count;
                    dataGridView_facturate.Rows.Add();
                    produs_adaugat = true;
                    dataGridView_facturate.Rows[row_poz].Cells["F_PIdColumn"].Value = MF.vfu.GetIdMProdus(prod_id);
                    dataGridView_facturate.Rows[row_poz].Cells["F_IdColumn"].Value = prod_id;
                    prodname = MF.vfu.GetNumeProdus(prod_id);
                    dataGridView_facturate.Rows[row_poz].Cells["F_NumeColumn"].Value = prodname;
                    dataGridView_facturate.Rows[row_poz].Cells["F_UmColumn"].Value = produm;
                    dataGridView_facturate.Rows[row_poz].Cells["F_CantColumn"].Value = cant;
                    //check if product contains a discount and set it on panel
                    int ciscount = MF.vfu.GetDiscountProdus(prod_id);
                    if (ciscount < 0) ciscount = -ciscount;
                    MF.DISCOUNT_MODE = "NONE";
                    MF.SetDiscountValue(ciscount);
                    dataGridView_facturate.Rows[row_poz].Cells["F_DiscountSutColumn"].Value = (-ciscount);
                    if (ciscount != 0)
                    {
                        MF.DISCOUNT_MODE = "ARTICOL";
                        MF.SetDiscountTip();
                        MF.ShowDiscountBox(true);
                    }
                    else
                    {
                        MF.ShowDiscountBox(false);
                    }
                    // A caller price counts only when usebrutparameter is true; otherwise the
                    // catalogue gross price is used. Either way the undiscounted value is saved in
                    // BrutFaraDiscount.
                    pretbrut = brut;
                    if (usebrutparameter == false)
                    {
                        pretbrut = MF.vfu.GetPretBrutProdus(prod_id);
                    }
                    dataGridView_facturate.Rows[row_poz].Cells["F_BrutFaraDiscountColumn"].Value = (pretbrut);

                    // The discount uses MF.discount_actual as it stands at this point, limited by
                    // the product maximum. Euro conversion follows, so the discount is applied to
                    // the price before it is converted.
                    pretbrut = CalculPretCuDiscount(prod_id, pretbrut);
                    MF.DISCOUNT_MODE = "NONE";
                    if (MF.EUROBF == true)
                    {
                        pretbrut *= MF.curs_euro;
                        pretbrut = Math.Round(pretbrut, 2, MidpointRounding.AwayFromZero);
                    }
                    dataGridView_facturate.Rows[row_poz].Cells["F_BrutColumn"].Value = pretbrut;
                    // This total is stored without rounding. CalculPretTotal then parses it and
                    // writes it back.
                    dataGridView_facturate.Rows[row_poz].Cells["F_BrutTotColumn"].Value = (pretbrut * cant);
                    dataGridView_facturate.Rows[row_poz].Cells["F_BarcodeColumn"].Value = MF.vfu.GetBarcodeProdus(prod_id);
                    if (MF.ATT_PRETMIC)
                    {
                        dataGridView_facturate.Rows[row_poz].Cells["F_ValInvColumn"].Value = MF.vfu.GetValoareProdus(prod_id);
                    }
                    dataGridView_facturate.Rows[row_poz].Cells["F_TipColumn"].Value = prodtip;
                }
                // The totals are rebuilt in every case, even when stock refusal left the grid
                // unchanged. Only a new row needs renumbering, because merges keep their row
                // numbers.
                CalculPretTotal();
                if (!alreadyexists)
                {
                    NumeroteazaProdusefacturate();
                }
                // Resets the quantity to 1, clears the discount mode and return mode, and shows
                // tab 1, so the next scan starts from defaults.
                MF.SetCantitatea(1.0m);
                MF.DISCOUNT_MODE = "NONE";
                MF.SetDiscountTip();
                MF.ShowDiscountBox(false);
                picture_barcode_error.Visible = false;
                MF.SetTabPage(1);
                MF.SetReturnMode(false);
                // Scrolls to and selects the last row, which may not be a merged row. With an
                // empty grid the index is -1, Rows[-1] throws, and the catch below logs it, so the
                // display steps are skipped.
                int lastindex = dataGridView_facturate.Rows.Count - 1;
                dataGridView_facturate.FirstDisplayedScrollingRowIndex = lastindex;
                dataGridView_facturate.Rows[lastindex].Selected = true;

                #region display clienti
                //casa este N1 sau N14 sau N10 sau N16
                if (MF.CanRecalculate) CalculPretTotal(); //to update prices according to quantity
                // Text goes out only for the listed fiscal printer models or when any display
                // model is configured.
                if ((MF.vfu.BF_casa_model == MF.vfu.CASA_N1FP) || (MF.model_display != "") || (MF.vfu.BF_casa_model == MF.vfu.CASA_N14)
                    || (MF.vfu.BF_casa_model == MF.vfu.CASA_N10FP) || (MF.vfu.BF_casa_model == MF.vfu.CASA_N16FP))
                {
                    string txt1 = "";
                    string txt2 = "";
                    // For a quantity of 2.000 in a dot-decimal culture, "2.000 X " becomes "2 X ".
                    // A quantity of exactly 1 shows only the name.
                    if (cant != 1)
                    {
                        txt1 = cant + " X ";
                        txt1 = txt1.Replace(".000", "");
                    }
                    txt1 += prodname.Trim();

                    if (txt1.Length > 20)//max 20 caractere
                        txt1 = txt1.Substring(0, 20);

                    // The second line is the line value followed by "T:" and the receipt total.
                    // AddSpaces gets the width left out of 20 characters, or 19 for DISPLAY_2.
                    string ddd1 = MF.vfu.DoubleToString(pretbrut * cant, false);
                    string ddd2 = "T:" + MF.vfu.DoubleToString(MF.total_plata, false);
                    if (MF.model_display == MF.vfu.DISPLAY_2)
                        txt2 = ddd1 + MF.vfu.AddSpaces(ddd2, 19 - ddd1.Length);
                    else
                        txt2 = ddd1 + MF.vfu.AddSpaces(ddd2, 20 - ddd1.Length);
                    //adica model BF N1,N14,N10
                    if ((MF.vfu.BF_casa_model == MF.vfu.CASA_N1FP)
                        || (MF.vfu.BF_casa_model == MF.vfu.CASA_N14)
                        || (MF.vfu.BF_casa_model == MF.vfu.CASA_N10FP)
                        || (MF.vfu.BF_casa_model == MF.vfu.CASA_N16FP))
                    {
                        // The printer-model check is separate from the display check, so one sale
                        // can go to both the printer display and an auxiliary display.
                        new ObneTra.BFPrinterN(MF.vfdbcon, MF.vfu).ShowTextOnDisplay(txt1, txt2);
                    }
                    //configurat aux display
                    if (MF.model_display != "" && MF.model_display != MF.vfu.DISPLAY_Y && MF.model_display != MF.vfu.DISPLAY_A)
                    {
                        // DISPLAY_Y and DISPLAY_A are excluded here because they get the PRODLINE
                        // form below. That form carries quantity, price and product id joined by
                        // commas, plus the total.
                        MF.SendToAuxDisplay(txt1, txt2, "PRICE");
                    }
                    if (MF.model_display == MF.vfu.DISPLAY_Y || MF.model_display == MF.vfu.DISPLAY_A)
                    {
                        var tstr = prodname.Trim();
                        var tstr2 = MF.vfu.DoubleToString(cant, true) + "," + MF.vfu.DoubleToString(pretbrut, false) + "," + prod_id;
                        var tstr3 = MF.vfu.DoubleToString(MF.total_plata, false);
                        MF.SendToAuxDisplay(tstr, tstr2, tstr3, "PRODLINE");
                    }
                }

                //sectiunea security
                if (MF.security_active)
                {
                    // Uses the discounted unit price and the signed quantity, so a return shows a
                    // negative quantity.
                    var spri = MF.vfu.DoubleToString(pretbrut, false);
                    MF.SendSecurityMessage(cant + " X " + spri + "   " + prodname.Trim());
                }

                //if last search was with keyboard then go back to cashier
                if (MF.tastatura_la_cautare == true)
                {
                    // Only closes a keyboard that exists and has not already been disposed.
                    // str2ret is cleared first.
                    if (MF.vk is VirtualKeyboard && !MF.vk.IsDisposed)
                    {
                        MF.vk.str2ret = "";
                        MF.vk.Close(); MF.vk.Dispose();
                    }

                    // Switches back only when PLU mode is off. ChangePluMode is called as a
                    // toggle.
                    if (MF.PLU_MODE == false) { MF.ChangePluMode(); }
                }

                //eco bag sales
                if (produs_adaugat && prod_id.Length > 4 && prod_id.Substring(0, 4) == "ECO1")
                {
                    // When a line with an id starting with "ECO1" and longer than four characters
                    // is added, the matching "ECO2" product goes on the cart too. For example,
                    // "ECO1X" adds "ECO2X" with the same quantity and the catalogue price.
                    string prod_id2 = "ECO2" + prod_id.Substring(4);
                    this.AddToCart(prod_id2, cant);
                }
                #endregion
            }
            catch (Exception except)
            {
                // Any exception anywhere in the method is only logged, so a partly updated row can
                // remain.
                mylog.LogMessage("TabBon::Add2Cart" + except.ToString());
            }
        }

        /// <summary>
        /// Uses the catalogue price. The 0 price is ignored because usebrutparameter is false.
        /// </summary>
        public void AddToCart(string prod_id, decimal cant)
        {
            AddToCart(prod_id, cant, 0, false);
        }

        #region metode casa cantar
        public void SetPretKgTotal(decimal kg, decimal pret)
        {
            // Both values are printed with the current culture, so btn_cnt_ok_Click parses the
            // quantity back in the same format.
            box_cnt_cantitate.Text = kg.ToString();
            box_cnt_pret.Text = pret.ToString();
        }
        #endregion

        /// <summary>
        /// Copies the row's id, name, quantity and unit price into the deleted list, tagged "TASTA
        /// DEL", before the row goes. A null cell throws and is only logged.
        /// </summary>
        private void dataGridView_facturate_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                int selRow = e.Row.Index;
                string selId = dataGridView_facturate.Rows[selRow].Cells["F_IdColumn"].Value.ToString();
                decimal selcant = decimal.Parse(dataGridView_facturate.Rows[selRow].Cells["F_CantColumn"].Value.ToString());
                decimal selbrut = decimal.Parse(dataGridView_facturate.Rows[selRow].Cells["F_BrutColumn"].Value.ToString());
                string selname = dataGridView_facturate.Rows[selRow].Cells["F_NumeColumn"].Value.ToString();
                MF.Add2DeletedList(selId, selname, selcant, selbrut, "TASTA DEL");
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("CASA::dataGridView_facturate_UserDeletingRow()" + ex.ToString());
            }
        }

        /// <summary>
        /// Writes 1-based positions into the * column in grid order, so the first row shows 1.
        /// </summary>
        private void NumeroteazaProdusefacturate()
        {
            try
            {
                int numrows = dataGridView_facturate.Rows.Count;
                for (int i = 0; i < numrows; i++)
                {
                    dataGridView_facturate.Rows[i].Cells["F_SnColumn"].Value = i + 1;
                }
            }
            catch (Exception ex)
            { mylog.LogMessage("Tabbon::NumeroteazaProdusefacturate" + ex.ToString()); }
        }

        //confirmare cantitate
        public void AfisareDateCantaribil(string selId) //tasta velocomat
        {
            // lbl_codprod_cnt keeps the product id that btn_cnt_ok_Click later passes to
            // AddToCart, so this must run before the panel's OK is pressed.
            lbl_codprod_cnt.Text = selId;
            box_cnt_productname.Text = MF.vfu.GetNumeProdus(selId);
            pret_kg = MF.vfu.GetPretBrutProdus(selId);
            box_cnt_pretkg.Text = pret_kg.ToString();
            panel_confirmare_cantitate.Visible = true;
            // Lets the panel paint at once, before the caller goes on.
            Application.DoEvents();
        }

        /// <summary>
        /// Any mode other than "pret" edits the quantity. The mode is stored in
        /// MF.modifica_click_mode, which SchimbaPretPeProdus reads to decide what the typed value
        /// means.
        /// </summary>
        public void ModificaPretVanzareClick(string mode = "pret")
        {
            try
            {
                if (dataGridView_facturate.Rows.Count > 0)
                {
                    lbl_pretnou.Text = mode == "pret" ? "Pret Brut: " : "Cantitate: ";
                    MF.modifica_click_mode = mode;
                    // Works on the current row. When there is no current row, CurrentRow is null
                    // and the exception is only logged.
                    int selrow = dataGridView_facturate.CurrentRow.Index;
                    box_pretnou.Text = dataGridView_facturate.Rows[selrow].Cells[mode == "pret" ? "F_BrutColumn" : "F_CantColumn"].Value.ToString(); //pret vanzare
                    panel_pretnou.Visible = true;
                    box_pretnou.SelectAll();
                    box_pretnou.Focus();
                    MF.focus_on_pret_nou = true;
                }
                else
                {
                    MessageBox.Show("Nu aveti nici un produs pe acest bon!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("tabBon::ModificaPretVanzareClick()" + ex.ToString());
            }
        }

        #region discount code
        private void RecalculeazaDiscountPeLinie(int selected_row_index)
        {
            try
            {
                if (dataGridView_facturate.Rows[selected_row_index].Cells["F_IdColumn"].Value != null)
                {
                    // The current discount is saved before CalculPretCuDiscount runs, which can
                    // replace it with the product maximum. The saved value then goes into the %
                    // column.
                    discount_actual_linie = MF.discount_actual; //se salveaza cu care sa lucreze la touch si alea
                    string selid = dataGridView_facturate.Rows[selected_row_index].Cells["F_IdColumn"].Value.ToString();
                    decimal selcant = decimal.Parse(dataGridView_facturate.Rows[selected_row_index].Cells["F_CantColumn"].Value.ToString());
                    // Always starts again from the catalogue gross price, not from the row's
                    // current price. A price typed in earlier through SchimbaPretPeProdus is
                    // therefore replaced.
                    decimal pret_linie = MF.vfu.GetPretBrutProdus(selid);
                    decimal new_p = CalculPretCuDiscount(selid, pret_linie);
                    bool poate_vinde = true;
                    if (MF.ATT_PRETMIC == true)
                    {
                        decimal valoareminimavanzare = 0;
                        // F_ValInv holds the minimum value. The discounted net must be at least
                        // that and nonzero; otherwise the row is left unchanged and a warning box
                        // appears.
                        decimal.TryParse(dataGridView_facturate.Rows[selected_row_index].Cells["F_ValInvColumn"].Value.ToString(), out valoareminimavanzare);
                        decimal tvaprodus = MF.vfu.GetValueTva(MF.vfu.GetTvaId4Produs(selid));
                        decimal valnet = MF.vfu.CALC_GetNetValueFromBrut(new_p, tvaprodus);
                        if (valnet < valoareminimavanzare || valnet == 0) { poate_vinde = false; }
                    }
                    // The result is accepted only when it is zero or more and passes the minimum
                    // check. The row total is rounded to 2 decimals, as in AddToCart merges.
                    if (new_p >= 0 & poate_vinde == true)
                    {
                        dataGridView_facturate.Rows[selected_row_index].Cells["F_BrutColumn"].Value = new_p;
                        dataGridView_facturate.Rows[selected_row_index].Cells["F_BrutTotColumn"].Value = Math.Round(new_p * selcant, 2, MidpointRounding.AwayFromZero);
                        dataGridView_facturate.Rows[selected_row_index].Cells["F_DiscountSutColumn"].Value = discount_actual_linie;
                        CalculPretTotal();
                    }
                    else
                    {
                        MessageBox.Show("ATENTIE LA PRET!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            { mylog.LogMessage("TabBON::RecalculeazaDiscountPeLinie" + ex.ToString()); }
        }

        /// <summary>
        /// Returns the price with the discount added as a signed percent. For 12.50 at -10, the
        /// change is round(12.50 × -0.10, 2) = -1.25, giving 11.25. On an exception the original
        /// price is returned.
        /// </summary>
        private decimal CalculPretCuDiscount(string prod_id, decimal pret_original) //doua metode recalculeaza discount in functie daca e pe toata operatiunea sau pe linie
        {
            decimal newp = 0;
            try
            {
                newp = pret_original;
                decimal discount = MF.discount_actual;
                decimal maxdisc = MF.vfu.GetMaxDiscountProdus(prod_id);
                // A nonzero product maximum replaces the discount when it is greater. With a
                // discount of -20 and a maximum of -10, -10 is used. With a discount of 0 and a
                // maximum of 5, 5 is used.
                if (maxdisc > discount && maxdisc != 0)
                {
                    discount = maxdisc;
                    discount_actual_linie = discount;
                }
                // The discount is clamped to -100 through 100, so the price ranges from 0 up to
                // double the original.
                if (discount > 100) { discount = 100; }
                if (discount < -100) { discount = -100; }
                decimal procent = Math.Round(pret_original * (discount / 100), 2, MidpointRounding.AwayFromZero);
                newp = pret_original + procent;
                newp = Math.Round(newp, 2, MidpointRounding.AwayFromZero);
            }
            catch (Exception ex)
            { mylog.LogMessage("TabBON::CalculPretCuDiscount" + ex.ToString()); }
            newp = Math.Round(newp, 2, MidpointRounding.AwayFromZero);
            return newp;
        }
        #endregion

        #region functii generale

        /// <summary>
        /// Returns true unless negative-stock checking is on, the stock in this store is below the
        /// requested amount, and the product type is PROD_MARFA. The &amp;&amp; chain stops early,
        /// so stock is read only when the flag is set.
        /// </summary>
        private bool StocSuficient(string prod_id, decimal cant2add, int gest_id)
        {
            bool retval = true;
            if (MF.ATT_STOC_NEGATIV && MF.vfu.GetStocProdus(prod_id, gest_id) < cant2add && MF.vfu.GetProdusType(prod_id) == MF.vfu.PROD_MARFA)
            {
                // Without arata_doar_ce_e_pe_stoc the cashier chooses; the dialog's default button
                // is No. With it, the sale is refused after a warning.
                if (!MF.arata_doar_ce_e_pe_stoc)
                {
                    Console.Beep(100, 800);
                    if (MessageBox.Show("Stoc insuficient!\nDoriti vanzarea in avans al acestui produs?",
                                "Stoc lipsa", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                                == DialogResult.Yes)
                    {
                        retval = true; //"true" to sell without stoc
                    }
                    else
                    {
                        retval = false;
                    }
                }
                else
                {
                    MessageBox.Show("STOC INSUFICIENT!", "ATENTIE!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    retval = false;
                }

            }
            return retval;
        }
        #endregion

        private void box_pretnou_TextChanged(object sender, EventArgs e)
        {
            // A failed parse leaves pret_nou unchanged. SchimbaPretPeProdus parses the box text
            // again on its own.
            decimal.TryParse(box_pretnou.Text, out pret_nou);
        }

        private void dataGridView_facturate_CurrentCellChanged(object sender, EventArgs e)
        {
            // Recalculates only when MF.CanRecalculate is set.
            if (MF.CanRecalculate) { CalculPretTotal(); }
        }

        private void picture_barcode_error_Click(object sender, EventArgs e)
        {
            ShowHideNotFoundError(false);
        }

        /// <summary>
        /// When all_rows is true, every row gets the bill-level discount text. Otherwise only the
        /// current row gets the article text. Each row recalculation runs CalculPretTotal again.
        /// </summary>
        public void RecalculeazaDiscount(bool all_rows)
        {
            try
            {
                int selected_row_index = -1;
                if (all_rows == true)
                {
                    string new_txt2 = MF.discount_actual + " %";
                    if ((MF.vfu.BF_casa_model == MF.vfu.CASA_N1FP)
                            || (MF.vfu.BF_casa_model == MF.vfu.CASA_N14)
                            || (MF.vfu.BF_casa_model == MF.vfu.CASA_N10FP)
                            || (MF.vfu.BF_casa_model == MF.vfu.CASA_N16FP))
                    {
                        // Display texts are sent only for a nonzero discount. The security message
                        // is sent even for 0.
                        if (MF.discount_actual != 0) { new ObneTra.BFPrinterN(MF.vfdbcon, MF.vfu).ShowTextOnDisplay(MF.vfu.Translate("disc_b_dp", MF.rm, MF.ci), new_txt2); }
                    }
                    if (MF.model_display != "" && MF.discount_actual != 0)
                    {
                        MF.SendToAuxDisplay(MF.vfu.Translate("disc_b_dp", MF.rm, MF.ci), new_txt2, "DISCOUNT");
                    }
                    if (MF.security_active)
                    {
                        MF.SendSecurityMessage("DISCOUNT BON: " + new_txt2);
                    }


                    selected_row_index = 0;
                    for (; selected_row_index < dataGridView_facturate.Rows.Count; selected_row_index++)
                    {
                        RecalculeazaDiscountPeLinie(selected_row_index);
                    }
                    // Focus goes back to the discount field, so further discount entry stays
                    // there.
                    MF.num_discount.Focus();


                }
                else
                {
                    string new_txt2 = MF.discount_actual + " %";
                    if ((MF.vfu.BF_casa_model == MF.vfu.CASA_N1FP) || (MF.vfu.BF_casa_model == MF.vfu.CASA_N14) || (MF.vfu.BF_casa_model == MF.vfu.CASA_N10FP) || (MF.vfu.BF_casa_model == MF.vfu.CASA_N16FP))
                    {
                        if (MF.discount_actual != 0) { new ObneTra.BFPrinterN(MF.vfdbcon, MF.vfu).ShowTextOnDisplay(MF.vfu.Translate("disc_a_dp", MF.rm, MF.ci), new_txt2); }
                    }
                    if (MF.model_display != "" && MF.discount_actual != 0)
                    {
                        MF.SendToAuxDisplay(MF.vfu.Translate("disc_a_dp", MF.rm, MF.ci), new_txt2, "DISCOUNT");
                    }
                    if (MF.security_active)
                    {
                        MF.SendSecurityMessage("DISCOUNT ARTICOL: " + new_txt2);
                    }
                    // A null CurrentRow throws here and is only logged.
                    selected_row_index = dataGridView_facturate.CurrentRow.Index;
                    RecalculeazaDiscountPeLinie(selected_row_index);
                    MF.num_discount.Focus();
                }
            }
            catch (Exception ex)
            { mylog.LogMessage("TabBon::RecalculeazaDiscount" + ex.ToString()); }

        }

        private void dataGridView_facturate_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Fires on every row removal, including Rows.Clear and RemoveAt, so the totals always
            // follow the grid.
            CalculPretTotal();
        }

        public void AnulareProdusClick()
        {
            try
            {
                // The grid allows one selected full row, so SelectedRows[0] is the only selection.
                // When nothing is selected, nothing happens.
                if (dataGridView_facturate.SelectedRows.Count > 0)
                {
                    //only admin can cancel a position after printing
                    if ((dataGridView_facturate.RowCount > 0) && (MF.retur_doar_de_admin == true) && (MF.vfu.loggedusername != "admin"))
                    {
                        // This refusal applies whenever the retur_doar_de_admin flag is set and
                        // the logged-in user name is not exactly "admin".
                        MessageBox.Show("Operatiune disponibila doar de catre administrator!", "Atentie!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        int selrow = dataGridView_facturate.SelectedRows[0].Index;
                        if (selrow > -1)
                        {
                            string selId = dataGridView_facturate.Rows[selrow].Cells["F_IdColumn"].Value.ToString();
                            decimal selcant = decimal.Parse(dataGridView_facturate.Rows[selrow].Cells["F_CantColumn"].Value.ToString());
                            decimal selbrut = decimal.Parse(dataGridView_facturate.Rows[selrow].Cells["F_BrutColumn"].Value.ToString());
                            string prodname = dataGridView_facturate.Rows[selrow].Cells["F_NumeColumn"].Value.ToString();
                            // The deleted list gets the line before it leaves the grid, because
                            // the cell values are read from the row.
                            MF.Add2DeletedList(selId, prodname, selcant, selbrut, "ANULARE PRODUS");
                            // RemoveAt raises RowsRemoved, whose handler runs CalculPretTotal, so
                            // MF.total_plata used below already leaves out this line.
                            dataGridView_facturate.Rows.RemoveAt(selrow);

                            //casa are display de clienti
                            //trimite un mesaj pe display inainte de CalculPretTotal 
                            if (MF.model_display == MF.vfu.DISPLAY_Y)
                            {
                                // DISPLAY_Y gets the PRODLINE form with the quantity negated by a
                                // leading "-".
                                var tstr = prodname.Trim();
                                var tstr2 = "-" + MF.vfu.DoubleToString(selcant, true) + "," + MF.vfu.DoubleToString(selbrut, false) + "," + selId;
                                var tstr3 = MF.vfu.DoubleToString(MF.total_plata, false);
                                MF.SendToAuxDisplay(tstr, tstr2, tstr3, "PRODLINE");
                            }
                            else //negative sale, adica model casa este N1 sau N14 sau N10 sau N16
                            {
                                // Every other case builds a "STORNO" line with the same
                                // 20-character layout as AddToCart. It goes to the auxiliary
                                // display only when one is configured, and to the printer display
                                // only for the listed models.
                                string txt1 = "STORNO ";
                                if (selcant != 1)
                                {
                                    txt1 += selcant + " X ";
                                    txt1 = txt1.Replace(".000", "");
                                }
                                txt1 += prodname.Trim();
                                if (txt1.Length > 20)//max 20 caractere
                                    txt1 = txt1.Substring(0, 20);
                                string txt2 = "";
                                string ddd1 = MF.vfu.DoubleToString(selbrut * selcant, false);
                                string ddd2 = "T:" + MF.vfu.DoubleToString(MF.total_plata, false);
                                if (MF.model_display == MF.vfu.DISPLAY_2)
                                    txt2 = ddd1 + MF.vfu.AddSpaces(ddd2, 19 - ddd1.Length);
                                else
                                    txt2 = ddd1 + MF.vfu.AddSpaces(ddd2, 20 - ddd1.Length);

                                //configurat aux display
                                if (MF.model_display != "")
                                {
                                    MF.SendToAuxDisplay(txt1, txt2, "PRODLINE");
                                }
                                //adica model BF N1,N14,N10
                                if ((MF.vfu.BF_casa_model == MF.vfu.CASA_N1FP)
                                    || (MF.vfu.BF_casa_model == MF.vfu.CASA_N14)
                                    || (MF.vfu.BF_casa_model == MF.vfu.CASA_N10FP)
                                    || (MF.vfu.BF_casa_model == MF.vfu.CASA_N16FP))
                                {
                                    new ObneTra.BFPrinterN(MF.vfdbcon, MF.vfu).ShowTextOnDisplay(txt1, txt2);
                                }
                            }

                        }
                        // Runs again after the removal. For the admin refusal it only refreshes
                        // the unchanged totals.
                        CalculPretTotal();
                    }
                }

            }
            catch (Exception ex)
            { mylog.LogMessage("CASA:AnulareProdusClick::" + ex.ToString()); }
        }

        /// <summary>
        /// Hides the panel without applying anything. The box text stays for the next opening.
        /// </summary>
        private void btn_pretnou_del_Click(object sender, EventArgs e)
        {
            panel_pretnou.Visible = false;
            MF.focus_on_pret_nou = false;
        }

        public void SchimbaPretPeProdus()
        {
            decimal newval = 0;
            try
            {
                // Text that does not parse counts as 0, which the price branch then rejects.
                newval = decimal.Parse(box_pretnou.Text);
            }
            catch (Exception custex)
            {
                newval = 0;
            }
            int rowindex = dataGridView_facturate.CurrentRow.Index;
            if (MF.modifica_click_mode == "pret")
            {
                // Math.Round without a mode rounds half to even, so 1.005 becomes 1.00 here. The
                // other roundings in this class go away from zero.
                newval = Math.Round(newval, 2);

                //check pret min vanzare
                bool poate_vinde = true;
                if (MF.ATT_PRETMIC == true)
                {
                    decimal priceset = 0;
                    string selid = dataGridView_facturate.Rows[rowindex].Cells["F_IdColumn"].Value.ToString();
                    decimal.TryParse(dataGridView_facturate.Rows[rowindex].Cells["F_ValInvColumn"].Value.ToString(), out priceset);
                    decimal tvaprodus = MF.vfu.GetValueTva(MF.vfu.GetTvaId4Produs(selid));
                    decimal valnet = MF.vfu.CALC_GetNetValueFromBrut(newval, tvaprodus);
                    if (valnet < priceset || valnet == 0) { poate_vinde = false; }
                }

                // A manual price must be above zero and pass the minimum net check. Accepting it
                // clears the % column, because the price no longer comes from a discount.
                if (newval > 0 & poate_vinde == true)
                {
                    decimal cant = decimal.Parse(dataGridView_facturate.Rows[rowindex].Cells["F_CantColumn"].Value.ToString());
                    dataGridView_facturate.Rows[rowindex].Cells["F_BrutColumn"].Value = newval;
                    dataGridView_facturate.Rows[rowindex].Cells["F_BrutTotColumn"].Value = Math.Round(newval * cant, 2, MidpointRounding.AwayFromZero);
                    dataGridView_facturate.Rows[rowindex].Cells["F_DiscountSutColumn"].Value = 0;
                    CalculPretTotal();
                    MF.focus_on_pret_nou = false;
                    panel_pretnou.Visible = false;


                    //sectiunea pentru schimbapretvanzare
                    if (File.Exists(MF.vfu.root_path + "/schimbapretvanzare.txt"))//existenta fisier flag
                    {
                        //aplica artificiul la produs
                        string temp_old_id = dataGridView_facturate.Rows[rowindex].Cells["F_IdColumn"].Value.ToString();
                        // When schimbapretvanzare.txt exists under root_path, the new gross and
                        // its net are also saved to the PRODUSE row through named parameters.
                        // Later sales of the product then start from this price.
                        int temp_tvaid = MF.vfu.GetTvaId4Produs(temp_old_id);
                        decimal temp_netval = MF.vfu.CALC_GetNetValueFromBrut(newval, MF.vfu.GetValueTva(temp_tvaid));
                        IDbCommand czz = MF.vfdbcon.CreateCommand();
                        czz.CommandText = "UPDATE PRODUSE SET PRET=@pret, BRUT=@brut WHERE ID=@id";
                        IDbDataParameter p_pret = czz.CreateParameter(); p_pret.ParameterName = "@pret"; p_pret.Value = temp_netval; czz.Parameters.Add(p_pret);
                        IDbDataParameter p_brut = czz.CreateParameter(); p_brut.ParameterName = "@brut"; p_brut.Value = newval; czz.Parameters.Add(p_brut);
                        IDbDataParameter p_id = czz.CreateParameter(); p_id.ParameterName = "@id"; p_id.Value = temp_old_id; czz.Parameters.Add(p_id);
                        czz.ExecuteNonQuery();
                        czz.Dispose();
                    }

                    //casa are display de clienti
                    if (MF.model_display != "")
                    {
                        // The auxiliary display gets the new price followed by the ExchangeId
                        // text.
                        MF.SendToAuxDisplay(MF.vfu.Translate("pret_dp", MF.rm, MF.ci), newval + " " + MF.vfu.ExchangeId, "HELLO");
                    }
                }
                else
                {
                    MessageBox.Show("ATENTIE LA PRET!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // Quantity mode keeps 3 decimals and recomputes the total from the unit price. For
                // example, 2.5 at 4.00 gives 10.00.
                newval = Math.Round(newval, 3); //sa vada frazioni de lei
                decimal newp = newval;
                decimal selbrut = decimal.Parse(dataGridView_facturate.Rows[rowindex].Cells["F_BrutColumn"].Value.ToString());
                dataGridView_facturate.Rows[rowindex].Cells["F_CantColumn"].Value = newval;
                dataGridView_facturate.Rows[rowindex].Cells["F_BrutTotColumn"].Value = Math.Round(selbrut * newp, 2, MidpointRounding.AwayFromZero);
                CalculPretTotal();
                MF.focus_on_pret_nou = false;
                panel_pretnou.Visible = false;
            }
        }

        /// <summary>
        /// The OK button and the Enter key both go through SchimbaPretPeProdus.
        /// </summary>
        private void btn_pretnou_ok_Click(object sender, EventArgs e)
        {
            SchimbaPretPeProdus();
        }

        private void box_pretnou_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SchimbaPretPeProdus();
            }
        }

        private void btn_cnt_anulare_Click(object sender, EventArgs e)
        {
            panel_confirmare_cantitate.Visible = false;
            // Closing the panel also stops the confirmation timer and resets the activity time,
            // just as OK does.
            MF.timer_confirmare_cantitate.Stop();
            MF.ActivityStart = DateTime.Now;
            // The quantity box is reset, so the next weighing starts from 0.
            box_cnt_cantitate.Text = "0";
        }

        private void btn_cnt_ok_Click(object sender, EventArgs e)
        {
            panel_confirmare_cantitate.Visible = false;
            MF.timer_confirmare_cantitate.Stop();
            MF.ActivityStart = DateTime.Now;
            decimal qnt2add = 0;
            try
            {
                // A quantity that does not parse, or one that is not above zero, leaves the box as
                // it is and adds nothing.
                qnt2add = decimal.Parse(box_cnt_cantitate.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Eroare citire cantitate!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (qnt2add > 0)
            {
                // Uses the product id stored by AfisareDateCantaribil and the catalogue price.
                AddToCart(lbl_codprod_cnt.Text, qnt2add);
            }
            else
            {
                MessageBox.Show("Cantitatea trebue sa pozitiva!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            box_cnt_cantitate.Text = "0";

        }

        private void dataGridView_facturate_KeyDown(object sender, KeyEventArgs e)
        {
            // Each function key is passed on as its own action. No key is marked as handled.
            if (e.KeyCode == Keys.F2) { MF.TrimiteBonLaCasa(); }
            if (e.KeyCode == Keys.F3) { MF.BonNou(false, true); }
            if (e.KeyCode == Keys.F4) { MF.AdaugProdusNou(); }
            if (e.KeyCode == Keys.F7) { MF.ChangePluMode(); }
            if (e.KeyCode == Keys.F8) { MF.BtnXClick(); }
            if (e.KeyCode == Keys.F10) { MF.BtnCantClick(); }
        }


        private void TabBon_Load(object sender, EventArgs e)
        {
            // Runs on Load, after the designer styles, so this table style is applied last.
            ts.SetTableStyle(dataGridView_facturate);
        }
    }
}
