/*
 * Maintains the product grid of a retail goods receipt: it adds scanned or selected products as
 * rows, recomputes each row's markup, retail net and gross, and VAT values, and keeps the receipt
 * totals up to date. The add-product panel's net, markup and gross boxes are kept in step with
 * each other, so typing a markup fills the gross and typing a gross fills the markup. A barcode
 * scan either finds the product or opens a new-product dialog, and AddToCart then writes the row
 * and clears the panel. The fields manual_edit, CanRecalculate and discount_adaugat_deja are
 * shared between these methods. They let a bulk write to the grid or a text box run without
 * setting off the per-cell recalculation, the per-cell total refresh, or a second discount.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using UblSharp.UnqualifiedDataTypes;
using System.Timers;
using UblSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.exceptions;
using RestSharp;
using Newtonsoft.Json;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using DSBarCode;
using System.ServiceProcess;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using DataSet = System.Data.DataSet;

namespace ObneTra
{
    public partial class DalnoraReceptieProduseCuAmanuntul : Form
    {
        /// <summary>
        /// Adds a product to the receipt grid, or merges it into a row that already has the same
        /// product id by adding to that row's quantity. A nonzero brut_target fixes the unit gross
        /// price and the markup is derived from it. A zero brut_target means the markup percent
        /// drives the price. Every failure is logged and swallowed.
        /// </summary>
        private void AddToCart(string prod_id, decimal cant, decimal pret_rec, decimal tva_sut_rec, decimal adaos_proc, decimal brut_target, string lot, DateTime exp, decimal eurval)
        {
            // While manual_edit is false, dataGridView_receptionate_CurrentCellChanged does
            // nothing, so the many cell writes below do not each start a row recalculation.
            manual_edit = false;

            try
            {
                bool is_discount_receptie = false;
                // The case-insensitive match on "discount" in the product name is the only test
                // for a discount line. For such a line the markup and target gross are forced to
                // zero, and the retail figures are zeroed after they are computed.
                if (vfu.GetNumeProdus(prod_id).ToLower().IndexOf("discount") >= 0)
                {
                    is_discount_receptie = true;
                    adaos_proc = vfu.zero_d;
                    brut_target = vfu.zero_d;
                }

                //adaugam produs in nota de receptie
                CanRecalculate = false;
                // The quantity is rounded to 3 decimals, for example 2.0005 becomes 2.001. The
                // markup percent and target gross are rounded to 2 decimals, away from zero.
                cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                adaos_proc = Math.Round(adaos_proc, 2, MidpointRounding.AwayFromZero);
                brut_target = Math.Round(brut_target, 2, MidpointRounding.AwayFromZero);
                bool fnd = false;
                // Every row is scanned and none is skipped after a match, so each row holding
                // prod_id is rewritten with the merged values.
                for (int i = 0; i < dataGridView_receptionate.Rows.Count; i++)
                {
                    if (dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value != null)
                    {
                        if (dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value.ToString() == prod_id)
                        {
                            fnd = true;
                            // The merged quantity is the existing cell value plus the new
                            // quantity. For example, 3 already on the receipt plus 2 scanned gives
                            // 5, and every total below is recomputed from that 5.
                            decimal prod_qty = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_CantColumn"].Value.ToString());
                            cant = cant + prod_qty;
                            // The unit retail net is the purchase price plus the markup value that
                            // vfu returns for the given percent.
                            decimal ad_val_rec_un = vfu.CALC_GetAdaosValue(pret_rec, adaos_proc);
                            decimal amanunt_net = pret_rec + ad_val_rec_un;
                            // In this merge path the retail net total is rounded to 4 decimals.
                            // The new-row path rounds it to 2.
                            decimal amanunt_net_tot = Math.Round(amanunt_net * cant, 4, MidpointRounding.AwayFromZero);

                            // The selling VAT comes from the product's own VAT category, not from
                            // tva_sut_rec, which is only the purchase VAT rate.
                            int cat_tva = vfu.GetTvaCatProdus(prod_id);
                            decimal proc_tva = vfu.GetValueTva(cat_tva);

                            decimal tva_amanunt = vfu.CALC_GetTvaValueProd(amanunt_net, proc_tva); ;
                            decimal amanunt_brut = vfu.CALC_GetBrutValueProd(amanunt_net, proc_tva);

                            // When a target gross is given, it replaces the computed gross. The
                            // markup and retail net stay as computed from adaos_proc, and the
                            // unrecoverable VAT is taken from the target gross.
                            if (brut_target != vfu.zero_d)
                            {
                                amanunt_brut = brut_target;
                            }

                            decimal amanunt_brut_tot = Math.Round(amanunt_brut * cant, 2, MidpointRounding.AwayFromZero);

                            // The deductible VAT is computed on the purchase side from the
                            // purchase price, the purchase VAT rate and the full merged quantity.
                            // It stays nonzero even for discount lines.
                            decimal val_tva_deductibil = vfu.CALC_GetTotalTvaValueProd(pret_rec, tva_sut_rec, cant);
                            decimal tva_neex = vfu.CALC_GetTvaValueFromBrut(amanunt_brut_tot, proc_tva);


                            // For discount lines every retail-side figure is zeroed, so the line
                            // only affects the purchase net and deductible VAT totals.
                            if (is_discount_receptie)
                            {
                                ad_val_rec_un = vfu.zero_d;
                                amanunt_net = vfu.zero_d;
                                amanunt_net_tot = vfu.zero_d;
                                amanunt_brut = vfu.zero_d;
                                amanunt_brut_tot = vfu.zero_d;
                                tva_neex = vfu.zero_d;
                            }

                            // Only the computed columns, lot and expiry are overwritten. The name,
                            // unit, input VAT type and ExColumn keep their first values.
                            dataGridView_receptionate.Rows[i].Cells["F_CantColumn"].Value = cant;
                            dataGridView_receptionate.Rows[i].Cells["F_NetColumn"].Value = pret_rec;
                            dataGridView_receptionate.Rows[i].Cells["F_NetTotColumn"].Value = Math.Round(pret_rec * cant, 2, MidpointRounding.AwayFromZero);
                            dataGridView_receptionate.Rows[i].Cells["F_AdaosProcColumn"].Value = adaos_proc;
                            dataGridView_receptionate.Rows[i].Cells["F_AdaosUnitarColumn"].Value = ad_val_rec_un;
                            dataGridView_receptionate.Rows[i].Cells["F_ValoareAdaosColumn"].Value = Math.Round(ad_val_rec_un * cant, 2, MidpointRounding.AwayFromZero);
                            dataGridView_receptionate.Rows[i].Cells["F_AmNetColumn"].Value = amanunt_net;
                            dataGridView_receptionate.Rows[i].Cells["F_AmNetTotColumn"].Value = amanunt_net_tot;
                            dataGridView_receptionate.Rows[i].Cells["F_TipTvaColumn"].Value = vfu.GetNumeTva(cat_tva);
                            dataGridView_receptionate.Rows[i].Cells["F_AmBrutColumn"].Value = amanunt_brut;
                            dataGridView_receptionate.Rows[i].Cells["F_AmBrutTotColumn"].Value = amanunt_brut_tot;
                            dataGridView_receptionate.Rows[i].Cells["F_ValTvaDeductibilaColumn"].Value = val_tva_deductibil;
                            dataGridView_receptionate.Rows[i].Cells["F_ValoareTvaNeexigibila"].Value = tva_neex;
                            dataGridView_receptionate.Rows[i].Cells["F_LotColumn"].Value = lot;
                            dataGridView_receptionate.Rows[i].Cells["F_ExpColumn"].Value = exp;
                        }
                    }
                }

                if (!fnd)
                {
                    // A new row goes right after the first selected row. With no selection it goes
                    // at the end of the grid.
                    int insert_index = dataGridView_receptionate.Rows.Count;
                    if (dataGridView_receptionate.SelectedRows.Count > 0)
                    {
                        insert_index = dataGridView_receptionate.SelectedRows[0].Index + 1;
                    }
                    dataGridView_receptionate.Rows.Insert(insert_index, 1);

                    // A zero target gross means the markup-driven path is used. Any other value
                    // goes to the gross-driven branch further down.
                    if (brut_target == vfu.zero_d)
                    {
                        decimal ad_val_rec_un = vfu.CALC_GetAdaosValue(pret_rec, adaos_proc);
                        decimal amanunt_net = pret_rec + ad_val_rec_un;
                        decimal amanunt_net_tot = Math.Round(amanunt_net * cant, 2, MidpointRounding.AwayFromZero);


                        int cat_tva = vfu.GetTvaCatProdus(prod_id);
                        decimal proc_tva = vfu.GetValueTva(cat_tva);
                        // The purchase VAT rate is turned back into a VAT id so its display name
                        // can fill F_TipTvaInColumn. dataGridView_receptionate_CurrentCellChanged
                        // reads that name back later to get the rate.
                        int cat_tva_in = vfu.GetTvaIdByValue(tva_sut_rec);
                        
                        decimal tva_amanunt = vfu.CALC_GetTvaValueProd(amanunt_net, proc_tva);
                        decimal amanunt_brut = vfu.CALC_GetBrutValueProd(amanunt_net, proc_tva); ;
                        decimal amanunt_brut_tot = Math.Round(amanunt_brut * cant, 2, MidpointRounding.AwayFromZero);

                        decimal val_tva_deductibil = vfu.CALC_GetTotalTvaValueProd(pret_rec, tva_sut_rec, cant);
                        decimal tva_neex = vfu.CALC_GetTvaValueFromBrut(amanunt_brut_tot, proc_tva);

                        if (is_discount_receptie)
                        {
                            ad_val_rec_un = vfu.zero_d;
                            amanunt_net = vfu.zero_d;
                            amanunt_net_tot = vfu.zero_d;
                            amanunt_brut = vfu.zero_d;
                            amanunt_brut_tot = vfu.zero_d;
                            tva_neex = vfu.zero_d;
                        }

                        dataGridView_receptionate.Rows[insert_index].Cells["F_PIdColumn"].Value = vfu.GetIdMProdus(prod_id);
                        dataGridView_receptionate.Rows[insert_index].Cells["F_IdColumn"].Value = prod_id;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_NumeColumn"].Value = vfu.GetNumeProdus(prod_id);
                        dataGridView_receptionate.Rows[insert_index].Cells["F_UmColumn"].Value = vfu.GetUM_NameProdus(prod_id);
                        dataGridView_receptionate.Rows[insert_index].Cells["F_CantColumn"].Value = cant;
                        // Quantity, purchase net and unit gross are marked editable. These are the
                        // inputs the cell-change handler recomputes the row from.
                        dataGridView_receptionate.Rows[insert_index].Cells["F_CantColumn"].Style = StyleEditable;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_NetColumn"].Value = pret_rec;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_NetColumn"].Style = StyleEditable;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_TipTvaInColumn"].Value = vfu.GetNumeTva(cat_tva_in);
                        dataGridView_receptionate.Rows[insert_index].Cells["F_NetTotColumn"].Value = Math.Round(pret_rec * cant, 2, MidpointRounding.AwayFromZero);
                        dataGridView_receptionate.Rows[insert_index].Cells["F_AdaosProcColumn"].Value = adaos_proc;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_AdaosUnitarColumn"].Value = ad_val_rec_un;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_ValoareAdaosColumn"].Value = Math.Round(ad_val_rec_un * cant, 2, MidpointRounding.AwayFromZero);
                        dataGridView_receptionate.Rows[insert_index].Cells["F_AmNetColumn"].Value = amanunt_net;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_AmNetTotColumn"].Value = amanunt_net_tot;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_TipTvaColumn"].Value = vfu.GetNumeTva(cat_tva);
                        dataGridView_receptionate.Rows[insert_index].Cells["F_AmBrutColumn"].Value = amanunt_brut;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_AmBrutColumn"].Style = StyleEditable;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_AmBrutTotColumn"].Value = amanunt_brut_tot;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_ValTvaDeductibilaColumn"].Value = val_tva_deductibil;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_ValoareTvaNeexigibila"].Value = tva_neex;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_LotColumn"].Value = lot;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_ExpColumn"].Value = exp;
                        // The eurval value is stored only when a row is created. A later merge
                        // leaves it unchanged.
                        dataGridView_receptionate.Rows[insert_index].Cells["ExColumn"].Value = eurval;
                    }
                    else
                    {
                        int cat_tva = vfu.GetTvaCatProdus(prod_id);
                        decimal proc_tva = vfu.GetValueTva(cat_tva);

                        // In the gross-driven path the gross is fixed, the retail net is derived
                        // back from it through the selling VAT, and the markup is the difference
                        // to the purchase price.
                        decimal amanunt_brut = brut_target;
                        decimal amanunt_brut_tot = Math.Round(amanunt_brut * cant, 2, MidpointRounding.AwayFromZero);
                        decimal amanunt_net = vfu.CALC_GetNetValueFromBrut(amanunt_brut, proc_tva);
                        // For example, a retail net of 12.50 and a purchase price of 10.00 give a
                        // unit markup of 2.50. The markup can come out negative here if the gross
                        // is set too low.
                        decimal ad_val_rec_un = Math.Round(amanunt_net - pret_rec, 2, MidpointRounding.AwayFromZero);
                        decimal amanunt_net_tot = Math.Round(amanunt_net * cant, 2, MidpointRounding.AwayFromZero);

                        int cat_tva_in = vfu.GetTvaIdByValue(tva_sut_rec);


                        decimal tva_amanunt = vfu.CALC_GetTvaValueProd(amanunt_net, proc_tva);
                        adaos_proc = vfu.zero_d;
                        // With a zero purchase price the percent stays 0, which avoids a division
                        // by zero. Otherwise 100 * 2.50 / 10.00 gives 25.00.
                        if (pret_rec != vfu.zero_d)
                        {
                            adaos_proc = Math.Round((((decimal)100) * ad_val_rec_un / pret_rec), 2, MidpointRounding.AwayFromZero);
                        }

                        decimal val_tva_deductibil = vfu.CALC_GetTotalTvaValueProd(pret_rec, tva_sut_rec, cant);
                        decimal tva_neex = vfu.CALC_GetTvaValueFromBrut(amanunt_brut_tot, proc_tva);

                        if (is_discount_receptie)
                        {
                            ad_val_rec_un = vfu.zero_d;
                            amanunt_net = vfu.zero_d;
                            amanunt_net_tot = vfu.zero_d;
                            amanunt_brut = vfu.zero_d;
                            amanunt_brut_tot = vfu.zero_d;
                            tva_neex = vfu.zero_d;
                        }

                        dataGridView_receptionate.Rows[insert_index].Cells["F_PIdColumn"].Value = vfu.GetIdMProdus(prod_id);
                        dataGridView_receptionate.Rows[insert_index].Cells["F_IdColumn"].Value = prod_id;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_NumeColumn"].Value = vfu.GetNumeProdus(prod_id);
                        dataGridView_receptionate.Rows[insert_index].Cells["F_UmColumn"].Value = vfu.GetUM_NameProdus(prod_id);
                        dataGridView_receptionate.Rows[insert_index].Cells["F_CantColumn"].Value = cant;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_CantColumn"].Style = StyleEditable;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_NetColumn"].Value = pret_rec;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_NetColumn"].Style = StyleEditable;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_TipTvaInColumn"].Value = vfu.GetNumeTva(cat_tva_in);
                        dataGridView_receptionate.Rows[insert_index].Cells["F_NetTotColumn"].Value = Math.Round(pret_rec * cant, 2, MidpointRounding.AwayFromZero);
                        dataGridView_receptionate.Rows[insert_index].Cells["F_AdaosProcColumn"].Value = adaos_proc;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_AdaosUnitarColumn"].Value = ad_val_rec_un;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_ValoareAdaosColumn"].Value = Math.Round(ad_val_rec_un * cant, 2, MidpointRounding.AwayFromZero);
                        dataGridView_receptionate.Rows[insert_index].Cells["F_AmNetColumn"].Value = amanunt_net;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_AmNetTotColumn"].Value = amanunt_net_tot;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_TipTvaColumn"].Value = vfu.GetNumeTva(cat_tva);
                        dataGridView_receptionate.Rows[insert_index].Cells["F_AmBrutColumn"].Value = amanunt_brut;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_AmBrutColumn"].Style = StyleEditable;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_AmBrutTotColumn"].Value = amanunt_brut_tot;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_ValTvaDeductibilaColumn"].Value = val_tva_deductibil;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_ValoareTvaNeexigibila"].Value = tva_neex;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_LotColumn"].Value = lot;
                        dataGridView_receptionate.Rows[insert_index].Cells["F_ExpColumn"].Value = exp;
                        dataGridView_receptionate.Rows[insert_index].Cells["ExColumn"].Value = eurval;
                    }
                }
                // Totals are recomputed once, after all cell writes. The grid then scrolls to the
                // last row and selects it, which is not necessarily the inserted row.
                CalculPretTotal();
                dataGridView_receptionate.FirstDisplayedScrollingRowIndex = dataGridView_receptionate.RowCount - 1;
                dataGridView_receptionate.ClearSelection();
                dataGridView_receptionate.Rows[dataGridView_receptionate.RowCount - 1].Selected = true;
                // Row numbers only change when a row was inserted. A merge keeps the row count and
                // order the same.
                if (!fnd)//pentru a renumerota
                {
                    NumeroteazaProdusefacturate();
                }

                // The add panel is reset with quantity 1 and empty price boxes, then hidden, so
                // the next scan starts clean.
                box_cant_adaug.Text = "1";
                box_net_val.Text = "";
                box_adaos.Text = "";
                box_brut.Text = "";
                box_euro.Text = "";
                panel_adauga_pe_factura.Visible = false;
                panel_farmacie.Visible = false;
                // Per-cell total refresh is turned back on only after all grid writes are done.
                CanRecalculate = true;

                is_discount_receptie = false;

                box_barcode.Focus();
            }
            catch (Exception e)
            {
                mylog.LogMessage("NirAm.AddtoCart" + e.ToString());
            }

            // manual_edit is switched back on after the try block, so even a logged failure leaves
            // cell-change recalculation active.
            manual_edit = true;

        }
        /// <summary>
        /// Writes 1-based sequence numbers that follow the current grid order. For example, the
        /// third row shows 3. Any failure is logged.
        /// </summary>
        private void NumeroteazaProdusefacturate()
        {
            try
            {
                for (int i = 0; i < dataGridView_receptionate.Rows.Count; i++)
                {
                    dataGridView_receptionate.Rows[i].Cells["F_SnColumn"].Value = i + 1;
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("NirAman::NumeroteazaProdusefacturate" + e.ToString());
            }
        }

        /// <summary>
        /// Recomputes the receipt totals from the grid. The net total is the sum of purchase net
        /// totals, the VAT is the sum of deductible VAT, and the grand total is their sum.
        /// </summary>
        private void CalculPretTotal()
        {
            total_rec_net = vfu.zero_d;
            total_rec_tva = vfu.zero_d;
            for (int i = 0; i < dataGridView_receptionate.Rows.Count; i++)
            {
                // Rows with no quantity value are skipped. Any other row must hold parseable net
                // total and deductible VAT cells, or decimal.Parse throws.
                if (dataGridView_receptionate.Rows[i].Cells["F_CantColumn"].Value != null)
                {
                    decimal val_net_rec_tot = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_NetTotColumn"].Value.ToString());
                    total_rec_net = total_rec_net + val_net_rec_tot;

                    decimal val_tva_rec_tot = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_ValTvaDeductibilaColumn"].Value.ToString());
                    total_rec_tva = total_rec_tva + val_tva_rec_tot;
                }


            }
            // The value assigned here is replaced a few lines down by a total built from the
            // rounded parts.
            total_rec = total_rec_net + total_rec_tva;

            total_rec_net = Math.Round(total_rec_net, 2, MidpointRounding.AwayFromZero);
            total_rec_tva = Math.Round(total_rec_tva, 2, MidpointRounding.AwayFromZero);
            // The grand total is the sum of the already rounded net and VAT, so the three labels
            // always add up. For example, 30.007 becomes 30.01, 5.7057 becomes 5.71, and the total
            // is 35.72.
            total_rec = Math.Round(total_rec_net + total_rec_tva, 2, MidpointRounding.AwayFromZero);

            lbl_total_fara_tva.Text = total_rec_net.ToString();
            lbl_total_tva.Text = total_rec_tva.ToString();
            lbl_total_factura.Text = total_rec.ToString();
        }

        /// <summary>
        /// Recomputes the row of the newly current cell when the user moves between cells. The unit
        /// gross price is the source value, and the retail net, markup and unrecoverable VAT are
        /// derived from it. This runs only while manual_edit is true.
        /// </summary>
        private void dataGridView_receptionate_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (manual_edit)
                {
                    if (dataGridView_receptionate.CurrentCell == null) return;
                    {

                        // The row index comes from the cell that just became current, not from the
                        // cell that was left.
                        int ri = dataGridView_receptionate.CurrentCell.RowIndex;

                        decimal ncant = decimal.Parse(dataGridView_receptionate.Rows[ri].Cells["F_CantColumn"].Value.ToString());
                        decimal amnet = decimal.Parse(dataGridView_receptionate.Rows[ri].Cells["F_NetColumn"].Value.ToString());
                        decimal ebrut = decimal.Parse(dataGridView_receptionate.Rows[ri].Cells["F_ValTvaDeductibilaColumn"].Value.ToString());

                        // The purchase VAT rate is found by mapping the display name in
                        // F_TipTvaInColumn back to a VAT id.
                        int tip_tva_id = vfu.GetTvaId(dataGridView_receptionate.Rows[ri].Cells["F_TipTvaInColumn"].Value.ToString());
                        decimal tva_val = vfu.GetValueTva(tip_tva_id);


                        // A negative purchase net is accepted only on discount products. For any
                        // other product the sign is moved to the quantity, as in a reversal
                        // invoice. For example, net -10 with quantity 2 becomes net 10 with
                        // quantity -2. A quantity that is already negative is left as it is.
                        if (amnet < 0 && dataGridView_receptionate.Rows[ri].Cells["F_NumeColumn"].Value.ToString().ToLower().Trim().ToLower().IndexOf("discount") < 0)
                        {
                            MessageBox.Show("Valoarea de inventar nu poate fi negativa! In cazul facturilor storno, cantitatea este cea negativa!\nAm corectat valoarea pe suma pozitiva, iar cantitatea negativa.\nVerificati corectitudinea datelor!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            amnet = vfu.zero_d - amnet;
                            dataGridView_receptionate.Rows[ri].Cells["F_NetColumn"].Value = amnet;

                            if (ncant > 0)
                            {
                                ncant = vfu.zero_d - ncant;
                                dataGridView_receptionate.Rows[ri].Cells["F_CantColumn"].Value = ncant;
                            }
                        }

                        decimal encbr = decimal.Parse(dataGridView_receptionate.Rows[ri].Cells["F_AmBrutColumn"].Value.ToString());

                        decimal brut_tot = Math.Round(encbr * ncant, 2, MidpointRounding.AwayFromZero);

                        int tip_tva_vanz = vfu.GetTvaId(dataGridView_receptionate.Rows[ri].Cells["F_TipTvaColumn"].Value.ToString());
                        decimal tva_vanz_val = vfu.GetValueTva(tip_tva_vanz);


                        // The unit retail net is derived from the edited gross price using the
                        // selling VAT rate of F_TipTvaColumn.
                        decimal nnet_rec = vfu.CALC_GetNetValueFromBrut(encbr, tva_vanz_val);

                        decimal nnet_tot = Math.Round(nnet_rec * ncant, 2, MidpointRounding.AwayFromZero);

                        decimal tva_tot = vfu.CALC_GetTvaValueFromBrut(brut_tot, tva_vanz_val);

                        // The unit markup is the retail net minus the purchase net, rounded to 2
                        // decimals. For example, 12.00 - 10.00 gives 2.00.
                        decimal add_val = Math.Round(nnet_rec - amnet, 2, MidpointRounding.AwayFromZero);


                        // A negative markup is clamped to zero. The retail net is then set to the
                        // purchase net, and the gross is recomputed from it and written back to
                        // the cell.
                        if (add_val < 0)
                        {
                            MessageBox.Show("Adaosul nu poate fi negativ!\nAm corectat valoarea pe zero.\nVerificati corectitudinea datelor!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            add_val = vfu.zero_d;
                            nnet_rec = amnet;
                            nnet_tot = Math.Round(nnet_rec * ncant, 2, MidpointRounding.AwayFromZero);

                            encbr = vfu.CALC_GetBrutValueProd(nnet_rec, tva_vanz_val);
                            dataGridView_receptionate.Rows[ri].Cells["F_AmBrutColumn"].Value = encbr;

                            brut_tot = Math.Round(encbr * ncant, 2, MidpointRounding.AwayFromZero);

                            tva_tot = vfu.CALC_GetTvaValueFromBrut(brut_tot, tva_vanz_val);
                        }

                        decimal add_pr = vfu.zero_d;
                        // The markup percent is 100 * markup / purchase net. For example, 2.00 on
                        // 10.00 gives 20.00. A zero purchase net leaves it at 0.
                        if (amnet != vfu.zero_d)
                        {
                            add_pr = Math.Round(((decimal)100) * add_val / amnet, 2, MidpointRounding.AwayFromZero);
                        }

                        

                        // The deductible VAT is recomputed from the purchase net, the purchase VAT
                        // rate and the possibly sign-corrected quantity.
                        decimal tvadedr = vfu.CALC_GetTotalTvaValueProd(amnet, tva_val, ncant);

                        dataGridView_receptionate.Rows[ri].Cells["F_NetTotColumn"].Value = Math.Round(amnet * ncant, 2, MidpointRounding.AwayFromZero);
                        dataGridView_receptionate.Rows[ri].Cells["F_AmBrutTotColumn"].Value = brut_tot;
                        dataGridView_receptionate.Rows[ri].Cells["F_AmNetColumn"].Value = nnet_rec;
                        dataGridView_receptionate.Rows[ri].Cells["F_AmNetTotColumn"].Value = nnet_tot;
                        dataGridView_receptionate.Rows[ri].Cells["F_ValoareTvaNeexigibila"].Value = tva_tot;
                        dataGridView_receptionate.Rows[ri].Cells["F_AdaosProcColumn"].Value = add_pr;
                        dataGridView_receptionate.Rows[ri].Cells["F_AdaosUnitarColumn"].Value = add_val;
                        dataGridView_receptionate.Rows[ri].Cells["F_ValoareAdaosColumn"].Value = Math.Round(add_val * ncant, 2, MidpointRounding.AwayFromZero);

                        dataGridView_receptionate.Rows[ri].Cells["F_ValTvaDeductibilaColumn"].Value = tvadedr;

                        // CanRecalculate is false during AddToCart, which refreshes the totals
                        // itself once it finishes.
                        if (CanRecalculate)
                        {
                            CalculPretTotal();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("NirAman::dataGridView_receptionate_CurrentCellChanged" + ex.ToString());
            }


        }
        /// <summary>
        /// Fills the markup percent box from the net and gross boxes. It derives the net from the
        /// gross using the VAT rate picked in combo_tva_rec, then takes 100 * (derived net - net) /
        /// net. Any parse failure shows 0.
        /// </summary>
        private void CalcProcentajDinBrut()
        {
            decimal net = 0;
            decimal brut = 0;
            decimal adaos = 0;
            decimal proc_tva = 0;
            try
            {
                net = decimal.Parse(box_net_val.Text);
                net = Math.Round(net, 2, MidpointRounding.AwayFromZero);
                brut = decimal.Parse(box_brut.Text);
                brut = Math.Round(brut, 2, MidpointRounding.AwayFromZero);

                proc_tva = decimal.Parse(combo_tva_rec.SelectedItem.ToString());
                proc_tva = Math.Round(proc_tva, 2, MidpointRounding.AwayFromZero);
                // Despite its name, val_brut holds the value derived back from the gross, so
                // val_add is the markup in money terms.
                decimal val_brut = vfu.CALC_GetNetValueFromBrut(brut, proc_tva);
                decimal val_add = Math.Round(val_brut - net, 2, MidpointRounding.AwayFromZero);

                if (net != vfu.zero_d)
                {
                    adaos = Math.Round((((decimal)100) * val_add / net), 2, MidpointRounding.AwayFromZero);
                }

            }
            catch (Exception e)
            {
                net = vfu.zero_d;
                brut = vfu.zero_d;
                adaos = vfu.zero_d;
                proc_tva = vfu.zero_d;
            }

            box_adaos.Text = adaos.ToString();
        }
        /// <summary>
        /// Fills the gross box from the net and markup percent boxes, using the selling VAT rate
        /// shown in lbl_tva_proc_vinzare. For example, net 10.00 with 25% gives 12.50 before VAT is
        /// added.
        /// </summary>
        private void CalcBrutDinProcentaj()
        {
            decimal net = vfu.zero_d;
            decimal nbrut = vfu.zero_d;
            decimal procent = vfu.zero_d;
            decimal proc_tva = vfu.zero_d;
            decimal brut = vfu.zero_d;

            try
            {
                net = decimal.Parse(box_net_val.Text);
                net = Math.Round(net, 2, MidpointRounding.AwayFromZero);
                try
                {
                    // An empty or unparseable markup counts as 0%, so the gross is then just the
                    // net with VAT added.
                    procent = decimal.Parse(box_adaos.Text);
                    procent = Math.Round(procent, 2, MidpointRounding.AwayFromZero);
                }
                catch (Exception e)
                {
                    procent = vfu.zero_d;
                }
                proc_tva = decimal.Parse(lbl_tva_proc_vinzare.Text);
                proc_tva = Math.Round(proc_tva, 2, MidpointRounding.AwayFromZero);

                nbrut = Math.Round(net + (net * procent) / 100, 2, MidpointRounding.AwayFromZero);
                try
                {
                    brut = vfu.CALC_GetBrutValueProd(nbrut, proc_tva);
                }
                catch (Exception ex)
                {
                    brut = vfu.zero_d;
                }


            }
            catch (Exception e)
            {
                brut = vfu.zero_d;

            }

            // A zero or negative gross, or any failure, leaves the gross box empty instead of
            // showing 0.
            if (brut > vfu.zero_d)
            {
                box_brut.Text = brut.ToString();
            }
            else
            {
                box_brut.Text = "";
            }
        }
        /// <summary>
        /// Reacts only while box_brut has focus. When CalcBrutDinProcentaj writes this box from
        /// code, the focus is on box_adaos, so the two calculations do not set each other off.
        /// </summary>
        private void box_brut_TextChanged(object sender, EventArgs e)
        {
            if (box_brut.Focused)
            {
                CalcProcentajDinBrut();
            }
        }

        /// <summary>
        /// On Enter, looks up the scanned code. Codes shorter than 3 characters are ignored. An
        /// unknown code opens the new-product dialog and, if a product is created, fills the add
        /// panel with its price, VAT and gross.
        /// </summary>
        private void box_barcode_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string barcode = box_barcode.Text;
                if (barcode.Length < 3)
                {
                    return;
                }

                // The code is replaced by its equivalent from vfu, and that code is shown in the
                // box before the lookup.
                barcode = vfu.GetBarcodeEchivalent(barcode);
                box_barcode.Text = barcode;

                bool produs_nou = false;

                //daca avem prod in baza de date
                string prod = vfu.GetProductByBarcode(barcode, true);
                // An empty result means no product matched, so a new one is created. A product
                // that is found is not added here, and focus just moves to the quantity box.
                if (prod == "")
                {

                    /*Deschidem form de nou produs pentru a sti valoarea de vanzare si tva,apoi cantitatea*/

                    NewProduct newprod = new NewProduct(vfdbcon, vfu, true);
                    newprod.nume_produs = "";
                    newprod.cod_produs = "";
                    newprod.um_id = vfu.GetFirstUmIdx();
                    newprod.tva_id = vfu.SET_DEFAUL_TVA();
                    newprod.cat_id = vfu.SET_DEFAUL_GRUP();
                    newprod.net = 0;
                    newprod.brut = 0;
                    newprod.barcode = barcode;
                    newprod.ShowDialog();
                    // An idm_produs of -1 means the dialog produced no product, and the panel
                    // stays hidden.
                    if (newprod.idm_produs != -1)
                    {
                        lbl_idsel.Text = newprod.cod_produs;
                        lbl_detalii_produs.Text = newprod.nume_produs;
                        panel_adauga_pe_factura.Visible = true;
                        // In pharmacy or lot mode the lot and expiry panel is shown, and the hide
                        // button is hidden. The lot is cleared and the expiry date is reset to
                        // now.
                        if (vfu.ModFarmacie || vfu.ModLoturi)
                        {
                            panel_farmacie.Visible = true;
                            btn_hide_addbox.Visible = false;
                            box_lot.Text = "";
                            dt_expira.Value = DateTime.Now;
                        }

                        box_net_val.Text = vfu.GetValoareProdus(newprod.cod_produs).ToString();
                        decimal tva_fv = vfu.GetValueTva(newprod.tva_id);
                        // The purchase VAT combo is matched by comparing text to the product's VAT
                        // rate text, so both must use the same number format. If several entries
                        // match, the last one wins.
                        for (int i = 0; i < combo_tva_rec.Items.Count; i++)
                        {
                            if (combo_tva_rec.Items[i].ToString() == tva_fv.ToString())
                            {
                                combo_tva_rec.SelectedIndex = i;
                            }
                        }

                        lbl_tva_proc_vinzare.Text = tva_fv.ToString();

                        decimal brut_rec = newprod.brut;

                        box_brut.Text = brut_rec.ToString();

                        box_cant_adaug.Focus();

                        // Fills the markup box from the net and gross just loaded. This is called
                        // directly because box_brut is not focused, so its change handler does not
                        // run.
                        CalcProcentajDinBrut();

                        newprod.Dispose();

                        produs_nou = true;
                        box_cant_adaug.Focus();
                    }
                }
                // The product list is rebuilt in every case, so a newly created product appears in
                // it.
                BuildTable_Produse(true);
                box_barcode.Text = "";   
                // Focus goes to the quantity box when no product was created. After a new product,
                // focus returns to the barcode box.
                if (!produs_nou)
                {
                    box_cant_adaug.Focus();
                    return;
                }
                box_barcode.Focus();
            }
        }

        /// <summary>
        /// Closing the panel also clears discount_adaugat_deja, so the discount can be applied to
        /// the next product's net.
        /// </summary>
        private void btn_hide_addbox_Click(object sender, EventArgs e)
        {
            panel_adauga_pe_factura.Visible = false;
            panel_farmacie.Visible = false;
            discount_adaugat_deja = false;
        }
        /// <summary>
        /// Refreshes the panel's gross and line total from the net, the purchase VAT and the
        /// quantity. It applies the pending percentage discount to the net and shows the buttons
        /// for adding VAT when the purchase VAT is zero and hide_add_tva is false.
        /// </summary>
        private void CalcBrutReceptionat(bool hide_add_tva)
        {
            decimal tva_p = 0;
            try
            {
                tva_p = decimal.Parse(combo_tva_rec.SelectedItem.ToString());
                tva_p = Math.Round(tva_p, 2, MidpointRounding.AwayFromZero);
            }
            catch (Exception ux)
            {
                tva_p = vfu.zero_d;
            }

            if (tva_p == vfu.zero_d && !hide_add_tva)
            {
                btn_tva_add.Visible = true;
                btn_add_tva9.Visible = true;
                btn_add_tva5.Visible = true;
            }
            else
            {
                btn_tva_add.Visible = false;
                btn_add_tva9.Visible = false;
                btn_add_tva5.Visible = false;
            }

            decimal net = vfu.zero_d;
            try
            {
                net = decimal.Parse(box_net_val.Text);
                net = Math.Round(net, 4, MidpointRounding.AwayFromZero);
            }
            catch (Exception ux)
            {
                net = vfu.zero_d;
            }
            // The discount percent is taken off the net and written back to the box. For example,
            // net 100 with a 10% discount becomes 90.
            if (discount_aplicat > 0 && !discount_adaugat_deja)
            {
                decimal totaldisc = (net * discount_aplicat / 100);
                net -= totaldisc;
                discount_adaugat_deja = true;
                // discount_adaugat_deja is true only while the box is rewritten, so a nested call
                // made during that write does not apply the discount again. It is cleared right
                // after.
                box_net_val.Text = net.ToString();
            }
            decimal brut = vfu.CALC_GetBrutValueProd(net, tva_p);

            lbl_brut_rec.Text = brut.ToString();

            discount_adaugat_deja = false;

            // An unparseable quantity counts as 0 and clears the box. The line total is net *
            // quantity, rounded to 4 decimals.
            decimal cant = vfu.zero_d;
            try
            {
                cant = decimal.Parse(box_cant_adaug.Text);
            }
            catch (Exception ee)
            {
                cant = vfu.zero_d;
                box_cant_adaug.Text = "";
            }
            decimal val_tot = net * cant;
            box_nettl_val.Text = Math.Round(val_tot, 4, MidpointRounding.AwayFromZero).ToString();
        }


        private void box_cant_adaug_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Deletes the receipt identified by the series and document number after asking the user
        /// to confirm. The fields are reset in every case, including a refusal or a receipt that
        /// does not exist.
        /// </summary>
        private void toolStripButton_sterge_Click(object sender, EventArgs e)
        {
            string rec_ser = "";

            // Combo index 0 counts as no series, so only a later choice supplies a series text.
            if (combo_serie_nir.SelectedIndex > 0)
            {
                rec_ser = combo_serie_nir.SelectedItem.ToString();
            }
            // Only the digits of the document number are kept before the existence check and the
            // delete.
            string rec_nr = vfu.LeaveJustNumbersNumber(box_nr_document.Text);
            if (NotaReceptieExista(rec_ser, rec_nr) > 0)
            {
                if (MessageBox.Show(" Doriti sa stergeti receptia nr." + rec_ser + " " + rec_nr + "?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DeleteNotaReceptie(rec_ser, rec_nr);

                }
            }
            else
            {
                MessageBox.Show("Nota de receptie cu acest numar nu exista!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ResetFields();
        }

        /// <summary>
        /// Reacts only while box_adaos has focus, for the same reason as box_brut_TextChanged: a
        /// write from code must not trigger the reverse calculation.
        /// </summary>
        private void box_adaos_TextChanged(object sender, EventArgs e)
        {
            if (box_adaos.Focused)
            {
                CalcBrutDinProcentaj();
            }
        }

        /// <summary>
        /// Opens the product list as a modal dialog and disposes it once it closes.
        /// </summary>
        private void toolStripButton_produse_Click(object sender, EventArgs e)
        {
            DalnoraProduse vw = new DalnoraProduse(vfdbcon, vfu);
            vw.ShowDialog();
            vw.Dispose();
        }

        /// <summary>
        /// When autoloadnir is positive, timer_autoload is started on load so that a receipt is
        /// loaded automatically.
        /// </summary>
        private void DalnoraReceptieProduseCuAmanuntul_Load(object sender, EventArgs e)
        {
            if (autoloadnir > 0)
            {
                timer_autoload.Start();
            }
            box_barcode.Focus();
        }

        /// <summary>
        /// Shared keyboard shortcuts: F2 focuses the filter box, F3 the barcode box, and F4 the
        /// product grid.
        /// </summary>
        public void MyKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                box_filter.Focus();
            }
            if (e.KeyCode == Keys.F3)
            {
                box_barcode.Focus();
            }
            if (e.KeyCode == Keys.F4)
            {
                dataGridView_produse.Focus();
            }
        }
        /// <summary>
        /// The form and several input controls route their key presses to MyKeyDown, so the
        /// shortcuts work whichever of them has focus.
        /// </summary>
        private void DalnoraReceptieProduseCuAmanuntul_KeyDown(object sender, KeyEventArgs e)
        {
            MyKeyDown(sender, e);
        }

        private void dt_dataemiterii_KeyDown(object sender, KeyEventArgs e)
        {
            MyKeyDown(sender, e);
        }

        private void box_nr_document_KeyDown(object sender, KeyEventArgs e)
        {
            MyKeyDown(sender, e);
        }

        private void box_nr_factura_KeyDown(object sender, KeyEventArgs e)
        {
            MyKeyDown(sender, e);
        }
    }
}
