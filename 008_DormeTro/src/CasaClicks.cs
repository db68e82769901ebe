/*
 * Handles the register form's clicks and timers outside the card payment: seller login and logout,
 * quantity entry, quick category buttons, invoices, returns and storno, reports, client choice,
 * float deposits and withdrawals, and X and Z fiscal reports. The Z report also settles the card
 * terminal and discards receipts parked in BF_WAIT for this POS, logging each line as cancelled.
 * Casa_FormClosing runs the shutdown sequence: it logs the open receipt's lines, updates displays
 * and closes printer, network and serial connections. OpenPort and ClosePort manage the scale's
 * serial port, which BtnCantClick opens, queries, reads and closes in one call.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.IO.Ports;

namespace DormeTro
{
    public partial class Casa : Form
    {
        private void picture_locked_Click(object sender, EventArgs e)
        {
            this.ShowPleaseLoginMsg();
        }

        private void ShowPleaseLoginMsg()
        {
            // The prompt label is reset to "Card:" and box_cecaut focused, where the message asks
            // for the password followed by Enter.
            MessageBox.Show("NU sunteti inregistrat! Pentru a va inregistra introduceti parola dvs. si apasati ENTER.", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            lbl_cefac.Text = "Card:";
            box_cecaut.Focus();
        }

        private void box_cant2add_TextChanged(object sender, EventArgs e)
        {
            // decimal.TryParse overwrites the initial 1 with 0 when it fails, so text it cannot
            // parse after LeaveJustNumbersNumber passes 0 to SetCantitatea; each text change
            // re-applies the quantity.
            decimal cantitatea = 1;
            decimal.TryParse(vfu.LeaveJustNumbersNumber(box_cant2add.Text), out cantitatea);
            this.SetCantitatea(cantitatea);
        }

        private void IesireVanzator()
        {
            // -1 marks that no seller is logged in; CheckUserStatus then updates the form from
            // that value.
            vfu.loggeduserid = -1;
            lbl_cefac.Text = "Card:";
            this.CheckUserStatus();
        }

        private void btn_schimba_vinzator_Click(object sender, EventArgs e)
        {
            // Changing seller is delegated entirely to EnterPressed.
            this.EnterPressed();
        }

        private void button_anulare_produs_Click(object sender, EventArgs e)
        {
            frmTabBon.AnulareProdusClick();
        }

        private void AnularePlataClick()
        {
            frmTabPlata.box_numerar.Text = "0";
            frmTabPlata.box_cec.Text = "0";
            frmTabPlata.box_card.Text = "0";
            frmTabPlata.box_tichet.Text = "0";
            frmTabPlata.ReLoadPlata();
        }

        private void LoadRapidCategory(int nr)
        {
            IDbCommand dbcommand = this.vfdbcon.CreateCommand();
            // Selects child groups (PARENT not 0) visible on this POS, meaning POS is empty or
            // contains vfu.posnr as a substring, ordered by name.
            dbcommand.CommandText = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE PARENT != 0 AND (POS LIKE '%" + vfu.posnr + "%' OR POS='') ORDER BY DENUMIRE";
            IDataReader reader = dbcommand.ExecuteReader();

            int cnt = 0;
            while (reader.Read())
            {
                cnt++;
                // Quick buttons come in pages of ten, and the wanted row is (rapidbtn_cnt - 1) *
                // 10 + nr, counted from 1. For example, page 2 and button 6 select the 16th group.
                // With fewer rows nothing opens, and the loop still reads every remaining row.
                if (cnt == (rapidbtn_cnt - 1) * 10 + nr)
                {
                    int id = -1;
                    if (!(reader.IsDBNull(0))) id = reader.GetInt32(0);
                    string numeg = "";
                    if (!(reader.IsDBNull(1))) numeg = reader.GetString(1);

                    // Opening the group shows the product panel, closes vk if open, switches to
                    // tab page 2 and loads page 1 of that group's products.
                    frmTabArticole.ShowHidePanelProduse(true);
                    if (vk != null) vk.Close();
                    this.SetTabPage(2);
                    frmTabArticole.grupid = id;
                    frmTabArticole.page = 1;
                    frmTabArticole.LoadProduse();
                    Application.DoEvents();
                }
            }
            reader.Close();
            reader.Dispose();
            dbcommand.Dispose();

            // ActivityStart is reset after every call, whether or not a group matched.
            ActivityStart = System.DateTime.Now;
        }

        private void button_r6_Click(object sender, EventArgs e)
        {
            // Opens the group under button 6 of the current quick page.
            this.LoadRapidCategory(6);
        }
        private void box_cant2add_Enter(object sender, EventArgs e)
        {
            box_cant2add.SelectAll();
        }

        private void btn_retiparire_bon_Click(object sender, EventArgs e)
        {
            // The reprint dialog receives the card terminal model and address as well as the
            // database connection.
            RetiparireNotaPlataCaBf nplatacabf = new RetiparireNotaPlataCaBf(this.vfdbcon, vfu, terminal_model, this.terminal_ip, this.terminal_port);
            nplatacabf.ShowDialog();
            nplatacabf.Dispose();
        }

        private void FacturaClick()
        {
            try
            {
                // Does nothing unless the version allows invoices.
                if (vfu.ThisVersionCan_Invoice)
                {
                    ObneTra.FacturaNoua FacturaN = new ObneTra.FacturaNoua(this.vfdbcon, vfu);
                    // With no current receipt (bon_id 0 or below), the last receipt id is used and
                    // shown in lbl_nr, zero-padded to the configured number length.
                    if (bon_id <= 0)
                    {
                        bon_id = GetLastBonId();
                        lbl_nr.Text = vfu.AddZeros(GetLastBonId().ToString(), vfu.SET_nr_length());
                    }

                    // The invoice dialog is shown only when ImportBf returns false.
                    if (!FacturaN.ImportBf(bon_id))
                    {
                        FacturaN.ShowDialog();
                    }
                    FacturaN.Dispose();
                }
            }
            catch (Exception exceptie)
            {
                mylog.LogMessage("CASA::Facturaclick:" + exceptie.ToString());
            }
        }

        private void button_factura_Click(object sender, EventArgs e)
        {
            FacturaClick();
        }

        private void num_discount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.ShowDiscountBox(false);
                box_cecaut.Text = "";
                box_cecaut.Focus();
            }
        }

        private void btn_modifica_pret_Click(object sender, EventArgs e)
        {
            frmTabBon.ModificaPretVanzareClick();
        }

        private void btn_retur_Click(object sender, EventArgs e)
        {
            // When returns are admin-only, the check is that the logged user name is exactly
            // "admin".
            if (retur_doar_de_admin && vfu.loggedusername != "admin")
            {
                MessageBox.Show("Operatiune disponibila doar de catre administrator!", "Atentie!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // With fiscal receipt storno active, the button only toggles return mode on the
                // current receipt.
                if (stornoBfActiv) this.SetReturnMode(!return_mode);
                else
                {
                    // Otherwise a receipt picker chooses the receipt to reverse; its bon_id is
                    // text and parses to 0 when empty or invalid, which skips the storno.
                    ObneTra.ImportBonuriFiscale bonf_storno = new ObneTra.ImportBonuriFiscale(this.vfdbcon, vfu, true);
                    bonf_storno.TopMost = true;
                    bonf_storno.ShowDialog();
                    if (vfu.ThisVersionCan_Invoice)
                    {
                        int bonid2store = 0;
                        int.TryParse(bonf_storno.bon_id, out bonid2store);
                        int client_id = bonf_storno.client_id;
                        string poz2load = bonf_storno.poz2load;
                        decimal sumadispgive = 0;
                        if (bonid2store > 0)
                        {
                            ObneTra.FacturaNoua facturaNoua = new ObneTra.FacturaNoua(this.vfdbcon, vfu);
                            // ImportBfStorno builds the reversing invoice and reports an amount
                            // that may be negative. The sign is dropped and the value rounded to 2
                            // decimals away from zero (12.345 becomes 12.35). That amount goes
                            // into a disbursement for the same client, and then a new receipt is
                            // started.
                            facturaNoua.ImportBfStorno(bonid2store, client_id, poz2load, out sumadispgive);
                            facturaNoua.Dispose();

                            if (sumadispgive < 0)
                            {
                                sumadispgive = -sumadispgive;
                            }

                            ObneTra.Dispozitie ddci = new ObneTra.Dispozitie(this.vfdbcon, vfu);
                            ddci.LoadStornoData(client_id, "Storno BF." + bonid2store, Math.Round(sumadispgive, 2, MidpointRounding.AwayFromZero));
                            ddci.Dispose();
                            this.BonNou(false, true);
                        }
                    }
                    else
                    {
                        // This warning appears only after the picker dialog has been used.
                        MessageBox.Show("Nu aveti drept de emitere avize!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    bonf_storno.Dispose();
                }
            }
        }

        private void RaportClick()
        {
            try
            {
                // The product report runs as a modal dialog; exceptions are logged and not shown.
                ObneTra.RaportProd r = new ObneTra.RaportProd(this.vfdbcon, vfu, true, false);
                r.ShowDialog();
                r.Dispose();
            }
            catch (Exception exceptie)
            {
                mylog.LogMessage("CASA::Rap.Click::" + exceptie);
            }
        }

        private void btn_raport_Click(object sender, EventArgs e)
        {
            this.RaportClick();
        }

        private void ClientClick()
        {
            try
            {
                // The search dialog sets selected_client, from which card, name and tax code are
                // looked up; nota_subsol is replaced by "CUI." plus that code, dropping any
                // earlier note.
                ObneTra.SearchDalnoraCustomers ClientSc = new ObneTra.SearchDalnoraCustomers(this.vfdbcon, vfu);
                ClientSc.ShowDialog();
                this.selected_client = ClientSc.selected_client;
                this.selected_client_card = vfu.GetCardDistribuitor(this.selected_client);
                this.selected_client_name = vfu.GetNumeDistribuitor(this.selected_client);
                this.nota_subsol = "";
                this.nota_subsol += "CUI." + vfu.GetCifOrCuiDistribuitor(this.selected_client);
                ClientSc.Dispose();
                this.SetClient();
                box_cecaut.Focus();
            }
            catch (Exception exceptie)
            {
                mylog.LogMessage("CASA::ClientClick:" + exceptie);
            }
        }

        private void btn_client_Click(object sender, EventArgs e)
        {
            this.ClientClick();
        }

        private void SetClient()
        {
            // A client id above -1 counts as selected; DoEvents repaints each label change at
            // once.
            if (this.selected_client > -1)
            {
                lbl_client.Text = vfu.GetNumeDistribuitor(this.selected_client);
                lbl_client.Visible = true;
                Application.DoEvents();
            }
            else
            {
                lbl_client.Visible = false;
                Application.DoEvents();
            }
            if (nota_subsol != "")
            {
                lbl_nota.Text = nota_subsol;
                lbl_nota.Visible = true;
                Application.DoEvents();
            }
            else
            {
                lbl_nota.Visible = false;
                Application.DoEvents();
            }
        }

        private void button_fond_add_Click(object sender, EventArgs e)
        {
            decimal val2add = 0;
            try
            {
                // The amount comes from the article search box. decimal.Parse throws on empty or
                // non-numeric text, and that exception, like any from AddFondRulment, reaches the
                // catch that shows the usage message.
                val2add = decimal.Parse(box_cecaut.Text);
                DialogResult dialogResult = MessageBox.Show("Doriti introducerea fondului de rulment de " + val2add + " " + vfu.ExchangeId + "?", "Fond rulment", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    // false marks a deposit; the withdrawal handler below passes true with the
                    // same amount.
                    this.AddFondRulment(val2add, false);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Introduceti suma in " + vfu.ExchangeId + " in cimpul de cautare articol!", "Atentie!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // The search box is cleared and focused on every outcome.
            box_cecaut.Text = "";
            box_cecaut.Focus();
        }

        private void button_fond_rem_Click(object sender, EventArgs e)
        {
            decimal val2add = 0;
            try
            {
                val2add = decimal.Parse(box_cecaut.Text);
                DialogResult dialogResult = MessageBox.Show("Doriti scoaterea fondului de rulment de " + val2add + " " + vfu.ExchangeId + "?", "Fond rulment", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    this.AddFondRulment(val2add, true);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Introduceti suma in " + vfu.ExchangeId + " in cimpul de cautare articol!", "Atentie!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            box_cecaut.Text = "";
            box_cecaut.Focus();
        }

        private void button_x_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Doriti scoaterea unui raport X?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                ObneTra.BFPrinterN bfp;
                bfp = new ObneTra.BFPrinterN(this.vfdbcon, vfu);
                // Fiscal reports are allowed for a registered version that can sell, or when the
                // configured register serial is "0000000000".
                if ((vfu.RegisteredVersion && vfu.ThisVersionCan_Sell) || vfu.BF_casa_sn == "0000000000")
                {
                    // "OK" or an empty string means success; any other returned text is the error
                    // shown.
                    string yesError = bfp.PrintRaportX();
                    if (yesError != "OK" && yesError != "")
                    {
                        MessageBox.Show("Eroare tiparire raport X! " + yesError, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Tiparirea bonului fiscal este posibil doar din versiunea inregistrata!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            box_cecaut.Text = "";
            box_cecaut.Focus();
        }

        private void button_z_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Doriti scoaterea unui raport Z?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                ObneTra.BFPrinterN bfp;
                bfp = new ObneTra.BFPrinterN(this.vfdbcon, vfu);
                if ((vfu.RegisteredVersion && vfu.ThisVersionCan_Sell) || vfu.BF_casa_sn == "0000000000")
                {
                    string yesError = bfp.PrintRaportZ();
                    // A Z printing error is only shown; the terminal settlement and BF_WAIT
                    // cleanup below run anyway.
                    if (yesError != "OK" && yesError != "")
                    {
                        MessageBox.Show("Eroare tiparire Z! " + yesError, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (vfu.BF_casa_model == vfu.CASA_N3)
                    {
                        // After a successful Z on a CASA_N3 register, the printer connection and
                        // the form are closed; this method keeps running after Close, so the code
                        // below still executes.
                        MessageBox.Show("Raportul Z a fost tiparit. Aplicatia se inchide automat pentru a finaliza inchiderea zilei in casa de marcat!", "Inchidere", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ObneTra.fpr_sam4s smf = new ObneTra.fpr_sam4s(vfu);
                        smf.CloseConnection();
                        this.Close();
                    }

                    // Settlement uses the same ECR setup as a card sale but sets no amount; a
                    // failed setup step shows an error and returns, skipping the BF_WAIT cleanup
                    // and the focus reset.
                    if (terminal_model == vfu.TERMINAL_1)
                    {
                        byte portnumber = byte.Parse(terminal_port.Substring(3));
                        ecr_handle ECR;
                        ECR = new ecr_handle();
                        int intReturnCode = ECR_SetPOSType(ref ECR, 1);
                        if (intReturnCode != 0) { MessageBox.Show("Eroare tiparire settlement!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
                        intReturnCode = ECR_SetSerialParams(ref ECR, portnumber);
                        if (intReturnCode != 0) { MessageBox.Show("Eroare tiparire settlement!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
                        intReturnCode = ECR_Init(ref ECR);
                        if (intReturnCode != 0) { MessageBox.Show("Eroare tiparire settlement!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }

                        request_info_t_ request_info;
                        response_info_t_ response_info;
                        request_info = new request_info_t_();
                        response_info = new response_info_t_();

                        request_info.szCurrCode = "946";
                        request_info.szCurrName = "RON";

                        // A nonzero settlement result shows an error; the handle is freed regardless.
                        intReturnCode = ECR_Settlement(ref ECR, ref request_info, ref response_info, 180000);
                        if (intReturnCode != 0) MessageBox.Show("Eroare tiparire settlement!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ECR_Free(ref ECR);

                    }

                    if (terminal_model == vfu.TERMINAL_2)
                    {
                        // For TERMINAL_2, PrintSettlement returns false on failure with its reason
                        // in msg.
                        ObneTra.SmartPayment smart_payment = new ObneTra.SmartPayment(vfu);
                        string msg = "";
                        if (!smart_payment.PrintSettlement(out msg))
                            MessageBox.Show("Eroare tiparire settlement! " + msg, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    IDbCommand dbcommand = this.vfdbcon.CreateCommand();
                    // Receipts parked in BF_WAIT for this POS are discarded. Each line is first
                    // logged through Add2DeletedList as cancelled, with quantity 1, sum 0 or empty
                    // text for NULL columns. Then every row for the POS is deleted.
                    dbcommand.CommandText = "SELECT CANT,BRUT,PROD_NAME,PROD_ID FROM BF_WAIT WHERE POSNR=" + vfu.posnr + " ORDER BY ID";
                    IDataReader reader = dbcommand.ExecuteReader();
                    while (reader.Read())
                    {
                        decimal cantitate = 1;
                        if (!(reader.IsDBNull(0))) cantitate = reader.GetDecimal(0);
                        decimal suma = 0;
                        if (!(reader.IsDBNull(1))) suma = reader.GetDecimal(1);
                        string produs = "";
                        if (!(reader.IsDBNull(2))) produs = reader.GetString(2);
                        string codul = "";
                        if (!(reader.IsDBNull(3))) codul = reader.GetString(3);
                        this.Add2DeletedList(codul, produs, cantitate, suma, "Anulare bon in Asteptare (Z)");
                    }
                    reader.Close();
                    reader.Dispose();
                    dbcommand.Dispose();

                    dbcommand = this.vfdbcon.CreateCommand();
                    dbcommand.CommandText = "DELETE FROM BF_WAIT WHERE POSNR=" + vfu.posnr;
                    dbcommand.ExecuteNonQuery();
                    dbcommand.Dispose();
                }
                else
                {
                    MessageBox.Show("Tiparirea bonului fiscal este posibil doar din versiunea inregistrata!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            box_cecaut.Text = "";
            box_cecaut.Focus();
        }

        private void timer_autofocus_Tick(object sender, EventArgs e)
        {
            // Keeps the cursor in box_cecaut except while it or the receipt tab's price box has
            // focus.
            if ((box_cecaut.Focused == false) && (frmTabBon.box_pretnou.Focused == false))
            {
                box_cecaut.Focus();
            }
        }

        private void Casa_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool permitere = true;
            // The admin-only flag that guards returns also guards closing: closing is cancelled
            // unless the admin card login succeeds.
            if (this.retur_doar_de_admin)
            {
                AdminCard adminL = new AdminCard(vfdbcon, vfu);
                adminL.ShowDialog();
                permitere = adminL.admin_logged;
                adminL.Dispose();
            }

            if (permitere)
            {
                // form_closing is set before shutdown work, and the ByeBye form is shown and
                // painted with DoEvents while it runs.
                this.form_closing = true;

                ByeBye bb = new ByeBye();
                bb.Show();
                Application.DoEvents();
                timer1.Stop();
                if (this.AUTOFOCUS_SEC > 0) this.timer_autofocus.Stop();
                IesireVanzator();

                // Each line still on the open receipt is logged as deleted with reason "INCHIDERE
                // CASA", reading cells by column name and parsing quantity and sum as decimals.
                for (int i = 0; i < frmTabBon.dataGridView_facturate.Rows.Count; i++)
                {
                    string codul = frmTabBon.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString();
                    decimal cantitate = decimal.Parse(frmTabBon.dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value.ToString());
                    decimal suma = decimal.Parse(frmTabBon.dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value.ToString());
                    string produs = frmTabBon.dataGridView_facturate.Rows[i].Cells["F_NumeColumn"].Value.ToString();
                    this.Add2DeletedList(codul, produs, cantitate, suma, "INCHIDERE CASA");
                }

                // The translated closed text goes to the fiscal printer display on the four listed
                // models. It also goes to the auxiliary display, in the four-argument form for
                // DISPLAY_Y and DISPLAY_A and the three-argument form for any other configured
                // model.
                string boxline1 = vfu.Translate("casa_inchisa", rm, ci);
                if (vfu.BF_casa_model == vfu.CASA_N1FP || vfu.BF_casa_model == vfu.CASA_N14
                    || vfu.BF_casa_model == vfu.CASA_N10FP || vfu.BF_casa_model == vfu.CASA_N16FP)
                {
                    ObneTra.BFPrinterN printercasa = new ObneTra.BFPrinterN(this.vfdbcon, vfu);
                    printercasa.ShowTextOnDisplay(boxline1, "");
                }

                if (model_display != "" && model_display != vfu.DISPLAY_Y && model_display != vfu.DISPLAY_A)
                    this.SendToAuxDisplay(boxline1, "", "INCHIS");

                if (model_display == vfu.DISPLAY_Y || model_display == vfu.DISPLAY_A)
                    this.SendToAuxDisplay(boxline1, "", "", "INCHIS");


                if (security_active)
                {
                    this.SendSecurityMessage(boxline1);
                    dvr.Dispose();
                }

                // CASA_N1 and CASA_N1FP also print the end-of-day report, while the other listed
                // families only close their driver connection.
                if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                {
                    ObneTra.BFPrinterN printercasa = new ObneTra.BFPrinterN(this.vfdbcon, vfu);
                    printercasa.PrintInchidereZi();
                }
                if (vfu.BF_casa_model == vfu.CASA_N10 || vfu.BF_casa_model == vfu.CASA_N10FP)
                {
                    ObneTra.fpr_custom Casa_N10 = new ObneTra.fpr_custom(vfu);
                    Casa_N10.CloseConnection();
                }
                if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8 || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)
                {
                    ObneTra.fpr_activa Casa_N6FP = new ObneTra.fpr_activa(vfu);
                    Casa_N6FP.CloseConnection();
                }
                // The shuttle connection is closed only when an address longer than three
                // characters is set and the stream exists.
                if (this.shuttle_ip.Length > 3 && shuttle_stream != null)
                {
                    shuttle_stream.Close();
                    shuttle_stream.Dispose();
                    shuttle_client.Close();
                    shuttle_client.Dispose();
                }

                if (mpos != null) this.mpos.Dispose();
                ClosePort();
                CloseDisplayPort();
                CloseSertarPort();

                // When email_send_every_min is positive, sales data is also sent at close.
                if (this.email_send_every_min > 0)
                {
                    ObneTra.EmailSender email_sender = new ObneTra.EmailSender(this.vfdbcon, vfu);
                    email_sender.SendSellData();
                }

                bb.Dispose();
            }
            else
            {
                MessageBox.Show("Drepturi insuficiente pentru aceasta operatiune!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Setting Cancel keeps the form open.
                e.Cancel = true;
            }
        }

        public void BtnXClick()
        {
            try
            {
                string valoareaintrodusa = box_cecaut.Text;
                if (valoareaintrodusa.Length > 0)
                {
                    // Typed text that is a float number becomes the quantity; anything else shows
                    // an error, and both cases clear the box.
                    if (vfu.isNumeric(valoareaintrodusa, System.Globalization.NumberStyles.Float) == true)
                    {
                        lbl_prodcur_name.Text = "";
                        SetCantitatea(decimal.Parse(valoareaintrodusa));
                        box_cecaut.Text = "";
                        box_cecaut.Focus(); //cursor la box
                    }
                    else
                    {
                        lbl_prodcur_name.Text = "EROARE: CANTITATE INVALIDA!";
                        box_cecaut.Text = "";
                        box_cecaut.Focus(); //cursor la box
                    }
                }
                else if (frmTabBon.dataGridView_facturate.Rows.Count > 0) frmTabBon.ModificaPretVanzareClick("cant"); // nothing typed: edit the current line's quantity
                else
                {
                    lbl_prodcur_name.Text = "EROARE: Introduceti cantitatea!";
                    box_cecaut.Text = "";
                    box_cecaut.Focus(); //cursor la box
                }
            }
            catch (Exception exceptie)
            {
                mylog.LogMessage("CASA::XCantClick::" + exceptie);
            }
        }


        public void BtnCantClick()
        {
            try
            {
                // Only for a manually read scale: a weight request is sent, then 400 ms pass (1000
                // ms for CANTAR_13 and CANTAR_14) before ReadPort reads the reply and the port is
                // closed.
                if (this.manual_cintar)
                {
                    // OpenPort closes a port that is already open instead of opening it.
                    OpenPort();
                    string CMD2run = AskWeightPort();
                    Thread.Sleep(400);
                    if (this.model_cantar == vfu.CANTAR_14)
                    {
                        Thread.Sleep(600);
                    }
                    if (this.model_cantar == vfu.CANTAR_13)
                    {
                        Thread.Sleep(600);
                    }
                    ReadPort(CMD2run, false);
                    ClosePort();
                }
            }
            catch (Exception exceptie)
            {
                mylog.LogMessage("CASA::BtnCantClick::" + exceptie);
            }
        }

        private void btn_cant_Click(object sender, EventArgs e)
        {
            // The quantity button runs the typed-quantity handler, not the scale reading.
            this.BtnXClick();
        }

        public void OpenPort()
        {
            try
            {
                // Toggle: an open port is closed and nothing else happens; only a closed port is
                // configured and opened.
                if (comport.IsOpen)
                {
                    comport.Close();
                }
                else
                {
                    comport.PortName = this.cantar_portname;
                    comport.DataBits = this.cantar_databit;
                    comport.BaudRate = this.cantar_baudrate;
                    comport.ReadTimeout = 500; // Mono's ReadExisting waits for data up to ReadTimeout (infinite by default)
                    // Each setting string must match exactly, and an unmatched value leaves the
                    // port's current setting; stop bits "None" map to One.
                    if (this.cantar_parity == "Even") comport.Parity = Parity.Even;
                    if (this.cantar_parity == "Mark") comport.Parity = Parity.Mark;
                    if (this.cantar_parity == "None") comport.Parity = Parity.None;
                    if (this.cantar_parity == "Odd") comport.Parity = Parity.Odd;
                    if (this.cantar_parity == "Space") comport.Parity = Parity.Space;
                    if (this.cantar_stopbit == "None") comport.StopBits = StopBits.One;
                    if (this.cantar_stopbit == "One") comport.StopBits = StopBits.One;
                    if (this.cantar_stopbit == "OnePointFive") comport.StopBits = StopBits.OnePointFive;
                    if (this.cantar_stopbit == "Two") comport.StopBits = StopBits.Two;
                    if (this.cantar_handshake == "None") comport.Handshake = Handshake.None;
                    if (this.cantar_handshake == "RTS") comport.Handshake = Handshake.RequestToSend;
                    if (this.cantar_handshake == "RTS_XON_XOFF") comport.Handshake = Handshake.RequestToSendXOnXOff;
                    if (this.cantar_handshake == "XON_XOFF") comport.Handshake = Handshake.XOnXOff;
                    if (this.cantar_rtsenable == "ON") comport.RtsEnable = true;
                    if (this.cantar_rtsenable == "OFF") comport.RtsEnable = false;
                    mylog.LogPortEvent("PORT: >>" + comport.PortName + "<< OPEN");
                    comport.Open();
                    // pictureBox_autogreut is shown only after Open succeeds.
                    this.pictureBox_autogreut.Visible = true;
                    box_cecaut.Focus(); //cursor la box
                }
            }
            catch (Exception exceptie)
            {
                // On failure the port is closed and disposed if it did open, the full exception is
                // logged, and its message is shown with the port name.
                if (comport.IsOpen)
                {
                    comport.Close();
                    comport.Dispose();
                }
                mylog.LogPortEvent("CASA.PortWriter::OPEN" + exceptie.ToString());
                mylog.ShowError(comport.PortName + " " + exceptie.Message);
            }
        }

        public void ClosePort()
        {
            try
            {
                // Only an open port is closed and disposed; errors are logged, not shown.
                if (comport.IsOpen)
                {
                    mylog.LogPortEvent("PORT: " + comport.PortName + " CLOSE");
                    comport.Close();
                    comport.Dispose();
                }
            }
            catch (Exception exceptie)
            {
                mylog.LogPortEvent("CASA.PortWriter::ClosePort" + exceptie.ToString());
            }
        }
    }
}
