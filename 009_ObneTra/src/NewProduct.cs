/*
 * Collects a new product's details in a dialog, keeps the net and brut values in step through the
 * selected tva entry, and inserts the product into the Firebird PRODUSE table. The caller sets the
 * public fields before showing the form; NewProduct_Load copies them into the controls and
 * SaveProduct writes the saved values back into the same fields, so the caller reads them after
 * the dialog closes. A save also creates zero-stock rows for every GRUP_PRODUSE row with PARENT =
 * 0, plus an optional initial quantity for gestId. A MySQL lookup by barcode can fill name, um and
 * tva, and a weighed-item panel searches for a free PLU to build a scale barcode.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Windows.Forms;


using FirebirdSql.Data.FirebirdClient;
using MySQLDriverCS;

namespace ObneTra
{
    public partial class NewProduct : Form
    {
        /// <summary>
        /// Used both ways: NewProduct_Load shows net rounded to 2 decimals and brut as given, and
        /// the text-change handlers and SaveProduct overwrite both with rounded parsed values.
        /// </summary>
        public decimal net;
        public decimal brut;
        public string cod_produs = "";
        public string nume_produs = "";
        /// <summary>
        /// The -1 defaults match no name from vfu in most setups, so the combos keep the first item
        /// selected by the Fill methods until NewProduct_Load finds a matching name.
        /// </summary>
        public int tva_id = -1;
        public int um_id = -1;
        public int cat_id = -1;
        /// <summary>
        /// Compared by text against the combo_extra items in NewProduct_Load; if no item equals it,
        /// the first item selected by FillExtra stays.
        /// </summary>
        public string tip_prod = "Marfa";
        public string barcode = "";
        public string descriere = "";
        /// <summary>
        /// A non-empty value locks the name, tva and um controls on load and makes SaveProduct
        /// store it through SetMetroCode.
        /// </summary>
        public string metroCode = "";
        /// <summary>
        /// Above 0, box_stoc becomes editable and its quantity is saved as initial stock for this
        /// id; at 0 the box is read-only and shows "0".
        /// </summary>
        public int gestId = 0;
        

        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Shared by FillTvaTypes, FillUm and SaveProduct, each of which replaces them before use;
        /// FillGrup uses locals of the same names instead.
        /// </summary>
        IDbCommand dbcmd;
        IDataReader reader;
        /// <summary>
        /// Shows the close-without-saving button, and lets CheckOnline save and close by itself
        /// after a successful lookup.
        /// </summary>
        private bool can_close;
        /// <summary>
        /// Stays -1 until SaveProduct computes max(IDM)+1, and is set back to -1 if any later step
        /// throws, so the caller can tell a failed insert.
        /// </summary>
        public int idm_produs = -1;
        /// <summary>
        /// Cleared while NewProduct_Load fills the boxes so the TextChanged and
        /// SelectedIndexChanged handlers skip recalculation.
        /// </summary>
        private bool can_calc = true;
        /// <summary>
        /// Set by SaveProduct and read by btn_ok_Click and CheckOnline to decide whether the form
        /// closes.
        /// </summary>
        private bool saveOk = false;
        MySQLConnection MyConnection;


        /// <summary>
        /// The combos are filled here, before Load, so NewProduct_Load can select among their
        /// items. When FillUm selects its first item, combo_um_SelectedIndexChanged already fires,
        /// so a first unit of "kg" with a scale code runs the PLU search during construction.
        /// </summary>
        public NewProduct(FbConnection vfdbcon, VFUtils vfu, bool can_close)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.can_close = can_close;
            // Must exist before the Fill calls, because their catch blocks log through it.
            mylog = new vflog();
            FillTvaTypes();
            FillUm();
            FillGrup();
            FillExtra();
            if (can_close) {
                btn_just_close.Visible = true;
            } else {
                btn_just_close.Visible = false;
            }
        }

        /// <summary>
        /// Item order here matters only for the default selection; SaveProduct maps each text to a
        /// stored code, e.g. PROD_COMPUS is stored as "COMP", and a text matched by none of its
        /// checks is stored as an empty string.
        /// </summary>
        private void FillExtra()
        {
            combo_extra.Items.Clear();
            combo_extra.Items.Add(vfu.PROD_MARFA);
            combo_extra.Items.Add(vfu.PROD_FOOD);
            combo_extra.Items.Add(vfu.PROD_INGREDIENT);
            combo_extra.Items.Add(vfu.PROD_UZ_INTERN);
            combo_extra.Items.Add(vfu.PROD_AMBALAJ);
            combo_extra.Items.Add(vfu.PROD_SERVICII);
            combo_extra.Items.Add(vfu.PROD_COMPUS);
            combo_extra.SelectedIndex = 0;
        }

        private void NewProduct_Load(object sender, EventArgs e)
        {
            can_calc = false;
            box_product_code.Text = cod_produs;
            box_denumire.Text = nume_produs;
            // Rounds away from zero, so a caller value of 12.345 shows as 12.35.
            box_net.Text = Math.Round(net, 2, MidpointRounding.AwayFromZero).ToString();
            box_brut.Text = brut.ToString();
            box_barcode.Text = barcode;
            // No break, so if several items match, the last one is selected; the tva and um lists
            // are DISTINCT, but category names from FillGrup can repeat.
            string stva = vfu.GetNumeTva(tva_id);
            for (int pos = 0; pos < combo_tva.Items.Count; pos++)
            {
                if (combo_tva.Items[pos].ToString() == stva)
                {
                    combo_tva.SelectedIndex = pos;
                }
            }
            string sum = vfu.GetNumeScurtUM(um_id);
            for (int pos = 0; pos < combo_um.Items.Count; pos++)
            {
                if (combo_um.Items[pos].ToString() == sum)
                {
                    combo_um.SelectedIndex = pos;
                }
            }
            string scat = vfu.GetNumeCategorie(cat_id);
            for (int pos = 0; pos < combo_cat.Items.Count; pos++)
            {
                if (combo_cat.Items[pos].ToString() == scat)
                {
                    combo_cat.SelectedIndex = pos;
                }
            }
            for (int pos = 0; pos < combo_extra.Items.Count; pos++)
            {
                if (combo_extra.Items[pos].ToString() == tip_prod)
                {
                    combo_extra.SelectedIndex = pos;
                }
            }
            box_descriere.Text = descriere;
            // Only these three controls are locked; the barcode, code, category and prices stay
            // editable.
            if (metroCode.Length > 0) {
                // produs metro
                box_denumire.Enabled = false;
                combo_tva.Enabled = false;
                combo_um.Enabled = false;
            }

            // Recalculation is turned back on only after every control is filled; the one-shot
            // timer then runs after Load returns and settles the final focus and the stock box.
            box_denumire.Focus();
            can_calc = true;
            timer_load.Start();
        }

        private void FillTvaTypes()
        {
            try
            {
                combo_tva.Items.Clear();
                dbcmd = vfdbcon.CreateCommand();
                // Only STATUS='OK' rows, one entry per distinct name, sorted by name.
                dbcmd.CommandText = "SELECT DISTINCT TVA_NAME FROM TVA WHERE STATUS='OK' ORDER BY TVA_NAME";
                reader = dbcmd.ExecuteReader();
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        string sDenumireTva = reader.GetString(0);
                        combo_tva.Items.Add(sDenumireTva);
                    }
                }
                reader.Close();
                reader.Dispose();
                // With no rows this throws, which is caught below and logged, leaving the combo
                // empty.
                combo_tva.SelectedIndex = 0;
            }
            catch (Exception err)
            {
                mylog.LogMessage("NewProduct::FillTvaTypes" + err.ToString());
                // Closes a reader left open when the failure happened while reading.
                if (reader != null) { reader.Close(); }
            }
        }

        private void FillUm()
        {
            
            try
            {
                combo_um.Items.Clear();
                dbcmd = vfdbcon.CreateCommand();
                dbcmd.CommandText = "SELECT DISTINCT PRESCURTARE FROM UNITATI_MASURA WHERE STATUS='OK' ORDER BY PRESCURTARE";
                reader = dbcmd.ExecuteReader();
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        string sDenumireUM = reader.GetString(0);
                        combo_um.Items.Add(sDenumireUM);
                    }
                }
                reader.Close();
                reader.Dispose();
                combo_um.SelectedIndex = 0;
            }
            catch (Exception err)
            {
                mylog.LogMessage("NewProduct::FillUm" + err.ToString());
                if (reader != null) { reader.Close(); }
            }
        }

        private void FillGrup()
        {
            try
            {
                combo_cat.Items.Clear();
                IDbCommand dbcmd = vfdbcon.CreateCommand();
                // Only child rows (PARENT != 0) are offered; SaveProduct turns the chosen name
                // back into an id with GetIdCategorie.
                dbcmd.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE PARENT != 0 ORDER BY DENUMIRE";
                IDataReader reader = dbcmd.ExecuteReader();
                while (reader.Read())
                {
                    int idg = 0;
                    if (!reader.IsDBNull(0)) { idg = reader.GetInt32(0); }
                    // A null name is listed as "N/A".
                    string denum = "N/A";
                    if (!reader.IsDBNull(1)) { denum = reader.GetString(1); }
                    combo_cat.Items.Add(denum);
                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();
                // An empty list gets a message instead of the exception that SelectedIndex = 0
                // would raise.
                if (combo_cat.Items.Count > 0)
                {
                    combo_cat.SelectedIndex = 0;
                }
                else
                {
                    MessageBox.Show("Nu aveti definita nici o categorie! Puteti defini o categorie de la date fixe/categorii de produse!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception err)
            {
                mylog.LogMessage("NewProduct:FillGrup:" + err.ToString());
            }
        }

        /// <summary>
        /// Adds a named parameter through the IDbCommand interface so values never enter the SQL
        /// text.
        /// </summary>
        private void AddParam(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value;
            cmd.Parameters.Add(p);
        }

        /// <summary>
        /// Steps run in order: validate numbers, map combo texts to ids, compute the new IDM, fill
        /// in barcode and code, insert the product, then write stock rows and the metro code.
        /// </summary>
        private void SaveProduct()
        {
            string sqlText = "";
            saveOk = false;
            try
            {
                cod_produs = box_product_code.Text;
                // Apostrophes are stripped from the code, barcode and description; the name goes
                // through RemoveSpecialCharacters.
                cod_produs = cod_produs.Replace("'", "");
                nume_produs = box_denumire.Text;
                nume_produs = vfu.RemoveSpecialCharacters(nume_produs, true);
                try
                {
                    // A value that does not parse shows a message and returns with saveOk still
                    // false, so the dialog stays open and nothing is written.
                    net = decimal.Parse(box_net.Text);
                    net = Math.Round(net, 2, MidpointRounding.AwayFromZero);
                }
                catch (Exception)
                {
                    MessageBox.Show("Valoarea neta trebuie sa fie numerica!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                try
                {
                    brut = decimal.Parse(box_brut.Text);
                    brut = Math.Round(brut, 2, MidpointRounding.AwayFromZero);
                }
                catch (Exception)
                {
                    MessageBox.Show("Valoarea bruta trebuie sa fie numerica!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The values are numeric, so the dialog may close. A database error below also
                // closes it (idm_produs -1): with can_close false it has no other way out.
                saveOk = true;
                // Each combo's display text is mapped back to its id through vfu before the
                // insert.
                string stva = combo_tva.SelectedItem.ToString();
                tva_id = vfu.GetTvaId(stva);
                string sum = combo_um.SelectedItem.ToString();
                um_id = vfu.GetIdUM(sum);
                string scat = combo_cat.SelectedItem.ToString();
                cat_id = vfu.GetIdCategorie(scat, false);
                barcode = box_barcode.Text;
                barcode = barcode.Replace("'", "");
                descriere = box_descriere.Text;
                descriere = descriere.Replace("'", "");
                string xtra = "";
                string sex = combo_extra.SelectedItem.ToString();
                if (sex == vfu.PROD_FOOD) { xtra = "FOOD"; }
                if (sex == vfu.PROD_INGREDIENT) { xtra = "INGREDIENT"; }
                if (sex == vfu.PROD_UZ_INTERN) { xtra = "UZINTERN"; }
                if (sex == vfu.PROD_AMBALAJ) { xtra = "AMBALAJ"; }
                if (sex == vfu.PROD_SERVICII) { xtra = "SERVICII"; }
                if (sex == vfu.PROD_COMPUS) { xtra = "COMP"; }

                dbcmd = vfdbcon.CreateCommand();
                // The new IDM is the current maximum plus one: a maximum of 41 gives 42, and an
                // empty table (null max) gives 1.
                dbcmd.CommandText = "SELECT max(IDM) FROM PRODUSE";
                reader = dbcmd.ExecuteReader(CommandBehavior.SingleRow);
                int newidm = 0;
                if (reader.Read())
                { // si mai am doar un rand
                    if (!reader.IsDBNull(0)) { newidm = reader.GetInt32(0); }
                }
                idm_produs = newidm + 1;
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();

                // An empty barcode is replaced by one generated from the new IDM.
                if (barcode.Length == 0)
                {
                    // generam cod bare
                    barcode = vfu.GenerateBarcodeForProduct(idm_produs, 0);
                }

                // The code returned here is used for the insert and for every stock row below.
                cod_produs = vfu.CheckCodProdus(cod_produs,idm_produs);

                dbcmd = vfdbcon.CreateCommand();
                // AMBALAJ and STOC are written as 0, STATUS as 'OK' and UNITATI as 1; the net
                // value goes into PRET and the barcode into PRODIMG.
                sqlText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,TVA_ID,BRUT,PRODTYPE,UNITATI,DESCRIERE) VALUES ("
                    + "@idm,@cod,@nume,@grup,0,@pret,@um,0,'OK',@img,@tva,@brut,@tip,1,@descriere)";
                dbcmd.CommandText = sqlText;
                AddParam(dbcmd, "@idm", idm_produs);
                AddParam(dbcmd, "@cod", cod_produs);
                AddParam(dbcmd, "@nume", nume_produs);
                AddParam(dbcmd, "@grup", cat_id);
                AddParam(dbcmd, "@pret", net);
                AddParam(dbcmd, "@um", um_id);
                AddParam(dbcmd, "@img", barcode);
                AddParam(dbcmd, "@tva", tva_id);
                AddParam(dbcmd, "@brut", brut);
                AddParam(dbcmd, "@tip", xtra);
                AddParam(dbcmd, "@descriere", descriere);
                dbcmd.ExecuteNonQuery();
                dbcmd.Dispose();

                /*
                Pentru toate gestiunile principale (parent=0) se creaza intrari in STOC
                dar cantitatea originala, 0
                */
                dbcmd = vfdbcon.CreateCommand();
                // Each top-level row (PARENT = 0) gets a quantity of 0 for the new product, priced
                // at brut.
                dbcmd.CommandText = "SELECT ID FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY ID";
                reader = dbcmd.ExecuteReader();
                while (reader.Read())
                {
                    int tmpgstid = 0;
                    if (!reader.IsDBNull(0)) { tmpgstid = reader.GetInt32(0); }

                    vfu.SetStocProdus(cod_produs, 0,
                        tmpgstid, "PNEW", "PRODUS NOU", brut,
                        DateTime.Now, vfu.loggeduserid);

                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();

                // A stock text that does not parse leaves qty at 0 and still writes the row.
                if (gestId > 0) {
                    // merem si in gestiunea cu care lucram
                    decimal qty = 0;
                    decimal.TryParse(box_stoc.Text, out qty);
                    vfu.SetStocProdus(cod_produs,
                        qty,gestId, "PNEW", "STOC INITIAL", brut, 
                        DateTime.Now, vfu.loggeduserid);
                }
                
                // The stored tag is "MANUAL-" followed by the current time in the client date
                // format.
                if (metroCode.Length > 0)
                {
                    // salvam codul metro
                    vfu.SetMetroCode(cod_produs, metroCode, "", "MANUAL-" + DateTime.Now.ToString(vfu.clientdateformat));
                }
            }
            catch (Exception err)
            {
                mylog.LogMessage("NewProduct:SaveProduct():" + err.ToString());
                idm_produs = -1;
                MessageBox.Show("Produsul nu a putut fi salvat!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The dialog closes only when SaveProduct reports numeric values.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            SaveProduct();
            if (saveOk)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Recalculates brut from net when the user picks a tva entry; the Focused check skips
        /// selections made in code, such as those by CheckOnline. If net fails to parse, the
        /// previous net value is still used for the calculation.
        /// </summary>
        private void combo_tva_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (can_calc)
            {
                if (combo_tva.Focused) {

                    try
                    {
                        net = decimal.Parse(box_net.Text);
                        net = Math.Round(net, 2, MidpointRounding.AwayFromZero);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Valoarea neta trebuie sa fie numerica!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    string stva = combo_tva.SelectedItem.ToString();
                    tva_id = vfu.GetTvaId(stva);
                    decimal ctva = vfu.GetValueTva(tva_id);
                    brut = vfu.CALC_GetBrutValueProd(net, ctva);
                    box_brut.Text = brut.ToString();
                }

            }
        }

        /// <summary>
        /// Writing box_net.Text below raises box_net_TextChanged, but box_net is not focused then,
        /// so the update does not bounce back into brut.
        /// </summary>
        private void box_brut_TextChanged(object sender, EventArgs e)
        {
            if (can_calc) {
                if (box_brut.Focused)
                {
                    try
                    {
                        brut = decimal.Parse(box_brut.Text);
                        brut = Math.Round(brut, 2, MidpointRounding.AwayFromZero);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Valoarea bruta trebuie sa fie numerica!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    string stva = combo_tva.SelectedItem.ToString();
                    tva_id = vfu.GetTvaId(stva);
                    decimal ctva = vfu.GetValueTva(tva_id);
                    net = vfu.CALC_GetNetValueFromBrut(brut, ctva);
                    box_net.Text = net.ToString();
                }

            }
        }

        /// <summary>
        /// Mirror of box_brut_TextChanged: typing in box_net recomputes brut through the selected
        /// tva value.
        /// </summary>
        private void box_net_TextChanged(object sender, EventArgs e)
        {
            if (can_calc) {
                if (box_net.Focused)
                {
                    try
                    {
                        net = decimal.Parse(box_net.Text);
                        net = Math.Round(net, 2, MidpointRounding.AwayFromZero);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Valoarea neta trebuie sa fie numerica!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    string stva = combo_tva.SelectedItem.ToString();
                    tva_id = vfu.GetTvaId(stva);
                    decimal ctva = vfu.GetValueTva(tva_id);
                    brut = vfu.CALC_GetBrutValueProd(net, ctva);
                    box_brut.Text = brut.ToString();

                }

            }
        }

        private void btn_just_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A 13-character barcode is cut to its first 12 characters before the lookup, e.g.
        /// 5941234567890 becomes 594123456789. Backslashes and quotes are escaped because the value
        /// is concatenated into the MySQL query.
        /// </summary>
        private void CheckOnline(string barcode)
        {
            if (vfu.go_online)
            {
                string xdenum = "";
                string xum = "";
                decimal xtvaval = 0;
                try
                {
                    if (barcode.Length == 13)
                    {
                        barcode = barcode.Substring(0, 12);
                    }
                    ConnectToServerProd();
                    string safeBarcode = barcode.Replace("\\", "\\\\").Replace("'", "''");
                    string qry = "SELECT numeprodus,umtext,tvaval FROM dormetro_ean WHERE barcode='" + safeBarcode + "'";
                    MySQLCommand cmd = new MySQLCommand(qry, MyConnection);
                    DbDataReader r;
                    r = cmd.ExecuteReader();
                    if (r.Read())
                    {
                        if (!r.IsDBNull(0)) { xdenum = r.GetString(0); }
                        if (!r.IsDBNull(1)) { xum = r.GetString(1); }
                        if (!r.IsDBNull(2)) { xtvaval = r.GetDecimal(2); }
                    }
                    r.Close();
                    r.Dispose();
                    cmd.Dispose();
                    DisconnectServerProd();
                    // The name box is overwritten even when nothing was found, which leaves it
                    // empty.
                    box_denumire.Text = xdenum;
                    vfu.GetIdUM(xum, true);
                    // With the DropDownList style, setting Text selects the item whose text
                    // matches, if the list has one.
                    combo_um.Text = xum;
                    int tvaid = vfu.GetTvaIdByValue(xtvaval);
                    // The tva entry is changed only when the lookup returned a name.
                    if (xdenum.Length > 0)
                    {
                        string stva = vfu.GetNumeTva(tvaid);
                        for (int pos = 0; pos < combo_tva.Items.Count; pos++)
                        {
                            if (combo_tva.Items[pos].ToString() == stva)
                            {
                                combo_tva.SelectedIndex = pos;
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    mylog.LogMessage("CheckOnline Barcode! " + barcode + " " + err.ToString());
                }
                // With can_close set and a name found, the product is saved and the form closes
                // without a click on btn_ok.
                if (can_close)
                {
                    // salvam si inchidem
                    if (xdenum.Length > 0)
                    {
                        SaveProduct();
                        if (saveOk)
                        {
                            this.Close();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("Pentru aceasta optiune trebue sa aveti setarea MOD DE LUCRU ONLINE!", "Online", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The barcode is trimmed and passed through ClearString before the lookup.
        /// </summary>
        private void btn_check_online_Click(object sender, EventArgs e)
        {
            try
            {
                string barcode = "";
                barcode = box_barcode.Text.Trim();
                barcode = vfu.ClearString(barcode);
                CheckOnline(barcode);
            }
            catch (Exception ce)
            {
                mylog.LogMessage("Eroare conectare la baza de date online! " + ce.ToString());
            }
        }

        /**
       * Conectare la serverul de produse
       */
        private void ConnectToServerProd()
        {
            try
            {
                // A failed open is only logged; the query in CheckOnline then fails and is logged
                // by its own catch.
                MyConnection = new MySQLConnection(new MySQLConnectionString(vfu.prod_server, vfu.prod_db, vfu.prod_user, vfu.prod_pass_rw).AsString);
                MyConnection.Open();
            }
            catch (Exception err)
            {
                mylog.LogMessage("Eroare conectare la baza de date PROD! " + err.ToString());
            }
        }

        /**
         * Deconectare de la serverul de produse
         */
        private void DisconnectServerProd()
        {
            try
            {
                if (MyConnection != null)
                {
                    MyConnection.Close();
                    MyConnection.Dispose();
                }
            }
            catch (Exception err)
            {
                mylog.LogMessage("MySql Disconnect! MENIU " + err.ToString());
            }
        }

        /// <summary>
        /// Makes sure the product-server connection is closed however the form closes.
        /// </summary>
        private void NewProduct_FormClosing(object sender, FormClosingEventArgs e)
        {
            DisconnectServerProd();
        }

        /// <summary>
        /// Stopped at once, so it acts as a single delayed step after Load.
        /// </summary>
        private void timer_load_Tick(object sender, EventArgs e)
        {
            timer_load.Stop();
            if (gestId > 0)
            {
                lbl_gestnume.Text = vfu.GetNumeCategorie(gestId);
                box_stoc.ReadOnly = false;
            } else
            {
                box_stoc.ReadOnly = true;
                box_stoc.Text = "0";
            }
            // A caller-supplied barcode of more than 2 characters sends focus to the name box,
            // otherwise to the barcode box.
            if (barcode.Length > 2)
            {
                // pregatim salvarea
                box_denumire.Focus();
            }
            else
            {
                box_barcode.Focus();
            }
        }

        #region gestionam plu

        /// <summary>
        /// The panel opens only for unit "kg" (case and surrounding spaces ignored) when codcantar
        /// parses to a positive number.
        /// </summary>
        private void combo_um_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int codeCantar = 0;
                int.TryParse(vfu.codcantar, out codeCantar);
                if (combo_um.SelectedItem.ToString().ToLower().Trim() == "kg" && codeCantar > 0)
                {
                    panel_Kg.Visible = true;
                    CautaPluCantar();
                }
            }
            catch (Exception err)
            {
                mylog.LogMessage("NewProduct - combo_um_SelectedIndexChanged " + err.ToString());
            }
        }

        /// <summary>
        /// Starts from the number in lblPlu and counts up until GetProductByBarcode finds no
        /// product for the barcode codcantar + 5-place PLU + "00000". From "0000", the first
        /// candidate is 1; if 1 and 2 are taken, the loop stops at 3. It also stops once the
        /// counter passes 9999.
        /// </summary>
        private void CautaPluCantar()
        {
            try
            {
                int ctrPLU = 0;
                int.TryParse(lblPlu.Text, out ctrPLU);
                bool esteliber = false;
                while (!esteliber)
                {
                    ctrPLU++;
                    lblPlu.Text = vfu.AddZeros(ctrPLU.ToString(), 4);
                    // Lets the label repaint while each candidate is checked.
                    Application.DoEvents();
                    string xnewbc = vfu.codcantar + vfu.AddZeros(ctrPLU.ToString(), 5) + "00000";
                    string cautabarcode = vfu.GetProductByBarcode(xnewbc, false);
                    if (cautabarcode == "")
                    {
                        esteliber = true;
                    }
                    if (ctrPLU > 9999)
                    {
                        esteliber = true;
                    }
                }
            }
            catch (Exception err)
            {
                mylog.LogMessage("NewProduct:CautaPluCantar:" + err.ToString());
            }
        }

        /// <summary>
        /// Continues from the PLU currently shown, so repeated clicks move on to the next free
        /// number.
        /// </summary>
        private void btnCauta_Click(object sender, EventArgs e)
        {
            CautaPluCantar();
        }

        /// <summary>
        /// Builds the barcode from the shown PLU the same way CautaPluCantar does, puts it in the
        /// barcode box, and resets the panel for the next search.
        /// </summary>
        private void btnAlege_Click(object sender, EventArgs e)
        {
            string xnewbc = vfu.codcantar + vfu.AddZeros(lblPlu.Text, 5) + "00000";
            box_barcode.Text = xnewbc;
            lblPlu.Text = "0000";
            panel_Kg.Visible = false;
        }

        #endregion

    }
}
