/*
 * Reads single configuration values from the VF_SETTINGS key/value table over the shared Firebird
 * connection vfdbcon. It also reads a few figures from the BON_FISCAL_PROD, RETETE and
 * PROD_EXTRAOPT tables, and one text from TEXTLIST. Each database method creates its own
 * FbCommand, reads at most the first row, releases the reader and command, and falls back to a
 * default when the row is missing. When a query throws, the exception is written to mylog and the
 * default is returned rather than rethrown. Most flags are true only when the stored text is
 * exactly "YES". Nothing is cached, so every call queries again, and two methods also copy their
 * result into the fields numerotareZilnicaComenzi and DiscountPeTotalbon.
 */
using System;
using System.Net.NetworkInformation;
using FirebirdSql.Data.FirebirdClient;


namespace ObneTra
{
    public partial class VFUtils
    {

        /// <summary>
        /// Reads the MOVE.ADM flag. The result is true only for the exact, case-sensitive text
        /// "YES", so "yes" or "YES " give false, as do a missing row and a failed query.
        /// </summary>
        public bool SET_mutare_doar_de_admin()
        {
            // False is the starting value and stays the answer unless a row is found whose value
            // equals "YES".
            bool setval = false;
            try
            {
                // Requires vfdbcon to be open. If it is closed, ExecuteReader throws, the catch
                // below logs it, and the method returns false.
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='MOVE.ADM'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                // Only the first row is read. If VF_SETTINGS holds duplicate MOVE.ADM rows, the
                // one the server happens to return first decides, because the query has no ORDER
                // BY.
                if (myreader2.Read())
                {
                    // A NULL VFVALUE makes GetString throw, so a NULL ends in the catch and yields
                    // false, the same as "NO".
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }
                    else
                    {
                        setval = false;
                    }
                }

                // Each call creates and frees its own command and reader pair, so no database
                // object is shared between calls to these methods.
                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                // Errors are logged but not rethrown, so a caller cannot tell a failed read from a
                // stored value other than "YES".
                mylog.LogMessage("VFUTIL::SET_mutare_doar_de_admin" + e.ToString());
            
            }
            return setval;
        }

