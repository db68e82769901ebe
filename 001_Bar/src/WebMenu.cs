/*
 * Imports web-shop delivery orders into the local Firebird database and reports them back to the
 * shop. GetLastWebShopOrders downloads the order list over REST and skips orders whose NR already
 * exists in COMENZI. For each remaining order it creates or updates the client in DISTRIBUITORI,
 * makes sure a 'Web Order' employee exists, and reserves and blocks a delivery table. It then
 * inserts the COMENZI header and hands each line to AddProductToOrder, which writes COMENZI_PROD,
 * lowers stock and, when enabled, lowers recipe ingredients two levels deep. Finally it confirms
 * state 2 to the shop through ConfirmaComanda and prints the order. All commands run on the one
 * shared vfdbcon connection, and both the ingredient setting and debug mode are fixed when the
 * object is constructed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ObneTra;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Data.SqlTypes;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Net.Http;
using Newtonsoft.Json;
using RestSharp;

namespace Bar
{
    public partial class WebMenu
    {
        /// <summary>
        /// Shared Firebird connection; every command in the class is created from it, with no
        /// explicit transaction.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        private ObneTra.VFUtils vfuvf;
        private VFUtils vfu;
        /// <summary>
        /// Read once in the constructor from vfu; AddProductToOrder consults it to decide whether
        /// recipe ingredients are also taken out of stock.
        /// </summary>
        private bool scadeingredientele;
        /// <summary>
        /// Set only if debug.txt exists under vfu.root_path at construction time; creating the file
        /// later has no effect on an existing instance.
        /// </summary>
        private bool debugmode;
        /// <summary>
        /// Keeps both utility objects and the connection; vfu must already be usable here because
        /// the ingredient setting and root_path are read immediately.
        /// </summary>
        public WebMenu(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon,VFUtils vfu,ObneTra.VFUtils vfuvf)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfuvf = vfuvf;
            this.mylog = new vflog();
            this.scadeingredientele = vfu.SET_scade_ingredientele_automat();

            if (File.Exists(vfu.root_path+ "/debug.txt")) { debugmode = true; }
        }

        /// <summary>
        /// Appends a timestamped line to a per-day file under a "log" folder relative to the
        /// current directory; month and day are not zero-padded, so month 3 day 7 yields "_3_7".
        /// Exceptions from the file write are not caught here and propagate to the caller.
        /// </summary>
        public void Log(string message)
        {
            StreamWriter sw = File.AppendText("log/Online_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            sw.WriteLine(DateTime.Now.ToLongTimeString() + "=> " + message);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Removes newline, carriage return, tab, backslash and double-quote characters from the
        /// whole string.
        /// </summary>
        private string ClearJson(string json)
        {
            return json.Replace("\n", string.Empty).Replace("\r",string.Empty).Replace("\t",string.Empty).Replace("\\",string.Empty).Replace("\"", string.Empty).Replace("\\", string.Empty);
        }

        /// <summary>
        /// Non-greedy match removes every span from '&lt;' to the nearest '&gt;', so "&lt;b&gt;Main
        /// St&lt;/b&gt; 5" becomes "Main St 5"; null input yields an empty string.
        /// </summary>
        private static string StripTags(string value)
        {
            return Regex.Replace(value ?? string.Empty, "<(.|\\n)*?>", string.Empty);
        }

        /// <summary>
        /// Shape of one element of the JSON array returned by the shop; GetLastWebShopOrders reads
        /// comanda_id, total, the livrare fields and continut.
        /// </summary>
        private class DeliveryOrder
        {
            public int comanda_id { get; set; }

            public string data { get; set; }

            public Decimal total { get; set; }

            public Decimal total_achitat { get; set; }

            public string livrare_nume { get; set; }

            public string livrare_telefon { get; set; }

            public string livrare_adresa { get; set; }

            public string livrare_localitate { get; set; }

            public int stare_plata { get; set; }

            public int tip_plata { get; set; }

            public List<OrderProduct> continut { get; set; }
        }

        /// <summary>
        /// One order line; cod selects the local product, while produs and pret prefill the
        /// new-product dialog when cod is unknown.
        /// </summary>
        private class OrderProduct
        {
            public string produs { get; set; }
            
            public string produs_id { get; set; }

            public string cod { get; set; }

            public Decimal cantitate { get; set; }

            public Decimal pret { get; set; }

            public Decimal total { get; set; }
        }

        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Reports whether an order with NR "S2SOrd_&lt;id&gt;" already exists; this must stay in
        /// the same format as otherid in GetLastWebShopOrders. When the query throws, the error is
        /// logged and false is returned.
        /// </summary>
        private bool ComandaExista(int id_comanda)
        {
            bool exista = false;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM COMENZI WHERE NR='S2SOrd_" + id_comanda + "'";
                IDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                if (dr.Read())
                {
                    if (!dr.IsDBNull(0))
                    {
                        exista = true;
                    }
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("WebMenu::ComandaExista" + ex.ToString());
            }
            return exista;
        }

        /// <summary>
        /// Imports every order in the shop's list that is not yet in COMENZI and returns how many
        /// were counted as new; the count is incremented before an order is written.
        /// </summary>
        public int GetLastWebShopOrders()
        {
            int nrComenziNoi = 0;
            try
            {
                var client = new RestClient(vfuvf.WebMenu_ShopLink);
                // Shop id and API key are path segments, not headers or query parameters.
                var request = new RestRequest("/api/comenzi/"+vfuvf.WebMenu_ShopId+"/"+vfuvf.WebMenu_ApiKey, Method.GET);
                IRestResponse response=client.Execute(request);

                if (debugmode)
                {
                    // Raw response body is logged only in debug mode, to a file whose name uses
                    // vfuvf.CloudFormat.
                    mylog.LogToFile("WebMenu_" + DateTime.Now.ToString(vfuvf.CloudFormat), "RESPONSE: " + response.Content.ToString());
                }

                // A body that is not a JSON array of orders throws, and the catch at the end then
                // stops the whole import.
                List<DeliveryOrder> comnZileste = JsonConvert.DeserializeObject<List<DeliveryOrder>>(response.Content);

                for (int i = 0; i < comnZileste.Count; i++)
                {
                    DeliveryOrder cmnzl = comnZileste[i];

                    // Duplicate check by shop order id, so repeated polls do not import the same
                    // order twice.
                    if (ComandaExista(cmnzl.comanda_id))
                    {
                        Log("Comanda: " + cmnzl.comanda_id + " exista deja.");
                        continue;
                    }
                    // Counted before any insert, so an order that fails later is still included in
                    // the returned number, and the import stops there.
                    nrComenziNoi++;

                    //Clientul
                    string nume_client = cmnzl.livrare_nume;
                    // Clients are matched by name only; a positive id means an existing client
                    // whose address and phone are overwritten with the latest delivery data.
                    int iddistrib = vfu.GetIdDistribuitor(nume_client);

                    if (iddistrib > 0)
                    {
                        Log("Client: " + nume_client + "...DONE - MODIFICARE CLIENT EXISTENT");

                        // Updates by NUMEFIRMA rather than by id, so every row with that name
                        // receives the new data.
                        string sql = "UPDATE DISTRIBUITORI SET STRADA=@strada, LOCALITATE=@localitate,TEL=@tel WHERE NUMEFIRMA=@numefirma";
                        FbCommand cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = sql;
                        cmd.Parameters.AddWithValue("@strada", StripTags(cmnzl.livrare_adresa));
                        cmd.Parameters.AddWithValue("@localitate", StripTags(cmnzl.livrare_localitate));
                        cmd.Parameters.AddWithValue("@tel", StripTags(cmnzl.livrare_telefon));
                        cmd.Parameters.AddWithValue("@numefirma", StripTags(nume_client));
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    else
                    {
                        FbCommand cmd = vfdbcon.CreateCommand();
                        // New client id is max(ID)+1: an empty table (NULL) or a negative max
                        // gives 1, and a max of 41 gives 42.
                        cmd.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                        IDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                        int maxid = 0;

                        if (dr.Read())
                        {
                            if (!dr.IsDBNull(0))
                            {
                                maxid = dr.GetInt32(0);
                            }
                        }
                        if (maxid < 0)
                        {
                            maxid = 0;
                        }
                        int newid = maxid + 1;
                        dr.Close();
                        dr.Dispose();

                        //-----------------
                        Log("Client: " + nume_client + "...Client Nou");
                        // County name comes from a setting and is resolved to an id; an empty
                        // setting leaves JUDET as -1.
                        string csv_tari = vfuvf.SET_FF_Judet();
                        int iddjudet = -1;
                        if (csv_tari.Length > 0)
                        {
                            iddjudet = vfu.GetJudetIdByName(csv_tari);
                        }

                        string email_user = "";

                        // Only name, street, locality, phone and the empty email come from the
                        // order; the other columns get fixed defaults.
                        string sql = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT, NOTA_PE_AVIZ,CIF,CARDID) VALUES (" + newid + ",@numefirma,@strada,'','','','',@localitate," + iddjudet + ",'','','',@tel,'',@email,'','','','NO','NO','NO',0,'NO','','S2S Delivery')";
                        cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = sql;
                        cmd.Parameters.AddWithValue("@numefirma", StripTags(nume_client));
                        cmd.Parameters.AddWithValue("@strada", StripTags(cmnzl.livrare_adresa));
                        cmd.Parameters.AddWithValue("@localitate", StripTags(cmnzl.livrare_localitate));
                        cmd.Parameters.AddWithValue("@tel", StripTags(cmnzl.livrare_telefon));
                        cmd.Parameters.AddWithValue("@email", StripTags(email_user));
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                        //---------------------

                        iddistrib = newid;
                    }

                    //---------Adaugare comanda
                    decimal curcomval = 0;
                    decimal curcomtva = 0;
                    // Only the total with VAT is taken from the shop; the net and VAT columns of
                    // the header are stored as 0.
                    decimal curcomcutva = cmnzl.total;
                    // Delivery text stored in ADRESA_LIVRARE, for example address "Main St 5",
                    // locality "Town", phone "123", order 17 gives "Main St 5 Town Tel: 123 (S2S
                    // Order 17)".
                    string tipcomanda = cmnzl.livrare_adresa + " " + cmnzl.livrare_localitate;
                    // The phone is appended only when the shop sends one.
                    if (!string.IsNullOrEmpty(cmnzl.livrare_telefon))
                    {
                        tipcomanda += " Tel: " + cmnzl.livrare_telefon;
                    }
                    tipcomanda += " (S2S Order "+cmnzl.comanda_id+")";
                    // NR value that ComandaExista searches for on later polls.
                    string otherid = "S2SOrd_" + cmnzl.comanda_id;
                    // A negative id means the 'Web Order' employee does not exist; it is then
                    // created with id max(ID)+1, a NULL max giving 1.
                    int curangajatid = vfuvf.GetIdAngajat("Web Order");

                    if (curangajatid<0)
                    {
                        mylog.LogMessage("User 'Web Order' not exist!!!..create");
                        FbCommand cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = "SELECT max(ID) FROM ANGAJAT";
                        IDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                        int newangajatid = 0;
                        if (dr.Read())
                        {
                            if (!dr.IsDBNull(0))
                            {
                                newangajatid = dr.GetInt32(0);
                            }
                        }
                        curangajatid = newangajatid + 1;
                        dr.Close();
                        dr.Dispose();
                        cmd.Dispose();

                        ///adaga si un ospatar nou
                        cmd = vfdbcon.CreateCommand();
                        // A random number is stored encrypted with vfu.SecurityKey in PASSW and as
                        // plain text in CARDID.
                        int passw = vfu.RandomNumber(1000,9999);
                        string codedpass = new EncDec().Encrypt(passw.ToString(), vfu.SecurityKey);
                        cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = "INSERT INTO ANGAJAT(ID,NUME,BUL_SERIA,BUL_NR,BUL_ELIB,CNP,STATUS,UNAME,PASSW,CARDID,OREZI,VALOAREORASUPL,VALOAREORAW,ADRESA,TIMEOUT) VALUES(" +
                            curangajatid + ",'Web Order','','','','','STA','WebOrder','" + codedpass + "','"+passw+"',9,0,0,'',60)";
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }

                    // A fresh delivery table is reserved and blocked for the Web Order employee;
                    // the detail text returned in curdet is not used.
                    int newmasaid = vfu.GetNextMasaDelivery();
                    string curdet = "";
                    vfuvf.Masa_CheckIfCanBlock(newmasaid, curangajatid, true, out curdet);
                    // Sends the same RELOAD_MASA command tagged "BLBY:<employee id>" through
                    // SetCommandForAll once per configured POS count.
                    for(int pnr = 1; pnr <= vfuvf.TotalPosNr; pnr++)
                    {
                        vfuvf.SetCommandForAll("RELOAD_MASA", newmasaid.ToString(), "BLBY:" + curangajatid);
                    }
                    //---------

                    string insreceiptcmd = "INSERT INTO COMENZI(NR, ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CLIENT_ID,ADRESA_LIVRARE,POSNR) VALUES ('" + 
                        otherid + "'," + curangajatid + ",'" + DateTime.Now.ToString(vfu.dbextradateformat) + "'," + 
                        curcomval.ToString(CultureInfo.InvariantCulture) + "," + curcomtva.ToString(CultureInfo.InvariantCulture) + "," + curcomcutva.ToString(CultureInfo.InvariantCulture) +
                        ","+newmasaid+",'OPEN',"+iddistrib+",@adresa,"+vfuvf.posnr+") RETURNING ID";
                    // Header is inserted as OPEN on the reserved table and linked to the client;
                    // RETURNING ID makes ExecuteScalar yield the new order id. Amounts use
                    // InvariantCulture so the SQL always has a '.' decimal separator.
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = insreceiptcmd;
                    cmd2.Parameters.AddWithValue("@adresa", tipcomanda);

                    int curid = (int)cmd2.ExecuteScalar();
                    cmd2.Dispose();
                    // Called with the new id right after the insert, before any line is added.
                    vfuvf.setTodayInCommand(curid);

                    decimal totalcom = 0;
                    for (int i2 = 0; i2 < cmnzl.continut.Count; i2++)
                    {
                        OrderProduct curprod = cmnzl.continut[i2];
                        string curprodid = curprod.cod;

                        // Product codes shorter than two characters get a prefix, so "7" becomes
                        // "A.WO.7"; a null cod throws and ends the import.
                        if (curprodid.Length<2)
                        {
                            curprodid = "A.WO." + curprodid;
                        }

                        //Verificam daca exista produsul
                        if (vfuvf.GetIdMProdus(curprodid)<0)
                        {
                            // Unknown codes open a modal dialog prefilled from the shop line, and
                            // the import waits until the operator closes it; the code is read back
                            // because the operator may change it.
                            ObneTra.NewProduct frmnew = new ObneTra.NewProduct(vfdbcon,vfuvf,false);
                            frmnew.nume_produs = curprod.produs;
                            frmnew.cod_produs = curprodid;
                            frmnew.brut = curprod.pret;
                            frmnew.ShowDialog();
                            curprodid = frmnew.cod_produs;
                            frmnew.Dispose();
                        }
                        // bf_id -1 means no fiscal receipt rows are written, only COMENZI_PROD and
                        // stock.
                        totalcom += AddProductToOrder(curid, -1, curprodid,curprod.cantitate, curprod.pret);
                    }

                    //confirmam comanda
                    ConfirmaComanda(cmnzl.comanda_id,2);
                    // Printing happens only after every line is added and state 2 has been sent to
                    // the shop.
                    ComandaPrinter printcom = new ComandaPrinter(vfdbcon, vfuvf);
                    printcom.PrintDocument(curid);
                    //print order
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole batch; orders already written stay in the database.
                mylog.LogMessage("WebMenu::GetLastOrders"+ex.ToString());
            }

            return nrComenziNoi;
        }

        /// <summary>
        /// Sends the new state for a shop order as a GET whose path carries shop id, key, order id
        /// and state. The response is logged only in debug mode, and failures are logged and
        /// swallowed, so the caller cannot detect them.
        /// </summary>
        public void ConfirmaComanda(int comandaId,int stare)
        {
            try
            {
                var client = new RestClient(vfuvf.WebMenu_ShopLink);
                var request = new RestRequest("/api/schimba_stare/" + vfuvf.WebMenu_ShopId + "/" + vfuvf.WebMenu_ApiKey + "/" + comandaId + "/" + stare, Method.GET);
                IRestResponse response = client.Execute(request);

                if (debugmode)
                {
                    mylog.LogToFile("WebMenu_" + DateTime.Now.ToString(vfuvf.CloudFormat), "RESPONSE: " + response.Content.ToString());
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("WebMenu::ConfirmaLivrare" + ex.ToString());
            }
        }

        /// <summary>
        /// Writes one order line, optionally mirrors it to a fiscal receipt, lowers stock and
        /// returns pret_brut × cur_cant, for example 2 × 12.50 = 25.00. An exception before that
        /// product is computed makes it return 0.
        /// </summary>
        private decimal AddProductToOrder(int comanda_id, int bf_id, string cur_prod_id, decimal cur_cant, decimal pret_brut)
        {
            decimal tot_prod = 0;
            try
            {
                // Name and VAT id come from the product tables, not from the shop data.
                string cur_prod_nume = vfuvf.GetNumeProdus(cur_prod_id);
                int tvaid = vfuvf.GetTvaId4Produs(cur_prod_id);

                // VALOARE_CU_TVA and BRUT_ORIG both receive the unit gross price; net and VAT are
                // stored as 0.
                string sql = "INSERT INTO COMENZI_PROD(COMANDA_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,CANT_ACHITAT,PRODUCTIE,OBS,DISC_SUT,DISC_VAL,BRUT_ORIG) " +
                       "VALUES (" + comanda_id + ",@prodid,@produs," + cur_cant.ToString(CultureInfo.InvariantCulture) + "," + tvaid + ",0,0," + pret_brut.ToString(CultureInfo.InvariantCulture) + ",0,0,'',0,0," + pret_brut.ToString(CultureInfo.InvariantCulture) + ")";

                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@prodid", cur_prod_id ?? string.Empty);
                cmd.Parameters.AddWithValue("@produs", cur_prod_nume ?? string.Empty);
                cmd.ExecuteNonQuery();
                cmd.Dispose();


                //adaugam si la bf
                if (bf_id > 0)
                {
                    // Runs only for a positive receipt id, so it is skipped for the -1 passed by
                    // GetLastWebShopOrders.
                    sql = "INSERT INTO BON_FISCAL_PROD(BON_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DISCOUNT,VALOARE_FARA_DISCOUNT,VALOARE_DISCOUNT) " +
                      "VALUES (" + bf_id + ",@prodid,@produs," + cur_cant.ToString(CultureInfo.InvariantCulture) + "," + tvaid + ",0,0," + pret_brut.ToString(CultureInfo.InvariantCulture) + ",0," + pret_brut.ToString(CultureInfo.InvariantCulture) + ",0)";

                    cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.Parameters.AddWithValue("@prodid", cur_prod_id ?? string.Empty);
                    cmd.Parameters.AddWithValue("@produs", cur_prod_nume ?? string.Empty);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
                //------------------------------

                tot_prod = pret_brut * cur_cant;

                // Stock location is vfu.def_gest unless vfu.mono_gestiune is set, in which case it
                // comes from the product's category group.
                int gestid = vfu.def_gest;
                if (vfu.mono_gestiune) { gestid = vfu.GetGestCatGrup(vfu.GetCatProdus(cur_prod_id)); }

                // Read-modify-write of stock with no lower bound: stock 1 and quantity 3 leaves
                // -2.
                Decimal oldstoc = vfuvf.GetStocProdus(cur_prod_id, gestid);
                Decimal newstoc = oldstoc - cur_cant;
                vfuvf.SetStocProdus(cur_prod_id, newstoc, gestid, "Comanda " + comanda_id + "(Online)", "BAR", pret_brut, DateTime.Now, vfu.loggeduserid);

                //SCADE INGREDIENTELE DIN RETETA ---------------------------
                if (scadeingredientele)
                {
                    // Each recipe row of the product gives an ingredient id, its quantity per unit
                    // and its name.
                    FbCommand cmd2 = vfdbcon.CreateCommand();

                    cmd2.CommandText = "SELECT R.INGRID,R.CANT,R.UM,P.NUME FROM RETETE R JOIN PRODUSE P ON R.INGRID=P.ID WHERE R.PRODID=@prodid";
                    cmd2.Parameters.AddWithValue("@prodid", cur_prod_id ?? string.Empty);
                    IDataReader dr = cmd2.ExecuteReader();

                    while (dr.Read())
                    {
                        try
                        {
                            string curingrid = "";
                            decimal curingridcant = 0;
                            int curumingrid = 0;
                            string curingridnume = "";

                            if (!dr.IsDBNull(0)) { curingrid = dr.GetString(0); }
                            if (!dr.IsDBNull(1)) { curingridcant = dr.GetDecimal(1); }
                            if (!dr.IsDBNull(2)) { curumingrid = dr.GetInt32(2); }
                            if (!dr.IsDBNull(3)) { curingridnume = dr.GetString(3); }

                            // Ingredient usage is quantity sold times recipe quantity, rounded to
                            // 3 decimals away from zero: 3 × 0.0125 = 0.0375 becomes 0.038.
                            curingridcant = cur_cant * curingridcant;
                            curingridcant = System.Math.Round(curingridcant, 3, MidpointRounding.AwayFromZero);

                            //verificam daca ingredientul se gaseste in gestiune sau nu
                            Decimal oldstoc_ing = vfuvf.GetStocProdus(curingrid, gestid);

                            Decimal newstoc_ing = oldstoc_ing - curingridcant;
                            // Ingredient movements are recorded at price 0 and labelled with the
                            // prepared product's name.
                            vfuvf.SetStocProdus(curingrid, newstoc_ing, gestid, "Comanda " + comanda_id + "(Reteta la preparat " + cur_prod_nume + ")", "BAR", 0m, DateTime.Now, vfu.loggeduserid);

                            //Verificam daca ingredientul nu este and sub_reteta

                            FbCommand cmdSubRetete = vfdbcon.CreateCommand();
                            // The ingredient's own recipe is expanded one level further;
                            // ingredients of those sub-ingredients are not expanded.
                            cmdSubRetete.CommandText = "SELECT INGRID,CANT,UM FROM RETETE WHERE PRODID=@prodid";
                            cmdSubRetete.Parameters.AddWithValue("@prodid", curingrid);

                            IDataReader drSubRetete = cmdSubRetete.ExecuteReader();

                            while (drSubRetete.Read())
                            {
                                try
                                {
                                    string subprodingrid = "";
                                    decimal subprodingridcant = 0;
                                    int subprodumingrid = 0;

                                    if (!drSubRetete.IsDBNull(0)) { subprodingrid = drSubRetete.GetString(0); }
                                    if (!drSubRetete.IsDBNull(1)) { subprodingridcant = drSubRetete.GetDecimal(1); }
                                    if (!drSubRetete.IsDBNull(2)) { subprodumingrid = drSubRetete.GetInt32(2); }

                                    // Scaled by the already rounded ingredient quantity, so 0.038
                                    // × 0.5 = 0.019.
                                    subprodingridcant = curingridcant * subprodingridcant;
                                    subprodingridcant = System.Math.Round(subprodingridcant, 3, MidpointRounding.AwayFromZero);
                                    //verificam daca ingredientul se gaseste in gestiune sau nu
                                    Decimal oldstoc_subling = vfuvf.GetStocProdus(subprodingrid, gestid);

                                    Decimal newstoc_subling = oldstoc_subling - subprodingridcant;
                                    vfuvf.SetStocProdus(subprodingrid, newstoc_subling, gestid, "Comanda " + comanda_id + "(Reteta la semipreparat " + curingridnume + ")", "BAR", 0m, DateTime.Now, vfu.loggeduserid);
                                }
                                catch (Exception ex)
                                {
                                    // An error on one sub-recipe row is logged and only that row
                                    // is skipped.
                                    mylog.LogMessage("WebMenu.ExtrageConfRetete::ERROR LOADING SMPREP! " + ex.ToString());
                                }
                            }
                            drSubRetete.Close();
                            drSubRetete.Dispose();
                            cmdSubRetete.Dispose();
                        }
                        catch (Exception ex)
                        {
                            // An error on one ingredient is logged and the loop continues with the
                            // next recipe row.
                            mylog.LogMessage("WebMenu.ExtrageConfRetete::ERROR LOADING LINE MP! " + ex.ToString());
                        }
                    }
                    dr.Close();
                    dr.Dispose();
                    cmd2.Dispose();
                }
                //END REteta -----------------------------------------
            }
            catch (Exception ex)
            {
                // Errors after tot_prod is set still return the full line value even though stock
                // may not have been updated.
                mylog.LogMessage("WebMenu::AddProductToOrder" + ex.ToString());
            }

            return tot_prod;
        }
    }
}
