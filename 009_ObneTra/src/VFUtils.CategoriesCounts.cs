/*
 * Reads and writes single-row settings in VF_SETTINGS and runs small lookups and counts over
 * categories, products, customers, employees, templates and CRM rows through the shared Firebird
 * connection vfdbcon. Each setter deletes the key and then inserts the new value, so each key
 * keeps one row that the getters read back with a key match. Each method builds one command, reads
 * at most the first row (or walks every row to count), and then closes its reader and command. All
 * failures are caught, logged through mylog and turned into a default return value (-1, 0, 1 or an
 * empty string, depending on the method). A caller therefore gets the same value for "no matching
 * row" as for a database error. GetJudetIdByName and GetIdCategorie can also create the missing
 * row, giving it the next ID after the current maximum.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public partial class VFUtils
    {
        /// <summary>
        /// Adds a named parameter to any ADO.NET command. A null value is stored as an empty
        /// string, so a null argument becomes '' in the database rather than NULL, and a later
        /// IsDBNull check will not see it.
        /// </summary>
        private static void AddSqlParam(IDbCommand com, string name, object value)
        {
            IDbDataParameter param = com.CreateParameter();
            param.ParameterName = name;
            param.Value = value ?? "";
            com.Parameters.Add(param);
        }

        public void FTP_set_TipNir(string uname)
        {
            try
            {
                FbCommand com1 = vfdbcon.CreateCommand();

                com1.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='FTP_NIR'";
                com1.ExecuteNonQuery();

                com1.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('FTP_NIR',@val)";
                AddSqlParam(com1, "@val", uname);
                com1.ExecuteNonQuery();

                com1.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUTIL::FTP_set_TipNir" + e1.ToString());
            }
        }

        /// <summary>
        /// Stores FTP_PRBCODE as the text "DA" when set is true and "NU" otherwise. The value is
        /// always one of these two literals, so it is written into the SQL text instead of being
        /// bound as a parameter.
        /// </summary>
        public void FTP_set_ProdByBarcode(bool set)
        {
            try
            {
                string sval = "NU";
                if (set)
                {
                    sval = "DA";
                }
                FbCommand com1 = vfdbcon.CreateCommand();

                com1.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='FTP_PRBCODE'";
                com1.ExecuteNonQuery();

                com1.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('FTP_PRBCODE','" + sval + "')";
                com1.ExecuteNonQuery();

                com1.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUTIL::FTP_set_TipNir" + e1.ToString());
            }
        }

        /// <summary>
        /// Reads the BTWINSER setting. Returns "0" when the key is missing or the read fails, so a
        /// caller cannot tell an unset key from a stored "0". A NULL VFVALUE makes GetString throw,
        /// which is caught and also yields "0".
        /// </summary>
        public string get_serie_cintar_btwin()
        {
            string pass = "0";
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                com2.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BTWINSER'";
                FbDataReader reader = com2.ExecuteReader();
                if (reader.Read())
                {
                    pass = reader.GetString(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUTIL::FTP_get_seriecintarbtwin" + e1.ToString());
            }
            return pass;
        }

        /// <summary>
        /// Writes BTWINSER with the same delete-then-insert sequence, so get_serie_cintar_btwin
        /// reads a single row. A null uname is stored as an empty string by AddSqlParam.
        /// </summary>
        public void set_serie_cintar_btwin(string uname)
        {
            try
            {
                FbCommand com1 = vfdbcon.CreateCommand();

                com1.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='BTWINSER'";
                com1.ExecuteNonQuery();

                com1.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BTWINSER',@val)";
                AddSqlParam(com1, "@val", uname);
                com1.ExecuteNonQuery();

                com1.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUTIL::FTP_set_serie_cintar_btwin" + e1.ToString());
            }
        }


        /// <summary>
        /// Reads the FTP_PASS setting written by FTP_set_password. Returns an empty string when
        /// there is no row, when the value is NULL, or when the query fails.
        /// </summary>
        public string FTP_get_password()
        {
            string pass = "";
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                com2.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FTP_PASS'";
                FbDataReader reader = com2.ExecuteReader();
                if (reader.Read())
                {
                    pass = reader.GetString(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUTIL::FTP_get_userpass" + e1.ToString());
            }
            return pass;

        }


        public void FTP_set_password(string pass)
        {
            try
            {
                FbCommand com1 = vfdbcon.CreateCommand();

                com1.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='FTP_PASS'";
                com1.ExecuteNonQuery();

                com1.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('FTP_PASS',@val)";
                AddSqlParam(com1, "@val", pass);
                com1.ExecuteNonQuery();

                com1.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUTIL::FTP_set_password" + e1.ToString());
            }
        }

        /// <summary>
        /// Looks up NUMEJUDET by numeric ID in JUDETE and returns an empty string when no row
        /// matches. Because judid is an int, the value appended to the SQL text is always a plain
        /// number.
        /// </summary>
        public string GetNumeJudet(int judid)
        {
            string retval = "";
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                com2.CommandText = "SELECT NUMEJUDET FROM JUDETE WHERE ID=" + judid;
                FbDataReader reader = com2.ExecuteReader();
                if (reader.Read())
                {
                    retval = reader.GetString(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUTIL::GetNumeJudet(" + judid + ")" + e1.ToString());
            }
            return retval;
        }
        /// <summary>
        /// Maps the integers 0 through 41 to fixed code strings without touching the database.
        /// Every code has two letters except case 9, which has one. Any other value, including
        /// negatives, matches no case and returns an empty string. The try/catch around the switch
        /// has nothing inside it that can throw.
        /// </summary>
        public string GetNumeJudetCargus(int judid)
        {
            string retval = "";
            try
            {
                switch (judid)
                {
                    case 0: { retval = "AB"; break; }
                    case 1: { retval = "AR"; break; }
                    case 2: { retval = "AG"; break; }
                    case 3: { retval = "BC"; break; }
                    case 4: { retval = "BH"; break; }
                    case 5: { retval = "BN"; break; }
                    case 6: { retval = "BT"; break; }
                    case 7: { retval = "BR"; break; }
                    case 8: { retval = "BV"; break; }
                    case 9: { retval = "B"; break; }
                    case 10: { retval = "BZ"; break; }
                    case 11: { retval = "CL"; break; }
                    case 12: { retval = "CS"; break; }
                    case 13: { retval = "CJ"; break; }
                    case 14: { retval = "CT"; break; }
                    case 15: { retval = "CV"; break; }
                    case 16: { retval = "DB"; break; }
                    case 17: { retval = "DJ"; break; }
                    case 18: { retval = "GL"; break; }
                    case 19: { retval = "GR"; break; }
                    case 20: { retval = "GJ"; break; }
                    case 21: { retval = "HR"; break; }
                    case 22: { retval = "HD"; break; }
                    case 23: { retval = "IL"; break; }
                    case 24: { retval = "IS"; break; }
                    case 25: { retval = "IF"; break; }
                    case 26: { retval = "MM"; break; }
                    case 27: { retval = "MH"; break; }
                    case 28: { retval = "MS"; break; }
                    case 29: { retval = "NT"; break; }
                    case 30: { retval = "OT"; break; }
                    case 31: { retval = "PH"; break; }
                    case 32: { retval = "SJ"; break; }
                    case 33: { retval = "SM"; break; }
                    case 34: { retval = "SB"; break; }
                    case 35: { retval = "SV"; break; }
                    case 36: { retval = "TR"; break; }
                    case 37: { retval = "TM"; break; }
                    case 38: { retval = "TL"; break; }
                    case 39: { retval = "VL"; break; }
                    case 40: { retval = "VS"; break; }
                    case 41: { retval = "VN"; break; }
                }

            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUTIL::GetNumeJudetCargus(" + judid + ")" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Lookup-only form: it never inserts a row and returns -1 when the name is not found.
        /// </summary>
        public int GetJudetIdByName(string judname)
        {
            return this.GetJudetIdByName(judname, false);
        }

        /// <summary>
        /// Finds a JUDETE row by name without regard to case, because both the column and the
        /// argument are lower-cased. If nothing matches and addifnotexist is true, it inserts the
        /// name in upper case under the next free ID and returns that ID. A null judname throws
        /// inside the try and returns -1.
        /// </summary>
        public int GetJudetIdByName(string judname, bool addifnotexist)
        {
            int retval = -1;
            try
            {
                IDbCommand com2 = vfdbcon.CreateCommand();
                com2.CommandText = "SELECT ID FROM JUDETE WHERE lower(NUMEJUDET)=@nume";
                AddSqlParam(com2, "@nume", judname.ToLower());
                IDataReader reader = com2.ExecuteReader();
                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();

                // The new ID is max(ID)+1. On an empty table max returns NULL, which the IsDBNull
                // check turns into 0, so the first row gets ID 1; with IDs up to 41 the new row
                // gets 42.
                if (retval == -1 && addifnotexist)
                {
                    com2 = vfdbcon.CreateCommand();
                    com2.CommandText = "SELECT max(ID) FROM JUDETE";
                    IDataReader reader1 = com2.ExecuteReader(CommandBehavior.SingleRow);
                    int max_id = 0;
                    if (reader1.Read())
                    {
                        if (!reader1.IsDBNull(0))
                        {
                            max_id = reader1.GetInt32(0);
                        }
                    }

                    retval = max_id + 1;

                    reader1.Close();
                    reader1.Dispose();
                    com2.Dispose();

                    com2 = vfdbcon.CreateCommand();
                    // The name is stored upper-cased, while the lookup above lower-cases both
                    // sides. A later call with any casing still finds this row.
                    com2.CommandText = "INSERT INTO JUDETE(ID,NUMEJUDET) VALUES(" + retval.ToString() + ",@nume)";
                    AddSqlParam(com2, "@nume", judname.ToUpper());
                    com2.ExecuteNonQuery();
                    com2.Dispose();
                }

            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUTIL::GetJudetIdByName(" + judname + ")" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Returns the CASA_GRUP value of a GRUP_PRODUSE row. It defaults to 1 when the category
        /// does not exist or the read fails, so a missing category behaves like CASA_GRUP 1.
        /// </summary>
        public int GetCasaGrup4CatProd(int cat_id)
        {
            int retval = 1;
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                com2.CommandText = "SELECT CASA_GRUP FROM GRUP_PRODUSE WHERE ID='" + cat_id + "'";
                IDataReader reader = com2.ExecuteReader();
                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUTIL::GetCasaGrup4CatProd(" + cat_id + ")" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Same lookup as GetCasaGrup4CatProd, but reads the TVA table by ID, again defaulting to
        /// 1. The log label it writes is the same as the one used by GetCasaGrup4CatProd.
        /// </summary>
        public int GetCasaGrup4Tva(int cat_id)
        {
            int retval = 1;
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                com2.CommandText = "SELECT CASA_GRUP FROM TVA WHERE ID='" + cat_id + "'";
                IDataReader reader = com2.ExecuteReader();
                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUTIL::GetCasaGrup4CatProd(" + cat_id + ")" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Returns DENUMIRE for a GRUP_PRODUSE ID, or an empty string when the row is missing or
        /// DENUMIRE is NULL (GetString throws on NULL and the catch leaves the default).
        /// </summary>
        public string GetNumeCategorie(int catid)
        {
            string retval = "";
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                com2.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE ID=" + catid;
                IDataReader reader = com2.ExecuteReader();
                if (reader.Read())
                {
                    retval = reader.GetString(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetNumeCategorie(" + catid + ")" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Returns the POS column of a GRUP_PRODUSE row as a string. The result is empty when there
        /// is no row or when POS is NULL.
        /// </summary>
        public string GetPosListCategorie(int catid)
        {
            string retval = "";
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                com2.CommandText = "SELECT POS FROM GRUP_PRODUSE WHERE ID=" + catid;
                IDataReader reader = com2.ExecuteReader();
                if (reader.Read())
                {
                    retval = reader.GetString(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetPosListCategorie(" + catid + ")" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Chooses whether an unknown name may be inserted. Names that equal one of the listed
        /// labels, compared in lower case, are looked up but never created, so these labels never
        /// become new categories; any other name is inserted when missing. A null numecat throws
        /// NullReferenceException here, because this code is outside the other overload's try.
        /// </summary>
        public int GetIdCategorie(string numecat, bool doar_gestiune)
        {
            bool bins = true;
            if (numecat.ToLower() == "na" ||
                numecat.ToLower() == "nealocat" ||
                numecat.ToLower() == "oricare" ||
                numecat.ToLower() == "toate" ||
                numecat.ToLower() == "toate gestiunile" ||
                numecat.ToLower() == "!primul gasit" || 
                numecat.ToLower() == "gestiunea de baza al preparatului"
                )
            {
                bins = false;
            }
            return this.GetIdCategorie(numecat, doar_gestiune, bins);
        }

        /// <summary>
        /// Finds a GRUP_PRODUSE row by name without regard to case, in one of two sets: rows with
        /// PARENT=0 when doar_gestiune is true (the same rows CountGestiuni counts), or rows with
        /// any other PARENT otherwise. A name that exists only in the other set counts as not
        /// found. If nothing matches and insertion is allowed, it creates the row and returns the
        /// new ID; otherwise it returns -1.
        /// </summary>
        public int GetIdCategorie(string numecat, bool doar_gestiune, bool insert_as_new_if_not_exist)
        {
            int retval = -1;
            try
            {
                IDbCommand com2 = vfdbcon.CreateCommand();

                string strq = "SELECT ID FROM GRUP_PRODUSE WHERE lower(DENUMIRE)=@numecat";
                if (doar_gestiune)
                {
                    strq += " AND PARENT=0";
                }
                else
                {
                    strq += " AND PARENT!=0";
                }
                // In the child branch, several rows can share a name under different parents.
                // Sorting by PARENT descending makes the match with the highest PARENT win; in the
                // PARENT=0 branch all candidates tie.
                strq += " ORDER BY PARENT DESC";
                com2.CommandText = strq;
                AddSqlParam(com2, "@numecat", numecat.ToLower());
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();

                if (retval == -1 && insert_as_new_if_not_exist)
                {
                    com2 = vfdbcon.CreateCommand();
                    com2.CommandText = "SELECT max(ID) FROM GRUP_PRODUSE";
                    IDataReader reader1 = com2.ExecuteReader(CommandBehavior.SingleRow);
                    int max_id = 0;
                    if (reader1.Read())
                    {
                        if (!reader1.IsDBNull(0))
                        {
                            max_id = reader1.GetInt32(0);
                        }
                    }

                    // The next ID is taken from the whole GRUP_PRODUSE table, not from the chosen
                    // PARENT set, so top-level and child rows share one ID sequence. An empty
                    // table gives ID 1.
                    retval = max_id + 1;

                    reader1.Close();
                    reader1.Dispose();


                    // A new child row gets its PARENT from SET_DEFAUL_GEST. A new top-level row
                    // keeps PARENT 0 so that the doar_gestiune lookup can find it again.
                    int def_gmes = 0;
                    if (!doar_gestiune)
                    {
                        def_gmes = SET_DEFAUL_GEST();
                    }
                    com2 = vfdbcon.CreateCommand();
                    // Every column except ID, DENUMIRE and PARENT gets the same value in both
                    // statements: STATUS 'OK', DEFSEL 'NO', an empty EXTRAOPT, CASA_GRUP 1 and
                    // PRINTER 1. DENUMIRE is stored with its original casing, since only the
                    // lookup lower-cases it.
                    string sqlupdt = "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,STATUS,DEFSEL,EXTRAOPT,CASA_GRUP,PARENT,PRINTER) VALUES(" + retval.ToString() + ",@numecat,'OK','NO','',1," + def_gmes + ",1)";
                    if (doar_gestiune)
                    {
                        sqlupdt = "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,STATUS,DEFSEL,EXTRAOPT,CASA_GRUP,PARENT,PRINTER) VALUES(" + retval.ToString() + ",@numecat,'OK','NO','',1,0,1)";
                    }

                    com2.CommandText = sqlupdt;
                    AddSqlParam(com2, "@numecat", numecat);
                    com2.ExecuteNonQuery();
                    com2.Dispose();
                }
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetIdCategorie(" + numecat + ")" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Maps a WOO number to a GRUP_PRODUSE ID. Returns -1 when no row has that WOO value; if
        /// several do, it takes whichever row the database returns first.
        /// </summary>
        public int GetIdCategorieWoo(int wooId)
        {
            int retval = -1;
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT ID FROM GRUP_PRODUSE WHERE WOO=" + wooId;
                com2.CommandText = strq;
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetIdCategorieWoo(" + wooId + ")" + e1.ToString());
            }

            return retval;
        }

        /// <summary>
        /// Maps a METRO_CODE value, matched exactly, to a GRUP_PRODUSE ID, or -1 when there is
        /// none.
        /// </summary>
        public int GetIdCategorieMetro(string MetroCode)
        {
            int retval = -1;
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT ID FROM GRUP_PRODUSE WHERE METRO_CODE=@code";
                com2.CommandText = strq;
                AddSqlParam(com2, "@code", MetroCode);
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetIdCategorieMetro(" + MetroCode + ")" + e1.ToString());
            }

            return retval;
        }

        /// <summary>
        /// Returns the product's string ID (not the integer IDM) for a WOO number. Returns an empty
        /// string when no row matches.
        /// </summary>
        public string GetIdProductWoo(int wooId)
        {
            string retval = "";
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT ID FROM PRODUSE WHERE WOO=" + wooId;
                com2.CommandText = strq;
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    retval = reader.GetString(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetIdProductWoo(" + wooId + ")" + e1.ToString());
            }

            return retval;
        }

        /// <summary>
        /// Looks up PRODID in METRO_CODES by METRO_CODE1 and returns it as a string. Only the first
        /// matching row is read.
        /// </summary>
        public string GetIdProductMetro(string metroCode)
        {
            string retval = "";
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT PRODID FROM METRO_CODES WHERE METRO_CODE1=@code";
                com2.CommandText = strq;
                AddSqlParam(com2, "@code", metroCode);
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    retval = reader.GetString(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetIdProductMetro(" + metroCode + ")" + e1.ToString());
            }

            return retval;
        }

        /// <summary>
        /// Converts a product code to its integer IDM. The code comparison ignores case, so two
        /// codes that differ only in case would both match and the first row returned wins. Returns
        /// -1 when there is no match.
        /// </summary>
        public int GetIdMProdus(string cod_produs)
        {
            int retval = -1;
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                com2.CommandText = "SELECT IDM FROM PRODUSE WHERE lower(ID)=@cod";
                AddSqlParam(com2, "@cod", cod_produs.ToLower());
                IDataReader reader = com2.ExecuteReader();
                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetIdMProdus(" + cod_produs + ")" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// The inverse of GetIdMProdus: returns the product code stored in ID for an exact IDM, or
        /// an empty string.
        /// </summary>
        public string GetIdProdusByIdm(int idm_produs)
        {
            string retval = "";
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                com2.CommandText = "SELECT ID FROM PRODUSE WHERE IDM=" + idm_produs;
                IDataReader reader = com2.ExecuteReader();
                if (reader.Read())
                {
                    retval = reader.GetString(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetIdProdusByIdm(" + idm_produs + ")" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Finds a DOCS_TIP row by exact NUME. Unlike the category and county lookups, the name is
        /// not lower-cased, so its casing must match. The ID returned here is what GetTemplatePath
        /// expects.
        /// </summary>
        public int GetTemplateId(string template_name)
        {
            int retval = -1;
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                com2.CommandText = "SELECT ID FROM DOCS_TIP WHERE NUME=@nume";
                AddSqlParam(com2, "@nume", template_name);
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetTemplateId(" + template_name + ")" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Returns the TEMPLATE column of a DOCS_TIP row, or an empty string when the ID is
        /// unknown. With the -1 that GetTemplateId returns for a missing name, this yields an empty
        /// string.
        /// </summary>
        public string GetTemplatePath(int template_id)
        {
            string retval = "";
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                com2.CommandText = "SELECT TEMPLATE FROM DOCS_TIP WHERE ID=" + template_id;
                IDataReader reader = com2.ExecuteReader();
                if (reader.Read())
                {
                    retval = reader.GetString(0);
                }
                reader.Close();
                reader.Dispose();
                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetTemplatePath(" + template_id + ")" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Counts PRODUSE rows by IDM. When distinctwithprice is true, it only counts rows whose
        /// PRODIMG is neither empty nor the thirteen-zero literal and whose BRUT is positive. Rows
        /// with NULL PRODIMG also drop out, because comparisons with NULL are not true in SQL.
        /// </summary>
        public int CountProduse(bool distinctwithprice)
        {
            int retval = 0;
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT count(IDM) FROM PRODUSE";
                if (distinctwithprice)
                {
                    strq += " WHERE PRODIMG!='' AND PRODIMG!='0000000000000' AND BRUT>0";
                }
                com2.CommandText = strq;
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::CountProduse" + e1.ToString());
            }
            return retval;
        }
        /// <summary>
        /// Counts the top-level GRUP_PRODUSE rows (PARENT = 0), the same set that GetIdCategorie
        /// searches when doar_gestiune is true.
        /// </summary>
        public int CountGestiuni()
        {
            int retval = 0;
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT count(ID) FROM GRUP_PRODUSE WHERE PARENT = 0";
                com2.CommandText = strq;
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::CountGestiuni" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Counts DISTRIBUITORI rows, or only those with a card when doar_cele_cu_card is true. The
        /// CARDID!='' test also leaves out NULL CARDID values, since a comparison with NULL is
        /// never true.
        /// </summary>
        public int CountCustomers(bool doar_cele_cu_card)
        {
            int retval = 0;
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT count(ID) FROM DISTRIBUITORI";
                if(doar_cele_cu_card)
                {
                    strq += " WHERE CARDID!=''";
                }
                com2.CommandText = strq;
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::CountCustomers" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Finds the customer whose CARDID equals CardNr exactly. It returns the ID and sets nume
        /// to NUMEFIRMA. When there is no match, the ID is -1 and nume is empty; each column is
        /// checked for NULL separately, so a NULL name still returns the ID.
        /// </summary>
        public int GetDistribuitorByCard(string CardNr, out string nume)
        {
            int retval = -1;
            nume = "";
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT ID,NUMEFIRMA FROM DISTRIBUITORI WHERE CARDID=@card";
                com2.CommandText = strq;
                AddSqlParam(com2, "@card", CardNr);
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        retval = reader.GetInt32(0);
                    }
                    if (!reader.IsDBNull(1))
                    {
                        nume = reader.GetString(1);
                    }
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetDistribuitorByCard " + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Same as GetDistribuitorByCard but keyed on the integer WOO column. Returns -1 and an
        /// empty name when there is no match.
        /// </summary>
        public int GetDistribuitorByWoo(int wooId, out string nume)
        {
            int retval = -1;
            nume = "";
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT ID,NUMEFIRMA FROM DISTRIBUITORI WHERE WOO=" + wooId;
                com2.CommandText = strq;
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        retval = reader.GetInt32(0);
                    }
                    if (!reader.IsDBNull(1))
                    {
                        nume = reader.GetString(1);
                    }
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetDistribuitorByWoo " + e1.ToString());
            }
            return retval;
        }



        /// <summary>
        /// Counts the PROD_EXTRAOPT rows for one product code. count(OPT_ID) skips rows whose
        /// OPT_ID is NULL, so the result can be lower than the number of rows.
        /// </summary>
        public int CountExtraOptiuni(string prod_id)
        {
            int retval = 0;
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT count(OPT_ID) FROM PROD_EXTRAOPT WHERE PROD_ID=@prod";
                com2.CommandText = strq;
                AddSqlParam(com2, "@prod", prod_id);
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::CountExtraOptiuni " + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Counts ANGAJAT rows whose UNAME equals the literal 'admin'. A result above 1 means there
        /// are several such accounts, which GetAdminId resolves by name order.
        /// </summary>
        public int CountAdmin()
        {
            int retval = 0;
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT count(ID) FROM ANGAJAT WHERE UNAME='admin'";
                com2.CommandText = strq;
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::CountAdmin" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Returns the ID and NUME of the 'admin' account that sorts first by NUME. The default ID
        /// here is 0, not -1. An empty numeAdmin, or CountAdmin returning 0, is the way to tell
        /// that no account matched.
        /// </summary>
        public int GetAdminId(out string numeAdmin)
        {
            int retval = 0;
            numeAdmin = "";
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT ID,NUME FROM ANGAJAT WHERE UNAME='admin' ORDER BY NUME";
                com2.CommandText = strq;
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        retval = reader.GetInt32(0);
                    }
                    if (!reader.IsDBNull(1))
                    {
                        numeAdmin = reader.GetString(1);
                    }
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetAdminId" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Counts CRM_SARCINI rows whose DATA_START is at or before the current local time. The
        /// time is written as a quoted literal using dblongdateformat, so the comparison only works
        /// if that format is one the database reads as a timestamp.
        /// </summary>
        public int CountCrmSarcini()
        {
            int retval = 0;
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT count(ID) FROM CRM_SARCINI WHERE DATA_START<='" + DateTime.Now.ToString(dblongdateformat) + "'";
                com2.CommandText = strq;
                IDataReader reader = com2.ExecuteReader();

                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::CountCustomers" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Returns the TEXT of the first CRM_NOTES row with REFTYPE 'CALL' and the given REFID, and
        /// puts its ID in noteId. With no note, the text is empty and noteId is 0.
        /// </summary>
        public string GetCallNote(int callId, out int noteId)
        {
            string retval = "";
            noteId = 0;
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                com2.CommandText = "SELECT TEXT,ID FROM CRM_NOTES WHERE REFTYPE='CALL' AND REFID=" + callId;
                IDataReader reader = com2.ExecuteReader();
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        retval = reader.GetString(0);
                    }
                    if (!reader.IsDBNull(1))
                    {
                        noteId = reader.GetInt32(1);
                    }
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VfUtils - GetCallNote" + e1.ToString());
            }

            return retval;
        }

        /// <summary>
        /// Counts products whose PRODIMG starts with codcantar and whose PRET and BRUT are both
        /// positive. It counts by reading every IDM row instead of using count().
        /// </summary>
        public int CountProduseCantaribile()
        {
            int retval = 0;
            try
            {
                IDbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT IDM FROM PRODUSE WHERE PRODIMG LIKE @cod AND PRET>0 AND BRUT>0";
                com2.CommandText = strq;
                // The % is appended after codcantar, so the match is a prefix match; for example,
                // with codcantar "X1", a PRODIMG of "X1005" matches but "AX1" does not. Any % or _
                // inside codcantar also acts as a LIKE wildcard.
                AddSqlParam(com2, "@cod", this.codcantar + "%");
                IDataReader reader = com2.ExecuteReader();

                while (reader.Read())
                {
                    retval++;
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::CountProduseCantaribile" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Counts distinct PRODIMG values by reading each one. DISTINCT treats the empty string as
        /// one value and all NULLs as one more, so each of these adds 1 to the result if it is
        /// present.
        /// </summary>
        public int CountDistinctBarcodes()
        {
            int retval = 0;
            try
            {
                IDbCommand com2 = vfdbcon.CreateCommand();
                string strq = "SELECT DISTINCT PRODIMG FROM PRODUSE";
                com2.CommandText = strq;
                IDataReader reader = com2.ExecuteReader();

                while (reader.Read())
                {
                    retval++;
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::CountProduse" + e1.ToString());
            }
            return retval;
        }

        /// <summary>
        /// Returns TVA_ID for a product code. Unlike GetIdMProdus, the match is exact and
        /// case-sensitive. Returns -1 when the code is unknown, and also when TVA_ID is NULL,
        /// because GetInt32 throws and the catch keeps the default.
        /// </summary>
        public int GetTvaId4Produs(string cod_produs)
        {
            int retval = -1;
            try
            {
                FbCommand com2 = vfdbcon.CreateCommand();
                com2.CommandText = "SELECT TVA_ID FROM PRODUSE WHERE ID=@cod";
                AddSqlParam(com2, "@cod", cod_produs);
                IDataReader reader = com2.ExecuteReader();
                if (reader.Read())
                {
                    retval = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                com2.Dispose();
            }
            catch (Exception e1)
            {
                mylog.LogMessage("VFUtil::GetTvaId4Produs(" + cod_produs + ")" + e1.ToString());
            }
            return retval;
        }
    }
}
