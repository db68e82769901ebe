/*
 * Fills the invoice form from records already in the Firebird database: rows of BON_FISCAL,
 * HOTEL_CHELTUELI, AVIZE, PROFORME and DEVIZE. Each loader first reads a header row, which sets
 * the client, delegate, note or payment fields. It then reads the matching item rows and either
 * passes them to AddToCart or writes cells of dataGridView_facturate directly, computing net, VAT
 * and line totals with the vfu helpers. The loaders that add rows in a loop hold CanRecalculate
 * false while doing so, then set it true before one closing CalculPretTotal call, so totals are
 * computed once. LoadCheltueliHotel, LoadAvize and LoadProforme clear the form first, and LoadBon
 * does so only when not merging receipts, while the two estimate loaders keep existing rows and
 * append to deviz_id_list. A toolbar handler picks which estimate search dialog to open, and
 * exceptions inside each loader's try block are written to mylog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json;

namespace ObneTra
{
    public partial class FacturaNoua : Form
    {
        /// <summary>
        /// Loads one BON_FISCAL receipt into the invoice. Its header sets the payment date, series,
        /// number and payment mode, and its item rows become invoice lines. When multiple_bon is
        /// true the form is not reset and the items go through AddToCart, so several receipts can
        /// be merged; otherwise the rows are written straight into the grid. A non-empty poz2load
        /// is a comma-separated list of BON_FISCAL_PROD IDs that limits which lines are taken, and
        /// StornoMode negates quantities.
        /// </summary>
        private void LoadBon(int bon_id, string poz2load, bool multiple_bon, bool StornoMode, out decimal virament)
        {
            // Assigned first so the out value is defined on every exit, including the early return
            // and the catch path; it stays 0 unless the receipt has a positive CEC amount.
            virament = 0;
            try
            {
                // Non-positive IDs mean "no receipt" and leave the form untouched.
                if (bon_id <= 0)
                    return;
                if (multiple_bon == false)
                    ResetFields();
                // Suspends recalculation while rows are added; it is switched back on just before
                // the single CalculPretTotal call at the end.
                CanRecalculate = false;
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT DATA_ADD,CEC FROM BON_FISCAL WHERE ID=" + bon_id;
                IDataReader read = cmd.ExecuteReader();
                if (read.Read())
                {
                    // Falls back to the current time when DATA_ADD is null.
                    DateTime dtt = DateTime.Now;
                    if (!read.IsDBNull(0))
                        dtt = read.GetDateTime(0);//DATA_ADD
                    dt_data_plata.Value = dtt;
                    decimal CEC_PAID = 0;
                    if (!read.IsDBNull(1))
                        CEC_PAID = read.GetDecimal(1);
                    // A positive CEC amount marks the receipt as paid by transfer, so the series
                    // becomes "VIRAM." and the payment mode comes from the configured transfer
                    // payment type. A zero, negative or null amount selects the "BF" series and
                    // the paid-by-receipt state instead.
                    if (CEC_PAID > 0)
                    {
                        virament = CEC_PAID;
                        box_serie_op.Text = "VIRAM.";
                        int TP = vfu.GetTipPlataVirament();
                        // A type below 1 means no transfer payment type is defined, so the user is
                        // told to define one and the form is closed.
                        if (TP < 1)
                        {
                            MessageBox.Show("Va rugam definiti tipul de plata Virament!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Close();
                        }
                        else
                            combo_mod_plata.SelectedItem = vfu.GetTipPlata(TP);
                    }
                    else
                    {
                        box_serie_op.Text = "BF";
                        combo_mod_plata.SelectedItem = vfu.STARE_FACTURA_ACHITAT_CU_BF;
                    }
                    // The receipt ID is used as the document number shown next to the series.
                    box_nr_op.Text = bon_id.ToString();
                }
                read.Close();
                read.Dispose();
                cmd.Dispose();
                cmd = vfdbcon.CreateCommand();
                // The WHERE clause is left open here and completed by exactly one of the two
                // branches below.
                cmd.CommandText = "SELECT PRODID,PRODUS,TVA_ID,CANT,VALOARE_CU_TVA FROM BON_FISCAL_PROD WHERE";
                // An empty poz2load takes every line of the receipt.
                if (poz2load == "")
                    cmd.CommandText += " BON_ID = " + bon_id;
                else
                {
                    // Each ID becomes a named parameter: "12, 15" gives @poz0=12 and @poz1=15 and
                    // the clause " ID IN (@poz0,@poz1)". Entries are trimmed before parsing, and a
                    // non-numeric entry makes long.Parse throw, which ends the load in the catch
                    // block.
                    string[] pozIds = poz2load.Split(',');
                    string placeholders = "";
                    for (int k = 0; k < pozIds.Length; k++)
                    {
                        IDbDataParameter prm = cmd.CreateParameter();
                        prm.ParameterName = "@poz" + k;
                        prm.Value = long.Parse(pozIds[k].Trim());
                        cmd.Parameters.Add(prm);
                        if (k > 0)
                            placeholders += ",";
                        placeholders += "@poz" + k;
                    }
                    cmd.CommandText += " ID IN (" + placeholders + ")";
                }
                read = cmd.ExecuteReader();
                while (read.Read())
                {
                    string CodProd = read.GetString(0);
                    // Rows whose product code is "SEPARATOR" are skipped entirely.
                    if (CodProd != "SEPARATOR")
                    {
                        string ProdName = read.GetString(1);
                        int TvaId = read.GetInt32(2);
                        decimal TvaVal = vfu.GetValueTva(TvaId);
                        decimal cant = read.GetDecimal(3);
                        // Quantity is kept to three decimals with halves rounded away from zero,
                        // e.g. 1.2345 becomes 1.235.
                        cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                        // Storno flips the sign of the quantity only; the unit gross value stays
                        // positive, so line totals come out negative.
                        if (StornoMode)
                            cant = -cant;
                        decimal Brut = read.GetDecimal(4);
                        // Unit gross value is kept to two decimals, halves away from zero.
                        Brut = Math.Round(Brut, 2, MidpointRounding.AwayFromZero);
                        if (multiple_bon)
                        {
                            AddToCart(CodProd, cant, Brut);
                        }
                        else
                        {
                            // The index is taken before Rows.Add. In a grid that keeps its
                            // trailing new-row entry, the added row is inserted at that index, so
                            // vrow addresses the line just added.
                            int vrow = (dataGridView_facturate.Rows.Count - 1);
                            dataGridView_facturate.Rows.Add();
                            dataGridView_facturate.Rows[vrow].Cells["F_PIdColumn"].Value = vfu.GetIdMProdus(CodProd);
                            dataGridView_facturate.Rows[vrow].Cells["F_IdColumn"].Value = CodProd;
                            dataGridView_facturate.Rows[vrow].Cells["F_NumeColumn"].Value = ProdName;
                            dataGridView_facturate.Rows[vrow].Cells["F_UmColumn"].Value = vfu.GetUM_NameProdus(CodProd);
                            dataGridView_facturate.Rows[vrow].Cells["F_CantColumn"].Value = cant;
                            // Net is derived from gross and the VAT rate, and the VAT amount is
                            // their difference rounded to two decimals, e.g. gross 11.90 and net
                            // 10.00 give VAT 1.90.
                            decimal Net = vfu.CALC_GetNetValueFromBrut(Brut, TvaVal);
                            decimal Tva = Math.Round(Brut - Net, 2);

                            dataGridView_facturate.Rows[vrow].Cells["F_BrutColumn"].Value = Brut;
                            dataGridView_facturate.Rows[vrow].Cells["F_NetColumn"].Value = Net;
                            dataGridView_facturate.Rows[vrow].Cells["F_TvaColumn"].Value = Tva;
                            dataGridView_facturate.Rows[vrow].Cells["F_TipTvaColumn"].Value = vfu.GetNumeTva(TvaId);
                            // Line total is unit gross times quantity, e.g. 11.90 × 2.000 = 23.80,
                            // or -23.80 in storno mode.
                            dataGridView_facturate.Rows[vrow].Cells["F_BrutTotColumn"].Value = (Brut * cant);
                        }
                    }
                }
                read.Close();
                read.Dispose();
                cmd.Dispose();
                CanRecalculate = true;
                CalculPretTotal();
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their full text and are not shown to the user.
                mylog.LogMessage("Casa::LoadBON()" + ex.ToString());
            }
        }

        /// <summary>
        /// Builds an invoice for one client from the HOTEL_CHELTUELI charges of every room in
        /// HotelCamereList whose status is not 'FA'. Two flags decide which charges are taken:
        /// hotel_chelt_hotelier admits products of type PROD_SERVICII, and hotel_chelt_marfa admits
        /// all other types. Every charge added to the cart also has its product code recorded in
        /// hotprodlist.
        /// </summary>
        public void LoadCheltueliHotel(int id_client)
        {
            // Called outside the try block, so an exception from ResetFields reaches the caller
            // instead of the log.
            ResetFields();
            try
            {
                box_client_name.Text = vfu.GetNumeDistribuitor(id_client);
                LoadClient(id_client);
                // Cleared so the list reflects only the charges taken by this load.
                hotprodlist = "";
                CanRecalculate = false;
                for (int i = 0; i < HotelCamereList.Count; i++)
                {
                    IDbCommand cmd = vfdbcon.CreateCommand();
                    // One query per room; rooms are read in list order, so the cart lines follow
                    // that order.
                    cmd.CommandText = "SELECT CANT,VALOARE_CU_TVA,PRODID,PRODUS,OBSERVATII,DATA_ADD FROM HOTEL_CHELTUELI WHERE CAMERA_ID=" + HotelCamereList[i] + " AND STATUS!='FA'";
                    IDataReader read = cmd.ExecuteReader();
                    while (read.Read())
                    {
                        decimal cant = 0;
                        if (!read.IsDBNull(0))
                            cant = read.GetDecimal(0);
                        decimal brut = 0;
                        if (!read.IsDBNull(1))
                            brut = read.GetDecimal(1);
                        string prodid = "";
                        if (!read.IsDBNull(2))
                            prodid = read.GetString(2);
                        string produs = "";
                        if (!read.IsDBNull(3))
                            produs = read.GetString(3);
                        // A blank or null stored name falls back to the catalogue name for the
                        // product code.
                        if (produs == "")
                            produs = vfu.GetNumeProdus(prodid);
                        string obs = "";
                        if (!read.IsDBNull(4))
                            obs = read.GetString(4);
                        DateTime dt = DateTime.Now;
                        if (!read.IsDBNull(5))
                            dt = read.GetDateTime(5);
                        string ptype = vfu.GetProdusType(prodid);
                        // The two conditions exclude each other on ptype, so a charge is added at
                        // most once. With both flags off, nothing is added.
                        if (hotel_chelt_hotelier && ptype == vfu.PROD_SERVICII)
                        {
                            AddToCart(prodid, cant, brut, false, obs);
                            if (hotprodlist.Length > 0)
                                hotprodlist += ",";
                            // Codes are quoted, with single quotes doubled as inside an SQL string
                            // literal, and separated by commas, e.g. P1 and O'K give 'P1','O''K'.
                            // A product charged twice appears twice in the list.
                            hotprodlist += "'" + prodid.Replace("'", "''") + "'";
                        }
                        if (hotel_chelt_marfa && ptype != vfu.PROD_SERVICII)
                        {
                            AddToCart(prodid, cant, brut, false, obs);
                            if (hotprodlist.Length > 0)
                                hotprodlist += ",";
                            hotprodlist += "'" + prodid.Replace("'", "''") + "'";
                        }
                    }
                    read.Close();
                    read.Dispose();
                    cmd.Dispose();
                }
                CanRecalculate = true;
                CalculPretTotal();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Casa::LoadCheltueliHotel()" + ex.ToString());
            }
        }

        /// <summary>
        /// Builds an invoice from one or more AVIZE documents whose IDs arrive comma-separated in
        /// avizlist. Each document's header sets the client and delegate, and its AVIZE_PROD lines
        /// are added through AddToCart. With stornareaviz the quantities are negated. obslist is
        /// appended verbatim to the invoice note.
        /// </summary>
        public void LoadAvize(string avizlist, string obslist, bool stornareaviz)
        {
            ResetFields();
            try
			{
                // Stored in the avize2factura field rather than a local, so the IDs stay available
                // on the form after this method returns.
                avize2factura = avizlist.Split(',');
                CanRecalculate = false;
                for (int i = 0; i < avize2factura.Length; i++)
                {
                    int adocid = -1;
                    // TryParse leaves adocid at 0 when an entry is not a number, so such an entry
                    // queries ID 0 and normally adds nothing.
                    int.TryParse(avize2factura[i], out adocid);
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT ID, NR_FACTURA,BENEFICIAR, ANGAJAT, DELEGAT, DATA_EMITERII, VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DATA_DISCOUNT,TIP_DISCOUNT,NOTA,DATA_PLATII,ACHITAT,TIP_PLATA,EXCHANGE_ID,DEST_MARFA FROM AVIZE WHERE ID=" + adocid;
                    IDataReader read = cmd.ExecuteReader();
                    if (read.Read())
                    {
                        int co_id = read.GetInt32(2);
                        // A null DELEGAT becomes -1 before the name lookup.
                        int delegat = read.IsDBNull(4) ? -1 : read.GetInt32(4);

                        // Client and delegate are set from each document in turn, so with several
                        // documents the last one found decides what is shown.
                        box_client_name.Text = vfu.GetNumeDistribuitor(co_id);
                        LoadClient(co_id);

                        box_delegat.Text = vfu.GetNumeDelegat(delegat);
                    }
                    read.Close();
                    read.Dispose();
                    cmd.Dispose();
                    cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT PROD_ID, CANTITATEA, BRUT FROM AVIZE_PROD WHERE AVIZ_ID=" + adocid;
                    read = cmd.ExecuteReader();
                    while (read.Read())
                    {
                        string prodid = "";
                        if (!read.IsDBNull(0))
                            prodid = read.GetString(0);
                        decimal cant = 0;
                        if (!read.IsDBNull(1))
                        {
                            cant = read.GetDecimal(1);
                            // Three decimals, halves away from zero; a null quantity stays 0.
                            cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                        }
                        if (stornareaviz)
                            cant = -cant;
                        decimal brut = 0;
                        if (!read.IsDBNull(2))
                            brut = read.GetDecimal(2);
                        // Lines go through AddToCart with only code, quantity and gross value,
                        // unlike the direct grid writes in LoadBon.
                        AddToCart(prodid, cant, brut);
                    }
                    read.Close();
                    read.Dispose();
                    cmd.Dispose();
                }
                // Set once, after all documents are read.
                box_nota.Text = "Conform Aviz IM: " + obslist;
                CanRecalculate = true;
                CalculPretTotal();
                // Only a normal, non-storno load flags the invoice as based on AVIZE documents;
                // this method never clears the flag.
                if (stornareaviz==false)
                   factura_pebazade_aviz=true;
            }
            catch (Exception e)
            {
                mylog.LogMessage("FACTURA::LoadAvize(" + avizlist + ") " + e.ToString());
            }
        }

        /// <summary>
        /// Follows the same flow as LoadAvize, reading PROFORME and PROFORME_PROD. For each
        /// comma-separated ID in proflist, the header sets client and delegate and the lines are
        /// added through AddToCart. obslist ends up in the note. Quantities are added with the sign
        /// they have in PROFORME_PROD.
        /// </summary>
        public void LoadProforme(string proflist, string obslist, bool stornareaviz)
        {
            ResetFields();
            try
            {
                // Kept in the prof2factura field so the IDs remain on the form after the load.
                prof2factura = proflist.Split(',');
                CanRecalculate = false;
                for (int i = 0; i < prof2factura.Length; i++)
                {
                    int profid = -1;
                    // A non-numeric entry leaves profid at 0 through TryParse.
                    int.TryParse(prof2factura[i], out profid);
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT BENEFICIAR, DELEGAT FROM PROFORME WHERE ID=" + profid;
                    IDataReader read = cmd.ExecuteReader();
                    if (read.Read())
                    {
                        // Null BENEFICIAR or DELEGAT become -1 before the lookups.
                        int beneficiar = -1;
                        if (!read.IsDBNull(0))
                            beneficiar = read.GetInt32(0);
                        int delegat = -1;
                        if (!read.IsDBNull(1))
                            delegat = read.GetInt32(1);

                        box_client_name.Text = vfu.GetNumeDistribuitor(beneficiar);
                        LoadClient(beneficiar);

                        box_delegat.Text = vfu.GetNumeDelegat(delegat);
                    }
                    read.Close();
                    read.Dispose();
                    cmd.Dispose();
                    cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT PROD_ID, CANTITATEA, BRUT FROM PROFORME_PROD WHERE PROF_ID=" + profid;
                    read = cmd.ExecuteReader();
                    while (read.Read())
                    {
                        string prodid = "";
                        if (!read.IsDBNull(0))
                            prodid = read.GetString(0);
                        decimal cant = 0;
                        if (!read.IsDBNull(1))
                        {
                            cant = read.GetDecimal(1);
                            // Three decimals, halves away from zero; a null quantity stays 0.
                            cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                        }
                        decimal brut = 0;
                        if (!read.IsDBNull(2))
                            brut = read.GetDecimal(2);
                        AddToCart(prodid, cant, brut);
                    }
                    read.Close();
                    read.Dispose();
                    cmd.Dispose();
                }
                // Written once after all proformas, with obslist exactly as passed in.
                box_nota.Text = "Conform proforma: " + obslist;
                CanRecalculate = true;
                CalculPretTotal();
            }
            catch (Exception e)
            {
                mylog.LogMessage("FACTURA::LoadProforme(" + proflist + ") " + e.ToString());
            }
        }

        private void combo_serie_factura_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recomputes the invoice number whenever a different series is selected.
            FillNrFactura();
        }

        private void check_auto_seria_CheckedChanged(object sender, EventArgs e)
        {
            // With automatic numbering on, the number field is both read-only and disabled, so the
            // user cannot type over the generated value.
            num_factura_nr.ReadOnly = check_auto_seria.Checked;
            num_factura_nr.Enabled = !check_auto_seria.Checked;
        }

        /// <summary>
        /// Chooses the estimate search dialog by which helper executable exists in vfu.root_path:
        /// AutoDevizGsm.exe is checked first, then AutoDevizIT.exe, otherwise the generic
        /// SearchDevize is used. Each branch returns after its dialog, so one click opens only one
        /// dialog.
        /// </summary>
        private void toolStripButton_autodeviz_Click(object sender, EventArgs e)
        {
            if (File.Exists(vfu.root_path + "/AutoDevizGsm.exe"))
            {
                SearchDevizeGsm sdg = new SearchDevizeGsm(vfdbcon, vfu);
                sdg.ShowDialog();
                // selected_deviz is read before Dispose; -1 or lower means nothing was chosen and
                // nothing is loaded.
                int adid = sdg.selected_deviz;
                sdg.Dispose();
                if (adid > -1)
                {
                    LoadDevizGsm(adid);
                }
                return;
            }
            if (File.Exists(vfu.root_path + "/AutoDevizIT.exe"))
            {
                SearchDevizeIt sdg = new SearchDevizeIt(vfdbcon, vfu);
                sdg.ShowDialog();
                int adid = sdg.selected_deviz;
                sdg.Dispose();
                if (adid > -1)
                {
                    LoadDevizIt(adid);
                }
                return;
            }
            SearchDevize sd = new SearchDevize(vfdbcon, vfu);
            sd.ShowDialog();

            int DevizId = sd.selected_deviz;
            sd.Dispose();
            if (DevizId > -1)
            {
                LoadDeviz(DevizId);
            }

        }

        /// <summary>
        /// Adds the materials of one DEVIZE record to the grid, one row per DEVIZ_MATERIALE line,
        /// without clearing rows already there, so several estimates can be added in sequence. The
        /// header sets client, delegate and a note with the estimate number and date. Rows are
        /// written directly to the grid rather than through AddToCart, and a progress panel is
        /// shown while they load.
        /// </summary>
        private void LoadDevizIt(int DevizId)
		{
			try
			{
                // deviz_id_list collects every loaded estimate separated by '#', e.g. loading 12
                // and then 15 gives "12#15".
                if(deviz_id_list.Length>0)
                    deviz_id_list += "#";
                deviz_id_list += DevizId;
                // -1 reaches the name lookups and LoadClient when the estimate has no client or
                // delegate.
                int CLIENT_ID = -1;
                int DELEGAT = -1;
                DateTime DEVIZ_DATE = DateTime.Now;

                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT CLIENT_ID,CAR_ID,DEVIZ_DATE,TOTAL_MANOPERA,TOTAL_MATERIAL,TOTAL_REP,STATUS,DEFECTE,BENEFICIAR,DELEGAT FROM DEVIZE WHERE ID="+DevizId;
                IDataReader read = cmd.ExecuteReader();
                if(read.Read())
                {
                    if (!read.IsDBNull(0))
                        CLIENT_ID = read.GetInt32(0);
                    if (!read.IsDBNull(1))
                        read.GetInt32(1);
                    if (!read.IsDBNull(2))
                        DEVIZ_DATE = read.GetDateTime(2);

                    if (!read.IsDBNull(3))
                        read.GetDecimal(3);
                    if (!read.IsDBNull(9))
                        DELEGAT = read.GetInt32(9);

                    box_client_name.Text = vfu.GetNumeDistribuitor(CLIENT_ID);
                    box_delegat.Text = vfu.GetNumeDelegat(DELEGAT);
                    LoadClient(CLIENT_ID);
                }
                read.Close();
                read.Dispose();
                cmd.Dispose();
                // Uses the estimate's date, or the current date when DEVIZ_DATE is null or no
                // estimate was found.
                box_nota.Text = "Comanda service Nr. " + DevizId + " din " + DEVIZ_DATE.ToString(vfu.clientdateformat);


                // The material count is read first only to size the progress bar.
                int nr_mat = 0;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT COUNT(MATERIAL_ID) FROM DEVIZ_MATERIALE WHERE DEVIZ_ID=" + DevizId;
                read = cmd.ExecuteReader();
                if (read.Read())
                {
                    if (!read.IsDBNull(0))
                        nr_mat = read.GetInt32(0);
                }
                read.Close();
                read.Dispose();
                cmd.Dispose();
                progress_show.Maximum = nr_mat;
                int info_count = 0;

                panel_wait.Visible = true;

                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT MATERIAL_ID,MATERIAL_NAME,CANT,CLIENT_CANT,COD_MATERIAL,VAL_UM FROM DEVIZ_MATERIALE WHERE DEVIZ_ID=" + DevizId;
                read = cmd.ExecuteReader();
                CanRecalculate = false;
                while (read.Read())
                {
                    info_count++;
                    int MATERIAL_ID = -1;
                    string MATERIAL_NAME = "";
                    decimal CANT = 0;
                    decimal CLIENT_CANT = 0;
                    string COD_MATERIAL = "";
                    decimal VAL_UM = 0;
                    if (!read.IsDBNull(0))
                        MATERIAL_ID = read.GetInt32(0);
                    if (!read.IsDBNull(1))
                        MATERIAL_NAME = read.GetString(1);
                    if (!read.IsDBNull(2))
                    {
                        CANT = read.GetDecimal(2);
                        // Math.Round with two decimals and no mode rounds halves to even, unlike
                        // the away-from-zero rounding used for receipts, e.g. 1.125 becomes 1.12.
                        CANT = Math.Round(CANT, 2);
                    }
                    if (!read.IsDBNull(3))
                    {
                        CLIENT_CANT = read.GetDecimal(3);
                        CLIENT_CANT = Math.Round(CLIENT_CANT, 2);
                    }
                    if (!read.IsDBNull(4))
                        COD_MATERIAL = read.GetString(4);
                    if (!read.IsDBNull(5))
                        VAL_UM = read.GetDecimal(5);
                    // Billed quantity is the estimate quantity minus the quantity the client
                    // supplied, e.g. 5 - 2 = 3; the result can be zero or negative.
                    decimal Ret_cant = (CANT - CLIENT_CANT);//cayantitate final
                    lbl_show.Text = info_count + "/" + nr_mat + " " + MATERIAL_NAME;
                    progress_show.Value = info_count;
                    // Lets the form repaint the progress label and bar while the reader stays
                    // open.
                    Application.DoEvents();

                    decimal brut = 0;
                    decimal net = 0;

                    int TvaId = vfu.GetTvaId4Produs(COD_MATERIAL);
                    // A material with no VAT rate of its own falls back to the default rate.
                    if (TvaId == -1)
                        TvaId = vfu.SET_DEFAUL_TVA();
                    decimal TvaVal = vfu.GetValueTva(TvaId);
                    // The setting decides whether VAL_UM is a gross or a net unit price; the other
                    // value is derived from it, and VAT is their difference.
                    if (vfu.TvaInclusPeManoperaDeviz())
                    {
                        brut = VAL_UM;
                        net = vfu.CALC_GetNetValueFromBrut(brut, TvaVal);
                    }
                    else
                    {
                        net = VAL_UM;
                        brut = vfu.CALC_GetBrutValueProd(net, TvaVal);
                    }
                    decimal TvaSum = brut - net;

                    int vrow = (dataGridView_facturate.Rows.Count - 1);
                    dataGridView_facturate.Rows.Add();
                    dataGridView_facturate.Rows[vrow].Cells["F_PIdColumn"].Value = MATERIAL_ID;
                    dataGridView_facturate.Rows[vrow].Cells["F_IdColumn"].Value = COD_MATERIAL;
                    dataGridView_facturate.Rows[vrow].Cells["F_NumeColumn"].Value = MATERIAL_NAME;
                    dataGridView_facturate.Rows[vrow].Cells["F_UmColumn"].Value = vfu.GetUM_NameProdus(COD_MATERIAL);
                    dataGridView_facturate.Rows[vrow].Cells["F_CantColumn"].Value = Ret_cant;
                    dataGridView_facturate.Rows[vrow].Cells["F_NetColumn"].Value = net;
                    dataGridView_facturate.Rows[vrow].Cells["F_BrutColumn"].Value = brut;
                    dataGridView_facturate.Rows[vrow].Cells["F_TvaColumn"].Value = TvaSum;
                    dataGridView_facturate.Rows[vrow].Cells["F_TipTvaColumn"].Value = vfu.GetNumeTva(TvaId);
                    // Line total uses the billed quantity, e.g. gross 12.00 × 3 = 36.00.
                    dataGridView_facturate.Rows[vrow].Cells["F_BrutTotColumn"].Value = (brut * Ret_cant);


				}
                read.Close();
                read.Dispose();
                cmd.Dispose();

                CanRecalculate = true;
                // Hidden before the totals are recomputed.
                panel_wait.Visible = false;

                CalculPretTotal();
            }
            catch (Exception e)
            {
                mylog.LogMessage("FacturaNooua:LoadDevizIT"+e.ToString());
            }
        }

        /// <summary>
        /// Adds one DEVIZE estimate to the invoice without clearing the form. It always adds a
        /// labour line coded "ADEV." plus the ID, with quantity 1 and the TOTAL_MANOPERA value.
        /// Depending on a setting, materials are then added as a single "MATDEV." line with
        /// TOTAL_MATERIAL, or one line per DEVIZ_MATERIALE row. In the per-row case, a material
        /// without a code gets one written back to the database, and an unknown product is created
        /// through the NewProduct dialog. SaveNewProducts and CalculPretTotal run at the end in
        /// both cases.
        /// </summary>
        public void LoadDeviz(int DevizId)
        {
            try
            {
                if (deviz_id_list.Length > 0)
                    deviz_id_list += "#";
                deviz_id_list += DevizId;

                // This default rate serves the labour line, the single materials line and any
                // material without a rate of its own.
                int Tva_ID_Manopera= vfu.SET_DEFAUL_TVA();
                int UM_ID = vfu.GetIdUMBuc();
                // The piece unit's short name labels the labour line and the single materials
                // line.
                string UM_NAME = vfu.GetNumeScurtUM(UM_ID);

                int CLIENT_ID = -1;
                int DELEGAT = -1;
                decimal TOTAL_MANOPERA = 0;
                decimal TOTAL_MATERIAL = 0;
                // asig_id is a form field, reset here so an earlier estimate's insurer does not
                // carry over when this one has none.
                asig_id = 0;
                string NRDOSAR = "";
                DateTime DEVIZ_DATE = DateTime.Now;

                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT CLIENT_ID,CAR_ID,DEVIZ_DATE,TOTAL_MANOPERA,TOTAL_MATERIAL,TOTAL_REP,STATUS,DEFECTE,BENEFICIAR,NRDOSAR,DEVIZ_START,DATA_FINALIZARE,RESPONSABIL,EXECUTANT,DELEGAT,ASIG_ID FROM DEVIZE WHERE ID=" + DevizId;
                IDataReader read = cmd.ExecuteReader();
                if (read.Read())
                {
                    if (!read.IsDBNull(0))
                        CLIENT_ID = read.GetInt32(0);
                    if (!read.IsDBNull(1))
                        read.GetInt32(1);
                    if (!read.IsDBNull(2))
                        DEVIZ_DATE = read.GetDateTime(2);
                    if (!read.IsDBNull(3))
                        TOTAL_MANOPERA = read.GetDecimal(3);
                    if (!read.IsDBNull(4))
                        TOTAL_MATERIAL = read.GetDecimal(4);
                    if (!read.IsDBNull(9))
                        NRDOSAR = read.GetString(9);
                    if (!read.IsDBNull(14))
                        DELEGAT = read.GetInt32(14);
                    if (!read.IsDBNull(15))
                        asig_id = read.GetInt32(15);

                    box_client_name.Text = vfu.GetNumeDistribuitor(CLIENT_ID);
                    box_delegat.Text = vfu.GetNumeDelegat(DELEGAT);
                    LoadClient(CLIENT_ID);
                    // Only estimates with an insurer overwrite the note, naming the insurer and
                    // the file number NRDOSAR.
                    if (asig_id > 0)
                    {
                        box_nota.Text = "Societatea de asigurare: " + vfu.GetNumeDistribuitor(asig_id) + " Nr.Dosar." + NRDOSAR;
                    }
                }
                read.Close();
                read.Dispose();
                cmd.Dispose();

                int vrow = (dataGridView_facturate.Rows.Count - 1);
                // Name and code both embed the estimate ID, so each estimate gets its own labour
                // product code.
                string nume_produs = "Lucrari conform deviz " + DevizId + "/" + DEVIZ_DATE.ToString(vfu.clientdateformat);
                string cod_produs = "ADEV." + DevizId;
                dataGridView_facturate.Rows.Add();
                dataGridView_facturate.Rows[vrow].Cells["F_PIdColumn"].Value = vfu.GetIdMProdus(cod_produs);
                dataGridView_facturate.Rows[vrow].Cells["F_IdColumn"].Value = cod_produs;
                dataGridView_facturate.Rows[vrow].Cells["F_NumeColumn"].Value = nume_produs;
                dataGridView_facturate.Rows[vrow].Cells["F_UmColumn"].Value = UM_NAME;
                dataGridView_facturate.Rows[vrow].Cells["F_CantColumn"].Value = 1;

                int TvaId = Tva_ID_Manopera;
                decimal TvaVal = vfu.GetValueTva(TvaId);
                decimal Brut = 0;
                decimal Net = 0;
                // Same gross/net rule as for materials: the setting decides whether TOTAL_MANOPERA
                // already includes VAT.
                if (vfu.TvaInclusPeManoperaDeviz())
                {
                    Brut = TOTAL_MANOPERA;
                    Net = vfu.CALC_GetNetValueFromBrut(Brut, TvaVal);
                }
                else
                {
                    Net = TOTAL_MANOPERA;
                    Brut = vfu.CALC_GetBrutValueProd(Net, TvaVal);
                }

                decimal Tva = Brut - Net;
                dataGridView_facturate.Rows[vrow].Cells["F_NetColumn"].Value = Net;
                dataGridView_facturate.Rows[vrow].Cells["F_BrutColumn"].Value = Brut;
                dataGridView_facturate.Rows[vrow].Cells["F_TvaColumn"].Value = Tva;
                dataGridView_facturate.Rows[vrow].Cells["F_TipTvaColumn"].Value = vfu.GetNumeTva(TvaId);
                // With quantity 1 the line total equals the unit gross value.
                dataGridView_facturate.Rows[vrow].Cells["F_BrutTotColumn"].Value = Brut;

                // When this setting is on, materials are billed as one line for the whole estimate
                // instead of one line per material.
                if (vfu.SET_Deviz_piese_pe_o_singura_pozitie_la_facturare())
                {
                    //material de pe deviz
                    string cod_produs2 = "MATDEV." + DevizId;
                    vrow = (dataGridView_facturate.Rows.Count - 1);
                    dataGridView_facturate.Rows.Add();
                    dataGridView_facturate.Rows[vrow].Cells["F_PIdColumn"].Value = vfu.GetIdMProdus(cod_produs2);
                    dataGridView_facturate.Rows[vrow].Cells["F_IdColumn"].Value = cod_produs2;
                    dataGridView_facturate.Rows[vrow].Cells["F_NumeColumn"].Value = "Piese si materiale conform deviz " + DevizId + "/" + DEVIZ_DATE.ToString(vfu.clientdateformat);
                    dataGridView_facturate.Rows[vrow].Cells["F_UmColumn"].Value = UM_NAME;
                    dataGridView_facturate.Rows[vrow].Cells["F_CantColumn"].Value = 1;

                    // The single materials line uses the default rate, not the rates of the
                    // individual materials.
                    TvaId = Tva_ID_Manopera;
                    TvaVal = vfu.GetValueTva(TvaId);
                    Brut = 0;
                    Net = 0;
                    if (vfu.TvaInclusPeManoperaDeviz())
                    {
                        Brut = TOTAL_MATERIAL;
                        Net = vfu.CALC_GetNetValueFromBrut(Brut, TvaVal);
                    }
                    else
                    {
                        Net = TOTAL_MATERIAL;
                        Brut = vfu.CALC_GetBrutValueProd(Net, TvaVal);
                    }

                    Tva = Brut - Net;
                    dataGridView_facturate.Rows[vrow].Cells["F_NetColumn"].Value = Net;
                    dataGridView_facturate.Rows[vrow].Cells["F_BrutColumn"].Value = Brut;
                    dataGridView_facturate.Rows[vrow].Cells["F_TvaColumn"].Value = Tva;
                    dataGridView_facturate.Rows[vrow].Cells["F_TipTvaColumn"].Value = vfu.GetNumeTva(TvaId);
                    dataGridView_facturate.Rows[vrow].Cells["F_BrutTotColumn"].Value = Brut;
                }
                else
                {
                    // The count is read first only to size the progress bar.
                    int nr_mat = 0;
                    cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT COUNT(MATERIAL_ID) FROM DEVIZ_MATERIALE WHERE DEVIZ_ID=" + DevizId;
                    read = cmd.ExecuteReader();
                    if (read.Read())
                    {
                        if (!read.IsDBNull(0))
                            nr_mat = read.GetInt32(0);
                    }
                    read.Close();
                    read.Dispose();
                    cmd.Dispose();
                    progress_show.Maximum = nr_mat;
                    int info_count = 0;

                    panel_wait.Visible = true;

                    cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT MATERIAL_ID,MATERIAL_NAME,CANT,CLIENT_CANT,COD_MATERIAL,VAL_UM,UM_NAME FROM DEVIZ_MATERIALE WHERE DEVIZ_ID=" + DevizId;
                    read = cmd.ExecuteReader();
                    CanRecalculate = false;
                    while (read.Read())
                    {
                        info_count++;
                        int MATERIAL_ID = 0;
                        string MATERIAL_NAME = "";
                        decimal CANT = 0;
                        decimal CLIENT_CANT = 0;
                        string COD_MATERIAL = "";
                        decimal VAL_UM = 0;
                        // "Buc" is the fallback when the stored unit is null; a blank stored unit
                        // is replaced by the product's own unit below.
                        string UM_NAME1 = "Buc";

                        if (!read.IsDBNull(0))
                            MATERIAL_ID = read.GetInt32(0);
                        if (!read.IsDBNull(1))
                            MATERIAL_NAME = read.GetString(1);
                        if (!read.IsDBNull(2))
                        {
                            CANT = read.GetDecimal(2);
                            // Two decimals, halves to even, since no rounding mode is given.
                            CANT = Math.Round(CANT, 2);
                        }
                        if (!read.IsDBNull(3))
                        {
                            CLIENT_CANT = read.GetDecimal(3);
                            CLIENT_CANT = Math.Round(CLIENT_CANT, 2);
                        }
                        if (!read.IsDBNull(4))
                            COD_MATERIAL = read.GetString(4);
                        if (!read.IsDBNull(5))
                            VAL_UM = read.GetDecimal(5);
                        if (!read.IsDBNull(6))
                            UM_NAME1 = read.GetString(6);
                        if (UM_NAME1.Trim() == "")
                            UM_NAME1 = vfu.GetUM_NameProdus(COD_MATERIAL);
                        // Billed quantity is estimate quantity minus client-supplied quantity,
                        // e.g. 4 - 1 = 3.
                        decimal Ret_cant = (CANT - CLIENT_CANT);//cayantitate final
                        lbl_show.Text = info_count + "/" + nr_mat + " " + MATERIAL_NAME;
                        progress_show.Value = info_count;
                        Application.DoEvents();

                        Brut = 0;
                        Net = 0;

                        TvaId = vfu.GetTvaId4Produs(COD_MATERIAL);
                        // The fallback here is the default rate read once at the top of the
                        // method.
                        if (TvaId == -1)
                            TvaId = Tva_ID_Manopera;
                        TvaVal = vfu.GetValueTva(TvaId);
                        if (vfu.TvaInclusPeManoperaDeviz())
                        {
                            Brut = VAL_UM;
                            Net = vfu.CALC_GetNetValueFromBrut(Brut, TvaVal);
                        }
                        else
                        {
                            Net = VAL_UM;
                            Brut = vfu.CALC_GetBrutValueProd(Net, TvaVal);
                        }
                        Tva = Brut - Net;

                        vrow = (dataGridView_facturate.Rows.Count - 1);
                        // A material without a code gets "A.DM" plus its MATERIAL_ID, e.g. ID 42
                        // gives "A.DM42". The code is written back to the DEVIZ_MATERIALE row so
                        // later loads reuse the same code.
                        if (COD_MATERIAL == "")
                        {
                            COD_MATERIAL = "A.DM" + MATERIAL_ID;
                            IDbCommand sqlcomm = vfdbcon.CreateCommand();
                            sqlcomm.CommandText = "UPDATE DEVIZ_MATERIALE SET COD_MATERIAL='" + COD_MATERIAL + "' WHERE MATERIAL_ID=" + MATERIAL_ID;
                            sqlcomm.ExecuteNonQuery();
                            sqlcomm.Dispose();
                        }

                        int cmatid = vfu.GetIdMProdus(COD_MATERIAL);
                        if (cmatid == -1)
                        {//produsul nu exista in baza de date ... 
                            //il adaugam si trecem la operatii
                            NewProduct np = new NewProduct(vfdbcon, vfu, false);
                            np.nume_produs = MATERIAL_NAME;
                            np.cod_produs = COD_MATERIAL;
                            np.um_id = vfu.GetIdUM(UM_NAME1, true);
                            np.tva_id = TvaId;
                            np.net = Net;
                            np.brut = Brut;
                            np.tip_prod = vfu.PROD_MARFA;// produsele din deviz sunt marfa
                            np.ShowDialog();
                            // The row below is written with whatever the dialog returns, so
                            // changes the user makes there carry into the invoice line.
                            cmatid = np.idm_produs;
                            COD_MATERIAL = np.cod_produs;
                            MATERIAL_NAME = np.nume_produs;
                            Net = np.net;
                            Brut = np.brut;
                            np.Dispose();
                        }
                        // vrow was taken before the update and the dialog; no rows are added in
                        // between, so it still addresses the row added here.
                        dataGridView_facturate.Rows.Add();
                        dataGridView_facturate.Rows[vrow].Cells["F_PIdColumn"].Value = cmatid;
                        dataGridView_facturate.Rows[vrow].Cells["F_IdColumn"].Value = COD_MATERIAL;
                        dataGridView_facturate.Rows[vrow].Cells["F_NumeColumn"].Value = MATERIAL_NAME;
                        dataGridView_facturate.Rows[vrow].Cells["F_UmColumn"].Value = UM_NAME1;
                        dataGridView_facturate.Rows[vrow].Cells["F_CantColumn"].Value = Ret_cant;
                        dataGridView_facturate.Rows[vrow].Cells["F_NetColumn"].Value = Net;
                        dataGridView_facturate.Rows[vrow].Cells["F_BrutColumn"].Value = Brut;
                        dataGridView_facturate.Rows[vrow].Cells["F_TvaColumn"].Value = Tva;
                        dataGridView_facturate.Rows[vrow].Cells["F_TipTvaColumn"].Value = vfu.GetNumeTva(TvaId);
                        dataGridView_facturate.Rows[vrow].Cells["F_BrutTotColumn"].Value = (Brut * Ret_cant);
                    }
                    read.Close();
                    read.Dispose();
                    cmd.Dispose();

                    CanRecalculate = true;
                    panel_wait.Visible = false;
                }
                // Runs on both branches, after all rows are in the grid and before the totals are
                // computed.
                SaveNewProducts();
                CalculPretTotal();
            }
            catch (Exception e)
            {
                // Exceptions are logged with their full text and are not shown to the user.
                mylog.LogMessage("FacturaNooua:LoadDeviz" + e.ToString());
            }
        }

    }
}
