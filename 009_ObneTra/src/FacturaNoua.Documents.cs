/*
 * Runs the document side of the invoice form: it saves and prints invoices, proformas and delivery
 * notices, reloads a saved document into the form's controls, checks whether a document exists,
 * deletes documents while returning stock, numbers the grid rows, looks up products by barcode and
 * fills the document-type list. WindowAction ("P", "A" or "F") picks the table family each method
 * works on: PROFORME, AVIZE or FACTURI, each with its matching _PROD line table. All database work
 * goes through the shared vfdbcon connection, and stock, names, settings and lookups go through
 * the vfu helper. Print methods call SaveFactura first and print only when it returns the OK code
 * for that document type; after printing they call ResetFields.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json;
using Renci.SshNet;
using Renci.SshNet.Common;
using ObneTra.Properties;
using Formatting = Newtonsoft.Json.Formatting;

namespace ObneTra
{
    public partial class FacturaNoua : Form
    {
        /// <summary>
        /// Saves the current form as an invoice and prints it, then may also print the receipt
        /// linked to it. hideErrors is passed on to SaveFactura unchanged. The invoice is printed
        /// only when SaveFactura returns "FF_OK"; any other result skips printing and leaves the
        /// fields as they are. The selected document type picks the printer: DOC_FACT_57 goes to
        /// Factura57Printer, and every other type goes through ppd.PrintDocument with an optional
        /// background template.
        /// </summary>
        private void PrintFactura(bool hideErrors)
        {
            // Number, series, type and copy count are read from the controls before SaveFactura
            // runs, and the printers use these copies.
            string nr_factura = num_factura_nr.Value.ToString();
            // A series must be selected: when SelectedIndex is -1 this indexer throws, and nothing
            // in this method catches it.
            string seria_factura = combo_serie_factura.Items[combo_serie_factura.SelectedIndex].ToString();
            string tip_factura = combo_tip_factura.SelectedItem.ToString();
            int nrcopies = (int)numeric_nr_of_copyes.Value;
            // plata_id is reset so that a 99 left over from an earlier call cannot start receipt
            // printing; only a value set during the save can reach the checks below.
            plata_id = -1;

            if (this.SaveFactura("F", hideErrors) == "FF_OK")
            {
                if (tip_factura == vfu.DOC_FACT_57)
                {
                    Factura57Printer svc57 = new Factura57Printer(vfdbcon, vfu);
                    svc57.PrintFactura(seria_factura, nr_factura, "F", nrcopies, check_copie.Checked);

                    // Payment type id 99 is the only case in which a linked receipt is looked up
                    // and printed on this path.
                    if (plata_id == 99)
                    {
                        // The lookup returns comma-separated entries, each with
                        // semicolon-separated fields. Only the first entry is used, and its first
                        // field is taken as the INCASARI id. For example, "57;X,58;Y" gives the id
                        // 57.
                        string chitanta_string = vfu.GetChitantaPentruFacturaEmisa(factura_id);
                        string[] chit_array = chitanta_string.Split(',');
                        // An empty result splits to a single empty string, so this test is how the
                        // code detects that no receipt is linked.
                        if (chit_array[0] != "")
                        {
                            string[] chit_detail = chit_array[0].Split(';');

                            int chitanta_id = -1;
                            try
                            {
                                // If the field is not an integer, chitanta_id stays -1, and the
                                // query below then looks for ID -1.
                                chitanta_id = int.Parse(chit_detail[0]);
                            }
                            catch (Exception)
                            {
                                ;
                            }
                            FbCommand cmda = vfdbcon.CreateCommand();
                            cmda.CommandText = "SELECT CHITANTA,SERIA FROM INCASARI WHERE ID='" + chitanta_id + "'";
                            IDataReader r = cmda.ExecuteReader();
                            // The receipt is printed only if a row with that id exists. Its number
                            // and series come from the database, not from the form.
                            if (r.Read())
                            {
                                string nr_chit = r.GetString(0);
                                string seria_chit = r.GetString(1);
                                Chitanta57Printer sr57 = new Chitanta57Printer(vfdbcon, vfu);
                                sr57.PrintChitanta(seria_chit, nr_chit, nrcopies);

                            }

                            r.Close();
                            r.Dispose();
                            cmda.Dispose();
                        }
                    }
                }
                else
                {
                    string TemplateFile = "";
                    // Index 0 of combo_fundal stands for no background, and an empty TemplateFile
                    // is passed in that case. Any later entry is passed by its display text.
                    if (combo_fundal.SelectedIndex > 0)
                    {
                        TemplateFile = combo_fundal.SelectedItem.ToString();
                    }
                    this.ppd.PrintDocument(seria_factura, nr_factura, "F", tip_factura, nrcopies, check_copie.Checked, check_print_prew.Checked, TemplateFile);

                    // On this path the receipt is printed separately only when the setting
                    // SET_chitanta_pe_factura is off and the payment type is 99.
                    if (!vfu.SET_chitanta_pe_factura() && plata_id == 99)
                    {
                        string chitanta_string = vfu.GetChitantaPentruFacturaEmisa(factura_id);
                        string[] chit_array = chitanta_string.Split(',');
                        if (chit_array[0] != "")
                        {
                            string[] chit_detail = chit_array[0].Split(';');

                            int chitanta_id = -1;
                            try
                            {
                                chitanta_id = int.Parse(chit_detail[0]);
                            }
                            catch (Exception)
                            {
                                ;
                            }
                            FbCommand cmda = vfdbcon.CreateCommand();
                            cmda.CommandText = "SELECT CHITANTA,SERIA FROM INCASARI WHERE ID='" + chitanta_id + "'";
                            IDataReader r = cmda.ExecuteReader();
                            if (r.Read())
                            {
                                string nr_chit = r.GetString(0);
                                string seria_chit = r.GetString(1);
                                // An empty receipt number skips printing, even though the row was
                                // found.
                                if (nr_chit != "")
                                {
                                    ChitantaPrinter chp = new ChitantaPrinter(vfdbcon, vfu);
                                    // ChitantaPrinter returns a file name relative to
                                    // vfu.root_path, or an empty string when it produced nothing.
                                    // Only a non-empty name is opened.
                                    string pdf_file_name = chp.PrintDocument(seria_chit, nr_chit);
                                    if (pdf_file_name != "")
                                    {
                                        // The generated file is handed to the external executable
                                        // named here, with the full path built from root_path and
                                        // a backslash.
                                        System.Diagnostics.Process.Start("RalvoRo.exe", vfu.root_path + "\\" + pdf_file_name);
                                    }
                                }

                            }

                            r.Close();
                            r.Dispose();
                            cmda.Dispose();
                        }
                    }
                }
                // The form is cleared only after a successful save, on both printer paths.
                this.ResetFields();
            }
        }
        
        /// <summary>
        /// Saves the form as a proforma and, only when SaveFactura returns "PF_OK", prints it
        /// through ppd with document code "P" and then clears the form. Errors are never hidden for
        /// proformas, because false is always passed to SaveFactura. No receipt handling takes
        /// place here.
        /// </summary>
        private void PrintProforma()
        {
            string nr_factura = num_factura_nr.Value.ToString();
            string seria_factura = combo_serie_factura.Items[combo_serie_factura.SelectedIndex].ToString();
            string tip_factura = combo_tip_factura.SelectedItem.ToString();
            int nrcopies = (int)numeric_nr_of_copyes.Value;

            if (this.SaveFactura("P", false) == "PF_OK")
            {
                string TemplateFile = "";
                if (combo_fundal.SelectedIndex > 0)
                {
                    TemplateFile = combo_fundal.SelectedItem.ToString();
                }
                this.ppd.PrintDocument(seria_factura, nr_factura, "P", tip_factura, nrcopies, check_copie.Checked, check_print_prew.Checked, TemplateFile);
                this.ResetFields();
            }
        }
        
        /// <summary>
        /// Saves the form as a delivery notice and, when SaveFactura returns "AV_OK", prints it
        /// with document code "A" and then resets the fields. Template selection works the same way
        /// as for proformas and invoices: index 0 of combo_fundal means no template.
        /// </summary>
        private void PrintAviz(bool hideErrors)
        {
            string nr_factura = num_factura_nr.Value.ToString();
            string seria_factura = combo_serie_factura.Items[combo_serie_factura.SelectedIndex].ToString();
            string tip_factura = combo_tip_factura.SelectedItem.ToString();
            int nrcopies = (int)numeric_nr_of_copyes.Value;

            if (this.SaveFactura("A", hideErrors) == "AV_OK")
            {
                string TemplateFile = "";
                if (combo_fundal.SelectedIndex > 0)
                {
                    TemplateFile = combo_fundal.SelectedItem.ToString();
                }
                this.ppd.PrintDocument(seria_factura, nr_factura, "A", tip_factura, nrcopies, check_copie.Checked, check_print_prew.Checked, TemplateFile);
                this.ResetFields();
            }
        }
        
        /// <summary>
        /// Loads an existing proforma, notice or invoice, chosen by WindowAction and identified by
        /// the number and series on the form, back into the controls and the product grid. Any
        /// exception is logged and not rethrown, so a failure leaves the form partly filled.
        /// </summary>
        private void LoadAFP()
        {
            // The form is cleared first, so the number and series read below must still be present
            // in the controls after ResetFields.
            this.ResetFields();
            try
            {
                string nr_factura = num_factura_nr.Value.ToString();
                string seria_factura = combo_serie_factura.Items[combo_serie_factura.SelectedIndex].ToString();
                // The numeric control shows 0 when no number was entered. The message names the
                // document type in Romanian, chosen from WindowAction.
                if (nr_factura == "0")
                {
                    string doctype = "proformei";
                    if (this.WindowAction == "A") doctype = "avizului";
                    if (this.WindowAction == "F") doctype = "facturii";
                    MessageBox.Show("Introduceti numarul " + doctype + "!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    num_factura_nr.BackColor = this.ERRORCOLOR;
                }
                else
                {
                    // The existence check runs first, so the table queries below normally find a
                    // row. If one returns nothing, the defaults declared below stay in place.
                    if (!this.AFPExista(seria_factura, nr_factura, this.WindowAction))
                    {
                        string doctype = "Proforma";
                        if (this.WindowAction == "A") doctype = "Avizul";
                        if (this.WindowAction == "F") doctype = "Factura";
                        MessageBox.Show(doctype + " cu acest numar nu exista!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {


                        int prof_id = -1;
                        int aviz_id = -1;
                        // This local factura_id hides the form's field of the same name for the
                        // rest of this method. It is set only on the "F" path and stays -1 for
                        // proformas and notices.
                        int factura_id = -1;
                        int clientid = -1;
                        int angajatid = -1;
                        int delegatid = -1;
                        DateTime emiterii = DateTime.Now;
                        decimal valfarat = 0;
                        decimal valtva = 0;
                        decimal valcutva = 0;
                        DateTime dataplatii = DateTime.Now;
                        DateTime datadiscount = DateTime.Now;
                        string discount = "";
                        string notafact = "";
                        int tippayid = -2;
                        int cursid = 1;
                        string dest_marfa = "";
                        // Column positions differ between tables. PROFORME has both NR_AVIZ and
                        // NR_FACTURA before BENEFICIAR, so the client is at index 3 here, while
                        // AVIZE and FACTURI have it at index 2.
                        if (this.WindowAction == "P")
                        {
                            FbCommand cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = "SELECT ID, NR_AVIZ,NR_FACTURA,BENEFICIAR,ANGAJAT,DELEGAT,DATA_EMITERII,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID FROM PROFORME WHERE NR=@nr AND SERIA=@seria";
                            cmd.Parameters.AddWithValue("@nr", nr_factura);
                            cmd.Parameters.AddWithValue("@seria", seria_factura);
                            IDataReader r = cmd.ExecuteReader();
                            if (r.Read())
                            {
                                prof_id = r.GetInt32(0);
                                clientid = r.GetInt32(3);
                                angajatid = r.GetInt32(4);
                                delegatid = r.GetInt32(5);
                                emiterii = r.GetDateTime(6);
                                valfarat = r.GetDecimal(7);
                                valtva = r.GetDecimal(8);
                                valcutva = r.GetDecimal(9);
                                datadiscount = r.GetDateTime(10);
                                discount = r.GetString(11);
                                notafact = r.GetString(12);
                                dataplatii = r.GetDateTime(13);
                                r.GetString(14);
                                tippayid = r.GetInt32(15);
                                cursid = r.GetInt32(16);
                            }
                            r.Close();
                            r.Dispose();
                            cmd.Dispose();
                        }
                        // Only notices carry DEST_MARFA (index 16). For the other types dest_marfa
                        // stays empty, and the destination box is cleared.
                        if (this.WindowAction == "A")
                        {
                            FbCommand cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = "SELECT ID, NR_FACTURA,BENEFICIAR, ANGAJAT, DELEGAT, DATA_EMITERII, VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID,DEST_MARFA FROM AVIZE WHERE NR=@nr AND SERIA=@seria";
                            cmd.Parameters.AddWithValue("@nr", nr_factura);
                            cmd.Parameters.AddWithValue("@seria", seria_factura);
                            IDataReader r = cmd.ExecuteReader();
                            if (r.Read())
                            {
                                aviz_id = r.GetInt32(0);
                                clientid = r.GetInt32(2);
                                angajatid = r.GetInt32(3);
                                delegatid = r.GetInt32(4);
                                emiterii = r.GetDateTime(5);
                                valfarat = r.GetDecimal(6);
                                valtva = r.GetDecimal(7);
                                valcutva = r.GetDecimal(8);
                                datadiscount = r.GetDateTime(9);
                                discount = r.GetString(10);
                                notafact = r.GetString(11);
                                dataplatii = r.GetDateTime(12);
                                // Index 13 (ACHITAT) is not read on this path; the payment type is
                                // at 14 and the exchange id at 15.
                                tippayid = r.GetInt32(14);
                                cursid = r.GetInt32(15);
                                dest_marfa = r.GetString(16);
                            }
                            r.Close();
                            r.Dispose();
                            cmd.Dispose();
                        }
                        if (this.WindowAction == "F")
                        {
                            FbCommand cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = "SELECT ID, NR_AVIZ, BENEFICIAR, ANGAJAT, DELEGAT, DATA_EMITERII, VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID FROM FACTURI WHERE NR=@nr AND SERIA=@seria";
                            cmd.Parameters.AddWithValue("@nr", nr_factura);
                            cmd.Parameters.AddWithValue("@seria", seria_factura);
                            IDataReader r = cmd.ExecuteReader();
                            if (r.Read())
                            {
                                factura_id = r.GetInt32(0);
                                clientid = r.GetInt32(2);
                                angajatid = r.GetInt32(3);
                                delegatid = r.GetInt32(4);
                                emiterii = r.GetDateTime(5);
                                valfarat = r.GetDecimal(6);
                                valtva = r.GetDecimal(7);
                                valcutva = r.GetDecimal(8);
                                datadiscount = r.GetDateTime(9);
                                discount = r.GetString(10);
                                notafact = r.GetString(11);
                                dataplatii = r.GetDateTime(12);
                                r.GetString(13);
                                tippayid = r.GetInt32(14);
                                cursid = r.GetInt32(15);
                            }
                            r.Close();
                            r.Dispose();
                            cmd.Dispose();
                        }
                        this.box_dest_marfii.Text = dest_marfa;
                        this.num_discount.Value = 0;
                        try
                        {
                            // TIP_DISCOUNT is stored as text. Only an integer string is applied;
                            // for example "5.5" or "" makes int.Parse throw, and the discount
                            // stays at the 0 set just above.
                            num_discount.Value = (decimal)int.Parse(discount);
                        }
                        catch (Exception)
                        {
                            ;
                        }
                        string client = vfu.GetNumeDistribuitor(clientid);
                        box_client_name.Text = client;

                        string angajat = vfu.GetNumeAngajat(angajatid);
                        // The employee is matched by display name. If several items match, the
                        // last one is selected; if none match, the previous selection stays.
                        for (int i = 0; i < combo_completat.Items.Count; i++)
                        {
                            if (combo_completat.Items[i].ToString() == angajat)
                            {
                                combo_completat.SelectedIndex = i;
                            }
                        }
                        string delegat = vfu.GetNumeDelegat(delegatid);
                        this.box_delegat.Text = delegat;


                        this.dt_dataemiterii.Value = emiterii;
                        this.dt_data_discount.Value = datadiscount;
                        this.dt_data_plata.Value = dataplatii;

                        string tip_plata = vfu.GetTipPlata(tippayid);
                        for (int i = 0; i < combo_mod_plata.Items.Count; i++)
                        {
                            if (combo_mod_plata.Items[i].ToString() == tip_plata)
                            {
                                combo_mod_plata.SelectedIndex = i;
                            }
                        }
                        // vfu.ExchangeId holds the currency text, not a numeric id. If it equals
                        // the text of the local currency, the form switches to "ST"; otherwise it
                        // switches to "EX" and the currency combo is set to that text.
                        this.vfu.ExchangeId = vfu.GetExchangeText(cursid);
                        if (this.vfu.ExchangeId == vfu.GetExchangeText(vfu.exchange_local_id))
                        {
                            this.SetRadioFacturaNoua("ST");
                        }
                        else
                        {
                            this.SetRadioFacturaNoua("EX");
                            this.combo_moneda.SelectedItem = this.vfu.ExchangeId;
                        }
                        this.box_nota.Text = notafact;
                        // Totals are shown rounded to 2 decimals with midpoint away from zero, so
                        // 12.345 is shown as 12.35 (banker's rounding would give 12.34).
                        this.lbl_total_fara_tva.Text = Math.Round(valfarat, 2, MidpointRounding.AwayFromZero).ToString();
                        this.lbl_tva_val.Text = Math.Round(valtva, 2, MidpointRounding.AwayFromZero).ToString();
                        this.lbl_total_cu_tva.Text = Math.Round(valcutva, 2, MidpointRounding.AwayFromZero).ToString();

                        string achitat = vfu.GetTipPlata(tippayid);
                        for (int i = 0; i < combo_mod_plata.Items.Count; i++)
                        {
                            if (combo_mod_plata.Items[i].ToString() == achitat)
                            {
                                combo_mod_plata.SelectedIndex = i;
                            }
                        }
                        {
                            // The paid flag is cleared first and set again only when a linked
                            // receipt matches the total exactly.
                            this.check_factura_achitata.Checked = false;

                            // The receipt string is parsed as in PrintFactura: the first entry's
                            // first field is the id. For proformas and notices, factura_id here is
                            // -1.
                            string[] cc_array = vfu.GetChitantaPentruFacturaEmisa(factura_id).Split(',');
                            if (cc_array[0] != "")
                            {
                                string[] chit_detail = cc_array[0].Split(';');
                                int chitha_id = -1;
                                try
                                {
                                    chitha_id = int.Parse(chit_detail[0]);

                                }
                                catch (Exception)
                                {
                                    ;
                                }

                                FbCommand cmd = vfdbcon.CreateCommand();
                                cmd.CommandText = "SELECT CHITANTA,SERIA,SUMA FROM INCASARI WHERE ID='" + chitha_id + "'";
                                IDataReader r = cmd.ExecuteReader();
                                if (r.Read())
                                {
                                    string nr_chitantan = r.GetString(0);
                                    string seria_chitantan = r.GetString(1);
                                    decimal suma = r.GetDecimal(2);
                                    // The document counts as paid only if the receipt sum equals
                                    // the total including VAT exactly, with no rounding tolerance.
                                    if (suma == valcutva)
                                    {
                                        check_factura_achitata.Checked = true;
                                        // For payment type 99, the receipt series and number go
                                        // into the receipt controls. For any other type, they go
                                        // into the payment-order boxes.
                                        if (tippayid == 99)
                                        {
                                            for (int i = 0; i < combo_serie_chitanta.Items.Count; i++)
                                            {
                                                if (combo_serie_chitanta.Items[i].ToString() == seria_chitantan)
                                                {
                                                    combo_serie_chitanta.SelectedIndex = i;
                                                }
                                            }
                                            box_nr_chitanta.Text = nr_chitantan;
                                        }
                                        else
                                        {
                                            box_serie_op.Text = seria_chitantan;
                                            box_nr_op.Text = nr_chitantan;

                                            // Only the user named "admin" gets the payment-order
                                            // boxes enabled for editing.
                                            if (this.vfu.loggedusername == "admin")
                                            {
                                                this.box_serie_op.Enabled = true;
                                                this.box_nr_op.Enabled = true;
                                            }
                                        }
                                    }
                                }

                                r.Close();
                                r.Dispose();
                                cmd.Dispose();
                            }
                        }

                        // CanRecalculate is held false while the grid is filled row by row, and
                        // set back to true after the reader is closed.
                        this.CanRecalculate = false;
                        FbCommand prod_list = vfdbcon.CreateCommand();
                        // The default query reads PROFORME_PROD and is replaced for "A" and "F".
                        // Only FACTURI_PROD provides a stored product name; the other two select
                        // an empty string in that column.
                        this.query = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA, DISCOUNT_VIZIBIL,BRUT,UM_IDX,'' FROM PROFORME_PROD WHERE PROF_ID=" + prof_id;
                        if (this.WindowAction == "A")
                        {
                            this.query = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA, DISCOUNT_VIZIBIL,BRUT,UM_IDX,'' FROM AVIZE_PROD WHERE AVIZ_ID=" + aviz_id;
                        }
                        if (this.WindowAction == "F")
                        {
                            this.query = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA, DISCOUNT_VIZIBIL,BRUT,UM_IDX,NUMEPROD FROM FACTURI_PROD WHERE FACT_ID=" + factura_id;
                        }
                        prod_list.CommandText = query;
                        IDataReader r1 = prod_list.ExecuteReader();
                        int idx = 0;
                        while (r1.Read())
                        {
                            dataGridView_facturate.Rows.Add();
                            string prod_id = r1.GetString(0);
                            decimal cantitatea = r1.GetDecimal(1);
                            // Quantity is rounded to 3 decimals and the net unit price to 4,
                            // before VAT is derived from the price and the rate looked up by
                            // TVA_ID.
                            cantitatea = Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero);
                            int tva_id = r1.GetInt32(2);
                            decimal cota_tva = vfu.GetValueTva(tva_id);

                            decimal pret_final_fara_tva = r1.GetDecimal(4);
                            pret_final_fara_tva = Math.Round(pret_final_fara_tva, 4, MidpointRounding.AwayFromZero);
                            decimal suma_tva = vfu.CALC_GetTvaValueProd(pret_final_fara_tva, cota_tva);
                            decimal pretbrut = r1.GetDecimal(6);
                            int idum = r1.GetInt32(7);
                            string numeprod = "";
                            // A NULL or empty stored name falls back to the current product name
                            // from vfu, so proformas and notices always show the current catalogue
                            // name.
                            if (!r1.IsDBNull(8))
                            {
                                numeprod = r1.GetString(8);
                            }
                            if (numeprod == "")
                            {
                                numeprod = vfu.GetNumeProdus(prod_id);
                            }
                            // Rows are added one at a time, and idx follows the newly added row.
                            // This assumes the grid was empty after ResetFields; otherwise idx
                            // would point at earlier rows.
                            dataGridView_facturate.Rows[idx].Cells["F_PIdColumn"].Value = vfu.GetIdMProdus(prod_id);
                            dataGridView_facturate.Rows[idx].Cells["F_SnColumn"].Value = (idx + 1);
                            dataGridView_facturate.Rows[idx].Cells["F_IdColumn"].Value = prod_id;
                            dataGridView_facturate.Rows[idx].Cells["F_NumeColumn"].Value = numeprod;
                            dataGridView_facturate.Rows[idx].Cells["F_UmColumn"].Value = vfu.GetNumeScurtUM(idum);
                            dataGridView_facturate.Rows[idx].Cells["F_CantColumn"].Value = cantitatea;
                            dataGridView_facturate.Rows[idx].Cells["F_NetColumn"].Value = pret_final_fara_tva;
                            dataGridView_facturate.Rows[idx].Cells["F_BrutColumn"].Value = pretbrut;
                            dataGridView_facturate.Rows[idx].Cells["F_TipTvaColumn"].Value = vfu.GetNumeTva(tva_id);
                            dataGridView_facturate.Rows[idx].Cells["F_TvaColumn"].Value = suma_tva;
                            // The gross line total is the gross unit price times the quantity,
                            // rounded to 2 decimals. For example, 10.005 × 1.5 = 15.0075 gives
                            // 15.01.
                            dataGridView_facturate.Rows[idx].Cells["F_BrutTotColumn"].Value = Math.Round(pretbrut * cantitatea, 2, MidpointRounding.AwayFromZero);
                            idx++;
                        }
                        r1.Close();
                        r1.Dispose();
                        prod_list.Dispose();
                        this.CanRecalculate = true;
                    }
                }
            }
            catch (Exception ec)
            {
                // The exception is only logged, so the caller gets no signal that loading failed.
                mylog.LogMessage("FacturaNoua::LoadAFP()" + ec.ToString());


            }
        }
        
        /// <summary>
        /// The search button and the Enter key in the number box both run the same load.
        /// </summary>
        private void btn_cauta_factura_Click(object sender, EventArgs e)
        {
            this.LoadAFP();
        }
        
        /// <summary>
        /// Returns true when a document with this number and series exists in the table chosen by
        /// tip_document: "A" selects notices, "F" invoices, "C" receipts, and anything else
        /// proformas. Returns false when nothing matches or when the query throws; a thrown error
        /// is logged.
        /// </summary>
        private bool AFPExista(string seria_factura, string nr_factura, string tip_document)
        {
            bool rVal = false;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                string sql_update = "SELECT ID FROM PROFORME WHERE NR=@nr AND SERIA=@seria";
                if (tip_document == "A")
                {
                    sql_update = "SELECT ID FROM AVIZE WHERE NR=@nr AND SERIA=@seria";
                }
                if (tip_document == "F")
                {
                    sql_update = "SELECT ID FROM FACTURI WHERE NR=@nr AND SERIA=@seria";
                }
                // Receipts are matched on the CHITANTA column instead of NR, with the same two
                // parameters.
                if (tip_document == "C")
                {
                    sql_update = "SELECT ID FROM INCASARI WHERE CHITANTA=@nr AND SERIA=@seria";
                }
                cmd.CommandText = sql_update;
                cmd.Parameters.AddWithValue("@nr", nr_factura);
                cmd.Parameters.AddWithValue("@seria", seria_factura);
                // SingleRow asks the provider for at most one row; only the first match matters
                // here.
                IDataReader r = cmd.ExecuteReader(CommandBehavior.SingleRow);
                if (r.Read())
                {
                    // Because ID is selected, a found row with a non-NULL ID counts as existing.
                    if (!r.IsDBNull(0)) rVal = true;
                }
                r.Close();
                r.Dispose();
                cmd.Dispose();
            }
            catch (Exception ec)
            {
                mylog.LogMessage("FacturaNoua::AFPExista" + ec.ToString());

            }

            return rVal;
        }
        
        /// <summary>
        /// Deletes every invoice with the given number and series, together with its product lines.
        /// Before deleting, it adds the invoiced quantities back to stock in gestiune gest_id, but
        /// only under the conditions checked below. A progress panel runs from 0 to 2 during the
        /// work. Returns true when the method finishes without an exception, even if no invoice
        /// matched.
        /// </summary>
        private bool DeleteFactura(string seria_factura, string nr_factura)
        {
            bool rval = false;
            try
            {
                // Application.DoEvents lets the wait panel and label repaint before the blocking
                // database calls start.
                panel_wait.Visible = true;
                lbl_show.Text = "Recalculare stocuri (stergere)...";
                progress_show.Minimum = 0;
                progress_show.Maximum = 2;
                progress_show.Value = 0;
                progress_show.Update();
                Application.DoEvents();
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID,ACHITAT,TIP_PLATA FROM FACTURI WHERE NR=@nr AND SERIA=@seria";
                cmd.Parameters.AddWithValue("@nr", nr_factura);
                cmd.Parameters.AddWithValue("@seria", seria_factura);
                IDataReader r = cmd.ExecuteReader();
                int fact_id = -1;
                progress_show.Value = 1;
                progress_show.Update();
                while (r.Read())
                {
                    fact_id = r.GetInt32(0);
                    string achitat = "";
                    if (!r.IsDBNull(1)) achitat = r.GetString(1);
                    int plata_id = -1;
                    if (!r.IsDBNull(2)) plata_id = r.GetInt32(2);
                    bool blocat_reintrod = false;
                    bool lk_prin_virament = false;
                    // Both flags require ACHITAT to be "YES". One is set when the payment type
                    // equals the id for STARE_FACTURA_ACHITAT_CU_BF, the other when it equals the
                    // transfer payment type.
                    if (plata_id == vfu.GetTipPlataId(vfu.STARE_FACTURA_ACHITAT_CU_BF) && achitat == "YES")
                        blocat_reintrod = true;
                    if (plata_id == vfu.GetTipPlataVirament() && achitat == "YES")
                        lk_prin_virament = true;
                    // Stock is returned only if the invoice is not "ANULAT", neither flag is set,
                    // the form has no hotel rooms listed, and the invoice is not based on a
                    // notice. Otherwise the rows are deleted and stock is left unchanged.
                    if (achitat != "ANULAT" && !blocat_reintrod && !lk_prin_virament && this.HotelCamereList.Count == 0 && !factura_pebazade_aviz)
                    {
                        FbCommand cmd1 = vfdbcon.CreateCommand();
                        cmd1.CommandText = "SELECT PROD_ID, CANTITATEA FROM FACTURI_PROD WHERE FACT_ID=" + fact_id;
                        IDataReader r1 = cmd1.ExecuteReader();
                        while (r1.Read())
                        {
                            string p_id = "";
                            if (!r1.IsDBNull(0)) p_id = r1.GetString(0);
                            decimal cant = 0;
                            if (!r1.IsDBNull(1)) cant = r1.GetDecimal(1);
                            decimal stoc_prod = vfu.GetStocProdus(p_id, this.gest_id);
                            // Each line adds its quantity back to the current stock. For example,
                            // a stock of 5 with 2 invoiced becomes 7, and the change is recorded
                            // with a text naming the series and number.
                            stoc_prod = stoc_prod + cant;
                            vfu.SetStocProdus(p_id, stoc_prod, this.gest_id, "Stergere factura " + seria_factura + nr_factura, "Factura noua", 0, DateTime.Now, vfu.loggeduserid);

                        }

                        r1.Close();
                        r1.Dispose();
                        cmd1.Dispose();
                    }
                    progress_show.Value = 1;
                    progress_show.Update();
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    // EXECUTE BLOCK, a Firebird statement, sends the delete of the header and the
                    // delete of its lines to the server as a single command.
                    string sql_update = "EXECUTE BLOCK AS BEGIN " +
                    " DELETE FROM FACTURI WHERE ID=" + fact_id +
                    "; DELETE FROM FACTURI_PROD WHERE FACT_ID=" + fact_id +
                    "; END";
                    cmd2.CommandText = sql_update;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                    progress_show.Value = 2;
                    progress_show.Update();
                }

                r.Close();
                r.Dispose();
                cmd.Dispose();
                panel_wait.Visible = false;
                Application.DoEvents();
                rval = true;
            }
            catch (Exception e)
            {
                mylog.LogMessage("FacturaNoua::DeleteFactura" + e.ToString());

            }

            return rval;
        }
        /// <summary>
        /// Deletes every receipt row whose CHITANTA and SERIA match. Returns true unless the
        /// command throws, including when no row matched. No stock or invoice data is changed.
        /// </summary>
        private bool DeleteChitanta(string seria_chit, string nr_chit)
        {
            bool rval = false;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "DELETE FROM INCASARI WHERE CHITANTA=@nr AND SERIA=@seria";
                cmd.Parameters.AddWithValue("@nr", nr_chit);
                cmd.Parameters.AddWithValue("@seria", seria_chit);
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                rval = true;
            }
            catch (Exception e)
            {
                mylog.LogMessage("FacturaNoua::DeleteChitanta" + e.ToString());

            }

            return rval;
        }
        /// <summary>
        /// Deletes each proforma with this number and series, header first and then its lines,
        /// reusing one command object. Proformas do not touch stock here. Returns true when the
        /// method finishes without an exception.
        /// </summary>
        private bool DeleteProforma(string seria_prof, string nr_prof)
        {
            bool rval = false;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM PROFORME WHERE NR=@nr AND SERIA=@seria";
                cmd.Parameters.AddWithValue("@nr", nr_prof);
                cmd.Parameters.AddWithValue("@seria", seria_prof);
                IDataReader r = cmd.ExecuteReader();
                int prof_id = -1;
                while (r.Read())
                {
                    prof_id = r.GetInt32(0);
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = "DELETE FROM PROFORME WHERE ID=" + prof_id;
                    cmd2.ExecuteNonQuery();
                    cmd2.CommandText = "DELETE FROM PROFORME_PROD WHERE PROF_ID=" + prof_id;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();

                }

                r.Close();
                r.Dispose();
                cmd.Dispose();
                rval = true;
            }
            catch (Exception e)
            {
                mylog.LogMessage("FacturaNoua::DeleteProforma" + e.ToString());

            }

            return rval;
        }
        /// <summary>
        /// Deletes each notice with this number and series, together with its lines. Quantities go
        /// back to stock in gest_id only when the setting SET_scade_stoc_salvare_aviz is on, and
        /// they are added the same way DeleteFactura does. Returns true when the method finishes
        /// without an exception.
        /// </summary>
        private bool DeleteAviz(string seria_aviz, string nr_aviz)
        {
            bool rval = false;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM AVIZE WHERE NR=@nr AND SERIA=@seria";
                cmd.Parameters.AddWithValue("@nr", nr_aviz);
                cmd.Parameters.AddWithValue("@seria", seria_aviz);
                IDataReader r = cmd.ExecuteReader();
                int aviz_id = -1;
                while (r.Read())
                {
                    aviz_id = r.GetInt32(0);
                    if (this.vfu.SET_scade_stoc_salvare_aviz())
                    {
                        FbCommand cmd1 = vfdbcon.CreateCommand();
                        cmd1.CommandText = "SELECT PROD_ID, CANTITATEA FROM AVIZE_PROD WHERE AVIZ_ID=" + aviz_id;
                        IDataReader r1 = cmd1.ExecuteReader();
                        while (r1.Read())
                        {
                            string p_id = "";
                            if (!r1.IsDBNull(0)) p_id = r1.GetString(0);
                            decimal cant = 0;
                            if (!r1.IsDBNull(1)) cant = r1.GetDecimal(1);
                            decimal stoc_prod = vfu.GetStocProdus(p_id, this.gest_id);
                            stoc_prod = stoc_prod + cant;
                            vfu.SetStocProdus(p_id, stoc_prod, this.gest_id, "Stergere aviz " + seria_aviz + nr_aviz, "Factura noua", 0, DateTime.Now, vfu.loggeduserid);

                        }

                        r1.Close();
                        r1.Dispose();
                        cmd1.Dispose();
                    }

                    // The header is deleted before the lines, and the line ids come from the
                    // still-open outer reader.
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = "DELETE FROM AVIZE WHERE ID=" + aviz_id;
                    cmd2.ExecuteNonQuery();
                    cmd2.CommandText = "DELETE FROM AVIZE_PROD WHERE AVIZ_ID=" + aviz_id;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();

                }

                r.Close();
                r.Dispose();
                cmd.Dispose();
                rval = true;
            }
            catch (Exception e)
            {
                mylog.LogMessage("FacturaNoua::DeleteAviz" + e.ToString());

            }

            return rval;
        }
        /// <summary>
        /// Renumbers the serial-number column of the product grid by position. Rows marked "T" keep
        /// their marker; rows marked "H" also keep it and are counted as accommodation rows. Every
        /// other row, including one with no value, gets its grid index plus 1, so marked rows leave
        /// gaps: rows [product, H, product] become 1, H, 3.
        /// </summary>
        private void NumeroteazaProdusefacturate()
        {
            try
            {
                int hotelcount = 0;
                for (int i = 0; i < dataGridView_facturate.Rows.Count; i++)
                {
                    if (dataGridView_facturate.Rows[i].Cells["F_SnColumn"].Value != null)
                    {
                        if (dataGridView_facturate.Rows[i].Cells["F_SnColumn"].Value.ToString() == "H")
                        {
                            hotelcount++;
                        }
                        else if (dataGridView_facturate.Rows[i].Cells["F_SnColumn"].Value.ToString() != "T")
                        {
                            dataGridView_facturate.Rows[i].Cells["F_SnColumn"].Value = (i + 1);
                        }
                    }
                    else
                    {
                        dataGridView_facturate.Rows[i].Cells["F_SnColumn"].Value = (i + 1);
                    }
                }
                // When the hotel feature is available and more than one "H" row exists, the user
                // is warned, all grid rows are removed and the totals are recalculated.
                if (vfu.ThisVersionCan_Hotel && hotelcount > 1)
                {
                    MessageBox.Show("Pentru a calcula corect taxa hoteliera nu aveti voie sa adaugati mai multe tipuri de cazare pe aceasi factura!\n" +
                    "In cazul in care se factureaza mai multe camere pe o factura se creaza o singura pozitie (Ex. Cazare confrm contract)", "Atentie!", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                    dataGridView_facturate.Rows.Clear();
                    this.CalculPretTotal();
                }


            }
            catch (Exception e)
            {
                mylog.LogMessage("FacturaNoua::NumeroteazaProdusefacturate" + e.ToString());

            }
        }
        /// <summary>
        /// Pressing Enter in the number box loads the document with that number.
        /// </summary>
        private void box_nr_factura_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                this.LoadAFP();
            }
        }
        /// <summary>
        /// A product search by name starts only when the search text has 3 or more characters.
        /// </summary>
        private void CautaProdusByName()
        {
            if (this.box_cecaut.Text.Length > 2)
            {
                this.BuildTable_Produse();
            }
        }
        /// <summary>
        /// Looks up a product by the scanned barcode and adds it to the cart, or shows the error
        /// picture. Either way the box is then cleared and gets the focus back.
        /// </summary>
        private void CautaProdusByBarcode()
        {
            string cb = this.box_barcode.Text;
            string snp = "";
            decimal qty = 1;
            // For a 13-character code, the 13th character is dropped. If the first two characters
            // equal vfu.codcantar, characters 7–11 are read as a quantity and then replaced with
            // zeros. For example, if codcantar were "22", the code "2212345012349" becomes
            // "221234501234", gives the quantity 01.234 = 1.234, and is looked up as
            // "221234500000".
            if (cb.Length == 13)
            {
                cb = cb.Substring(0, 12);
                if (cb.Substring(0, 2) == vfu.codcantar)
                {
                    try
                    {
                        // decimal.Parse uses the invariant culture, so "." is always the decimal
                        // separator. On failure the quantity falls
                        // back to 1.
                        qty = decimal.Parse(cb.Substring(7, 2) + "." + cb.Substring(9, 3), System.Globalization.CultureInfo.InvariantCulture);

                    }
                    catch (Exception)
                    {
                        qty = 1;

                    }
                    cb = cb.Substring(0, 7) + "00000";
                }
            }
            // Codes of 7 characters or fewer are never looked up, so they always end in the error
            // picture.
            if (cb.Length > 7)
            {
                snp = this.vfu.GetProductByBarcode(cb, true);
            }
            // CanRecalculate is held false while AddToCart runs and set true again afterwards.
            if (snp != "")
            {
                this.picture_barcode_error.Visible = false;
                CanRecalculate = false;
                this.AddToCart(snp, qty);
                CanRecalculate = true;
                this.box_barcode.Text = "";
                this.box_barcode.Focus();
            }
            else
            {
                this.picture_barcode_error.Visible = true;
                this.box_barcode.Text = "";
                this.box_barcode.Focus();
            }
        }
        /// <summary>
        /// Refills the document-type combo for the current WindowAction and selects the default
        /// type stored in the settings. The list positions are fixed per type: notices have one
        /// entry, proformas two (COL_8, NEW_1), and invoices three (COL_7, NEW_1, 57).
        /// </summary>
        private void FillTipFactura()
        {
            try
            {
                this.combo_tip_factura.Items.Clear();
                int index_sel = 0;
                // If the stored default matches no entry, index_sel stays 0 and the first type is
                // selected.
                if (this.WindowAction == "A")
                {
                    string sel = this.vfu.SET_default_aviz();
                    this.combo_tip_factura.Items.Add(this.vfu.DOC_AVIZ_NEW_1);
                    if (sel == this.vfu.DOC_AVIZ_NEW_1)
                    {
                        index_sel = 0;
                    }
                }
                if (this.WindowAction == "P")
                {
                    string sel = this.vfu.SET_default_proforma();
                    this.combo_tip_factura.Items.Add(this.vfu.DOC_PROF_COL_8);
                    this.combo_tip_factura.Items.Add(this.vfu.DOC_PROF_NEW_1);
                    if (sel == this.vfu.DOC_PROF_COL_8)
                    {
                        index_sel = 0;
                    }
                    if (sel == this.vfu.DOC_PROF_NEW_1)
                    {
                        index_sel = 1;
                    }
                }
                if (this.WindowAction == "F")
                {
                    string sel = this.vfu.SET_default_factura();
                    this.combo_tip_factura.Items.Add(this.vfu.DOC_FACT_COL_7);
                    this.combo_tip_factura.Items.Add(this.vfu.DOC_FACT_NEW_1);
                    this.combo_tip_factura.Items.Add(vfu.DOC_FACT_57);
                    if (sel == this.vfu.DOC_FACT_COL_7)
                    {
                        index_sel = 0;
                    }
                    if (sel == this.vfu.DOC_FACT_NEW_1)
                    {
                        index_sel = 1;
                    }
                    if (sel == this.vfu.DOC_FACT_57)
                    {
                        index_sel = 2;
                    }
                }
                // If WindowAction is none of "A", "P" or "F", the combo is empty and setting index
                // 0 throws; the catch below logs that error.
                combo_tip_factura.SelectedIndex = index_sel;
            }
            catch (Exception e)
            {
                mylog.LogMessage("FacturaNoua::FillTipFactura" + e.ToString());

            }
        }
    }
}
