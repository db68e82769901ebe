/*
 * Fills the invoice form's dropdowns for payment modes, document series, currencies and receipt
 * series from Firebird tables, and handles the form's UI events. Each Fill method clears its
 * combo, reads rows through a command on the shared connection vfdbcon, adds items while
 * remembering the index that matches a default from vfu, and then selects it. When no rows come
 * back, it shows an error, and for series it also opens the SeriiFactura dialog. The document-type
 * combo sets WindowAction to "P", "A" or "F", and series loading, numbering, printing and saving
 * branch on that value. The flags exchange_filled, can_save_prod_position and
 * can_save_fact_position keep handlers quiet while controls are being filled.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Windows.Forms;
using System.Text;
using WooCommerceNET;
using RestSharp.Authenticators;

namespace ObneTra {
    public partial class FacturaNoua : Form {
        /// <summary>
        /// Builds the payment-mode list with one or two fixed state entries from vfu first, then
        /// the active TIP_PLATA rows sorted by name. It selects the row whose ID equals
        /// vfu.SET_default_plata. When HotelCamereList has entries, the receipt entry is left out
        /// and only rows whose lowercased name contains "ordin " are loaded. Any exception is
        /// logged and may leave the combo partly filled.
        /// </summary>
        private void FillTipPlata() {
            try {
                int tipp = vfu.SET_default_plata();
                combo_mod_plata.Items.Clear();
                combo_mod_plata.Items.Add(vfu.STARE_FACTURA_ACHITAT_CU_BF);
                // The receipt entry is added only when no hotel rooms are attached, which changes
                // how many fixed entries precede the database rows and so the offset used when
                // selecting below.
                if (HotelCamereList.Count == 0) {
                    combo_mod_plata.Items.Add(vfu.STARE_FACTURA_ACHITAT_CU_CHIT);
                }
                var cmd = vfdbcon.CreateCommand();
                string query = "SELECT ID,DENUMIRE FROM TIP_PLATA WHERE STATUS='OK'";
                if (HotelCamereList.Count > 0) {
                    query += " AND LOWER(DENUMIRE) LIKE '%ordin %' ";
                }
                query += " ORDER BY DENUMIRE";
                cmd.CommandText = query;
                var reader = cmd.ExecuteReader();
                int i = 0;
                int sel = 0;
                bool license_is_ok = false;
                while (reader.Read()) {
                    // i counts rows from 1, so sel holds a 1-based row position. If several rows
                    // carry the default ID, the last one read wins.
                    i++;
                    // The flag only records that the query returned at least one row.
                    license_is_ok = true;
                    int id = reader.GetInt32(0);
                    string denumire = reader.GetString(1);
                    combo_mod_plata.Items.Add(denumire);
                    if (tipp == id) {
                        sel = i;
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                if (license_is_ok) {
                    // The offset matches the number of fixed entries ahead of the rows: with both,
                    // database row k (counting from 1) sits at index k+1; with one, at index k.
                    // With tipp unmatched, sel is 0 and the entry just before the rows is chosen.
                    combo_mod_plata.SelectedIndex = (HotelCamereList.Count == 0) ? sel + 1 : sel;
                } else {
                    MessageBox.Show("Nu nici o modalitate de plata introdusa! Va rugam sa introduceti o modalitate de plata noua!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            } catch (Exception ex) {
                mylog.LogMessage("FacturaNoua::FillTipPlata"+ex.ToString());
            }
        }
        /// <summary>
        /// Proposes the next number for the selected series by reading NUMAR and VALID_PINALA from
        /// SERII_FACT and putting NUMAR+1 into num_factura_nr when it is strictly below
        /// VALID_PINALA. For example, NUMAR 41 with VALID_PINALA 100 gives 42. NUMAR 99 gives 100,
        /// which is not below 100, so the error shows and SeriiFactura opens instead. If no row
        /// matches the series, the number is left unchanged.
        /// </summary>
        private void FillNrFactura() {
            try {
                if (combo_serie_factura.Items.Count > 0) {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT NUMAR,VALID_PINALA FROM SERII_FACT WHERE SERIE=@serie";
                    // If the combo has items but no selection, SelectedItem is null and ToString
                    // throws; the catch below logs it.
                    cmd.Parameters.AddWithValue("@serie", combo_serie_factura.SelectedItem.ToString());
                    IDataReader reader = cmd.ExecuteReader();
                    if (reader.Read()) {
                        int valoare = reader.GetInt32(0);
                        int maxim = reader.GetInt32(1);
                        int nr_propus = valoare + 1;
                        if (nr_propus < maxim) {
                            num_factura_nr.Value = nr_propus;
                        } else {
                            MessageBox.Show("Nu aveti nici o serie activa! Va rugam sa introduceti o serie de factura noua!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            // The dialog is modal, and the number is not read again after it
                            // closes; a later call to this method picks up any new series.
                            var frm = new SeriiFactura(vfdbcon, vfu);
                            frm.ShowDialog();

                        }
                    }
                    reader.Close();
                    reader.Dispose();
                    cmd.Dispose();
                } else {
                    // An empty series combo leads to the same message and dialog without querying
                    // the database.
                    MessageBox.Show("Nu aveti nici o serie activa! Va rugam sa introduceti o serie de factura noua!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    var frm = new SeriiFactura(vfdbcon, vfu);
                    frm.ShowDialog();
                }
            } catch (Exception ex) {
                mylog.LogMessage("FacturaNoua::FillNrFactura"+ex.ToString());
            }
        }
        /// <summary>
        /// Applies the same rule as FillNrFactura to the receipt series in combo_serie_chitanta,
        /// writing NUMAR+1 as text into box_nr_chitanta instead of a numeric control. It runs
        /// whenever the receipt-series selection changes.
        /// </summary>
        private void FillNrChitanta() {
            try {
                if (combo_serie_chitanta.Items.Count > 0) {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT NUMAR,VALID_PINALA FROM SERII_FACT WHERE SERIE=@serie";
                    cmd.Parameters.AddWithValue("@serie", combo_serie_chitanta.SelectedItem.ToString());
                    IDataReader reader = cmd.ExecuteReader();
                    if (reader.Read()) {
                        int valoare = reader.GetInt32(0);
                        int maxim = reader.GetInt32(1);
                        int nr_propus = valoare + 1;
                        if (nr_propus < maxim) {
                            box_nr_chitanta.Text = nr_propus.ToString();
                        } else {
                            MessageBox.Show("Nu aveti nici o serie activa! Va rugam sa introduceti o serie de chitanta noua!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            var frm = new SeriiFactura(vfdbcon, vfu);
                            frm.ShowDialog();
                        }
                    }
                    reader.Close();
                    reader.Dispose();
                    cmd.Dispose();
                } else {
                    MessageBox.Show("Nu aveti nici o serie activa! Va rugam sa introduceti o serie de chitanta noua!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    var frm = new SeriiFactura(vfdbcon, vfu);
                    frm.ShowDialog();
                }
            } catch (Exception ex) {
                mylog.LogMessage("FacturaNoua::FillNrChitantA"+ex.ToString());
            }
        }
        /// <summary>
        /// Loads active series whose TIP equals WindowAction. For "F", a row named like
        /// vfu.GET_DEF_FACTURA_SERIA becomes the selection, and so does a row with DEFSEL "YES".
        /// For "P" and "A", only DEFSEL "YES" counts. The last matching row read wins. For example,
        /// with "F" and rows [B with DEFSEL YES, A named as the default], sel ends as 1. With none
        /// matching, the first series is selected.
        /// </summary>
        private void FillSerii() {
            try {
                string default_fact_serie = vfu.GET_DEF_FACTURA_SERIA();
                combo_serie_factura.Items.Clear();
                var cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT SERIE,DEFSEL FROM SERII_FACT WHERE TIP=@tip AND STATUS='OK'";
                cmd.Parameters.AddWithValue("@tip", WindowAction);
                var reader = cmd.ExecuteReader();
                // i starts at -1, so after the increment it is the 0-based index of the item just
                // added, which SelectedIndex expects directly, unlike the 1-based count in
                // FillTipPlata.
                int i = -1;
                int sel = 0;
                bool licenta_ok = false;
                while (reader.Read()) {
                    i++;
                    licenta_ok = true;
                    string serie = "";
                    // A NULL series is added as an empty string, so combo indexes stay aligned
                    // with the rows read.
                    if (!reader.IsDBNull(0)) {
                        serie = reader.GetString(0);
                    }
                    combo_serie_factura.Items.Add(serie);
                    if ((WindowAction == "F") && (serie == default_fact_serie)) {
                        sel = i;
                    } else {
                        if (reader.GetString(1) == "YES") {
                            sel = i;
                        }
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                if (licenta_ok) {
                    combo_serie_factura.SelectedIndex = sel;
                } else {
                    MessageBox.Show("Nu aveti nici o serie activa! Va rugam sa introduceti o serie noua!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    var frm = new SeriiFactura(vfdbcon, vfu);
                    frm.ShowDialog();
                }
            } catch (Exception ex) {
                mylog.LogMessage("FacturaNoua::FillSerii"+ex.ToString());
            }
        }
        /// <summary>
        /// Lists currency abbreviations from VALUTE in alphabetical order and selects the one whose
        /// ID equals vfu.SET_default_exchange, or the first when none matches. exchange_filled is
        /// false during the fill, so combo_moneda_SelectedIndexChanged ignores the Clear, Add and
        /// select events raised here. It is set true only after the whole fill succeeds.
        /// </summary>
        private void FillExchanges() {
            try {
                exchange_filled = false;
                int exchange_local_id = vfu.SET_default_exchange();
                combo_moneda.Items.Clear();
                var cmd = vfdbcon.CreateCommand();
                string query = "SELECT ID,PRESCURTARE FROM VALUTE ORDER BY PRESCURTARE";
                cmd.CommandText = query;
                var reader = cmd.ExecuteReader();
                int i = 0;
                int sel = 0;
                while (reader.Read()) {
                    if (!reader.IsDBNull(0)) {
                        int id = reader.GetInt32(0);
                        string prescurtare = reader.GetString(1);
                        combo_moneda.Items.Add(prescurtare);
                        if (id == exchange_local_id) {
                            sel = i;
                        }
                    }
                    i++;
                }
                // With no currencies, selecting index 0 throws; the catch logs it and
                // exchange_filled stays false, which keeps the currency handler inactive.
                combo_moneda.SelectedIndex = sel;
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                exchange_filled = true;
            } catch (Exception ex) {
                mylog.LogMessage("FacturaNoua::FillExchanges"+ex.ToString());
            }
        }
        /// <summary>
        /// Loads active receipt series (TIP 'C') and selects the one equal to
        /// vfu.GET_DEF_CHITANTA_SERIA, otherwise the first. Unlike FillSerii, DEFSEL is read but
        /// not consulted. Indexes are 0-based, as in FillSerii.
        /// </summary>
        private void FillSeriiChitanta() {
            try {
                string default_fact_serie = vfu.GET_DEF_CHITANTA_SERIA();
                combo_serie_chitanta.Items.Clear();
                var cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT SERIE,DEFSEL FROM SERII_FACT WHERE TIP='C' AND STATUS='OK'";
                var reader = cmd.ExecuteReader();
                int i = -1;
                int sel = 0;
                bool licentaok = false;
                while (reader.Read()) {
                    i++;
                    licentaok = true;
                    string serie = "";
                    if (!reader.IsDBNull(0)) {
                        serie = reader.GetString(0);
                    }
                    combo_serie_chitanta.Items.Add(serie);
                    if (serie == default_fact_serie) {
                        sel = i;
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                if (licentaok) {
                    combo_serie_chitanta.SelectedIndex = sel;
                } else {
                    MessageBox.Show("Nu aveti nici o serie de chitanta activa! Va rugam sa introduceti o serie noua!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    var frm = new SeriiFactura(vfdbcon, vfu);
                    frm.ShowDialog();
                }
            } catch (Exception ex) {
                mylog.LogMessage("FacturaNoua::FillSeriiChitanta"+ex.ToString());
            }
        }
        /// <summary>
        /// Restores the footer note for the current WindowAction.
        /// </summary>
        private void btn_default_nota_Click(object sender, EventArgs e) {
            FillNotaSubsol(WindowAction);
        }
        /// <summary>
        /// Maps combo indexes 0, 1 and 2 to WindowAction "P", "A" and "F". It reloads the series
        /// for that type and sets stock deduction from vfu settings for "P" and "A", and always on
        /// for "F". Any other index keeps the previous WindowAction but still refreshes the invoice
        /// type, print preview and note below.
        /// </summary>
        private void combo_tip_document_SelectedIndexChanged(object sender, EventArgs e) {
            if (combo_tip_document.SelectedIndex == 0) {//proforma
                WindowAction = "P";
                FillSerii();
                check_scade_din_stoc.Checked = vfu.SET_scade_stoc_salvare_proforma();
                // The second FillSerii runs only when the first left the combo empty. Since an
                // empty result opens SeriiFactura, this reads again after the user had a chance to
                // add a series.
                if (combo_serie_factura.Items.Count < 1) {
                    FillSerii();
                }
            }
            if (combo_tip_document.SelectedIndex == 1) {//aviz
                WindowAction = "A";
                FillSerii();
                check_scade_din_stoc.Checked = vfu.SET_scade_stoc_salvare_aviz();
                if (combo_serie_factura.Items.Count < 1) {
                    FillSerii();
                }
                // avize_zero_tva is refreshed only when switching to "A" and keeps its value after
                // switching away.
                avize_zero_tva = vfu.SET_Avize_ZeroTva();
            }
            if (combo_tip_document.SelectedIndex == 2) {//factura
                WindowAction = "F";
                FillSerii();
                check_scade_din_stoc.Checked = true;
                if (combo_serie_factura.Items.Count < 1) {
                    FillSerii();
                }
                // Only the invoice type resets the issue date to now, which also feeds the
                // exchange-rate lookups.
                dt_dataemiterii.Value = DateTime.Now;
            }
            // These steps run for every selection after WindowAction is set, so FillNotaSubsol
            // receives the new type.
            FillTipFactura();
            check_print_prew.Checked = vfu.SET_print_prew();
            if (vfu.SET_nota_pe_factura()) {
                FillNotaSubsol(WindowAction);
            }
        }
        /// <summary>
        /// Opens the customer search modally and reads selected_client only after it closes. The
        /// name label comes from vfu.GetNumeDistribuitor, the details from LoadClient, and the
        /// dialog is disposed last because its field is read first.
        /// </summary>
        private void btn_cauta_client_Click(object sender, EventArgs e) {
            var frm = new SearchDalnoraCustomers(vfdbcon, vfu);
            frm.ShowDialog();
            int clid = frm.selected_client;
            box_client_name.Text = vfu.GetNumeDistribuitor(clid);
            LoadClient(clid);
            frm.Dispose();
        }
        /// <summary>
        /// Clears every customer label so a missing row leaves them blank, then reads one
        /// DISTRIBUITORI row by ID. Columns 1–6 form a single address line, while the postal code,
        /// phone and fax columns are queried but not shown. After the reader closes, the discount
        /// comes from vfu.GetDiscount4Client. If the row names a representative, that person is
        /// resolved to an id and shown through LoadDelegat.
        /// </summary>
        private void LoadClient(int dist_id) {
            try {
                lbl_client_adresa.Text = "";
                lbl_client_judet.Text = "";
                lbl_client_cui.Text = "";
                lbl_client_regcom.Text = "";
                lbl_client_cif.Text = "";
                lbl_client_email.Text = "";
                lbl_client_web.Text = "";
                lbl_client_iban.Text = "";
                lbl_client_banca.Text = "";
                string delegat = "";
                string ci_b = "";
                string ci_nr = "";
                var cmd = vfdbcon.CreateCommand();
                // query is a form field shared with LoadDateFirma, not a local variable.
                query = "SELECT NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM,CIF, TEL, FAX, EMAIL, WEB, IBAN, BANCA,REPREZENTANT,REPREZENTANT_BULSER,REPREZENTANT_BULNR FROM DISTRIBUITORI WHERE ID=" + dist_id;
                cmd.CommandText = query;
                var reader = cmd.ExecuteReader();
                if (reader.Read()) {
                    lbl_client_adresa.Text = "Str." + reader.GetString(1) + " Nr." + reader.GetString(2) + " Bl." + reader.GetString(3) + " Sc." + reader.GetString(4) + " Ap." + reader.GetString(5) + " Loc." + reader.GetString(6);
                    int judid = 0;
                    // A NULL county becomes id 0 before the name lookup.
                    if (!reader.IsDBNull(7))
                        judid = reader.GetInt32(7);
                    lbl_client_judet.Text = vfu.GetNumeJudet(judid);
                    lbl_client_cui.Text = reader.GetString(9);
                    lbl_client_regcom.Text = reader.GetString(10);
                    lbl_client_cif.Text = reader.GetString(11);
                    lbl_client_email.Text = reader.GetString(14);
                    lbl_client_web.Text = reader.GetString(15);
                    lbl_client_iban.Text = reader.GetString(16);
                    lbl_client_banca.Text = reader.GetString(17);
                    // Representative name and ID card fields default to empty strings when NULL.
                    // An empty name skips the delegate lookup below.
                    if (!reader.IsDBNull(18)) {
                        delegat = reader.GetString(18);
                    }
                    if (!reader.IsDBNull(19)) {
                        ci_b = reader.GetString(19);
                    }
                    if (!reader.IsDBNull(20)) {
                        ci_nr = reader.GetString(20);
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                // The discount is applied even when no customer row was found.
                num_discount.Value = vfu.GetDiscount4Client(dist_id);
                if (delegat.Length > 0) {
                    int id_deleg = vfu.GetIdDelegat(delegat, ci_b, ci_nr, "","", true);
                    LoadDelegat(id_deleg);
                }
            } catch (Exception ex) {
                mylog.LogMessage("FacturaNoua::LoadClient"+ex.ToString());
            }
        }
        /// <summary>
        /// Fills the own-company labels from the MYFIRMA_DATA row with ID 0. The displayed name
        /// comes from vfu.NumeFirma rather than column 0, and columns for postal code, phone, fax
        /// and DEFSEL are queried but not displayed.
        /// </summary>
        private void LoadDateFirma() {
            try {
                var cmd = vfdbcon.CreateCommand();
                query = "SELECT NUMEFIRMA, CUI, REGCOM, CIF, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DEFSEL FROM MYFIRMA_DATA WHERE ID=0";
                cmd.CommandText = query;
                var reader = cmd.ExecuteReader();
                reader.Read();
                lbl_my_nume.Text = vfu.NumeFirma;
                lbl_my_cui.Text = reader.GetString(1);
                lbl_my_regcom.Text = reader.GetString(2);
                lbl_my_cif.Text = reader.GetString(3);
                lbl_my_adress.Text = "Str." + reader.GetString(4) + " Nr." + reader.GetString(5) + " Bl." + reader.GetString(6) + " Sc." + reader.GetString(7) + " Ap." + reader.GetString(8) + " Loc." + reader.GetString(9);
                int judid = reader.GetInt32(10);
                lbl_my_judet.Text = vfu.GetNumeJudet(judid);
                lbl_my_email.Text = reader.GetString(14);
                lbl_my_web.Text = reader.GetString(15);
                lbl_my_iban.Text = reader.GetString(16);
                lbl_my_bank.Text = reader.GetString(17);
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            } catch (Exception ex) {
                mylog.LogMessage("FacturaNoua::LoadDateFirma"+ex.ToString());
            }
        }
        /// <summary>
        /// Every discount change recomputes the discounted values through RecalculeazaDiscount.
        /// </summary>
        private void num_discount_ValueChanged(object sender, EventArgs e) {
            RecalculeazaDiscount();
        }
        /// <summary>
        /// For an external invoice, the currency becomes the selected combo text and a warning is
        /// shown. Otherwise, it goes back to the text for vfu.exchange_local_id. SetMoneda then
        /// applies whichever was chosen. It runs from radio_f_nou_extern_CheckedChanged, so it runs
        /// both when that radio turns on and when it turns off.
        /// </summary>
        private void SetExchange() {
            if (radio_f_nou_extern.Checked) {
                vfu.ExchangeId = combo_moneda.SelectedItem.ToString();
                MessageBox.Show("Factura externa va fi facturata in " + vfu.ExchangeId + ", precizind cursul zilei. \nValoarea TVA ramine neschimbata", "ATENTIE!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } else {
                vfu.ExchangeId = vfu.GetExchangeText(vfu.exchange_local_id);
            }
            SetMoneda();
        }
        private void combo_serie_chitanta_SelectedIndexChanged(object sender, EventArgs e) {
            FillNrChitanta();
        }
        /// <summary>
        /// Ignored while FillExchanges is filling. Otherwise it stores the chosen abbreviation,
        /// loads its rate for the issue date (looked up in upper case) into numeric_curs_val, and
        /// applies it through SetMoneda.
        /// </summary>
        private void combo_moneda_SelectedIndexChanged(object sender, EventArgs e) {
            if (exchange_filled) {
                vfu.ExchangeId = combo_moneda.SelectedItem.ToString();
                numeric_curs_val.Value = vfu.GetCursValutar(vfu.ExchangeId.ToUpper(), dt_dataemiterii.Value);
                SetMoneda();
            }
        }
        /// <summary>
        /// Does nothing when no row is selected.
        /// </summary>
        private void ShowAddbox() {
            // Only the first selected row is used; with no selection, i is -1.
            int i = dataGridView_produse.SelectedRows.Count > 0 ? dataGridView_produse.SelectedRows[0].Index : -1;
            if (i > -1) {
                // A row without an id, such as the grid's empty new row, shows an error instead of
                // opening the add panel.
                if (dataGridView_produse.Rows[i].Cells["IdColumn"].Value != null) {
                    string selid = dataGridView_produse.Rows[i].Cells["IdColumn"].Value.ToString();
                    string stoc = dataGridView_produse.Rows[i].Cells["StocColumn"].Value.ToString();
                    // The product id is kept in lbl_idsel while the add panel is open. The
                    // quantity box is reset to 1 and focused for typing.
                    lbl_idsel.Text = selid;
                    box_cant2add.Text = "1";
                    panel_adauga_pe_factura.Visible = true;
                    box_cant2add.Focus();
                } else {
                    MessageBox.Show("Alegeti va rog un produs!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
        private void dataGridView_produse_DoubleClick(object sender, EventArgs e) {
            ShowAddbox();
        }
        private void btn_adauga_go_Click(object sender, EventArgs e) {
            PuneProdusPeFactura();
        }
        /// <summary>
        /// Closing the panel also resets the quantity to 1, so it opens with 1 next time.
        /// </summary>
        private void btn_hide_addbox_Click(object sender, EventArgs e) {
            panel_adauga_pe_factura.Visible = false;
            box_cant2add.Text = "1";
        }
        /// <summary>
        /// Resets the fields first. For invoices, it then shows the panel where the standard, BF or
        /// external kind is chosen, and DocumentNou runs from that panel's button. Other types
        /// start immediately.
        /// </summary>
        private void toolStripButton_factura_noua_Click(object sender, EventArgs e) {
            ResetFields();
            if (WindowAction == "F") {
                panel_document_nou.Visible = true;
            } else {
                DocumentNou();
            }
        }
        private void toolStripButton_salvare_Click(object sender, EventArgs e) {
            SaveFactura(WindowAction, false);
        }
        private void toolStripButton_tiparire_Click(object sender, EventArgs e) {
            panel_tiparire_document.Visible = true;
        }
        /// <summary>
        /// Exactly one print method runs, chosen by WindowAction, and the panel closes afterwards.
        /// </summary>
        private void btn_goprint_doc_Click(object sender, EventArgs e) {
            if (WindowAction == "P") PrintProforma();
            if (WindowAction == "F") PrintFactura(false);
            if (WindowAction == "A") PrintAviz(false);
            panel_tiparire_document.Visible = false;
        }
        private void button_panel_tiparire_hide_Click(object sender, EventArgs e) {
            panel_tiparire_document.Visible = false;
        }
        private void button_panel_docnou_hide_Click(object sender, EventArgs e) {
            panel_document_nou.Visible = false;
        }
        /// <summary>
        /// Proposes the document number on load. The timer starts only when hotel rooms were passed
        /// in or comanda_id is above 0. Focus goes to box_cecaut, whose Enter handler empties both
        /// search boxes.
        /// </summary>
        private void FacturaNoua_Load(object sender, EventArgs e) {
            FillNrFactura();
            check_scade_din_stoc.Checked = true;
            if ((HotelCamereList.Count > 0) || (comanda_id > 0)) {
                timer_loadcheltueli.Start();
            }
            box_cecaut.Focus();
        }
        /// <summary>
        /// Starts a new document of the current type by proposing the next number. For a BF-based
        /// invoice, it opens BfProd modally and, if a lastcode came back, adds that product with
        /// quantity 1 through AddToCart, then unchecks stock deduction. Finally it hides the
        /// new-document panel, clears bon_id, sets asig_id to -1 and calls BlockBfMode(false).
        /// </summary>
        private void DocumentNou() {
            combo_serie_factura.Enabled = true;
            // Zeroing first means that when FillNrFactura proposes nothing, because the series is
            // missing or exhausted, the field shows 0 instead of the previous document's number.
            num_factura_nr.Value = 0;
            if (WindowAction == "P") {
                FillNrFactura();
            }
            if (WindowAction == "A") {
                FillNrFactura();
            }
            if (WindowAction == "F") {
                FillNrFactura();
                check_scade_din_stoc.Checked = true;
                if (radio_f_nou_pe_baza_de_bf.Checked) {
                    BfProd frmbf = new BfProd(vfdbcon, vfu);
                    frmbf.ShowDialog();
                    if (frmbf.lastcode != "") {
                        AddToCart(frmbf.lastcode, 1);
                    }
                    // Stock deduction is turned off for BF-based invoices even when BfProd
                    // returned no code.
                    check_scade_din_stoc.Checked = false;

                }
            }
            if (vfu.SET_nota_pe_factura()) {
                FillNotaSubsol(WindowAction);
            }
            panel_document_nou.Visible = false;
            bon_id = "";
            asig_id = -1;
            BlockBfMode(false);
        }
        private void btn_doc_nou_go_Click(object sender, EventArgs e) {
            DocumentNou();
        }
        private void button1_Click(object sender, EventArgs e) {
            panel_calculator_tva.Visible = false;
        }
        private void btn_load_tva_calculator_Click(object sender, EventArgs e) {
            panel_calculator_tva.Visible = !panel_calculator_tva.Visible;
        }
        /// <summary>
        /// Converts a gross amount to net for the chosen VAT rate as brut / (100 + rate) * 100,
        /// rounded to 4 decimals away from zero. For example, brut 119 at rate 19 gives 100.0000,
        /// and brut 10 at rate 9 gives 9.174311…, shown as 9.1743.
        /// </summary>
        private void CalculNetInCalculator() {
            try {
                decimal brut = 0;
                try {
                    // decimal.Parse follows the current culture's decimal separator. Unparsable
                    // text empties the box and leaves brut at 0, so the net shows 0.
                    brut = decimal.Parse(box_brutval.Text);
                } catch (Exception) {
                    box_brutval.Text = "";
                }
                // Without a VAT selection, SelectedItem is null and the outer catch logs the
                // exception.
                int tipt = vfu.GetTvaId(combo_calc_tva.SelectedItem.ToString());
                decimal val = vfu.GetValueTva(tipt);
                decimal net = (brut / (100 + val)) * 100;
                net = Math.Round(net, 4, MidpointRounding.AwayFromZero);
                box_calc_net.Text = net.ToString();
            } catch (Exception ex) {
                mylog.LogMessage("FacturaNoua::CalculNetInCalculator"+ex.ToString());
            }
        }
        private void combo_calc_tva_SelectedIndexChanged(object sender, EventArgs e) {
            CalculNetInCalculator();
        }
        /// <summary>
        /// Pressing Enter here or in num_factura_nr calls LoadAFP, so either field can trigger it.
        /// </summary>
        private void combo_serie_factura_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                LoadAFP();
            }
        }
        private void num_factura_nr_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                LoadAFP();
            }
        }
        /// <summary>
        /// Keeps exactly one of the three kind radios checked for the codes "ST", "BF" and "EX";
        /// any other code changes nothing. For "EX", the rate for the current vfu.ExchangeId at the
        /// issue date is also loaded into numeric_curs_val.
        /// </summary>
        private void SetRadioFacturaNoua(string tip_fact) {
            if (tip_fact == "BF") {
                radio_f_nou_standard.Checked = false;
                radio_f_nou_pe_baza_de_bf.Checked = true;
                radio_f_nou_extern.Checked = false;
            }
            if (tip_fact == "EX") {
                radio_f_nou_standard.Checked = false;
                radio_f_nou_pe_baza_de_bf.Checked = false;
                radio_f_nou_extern.Checked = true;
                numeric_curs_val.Value = vfu.GetCursValutar(vfu.ExchangeId.ToUpper(), dt_dataemiterii.Value);
            }
            if (tip_fact == "ST") {
                radio_f_nou_standard.Checked = true;
                radio_f_nou_pe_baza_de_bf.Checked = false;
                radio_f_nou_extern.Checked = false;
            }
        }
        private void radio_f_nou_standard_Click(object sender, EventArgs e) {
            SetRadioFacturaNoua("ST");
        }
        private void radio_f_nou_pe_baza_de_bf_Click(object sender, EventArgs e) {
            SetRadioFacturaNoua("BF");
        }
        private void radio_f_nou_extern_Click(object sender, EventArgs e) {
            SetRadioFacturaNoua("EX");
        }
        /// <summary>
        /// Runs both when the external radio is checked and when it is unchecked: it switches the
        /// currency first, then recomputes discounts in that currency.
        /// </summary>
        private void radio_f_nou_extern_CheckedChanged(object sender, EventArgs e) {
            SetExchange();
            RecalculeazaDiscount();
        }
        private void box_brutval_TextChanged(object sender, EventArgs e) {
            CalculNetInCalculator();
        }
        private void picture_barcode_error_Click(object sender, EventArgs e) {
            picture_barcode_error.Visible = false;
        }
        /// <summary>
        /// Stores eight product-grid DisplayIndex values under FNOU_PRODUSE as text, in the fixed
        /// order Id, Nume, Stoc, Val, TvaVal, PretFaraTva, PretTva, PretCuTva. Each value is
        /// followed by ", ", for example "0, 1, 2, 3, 4, 5, 6, 7, ". LoadProdPosition splits on
        /// ',', int.Parse accepts the leading spaces, and the trailing empty piece is never read.
        /// </summary>
        private void SaveProdPosition() {
            string toSave = "";
            toSave += IdColumn.DisplayIndex + ", ";
            toSave += NumeColumn.DisplayIndex + ", ";
            toSave += StocColumn.DisplayIndex + ", ";
            toSave += ValColumn.DisplayIndex + ", ";
            toSave += TvaValColumn.DisplayIndex + ", ";
            toSave += PretFaraTvaColumn.DisplayIndex + ", ";
            toSave += PretTvaColumn.DisplayIndex + ", ";
            toSave += PretCuTvaColumn.DisplayIndex + ", ";
            vfu.COL_ORDER_SET("FNOU_PRODUSE", toSave);
        }
        /// <summary>
        /// can_save_prod_position is off during the restore, so each DisplayIndex assignment does
        /// not save a half-restored order through dataGridView_produse_ColumnDisplayIndexChanged. A
        /// short or malformed string stops at the first failing entry, keeps the assignments
        /// already made and logs the error. The flag is turned back on in every case.
        /// </summary>
        private void LoadProdPosition() {
            can_save_prod_position = false;
            try {
                string[] data = vfu.COL_ORDER_GET("FNOU_PRODUSE").Split(',');
                IdColumn.DisplayIndex = int.Parse(data[0]);
                NumeColumn.DisplayIndex = int.Parse(data[1]);
                StocColumn.DisplayIndex = int.Parse(data[2]);
                ValColumn.DisplayIndex = int.Parse(data[3]);
                TvaValColumn.DisplayIndex = int.Parse(data[4]);
                PretFaraTvaColumn.DisplayIndex = int.Parse(data[5]);
                PretTvaColumn.DisplayIndex = int.Parse(data[6]);
                PretCuTvaColumn.DisplayIndex = int.Parse(data[7]);
            } catch (Exception ex) {
                mylog.LogMessage("FacturaNoua:LoadPosition:" + ex.ToString());
            }
            can_save_prod_position = true;
        }
        /// <summary>
        /// Uses the same format for the invoice grid under FNOU_FACT, but the first two entries are
        /// always "0,1,". LoadFactPosition does not read them and instead pins F_PIdColumn and
        /// F_SnColumn to positions 0 and 1. Stored entries 2 to 10 map to F_Id through F_BrutTot.
        /// </summary>
        private void SaveFactPosition() {
            string toSave = "0,1,";
            toSave += F_IdColumn.DisplayIndex + ", ";
            toSave += F_NumeColumn.DisplayIndex + ", ";
            toSave += F_UmColumn.DisplayIndex + ", ";
            toSave += F_CantColumn.DisplayIndex + ", ";
            toSave += F_NetColumn.DisplayIndex + ", ";
            toSave += F_TipTvaColumn.DisplayIndex + ", ";
            toSave += F_TvaColumn.DisplayIndex + ", ";
            toSave += F_BrutColumn.DisplayIndex + ", ";
            toSave += F_BrutTotColumn.DisplayIndex + ", ";
            vfu.COL_ORDER_SET("FNOU_FACT", toSave);
        }
        private void LoadFactPosition() {
            can_save_fact_position = false;
            try {
                string[] data = vfu.COL_ORDER_GET("FNOU_FACT").Split(',');
                F_PIdColumn.DisplayIndex = 0;
                F_SnColumn.DisplayIndex = 1;
                F_IdColumn.DisplayIndex = int.Parse(data[2]);
                F_NumeColumn.DisplayIndex = int.Parse(data[3]);
                F_UmColumn.DisplayIndex = int.Parse(data[4]);
                F_CantColumn.DisplayIndex = int.Parse(data[5]);
                F_NetColumn.DisplayIndex = int.Parse(data[6]);
                F_TipTvaColumn.DisplayIndex = int.Parse(data[7]);
                F_TvaColumn.DisplayIndex = int.Parse(data[8]);
                F_BrutColumn.DisplayIndex = int.Parse(data[9]);
                F_BrutTotColumn.DisplayIndex = int.Parse(data[10]);
                // Whichever of the gross and net columns is displayed further left becomes the
                // price base: that column is editable, the other is read-only, and brut_mode and
                // the label follow. For example, Brut at 6 and Net at 7 gives BRUT mode.
                if (F_BrutColumn.DisplayIndex < F_NetColumn.DisplayIndex) {
                    brut_mode = true;
                    F_NetColumn.ReadOnly = true;
                    F_BrutColumn.ReadOnly = false;
                    lbl_pret_baza.Text = "BRUT";
                } else {
                    brut_mode = false;
                    F_NetColumn.ReadOnly = false;
                    F_BrutColumn.ReadOnly = true;
                    lbl_pret_baza.Text = "NET";
                }
            } catch (Exception ex) {
                mylog.LogMessage("FacturaNoua:LoadPosition:" + ex.ToString());
            }
            can_save_fact_position = true;
        }
        /// <summary>
        /// Reapplies the same left-most-column rule to the current DisplayIndex values, for use
        /// after the user drags columns rather than after loading.
        /// </summary>
        private void SetFactPosition() {
            try {
                if (F_BrutColumn.DisplayIndex < F_NetColumn.DisplayIndex) {
                    brut_mode = true;
                    F_NetColumn.ReadOnly = true;
                    F_BrutColumn.ReadOnly = false;
                    lbl_pret_baza.Text = "BRUT";
                } else {
                    brut_mode = false;
                    F_NetColumn.ReadOnly = false;
                    F_BrutColumn.ReadOnly = true;
                    lbl_pret_baza.Text = "NET";
                }
            } catch (Exception ex) {
                mylog.LogMessage("FacturaNoua:SetPosition:" + ex.ToString());
            }
        }
        private void dataGridView_produse_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e) {
            if (can_save_prod_position) {
                SaveProdPosition();
            }
        }
        /// <summary>
        /// Saves the order first, then re-evaluates the price base, so the stored order and the
        /// editable column stay in step.
        /// </summary>
        private void dataGridView_facturate_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e) {
            if (can_save_fact_position) {
                SaveFactPosition();
                SetFactPosition();
            }
        }
        private void box_barcode_KeyPress(object sender, KeyPressEventArgs e) {
            // Character 13 is the carriage return sent by Enter, so the barcode search runs once a
            // full code has been typed or scanned.
            if (e.KeyChar == 13)
                CautaProdusByBarcode();
        }
        /// <summary>
        /// Entering either search box empties both, so earlier text in one box does not linger next
        /// to a new search in the other.
        /// </summary>
        private void box_cecaut_Enter(object sender, EventArgs e) {
            box_cecaut.Text = "";
            box_barcode.Text = "";
        }
        private void box_barcode_Enter(object sender, EventArgs e) {
            box_cecaut.Text = "";
            box_barcode.Text = "";
        }
    }
}
