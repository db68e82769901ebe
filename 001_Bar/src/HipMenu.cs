/*
 * Polls a remote ordering API for recent delivery orders and imports each new one into the local
 * Firebird database, then prints it. The flow for each order is: parse the list response, skip
 * orders already stored, create or update the customer, fetch the order details, and insert a
 * closed order (COMENZI). It then inserts a closed fiscal receipt (BON_FISCAL), adds the product
 * lines and deducts stock. JSON is never deserialized: ClearJson flattens each response and the
 * code splits it on marker strings, commas and colons. The order and receipt rows are inserted
 * before any product line because the lines need their returned IDs. All steps share one
 * connection and the two helper objects passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ObneTra;
using FirebirdSql.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Globalization;


namespace Bar
{
    public partial class HipMenu
    {

        /// <summary>
        /// Every command in the class is created from this connection. Nothing here opens or closes
        /// it.
        /// </summary>
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        vflog mylog;
        ObneTra.VFUtils vfuvf;
        VFUtils vfu;
        /// <summary>
        /// Written into the MASA column of every imported order and receipt.
        /// </summary>
        private int masa_id;
        /// <summary>
        /// Read once, in the constructor. When true, AddProductToOrder also deducts recipe
        /// ingredients from stock.
        /// </summary>
        private bool scadeingredientele;
        /// <summary>
        /// Static, so every instance and every poll reuse one HttpClient instead of creating a new
        /// client and socket per request.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();
        private string ApiUrl;

        public HipMenu(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu, ObneTra.VFUtils vfuvf)
        {
            // The order list and each order detail are both posted to this one endpoint. The MESS
            // form field selects the operation.
            ApiUrl = "https://www.hipmenu.ro/main/api";
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfuvf = vfuvf;
            this.mylog = new vflog();
            this.scadeingredientele = vfu.SET_scade_ingredientele_automat();
        }

        /// <summary>
        /// Appends one timestamped line to a per-day file under the log folder. Month and day are
        /// not zero-padded, so month 3, day 7 ends in _3_7.log. File.AppendText throws if the log
        /// folder does not exist.
        /// </summary>
        public void Log(string message)
        {
            System.IO.StreamWriter w = System.IO.File.AppendText("log/HipMenu_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            w.WriteLine(DateTime.Now.ToLongTimeString() + "=> " + message);
            w.Close();
            w.Dispose();
        }

        /// <summary>
        /// Flattens a response so plain string splits can read it. Newlines, carriage returns,
        /// tabs, backslashes and double quotes are removed, so {"oId":"12","price":25.5} becomes
        /// {oId:12,price:25.5}. The later splits cut any value that itself contains a comma or
        /// colon.
        /// </summary>
        string ClearJson(string json)
        {
            return json.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("\t", string.Empty).Replace("\\", string.Empty).Replace("\"", string.Empty).Replace("\\", string.Empty);
        }

        /// <summary>
        /// Removes every &lt;...&gt; span, non-greedily and across newlines, so "Str.
        /// &lt;b&gt;Mare&lt;/b&gt;" becomes "Str. Mare".
        /// </summary>
        string StripTags(string value)
        {
            return Regex.Replace(value, @"<(.|\n)*?>", string.Empty);
        }

        /// <summary>
        /// async void, so callers cannot await it or see its exceptions. Every failure is caught
        /// below and written to mylog, and a failure ends the whole run.
        /// </summary>
        public async void GetLastOrders()
        {
            try
            {
                // The order list request asks for a page size of 20, so each poll sees the twenty
                // most recent orders; those already imported are skipped below.
                var values = new Dictionary<string, string>
                {
                    {"API_TOKEN", vfuvf.HipMenu_ApiToken},{"API_SECRET", vfuvf.HipMenu_ApiSecret},{"MESS", "[{\"module\":\"OrderApi\",\"message\":\"getOrders\",\"parameters\":{ \"pageSize\":20,\"restId\":\"" + vfuvf.HipMenu_RestaurantId + "\"},\"appVer\":\"1.2.0.6\",\"ver\":\"1.0\"}]"}
                };

                // The request is sent as an HTML form with the credentials and the MESS payload as
                // three fields.
                var content = new FormUrlEncodedContent(values);

                // The status of the list response is not checked. A body without "oId:" simply
                // produces no orders.
                var response = await client.PostAsync(ApiUrl, content);

                //According to reply, we need to read the response as json
                string responseString = await response.Content.ReadAsStringAsync();

                string OrderJSon = responseString;
                OrderJSon = ClearJson(OrderJSon);

                // The employee ID is looked up by name and used as ANGAJAT_ID. A negative result
                // stops the run at the check before the order insert.
                int user_angajat = vfuvf.GetIdAngajat("HipMenu");

                // Every piece after the first starts with one order's fields. Piece 0 is the text
                // before the first order and is skipped by starting at 1. With no orders the array
                // has length 1 and the loop does not run.
                string[] orders = OrderJSon.Split(new string[] { "oId:" }, StringSplitOptions.None);


                for (int i = 1; i < orders.Length; i++)
                {
                    // After flattening, each comma-separated piece is a key:value pair such as
                    // price:25.5.
                    string[] fields = orders[i].Split(new char[] { ',' });

                    // These defaults stay in place when a key is absent from the order's fields.
                    string order_id = "0";
                    string rest_order_id = "0";
                    decimal comanda_valoare = 0;

                    string fn = "";
                    string ln = "";
                    string phone = "";
                    string email = "";
                    string bn = "";
                    string strada = "";
                    string sNr = "";
                    string localitate = "";
                    string bloc = "";
                    string cod = "";
                    string apart = "";
                    string floor = "";
                    string oi = "";
                    decimal paidOnline = 0;

                    for (int j = 0; j < fields.Length; j++)
                    {
                        string[] coupdata = fields[j].Split(new char[] { ':' });

                        if (coupdata.Length > 0)
                        {
                            if (coupdata[0] == "restOrderId")
                            {
                                rest_order_id = coupdata[1];
                            }
                            if (coupdata[0] == "univId")
                            {
                                order_id = coupdata[1];
                            }
                            if (coupdata[0] == "price")
                            {
                                // The invariant culture makes "25.50" parse the same on any
                                // machine locale. A failed parse leaves the value at 0.
                                decimal.TryParse(coupdata[1], NumberStyles.Number, CultureInfo.InvariantCulture, out comanda_valoare);
                            }
                            if (coupdata[0] == "fn")
                            {
                                fn = coupdata[1];
                            }
                            if (coupdata[0] == "ln")
                            {
                                ln = coupdata[1];
                            }
                            if (coupdata[0] == "phone")
                            {
                                phone = coupdata[1];
                            }
                            if (coupdata[0] == "email")
                            {
                                email = coupdata[1];
                                // Email is the last field of its enclosing object, so its value
                                // keeps the closing brace, which is removed here.
                                email = email.Replace("}", "");
                            }
                            if (coupdata[0] == "bn")
                            {
                                bn = coupdata[1];
                            }
                            if (coupdata[0] == "street")
                            {
                                strada = coupdata[1];
                            }
                            // When street is the first key of a nested object, the piece reads
                            // like parentKey:{street:Main. The value is then at index 2.
                            if (coupdata.Length > 1 && coupdata[1] == "{street")
                            {
                                strada = coupdata[2];
                            }
                            if (coupdata[0] == "sNr")
                            {
                                sNr = coupdata[1];
                            }
                            if (coupdata[0] == "city")
                            {
                                localitate = coupdata[1];
                            }
                            if (coupdata[0] == "zip")
                            {
                                cod = coupdata[1];
                            }
                            if (coupdata[0] == "ap")
                            {
                                apart = coupdata[1];
                            }
                            if (coupdata[0] == "fl")
                            {
                                floor = coupdata[1];
                            }
                            if (coupdata[0] == "oi")
                            {
                                oi = coupdata[1];
                            }
                            if (coupdata[0] == "paidOnline")
                            {
                                decimal.TryParse(coupdata[1], NumberStyles.Number, CultureInfo.InvariantCulture, out paidOnline);
                            }

                        }
                    }

                    // New customers get the county whose name is "NA".
                    int jud_id = vfuvf.GetJudetIdByName("NA");

                    // This check comes before any write, so the same recent orders can be polled
                    // again and again without being stored twice.
                    if (ComandaExista(order_id))
                    {
                        Log("Comanda: " + order_id + " exista deja.");
                        continue;
                    }

                    // The customer name is "fn ln", or "bn(fn ln)" when a business name is
                    // present, for example "Firm(First Last)". This string is both the lookup key
                    // and the stored NUMEFIRMA.
                    string numeclient = fn + " " + ln;
                    if (bn.Length > 0)
                    {
                        numeclient = bn + "(" + numeclient + ")";
                    }
                    // A positive ID means a customer row with this name already exists.
                    int client_id = vfu.GetIdDistribuitor(numeclient);

                    if (client_id > 0)
                    {
                        Log("Client: " + numeclient + "...DONE - MODIFICARE CLIENT EXISTENT");

                        // The update matches on NUMEFIRMA, so it updates every row carrying that
                        // name. Email is not updated for existing customers.
                        var sql = "UPDATE DISTRIBUITORI SET STRADA=@strada, NUMAR=@numar, BLOC=@bloc, APARTAMENT=@apart, LOCALITATE=@localitate, CODPOSTAL=@cod, TEL=@tel WHERE NUMEFIRMA=@numefirma";

                        FirebirdSql.Data.FirebirdClient.FbCommand myCommand = vfdbcon.CreateCommand();
                        myCommand.CommandText = sql;
                        myCommand.Parameters.AddWithValue("@strada", StripTags(strada));
                        myCommand.Parameters.AddWithValue("@numar", StripTags(sNr));
                        myCommand.Parameters.AddWithValue("@bloc", StripTags(bloc));
                        myCommand.Parameters.AddWithValue("@apart", StripTags(apart));
                        myCommand.Parameters.AddWithValue("@localitate", StripTags(localitate));
                        myCommand.Parameters.AddWithValue("@cod", StripTags(cod));
                        myCommand.Parameters.AddWithValue("@tel", StripTags(phone));
                        myCommand.Parameters.AddWithValue("@numefirma", StripTags(numeclient));
                        myCommand.ExecuteNonQuery();
                        myCommand.Dispose();
                    }
                    else
                    {
                        // The new ID is max(ID)+1. An empty table gives NULL, which becomes 0 and
                        // then 1. A negative maximum is clamped to 0, and a maximum of 41 gives
                        // 42.
                        FirebirdSql.Data.FirebirdClient.FbCommand drmax = vfdbcon.CreateCommand();
                        drmax.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                        IDataReader drm = drmax.ExecuteReader(CommandBehavior.SingleRow);

                        int newdistid = 0;
                        if (drm.Read() && !drm.IsDBNull(0))
                        {
                            newdistid = drm.GetInt32(0);
                        }
                        if (newdistid < 0)
                        {
                            newdistid = 0;
                        }

                        newdistid++;

                        drm.Close();
                        drm.Dispose();

                        Log("Client: " + numeclient + "...Client Nou");

                        // The ID and county are concatenated as integers, while every text value
                        // from the API goes through a parameter. The fixed columns get empty
                        // strings or 'NO', and CARDID is set to 'HipMenu'.
                        var sql = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, TEL, FAX, EMAIL, WEB, IBAN, BANCA, DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT, NOTA_PE_AVIZ,CIF,CARDID) VALUES (" + newdistid + ",@numefirma,@strada,@numar,@bloc,'',@apart,@localitate," + jud_id + ",@cod,'','',@tel,'',@email,'','','','NO','NO','NO',0,'NO','','HipMenu')";

                        FirebirdSql.Data.FirebirdClient.FbCommand myCommand = vfdbcon.CreateCommand();
                        myCommand.CommandText = sql;
                        myCommand.Parameters.AddWithValue("@numefirma", StripTags(numeclient));
                        myCommand.Parameters.AddWithValue("@strada", StripTags(strada));
                        myCommand.Parameters.AddWithValue("@numar", StripTags(sNr));
                        myCommand.Parameters.AddWithValue("@bloc", StripTags(bloc));
                        myCommand.Parameters.AddWithValue("@apart", StripTags(apart));
                        myCommand.Parameters.AddWithValue("@localitate", StripTags(localitate));
                        myCommand.Parameters.AddWithValue("@cod", StripTags(cod));
                        myCommand.Parameters.AddWithValue("@tel", StripTags(phone));
                        myCommand.Parameters.AddWithValue("@email", StripTags(email));
                        myCommand.ExecuteNonQuery();
                        myCommand.Dispose();

                        client_id = newdistid;
                    }

                    // The order is stored with zero net and VAT amounts. Only the gross API price
                    // is filled in.
                    decimal comanda_fara_tva = 0;
                    decimal comanda_doar_tva = 0;

                    // The delivery address is built from the parsed parts. For example, street
                    // Main, number 5, apartment 3, instructions "ring" and phone 07 give "Main 5
                    // Ap: 3 ring Tel: 07 (HipMenu R1)". The city is appended only when bloc is
                    // non-empty.
                    string fullAdresa = strada + " " + sNr;

                    if (bloc!="")
                    {
                        fullAdresa += " Bloc: " + bloc;
                    }
                    if (apart != "")
                    {
                        fullAdresa += " Ap: " + apart;
                    }
                    if (bloc!="")
                    {
                        fullAdresa += " " + localitate;
                    }
                    if (oi != "")
                    {
                        fullAdresa += " " + oi;
                    }

                    if (phone != "")
                    {
                        fullAdresa += " Tel: " + phone;
                    }

                    // The restaurant-side order number is appended so the printed order can be
                    // matched to the platform's order.
                    fullAdresa += " (HipMenu " + rest_order_id + ")";


                    //now add products from bon 
                    var valuesGetOrder = new Dictionary<string, string>
                    {
                        { "API_TOKEN", vfuvf.HipMenu_ApiToken},{"API_SECRET", vfuvf.HipMenu_ApiSecret}, { "MESS", "[{\"module\":\"OrderApi\",\"message\":\"getOrder\",\"parameters\":{ \"restId\":\"" + vfuvf.HipMenu_RestaurantId + "\",\"orderId\":\"" + order_id + "\"},\"appVer\":\"1.2.0.6\",\"ver\":\"1.0\"}]" }
                    };

                    // A second request per order fetches its details by univId, which carry the
                    // product lines.
                    var contentReqOD = new FormUrlEncodedContent(valuesGetOrder);

                    var responseReqOrd = await client.PostAsync(ApiUrl, contentReqOD);
                    // A non-success status throws here. The outer catch then ends the run, so
                    // later orders wait for the next poll, while this order's customer row is
                    // already written.
                    responseReqOrd.EnsureSuccessStatusCode();

                    //According to reply, we need to read the response as json
                    responseString = await responseReqOrd.Content.ReadAsStringAsync();

                    string myJSon = responseString;
                    myJSon = ClearJson(myJSon);

                    // This NR value is exactly what ComandaExista searches for, so it is what
                    // prevents re-import.
                    var numeComandaBar = "HipMenu_" + order_id;

                    // The date is formatted with vfu.dbextradateformat and the amounts with the
                    // invariant culture, and the order is inserted already CLOSE. RETURNING ID
                    // lets ExecuteScalar hand back the new order ID.
                    string SQL = "INSERT INTO COMENZI(NR, ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CLIENT_ID,ADRESA_LIVRARE,POSNR) VALUES (@nr," + user_angajat + ",'" + DateTime.Now.ToString(vfu.dbextradateformat) + "'," + comanda_fara_tva.ToString(CultureInfo.InvariantCulture) + "," + comanda_doar_tva.ToString(CultureInfo.InvariantCulture) + "," + comanda_valoare.ToString(CultureInfo.InvariantCulture) + "," + masa_id + ",'CLOSE'," + client_id + ",@adresa," + vfuvf.posnr + ") RETURNING ID";
                    // This check runs after the customer was written. It returns from the whole
                    // method, so no later order in this poll is imported either.
                    if (user_angajat < 0)
                    {
                        mylog.LogMessage("User HIPMENU not exist!!! " + SQL);
                        return;
                    }
                    FirebirdSql.Data.FirebirdClient.FbCommand MyCommand = vfdbcon.CreateCommand();
                    MyCommand.CommandText = SQL;
                    MyCommand.Parameters.AddWithValue("@nr", numeComandaBar);
                    MyCommand.Parameters.AddWithValue("@adresa", fullAdresa);
                    int comanda_id = (int)MyCommand.ExecuteScalar();
                    MyCommand.Dispose();

                    vfuvf.setTodayInCommand(comanda_id);

                    // The amount paid online goes into the CEC column and the remainder into CASH.
                    // With a total of 50 and 50 paid online, CASH is 0 and CEC is 50. With nothing
                    // paid online, CASH is 50.
                    decimal bf_incasari_numerar = paidOnline;

                    decimal bf_rest = comanda_valoare - paidOnline;

                    // NR is empty, and NOTASUBS carries the restaurant order number. The receipt
                    // uses vfu.posnr, while the order above uses vfuvf.posnr.
                    SQL = "INSERT INTO BON_FISCAL(NR, ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CAMERA,CASH,CARD,CEC,TICHET,PROTOCOL,POSNR,NOTASUBS,PUNCTE,HOTEL,REST,CLIENT_ID) VALUES ('',"
                                      + user_angajat + ",'" + System.DateTime.Now.ToString(vfu.dbextradateformat) + "',0,0," + comanda_valoare.ToString(CultureInfo.InvariantCulture) + "," + masa_id + ",'CLOSE',0," + bf_rest.ToString(CultureInfo.InvariantCulture) + ",0," + bf_incasari_numerar.ToString(CultureInfo.InvariantCulture) + ",0,0," + vfu.posnr + ",@notasubs,0,0,0," + client_id + ") RETURNING ID";

                    FirebirdSql.Data.FirebirdClient.FbCommand MyCommandBF = vfdbcon.CreateCommand();
                    MyCommandBF.CommandText = SQL;
                    MyCommandBF.Parameters.AddWithValue("@notasubs", "HipMenu " + rest_order_id);
                    int bf_id = (int)MyCommandBF.ExecuteScalar();
                    MyCommandBF.Dispose();


                    decimal comanda_valoare_ingrds = 0;

                    // The product list lies between "dinerSel:" and "history:" in the flattened
                    // details. Without the first marker, ordersData stays empty, no lines are
                    // added, and the whole order value falls to the extra line below.
                    string[] productsSplited = myJSon.Split(new string[] { "dinerSel:" }, StringSplitOptions.None);
                    

                    string ordersData = "";
                    if (productsSplited.Length > 1)
                    {
                        ordersData = productsSplited[1].Split(new string[] { "history:" }, StringSplitOptions.None)[0];
                    }

                    // Removing every bracket and brace turns the nested product data into one flat
                    // run of key:value pairs.
                    ordersData = ordersData.Replace("[", "");
                    ordersData = ordersData.Replace("]", "");
                    ordersData = ordersData.Replace("{", "");
                    ordersData = ordersData.Replace("}", "");


                    string[] coupdata2 = ordersData.Split(new char[] { ',' });

                    // These hold the product currently being read. A product is written when a
                    // later "id" key with a positive integer value appears after an item has been
                    // seen, so each id closes the previous product.
                    decimal cant = 0;
                    string item_id = "";
                    string prod_id = "";
                    string prod_obs = "";
                    bool parsezPrdObs = false;

                    for (int j = 0; j < coupdata2.Length; j++)
                    {
                        string[] coupdata3 = coupdata2[j].Split(new char[] { ':' });

                        if (coupdata3.Length > 0)
                        {
                            if (coupdata3[0].Trim() == "id")
                            {
                                int new_id_to_check = 0;
                                // A non-numeric id parses to 0 and does not close a product.
                                int.TryParse(coupdata3[1],out new_id_to_check);
                                if ( new_id_to_check > 0 && prod_id != "")
                                {
                                    //add product to order
                                    comanda_valoare_ingrds += AddProductToOrder(comanda_id, bf_id, prod_id, cant, prod_obs);

                                    prod_id = "";
                                    prod_obs = "";
                                    cant = 0;
                                    parsezPrdObs = false;
                                }
                            }

                            if (coupdata3[0].Trim() == "item")
                            {
                                prod_id = coupdata3[1].Trim();
                            }

                            if (coupdata3[0].Trim() == "qty")
                            {
                                // Unlike the price parses above, this one uses the current thread
                                // culture.
                                decimal.TryParse(coupdata3[1], out cant);
                            }

                            if (coupdata3[0].Trim() == "osSel")
                            {
                                // After osSel, every "name" value is collected as an observation
                                // for the current product until the product is written.
                                parsezPrdObs = true;
                            }

                            if (coupdata3[0].Trim() == "name" & parsezPrdObs)
                            {
                                prod_obs += coupdata3[1].Trim() + " ";
                            }
                        }
                    }


                    // The last product has no following id to close it, so it is written here.
                    if (prod_id != "")
                    {
                        //add last product to order
                        comanda_valoare_ingrds += AddProductToOrder(comanda_id, bf_id, prod_id, cant, prod_obs);

                        prod_id = "";
                        prod_obs = "";
                        cant = 0;
                        parsezPrdObs = false;
                    }

                    // Lines are valued at local prices, and unmatched products count 0. If their
                    // sum is below the API total, the difference goes on the receipt as one extra
                    // line. A total of 60 with lines of 45 adds 15. A sum equal to or above the
                    // total adds nothing.
                    if (comanda_valoare_ingrds < comanda_valoare)
                    {
                        decimal pretbrutext = comanda_valoare - comanda_valoare_ingrds;

                        AddExtraProductToBf(bf_id, pretbrutext);
                    }

                    // The order and then the receipt are printed for every imported order, inside
                    // the loop.
                    ComandaPrinter cp = new ComandaPrinter(vfdbcon, vfuvf);
                    cp.PrintDocument(comanda_id);

                    ObneTra.BFPrinterN bfp = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
                    bfp.PrintBonFiscal(bf_id);
                }
            }
            catch (Exception ex)
            {
                // Orders stored before the failure remain, and ComandaExista skips them on the
                // next poll.
                mylog.LogMessage("HipMenu::GetLastOrders" + ex.ToString());
            }

        }

        /// <summary>
        /// Maps an API item ID to a local product through the observation text "hip." plus the ID.
        /// It then writes a line to both the order and the receipt at the local gross price and
        /// deducts stock, plus recipe ingredients when enabled. It returns price times quantity for
        /// the caller's total. The result is 0 when the product is not found or an error occurs
        /// before that value is set.
        /// </summary>
        decimal AddProductToOrder(int comanda_id, int bf_id, string hip_prodid, decimal cur_cant, string cur_prod_obs)
        {
            decimal retValue = 0;
            try
            {
                string prod_id = "";

                // Item 123 is looked up as "hip.123". An empty result means no local product
                // carries that observation.
                prod_id = vfuvf.GetProdusByObs("hip." + hip_prodid);

                if (prod_id == "")
                {
                    Log("Produs negasit: \"" + hip_prodid + "\"");
                    return 0;
                }

                string prod_name = vfuvf.GetNumeProdus(prod_id);
                int cur_tva = vfuvf.GetTvaId4Produs(prod_id);

                decimal pret_brut = vfu.GetPretBrutProdus(prod_id);

                String SQLi = "";

                // The stored price is the local gross unit price, not a price from the API. The
                // net and VAT columns are 0, and BRUT_ORIG repeats the gross price.
                SQLi = "INSERT INTO COMENZI_PROD(COMANDA_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,CANT_ACHITAT,PRODUCTIE,OBS,DISC_SUT,DISC_VAL,BRUT_ORIG) VALUES ("
                                       + comanda_id + ",@prodid,@produs," + cur_cant.ToString(CultureInfo.InvariantCulture) + "," + cur_tva + ",0,0," + pret_brut.ToString(CultureInfo.InvariantCulture) + ",0,0,@obs,0,0," + pret_brut.ToString(CultureInfo.InvariantCulture) + ")";

                FirebirdSql.Data.FirebirdClient.FbCommand myCommand = vfdbcon.CreateCommand();
                myCommand.CommandText = SQLi;
                myCommand.Parameters.AddWithValue("@prodid", prod_id);
                myCommand.Parameters.AddWithValue("@produs", prod_name);
                myCommand.Parameters.AddWithValue("@obs", cur_prod_obs);
                myCommand.ExecuteNonQuery();
                myCommand.Dispose();

                SQLi = "INSERT INTO BON_FISCAL_PROD(BON_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DISCOUNT,VALOARE_FARA_DISCOUNT,VALOARE_DISCOUNT) VALUES ("
                                       + bf_id + ",@prodid,@produs," + cur_cant.ToString(CultureInfo.InvariantCulture) + "," + cur_tva + ",0,0," + pret_brut.ToString(CultureInfo.InvariantCulture) + ",0," + pret_brut.ToString(CultureInfo.InvariantCulture) + ",0)";
                FirebirdSql.Data.FirebirdClient.FbCommand myCommand2 = vfdbcon.CreateCommand();
                myCommand2.CommandText = SQLi;
                myCommand2.Parameters.AddWithValue("@prodid", prod_id);
                myCommand2.Parameters.AddWithValue("@produs", prod_name);
                myCommand2.ExecuteNonQuery();
                myCommand2.Dispose();

                // A price of 12.50 and a quantity of 2 return 25.00, which the caller adds to its
                // line total.
                retValue = pret_brut * cur_cant;

                // Stock is kept in the default management unit. When mono_gestiune is set, the
                // unit is derived from the product category's group instead.
                int iGestCateg = vfu.def_gest;
                if (vfu.mono_gestiune)
                {
                    iGestCateg = vfu.GetGestCatGrup(vfu.GetCatProdus(prod_id));
                }

                // This is a read-then-write decrement: a stock of 10 minus a quantity of 2 is
                // stored as 8. Nothing stops the result from going negative.
                decimal cur_stoc = vfuvf.GetStocProdus(prod_id, iGestCateg) - cur_cant;

                vfuvf.SetStocProdus(prod_id, cur_stoc, iGestCateg, "Comanda " + comanda_id + "(HipMenu)", "BAR", pret_brut, DateTime.Now, vfu.loggeduserid);


                // Each recipe row gives an ingredient and its amount per unit of the product. That
                // amount is multiplied by the ordered quantity and deducted.
                if (scadeingredientele)
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand myCommand3 = vfdbcon.CreateCommand();
                    myCommand3.CommandText = "SELECT R.INGRID,R.CANT,R.UM,P.NUME FROM RETETE R JOIN PRODUSE P ON R.INGRID=P.ID WHERE R.PRODID=@prodid";
                    myCommand3.Parameters.AddWithValue("@prodid", prod_id);
                    IDataReader DataRead3;
                    DataRead3 = myCommand3.ExecuteReader();
                    while (DataRead3.Read())
                    {
                        // A failing recipe row is logged and skipped, so the remaining ingredients
                        // are still deducted.
                        try
                        {
                            String smp_id = "";
                            decimal smp_cant = 0;
                            int smp_um = 0;
                            String smp_nume = "";

                            if (!DataRead3.IsDBNull(0)) { smp_id = DataRead3.GetString(0); };
                            if (!DataRead3.IsDBNull(1)) { smp_cant = DataRead3.GetDecimal(1); };
                            if (!DataRead3.IsDBNull(2)) { smp_um = DataRead3.GetInt32(2); };
                            if (!DataRead3.IsDBNull(3)) { smp_nume = DataRead3.GetString(3); };

                            // Rounded to 3 decimals, away from zero, so 0.0125 times 3 = 0.0375
                            // becomes 0.038.
                            smp_cant = cur_cant * smp_cant;
                            smp_cant = Math.Round(smp_cant, 3, MidpointRounding.AwayFromZero);

                            decimal stocmprep = vfuvf.GetStocProdus(smp_id, iGestCateg) - smp_cant;
                            vfuvf.SetStocProdus(smp_id, stocmprep, iGestCateg, "Comanda " + comanda_id + "(Reteta la preparat " + prod_name + ")", "BAR", 0, System.DateTime.Now, vfu.loggeduserid);

                            //baut un sql sa vad daca are si el un smp la randul lui ...vai! cat mai trb parcurs recursiv!
                            FirebirdSql.Data.FirebirdClient.FbCommand rmp_tr = vfdbcon.CreateCommand();
                            // Each ingredient's own recipe is scaled by the already scaled
                            // ingredient quantity. Only these two levels are walked, and deeper
                            // recipe levels are not deducted.
                            rmp_tr.CommandText = "SELECT INGRID,CANT,UM FROM RETETE WHERE PRODID=@prodid";
                            rmp_tr.Parameters.AddWithValue("@prodid", smp_id);
                            IDataReader rmp;
                            rmp = rmp_tr.ExecuteReader();
                            while (rmp.Read())
                            {
                                try
                                {
                                    String semiprod_id_tr = "";
                                    decimal cant_tr = 0;
                                    int um_tr = 0;

                                    if (!rmp.IsDBNull(0)) { semiprod_id_tr = rmp.GetString(0); };
                                    if (!rmp.IsDBNull(1)) { cant_tr = rmp.GetDecimal(1); };
                                    if (!rmp.IsDBNull(2)) { um_tr = rmp.GetInt32(2); };

                                    cant_tr = smp_cant * cant_tr;
                                    // For example, 0.038 times 0.5 = 0.019, which needs no further
                                    // rounding at 3 decimals.
                                    cant_tr = Math.Round(cant_tr, 3, MidpointRounding.AwayFromZero);

                                    decimal stocsim = vfuvf.GetStocProdus(semiprod_id_tr, iGestCateg) - cant_tr;
                                    vfuvf.SetStocProdus(semiprod_id_tr, stocsim, iGestCateg, "Comanda " + comanda_id + "(Reteta la semipreparat " + smp_nume + ")", "BAR", 0, System.DateTime.Now, vfu.loggeduserid);
                                }
                                catch (Exception ex)
                                {
                                    mylog.LogMessage("MASADET.ExtrageConfRetete::ERROR LOADING SMPREP! " + ex.ToString());
                                }
                            }
                            rmp.Close();
                            rmp.Dispose();
                            rmp_tr.Dispose();

                        }
                        catch (Exception ex)
                        {
                            mylog.LogMessage("MASADET.ExtrageConfRetete::ERROR LOADING LINE MP! " + ex.ToString());
                        }

                    }

                    DataRead3.Close();
                    DataRead3.Dispose();
                    myCommand3.Dispose();

                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("HipMenu::AddProductToOrder" + ex.ToString());
            }

            return retValue;
        }

        /// <summary>
        /// Adds one line with quantity 1 of the product whose observation is "hip.EXTRA", to the
        /// receipt only and not to the order. Its price is the given amount, and that product's
        /// stock drops by 1. If no such product exists, only a log line is written.
        /// </summary>
        void AddExtraProductToBf(int bf_id, decimal pret_brut)
        {
            try
            {
                string prod_id = "";

                prod_id = vfuvf.GetProdusByObs("hip.EXTRA");

                if (prod_id == "")
                {
                    Log("Produs negasit: hip.EXTRA");
                    return;
                }

                string prod_name = vfuvf.GetNumeProdus(prod_id);
                int cur_tva = vfuvf.GetTvaId4Produs(prod_id);

                string SQLi = "";

                SQLi = "INSERT INTO BON_FISCAL_PROD(BON_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DISCOUNT,VALOARE_FARA_DISCOUNT,VALOARE_DISCOUNT) VALUES ("
                                       + bf_id + ",@prodid,@produs,1," + cur_tva + ",0,0," + pret_brut.ToString(CultureInfo.InvariantCulture) + ",0," + pret_brut.ToString(CultureInfo.InvariantCulture) + ",0)";
                FirebirdSql.Data.FirebirdClient.FbCommand myCommand2 = vfdbcon.CreateCommand();
                myCommand2.CommandText = SQLi;
                myCommand2.Parameters.AddWithValue("@prodid", prod_id);
                myCommand2.Parameters.AddWithValue("@produs", prod_name);
                myCommand2.ExecuteNonQuery();
                myCommand2.Dispose();


                int iGestCateg = vfu.def_gest;
                if (vfu.mono_gestiune)
                {
                    iGestCateg = vfu.GetGestCatGrup(vfu.GetCatProdus(prod_id));
                }

                decimal cur_stoc = vfuvf.GetStocProdus(prod_id, iGestCateg) - 1;

                vfuvf.SetStocProdus(prod_id, cur_stoc, iGestCateg, "BF-EXTRA " + bf_id + "(HipMenu)", "BAR", pret_brut, DateTime.Now, vfu.loggeduserid);

            }
            catch (Exception ex)
            {
                mylog.LogMessage("HipMenu::AddExtraProductToBf" + ex.ToString());
            }
        }

        /// <summary>
        /// Reports whether an order with NR "HipMenu_" plus the given ID is already stored. A
        /// database error is logged and returns false, so the caller then imports the order.
        /// </summary>
        bool ComandaExista(string id_comanda)
        {
            bool retValue = false;

            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand mqcmd = vfdbcon.CreateCommand();
                mqcmd.CommandText = "SELECT ID FROM COMENZI WHERE NR=@nr";
                mqcmd.Parameters.AddWithValue("@nr", "HipMenu_" + id_comanda);
                IDataReader drm = mqcmd.ExecuteReader(CommandBehavior.SingleRow);
                if (drm.Read() && !drm.IsDBNull(0))
                {
                    retValue = true;
                }

                drm.Close();
                drm.Dispose();
                mqcmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("HipMenu::ComandaExista" + ex.ToString());
            }
            return retValue;
        }
    }
}
