/*
 * Takes payment for the current receipt entirely by card and prints the receipt once the card is
 * approved. IncasareCard first fills the payment tab with the whole total as card and zero in
 * every other box. It can then ask for a card type. Next it picks one terminal path by
 * terminal_model: native ECR calls over a serial port, or one of four terminal helper classes. The
 * helper paths append card details to payinfo before PrintBon, a decline only sets the status
 * label, and with no usable terminal the receipt prints directly. GoIncasareTichet instead
 * prepares the tab for a ticket payment.
 */
using System;
using System.Windows.Forms;

namespace DormeTro
{
    public partial class Casa : Form
    {

        #region FUNCTII_COMUNE
        #region FUNCTII_COMUNE_INCASARI
        private void IncasareCard()
        {
            try
            {
                this.SetTotalLabels();

                ObneTra.SmartPayment smart_payment;
                // The card box receives the full total and the other three boxes are zeroed, so
                // the whole amount is booked as card.
                frmTabPlata.box_card.Text = this.total_plata.ToString();
                frmTabPlata.box_numerar.Text = "0";
                frmTabPlata.box_cec.Text = "0";
                frmTabPlata.box_tichet.Text = "0";
                frmTabPlata.box_tichet.Focus();
                frmTabPlata.box_tichet.SelectAll();

                // With several card types enabled, the PayMethod dialog picks one; its name is
                // appended to payinfo after a "#", and an id of 0 cancels the payment before any
                // terminal is contacted.
                if (this.MultiPayCard)
                {
                    PayMethod PayForm = new PayMethod(this.vfdbcon, vfu, true, false);
                    PayForm.ShowDialog();
                    this.tipcard_id = PayForm.payTypeId;
                    this.payinfo = payinfo + "#" + PayForm.payTypeName;
                    PayForm.Dispose();
                    if (this.tipcard_id == 0) return;
                }

                if (this.terminal_model == vfu.TERMINAL_1)
                {
                    // The port number is the text after the first three characters of
                    // terminal_port, so "COM5" gives 5; a remainder that is not a byte value
                    // throws and lands in the catch below.
                    byte portnumber = byte.Parse(this.terminal_port.Substring(3));
                    ecr_handle ECR;
                    ECR = new ecr_handle();
                    // Each setup call returns nonzero on failure; the method then returns at once,
                    // with no message and before ShowDiscountBox runs.
                    int intReturnCode = ECR_SetPOSType(ref ECR, 1);
                    if (intReturnCode != 0) return;
                    intReturnCode = ECR_SetSerialParams(ref ECR, portnumber);
                    if (intReturnCode != 0) return;
                    intReturnCode = ECR_Init(ref ECR);
                    if (intReturnCode != 0) return;

                    request_info_t_ request_info;
                    response_info_t_ response_info;
                    request_info = new request_info_t_();
                    response_info = new response_info_t_();
                    // The amount is sent as a 12-wide string from vfu.DoubleToZeroString, with
                    // currency code 946, the ISO 4217 numeric code for the Romanian leu.
                    request_info.szAmount = vfu.DoubleToZeroString(this.total_plata, 12, false);
                    request_info.szCurrCode = "946";
                    request_info.szCurrName = "RON";

                    intReturnCode = ECR_SaleByCard(ref ECR, ref request_info, ref response_info, 180000);

                    // Approval needs three checks in order: the call returned 0, the terminal's
                    // ucRc is 0, and the bank host code is 00, Y1 or Y3; any other result only
                    // sets a status text and no receipt is printed.
                    if (intReturnCode == 0)
                    {
                        if (response_info.ucRc == 0)
                        {
                            if (response_info.szHostCode == "00" || response_info.szHostCode == "Y1" || response_info.szHostCode == "Y3")
                            {
                                lbl_prodcur_name.Text = "Plata CARD acceptata!";
                                this.PrintBon();
                            }
                            else
                            {
                                lbl_prodcur_name.Text = "Refuzat de banca!(" + response_info.szHostText + ")";
                            }
                        }
                        else
                        {
                            lbl_prodcur_name.Text = "ECR Error!";
                        }
                    }
                    else
                    {
                        lbl_prodcur_name.Text = "Eroare CARD! - Eroare generala";
                    }

                    // ECR_Free runs after every outcome of the sale call, approved or not.
                    ECR_Free(ref ECR);
                }
                else if (this.terminal_model == vfu.TERMINAL_2 && this.TerminalReady && this.total_plata > 0)
                {
                    // panel_card is placed and brought to the front as a waiting indicator, and
                    // DoEvents lets it paint before the blocking payment call; the same steps
                    // repeat in each terminal branch below.
                    panel_card.Location = new System.Drawing.Point(1, 341);
                    panel_card.BringToFront();
                    panel_card.Visible = true;
                    Application.DoEvents();
                    smart_payment = new ObneTra.SmartPayment(vfu);
                    string spresult = "";
                    string extracom = "";
                    // PosVanzare returns approval as a bool, with a result text in spresult for
                    // the failure label and extra text in extracom that is appended to payinfo on
                    // success.
                    bool thispayed = smart_payment.PosVanzare(this.total_plata, out spresult, out extracom);
                    if (thispayed)
                    {
                        lbl_prodcur_name.Text = "Plata CARD acceptata!";
                        this.payinfo += extracom;
                        this.PrintBon();
                    }
                    else
                    {
                        lbl_prodcur_name.Text = "Plata esuata! " + spresult;
                    }
                    panel_card.Visible = false;
                }
                else if (this.terminal_model == vfu.TERMINAL_M && this.TerminalReady && this.total_plata > 0)
                {
                    panel_card.Location = new System.Drawing.Point(1, 341);
                    panel_card.BringToFront();
                    panel_card.Visible = true;
                    Application.DoEvents();
                    // mpos is a shared form: action and Sell prepare it, ShowDialog runs the
                    // transaction modally, and TranzactionOk, cardNr and cardError are read only
                    // after the dialog closes.
                    mpos.action = "pay";
                    mpos.Sell((double)this.total_plata, false);
                    mpos.ShowDialog();
                    bool thispayed = mpos.TranzactionOk;
                    string carderino = mpos.cardNr;
                    string cardErrorino = mpos.cardError;
                    if (thispayed)
                    {
                        lbl_prodcur_name.Text = "Plata CARD acceptata!";
                        this.payinfo += carderino;
                        this.PrintBon();
                    }
                    else
                    {
                        lbl_prodcur_name.Text = "Plata esuata! " + cardErrorino;
                    }
                    panel_card.Visible = false;
                }
                else if (this.terminal_model == vfu.TERMINAL_V && this.TerminalReady && this.total_plata > 0)
                {
                    panel_card.Location = new System.Drawing.Point(1, 341);
                    panel_card.BringToFront();
                    panel_card.Visible = true;
                    Application.DoEvents();
                    // A new VivaWalletF is made per payment with the terminal address and port;
                    // its card number and message are copied out before Dispose.
                    ObneTra.VivaWalletF vw = new ObneTra.VivaWalletF(this.vfdbcon, vfu, terminal_ip, terminal_port);
                    bool thispayed = vw.Go2Pay(this.total_plata);
                    string carderino = vw.cardNr;
                    string cardErrorino = vw.posMessage;
                    vw.Dispose();
                    if (thispayed)
                    {
                        lbl_prodcur_name.Text = "Plata CARD acceptata!";
                        this.payinfo += carderino;
                        this.PrintBon();
                    }
                    else
                    {
                        lbl_prodcur_name.Text = "Plata esuata! " + cardErrorino;
                    }
                    panel_card.Visible = false;
                }
                else if (this.terminal_model == vfu.TERMINAL_P && this.TerminalReady && this.total_plata > 0)
                {
                    panel_card.Location = new System.Drawing.Point(1, 341);
                    panel_card.BringToFront();
                    panel_card.Visible = true;
                    Application.DoEvents();
                    ObneTra.PosLinkF lf = new ObneTra.PosLinkF(this.vfdbcon, vfu);
                    // PosLinkF.Go2Pay returns an int: negative means the link to the terminal was
                    // lost, 1 approved, 0 declined.
                    int thispayed = lf.Go2Pay(this.total_plata);
                    string carderino = lf.cardNr;
                    string cardErrorino = lf.posMessage;
                    lf.Dispose();

                    if (thispayed < 0)
                    {
                        // On a lost link the operator decides: Yes turns the result into 1 with
                        // the text "Aprobare manuala" and the receipt prints; No leaves it
                        // negative, so neither branch below runs and no status text is set.
                        System.Windows.Forms.DialogResult dialogResult = MessageBox.Show("Sa pierdut legatura cu POS-ul bancar! Tranzactia a fost procesata corect?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.Yes) { thispayed = 1; cardErrorino = "Aprobare manuala"; }
                    }


                    if (thispayed == 1)
                    {
                        lbl_prodcur_name.Text = "Plata CARD acceptata!";
                        this.payinfo += carderino;
                        this.PrintBon();
                    }
                    if (thispayed == 0)
                    {
                        lbl_prodcur_name.Text = "Plata esuata! " + cardErrorino;
                    }
                    panel_card.Visible = false;
                }
                else
                {
                    // Reached when no branch matches, including a configured terminal that is not
                    // ready or a total of zero; the receipt is printed with no card transaction.
                    this.PrintBon();
                }
                // Runs after every branch that completes, approved or not.
                this.ShowDiscountBox(false);
            }
            catch (System.Exception exceptie)
            {
                // Any exception, such as a bad port number or a failure inside a terminal helper,
                // is only logged.
                mylog.LogMessage("ERROR CASA:IncasareCard " + exceptie.ToString());
            }
        }
        #endregion

        #region CLICKURI_INCASARI
        private void btn_card_Click(object sender, System.EventArgs e)
        {
            // Payment buttons are blocked first; the drawer then opens whenever a drawer model is
            // set, whatever the card result was.
            this.BlockButoaneIncasare(true);
            this.IncasareCard();
            if (this.model_sertar != "") this.DeschideSertar();
        }

        private void btn_tichet_Click(object sender, EventArgs e)
        {
            this.GoIncasareTichet();
            if (this.model_sertar != "") this.DeschideSertar();
        }

        private void GoIncasareTichet()
        {
            // All four payment boxes are zeroed and the totals recomputed before switching to tab
            // page 3 with the ticket box selected for typing the ticket amount.
            frmTabPlata.box_card.Text = "0";
            frmTabPlata.box_numerar.Text = "0";
            frmTabPlata.box_cec.Text = "0";
            frmTabPlata.box_tichet.Text = "0";
            this.SetTotalLabels();
            this.SetTabPage(3);
            frmTabPlata.box_tichet.Focus();
            frmTabPlata.box_tichet.SelectAll();
        }
        #endregion
        #endregion
    }
}
