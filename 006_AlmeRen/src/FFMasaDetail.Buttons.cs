/*
 * Handles the button and timer events of the fast-food sales form: closing a sale by voucher or
 * ticket, sending the order to the kitchen or label printer, fiscal X and Z reports, cash-float
 * entry and withdrawal, scale readings, returns, discounts, manual prices and table numbers. Most
 * handlers share the form's state: the cart grid dataGridView_facturate, the payment split fields
 * (plata_numerar, plata_card, plata_tichet, plata_cec, plata_puncte) and the AutoSignOut flag with
 * its exit timer. A typical handler sets AutoSignOut to false while a dialog or print is in
 * progress. It then calls ResetExitTimer, sets AutoSignOut back to true and returns focus to
 * box_filter so the next scan lands there. Printing and report features are gated on the
 * registered-version check, and the presence of small marker files under vfu.root_path switches
 * optional behaviour on.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Printing;

using FirebirdSql.Data.FirebirdClient;

using static DormeTro.Casa;

using AlmeRen.Properties;

namespace AlmeRen
{
    public partial class FFMasaDetail : Form
    {
        #region end sale buttons

        /// <summary>
        /// Closes the sale with the whole total assigned to the voucher (cec) payment and then
        /// prints the note and fiscal receipt through TiparireNotaSiBf.
        /// </summary>
        private void btn_inchide_cec_Click(object sender, EventArgs e)
        {
            // When the marker file clientpecec.txt exists, a voucher sale needs a chosen client,
            // and a client_id of zero or less stops the sale before any payment field is touched.
            if (File.Exists(vfu.root_path + "/clientpecec.txt"))
            {
                if (client_id <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Nu ati ales nici un client!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // The payment split is set before the cart check, so the full total_plata goes to
            // plata_cec and every other method is zeroed.
            plata_numerar = 0;
            plata_card = 0;
            plata_tichet = 0;
            plata_cec = total_plata;

            AutoSignOut = false;
            if (dataGridView_facturate.Rows.Count < 1)
            {
                System.Windows.Forms.MessageBox.Show("Nu aveti nici un produs pe aceasta comanda!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // With multiple voucher types enabled, the operator picks the voucher type in a
                // dialog and its name is appended to payinfo after a '#' separator.
                if (MultiPayCec)
                {
                    DormeTro.PayMethod frm = new DormeTro.PayMethod(vfdbcon, vfuvf, false, true);
                    frm.ShowDialog();
                    tipcard_id = frm.payTypeId;
                    payinfo += "#" + frm.payTypeName;
                    frm.Dispose();

                    // A payTypeId of 0 is treated as no choice made, so the voucher amount is
                    // cleared and nothing is printed.
                    if (tipcard_id == 0)
                    {
                        plata_cec = 0;
                        return;
                    }
                }

                TiparireNotaSiBf();
            }
            ResetExitTimer();
            AutoSignOut = true;
            box_filter.Focus();
        }

        /// <summary>
        /// Closes the sale with the whole total as meal-ticket payment, and prints only if
        /// GoPlataBy returns true.
        /// </summary>
        private void btn_inchidere_tichet_Click(object sender, EventArgs e)
        {
            plata_numerar = 0;
            plata_card = 0;
            plata_tichet = total_plata;
            plata_cec = 0;

            AutoSignOut = false;
            if (dataGridView_facturate.Rows.Count < 1)
            {
                System.Windows.Forms.MessageBox.Show("Nu aveti nici un produs pe aceasta comanda!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (GoPlataBy())
                {
                    TiparireNotaSiBf();
                }
            }
            ResetExitTimer();
            AutoSignOut = true;
            box_filter.Focus();
        }


        /// <summary>
        /// Saves the current order and sends it to a printer, returning the order number from
        /// SaveComanda, or -1 when saving did not produce one, in which case nothing is printed.
        /// </summary>
        private int TrimiteComandaClick()
        {
            int nrcmd = SaveComanda();
            if (nrcmd != -1)
            {
                // The three label paper types print one product label per unit of each order line,
                // while any other paper type prints the whole order as a single document.
                if (tipHartie == "LIV110"
                    || tipHartie == "LIV55"
                    || tipHartie == "PROD55")
                {

                    //trimitere catre imprimanta - eticheta

                    IDbCommand cmd_linii = vfdbcon.CreateCommand();
                    // The lines are read for the form's comanda_id field and in ID order, so
                    // labels come out in the order the products were added.
                    cmd_linii.CommandText = "SELECT PRODID,CANT,VALOARE_CU_TVA,PRODUS,OBS FROM COMENZI_PROD WHERE COMANDA_ID =" + comanda_id + " ORDER BY ID";
                    IDataReader dr_linii = cmd_linii.ExecuteReader();
                    while (dr_linii.Read())
                    {
                        string produs_id = "";
                        decimal cantitate = 0;
                        decimal pret_brut = 0;
                        string nume_produs = "";
                        string obs = "";

                        if (!dr_linii.IsDBNull(0))
                        {
                            produs_id = dr_linii.GetString(0);
                        }
                        if (!dr_linii.IsDBNull(1))
                        {
                            cantitate = dr_linii.GetDecimal(1);
                            cantitate = Math.Round(cantitate, 3);
                        }
                        if (!dr_linii.IsDBNull(2))
                        {
                            pret_brut = dr_linii.GetDecimal(2);
                            pret_brut = Math.Round(pret_brut, 2);
                        }
                        if (!dr_linii.IsDBNull(3))
                        {
                            nume_produs = dr_linii.GetString(3);
                        }
                        if (!dr_linii.IsDBNull(4))
                        {
                            obs = dr_linii.GetString(4);
                        }

                        // One label is printed per whole unit: a quantity of 3 gives 3 labels, 2.5
                        // gives 2 labels (i = 1 and 2), and 0.5 gives none.
                        for (int i = 1; i <= cantitate; i++)
                        {
                            // A new label printer object is created for every label and gets the
                            // line's name, gross price and remark before printing by product id.
                            Bar.EtichetaPrinter ctp = new Bar.EtichetaPrinter(vfdbcon, vfuvf);
                            ctp.tipHartie = tipHartie;
                            ctp.comanda_id = comanda_id;
                            ctp.nume_prod = nume_produs;
                            ctp.brut = pret_brut;
                            ctp.obs = obs;
                            ctp.PrintLabel4Product(produs_id);
                        }
                    }
                    dr_linii.Close();
                    dr_linii.Dispose();
                    cmd_linii.Dispose();

                }
                else
                {
                    Bar.ComandaPrinter ctp = new Bar.ComandaPrinter(vfdbcon, vfuvf);
                    // Self-service orders also carry their barcode and a fixed note about paying
                    // at the counter on the printed order.
                    if (SelforderId > 0)
                    {
                        ctp.SelfOrderBarcode = Selforderbarcode;
                        ctp.SelfOrderPlata = " La PULT";
                    }
                    // The saved order number is printed with the "FF" document type.
                    ctp.PrintDocument(nrcmd, "FF");
                }
            }

            return nrcmd;
        }

        #endregion


        // EVENTS ##################################
        #region EVENTS

        private void btn_logout_Click(object sender, EventArgs e)
        {
            LogOut();
        }

        private void btn_x_Click(object sender, EventArgs e)
        {
            // Asks for confirmation and prints an X report on the fiscal printer.
            if (MessageBox.Show("Doriti scoaterea unui raport X?", "Confirmare",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ObneTra.BFPrinterN bfp = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
                // Fiscal printing is allowed when the version is registered and may sell, or when
                // the printer serial equals the fixed value in the second condition.
                if ((vfu.RegisteredVersion && vfuvf.ThisVersionCan_Sell) || (vfuvf.BF_casa_sn == "0000000000"))
                {
                    // BFPrinterN methods report failure by returning the string "FAILED", and any
                    // other result is taken as success.
                    if (bfp.PrintRaportX() == "FAILED")
                    {
                        System.Windows.Forms.MessageBox.Show("Eroare tiparire raport X!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Tiparirea bonului fiscal este posibil doar din versiunea inregistrata!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            ClosePanel1();
        }

        /// <summary>
        /// Prints the Z report after confirmation and then runs the card terminal's settlement for
        /// the configured terminal model.
        /// </summary>
        private void btn_z_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show("Doriti scoaterea unui raport Z?", "Confirmare",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ObneTra.BFPrinterN bfp = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
                if ((vfu.RegisteredVersion && vfuvf.ThisVersionCan_Sell) || (vfuvf.BF_casa_sn == "0000000000"))
                {
                    if (bfp.PrintRaportZ() == "FAILED")
                    {
                        System.Windows.Forms.MessageBox.Show("Eroare tiparire bon fiscal!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // For the CASA_N3 printer model the serial connection is closed and the
                        // form is closed so the register can finish closing the day.
                        if (vfuvf.BF_casa_model == vfuvf.CASA_N3)
                        {
                            System.Windows.Forms.MessageBox.Show("Raportul Z a fost tiparit. " +
                                "Aplicatia se inchide automat pentru a finaliza inchiderea zilei in casa de marcat!", "Inchidere",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            ObneTra.fpr_sam4s fpr = new ObneTra.fpr_sam4s(vfuvf);
                            fpr.CloseConnection();
                            this.Close();
                        }
                    }
                    // TERMINAL_1 settlement drops the first three characters of terminal_port and
                    // parses the rest as the serial port number, for example "COM4" gives 4.
                    if (terminal_model == vfuvf.TERMINAL_1)
                    {
                        byte term_port = Byte.Parse(terminal_port.Substring(3));
                        ecr_handle ecrHandle = new ecr_handle();
                        // Each setup step returns a status code, and any nonzero code ends the
                        // handler at once, skipping the settlement and ClosePanel1.
                        if (ECR_SetPOSType(ref ecrHandle, 1) != 0) return;
                        if (ECR_SetSerialParams(ref ecrHandle, term_port) != 0) return;
                        if (ECR_Init(ref ecrHandle) != 0) return;

                        // The settlement request carries the currency code and name set below, and
                        // the handle is freed after the settlement call whatever it returned.
                        request_info_t_ reqinfo = new request_info_t_();
                        reqinfo.szCurrCode = "946";
                        reqinfo.szCurrName = "RON";

                        response_info_t_ respinfo = new response_info_t_();
                        ECR_Settlement(ref ecrHandle, ref reqinfo, ref respinfo, 180000);
                        ECR_Free(ref ecrHandle);
                    }
                    // TERMINAL_2 uses its own settlement printout and shows the text response when
                    // it reports failure.
                    if (terminal_model == vfuvf.TERMINAL_2)
                    {
                        ObneTra.SmartPayment SMpay = new ObneTra.SmartPayment(vfuvf);
                        string Iresp = "";
                        if (!SMpay.PrintSettlement(out Iresp))
                        {
                            System.Windows.Forms.MessageBox.Show("Eroare tiparire settlement! " + Iresp, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Tiparirea bonului fiscal este posibil doar din versiunea inregistrata!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


            }
            ClosePanel1();

        }

        /// <summary>
        /// Reads the amount typed in the quantity box and, after confirmation, records it as a cash
        /// float deposit.
        /// </summary>
        private void btn_fdp_Click(object sender, EventArgs e)
        {
            decimal valrul = 0;
            try
            {
                valrul = decimal.Parse(box_cant2add.Text);
                if (MessageBox.Show("Doriti introducerea fondului de rulment de " + valrul + " " + vfu.ExchangeId + "?", "Fond rulment",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    AddFondRulment(valrul, false);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Introduceti suma in " + vfu.ExchangeId + " in cimpul de cantitate!", "Atentie!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The quantity box is shared with item entry, so it is put back to the default
            // quantity of 1 whatever the outcome.
            box_cant2add.Text = "1";

            ClosePanel1();
        }

        /// <summary>
        /// Same as the deposit handler, but passes true so the amount is printed as a cash float
        /// withdrawal.
        /// </summary>
        private void btn_fdm_Click(object sender, EventArgs e)
        {
            decimal valrul = 0;
            try
            {
                valrul = decimal.Parse(box_cant2add.Text);
                if (MessageBox.Show("Doriti scoaterea fondului de rulment de " + valrul + " " + vfu.ExchangeId + "?", "Fond rulment",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    AddFondRulment(valrul, true);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Introduceti suma in " + vfu.ExchangeId + " in cimpul de cantitate articol!", "Atentie!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            box_cant2add.Text = "1";

            ClosePanel1();

        }

        /// <summary>
        /// Prints a cash float receipt for valrul, with negatives choosing withdrawal over deposit;
        /// zero or negative amounts are rejected before the printer is used.
        /// </summary>
        private void AddFondRulment(decimal valrul, bool negatives)
        {
            if (valrul > 0)
            {
                ObneTra.BFPrinterN bfp = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
                if ((vfu.RegisteredVersion && vfuvf.ThisVersionCan_Sell) || (vfuvf.BF_casa_sn == "0000000000"))
                {
                    if (bfp.PrintFondRulment(valrul, negatives) == "FAILED")
                    {
                        System.Windows.Forms.MessageBox.Show("Eroare tiparire bon fiscal!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Tiparirea bonului fiscal este posibil doar din versiunea inregistrata!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Fondul rulment trebue sa fie valore pozitiva!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Opens the product sales report dialog, and any exception is only logged.
        /// </summary>
        private void btn_rapoarte_Click(object sender, EventArgs e)
        {
            try
            {
                ObneTra.RaportProd repsal = new ObneTra.RaportProd(vfdbcon, vfuvf, true, false);
                repsal.ShowDialog();
                repsal.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FF::Rap.Click::" + ex);
            }

        }

        /// <summary>
        /// Reads the scale once on demand when manual weighing is enabled: the port is opened, a
        /// weight request is sent, the code waits 400 ms for the reply, and then the reply is read
        /// and the port closed.
        /// </summary>
        private void btn_cnt_Click(object sender, EventArgs e)
        {
            try
            {
                if (manual_cintar)
                {
                    OpenPort();
                    string streamreturn = AskWeightPort();
                    Thread.Sleep(400);
                    // The false argument is the only difference from the timer-driven read, which
                    // passes true.
                    ReadPort(streamreturn, false);
                    ClosePort();
                }
            }
            catch(Exception ex)
            {
                mylog.LogMessage("FF::Cant.Click::" + ex);
            }
        }

        /// <summary>
        /// Opens the reprint dialog, passing the card terminal settings so a note can be reprinted
        /// as a fiscal receipt.
        /// </summary>
        private void btn_retiparire_bon_Click(object sender, EventArgs e)
        {
            DormeTro.RetiparireNotaPlataCaBf retip = new DormeTro.RetiparireNotaPlataCaBf(vfdbcon, vfuvf, terminal_model, terminal_ip, terminal_port);
            retip.ShowDialog();
            retip.Dispose();
        }


        /// <summary>
        /// Pays the sale with loyalty points read from an RFID card, falling back to cash or card
        /// for any part the points do not cover.
        /// </summary>
        private void btn_rfid_Click(object sender, EventArgs e)
        {
            ObneTra.RfidForm rfid = new ObneTra.RfidForm(vfdbcon, vfuvf, total_plata);
            rfid.ShowDialog();
            // Nothing changes unless the RFID dialog reports the payment as collected, and the
            // client chosen there becomes the sale's client.
            if (rfid.incasat_ok)
            {
                client_id = rfid.selected_client;
                selected_client_card = rfid.selected_client_card;
                selected_client_name = rfid.selected_client_name;
                string lblmsg = "";
                // When points fall short, the extra amount goes to card or cash by extra_plata_tip
                // and points cover the rest; for example total 50 with extra 20 by card gives
                // plata_card 20 and plata_puncte 30.
                if (rfid.extra_plata > 0)
                {
                    if (rfid.extra_plata_tip == "card")
                    {
                        plata_numerar = 0;
                        plata_card = rfid.extra_plata;
                    }
                    else
                    {
                        plata_numerar = rfid.extra_plata;
                        plata_card = 0;
                    }
                    plata_tichet = 0;
                    plata_puncte = total_plata - plata_numerar - plata_card;
                    plata_cec = 0;
                    lblmsg = "Nu mai aveti puncte disponibile! \n" + rfid.selected_client_name;
                }
                else
                {
                    plata_numerar = 0;
                    plata_card = 0;
                    plata_tichet = 0;
                    plata_cec = 0;
                    plata_puncte = total_plata;
                    lblmsg = "Mai aveti:" + rfid.puncte_client + " puncte\n" + rfid.selected_client_name;
                }
                //verifica plata cu puncte cu incasare cash
                if (File.Exists(vfu.root_path + "/rfid2cash.txt"))
                {
                    plata_numerar = plata_puncte;
                    plata_puncte = 0;
                }

                // A fiscal receipt is printed only when transfers are printed on receipts or some
                // cash is due; otherwise the sale is only saved with SaveBon.
                if (tiparireViramentPeBf || plata_numerar > 0)
                {
                    TiparireNotaSiBf(lblmsg);

                    // A positive pctId marks a loyalty record, which is tagged with bon_id as it
                    // stands after printing and a fixed note.
                    if (rfid.pctId > 0)
                    {
                        IDbCommand cmdbon = vfdbcon.CreateCommand();
                        cmdbon.CommandText = "UPDATE FIDELIZARE SET NRBON=" + bon_id + ", NOTA='FastFood-Plata' WHERE ID=" + rfid.pctId;
                        cmdbon.ExecuteNonQuery();
                        cmdbon.Dispose();
                    }
                }
                else
                {
                    bon_id = SaveBon();
                }

                // The cart and payment state are cleared after any collected RFID payment,
                // whichever branch ran.
                ResetFields();
            }
            rfid.Dispose();
        }

        /// <summary>
        /// Cancels the weight confirmation panel: polling stops, the clock timer resumes and the
        /// weight box goes back to 0.
        /// </summary>
        private void btn_cnt_anulare_Click(object sender, EventArgs e)
        {
            panel_confirmare_cantitate.Visible = false;
            timer_confirmare_cantitate.Stop();
            ResetExitTimer();
            timer_ora_curenta.Start();
            box_cnt_cantitate.Text = "0";
        }

        /// <summary>
        /// Accepts the weight shown in the confirmation panel and adds that quantity of the product
        /// named in lbl_codprod_cnt to the cart.
        /// </summary>
        private void btn_cnt_ok_Click(object sender, EventArgs e)
        {
            panel_confirmare_cantitate.Visible = false;
            timer_confirmare_cantitate.Stop();
            ResetExitTimer();
            timer_ora_curenta.Start();
            decimal cant2ret = 0;
            try
            {
                // Text that cannot be parsed shows an error and leaves the cart unchanged; zero or
                // negative weights are rejected below the same way.
                cant2ret = decimal.Parse(box_cnt_cantitate.Text);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Eroare citire cantitate!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (cant2ret > 0)
            {
                AddToCart(lbl_codprod_cnt.Text, cant2ret);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Cantitatea trebue sa pozitiva!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            box_cnt_cantitate.Text = "0";
        }

        /// <summary>
        /// Polls the scale while the confirmation panel is open, stopping the timer first so a slow
        /// serial read cannot overlap the next tick, and restarting it when the read is done.
        /// </summary>
        private void timer_confirmare_cantitate_Tick(object sender, EventArgs e)
        {
            timer_confirmare_cantitate.Stop();

            OpenPort();
            string streamreturn = AskWeightPort();
            // These scale models get a 100 ms wait between the weight request and the read, and
            // all other models get 400 ms.
            if (model_cantar == vfuvf.CANTAR_8 || model_cantar == vfuvf.CANTAR_11
                || model_cantar == vfuvf.CANTAR_17 || model_cantar == vfuvf.CANTAR_18 || model_cantar == vfuvf.CANTAR_18a)
            {
                Thread.Sleep(100);
            }
            else
            {
                Thread.Sleep(400);
            }
            ReadPort(streamreturn, true);
            ClosePort();

            timer_confirmare_cantitate.Start();
        }

        /// <summary>
        /// Opens the cash drawer only when a drawer model is configured, and failures are only
        /// logged.
        /// </summary>
        private void btn_sertar_Click(object sender, EventArgs e)
        {
            try
            {
                if (model_sertar != "")
                {
                    DeschideSertar();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FFMAIN - CASA::DeschidereSertar:" + ex);
            }
        }


        /// <summary>
        /// Toggles return mode, blocked for every user name except "admin" when returns are
        /// restricted to the administrator.
        /// </summary>
        private void btn_retur_Click(object sender, EventArgs e)
        {
            if (retur_doar_de_admin && vfu.loggedusername != "admin")
            {
                System.Windows.Forms.MessageBox.Show("Operatiune disponibila doar de catre administrator!", "Atentie!",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                SetReturnMode(!return_mode);
            }
            ClosePanel1();

        }

        /// <summary>
        /// Stores the return mode and colours the quantity box dark red while it is on and
        /// blue-grey when it is off, as the visible sign of the mode.
        /// </summary>
        private void SetReturnMode(bool mode)
        {
            return_mode = mode;
            if (mode)
            {
                box_cant2add.BackColor = System.Drawing.Color.FromArgb(139, 01, 00);
            }
            else
            {
                box_cant2add.BackColor = System.Drawing.Color.FromArgb(126, 156, 194);
            }
            box_filter.Focus();
        }

        /// <summary>
        /// Shows the drop-down button panel and suspends auto sign-out until ClosePanel1 runs.
        /// </summary>
        private void pb_ico_dw_Click(object sender, EventArgs e)
        {
            AutoSignOut = false;
            // The panel's left edge is the icon's X minus the panel width plus 37, so it opens
            // leftward under the icon; icon X 900 and width 300 give 637.
            panel_btn1.Location = new Point(pb_ico_dw.Location.X - panel_btn1.Width + 37, 0);
            panel_btn1.Visible = true;
            panel_btn1.BringToFront();
            Application.DoEvents();
        }

        private void pb_ico_up_Click(object sender, EventArgs e)
        {
            ClosePanel1();
        }

        /// <summary>
        /// Common exit for the button panel: hides it, restarts the exit timer, re-enables auto
        /// sign-out and refocuses the filter box.
        /// </summary>
        private void ClosePanel1()
        {
            panel_btn1.Visible = false;
            ResetExitTimer();
            AutoSignOut = true;
            box_filter.Focus();
        }


        /// <summary>
        /// Turns the cart into a production reception, creating a production report and a
        /// consumption note through the production form.
        /// </summary>
        private void btn_receptie_Click(object sender, EventArgs e)
        {
            try
            {
                AutoSignOut = false;
                if (dataGridView_facturate.Rows.Count < 1)
                {
                    System.Windows.Forms.MessageBox.Show("Nu aveti nici un produs pe aceasta comanda!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    bool STOP = false;
                    // Both settings are checked and each failing one shows its own message, so the
                    // reception runs only when production is manual and ingredients are not
                    // deducted automatically.
                    string productie_pe_baza_de = vfuvf.SET_productie_pe_baza_de();
                    bool scade_ingredientele_automat = vfu.SET_scade_ingredientele_automat();
                    if (productie_pe_baza_de != "MAN")
                    {
                        STOP = true;
                        System.Windows.Forms.MessageBox.Show("Pentru receptie automata trebue sa aveti productia in mod MANUAL!\n"
                            + " Dvs NU aveti productie setata in mod MANUAL!\n"
                            + "Modificati setarile si reporniti programul!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    if (scade_ingredientele_automat)
                    {
                        STOP = true;
                        System.Windows.Forms.MessageBox.Show("Pentru receptie automata trebue sa aveti optionea SCADE MAT.PRIME la comanda DEBIFATA!\n"
                            + " Dvs aveti setat pe scadere automata!\n"
                            + "Modificati setarile si reporniti programul!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    if (!STOP)
                    {
                        if (MessageBox.Show("Doriti receptionarea produselor alese?\nSe vor genera:"
                            + "\n- Raport de productie\n- Bon de consum", "Receptie",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            ObneTra.DalnoraProductie form = new ObneTra.DalnoraProductie(vfdbcon, vfuvf);
                            // The production form reads its lines straight from the cart grid and
                            // loads them on open.
                            form.dgv = dataGridView_facturate;
                            form.auto_load = true;
                            form.ShowDialog();
                        }
                    }
                }
                // The cart is cleared and the panel closed whether the reception ran, was refused
                // or was declined.
                ResetFields();
                panel_btn1.Visible = false;
                ResetExitTimer();
                AutoSignOut = true;
                box_filter.Focus();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FFMAIN - CASA::btn_receptie_Click:" + ex);
            }
        }

        /// <summary>
        /// Applies a percentage discount to every cart line, stored as a negative number in
        /// selected_client_discount.
        /// </summary>
        private void btn_discount_Click(object sender, EventArgs e)
        {
            try
            {
                Bar.VirtualKeyboard vk = new Bar.VirtualKeyboard(false, "Discount");
                vk.ShowDialog();
                // The keyboard value is negated and clamped to the range -100 to 0, so typing 15
                // gives -15, 150 gives -100, and a negative entry gives 0.
                selected_client_discount = -vk.nr2ret;
                vk.Dispose();
                if (selected_client_discount < -100)
                {
                    selected_client_discount = -100;
                }
                if (selected_client_discount > 0)
                {
                    selected_client_discount = 0;
                }

                // The employee's maximum is turned negative too and wins when it is smaller in
                // size; a maximum of 10 against -15 sets -10, and a maximum of 0 sets the discount
                // to 0.
                int max_disc_permis = vfuvf.GetAngajatMaxDiscount(vfuvf.loggeduserid);
                if (max_disc_permis > 0) max_disc_permis = 0 - max_disc_permis;

                if (max_disc_permis > selected_client_discount)
                {
                    System.Windows.Forms.MessageBox.Show("Poti acorda maxim " + max_disc_permis + " % discount! Discountul a fost setat la aceasta valoare.",
                            "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    selected_client_discount = max_disc_permis;
                }

                lbl_msg_out.Text = "DISCOUNT:" + selected_client_discount + "%";
                lbl_msg_out.Visible = true;

                // Each line is recomputed with the new discount by RecalculeazaDiscountPeLinie.
                for (int i = 0; i < dataGridView_facturate.Rows.Count; i++)
                {
                    RecalculeazaDiscountPeLinie(i);
                }

                // On the listed register models and on any auxiliary display, the discount is
                // shown as two text fields cut to at most 20 characters each.
                if (vfuvf.BF_casa_model == vfuvf.CASA_N1FP || vfuvf.BF_casa_model == vfuvf.CASA_N14
                    || model_display != ""
                    || vfuvf.BF_casa_model == vfuvf.CASA_N10FP || vfuvf.BF_casa_model == vfuvf.CASA_N16FP)
                {
                    string des_in_casa = vfu.AddSpaces("DISCOUNT", 20);
                    if (des_in_casa.Length > 20)
                    {
                        des_in_casa = des_in_casa.Substring(0, 20);
                    }
                    string pret_in_casa = vfu.AddSpaces(" " + selected_client_discount + "%", 20);
                    if (pret_in_casa.Length > 20)
                    {
                        pret_in_casa = pret_in_casa.Substring(0, 20);
                    }

                    if ((vfuvf.BF_casa_model == vfuvf.CASA_N1FP || vfuvf.BF_casa_model == vfuvf.CASA_N14)
                        || vfuvf.BF_casa_model == vfuvf.CASA_N10FP || vfuvf.BF_casa_model == vfuvf.CASA_N16FP)
                    {
                        ObneTra.BFPrinterN bfp = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
                        bfp.ShowTextOnDisplay(des_in_casa, pret_in_casa);
                    }

                    if (model_display != "")
                    {
                        SendToAuxDisplay(des_in_casa, pret_in_casa, "");
                    }
                }
                Application.DoEvents();

            }
            catch (Exception ex)
            {
                mylog.LogMessage("FFMAIN - DISCOUNT:" + ex);
            }
        }


        /// <summary>
        /// Opens the self-order report dialog.
        /// </summary>
        private void btn_deblocara_if_Click(object sender, EventArgs e)
        {
            SelfOrderReport SOR = new SelfOrderReport(vfdbcon, vfuvf);
            SOR.ShowDialog();
            SOR.Dispose();
        }

        #region Picture Box eroare cod

        /// <summary>
        /// Clicking the barcode error image hides it and clears the filter box for a new scan.
        /// </summary>
        private void picture_barcode_error_Click(object sender, EventArgs e)
        {
            picture_barcode_error.Visible = false;
            box_filter.Text = "";
            box_filter.Focus();
        }

        #endregion

        /// <summary>
        /// Switches the donut mode flag and shows the matching orange or grey icon on btn_masa.
        /// </summary>
        private void SetDonutsStatus(bool active)
        {
            if (active)
            {
                btn_masa.BackgroundImage = Resources.ico_donut_64o;
                DonutsActive = true;
            }
            else
            {
                btn_masa.BackgroundImage = Resources.ico_donut_64g;
                DonutsActive = false;
            }
            Application.DoEvents();
        }


        /// <summary>
        /// On the BUTON_2 button model btn_masa toggles donut mode; on other models it asks for a
        /// table number.
        /// </summary>
        private void btn_masa_Click(object sender, EventArgs e)
        {
            try
            {
                if (butoane.model_buton == vfuvf.BUTON_2)
                {
                    if (DonutsActive)
                    {
                        SetDonutsStatus(false);
                    }
                    else
                    {
                        SetDonutsStatus(true);
                    }

                }
                else
                {
                    Bar.VirtualKeyboard vk = new Bar.VirtualKeyboard(false, "Masa");
                    vk.ShowDialog();
                    masa_id = (int)vk.nr2ret;
                    // A negative entry becomes 1000, and 1000 leaves the button without a number,
                    // so 1000 is the value for no table.
                    if (masa_id < 0)
                    {
                        masa_id = 1000;
                    }

                    if (masa_id != 1000)
                    {
                        btn_masa.Text = "Nr.Masa\n" + masa_id;
                    }
                    else
                    {
                        btn_masa.Text = "Nr.Masa";
                    }

                    vk.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FFMasaDet:btn_masa_Click:" + ex.ToString());
            }
        }


        #region Butoane PRET
        private void btn_pret_Click(object sender, EventArgs e)
        {
            try
            {
                decimal val2add = 0;
                Bar.VirtualKeyboard vk = new Bar.VirtualKeyboard(false, "Pret");
                vk.ShowDialog();
                val2add = vk.nr2ret;
                vk.Dispose();
                if (val2add < 0)
                {
                    val2add = 0;
                }

                int ind = 0;
                if (dataGridView_facturate.SelectedRows.Count > 0)
                {
                    ind = dataGridView_facturate.SelectedRows[0].Index;
                }

                if (dataGridView_facturate.Rows[ind].Cells["F_IdColumn"].Value != null)
                {
                    string idprod = dataGridView_facturate.Rows[ind].Cells["F_IdColumn"].Value.ToString();
                    decimal cant = decimal.Parse(dataGridView_facturate.Rows[ind].Cells["F_CantColumn"].Value.ToString());
                    
                    dataGridView_facturate.Rows[ind].Cells["F_BrutColumn"].Value = val2add;
                    // The line total is the unit price times the quantity rounded to 2 decimals
                    // away from zero; for example 12.5 times 3 gives 37.5.
                    dataGridView_facturate.Rows[ind].Cells["F_BrutTotColumn"].Value = Math.Round(val2add * cant, 2, MidpointRounding.AwayFromZero);
                    // The manual price replaces any discount, so the line discount is cleared and
                    // the price without discount equals the new price.
                    dataGridView_facturate.Rows[ind].Cells["F_DiscountSutColumn"].Value = 0;
                    dataGridView_facturate.Rows[ind].Cells["F_BrutFaraDiscountColumn"].Value = val2add;
                }

                if (vfuvf.BF_casa_model == vfuvf.CASA_N1FP || vfuvf.BF_casa_model == vfuvf.CASA_N14
                    || model_display != ""
                    || vfuvf.BF_casa_model == vfuvf.CASA_N10FP || vfuvf.BF_casa_model == vfuvf.CASA_N16FP)
                {
                    string des_in_casa = vfu.AddSpaces("PRET: ", 20);
                    if (des_in_casa.Length > 20)
                    {
                        des_in_casa = des_in_casa.Substring(0, 20);
                    }
                    string pret_in_casa = vfu.AddSpaces(" " + val2add, 20);
                    if (pret_in_casa.Length > 20)
                    {
                        pret_in_casa = pret_in_casa.Substring(0, 20);
                    }

                    if ((vfuvf.BF_casa_model == vfuvf.CASA_N1FP || vfuvf.BF_casa_model == vfuvf.CASA_N14)
                        || vfuvf.BF_casa_model == vfuvf.CASA_N10FP || vfuvf.BF_casa_model == vfuvf.CASA_N16FP)
                    {
                        ObneTra.BFPrinterN bfp = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
                        bfp.ShowTextOnDisplay(des_in_casa, pret_in_casa);
                    }

                    if (model_display != "")
                    {
                        SendToAuxDisplay(des_in_casa, pret_in_casa, "");
                    }
                }
                // The marker file schimbapretvanzare.txt also stores the new price on the product:
                // the net price is derived from the gross price with the product's VAT rate and
                // saved with the gross price.
                if (File.Exists(vfu.root_path + "/schimbapretvanzare.txt"))
                {
                    string produs_id = dataGridView_facturate.Rows[ind].Cells["F_IdColumn"].Value.ToString();
                    int tvaId = vfu.GetTvaId4Produs(produs_id);
                    double pu = (double)vfu.CALC_GetNetValueFromBrut(val2add, vfu.GetValueTva(tvaId));
                    IDbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "UPDATE PRODUSE SET PRET=@pret, BRUT=@brut WHERE ID=@id";
                    IDbDataParameter prmPret = cmd.CreateParameter();
                    prmPret.ParameterName = "@pret";
                    prmPret.Value = pu;
                    cmd.Parameters.Add(prmPret);
                    IDbDataParameter prmBrut = cmd.CreateParameter();
                    prmBrut.ParameterName = "@brut";
                    prmBrut.Value = val2add;
                    cmd.Parameters.Add(prmBrut);
                    IDbDataParameter prmId = cmd.CreateParameter();
                    prmId.ParameterName = "@id";
                    prmId.Value = produs_id;
                    cmd.Parameters.Add(prmId);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }

                // Totals are recomputed after the grid change so the displayed sum includes the
                // new price.
                CalculPretTotal();
                box_filter.Focus();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FFMAIN - CASA::PRET:" + ex);
            }
        }

        #endregion

        /// <summary>
        /// Opens the customer-facing display form for the configured model once and moves it to the
        /// screen chosen in the video setting when more than one screen is present.
        /// </summary>
        private void ShowSecondaryDisplay()
        {
            try
            {
                int video_ind = vfuvf.SET_DISPLAY_VIDEO();

                if (model_display == vfuvf.DISPLAY_X)
                {
                    // The null check keeps a single display form; later calls leave the existing
                    // one untouched.
                    if (df == null)
                    {
                        Screen[] screens = System.Windows.Forms.Screen.AllScreens;
                        df = new ObneTra.DisplayForm(vfdbcon, vfuvf);
                        df.SetText("Demosoft::POS v." + vfuvf.VersionNumber + " /// www.demosoft.example ");
                        df.Show();
                        if (screens.Length > 1)
                        {
                            Rectangle bounds = screens[video_ind].Bounds;
                            df.SetBounds(bounds.X, bounds.Y, bounds.Width, bounds.Height);
                        }
                    }
                }

                if (model_display == vfuvf.DISPLAY_Y)
                {
                    if (dfv == null)
                    {
                        Screen[] screens = System.Windows.Forms.Screen.AllScreens;
                        dfv = new ObneTra.DisplayFormVert(vfdbcon, vfuvf);
                        dfv.SetText("Imperial POS & Retail v." + vfu.VersionNumber + " /// www.demosoft.example ");
                        dfv.Show();
                        if (screens.Length > 1)
                        {
                            Rectangle bounds = screens[video_ind].Bounds;
                            dfv.SetBounds(bounds.X, bounds.Y, bounds.Width, bounds.Height);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FFMAIN - ShowSecondaryDisplay:" + ex);
            }
        }

        private void btn_ad_puncte_Click(object sender, EventArgs e)
        {
            ObneTra.ClientPassSimplu cps = new ObneTra.ClientPassSimplu(vfdbcon, vfuvf);
            cps.ShowDialog();
            cps.Dispose();
        }

        /// <summary>
        /// The category and product paging buttons only step the page counters, and BuildCategorii
        /// and LoadProduse redraw the buttons from them.
        /// </summary>
        private void btn_pgl_Click(object sender, EventArgs e)
        {
            page--;
            BuildCategorii();
            ResetExitTimer();
        }

        private void btn_pgr_Click(object sender, EventArgs e)
        {
            page++;
            BuildCategorii();
            ResetExitTimer();
        }

        private void btn_prod_r_Click(object sender, EventArgs e)
        {
            pageprod++;
            LoadProduse(curent_grup_prod_id);
            ResetExitTimer();
        }

        private void btn_prod_l_Click(object sender, EventArgs e)
        {
            pageprod--;
            LoadProduse(curent_grup_prod_id);
            ResetExitTimer();
        }

        /// <summary>
        /// Copies the fiscal printer serial number to the clipboard.
        /// </summary>
        private void lbl_fp_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(vfuvf.BF_casa_sn);
        }


        private void ScadeDiscountBf()
        {
        }


        #endregion
        //EVENTS ############################



    }
}
