/*
 * A Windows Forms dialog that records a received supplier invoice or delivery document in
 * RECEPTIE_FACTURI and, when the user ticks the paid box, a matching payment row in PLATI. The
 * constructor fills the management, currency, payment-type and document-type lists from the
 * Firebird connection and the VFUtils helper, then resets the inputs. As the user types, change
 * handlers keep the derived fields in step: a foreign amount is converted to lei, the gross total
 * drives the default VAT box and the payment sum, and the invoice number feeds the payment text.
 * Both save buttons and the closing handler run SaveFacturaReceptionata and store its result code
 * in exitcode for the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ObneTra
{
    public partial class DalnoraReceptieFacturi : Form
    {
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;

        /// <summary>
        /// Guards the currency handlers: FillExchanges sets it to false while it fills the list, so
        /// selecting the default currency does not start a conversion. It goes back to true only
        /// when the fill succeeds, so after a failed fill the conversion handlers do nothing.
        /// </summary>
        private bool exchange_filled = true;
        /// <summary>
        /// Rate, currency code and foreign amount from the last ConvertesteInLei run;
        /// SaveFacturaReceptionata writes them as they stand, so with no foreign amount entered
        /// they stay empty and zero.
        /// </summary>
        private decimal exchange_rate = 0;
        private string exchange_name = "";
        private decimal exchange_brut = 0;

        /// <summary>
        /// Default VAT id and its rate, read in the constructor before ResetFields so the first
        /// box_brut_val_TextChanged already knows which VAT box to fill.
        /// </summary>
        private int def_tva_id = 0;
        private decimal def_tva_val = 0;
        /// <summary>
        /// Marks a field that failed validation; it is the same orange the designer gives
        /// box_brut_val.
        /// </summary>
        private Color ERRORCOLOR = Color.FromArgb(245, 128, 0);
        private Color NORMALCOLOR = Color.FromArgb(255, 255, 192);

        /// <summary>
        /// Set by the first failed check of a validation pass so only that field takes focus; each
        /// pass clears it at the start.
        /// </summary>
        private bool focussetonerror = false;

        /// <summary>
        /// Values the caller sets before calling PreLoadData, which copies them into the form.
        /// </summary>
        public DateTime pre_datafactura = DateTime.Now;
        public string pre_furnizor = "";
        public string pre_fact_seria = "";
        public string pre_fact_nr = "";
        public decimal pre_brutfactura = 0;

        /// <summary>
        /// Result of the last save attempt ("NR_OK", "NR_INCOMPLET", "ZEROERR", "ERRNRF" or empty
        /// after an exception), or "EXIT_NOSAVE" when the user declines to save on close.
        /// </summary>
        public string exitcode = "";

        public DalnoraReceptieFacturi(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;

            this.mylog = new vflog();

            // The order matters: every list must be filled and def_tva_val set before ResetFields,
            // because its SelectedIndex and Text assignments raise handlers that read them.
            this.FillGest();
            this.FillExchanges();

            this.def_tva_id = this.vfu.SET_DEFAUL_TVA();
            this.def_tva_val = this.vfu.GetValueTva(this.def_tva_id);

            this.FillTipPlata();

            combo_tip_doc.Items.Clear();
            combo_tip_doc.Items.Add(this.vfu.tip_doc_in_factura_intern);
            combo_tip_doc.Items.Add(this.vfu.tip_doc_in_factura_extern);
            combo_tip_doc.Items.Add(this.vfu.tip_doc_in_aviz_intern);
            combo_tip_doc.Items.Add(this.vfu.tip_doc_in_aviz_extern);
            combo_tip_doc.Items.Add(this.vfu.tip_doc_in_bon_fiscal);
            combo_tip_doc.Items.Add(this.vfu.tip_doc_in_borderou);
            combo_tip_doc.Items.Add(this.vfu.tip_doc_in_consignatie);

            // The payment box starts unticked, so this shrinks the window to the invoice column
            // only.
            this.ShowPlataWindow();

            this.ResetFields();
        }

        private void LoadFields()
        {

        }

        /// <summary>
        /// Setting box_brut_val to "0" raises box_brut_val_TextChanged, which resets the default
        /// VAT box and the payment sum. Choosing index 0 raises combo_tip_doc_SelectedIndexChanged,
        /// which shows or hides the currency fields. Series, discount and dates are left as they
        /// are.
        /// </summary>
        private void ResetFields()
        {
            this.combo_furnizor.Text = "";

            this.box_nr_factura.Text = "";

            this.box_brut_val.Text = "0";
            this.box_tva_9.Text = "0";
            this.box_tva_19.Text = "0";
            this.box_tva_5.Text = "0";

            this.combo_tip_doc.SelectedIndex = 0;

            this.box_document_seria.Text = "";
            this.box_document_nr.Text = "";
        }

        /// <summary>
        /// Call after setting the pre_ fields. Each assignment raises its own handlers: the issue
        /// date also moves the due date and the payment text, and the gross value recomputes VAT.
        /// Supplier, series and number are then locked, and the form is forced to close after a
        /// successful save.
        /// </summary>
        public void PreLoadData()
        {
            this.dt_dataemiterii.Value = pre_datafactura;
            // Set again after dt_dataemiterii_ValueChanged has already copied the date, so the due
            // date also holds when the issue date value does not change and no event fires.
            this.dt_scadenta.Value = pre_datafactura;

            this.combo_furnizor.Text = pre_furnizor;
            this.box_brut_val.Text = pre_brutfactura.ToString();
            this.box_seria.Text = pre_fact_seria;
            this.box_nr_factura.Text = pre_fact_nr;

            this.combo_furnizor.Enabled = false;
            this.box_nr_factura.Enabled = false;
            this.box_seria.Enabled = false;
            this.check_close_after_exit.Checked = true;
            this.check_close_after_exit.Enabled = false;
        }

        /// <summary>
        /// Loads the currency codes sorted by code and selects the one whose id equals the
        /// configured default, or the first when there is no match. On an empty table the
        /// SelectedIndex assignment throws, the error is logged, and exchange_filled stays false.
        /// </summary>
        private void FillExchanges()
        {
            try
            {
                exchange_filled = false;

                int defexchange_id = this.vfu.SET_default_exchange();

                this.combo_moneda.Items.Clear();

                IDbCommand dbcmd = this.vfdbcon.CreateCommand();
                string CommandText = "SELECT ID,PRESCURTARE FROM VALUTE ORDER BY PRESCURTARE";
                dbcmd.CommandText = CommandText;
                IDataReader reader = dbcmd.ExecuteReader();
                int selected_index = 0;
                // Counts every row read, including those skipped for a null ID, and the match
                // index comes from this counter.
                int crc_index = 0;
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        int crcid = reader.GetInt32(0);
                        string crcprescurtare = reader.GetString(1);

                        this.combo_moneda.Items.Add(crcprescurtare);

                        if (crcid == defexchange_id) { selected_index = crc_index; }
                    }
                    crc_index++;
                }
                this.combo_moneda.SelectedIndex = selected_index;
                // clean up
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();

                this.exchange_filled = true;
            }
            catch (Exception fex)
            {
                this.mylog.LogMessage("FacturaNoua::FillExchanges" + fex.ToString());
            }
        }

        /// <summary>
        /// Returns the largest RECEPTIE_FACTURI id plus one: 1 for an empty table, 0 if the query
        /// fails.
        /// </summary>
        private int GetNextReceptie()
        {
            int nr = 0;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand dbcmd = this.vfdbcon.CreateCommand();

                dbcmd.CommandText = "SELECT max(ID) FROM RECEPTIE_FACTURI";
                IDataReader reader = dbcmd.ExecuteReader(CommandBehavior.SingleRow);
                int maxid = 0;
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        maxid = reader.GetInt32(0);
                    }
                }
                nr = maxid + 1;
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();
            }
            catch (Exception fex)
            {
                this.mylog.LogMessage("ReceptieFacturi::GetNextReceptie" + fex.ToString());
            }
            return nr;
        }

        private void toolStripButton_receptie_noua_Click(object sender, EventArgs e)
        {
            this.ResetFields();
        }

        private void toolStripButton_salvare_Click(object sender, EventArgs e)
        {
            string result = this.SaveFacturaReceptionata();
            this.exitcode = result;

            if (result == "NR_OK")
            {
                if (this.check_close_after_exit.Checked)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Validates the inputs, derives the totals and inserts one RECEPTIE_FACTURI row, then
        /// records the payment when the paid box is ticked. Parse failures in the money boxes leave
        /// that value at zero; only the discount, the invoice number and the supplier are reported
        /// as missing. Returns "NR_OK" after the insert, "NR_INCOMPLET" when validation fails,
        /// "ZEROERR" or "ERRNRF" when the user cancels at a confirmation, and an empty string when
        /// an exception is caught.
        /// </summary>
        private string SaveFacturaReceptionata()
        {
            string externsql = "";
            string returncode = "";
            string ERRORMSG = "";

            this.focussetonerror = false;

            decimal totalbrut = 0;
            decimal totalnet = 0;
            decimal totaltva = 0;
            // Never assigned after this line, so TVA_0 is always stored as 0.
            decimal totaltva_0 = 0;
            decimal totaltva_9 = 0;
            decimal totaltva_19 = 0;
            decimal totaltva_5 = 0;
            string tip_document = "";
            decimal discount_total_value = 0;
            decimal discount_procent = 0;
            
            try
            {
                try
                {
                    totalbrut = decimal.Parse(this.box_brut_val.Text);
                }
                catch (Exception)
                {
                }

                try
                {
                    totaltva_9 = decimal.Parse(this.box_tva_9.Text);
                }
                catch (Exception)
                {
                }

                try
                {
                    totaltva_19 = decimal.Parse(this.box_tva_19.Text);
                }
                catch (Exception)
                {
                }

                try
                {
                    totaltva_5 = decimal.Parse(this.box_tva_5.Text);
                }
                catch (Exception)
                {
                }

                // Example: a gross of 119 with 19 in box_tva_19 and 0 elsewhere gives a VAT of 19
                // and a net of 100.
                totaltva = totaltva_19 + totaltva_9 + totaltva_5;
                totalnet = totalbrut - totaltva;

                try
                {
                    // An empty or non-numeric box throws here and is reported as a missing
                    // discount; a negative value is turned positive.
                    discount_total_value = decimal.Parse(this.box_discount.Text);

                    if(discount_total_value < 0)
                    {
                        discount_total_value = 0 - discount_total_value;
                    }

                    if(totalnet != 0)
                    {
                        // The percentage is taken against the net before the discount: a net of
                        // 100 with a discount of 10 gives 10*100/110 = 9.0909 after rounding to
                        // four places.
                        discount_procent = Math.Round((discount_total_value * 100) / (totalnet + discount_total_value), 4);
                    }
                }
                catch (Exception)
                {
                    if (ERRORMSG != "") { ERRORMSG += ", "; }
                    ERRORMSG += "Valoare discont";
                    this.box_discount.BackColor = this.ERRORCOLOR;
                    if (!this.focussetonerror) { this.box_discount.Focus(); this.focussetonerror = true; }
                }

                // Quotes and spaces are removed from the series; the number only has its quotes
                // turned into spaces.
                string factura_serie = this.box_seria.Text.Replace("'","").Replace(" ", "");
                string factura_numar = this.box_nr_factura.Text;
                factura_numar = factura_numar.Replace("'", " ");
                factura_numar = factura_numar.Replace(" ", " ");
                // Only the number is checked; the series may be empty, which yields a stored value
                // such as " 123".
                if (factura_numar.Length < 1)
                {
                    if (ERRORMSG != "") { ERRORMSG += ", "; }
                    ERRORMSG += "Numar factura";
                    this.box_nr_factura.BackColor = this.ERRORCOLOR;
                    if (!this.focussetonerror) { this.box_nr_factura.Focus(); this.focussetonerror = true; }
                }
                else
                {
                    this.box_nr_factura.BackColor = this.NORMALCOLOR;
                }

                factura_numar = factura_serie + " " + factura_numar;

                // A lookup result of zero or less counts as an unknown supplier. No field takes
                // focus here, but the flag is still set so later checks do not move focus.
                string numefurnizor = combo_furnizor.Text;
                int furnizorid = this.vfu.GetIdDistribuitor(numefurnizor);
                if (furnizorid <= 0)
                {
                    if (ERRORMSG != "") { ERRORMSG += ", "; }
                    ERRORMSG += "Furnizor";
                    this.combo_furnizor.BackColor = this.ERRORCOLOR;
                    if (!this.focussetonerror) { this.focussetonerror = true; }
                }
                else
                {
                    this.combo_furnizor.BackColor = this.NORMALCOLOR;
                }

                int angajatid = this.vfu.loggeduserid;

                // Maps the chosen item to a four-letter type code by comparing it with each
                // VFUtils label in turn; when none matches the code stays empty, and when two
                // labels are equal the later test wins.
                if (this.combo_tip_doc.SelectedItem.ToString() == this.vfu.tip_doc_in_factura_intern) { tip_document = "FAIN"; }
                if (this.combo_tip_doc.SelectedItem.ToString() == this.vfu.tip_doc_in_factura_extern) { tip_document = "FAEX"; }

                if (this.combo_tip_doc.SelectedItem.ToString() == this.vfu.tip_doc_in_aviz_intern) { tip_document = "AVIN"; }
                if (this.combo_tip_doc.SelectedItem.ToString() == this.vfu.tip_doc_in_aviz_extern) { tip_document = "AVEX"; }

                if (this.combo_tip_doc.SelectedItem.ToString() == this.vfu.tip_doc_in_bon_fiscal) { tip_document = "BFIN"; }
                if (this.combo_tip_doc.SelectedItem.ToString() == this.vfu.tip_doc_in_borderou) { tip_document = "BOIN"; }
                if (this.combo_tip_doc.SelectedItem.ToString() == this.vfu.tip_doc_in_consignatie) { tip_document = "COIN"; }

                if (ERRORMSG != "")
                {
                    returncode = "NR_INCOMPLET";
                    MessageBox.Show("Va rugam sa completati urmatoarele câmpuri:" + ERRORMSG, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // A zero gross total, including one that failed to parse, is saved only after
                    // the user confirms it.
                    if (totalbrut == (decimal)0)
                    {
                        if (MessageBox.Show("Valoarea totala a facturii este zero?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return "ZEROERR";
                        }
                    }

                    // Throws when the management list is empty; the outer catch then shows the
                    // error and nothing is saved.
                    int gestiuneaid = this.vfu.GetIdCategorie(this.combo_gest.SelectedItem.ToString(), true);
                    
                    // When the supplier already has invoices under this number, answering Yes
                    // stores it with a count suffix: one earlier entry for "AB 123" gives "AB
                    // 123_2".
                    int existafactura_total = this.vfu.EsteFacturaReceptionata(factura_numar,furnizorid);
                    if (existafactura_total > 0)
                    {
                        if (MessageBox.Show("ATENTIE! Aveti deja receptionata acest numar de factura! Ati introdus corect numarul facturii? ", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return "ERRNRF";
                        }
                        else
                        {
                            //daca a apasat pe YES totusi sa faca acest brand new si special numar
                            int existafacturat_total_plus_one = existafactura_total + 1;
                            factura_numar = factura_numar + "_" + existafacturat_total_plus_one;
                        }
                    }

                    //receptieid
                    FirebirdSql.Data.FirebirdClient.FbCommand dbcmd = this.vfdbcon.CreateCommand();

                    // The new id is the current maximum plus one, or 1 on an empty table, read
                    // just before the insert.
                    dbcmd.CommandText = "SELECT max(ID) FROM RECEPTIE_FACTURI";
                    IDataReader reader = dbcmd.ExecuteReader(CommandBehavior.SingleRow);
                    int maxid = 0;
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                        {
                            maxid = reader.GetInt32(0);
                        }
                    }
                    int receptieid = maxid + 1;
                    reader.Close();
                    reader.Dispose();
                    dbcmd.Dispose();

                    // Every value except the invoice number is written into the statement text;
                    // the number goes in as the @nr_factura parameter. ACHITAT starts as 'NO' and
                    // only PlataFactura sets it to 'YES'. The exchange fields come from the last
                    // ConvertesteInLei run.
                    externsql = "INSERT INTO RECEPTIE_FACTURI(ID, NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,ANGAJAT,TOTAL_CU_TVA, ACHITAT, TVA_DEDUCTIBIL,TVA_0,TVA_9,TVA_19,TVA_5,TIP_DOCUMENT,SCADENTA,GEST_ID,EXCHANGE_NAME,EXCHANGE_RATE,EXCHANGE_BRUT,DISCOUNT_VAL,DISCOUNT_SUT) VALUES (";
                    externsql = externsql + receptieid + ",'',@nr_factura,'" + dt_dataemiterii.Value.ToString(this.vfu.dbdateformat) + "'," + furnizorid + "," + angajatid + "," + totalbrut + ",'NO'," + totaltva + "," + totaltva_0 + "," + totaltva_9 + "," + totaltva_19 + "," + totaltva_5 + ",'" + tip_document + "','" + dt_scadenta.Value.ToString(this.vfu.dbdateformat) + "'," + gestiuneaid + ",'" + exchange_name + "'," + exchange_rate + "," + this.exchange_brut + "," + discount_total_value + "," + discount_procent + ")";
                    
                    FirebirdSql.Data.FirebirdClient.FbCommand dbcmdx = this.vfdbcon.CreateCommand();
                    dbcmdx.CommandText = externsql;
                    dbcmdx.Parameters.AddWithValue("@nr_factura", factura_numar);
                    dbcmdx.ExecuteNonQuery();
                    dbcmdx.Dispose();

                    returncode = "NR_OK";

                    string mesaj_of_results = "Receptie salvata cu succes!";
                    if (discount_procent != 0)
                    {
                        mesaj_of_results = mesaj_of_results + " Valoare discountului aplicat produselor de pe receptie va fi de " + discount_procent + "%";
                    }

                    MessageBox.Show(mesaj_of_results, "Succes", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // The receipt row is already stored at this point, so a payment that fails or
                    // is cancelled inside PlataFactura leaves the receipt saved as unpaid, and the
                    // result is still "NR_OK".
                    if (this.check_factura_e_platita.Checked)
                    {
                        this.PlataFactura(receptieid);
                    }
                    
                    // Clearing the invoice number here keeps DalnoraReceptieFacturi_FormClosing from
                    // asking to save again when the save handlers call Close afterwards.
                    this.ResetFields();
                    
                }
            }
            catch (Exception fex)
            {
                this.mylog.LogMessage("NotaReceptie::saveFACTURA: (" + externsql + ")" + fex.ToString());
                MessageBox.Show("A aparut o eroare: " + fex.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return returncode;
        }

        /// <summary>
        /// Finds the RECEPTIE row with this document number and deletes the RECEPTIE_FACTURI row
        /// with the same id. With no match the id stays -1 and the delete uses it. Returns false
        /// only when an exception is caught.
        /// </summary>
        private bool DeleteNotaReceptie(string nr_document)
        {
            bool success = false;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand dbcmd = this.vfdbcon.CreateCommand();
                dbcmd.CommandText = "SELECT ID FROM RECEPTIE WHERE NR_DOCUMENT=@nr_document";
                dbcmd.Parameters.AddWithValue("@nr_document", nr_document);
                IDataReader reader = dbcmd.ExecuteReader(CommandBehavior.SingleRow);
                int selectedprod = -1;
                if (reader.Read())
                {
                    selectedprod = reader.GetInt32(0); ;
                }
                // clean up
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();

                FirebirdSql.Data.FirebirdClient.FbCommand dbcmd2 = this.vfdbcon.CreateCommand();
                dbcmd2.CommandText = "DELETE FROM RECEPTIE_FACTURI WHERE ID=" + selectedprod ;
                dbcmd2.ExecuteNonQuery();
                dbcmd2.Dispose();

                success = true;
            }
            catch (Exception fex)
            {
                this.mylog.LogMessage("NotaReceptie::DeleteNotaReceptie" + fex.ToString());
            }
            return success;
        }
        /// <summary>
        /// Does the same as the toolbar save button: store the result, and close on success when
        /// the close box is ticked.
        /// </summary>
        private void btn_salvare_Click(object sender, EventArgs e)
        {
            string result = SaveFacturaReceptionata();
            this.exitcode = result;
            if (result == "NR_OK")
            {
                if (this.check_close_after_exit.Checked)
                {
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Converts the foreign amount into lei and writes the result to box_brut_val, whose change
        /// handler then recomputes VAT and the payment sum. The three exchange fields are cleared
        /// first, so a failed run leaves them empty and zero. An empty or non-numeric amount makes
        /// the parse throw, and the catch empties the box.
        /// </summary>
        private void ConvertesteInLei()
        {
            this.exchange_name = "";
            this.exchange_rate = 0;
            this.exchange_brut = 0;
            try
            {
                this.exchange_brut = Decimal.Parse(this.box_euro.Text);
                if (this.box_euro.Text != "")
                {
                    this.exchange_name = this.combo_moneda.SelectedItem.ToString().ToUpper();
                    // The rate is looked up for the chosen currency on the invoice issue date, not
                    // on the current date.
                    this.exchange_rate = vfu.GetCursValutar(this.exchange_name, this.dt_dataemiterii.Value);

                    this.lbl_curs.Text = "1 " + this.exchange_name + "=" + this.exchange_rate + " LEI" + Environment.NewLine + "la: " + this.dt_dataemiterii.Value.ToString(vfu.clientdateformat);

                    decimal converted_value = this.exchange_rate * this.exchange_brut;
                    // Example: 3 units at a rate of 4.9755 give 14.9265, which rounds to 14.93; a
                    // midpoint such as 14.925 rounds to 14.93, away from zero.
                    converted_value = Math.Round(converted_value, 2, MidpointRounding.AwayFromZero);

                    this.box_brut_val.Text = converted_value.ToString();
                }
                else
                {
                    this.exchange_name = "";
                    this.exchange_rate = 0;
                    this.exchange_brut = 0;
                }
                // Lets the window repaint the new rate label and total before the handler returns.
                Application.DoEvents();
            }
            catch (Exception)
            {
                this.box_euro.Text = "";
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButton_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Prompts only when the invoice number box has text; after a successful save ResetFields
        /// empties it, so the Close call made inside this handler does not prompt again. Cancel is
        /// never set, so the form closes whatever the save returns.
        /// </summary>
        private void DalnoraReceptieFacturi_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.box_nr_factura.Text != "")
            {
                if (MessageBox.Show("Doriti salvarea datelor curente inaintea inchiderii?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    string result = this.SaveFacturaReceptionata();
                    this.exitcode = result; 
                    if (result == "NR_OK")
                    {
                        if (this.check_close_after_exit.Checked)
                        {
                            this.Close();
                        }
                    }
                }
                else
                {
                    this.exitcode = "EXIT_NOSAVE";
                }
            }
        }

        /// <summary>
        /// Fills the management list with the top-level product groups (PARENT = 0) in name order
        /// and shows a null name as "N/A". The first entry is selected; on an empty table that
        /// assignment throws and the error is logged.
        /// </summary>
        private void FillGest()
        {
            try
            {
                this.combo_gest.Items.Clear();

                FirebirdSql.Data.FirebirdClient.FbCommand dbcmd = this.vfdbcon.CreateCommand();
                string CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
                dbcmd.CommandText = CommandText;
                IDataReader reader = dbcmd.ExecuteReader();
                while (reader.Read())
                {
                    string denum_grupa = "N/A";
                    if (!reader.IsDBNull(0)) { denum_grupa = reader.GetString(0); }
                    this.combo_gest.Items.Add(denum_grupa);
                }
                // clean up
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();
                this.combo_gest.SelectedIndex = 0;
            }
            catch (Exception fex)
            {
                this.mylog.LogMessage("receptie facturi:FillGest:" + fex.ToString());
            }
        }

        private void check_factura_e_platita_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowPlataWindow();
        }

        /// <summary>
        /// The payment group sits at x = 309, so a width of 685 shows it beside the invoice fields
        /// and 324 cuts it off.
        /// </summary>
        private void ShowPlataWindow()
        {
            if (this.check_factura_e_platita.Checked)
            {
                this.groupBox_plata.Visible = true;
                this.Width = 685;
            }
            else
            {
                this.groupBox_plata.Visible = false;
                this.Width = 324;
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Lists the active payment types in id order and selects the configured default, or the
        /// first row when no id matches. The index starts at -1 and is raised before each use, so
        /// the first row is 0. With no rows the user is told to add a payment type and nothing is
        /// selected.
        /// </summary>
        private void FillTipPlata()
        {
            try
            {
                int modplataid = this.vfu.SET_default_plata();
                this.combo_mod_plata.Items.Clear();
                FirebirdSql.Data.FirebirdClient.FbCommand dbcmd = this.vfdbcon.CreateCommand();
                dbcmd.CommandText = "SELECT ID,DENUMIRE FROM TIP_PLATA WHERE STATUS='OK' ORDER BY ID";
                IDataReader reader = dbcmd.ExecuteReader();
                int index = -1;
                int selectedindex = 0;
                bool test = false;
                while (reader.Read())
                {
                    index++;
                    test = true;
                    int id = reader.GetInt32(0);
                    string numetipplata = reader.GetString(1);
                    this.combo_mod_plata.Items.Add(numetipplata);

                    if(modplataid == id){ selectedindex = index; }
                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();

                if (test)
                {
                    this.combo_mod_plata.SelectedIndex = selectedindex;
                }
                else
                {
                    MessageBox.Show("Nu nici o modalitate de plata introdusa! Va rugam sa introduceti o modalitate de plata noua!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception fex)
            {
                this.mylog.LogMessage("ReceptieFacturi::FillTipPlata" + fex.ToString());
            }
        }

        /// <summary>
        /// Records a payment for the receipt with this id, using the payment-group fields. The sum,
        /// the payment text and the receipt number are required; the receipt series may be empty.
        /// Each failed check colours its box and only the first takes focus. A sum that does not
        /// parse as a decimal stops the method with a message, and so does a duplicate receipt the
        /// user rejects; in both cases the receipt stays unpaid.
        /// </summary>
        private void PlataFactura(int docId)
        {
            string ERRORMSG = "";
            this.focussetonerror = false;

            string docFurnizor = this.combo_furnizor.Text;
            int furnizorId = this.vfu.GetIdDistribuitor(docFurnizor);

            // This box is filled by box_brut_val_TextChanged with the raw gross text, so it
            // matches the invoice total unless that text does not parse.
            string suma = this.box_suma.Text;
            if (suma.Length < 1)
            {
                if (ERRORMSG != "") { ERRORMSG += ", "; }
                ERRORMSG += "Suma";
                this.box_suma.BackColor = this.ERRORCOLOR;
                if (!this.focussetonerror) { this.box_suma.Focus(); this.focussetonerror = true; }
            }
            else
            {
                this.box_suma.BackColor = this.NORMALCOLOR;
            }

            string nr_factura = this.box_nr_fact.Text;
            if (nr_factura.Length < 1)
            {
                if (ERRORMSG != "") { ERRORMSG += ", "; }
                ERRORMSG += "Nr. factura";
                this.box_nr_fact.BackColor = this.ERRORCOLOR;
                if (!this.focussetonerror) { this.box_nr_fact.Focus(); this.focussetonerror = true; }
            }
            else
            {
                this.box_nr_fact.BackColor = this.NORMALCOLOR;
            }

            string chit_nr = this.box_document_nr.Text;
            string chit_serie = this.box_document_seria.Text;
            if (chit_nr == "")
            {
                if (ERRORMSG != "") { ERRORMSG += ", "; }
                ERRORMSG += "Nr. chitanta";
                this.box_document_nr.BackColor = this.ERRORCOLOR;
                if (!this.focussetonerror) { this.box_document_nr.Focus(); this.focussetonerror = true; }
            }
            else
            {
                this.box_document_nr.BackColor = this.NORMALCOLOR;
            }

            // Reads the item at the selected index, so at least one payment type must be selected.
            int modplataid = this.vfu.GetTipPlataId(this.combo_mod_plata.Items[this.combo_mod_plata.SelectedIndex].ToString());

            if (ERRORMSG != "")
            {
                MessageBox.Show("Va rugam sa completati urmatoarele câmpuri:" + ERRORMSG, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            bool ERR_SUMA = false;
            decimal decsuma = 0;
            try
            {
                decsuma = Decimal.Parse(suma);
            }
            catch (Exception)
            {
                ERR_SUMA = true;
            }
            if (ERR_SUMA)
            {
                MessageBox.Show("Suma trebue sa contina doar cifre si .!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // The currency comes from the label text, which the designer sets to "Lei"; an
                // unknown code falls back to the local currency id.
                string valuta = this.lbl_moneda.Text;

                int exchangeid = this.vfu.GetExchangeId(valuta);
                if (exchangeid == -1)
                {
                    exchangeid = this.vfu.exchange_local_id;
                }

                bool verifica_chitantist = false;
                // Answering Yes to the duplicate prompt clears the flag and lets the payment be
                // saved anyway; answering No skips the insert without another message.
                if (ChitantaExista(chit_serie, chit_nr, furnizorId))
                {
                    verifica_chitantist = true;
                    if (MessageBox.Show("Documentul de plata cu acest numar exista deja! \nEste corect introdusa seria si numarul?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        verifica_chitantist = false;
                    }
                }

                if (!verifica_chitantist)
                {
                    DateTime chit_date = this.dt_chitanta.Value;

                    FirebirdSql.Data.FirebirdClient.FbCommand dbcmd = this.vfdbcon.CreateCommand();

                    dbcmd.CommandText = "SELECT max(ID) FROM PLATI";
                    IDataReader reader = dbcmd.ExecuteReader(CommandBehavior.SingleRow);
                    int maxid = 0;
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                        {
                            maxid = reader.GetInt32(0);
                        }
                    }
                    int platiid = maxid + 1;
                    reader.Close();
                    reader.Dispose();
                    dbcmd.Dispose();

                    // Stored in NR_FACTURA as "receipt id;sum", for example "57;119.00", which
                    // ties the payment row to the receipt row.
                    string extmode = docId + ";" + decsuma;

                    // The payment text, receipt number and series go in as parameters; the rest is
                    // written into the statement text, including the payment type id in EXT_MODE.
                    // The date uses the long database format, unlike the receipt insert.
                    string instrquery = "INSERT INTO PLATI(ID, DATA_INC, SUMA_REP,SUMA,CHITANTA,CLIENT_ID,NR_FACTURA,ANGAJAT_ID,EXCHANGE_ID,SERIA,EXT_MODE) VALUES (" + platiid + ",'" + chit_date.ToString(this.vfu.dblongdateformat) + "'" + ",@suma_rep," + decsuma + ",@chitanta," + furnizorId + ",'" + extmode + "'," + this.vfu.loggeduserid + "," + exchangeid + ",@seria," + modplataid + ")";

                    FirebirdSql.Data.FirebirdClient.FbCommand dbcmd2 = this.vfdbcon.CreateCommand();
                    dbcmd2.CommandText = instrquery;
                    dbcmd2.Parameters.AddWithValue("@suma_rep", nr_factura);
                    dbcmd2.Parameters.AddWithValue("@chitanta", chit_nr);
                    dbcmd2.Parameters.AddWithValue("@seria", chit_serie);
                    dbcmd2.ExecuteNonQuery();
                    dbcmd2.Dispose();

                    // Runs only after the payment insert succeeds, marking the receipt as paid.
                    FirebirdSql.Data.FirebirdClient.FbCommand dbcmd_updateinc = this.vfdbcon.CreateCommand();
                    dbcmd_updateinc.CommandText = "UPDATE RECEPTIE_FACTURI SET ACHITAT='YES' WHERE ID=" + docId;
                    dbcmd_updateinc.ExecuteNonQuery();
                    dbcmd_updateinc.Dispose();

                    MessageBox.Show("Plata facturii a fost inregistrata cu succes!", "Succes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception fex)
            {
                this.mylog.LogMessage("PlatiFacturiReceptionate::Save" + fex.ToString());
                MessageBox.Show("Plata facturii nu a fost inregistrata: " + fex.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Finds the first PLATI row with this receipt series, number and supplier and deletes it
        /// by id. With no match the delete uses -1. Returns false only when an exception is caught.
        /// </summary>
        private bool DeleteChitanta(string serie_chit, string nr_chit, int furnizor)
        {
            bool success = false;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand dbcmd = this.vfdbcon.CreateCommand();
                dbcmd.CommandText = "SELECT ID FROM PLATI WHERE CHITANTA=@chitanta AND SERIA=@seria AND CLIENT_ID=" + furnizor;
                dbcmd.Parameters.AddWithValue("@chitanta", nr_chit);
                dbcmd.Parameters.AddWithValue("@seria", serie_chit);
                IDataReader reader = dbcmd.ExecuteReader(CommandBehavior.SingleRow);
                int selectedsid = -1;
                if (reader.Read())
                {
                    selectedsid = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();

                dbcmd = this.vfdbcon.CreateCommand();
                dbcmd.CommandText = "DELETE FROM PLATI WHERE ID=" + selectedsid;
                dbcmd.ExecuteNonQuery();
                dbcmd.Dispose();

                success = true;
            }
            catch (Exception fex)
            {
                this.mylog.LogMessage("ReceptieFacturi::DeleteChitanta" + fex.ToString());
            }
            return success;
        }
        /// <summary>
        /// True when any PLATI row has this series, number and supplier id; false when there is no
        /// row or the query fails.
        /// </summary>
        private bool ChitantaExista(string seria_chitanta, string nr_chitanta,int furnizor)
        {
            bool success = false;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand dbcmd = this.vfdbcon.CreateCommand();
                string CommandText = "SELECT ID FROM PLATI WHERE CHITANTA=@chitanta AND SERIA=@seria AND CLIENT_ID=" + furnizor;
                dbcmd.CommandText = CommandText;
                dbcmd.Parameters.AddWithValue("@chitanta", nr_chitanta);
                dbcmd.Parameters.AddWithValue("@seria", seria_chitanta);
                IDataReader reader = dbcmd.ExecuteReader(CommandBehavior.SingleRow);
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        success = true;
                    }
                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();
            }
            catch (Exception fex)
            {
                this.mylog.LogMessage("ReceptieFacturi::ChitantaExista" + fex.ToString());
            }
            return success;
        }

        /// <summary>
        /// When the invoice doubles as the receipt, each edit copies the invoice number and date
        /// into the receipt fields and clears the series. The payment text is rebuilt each time.
        /// </summary>
        private void box_nr_factura_TextChanged(object sender, EventArgs e)
        {
            if (this.check_factura_e_si_chitanta.Checked)
            {
                this.dt_chitanta.Value = this.dt_dataemiterii.Value;
                this.box_document_seria.Text = "";
                this.box_document_nr.Text = this.box_nr_factura.Text;
            }
            this.box_nr_fact.Text = "Cval. " + this.box_nr_factura.Text + " din " + this.dt_dataemiterii.Value.ToString(vfu.clientdateformat);
        }

        /// <summary>
        /// Copies only when the box becomes ticked; unticking leaves the copied values in place.
        /// </summary>
        private void check_factura_e_si_chitanta_CheckedChanged(object sender, EventArgs e)
        {
            if (this.check_factura_e_si_chitanta.Checked)
            {
                this.dt_chitanta.Value = this.dt_dataemiterii.Value;
                this.box_document_seria.Text = "";
                this.box_document_nr.Text = this.box_nr_factura.Text;
            }
        }

        /// <summary>
        /// Keeps the due date equal to the issue date after every change, so a different due date
        /// must be picked after the issue date. The payment text built here has the word "factura"
        /// after "Cval.", which the number handler leaves out.
        /// </summary>
        private void dt_dataemiterii_ValueChanged(object sender, EventArgs e)
        {
            this.box_nr_fact.Text = "Cval. factura " + this.box_nr_factura.Text + " din " + this.dt_dataemiterii.Value.ToString(vfu.clientdateformat);

            this.dt_scadenta.Value = dt_dataemiterii.Value;
        }

        /// <summary>
        /// Both currency handlers convert only once FillExchanges has finished, so filling the list
        /// does not trigger a conversion.
        /// </summary>
        private void combo_moneda_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.exchange_filled)
            {
                this.ConvertesteInLei();
            }
        }

        private void box_euro_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.exchange_filled)
            {
                this.ConvertesteInLei();
            }
        }

        /// <summary>
        /// Recomputes only the VAT box that matches the default rate (19, 9 or 5) through VFUtils.
        /// With any other default rate no VAT box changes. Text that does not parse counts as 0.
        /// </summary>
        private void box_brut_val_TextChanged(object sender, EventArgs e)
        {
            try
            {
                decimal brut = 0;
                try
                {
                    brut = decimal.Parse(this.box_brut_val.Text);
                }
                catch (Exception)
                {
                }

                if (this.def_tva_val == 19)
                {
                    decimal _tva_19 = this.vfu.CALC_GetTvaValueFromBrut(brut, 19);
                    this.box_tva_19.Text = _tva_19.ToString();
                }

                if (this.def_tva_val == 9)
                {
                    decimal _tva_9 = this.vfu.CALC_GetTvaValueFromBrut(brut, 9);
                    this.box_tva_9.Text = _tva_9.ToString();
                }

                if (this.def_tva_val == 5)
                {
                    decimal _tva_5 = this.vfu.CALC_GetTvaValueFromBrut(brut, 5);
                    this.box_tva_5.Text = _tva_5.ToString();
                }

                // Copies the text as typed, not the parsed value, so PlataFactura parses it again.
                this.box_suma.Text = this.box_brut_val.Text;
            }
            catch (Exception fex)
            {
                this.mylog.LogMessage("ReceptieFacturi::box_brut_val_TextChanged" + fex.ToString());
            }
        }

        private void box_brut_val_Enter(object sender, EventArgs e)
        {
            this.box_brut_val.SelectAll();
        }

        private void box_tva_24_Enter(object sender, EventArgs e)
        {
            this.box_tva_19.SelectAll();
        }

        private void box_tva_9_Enter(object sender, EventArgs e)
        {
            this.box_tva_9.SelectAll();
        }

        /// <summary>
        /// Only external invoices and external delivery notes show the foreign amount, the currency
        /// list and the rate. The red background moves to the box the user is expected to fill.
        /// </summary>
        private void combo_tip_doc_SelectedIndexChanged(object sender, EventArgs e)
        {
            string tip_doc = this.combo_tip_doc.SelectedItem.ToString();
            if (tip_doc == this.vfu.tip_doc_in_factura_extern || tip_doc == this.vfu.tip_doc_in_aviz_extern)
            {
                this.box_euro.Visible = true;
                this.combo_moneda.Visible = true;
                this.lbl_curs.Visible = true;

                this.box_brut_val.BackColor = Color.White;
                this.box_euro.BackColor = Color.Red;
            }
            else
            {
                this.box_euro.Visible = false;
                this.combo_moneda.Visible = false;
                this.lbl_curs.Visible = false;

                this.box_brut_val.BackColor = Color.Red;
                this.box_euro.BackColor = Color.White;
            }
        }

        private void check_close_after_exit_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Return, Down and Up take the highlighted suggestion as the supplier, and Return also
        /// moves on to the gross value; with nothing highlighted the NullReferenceException is
        /// caught and logged. Any other key searches suppliers by the current text and opens the
        /// list when there are matches.
        /// </summary>
        private void combo_furnizor_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    this.combo_furnizor.Text = this.combo_furnizor.SelectedItem.ToString();
                    if (e.KeyCode == Keys.Return)
                    {
                        this.box_brut_val.Focus();
                    }
                }
                else
                {
                    string feedtxt = this.combo_furnizor.Text;
                    // The waiting picture is shown and DoEvents lets it paint before the search
                    // blocks the UI thread.
                    this.pb_f.Visible = true;
                    Application.DoEvents();
                    List<string> results = this.vfu.SearchFurnizor(feedtxt);
                    if (results.Count > 0)
                    {
                        this.combo_furnizor.DataSource = results;
                        this.combo_furnizor.DroppedDown = true;
                    }
                    else
                    {
                        this.combo_furnizor.DroppedDown = false;
                    }
                    // The typed text is written back and the caret put at its end, since replacing
                    // the data source can change the text; typing then continues where it left
                    // off.
                    this.combo_furnizor.Text = feedtxt;
                    this.combo_furnizor.SelectionStart = feedtxt.Length;
                    this.pb_f.Visible = false;
                    Application.DoEvents();
                }
            }
            catch (Exception fex)
            {
                this.mylog.LogMessage("NotaReceptie::combo_furnizor_KeyUp " + fex.ToString());
            }
        }

        /// <summary>
        /// Names shorter than 3 characters clear the box. An unknown name opens the customer
        /// dialog, prefilled with the text, and the method calls itself on the name it returns.
        /// This repeats until the name resolves or becomes shorter than 3. A known supplier has its
        /// score raised, its stored name written back and focus moved to the gross value.
        /// </summary>
        private void CheckFurnizorOnLeave()
        {
            try
            {
                this.combo_furnizor.DroppedDown = false;
                string numefurnizor = this.combo_furnizor.Text;
                if (numefurnizor.Length >= 3)
                {
                    int furnizorid = this.vfu.GetIdDistribuitor(numefurnizor);
                    // Only a negative id opens the dialog; an id of 0 is accepted here, but
                    // SaveFacturaReceptionata rejects any id of 0 or less.
                    if (furnizorid < 0)
                    {
                        DalnoraCustomers dlgCustomers = new DalnoraCustomers(this.vfdbcon, this.vfu);
                        dlgCustomers.SetFilterText(numefurnizor);
                        dlgCustomers.ShowhotelFields = false;
                        dlgCustomers.pre_numefirma = numefurnizor;
                        dlgCustomers.FillPresets();
                        dlgCustomers.ShowDialog();
                        this.combo_furnizor.Text = dlgCustomers.pre_numefirma;
                        dlgCustomers.Dispose();
                        CheckFurnizorOnLeave();
                    }
                    else
                    {
                        this.vfu.DistribuitorScore_Up(furnizorid);
                        this.combo_furnizor.Text = this.vfu.GetNumeDistribuitor(furnizorid);
                        this.box_brut_val.Focus();
                    }
                }
                else
                {
                    this.combo_furnizor.Text = "";
                }
            }
            catch (Exception fex)
            {
                this.mylog.LogMessage("NotaReceptie::combo_furnizor_DowsUp " + fex.ToString());
            }
        }

        private void combo_furnizor_Leave(object sender, EventArgs e)
        {
            CheckFurnizorOnLeave();
        }
    }
}
