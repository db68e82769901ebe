/*
 * Saves the form's current document as a proforma ("P"), an invoice ("F") or an aviz ("A").
 * SaveFactura first validates the form, then writes a header row and one row per grid line through
 * the shared connection vfdbcon. Each branch first offers to delete an existing document with the
 * same series and number, takes new IDs as max(ID)+1, adjusts stock through vfu and advances the
 * series counter in SERII_FACT. The invoice branch also links avize, proformas, devizes, hotel and
 * marina charges, fiscal receipts and payments to the new invoice, and writes stock ledger rows.
 * Text values are bound through AddTextParameter, and a status string reports the outcome.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Management;
using System.Resources;
using System.Net.Mail;
using System.Xml.Serialization;
using System.Net.Http;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    public partial class FacturaNoua : Form
    {
        /// <summary>
        /// Binds a text value as a named parameter, so that series, numbers, notes and product ids
        /// need not be quoted inside the SQL string. The command creates the parameter itself, so
        /// the helper serves both the IDbCommand and the FbCommand objects used below.
        /// </summary>
        private static void AddTextParameter(IDbCommand command, string name, string value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // A null value is stored as an empty string rather than a database null, so a missing
            // text never reaches a column as NULL through this helper.
            parameter.Value = value ?? "";
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Validates the form and saves it as the type given by tipdocument: "P" is a proforma, "F"
        /// an invoice and "A" an aviz. Any other value only runs the validation. Returns
        /// FF_INCOMPLET, PF_EXISTA, PF_NOPROD, PF_OK, FF_EXISTA, FF_NOPROD, FF_OK, AV_EXISTA,
        /// AV_NOPROD or AV_OK, or an empty string when nothing set a status. When hideErrors is
        /// true, missing fields neither show a message nor stop the save, and the bon fiscal note
        /// is left out of the success text.
        /// </summary>
        private string SaveFactura(string tipdocument, bool hideErrors)
        {
            // Starts empty and is returned unchanged when tipdocument matches no branch and no
            // field is missing.
            string cu_statusul_salvarii = "";
            // Comma-separated names of the missing fields, built up by every check below. For
            // example, a missing beneficiary and payment mode give "Beneficiar, Modalitate plata".
            // Whether this text is empty decides if the save goes ahead.
            string campurile_nu_sunt_completate = "";
            // Holds the SQL text that the catch block writes to the log next to the exception. It
            // is set only in the invoice branch, so for proformas and avize the log shows empty
            // brackets.
            string query_pentru_erori = "";
            string nr_doc = "";
            string seria_doc = "";
            // Form field shared by the checks below. The first failed check that sets it keeps the
            // focus, and later ones leave the focus alone. It is reset here so that each save
            // starts with no focus claimed.
            focussetonerror = false;

            // New products are saved before the try block. An exception thrown there is not caught
            // by this method's catch, and it stops the save before any validation runs.
            SaveNewProducts();
            try
            {
                // The number is taken as text from the numeric box, for example "125". It is bound
                // as @nr in every insert and reused in the stock and link descriptions.
                nr_doc = num_factura_nr.Value.ToString();
                // Reading Items at SelectedIndex throws when no series is selected (index -1). The
                // outer catch then reports the error and nothing is saved.
                seria_doc = combo_serie_factura.Items[combo_serie_factura.SelectedIndex].ToString();
                string numeul_beneficiarului = box_client_name.Text;
                // The beneficiary is found by the name typed in the box. A result of zero or less
                // counts as missing.
                int id_beneficiar = vfu.GetIdDistribuitor(numeul_beneficiarului);

                if (id_beneficiar <= 0)
                {
                    if (campurile_nu_sunt_completate != "")
                    {
                        campurile_nu_sunt_completate += ", ";
                    }
                    campurile_nu_sunt_completate += "Beneficiar";
                    if (!focussetonerror)
                    {
                        // The flag is set without focusing any control. As a result, when the
                        // beneficiary is missing, no later missing field takes the focus either.
                        focussetonerror = true;
                    }
                }

                // The lookup runs even when id_beneficiar is not positive, so it must cope with an
                // unknown id.
                string cui = vfu.GetCuiDistribuitor(id_beneficiar);
                // The delegate is looked up by the typed text. A negative id is an error only for
                // invoices ("F"), so proformas and avize can be saved with a negative id_delegat,
                // which is then written into the DELEGAT column.
                int id_delegat = vfu.GetIdDelegat(box_delegat.Text, "", "", "", "", true);
                if (tipdocument == "F" && id_delegat < 0)
                {
                    if (campurile_nu_sunt_completate != "")
                    {
                        campurile_nu_sunt_completate += ", ";
                    }
                    campurile_nu_sunt_completate += "Delegat";
                }

                // -1 marks an unselected employee. It is the value written to ANGAJAT when
                // hideErrors lets the save proceed without one.
                int id_angajat = -1;

                // The employee who filled in the document is required for every document type. Its
                // combo turns ERRORCOLOR when nothing is selected and goes back to NORMALCOLOR
                // once something is.
                if (combo_completat.SelectedIndex > -1)
                {
                    id_angajat = vfu.GetIdAngajat(combo_completat.Items[combo_completat.SelectedIndex].ToString());
                    combo_completat.BackColor = NORMALCOLOR;
                }
                else
                {
                    if (campurile_nu_sunt_completate != "")
                    {
                        campurile_nu_sunt_completate += ", ";
                    }
                    campurile_nu_sunt_completate += "Completat de";
                    combo_completat.BackColor = ERRORCOLOR;
                    if (!focussetonerror)
                    {
                        combo_completat.Focus();
                        focussetonerror = true;
                    }
                }

                int id_tip_plata = -1;
                // The payment mode is also required. Its id is kept in id_tip_plata for the
                // inserts and in the form's plata_id field. When nothing is selected, id_tip_plata
                // stays -1 and plata_id keeps its earlier value.
                if (combo_mod_plata.SelectedIndex > -1)
                {
                    id_tip_plata = vfu.GetTipPlataId(combo_mod_plata.Items[combo_mod_plata.SelectedIndex].ToString());
                    combo_mod_plata.BackColor = NORMALCOLOR;
                    plata_id = id_tip_plata;
                }
                else
                {
                    if (campurile_nu_sunt_completate != "")
                    {
                        campurile_nu_sunt_completate += ", ";
                    }
                    campurile_nu_sunt_completate += "Modalitate plata";
                    combo_mod_plata.BackColor = ERRORCOLOR;
                    if (!focussetonerror)
                    {
                        combo_mod_plata.Focus();
                        focussetonerror = true;
                    }
                }

                // vfu.ExchangeId is state shared on vfu. An external document takes its currency
                // from combo_moneda, and any other takes the text of the local currency. The
                // invoice branch later appends this text to the discount note.
                if (radio_f_nou_extern.Checked)
                {
                    // If no currency is selected, SelectedItem is null, ToString throws, and the
                    // outer catch handles it.
                    vfu.ExchangeId = combo_moneda.SelectedItem.ToString();
                }
                else
                {
                    vfu.ExchangeId = vfu.GetExchangeText(vfu.exchange_local_id);
                }

                // Converts the currency text back to its id, which fills the EXCHANGE_ID column of
                // every header and of the payment row.
                int idx_exchange = vfu.GetExchangeId(vfu.ExchangeId);

                // is_valuta is true when the chosen currency differs from the local one. Only then
                // is an exchange rate required.
                bool is_valuta = false;
                if (vfu.ExchangeId != vfu.GetExchangeText(vfu.exchange_local_id))
                {
                    is_valuta = true;
                }

                // Stays zero for the local currency. It is only used to store the exchange rate.
                decimal curs_valutar_moneda;
                curs_valutar_moneda = new decimal();

                if (is_valuta)
                {
                    curs_valutar_moneda = numeric_curs_val.Value;
                    // The rate is kept to four decimals, with halves rounded away from zero:
                    // 4.97455 becomes 4.9746.
                    curs_valutar_moneda = Math.Round(curs_valutar_moneda, 4, MidpointRounding.AwayFromZero);
                    // A zero rate counts as missing. The field label tells the user to type only
                    // digits and a dot.
                    if (curs_valutar_moneda == Decimal.Zero)
                    {
                        if (campurile_nu_sunt_completate != "")
                        {
                            campurile_nu_sunt_completate += ", ";
                        }
                        campurile_nu_sunt_completate += "Rata schimb valutar(folositi doar cifre si .)";
                        numeric_curs_val.BackColor = ERRORCOLOR;
                        if (!focussetonerror)
                        {
                            numeric_curs_val.Focus();
                            focussetonerror = true;
                        }
                    }
                    else
                    {
                        // A valid rate is stored at once for the upper-case currency code and the
                        // issue date. Because this happens before the remaining checks finish, the
                        // rate is kept even if the save stops afterwards for missing fields.
                        vfu.SetCursValutar(vfu.ExchangeId.ToUpper(), dt_dataemiterii.Value, curs_valutar_moneda);
                    }
                }
                else
                {
                    // For the local currency, no rate is read, checked or stored.
                    combo_completat.BackColor = NORMALCOLOR;
                }

                // ach is written as the text YES or NO into the ACHITAT columns. In the invoice
                // branch it also gates the bon fiscal and transfer flags.
                string ach = "NO";
                if (check_factura_achitata.Checked)
                {
                    ach = "YES";
                    // For a document marked as paid, the receipt number is required when the
                    // payment mode is the receipt mode. For any other mode, and also when no mode
                    // is selected, the payment document number is required instead.
                    if (combo_mod_plata.SelectedIndex > -1 && combo_mod_plata.SelectedItem.ToString() == vfu.STARE_FACTURA_ACHITAT_CU_CHIT)
                    {
                        if (box_nr_chitanta.Text.Length == 0)
                        {
                            if (campurile_nu_sunt_completate != "")
                            {
                                campurile_nu_sunt_completate += ", ";
                            }
                            campurile_nu_sunt_completate += "Numarul chitantei";
                        }
                    }
                    else
                    {
                        if (box_nr_op.Text.Length == 0)
                        {
                            if (campurile_nu_sunt_completate != "")
                            {
                                campurile_nu_sunt_completate += ", ";
                            }
                            campurile_nu_sunt_completate += "Numarul documentului de plata";
                        }
                    }
                }

                // Nota text
                string notatext = box_nota.Text;
                // Apostrophes in the note become backticks, so "it's" becomes "it`s". The text is
                // then cut to the first vfu.nota_chars characters.
                notatext = notatext.Replace("'", "`");
                if (notatext.Length > vfu.nota_chars)
                {
                    notatext = notatext.Substring(0, vfu.nota_chars);
                }

                // The save runs only if no field is missing, or if hideErrors is true. In the
                // second case the missing-field list is dropped and the document is saved with
                // whatever ids were found, for example -1 for an unselected payment mode.
                if (campurile_nu_sunt_completate != "" && !hideErrors)
                {
                    cu_statusul_salvarii = "FF_INCOMPLET";
                    // The field list follows the colon directly, with no space before the first
                    // name.
                    MessageBox.Show("Va rugam sa completati urmatoarele campuri:" + campurile_nu_sunt_completate, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // incrementeaza_nr decides whether the series number is advanced after saving.
                    // It becomes false when an existing document with the same series and number
                    // was deleted and saved again, so re-saving does not use up a new number.
                    bool incrementeaza_nr = true;
                    // Proforma branch. The same series and number may already exist, in which case
                    // the user can delete the old proforma and save this one under the same
                    // number.
                    if (tipdocument == "P")
                    {
                        bool proforma_exista = false;
                        // If the number already exists and the user declines, or the delete fails,
                        // proforma_exista stays true. Nothing is saved and the status stays "PF_EXISTA".
                        if (AFPExista(seria_doc, nr_doc, "P"))
                        {
                            cu_statusul_salvarii = "PF_EXISTA";
                            proforma_exista = true;
                            if (MessageBox.Show("Proforma cu acest numar exista deja! Doriti sa stergeti datele proformei salvate?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                if (DeleteProforma(seria_doc, nr_doc))
                                {
                                    proforma_exista = false;
                                    incrementeaza_nr = false;
                                }
                            }
                        }

                        // Runs when no proforma had this number or the old one was deleted
                        // successfully.
                        if (!proforma_exista)
                        {
                            // Salvarea proformei
                            decimal total_fara_tva = decimal.Parse(lbl_total_fara_tva.Text);
                            decimal tva_total = decimal.Parse(lbl_tva_val.Text);
                            decimal total_cu_tva = decimal.Parse(lbl_total_cu_tva.Text);

                            // The totals come from the labels. decimal.Parse throws into the outer
                            // catch if a label holds text that is not a number. Each total is
                            // rounded to two decimals with halves away from zero, so 10.005
                            // becomes 10.01.
                            total_fara_tva = Math.Round(total_fara_tva, 2, MidpointRounding.AwayFromZero);
                            tva_total = Math.Round(tva_total, 2, MidpointRounding.AwayFromZero);
                            total_cu_tva = Math.Round(total_cu_tva, 2, MidpointRounding.AwayFromZero);

                            // nr_prod counts all grid rows, including any the loop below skips for
                            // having no id or no name. A grid with no rows ends in PF_NOPROD, and
                            // nothing is written.
                            int nr_prod = dataGridView_facturate.Rows.Count;

                            if (nr_prod > 0)
                            {
                                // The new proforma id is one more than the largest ID in PROFORME,
                                // read just before the insert. An empty table returns DBNull, so
                                // the first id is 1.
                                IDbCommand idb_cmd = vfdbcon.CreateCommand();
                                idb_cmd.CommandText = "SELECT max(ID) FROM PROFORME";
                                IDataReader dr = idb_cmd.ExecuteReader(CommandBehavior.SingleRow);

                                int last_idx = 0;
                                if (dr.Read())
                                {
                                    if (!dr.IsDBNull(0))
                                    {
                                        last_idx = dr.GetInt32(0);
                                    }
                                }
                                int idx = last_idx + 1;

                                dr.Close();
                                dr.Dispose();
                                idb_cmd.Dispose();
                                // The cast to int drops any fraction toward zero, so -7.5 becomes
                                // -7. The value is written as quoted text into TIP_DISCOUNT.
                                int procent_discount = (int)num_discount.Value;

                                if (notatext.Length > vfu.nota_chars)
                                {
                                    notatext = notatext.Substring(0, vfu.nota_chars);
                                }

                                // Header insert. Ids, totals and the long-format issue date are
                                // written directly into the SQL text, while the number, series and
                                // note are bound as parameters. NR_AVIZ and NR_FACTURA start as
                                // 'X'. NR_FACTURA is overwritten later, when the proforma is
                                // turned into an invoice.
                                query = "INSERT INTO PROFORME(ID, NR,SERIA, NR_AVIZ, NR_FACTURA, BENEFICIAR, ANGAJAT, DELEGAT, DATA_EMITERII, VALOARE_FARA_TVA, VALOARE_TVA, VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID) VALUES (" + idx + ",@nr,@seria,'X','X'," + id_beneficiar + "," + id_angajat + "," + id_delegat + ",'" + dt_dataemiterii.Value.ToString(vfu.dblongdateformat) + "'," + total_fara_tva + "," + tva_total + "," + total_cu_tva + ",'" + dt_data_discount.Value.ToString(vfu.dbdateformat) + "','" + procent_discount + "',@nota,'" + dt_data_plata.Value.ToString(vfu.dbdateformat) + "','" + ach + "','" + id_tip_plata + "'," + idx_exchange + ")";

                                idb_cmd = vfdbcon.CreateCommand();
                                idb_cmd.CommandText = query;
                                AddTextParameter(idb_cmd, "@nr", nr_doc);
                                AddTextParameter(idb_cmd, "@seria", seria_doc);
                                AddTextParameter(idb_cmd, "@nota", notatext);
                                idb_cmd.ExecuteNonQuery();
                                idb_cmd.Dispose();

                                // Each grid row becomes one PROFORME_PROD row, linked to the
                                // header by PROF_ID.
                                for (int zz = 0; zz < nr_prod; zz++)
                                {
                                    // A null id cell skips the row without any database call. So
                                    // does a name cell that is empty or cannot be read.
                                    if (dataGridView_facturate.Rows[zz].Cells["F_IdColumn"].Value != null)
                                    {
                                        string prod_nume = "";
                                        try
                                        {
                                            prod_nume = dataGridView_facturate.Rows[zz].Cells["F_NumeColumn"].Value.ToString();
                                        }
                                        catch (Exception ex3)
                                        {
                                            prod_nume = "";
                                        }

                                        if (prod_nume.Length > 0)
                                        {
                                            idb_cmd = vfdbcon.CreateCommand();
                                            // Each row takes its own ID as max(ID)+1 of
                                            // PROFORME_PROD. The maximum is read again for every
                                            // row, so it follows the row just inserted.
                                            idb_cmd.CommandText = "SELECT max(ID) FROM PROFORME_PROD";
                                            dr = idb_cmd.ExecuteReader(CommandBehavior.SingleRow);

                                            int inregistrareMaxPR = 0;
                                            if (dr.Read())
                                            {
                                                if (!dr.IsDBNull(0))
                                                {
                                                    inregistrareMaxPR = dr.GetInt32(0);
                                                }
                                            }
                                            dr.Dispose();
                                            idb_cmd.Dispose();

                                            int idxPR = inregistrareMaxPR + 1;
                                            dr.Close();

                                            string id_produs = dataGridView_facturate.Rows[zz].Cells["F_IdColumn"].Value.ToString();
                                            decimal cantitatea;
                                            try
                                            {
                                                // Each cell value is parsed with a fallback. A
                                                // missing or unreadable quantity, net price, VAT
                                                // value or gross price becomes 0 instead of stopping
                                                // the save.
                                                cantitatea = decimal.Parse(dataGridView_facturate.Rows[zz].Cells["F_CantColumn"].Value.ToString());
                                            }
                                            catch (Exception ex2)
                                            {
                                                cantitatea = new decimal();
                                            }
                                            // The quantity keeps three decimals, so 2.0005 becomes
                                            // 2.001.
                                            cantitatea = Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero);

                                            // pret_orig is the product's stored price, read by
                                            // product id, not the price shown in the grid.
                                            decimal pret_orig = vfu.GetPretProdus(id_produs);
                                            pret_orig = Math.Round(pret_orig, 4, MidpointRounding.AwayFromZero);
                                            decimal pret_fara_tva;
                                            try
                                            {
                                                pret_fara_tva = decimal.Parse(dataGridView_facturate.Rows[zz].Cells["F_NetColumn"].Value.ToString());
                                            }
                                            catch (Exception ex2)
                                            {
                                                pret_fara_tva = new decimal();
                                            }
                                            pret_fara_tva = Math.Round(pret_fara_tva, 4, MidpointRounding.AwayFromZero);
                                            // The visible discount is the grid net price minus the
                                            // stored price, so it is negative when the price was
                                            // lowered. A net price of 8.50 against a stored 10.00
                                            // gives -1.50.
                                            decimal discount = pret_fara_tva - pret_orig;
                                            discount = Math.Round(discount, 4, MidpointRounding.AwayFromZero);
                                            decimal tva_val;
                                            try
                                            {
                                                tva_val = decimal.Parse(dataGridView_facturate.Rows[zz].Cells["F_TvaColumn"].Value.ToString());
                                            }
                                            catch (Exception ex2)
                                            {
                                                tva_val = new decimal();
                                            }
                                            tva_val = Math.Round(tva_val, 4, MidpointRounding.AwayFromZero);

                                            int tva_id;
                                            try
                                            {
                                                // 0-pentru 24 - TVA_ID valoarea 0 in db
                                                tva_id = vfu.GetTvaId(dataGridView_facturate.Rows[zz].Cells["F_TipTvaColumn"].Value.ToString());
                                            }
                                            catch (Exception ex4)
                                            {
                                                // An unreadable VAT type falls back to VAT id 0.
                                                tva_id = 0;
                                            }

                                            decimal pret_brut;
                                            try
                                            {
                                                pret_brut = decimal.Parse(dataGridView_facturate.Rows[zz].Cells["F_BrutColumn"].Value.ToString());
                                            }
                                            catch (Exception exs)
                                            {
                                                pret_brut = new decimal();
                                            }

                                            // The unit cell has no fallback. A null value throws
                                            // here, and the save ends in the catch block.
                                            string prod_um = dataGridView_facturate.Rows[zz].Cells["F_UmColumn"].Value.ToString();
                                            int um_idx = vfu.GetIdUM(prod_um);
                                            // PROF_ID is written as the quoted text of idx, and
                                            // the product id is bound as @prod_id.
                                            query = "INSERT INTO PROFORME_PROD(ID, PROF_ID, PROD_ID, CANTITATEA, TVA_ID,TVA_VAL, PRET_ORIG, PRET_FINAL_FARA_TVA, DISCOUNT_VIZIBIL,BRUT,UM_IDX) VALUES (" + idxPR + ",'" + idx + "',@prod_id," + cantitatea + "," + tva_id + "," + tva_val + "," + pret_orig + "," + pret_fara_tva + "," + discount + "," + pret_brut + "," + um_idx + ")";
                                            idb_cmd = vfdbcon.CreateCommand();
                                            idb_cmd.CommandText = query;
                                            AddTextParameter(idb_cmd, "@prod_id", id_produs);
                                            idb_cmd.ExecuteNonQuery();
                                            idb_cmd.Dispose();

                                            // For proformas, stock changes only when the form's
                                            // checkbox asks for it. The new stock is the old stock
                                            // minus the quantity, so 12 minus 2.5 leaves 9.5. The
                                            // movement records the series and number, the gross
                                            // price and the issue date.
                                            if (check_scade_din_stoc.Checked)
                                            {
                                                decimal old_stoc = vfu.GetStocProdus(id_produs, gest_id);
                                                decimal new_stoc = old_stoc - cantitatea;
                                                vfu.SetStocProdus(id_produs, new_stoc, gest_id, "Factura - Salvare Proforma " + seria_doc + nr_doc, "Proforma", pret_brut, dt_dataemiterii.Value, vfu.loggeduserid);
                                            }
                                        }
                                    }
                                }

                                // Rooms in HotelCamereList get their unbilled charges for the
                                // products in hotprodlist linked to this document. hotprodlist is
                                // inserted as-is into an IN (...) list, so it must already be a
                                // comma-separated list of ids.
                                if (HotelCamereList.Count > 0 && hotprodlist.Length > 0)
                                {
                                    for (int dt = 0; dt < HotelCamereList.Count; dt++)
                                    {
                                        IDbCommand hotel_cmd = vfdbcon.CreateCommand();
                                        // The reservation ids are read before the charges are
                                        // marked. Once STATUS is 'FA', this query would find no
                                        // rows, so this order must stay.
                                        hotel_cmd.CommandText = "SELECT DISTINCT REZID FROM HOTEL_CHELTUELI WHERE CAMERA_ID=" + HotelCamereList[dt] + " AND STATUS!='FA' AND PRODID IN (" + hotprodlist + ")";
                                        IDataReader ff = hotel_cmd.ExecuteReader();
                                        while (ff.Read())
                                        {
                                            int val_r = 0;
                                            if (!ff.IsDBNull(0))
                                            {
                                                val_r = ff.GetInt32(0);
                                            }
                                            if (val_r > 0)
                                            {
                                                idb_cmd = vfdbcon.CreateCommand();
                                                // Each reservation movement found gets the document
                                                // series and number. Zero or null reservation ids
                                                // are skipped.
                                                idb_cmd.CommandText = "UPDATE HOTEL_MISCARI SET FACTURA_SERIA=@seria,FACTURA_NR=@nr WHERE ID=" + val_r;
                                                AddTextParameter(idb_cmd, "@seria", seria_doc);
                                                AddTextParameter(idb_cmd, "@nr", nr_doc);
                                                idb_cmd.ExecuteNonQuery();
                                                idb_cmd.Dispose();
                                            }
                                        }
                                        ff.Close();
                                        ff.Dispose();
                                        hotel_cmd.Dispose();

                                        // Aici facem update!
                                        idb_cmd = vfdbcon.CreateCommand();
                                        // Marks the room's charges for the listed products as
                                        // billed ('FA') and stamps them with the series and
                                        // number, so a later save does not pick them up again.
                                        idb_cmd.CommandText = "UPDATE HOTEL_CHELTUELI SET STATUS='FA', FACTURA_SERIA=@seria,FACTURA_NR=@nr WHERE CAMERA_ID=" + HotelCamereList[dt] + " AND STATUS!='FA' AND PRODID IN (" + hotprodlist + ")";
                                        AddTextParameter(idb_cmd, "@seria", seria_doc);
                                        AddTextParameter(idb_cmd, "@nr", nr_doc);
                                        idb_cmd.ExecuteNonQuery();
                                        idb_cmd.Dispose();
                                    }
                                    // Clearing the list stops a later save from linking the same
                                    // rooms again.
                                    HotelCamereList.Clear();
                                }

                                cu_statusul_salvarii = "PF_OK";
                                MessageBox.Show("Proforma salvata cu succes!", "Succes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                ResetFields();

                                // Adds one to NUMAR of the selected series, so 41 becomes 42 and
                                // the next document is offered the following number.
                                if (incrementeaza_nr)
                                {
                                    idb_cmd = vfdbcon.CreateCommand();
                                    idb_cmd.CommandText = "UPDATE SERII_FACT SET NUMAR=NUMAR+1 WHERE SERIE=@serie";
                                    AddTextParameter(idb_cmd, "@serie", combo_serie_factura.SelectedItem.ToString());
                                    idb_cmd.ExecuteNonQuery();
                                    idb_cmd.Dispose();
                                }
                                // Zeroing the number box leaves FillNrFactura, called at the end,
                                // to fill in the next number.
                                num_factura_nr.Value = 0;
                            }
                            else
                            {
                                cu_statusul_salvarii = "PF_NOPROD";
                                MessageBox.Show("Nu aveti produse pe factura proforma!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    // Invoice branch, following the proforma flow. When vfu.log_all is on, it
                    // times its steps, gathers the messages in stringerrorlog and logs them once
                    // all rows are saved.
                    if (tipdocument == "F")
                    {
                        string stringerrorlog = "";
                        bool factura_exista = false;

                        // Same overwrite prompt as for proformas. A successful delete frees the
                        // number and keeps the series counter unchanged.
                        if (AFPExista(seria_doc, nr_doc, "F"))
                        {
                            cu_statusul_salvarii = "FF_EXISTA";
                            factura_exista = true;
                            if (MessageBox.Show("Factura cu acest numar exista deja! Doriti sa stergeti datele facturii salvate?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                if (vfu.log_all)
                                {
                                    // Start, GetElapsedTimeSecs and Stop time each step. Each
                                    // Start is paired with the message added after it.
                                    Start();
                                    stringerrorlog += "Delete factura start.\n";
                                }
                                if (DeleteFactura(seria_doc, nr_doc))
                                {
                                    factura_exista = false;
                                    incrementeaza_nr = false;
                                }
                                if (vfu.log_all)
                                {
                                    stringerrorlog = stringerrorlog + "Delete factura end:" + GetElapsedTimeSecs() + "sec\n";
                                    Stop();
                                }
                            }
                        }
                        if (!factura_exista)
                        {
                            // Salvarea facturii
                            if (vfu.log_all)
                            {
                                Start();
                                stringerrorlog += "Save Started.\n";
                            }

                            // factura_id is a form field. It stays -1 if the save stops before the
                            // new id is known; otherwise it holds the id that the payment row
                            // refers to.
                            factura_id = -1;

                            decimal total_fara_tva = decimal.Parse(lbl_total_fara_tva.Text);
                            decimal tva_total = decimal.Parse(lbl_tva_val.Text);
                            decimal total_cu_tva = decimal.Parse(lbl_total_cu_tva.Text);

                            total_fara_tva = Math.Round(total_fara_tva, 2, MidpointRounding.AwayFromZero);
                            tva_total = Math.Round(tva_total, 2, MidpointRounding.AwayFromZero);
                            total_cu_tva = Math.Round(total_cu_tva, 2, MidpointRounding.AwayFromZero);

                            int nr_prod = dataGridView_facturate.Rows.Count;
                            if (nr_prod > 0)
                            {
                                // The new invoice id is max(ID)+1 of FACTURI, or 1 when the table
                                // is empty.
                                IDbCommand idb_cmd = vfdbcon.CreateCommand();
                                idb_cmd.CommandText = "SELECT max(ID) FROM FACTURI";
                                IDataReader dr = idb_cmd.ExecuteReader(CommandBehavior.SingleRow);

                                int last_idx = 0;
                                if (dr.Read())
                                {
                                    if (!dr.IsDBNull(0))
                                    {
                                        last_idx = dr.GetInt32(0);
                                    }
                                }
                                int idx = last_idx + 1;
                                dr.Close();
                                dr.Dispose();
                                idb_cmd.Dispose();

                                factura_id = idx;
                                int procent_discount = (int)num_discount.Value;

                                decimal total_tva_discount_perproduse;
                                total_tva_discount_perproduse = new decimal();
                                // A negative percent means the discount is already included in the
                                // prices, so the discount amount is worked back from the
                                // discounted total. With -10% and a total of 90: 100 × 90 / 90 −
                                // 90 = 10. A percent of -100 would divide by zero and end in the
                                // catch block.
                                if (procent_discount < 0)
                                {
                                    total_tva_discount_perproduse = (decimal)100 * total_cu_tva / (decimal)(100 + procent_discount) - total_cu_tva;
                                    // This rounding uses Math.Round's default, which rounds halves
                                    // to even, unlike the away-from-zero rounding used elsewhere:
                                    // 2.345 gives 2.34.
                                    total_tva_discount_perproduse = Math.Round(total_tva_discount_perproduse, 2);
                                    notatext += " DISCOUNT APLICAT: " + procent_discount + "% (INCLUS IN PRET). Total valoare discount TVA inclus: " + total_tva_discount_perproduse + " " + vfu.ExchangeId;
                                }

                                // The appended discount text can push the note past
                                // vfu.nota_chars, so it is cut again here.
                                if (notatext.Length > vfu.nota_chars)
                                {
                                    notatext = notatext.Substring(0, vfu.nota_chars);
                                }

                                // Header insert with the proforma columns plus the form's asig_id
                                // and gest_id. NR_AVIZ is a single space.
                                query = "INSERT INTO FACTURI(ID, NR, SERIA, NR_AVIZ, BENEFICIAR, ANGAJAT, DELEGAT, DATA_EMITERII, VALOARE_FARA_TVA, VALOARE_TVA, VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID,ASIG_ID,GEST_ID) VALUES (" + idx + ",@nr,@seria,' '," + id_beneficiar + "," + id_angajat + "," + id_delegat + ",'" + dt_dataemiterii.Value.ToString(vfu.dblongdateformat) + "'," + total_fara_tva + "," + tva_total + "," + total_cu_tva + ",'" + dt_data_discount.Value.ToString(vfu.dbdateformat) + "','" + procent_discount + "',@nota,'" + dt_data_plata.Value.ToString(vfu.dbdateformat) + "','" + ach + "','" + id_tip_plata + "'," + idx_exchange + "," + asig_id + "," + gest_id + ")";
                                // Kept so the catch block can log the header SQL if a later step
                                // fails.
                                query_pentru_erori = query;

                                idb_cmd = vfdbcon.CreateCommand();
                                idb_cmd.CommandText = query;
                                AddTextParameter(idb_cmd, "@nr", nr_doc);
                                AddTextParameter(idb_cmd, "@seria", seria_doc);
                                AddTextParameter(idb_cmd, "@nota", notatext);
                                idb_cmd.ExecuteNonQuery();
                                idb_cmd.Dispose();

                                if (vfu.log_all)
                                {
                                    stringerrorlog = stringerrorlog + "Insert factura:" + GetElapsedTimeSecs() + "sec\n";
                                    Stop();
                                }

                                bool is_chit_bf = false;
                                // is_chit_bf and is_virament are true only when the document is
                                // marked as paid and the payment type matches the bon fiscal type
                                // or the transfer type.
                                if (id_tip_plata == vfu.GetTipPlataId(vfu.STARE_FACTURA_ACHITAT_CU_BF) && ach == "YES")
                                {
                                    is_chit_bf = true;
                                }

                                bool is_virament = false;
                                if (id_tip_plata == vfu.GetTipPlataVirament() && ach == "YES")
                                {
                                    is_virament = true;
                                }

                                // Decides whether the rows lower stock. It starts true and is
                                // cleared in four cases: for an invoice built from an aviz when
                                // vfu.SET_scade_stoc_salvare_aviz() is true, for bon fiscal
                                // payment unless StornoModeF is set, for transfer payment, and
                                // whenever hotel rooms are listed. The later checks win, so a
                                // storno bon fiscal invoice with hotel rooms still does not lower
                                // stock. Unlike the other branches, this branch ignores the stock
                                // checkbox.
                                bool scade_certe_situatii_stocul = true;

                                if (factura_pebazade_aviz && vfu.SET_scade_stoc_salvare_aviz())
                                {
                                    scade_certe_situatii_stocul = false;
                                }
                                if (is_chit_bf)
                                {
                                    scade_certe_situatii_stocul = false;
                                    if (StornoModeF)
                                    {
                                        scade_certe_situatii_stocul = true;
                                    }
                                }
                                if (is_virament)
                                {
                                    scade_certe_situatii_stocul = false;
                                }
                                if (HotelCamereList.Count > 0)
                                {
                                    scade_certe_situatii_stocul = false;
                                }

                                // A wait panel with a progress bar tracks the rows.
                                // Application.DoEvents lets the panel paint before the loop
                                // starts; inside the loop only Update is called on the bar.
                                panel_wait.Visible = true;
                                lbl_show.Text = "Salvare factura...";

                                decimal totalMarfa;
                                totalMarfa = new decimal();
                                progress_show.Minimum = 0;
                                progress_show.Maximum = nr_prod;
                                progress_show.Value = 0;
                                progress_show.Update();
                                Application.DoEvents();

                                // Cells are read by column name from dataGridView_facturate. A
                                // column name that does not exist throws, and the save ends in the
                                // catch block.
                                for (int zz = 0; zz < nr_prod; zz++)
                                {
                                    if (dataGridView_facturate.Rows[zz].Cells["F_IdColumn"].Value != null)
                                    {
                                        if (vfu.log_all)
                                        {
                                            Start();
                                            stringerrorlog = stringerrorlog + "Save Prod " + zz + " Started. ";
                                        }
                                        // Rows are read as in the proforma branch, plus the
                                        // product name that is stored with the row.
                                        string prod_nume = "";
                                        try
                                        {
                                            prod_nume = dataGridView_facturate.Rows[zz].Cells["F_NumeColumn"].Value.ToString();
                                        }
                                        catch (Exception ex3)
                                        {
                                            prod_nume = "";
                                        }

                                        if (prod_nume.Length > 0)
                                        {
                                            idb_cmd = vfdbcon.CreateCommand();
                                            // Row ids come from FACTURI_PROD as max(ID)+1, read
                                            // once per row.
                                            idb_cmd.CommandText = "SELECT max(ID) FROM FACTURI_PROD";
                                            dr = idb_cmd.ExecuteReader(CommandBehavior.SingleRow);

                                            int inregistrareMaxPR = 0;
                                            if (dr.Read())
                                            {
                                                if (!dr.IsDBNull(0))
                                                {
                                                    inregistrareMaxPR = dr.GetInt32(0);
                                                }
                                            }
                                            int idxPR = inregistrareMaxPR + 1;
                                            dr.Close();
                                            dr.Dispose();
                                            idb_cmd.Dispose();

                                            string id_produs = dataGridView_facturate.Rows[zz].Cells["F_IdColumn"].Value.ToString();

                                            string prod_nume_txt = dataGridView_facturate.Rows[zz].Cells["F_NumeColumn"].Value.ToString();
                                            // Apostrophes are removed from the stored name rather
                                            // than replaced, so "it's" becomes "its" in NUMEPROD.
                                            prod_nume_txt = prod_nume_txt.Replace("'", "");

                                            decimal cantitatea;
                                            try
                                            {
                                                cantitatea = decimal.Parse(dataGridView_facturate.Rows[zz].Cells["F_CantColumn"].Value.ToString());
                                            }
                                            catch (Exception ex2)
                                            {
                                                cantitatea = new decimal();
                                            }
                                            cantitatea = Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero);

                                            decimal pret_orig = vfu.GetPretProdus(id_produs);
                                            pret_orig = Math.Round(pret_orig, 4, MidpointRounding.AwayFromZero);
                                            decimal pret_fara_tva;

                                            // net -pretfaratva
                                            try
                                            {
                                                pret_fara_tva = decimal.Parse(dataGridView_facturate.Rows[zz].Cells["F_NetColumn"].Value.ToString());
                                            }
                                            catch (Exception ex2)
                                            {
                                                pret_fara_tva = new decimal();
                                            }
                                            pret_fara_tva = Math.Round(pret_fara_tva, 4, MidpointRounding.AwayFromZero);
                                            decimal discount = pret_fara_tva - pret_orig;
                                            discount = Math.Round(discount, 4, MidpointRounding.AwayFromZero);
                                            decimal tva_val;
                                            try
                                            {
                                                tva_val = decimal.Parse(dataGridView_facturate.Rows[zz].Cells["F_TvaColumn"].Value.ToString());
                                            }
                                            catch (Exception ex2)
                                            {
                                                tva_val = new decimal();
                                            }
                                            tva_val = Math.Round(tva_val, 4, MidpointRounding.AwayFromZero);

                                            int tva_id;
                                            try
                                            {
                                                // 0-pentru 24 - TVA_ID valoarea 0 in db
                                                tva_id = vfu.GetTvaId(dataGridView_facturate.Rows[zz].Cells["F_TipTvaColumn"].Value.ToString());
                                            }
                                            catch (Exception ex4)
                                            {
                                                tva_id = 0;
                                            }

                                            decimal pret_brut;
                                            try
                                            {
                                                pret_brut = decimal.Parse(dataGridView_facturate.Rows[zz].Cells["F_BrutColumn"].Value.ToString());
                                                // Only this branch rounds the gross price, to four
                                                // decimals. A parse failure leaves it at 0.
                                                pret_brut = Math.Round(pret_brut, 4, MidpointRounding.AwayFromZero);
                                            }
                                            catch (Exception exs)
                                            {
                                                pret_brut = new decimal();
                                            }

                                            string prod_um = dataGridView_facturate.Rows[zz].Cells["F_UmColumn"].Value.ToString();
                                            int um_idx = vfu.GetIdUM(prod_um);
                                            // The product type decides what counts as goods for
                                            // the ledger. Only PROD_MARFA and PROD_FOOD products
                                            // add quantity × gross price to totalMarfa, for
                                            // example 2 × 15.50 = 31.00.
                                            string tip_prod_rap_gest = vfu.GetProdusType(id_produs);

                                            if (tip_prod_rap_gest == vfu.PROD_MARFA || tip_prod_rap_gest == vfu.PROD_FOOD)
                                            {
                                                totalMarfa += cantitatea * pret_brut;
                                            }

                                            // FACT_ID gets the quoted invoice id, and the product
                                            // name is bound as @numeprod.
                                            query = "INSERT INTO FACTURI_PROD(ID, FACT_ID, PROD_ID, CANTITATEA, TVA_ID, TVA_VAL, PRET_ORIG, PRET_FINAL_FARA_TVA, DISCOUNT_VIZIBIL,BRUT,UM_IDX,NUMEPROD) VALUES (" + idxPR + ",'" + idx + "',@prod_id," + cantitatea + "," + tva_id + "," + tva_val + "," + pret_orig + "," + pret_fara_tva + "," + discount + "," + pret_brut + "," + um_idx + ",@numeprod)";

                                            idb_cmd = vfdbcon.CreateCommand();
                                            idb_cmd.CommandText = query;
                                            AddTextParameter(idb_cmd, "@prod_id", id_produs);
                                            AddTextParameter(idb_cmd, "@numeprod", prod_nume_txt);
                                            idb_cmd.ExecuteNonQuery();
                                            idb_cmd.Dispose();

                                            // Stock drops by the quantity according to
                                            // scade_certe_situatii_stocul. The movement text also
                                            // carries the beneficiary name.
                                            if (scade_certe_situatii_stocul)
                                            {
                                                decimal old_stoc = vfu.GetStocProdus(id_produs, gest_id);
                                                decimal new_stoc = old_stoc - cantitatea;

                                                if (vfu.log_all)
                                                {
                                                    Start();
                                                }
                                                vfu.SetStocProdus(id_produs, new_stoc, gest_id, "Factura - Salvare Factura " + seria_doc + nr_doc + " " + numeul_beneficiarului, "Factura", pret_brut, dt_dataemiterii.Value, vfu.loggeduserid);
                                                if (vfu.log_all)
                                                {
                                                    stringerrorlog = stringerrorlog + "SetStoc(" + id_produs + ")Oper: " + GetElapsedTimeSecs() + "sec\n";
                                                }
                                            }
                                        }
                                    }
                                    // The bar is set to the row index after each row, so it ends
                                    // at nr_prod - 1 rather than at its maximum.
                                    progress_show.Value = zz;
                                    progress_show.Update();
                                }

                                panel_wait.Visible = false;
                                if (vfu.log_all)
                                {
                                    // All step timings gathered since the save started are written
                                    // to the log in one message.
                                    mylog.LogMessage(stringerrorlog);
                                    Stop();
                                }

                                //*************************************************************************
                                //  Daca suntem in procesul de transformare AVIZE->FACTURA         START  *
                                //************************************************************************
                                if (avize2factura != null && avize2factura.Length != 0)
                                {
                                    // The reference is series, space, number, slash and the issue
                                    // date in client format. It is cut to 20 characters for
                                    // NR_FACTURA; a 3-letter series and a 4-digit number leave 11
                                    // characters for the date.
                                    string convertfactura = seria_doc + " " + nr_doc + "/" + dt_dataemiterii.Value.ToString(vfu.clientdateformat);
                                    if (convertfactura.Length > 20)
                                    {
                                        convertfactura = convertfactura.Substring(0, 20);
                                    }

                                    for (int c = 0; c < avize2factura.Length; c++)
                                    {
                                        // vfdbcon.CreateCommand returns an FbCommand here, which
                                        // AddTextParameter accepts as an IDbCommand.
                                        FbCommand fb_command = vfdbcon.CreateCommand();
                                        fb_command.CommandText = "UPDATE AVIZE SET NR_FACTURA=@nr_factura WHERE ID=" + avize2factura[c];
                                        AddTextParameter(fb_command, "@nr_factura", convertfactura);
                                        fb_command.ExecuteNonQuery();
                                        fb_command.Dispose();
                                    }
                                    // Setting the array to null stops a later save from linking
                                    // the same avize again.
                                    avize2factura = null;
                                }

                                // Proformas being converted get the same reference in the
                                // NR_FACTURA column that was set to 'X' when they were saved.
                                if (prof2factura != null && prof2factura.Length != 0)
                                {
                                    string convertfactura = seria_doc + " " + nr_doc + "/" + dt_dataemiterii.Value.ToString(vfu.clientdateformat);

                                    if (convertfactura.Length > 20)
                                    {
                                        convertfactura = convertfactura.Substring(0, 20);
                                    }

                                    for (int c = 0; c < prof2factura.Length; c++)
                                    {
                                        FbCommand fb_command = vfdbcon.CreateCommand();
                                        fb_command.CommandText = "UPDATE PROFORME SET NR_FACTURA=@nr_factura WHERE ID=" + prof2factura[c];
                                        AddTextParameter(fb_command, "@nr_factura", convertfactura);
                                        fb_command.ExecuteNonQuery();
                                        fb_command.Dispose();
                                    }
                                    prof2factura = null;
                                }

                                //*************************************************************************
                                //  Daca suntem in procesul de transformare AVIZE->FACTURA         FINAL  *
                                //************************************************************************

                                if (deviz_id_list.Length > 0)
                                {
                                    // deviz_id_list holds ids separated by '#'. For example,
                                    // "12#15" updates devizes 12 and 15 with the series, number
                                    // and long-format issue date. Each id goes directly into the
                                    // WHERE clause, and the list is cleared afterwards.
                                    string[] devizuri_2_factura = deviz_id_list.Split(char.Parse("#"));
                                    for (int c = 0; c < devizuri_2_factura.Length; c++)
                                    {
                                        idb_cmd = vfdbcon.CreateCommand();
                                        idb_cmd.CommandText = "UPDATE DEVIZE SET FACTURA_SERIA=@seria,FACTURA_NR=@nr,FACTURA_DATA='" + dt_dataemiterii.Value.ToString(vfu.dblongdateformat) + "' WHERE ID=" + devizuri_2_factura[c];
                                        AddTextParameter(idb_cmd, "@seria", seria_doc);
                                        AddTextParameter(idb_cmd, "@nr", nr_doc);
                                        idb_cmd.ExecuteNonQuery();
                                        idb_cmd.Dispose();
                                    }
                                    deviz_id_list = "";
                                }

                                // The activity log records the user, the invoice number and the
                                // total with VAT.
                                mylog.LogUserActivity("User: " + vfu.loggedusername + " Salvare factura: " + nr_doc + " (" + total_cu_tva + ")");
                                string tmat = "Factura " + nr_doc + " a fost salvata cu succes.";

                                // The bon fiscal note appears only when errors are not hidden,
                                // while the transfer note always appears. Both tell the user that
                                // stock was not lowered.
                                if (is_chit_bf && !hideErrors)
                                {
                                    tmat += "\nStocul NU se scade la facturile achitate cu bon fiscal.";
                                }
                                if (is_virament)
                                {
                                    tmat += "\nStocul NU se scade la facturile achitate cu virament.";
                                }

                                // For a paid invoice, each fiscal receipt id in bon_id, separated
                                // by ';', is marked CLOSED. For example, "4;9" closes receipts 4
                                // and 9.
                                if (check_factura_achitata.Checked)
                                {
                                    if (bon_id != "")
                                    {
                                        string[] listabon = bon_id.Split(char.Parse(";"));
                                        for (int q = 0; q < listabon.Length; q++)
                                        {
                                            FbCommand fcmd = vfdbcon.CreateCommand();
                                            fcmd.CommandText = "UPDATE BON_FISCAL SET STATUS='CLOSED' WHERE ID=@id";
                                            AddTextParameter(fcmd, "@id", listabon[q]);
                                            fcmd.ExecuteNonQuery();
                                            fcmd.Dispose();
                                        }
                                    }
                                }

                                // Aici chestiile cu fii baga in incasari factura
                                if (check_factura_achitata.Checked)
                                {
                                    // Records the payment in INCASARI. By default the payment
                                    // document's series and number come from the payment-order
                                    // boxes; for receipt payment they come from the receipt series
                                    // combo and the receipt number box.
                                    bool salvam_chitanta_achitare = false;
                                    string ach_serie_doc = box_serie_op.Text;
                                    string ach_nr_doc = box_nr_op.Text;

                                    if (combo_mod_plata.SelectedItem.ToString() == vfu.STARE_FACTURA_ACHITAT_CU_CHIT)
                                    {
                                        ach_serie_doc = combo_serie_chitanta.SelectedItem.ToString();
                                        ach_nr_doc = box_nr_chitanta.Text;

                                        // Salvam Chitat achitarea cu chitanta
                                        salvam_chitanta_achitare = true;
                                        // salvam_chitanta_achitare decides whether the receipt
                                        // series counter advances. If the receipt number already
                                        // exists and the user agrees to a successful delete, the
                                        // number is reused and the counter stays. If the user
                                        // declines, the flag stays true and the payment is still
                                        // written below.
                                        if (AFPExista(ach_serie_doc, ach_nr_doc, "C"))
                                        {
                                            if (MessageBox.Show("Incasarea cu acest numar exista deja! Doriti sa rescrieti datele incasarii?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                            {
                                                if (DeleteChitanta(ach_serie_doc, ach_nr_doc))
                                                {
                                                    salvam_chitanta_achitare = false;
                                                }
                                            }
                                        }
                                    }

                                    // For bon fiscal payment, earlier INCASARI rows with series
                                    // 'BF' and the same document number are removed first.
                                    if (combo_mod_plata.SelectedItem.ToString() == vfu.STARE_FACTURA_ACHITAT_CU_BF)
                                    {
                                        idb_cmd = vfdbcon.CreateCommand();
                                        idb_cmd.CommandText = "DELETE FROM INCASARI WHERE SERIA='BF' AND CHITANTA=@chitanta";
                                        AddTextParameter(idb_cmd, "@chitanta", ach_nr_doc);
                                        idb_cmd.ExecuteNonQuery();
                                    }

                                    idb_cmd = vfdbcon.CreateCommand();
                                    // The payment id is max(ID)+1, read before the deletes that
                                    // follow, and 1 for an empty table.
                                    idb_cmd.CommandText = "SELECT max(ID) FROM INCASARI";
                                    dr = idb_cmd.ExecuteReader(CommandBehavior.SingleRow);

                                    int inregistrareMaxCH = 0;
                                    if (dr.Read())
                                    {
                                        if (!dr.IsDBNull(0))
                                        {
                                            inregistrareMaxCH = dr.GetInt32(0);
                                        }
                                    }

                                    int inregistrareCHnext = inregistrareMaxCH + 1;
                                    dr.Close();
                                    dr.Dispose();
                                    idb_cmd.Dispose();

                                    // suma_rep is the payment description, naming the invoice's
                                    // series, number and issue date in client format.
                                    string suma_rep = "Contravaloare factura seria " + seria_doc + " nr." + nr_doc + " din " + dt_dataemiterii.Value.ToString(vfu.clientdateformat);

                                    idb_cmd = vfdbcon.CreateCommand();
                                    // Removes earlier payment rows for this invoice. NR_FACTURA
                                    // starts with the invoice id and ';', so id 57 matches
                                    // 57;119.00 but not 570;20.00.
                                    idb_cmd.CommandText = "DELETE FROM INCASARI WHERE NR_FACTURA LIKE '" + factura_id + ";%'";
                                    idb_cmd.ExecuteNonQuery();

                                    // The payment row points to the invoice as id;total, for
                                    // example 57;119.00. EXT_MODE stores the payment type id.
                                    string nr_factura = factura_id + ";" + total_cu_tva;
                                    query = "INSERT INTO INCASARI(ID, DATA_INC, SUMA_REP,SUMA,CHITANTA,CLIENT_ID,NR_FACTURA,ANGAJAT_ID,EXCHANGE_ID,SERIA,EXT_MODE) VALUES (" + inregistrareCHnext + ",'" + dt_dataemiterii.Value.ToString(vfu.dblongdateformat) + "',@suma_rep," + total_cu_tva + ",@chitanta," + id_beneficiar + ",'" + nr_factura + "'," + id_angajat + "," + idx_exchange + ",@seria," + id_tip_plata + ")";

                                    // The command object that ran the delete is reused for the
                                    // insert, and its parameters are added only now.
                                    idb_cmd.CommandText = query;
                                    AddTextParameter(idb_cmd, "@suma_rep", suma_rep);
                                    AddTextParameter(idb_cmd, "@chitanta", ach_nr_doc);
                                    AddTextParameter(idb_cmd, "@seria", ach_serie_doc);
                                    idb_cmd.ExecuteNonQuery();
                                    idb_cmd.Dispose();

                                    tmat += "\n Factura a fost incasata achitata " + ach_serie_doc + ach_nr_doc;

                                    // The receipt series advances only when a new receipt number
                                    // was used.
                                    if (salvam_chitanta_achitare)
                                    {
                                        idb_cmd = vfdbcon.CreateCommand();
                                        idb_cmd.CommandText = "UPDATE SERII_FACT SET NUMAR=NUMAR+1 WHERE SERIE=@serie";
                                        AddTextParameter(idb_cmd, "@serie", combo_serie_chitanta.SelectedItem.ToString());
                                        idb_cmd.ExecuteNonQuery();
                                        idb_cmd.Dispose();
                                    }
                                }

                                // Stock ledger rows in RAP_GEST_DATA are written unless the
                                // payment type id is 98. The first is an OUT row of type 'F'
                                // carrying the goods total built in the row loop, dated in the
                                // short date format.
                                if (id_tip_plata != 98)
                                {
                                    idb_cmd = vfdbcon.CreateCommand();
                                    idb_cmd.CommandText = "SELECT max(ID) FROM RAP_GEST_DATA";
                                    dr = idb_cmd.ExecuteReader(CommandBehavior.SingleRow);
                                    int inregistrareMax = 0;
                                    if (dr.Read())
                                    {
                                        if (!dr.IsDBNull(0))
                                        {
                                            inregistrareMax = dr.GetInt32(0);
                                        }
                                    }
                                    int inregistrare = inregistrareMax + 1;
                                    dr.Close();

                                    idb_cmd.CommandText = "INSERT INTO RAP_GEST_DATA(ID,GEST,INS_DATE,MARFA,AMBALAJ,DOCTYPE,NRDOC,DIRECTION,EXPLICATIE) VALUES(" + inregistrare + "," + gest_id + ",'" + dt_dataemiterii.Value.ToString(vfu.dbdateformat) + "'," + totalMarfa + ",0,'F',@nrdoc,'OUT','FACTURARE-Marfa')";
                                    AddTextParameter(idb_cmd, "@nrdoc", seria_doc + " " + nr_doc);
                                    query_pentru_erori = idb_cmd.CommandText;
                                    idb_cmd.ExecuteNonQuery();
                                    idb_cmd.Dispose();

                                    // A second OUT row, of type 'FD', records the discount amount.
                                    // It exists only when a negative discount percent produced a
                                    // non-zero amount.
                                    if (total_tva_discount_perproduse != Decimal.Zero)
                                    {
                                        idb_cmd = vfdbcon.CreateCommand();
                                        idb_cmd.CommandText = "SELECT max(ID) FROM RAP_GEST_DATA";
                                        dr = idb_cmd.ExecuteReader(CommandBehavior.SingleRow);
                                        inregistrareMax = 0;
                                        if (dr.Read())
                                        {
                                            if (!dr.IsDBNull(0))
                                            {
                                                inregistrareMax = dr.GetInt32(0);
                                            }
                                        }
                                        inregistrare = inregistrareMax + 1;
                                        dr.Close();
                                        idb_cmd.CommandText = "INSERT INTO RAP_GEST_DATA(ID,GEST,INS_DATE,MARFA,AMBALAJ,DOCTYPE,NRDOC,DIRECTION,EXPLICATIE) VALUES(" + inregistrare + "," + gest_id + ",'" + dt_dataemiterii.Value.ToString(vfu.dbdateformat) + "'," + total_tva_discount_perproduse + ",0,'FD',@nrdoc,'OUT','DISCOUNT CONFORM FACTURA')";
                                        AddTextParameter(idb_cmd, "@nrdoc", seria_doc + " " + nr_doc);
                                        query_pentru_erori = idb_cmd.CommandText;
                                        idb_cmd.ExecuteNonQuery();
                                        idb_cmd.Dispose();
                                    }
                                }

                                // Success is reported, the form is reset, and the series counter
                                // advances as it does for proformas.
                                cu_statusul_salvarii = "FF_OK";
                                MessageBox.Show(tmat, "Succes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                ResetFields();

                                if (incrementeaza_nr)
                                {
                                    idb_cmd = vfdbcon.CreateCommand();
                                    idb_cmd.CommandText = "UPDATE SERII_FACT SET NUMAR=NUMAR+1 WHERE SERIE=@serie";
                                    AddTextParameter(idb_cmd, "@serie", combo_serie_factura.SelectedItem.ToString());
                                    idb_cmd.ExecuteNonQuery();
                                    idb_cmd.Dispose();
                                }
                                num_factura_nr.Value = 0;

                                // Daca e folosita de la Marina - facturarea directa
                                if (marina_parcare_id != -1)
                                {
                                    // When marina_parcare_id is not -1, its unbilled charges are
                                    // marked 'FA' with this invoice's series and number. The id
                                    // then goes back to -1, so the link is not repeated.
                                    idb_cmd = vfdbcon.CreateCommand();
                                    idb_cmd.CommandText = "UPDATE MARINA_CHELTUELI SET STATUS='FA', FACTURA_SERIA=@seria,FACTURA_NR=@nr WHERE MASA_ID=" + marina_parcare_id + " AND STATUS!='FA'";
                                    AddTextParameter(idb_cmd, "@seria", seria_doc);
                                    AddTextParameter(idb_cmd, "@nr", nr_doc);
                                    idb_cmd.ExecuteNonQuery();
                                    idb_cmd.Dispose();
                                    marina_parcare_id = -1;
                                }

                                // Hotel charges are linked as in the proforma branch, here after
                                // the success message and the counter update. Stock for hotel
                                // invoices was already left unchanged above.
                                if (HotelCamereList.Count > 0 && hotprodlist.Length > 0)
                                {
                                    for (int dt = 0; dt < HotelCamereList.Count; dt++)
                                    {
                                        IDbCommand hotel_cmd = vfdbcon.CreateCommand();
                                        hotel_cmd.CommandText = "SELECT DISTINCT REZID FROM HOTEL_CHELTUELI WHERE CAMERA_ID=" + HotelCamereList[dt] + " AND STATUS!='FA' AND PRODID IN (" + hotprodlist + ")";
                                        IDataReader ff = hotel_cmd.ExecuteReader();
                                        while (ff.Read())
                                        {
                                            int val_r = 0;
                                            if (!ff.IsDBNull(0))
                                            {
                                                val_r = ff.GetInt32(0);
                                            }
                                            if (val_r > 0)
                                            {
                                                idb_cmd = vfdbcon.CreateCommand();
                                                idb_cmd.CommandText = "UPDATE HOTEL_MISCARI SET FACTURA_SERIA=@seria,FACTURA_NR=@nr WHERE ID=" + val_r;
                                                AddTextParameter(idb_cmd, "@seria", seria_doc);
                                                AddTextParameter(idb_cmd, "@nr", nr_doc);
                                                idb_cmd.ExecuteNonQuery();
                                                idb_cmd.Dispose();
                                            }
                                        }
                                        ff.Close();
                                        ff.Dispose();
                                        hotel_cmd.Dispose();

                                        // Aici facem update!
                                        idb_cmd = vfdbcon.CreateCommand();
                                        idb_cmd.CommandText = "UPDATE HOTEL_CHELTUELI SET STATUS='FA', FACTURA_SERIA=@seria,FACTURA_NR=@nr WHERE CAMERA_ID=" + HotelCamereList[dt] + " AND STATUS!='FA' AND PRODID IN (" + hotprodlist + ")";
                                        AddTextParameter(idb_cmd, "@seria", seria_doc);
                                        AddTextParameter(idb_cmd, "@nr", nr_doc);
                                        idb_cmd.ExecuteNonQuery();
                                        idb_cmd.Dispose();
                                    }
                                    HotelCamereList.Clear();
                                }
                            }
                            else
                            {
                                // A grid with no rows gives FF_NOPROD, and no invoice is written.
                                cu_statusul_salvarii = "FF_NOPROD";
                                MessageBox.Show("Nu aveti produse pe factura!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    // Aviz branch, following the proforma flow, with a goods destination text and
                    // one ledger row.
                    if (tipdocument == "A")
                    {
                        // Salvare aviz
                        bool aviz_exista = false;

                        if (AFPExista(seria_doc, nr_doc, "A"))
                        {
                            cu_statusul_salvarii = "AV_EXISTA";
                            aviz_exista = true;
                            if (MessageBox.Show("Avizul cu acest numar exista deja! Doriti sa stergeti datele avizului salvate?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                if (DeleteAviz(seria_doc, nr_doc))
                                {
                                    aviz_exista = false;
                                    incrementeaza_nr = false;
                                }
                            }
                        }

                        if (!aviz_exista)
                        {
                            string dest_marfa = box_dest_marfii.Text;
                            // Apostrophes in the destination become backticks, and the text is
                            // bound as @dest_marfa.
                            dest_marfa = dest_marfa.Replace(Char.Parse("'"), '`');

                            // Totals are parsed and rounded to two decimals, as in the other
                            // branches.
                            decimal total_fara_tva = decimal.Parse(lbl_total_fara_tva.Text);
                            decimal tva_total = decimal.Parse(lbl_tva_val.Text);
                            decimal total_cu_tva = decimal.Parse(lbl_total_cu_tva.Text);

                            total_fara_tva = Math.Round(total_fara_tva, 2, MidpointRounding.AwayFromZero);
                            tva_total = Math.Round(tva_total, 2, MidpointRounding.AwayFromZero);
                            total_cu_tva = Math.Round(total_cu_tva, 2, MidpointRounding.AwayFromZero);

                            int nr_prod = dataGridView_facturate.Rows.Count;
                            if (nr_prod > 0)
                            {
                                IDbCommand idb_cmd = vfdbcon.CreateCommand();
                                idb_cmd.CommandText = "SELECT max(ID) FROM AVIZE";
                                IDataReader dr = idb_cmd.ExecuteReader(CommandBehavior.SingleRow);

                                int last_idx = 0;
                                if (dr.Read())
                                {
                                    if (!dr.IsDBNull(0))
                                    {
                                        last_idx = dr.GetInt32(0);
                                    }
                                }
                                int idx = last_idx + 1;
                                dr.Close();
                                dr.Dispose();
                                idb_cmd.Dispose();

                                // The cast drops any fraction of the discount percent toward zero.
                                int procent_discount = (int)num_discount.Value;
                                if (notatext.Length > vfu.nota_chars)
                                {
                                    notatext = notatext.Substring(0, vfu.nota_chars);
                                }

                                decimal totalMarfa;
                                totalMarfa = new decimal();

                                // AVIZE header with a single-space NR_FACTURA, which is filled in
                                // when the aviz is turned into an invoice.
                                query = "INSERT INTO AVIZE(ID, NR,SERIA, NR_FACTURA, BENEFICIAR, ANGAJAT, DELEGAT, DATA_EMITERII, VALOARE_FARA_TVA, VALOARE_TVA, VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID,DEST_MARFA) VALUES (" + idx + ",@nr,@seria,' '," + id_beneficiar + "," + id_angajat + "," + id_delegat + ",'" + dt_dataemiterii.Value.ToString(vfu.dblongdateformat) + "'," + total_fara_tva + "," + tva_total + "," + total_cu_tva + ",'" + dt_data_discount.Value.ToString(vfu.dbdateformat) + "','" + procent_discount + "',@nota,'" + dt_data_plata.Value.ToString(vfu.dbdateformat) + "','" + ach + "','" + id_tip_plata + "'," + idx_exchange + ",@dest_marfa)";

                                idb_cmd = vfdbcon.CreateCommand();
                                idb_cmd.CommandText = query;
                                AddTextParameter(idb_cmd, "@nr", nr_doc);
                                AddTextParameter(idb_cmd, "@seria", seria_doc);
                                AddTextParameter(idb_cmd, "@nota", notatext);
                                AddTextParameter(idb_cmd, "@dest_marfa", dest_marfa);
                                idb_cmd.ExecuteNonQuery();
                                idb_cmd.Dispose();

                                // Rows are handled as in the proforma branch, with each row id
                                // taken from AVIZE_PROD.
                                for (int zz = 0; zz < nr_prod; zz++)
                                {
                                    if (dataGridView_facturate.Rows[zz].Cells["F_IdColumn"].Value != null)
                                    {
                                        string prod_nume = "";
                                        try
                                        {
                                            prod_nume = dataGridView_facturate.Rows[zz].Cells["F_NumeColumn"].Value.ToString();
                                        }
                                        catch (Exception ex3)
                                        {
                                            prod_nume = "";
                                        }

                                        if (prod_nume.Length > 0)
                                        {
                                            idb_cmd = vfdbcon.CreateCommand();
                                            idb_cmd.CommandText = "SELECT max(ID) FROM AVIZE_PROD";
                                            dr = idb_cmd.ExecuteReader(CommandBehavior.SingleRow);

                                            int inregistrareMaxPR = 0;
                                            if (dr.Read())
                                            {
                                                if (!dr.IsDBNull(0))
                                                {
                                                    inregistrareMaxPR = dr.GetInt32(0);
                                                }
                                            }
                                            int idxPR = inregistrareMaxPR + 1;
                                            dr.Close();
                                            dr.Dispose();
                                            idb_cmd.Dispose();

                                            string id_produs = dataGridView_facturate.Rows[zz].Cells["F_IdColumn"].Value.ToString();
                                            decimal cantitatea;
                                            try
                                            {
                                                cantitatea = decimal.Parse(dataGridView_facturate.Rows[zz].Cells["F_CantColumn"].Value.ToString());
                                            }
                                            catch (Exception ex2)
                                            {
                                                cantitatea = new decimal();
                                            }
                                            cantitatea = Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero);

                                            decimal pret_orig = vfu.GetPretProdus(id_produs);
                                            pret_orig = Math.Round(pret_orig, 4, MidpointRounding.AwayFromZero);
                                            decimal pret_fara_tva;
                                            try
                                            {
                                                pret_fara_tva = decimal.Parse(dataGridView_facturate.Rows[zz].Cells["F_NetColumn"].Value.ToString());
                                            }
                                            catch (Exception ex2)
                                            {
                                                pret_fara_tva = new decimal();
                                            }
                                            pret_fara_tva = Math.Round(pret_fara_tva, 4, MidpointRounding.AwayFromZero);
                                            decimal discount = pret_fara_tva - pret_orig;
                                            discount = Math.Round(discount, 4, MidpointRounding.AwayFromZero);
                                            decimal tva_val;
                                            try
                                            {
                                                tva_val = decimal.Parse(dataGridView_facturate.Rows[zz].Cells["F_TvaColumn"].Value.ToString());
                                            }
                                            catch (Exception ex2)
                                            {
                                                tva_val = new decimal();
                                            }
                                            tva_val = Math.Round(tva_val, 4, MidpointRounding.AwayFromZero);
                                            int tva_id;

                                            try
                                            {
                                                // 0-pentru 24 - TVA_ID valoarea 0 in db
                                                tva_id = vfu.GetTvaId(dataGridView_facturate.Rows[zz].Cells["F_TipTvaColumn"].Value.ToString());
                                            }
                                            catch (Exception ex4)
                                            {
                                                tva_id = 0;
                                            }

                                            decimal pret_brut;
                                            try
                                            {
                                                pret_brut = decimal.Parse(dataGridView_facturate.Rows[zz].Cells["F_BrutColumn"].Value.ToString());
                                            }
                                            catch (Exception exs)
                                            {
                                                pret_brut = new decimal();
                                            }

                                            string prod_um = dataGridView_facturate.Rows[zz].Cells["F_UmColumn"].Value.ToString();
                                            int um_idx = vfu.GetIdUM(prod_um);
                                            query = "INSERT INTO AVIZE_PROD(ID, AVIZ_ID, PROD_ID, CANTITATEA, TVA_ID, TVA_VAL, PRET_ORIG, PRET_FINAL_FARA_TVA, DISCOUNT_VIZIBIL,BRUT,UM_IDX) VALUES (" + idxPR + ",'" + idx + "',@prod_id," + cantitatea + "," + tva_id + "," + tva_val + "," + pret_orig + "," + pret_fara_tva + "," + discount + "," + pret_brut + "," + um_idx + ")";
                                            idb_cmd = vfdbcon.CreateCommand();
                                            idb_cmd.CommandText = query;
                                            AddTextParameter(idb_cmd, "@prod_id", id_produs);
                                            idb_cmd.ExecuteNonQuery();
                                            idb_cmd.Dispose();

                                            // Unlike the invoice branch, every product counts
                                            // toward the goods total, using the stored gross price
                                            // from vfu.GetPretBrutProdus rather than the grid's
                                            // price.
                                            totalMarfa += cantitatea * vfu.GetPretBrutProdus(id_produs);

                                            // Stock drops only if the checkbox asks for it, as for
                                            // proformas.
                                            if (check_scade_din_stoc.Checked)
                                            {
                                                decimal old_stoc = vfu.GetStocProdus(id_produs, gest_id);
                                                decimal new_stoc = old_stoc - cantitatea;
                                                vfu.SetStocProdus(id_produs, new_stoc, gest_id, "Factura - Salvare Aviz " + seria_doc + nr_doc, "Aviz", pret_brut, dt_dataemiterii.Value, vfu.loggeduserid);
                                            }
                                        }
                                    }
                                }

                                cu_statusul_salvarii = "AV_OK";
                                // The activity log records the user, the aviz number and the total
                                // with VAT.
                                mylog.LogUserActivity("User: " + vfu.loggedusername + " Salvare aviz.i.m.: " + nr_doc + " (" + total_cu_tva + ")");

                                // The aviz always writes one OUT ledger row of type 'A', with no
                                // exception for any payment type.
                                idb_cmd = vfdbcon.CreateCommand();
                                idb_cmd.CommandText = "SELECT max(ID) FROM RAP_GEST_DATA";
                                dr = idb_cmd.ExecuteReader(CommandBehavior.SingleRow);
                                int inregistrareMax = 0;
                                if (dr.Read())
                                {
                                    if (!dr.IsDBNull(0))
                                    {
                                        inregistrareMax = dr.GetInt32(0);
                                    }
                                }
                                int inregistrare = inregistrareMax + 1;
                                dr.Close();
                                dr.Dispose();

                                idb_cmd.CommandText = "INSERT INTO RAP_GEST_DATA(ID,GEST,INS_DATE,MARFA,AMBALAJ,DOCTYPE,NRDOC,DIRECTION,EXPLICATIE) VALUES(" + inregistrare + "," + gest_id + ",'" + dt_dataemiterii.Value.ToString(vfu.dbdateformat) + "'," + totalMarfa + ",0,'A',@nrdoc,'OUT','AVIZ IM')";
                                AddTextParameter(idb_cmd, "@nrdoc", seria_doc + " " + nr_doc);
                                idb_cmd.ExecuteNonQuery();
                                idb_cmd.Dispose();

                                MessageBox.Show("Aviz salvat cu succes!", "Succes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                ResetFields();
                                // The series counter advances as in the other branches, unless the
                                // number was reused after deleting the old aviz.
                                if (incrementeaza_nr)
                                {
                                    idb_cmd = vfdbcon.CreateCommand();
                                    idb_cmd.CommandText = "UPDATE SERII_FACT SET NUMAR=NUMAR+1 WHERE SERIE=@serie";
                                    AddTextParameter(idb_cmd, "@serie", combo_serie_factura.SelectedItem.ToString());
                                    idb_cmd.ExecuteNonQuery();
                                    idb_cmd.Dispose();
                                }
                                num_factura_nr.Value = 0;
                            }
                            else
                            {
                                // A grid with no rows gives AV_NOPROD, and no aviz is written.
                                cu_statusul_salvarii = "AV_NOPROD";
                                MessageBox.Show("Nu aveti produse pe aviz!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is written to the log together with the last SQL recorded, and shown.
                // Writes already done are not undone, and the returned status is the last one set.
                mylog.LogMessage("FacturaNoua::save [" + query_pentru_erori + "] " + ex.ToString());
                MessageBox.Show("Eroare la salvarea documentului!\n\n" + ex.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // These steps run whether the save succeeded, failed, was declined or stopped for
            // missing fields. The number box is refilled, storno mode is switched off, and
            // this_saved is set to true even when nothing was saved.
            FillNrFactura();
            StornoModeF = false;
            this_saved = true;
            // We return the status of the save process.
            return cu_statusul_salvarii;
        }
    }
}
