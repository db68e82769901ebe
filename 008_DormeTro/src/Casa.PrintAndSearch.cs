/*
 * Runs the till's scan-and-sell cycle on the Casa form. CautaBarcode takes each code from the
 * search box and handles it in order as a cloud receipt import, a rental return, a scale code, a
 * client card or a product, filling the cart, the client fields and the discount box. PrintBon
 * then needs SaveBon to return "BF_OK" before it writes the payment split, prints an optional
 * return list, adds loyalty points, sends the receipt to the fiscal printer and resets the form
 * through BonNou. The card and payment fields set by one method are read by the other. timer1
 * drives the clock, scale polling, display scrolling and the one-time alert and terminal setup,
 * and AddSqlParam binds the named SQL parameters.
 */
using System;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.IO.Ports;
using System.IO;
using System.Net.Sockets;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Diagnostics;
using System.Media;
using System.Data;

using Microsoft.Win32;


namespace DormeTro
{
	public partial class Casa : Form
	{

        // imprimare bon fiscal
        public void PrintBon()
        {
            // Any exception below is logged and shown to the cashier, because a failure partway
            // through can leave the receipt saved and paid but not printed.
            try
            {
                // Filled only when vfu.log_all is set, and appended to the final status label.
                string log = "";

                // DoEvents lets the label repaint before the blocking save and print calls.
                lbl_prodcur_name.Text = "TIPARIRE BON FISCAL...";
                Application.DoEvents();
                

                // A zero total passes and gives a zero-value receipt; only a negative total is
                // refused.
                if (total_plata >=0)
                {
                    // If SaveBon returns anything other than "BF_OK", nothing below is printed or
                    // reset, but the code after this block still sets the label to "OK", hides the
                    // discount box and opens the drawer.
                    if (SaveBon() == "BF_OK")
                    {
                        // Start and Stop bracket the print work, and GetElapsedTimeSecs reads the
                        // result in the log line further down.
                        if (vfu.log_all)
                            Start();
                        // Non-cash payments are summed and the rest of the total is due in cash.
                        // Example: total 100, card 60, voucher 10, others 0, gives platacash 70
                        // and pnumerar 30. An entered cash amount of 20 is raised to 30, while 50
                        // stays 50.
                        decimal platacash = plata_cec + plata_card + plata_tichet + plata_protocol;
                        decimal pnumerar = total_plata - platacash;
                        if (pnumerar>plata_numerar)
                        {
                            plata_numerar = pnumerar;
                        }
                        // On a zero total the cash and change fields are forced to 0, whatever was
                        // typed.
                        if (total_plata == 0)
                        {
                            plata_numerar = 0;
                            rest = 0;
                        }
                        ObneTra.BFPrinterN mypr = new ObneTra.BFPrinterN(vfdbcon, vfu);
                        // && binds tighter than ||, so this reads as (RegisteredVersion and
                        // ThisVersionCan_Sell) or the serial equals that literal.
                        if (vfu.RegisteredVersion && vfu.ThisVersionCan_Sell || vfu.BF_casa_sn == "0000000000")
                        {
                            IDbCommand dbc = vfdbcon.CreateCommand();
                            // The CASH column gets pnumerar, the computed remainder, not
                            // plata_numerar as entered, and REST gets the rest field as it stands.
                            dbc.CommandText = "UPDATE BON_FISCAL SET CASH=" + pnumerar + ",CARD=" + plata_card + ",CEC=" + plata_cec + ",TICHET=" + plata_tichet + ",PROTOCOL=" + plata_protocol +",REST="+rest+ " WHERE ID="+bon_id;
                            dbc.ExecuteNonQuery();
                            dbc.Dispose();

                            // For receipts that vfu.BonRetur accepts, a return list is printed,
                            // and any file name it returns is passed to an external program.
                            if (vfu.BonRetur(bon_id))
                            {
                                ObneTra.BF_ReturnPrinter brp = new ObneTra.BF_ReturnPrinter(vfdbcon, vfu);
                                string asfilename = brp.PrintBFList(bon_id);
                                if (asfilename != "")
                                {
                                    Process.Start("RalvoRo.exe", asfilename);

                                }

                            }

                            //adaugare bon fidelitate
                            if (fid_shopid != "" && fid_plid != "" && selected_client > -1 && valoare_punct_fid > 0)
                            {
                                
                                // Points are the total divided by the point value, rounded half
                                // away from zero. Example: total 125 and value 10 give 12.5, which
                                // becomes 13 points.
                                int new_points= (int)Math.Round((total_plata / valoare_punct_fid), MidpointRounding.AwayFromZero);

                                dbc = vfdbcon.CreateCommand();
                                // The new loyalty row ID is max(ID)+1, so an empty table starts at
                                // 1.
                                dbc.CommandText = "SELECT max(ID) FROM FIDELIZARE";
                                IDataReader dbr = dbc.ExecuteReader(CommandBehavior.SingleRow);
                                int nid = 0;
                                if (dbr.Read() && !dbr.IsDBNull(0))
                                {
                                    nid = dbr.GetInt32(0);
                                }
                                int new_id = nid + 1;
                                dbr.Close(); dbr.Dispose(); dbc.Dispose();
                                int current_total = 0;
                                dbc = vfdbcon.CreateCommand();
                                // Only the first row is read, so the running total comes from the
                                // card's newest entry by DATA_ADD, and a card with no rows starts
                                // from 0.
                                dbc.CommandText = "SELECT PUNCTETOTAL FROM FIDELIZARE WHERE CARDID=@cardid ORDER BY DATA_ADD DESC";
                                AddSqlParam(dbc, "@cardid", selected_client_card);
                                dbr = dbc.ExecuteReader();
                                if (dbr.Read() && !dbr.IsDBNull(0))
                                {
                                    current_total = dbr.GetInt32(0);
                                }
                                dbr.Close();
                                dbr.Dispose();
                                dbc.Dispose();
                                current_total += new_points;

                                dbc = vfdbcon.CreateCommand();
                                // The row stores the points earned and the new running total, the
                                // receipt number as text, the employee and a timestamp in
                                // vfu.dbextradateformat. The department fields are fixed empty or
                                // 0 and the note is always 'POS'.
                                dbc.CommandText = "INSERT INTO FIDELIZARE(ID, CARDID, SHOPID, PLUCRUID,DEPID,DEPNUME, CLIENTID, CLIENTNUME, PUNCTEPRIMITE, PUNCTETOTAL, NRBON, VALOARE_BON, ANGAJAT_ID, ANGAJATNUME, DATA_ADD, NOTA) "
                                    + "VALUES (" + new_id + ",@cardid,@shopid,'',0,'',"+selected_client+",@clientnume," + new_points + "," + current_total + ",'" + bon_id + "'," + total_plata + "," + vfu.loggeduserid + ",@angajatnume,'" + System.DateTime.Now.ToString(vfu.dbextradateformat) + "','POS')";
                                AddSqlParam(dbc, "@cardid", selected_client_card);
                                AddSqlParam(dbc, "@shopid", fid_shopid);
                                AddSqlParam(dbc, "@clientnume", selected_client_name);
                                AddSqlParam(dbc, "@angajatnume", vfu.loggedusername);
                                dbc.ExecuteNonQuery(); dbc.Dispose();
                            }

                            // Receipts with any protocol amount are saved and their payments
                            // written, but they are not sent to the fiscal printer.
                            if (plata_protocol == 0)
                            {
                                // The outer loop runs once, because done is set right after the
                                // first attempt.
                                bool done = false;
                                while (done == false)
                                {
                                    string retp = mypr.PrintBonFiscal(this.bon_id);
                                    // A failed print is offered again only when vfu.CasaModelNou
                                    // is set and the cashier answers Yes. On other models a
                                    // non-"OK" result ends the loop with no prompt.
                                    while (retp != "OK" && (vfu.CasaModelNou && MessageBox.Show("Eroare tiparire bof fiscal " + this.bon_id + ". Doriti retrimiterea bonului catre casa?\n\n" + retp, "Eroare BF!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                                    {
                                        retp = mypr.PrintBonFiscal(this.bon_id);
                                    }
                                    done = true;
                                }

                            }
                        }
                        else
                            MessageBox.Show("Tiparirea bonului fiscal este posibil doar din versiunea inregistrata!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        if (vfu.log_all)
                        {
                            Stop();
                            // The log line holds the receipt id, the running_time value and the
                            // elapsed seconds measured since Start.
                            log = "BF." + bon_id + " S:" + running_time + "sec P:" + GetElapsedTimeSecs() + "sec";
                            mylog.LogMessage(log);
                        }

                        // The form is reset for the next sale, and the search box is focused and
                        // selected so the next scan replaces its text.
                        BonNou(true,false);
                        SetTabPage(1);
                        box_cecaut.Focus();
                        box_cecaut.SelectAll();
                    }
                }
                else
                    MessageBox.Show("Totalul trebue sa fie valore pozitiva!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                // Reached on every path that does not throw, including a negative total or a
                // failed save.
                if (vfu.log_all)
                    lbl_prodcur_name.Text = "OK " + log;
                else
                    lbl_prodcur_name.Text = "OK";

                ShowDiscountBox(false);

                // The cash drawer is opened only when a drawer model is configured.
                if (model_sertar != "") DeschideSertar();
            }
            catch(Exception ex)
            {
                // The full exception goes to the log, and the cashier sees only the message text.
                mylog.LogMessage("Casa::PrintBon()" + ex.ToString());
                MessageBox.Show("Eroare tiparire bon fiscal " + this.bon_id + "!\n\n" + ex.Message, "Eroare BF!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            
        }

        /// <summary>
        /// Creates the parameter through the command itself, so it matches the command's provider.
        /// A null value is replaced by an empty string, and names carry the "@" prefix used in the
        /// SQL text.
        /// </summary>
        private static void AddSqlParam(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter par = cmd.CreateParameter();
            par.ParameterName = name;
            par.Value = value ?? string.Empty;
            cmd.Parameters.Add(par);
        }

        /// <summary>
        /// Prints an amount through BFPrinterN.PrintFondRulment and passes negatives through
        /// unchanged. Zero or negative amounts are refused with a message, and the licence test is
        /// the same one PrintBon uses. Only the exact result "FAILED" is treated as an error.
        /// </summary>
        private void AddFondRulment(decimal valrul, bool negatives)
		{
            if(valrul>0)
            {
                ObneTra.BFPrinterN mypr = new ObneTra.BFPrinterN(vfdbcon, vfu);
                if (vfu.RegisteredVersion && vfu.ThisVersionCan_Sell || vfu.BF_casa_sn=="0000000000")
                {
                    if (mypr.PrintFondRulment(valrul,negatives) == "FAILED")
                    {
                        MessageBox.Show("Eroare tiparire bon fiscal!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
                else
                { 
                    MessageBox.Show("Tiparirea bonului fiscal este posibil doar din versiunea inregistrata!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            else
                MessageBox.Show("Fondul rulment trebue sa fie valore pozitiva!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Copies the lines of receipt bon2import into the current cart, then closes that receipt.
        /// The number label shows the current bon_id, not bon2import, padded by vfu.AddZeros to the
        /// configured length.
        /// </summary>
        private void LoadBon(int bon2import)
        {
            lbl_nr.Text = vfu.AddZeros(this.bon_id.ToString(),vfu.SET_nr_length());
            try
            {
                // Cleared while lines are added and set again just before CalculPretTotal, so the
                // totals are recomputed once at the end.
                CanRecalculate = false;
                
                IDbCommand dbcom = vfdbcon.CreateCommand();
                string sql = "SELECT PRODID, CANT,VALOARE_CU_TVA FROM BON_FISCAL_PROD WHERE BON_ID="+bon2import;
                dbcom.CommandText = sql;
                IDataReader dbr = dbcom.ExecuteReader();
                while (dbr.Read())
                {
                    string prod_id = dbr.GetString(0);
                    decimal cant = dbr.GetDecimal(1);
                    // Quantity is rounded to 3 decimals and value to 2, half away from zero.
                    // Example: 1.2345 becomes 1.235 and 12.345 becomes 12.35.
                    cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                    decimal tva_value = dbr.GetDecimal(2);
                    tva_value = Math.Round(tva_value, 2, MidpointRounding.AwayFromZero);
                    // The stored VAT-inclusive line value is passed as the price argument.
                    frmTabBon.AddToCart(prod_id, cant, tva_value,true);
                }//while read
                dbr.Close();
                dbr.Dispose();
                dbcom.Dispose();
                CanRecalculate = true;
                frmTabBon.CalculPretTotal();
                /// marcam comanda ca fiind imprimata
                dbcom = vfdbcon.CreateCommand();
                // The source receipt is set to CLOSED and gets a note with the user and the time
                // in vfu.fullclientdateformat.
                dbcom.CommandText = "UPDATE BON_FISCAL SET STATUS='CLOSED', NOTASUBS=@nota WHERE ID=" + bon2import;
                AddSqlParam(dbcom, "@nota", "TRANSFERAT PE BF. de " + vfu.loggedusername + " la " + DateTime.Now.ToString(vfu.fullclientdateformat));
                dbcom.ExecuteNonQuery();
                dbcom.Dispose();
            }
            catch (Exception ex)
            { mylog.LogMessage("Casa::LoadAFP()" + ex.ToString()); }
        }

        /// <summary>
        /// Searches only when the box holds at least 3 characters, then shows the results on tab 2.
        /// Focus goes back to the search box, and any selection collapses to the end so further
        /// typing adds to the query.
        /// </summary>
        public void CautaProdus()
        {
            string sqlbox = box_cecaut.Text;
            if (sqlbox.Length >= 3)
            {
                frmTabArticole.BuildTable_Produse(sqlbox);
                SetTabPage(2);

                box_cecaut.Focus();
                if (box_cecaut.SelectionLength > 0)
                    box_cecaut.SelectionStart = box_cecaut.Text.Length;
            }
        }


        /// <summary>
        /// Imports a receipt by code. The raw response from s2c.getBfData is appended to
        /// log/cloudBf/bf_&lt;code&gt;.log under vfu.root_path, and the XML is then streamed into
        /// cart lines. Products not found by name are created first.
        /// </summary>
        private void ImportBfCloud(string cecaut)
        {
            try
            {
                // The default unit, VAT rate, VAT value and product group are read once and reused
                // for every product created in this import.
                int id_um_buc = vfu.GetIdUMBuc();
                int tva_id = vfu.SET_DEFAUL_TVA();
                decimal tva_value = vfu.GetValueTva(tva_id);
                int grupprod_id = vfu.SET_DEFAUL_GRUP();

                string respbf = s2c.getBfData(cecaut);

                if (!Directory.Exists(vfu.root_path + "/log"))
                    Directory.CreateDirectory(vfu.root_path + "/log");
                if (!Directory.Exists(vfu.root_path + "/log/cloudBf"))
                    Directory.CreateDirectory(vfu.root_path + "/log/cloudBf");

                StreamWriter logsw = File.AppendText(vfu.root_path + "/log/cloudBf/bf_" + cecaut + ".log");
                logsw.WriteLine(respbf);
                logsw.Close();
                logsw.Dispose();


                // Parse and database errors are caught here and logged with the code. Lines added
                // to the cart before the error stay there.
                try
                { 

                string prod_nume = "";
                decimal pret = 0;
                decimal cant = 0;
                // True between the start and end of a pozitii element, so only "total" elements
                // inside it commit a line.
                bool in_pozitii = false;

                using (XmlReader reader = XmlReader.Create(new StringReader(respbf)))
                {
                    reader.MoveToContent();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "pozitii")
                            in_pozitii = false;
                        if (reader.NodeType == XmlNodeType.Element)
                        {

                            if (reader.Name == "pozitii")
                                in_pozitii = true;

                            // Each pozitie clears the name, quantity and price, so one position's
                            // values cannot carry into the next.
                            if (reader.Name == "pozitie")
                            {
                                prod_nume = "";
                                pret = 0;
                                cant = 0;
                            }
                            // Read moves to the child text node, whose Value is the element text.
                            // An empty element moves to its end tag and yields an empty value.
                            if (reader.Name == "serviciu" && reader.Read())
                            {
                                    prod_nume = reader.Value;
                            }
                            if (reader.Name == "cantitate" && reader.Read())
                            {
                                    // TryParse uses the current culture, and a failed parse leaves
                                    // 0.
                                    Decimal.TryParse(reader.Value, out cant);
                            }
                            if (reader.Name == "pret" && reader.Read())
                            {
                                Decimal.TryParse(reader.Value, out pret);
                            }

                            // The line is committed when "total" is met, so serviciu, cantitate
                            // and pret must come before it within the position.
                            if (reader.Name == "total"  )
                            {
                                if (in_pozitii == true)
                                {
                                    string prod_id = vfu.GetProdusbyName(prod_nume);
                                    if (prod_id == "")
                                    {
                                        IDbCommand dbc = vfdbcon.CreateCommand();
                                        dbc.CommandText = "SELECT max(IDM) FROM PRODUSE";
                                        IDataReader dbr = dbc.ExecuteReader(CommandBehavior.SingleRow);
                                        int nid = 0;
                                        if (dbr.Read() && !dbr.IsDBNull(0))
                                        {
                                            nid = dbr.GetInt32(0);
                                        }
                                        // The new product's IDM is max(IDM)+1, or 1 when the table
                                        // is empty.
                                        int new_id = nid + 1;
                                        dbr.Close(); dbr.Dispose(); dbc.Dispose();

                                        // The gross price from the XML is turned into a net price
                                        // using the default VAT value.
                                        decimal pret_net = vfu.CALC_GetNetValueFromBrut(pret, tva_value);

                                        // prod_id is empty at this point, and the product code
                                        // comes from vfu.CheckCodProdus with the new IDM.
                                        prod_id = vfu.CheckCodProdus(prod_id, new_id);

                                        dbc = vfdbcon.CreateCommand();
                                        // The created product has PRET net, BRUT gross, stock 0,
                                        // status OK, type 'CLOUD BF', the default group, VAT and
                                        // unit, and 1 unit.
                                        dbc.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,TVA_ID,BRUT,PRODTYPE,VOLUM,DESCRIERE,VALOARE,UNITATI,DISCOUNT) " +
                                            "VALUES ('" + new_id + "',@prodid,@prodnume," + grupprod_id + ",0," + pret_net + "," + id_um_buc + ",0,'OK',''"+","+tva_id+","+pret+",'CLOUD BF',0,'',0,1,0)";
                                        AddSqlParam(dbc, "@prodid", prod_id);
                                        AddSqlParam(dbc, "@prodnume", prod_nume);
                                        dbc.ExecuteNonQuery(); dbc.Dispose();
                                    }
                                    // The cart gets the XML quantity and the gross price.
                                    frmTabBon.AddToCart(prod_id, cant, pret, true);
                                }
                            }
                        }
                    }

                        reader.Close();
                        reader.Dispose();

                    }
                }
                catch (Exception cex)
                {
                    mylog.LogMessage("Casa:GetBF-OL: "+cecaut+" "+cex.ToString());
                }

            }
            catch (Exception ex)
            { mylog.LogMessage("Casa::ImportBfCloud"+ex.ToString()); }
        }
        /// <summary>
        /// Handles one scanned or typed code in this order: equivalent-code mapping, cloud import
        /// mode, rental return, "99" scale rewrite, scale code, client card, then product.
        /// </summary>
        private void CautaBarcode(string cecaut)
        {
            //verifcam daca e in tabela cod_lemn
            string cecaut_echivalent = vfu.GetBarcodeEchivalent(cecaut);
            // When vfu.GetBarcodeEchivalent maps the code to another one, the mapped code is shown
            // in the box and used from here on.
            if (cecaut != cecaut_echivalent)
            {
                cecaut = cecaut_echivalent;
                box_cecaut.Text = cecaut;
            }

            // Codes of one or two characters do nothing except clear the box at the end.
            if (cecaut.Length > 2)
            {
                // Import mode lasts for one code and is turned off right after the import.
                if (import_bf_cloud)
                {
                    ImportBfCloud(cecaut);
                    SetImportBfCloudMode(false);
                    box_cecaut.Text = "";
                }
                else
                {
                    // The first two characters select the rental and scale branches below.
                    string cod_prefix = cecaut.Substring(0, 2);
                    //mod inchiriat
                    if (cod_prefix == vfu.codinchiriabil && vfu.codinchiriabil != "0")
                    {
                        //gasim produsul id
                        string product_id = vfu.GetProductByBarcode(cecaut, false);
                        //gasim ultima inchiriere a produsului
                        IDbCommand dbc = vfdbcon.CreateCommand();
                        // Only the newest rental of the product by start date is checked.
                        dbc.CommandText = "SELECT FIRST 1 ID,DATA_START,DATA_STOP FROM INCHIRIERI WHERE PROD_ID=@prodid ORDER BY DATA_START DESC";
                        AddSqlParam(dbc, "@prodid", product_id);
                        IDataReader dbr = dbc.ExecuteReader(CommandBehavior.SingleRow);
                        int chiriaid = 0;
                        // 1970 stands for "no value" when a date column is null or there is no
                        // row.
                        DateTime chiriadeladata = new DateTime(1970, 1, 1);
                        DateTime chiriapanaladata = new DateTime(1970, 1, 1);
                        if (dbr.Read())
                        {
                            if (!dbr.IsDBNull(0)) chiriaid = dbr.GetInt32(0);
                            if (!dbr.IsDBNull(1)) chiriadeladata = dbr.GetDateTime(1);
                            if (!dbr.IsDBNull(2)) chiriapanaladata = dbr.GetDateTime(2);
                        }
                        dbr.Close();
                        dbr.Dispose();
                        dbc.Dispose();
                        // An open rental has a start date and no stop date. Closing it records the
                        // second employee and the stop time, starts a new receipt and returns.
                        // Without an open rental the code falls through and is handled like any
                        // other scan.
                        if (chiriapanaladata.Year == 1970 && chiriadeladata.Year > 1970)
                        {
                            //facem inapoierea
                            dbc = vfdbcon.CreateCommand();
                            dbc.CommandText = "UPDATE INCHIRIERI SET ANGAJAT2_ID="+
                                vfu.loggeduserid+",ANGAJAT2_NUME=@angajatnume,DATA_STOP='" +
                                DateTime.Now.ToString(vfu.dblongdateformat)+ "' WHERE ID="+chiriaid;
                            AddSqlParam(dbc, "@angajatnume", vfu.loggedusername);
                            dbc.ExecuteNonQuery();
                            MessageBox.Show("Produsul " + cecaut + " inchiriat la "+chiriadeladata.ToString(vfu.fullclientdateformat)+" a fost inapoiat!", "Chirie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            BonNou(false,false);
                            box_cecaut.Text = "";
                            return;
                        }
                    }
                        
                    //verificriam daca e de CANTAR
                    if (cod_prefix == "99" && vfu.codcantar!="0")
                    {
                        //generam codul de bare corect
                        cecaut = vfu.codcantar+vfu.AddZeros(cecaut.Substring(2), 5) + vfu.AddZeros(vfu.ZeroFormatNumber(box_cant2add.Text,3).Replace(".", ""), 5) + "0";
                        // Setting the prefix to codcantar sends the rewritten code into the scale
                        // branch below.
                        cod_prefix = vfu.codcantar;
                    }
                    //verificam daca e de CANTAR
                    if (cod_prefix == vfu.codcantar && vfu.codcantar!="0")
                    {
                        CheckCantarCode(cecaut);
                    }
                    else
                    {
                        decimal discount = 0;
                        //verificam daca e camp fidelizare client
                        FbCommand dbc = vfdbcon.CreateCommand();
                        // Cards are checked before products, so a card code that equals a product
                        // barcode selects the client.
                        dbc.CommandText = "SELECT ID,CARDEXPIRE,NUMEFIRMA,DISCOUNT FROM DISTRIBUITORI WHERE CARDID=@cardid";
                        AddSqlParam(dbc, "@cardid", cecaut);
                        IDataReader dbr = dbc.ExecuteReader();

                        // The client selection is reset only when the code matches a card, so
                        // scanning a product after a card keeps the card.
                        bool card_found = false;
                        if (dbr.Read())
                        {
                            // The previous client is cleared only when a row exists. A row with a
                            // null or non-positive ID still clears it, and the code then goes on
                            // to the product lookup.
                            selected_client = -1;
                            selected_client_card_expire = DateTime.Now;
                            selected_client_name = "";
                            selected_client_card = "";
                            if (!dbr.IsDBNull(0)) selected_client = dbr.GetInt32(0);
                            if (!dbr.IsDBNull(1)) selected_client_card_expire = dbr.GetDateTime(1);
                            if (!dbr.IsDBNull(2)) selected_client_name = dbr.GetString(2);
                            if (!dbr.IsDBNull(3)) discount = dbr.GetDecimal(3);
                            card_found = selected_client > 0;
                        }
                        dbr.Close();
                        dbr.Dispose();
                        dbc.Dispose();
                        if (card_found)
                        {
                            // The card code is stored only for a matched client, and PrintBon's
                            // loyalty step uses it.
                            selected_client_card = cecaut;
                            if (discount != 0)
                            {
                                // A negative discount is used as its absolute value, and a zero
                                // discount opens no discount box.
                                if (discount < 0)
                                    discount = -discount;
                                // An expired card only gets a warning and no discount. The client
                                // stays selected, so loyalty points can still be added at print
                                // time.
                                if (selected_client_card_expire < DateTime.Now)
                                {
                                    MessageBox.Show("CARD EXPIRAT! la " + selected_client_card_expire.ToString(vfu.clientdateformat), "Card expirat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    
                                    // Sets the discount mode to "BON", puts the card's discount
                                    // into the spinner and shows the discount box.
                                    DISCOUNT_MODE = "BON";
                                    lbl_tip_discount.Text = "BON";
                                    num_discount.Value = discount;
                                    ShowDiscountBox(true);
                                }
                            }
                        }
                        else
                        {
                            //cautam in baza de date codul de bare
                            string product_id = vfu.GetProductByBarcode(cecaut, true);
                            if (product_id != "")
                            {
                                lbl_prodcur_code.Text = product_id;
                                lbl_prodcur_name.Text = vfu.GetNumeProdus(product_id).ToUpper();
                                lbl_prodcur_plu.Text = cecaut;
                                lbl_prodcur_pret.Text = vfu.GetPretBrutProdus(product_id).ToString();

                                //citim cantitatea
                                decimal cant = GetCurrentCant(product_id);
                                decimal stocproduse = vfu.GetStocProdus(product_id, gest_id);

                                // Price-check mode only fills the product labels, and it is
                                // switched off after one scan.
                                if (!check_price_mode)
                                {
                                    frmTabBon.AddToCart(product_id, cant);
                                }
                                else
                                {
                                    SetCheckPriceMode(false);
                                }
                                SetTabPage(1);
                                box_cecaut.Text = "";
                                box_cecaut.Focus();
                            }
                            else
                            {
                                //tocmai s-a bagat un produs necunoscut
                                if(File.Exists(vfu.root_path + "/error.wav"))
                                {
                                    SoundPlayer player = new SoundPlayer(vfu.root_path + "/error.wav");
                                    player.Play();
                                }
                                else
                                    Console.Beep(100, 800);
                                frmTabBon.ShowHideNotFoundError(true);                            
                                box_cecaut.Text = "";
                                box_cecaut.Focus();
                            }
                        }
                    }
                }
            }
            // Clears the box on every path that reaches the end, including short codes and card
            // scans.
            box_cecaut.Text = "";
        }
        /// <summary>
        /// A user named "admin" or AdminByKey enables both report buttons. For others they are
        /// disabled only when rapoarte_doar_de_admin is set, and a bcadmin.txt file under root_path
        /// disables the consumption button. The VANZ1 check runs for everyone, admins included. The
        /// method enables nothing except the report buttons.
        /// </summary>
        private void CheckRights()
        {
            if(vfu.loggedusername=="admin" ||AdminByKey )
            {
                btn_raport.Enabled = true;
                btn_rapbf.Enabled = true;
            }
            else
            {
                if (rapoarte_doar_de_admin)
                {
                    btn_raport.Enabled = false;
                    btn_rapbf.Enabled = false;
                }
                if (File.Exists(vfu.root_path + "/bcadmin.txt"))
                    button_consum.Enabled = false;
            }

            if(vfu.loggeduserrights=="VANZ1")
            {
                button_factura.Enabled = false;
                btn_import.Enabled = false;
                button_produse.Enabled = false;
            }
        }
        /// <summary>
        /// Reads the quantity box with the current culture. Every rejection shows a message and
        /// returns 0: text that does not parse, a negative value, a value over 10000 that is not
        /// confirmed (the box is also reset to 1), or a value that is 0 after rounding to 3
        /// decimals. Example: 0.0004 becomes 0.000 and is rejected, while 0.0005 becomes 0.001.
        /// </summary>
        private decimal GetCurrentCant(string product_id)
        {
          decimal cant=0;
          try
          {
             cant = decimal.Parse(box_cant2add.Text);
          }
          catch(Exception) 
          {
              MessageBox.Show("Cantitatea trebue sa fie numerica! Folositi doar cifre si .", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
              return 0;
          }
            if (cant<0)
            {
              MessageBox.Show("Cantitatea trebue sa fie pozitiva!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
              return 0;
            }
            if (cant>10000)
            {
                if(MessageBox.Show("Confirmati cantitatea "+cant+" ?","Atentie la cantitate!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                { 
                    box_cant2add.Text = "1";
                    box_cant2add.Focus();
                    box_cant2add.SelectAll();
                    return 0;
                } 
            }
            cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero); 
            if(cant==0)
            {
              MessageBox.Show("Cantitatea trebue sa fie POZITIVA!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
              return 0;
            }
            return cant;
        }
		//asta e apelat de subform Produse
        public void SetCantitatea(decimal cant)
        {
            // Writes with the current culture, the same one decimal.Parse in GetCurrentCant reads
            // with.
            box_cant2add.Text = cant.ToString();
        }
        /// <summary>
        /// Stays true until the first timer1 tick, which moves focus to the search box once.
        /// </summary>
        private bool first_focus = true;
		#region --------------EVENTS-----------

		private void box_cecaut_Enter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// When expire_days is zero or less, the method returns before the clock, autofocus timer,
		/// scale port and displays are set up.
		/// </summary>
		private void Casa_Load(object sender, System.EventArgs e)
		{
            if (expire_days <= 0)
                return;

            lbl_data.Text = DateTime.Now.ToString(vfu.Hourformat);
            timer1.Start();
            
            //pentru pos sa fie in write mode la pornire
            PLU_MODE = true;
            btn_plu_mode.Text = vfu.Translate("cauta_produs_btn", rm,ci);
            CheckUserStatus();

            box_cecaut.Focus();

            if (AUTOFOCUS_SEC > 0)
            {
                // AUTOFOCUS_SEC is in seconds and the timer interval is in milliseconds.
                timer_autofocus.Interval = AUTOFOCUS_SEC * 1000;
                timer_autofocus.Start();
            }

            if (auto_cintar == true && WeightBoxOn == false)
            {
                OpenPort();
            }

            // GetCommandLineArgs includes the program path as its first element. startupParameters
            // ends up as the last argument, or the path when none are given, and timerStartUp is
            // started because that element is non-empty.
            foreach(string s in Environment.GetCommandLineArgs())
            {
                startupParameters = s;
                if(s.Length>0)
                    timerStartUp.Start();
            }

            if (model_display == vfu.DISPLAY_X || model_display == vfu.DISPLAY_Y)
            {
                ShowSecondaryDisplay();
            }

            //pentru fiscalii noi trebuie
            if (vfu.BF_casa_model == vfu.CASA_N3 && File.Exists(vfu.root_path + "/Z.txt") == true)
            {
                string curdatetime = DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss");
                if (MessageBox.Show("Deschidere zi...\nData corecta este:" + curdatetime + "?\nDeschiderea zilei curente cu data gresita poate distruge memoria fiscala!", "Deschidere zi", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ObneTra.BFPrinterN mypr = new ObneTra.BFPrinterN(vfdbcon, vfu);
                    string ret = mypr.PrintDeschidereZi();
                    if (ret != "OK" && ret !="")
                    {
                        MessageBox.Show("Eroare deschidere zi! " + ret, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    if (ret != "OK" && ret != "")
                    {
                        MessageBox.Show("Eroare deschidere zi! " + ret, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    File.Delete(vfu.root_path + "/Z.txt");
                }
            }

            // Loads the shuttle configuration, then clears the search box and gives it focus.
            LoadConfigFile_Shutle();

            box_cecaut.Text = "";
            box_cecaut.Focus();

        }

        /// <summary>
        /// The timer is stopped on entry and restarted at the end, so the modal dialogs opened
        /// below cannot be re-entered by further ticks.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            timer1.Stop();
            if(first_focus)
            {
                first_focus = false;
                box_cecaut.Focus();
            }

            lbl_data.Text = DateTime.Now.ToString(vfu.Hourformat);
            if (auto_cintar == true && WeightBoxOn == false)
            {
                // Polls the scale every tick when automatic weighing is on and no weight box is
                // open.
                ReadPort("", false);
            }
			
			// Blinks the indicator by toggling its visibility each tick.
			pictureBox_autogreut.Visible=!pictureBox_autogreut.Visible;

            long now_ticks = DateTime.Now.Ticks;
            long activity_ticks = ActivityStart.Ticks;
            // The tick difference is divided as a long before conversion, so idle time is in whole
            // seconds. Example: 2.7 s gives 2.
            double dur = System.Convert.ToDouble((now_ticks - activity_ticks) / TimeSpan.TicksPerSecond);

            //mereu verificam daca ultima actitivate mai mare de x sec.		
            if (this.ledtext1.Trim().Length > 0 || this.ledtext2.Trim().Length > 0)
            {
                // After display_timeout idle seconds the texts scroll left one character per tick,
                // so "ABCD" becomes "BCDA". Texts of two characters or fewer are not scrolled, and
                // the second line moves only on odd seconds.
                if (model_display != "" && model_display != vfu.DISPLAY_Y && model_display != vfu.DISPLAY_A && dur > display_timeout) 
                {
                    if(this.ledtext1.Length>2)
                    {
                        this.ledtext1 = this.ledtext1.Substring(1, ledtext1.Length - 1) + this.ledtext1.Substring(0, 1);
                    }
                    if(this.ledtext2.Length>2 &&  dur%2!=0)
                    { 
                        this.ledtext2 = this.ledtext2.Substring(1, ledtext2.Length - 1) + this.ledtext2.Substring(0, 1); 
                    }
                    SendToAuxDisplay(this.ledtext1,this.ledtext2, "SAVER");
                }

                //FISCALILE NOI
                if (vfu.BF_casa_model == vfu.CASA_N1FP || vfu.BF_casa_model == vfu.CASA_N10FP || vfu.BF_casa_model == vfu.CASA_N16FP) 
                { 
                        if (dur > display_timeout)
                        { 
                            if(this.ledtext1.Length>2)
                            {
                                this.ledtext1 = this.ledtext1.Substring(1, ledtext1.Length - 1) + this.ledtext1.Substring(0, 1); 
                            }
                            if(this.ledtext2.Length>2 && dur%2!=0) 
                            { 
                                this.ledtext2 = this.ledtext2.Substring(1, ledtext2.Length - 1) + this.ledtext2.Substring(0, 1); 
                            }
                            ObneTra.BFPrinterN mypr = new ObneTra.BFPrinterN(vfdbcon, vfu);
                            mypr.ShowTextOnDisplay(this.ledtext1, this.ledtext2);                            
                        }
                }
            }

            //avertizarea
            if (casaalertshow == false)
            {
                if (vfu.BF_casa_sn != vfu.BF_casa_sn_lic || vfu.BF_casa_sn == "0000000000")
                {
                    ObneTra.CasaAlert mymp = new ObneTra.CasaAlert();
                    mymp.txt_atentie = vfu.Translate("atentie", rm, ci).ToUpper() + "!";
                    mymp.txt_casa_nefiscala = vfu.Translate("casa_nefiscala_1", rm, ci) + "!";
                    mymp.txt_legatura = vfu.Translate("legatura_casa", rm, ci);
                    mymp.txt_corect = vfu.Translate("casa_corect", rm, ci);
                    mymp.txt_casa_z = vfu.Translate("casa_zscos", rm, ci);
                    mymp.txt_casa_repo = vfu.Translate("casa_reporniti", rm, ci);
                    mymp.txt_aminteles = vfu.Translate("am_inteles", rm, ci);
                    mymp.ShowDialog();
                    mymp.Dispose();
                }
                casaalertshow = true;
            }

            // The payment terminal setup is tried once. myposready is set even when the model or
            // TerminalReady test fails, so it is not retried.
            if (myposready == false)
            {
                        if(terminal_model==vfu.TERMINAL_M && TerminalReady)
                        {
                            mpos = new ObneTra.MyPosF(vfu);
                            mpos.terminalPort = this.terminal_port;
                            mpos.action = "init";
                            mpos.InitTerminal();
                            mpos.ShowDialog();                            
                        }
                    myposready = true;
            }

                    timer1.Start();
        }

        /// <summary>
        /// Matches function keys by their KeyCode names, and keys not listed here are ignored.
        /// </summary>
        private void Casa_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode.ToString() == "F2") TrimiteBonLaCasa();
            if (e.KeyCode.ToString() == "F3") BonNou(false,true);
            if (e.KeyCode.ToString() == "F4") AdaugProdusNou();
            if (e.KeyCode.ToString() == "F6") frmTabBon.ModificaPretVanzareClick();
            if (e.KeyCode.ToString() == "F7") ChangePluMode();
            if (e.KeyCode.ToString() == "F8") BtnXClick();
            if (e.KeyCode.ToString() == "F10") BtnCantClick();
        }
        /// <summary>
        /// Fills buttons btn_r1 to btn_r10 with the names of the child product groups for page
        /// rapidbtn_cnt, counted from 1, keeping groups whose POS contains vfu.posnr or is empty.
        /// </summary>
        private void LoadRapidCategories()
        {
            try
            {
                //calculam nr maxim de categorii
                if (rapidbtn_max == 0)
                {
                    // The group count is cached in rapidbtn_max and recounted only while it is 0.
                    FbCommand dbcom = vfdbcon.CreateCommand();
                    dbcom.CommandText = "SELECT COUNT(ID) FROM GRUP_PRODUSE WHERE PARENT != 0 AND (POS LIKE @pos OR POS='')";
                    AddSqlParam(dbcom, "@pos", "%" + vfu.posnr + "%");
                    IDataReader dbr = dbcom.ExecuteReader();
                    if (dbr.Read())
                    {
                        if (!dbr.IsDBNull(0)) rapidbtn_max = dbr.GetInt32(0);
                    }
                    dbr.Close();
                    dbr.Dispose();
                    dbcom.Dispose();
                }

                //golim textul butoanelor
                for(int i=1;i<=10;i++)
                { 
                    // All ten buttons are blanked first, so a short last page leaves the unused
                    // buttons empty.
                    Control[] crl = this.Controls.Find("btn_r" + i, true);
                    if (crl.Length > 0)
                        crl[0].Text = "";
                }

                IDbCommand dbc = vfdbcon.CreateCommand();
                dbc.CommandText = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE PARENT != 0 AND (POS LIKE @pos OR POS='') ORDER BY DENUMIRE";
                AddSqlParam(dbc, "@pos", "%" + vfu.posnr + "%");
                IDataReader dbr2 = dbc.ExecuteReader();
                int nr = 0;
                
                while (dbr2.Read())
                {
                    nr++;
                    // All rows are read, but only the current page's window is used. Example: on
                    // page 2, rows 11 to 20 go to buttons 1 to 10 through btn_nr = nr - 10.
                    if (nr > (rapidbtn_cnt - 1) * 10 && nr <= 10 + (10 * (rapidbtn_cnt - 1)))
                    {
                        int id = 0;
                        if (!dbr2.IsDBNull(0)) id = dbr2.GetInt32(0);

                        string denumire = "N/A";
                        if (!dbr2.IsDBNull(1)) denumire = dbr2.GetString(1);
                        // Names are cut to 10 characters and upper-cased, and null names show as
                        // "N/A".
                        if (denumire.Length > 10) denumire = denumire.Substring(0, 10);

                        int btn_nr = nr - (rapidbtn_cnt-1) * 10;
                        Control[] crl = this.Controls.Find("btn_r" + btn_nr, true);
                        if (crl.Length>0) 
                            crl[0].Text = denumire.ToUpper();
                    }
                }
                dbr2.Close();
                dbr2.Dispose();
                dbc.Dispose();

                // Example: 23 groups give ceil(2.3) = 3 pages. Previous is disabled only on page
                // 1, and next only on the last page or when there is a single page.
                int totpages = (int)Math.Ceiling((decimal)rapidbtn_max / 10);
               
                if (rapidbtn_cnt == 1)
                    SetPrevPageCat(false);
                else
                    SetPrevPageCat(true);

                if (rapidbtn_cnt < totpages && totpages > 1)
                    SetNextPageCat(true);
                else
                    SetNextPageCat(false);

                Application.DoEvents();

            }
            catch(Exception ex)
            { mylog.LogMessage("CASA::LoadTopTenProducts" + ex.ToString()); }
        }

        private void Casa_VisibleChanged(object sender, System.EventArgs e)
		{
				// Focus returns to the search box whenever the form is shown or hidden.
				box_cecaut.Focus();
		}


		//adauga un produs nou
		public void AdaugProdusNou()
		{
            // Only "admin" or AdminByKey may open the product dialog. After it closes, the article
            // list is rebuilt with an empty filter so the new product shows.
            if (vfu.loggedusername == "admin" || AdminByKey)
            {
				ObneTra.DalnoraProduse fp = new ObneTra.DalnoraProduse(vfdbcon,vfu);
				fp.ShowDialog();
				frmTabArticole.BuildTable_Produse("");
            }
            else
                MessageBox.Show("Nu aveti drept de adaugare produse!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		#endregion
	}
} //namespace
