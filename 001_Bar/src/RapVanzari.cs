/*
 * Builds the sales reports of a Windows Forms window from a Firebird database and runs the day
 * close (Z). The filter controls feed LoadListProduse and LoadListClienti, which query products
 * and orders and fill the grids. FillOspatar, FillMese, BuildGestiuni and BuildCategorii fill the
 * combos whose text those loaders later map back to ids. InchidereZi reads and writes only through
 * commands from CreateZCommand. It writes a Z header, per-waiter rows and marker rows, stamps the
 * open orders and receipts with the new Z id, then refreshes the grids through BuildZList and
 * BuildZProdList and prints. The grids are the shared state: BuildZProdList and the print buttons
 * always read whichever Z row is currently selected in dataGridView_z.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Specialized; // LIST
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace Bar
{
    public partial class RapVanzari : Form
    {
        /// <summary>
        /// Lists the sold product lines that match the checked filters, one AddToCartVandute call
        /// per order line. It also builds filter2show as a readable summary of the active filters.
        /// Products come from a first query, and a nested query runs once per product to fetch its
        /// order lines.
        /// </summary>
        private void LoadListProduse()
        {
            // Cleared on every call, so the summary only ever describes the current run.
            filter2show  = "";
            dataGridView_prod_vindute.Rows.Clear();
            // Stays -1 unless the category filter is checked and a category is selected. The query
            // only uses it in that same case.
            int grup_produs = -1;
            String grupprodstr = "";
            if (check_cat.Checked && combo_cat_produs.SelectedItem != null)
            {
                grupprodstr = combo_cat_produs.SelectedItem.ToString();
                grup_produs = vfu.GetIdCategorie(grupprodstr, false);
            }
            DateTime from =  dateTime_masa_from.Value;
            // Moves the upper limit one minute later, so a picker showing 18:30 gives an upper
            // bound of 18:31 and orders placed during 18:30 are still counted.
            DateTime to =  dateTime_masa_to.Value.AddMinutes(1);
         
            // These lookups run before the try block, so a combo with no selected item throws here
            // and the error is not caught or logged by this method.
            String ospatarstr = combo_ospatar_pv.SelectedItem.ToString();
            // Writes the form's angajat_id field, not a local. btn_printthis_Click later prints
            // with this value.
            angajat_id = vfu.GetIdAngajat(ospatarstr);
            String masastr = combo_masa.SelectedItem.ToString();
            int masa_id = vfu.GetIdMasa(masastr);
            int tva = vfu.GetTvaId(combo_tva.SelectedItem.ToString());
            try
            {
                // Builds the filter summary from the same checkboxes that drive the queries below,
                // so the text and the SQL agree.
                if (check_cat.Checked) { filter2show += " CATEGORIA:" + grupprodstr; }
                int zone_nr = 0;
                if (check_masa.Checked)
                {
                    // SELECTED ZONA
                    if (masastr.Length >6 && masastr.Substring(0, 6) == "Zona: ")
                    {
                        // For "Zona: 3", Substring(6) gives "3" and zone_nr becomes 3. Text that
                        // does not parse leaves zone_nr at 0, and the entry is then treated as a
                        // single table.
                        Int32.TryParse(masastr.Substring(6), out zone_nr);
                    }

                    // SELECTED ZONA - numai zona
                    if (zone_nr > 0)
                    {
                        // A zone entry already reads "Zona: n", so it is appended without a
                        // prefix.
                        filter2show += masastr;
                    }
                    else
                    {
                        filter2show += " MASA:" + masastr;
                    }

                    if (check_exclus_masa.Checked)
                    { filter2show += " (EXCLUS)"; }
                }
                if (check_perioada_masa.Checked)
                {
                    filter2show += " PERIOADA:" + from.ToString(vfu.fullclientdateformat) 
                        + " - " + to.ToString(vfu.fullclientdateformat);
                }
                
                if (check_ospatar_pv.Checked) { filter2show += " ANGAJAT:" + ospatarstr; }

                if (check_tva.Checked) { filter2show += " TVA:" + combo_tva.SelectedItem.ToString(); }
               
                // Start, Stop and GetElapsedTimeSecs bracket the two queries. The elapsed seconds
                // end up in the window title.
                Start();
                IDbCommand cmd = vfdbcon.CreateCommand();
                // verificam si filtram dupa TIP produs - ORICE BUN, SAU INGREDIENT?
                String myqry = "SELECT ID,NUME,BRUT,GRUP_PRODUS FROM PRODUSE WHERE PRODTYPE!='INGREDIENT'";
                if (check_cat.Checked)
                {
                    // grup_produs is an integer id and is concatenated directly into the SQL.
                    myqry += " AND GRUP_PRODUS=" + grup_produs;
                }
                else
                {
                    //  >>> PRIMENTEM CATEGORIILE DIN LISTA COMBO
                    myqry += " AND GRUP_PRODUS IN(";
                    // With no category checked, the list is limited to the categories currently in
                    // combo_cat_produs. Each item's name is mapped back to its id, so the result
                    // follows the gestiune chosen in BuildCategorii.
                    for (int i = 0; i < combo_cat_produs.Items.Count; i++)
                    {
                        if (i > 0) { myqry += ","; }
                        int mycatid = vfu.GetIdCategorie(combo_cat_produs.Items[i].ToString(), false);
                        myqry += mycatid;
                    }
                    myqry += ")";
                    //  EOF >>> PRIMENTEM CATEGORIILE DIN LISTA COMBO
                }
                if (check_tva.Checked)
                {
                    myqry += " AND TVA_ID=" + tva;
                }
                myqry += " ORDER BY NUME";
                cmd.CommandText = myqry;
                IDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // brut and produs_nume start from the PRODUSE row. An order line with a
                    // non-null value overwrites them, and a null value leaves the last value read
                    // in place.
                    string produs_id = ""; string produs_nume = ""; double brut = 0;
                    int prod_grup = -1;

                    if (!reader.IsDBNull(0)) { produs_id = reader.GetString(0); }
                    if (!reader.IsDBNull(1)) { produs_nume = reader.GetString(1); }
                    if (!reader.IsDBNull(2)) { brut = reader.GetDouble(2); }
                    if (!reader.IsDBNull(3)) { prod_grup = reader.GetInt32(3); }


                    IDbCommand cmd_linii = vfdbcon.CreateCommand();
                    // CP.PRODID is bound as a parameter. The later filters are concatenated onto
                    // the text after this.
                    String myqry_linii = "SELECT CP.CANT,CP.COMANDA_ID,C.MASA,CP.VALOARE_CU_TVA,CP.PRODUS FROM COMENZI_PROD CP JOIN COMENZI C ON CP.COMANDA_ID=C.ID WHERE CP.PRODID=@prodid";
                    IDbDataParameter prodParam = cmd_linii.CreateParameter();
                    prodParam.ParameterName = "@prodid";
                    prodParam.Value = produs_id;
                    cmd_linii.Parameters.Add(prodParam);

                    // Orders at table 999 are always left out of this listing. InchidereZi sums
                    // that same table separately.
                    myqry_linii += " AND C.MASA!=999";
                    
                    if (check_masa.Checked)
                    {
                        // SE SELECTEAZA O ZONA
                        if (zone_nr > 0)
                        {
                            if (check_exclus_masa.Checked)
                            {
                                myqry_linii += " AND C.MASA NOT IN(" + vfu.GetMeseByZone(zone_nr) + ")";
                            }
                            else
                            {
                                myqry_linii += " AND C.MASA IN(" + vfu.GetMeseByZone(zone_nr) + ")";
                            }
                        }
                        else
                        {
                            // Se selecteaza numai o masa specifica
                            if (check_exclus_masa.Checked)
                            {
                                // For a single table, the exclude checkbox switches between = and
                                // != on the id from vfu.GetIdMasa.
                                myqry_linii += " AND C.MASA!=" + masa_id;
                            }
                            else
                            {
                                myqry_linii += " AND C.MASA=" + masa_id;
                            }
                        }
                    }


                    if (check_perioada_masa.Checked)
                    {
                        // Both limits are inclusive and use the database date format. They are not
                        // the client format used in filter2show.
                        myqry_linii += " AND C.DATA_ADD >= '" + from.ToString(vfu.dblongdateformat) + "' AND C.DATA_ADD <= '" + to.ToString(vfu.dblongdateformat) + "'";
                    }
                    if (check_ospatar_pv.Checked)
                    {
                        // Uses the employee chosen in combo_ospatar_pv. FillOspatar forces this
                        // checkbox on for users without report access to everyone.
                        myqry_linii += " AND C.ANGAJAT_ID=" + angajat_id;
                    }
                    cmd_linii.CommandText = myqry_linii;
                    IDataReader reader_linii = cmd_linii.ExecuteReader();
                    while (reader_linii.Read())
                    {
                        double cantitate = 0;
                        if (!reader_linii.IsDBNull(0)) { cantitate = reader_linii.GetDouble(0); }
                        // Each line replaces the price with its own VALOARE_CU_TVA and the name
                        // with the name stored on the line. Lines of one product can therefore
                        // carry different prices and names.
                        if (!reader_linii.IsDBNull(3)) { brut = reader_linii.GetDouble(3); }
                        if (!reader_linii.IsDBNull(4)) { produs_nume = reader_linii.GetString(4); }
                        // ONLY POSITIVES?
                        bool addit = true;
                        // Only a quantity of exactly zero is skipped. Negative quantities still
                        // pass this check.
                        if (check_doar_cele_pozitive.Checked && cantitate == 0)
                        {
                            addit = false;
                        }
                        if (addit) 
                        {
                            // PUNEM IN LISTA
                            AddToCartVandute(produs_id, cantitate, brut, produs_nume);
                        }
                    }
                    // Each line reader and command is closed before the next product's query is
                    // created, so only two readers are open at any time.
                    reader_linii.Close(); reader_linii.Dispose(); cmd_linii.Dispose();
                }
                reader.Close(); reader.Dispose(); cmd.Dispose();
                Stop();
                // The window title is the place where the timing of the run is shown.
                this.Text = "OK:" + GetElapsedTimeSecs()+"sec";
            }
            catch (Exception xe)
            {
                // Stop is also called on failure, so the timer is not left running. Rows added
                // before the error stay in the grid.
                mylog.LogMessage("RapVanzari:LoadListProduse:" + xe.ToString()); Stop();
            }
        }
        /// <summary>
        /// Adds up orders per client between the two date pickers and fills one grid row per
        /// client. Each row holds the order count and the rounded total.
        /// </summary>
        private void LoadListClienti()
        {
            dataGridView_clienti.Rows.Clear();
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                // CLIENT_ID>0 skips orders without a client. Both date limits are inclusive, and
                // unlike LoadListProduse no minute is added.
                String myqry = "SELECT CLIENT_ID,VALOARE_CU_TVA FROM COMENZI WHERE CLIENT_ID>0";
                myqry += " AND COMENZI.DATA_ADD >= '";
                myqry += dt_client_dela.Value.ToString(vfu.dblongdateformat) + "' AND DATA_ADD <= '" + dt_client_pinala.Value.ToString(vfu.dblongdateformat) + "'";
                cmd.CommandText = myqry;
                IDataReader reader = cmd.ExecuteReader();
                int row = 0;
                while (reader.Read())
                {
                    int id = 0; double valoare = 0;
                    if (!reader.IsDBNull(0)) { id = reader.GetInt32(0); }
                    if (!reader.IsDBNull(1)) { valoare = reader.GetDouble(1); }
                    // parcurgem si vedem daca cumva avem deja in lista
                    bool dejainlista = false;
                    // A linear search of the existing rows finds the client. Two orders of client
                    // 7 worth 10.50 and 4.25 end up as one row with count 2 and total 14.75.
                    for (int i = 0; i < dataGridView_clienti.Rows.Count; i++)
                    {
                        // The short-circuit && keeps rows with an empty id cell from reaching
                        // Int32.Parse.
                        if (dataGridView_clienti.Rows[i].Cells["CL_IdColumn"].Value != null
                            && Int32.Parse(dataGridView_clienti.Rows[i].Cells["CL_IdColumn"].Value.ToString()) == id
                            )
                        {
                            dejainlista = true;
                            // The count is stored as a double (1d below) and parsed back as a
                            // double, so the cell value type stays the same.
                            double comenzi_cnt = double.Parse(dataGridView_clienti.Rows[i].Cells["CL_ComenziColumn"].Value.ToString());
                            double total_plata = double.Parse(dataGridView_clienti.Rows[i].Cells["CL_TotalColumn"].Value.ToString());
                            //ADD SUMA
                            dataGridView_clienti.Rows[i].Cells["CL_ComenziColumn"].Value = comenzi_cnt + 1;
                            // The total is rounded after each addition, not once at the end.
                            dataGridView_clienti.Rows[i].Cells["CL_TotalColumn"].Value = Math.Round((total_plata + valoare),2);
                        }
                    }
                    if (!dejainlista)
                    {
                        row = dataGridView_clienti.Rows.Count;
                        dataGridView_clienti.Rows.Add();
                        dataGridView_clienti.Rows[row].Cells["CL_IdColumn"].Value = id;
                        // Name and address are looked up once per client, only when its row is
                        // first created.
                        dataGridView_clienti.Rows[row].Cells["CL_NumeColumn"].Value = vfu.GetNumeDistribuitor(id);
                        dataGridView_clienti.Rows[row].Cells["CL_AdresaColumn"].Value = vfuvf.GetAdresaFurnizor(id);
                        dataGridView_clienti.Rows[row].Cells["CL_ComenziColumn"].Value = 1d;
                        dataGridView_clienti.Rows[row].Cells["CL_TotalColumn"].Value = Math.Round((valoare), 2);                        
                        dataGridView_clienti.Rows[row].Cells["DetClColumn"].Value = "Detalii";
                    }
                }
                reader.Close(); reader.Dispose(); cmd.Dispose();
            }
            catch (Exception e2)
            {
                mylog.LogMessage("RapVanzari:LoadListClienti:" + e2.ToString());
            }
        }

        /// <summary>
        /// Lists the open tables as "table(employee) " pairs in lbl_mese_deschise. An angajat_id of
        /// 0 or less lists them for every employee.
        /// </summary>
        private void LoadMeseDeschise(int angajat_id)
        {
            String mese_deschise_str = "";
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                String myqry_mese_deschise = 
                "SELECT DISTINCT MASA, ANGAJAT_ID FROM COMENZI WHERE STATUS ='OPEN'";
                if (angajat_id > 0)
                {
                    myqry_mese_deschise += " AND ANGAJAT_ID =" + angajat_id;
                }
                cmd.CommandText = myqry_mese_deschise;
                IDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    int masa_id = -1;
                    if (!reader.IsDBNull(0)) { masa_id = reader.GetInt32(0); }
                    int angajat_id_open = -1;
                    if (!reader.IsDBNull(1)) { angajat_id_open = reader.GetInt32(1); }
                    // The string is empty only when the query returns no rows, and that is the
                    // test used for all_masa_closed below.
                    mese_deschise_str += vfu.GetNumeMasa(masa_id) + "(" 
                        + vfu.GetNumeAngajat(angajat_id_open) + ") ";
                }
                reader.Close(); reader.Dispose(); cmd.Dispose();
            }
            catch (Exception e2)
            {
                mylog.LogMessage("RapVanzari:LoadMeseDeschise:" + e2.ToString());
            }
            // Runs after the catch, so the label shows whatever was gathered before an error.
            lbl_mese_deschise.Text = mese_deschise_str;
            // Only an empty result writes the flag. A non-empty result leaves all_masa_closed with
            // its previous value.
            if (mese_deschise_str == "")
            {
                all_masa_closed = true;
            }
        }
        /// <summary>
        /// Fills dataGridView_z with the most recent Z reports, then shows the details of the
        /// selected one.
        /// </summary>
        private void BuildZList()
        {
            dataGridView_z.Rows.Clear();
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                // FIRST 100 is Firebird's row limit, and with DESC it keeps only the newest
                // hundred reports.
                cmd.CommandText = "SELECT FIRST 100 ID,DATA_ADD,VALOARE_CU_TVA FROM RAP_Z ORDER BY DATA_ADD DESC";
                IDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // A null DATA_ADD is displayed as the current time and a null id as -1.
                    int id = -1; DateTime dt = DateTime.Now; double valoare = 0;
                    if ( !reader.IsDBNull(0) ) { id = reader.GetInt32(0); }
                    if ( !reader.IsDBNull(1) ) { dt = reader.GetDateTime(1); }
                    if ( !reader.IsDBNull(2) ) { valoare = reader.GetDouble(2); }
                    int row = dataGridView_z.Rows.Count;
                    dataGridView_z.Rows.Add();
                    dataGridView_z.Rows[row].Cells["IdColumn"].Value = id;
                    dataGridView_z.Rows[row].Cells["DataColumn"].Value = dt.ToString(vfu.extraclientdateformat);
                    dataGridView_z.Rows[row].Cells["SumaZColumn"].Value = Math.Round(valoare,2);
                }
                reader.Close(); reader.Dispose(); cmd.Dispose();
                if (dataGridView_z.Rows.Count > 0)
                {
                    // Selecting the first row can fire the grid's CurrentCellChanged handler,
                    // which also calls BuildZProdList. The grid is cleared at the start of each
                    // build, so the rows never double.
                    dataGridView_z.CurrentCell = dataGridView_z.Rows[0].Cells["IdColumn"];
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RapVanzari:Load:" + ex.ToString());
            }
            // Runs even after an error, so the detail grid always matches the current state of the
            // Z list.
            BuildZProdList();
        }
        /// <summary>
        /// Fills dataGridView_zdet with the RAP_Z_PROD rows of the Z selected in dataGridView_z.
        /// With no selection the grid is just left empty.
        /// </summary>
        private void BuildZProdList()
        {
            dataGridView_zdet.Rows.Clear();
            try
            {
                int selected_row = -1;
                if (dataGridView_z.SelectedRows.Count > 0)
                {
                    selected_row = dataGridView_z.SelectedRows[0].Index;
                }
                if (selected_row > -1 && dataGridView_z.Rows[selected_row].Cells["IdColumn"].Value != null)
                {
                    int id_z = int.Parse(dataGridView_z.Rows[selected_row].Cells["IdColumn"].Value.ToString());
                    IDbCommand cmd = vfdbcon.CreateCommand();
                    // id_z comes from int.Parse of the grid cell, so only an integer reaches the
                    // SQL.
                    cmd.CommandText = "SELECT OSPATAR,VALOARE_CU_TVA FROM RAP_Z_PROD WHERE Z_ID=" + id_z;
                    IDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        int ospatar_id = -1; double valoare_cu_tva = 0;
                        if (!reader.IsDBNull(0)) { ospatar_id = reader.GetInt32(0); }
                        if (!reader.IsDBNull(1)) { valoare_cu_tva = reader.GetDouble(1); }
                        String nume_ospatar = vfu.GetNumeAngajat(ospatar_id);
                        // An employee id with no name, such as the marker rows that InchidereZi
                        // writes with 999, 1000 or 969, is shown as "* Necunoscut(id)" whenever
                        // GetNumeAngajat returns an empty string.
                        if (nume_ospatar == "")
                        {
                            nume_ospatar = "* Necunoscut(" + ospatar_id + ")";
                        }
                        valoare_cu_tva = Math.Round(valoare_cu_tva,2);
                        int row = dataGridView_zdet.Rows.Count;
                        dataGridView_zdet.Rows.Add();
                        dataGridView_zdet.Rows[row].Cells["OspatarIdColumn"].Value = ospatar_id;
                        dataGridView_zdet.Rows[row].Cells["OspatarColumn"].Value = nume_ospatar;
                        // The amount is stored as text. Printing of the Z later reads this grid.
                        dataGridView_zdet.Rows[row].Cells["SumaColumn"].Value = valoare_cu_tva.ToString();
                    }
                    reader.Close(); reader.Dispose(); cmd.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RapVanzari:BuildZProdList:" + ex.ToString());
            }
        }
        /// <summary>
        /// Fills both employee combos and sets which report controls the logged-in user can reach.
        /// </summary>
        private void FillOspatar()
        {
            try
            {
                combo_ospatar.Items.Clear();
                combo_ospatar_pv.Items.Clear();
                // rapoarte for all!
                if (vfu.loggedusername=="admin" ||
                    File.Exists(vfu.root_path+"/raport4all.txt")
                   )
                {
                    combo_ospatar.Items.Add("Toti ospatarii");
                    combo_ospatar_pv.Items.Add("Toti ospatarii");
                    check_ospatar_pv.Enabled = true;
                    check_ospatar_pv.Checked = false;
                    combo_ospatar_pv.Enabled = true;
                    btn_mese.Enabled = true;
                    btn_reset_bila.Enabled = true;
                }
                else
                {
                    // Without full access, the employee filter is checked and locked, so product
                    // reports stay limited to the selected employee.
                    check_ospatar_pv.Enabled = false;
                    check_ospatar_pv.Checked = true;
                    combo_ospatar_pv.Enabled = false;
                    btn_mese.Enabled = false;                    
                }
                IDbCommand cmd = vfdbcon.CreateCommand();
                String myqry = "SELECT NUME FROM ANGAJAT";
                // Non-admin users only get the employee whose UNAME matches their login, bound as
                // a parameter. With the raport4all.txt file they see "Toti ospatarii" plus only
                // themselves.
                if (vfu.loggedusername != "admin")
                {
                    myqry += " WHERE UNAME=@uname";
                    IDbDataParameter unameParam = cmd.CreateParameter();
                    unameParam.ParameterName = "@uname";
                    unameParam.Value = vfu.loggedusername;
                    cmd.Parameters.Add(unameParam);
                }
                myqry += " ORDER BY NUME";
                cmd.CommandText = myqry;
                IDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        String numeangajat = reader.GetString(0);
                        combo_ospatar.Items.Add(numeangajat);
                        combo_ospatar_pv.Items.Add(numeangajat);
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                // Index 0 is "Toti ospatarii" when it was added, and otherwise the user's own
                // name. If both combos are empty this throws and the catch logs it.
                combo_ospatar.SelectedIndex = 0;
                combo_ospatar_pv.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RapVanzari:FillOspatar:" + ex.ToString());
            }
        }

        /// <summary>
        /// Marks the form as loaded, then prints the per-waiter report right away when
        /// Auto_PrintRaportOspatar is set.
        /// </summary>
        private void RapVanzari_Load(object sender, EventArgs e)
        {
            all_loaded = true;
            // pornit intotdeauna pentru cei cu acces
            if (Auto_PrintRaportOspatar)
            {
                PrintRaportPeOspatar();
            }
        }

        private void btn_printthis_Click(object sender, EventArgs e)
        {
            // angajat_id, from and to here are the form's fields, not the locals of the same names
            // inside LoadListProduse.
            VanzariOspatarPrinter printer = new VanzariOspatarPrinter(vfdbcon, vfu);
            printer.PrintDocument(dataGridView_list, angajat_id, from, to, false);
        }
        private void btn_inchide_ziua_Click(object sender, EventArgs e)
        {
            // -1 closes the day for all waiters.
            InchidereZi(-1);
        }
        /// <summary>
        /// This closes the day (Z) for one waiter, or for all of them when angajat_id is -1. It
        /// stores a RAP_Z header, one RAP_Z_PROD row per waiter plus the 999/1000/969 rows, marks
        /// orders and receipts with the Z id, then prints. The database steps run in one
        /// transaction that is rolled back on error, and the error is logged and shown.
        /// </summary>
        public void InchidereZi(int angajat_id)
        {
            IDbTransaction trz = null;
            try
            {
                // Refreshes lbl_mese_deschise and all_masa_closed for the same employee scope
                // before the user is asked anything.
                LoadMeseDeschise(angajat_id);
                int id_z = 0;
                String myconfirm = "Doriti inchiderea zilei curente? ";
                if (angajat_id > 0)
                {
                    myconfirm += " (" + vfu.GetNumeAngajat(angajat_id) + ")";
                }
                else
                {
                    myconfirm += " (Toti ospatarii)";
                }
                if (MessageBox.Show(myconfirm, "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // With tables still open, vfuvf.SET_z_mese_inchise decides between a hard stop
                    // and a second confirmation.
                    if (!all_masa_closed)
                    {
                        if (vfuvf.SET_z_mese_inchise())
                        {
                            MessageBox.Show("Trebue sa aveti toate mesele inchise, inclusiv cosul!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (MessageBox.Show("ATENTIE! AVETI MESE DESCHISE! Doriti inchiderea zilei cu mese deschise?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    // ID GENERATOR
                    trz = vfdbcon.BeginTransaction();
                    IDbCommand cmd = CreateZCommand(trz);
                    // The new Z id is max+1, or 1 when RAP_Z is empty. It is read inside the
                    // transaction that then inserts it.
                    cmd.CommandText = "SELECT max(ID) FROM RAP_Z";
                    IDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                    int max_id = 0;
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        max_id = reader.GetInt32(0);
                    }
                    id_z = max_id + 1;
                    reader.Close();
                    reader.Dispose();

                    double valoare_cu_tva_tot = 0;

                    // LIMITELE PER Z
                    DateTime data_comanda_min = DateTime.Now, data_comanda_max = DateTime.Now;
                    IDbCommand cmd_minmax = CreateZCommand(trz);
                    // Only column 0 is read, so DATA_C_MIN gets the oldest order not yet closed,
                    // or the current time if there is none. DATA_C_MAX always gets the current
                    // time.
                    cmd_minmax.CommandText = "SELECT min(DATA_ADD),max(DATA_ADD) FROM COMENZI WHERE ZET = 0";
                    reader = cmd_minmax.ExecuteReader();
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        data_comanda_min = reader.GetDateTime(0);
                    }
                    reader.Close();
                    reader.Dispose();
                    cmd_minmax.Dispose();

                    cmd = CreateZCommand(trz);
                    // The header is inserted with a total of 0. The real total is written at the
                    // end, once every waiter has been summed.
                    cmd.CommandText = "INSERT INTO RAP_Z(ID,DATA_ADD,VALOARE_CU_TVA,DATA_C_MIN,DATA_C_MAX) VALUES(" + id_z + ",'" + DateTime.Now.ToString(vfu.extraclientdateformat) + "',0,"
                        + "'" + data_comanda_min.ToString(vfu.extraclientdateformat) + "',"
                        + "'" + data_comanda_max.ToString(vfu.extraclientdateformat) + "')";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();


                    double valoare_cu_tva_bilete = 0;
                    double valoare_cu_tva_total_orice = 0;
                    double valoare_cu_tva_sterase = 0;

                    // PARCURGEM LISTA DE OSPATARI
                    cmd = CreateZCommand(trz);
                    // Takes every employee with orders not yet closed, highest id first. When a
                    // single employee is given, the rest are skipped by the test below.
                    cmd.CommandText = "SELECT DISTINCT ANGAJAT_ID FROM COMENZI WHERE ZET=0 ORDER BY ANGAJAT_ID DESC";
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        int ospatar_id = -1;
                        if (!reader.IsDBNull(0)) { ospatar_id = reader.GetInt32(0); }
                        double valoare_cu_tva = 0;
                        if (angajat_id == -1 || angajat_id == ospatar_id)
                        {
                            IDbCommand cmd_ospatar = CreateZCommand(trz);
                            // Each line adds BRUT_ORIG×CANT to the waiter's gross and
                            // DISC_VAL×CANT to the discount sum. Lines at 2 × 6.25 and 1 × 7.25
                            // give 19.75.
                            cmd_ospatar.CommandText = "SELECT COMENZI_PROD.BRUT_ORIG * COMENZI_PROD.CANT AS OspBrut,"
                                + "COMENZI_PROD.DISC_VAL * COMENZI_PROD.CANT AS OspDisc,"
                                + "COMENZI.MASA FROM COMENZI_PROD JOIN COMENZI ON (COMENZI_PROD.COMANDA_ID = COMENZI.ID) "
                                + "WHERE COMENZI.ZET=0 "
                                + "AND COMENZI.ANGAJAT_ID=" + ospatar_id + " ORDER BY COMENZI.DATA_ADD";
                            IDataReader reader_ospatar = cmd_ospatar.ExecuteReader();
                            while (reader_ospatar.Read())
                            {
                                double produs_brut = 0;
                                int produs_masa = 0;
                                double produs_disc = 0;
                                if (!reader_ospatar.IsDBNull(0)) { produs_brut = reader_ospatar.GetDouble(0); }
                                if (!reader_ospatar.IsDBNull(1)) { produs_disc = reader_ospatar.GetDouble(1); }
                                if (!reader_ospatar.IsDBNull(2)) { produs_masa = reader_ospatar.GetInt32(2); }
                                valoare_cu_tva += produs_brut;
                                // The running sum is rounded to 2 decimals after each line, and so
                                // is the day total after each waiter.
                                valoare_cu_tva = Math.Round(valoare_cu_tva,2);
                                // Lines at table 999 or 1000 still count in the waiter's total.
                                // They are added a second time to their own sums, which become
                                // separate rows further down.
                                if (produs_masa == 999)
                                {
                                    valoare_cu_tva_bilete += produs_brut;
                                }
                                // MICILE cu sterase SI ANULATELE
                                if (produs_masa == 1000)
                                {
                                    valoare_cu_tva_sterase += produs_brut;
                                }                                
                                if (produs_disc != 0) { valoare_cu_tva_total_orice += produs_disc; }
                            }

                            valoare_cu_tva_tot += valoare_cu_tva;
                            valoare_cu_tva_tot = Math.Round(valoare_cu_tva_tot,2);

                            reader_ospatar.Close();
                            reader_ospatar.Dispose();
                            cmd_ospatar.Dispose();

                            // INSERT PRECHECK PER OSPATAR
                            // ID GENERATOR
                            cmd_ospatar = CreateZCommand(trz);
                            // Each RAP_Z_PROD id is max+1 read inside the same transaction, so it
                            // sees the rows this close has already inserted and the ids follow
                            // each other.
                            cmd_ospatar.CommandText = "SELECT max(ID) FROM RAP_Z_PROD";
                            reader_ospatar = cmd_ospatar.ExecuteReader(CommandBehavior.SingleRow);
                            max_id = 0;
                            if (reader_ospatar.Read() && !reader_ospatar.IsDBNull(0))
                            {
                                max_id = reader_ospatar.GetInt32(0);
                            }
                            int prec_id = max_id + 1;
                            reader_ospatar.Close();
                            reader_ospatar.Dispose();

                            cmd_ospatar = CreateZCommand(trz);
                            cmd_ospatar.CommandText = "INSERT INTO RAP_Z_PROD(ID,Z_ID,OSPATAR,VALOARE_CU_TVA) VALUES("
                                + prec_id + "," + id_z + "," + ospatar_id + "," + valoare_cu_tva + ")";
                            cmd_ospatar.ExecuteNonQuery();
                            cmd_ospatar.Dispose();
                        }
                    }
                    reader.Close();
                    reader.Dispose();

                    // inchidem comezile la data 1970 la nullele care nu au o astfel de setare
                    cmd = CreateZCommand(trz);
                    // Fills every null DATA_PREP with 1970-01-01 across all orders, whether or not
                    // they belong to the selected employee.
                    cmd.CommandText = "UPDATE COMENZI SET DATA_PREP='" + new DateTime((1970), 1, 1).ToString(vfu.dblongdateformat) + "' WHERE DATA_PREP IS NULL";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    cmd = CreateZCommand(trz);
                    // Only orders still at ZET=0 are stamped, so orders from an earlier Z keep
                    // their id. With angajat_id > 0 only that employee's orders are stamped.
                    String myq_comenzi = " UPDATE COMENZI SET ZET=" + id_z;
                    myq_comenzi += " WHERE ZET=0";
                    if (angajat_id > 0)
                    {
                        myq_comenzi += " AND ANGAJAT_ID=" + angajat_id;
                    }
                    cmd.CommandText = myq_comenzi;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // CONFIRMAT SA MARCAM BONURILE FISCALE
                    cmd = CreateZCommand(trz);
                    // Fiscal receipts not yet assigned (ZBAR=0) get the same Z id, limited to the
                    // employee in the same way as the orders.
                    String myq_bonuri = " UPDATE BON_FISCAL SET ZBAR=" + id_z;
                    myq_bonuri += " WHERE ZBAR=0";
                    if (angajat_id > 0)
                    {
                        myq_bonuri += " AND ANGAJAT_ID=" + angajat_id;
                    }
                    cmd.CommandText = myq_bonuri;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // PRODUSE MARCATE LA BAR - OSPATAR 999 => BILETE MASA
                    cmd = CreateZCommand(trz); // rap z aici
                    cmd.CommandText = "SELECT max(ID) FROM RAP_Z_PROD";
                    reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                    max_id = 0;
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        max_id = reader.GetInt32(0);
                    }
                    int prec_id_bilete = max_id + 1;
                    reader.Close();
                    reader.Dispose();

                    cmd = CreateZCommand(trz);
                    // These three extra rows are written on every close, even when their sums are
                    // 0. When one employee is closed, they only hold that employee's lines.
                    cmd.CommandText = "INSERT INTO RAP_Z_PROD(ID,Z_ID,OSPATAR,VALOARE_CU_TVA) VALUES("
                        + prec_id_bilete + "," + id_z + ",999," + valoare_cu_tva_bilete + ")";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // PRODUSE MARCATE LA BAR - OSPATAR 1000 => STERSE SAU ANULATE
                    cmd = CreateZCommand(trz); // rap z aici
                    cmd.CommandText = "SELECT max(ID) FROM RAP_Z_PROD";
                    reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                    max_id = 0;
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        max_id = reader.GetInt32(0);
                    }
                    int prec_id_sterse = max_id + 1;
                    reader.Close();
                    reader.Dispose();

                    cmd = CreateZCommand(trz);
                    cmd.CommandText = "INSERT INTO RAP_Z_PROD(ID,Z_ID,OSPATAR,VALOARE_CU_TVA) VALUES("
                        + prec_id_sterse + "," + id_z + ",1000," + valoare_cu_tva_sterase + ")";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // POT X
                    cmd = CreateZCommand(trz); // rap z aici
                    cmd.CommandText = "SELECT max(ID) FROM RAP_Z_PROD";
                    reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                    max_id = 0;
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        max_id = reader.GetInt32(0);
                    }
                    int prec_id_discount = max_id + 1;
                    reader.Close();
                    reader.Dispose();
                    cmd = CreateZCommand(trz);
                    cmd.CommandText = "INSERT INTO RAP_Z_PROD(ID,Z_ID,OSPATAR,VALOARE_CU_TVA) VALUES("
                        + prec_id_discount + "," + id_z + ",969," + valoare_cu_tva_total_orice + ")";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // UPDATE Z TOTAL
                    cmd = CreateZCommand(trz);
                    // The header total is the sum of the per-waiter totals. It does not subtract
                    // the discount sum.
                    cmd.CommandText = "UPDATE RAP_Z SET VALOARE_CU_TVA=" + valoare_cu_tva_tot + " WHERE ID=" + id_z;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    trz.Commit();
                    // Clearing trz means an error while refreshing or printing is not answered
                    // with a rollback of a transaction that is already committed.
                    trz = null;
                    LoadValues();
                    // Rebuilding the lists selects the newest Z, and that is the one just created.
                    // The detail grid printed below therefore holds this close's rows.
                    BuildZList();
                    BuildZProdList();
                    // imi printeaza si detaliile
                    if ( ! File.Exists(vfu.root_path + "nozlist.txt") )
                    {
                    	ZPrinter zp = new ZPrinter(vfdbcon, vfu, vfuvf);
                    	zp.PrintDocument(dataGridView_zdet, id_z, false);
                    }
                    if (vfuvf.SET_Bar_ZStoc())
                    {
                        Za4Printer za4p = new Za4Printer(vfdbcon, vfu, vfuvf);
                        String mypdfstr = za4p.PrintLista(id_z);
                        if (mypdfstr != "")
                        {
                            // The external program is only started when PrintLista returns a
                            // non-empty path.
                            System.Diagnostics.Process.Start("RalvoRo.exe", mypdfstr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Inchidere Zi:" + ex.ToString());
                // trz is null before BeginTransaction and after Commit. A rollback only happens
                // when the error came from the database steps. A failed rollback is logged and
                // does not hide the first error.
                if (trz != null)
                {
                    try { trz.Rollback(); }
                    catch (Exception rex) { mylog.LogMessage("Inchidere Zi:Rollback:" + rex.ToString()); }
                }
                MessageBox.Show("Eroare la inchiderea zilei: " + ex.Message, "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Gives each command of the close the open transaction, so every read sees the close's own
        /// uncommitted rows and every write is committed or rolled back together.
        /// </summary>
        private IDbCommand CreateZCommand(IDbTransaction trz)
        {
            IDbCommand c = vfdbcon.CreateCommand();
            c.Transaction = trz;
            return c;
        }

        private void dataGridView_z_SelectionChanged(object sender, EventArgs e)
        {
            // Selection and current-cell changes both rebuild the detail grid, so it follows the
            // selected Z in either case.
            BuildZProdList();
        }

        private void dataGridView_z_CurrentCellChanged(object sender, EventArgs e)
        {
            BuildZProdList();
        }

        private void btn_print_zet_Click(object sender, EventArgs e)
        {
            // Reprints the selected Z using dataGridView_zdet as it stands, which the selection
            // handlers keep in step with the selected row.
            int selected_row = dataGridView_z.SelectedRows.Count > 0 ? dataGridView_z.SelectedRows[0].Index : -1;
            if (selected_row > -1 && dataGridView_z.Rows[selected_row].Cells["IdColumn"].Value != null)
            {
                int id_z = int.Parse(dataGridView_z.Rows[selected_row].Cells["IdColumn"].Value.ToString());
                ZPrinter zp = new ZPrinter(vfdbcon, vfu, vfuvf);
                zp.PrintDocument(dataGridView_zdet, id_z, false);
                if (vfuvf.SET_Bar_ZStoc())
                {
                    Za4Printer za4p = new Za4Printer(vfdbcon, vfu, vfuvf);
                    String mypdfstr = za4p.PrintLista(id_z);
                    if (mypdfstr != "")
                    {
                        System.Diagnostics.Process.Start("RalvoRo.exe", mypdfstr);
                    }
                }
            }
        }

        /// <summary>
        /// Prints the detailed Z report for the selected row. type is passed to ZDetPrinter.PrintZ
        /// as given, and the buttons below pass "C" or "O".
        /// </summary>
        private void PrintZetDet(String type)
        {
            int selected_row = dataGridView_z.SelectedRows.Count > 0 ? dataGridView_z.SelectedRows[0].Index : -1;
            if (selected_row > -1 && dataGridView_z.Rows[selected_row].Cells["IdColumn"].Value != null)
            {
                int id_z = int.Parse(dataGridView_z.Rows[selected_row].Cells["IdColumn"].Value.ToString());
                ZDetPrinter zdetp = new ZDetPrinter(vfdbcon, vfu);
                String mypdfstr = zdetp.PrintZ(id_z, type);
                if (mypdfstr != "")
                {
                        System.Diagnostics.Process.Start("RalvoRo.exe", mypdfstr);
                }
            }
        }
        private void btn_print_z_detail_Click(object sender, EventArgs e)
        {
            PrintZetDet("C");
        }

        private void btn_print_z_det_osp_Click(object sender, EventArgs e)
        {
            PrintZetDet("O");
        }

        /// <summary>
        /// Rebuilds combo_masa in a fixed order: two entries from vfu, then "Zona: 1" to "Zona: 5",
        /// then the table names. LoadListProduse parses the zone entries by their "Zona: " prefix.
        /// </summary>
        private void FillMese()
        {
            // can_load_masa is false while the combo is rebuilt and is set back to true afterward,
            // even after an error.
            can_load_masa = false;
            try
            {
                combo_masa.Items.Clear();
                // 999
                combo_masa.Items.Add(vfu.COMENZI_DOMICILIU);
                // 998
                combo_masa.Items.Add(vfu.PROTOCOL);
                // ZONE GENERALE - doar numele, fara ID
                for (int i = 1; i <= 5; i++)
                {
                    combo_masa.Items.Add("Zona: " + i);
                }
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT NUME FROM BAR_MESE ORDER BY NUME";
                IDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    String nume = "N/A";
                    // A null table name is listed as "N/A".
                    if (!reader.IsDBNull(0)) { nume = reader.GetString(0); }
                    combo_masa.Items.Add(nume);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                // Index 0 selects the first fixed entry, not a table from BAR_MESE.
                combo_masa.SelectedIndex = 0;
            }
            catch (Exception ec)
            {
                mylog.LogMessage("STOC:FillMese:" + ec.ToString());
            }
            can_load_masa = true;
        }

        /// <summary>
        /// Fills combo_cat_produs with FOOD categories, filtered to the gestiune chosen in
        /// combo_gest when its id is positive. Only names are stored, and LoadListProduse maps them
        /// back to ids.
        /// </summary>
        private void BuildCategorii()
        {

            // Runs outside the try block, so an empty combo_gest selection throws to the caller.
            String grupName = combo_gest.SelectedItem.ToString();
            int gID = vfu.GetIdCategorie(grupName, true);
            try
            {
                combo_cat_produs.Items.Clear();
                // AFISAM NUMAI CATEGORIILE DE TIP FOOD
                String myqry = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE EXTRAOPT='FOOD'";
                if (gID > 0)
                {

                    // A gID of 0 or less adds no parent filter, and every FOOD category is listed.
                    myqry += " AND PARENT=" + gID;
                }
                myqry += " ORDER BY DENUMIRE";
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = myqry;
                IDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    int grup_id = -1;
                    if (!reader.IsDBNull(0)) { grup_id = reader.GetInt32(0); }
                    String grupname = "N/A";
                    if (!reader.IsDBNull(1)) { grupname = reader.GetString(1); }
                   
                    combo_cat_produs.Items.Add(grupname);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                
                // Selecting index 0 on an empty list throws. The catch below logs it.
                combo_cat_produs.SelectedIndex = 0;
            }
            catch (Exception eee)
            {
                mylog.LogMessage("BAR::RAP::BuildCategorii" + eee.ToString());
            }
        }

        /// <summary>
        /// Fills both gestiune combos with the top-level groups (PARENT=0).
        /// </summary>
        private void BuildGestiuni()
        {
            try
            {
                combo_gest.Items.Clear();
                combo_gest_stoc.Items.Clear();

                // Only combo_gest gets the "ORICARE" entry, so the same group sits one index
                // higher there than in combo_gest_stoc.
                combo_gest.Items.Add("ORICARE");
                
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE PARENT=0 ORDER BY DENUMIRE";
                IDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    int grup_id = -1;
                    if (!reader.IsDBNull(0)) { grup_id = reader.GetInt32(0); }
                    String grupname = "N/A";
                    if (!reader.IsDBNull(1)) { grupname = reader.GetString(1); }
                    combo_gest.Items.Add(grupname);
                    combo_gest_stoc.Items.Add(grupname);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                combo_gest.SelectedIndex = 0;
                combo_gest_stoc.SelectedIndex = 0;
            }
            catch (Exception eee)
            {
                mylog.LogMessage("BAR::RAP::BuildCGestiuni" + eee.ToString());
            }
        }
        
    }
}
