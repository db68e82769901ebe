/*
 * Pulls WooCommerce orders in "processing" status into the local Firebird database as open orders,
 * then marks each one "completed" on the shop. The constructor reads the recipe-deduction flag,
 * debug mode and the shop credentials. GetLastShopOrders starts the async import. The import makes
 * sure the transport and discount products exist, fetches every order page by page, then for each
 * order finds or creates the client. It skips orders already stored under the number "Woo_<id>",
 * creates an order header on a delivery table, and adds item, transport and discount lines through
 * AddProductToOrder, which also lowers stock. Most exceptions are caught and passed to Log, which
 * writes only in debug mode.
 */
using FirebirdSql.Data.FirebirdClient;
using ObneTra;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using WooCommerceNET;
using WooCommerceNET.WooCommerce.v2;

namespace Bar
{
    public partial class WooImporter
    {
        /// <summary>
        /// Firebird connection shared by every query in this class. It is handed in by the caller
        /// and is never opened or closed here.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        ObneTra.VFUtils vfuvf;
        VFUtils vfu;
        /// <summary>
        /// Set to true by LoadSettings only when the URL, key and decrypted secret are all
        /// non-empty. ImportaComenziWoo does not read it, so callers can check it before calling
        /// GetLastShopOrders.
        /// </summary>
        public bool WooReady;

        /// <summary>
        /// Credentials passed to WooCommerceRestApi. They stay empty strings until LoadSettings
        /// fills them.
        /// </summary>
        string woo_url;
        string woo_key;
        string woo_secret;

        /// <summary>
        /// Copied once from settings in the constructor. When true, AddProductToOrder also deducts
        /// stock for recipe ingredients.
        /// </summary>
        bool scadeingredientele = false;

        /// <summary>
        /// True only when debug.txt exists under root_path at construction time. Log discards every
        /// message while this is false.
        /// </summary>
        bool debugmode = false;
        /// <summary>
        /// Count of orders fetched in the last import. It includes orders that were then skipped as
        /// already imported or that failed. It is reset to 0 when an import starts.
        /// </summary>
        public int orderCnt;

        /// <summary>
        /// The fields must be assigned before LoadSettings runs, because LoadSettings reads through
        /// vfuvf. Debug mode is set first so that a failure while loading settings can reach the
        /// log.
        /// </summary>
        public WooImporter(FbConnection vfdbcon, VFUtils vfu, ObneTra.VFUtils vfuvf)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfuvf = vfuvf;
            mylog = new vflog();
            woo_url = "";
            woo_key = "";
            woo_secret = "";


            scadeingredientele = vfu.SET_scade_ingredientele_automat();

            if (File.Exists(vfu.root_path + "/debug.txt"))
            {
                debugmode = true;
            }

