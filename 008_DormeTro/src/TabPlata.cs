/*
 * Keeps a sale's split payment in step with what the user types. ReLoadPlata parses the four
 * amount boxes into MF's plata_* fields, checks them against MF.total_plata, and shows the amount
 * paid and the change. Every amount box's TextChanged runs ReLoadPlata, which also writes values
 * back into boxes not being edited, so those assignments run it again. The Enter handlers record
 * the focused box in MF.focus_on_* flags, and ReLoadPlata reads them to leave the cash box alone.
 * Vouchers are picked from a list loaded from TICHETE_MASA and added as count times unit value.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ObneTra;

namespace DormeTro
{
    public partial class TabPlata : System.Windows.Forms.Form
    {
        /// <summary>
        /// Logger used by every catch block here. It is created in the constructor before
        /// LoadTichetValues, so failures during loading can be logged.
        /// </summary>
        vflog mylog;
        Casa MF;
        Color color_elnotix_green_text;

        public TabPlata(Casa MF)
        {
            color_elnotix_green_text = Color.FromArgb(138, 207, 100);
            InitializeComponent();
            this.MF = MF;
            mylog = new vflog();

            // Must follow InitializeComponent, because the buttons do not exist until it has run.
            button_incasare_st.FlatAppearance.BorderColor = color_elnotix_green_text;
            button_add_tichet.FlatAppearance.BorderColor = color_elnotix_green_text;
            // Runs only after MF and mylog are assigned, because it reads MF.vfdbcon and logs
            // through mylog on error.
            LoadTichetValues();

            // Each caption is replaced by MF.vfu.Translate for its key, overriding the fixed texts
            // set in InitializeComponent.
            lbl_mod_plata.Text = MF.vfu.Translate("mod_plata", MF.rm, MF.ci);
            lbl_numerar.Text = MF.vfu.Translate("numerar", MF.rm, MF.ci);
            lbl_card.Text = MF.vfu.Translate("card", MF.rm, MF.ci);
            lbl_cec.Text = MF.vfu.Translate("cec", MF.rm, MF.ci);
            lbl_tichet.Text = MF.vfu.Translate("tichet", MF.rm, MF.ci);
            lbl_b1.Text = MF.vfu.Translate("total_plata", MF.rm, MF.ci);
            lbl_achitatwww.Text = MF.vfu.Translate("achitat", MF.rm, MF.ci);
            lbl_restwww.Text = MF.vfu.Translate("rest", MF.rm, MF.ci);
            button_incasare_st.Text = MF.vfu.Translate("tiparire_bon", MF.rm, MF.ci);
        }

        /// <summary>
        /// Zeroes every MF payment field before the boxes. The TextChanged runs caused by the "0"
        /// assignments then find MF.total_plata at 0, skip parsing, and show achitat and rest as 0.
        /// </summary>
        public void ResetPlata()
        {
            MF.plata_numerar = 0;
            MF.plata_cec = 0;
            MF.plata_card = 0;
            MF.plata_tichet = 0;
            MF.total_plata = 0;
            MF.achitat = 0;
            MF.rest = 0;

            box_numerar.Text = "0";
            box_cec.Text = "0";
            box_card.Text = "0";
            box_tichet.Text = "0";
        }

        /// <summary>
        /// Fills combo_tichet with a placeholder at index 0, then adds each voucher name from
        /// TICHETE_MASA in ascending VALOARE_CU_TVA order. A null DENUMIRE is listed as "N/A". Only
        /// names are stored, so later value lookups go by the displayed name.
        /// </summary>
        private void LoadTichetValues()
        {
            try
            {
                combo_tichet.Items.Clear();
                combo_tichet.Items.Add("Alegeti tichet");

                IDbCommand dbcom;
                IDataReader dbrd;
                dbcom = MF.vfdbcon.CreateCommand();
                dbcom.CommandText = "SELECT ID, DENUMIRE,VALOARE_CU_TVA FROM TICHETE_MASA ORDER BY VALOARE_CU_TVA";
                dbrd = dbcom.ExecuteReader();
                while (dbrd.Read())
                {
                    int id = 0;
                    if (!dbrd.IsDBNull(0)) id = dbrd.GetInt32(0);
                    String denum = "N/A";
                    if (!dbrd.IsDBNull(1)) denum = dbrd.GetString(1);
                    decimal valoare = 0;
                    if (!dbrd.IsDBNull(2)) valoare = dbrd.GetDecimal(2);

                    combo_tichet.Items.Add(denum);
                }
                // Selecting the placeholder raises SelectedIndexChanged, and that handler does
                // nothing for index 0.
                combo_tichet.SelectedIndex = 0;

                dbrd.Close();
                dbcom.Dispose();
            }
            catch (Exception e2)
            {
                // On a database error the list keeps whatever was added before the failure,
                // starting with the placeholder.
                mylog.LogMessage("ModPlataSelectLoadTichetValues:" + e2.ToString());
            }
        }
        /// <summary>
        /// Shows MF.total_plata with its own decimal scale, so 12.50 is shown as 12.50. ReLoadPlata
        /// calls this first on every run, even when canreloadplata is off.
        /// </summary>
        public void SetTotalLabels()
        {
            decimal t = MF.total_plata;

            lbl_total.Text = t.ToString();
        }

        /// <summary>
        /// Index 0 is the placeholder, so nothing is added until a real voucher is selected.
        /// </summary>
        private void button_add_tichet_Click(object sender, EventArgs e)
        {
            if (combo_tichet.SelectedIndex > 0)
            {
                AddTichet();
            }
        }

        /// <summary>
        /// All four amount boxes route edits here, so every keystroke recomputes the whole split.
        /// </summary>
        private void box_numerar_TextChanged(object sender, EventArgs e)
        {
            ReLoadPlata();
        }

        private void box_cec_TextChanged(object sender, EventArgs e)
        {
            ReLoadPlata();
        }

        private void box_card_TextChanged(object sender, EventArgs e)
        {
            ReLoadPlata();
        }

        private void box_tichet_TextChanged(object sender, EventArgs e)
        {
            ReLoadPlata();
        }
        /// <summary>
        /// Adds num_tichetnr vouchers of the selected kind to MF.plata_tichet and shows the new sum
        /// in box_tichet. For example, 3 vouchers at 15.50 on top of 10 give 56.50. Cash is cleared
        /// so that ReLoadPlata can refill it with the remainder. ReLoadPlata re-parses box_tichet's
        /// text, so that text, not the MF field, decides the final voucher amount.
        /// </summary>
        private void AddTichet()
        {
            try
            {
                // The control's value is a whole number from 0 to 99, so the conversion does not
                // lose digits.
                int nr = Convert.ToInt32(num_tichetnr.Value);

                decimal valoare_unitara = 0;
                if (combo_tichet.SelectedItem != null)
                {
                    string denum = combo_tichet.SelectedItem.ToString();
                    // The unit value comes from MF.vfu.GetValoareTichet for the displayed name.
                    // With no selection it stays 0 and the sum does not change.
                    valoare_unitara = MF.vfu.GetValoareTichet(denum);
                }
                decimal valoare_tichet = nr * valoare_unitara;

                MF.plata_tichet = MF.plata_tichet + valoare_tichet;
                decimal final = MF.plata_tichet;

                MF.plata_tichet = Math.Round(final, 2, MidpointRounding.AwayFromZero);
                box_tichet.Text = final.ToString();
                box_numerar.Text = "0";
                MF.plata_numerar = 0;
                ReLoadPlata();
            }
            catch (Exception e4)
            {
                mylog.LogMessage("ModPlataSelect::AddTichet:" + e4.ToString());
            }
        }
        /// <summary>
        /// Recomputes the split from the box texts. Beyond the total label, it changes nothing
        /// unless MF.canreloadplata is set. When MF.total_plata is not positive, it skips parsing
        /// and only recomputes paid and change from MF's current fields.
        /// </summary>
        public void ReLoadPlata()
        {
            SetTotalLabels();
            try
            {
                // These flags record a trailing "." typed in a box, so a rewritten box keeps that
                // "." instead of losing it.
                bool tichet_decimal = false;
                bool card_decimal = false;
                bool cec_decimal = false;
                if (MF.canreloadplata)
                {
                    if (MF.total_plata > 0)
                    {
                        // Each amount is reset first, so empty or unparsable text counts as 0. It
                        // is then rounded half away from zero to two places: 10.005 becomes 10.01.
                        MF.plata_cec = 0;
                        try
                        {
                            if (box_cec.Text.Length > 0)
                            {
                                if (box_cec.Text.Substring(box_cec.Text.Length - 1, 1) == ".")
                                {
                                    cec_decimal = true;
                                }
                            }
                            MF.plata_cec = decimal.Parse(box_cec.Text);
                            MF.plata_cec = Math.Round(MF.plata_cec, 2, MidpointRounding.AwayFromZero);
                        }
                        catch (Exception) { MF.plata_cec = 0; }

                        MF.plata_card = 0;
                        try
                        {
                            if (box_card.Text.Length > 0)
                            {
                                if (box_card.Text.Substring(box_card.Text.Length - 1, 1) == ".")
                                {
                                    card_decimal = true;
                                }
                            }
                            MF.plata_card = decimal.Parse(box_card.Text);
                            MF.plata_card = Math.Round(MF.plata_card, 2, MidpointRounding.AwayFromZero);
                        }
                        catch (Exception) { MF.plata_card = 0; }

                        MF.plata_tichet = 0;
                        try
                        {
                            if (box_tichet.Text.Length > 0)
                            {
                                if (box_tichet.Text.Substring(box_tichet.Text.Length - 1, 1) == ".")
                                {
                                    tichet_decimal = true;
                                }
                            }
                            MF.plata_tichet = decimal.Parse(box_tichet.Text);
                            MF.plata_tichet = Math.Round(MF.plata_tichet, 2, MidpointRounding.AwayFromZero);
                        }
                        catch (Exception) { MF.plata_tichet = 0; }

                        //daca tichet plata este mai mare decat total plata
                        if (MF.plata_tichet > MF.total_plata)
                        {
                            // The voucher amount drops to 0 in MF, but box_tichet is rewritten to
                            // match only if it does not have focus.
                            MessageBox.Show("Valoarea tichetelor nu poate depasi valoarea totala!", "Eroare", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            MF.plata_tichet = 0;
                        }

                        // Cash is parsed last and without the trailing-dot check. It may exceed
                        // the total, and the excess becomes change.
                        MF.plata_numerar = 0;
                        try
                        {
                            MF.plata_numerar = decimal.Parse(box_numerar.Text);
                            MF.plata_numerar = Math.Round(MF.plata_numerar, 2, MidpointRounding.AwayFromZero);
                        }
                        catch (Exception) { MF.plata_numerar = 0; }

                        //daca suma platilor alternative depaseste totalul atunci se pierde ce a fost adaugat ultima data
                        if ((MF.plata_cec + MF.plata_card + MF.plata_tichet) > MF.total_plata)
                        {
                            // Example: the total is 100, card holds 80, and 30 is typed into the
                            // focused box_cec. Since 110 > 100, MF.plata_cec becomes 0 and
                            // box_cec.Text is set to the 30 it held. Only a focused box is
                            // touched; if none of the three has focus, the parsed amounts stay.
                            MessageBox.Show("Doar incasarile in numerar pot depasi valoarea totala!", "Eroare", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                            //se reseteaza numai easta... deci se lasa secinile anteriore
                            decimal old_validate = MF.plata_cec;
                            if (box_cec.Focused)
                            {
                                MF.plata_cec = 0;
                                box_cec.Text = old_validate.ToString();
                            }
                            old_validate = MF.plata_card;
                            if (box_card.Focused)
                            {
                                MF.plata_card = 0;
                                box_card.Text = old_validate.ToString();
                            }
                            old_validate = MF.plata_tichet;
                            if (box_tichet.Focused)
                            {
                                MF.plata_tichet = 0;
                                box_tichet.Text = old_validate.ToString();
                            }
                        }

                        //la sfarsit in numerar seteaza ce mai ramane daca nu suntem focusati pe numerar
                        if ((MF.plata_cec + MF.plata_card + MF.plata_tichet) < MF.total_plata && !box_numerar.Focused && !MF.focus_on_numerar)
                        {
                            // Fills cash with the remainder unless cash is being edited. With a
                            // total of 100, cheque 20 and card 30, cash becomes 50.
                            MF.plata_numerar = MF.total_plata - (MF.plata_cec + MF.plata_card + MF.plata_tichet);
                            MF.plata_numerar = Math.Round(MF.plata_numerar, 2, MidpointRounding.AwayFromZero);
                        }

                        //daca incasarile egaleaza total plata atunci numerarul ramane 0
                        if ((MF.plata_cec + MF.plata_card + MF.plata_tichet) == MF.total_plata)
                        {
                            // MF.plata_numerar is forced to 0 even if cash was typed, so achitat
                            // equals the total and rest is 0.
                            MF.plata_numerar = 0;
                        }
                    }

                    //verif total
                    if (MF.plata_numerar < 0)
                    {
                        // Catches a negative cash amount, which can only come from typed text,
                        // since the computed remainder above is always positive.
                        MF.plata_numerar = 0;
                    }

                    // The amount paid is the sum of all four methods, and the change is what
                    // exceeds the total, never below 0. With a total of 100 and cash of 120,
                    // achitat is 120 and rest is 20.
                    MF.achitat = MF.plata_numerar + MF.plata_cec + MF.plata_card + MF.plata_tichet;
                    MF.achitat = Math.Round(MF.achitat, 2, MidpointRounding.AwayFromZero);
                    MF.rest = MF.achitat - MF.total_plata;
                    MF.rest = Math.Round(MF.rest, 2, MidpointRounding.AwayFromZero);
                    if (MF.rest < 0)
                    {
                        MF.rest = 0;
                    }

                    decimal t = MF.plata_numerar;
                    // The cash box keeps its typed text while it has focus or focus_on_numerar is
                    // set. That flag stays on until another box is entered or the print button is
                    // clicked.
                    if (!box_numerar.Focused && !MF.focus_on_numerar)
                    {
                        // Assigning Text raises TextChanged when the text changes, which runs
                        // ReLoadPlata again from the new value.
                        box_numerar.Text = t.ToString();
                    }

                    // The other boxes are redrawn from their rounded MF values only when they lack
                    // focus, with a trailing "." added back if one was typed.
                    if (!box_cec.Focused)
                    {
                        decimal x = MF.plata_cec;
                        string valoare_final_cec = x.ToString();
                        if (cec_decimal)
                        {
                            valoare_final_cec = valoare_final_cec + ".";
                        }
                        box_cec.Text = valoare_final_cec;
                    }

                    if (!box_card.Focused)
                    {
                        decimal y = MF.plata_card;
                        string valoare_final_card = y.ToString();
                        if (card_decimal)
                        {
                            valoare_final_card = valoare_final_card + ".";
                        }
                        box_card.Text = valoare_final_card;
                    }

                    if (!box_tichet.Focused)
                    {
                        //daca nu sunt el focus mai sus atunci setam
                        decimal z = MF.plata_tichet;
                        string valoare_plata_tichet = z.ToString();
                        if (tichet_decimal)
                        {
                            valoare_plata_tichet += ".";
                        }
                        box_tichet.Text = valoare_plata_tichet;
                    }

                    decimal l1 = MF.achitat;
                    lbl_achitat.Text = l1.ToString();
                    decimal l3 = MF.rest;
                    lbl_rest.Text = l3.ToString();
                }
            }
            catch (Exception a)
            {
                // An unexpected failure is logged, and the labels and boxes stay as far as they
                // had been updated.
                mylog.LogMessage("ModPlataSelect:: Reload:" + a.ToString());
            }
        }

        /// <summary>
        /// Picking a voucher clears cash, cheque and card, counts the sum already in box_tichet as
        /// paid, and suggests how many vouchers fit the rest. Example: total 100, box_tichet 40,
        /// unit value 15 give (100-40)/15 = 4, so 4 is set. The count is clamped to the control's
        /// range, which ends at 99.
        /// </summary>
        private void combo_tichet_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (combo_tichet.SelectedIndex > 0)
            {

                decimal valoare_unitara = 0;
                if (combo_tichet.SelectedItem != null)
                {
                    string denum = combo_tichet.SelectedItem.ToString();
                    valoare_unitara = MF.vfu.GetValoareTichet(denum);
                }

                // Each assignment runs ReLoadPlata through TextChanged before the MF fields below
                // are zeroed.
                box_numerar.Text = "0";
                box_cec.Text = "0";
                box_card.Text = "0";

                MF.plata_card = 0;
                MF.plata_cec = 0;
                MF.plata_numerar = 0;

                try
                {
                    // Unparsable voucher text counts as 0 here.
                    MF.plata_tichet = decimal.Parse(box_tichet.Text);
                }
                catch (Exception)
                {
                    MF.plata_tichet = 0;
                }

                MF.achitat = MF.plata_tichet;

                if (valoare_unitara > 0)
                {
                    // Truncating stops the suggested count from exceeding the remaining amount. A
                    // remainder already covered gives a negative quotient, which the clamp raises
                    // to the minimum.
                    decimal smechere = Math.Truncate((MF.total_plata - MF.achitat) / valoare_unitara);
                    if (smechere < num_tichetnr.Minimum) smechere = num_tichetnr.Minimum;
                    if (smechere > num_tichetnr.Maximum) smechere = num_tichetnr.Maximum;
                    num_tichetnr.Value = smechere;
                }
            }
        }

        /// <summary>
        /// Enter is handled in two passes. First, text ending in "#" plus three characters loses
        /// those four characters, and "#plt" also calls MF.TrimiteBonLaCasa, so "25#plt" becomes
        /// "25". Then focus moves to box_card. The Length &gt; 3 test keeps Substring from starting
        /// before index 0.
        /// </summary>
        private void box_numerar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                string orig = box_numerar.Text;
                if (orig.Length > 3 && orig.Substring(orig.Length - 4, 1) == "#")
                {
                    if (orig.Substring(orig.Length - 3, 3) == "plt")
                    {
                        box_numerar.Text = orig.Substring(0, orig.Length - 4);
                        MF.TrimiteBonLaCasa();
                    }
                    else
                    {
                        box_numerar.Text = orig.Substring(0, orig.Length - 4);
                    }
                }

            }
            // The function keys forward to the same MF methods from all four amount boxes.
            if (e.KeyCode == Keys.F2)
            {
                MF.TrimiteBonLaCasa();
            }
            if (e.KeyCode == Keys.F3)
            {
                MF.BonNou(false, true);
            }
            if (e.KeyCode == Keys.F4)
            {
                MF.AdaugProdusNou();
            }
            if (e.KeyCode == Keys.F7)
            {
                MF.ChangePluMode();
            }
            if (e.KeyCode == Keys.F8)
            {
                MF.BtnXClick();
            }
            if (e.KeyCode == Keys.Enter)
            {
                // Enter moves through the boxes in the order numerar, card, tichet, cec, and Enter
                // in cec prints.
                box_card.SelectAll();
                box_card.Focus();

            }
            if (e.KeyCode == Keys.F10)
            {
                MF.BtnCantClick();
            }
        }

        /// <summary>
        /// Same key handling as box_numerar_KeyDown, except that Enter here ends the sequence by
        /// calling MF.PrintBon instead of moving focus.
        /// </summary>
        private void box_cec_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                string orig = box_cec.Text;
                if (orig.Length > 3 && orig.Substring(orig.Length - 4, 1) == "#")
                {
                    if (orig.Substring(orig.Length - 3, 3) == "plt")
                    {
                        box_cec.Text = orig.Substring(0, orig.Length - 4);
                        MF.TrimiteBonLaCasa();
                    }
                    else
                    {
                        box_cec.Text = orig.Substring(0, orig.Length - 4);
                    }
                }

            }
            if (e.KeyCode == Keys.F2)
            {
                MF.TrimiteBonLaCasa();
            }
            if (e.KeyCode == Keys.F3)
            {
                MF.BonNou(false, true);
            }
            if (e.KeyCode == Keys.F4)
            {
                MF.AdaugProdusNou();
            }
            if (e.KeyCode == Keys.F7)
            {
                MF.ChangePluMode();
            }
            if (e.KeyCode == Keys.F8)
            {
                MF.BtnXClick();
            }
            if (e.KeyCode == Keys.Enter)
            {
                // With a "#plt" suffix, both MF.TrimiteBonLaCasa and MF.PrintBon run, in that
                // order.
                MF.PrintBon();
            }
            if (e.KeyCode == Keys.F10)
            {
                MF.BtnCantClick();
            }
        }

        /// <summary>
        /// Same key handling as box_numerar_KeyDown; Enter passes focus to box_tichet.
        /// </summary>
        private void box_card_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                string orig = box_card.Text;
                if (orig.Length > 3 && orig.Substring(orig.Length - 4, 1) == "#")
                {
                    if (orig.Substring(orig.Length - 3, 3) == "plt")
                    {
                        box_card.Text = orig.Substring(0, orig.Length - 4);
                        MF.TrimiteBonLaCasa();
                    }
                    else
                    {
                        box_card.Text = orig.Substring(0, orig.Length - 4);
                    }
                }

            }
            if (e.KeyCode == Keys.F2)
            {
                MF.TrimiteBonLaCasa();
            }
            if (e.KeyCode == Keys.F3)
            {
                MF.BonNou(false, true);
            }
            if (e.KeyCode == Keys.F4)
            {
                MF.AdaugProdusNou();
            }
            if (e.KeyCode == Keys.F7)
            {
                MF.ChangePluMode();
            }
            if (e.KeyCode == Keys.F8)
            {
                MF.BtnXClick();
            }
            if (e.KeyCode == Keys.Enter)
            {
                box_tichet.SelectAll();
                box_tichet.Focus();
            }
            if (e.KeyCode == Keys.F10)
            {
                MF.BtnCantClick();
            }
        }

        /// <summary>
        /// Same key handling as box_numerar_KeyDown; Enter passes focus to box_cec.
        /// </summary>
        private void box_tichet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                string orig = box_tichet.Text;
                if (orig.Length > 3 && orig.Substring(orig.Length - 4, 1) == "#")
                {
                    if (orig.Substring(orig.Length - 3, 3) == "plt")
                    {
                        box_tichet.Text = orig.Substring(0, orig.Length - 4);
                        MF.TrimiteBonLaCasa();
                    }
                    else
                    {
                        box_tichet.Text = orig.Substring(0, orig.Length - 4);
                    }
                }

            }
            if (e.KeyCode == Keys.F2)
            {
                MF.TrimiteBonLaCasa();
            }
            if (e.KeyCode == Keys.F3)
            {
                MF.BonNou(false, true);
            }
            if (e.KeyCode == Keys.F4)
            {
                MF.AdaugProdusNou();
            }
            if (e.KeyCode == Keys.F7)
            {
                MF.ChangePluMode();
            }
            if (e.KeyCode == Keys.F8)
            {
                MF.BtnXClick();
            }
            if (e.KeyCode == Keys.Enter)
            {
                box_cec.SelectAll();
                box_cec.Focus();
            }
            if (e.KeyCode == Keys.F10)
            {
                MF.BtnCantClick();
            }
        }

        /// <summary>
        /// Each Enter handler selects the box's text so typing replaces it, and sets exactly one of
        /// MF's four focus_on_* flags. ReLoadPlata reads focus_on_numerar.
        /// </summary>
        private void box_numerar_Enter(object sender, EventArgs e)
        {
            box_numerar.SelectAll();
            MF.focus_on_numerar = true;
            MF.focus_on_card = false;
            MF.focus_on_cec = false;
            MF.focus_on_tichet = false;
        }

        private void box_card_Enter(object sender, EventArgs e)
        {
            box_card.SelectAll();
            MF.focus_on_numerar = false;
            MF.focus_on_card = true;
            MF.focus_on_cec = false;
            MF.focus_on_tichet = false;
        }

        private void box_tichet_Enter(object sender, EventArgs e)
        {
            box_tichet.SelectAll();
            MF.focus_on_numerar = false;
            MF.focus_on_card = false;
            MF.focus_on_cec = false;
            MF.focus_on_tichet = true;
        }

        private void box_cec_Enter(object sender, EventArgs e)
        {
            box_cec.SelectAll();
            MF.focus_on_numerar = false;
            MF.focus_on_card = false;
            MF.focus_on_cec = true;
            MF.focus_on_tichet = false;
        }

        /// <summary>
        /// Prints first, then clears all four focus flags so a later ReLoadPlata can fill cash
        /// again, and switches to tab page 1.
        /// </summary>
        private void button_incasare_st_Click(object sender, EventArgs e)
        {
            MF.PrintBon();
            MF.focus_on_numerar = false;
            MF.focus_on_card = false;
            MF.focus_on_cec = false;
            MF.focus_on_tichet = false;
            MF.SetTabPage(1);
        }
    }
}
