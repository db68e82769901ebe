/*
 * Handles the keyboard, button and field events of a goods-receipt form. Typing in the filter box
 * either rebuilds the product table or, on Enter, opens NewProduct to create a product and
 * prefills the add panel with it. The price fields are linked: box_net_val holds the net unit
 * price, which the currency box, the net-total box, the discount button and the VAT buttons each
 * rewrite, and the leave handlers then call CalcBrutReceptionat. Invoice lookup through
 * SearchFacturiReceptionate sets the exchange rate, the discount and the combo_gest selection.
 * Transport cost is spread over the received rows in proportion to total_rec_net, and closing with
 * unsaved data offers SaveNotaReceptie.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ObneTra
{
    public partial class DalnoraReceptieProduseCuAmanuntul : Form
    {
        /// <summary>
        /// MyKeyDown runs first for every key. On Return, text of fewer than 3 characters does
        /// nothing; otherwise NewProduct opens prefilled with the typed name and the barcode box.
        /// </summary>
        private void box_filter_KeyDown(object sender, KeyEventArgs e)
        {
            MyKeyDown(sender, e);

            if (e.KeyCode == Keys.Return)
            {
                // add a product
                if (box_filter.Text.Length < 3)
                {
                    return;
                }
                NewProduct pr = new NewProduct(vfdbcon, vfu, true);
                pr.nume_produs = box_filter.Text;
                pr.cod_produs = "";
                pr.um_id = vfu.GetFirstUmIdx();
                pr.tva_id = vfu.SET_DEFAUL_TVA();
                pr.cat_id = vfu.SET_DEFAUL_GRUP();
                pr.net = 0;
                pr.brut = 0;
                pr.barcode = box_barcode.Text;
                pr.ShowDialog();

                // An idm_produs of -1 after the dialog means no product came back, so the add
                // panel stays hidden and the filter text is kept.
                if (pr.idm_produs != -1)
                {

                    lbl_idsel.Text = pr.cod_produs;
                    lbl_detalii_produs.Text = pr.nume_produs;

                    panel_adauga_pe_factura.Visible = true;

                    // In either mode the lot panel is shown and reset to an empty lot and today's
                    // expiry date, and the button that hides the add box is hidden.
                    if( vfu.ModFarmacie || vfu.ModLoturi)
                    {
                        panel_farmacie.Visible = true;
                        btn_hide_addbox.Visible = false;

                        box_lot.Text = "";
                        dt_expira.Value = DateTime.Now;
                    }

                    box_net_val.Text = vfu.GetValoareProdus(pr.cod_produs).ToString();

                    // select tva on combo
                    decimal proc_tva = vfu.GetValueTva(pr.tva_id);
                    // Items are compared as text with the VAT percent, so the decimal's formatting
                    // must equal the item's text exactly. There is no break, so the last match
                    // wins; with no match the previous selection stays.
                    for (int i = 0; i < combo_tva_rec.Items.Count; i++)
                    {
                        if (combo_tva_rec.Items[i].ToString() == proc_tva.ToString())
                        {
                            combo_tva_rec.SelectedIndex = i;
                        }
                    }
                    lbl_tva_proc_vinzare.Text = proc_tva.ToString();

                  

                    box_brut.Text = pr.brut.ToString();

                    box_cant_adaug.Focus();

                    // This runs after box_brut is filled. pr is disposed only after all its values
                    // have been read.
                    CalcProcentajDinBrut();
                    pr.Dispose();

                    box_cant_adaug.Focus();

                    BuildTable_Produse(true);

                    box_filter.Text = "";

                    box_cant_adaug.Focus();
                }
            } else
            {
                
                // Any other key posts the rebuild with BeginInvoke, so it runs after this handler
                // returns. It runs only for 3 or more characters, with pb_f shown meanwhile and
                // DoEvents letting it paint.
                this.BeginInvoke((MethodInvoker)delegate
                {
                    if( box_filter.Text.Length > 2)
                    {
                        pb_f.Visible = true;
                        Application.DoEvents();
                        BuildTable_Produse(false);

                        pb_f.Visible = false;
                        Application.DoEvents();
                    }
                });
            }
        }


        private void box_barcode_KeyDown(object sender, KeyEventArgs e)
        {
            MyKeyDown(sender, e);
        }

        private void dataGridView_produse_KeyDown(object sender, KeyEventArgs e)
        {
            // Return opens the add box for the current row and is not passed on to MyKeyDown.
            if (e.KeyCode == Keys.Return)
            {
                ShowAddbox();
            } else
            {
                MyKeyDown(sender, e);
            }
        }

      
        private void btn_cauta_factura_Click(object sender, EventArgs e)
        {
            // The selection is copied back however the dialog was closed, so cancelling can
            // overwrite the fields with whatever the dialog holds.
            SearchFacturiReceptionate fidr = new SearchFacturiReceptionate(vfdbcon, vfu);
            fidr.ShowDialog();

            box_nr_factura.Text = fidr.selected_factura;
            box_client_name.Text = fidr.selected_firma;

            lbl_factura_total.Text = fidr.selected_br_val.ToString();

            //'valuta

            exchange_name = fidr.exchange_name;
            this.exchange_rate = fidr.exchange_rate;

            this.discount_aplicat = fidr.discount_aplicat_sut;

            // An empty currency name hides the foreign-currency input; otherwise the label shows
            // the name and rate, e.g. "EUR(4.9)".
            if (fidr.exchange_name == "")
            {
                box_euro.Visible = false;
                lbl_exchange.Visible = false;
            }
            else
            {
                lbl_exchange.Text = exchange_name + "(" + this.exchange_rate + ")";
                box_euro.Visible = true;
                lbl_exchange.Visible = true;
            }


            //* gest
            string gest = vfu.GetNumeCategorie(fidr.gest_id_factura);

            // Selects the combo entry equal to the category name that is looked up from the
            // invoice's gest_id_factura.
            combo_gest.SelectedItem = gest;


            fidr.Dispose();

            Application.DoEvents();

            // The stored percentage is only announced here; other code applies it.
            if( this.discount_aplicat > 0)
            {
                MessageBox.Show("Discountul de " + discount_aplicat + "% va fi aplicata automat pentru fiecare pozitie de pe factura!", 
                    "Atentie!", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
           
        }

        /// <summary>
        /// Each edit converts the foreign price to net, e.g. 10.5 at rate 4.9 gives 51.45, rounded
        /// to 4 decimals away from zero. Text that does not parse leaves box_net_val unchanged.
        /// </summary>
        private void box_euro_TextChanged(object sender, EventArgs e)
        {
            try
            {
                decimal ev = decimal.Parse(box_euro.Text);
                decimal r = this.exchange_rate * ev;

                r = Math.Round(r, 4, MidpointRounding.AwayFromZero);

                box_net_val.Text = r.ToString();
            } catch (Exception)
            {

            }

        }

        private void label19_Click(object sender, EventArgs e)
        {

        }

        private void combo_tva_rec_SelectedIndexChanged(object sender, EventArgs e)
        {
            CalcBrutReceptionat(false);
        }

        private void DalnoraReceptieProduseCuAmanuntul_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only while the data is unsaved. Closing is cancelled only when
            // the save fails, so answering No still closes the form.
            if (this_saved == false)
            {
                if (MessageBox.Show("Doriti salvarea datelor curente inaintea inchiderii?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    string resultsave = SaveNotaReceptie();
                    // NR_OK is the only result taken as success; any other string cancels closing
                    // so the data stays on screen.
                    if (resultsave == "NR_OK")
                    {
                        this.ResetFields();
                        this.Close();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void box_cant_adaug_Enter(object sender, EventArgs e)
        {
            box_cant_adaug.SelectAll();
        }

        private void box_net_val_Enter(object sender, EventArgs e)
        {
            box_net_val.SelectAll();
        }

        private void box_adaos_Enter(object sender, EventArgs e)
        {
            box_adaos.SelectAll();
        }

        private void box_brut_Enter(object sender, EventArgs e)
        {
            box_brut.SelectAll();
        }

        private void lbl_tva_proc_vinzare_Click(object sender, EventArgs e)
        {

        }

        private void combo_gest_SelectedIndexChanged(object sender, EventArgs e)
        {
            BuildTable_Produse(false);
        }

        private void dt_dataemiterii_ValueChanged(object sender, EventArgs e)
        {
            //check range of intrare
            if (dt_dataemiterii.Value > DateTime.Now.AddDays(5))
            {
                MessageBox.Show("Data receptionarii este incorecta!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dt_dataemiterii.Value = DateTime.Now;
            }
        }

        private void box_net_val_Leave(object sender, EventArgs e)
        {
            CalcBrutReceptionat(false);
        }

        private void dataGridView_produse_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            mylog.LogMessage("REC.AMAN.dataGridView_produse_DataError" + e.Context.ToString());
        }

        private void dataGridView_receptionate_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            mylog.LogMessage("REC.AMAN.dataGridView_receptionate_DataError" + e.Context.ToString());
        }

        private void timer_autoload_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so the load runs once per start. autoloadnir is then
            // reset to -1 after being copied into the document number.
            timer_autoload.Stop();

            // autoload de tips TelVirt
            box_nr_document.Text = autoloadnir.ToString();
            autoloadnir = -1;

            // se cauta automat nr.. si se apasa cauta.
            CautaNR();

        }

        private void btn_add_discount_Click(object sender, EventArgs e)
        {
            // Unparsable net counts as 0. The discount is a percent of net, e.g. net 200 with 5
            // gives 10 off, so 190.
            decimal current_net = 0;
            try
            {
                current_net = decimal.Parse(box_net_val.Text);
                current_net = Math.Round(current_net, 4, MidpointRounding.AwayFromZero);

            } catch (Exception)
            {
                current_net = 0;
            }


           decimal rr_procent = (this.num_discman.Value * current_net) / 100;

            current_net = current_net - rr_procent;

            box_net_val.Text = current_net.ToString();
        }

        private void num_discman_Enter(object sender, EventArgs e)
        {
            num_discman.Select(0, num_discman.Text.Length);
        }

        /// <summary>
        /// Adds a VAT percent onto the net unit price, e.g. 100 with 19 gives 119. The flag is set
        /// and the three VAT buttons are hidden, so only one VAT addition is offered. Unlike the
        /// other callers, this passes true to CalcBrutReceptionat.
        /// </summary>
        private void AddTvaToNet(decimal tvaproc2add)
        {
            discount_adaugat_deja = true; // ca sa nu dea discount si dedupa tva


            btn_tva_add.Visible = false;

            btn_add_tva9.Visible = false;
            btn_add_tva5.Visible = false;

            decimal current_net = 0;
            try
            {
                current_net = decimal.Parse(box_net_val.Text);
                current_net = Math.Round(current_net, 4, MidpointRounding.AwayFromZero);

            } catch (Exception)
            {
                current_net = 0;
            }

            decimal tva_val = (tvaproc2add * current_net) / 100;
            current_net = current_net + tva_val;

            box_net_val.Text = current_net.ToString();

            CalcBrutReceptionat(true);
            btn_adauga_go.Focus();
            Application.DoEvents();
        }

        private void btn_tva_add_Click(object sender, EventArgs e)
        {
            AddTvaToNet(19);
        }

        private void btn_add_tva9_Click(object sender, EventArgs e)
        {
            AddTvaToNet(9);
        }

        /// <summary>
        /// Derives the unit net from a total, e.g. 100 for quantity 3 gives 33.3333. This
        /// Math.Round uses the default midpoint rule, unlike the others here. Unparsable inputs
        /// clear their box and count as 0, and zero quantity writes 0.
        /// </summary>
        private void box_nettl_val_Leave(object sender, EventArgs e)
        {
            decimal net_lei = 0;
            decimal net_un = 0;

            try
            {
                net_lei = decimal.Parse(box_nettl_val.Text);
            } catch (Exception)
            {
                net_lei = 0;
                box_nettl_val.Text = "";
            }

            decimal cant = 0;
            try
            {
                cant = decimal.Parse(box_cant_adaug.Text);
            }
            catch (Exception)
            {
                cant = 0;
                box_cant_adaug.Text = "";
            }

            if( cant != 0)
            {
                net_un = net_lei / cant;
                net_un = Math.Round(net_un, 4);
            }
          

            box_net_val.Text = net_un.ToString();

        }

        private void box_cant_adaug_Leave(object sender, EventArgs e)
        {
            CalcBrutReceptionat(false);
        }
    

        private void btn_add_tva5_Click(object sender, EventArgs e)
        {
            AddTvaToNet(5);
        }

        private void btn_transport_Click(object sender, EventArgs e)
        {
            panel_transport.Visible = true;
            num_transport_lei.Focus();
        }

        private void button_transp_no_Click(object sender, EventArgs e)
        {
            panel_transport.Visible = false;
        }

        /// <summary>
        /// Transport becomes a percent of total_rec_net added to each row that has an id, e.g. 50
        /// over a total of 1000 is 5%, so a row net of 20 becomes 21. Any exception, including a
        /// zero total, is logged and skips the rest. Rows already changed keep their new values,
        /// and the panel stays open.
        /// </summary>
        private void button_transp_ok_Click(object sender, EventArgs e)
        {
            try
            {
                decimal procentaj = 0;
                decimal valtr = num_transport_lei.Value;
                if (valtr > 0)
                {
                    procentaj = Math.Round(((valtr * 100) / this.total_rec_net), 4, MidpointRounding.AwayFromZero);
                }

                for (int i = 0; i < dataGridView_receptionate.Rows.Count; i++)
                {
                    if (dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value != null)
                    {
                        decimal vnet = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_NetColumn"].Value.ToString());

                        decimal val_discount = (procentaj * vnet) / 100;

                        vnet = vnet + val_discount;
                        dataGridView_receptionate.Rows[i].Cells["F_NetColumn"].Value = vnet;

                        dataGridView_receptionate.CurrentCell = dataGridView_receptionate.Rows[i].Cells["F_NetTotColumn"];
                    }
                }
                panel_transport.Visible = false;
                num_transport_lei.Value = 0;
                btn_transport.Visible = false;

            } catch (Exception rr)
            {
                mylog.LogMessage("ReceptieCuAmanuntul:AplicaDiscountGlobal " + rr.ToString());
            }
         
        }

        private void cmb_tipprod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The guard stops the product table being rebuilt until can_load_products is set.
            if (can_load_products)
            {
                // aplica filter automat
                this.BuildTable_Produse(false);
            }
        }

        private void box_euro_Leave(object sender, EventArgs e)
        {
            CalcBrutReceptionat(false);
        }

        private void combo_serie_nir_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the series renumbers the document with the next number from
            // GetNextNotaReceptie.
            box_nr_document.Text = GetNextNotaReceptie().ToString();
        }

        private void label31_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