            LoadSettings();
        }
        /// <summary>
        /// Reads the shop URL, key and secret from settings and decrypts the secret with
        /// SettingsSecurityKey. An exception here is logged, WooReady stays false, and values not
        /// yet read stay empty.
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                woo_url = vfuvf.GetSettingsForItem("WOO_URL");
                woo_key = vfuvf.GetSettingsForItem("WOO_KEY");
                string woosec = vfuvf.GetSettingsForItem("WOO_SECRET");
                EncDec dd = new EncDec();
                woo_secret = dd.Decrypt(woosec, vfuvf.SettingsSecurityKey);
                string dbuser = "";
                string dbpass;
                if (woo_key.Length > 0)
                {
                    dbuser = woo_key.Substring(0, 10);
                    for (int j = 10; j < woo_key.Length; j++)
                    {
                        dbuser += "X";
                    }
                }
                dbpass = "";
                for (int j = 0; j < woo_secret.Length; j++)
                {
                    dbpass += "X";
                }
                // The import needs all three values. An empty secret, for example when decryption
                // returns "", keeps the importer marked as not ready.
                if (woo_url.Length > 0 && woo_key.Length > 0 && woo_secret.Length > 0)
                {
                    WooReady = true;
                }
            }
            catch (Exception err)
            {
                Log("WOO-LoadSettings" + err.ToString());
            }

        }
        /// <summary>
        /// Writes only in debug mode; an error while logging goes to the console.
        /// </summary>
        private void Log(string msg)
        {
            try
            {
                if (debugmode)
                {
                    mylog.LogMessage(msg);
                }
            }
            catch (Exception er1)
            {
                Console.WriteLine("Woo-Log! " + er1.Message);
            }
        }
        /// <summary>
        /// Turns null into an empty string, so AddWithValue never receives a null value for a text
        /// parameter.
        /// </summary>
        private static string NotNull(string value)
        {
            return value ?? "";
        }
        /// <summary>
        /// Lazily removes every span from "&lt;" to the next "&gt;", newlines included, and treats
        /// null as "". For example, "&lt;b&gt;Main&lt;/b&gt; St" becomes "Main St".
        /// </summary>
        private static string StripTags(string value)
        {
            return System.Text.RegularExpressions.Regex.Replace(value ?? "", "<(.|\\n)*?>", string.Empty);
        }
        /// <summary>
        /// Because this is async void, control returns to the caller at the first await. Exceptions
        /// after that point are handled only by the catches in this method. orderCnt is reset
        /// synchronously before anything else.
        /// </summary>
        private async void ImportaComenziWoo()
        {
            orderCnt = 0;

            try
            {
                // The transport product must exist locally so shipping can be added as an order
                // line. GetIdMProdus returns a negative value when the code is not found.
                Log("Verific articol WooTransport..");
                int idprodtransport = vfu.GetIdMProdus(vfuvf.codprodus_woo_transport);
                if (idprodtransport < 0)
                {
                    FbCommand cmtp = vfdbcon.CreateCommand();
                    // The new IDM is one above the current maximum, or 1 on an empty table because
                    // a NULL max leaves nextpid at 0. For example, a maximum of 57 gives 58.
                    cmtp.CommandText = "SELECT max(IDM) FROM PRODUSE";
                    IDataReader rtp = cmtp.ExecuteReader(CommandBehavior.SingleRow);
                    int nextpid = 0;
                    if (rtp.Read())
                    {
                        if (!rtp.IsDBNull(0))
                        {
                            nextpid = rtp.GetInt32(0);
                        }
                    }
                    int pnr = nextpid + 1;
                    rtp.Close();
                    rtp.Dispose();
                    cmtp.Dispose();

                    cmtp = vfdbcon.CreateCommand();
                    cmtp.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,BRUT,VALOARE,TVA_ID,PRODTYPE,DATALAST) "
                             + "VALUES ('" + pnr + "',@cod"
                          + ",'Transport'," + vfuvf.SET_DEFAUL_GRUP() + ",0"
                          + ",0," + vfuvf.GetIdUMBuc() + ",0,'OK','',0,0," + vfu.SET_DEFAUL_TVA() + ",'','" + DateTime.Now.ToString(vfu.dbdateformat) + "')";
                    cmtp.Parameters.AddWithValue("@cod", NotNull(vfuvf.codprodus_woo_transport));
                    cmtp.ExecuteNonQuery();
                    cmtp.Dispose();

                    int gr = vfu.SET_DEFAUL_GEST();
                    // Registers the new product with zero stock in the default stock location,
                    // with reason "PNEW". Setting idprodtransport afterwards lets the per-order
                    // check further down see a positive id.
                    vfuvf.SetStocProdus(vfuvf.codprodus_woo_transport, 0, gr, "PNEW", "PRODUS NOU - WOO", 0, DateTime.Now, vfu.loggeduserid);
                    idprodtransport = pnr;
                    Log("Adaugat!");
                }
                else
                {
                    Log("Exista");
                }
                Log("Verific articol WooDiscount..");
                // Same create-if-absent step for the discount product, which later carries an
                // order's discount as a negative line.
                int iddisctansport = vfu.GetIdMProdus(vfuvf.codprodus_woo_discount);
                if (iddisctansport < 0)
                {
                    FbCommand cmtp = vfdbcon.CreateCommand();
                    cmtp.CommandText = "SELECT max(IDM) FROM PRODUSE";
                    IDataReader rtp = cmtp.ExecuteReader(CommandBehavior.SingleRow);
                    int nextpid = 0;
                    if (rtp.Read())
                    {
                        if (!rtp.IsDBNull(0))
                        {
                            nextpid = rtp.GetInt32(0);
                        }
                    }
                    int pnr = nextpid + 1;
                    rtp.Close();
                    rtp.Dispose();
                    cmtp.Dispose();

                    cmtp = vfdbcon.CreateCommand();
                    cmtp.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,BRUT,VALOARE,TVA_ID,PRODTYPE,DATALAST) "
                             + "VALUES ('" + pnr + "',@cod"
                          + ",'Reducere'," + vfuvf.SET_DEFAUL_GRUP() + ",0"
                          + ",0," + vfuvf.GetIdUMBuc() + ",0,'OK','',0,0," + vfu.SET_DEFAUL_TVA() + ",'','" + DateTime.Now.ToString(vfu.dbdateformat) + "')";
                    cmtp.Parameters.AddWithValue("@cod", NotNull(vfuvf.codprodus_woo_discount));
                    cmtp.ExecuteNonQuery();
                    cmtp.Dispose();

                    int gr = vfu.SET_DEFAUL_GEST();
                    vfuvf.SetStocProdus(vfuvf.codprodus_woo_discount, 0, gr, "PNEW", "PRODUS NOU - WOO", 0, DateTime.Now, vfu.loggeduserid);
                    iddisctansport = pnr;
                    Log("Adaugat!");
                }
                else
                {
                    Log("Exista");
                }

                Log("Conectare Woocommerce...");


                // Forces TLS 1.2 for the HTTPS calls that follow. It is set on
                // ServicePointManager, so it also applies to other connections in the process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                WooCommerceRestApi rest = new WooCommerceRestApi(woo_url, woo_key, woo_secret);
                WCObject wc = new WCObject(rest);
                int page = 1;
                Dictionary<String, String> parameters = new Dictionary<string, string>();
                // Requests 100 processing orders per page and keeps asking until a page comes back
                // empty. For example, 230 orders arrive as 100, 100 and 30, and a fourth, empty
                // request ends the loop.
                parameters.Add("per_page", "100");
                parameters.Add("page", page.ToString());
                parameters.Add("status", "processing");
                List<Order> FullOrders = new List<Order>();
                bool gatanext = false;
                while (!gatanext)
                {
                    List<Order> orders = await wc.Order.GetAll(parameters);
                    if (orders.Count > 0)
                    {
                        FullOrders.AddRange(orders);
                        page++;
                        parameters["page"] = page.ToString();
                    }
                    else
                    {
                        gatanext = true;
                    }
                }

                orderCnt = FullOrders.Count;

                // Each order has its own try. A failure logs the error and moves on, and since the
                // status update is the last step, a failed order stays "processing" and is fetched
                // again on the next import.
                for (int i = 0; i < orderCnt; i++)
                {
                    int CLIENTID = 0;
                    try
                    {

                        Order order = FullOrders[i];

                        // A customer_id of 0 means a guest checkout. Guests are matched by name,
                        // using the billing company when one is set and otherwise first plus last
                        // name. Registered users are matched by their shop id, and
                        // GetDistribuitorByWoo also overwrites ClientName.
                        int UserId = (int)order.customer_id;
                        string UserName = order.billing.first_name + " " + order.billing.last_name;
                        string ClientName = UserName;
                        if (order.billing.company.Length > 0)
                        {
                            ClientName = order.billing.company;
                        }
                        if (UserId == 0)
                        {
                            Log("Client neinregistrat pe site");
                            CLIENTID = vfu.GetIdDistribuitor(ClientName);
                        }
                        else
                        {
                            CLIENTID = vfuvf.GetDistribuitorByWoo(UserId, out ClientName);
                        }
                        if (CLIENTID > 0)
                        {
                            Log("Client gasit in baza de date: " + ClientName);
                        }
                        // No local client was found, so one is created from the billing data with
                        // ID set to the current maximum ID plus 1.
                        if (CLIENTID <= 0)
                        {
                            Log("Salvare client nou...");

                            IDbCommand cmp = vfdbcon.CreateCommand();
                            cmp.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                            IDataReader rp = cmp.ExecuteReader(CommandBehavior.SingleRow);

                            int nextpid = 0;
                            if (rp.Read())
                            {
                                if (!rp.IsDBNull(0))
                                {
                                    nextpid = rp.GetInt32(0);
                                }
                            }
                            int PARTNERID = nextpid + 1;
                            rp.Close();
                            rp.Dispose();
                            cmp.Dispose();
                            string JUDET = order.billing.state;
                            if (JUDET.Length == 0)
                            {
                                string tarjud = order.billing.country;
                            }
                            // The county id is looked up by the billing state name, passing true
                            // to GetJudetIdByName.
                            int JUDETID = vfuvf.GetJudetIdByName(order.billing.state, true);
                            FbCommand cm = vfdbcon.CreateCommand();
                            string firmtva = "";
                            string fcif = "";
                            string nrreg = "";
                            // Company data comes from order meta keys. "_billing_cif" is kept as
                            // entered in fcif, and its digits alone go to firmtva, which is stored
                            // as CUI. "_billing_reg" fills REGCOM. Missing keys leave these empty.
                            for (int j = 0; j < order.meta_data.Count; j++)
                            {
                                if (order.meta_data[j].key == "_billing_cif")
                                {
                                    fcif = order.meta_data[j].value.ToString();
                                    firmtva = vfu.LeaveJustNumbersNumber(fcif);
                                }
                                if (order.meta_data[j].key == "_billing_reg")
                                {
                                    nrreg = order.meta_data[j].value.ToString();
                                }
                            }

                            string telcli = order.billing.phone;
                            string tmobil = "";
                            // The phone also counts as a mobile number only when it is longer than
                            // 3 characters and starts with "07". "0722..." fills MOBIL; "+4072..."
                            // leaves it empty.
                            if (telcli.Length > 3)
                            {
                                if (telcli.Substring(0, 2) == "07")
                                {
                                    tmobil = telcli;
                                }
                            }

                            // The shop user id is stored in WOO, so later orders from the same
                            // registered user are found through GetDistribuitorByWoo instead of
                            // creating a new client. Guests get 0 there. The current time is
                            // written into one date column, and DATANAST gets 1 January 1970.
                            String wck =

                              "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, CIF, TEL, FAX, EMAIL, WEB, IBAN, BANCA,DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT,DISCOUNT,CARDID,CARDEXPIRE,ABONAMENT,ASIGURARE,REPREZENTANT, REPREZENTANT_BULSER,REPREZENTANT_BULNR, MOBIL, SUCURSALA_BANCA, ADRESA_CORESPONDENTA,DATANAST"
                              + ",WOO) VALUES (" + PARTNERID + ",@numefirma"
                              + ",@strada,'','','','',@localitate," + JUDETID + ",@codpostal"
                              + ",@cui,@regcom,@cif,@tel"
                              + ",'',@email,'','','','','','',0,0,'','"
                              + DateTime.Now.ToString(vfu.dblongdateformat) + "',0,0,@reprezentant"
                              + ",'','',@mobil,'','','" + new DateTime(1970, 1, 1).ToString(vfu.dblongdateformat) + "'"
                              + "," + UserId + ")";
                            cm.CommandText = wck;
                            cm.Parameters.AddWithValue("@numefirma", NotNull(ClientName));
                            cm.Parameters.AddWithValue("@strada", NotNull(order.billing.address_1));
                            cm.Parameters.AddWithValue("@localitate", NotNull(order.billing.city));
                            cm.Parameters.AddWithValue("@codpostal", NotNull(order.billing.postcode));
                            cm.Parameters.AddWithValue("@cui", NotNull(firmtva));
                            cm.Parameters.AddWithValue("@regcom", NotNull(nrreg));
                            cm.Parameters.AddWithValue("@cif", NotNull(fcif));
                            cm.Parameters.AddWithValue("@tel", NotNull(order.billing.phone));
                            cm.Parameters.AddWithValue("@email", NotNull(order.billing.email));
                            cm.Parameters.AddWithValue("@reprezentant", NotNull(UserName));
                            cm.Parameters.AddWithValue("@mobil", NotNull(tmobil));
                            cm.ExecuteNonQuery();
                            cm.Dispose();
                            CLIENTID = PARTNERID;
                        }

                        if (order != null)
                        {
                            // Orders are recognised by NR "Woo_<shop id>". An order already stored
                            // is not imported again, but it still reaches the status update below
                            // and is marked completed.
                            if (ComandaExista(order.id.Value))
                            {
                                Log("Comanda: " + order.id.Value + " exista deja.");
                            }
                            else
                            {
                                // extraopt is saved on the client as "0;0;<payment>", where the
                                // payment part is 2 for the "card" and "ipay" methods and 1 for
                                // all others. A card order gives "0;0;2".
                                string esteop = "0";
                                string trezorcode = "0";
                                string pmodid = "1";
                                if (order.payment_method == "card" || order.payment_method == "ipay")
                                {
                                    pmodid = "2";
                                }
                                string extraopt = esteop + ";" + trezorcode + ";" + pmodid;




                                // CLIENTID is positive once the client was found or created above.
                                if (CLIENTID > 0)
                                {
                                    Log("Client: " + CLIENTID + "...DONE - MODIFICARE CLIENT EXISTENT");
                                    // An existing client's street and locality are overwritten
                                    // with this order's shipping address, so the address of the
                                    // most recently imported order is the one kept.
                                    string isq = "UPDATE DISTRIBUITORI SET STRADA=@strada, LOCALITATE=@localitate, EXTRAOPT=@extraopt WHERE ID=" + CLIENTID;
                                    FbCommand cmc = vfdbcon.CreateCommand();
                                    cmc.CommandText = isq;
                                    cmc.Parameters.AddWithValue("@strada", StripTags(order.shipping.address_1 + " " + order.shipping.address_2));
                                    cmc.Parameters.AddWithValue("@localitate", StripTags(order.shipping.city));
                                    cmc.Parameters.AddWithValue("@extraopt", StripTags(extraopt));
                                    cmc.ExecuteNonQuery();
                                    cmc.Dispose();
                                }
                                else
                                {
                                    // Creates a client from the shipping fields with an ID one
                                    // above the current maximum; a negative maximum is treated as
                                    // 0. The name joins first name, last name and company.
                                    FbCommand cmc = vfdbcon.CreateCommand();
                                    cmc.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                                    IDataReader rd3 = cmc.ExecuteReader(CommandBehavior.SingleRow);
                                    int newid = 0;
                                    if (rd3.Read())
                                    {
                                        if (!rd3.IsDBNull(0))
                                        {
                                            newid = rd3.GetInt32(0);
                                        }
                                    }
                                    if (newid < 0)
                                    {
                                        newid = 0;
                                    }
                                    int cID = newid + 1;
                                    rd3.Close();
                                    rd3.Dispose();
                                    Log("Client: " + CLIENTID + "...Client Nou");
                                    string isq = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT, NOTA_PE_AVIZ,CIF,CARDID,EXTRAOPT) "
                                         + "VALUES (" + cID + ",@numefirma,@strada,'','','','',@localitate"
                                         + "," + vfuvf.GetJudetIdByName(order.shipping.state, true) + ",'','','',@tel,'',@email,'','','','NO','NO','NO',0,'NO','','S2S Delivery',@extraopt)";
                                    FbCommand cmc1 = vfdbcon.CreateCommand();
                                    cmc1.CommandText = isq;
                                    cmc1.Parameters.AddWithValue("@numefirma", StripTags(order.shipping.first_name + " " + order.shipping.last_name + " " + order.shipping.company));
                                    cmc1.Parameters.AddWithValue("@strada", StripTags(order.shipping.address_1 + " " + order.shipping.address_2));
                                    cmc1.Parameters.AddWithValue("@localitate", StripTags(order.shipping.city));
                                    cmc1.Parameters.AddWithValue("@tel", StripTags(order.billing.phone));
                                    cmc1.Parameters.AddWithValue("@email", StripTags(order.billing.email));
                                    cmc1.Parameters.AddWithValue("@extraopt", StripTags(extraopt));
                                    cmc1.ExecuteNonQuery();
                                    cmc1.Dispose();
                                    CLIENTID = cID;
                                }
                                // Only the gross total from order.total goes into the header. The
                                // net and VAT columns are written as 0.
                                decimal total_fara_tva = 0;
                                decimal total_tva = 0;
                                decimal total_cu_tva = (decimal)order.total;
                                // The delivery address text joins the shipping address parts, the
                                // city, the billing phone and the shop order id, ending with e.g.
                                // " (S2S Order 1234)".
                                string observatii = order.shipping.address_1 + " " + order.shipping.address_2 + " " + order.shipping.address_1 + " " + order.shipping.city;
                                observatii += " Tel: " + order.billing.phone;
                                observatii += " (S2S Order " + order.id.Value + ")";
                                string NRCOMANDA = "Woo_" + order.id.Value;
                                // Imported orders are assigned to an employee named "Web Order".
                                // If that employee does not exist, it is created with ID max+1, a
                                // random card id from RandomNumber(1000, 9999), and that number
                                // encrypted with SecurityKey as the password.
                                int AGID = vfu.GetIdAngajat("Web Order");
                                if (AGID < 0)
                                {
                                    Log("User 'Web Order' not exist!!!..create");
                                    FbCommand cmr = vfdbcon.CreateCommand();
                                    cmr.CommandText = "SELECT max(ID) FROM ANGAJAT";
                                    IDataReader rp = cmr.ExecuteReader(CommandBehavior.SingleRow);

                                    int nextpid = 0;
                                    if (rp.Read())
                                    {
                                        if (!rp.IsDBNull(0))
                                        {
                                            nextpid = rp.GetInt32(0);
                                        }
                                    }
                                    AGID = nextpid + 1;
                                    rp.Close();
                                    rp.Dispose();
                                    cmr.Dispose();
                                    cmr = vfdbcon.CreateCommand();
                                    int newcard = vfu.RandomNumber(1000, 9999);
                                    EncDec ed = new EncDec();
                                    string passw1000 = ed.Encrypt(newcard.ToString(), vfu.SecurityKey);
                                    cmr = vfdbcon.CreateCommand();
                                    cmr.CommandText = "INSERT INTO ANGAJAT(ID,NUME,BUL_SERIA,BUL_NR,BUL_ELIB,CNP,STATUS,UNAME,PASSW,CARDID,OREZI,VALOAREORASUPL,VALOAREORAW,ADRESA,TIMEOUT) VALUES(" + AGID + ",'Web Order','','','','','STA','WebOrder',@passw,'" + newcard + "',9,0,0,'',60)";
                                    cmr.Parameters.AddWithValue("@passw", NotNull(passw1000));
                                    cmr.ExecuteNonQuery();
                                    cmr.Dispose();
                                }
                                string reasonname = "";
                                // Takes the next delivery table and blocks it for the web
                                // employee; the reason text returned by the block check is not
                                // used. SetCommandForAll is then called TotalPosNr times with the
                                // same RELOAD_MASA arguments, tagged "BLBY:<employee id>".
                                int MID = vfu.GetNextMasaDelivery();
                                vfuvf.Masa_CheckIfCanBlock(MID, AGID, true, out reasonname);

                                for (int p = 1; p <= vfuvf.TotalPosNr; p++)
                                {
                                    vfuvf.SetCommandForAll("RELOAD_MASA", MID.ToString(), "BLBY:" + AGID);
                                }






                                // The header is inserted as OPEN with this station's posnr.
                                // RETURNING ID makes ExecuteScalar return the new order ID, which
                                // is cast to int and used for all the lines.
                                string createsql =
                                       "INSERT INTO COMENZI(NR, ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CLIENT_ID,ADRESA_LIVRARE,POSNR) "
                                       + "VALUES (@nr," + AGID + ",'" + DateTime.Now.ToString(vfu.dbextradateformat) + "'"
                                       + "," + total_fara_tva + ","
                                       + total_tva + ","
                                       + total_cu_tva + "," + MID + ",'OPEN'," + CLIENTID + ",@adresa," + vfu.posnr + ") RETURNING ID";
                                FbCommand cmd = vfdbcon.CreateCommand();
                                cmd.CommandText = createsql;
                                cmd.Parameters.AddWithValue("@nr", NotNull(NRCOMANDA));
                                cmd.Parameters.AddWithValue("@adresa", NotNull(observatii));
                                int checkID = (int)cmd.ExecuteScalar();
                                cmd.Dispose();
                                vfuvf.setTodayInCommand(checkID);



                                decimal valoarecom = 0;

                                // Each shop product id is mapped to a local product code. The unit
                                // price is the price rounded to 2 decimals plus total_tax divided
                                // by quantity, rounded again away from zero. For example, price
                                // 10.00, quantity 3 and tax 5.70 give 10.00 + 1.90 = 11.90.
                                for (int n = 0; n < order.line_items.Count; n++)
                                {
                                    int prodid = (int)order.line_items[n].product_id;
                                    string localprodcode = vfuvf.GetIdProductWoo(prodid);
                                    if (localprodcode != "")
                                    {
                                        decimal cantitate = (decimal)order.line_items[n].quantity;
                                        decimal brutprod = (decimal)order.line_items[n].price;
                                        brutprod = Math.Round(brutprod, 2, MidpointRounding.AwayFromZero);
                                        decimal totprodtvans = (decimal)order.line_items[n].total_tax;
                                        valoarecom += AddProductToOrder(checkID, -1, localprodcode, cantitate, Math.Round(brutprod + (totprodtvans / cantitate), 2, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        // An unmapped item is shown to the user and left off the
                                        // local order. The rest of the order is still imported and
                                        // marked completed.
                                        MessageBox.Show("Articolul cu codul " + prodid + " nu exista in baza locala! Efectuati o sincronizare!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    }
                                }
                                // Shipping becomes one unit of the transport product priced at
                                // shipping_total plus shipping_tax, for example 15.00 + 2.85 =
                                // 17.85. It is added only when shipping_total is above 0.
                                if (idprodtransport > 0)
                                {
                                    decimal totaltransport = (decimal)order.shipping_total;
                                    decimal transporttax = (decimal)order.shipping_tax;
                                    if (totaltransport > 0)
                                    {
                                        valoarecom += AddProductToOrder(checkID, -1, vfuvf.codprodus_woo_transport, 1, totaltransport + transporttax);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Articolul cu codul " + vfuvf.codprodus_woo_transport + " nu exista in baza locala!Creati acest articol!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                // A positive discount_total becomes one unit of the discount
                                // product at the negated amount, so a discount of 20 adds a line
                                // of -20.
                                if (iddisctansport > 0)
                                {
                                    decimal totaltransportdisc = (decimal)order.discount_total;
                                    if (totaltransportdisc > 0)
                                    {
                                        valoarecom += AddProductToOrder(checkID, -1, vfuvf.codprodus_woo_discount, 1, totaltransportdisc * -1);
                                    }
                                    
                                }
                                else
                                {
                                    MessageBox.Show("Articolul cu codul " + vfuvf.codprodus_woo_discount + " nu exista in baza locala!Creati acest articol!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                }
                                // Prints the order only after all its lines have been added.
                                ComandaPrinter pec = new ComandaPrinter(vfdbcon, vfuvf);
                                pec.PrintDocument(checkID);

                            }
                            // Only id and status are sent, so the update changes nothing on the
                            // shop but the status. Orders that failed earlier in this iteration
                            // never get here.
                            Order updated_order = new Order()
                            {
                                id = order.id,
                                status = "completed"
                            };
                            await wc.Order.Update(order.id.Value, updated_order);
                        }
                    }
                    catch (Exception err1)
                    {
                        Log("Eroare preluare comanda! " + err1.Message);
                    }
                }
                Log("== Import terminat == ");
                wc = null;
            }
            catch (Exception err)
            {
                Log("WOO-ImportaComanda " + err.ToString());
            }

        }

        /// <summary>
        /// Public entry point that returns as soon as ImportaComenziWoo reaches its first await.
        /// This try only sees exceptions thrown before that point, so orderCnt can still be 0 when
        /// this returns.
        /// </summary>
        public void GetLastShopOrders()
        {
            try
            {
                ImportaComenziWoo();
            }
            catch (Exception er2)
            {
                Log("WebMenu::GetLastOrders" + er2.ToString());
            }
        }
        /// <summary>
        /// Adds one line to order comanda_id, lowers stock of the product and, when automatic
        /// recipe deduction is on, of its ingredients and their sub-ingredients. Errors are logged
        /// and shown to the user, not thrown.
        /// </summary>
        private decimal AddProductToOrder(int comanda_id, int bf_id, string cur_prod_id, decimal cur_cant, decimal pret_brut)
        {
            decimal valtotalkg = 0;
            try
            {
                string cur_prod_name = vfu.GetNumeProdus(cur_prod_id);
                int cur_prod_tvaid = vfu.GetTvaId4Produs(cur_prod_id);
                // COMENZI_PROD gets CANT equal to the quantity, and both VALOARE_CU_TVA and
                // BRUT_ORIG equal to the unit price pret_brut. The net and VAT columns are written
                // as 0.
                string addcartsql = "INSERT INTO COMENZI_PROD(COMANDA_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,CANT_ACHITAT,PRODUCTIE,OBS,DISC_SUT,DISC_VAL,BRUT_ORIG) VALUES ("
                    + comanda_id + ",@prodid,@produs," + cur_cant + ","
                    + cur_prod_tvaid + ",0,0," + pret_brut + ",0,0,'',0,0," + pret_brut + ")";

                FbCommand cm = vfdbcon.CreateCommand();
                cm.CommandText = addcartsql;
                cm.Parameters.AddWithValue("@prodid", NotNull(cur_prod_id));
                cm.Parameters.AddWithValue("@produs", NotNull(cur_prod_name));
                cm.ExecuteNonQuery();
                cm.Dispose();
                // A matching fiscal receipt line is written only for a positive bf_id. Every call
                // in this class passes -1, so only the order line is written.
                if (bf_id > 0)
                {
                    addcartsql = "INSERT INTO BON_FISCAL_PROD(BON_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DISCOUNT,VALOARE_FARA_DISCOUNT,VALOARE_DISCOUNT) VALUES ("
                    + bf_id + ",@prodid,@produs," + cur_cant + ","
                    + cur_prod_tvaid + ",0,0," + pret_brut + ",0," + pret_brut + ",0)";
                    FbCommand cm1 = vfdbcon.CreateCommand();
                    cm1.CommandText = addcartsql;
                    cm1.Parameters.AddWithValue("@prodid", NotNull(cur_prod_id));
                    cm1.Parameters.AddWithValue("@produs", NotNull(cur_prod_name));
                    cm1.ExecuteNonQuery();
                    cm1.Dispose();
                }
                // Returns unit price times quantity, for example 11.90 × 3 = 35.70. If an
                // exception is thrown before this line, the method returns 0.
                valtotalkg = pret_brut * cur_cant;
                //PRODUSUL VINDUT
                //LE SCADEM DIN STOC
                int gestiunecurenta = vfu.def_gest;
                if (vfu.mono_gestiune)
                {
                    gestiunecurenta = vfu.GetGestCatGrup(vfu.GetCatProdus(cur_prod_id));
                }
                // Stock is written as an absolute value: the current quantity minus the amount
                // sold. No lower bound is applied, so it can go below zero.
                decimal cantinainte = vfuvf.GetStocProdus(cur_prod_id, gestiunecurenta);

                decimal cantnoua = cantinainte - cur_cant;

                vfuvf.SetStocProdus(cur_prod_id, cantnoua, gestiunecurenta, "Comanda " + comanda_id + "(Online)", "BAR", pret_brut, DateTime.Now, vfu.loggeduserid);




                //RETETE AUTOMAT
                if (scadeingredientele)
                {
                    FbCommand c3 = vfdbcon.CreateCommand();
                    c3.CommandText = "SELECT R.INGRID,R.CANT,R.UM,P.NUME FROM RETETE R JOIN PRODUSE P ON R.INGRID=P.ID WHERE R.PRODID=@prodid";
                    c3.Parameters.AddWithValue("@prodid", NotNull(cur_prod_id));
                    IDataReader r3 = c3.ExecuteReader();

                    while (r3.Read())
                    {
                        try
                        {
                            string curprodid = "";
                            decimal curcantitate = 0;

                            string cprodname = "";
                            if (!r3.IsDBNull(0))
                            {
                                curprodid = r3.GetString(0);
                            }
                            if (!r3.IsDBNull(1))
                            {
                                curcantitate = r3.GetDecimal(1);
                            }
                            if (!r3.IsDBNull(2))
                            {
                                int cum = r3.GetInt32(2);
                            }
                            if (!r3.IsDBNull(3))
                            {
                                cprodname = r3.GetString(3);
                            }

                            decimal cant3inv = vfuvf.GetStocProdus(curprodid, gestiunecurenta);
                            // Ingredient use is the recipe quantity times the quantity sold,
                            // rounded to 3 decimals. For example, 0.0125 × 3 = 0.0375, which
                            // becomes 0.038.
                            curcantitate = cur_cant * curcantitate; //INMULTESC CANTITATEA INGREDIENTULUI CU CANTITATEA PRODUSULUI
                            curcantitate = Math.Round(curcantitate, 3, MidpointRounding.AwayFromZero);

                            decimal cant3 = cant3inv - curcantitate;
                            vfuvf.SetStocProdus(curprodid, cant3, gestiunecurenta, "Comanda " + comanda_id + "(Reteta la preparat " + cur_prod_name + ")", "BAR", 0, DateTime.Now, vfu.loggeduserid);

                            //RETETE LA SEMIPREPARAT
                            FbCommand c31 = vfdbcon.CreateCommand();
                            // A second reader is opened on the same connection while the outer
                            // reader is still open. It lists the sub-ingredients of the current
                            // ingredient.
                            c31.CommandText = "SELECT INGRID,CANT,UM FROM RETETE WHERE PRODID=@prodid";
                            c31.Parameters.AddWithValue("@prodid", NotNull(curprodid));
                            IDataReader r31 = c31.ExecuteReader();

                            while (r31.Read())
                            {
                                try
                                {
                                    string curingrid = "";
                                    decimal curingcant = 0;
                                    if (!r31.IsDBNull(0))
                                    {
                                        curingrid = r31.GetString(0);
                                    }
                                    if (!r31.IsDBNull(1))
                                    {
                                        curingcant = r31.GetDecimal(1);
                                    }
                                    if (!r31.IsDBNull(2))
                                    {
                                        int cum = r31.GetInt32(2);
                                    }

                                    // A sub-ingredient is scaled by the already rounded ingredient
                                    // amount. With 0.5 per unit and 0.038 used, 0.019 is deducted.
                                    curingcant = curcantitate * curingcant; //INMULTESC CANTITATEA INGREDIENTULUI PENTRU SEMIPREPARAT CU CANTITATEA PRODUSULUI
                                    curingcant = Math.Round(curingcant, 3, MidpointRounding.AwayFromZero);// ROTUNJESC LA 3 ZECIMALE

                                    decimal cantinv = vfuvf.GetStocProdus(curingrid, gestiunecurenta);
                                    decimal cantnou = cantinv - curingcant;
                                    vfuvf.SetStocProdus(curingrid, cantnou, gestiunecurenta, "Comanda " + comanda_id + "(Reteta la semipreparat " + cprodname + ")", "BAR", 0, DateTime.Now, vfu.loggeduserid);

                                }
                                catch (Exception er3)
                                {
                                    // Each sub-ingredient row has its own try, so one failure is
                                    // logged and the remaining rows are still deducted.
                                    Log("WebMenu.ExtrageConfRetete::ERROR LOADING SMPREP! " + er3.ToString());
                                }

                            }

                            r31.Close();
                            r31.Dispose();
                            c31.Dispose();
                        }
                        catch (Exception er2)
                        {
                            // A failure on one ingredient row skips that row and its
                            // sub-ingredients, and the loop continues with the next ingredient.
                            Log("WebMenu.ExtrageConfRetete::ERROR LOADING LINE MP! " + er2.ToString());
                        }

                    }
                    r3.Close();
                    r3.Dispose();
                    c3.Dispose();
                }

            }
            catch (Exception err)
            {
                Log("Woo::AddProductToOrder" + err.ToString());
                // Besides logging, the user is told which product could not be added to which
                // order. The caller continues with the remaining lines.
                MessageBox.Show("Articolul cu codul " + cur_prod_id + " nu a putut fi adaugat pe comanda " + comanda_id + "! " + err.Message, "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return valtotalkg;
        }
        /// <summary>
        /// Looks for any COMENZI row whose NR is "Woo_" plus the shop order id; id 1234 is matched
        /// as "Woo_1234". If the query fails, the method returns false and the order is treated as
        /// new.
        /// </summary>
        private bool ComandaExista(int id_comanda)
        {
            bool rmk = false;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM COMENZI WHERE NR='Woo_" + id_comanda + "'";
                IDataReader r3 = cmd.ExecuteReader(CommandBehavior.SingleRow);
                if (r3.Read())
                {
                    if (!r3.IsDBNull(0))
                    {
                        rmk = true;
                    }
                }
                r3.Close();
                r3.Dispose();
                cmd.Dispose();
            }
            catch (Exception er3)
            {
                Log("Woo::ComandaExista" + er3.ToString());
            }

            return rmk;
        }
    }
}
