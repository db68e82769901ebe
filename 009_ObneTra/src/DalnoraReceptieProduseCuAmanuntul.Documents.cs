/*
 * Handles the stored-document side of this form: it loads a saved reception note into the grid,
 * registers unknown grid products, rewrites lot rows, deletes a note while reversing its stock,
 * and validates the add panel that puts one product line on the current note. LoadNotaReceptie
 * reads the header from RECEPTIE, the invoice total and exchange data from RECEPTIE_FACTURI, and
 * the lines from RECEPTIE_PROD, plus PRODUSE_LOT in lot or pharmacy mode. It then fills
 * dataGridView_receptionate and ends with CalculPretTotal. The search button and the Enter key go
 * through CautaNR, which checks that the note exists before loading it. ShowAddbox fills the add
 * panel from the selected product, and btn_adauga_go_Click reads that panel back before calling
 * AddToCart. The methods share the form's fields CanRecalculate, manual_edit, exchange_name,
 * exchange_rate and discount_adaugat_deja, and every database call goes through vfdbcon with
 * values bound by AddSqlParam.
 */
#define NOESCE

using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Linq;


namespace ObneTra
{
    public partial class DalnoraReceptieProduseCuAmanuntul : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the whole form from the note chosen by the series combo and the number box. It
        /// reads the header, then the invoice, then counts the lines, then reads the lines
        /// themselves, one query after another. Each line's derived amounts are computed while the
        /// grid row is filled. Any exception is logged and swallowed, so the catch does not rethrow
        /// and the flags at the end are always restored, even if the grid is only partly filled.
        /// </summary>
        private void LoadNotaReceptie()
        {

            // Both flags stay false while fields and grid cells are set from code, and they are
            // set back to true at the very end of the method.
            CanRecalculate = false;

            manual_edit = false;
            // The number and the series are captured before ResetFields runs, and the cleaned
            // number is written back into the box right after the reset.
            string nr_doc = vfu.LeaveJustNumbersNumber(box_nr_document.Text);

            string seria_nir = "";
            // Combo index 0 is treated as "no series", so seria_nir stays empty and the lookups
            // match rows whose SERIA is an empty string.
            if (combo_serie_nir.SelectedIndex > 0)
            {
                seria_nir = combo_serie_nir.SelectedItem.ToString();
            }


            ResetFields();

            box_nr_document.Text = nr_doc.ToString();

            try
            {
                // An empty number stops the load: the box is shown in ERRORCOLOR and gets focus,
                // and no query runs.
                if (nr_doc.Length < 1)
                {
                    System.Windows.Forms.MessageBox.Show("Introduceti numarul documentului!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    box_nr_document.BackColor = ERRORCOLOR;
                    box_nr_document.Focus();
                }
                else
                {
                    box_nr_document.BackColor = NORMALCOLOR;

                    // Only a negative result from NotaReceptieExista is treated as "not found"
                    // here.
                    if (NotaReceptieExista(seria_nir, nr_doc) < 0)
                    {

                        System.Windows.Forms.MessageBox.Show("Nota de receptia cu acest numar NU exista!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.Data.IDbCommand dbcmd = vfdbcon.CreateCommand();
                        // If several headers share the same number and series, only the first row
                        // returned is read.
                        string sqlQuery = "SELECT ID, NR_FACTURA, DATA_ADD, FURNIZOR,ANGAJAT,GEST_ID FROM RECEPTIE WHERE NR_DOCUMENT=@nr_doc AND SERIA=@seria";

                        dbcmd.CommandText = sqlQuery;
                        AddSqlParam(dbcmd, "@nr_doc", nr_doc);
                        AddSqlParam(dbcmd, "@seria", seria_nir);
                        System.Data.IDataReader reader = dbcmd.ExecuteReader();

                        // These defaults remain when no header row is read. The later queries then
                        // run with REC_ID -1 and FURNIZOR -1.
                        int rec_id = -1;
                        string nr_factura = "";
                        int furnizor = -1;

                        if (reader.Read())
                        {
                            rec_id = reader.GetInt32(0);
                            nr_factura = reader.GetString(1);
                            box_nr_factura.Text = nr_factura;
                            DateTime data_emiterii = reader.GetDateTime(2);
                            dt_dataemiterii.Value = data_emiterii;
                            furnizor = reader.GetInt32(3);
                            string nume_furnizor = vfu.GetNumeDistribuitor(furnizor);
                            box_client_name.Text = nume_furnizor;

                            int angajat = reader.GetInt32(4);

                            string nume_angajat = vfu.GetNumeAngajat(angajat);
                            // The employee combo is matched by display name. If several items
                            // match, the last one wins, and if none matches, the current selection
                            // is left unchanged.
                            for (int i = 0; i < combo_completat.Items.Count; i++)
                            {
                                if (combo_completat.Items[i].ToString() == nume_angajat)
                                {
                                    combo_completat.SelectedIndex = i;
                                }
                            }

                            // A null GEST_ID is looked up as category 0.
                            int nnn_gest_id = 0;
                            if (!reader.IsDBNull(5))
                            {
                                nnn_gest_id = reader.GetInt32(5);
                            }

                            string nume_gest = vfu.GetNumeCategorie(nnn_gest_id);
                            for (int i = 0; i < combo_gest.Items.Count; i++)
                            {
                                if (combo_gest.Items[i].ToString() == nume_gest)
                                {
                                    combo_gest.SelectedIndex = i;
                                }
                            }
                        }
                        reader.Close();
                        reader.Dispose();
                        dbcmd.Dispose();

                        //valoare factura
                        dbcmd = vfdbcon.CreateCommand();
                        // The invoice row is found by invoice number together with the supplier id
                        // from the header, since an invoice number alone is not used as the key.
                        dbcmd.CommandText = "SELECT TOTAL_CU_TVA, EXCHANGE_NAME,EXCHANGE_RATE FROM RECEPTIE_FACTURI WHERE NR_FACTURA=@nr_factura AND FURNIZOR=" + furnizor;
                        AddSqlParam(dbcmd, "@nr_factura", nr_factura);
                        reader = dbcmd.ExecuteReader();
                        decimal valoarefactura = 0;
                        if (reader.Read())
                        {
                            // The exchange fields are assigned only from non-null columns.
                            // Otherwise they keep whatever value they held before this call.
                            if (!reader.IsDBNull(0))
                            {
                                valoarefactura = reader.GetDecimal(0);
                            }
                            if (!reader.IsDBNull(1))
                            {
                                exchange_name = reader.GetString(1);
                            }
                            if (!reader.IsDBNull(2))
                            {
                                exchange_rate = reader.GetDecimal(2);
                            }
                        }
                        // The invoice total is shown rounded to 2 decimals away from zero, so
                        // 12.345 is displayed as 12.35.
                        lbl_factura_total.Text = Math.Round(valoarefactura, 2, MidpointRounding.AwayFromZero).ToString();
                        reader.Close();
                        reader.Dispose();
                        dbcmd.Dispose();

                        // An empty exchange name hides the currency input. Otherwise the label
                        // shows the name and rate, so "EUR" with rate 4.97 becomes "EUR(4.97)".
                        // btn_adauga_go_Click reads box_euro only while it is visible.
                        if (exchange_name == "")
                        {
                            box_euro.Visible = false;
                            lbl_exchange.Visible = false;
                        }
                        else
                        {
                            lbl_exchange.Text = exchange_name + "(" + exchange_rate + ")";
                            box_euro.Visible = true;
                            lbl_exchange.Visible = true;
                        }

                        // The line count only sizes the progress bar. For example, 5 lines give a
                        // range of 0..4, which matches baricrt running from 0 to 4 in the read
                        // loop.
                        int nrrp = 0;

                        dbcmd = vfdbcon.CreateCommand();
                        dbcmd.CommandText = "SELECT COUNT(ID) FROM RECEPTIE_PROD WHERE REC_ID=" + rec_id;
                        reader = dbcmd.ExecuteReader();
                        if (reader.Read())
                        {
                            nrrp = reader.GetInt32(0);
                        }
                        reader.Close();
                        reader.Dispose();
                        dbcmd.Dispose();


                        progressBar_sx.Minimum = 0;
                        progressBar_sx.Maximum = nrrp - 1;


                        dbcmd = vfdbcon.CreateCommand();
                        // ORDER BY ID reloads the lines in the order of their IDs, and each new
                        // grid row receives its serial number from that order.
                        dbcmd.CommandText = "SELECT PROD_ID, CANTITATEA, VALOARE_BUC, ADAOS,TVA_ID,PRETCLIENT_NET,PRETCLIENT_BRUT,TVA_PROC_VANZARE FROM RECEPTIE_PROD WHERE REC_ID=" + rec_id + " ORDER BY ID";
                        reader = dbcmd.ExecuteReader();

                        // baricrt is both the progress value and the grid row index. Rows.Add
                        // appends a row, so Rows[baricrt] is the new row only when the grid starts
                        // empty.
                        int baricrt = 0;
                        while (reader.Read())
                        {
                            progressBar_sx.Value = baricrt;

                            string id = reader.GetString(0);
                            decimal cantitatea = reader.GetDecimal(1);
                            // Quantity is kept to 3 decimals and the unit purchase value to 4,
                            // both rounded away from zero.
                            cantitatea = Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero);
                            decimal valoare = reader.GetDecimal(2);
                            valoare = Math.Round(valoare, 4, MidpointRounding.AwayFromZero);
                            decimal adaos = reader.GetDecimal(3);
                            int tvaid = reader.GetInt32(4);
                            decimal valtva = vfu.GetValueTva(tvaid);
                            decimal pclientnet = reader.GetDecimal(5);
                            decimal pclientbrut = reader.GetDecimal(6);
                            decimal proctvasell = reader.GetDecimal(7);


                            string nume = vfu.GetNumeProdus(id);


                            // pun datele in riga tabelului
                            dataGridView_receptionate.Rows.Add();
                            dataGridView_receptionate.Rows[baricrt].Cells["F_PIdColumn"].Value = vfu.GetIdMProdus(id);
                            dataGridView_receptionate.Rows[baricrt].Cells["F_SnColumn"].Value = baricrt + 1;
                            dataGridView_receptionate.Rows[baricrt].Cells["F_IdColumn"].Value = id;
                            dataGridView_receptionate.Rows[baricrt].Cells["F_NumeColumn"].Value = nume;
                            dataGridView_receptionate.Rows[baricrt].Cells["F_UmColumn"].Value = vfu.GetUM_NameProdus(id);
                            dataGridView_receptionate.Rows[baricrt].Cells["F_CantColumn"].Value = cantitatea;
                            dataGridView_receptionate.Rows[baricrt].Cells["F_CantColumn"].Style = StyleEditable;
                            dataGridView_receptionate.Rows[baricrt].Cells["F_NetColumn"].Value = valoare;
                            dataGridView_receptionate.Rows[baricrt].Cells["F_NetColumn"].Style = StyleEditable;
                            // The net line total is the unit value times the quantity, rounded to
                            // 2 decimals. For example, 3.1234 × 2.5 = 7.8085, which is shown as
                            // 7.81.
                            dataGridView_receptionate.Rows[baricrt].Cells["F_NetTotColumn"].Value = Math.Round(valoare * cantitatea, 2, MidpointRounding.AwayFromZero);
                            dataGridView_receptionate.Rows[baricrt].Cells["F_TipTvaInColumn"].Value = vfu.GetNumeTva(tvaid);
                            dataGridView_receptionate.Rows[baricrt].Cells["F_AdaosProcColumn"].Value = adaos;

                            // The unit markup amount comes from CALC_GetAdaosValue, using the unit
                            // value and the stored markup percent. The markup total is that amount
                            // times the quantity, rounded to 2 decimals.
                            decimal addp = vfu.CALC_GetAdaosValue(valoare, adaos);
                            dataGridView_receptionate.Rows[baricrt].Cells["F_AdaosUnitarColumn"].Value = addp;
                            dataGridView_receptionate.Rows[baricrt].Cells["F_ValoareAdaosColumn"].Value = Math.Round(addp * cantitatea, 2, MidpointRounding.AwayFromZero);

                            // A stored retail net of 0 is replaced by unit value plus unit markup,
                            // so 10 + 3 gives 13. Products whose name contains "discount" (in any
                            // letter case) are excluded and keep 0.
                            if (pclientnet == 0 && nume.ToLower().IndexOf("discount") < 0)
                            {
                                pclientnet = valoare + addp;
                            }

                            dataGridView_receptionate.Rows[baricrt].Cells["F_AmNetColumn"].Value = pclientnet;

                            decimal nettotal = Math.Round(pclientnet * cantitatea, 2, MidpointRounding.AwayFromZero);
                            dataGridView_receptionate.Rows[baricrt].Cells["F_AmNetTotColumn"].Value = nettotal;

                            // The sale VAT type shown in the grid is found from the stored sale
                            // VAT percentage, not from a stored id.
                            int tvaidsell = vfu.GetTvaIdByValue(proctvasell);
                            dataGridView_receptionate.Rows[baricrt].Cells["F_TipTvaColumn"].Value = vfu.GetNumeTva(tvaidsell);

                            decimal valtvaproduse = vfu.CALC_GetTvaValueProd(pclientnet, proctvasell);

                            // A stored gross of 0 falls back to the product's current gross price,
                            // except for lines whose name contains "discount".
                            if (pclientbrut == 0 && nume.ToLower().IndexOf("discount") < 0)
                            {
                                pclientbrut = vfu.GetPretBrutProdus(id);
                            }

                            dataGridView_receptionate.Rows[baricrt].Cells["F_AmBrutColumn"].Value = pclientbrut;
                            dataGridView_receptionate.Rows[baricrt].Cells["F_AmBrutColumn"].Style = StyleEditable;
                            decimal brutTotal = Math.Round(pclientbrut * cantitatea, 2, MidpointRounding.AwayFromZero);
                            dataGridView_receptionate.Rows[baricrt].Cells["F_AmBrutTotColumn"].Value = brutTotal;
                            // Deductible VAT is computed from the purchase unit value, the
                            // purchase VAT value and the quantity. The non-exigible VAT at 234
                            // instead comes from the gross total and the sale percentage.
                            decimal totaltva = vfu.CALC_GetTotalTvaValueProd(valoare, valtva, cantitatea);
                            dataGridView_receptionate.Rows[baricrt].Cells["F_ValTvaDeductibilaColumn"].Value = totaltva;

                            decimal tvaneexigibil = vfu.CALC_GetTvaValueFromBrut(brutTotal, proctvasell);
                            dataGridView_receptionate.Rows[baricrt].Cells["F_ValoareTvaNeexigibila"].Value = tvaneexigibil;

                            // Lot data is read only in pharmacy or lot mode, and only the first
                            // PRODUSE_LOT row for this note and product is used. A null lot
                            // becomes an empty string and a null expiry becomes the current time.
                            if (vfu.ModFarmacie || vfu.ModLoturi)
                            {
                                System.Data.IDbCommand lotcmd = vfdbcon.CreateCommand();
                                lotcmd.CommandText = "SELECT LOT,DATA_EXPIRARE FROM PRODUSE_LOT WHERE NIR_ID=" + rec_id + " AND PROD_ID=@prod_id";
                                AddSqlParam(lotcmd, "@prod_id", id);
                                System.Data.IDataReader lot_read = lotcmd.ExecuteReader();
                                if (lot_read.Read())
                                {
                                    string lot = "";
                                    DateTime data_exp = DateTime.Now;
                                    if (!lot_read.IsDBNull(0))
                                    {
                                        lot = lot_read.GetString(0);
                                    }
                                    if (!lot_read.IsDBNull(1))
                                    {
                                        data_exp = lot_read.GetDateTime(1);
                                    }
                                    dataGridView_receptionate.Rows[baricrt].Cells["F_LotColumn"].Value = lot;
                                    dataGridView_receptionate.Rows[baricrt].Cells["F_ExpColumn"].Value = data_exp;
                                }
                                lot_read.Close();
                                lot_read.Dispose();
                                lotcmd.Dispose();
                            }

                            baricrt++;
                        }

                        reader.Close();
                        reader.Dispose();
                        dbcmd.Dispose();

                        // Totals are recomputed once, after every line is in the grid and while
                        // CanRecalculate is still false.
                        CalculPretTotal();
                    }
                }
            }
            catch (Exception eee)
            {

                // A failure mid-load is only logged. Whatever rows and fields were filled before
                // it stay on the form.
                mylog.LogMessage("NotaReceptie::LoadNotaReceptie " + eee.ToString());
            }

            CanRecalculate = true;
            manual_edit = true;
        }

        /// <summary>
        /// Walks the grid and, for every row without a product IDM (a null cell or the text "-1"),
        /// opens the NewProduct dialog pre-filled with that row's code, name, unit, VAT, net and
        /// gross. Rows with an empty name are skipped. After the dialog closes, the row receives
        /// the dialog's IDM, code and name.
        /// </summary>
        private void SaveNewProducts()
        {
            try
            {
                for (int i = 0; i < dataGridView_receptionate.Rows.Count; i++)
                {
                    if (dataGridView_receptionate.Rows[i].Cells["F_PIdColumn"].Value == null || dataGridView_receptionate.Rows[i].Cells["F_PIdColumn"].Value.ToString() == "-1")
                    {
                        string codpro = "";
                        if (dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value != null)
                        {
                            codpro = dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value.ToString();
                            codpro.Replace("'", "`");
                        }

                        // A row whose code cell was null gets an empty string written back, even
                        // if its name turns out to be empty and no dialog is shown.
                        dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value = codpro;

                        string numepro = "";

                        if (dataGridView_receptionate.Rows[i].Cells["F_NumeColumn"].Value != null)
                        {
                            numepro = dataGridView_receptionate.Rows[i].Cells["F_NumeColumn"].Value.ToString();
                            numepro.Replace("'", "`");
                        }

                        decimal net = 0;
                        try
                        {
                            // A null cell makes ToString throw, and the catch turns that, like any
                            // unparsable text, into 0. The gross at 322 is handled the same way.
                            net = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_AmNetColumn"].Value.ToString());
                        }
                        catch (Exception)
                        {
                            net = 0;
                        }

                        decimal brut = 0;
                        try
                        {
                            brut = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_AmBrutColumn"].Value.ToString());
                        }
                        catch (Exception)
                        {
                            brut = 0;
                        }


                        int idum = 0;
                        if (dataGridView_receptionate.Rows[i].Cells["F_UmColumn"].Value != null)
                        {
                            // The unit and VAT ids stay 0 when their cells are null. Otherwise
                            // they are looked up by the displayed name.
                            idum = vfu.GetIdUM(dataGridView_receptionate.Rows[i].Cells["F_UmColumn"].Value.ToString());
                        }
                        int idtva = 0;
                        if (dataGridView_receptionate.Rows[i].Cells["F_TipTvaColumn"].Value != null)
                        {
                            idtva = vfu.GetTvaId(dataGridView_receptionate.Rows[i].Cells["F_TipTvaColumn"].Value.ToString());
                        }

                        if (numepro.Length > 0)
                        {
                            // The category passed to the dialog is whatever SET_DEFAUL_GRUP
                            // returns.
                            int gn = vfu.SET_DEFAUL_GRUP();
                            NewProduct npg = new NewProduct(vfdbcon, vfu, false);

                            npg.nume_produs = numepro;
                            npg.cod_produs = codpro;
                            npg.um_id = idum;
                            npg.tva_id = idtva;
                            npg.cat_id = gn;
                            npg.net = net;
                            npg.brut = brut;

                            // The dialog is modal, and its fields are copied back whatever way it
                            // was closed.
                            npg.ShowDialog();

                            dataGridView_receptionate.Rows[i].Cells["F_PIdColumn"].Value = npg.idm_produs;
                            dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value = npg.cod_produs;
                            dataGridView_receptionate.Rows[i].Cells["F_NumeColumn"].Value = npg.nume_produs;

                            npg.Dispose();
                        }
                    }
                }
            }
            catch (Exception e)
            {

                mylog.LogMessage("Receptie::SaveNewProducts()" + e.ToString());
            }
        }


        /// <summary>
        /// Replaces every PRODUSE_LOT row of note nir_id with one row per grid line that has a
        /// product code. Each new row takes dtin as its entry date.
        /// </summary>
        private void SaveLot(int nir_id, DateTime dtin)
        {
            try
            {
                System.Data.IDbCommand dbcmd = vfdbcon.CreateCommand();
                // All existing lot rows of the note are deleted first, so saving the same note
                // again does not leave duplicate lot rows behind.
                dbcmd.CommandText = "DELETE FROM PRODUSE_LOT WHERE NIR_ID=" + nir_id;
                dbcmd.ExecuteNonQuery();
                dbcmd.Dispose();


                for (int i = 0; i < dataGridView_receptionate.Rows.Count; i++)
                {
                    if (dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value != null)
                    {
                        string codpro = "";
                        codpro = dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value.ToString();

                        string lot = "";
                        if (dataGridView_receptionate.Rows[i].Cells["F_LotColumn"].Value != null)
                        {
                            lot = dataGridView_receptionate.Rows[i].Cells["F_LotColumn"].Value.ToString();
                        }

                        // A missing or unparsable expiry is stored as 1 January 2999.
                        DateTime EXP_DATE = new DateTime(2999, 1, 1);
                        if (dataGridView_receptionate.Rows[i].Cells["F_ExpColumn"].Value != null)
                        {
                            try
                            {
                                EXP_DATE = DateTime.Parse(dataGridView_receptionate.Rows[i].Cells["F_ExpColumn"].Value.ToString());
                            }
                            catch (Exception)
                            {
                            }
                        }


                        // An unparsable or null quantity is stored as 0.
                        decimal cantit = 0;
                        try
                        {
                            cantit = decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_CantColumn"].Value.ToString());
                        }
                        catch (Exception)
                        {
                        }


                        // Each new lot ID is the current maximum plus 1, and 1 when the table is
                        // empty, so it is recomputed for every row inserted in this loop.
                        dbcmd = vfdbcon.CreateCommand();
                        dbcmd.CommandText = "SELECT max(ID) FROM PRODUSE_LOT";
                        System.Data.IDataReader r = dbcmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                        int maxitem = 0;
                        if (r.Read())
                        {
                            if (!r.IsDBNull(0))
                            {
                                maxitem = r.GetInt32(0);
                            }
                        }
                        int mxid = maxitem + 1;

                        // The reader has to be closed before the same command object is reused for
                        // the insert.
                        r.Close();
                        r.Dispose();


                        // The entry and expiry dates are written as text in vfu.dblongdateformat,
                        // while the product code and lot go in as parameters.
                        string sqlinsq = "INSERT INTO PRODUSE_LOT(ID, NIR_ID,PROD_ID,LOT,DATA_INTRARE,DATA_EXPIRARE,CANTITATE)"
                            + "VALUES (" + mxid + "," + nir_id + ",@prod_id,@lot,'" + dtin.ToString(vfu.dblongdateformat) + "','" + EXP_DATE.ToString(vfu.dblongdateformat) + "'," + cantit + ")";


                        dbcmd.CommandText = sqlinsq;
                        AddSqlParam(dbcmd, "@prod_id", codpro);
                        AddSqlParam(dbcmd, "@lot", lot);
                        dbcmd.ExecuteNonQuery();
                        dbcmd.Dispose();
                    }
                }
            }
            catch (Exception eee)
            {

                // An exception is logged, and any lot rows inserted before it remain in the table.
                mylog.LogMessage("Receptie::SaveNewProducts()" + eee.ToString());
            }

        }


        /// <summary>
        /// Removes a note and reverses its stock effect. For each line, it subtracts the quantity
        /// from the note's category stock, records the change in MODIFICARI_STOC, and then deletes
        /// the header and its lines. It returns true when no exception occurs, which includes the
        /// case where no matching note exists. It returns false only after a logged exception.
        /// </summary>
        private bool DeleteNotaReceptie(string seria_nir, string nr_document)
        {
            bool rez = false;
            try
            {
                string sqlquery = "";
                System.Data.IDbCommand dbcmd = vfdbcon.CreateCommand();
                sqlquery = "SELECT ID,GEST_ID FROM RECEPTIE WHERE NR_DOCUMENT=@nr_doc AND SERIA=@seria";

                dbcmd.CommandText = sqlquery;
                AddSqlParam(dbcmd, "@nr_doc", nr_document);
                AddSqlParam(dbcmd, "@seria", seria_nir);
                // Only the first matching note is used; a null GEST_ID is read as 0.
                System.Data.IDataReader reader = dbcmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);

                int id = -1;
                int gest_id = 0;

                if (reader.Read())
                {
                    id = reader.GetInt32(0);
                    if (!reader.IsDBNull(1))
                    {
                        gest_id = reader.GetInt32(1);
                    }
                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();

                // A note that was not found keeps id -1, so nothing is changed and the method
                // still returns true.
                if (id > 0)
                {
                    System.Data.IDbCommand prodcmd = vfdbcon.CreateCommand();
                    prodcmd.CommandText = "SELECT PROD_ID, CANTITATEA,PRETCLIENT_BRUT FROM RECEPTIE_PROD WHERE REC_ID=" + id;
                    System.Data.IDataReader prodreader = prodcmd.ExecuteReader();

                    while (prodreader.Read())
                    {
                        string codpro = prodreader.GetString(0);
                        decimal cant = prodreader.GetDecimal(1);
                        // The quantity is rounded to 3 decimals, the same way LoadNotaReceptie
                        // rounds it, and a null gross is read as 0.
                        cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                        decimal brut = 0;
                        if (!prodreader.IsDBNull(2))
                        {
                            brut = prodreader.GetDecimal(2);
                        }


                        decimal stoc_curent = vfu.GetStocProdus(codpro, gest_id);
                        // The new stock is the current stock minus the received quantity. For
                        // example, a stock of 10 and a line quantity of 3 give 7.
                        decimal stoc_nou = stoc_curent - cant;

                        // The stock is set with a reason text naming the note's series and number,
                        // along with the line's gross price, the current time and the logged-in
                        // user.
                        vfu.SetStocProdus(codpro, stoc_nou, gest_id, "Stergere NIR " + seria_nir + " " + nr_document, "Receptie cu Amanuntul", brut, DateTime.Now, vfu.loggeduserid);

                        // salveaz modificare pentru stoc
                        dbcmd = vfdbcon.CreateCommand();
                        // The next MODIFICARI_STOC ID is the maximum plus 1, and 1 when the table
                        // is empty.
                        dbcmd.CommandText = "SELECT max(ID) FROM MODIFICARI_STOC";
                        reader = dbcmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                        int max_id = 0;
                        if (reader.Read() && !reader.IsDBNull(0))
                        {
                            max_id = reader.GetInt32(0);
                        }
                        int nrr = max_id + 1;
                        reader.Close();
                        reader.Dispose();

                        string item_descr = "MODIFICARE STOC PRODUS (Receptie CU AMANUNTUL - Stergere NIR) [" + vfu.GetNumeAngajat(vfu.loggeduserid) + "]";
                        dbcmd = vfdbcon.CreateCommand();
                        // The history row stores the negated quantity together with the old and
                        // new stock. With the example above, that is CANT -3, STOC_VECHI 10 and
                        // STOC_NOU 7.
                        dbcmd.CommandText = "INSERT INTO MODIFICARI_STOC(ID,CANT,PROD_ID,BARCODE,STOC_VECHI,STOC_NOU,NUME,DATA_MODIF,DESCRIERE) VALUES("
                            + nrr + "," + -cant + ",@prod_id,@barcode," + stoc_curent + "," + stoc_nou + ",@nume,'" + DateTime.Now.ToString(vfu.dblongdateformat) + "',@descriere)";
                        AddSqlParam(dbcmd, "@prod_id", codpro);
                        AddSqlParam(dbcmd, "@barcode", vfu.GetBarcodeProdus(codpro));
                        AddSqlParam(dbcmd, "@nume", vfu.GetNumeProdus(codpro));
                        AddSqlParam(dbcmd, "@descriere", item_descr);
                        dbcmd.ExecuteNonQuery();
                        dbcmd.Dispose();

                    }

                    prodreader.Close();
                    prodreader.Dispose();
                    prodcmd.Dispose();

                    dbcmd = vfdbcon.CreateCommand();
                    // The header and the lines are deleted with the same command object, only
                    // after every line has been read and reversed.
                    dbcmd.CommandText = "DELETE FROM RECEPTIE WHERE ID=" + id;
                    dbcmd.ExecuteNonQuery();

                    dbcmd.CommandText = "DELETE FROM RECEPTIE_PROD WHERE REC_ID=" + id;
                    dbcmd.ExecuteNonQuery();
                    dbcmd.Dispose();


                }

                rez = true;
            }
            catch (Exception ee)
            {

                mylog.LogMessage("NotaReceptie::DeleteNotaReceptie" + ee.ToString());
            }


            return rez;
        }

        /// <summary>
        /// Reads the series and number the same way LoadNotaReceptie does and loads the note only
        /// when NotaReceptieExista returns a positive value. LoadNotaReceptie then reads both
        /// inputs again on its own.
        /// </summary>
        private void CautaNR()
        {
            string seria_nir = "";

            if (combo_serie_nir.SelectedIndex > 0)
            {
                seria_nir = combo_serie_nir.SelectedItem.ToString();
            }

            string nr_doc = vfu.LeaveJustNumbersNumber(box_nr_document.Text);

            if (NotaReceptieExista(seria_nir, nr_doc) > 0)
            {
                LoadNotaReceptie();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Nota de receptie cu acest numar document nu exista!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_cauta_Click(object sender, System.EventArgs e)
        {
            CautaNR();
        }

        private void box_nr_document_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Character 13 is Enter, so pressing Enter in the number box runs the same search as
            // the button.
            if (e.KeyChar == 13)
            {
                CautaNR();
            }
        }

        private void dataGridView_produse_DoubleClick(object sender, System.EventArgs e)
        {
            ShowAddbox();
        }

        /// <summary>
        /// Opens the add panel with a default quantity of 1.
        /// </summary>
        private void ShowAddbox()
        {
            ShowAddbox(1);
        }

        /// <summary>
        /// Fills the add panel from the first selected row of dataGridView_produse, using the given
        /// quantity, the product's stored net value, its VAT and its gross price. The product id
        /// goes into lbl_idsel, where btn_adauga_go_Click reads it back. If no row is selected,
        /// nothing happens at all.
        /// </summary>
        private void ShowAddbox(decimal cnt2add)
        {
            if (dataGridView_produse.SelectedRows.Count > 0)
            {
                int row_index = (dataGridView_produse.SelectedRows[0].Index);

                if (row_index > -1)
                {
                    if (dataGridView_produse.Rows[row_index].Cells["IdColumn"].Value != null)
                    {
                        string prodid = dataGridView_produse.Rows[row_index].Cells["IdColumn"].Value.ToString();

                        lbl_idsel.Text = prodid;
                        string prname = dataGridView_produse.Rows[row_index].Cells["NumeColumn"].Value.ToString();

                        // In pharmacy mode, the description is prefixed with the product's units
                        // per package.
                        if (vfu.ModFarmacie)
                        {
                            prname = "[Um/Amb.: " + vfu.GetUnitatiInAmbalajProdus(prodid) + "] " + prname;
                        }

                        lbl_detalii_produs.Text = prname;

                        box_cant_adaug.Text = cnt2add.ToString();

                        panel_adauga_pe_factura.Visible = true;

                        // In lot or pharmacy mode, the lot panel is shown with an empty lot and
                        // today's expiry date, and the hide button is hidden.
                        if (vfu.ModFarmacie || vfu.ModLoturi)
                        {
                            panel_farmacie.Visible = true;
                            btn_hide_addbox.Visible = false;
                            box_lot.Text = "";
                            dt_expira.Value = DateTime.Now;
                        }

                        // The flag is true while the panel fields are set from code, and it is
                        // cleared again at the end of the selected-row branch.
                        discount_adaugat_deja = true;

                        box_net_val.Text = vfu.GetValoareProdus(prodid).ToString();

                        int tvaid = vfu.GetTvaId4Produs(prodid);
                        decimal tvaval = vfu.GetValueTva(tvaid);

                        // The VAT combo is matched by exact text against the decimal's ToString,
                        // so the item text has to match that formatting. When no item matches, the
                        // previous selection stays.
                        for (int i = 0; i < combo_tva_rec.Items.Count; i++)
                        {
                            if (combo_tva_rec.Items[i].ToString() == tvaval.ToString())
                            {
                                combo_tva_rec.SelectedIndex = i;
                            }
                        }

                        lbl_tva_proc_vinzare.Text = tvaval.ToString();

                        decimal brut = vfu.GetPretBrutProdus(prodid);
                        box_brut.Text = brut.ToString();

                        box_cant_adaug.Focus();

                        // Runs last, once the net value, the VAT selection and the gross price are
                        // all in place.
                        CalcProcentajDinBrut();

                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Alegeti va rog un produs!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // The filter and barcode boxes are cleared whenever a row was selected, even when
                // the "choose a product" error was shown.
                box_filter.Text = "";
                box_barcode.Text = "";

                discount_adaugat_deja = false;
            }
        }



        /// <summary>
        /// Validates the add-panel values and adds one line to the current receipt. pret_rec
        /// holds the unit purchase value read from box_net_val.
        /// </summary>
        private void btn_adauga_go_Click(object sender, System.EventArgs e)
        {
            try
            {
                // idsel is the product id that ShowAddbox placed in lbl_idsel.
                string idsel = lbl_idsel.Text;

                decimal cantitate = 0;
                try
                {
                    // Every numeric input below falls back to 0 when it cannot be parsed. Quantity
                    // is rounded to 3 decimals here, and the price to 4.
                    cantitate = decimal.Parse(box_cant_adaug.Text);
                    cantitate = Math.Round(cantitate, 3, MidpointRounding.AwayFromZero);
                }
                catch (Exception)
                {
                    cantitate = 0;
                }

                decimal pret_rec = 0;
                try
                {
                    pret_rec = decimal.Parse(box_net_val.Text);
                    pret_rec = Math.Round(pret_rec, 4, MidpointRounding.AwayFromZero);
                }
                catch (Exception)
                {
                    pret_rec = 0;
                }



                // A negative price on a non-discount product is made positive, and the quantity is
                // forced negative. For example, a price of -5 with a quantity of 2 becomes 5 and
                // -2, while a quantity of -2 stays -2.
                if (pret_rec < 0 && vfu.GetNumeProdus(idsel).ToLower().IndexOf("discount") < 0)
                {
                    System.Windows.Forms.MessageBox.Show("Valoarea de inventar nu poate fi negativa! In cazul facturilor storno, cantitatea este cea negativa!\nAm corectat valoarea pe suma pozitiva, iar cantitatea negativa.\nVerificati corectitudinea datelor!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    pret_rec = 0 - pret_rec;

                    if (cantitate > 0)
                    {
                        cantitate = 0 - cantitate;
                    }
                }

                decimal tvaproc = 0;
                try
                {
                    // A missing combo selection throws inside the try and is read as 0%.
                    tvaproc = decimal.Parse(combo_tva_rec.SelectedItem.ToString());
                    tvaproc = Math.Round(tvaproc, 2, MidpointRounding.AwayFromZero);
                }
                catch (Exception)
                {
                    tvaproc = 0;
                }


                decimal adaosvalue = 0;
                try
                {
                    adaosvalue = decimal.Parse(box_adaos.Text);
                    adaosvalue = Math.Round(adaosvalue, 2, MidpointRounding.AwayFromZero);
                }
                catch (Exception)
                {
                    adaosvalue = 0;
                }

                bool addnow2list = true;

                // A negative markup is reset to 0, and the gross is recomputed from the price and
                // the sale VAT. The line is then held back so the corrected values can be checked
                // before adding again.
                if (adaosvalue < 0)
                {
                    System.Windows.Forms.MessageBox.Show("Adaosul nu poate fi negativ!\nAm corectat valoarea pe zero.\nVerificati corectitudinea datelor!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    box_adaos.Text = "0";
                    decimal adtva = decimal.Parse(lbl_tva_proc_vinzare.Text);
                    decimal brut = vfu.CALC_GetBrutValueProd(pret_rec, adtva);
                    box_brut.Text = brut.ToString();

                    addnow2list = false;
                }

                decimal brutvalue = 0;
                try
                {
                    // The gross is read after the correction above, so it picks up the recomputed
                    // value when the markup was negative.
                    brutvalue = decimal.Parse(box_brut.Text);
                    brutvalue = Math.Round(brutvalue, 2, MidpointRounding.AwayFromZero);
                }
                catch (Exception)
                {
                    brutvalue = 0;
                }

                string lot = box_lot.Text;
                // Quotes are removed from the lot, and it is cut to at most 240 characters.
                lot = lot.Replace("'", "");
                if (lot.Length > 240)
                {
                    lot = lot.Substring(0, 240);
                }
                DateTime expira = dt_expira.Value;

                decimal euro = 0;
                // A currency amount is read only while box_euro is visible, which LoadNotaReceptie
                // sets when the note has an exchange name.
                if (box_euro.Visible)
                {
                    try
                    {
                        euro = decimal.Parse(box_euro.Text);
                        euro = Math.Round(euro, 4, MidpointRounding.AwayFromZero);
                    }
                    catch (Exception)
                    {
                        euro = 0;
                    }
                }

                // A zero price asks for confirmation. A Yes answer sets addnow2list to true even
                // if the negative-markup check cleared it.
                if (pret_rec == 0)
                {
                    if (System.Windows.Forms.MessageBox.Show("Pretul de achizitie este zero?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        addnow2list = true;
                    }
                    else
                    {
                        addnow2list = false;
                    }
                }

                // The line is added only when the quantity is non-zero and adding was not held
                // back. A held-back line with a non-zero quantity produces no message.
                if (cantitate != 0 & addnow2list == true)
                {
                    // When several prices per product are allowed and the entered price differs
                    // from the product's stored value, the product is cloned with this price and
                    // gross. The clone gets a new IDM (the maximum plus 1), a code from
                    // CheckCodProdus and a stock of 0. The line then refers to the clone's code.
                    if (accepta_multiple_preturi_pe_produs == true && vfu.GetValoareProdus(idsel) != pret_rec)
                    {
                        // cream un produs nou
                        System.Data.IDbCommand dbcmd = vfdbcon.CreateCommand();
                        dbcmd.CommandText = "SELECT NUME, GRUP_PRODUS,UM,PRODIMG,TVA_ID,PRODTYPE,UNITATI FROM PRODUSE WHERE ID=@id";
                        AddSqlParam(dbcmd, "@id", idsel);
                        System.Data.IDataReader reader = dbcmd.ExecuteReader();

                        string nume_produs = "";
                        int grup_produs = 0;
                        int um = 0;
                        string imgprod = "";
                        int tvaid = 0;
                        string prodtype = "";
                        int unitati = 0;

                        if (reader.Read())
                        {
                            if (!reader.IsDBNull(0))
                            {
                                nume_produs = reader.GetString(0);
                            }
                            if (!reader.IsDBNull(1))
                            {
                                grup_produs = reader.GetInt32(1);
                            }
                            if (!reader.IsDBNull(2))
                            {
                                um = reader.GetInt32(2);
                            }
                            if (!reader.IsDBNull(3))
                            {
                                imgprod = reader.GetString(3);
                            }
                            if (!reader.IsDBNull(4))
                            {
                                tvaid = reader.GetInt32(4);
                            }
                            if (!reader.IsDBNull(5))
                            {
                                prodtype = reader.GetString(5);
                            }
                            if (!reader.IsDBNull(6))
                            {
                                unitati = reader.GetInt32(6);
                            }
                        }

                        reader.Close();
                        reader.Dispose();


                        // luam id maxim si crestem cu 1, implicit id =1
                        dbcmd.Parameters.Clear();
                        dbcmd.CommandText = "SELECT max(IDM) FROM PRODUSE";
                        reader = dbcmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);

                        int mxid = 0;
                        if (reader.Read() && !reader.IsDBNull(0))
                        {
                            mxid = reader.GetInt32(0);
                        }

                        int idpr = mxid + 1;

                        reader.Close();
                        reader.Dispose();

                        string codprodus = vfu.CheckCodProdus(idsel, idpr);


                        dbcmd.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,TVA_ID,BRUT,PRODTYPE,UNITATI) VALUES ('" +
                            idpr + "',@cod,@nume," + grup_produs + ",0," + pret_rec + "," + um + ",0,'OK',@img," + tvaid + "," + brutvalue + ",@prodtype," + unitati + ")";
                        AddSqlParam(dbcmd, "@cod", codprodus);
                        AddSqlParam(dbcmd, "@nume", nume_produs);
                        AddSqlParam(dbcmd, "@img", imgprod);
                        AddSqlParam(dbcmd, "@prodtype", prodtype);

                        dbcmd.ExecuteNonQuery();

                        dbcmd.Dispose();

                        idsel = codprodus;
                    }


                    // After a successful add, the panels are hidden and the search boxes are
                    // cleared, ready for the next product.
                    AddToCart(idsel, cantitate, pret_rec, tvaproc, adaosvalue, brutvalue, lot, expira, euro);



                    panel_adauga_pe_factura.Visible = false;
                    panel_farmacie.Visible = false;
                    box_filter.Text = "";
                    box_barcode.Text = "";
                    discount_adaugat_deja = false;
                }
                else if (cantitate == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Cantiteatea receptionata nu poate fi zero!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                discount_adaugat_deja = false;

            }
            catch (Exception eee)
            {
                mylog.LogMessage("NirAm.btn_adauga_go_Click" + eee.ToString());
            }
        }

        /// <summary>
        /// Creates a named parameter on the command. A null value is sent as DBNull.Value, so the
        /// database receives NULL instead of the parameter being left without a value.
        /// </summary>
        private static void AddSqlParam(System.Data.IDbCommand cmd, string name, object value)
        {
            System.Data.IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value ?? (object)DBNull.Value;
            cmd.Parameters.Add(param);
        }
    }

}
