/*
 * Connects a local Firebird product database with a WooCommerce store through the WooCommerceNET
 * REST client, inside one Windows Forms dialog. The constructor loads stored credentials and
 * checkbox choices from VF_SETTINGS and fills the category list. The sync button saves the
 * checkbox state and starts GoSync, which runs up to three phases in a fixed order: pulling remote
 * categories and products into local tables, pushing stock and gross prices for linked products,
 * and pushing every product of one chosen local group. In order mode, the first timer tick after
 * Load reveals the order panel. ImportaComanda then fetches one order, finds or creates its
 * customer, stores both in public fields and closes the form. Every phase reports through Log,
 * which writes to the on-screen terminal and to the file log.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using WooCommerceNET;
using WooCommerceNET.WooCommerce.v2;


namespace ObneTra
{
    /// <summary>
    /// Every database command in the form runs on the vfdbcon connection passed in, and lookups,
    /// defaults and stock writes go through the vfu helper. Neither object is opened, closed or
    /// disposed here.
    /// </summary>
    public class WooSync : Form
    {
        /// <summary>
        /// Used directly by FillGrup during construction, so it must already be usable when the
        /// constructor runs. Otherwise FillGrup's catch logs the error and the category list stays
        /// empty.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// The three credentials are empty until LoadSettings succeeds. GoSync and ImportaComanda
        /// build a new REST client from their current values on each run.
        /// </summary>
        private string woo_url = "";
        private string woo_key = "";
        /// <summary>
        /// Holds the decrypted secret. Only the encrypted form is written to VF_SETTINGS.
        /// </summary>
        private string woo_secret = "";
        /// <summary>
        /// Set to true only by LoadSettings, when URL, key and secret are all non-empty. Nothing in
        /// this form sets it back to false.
        /// </summary>
        public bool WooReady;
        /// <summary>
        /// Filled by ImportaComanda right before Close(). It stays null if the order fetch or
        /// customer handling fails.
        /// </summary>
        public Order wooOrder4Import;
        /// <summary>
        /// Local DISTRIBUITORI id matched or created for the imported order. ImportaComanda resets
        /// it to 0 before each fetch.
        /// </summary>
        public int orderCustomerId;
        /// <summary>
        /// Read only once, on the first timer tick after Load, so it must be set before the form is
        /// shown.
        /// </summary>
        public bool OrderMode;

        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl_woo;
        private TabPage tp_categorii;
        private TabPage tp_setari;
        private Label label1;
        private TextBox box_woo_url;
        private Label label3;
        private TextBox box_woo_secret;
        private Label label2;
        private TextBox box_woo_cheie;
        private Button btn_save_settings;
        private Label label4;
        private RichTextBox rtfTerminal;
        private Button check_sync1;
        private CheckBox check_cat;
        private CheckBox check_stoc;
        private Label label5;
        private CheckBox check_brut;
        private CheckBox check_catsync;
        private ComboBox combo_cat;
        private Panel panel_comanda;
        private Button btn_import_comanda;
        private TextBox box_nrcomanda;
        private Label label6;
        private Timer timerLoad;
        private PictureBox pb_h2;

        /// <summary>
        /// The order matters. Controls must exist before LoadSettings overwrites the designer's
        /// checkbox defaults (all four checked) and before FillGrup fills combo_cat.
        /// </summary>
        public WooSync(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();

            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();

            LoadSettings();
            FillGrup();
        }

        /// <summary>
        /// A null value becomes an empty string, so this helper never sends DBNull. Parameters
        /// accumulate on the command, so a reused command keeps earlier parameters unless its
        /// Parameters collection is cleared.
        /// </summary>
        private void AddParam(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value ?? "";
            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// Lists only groups with PARENT != 0 and WEB = 1, sorted by name; a null name shows as
        /// "N/A". With no rows, setting SelectedIndex to 0 throws, the catch logs it, and the list
        /// stays empty with no selection.
        /// </summary>
        private void FillGrup()
        {
            try
            {
                combo_cat.Items.Clear();
                IDbCommand dbcmd = vfdbcon.CreateCommand();
                dbcmd.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT != 0 AND WEB=1 ORDER BY DENUMIRE";
                IDataReader reader = dbcmd.ExecuteReader();
                while (reader.Read())
                {
                    string myLocation = "N/A";
                    if (!reader.IsDBNull(0)) { myLocation = reader.GetString(0); }

                    combo_cat.Items.Add(myLocation);
                }
                reader.Close();
                reader.Dispose();
                dbcmd.Dispose();

                // Preselects the first group so the category phase of GoSync has a SelectedItem
                // when rows exist.
                combo_cat.SelectedIndex = 0;

            }
            catch (Exception e_fillgr)
            {
                mylog.LogMessage("Woo:FillGrup:" + e_fillgr.ToString());
            }
        }

        /// <summary>
        /// Adds a line break, then marshals the text append onto the terminal's UI thread through
        /// Invoke, so callers on any thread can use it. It also writes the same text to the file
        /// log.
        /// </summary>
        private void Log(string msg)
        {
            try
            {
                msg += "\n";
                rtfTerminal.Invoke(new EventHandler(delegate
                {
                    // Replacing the selection with nothing and resetting the selection font to
                    // regular makes the appended text plain, whatever was selected before.
                    rtfTerminal.SelectedText = string.Empty;
                    rtfTerminal.SelectionFont = new System.Drawing.Font(rtfTerminal.SelectionFont, System.Drawing.FontStyle.Regular);
                    rtfTerminal.AppendText(msg);
                    rtfTerminal.ScrollToCaret();
                }));
                mylog.LogEvent(msg);
                // The check runs after the append. Once the box passes 1000 lines, all of it is
                // cleared rather than trimmed.
                if (rtfTerminal.Lines.Length > 1000) { rtfTerminal.Clear(); }
            }
            catch (Exception ex_log)
            {
                mylog.LogMessage("WOO-Log" + ex_log.ToString());
            }
        }

        /// <summary>
        /// Declared async void, so callers never see its exceptions. Everything runs inside one
        /// try, so an error not caught by an inner handler ends the whole run and is logged as
        /// "WOO-GoSync". It runs on the UI thread, and each await returns there. The default VAT id
        /// and value, default store id and unit id are looked up once and reused for every row
        /// inserted.
        /// </summary>
        private async void GoSync()
        {
            try
            {
                int def_tva_id = vfu.SET_DEFAUL_TVA();
                decimal def_tva_val = vfu.GetValueTva(def_tva_id);
                int def_gest_id = vfu.SET_DEFAUL_GEST();
                int umBucId = vfu.GetIdUMBuc();

                // Both image folders under root_path are created before any download, because
                // DownloadFile writes into existing folders.
                if (!Directory.Exists(vfu.root_path + "/prod_img")) { Directory.CreateDirectory(vfu.root_path + "/prod_img"); }
                if (!Directory.Exists(vfu.root_path + "/grupa_img")) { Directory.CreateDirectory(vfu.root_path + "/grupa_img"); }

                Log("Conectare Woocommerce...");
                // The client is built from the credentials held at this moment. Saving settings
                // reruns LoadSettings, so the next sync uses the new values.
                WCObject wc = new WCObject((RestAPI)new WooCommerceRestApi(woo_url, woo_key, woo_secret, true, null, null, null));

                //CATEGORII
                if (check_cat.Checked == true)
                {
                    Log("///");
                    Log("Descarcare categorii...");

                    // Paging asks for 100 items per page and stops at the first empty page. For
                    // example, 250 categories come back as 100, 100 and 50; page 4 returns none
                    // and ends the loop.
                    int pageNumber = 1;
                    var dic = new Dictionary<string, string>();
                    dic.Add("per_page", "100");
                    dic.Add("page", pageNumber.ToString());
                    List<ProductCategory> woo_categories = new List<ProductCategory>();
                    bool endWhile = false;
                    while (!endWhile)
                    {
                        // Only a progress label. Page 2 logs "100..200" even if that page holds
                        // fewer items.
                        string infopage = pageNumber * 100 - 100 + ".." + pageNumber * 100;
                        Log(infopage);

                        var wooget = await wc.Category.GetAll(dic);
                        if (wooget.Count > 0)
                        {
                            woo_categories.AddRange(wooget);
                            // Pre-increment, so the next request asks for the following page.
                            dic["page"] = (++pageNumber).ToString();
                        }
                        else
                        {
                            endWhile = true;
                        }
                    }

                    Log("Verificare categorii locale...");
                    for (int c = 0; c < woo_categories.Count; c++)
                    {
                        var wcat_item = woo_categories[c];
                        // A negative result means no local group is linked to this remote id yet.
                        // Linked groups are only reported, not updated.
                        int vfCatId = vfu.GetIdCategorieWoo((int)wcat_item.id);
                        if (vfCatId < 0)
                        {
                            //categorie noua
                            IDbCommand cmd = vfdbcon.CreateCommand();
                            // The new id is the current maximum plus one, or 1 when the table is
                            // empty or the maximum is null.
                            cmd.CommandText = "SELECT max(ID) FROM GRUP_PRODUSE";
                            IDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                            int next_id = 0;
                            if (reader.Read() && !reader.IsDBNull(0)) { next_id = reader.GetInt32(0); }
                            vfCatId = next_id + 1;
                            reader.Close();
                            reader.Dispose();

                            string catName = wcat_item.name;
                            // Apostrophes become backticks even though the name goes in as a
                            // parameter. The product and description paths below do the same.
                            catName = catName.Replace("'", "`");

                            cmd = vfdbcon.CreateCommand();
                            string query = "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,STATUS,DEFSEL,EXTRAOPT,CASA_GRUP,PARENT,PRINTER,WOO,WEB) VALUES(";
                            // The new group gets PARENT = default store id, WOO = remote id and
                            // WEB = 1. That makes it appear in FillGrup and lets its products
                            // qualify for the stock phase.
                            query += "" + vfCatId + ",@DENUMIRE,'OK','NO','',1," + def_gest_id + ",1," + wcat_item.id + ",1)";
                            cmd.CommandText = query;
                            AddParam(cmd, "@DENUMIRE", catName);
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();

                            if (wcat_item.image != null)
                            {
                                string imgSrc = wcat_item.image.src;
                                // Drops the query string. A '?' at position 0 is not stripped,
                                // because poz must be greater than 0.
                                int poz = imgSrc.IndexOf('?');
                                if (poz > 0) { imgSrc = imgSrc.Substring(0, poz); }
                                // The extension is simply the last three characters. For example,
                                // ".../a.png?v=2" becomes ".../a.png" and then "png", saved as
                                // grupa_img/<id>.png. A ".jpeg" source yields "peg" and is
                                // skipped.
                                string ext = imgSrc.Substring(imgSrc.Length - 3);
                                if (ext.ToLower() == "jpg" || ext.ToLower() == "png")
                                {
                                    WebClient webc = new WebClient();
                                    webc.DownloadFile(imgSrc, vfu.root_path + "/grupa_img/" + vfCatId + "." + ext);
                                }
                            }
                            Log((string)(wcat_item.name + " >> Adaugat"));
                        }
                        else
                        {
                            Log((string)(wcat_item.name + " >> Exista deja"));
                        }
                        // Lets the form repaint the log between items during this long synchronous
                        // loop.
                        Application.DoEvents();
                    }

                    //PRODUSE
                    Log("///");
                    Log("Descarcare produse...");

                    // Products are paged the same way as categories. This happens only after all
                    // categories are stored, so each product's first category can already be
                    // resolved locally.
                    pageNumber = 1;
                    var wooProdDic = new Dictionary<string, string>();
                    wooProdDic.Add("per_page", "100");
                    wooProdDic.Add("page", pageNumber.ToString());
                    List<Product> woo_products = new List<Product>();
                    endWhile = false;
                    while (!endWhile)
                    {
                        string infopage = pageNumber * 100 - 100 + ".." + pageNumber * 100;
                        Log(infopage);

                        List<Product> wooProdList = await wc.Product.GetAll(wooProdDic);
                        if (wooProdList.Count > 0)
                        {
                            woo_products.AddRange(wooProdList);
                            wooProdDic["page"] = (++pageNumber).ToString();
                        }
                        else
                        {
                            endWhile = true;
                        }
                    }

                    Log("Verificare produse locale...");
                    // Each product has its own try, so one failure logs "EROARE DESCARCARE" and
                    // the loop moves on. prodName is assigned after the id lookup, so an early
                    // failure logs an empty name.
                    for (int x = 0; x < woo_products.Count; x++)
                    {
                        string prodName = "";
                        try
                        {
                            var wooprod = woo_products[x];
                            string vfLocalId = vfu.GetIdProductWoo((int)wooprod.id);
                            prodName = wooprod.name;
                            // An empty string from GetIdProductWoo means no local product is
                            // linked to this remote id. Existing products are left unchanged.
                            if (vfLocalId == "")
                            {
                                //produs nou
                                IDbCommand cmd = vfdbcon.CreateCommand();
                                cmd.CommandText = "SELECT max(IDM) FROM PRODUSE";
                                IDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                                int next_id = 0;
                                if (reader.Read() && !reader.IsDBNull(0)) { next_id = reader.GetInt32(0); }
                                int nextidm = next_id + 1;
                                reader.Close();
                                reader.Dispose();
                                cmd.Dispose();

                                // Candidate code "A." plus the next IDM, for example "A.42" when
                                // the maximum IDM is 41. The value returned by CheckCodProdus is
                                // the one actually used.
                                string newid = "A." + nextidm;
                                newid = vfu.CheckCodProdus(newid, nextidm);

                                decimal wooPriceTemp = 0;
                                // A missing remote price counts as 0. PRET stores the net value
                                // derived from the gross price and the default VAT value, and BRUT
                                // stores the gross price itself.
                                if (wooprod.price.HasValue) { wooPriceTemp = (decimal)wooprod.price; }
                                decimal wooBrutToNet = vfu.CALC_GetNetValueFromBrut(wooPriceTemp, def_tva_val);
                                // The local group comes only from the first remote category. A
                                // product with an empty category list throws here and is logged as
                                // a download error.
                                int vfGrupId = vfu.GetIdCategorieWoo((int)wooprod.categories[0].id);

                                string vfName = wooprod.name;
                                vfName = vfName.Replace("'", "`");

                                cmd = vfdbcon.CreateCommand();
                                // The new row gets STOC 0, the default VAT id and WOO = remote id.
                                // The remote SKU is stored in PRODIMG.
                                cmd.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,BRUT,VALOARE,TVA_ID,WOO,PRODTYPE) VALUES ('" + nextidm + "',@ID,@NUME," + vfGrupId + ",0," + wooBrutToNet.ToString() + "," + umBucId + ",0,'OK',@PRODIMG," + wooPriceTemp + ",0," + def_tva_id + "," + wooprod.id + ",'')";
                                AddParam(cmd, "@ID", newid);
                                AddParam(cmd, "@NUME", vfName);
                                AddParam(cmd, "@PRODIMG", wooprod.sku);
                                cmd.ExecuteNonQuery();
                                cmd.Dispose();
                                // Records an opening stock entry of quantity 0 of type "PNEW" in
                                // the default store, priced at the gross value.
                                vfu.SetStocProdus(newid, 0, def_gest_id, "PNEW", "PRODUS NOU - WOO", wooPriceTemp, DateTime.Now, vfu.loggeduserid);


                                // Images go into a folder named after the product code, with files
                                // numbered from 1 in the remote order, for example
                                // prod_img/A.42/1.jpg and then 2.png. Only jpg and png pass the
                                // same three-character extension check used for categories.
                                if (!Directory.Exists(vfu.root_path + "/prod_img/" + newid))
                                {
                                    Directory.CreateDirectory(vfu.root_path + "/prod_img/" + newid);
                                }
                                //poze
                                for (int i = 0; i < wooprod.images.Count; i++)
                                {
                                    if (wooprod.images[i] != null)
                                    {
                                        string imgSrc = wooprod.images[i].src;
                                        int poz = imgSrc.IndexOf('?');
                                        if (poz > 0) { imgSrc = imgSrc.Substring(0, poz); }
                                        int zi = i + 1;
                                        string ext = imgSrc.Substring(imgSrc.Length - 3);
                                        if (ext.ToLower() == "jpg" || ext.ToLower() == "png")
                                        {
                                            WebClient webc = new WebClient();
                                            webc.DownloadFile(imgSrc, vfu.root_path + "/prod_img/" + newid + "/" + zi + "." + ext);
                                        }
                                    }
                                }



                                string myDesc = wooprod.description;
                                myDesc = myDesc.Replace("'", "`");
                                // Descriptions longer than 5000 characters are cut to 4990 and get
                                // " ......" appended, which gives 4997 characters.
                                if (myDesc.Length > 5000) { myDesc = myDesc.Substring(0, 4990) + " ......"; };

                                cmd = vfdbcon.CreateCommand();
                                // Delete-then-insert keeps one text row per product. The same
                                // command is reused, so @PROD_ID stays attached and @PROD_TEXT is
                                // added next to it.
                                cmd.CommandText = "DELETE FROM PRODUSE_TEXT WHERE PROD_ID=@PROD_ID";
                                AddParam(cmd, "@PROD_ID", newid);
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "INSERT INTO PRODUSE_TEXT(PROD_ID,PROD_TEXT)VALUES(@PROD_ID,@PROD_TEXT)";
                                AddParam(cmd, "@PROD_TEXT", myDesc);
                                cmd.ExecuteNonQuery();
                                cmd.Dispose();


                                Log((string)(wooprod.name + " >> Adaugat"));
                            }
                            else
                            {
                                //deja exista
                                Log((string)(wooprod.name + " >> Exista deja"));
                            }
                        }
                        catch (Exception)
                        {
                            Log((string)(prodName + " >> EROARE DESCARCARE !!"));
                        }
                        Application.DoEvents();
                    }

                    Log("End.");
                }

                //STOCURI, BRUT
                if (check_stoc.Checked || check_brut.Checked)
                {
                    Log("Trimitere stocuri...");
                    IDbCommand dbcmd = vfdbcon.CreateCommand();
                    dbcmd.CommandText = "SELECT P.WOO,P.ID,P.NUME,P.BRUT FROM PRODUSE P JOIN GRUP_PRODUSE G ON P.GRUP_PRODUS=G.ID WHERE G.WEB = 1 AND P.WOO>0 ORDER BY P.NUME";
                    IDataReader reader = dbcmd.ExecuteReader();
                    while (reader.Read())
                    {
                        int wooProdId = 0;
                        string prodId = "";
                        string numeProd = "";
                        decimal brut = 0;

                        if (!reader.IsDBNull(0)) { wooProdId = reader.GetInt32(0); }
                        if (!reader.IsDBNull(1)) { prodId = reader.GetString(1); }
                        if (!reader.IsDBNull(2)) { numeProd = reader.GetString(2); }
                        if (!reader.IsDBNull(3)) { brut = reader.GetDecimal(3); }

                        var wooprod = await wc.Product.Get(wooProdId);
                        // A null fetch result skips the product without logging anything.
                        if (wooprod != null)
                        {
                            if (check_stoc.Checked == true)
                            {
                                // The cast truncates toward zero, so a local stock of 4.7 is sent
                                // as 4. The category phase rounds instead.
                                int stoc = (int)vfu.GetStocProdus(prodId, def_gest_id);
                                // A partial Product carrying only SKU and stock fields. The remote
                                // SKU is overwritten with the local product code.
                                Product p = new Product();
                                p.sku = prodId;
                                p.manage_stock = true;
                                p.stock_quantity = stoc;
                                await wc.Product.Update(wooProdId, p);

                                Log("Stoc: " + numeProd + " >> " + stoc);
                            }

                            if (check_brut.Checked == true)
                            {
                                Product p = new Product();
                                // The local gross value is sent as sale_price, not as the regular
                                // price.
                                p.sale_price = brut;
                                await wc.Product.Update(wooProdId, p);

                                Log("Brut: " + numeProd + " >> " + brut);
                            }
                        }
                    }
                    reader.Close();
                    reader.Dispose();
                    dbcmd.Dispose();

                    Log("End.");
                }


                //sync categorie >> produsele
                if (check_catsync.Checked == true)
                {
                    // Uses the group currently chosen in combo_cat. With no selection, this throws
                    // and the outer catch ends the run.
                    string selected_grupa = combo_cat.SelectedItem.ToString();
                    int selected_cat = vfu.GetIdCategorie(selected_grupa, false);
                    List<ProductCategoryLine> woo_prodCat = new List<ProductCategoryLine>();
                    Log("Trimitere articole din categoria: " + selected_grupa);

                    string sqlTxt = "SELECT";
                    // The column positions matter to the reads below. Index 3 is the group's
                    // remote id, 21 is the product's remote id and 20 is a constant 0. Indexes 12
                    // and 16 are not read.
                    sqlTxt += " P.IDM,P.ID,P.NUME,G.WOO,P.PRET,U.PRESCURTARE,P.DISCOUNT,T.TVA_NAME,P.VALOARE,P.PRODIMG,P.BRUT,P.PRODTYPE,P.TVA_ID,T.TVA_VAL,P.VOLUM,P.DESCRIERE,P.UNITATI,P.DEPARTAMENT,P.MAXDISCOUNT,P.SKU,0 AS MYSTOC,P.WOO FROM PRODUSE P JOIN GRUP_PRODUSE  G";
                    sqlTxt += " ON (G.ID=P.GRUP_PRODUS) JOIN TVA T ON (T.ID=P.TVA_ID)";
                    sqlTxt += " JOIN UNITATI_MASURA U ON (U.ID=P.UM) ";
                    sqlTxt += " WHERE P.GRUP_PRODUS='" + selected_cat + "'";

                    IDbCommand dbcmd = vfdbcon.CreateCommand();
                    dbcmd.CommandText = sqlTxt;
                    IDataReader reader = dbcmd.ExecuteReader();

                    // The remote category is checked only while handling the first product row. A
                    // group with no products therefore never gets its category created or renamed
                    // remotely.
                    bool catCheck = false;
                    while (reader.Read())
                    {
                        try
                        {
                            string cod_produs = "";
                            string nume_produs = "";
                            int grup_produs_woo = 0;
                            decimal pret = 0;
                            decimal discount = 0;
                            string tva_procent = "";
                            decimal val = 0;
                            string prodImg = "";
                            decimal brut = 0;
                            string produs_tip = "";
                            decimal tva_val = 0;
                            decimal volum = 0;
                            string descriere = "";
                            int departament = 1;
                            decimal maxdiscount = -1;
                            string produs_sku = "";
                            int wooId = 0;
                            int idM = -1;

                            if (!reader.IsDBNull(0)) { idM = reader.GetInt32(0); };
                            if (!reader.IsDBNull(1)) { cod_produs = reader.GetString(1); };
                            if (!reader.IsDBNull(2)) { nume_produs = reader.GetString(2); };
                            if (!reader.IsDBNull(3)) { grup_produs_woo = reader.GetInt32(3); };
                            if (!reader.IsDBNull(4)) { pret = reader.GetDecimal(4); };
                            // Rounds the net price to four decimals, midpoint away from zero:
                            // 1.23455 becomes 1.2346.
                            pret = Math.Round(pret, 4, MidpointRounding.AwayFromZero);
                            if (!reader.IsDBNull(5)) { reader.GetString(5); };
                            if (!reader.IsDBNull(6)) { discount = reader.GetInt32(6); };
                            if (!reader.IsDBNull(7)) { tva_procent = reader.GetString(7); };
                            if (!reader.IsDBNull(8)) { val = reader.GetDecimal(8); };
                            if (!reader.IsDBNull(9)) { prodImg = reader.GetString(9); };
                            if (!reader.IsDBNull(10)) { brut = reader.GetDecimal(10); };
                            if (!reader.IsDBNull(11)) { produs_tip = reader.GetString(11); };
                            if (produs_tip == "MARFA") { produs_tip = vfu.PROD_MARFA; };
                            if (produs_tip == "FOOD") { produs_tip = vfu.PROD_FOOD; };
                            if (produs_tip == "SPRE") { produs_tip = vfu.PROD_SEMIPREPARAT; };
                            if (produs_tip == "INGREDIENT") { produs_tip = vfu.PROD_INGREDIENT; };
                            if (produs_tip == "UZINTERN") { produs_tip = vfu.PROD_UZ_INTERN; };
                            if (produs_tip == "AMBALAJ") { produs_tip = vfu.PROD_AMBALAJ; };
                            if (produs_tip == "SERVICII") { produs_tip = vfu.PROD_SERVICII; };
                            if (produs_tip == "COMP") { produs_tip = vfu.PROD_COMPUS; };
                            if (!reader.IsDBNull(13)) { tva_val = reader.GetDecimal(13); };
                            if (!reader.IsDBNull(14)) { volum = reader.GetDecimal(14); };
                            if (!reader.IsDBNull(15)) { descriere = reader.GetString(15); };
                            if (!reader.IsDBNull(17)) { departament = reader.GetInt32(17); };
                            if (!reader.IsDBNull(18)) { maxdiscount = reader.GetDecimal(18); };
                            if (!reader.IsDBNull(19)) { produs_sku = reader.GetString(19); };
                            if (!reader.IsDBNull(21)) { wooId = reader.GetInt32(21); };

                            // Stock is read from the default store only.
                            decimal stoc = vfu.GetStocProdus(cod_produs, def_gest_id);

                            if (catCheck == false)
                            {
                                bool catIsNew = false;
                                Log("Verific categoria: " + selected_grupa);
                                // A linked group is fetched and then renamed remotely to the local
                                // name. An unlinked group, or one the fetch does not find, goes on
                                // to be created.
                                if (grup_produs_woo > 0)
                                {
                                    var wooget = await wc.Category.Get(grup_produs_woo);
                                    if (wooget != null)
                                    {
                                        ProductCategory ws = new ProductCategory();
                                        ws.name = selected_grupa;
                                        await wc.Category.Update(grup_produs_woo, ws);
                                        Log("Categorie modificata (denumire)");
                                    }
                                    else
                                    {
                                        Log("! Nu am gasit categoria online: [" + grup_produs_woo + "] " + selected_grupa + "  = categorie noua");
                                        catIsNew = true;
                                    }
                                }
                                else
                                {
                                    catIsNew = true;
                                }

                                if (catIsNew)
                                {
                                    //creaza categoria noua
                                    ProductCategory wcat = new ProductCategory();
                                    wcat.name = selected_grupa;
                                    wcat.description = selected_grupa;
                                    // Parent 0 creates the remote category at the top level.
                                    wcat.parent = 0;

                                    var wooget = await wc.Category.Add(wcat);
                                    grup_produs_woo = (int)wooget.id;

                                    IDbCommand cmd = vfdbcon.CreateCommand();
                                    // Saving the new remote id into the group's WOO column makes
                                    // later runs rename this category instead of creating another
                                    // one.
                                    string q = "UPDATE GRUP_PRODUSE SET WOO=" + grup_produs_woo + " WHERE ID=" + selected_cat;
                                    cmd.CommandText = q;
                                    cmd.ExecuteNonQuery();
                                    cmd.Dispose();

                                    Log("Categorie noua salvata online. Id: " + grup_produs_woo);
                                }

                                catCheck = true;

                                // This single category line is reused for every product sent in
                                // this run, so each product is sent with exactly this one
                                // category.
                                woo_prodCat.Add(new ProductCategoryLine() { id = grup_produs_woo, name = selected_grupa });
                            }

                            //Check Produs Exista Online?
                            bool prodIsNew = false;
                            // A product already linked to a remote id is updated if the fetch
                            // finds it. Otherwise, or when it has no remote id, it is created.
                            if (wooId > 0)
                            {
                                var wooget = await wc.Product.Get(wooId);
                                if (wooget != null)
                                {
                                    //Modifica produs
                                    Product p = new Product();
                                    p.name = nume_produs;
                                    p.description = descriere;
                                    // The remote price field receives the local gross value.
                                    p.price = brut;
                                    p.categories = woo_prodCat;
                                    p.sku = cod_produs;
                                    p.manage_stock = true;
                                    // Math.Round on a decimal rounds half to even, so 2.5 is sent
                                    // as 2 and 3.5 as 4.
                                    p.stock_quantity = (int)Math.Round(stoc);

                                    await wc.Product.Update(wooId, p);

                                    Log("Produs modificat: " + nume_produs);
                                }
                                else
                                {
                                    Log("! Nu am gasit produsul online: [" + wooId + "] " + nume_produs + " = produs nou");
                                    prodIsNew = true;
                                }
                            }
                            else
                            {
                                prodIsNew = true;

                            }

                            if (prodIsNew)
                            {
                                //creaza produsul nou
                                Product p = new Product();
                                p.name = nume_produs;
                                p.description = descriere;
                                p.price = brut;
                                p.categories = woo_prodCat;
                                p.sku = cod_produs;
                                p.manage_stock = true;
                                p.stock_quantity = (int)Math.Round(stoc);

                                var wooget = await wc.Product.Add(p);
                                // The new remote id is written back by IDM, so later runs update
                                // this product instead of adding a duplicate.
                                wooId = (int)wooget.id;

                                IDbCommand cmd = vfdbcon.CreateCommand();
                                string q = "UPDATE PRODUSE SET WOO=" + wooId + " WHERE IDM=" + idM;
                                cmd.CommandText = q;
                                cmd.ExecuteNonQuery();
                                cmd.Dispose();

                                Log("Produs nou salvat online: " + nume_produs + " Id.Woo: " + wooId);


                            }

                        }
                        catch (Exception er_laod)
                        {
                            // Row errors go only to the file log, not the terminal, and the loop
                            // continues with the next row.
                            mylog.LogMessage("Woo-ProdX:Load:ERROR LOADING LINE! " + er_laod.ToString());
                        }
                    }
                    reader.Close();
                    reader.Dispose();
                    dbcmd.Dispose();

                    Log("Articole trimise!");
                }

                Log(" = Terminat =");
            }
            catch (Exception ex_btn)
            {
                mylog.LogMessage("WOO-GoSync" + ex_btn.ToString());
            }
        }

        /// <summary>
        /// Also called after saving, so it must rebuild the masks and readiness flag from scratch
        /// each time.
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                //checkbox sync
                string wooChSetting = vfu.GetSettingsForItem("WOO_CHECKSET");
                // WOO_CHECKSET holds four '0'/'1' characters in this order: categories, stock,
                // price, category push. For example, "1010" checks categories and price only. A
                // shorter value leaves the current checkbox states.
                if (wooChSetting.Length >= 4)
                {
                    check_cat.Checked = false;
                    if (wooChSetting.Substring(0, 1) == "1") { check_cat.Checked = true; }
                    check_stoc.Checked = false;
                    if (wooChSetting.Substring(1, 1) == "1") { check_stoc.Checked = true; }
                    check_brut.Checked = false;
                    if (wooChSetting.Substring(2, 1) == "1") { check_brut.Checked = true; }
                    check_catsync.Checked = false;
                    if (wooChSetting.Substring(3, 1) == "1") { check_catsync.Checked = true; }
                }

                //date de acces
                woo_url = vfu.GetSettingsForItem("WOO_URL");
                woo_key = vfu.GetSettingsForItem("WOO_KEY");
                string woo_secret_encrypt = vfu.GetSettingsForItem("WOO_SECRET");
                EncDec endc = new EncDec();
                // The secret is stored encrypted and decrypted with SettingsSecurityKey. The plain
                // value stays only in woo_secret.
                woo_secret = endc.Decrypt(woo_secret_encrypt, vfu.SettingsSecurityKey);

                box_woo_url.Text = woo_url;
                string removex = "";
                if (woo_key.Length > 0)
                {
                    // The key box shows the first 10 characters plus one X for each remaining
                    // character. A 14-character key shows its first 10 characters followed by
                    // "XXXX". btn_save_settings_Click compares against this exact pattern.
                    removex = woo_key.Substring(0, 10);
                    for (int i = 10; i < woo_key.Length; i++) { removex += "X"; }
                }
                box_woo_cheie.Text = removex;

                removex = "";
                // The secret box shows only X characters, one per character of the secret.
                for (int i = 0; i < woo_secret.Length; i++) { removex += "X"; }
                box_woo_secret.Text = removex;

                if (woo_url.Length > 0 && woo_key.Length > 0 && woo_secret.Length > 0) { WooReady = true; }

            }
            catch (Exception ex_setting)
            {
                mylog.LogMessage("WOO-LoadSettings" + ex_setting.ToString());
            }
        }

        /// <summary>
        /// Asks for confirmation only when the stored key and secret are both longer than 5
        /// characters.
        /// </summary>
        private void btn_save_settings_Click(object sender, EventArgs e)
        {
            try
            {
                bool save = true;
                if (woo_key.Length > 5 && woo_secret.Length > 5)
                {
                    if (MessageBox.Show("ATENTIE! \n" + "Aveti deja introdusă aceste date. Doriți să le rescrieți? \n\n Continuati?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        save = false;
                    }
                }
                if (save == true)
                {
                    // The stored values are taken from whatever the boxes contain at the moment of
                    // saving, except that a box still showing its mask keeps the stored value.
                    woo_url = box_woo_url.Text;
                    // The length test short-circuits, so Substring only runs on keys of at least
                    // 10 characters.
                    if (woo_key.Length < 10 || box_woo_cheie.Text != woo_key.Substring(0, 10) + new string('X', woo_key.Length - 10)) { woo_key = box_woo_cheie.Text; }
                    if (box_woo_secret.Text != new string('X', woo_secret.Length)) { woo_secret = box_woo_secret.Text; }
                    EncDec endc = new EncDec();
                    string woo_secret_encrypt = endc.Encrypt(woo_secret, vfu.SettingsSecurityKey);

                    // Each setting is deleted and then inserted again. Parameters.Clear after each
                    // insert is needed because the same command is reused and every insert adds
                    // @VFVALUE again.
                    FbCommand localqry = vfdbcon.CreateCommand();
                    localqry.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='WOO_URL'"; localqry.ExecuteNonQuery();
                    localqry.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('WOO_URL',@VFVALUE)"; AddParam(localqry, "@VFVALUE", woo_url); localqry.ExecuteNonQuery(); localqry.Parameters.Clear();
                    localqry.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='WOO_KEY'"; localqry.ExecuteNonQuery();
                    localqry.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('WOO_KEY',@VFVALUE)"; AddParam(localqry, "@VFVALUE", woo_key); localqry.ExecuteNonQuery(); localqry.Parameters.Clear();
                    localqry.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='WOO_SECRET'"; localqry.ExecuteNonQuery();
                    localqry.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('WOO_SECRET',@VFVALUE)"; AddParam(localqry, "@VFVALUE", woo_secret_encrypt); localqry.ExecuteNonQuery(); localqry.Parameters.Clear();
                    localqry.Dispose();

                    MessageBox.Show("Setările au fost salvate!", "Salvare", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Reloading refreshes the masks and WooReady from what was just stored, and it
                    // also rereads the checkbox settings.
                    LoadSettings();
                }
            }
            catch (Exception ex_swriting)
            {
                mylog.LogMessage("WOO-btn_save_settings_Click" + ex_swriting.ToString());
            }
        }

        /// <summary>
        /// Packs the four checkboxes into the same four-character order that LoadSettings reads,
        /// stores it, then starts GoSync. GoSync hands control back here at its first await, and
        /// its errors are logged inside it, not by this catch.
        /// </summary>
        private void check_sync1_Click(object sender, EventArgs e)
        {
            try
            {
                //salveaza chek sync
                string wooCheck1 = "0"; if (check_cat.Checked == true) { wooCheck1 = "1"; }
                string wooCheck2 = "0"; if (check_stoc.Checked == true) { wooCheck2 = "1"; }
                string wooCheck3 = "0"; if (check_brut.Checked == true) { wooCheck3 = "1"; }
                string wooCheck4 = "0"; if (check_catsync.Checked == true) { wooCheck4 = "1"; }
                string final = wooCheck1 + wooCheck2 + wooCheck3 + wooCheck4;

                FbCommand localqry = vfdbcon.CreateCommand();
                localqry.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='WOO_CHECKSET'"; localqry.ExecuteNonQuery();
                // The value is built only from '0' and '1' characters, and it replaces any earlier
                // WOO_CHECKSET row.
                localqry.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('WOO_CHECKSET','" + final + "')"; localqry.ExecuteNonQuery();
                localqry.Dispose();

                GoSync();

            }
            catch (Exception ex_btn)
            {
                mylog.LogMessage("WOO-check_sync1_Click" + ex_btn.ToString());
            }
        }

        /// <summary>
        /// The setup is deferred to the timer's first tick, so it runs after Load returns and
        /// OrderMode has its final value.
        /// </summary>
        private void WooSync_Load(object sender, EventArgs e)
        {
            timerLoad.Start();
        }

        /// <summary>
        /// Ensures the two helper products for transport and discount exist, then fetches the order
        /// and resolves its customer. Fetch and customer errors are caught by the inner try and
        /// shown in the terminal. Errors from the helper-product step reach the outer catch and go
        /// only to the file log.
        /// </summary>
        private async void ImportaComanda(int orderNr)
        {
            try
            {

                Log("Verific articol WooTransport..");
                // A negative IDM means no product with the transport code exists yet. It is then
                // created with price 0, stock 0, the default group and the default VAT.
                if (vfu.GetIdMProdus(vfu.codprodus_woo_transport) < 0)
                {
                    IDbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT max(IDM) FROM PRODUSE";
                    IDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                    int next_id = 0;
                    if (reader.Read() && !reader.IsDBNull(0)) { next_id = reader.GetInt32(0); }
                    int nextidm = next_id + 1;
                    reader.Close();
                    reader.Dispose();
                    cmd.Dispose();
                    cmd = vfdbcon.CreateCommand();
                    // DATALAST is set to the current time, written in the database date format.
                    cmd.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,BRUT,VALOARE,TVA_ID,PRODTYPE,DATALAST) VALUES ('" + nextidm + "','" + vfu.codprodus_woo_transport + "','Transport'," + vfu.SET_DEFAUL_GRUP() + ",0,0," + vfu.GetIdUMBuc() + ",0,'OK','',0,0," + vfu.SET_DEFAUL_TVA() + ",'','" + DateTime.Now.ToString(vfu.dbdateformat) + "')";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    int vanzGest = vfu.SET_DEFAUL_GEST();
                    // Records an opening stock entry of 0 in the default store, the same way the
                    // product download does.
                    vfu.SetStocProdus(vfu.codprodus_woo_transport, (decimal)0, vanzGest, "PNEW", "PRODUS NOU - WOO", (decimal)0, DateTime.Now, vfu.loggeduserid);
                    Log("Adaugat!");
                }
                else { Log("Exista"); }

                Log("Verific articol WooDiscount..");
                // The discount helper product is created the same way, named 'Reducere'.
                if (vfu.GetIdMProdus(vfu.codprodus_woo_discount) < 0)
                {
                    IDbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT max(IDM) FROM PRODUSE";
                    IDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                    int next_id = 0;
                    if (reader.Read() && !reader.IsDBNull(0)) { next_id = reader.GetInt32(0); }
                    int nextidm = next_id + 1;
                    reader.Close();
                    reader.Dispose();
                    cmd.Dispose();
                    cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,BRUT,VALOARE,TVA_ID,PRODTYPE,DATALAST) VALUES ('" + nextidm + "','" + vfu.codprodus_woo_discount + "','Reducere'," + vfu.SET_DEFAUL_GRUP() + ",0,0," + vfu.GetIdUMBuc() + ",0,'OK','',0,0," + vfu.SET_DEFAUL_TVA() + ",'','" + DateTime.Now.ToString(vfu.dbdateformat) + "')";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    int vanzGest = vfu.SET_DEFAUL_GEST();
                    vfu.SetStocProdus(vfu.codprodus_woo_discount, (decimal)0, vanzGest, "PNEW", "PRODUS NOU - WOO", (decimal)0, DateTime.Now, vfu.loggeduserid);
                    Log("Adaugat!");
                }
                else { Log("Exista"); }


                Log("Conectare Woocommerce...");
                Log("Descarc comanda: " + orderNr);
                WCObject wc = new WCObject((RestAPI)new WooCommerceRestApi(woo_url, woo_key, woo_secret, true, null, null, null));
                orderCustomerId = 0;

                try
                {
                    var wget = await wc.Order.Get(orderNr);
                    Order ws = wget;
                    // A customer_id of 0 marks a guest order, which is matched by billing company
                    // name. Registered customers are matched by their remote id, which also
                    // returns the email shown in the log.
                    int wordCustomerId = (int)ws.customer_id;
                    string wordCustomerEmail = "";

                    //check client exist or jump to add
                    if (wordCustomerId == 0)
                    {
                        Log("Client neinregistrat pe site");
                        orderCustomerId = vfu.GetIdDistribuitor(ws.billing.company);
                    }
                    else
                    {
                        orderCustomerId = vfu.GetDistribuitorByWoo(wordCustomerId, out wordCustomerEmail);
                    }
                    if (orderCustomerId > 0) { Log("Client gasit in baza de date: " + wordCustomerEmail); }

                    // A value of 0 or less means no local customer matched, so a new DISTRIBUITORI
                    // row is created with id = max + 1.
                    if (orderCustomerId <= 0)
                    {
                        //customer add
                        Log("Salvare client nou...");
                        IDbCommand cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                        IDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                        int next_id = 0;
                        if (reader.Read() && !reader.IsDBNull(0)) { next_id = reader.GetInt32(0); }
                        int nextidm = next_id + 1;
                        reader.Close();
                        reader.Dispose();
                        cmd.Dispose();

                        // The company name is used when non-empty, otherwise first plus last name.
                        // REPREZENTANT always gets first plus last name.
                        string firmaText = ws.billing.first_name + " " + ws.billing.last_name;
                        string numeFirma = firmaText;
                        if (ws.billing.company.Length > 0) { numeFirma = ws.billing.company; }
                        string adresaf = ws.billing.address_1;

                        string orasF = ws.billing.city;

                        string judet = ws.billing.state;
                        // The county is resolved by its billing state name, and the resulting id
                        // goes straight into the SQL text.
                        int judeId = vfu.GetJudetIdByName(judet, true);

                        cmd = vfdbcon.CreateCommand();
                        string vCIF = "";
                        string vCIFText = "";
                        string vRegCom = "";
                        string vIban = "";
                        string vBanca = "";
                        // Reads tax and registry values from the order metadata keys _billing_cif
                        // and _billing_reg. CUI gets the LeaveJustNumbersNumber form and CIF the
                        // raw text. IBAN and bank always stay empty.
                        for (int i = 0; i < ws.meta_data.Count; i++)
                        {
                            if (ws.meta_data[i].key == "_billing_cif")
                            {
                                vCIFText = ws.meta_data[i].value.ToString();
                                vCIF = vfu.LeaveJustNumbersNumber(vCIFText);
                            }
                            if (ws.meta_data[i].key == "_billing_reg")
                            {
                                vRegCom = ws.meta_data[i].value.ToString();
                            }
                        }

                        string phone = ws.billing.phone;
                        string mobil = "";
                        // The phone is copied to MOBIL only when it is longer than 3 characters
                        // and starts with "07".
                        if (phone.Length > 3 && phone.Substring(0, 2) == "07") { mobil = phone; }
                        string query = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, CIF, TEL, FAX, EMAIL, WEB, IBAN, BANCA,DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT,DISCOUNT,CARDID,CARDEXPIRE,ABONAMENT,ASIGURARE,REPREZENTANT, REPREZENTANT_BULSER,REPREZENTANT_BULNR, MOBIL, SUCURSALA_BANCA, ADRESA_CORESPONDENTA,DATANAST";
                        // DATANAST is fixed at 1 January 1970, and WOO gets the remote customer
                        // id, which is 0 for guest orders.
                        query += ",WOO) VALUES (" + nextidm + ",@NUMEFIRMA,@STRADA,'','','','',@LOCALITATE," + judeId + ",@CODPOSTAL,@CUI,@REGCOM,@CIF,@TEL,'',@EMAIL,'',@IBAN,@BANCA,'','','',0,0,'','" + DateTime.Now.ToString(vfu.dblongdateformat) + "',0,0,@REPREZENTANT,'','',@MOBIL,'','','" + new DateTime(1970, 1, 1).ToString(vfu.dblongdateformat) + "'," + (int)wordCustomerId + ")";
                        cmd.CommandText = query;
                        AddParam(cmd, "@NUMEFIRMA", numeFirma);
                        AddParam(cmd, "@STRADA", adresaf);
                        AddParam(cmd, "@LOCALITATE", orasF);
                        AddParam(cmd, "@CODPOSTAL", ws.billing.postcode);
                        AddParam(cmd, "@CUI", vCIF);
                        AddParam(cmd, "@REGCOM", vRegCom);
                        AddParam(cmd, "@CIF", vCIFText);
                        AddParam(cmd, "@TEL", ws.billing.phone);
                        AddParam(cmd, "@EMAIL", ws.billing.email);
                        AddParam(cmd, "@IBAN", vIban);
                        AddParam(cmd, "@BANCA", vBanca);
                        AddParam(cmd, "@REPREZENTANT", firmaText);
                        AddParam(cmd, "@MOBIL", mobil);
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                        // The new local id becomes the order's customer, so both paths finish with
                        // orderCustomerId greater than 0.
                        orderCustomerId = nextidm;
                    }

                    // The order and customer id are in the public fields before Close(). On
                    // failure the form stays open with the error in the terminal.
                    wooOrder4Import = (Order)ws;
                    Close();

                }
                catch (Exception wdown)
                {
                    Log("Eroare preluare comanda! " + wdown.Message);
                }
                // Runs even after Close() has been called on success.
                Log("== Import terminat == ");
            }
            catch (Exception ex_import)
            {
                mylog.LogMessage("WOO-ImportaComanda [" + orderNr + "] " + ex_import.ToString());
            }
        }

        private void btn_import_comanda_Click(object sender, EventArgs e)
        {
            DescarcaComanda();
        }

        /// <summary>
        /// Text that fails to parse leaves orderNr at 0, so both that and non-positive numbers show
        /// the error and reselect the box. ImportaComanda is async void, so this returns at its
        /// first await.
        /// </summary>
        private void DescarcaComanda()
        {
            try
            {
                int orderNr = 0;
                int.TryParse(box_nrcomanda.Text, out orderNr);
                if (orderNr > 0)
                {
                    ImportaComanda(orderNr);
                }
                else
                {
                    MessageBox.Show("Introduceti numarul comenzii!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    box_nrcomanda.SelectAll();
                    box_nrcomanda.Focus();
                }
            }
            catch (Exception ex_btn)
            {
                mylog.LogMessage("WOO-btn_import_comanda_Click" + ex_btn.ToString());
            }
        }

        /// <summary>
        /// One-shot: the timer stops on its first tick. In order mode it shows the order panel and
        /// unchecks all four sync options. A later sync click would then store "0000".
        /// </summary>
        private void timerLoad_Tick(object sender, EventArgs e)
        {
            timerLoad.Stop();
            if (OrderMode == true)
            {
                panel_comanda.Visible = true;
                check_cat.Checked = false;
                check_brut.Checked = false;
                check_stoc.Checked = false;
                check_catsync.Checked = false;
                box_nrcomanda.SelectAll();
                box_nrcomanda.Focus();
            }
        }

        private void box_nrcomanda_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the order box does the same as the download button.
            if (e.KeyCode == Keys.Return)
            {
                DescarcaComanda();
            }
        }

        /// <summary>
        /// Opens the help page with the system's default handler.
        /// </summary>
        private void pb_h2_Click(object sender, EventArgs e)
        {
            Process.Start("https://www.support.example/suport/?s=woo");
        }

        /// <summary>
        /// Disposes the designer container, which owns timerLoad, before the base form cleans up
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. All four sync checkboxes start checked and panel_comanda starts hidden,
        /// and both are later adjusted by LoadSettings and timerLoad_Tick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl_woo = new System.Windows.Forms.TabControl();
            this.tp_categorii = new System.Windows.Forms.TabPage();
            this.pb_h2 = new System.Windows.Forms.PictureBox();
            this.panel_comanda = new System.Windows.Forms.Panel();
            this.btn_import_comanda = new System.Windows.Forms.Button();
            this.box_nrcomanda = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.check_catsync = new System.Windows.Forms.CheckBox();
            this.combo_cat = new System.Windows.Forms.ComboBox();
            this.check_brut = new System.Windows.Forms.CheckBox();
            this.check_stoc = new System.Windows.Forms.CheckBox();
            this.check_cat = new System.Windows.Forms.CheckBox();
            this.check_sync1 = new System.Windows.Forms.Button();
            this.rtfTerminal = new System.Windows.Forms.RichTextBox();
            this.tp_setari = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_save_settings = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.box_woo_secret = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.box_woo_cheie = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.box_woo_url = new System.Windows.Forms.TextBox();
            this.timerLoad = new System.Windows.Forms.Timer(this.components);
            this.tabControl_woo.SuspendLayout();
            this.tp_categorii.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_h2)).BeginInit();
            this.panel_comanda.SuspendLayout();
            this.tp_setari.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_woo
            // 
            this.tabControl_woo.Controls.Add(this.tp_categorii);
            this.tabControl_woo.Controls.Add(this.tp_setari);
            this.tabControl_woo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_woo.Location = new System.Drawing.Point(0, 0);
            this.tabControl_woo.Name = "tabControl_woo";
            this.tabControl_woo.SelectedIndex = 0;
            this.tabControl_woo.Size = new System.Drawing.Size(640, 452);
            this.tabControl_woo.TabIndex = 0;
            // 
            // tp_categorii
            // 
            this.tp_categorii.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.tp_categorii.Controls.Add(this.pb_h2);
            this.tp_categorii.Controls.Add(this.panel_comanda);
            this.tp_categorii.Controls.Add(this.check_catsync);
            this.tp_categorii.Controls.Add(this.combo_cat);
            this.tp_categorii.Controls.Add(this.check_brut);
            this.tp_categorii.Controls.Add(this.check_stoc);
            this.tp_categorii.Controls.Add(this.check_cat);
            this.tp_categorii.Controls.Add(this.check_sync1);
            this.tp_categorii.Controls.Add(this.rtfTerminal);
            this.tp_categorii.Location = new System.Drawing.Point(4, 22);
            this.tp_categorii.Name = "tp_categorii";
            this.tp_categorii.Padding = new System.Windows.Forms.Padding(3);
            this.tp_categorii.Size = new System.Drawing.Size(632, 426);
            this.tp_categorii.TabIndex = 0;
            this.tp_categorii.Text = "Categorii & Produse";
            // 
            // pb_h2
            // 
            this.pb_h2.BackgroundImage = Properties.Resources.ico_help_32_w;
            this.pb_h2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_h2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_h2.Location = new System.Drawing.Point(149, 338);
            this.pb_h2.Name = "pb_h2";
            this.pb_h2.Size = new System.Drawing.Size(20, 20);
            this.pb_h2.TabIndex = 289;
            this.pb_h2.TabStop = false;
            this.pb_h2.Click += new System.EventHandler(this.pb_h2_Click);
            // 
            // panel_comanda
            // 
            this.panel_comanda.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.panel_comanda.Controls.Add(this.btn_import_comanda);
            this.panel_comanda.Controls.Add(this.box_nrcomanda);
            this.panel_comanda.Controls.Add(this.label6);
            this.panel_comanda.Location = new System.Drawing.Point(8, 117);
            this.panel_comanda.Name = "panel_comanda";
            this.panel_comanda.Size = new System.Drawing.Size(161, 89);
            this.panel_comanda.TabIndex = 243;
            this.panel_comanda.Visible = false;
            // 
            // btn_import_comanda
            // 
            this.btn_import_comanda.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_import_comanda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_import_comanda.ForeColor = System.Drawing.Color.White;
            this.btn_import_comanda.Location = new System.Drawing.Point(21, 52);
            this.btn_import_comanda.Name = "btn_import_comanda";
            this.btn_import_comanda.Size = new System.Drawing.Size(117, 30);
            this.btn_import_comanda.TabIndex = 237;
            this.btn_import_comanda.Text = "Descarcă comanda";
            this.btn_import_comanda.UseVisualStyleBackColor = false;
            this.btn_import_comanda.Click += new System.EventHandler(this.btn_import_comanda_Click);
            // 
            // box_nrcomanda
            // 
            this.box_nrcomanda.BackColor = System.Drawing.Color.White;
            this.box_nrcomanda.ForeColor = System.Drawing.Color.Black;
            this.box_nrcomanda.Location = new System.Drawing.Point(17, 26);
            this.box_nrcomanda.Name = "box_nrcomanda";
            this.box_nrcomanda.Size = new System.Drawing.Size(128, 20);
            this.box_nrcomanda.TabIndex = 1;
            this.box_nrcomanda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_nrcomanda_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Nr. Comanda";
            // 
            // check_catsync
            // 
            this.check_catsync.AutoSize = true;
            this.check_catsync.Checked = true;
            this.check_catsync.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_catsync.Location = new System.Drawing.Point(8, 71);
            this.check_catsync.Name = "check_catsync";
            this.check_catsync.Size = new System.Drawing.Size(154, 17);
            this.check_catsync.TabIndex = 242;
            this.check_catsync.Text = "trimite articole din categoria";
            this.check_catsync.UseVisualStyleBackColor = true;
            // 
            // combo_cat
            // 
            this.combo_cat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.combo_cat.BackColor = System.Drawing.Color.White;
            this.combo_cat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat.ForeColor = System.Drawing.Color.Black;
            this.combo_cat.FormattingEnabled = true;
            this.combo_cat.Location = new System.Drawing.Point(8, 90);
            this.combo_cat.Name = "combo_cat";
            this.combo_cat.Size = new System.Drawing.Size(161, 21);
            this.combo_cat.TabIndex = 241;
            // 
            // check_brut
            // 
            this.check_brut.AutoSize = true;
            this.check_brut.Checked = true;
            this.check_brut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_brut.Location = new System.Drawing.Point(8, 48);
            this.check_brut.Name = "check_brut";
            this.check_brut.Size = new System.Drawing.Size(163, 17);
            this.check_brut.TabIndex = 240;
            this.check_brut.Text = "trimite preturi (toate articolele)";
            this.check_brut.UseVisualStyleBackColor = true;
            // 
            // check_stoc
            // 
            this.check_stoc.AutoSize = true;
            this.check_stoc.Checked = true;
            this.check_stoc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_stoc.Location = new System.Drawing.Point(8, 25);
            this.check_stoc.Name = "check_stoc";
            this.check_stoc.Size = new System.Drawing.Size(165, 17);
            this.check_stoc.TabIndex = 239;
            this.check_stoc.Text = "trimite stocuri (toate articolele)";
            this.check_stoc.UseVisualStyleBackColor = true;
            // 
            // check_cat
            // 
            this.check_cat.AutoSize = true;
            this.check_cat.Checked = true;
            this.check_cat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_cat.Location = new System.Drawing.Point(8, 4);
            this.check_cat.Name = "check_cat";
            this.check_cat.Size = new System.Drawing.Size(164, 17);
            this.check_cat.TabIndex = 237;
            this.check_cat.Text = "descarca categorii si produse";
            this.check_cat.UseVisualStyleBackColor = true;
            // 
            // check_sync1
            // 
            this.check_sync1.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.check_sync1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.check_sync1.ForeColor = System.Drawing.Color.White;
            this.check_sync1.Location = new System.Drawing.Point(6, 364);
            this.check_sync1.Name = "check_sync1";
            this.check_sync1.Size = new System.Drawing.Size(163, 54);
            this.check_sync1.TabIndex = 236;
            this.check_sync1.Text = "Sincronizare";
            this.check_sync1.UseVisualStyleBackColor = false;
            this.check_sync1.Click += new System.EventHandler(this.check_sync1_Click);
            // 
            // rtfTerminal
            // 
            this.rtfTerminal.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.rtfTerminal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfTerminal.Dock = System.Windows.Forms.DockStyle.Right;
            this.rtfTerminal.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.rtfTerminal.Location = new System.Drawing.Point(177, 3);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.Size = new System.Drawing.Size(452, 420);
            this.rtfTerminal.TabIndex = 235;
            this.rtfTerminal.Text = "";
            // 
            // tp_setari
            // 
            this.tp_setari.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.tp_setari.Controls.Add(this.label5);
            this.tp_setari.Controls.Add(this.label4);
            this.tp_setari.Controls.Add(this.btn_save_settings);
            this.tp_setari.Controls.Add(this.label3);
            this.tp_setari.Controls.Add(this.box_woo_secret);
            this.tp_setari.Controls.Add(this.label2);
            this.tp_setari.Controls.Add(this.box_woo_cheie);
            this.tp_setari.Controls.Add(this.label1);
            this.tp_setari.Controls.Add(this.box_woo_url);
            this.tp_setari.Location = new System.Drawing.Point(4, 22);
            this.tp_setari.Name = "tp_setari";
            this.tp_setari.Size = new System.Drawing.Size(632, 426);
            this.tp_setari.TabIndex = 2;
            this.tp_setari.Text = "Setari";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(91, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(189, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "ex:  https://pagina.example/wp-json/wc/v2/";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.label4.Location = new System.Drawing.Point(91, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(344, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Cheia si secretul din WooCommerce o data salvate, nu mai sunt vizibile!";
            // 
            // btn_save_settings
            // 
            this.btn_save_settings.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_save_settings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save_settings.ForeColor = System.Drawing.Color.White;
            this.btn_save_settings.Location = new System.Drawing.Point(549, 92);
            this.btn_save_settings.Name = "btn_save_settings";
            this.btn_save_settings.Size = new System.Drawing.Size(75, 23);
            this.btn_save_settings.TabIndex = 6;
            this.btn_save_settings.Text = "Salveaza";
            this.btn_save_settings.UseVisualStyleBackColor = false;
            this.btn_save_settings.Click += new System.EventHandler(this.btn_save_settings_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Woo Secret";
            // 
            // box_woo_secret
            // 
            this.box_woo_secret.Location = new System.Drawing.Point(91, 66);
            this.box_woo_secret.Name = "box_woo_secret";
            this.box_woo_secret.Size = new System.Drawing.Size(533, 20);
            this.box_woo_secret.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Woo Cheie";
            // 
            // box_woo_cheie
            // 
            this.box_woo_cheie.Location = new System.Drawing.Point(91, 40);
            this.box_woo_cheie.Name = "box_woo_cheie";
            this.box_woo_cheie.Size = new System.Drawing.Size(533, 20);
            this.box_woo_cheie.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Url api v2";
            // 
            // box_woo_url
            // 
            this.box_woo_url.Location = new System.Drawing.Point(91, 14);
            this.box_woo_url.Name = "box_woo_url";
            this.box_woo_url.Size = new System.Drawing.Size(533, 20);
            this.box_woo_url.TabIndex = 0;
            // 
            // timerLoad
            // 
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
            // 
            // WooSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.ClientSize = new System.Drawing.Size(640, 452);
            this.Controls.Add(this.tabControl_woo);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "WooSync";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sincronizare Woocommerce";
            this.Load += new System.EventHandler(this.WooSync_Load);
            this.tabControl_woo.ResumeLayout(false);
            this.tp_categorii.ResumeLayout(false);
            this.tp_categorii.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_h2)).EndInit();
            this.panel_comanda.ResumeLayout(false);
            this.panel_comanda.PerformLayout();
            this.tp_setari.ResumeLayout(false);
            this.tp_setari.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
