/*
 * Handles scanned scale barcodes and resets the sale form for the point-of-sale window.
 * CheckCantarCode first decides, for certain scale models, whether a code is a product awaiting
 * weighing, an ordinary code or unknown. It then reads the weight embedded in the code and adds
 * the matching product to the receipt grid in frmTabBon. ResetFields clears the current-product
 * labels, totals and grid, optionally renumbers the receipt, and restores client and discount
 * state through CheckIfCanDiscount and SetClient.
 */
using System;
using System.Windows.Forms;

using FirebirdSql.Data;
using FirebirdSql.Data.FirebirdClient;

namespace DormeTro
{
    public partial class Casa : Form
    {
        private void CheckCantarCode(string cod_cintar)
        {
            try
            {
                // Starts true so that scale models outside the list below always go straight to
                // weight parsing; for listed models each branch decides again.
                bool cod_de_bare_normal = true;

                if (model_cantar == vfu.CANTAR_8 || model_cantar == vfu.CANTAR_11 || model_cantar == vfu.CANTAR_17 || model_cantar == vfu.CANTAR_18 || model_cantar == vfu.CANTAR_18a)
                {
                    cod_de_bare_normal = false;

                    string productname = vfu.GetProductByBarcode(cod_cintar, true);

                    if (productname.Length > 0)
                    {
                        // A full-code match whose characters 7 to 11 are all zeros carries no
                        // weight, so the product is shown for weighing and the timer is started
                        // instead of adding it to the cart.
                        if (cod_cintar.Substring(7, 5) == "00000")
                        {
                            {
                                frmTabBon.AfisareDateCantaribil(productname);
                                this.timer_confirmare_cantitate.Start();
                                SetTabPage(1);
                            }
                        }
                        else
                            cod_de_bare_normal = true;
                    }
                    else if (cod_cintar.Length >= 7 && vfu.GetProductByBarcode(cod_cintar.Substring(0, 7) + "000000", true).Length > 0)
                        cod_de_bare_normal = true;
                    else
                    {
                        // Reached only when neither the full code nor its seven-character prefix
                        // padded with "000000" names a product. The box is then cleared and
                        // focused for the next scan.
                        if (System.IO.File.Exists(vfu.root_path + "/error.wav")) 
                        {
                            System.Media.SoundPlayer player = new System.Media.SoundPlayer();                            
                            player.SoundLocation = vfu.root_path + "/error.wav";
                            player.Play();
                        }
                        else 
                            System.Console.Beep(100, 800);

                        frmTabBon.ShowHideNotFoundError(true);
                        box_cecaut.Text = "";
                        box_cecaut.Focus();
                    }
                }

                if (cod_de_bare_normal)
                {
                    // Only 12 characters are read: the product prefix at 0 to 6, whole units at 7
                    // to 8 and thousandths at 9 to 11.
                    if (cod_cintar.Length < 12)
                    {
                        MessageBox.Show("Codul de bare trebue sa contina 13 caractere!", "Eroare cod cintar", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mylog.LogMessage("CASA::CheckCantarCode::Error parse LENGTH for CODE: " + cod_cintar);

                        return;
                    }

                    // For "2012345012500" this gives "01" and "250", so cant becomes 1 + 0.250 =
                    // 1.250.
                    string cant_int_str = cod_cintar.Substring(7, 2);
                    string cant_zec_str = cod_cintar.Substring(9, 3);
                    Decimal cant_int, cant_zec, cant;

                    try
                    {
                        cant_int = Decimal.Parse(cant_int_str);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Eroare citire cantitate produs!", "Eroare cod cintar", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mylog.LogMessage("CASA::CheckCantarCode::Error parse INT for CODE: " + cod_cintar + e.ToString());

                        return;
                    }
                    try
                    {
                        // The invariant culture is needed because the "0." prefix uses a dot,
                        // which a culture with a comma decimal separator would reject.
                        cant_zec = Decimal.Parse("0." + cant_zec_str, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Eroare citire cantitate produs!", "Eroare cod cintar", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mylog.LogMessage("CASA::CheckCantarCode::Error parse ZEC for CODE: " + cod_cintar + e.ToString());

                        return;
                    }

                    cant = cant_int + cant_zec;
                    // A code whose weight digits are all zero is counted as one unit rather than
                    // added with zero quantity.
                    if (cant == 0) cant = 1;

                    // The product is stored under its prefix with the weight positions zeroed,
                    // e.g. "2012345000000".
                    string barcode = cod_cintar.Substring(0, 7) + "000000";
                    string productName = vfu.GetProductByBarcode(barcode, true);

                    if (productName == "")
                    {
                        MessageBox.Show("Eroare citire cod produs!", "Eroare cod cintar", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mylog.LogMessage("CASA::CheckCantarCode::Error LOAD BARCODE for CODE: " + cod_cintar);

                        return;
                    }

                    decimal qtty = 1;
                    // The quantity box acts as a multiplier of the scanned weight; text that does
                    // not parse counts as 1.
                    if (!Decimal.TryParse(box_cant2add.Text, out qtty))
                        qtty = 1;
                    frmTabBon.AddToCart(productName, (cant * qtty));
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("CASA::CheckCantarCode: " + e.ToString());
            }
        }

        /// <summary>
        /// Enables or disables every discount and price-change control together. When discounts are
        /// admin-only, only a user named "admin" or AdminByKey unlocks them.
        /// </summary>
        private void CheckIfCanDiscount()
        {
            bool canUpdate = false;

            // verificam daca avem voie sa punem discount - doar de admin
            if (discount_doar_de_admin)
            {
                if (vfu.loggedusername == "admin" || AdminByKey)
                {
                    canUpdate = true;
                }
            }
            else
                canUpdate = true;

            num_discount.Enabled = canUpdate;
            btn_discount_articol.Enabled = canUpdate;
            btn_discount_bon.Enabled = canUpdate;
            btn_modifica_pret.Enabled = canUpdate;
        }

        private void ResetFields(bool new_bon)
        {
            box_cant2add.Text = "1";

            lbl_prodcur_name.Text = "";
            lbl_prodcur_plu.Text = "";
            lbl_prodcur_pret.Text = "0.00";
            lbl_prodcur_code.Text = "";

            num_discount.Value = 0;
            // Run after zeroing the discount so the controls reflect the current user again.
            CheckIfCanDiscount();

            lbl_total_fara_tva.Text = "0";
            lbl_tva_val.Text = "0";
            lbl_total_cu_tva.Text = "0";

            frmTabBon.ClearTable();
            frmTabBon.CalculPretTotal();

            // Only a new receipt gets a number: the current bon_id when positive, otherwise the
            // last id if numbering is shown, otherwise dashes. Only then is payment state reset.
            if (new_bon)
            {
                if (bon_id > 0)
                    lbl_nr.Text = vfu.AddZeros(bon_id.ToString(), vfu.SET_nr_length());
                else if (afisare_nr_bon)
                    lbl_nr.Text = vfu.AddZeros(GetLastBonId().ToString(), vfu.SET_nr_length());
                else
                    lbl_nr.Text = "--------";
                
                frmTabPlata.ResetPlata();
            }

            // These clear any invoice-import, footer and payment text left from the previous sale.
            bon_pe_baza_facturii = false;
            factura_id_importat = -1;
            nota_subsol = "";
            payinfo = "";

            // -1 means no client is selected. SetClient then refreshes the display from that
            // state.
            selected_client = -1;
            SetClient();
        }

        /// <summary>
        /// Releases the designer-created components before the base form disposes its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
