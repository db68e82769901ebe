/*
 * Reads stock, product, unit, table, room, payment and invoice data through the shared Firebird
 * connection vfdbcon and turns each query result into a single number, string or flag. Most
 * methods follow the same steps: create a command, read the first or every row, then close and
 * dispose the reader and command. Any exception is logged through mylog with the method name and
 * its arguments, and the method returns the default it started with, such as 0, -1, 3, an empty
 * string or false. GetIdUM and GetIdUMBuc also insert a unit row when the lookup finds none. Stock
 * quantities are rounded to 3 decimals and money totals to 2, both away from zero.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Linq;
using System.Text;

namespace ObneTra
{
    public partial class VFUtils
    {
        // Get ID of row from table units of measure, based on shortand of the unit
        public int GetIdUM(string um_scurt)
        {
            // Forwards with add_if_not_exist set to false, so it behaves exactly like the
            // two-argument overload.
            return GetIdUM(um_scurt, false);
        }

        /// <summary>
        /// Finds the unit whose PRESCURTARE matches um_scurt case-insensitively and returns its ID.
        /// If there is no such row, it inserts one and returns the new ID. It returns -1 only when
        /// an exception occurs before an ID is chosen, for example when um_scurt is null.
        /// </summary>
        public int GetIdUM(string um_scurt, bool add_if_not_exist)
        {
            // -1 marks "not found" and decides below whether a new unit must be added.
            int id = -1;
            try
            {
                // ID UM
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM UNITATI_MASURA WHERE lower(PRESCURTARE)=@um";
                // Both sides are lowered, so "Kg", "KG" and "kg" all match the same row.
                cmd.Parameters.AddWithValue("@um", um_scurt.ToLower());
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                // Only the first matching row is used if several units share the same short form.
                if (dr.Read())
                {
                    id = dr.GetInt32(0);
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();

                // Reached when the lookup returned no row; the method goes on to insert one with
                // the next free ID.
                if (id == -1) // add um
                {
                    // max ID
                    int um_max_id = 0;
                    cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT max(ID) FROM UNITATI_MASURA";
                    // MAX over an empty table still returns one row, holding NULL, which the
                    // IsDBNull check turns into 0.
                    dr = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                    if (dr.Read())
                    {
                        if (!dr.IsDBNull(0))
                        {
                            um_max_id = dr.GetInt32(0);
                        }
                    }
                    // The new ID is one past the current maximum. For example, with a maximum of 7
                    // the new unit gets 8, and with an empty table it gets 1.
                    id = um_max_id + 1;
                    dr.Close();
                    dr.Dispose();
                    cmd.Dispose();
                    // add unit
                    cmd = vfdbcon.CreateCommand();
                    // The numeric ID is put into the SQL text, while the name and short form are
                    // parameters. Both columns get the caller's original spelling, not the lowered
                    // one.
                    cmd.CommandText = "INSERT INTO UNITATI_MASURA(ID,DENUMIRE,PRESCURTARE,STATUS) VALUES(" + id + ",@denumire,@prescurtare,'OK')";
                    cmd.Parameters.AddWithValue("@denumire", um_scurt);
                    cmd.Parameters.AddWithValue("@prescurtare", um_scurt);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }


            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers only see the returned id.
                mylog.LogMessage("VFUTIL::GetIdUM(" + um_scurt + ")" + ex.ToString());

            }
            return id;
        }

        // Get ID for UM table for Bucati (used for custom made document)
        public int GetIdUMBuc()
        {
            // Does the same lookup-or-insert as GetIdUM, but always for the short form 'buc'. If
            // the row is missing it inserts it with the fixed name 'Bucati' and short form 'BUC'.
            int id = -1;
            try
            {
                // ID UM
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                // The literal is lowercase because the column is lowered before comparing, so a
                // stored 'BUC' is found.
                cmd.CommandText = "SELECT ID FROM UNITATI_MASURA WHERE lower(PRESCURTARE)='buc'";
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    id = dr.GetInt32(0);
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();

                if (id == -1) // add um
                {
                    // max ID
                    int um_max_id = 0;
                    cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT max(ID) FROM UNITATI_MASURA";
                    dr = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                    if (dr.Read())
                    {
                        if (!dr.IsDBNull(0))
                        {
                            um_max_id = dr.GetInt32(0);
                        }
                    }
                    // The new ID is the maximum plus one, as in GetIdUM. On an empty table it is
                    // 1.
                    id = um_max_id + 1;
                    dr.Close();
                    dr.Dispose();
                    cmd.Dispose();
                    // add unit
                    cmd = vfdbcon.CreateCommand();
                    // The stored short form 'BUC' is found again by later calls, because the
                    // lookup lowers it to 'buc'.
                    cmd.CommandText = "INSERT INTO UNITATI_MASURA(ID,DENUMIRE,PRESCURTARE,STATUS) VALUES(" + id + ",'Bucati','BUC','OK')";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }


            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetIdUMbuc" + ex.ToString());

            }
            return id;
        }

        // Get minimum stock for a product
        public decimal GetStocMinimProdus(string prodid, int gest_id)
        {
            // Stays 0 when the product has no PROD_NECESAR row for this gestiune, or when the read
            // fails.
            decimal stoc = 0;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                // The row is keyed by both product and gestiune, so each gestiune keeps its own
                // minimum.
                cmd.CommandText = "SELECT STOC_MIN FROM PROD_NECESAR WHERE PROD_ID=@prodid AND GEST_ID=" + gest_id; ;
                cmd.Parameters.AddWithValue("@prodid", prodid);
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    stoc = dr.GetDecimal(0);
                    // Rounds to 3 decimals, away from zero. For example, 1.2345 becomes 1.235 and
                    // -1.2345 becomes -1.235.
                    stoc = Math.Round(stoc, 3, MidpointRounding.AwayFromZero);
                }

                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetStocMinProdus(" + prodid + ")" + ex.ToString());

            }
            return stoc;
        }

        // Get product Quantity in a certain date
        public decimal GetStocProdusFisa(string prodid, int gest_id, DateTime datastoc)
        {
            // Works out the stock on datastoc from the FISA_MAGAZIE movement log: first from the
            // last movement at or before that moment, otherwise from the first movement after it.
            // Returns 0 if the product has no movement in this gestiune or the read fails.
            decimal stoc = 0;
            try
            {
                bool found = false;
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                // Newest entry not later than datastoc. Its STOC_NOU is the stock left after that
                // movement, which is the stock still valid at datastoc.
                cmd.CommandText = "SELECT FIRST 1 STOC_NOU FROM FISA_MAGAZIE WHERE PRODID=@prodid AND GEST_ID=" + gest_id + " AND DATA_ADD<='" + datastoc.ToString(dbextradateformat) + "' ORDER BY DATA_ADD DESC";
                cmd.Parameters.AddWithValue("@prodid", prodid);
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // A NULL STOC_NOU leaves found false, so the forward search below runs as
                    // well.
                    if (!dr.IsDBNull(0))
                    {
                        stoc = dr.GetDecimal(0);
                        found = true;
                    }
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();

                // we need to search in the other direction
                if (!found)
                {

                    cmd = vfdbcon.CreateCommand();
                    // With no earlier entry, the first entry at or after datastoc is used. Its
                    // STOC_VECHI is the stock before that movement, which is the stock at
                    // datastoc. For example, if the first later entry moved stock from 12 to 9,
                    // the result is 12.
                    cmd.CommandText = "SELECT FIRST 1 STOC_VECHI FROM FISA_MAGAZIE WHERE PRODID=@prodid AND GEST_ID=" + gest_id + " AND DATA_ADD>='" + datastoc.ToString(dbextradateformat) + "' ORDER BY DATA_ADD";
                    cmd.Parameters.AddWithValue("@prodid", prodid);
                    dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        if (!dr.IsDBNull(0))
                        {
                            stoc = dr.GetDecimal(0);
                            found = true;
                        }
                    }
                    dr.Close();
                    dr.Dispose();
                    cmd.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetStocProdusFisa(" + prodid + "," + gest_id + "," + datastoc + ")" + ex.ToString());

            }
            return stoc;

        }


        // get value of a direction
        public decimal GetMiscariProdusFisa(string prodid, int gest_id, DateTime data1, DateTime data2, string direction)
        {
            // Adds up CANT for the product's movements between data1 and data2 (both inclusive) in
            // one direction, and returns the total as a non-negative number.
            decimal stoc = 0;
            try
            {



                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                // The text ends without closing the quote around data2. Each branch below starts
                // with that closing quote, so both branches must keep it or the SQL breaks.
                string scmd = "SELECT CANT,DOCNR FROM FISA_MAGAZIE WHERE PRODID=@prodid AND GEST_ID=" + gest_id + " AND DATA_ADD>='" + data1.ToString(dbextradateformat) + "' AND DATA_ADD<='" + data2.ToString(dbextradateformat) + "";
                // Only the exact string "in" selects rising stock (STOC_VECHI<STOC_NOU). Any other
                // value, including null, selects falling stock.
                if (direction == "in")
                {
                    scmd += "' AND STOC_VECHI<STOC_NOU";
                }
                else
                {
                    scmd += "' AND STOC_VECHI>STOC_NOU";
                }
                // Ordering by DOCNR puts rows of the same document next to each other, which the
                // duplicate check in the loop relies on.
                scmd += " ORDER BY DOCNR;";
                cmd.CommandText = scmd;
                cmd.Parameters.AddWithValue("@prodid", prodid);
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                string oldnr = "";
                string currentnr = "";
                decimal currentval = 0;
                while (dr.Read())
                {
                    // current values
                    currentval = 0;
                    if (!dr.IsDBNull(0))
                    {
                        currentval = dr.GetDecimal(0);

                    }
                    // A NULL DOCNR is read as an empty string. Because oldnr also starts empty,
                    // leading rows with no document number are not added.
                    currentnr = "";
                    if (!dr.IsDBNull(1))
                    {
                        currentnr = dr.GetString(1);
                    }
                    // show only if not repeat of previous info
                    if (oldnr != currentnr)
                    {
                        // Document numbers containing "stergere" in any letter case are left out
                        // of the sum, but still become oldnr for the next row.
                        if (!currentnr.ToLower().Contains("stergere"))
                        {
                            stoc = stoc + currentval;
                        }
                    }
                    oldnr = currentnr;
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
                // The sign is dropped so outgoing movements, stored as negative quantities, come
                // back as a positive total. For example, -4 and -6 give 10.
                if (stoc < 0)
                {
                    stoc = -stoc;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetMiscariProdusFisa(" + prodid + "," + gest_id + "," + data1 + "," + data2 + "," + direction + ")" + ex.ToString());

            }
            return stoc;

        }

        // get stock value
        public decimal GetStocProdus(string prodid, int gest_id)
        {
            // The isFirst value is discarded; only the stock figure is returned.
            bool isFirst = false;
            return GetStocProdus(prodid, gest_id, out isFirst);
        }
        /// <summary>
        /// Reads the current stock of a product from STOC by PROD_ID. isFirstEntry is set to true
        /// only when no stock row exists yet for the product and gestiune.
        /// </summary>
        public decimal GetStocProdus(string prodid, int gest_id, out bool isFirstEntry)
        {
            decimal stoc = 0;
            isFirstEntry = false;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT PRODSTOC FROM STOC WHERE PROD_ID=@prodid AND GESTIUNE_ID=" + gest_id; ;
                // gest_id -1 means all gestiuni. The query switches to a SUM over every stock row
                // of the product.
                if (gest_id == -1)
                {
                    cmd.CommandText = "SELECT SUM(PRODSTOC) FROM STOC WHERE PROD_ID=@prodid"; ;
                }
                cmd.Parameters.AddWithValue("@prodid", prodid);
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                // A SUM query always returns one row, NULL when nothing matches, so with gest_id
                // -1 isFirstEntry stays false and the stock is 0 for an unknown product.
                if (dr.Read())
                {
                    if(!dr.IsDBNull(0))
                    {
                        stoc = dr.GetDecimal(0);
                    }
                    // Rounds to 3 decimals away from zero. A NULL value has already been turned
                    // into 0.
                    stoc = Math.Round(stoc, 3, MidpointRounding.AwayFromZero);
                }
                else {
                    // No row means the product has never been stocked in this gestiune, which the
                    // out flag reports to the caller.
                    isFirstEntry = true;
                }

                dr.Close();
                dr.Dispose();
                cmd.Dispose();

            }
            catch (Exception ex) 
            {
                mylog.LogMessage("VFUTIL::GetStocProdus(" + prodid + ")" + ex.ToString());

            }
            return stoc;

        }

        /// <summary>
        /// Same as the string overload but keyed by the integer IDM column. The out flag is
        /// discarded.
        /// </summary>
        public decimal GetStocProdus(int prodidm, int gest_id)
        {
            bool isFirst = false;
            return GetStocProdus(prodidm, gest_id, out isFirst);
        }
        /// <summary>
        /// Looks up stock by IDM instead of PROD_ID, with the same gest_id -1 rule for summing
        /// across gestiuni and the same isFirstEntry meaning.
        /// </summary>
        public decimal GetStocProdus(int prodidm, int gest_id, out bool isFirstEntry)
        {
            decimal stoc = 0;
            isFirstEntry = false;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                // IDM and gest_id are integers written straight into the SQL text, so no
                // parameters are needed.
                cmd.CommandText = "SELECT PRODSTOC FROM STOC WHERE IDM=" + prodidm + " AND GESTIUNE_ID=" + gest_id; ;
                if (gest_id == -1)
                {
                    cmd.CommandText = "SELECT SUM(PRODSTOC) FROM STOC WHERE IDM=" + prodidm; ;
                }
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Unlike the string overload, there is no NULL check before reading the value.
                    stoc = dr.GetDecimal(0);
                    stoc = Math.Round(stoc, 3, MidpointRounding.AwayFromZero);
                }
                else {
                    isFirstEntry = true;
                }

                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetStocProdus(" + prodidm + ")" + ex.ToString());

            }
            return stoc;

        }

        public decimal GetVolumProdus(string prodid)
        {
            // Returns the product's VOLUM rounded to 3 decimals, or 0 when the product is not
            // found or the read fails.
            decimal stoc = 0;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT VOLUM FROM PRODUSE WHERE ID=@prodid"; 
                cmd.Parameters.AddWithValue("@prodid", prodid);
                
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    stoc = dr.GetDecimal(0);
                    stoc = Math.Round(stoc, 3, MidpointRounding.AwayFromZero);
                }

                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetVolumProdus(" + prodid + ")" + ex.ToString());

            }
            return stoc;

        }

        /// <summary>
        /// Turns the PRODTYPE code stored in PRODUSE into one of the class's PROD_ constants.
        /// </summary>
        public string GetProdusType(string prodid)
        {
           // PRODTYPE
           string type =  this.PROD_MARFA;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT PRODTYPE FROM PRODUSE WHERE ID=@prodid"; 
                cmd.Parameters.AddWithValue("@prodid", prodid);
                
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (!dr.IsDBNull(0))
                    {
                        string t = dr.GetString(0);

                        // The checks are separate ifs, but the codes are all different strings, so
                        // at most one of them can change type. Matching is exact and
                        // case-sensitive.
                        if (t == "FOOD")
                        {
                            type = this.PROD_FOOD;
                        }
                        if (t == "SPRE")
                        {
                            type = this.PROD_SEMIPREPARAT;
                        }
                        // new type Ingredient
                        if (t == "INGREDIENT")
                        {
                            type = this.PROD_INGREDIENT;
                        }
                        // new product Intern
                        if (t == "UZINTERN")
                        {
                            type = this.PROD_UZ_INTERN;
                        }
                        // new ambalaj
                        if (t == "AMBALAJ")
                        { 
                            type = this.PROD_AMBALAJ;
                        
                        }

                        // new servicii
                        if (t == "SERVICII")
                        {

                            type = this.PROD_SERVICII;
                        }

                        // new COMPUS
                        if (t == "COMP")
                        {

                            type = this.PROD_COMPUS;
                        }
                    }
                }

                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetProdusType(" + prodid + ")" + ex.ToString());

            }
            return type;

        }

        /// <summary>
        /// Counts all products, with no scale-code filter and no category filter.
        /// </summary>
        public int GetProdusCount()
        {
            return GetProdusCount(false, -1);
        }
        /// <summary>
        /// Counts products with an optional scale-code filter and no category filter.
        /// </summary>
        public int GetProdusCount(bool doarcintaribile)
        {
            return GetProdusCount(doarcintaribile, -1);
        }
        public int GetProdusCount(bool doarcintaribile, int catid)
        {
            int produscount = 0;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                string myquery = "SELECT COUNT(ID) FROM PRODUSE ";
                if (doarcintaribile)
                {
                    myquery += " WHERE PRODIMG LIKE @codcantar";
                    // The value of codcantar plus "%" matches every PRODIMG that starts with
                    // codcantar.
                    cmd.Parameters.AddWithValue("@codcantar", codcantar + "%");
                }
                // Any catid of 0 or below means no category filter.
                if (catid > 0)
                {
                    // The connector depends on whether a WHERE clause is already there, so the two
                    // filters must keep this order.
                    myquery += (doarcintaribile ? " AND" : " WHERE") + " GRUP_PRODUS =" + catid;
                }
                cmd.CommandText = myquery;
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                // COUNT returns a single row, so the loop reads one value.
                while (dr.Read())
                {
                    produscount = dr.GetInt32(0);
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetProductsCount" + ex.ToString());

            }
            return produscount;

        }

        /// <summary>
        /// This overload counts products whose FURNIZOR equals the given ID. Note that
        /// GetProdusCount(5) binds here, while GetProdusCount(true) binds to the category and
        /// scale-code overload.
        /// </summary>
        public int GetProdusCount(int furnizor_id)
        {
            int produscount = 0;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                string myquery = "SELECT COUNT(ID) FROM PRODUSE WHERE FURNIZOR= " + furnizor_id;
                cmd.CommandText = myquery;
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    produscount = dr.GetInt32(0);
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetProductsCount" + ex.ToString());

            }
            return produscount;

        }

        public int GetColCountForGrup(int grup_id)
        {
            // 3 is the column count returned when the group has no row or the read fails.
            int colcount = 3;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                // The integer ID is compared as a quoted literal.
                cmd.CommandText = "SELECT BARCOL FROM GRUP_PRODUSE WHERE ID='" + grup_id + "'";
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    colcount = dr.GetInt32(0);
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetColCountForGrup(" + grup_id + ")" + ex.ToString());

            }
            return colcount;

        }

        /// <summary>
        /// Counts receptions not yet exported by reading the IDs one by one, not with COUNT. Rows
        /// whose EXPORTED is NULL are not counted, because a comparison with NULL is never true in
        /// SQL.
        /// </summary>
        public int GetTotalNirNeexportat()
        {
            int nircount = 0;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM RECEPTIE WHERE EXPORTED!='YES' ORDER BY ID";
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    nircount++;
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetTotalNirNeexportat" + ex.ToString());

            }
            return nircount;

        }        

        /// <summary>
        /// Counts bons whose EXPORTED is set to a value other than 'YES'. As in
        /// GetTotalNirNeexportat, rows with a NULL EXPORTED are not counted.
        /// </summary>
        public int GetTotalBonNeexportat()
        {
            int boncount = 0;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT COUNT(ID) FROM BON_FISCAL WHERE EXPORTED!='YES'";
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (!dr.IsDBNull(0))
                    {
                        boncount = dr.GetInt32(0);
                    }
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetTotalBonNeexportat" + ex.ToString());

            }
            return boncount;

        }

        /// <summary>
        /// Check if this is a bon with a refund
        /// </summary>
        /// <param name="bon_id"></param>
        /// <returns></returns>
        public Boolean BonRetur(int bon_id)
        {
            // Stays false when the bon has no lines or the read fails.
            Boolean retur = false;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                // One product line with a negative quantity is enough to treat the whole bon as a
                // return. Only the first row is checked for.
                cmd.CommandText = "SELECT ID FROM BON_FISCAL_PROD WHERE BON_ID='" + bon_id + "' AND CANT<0";

                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    retur = true;
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::BonRetur (" + bon_id + ")" + ex.ToString());

            }
            return retur;

        }

        /// <summary>
        /// Counts every DISTRIBUITORI row by iterating the result, with no filter.
        /// </summary>
        public int GetClientCount()
        {
            int clientcount = 0;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM DISTRIBUITORI";
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    clientcount++;
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetClientsCount" + ex.ToString());

            }
            return clientcount;

        }

        public string GetNumeCamera(int camera_id)
        {
            // Returns the room name, or an empty string when no room has that ID or the read
            // fails.
            string nume = "";
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT NUME FROM HOTEL_CAMERE WHERE ID=" + camera_id;
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    nume = dr.GetString(0);
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetNumeCamera(" + camera_id + ")" + ex.ToString());

            }
            return nume;
        }

        /// <summary>
        /// Returns the ID of the room whose NUME equals dn exactly. Returns -1 when no room matches
        /// or the read fails. If several rooms share a name, whichever row the database returns
        /// first is used.
        /// </summary>
        public int GetIdCamera(string dn)
        {
            int id = -1;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM HOTEL_CAMERE WHERE NUME=@nume";
                cmd.Parameters.AddWithValue("@nume", dn);
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    id = dr.GetInt32(0);
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetIdCamera(" + dn + ")" + ex.ToString());

            }
            return id;
        }


        public string GetNumeMasa(int masa_id)
        {
            string nume = "";
            // Table ID 0 gets the fixed label "C.D." without querying BAR_MESE. Any other ID that
            // has no row returns an empty string.
            if (masa_id == 0)
            {
                return "C.D.";
            }
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT NUME FROM BAR_MESE WHERE ID=" + masa_id;
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    nume = dr.GetString(0);
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetNumeMasa(" + masa_id + ")" + ex.ToString());

            }
            return nume;
        }

        /// <summary>
        /// Totals every PLATI row for this client. SUM of no rows is NULL, which is returned as 0.
        /// The result is rounded to 2 decimals.
        /// </summary>
        public decimal GetSumaPlatitaCatreFurnizor(int clientid)
        {
            decimal suma = 0;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT SUM(SUMA) AS TOTAL_PLATIT FROM PLATI WHERE CLIENT_ID=" + clientid;

                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (!dr.IsDBNull(0))
                    {
                        suma = dr.GetDecimal(0);
                    }
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
                suma = Math.Round(suma, 2, MidpointRounding.AwayFromZero);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetSumaPlatitaCatreFurnizor(" + clientid + ")" + ex.ToString());

            }
            return suma;

        }

        /// <summary>
        /// Does the same as GetSumaPlatitaCatreFurnizor, but over INCASARI instead of PLATI.
        /// </summary>
        public decimal GetSumaPlatitaDeClient(int clientid)
        {
            decimal suma = 0;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT SUM(SUMA) AS TOTAL_PLATIT FROM INCASARI WHERE CLIENT_ID=" + clientid;

                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (!dr.IsDBNull(0))
                    {
                        suma = dr.GetDecimal(0);
                    }
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
                suma = Math.Round(suma, 2, MidpointRounding.AwayFromZero);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetSumaPlatitaDeClient(" + clientid + ")" + ex.ToString());

            }
            return suma;

        }

        /// <summary>
        /// Return correct text from documet code
        /// </summary>
        /// <param name="tip_doc"></param>
        /// <returns></returns>
        public string GetTipDocumentText(string tip_doc)
        {
            // Unrecognised codes, including null, return an empty string.
            string tip = "";
            // Each code maps to one of the class's tip_doc_in_ text fields. The checks are
            // independent, but the codes differ, so at most one can match.
            if(tip_doc == "AVIN")
            {
                tip = this.tip_doc_in_aviz_intern;
            }
            if (tip_doc == "AVEX")
            {
                tip = this.tip_doc_in_aviz_extern;
            }
            if (tip_doc == "FAIN")
            {
                tip = this.tip_doc_in_factura_intern;
            }
            if (tip_doc == "FAEX")
            {
                tip = this.tip_doc_in_factura_extern;
            }
            if (tip_doc == "BOIN")
            {
                tip = this.tip_doc_in_borderou;
            }
            if (tip_doc == "COIN")
            {
                tip = this.tip_doc_in_consignatie;
            }

            return tip;

        }

        /// <summary>
        /// A received invoice may be linked with many chitante (received)
        /// Return a string containing Chitanta_id;Suma (for calculation reason, to not parse NrFactura). Also FactId;SumaPtFactura pairs are separated by ","
        /// </summary>
        /// <param name="factid"></param>
        /// <returns></returns>
        public string GetChitantaPentruFacturaReceptionata(int factid)
        {

            // The result pairs each PLATI ID with the amount it pays on this invoice, for example
            // "41;30,55;20". It is empty when nothing matches or the read fails.
            string retString = "";
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                // NR_FACTURA holds "invoiceId;amount" pairs separated by commas. The two LIKE
                // patterns find rows where factid is the first pair or a later one. The trailing
                // ";" keeps 7 from matching 71.
                cmd.CommandText = "SELECT NR_FACTURA,ID FROM PLATI WHERE NR_FACTURA LIKE '" + factid + ";%' OR NR_FACTURA LIKE '%," + factid + ";%'";
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    string nrfact = dr.GetString(0);
                    // A matching row may list other invoices too. For example, "12;100.50,7;30"
                    // splits into "12;100.50" and "7;30", and for factid 7 only the second pair is
                    // used.
                    string[] facturi = nrfact.Split(',');
                    foreach (string fact in facturi)
                    {
                        string[] factpair = fact.Split(';');
                        decimal valfact = 0;
                        try
                        {
                            if (factpair.Length > 1)
                            {
                                // The amount is parsed with the current culture. An empty or
                                // unparsable amount silently becomes 0.
                                valfact = decimal.Parse(factpair[1]);
                            }

                        }
                        catch (Exception) { }
                        // Exact string comparison picks only the pairs of this invoice. If the
                        // same invoice appears twice in one row, the row adds two entries.
                        if (factpair[0] == factid.ToString())
                        {
                            if (retString != "")
                            {
                                retString += ",";
                            }
                            // Pairs are joined with ",", and the ID and amount with ";", so
                            // callers can split the result without reading NR_FACTURA themselves.
                            retString += dr.GetInt32(1) + ";" + valfact;
                        }
                    }
                }

                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetChitantaPentruFacturaReceptionata(" + factid + ")" + ex.ToString());

            }
            return retString;

        }

        /// <summary>
        /// An invoice sent may be linked with many chitante. Also containing nr/suma pairs separated by ","
        /// </summary>
        /// <param name="factid"></param>
        /// <returns></returns>
        public string GetChitantaPentruFacturaEmisa(int factid)
        {

            // Mirrors GetChitantaPentruFacturaReceptionata, but searches INCASARI instead of
            // PLATI. It returns "incasareId;amount" pairs joined by commas.
            string retString = "";
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT NR_FACTURA,ID FROM INCASARI WHERE NR_FACTURA LIKE '" + factid + ";%' OR NR_FACTURA LIKE '%," + factid + ";%'";
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    string nrfact = dr.GetString(0);
                    string[] facturi = nrfact.Split(',');
                    foreach (string fact in facturi)
                    {
                        string[] factpair = fact.Split(';');
                        decimal valfact = 0;
                        try
                        {
                            if (factpair.Length > 1)
                            {
                                valfact = decimal.Parse(factpair[1]);
                            }

                        }
                        catch (Exception) { }
                        // Only pairs whose invoice part equals factid exactly are kept. For
                        // example, in "3;50,8;20" with factid 8, only "8;20" contributes, as
                        // "ID;20".
                        if (factpair[0] == factid.ToString())
                        {
                            if (retString != "")
                            {
                                retString += ",";
                            }
                            retString += dr.GetInt32(1) + ";" + valfact;
                        }
                    }
                }

                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetChitantaPentruFacturaEmisa(" + factid + ")" + ex.ToString());

            }
            return retString;

        }

        public decimal GetSumaFacturataPentruClient(int clientid, DateTime d1, DateTime d2)
        {
            decimal suma = 0;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();

                // The date range includes d1 and excludes d2, so consecutive ranges never count an
                // invoice twice. Invoices marked 'ANULAT' are left out, and so are rows with a
                // NULL ACHITAT, because the != comparison is not true for NULL.
                cmd.CommandText = "SELECT SUM(VALOARE_CU_TVA) FROM FACTURI WHERE ACHITAT!='ANULAT' AND BENEFICIAR=" + clientid + " AND DATA_EMITERII>= '" + d1.ToString(dblongdateformat) + "' AND DATA_EMITERII<'" + d2.ToString(dblongdateformat) + "'";

                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (!dr.IsDBNull(0))
                    {
                        suma = dr.GetDecimal(0);
                    }
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
                // A NULL sum (no invoices in the range) has already become 0 before rounding to 2
                // decimals.
                suma = Math.Round(suma, 2, MidpointRounding.AwayFromZero);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetSumaFacturataPentruClient(" + clientid + ")" + ex.ToString());

            }
            return suma;

        }

        // get total value for a received invoice/delivery note
        public decimal GetValoareFactura(string seria, string nr)
        {
            // Returns the first matching invoice's VALOARE_CU_TVA without rounding, or 0 when the
            // series and number match nothing.
            decimal suma = 0;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT VALOARE_CU_TVA FROM FACTURI WHERE SERIA=@seria AND NR=@nr";
                cmd.Parameters.AddWithValue("@seria", seria);
                cmd.Parameters.AddWithValue("@nr", nr);
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (!dr.IsDBNull(0))
                    {
                        suma = dr.GetDecimal(0);
                    }
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetValoareFactura(" + seria+nr + ")" + ex.ToString());

            }
            return suma;

        }
        
        /// <summary>
        /// Totals received invoices from this supplier, with a sign filter. Values below 0 keep
        /// only negative totals, values above 0 keep only positive ones, and 0 adds no filter. For
        /// example, totals 100 and -30 give 70 for 0, -30 for -1 and 100 for 1.
        /// </summary>
        public decimal GetSumaFacturataDeFurnizor(int clientid, int negativesaupozitive)
        {
            decimal suma = 0;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT SUM(TOTAL_CU_TVA) AS VAL_TOTAL FROM RECEPTIE_FACTURI WHERE FURNIZOR=" + clientid;
                // by default it is 0, so only debit value
                if (negativesaupozitive < 0)
                {
                    cmd.CommandText += " AND TOTAL_CU_TVA<0";
                }
                if (negativesaupozitive > 0)
                {
                    cmd.CommandText += " AND TOTAL_CU_TVA>0";
                }
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (!dr.IsDBNull(0))
                    {
                        suma = dr.GetDecimal(0);
                    }
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
                // Rounded to 2 decimals after any sign filter has been applied.
                suma = Math.Round(suma, 2, MidpointRounding.AwayFromZero);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetSumaFacturataDeFurnizor(" + clientid + ")" + ex.ToString());

            }
            return suma;

        }

        /// <summary>
        /// Does the same as GetSumaFacturataDeFurnizor for invoices issued to a client, with the
        /// same sign rule. Invoices marked 'ANULAT' are always left out.
        /// </summary>
        public decimal GetSumaFacturataCatreClient(int clientid, int negativesaupozitive)
        {
            decimal suma = 0;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                // The ACHITAT condition is part of the base text, so the optional sign conditions
                // can be appended with AND.
                cmd.CommandText = "SELECT SUM(VALOARE_CU_TVA) AS VAL_TOTAL FROM FACTURI WHERE BENEFICIAR=" + clientid + " AND ACHITAT!='ANULAT'";
                
                // by default it is 0, so only debit value
                if (negativesaupozitive < 0)
                {
                    cmd.CommandText += " AND VALOARE_CU_TVA<0";
                }
                if (negativesaupozitive > 0)
                {
                    cmd.CommandText += " AND VALOARE_CU_TVA>0";
                }
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (!dr.IsDBNull(0))
                    {
                        suma = dr.GetDecimal(0);
                    }
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
                suma = Math.Round(suma, 2, MidpointRounding.AwayFromZero);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetSumaFacturataCatreClient(" + clientid + ")" + ex.ToString());

            }
            return suma;

        }

        /// <summary>
        /// Returns how many received invoices from this supplier use this number, counting suffixed
        /// variants only when the exact number already exists. It returns 0 when there is no exact
        /// match, even if suffixed ones exist.
        /// </summary>
        public int EsteFacturaReceptionata(string nr_factura, int furnizor)
        {
            int found = 0;
            try
            {
                FbCommand cmd;
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM RECEPTIE_FACTURI WHERE NR_FACTURA=@nrfactura AND FURNIZOR=" + furnizor + " ORDER BY ID";
                cmd.Parameters.AddWithValue("@nrfactura", nr_factura);
                FbDataReader dr;
                dr = cmd.ExecuteReader();
                // Every row with the exact number and supplier is counted, so duplicates raise the
                // count.
                while (dr.Read())
                {
                    found++;
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();

                // The second search runs only after an exact match. For example, "F10" plus a
                // stored "F10_2" gives 2.
                if (found > 0)
                {
                    // there is already one invoice. search for multiple
                    cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT ID FROM RECEPTIE_FACTURI WHERE NR_FACTURA LIKE @nrfactura AND FURNIZOR=" + furnizor + " ORDER BY ID";
                    // In LIKE, "_" matches any single character and "%" any run. The pattern
                    // therefore counts every number that starts with nr_factura and has at least
                    // one more character, such as "F101" as well as "F10_2".
                    cmd.Parameters.AddWithValue("@nrfactura", nr_factura + "_%");
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        found++;
                    }
                    dr.Close();
                    dr.Dispose();
                    cmd.Dispose();
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::EsteFacturaReceptionata(" + nr_factura + "," + furnizor + ")" + ex.ToString());

            }
            return found;
        }

        /// <summary>
        /// Forwards every argument unchanged and adds false as the final argument of the longer
        /// overload.
        /// </summary>
        public void SetStocProdus(string prodid, decimal stoc, int gest_id, string docnr, string client, decimal pretbrut, DateTime data_document, int angajat_id)
        {
            SetStocProdus(prodid, stoc, gest_id, docnr, client, pretbrut, data_document, angajat_id,false);
        }
    }
}