        /// <summary>
        /// Reads the FDUBLUC1 flag under the same rules: exact "YES" gives true, and a missing row,
        /// other text, NULL or any error gives false.
        /// </summary>
        public bool SET_NotaplataDezactivat()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FDUBLUC1'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }
                    else
                    {
                        setval = false;
                    }
                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_font_marit_pe_comanda" + e.ToString());

            }
            return setval;
        }
        /// <summary>
        /// Reads the HIDEPLATAF flag. It is true only for an exact "YES" and false otherwise or on
        /// error.
        /// </summary>
        public bool SET_ascunde_mod_plata_factura()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HIDEPLATAF'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }
                    else
                    {
                        setval = false;
                    }
                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_ascunde_mod_plata_factura" + e.ToString());

            }
            return setval;
        }
        /// <summary>
        /// Unlike the boolean flags, this returns the PRODUCTIE_BF value as text. A missing row,
        /// NULL or a failed query gives "BAR", a stored "YES" gives "BF", and any other stored text
        /// comes back unchanged, so "XYZ" returns "XYZ".
        /// </summary>
        public string SET_productie_pe_baza_de()
        {
            string setval = "BAR";
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PRODUCTIE_BF'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                // The IsDBNull check keeps a NULL value from reaching GetString, so NULL leaves
                // the "BAR" default in place instead of going through the catch.
                if (myreader2.Read() && !myreader2.IsDBNull(0))
                {                   
                        setval = myreader2.GetString(0);                    
                    
                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
                // Only the exact text "YES" is translated. A stored "yes" is returned as "yes",
                // not "BF".
                if (setval == "YES")
                {
                    setval = "BF";
                }
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL:: SET_productie_pe_baza_de_ " + e.ToString());

            }
            return setval;
        }
        /// <summary>
        /// Reads the StornoBF flag. It is true only for an exact "YES", and false for a missing
        /// row, other text, NULL or an error.
        /// </summary>
        public bool SET_StornoBfActiv()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='StornoBF'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }
                    else
                    {
                        setval = false;
                    }
                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL:: SET_aeroport_shop " + e.ToString());

            }
            return setval;
        }
        /// <summary>
        /// Asks System.Drawing for an 8-point font of the requested family. When the family is not
        /// installed, GDI+ substitutes a default family, whose name then differs from the request.
        /// A case-insensitive name match therefore means the font exists: "arial" matches an
        /// installed Arial, while an unknown name returns the substitute's name and gives false.
        /// There is no try/catch here, so any exception reaches the caller.
        /// </summary>
        public bool IsFontInstalled(string fontName)
        {
            // The using block disposes the GDI+ font handle as soon as the name comparison is
            // done.
            using (var testFont = new System.Drawing.Font(fontName, 8))
            {
                return 0 == string.Compare(fontName, testFont.Name, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Reads the NRBON flag. It is true for an exact "YES", and false when the row is missing,
        /// the value differs or is NULL, or the query fails.
        /// </summary>
        public bool SET_afisare_nr_bon()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='NRBON'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }
                    else
                    {
                        setval = false;
                    }
                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL:: SET_afisare_nr_bon " + e.ToString());

            }
            return setval;
        }
        /// <summary>
        /// Reads the VINVMED flag under the same exact-"YES" rule, defaulting to false on a missing
        /// row or an error.
        /// </summary>
        public bool SET_ValoareInventarCalculMedie()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='VINVMED'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }
                    else
                    {
                        setval = false;
                    }
                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL:: SET_ValoareInventarCalculMedie() " + e.ToString());

            }
            return setval;
        }

        /// <summary>
        /// Reads the EUROBF flag. Exact "YES" gives true, and everything else, including an error,
        /// gives false.
        /// </summary>
        public bool SET_euro_bf()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='EUROBF'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }
                    else
                    {
                        setval = false;
                    }
                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL:: SET_euro_bf " + e.ToString());

            }
            return setval;
        }


        /// <summary>
        /// Reads the MULTIKELNER flag under the exact-"YES" rule, with false as the fallback.
        /// </summary>
        public bool SET_multikelner()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='MULTIKELNER'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }
                    else
                    {
                        setval = false;
                    }
                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL:: SET_multikelner " + e.ToString());

            }
            return setval;
        }

        /// <summary>
        /// Reads the NIRBARCODE flag. Exact "YES" gives true, and any other outcome gives false.
        /// </summary>
        public bool SET_nir_barcode()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='NIRBARCODE'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }
                    else
                    {
                        setval = false;
                    }
                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL:: SET_nir_barcode " + e.ToString());

            }
            return setval;
        }



        /// <summary>
        /// Reads the ACC_MULT_PRET_PE_PROD flag. True needs the exact text "YES", and a missing key
        /// leaves false.
        /// </summary>
        public bool SET_accepta_multiple_preturi_pe_produs()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='ACC_MULT_PRET_PE_PROD'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }
                    else
                    {
                        setval = false;
                    }
                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL:: SET_accepta_multiple_preturi_pe_produs " + e.ToString());

            }
            return setval;
        }



        /// <summary>
        /// Reads the CLOSE_PROD_ON_SAVE flag. There is no else branch here, but the false default
        /// already covers every value other than "YES", so the result matches the methods that
        /// assign false explicitly.
        /// </summary>
        public bool SET_inchide_produse_la_salvare()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CLOSE_PROD_ON_SAVE'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }
                    
                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_inchide_produse_la_salvare" + e.ToString());

            }
            return setval;
        }
        

        /// <summary>
        /// Reads the SCADE_STOC_AVIZ flag under the exact-"YES" rule, with false for a missing row,
        /// NULL or an error.
        /// </summary>
        public bool SET_scade_stoc_salvare_aviz()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SCADE_STOC_AVIZ'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_scade_stoc_salvare_aviz" + e.ToString());

            }
            return setval;
        }



        /// <summary>
        /// Adds up the cant column over every BON_FISCAL_PROD row for the product, across all
        /// receipts in the table, with no date or receipt filter. It returns 0 when the product has
        /// no rows or the query fails.
        /// </summary>
        public decimal TotalProduseVandutePeBf(string prodid)
        {
            decimal val = 0;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT SUM(cant) FROM BON_FISCAL_PROD WHERE PRODID=@prodid";
                // A null prodid is sent as an empty string, so it matches only rows whose PRODID
                // is empty.
                myfbcheckset.Parameters.AddWithValue("@prodid", prodid ?? "");
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                     // SUM over no matching rows still returns one row whose value is NULL, so
                     // this check is what yields 0 for a product never sold. For example, rows
                     // with cant 2 and 1.5 give 3.5.
                     if (!myreader2.IsDBNull(0))
                        {
                        val = myreader2.GetDecimal(0);
                        }
                       

                 }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::TotalProduseVandutePeBf" + e.ToString());

            }
            return val;
        }



        /// <summary>
        /// Reads how much of one ingredient a product's recipe in RETETE uses, rounded to three
        /// decimals. It gives 0 when the pair has no row or the read fails.
        /// </summary>
        public double Retete_GetCantIngr(string food_id, string ingr_id)
        {
            double val = 0;
            try
            {
               FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT CANT FROM RETETE WHERE PRODID=@food_id AND INGRID=@ingr_id";
                myfbcheckset.Parameters.AddWithValue("@food_id", food_id ?? "");
                myfbcheckset.Parameters.AddWithValue("@ingr_id", ingr_id ?? "");
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                // Only the first row is used, so if the same product and ingredient pair appears
                // twice, its quantities are not added together.
                if (myreader2.Read())
                {
                    // A NULL CANT makes GetDouble throw, which the catch logs, leaving the result
                    // at 0.
                    val = myreader2.GetDouble(0);
                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                // Both ids are written into the log line so the pair that failed can be
                // identified.
                mylog.LogMessage("VFUTIL :: GetCantIngredient(" + food_id + "," + ingr_id + ")" + e.ToString());

            }
            // Rounding runs after the try/catch, so it applies on every path, including the 0
            // default. For example, a stored 0.12549 becomes 0.125.
            val = Math.Round(val, 3);
            return val;
        }
        /// <summary>
        /// Counts the recipe rows for a product. COUNT(INGRID) skips rows whose INGRID is NULL.
        /// With no rows it still returns a single row holding 0, so a product without a recipe
        /// gives 0; a product with three ingredient rows gives 3.
        /// </summary>
        public int Retete_Tl_MatPrime(string food_id)
        {
            int val =0;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT count (INGRID) FROM RETETE WHERE PRODID=@food_id";
                // A null food_id becomes an empty string, which matches only rows with an empty
                // PRODID.
                myfbcheckset.Parameters.AddWithValue("@food_id", food_id ?? "");
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    val = myreader2.GetInt32(0);
                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL :: Retete_Tl_MatPrime(" + food_id  + ")" + e.ToString());
            }
            return val;
        }


        /// <summary>
        /// Counts the extra-option rows linked to the product in PROD_EXTRAOPT, ignoring rows whose
        /// OPT_ID is NULL. It returns 0 when there are none or the query fails.
        /// </summary>
        public int Extraoptiuni_Tl_Variante(string food_id)
        {
            int val = 0;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT count (OPT_ID) FROM PROD_EXTRAOPT WHERE PROD_ID=@food_id";
                myfbcheckset.Parameters.AddWithValue("@food_id", food_id ?? "");
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    val = myreader2.GetInt32(0);
                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL :: Retete_Tl_Variante(" + food_id + ")" + e.ToString());
            }
            return val;
        }
        /// <summary>
        /// Reads the SCADE_STOC_FACT flag. True requires an exact "YES", and a missing row or an
        /// error leaves false.
        /// </summary>
        public bool SET_scade_stoc_salvare_factura()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SCADE_STOC_FACT'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_scade_stoc_salvare_fact" + e.ToString());

            }
            return setval;
        }
        /// <summary>
        /// Reads the DISC_ADM flag under the exact-"YES" rule, with false as the fallback.
        /// </summary>
        public bool SET_discount_just_by_admin()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='DISC_ADM'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SETdiscount_just_by_admin " + e.ToString());

            }
            return setval;
        }


        /// <summary>
        /// Reads the STOC_ADM flag. Exact "YES" gives true, and any other text, NULL, a missing row
        /// or an error gives false.
        /// </summary>
        public bool SET_stoc_just_by_admin()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='STOC_ADM'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;
                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET stoc_just_by_admin " + e.ToString());
            }
            return setval;
        }

        /// <summary>
        /// Reads the SCAD_AUTOINGR flag under the same rule, so it stays false unless the stored
        /// text is exactly "YES".
        /// </summary>
        public bool SET_scade_ingredientele_automat()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SCAD_AUTOINGR'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;
                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_scade_ingredientele_automat " + e.ToString());
            }
            return setval;
        }

        /// <summary>
        /// Reads the JUST_EN flag. It is true only for an exact "YES", with false as the fallback
        /// on any failure.
        /// </summary>
        public bool SET_ENGLISH_ONLY()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='JUST_EN'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_ENGLISH_ONLY" + e.ToString());

            }
            return setval;
        }


        /// <summary>
        /// Reads the CCOMANDA flag under the exact-"YES" rule, with false when the row is missing
        /// or unreadable.
        /// </summary>
        public bool SET_ComandaCompacta()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CCOMANDA'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_ComandaCompacta" + e.ToString());

            }
            return setval;
        }

        /// <summary>
        /// Reads the MONOGEST flag. Exact "YES" gives true, and anything else gives false.
        /// </summary>
        public bool SET_MonoGestiune()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='MONOGEST'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_MonoGestiune" + e.ToString());

            }
            return setval;
        }

       
        /// <summary>
        /// Reads the RESTBON flag under the exact-"YES" rule, defaulting to false.
        /// </summary>
        public bool SET_RestPeBonFiscal()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='RESTBON'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;

                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_RestPeBonFiscal" + e.ToString());
            }
            return setval;
        }

        /// <summary>
        /// Reads the STATIUNE flag. It is true only for an exact "YES", otherwise false, including
        /// on error.
        /// </summary>
        public bool SET_StatiuneTuristica()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='STATIUNE'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;
                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_StatiuneTuristica" + e.ToString());

            }
            return setval;
        }

        /// <summary>
        /// Reads the MapOnNote flag under the exact-"YES" rule, with false for a missing row, NULL
        /// or an error.
        /// </summary>
        public bool SET_AfisareHartaPeNota()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='MapOnNote'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;
                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_AfisareHartaPeNota" + e.ToString());

            }
            return setval;
        }

        /// <summary>
        /// Reads the MODSOSIRE flag. Exact "YES" gives true, and any other outcome gives false.
        /// </summary>
        public bool SET_ModificaDataSoririiEnabled()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='MODSOSIRE'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;
                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_ModificaDataSoririiEnabled" + e.ToString());

            }
            return setval;
        }

        /// <summary>
        /// Reads the PRETPECOMANDA flag under the exact-"YES" rule, falling back to false.
        /// </summary>
        public bool SET_AfiseazaPretPeComanda()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PRETPECOMANDA'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;
                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_AfiseazaPretPeComanda" + e.ToString());

            }
            return setval;
        }

        /// <summary>
        /// This flag has an inverted default: it starts true, so a missing NrComandaPeBf row, a
        /// NULL value (which throws in GetString and lands in the catch) and a failed query all
        /// give true. Only a stored value other than "YES", such as "NO", turns it false.
        /// </summary>
        public bool SET_NrComandaPeBf()
        {
            bool setval = true;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='NrComandaPeBf'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    // The test is "not equal to YES", so "yes", "No" or an empty string all
                    // disable the flag.
                    if (myreader2.GetString(0) != "YES")
                    {
                        setval = false;
                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_NrComandaPeBf" + e.ToString());

            }
            return setval;
        }

        /// <summary>
        /// Reads the ResetNrComanda flag under the exact-"YES" rule and also stores the result in
        /// numerotareZilnicaComenzi. Reading this setting therefore refreshes that field, and code
        /// that relies on the field must call this method first.
        /// </summary>
        public bool SET_ResetZilnicComenzi()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='ResetNrComanda'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;
                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
                // The field is assigned inside the try, so when the query fails the field keeps
                // whatever value it had before this call.
                numerotareZilnicaComenzi = setval;
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_ResetZilnicComenzi" + e.ToString());

            }
            return setval;
        }

        /// <summary>
        /// Reads the RAPADMIN flag. It is true only for an exact "YES", and false on a missing row,
        /// other text, NULL or an error.
        /// </summary>
        public bool SET_RapoarteDoarDeAdmin()
        {
            bool setval = false;
            try
            {
                FbCommand myfbcheckset = vfdbcon.CreateCommand();
                myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='RAPADMIN'";
                FbDataReader myreader2 = myfbcheckset.ExecuteReader();
                if (myreader2.Read())
                {
                    if (myreader2.GetString(0) == "YES")
                    {
                        setval = true;
                    }

                }

                myreader2.Close();
                myreader2.Dispose();
                myfbcheckset.Dispose();
            }
            catch (Exception e)
            {

                mylog.LogMessage("VFUTIL::SET_RapoarteDoarDeAdmin" + e.ToString());

            }
            return setval;
        }

    /// <summary>
    /// Reads the PRINT_PREW flag under the exact-"YES" rule, defaulting to false.
    /// </summary>
    public bool SET_print_prew()
    {
        bool setval = false;
        try
        {
            FbCommand myfbcheckset = vfdbcon.CreateCommand();
            myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PRINT_PREW'";
            FbDataReader myreader2 = myfbcheckset.ExecuteReader();
            if (myreader2.Read())
            {
                if (myreader2.GetString(0) == "YES")
                {
                    setval = true;
                }

            }

            myreader2.Close();
            myreader2.Dispose();
            myfbcheckset.Dispose();
        }
        catch (Exception e)
        {

            mylog.LogMessage("VFUTIL::SET_print_prew" + e.ToString());

        }
        return setval;
    }

    /// <summary>
    /// Reads the AUTO_BF flag. Exact "YES" gives true, and a missing row or any failure gives
    /// false.
    /// </summary>
    public bool SET_auto_bf()
    {
        bool setval = false;
        try
        {
            FbCommand myfbcheckset = vfdbcon.CreateCommand();
            myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='AUTO_BF'";
            FbDataReader myreader2 = myfbcheckset.ExecuteReader();
            if (myreader2.Read())
            {
                if (myreader2.GetString(0) == "YES")
                {
                    setval = true;
                }

            }

            myreader2.Close();
            myreader2.Dispose();
            myfbcheckset.Dispose();
        }
        catch (Exception e)
        {

            mylog.LogMessage("VFUTIL::SET_auto_bf" + e.ToString());
        }
        return setval;
    }

     /// <summary>
     /// Reads the DISCBFGLOBAL flag under the exact-"YES" rule and mirrors the result into
     /// DiscountPeTotalbon.
     /// </summary>
     public bool SET_discount_bf_global()
    {
        bool setval = false;
        try
        {
            FbCommand myfbcheckset = vfdbcon.CreateCommand();
            myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='DISCBFGLOBAL'";
            FbDataReader myreader2 = myfbcheckset.ExecuteReader();
            if (myreader2.Read())
            {
                if (myreader2.GetString(0) == "YES")
                {
                    setval = true;
                }

            }

            myreader2.Close();
            myreader2.Dispose();
            myfbcheckset.Dispose();
        }
        catch (Exception e)
        {

            mylog.LogMessage("VFUTIL::SET_discount_bf_global" + e.ToString());

        }
        // This assignment sits after the try/catch, so every call overwrites DiscountPeTotalbon,
        // even a call whose query failed, which then normally writes false.
        // SET_ResetZilnicComenzi, by contrast, leaves its field untouched on failure.
        DiscountPeTotalbon = setval;
        return setval;
    }

     /// <summary>
     /// Returns the free text stored under "COMTEXT_" followed by the number, so comnr 3 reads
     /// COMTEXT_3. It returns an empty string when the key is missing or the read fails.
     /// </summary>
     public string SET_ComandaText(int comnr)
    {
        string setval = "";
        try
        {
            FbCommand myfbcheckset = vfdbcon.CreateCommand();
            myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY=@vfkey";
            // The key is assembled in C# and passed as a parameter instead of being spliced into
            // the SQL text.
            myfbcheckset.Parameters.AddWithValue("@vfkey", "COMTEXT_" + comnr);
            FbDataReader myreader2 = myfbcheckset.ExecuteReader();
            if (myreader2.Read())
            {
                   // There is no IsDBNull check here, so a NULL value throws in GetString and the
                   // method returns the empty default.
                   setval = myreader2.GetString(0);
              
            }

            myreader2.Close();
            myreader2.Dispose();
            myfbcheckset.Dispose();
        }
        catch (Exception e)
        {

            mylog.LogMessage("VFUTIL::ComandaText" + e.ToString());

        }
        return setval;
    }

     public string SET_LedText(int line)
     {
         string setval = "";
         try
         {
             FbCommand myfbcheckset = vfdbcon.CreateCommand();
             myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY=@vfkey";
             myfbcheckset.Parameters.AddWithValue("@vfkey", "LEDTEXT_" + line);
             FbDataReader myreader2 = myfbcheckset.ExecuteReader();
             if (myreader2.Read())
             {
                 setval = myreader2.GetString(0);

             }

             myreader2.Close();
             myreader2.Dispose();
             myfbcheckset.Dispose();
         }
         catch (Exception e)
         {

             mylog.LogMessage("VFUTIL::SET_LedText" + e.ToString());

         }
         return setval;
     }


     /// <summary>
     /// Returns the HOTPROGSTART value read as a DateTime. The DateTime built below, whose time of
     /// day is 08:00, is kept when the row is missing or the read throws, for example on a NULL
     /// value.
     /// </summary>
     public DateTime SET_HotelProgramariStartTime()
     {
         DateTime setval = new DateTime(1970,1,1,8,0,0);
         try
         {
             FbCommand myfbcheckset = vfdbcon.CreateCommand();
             myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HOTPROGSTART'";
             FbDataReader myreader2 = myfbcheckset.ExecuteReader();
             if (myreader2.Read())
             {
                 setval = myreader2.GetDateTime(0);

             }

             myreader2.Close();
             myreader2.Dispose();
             myfbcheckset.Dispose();
         }
         catch (Exception e)
         {

             mylog.LogMessage("VFUTIL::SET_HotelProgramariStartTime" + e.ToString());

         }
         return setval;
     }

     /// <summary>
     /// Returns the TEXTLIST entry FIDBONPP, or the built-in template below when that entry is
     /// missing or unreadable. Uppercase tokens such as DATE.CLIENT and NR.PUNCTE.TOTAL are
     /// returned as they are and are not filled in here.
     /// </summary>
     public string GetFidelizareProcesVerbalText()
     {
         string setval = "Subsemnatul DATE.CLIENT am primit OBSERVATII.PUNCTE pentru care sa consumat numarul de NR.PUNCTE.PRIMITE puncte de pe cardul meu de fidelitate. Dupa consumul acestor puncte am mai ramas pe cardul de fidelizare NR.PUNCTE.TOTAL puncte.";
         try
         {
             FbCommand myfbcheckset = vfdbcon.CreateCommand();
             // This query reads the MYTEXT column of TEXTLIST rather than VF_SETTINGS, so this
             // text is edited in a different table from the other settings.
             myfbcheckset.CommandText = "SELECT MYTEXT FROM TEXTLIST WHERE TXT_ID='FIDBONPP'";
             FbDataReader myreader2 = myfbcheckset.ExecuteReader();
             if (myreader2.Read())
             {
                 setval = myreader2.GetString(0);

             }

             myreader2.Close();
             myreader2.Dispose();
             myfbcheckset.Dispose();
         }
         catch (Exception e)
         {

             mylog.LogMessage("VFUTIL::GetFidelizareProcesVerbalText" + e.ToString());

         }
         return setval;
     }



     /// <summary>
     /// Returns the FF_JUD value as text. The IsDBNull guard means a NULL value and a missing row
     /// both give an empty string, and only a query failure goes through the catch.
     /// </summary>
     public string SET_FF_Judet()
     {
         string setval = "";
         try
         {
             FbCommand myfbcheckset = vfdbcon.CreateCommand();
             myfbcheckset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FF_JUD'";
             FbDataReader myreader2 = myfbcheckset.ExecuteReader();
             if (myreader2.Read() && !myreader2.IsDBNull(0))
             {
                     setval = myreader2.GetString(0);
                 

             }

             myreader2.Close();
             myreader2.Dispose();
             myfbcheckset.Dispose();
         }
         catch (Exception e)
         {

             mylog.LogMessage("VFUTIL::SET_FF_Judet" + e.ToString());

         }
         return setval;
     }






    }
}
