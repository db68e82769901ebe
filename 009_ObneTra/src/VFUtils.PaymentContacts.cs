/*
 * Reads lookup values from a Firebird database through the shared connection vfdbcon. It covers
 * VAT rates and names in TVA, payment kinds in TIP_PLATA, supplier and client contact data in
 * DISTRIBUITORI, employee email in ANGAJAT, printers per product group in GRUP_PRODUSE, and unit
 * abbreviations in UNITATI_MASURA. Each database method builds one command, reads the first row or
 * scans all rows, then closes the reader and disposes the command. Exceptions are passed to
 * mylog.LogMessage instead of being thrown, and the method returns its starting default, such as
 * "", -1, 0, false or true. GetCatTva is the only method that writes, inserting a TVA row when no
 * rate matches. GetAngajatEmail depends on IsValidEmail, which builds a new regex through
 * CreateValidEmailRegex on every call.
 */
using System;
using System.Linq;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Text.RegularExpressions;

namespace ObneTra
{
    public partial class VFUtils
    {
        /// <summary>
        /// Returns TVA_NAME of the TVA row whose ID equals tvaid, with the id concatenated into the
        /// SQL text. It returns "" when no row matches. A NULL name makes GetString throw, which is
        /// caught and logged, so "" is returned then as well.
        /// </summary>
        public string GetNumeTva(int tvaid)
        {
            string nume = "";

            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT TVA_NAME FROM TVA WHERE ID="+tvaid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    nume = reader.GetString(0);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetNumeTva(" + tvaid + ")"+ex.ToString());
            }

            return nume;
        }

        /// <summary>
        /// Maps a payment id to a display name. Ids 90, 98 and 99 resolve without a query, to a
        /// literal and two class constants. Any other id is looked up as DENUMIRE in TIP_PLATA. For
        /// example, 99 gives STARE_FACTURA_ACHITAT_CU_CHIT, while 5 gives DENUMIRE of row 5, or ""
        /// if that row is absent or the read fails.
        /// </summary>
        public string GetTipPlata(int plataid)
        {
            string nume = "";

            try
            {
                // The three special ids are checked before any database access, so they resolve
                // even when TIP_PLATA has no row with that ID.
                if (plataid == 90)
                {
                    nume = "ANULARE DATORIE";
                }
                else
                    if (plataid == 98)
                    {
                        nume = STARE_FACTURA_ACHITAT_CU_BF;
                    }
                    else
                        if (plataid == 99)
                        {
                            nume = STARE_FACTURA_ACHITAT_CU_CHIT;
                        }
                        else
                        {
                            // The query is reached only for ids other than 90, 98 and 99.
                            FbCommand cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = "SELECT DENUMIRE FROM TIP_PLATA WHERE ID=" + plataid;
                            var reader = cmd.ExecuteReader();
                            if (reader.Read())
                            {
                                nume = reader.GetString(0);
                            }
                            reader.Close();
                            reader.Dispose();
                            cmd.Dispose();
                        }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetTipPlata("+plataid+")"+ex.ToString());
            }

            return nume;
        }

        /// <summary>
        /// Returns the ID of the first TIP_PLATA row with REG_CASA=1. With no ORDER BY, the
        /// database decides which row comes first when several are flagged. The default here is 0,
        /// not -1, and a result of 0 is what triggers the log entry below.
        /// </summary>
        public int GetTipPlataNumerar()
        {
            int id = 0;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM TIP_PLATA WHERE REG_CASA=1";
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    id = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                // Reached after a successful query. It logs when no flagged row exists, or when
                // the flagged row itself has ID 0.
                if (id == 0)
                {
                    mylog.LogMessage("Nu am gasit tip plata NUMERAR (nu e bifat nimic la mod.plata)");
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetTipPlataNUmerar()" + ex.ToString());
            }
            return id;
        }

        /// <summary>
        /// Returns the ID of the first TIP_PLATA row whose lowercased DENUMIRE contains "card". It
        /// returns -1 when nothing matches or the query fails. IsTipPlataCard uses the same filter
        /// but accepts every matching row.
        /// </summary>
        public int GetTipPlataCard()
        {
            int id = -1;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                // LOWER on the column together with a lowercase pattern makes the match ignore
                // case, so "Card", "CARD" and "card" are all found.
                cmd.CommandText = "SELECT ID FROM TIP_PLATA WHERE LOWER(DENUMIRE) LIKE '%card%'";
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    id = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                if (id == 0)
                {
                    mylog.LogMessage("Nu am gasit tip plata CARD (mod.plata - nume de card)");
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetTipPlataCard()" + ex.ToString());
            }
            return id;
        }

        /// <summary>
        /// Returns the ID of the first TIP_PLATA row whose lowercased DENUMIRE contains "posta", or
        /// -1 when nothing matches or the query fails. Unlike its siblings, it writes no log entry
        /// when nothing is found.
        /// </summary>
        public int GetTipPlataPosta()
        {
            int id = -1;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM TIP_PLATA WHERE LOWER(DENUMIRE) LIKE '%posta%'";
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    id = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetTipPlataPosta()" + ex.ToString());
            }
            return id;
        }

        /// <summary>
        /// Returns the ID of the first TIP_PLATA row whose lowercased name contains either "tichet
        /// masa" or "tichet de masa", or -1 otherwise. IsTipPlataTichetMasa tests membership
        /// against the same two patterns.
        /// </summary>
        public int GetTipPlataTichet()
        {
            int id = -1;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM TIP_PLATA WHERE LOWER(DENUMIRE) LIKE '%tichet masa%' OR LOWER(DENUMIRE) LIKE '%tichet de masa%'";
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    id = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                if (id == 0)
                {
                    mylog.LogMessage("Nu am gasit tip plata TICHET (mod.plata - nume de tichet)");
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetTipPlataTichet()" + ex.ToString());
            }
            return id;
        }

        /// <summary>
        /// Returns the ID of the first TIP_PLATA row whose lowercased DENUMIRE contains "virament",
        /// or -1 when nothing matches or the query fails.
        /// </summary>
        public int GetTipPlataVirament()
        {
            int id = -1;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM TIP_PLATA WHERE LOWER(DENUMIRE) LIKE '%virament%'";
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    id = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                if (id == 0)
                {
                    mylog.LogMessage("Nu am gasit tip plata VIRAMENT (mod.plata - nume de virament)");
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetTipPlataVirament()" + ex.ToString());
            }
            return id;
        }

        /// <summary>
        /// Returns true when plata_id is 99, or when that TIP_PLATA row has REG_CASA equal to 1. A
        /// missing row leaves reg_casa at -1, so the result is false. A NULL REG_CASA throws in
        /// GetInt32, which is caught, so the result is also false.
        /// </summary>
        public bool IsTipPlataNumerar(int plata_id)
        {
            bool result = false;
            int reg_casa = -1;
            try
            {
                if (plata_id == 99) //intotdeauna resuleta numerar
                {
                    // Returning from inside the try skips the query completely, so id 99 needs no
                    // row in TIP_PLATA.
                    return true;
                }
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT REG_CASA FROM TIP_PLATA WHERE ID="+plata_id;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    reg_casa = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                // Only the exact value 1 counts. Any other stored number, such as 0 or 2, gives
                // false.
                if (reg_casa == 1)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::ISTipPlataNUmerar()" + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Loads every ID whose name matches the meal-ticket patterns and compares each one with
        /// plata_id. The comparison is done in code, not in the WHERE clause. The loop keeps
        /// reading after a match, and result stays true once it is set. An id with no matching
        /// name, or a failed query, gives false.
        /// </summary>
        public bool IsTipPlataTichetMasa(int plata_id)
        {
            bool result = false;
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM TIP_PLATA WHERE LOWER(DENUMIRE) LIKE '%tichet masa%' OR LOWER(DENUMIRE) LIKE '%tichet de masa%'";
                IDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // NULL IDs are skipped rather than read, because GetInt32 would throw on them
                    // and end the scan in the catch.
                    if (!reader.IsDBNull(0))
                    {
                        if (reader.GetInt32(0) == plata_id)
                        {
                            result = true;
                        }
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::ISTipPlataTichet()" + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Same membership test as IsTipPlataTichetMasa, using names containing "ordin plata" or
        /// "ordin de plata". There is no matching Get method in this class, so this scan is the
        /// only lookup for that kind.
        /// </summary>
        public bool IsTipPlataOrdinPlata(int plata_id)
        {
            bool result = false;
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM TIP_PLATA WHERE LOWER(DENUMIRE) LIKE '%ordin plata%' OR LOWER(DENUMIRE) LIKE '%ordin de plata%'";
                IDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        if (reader.GetInt32(0) == plata_id)
                        {
                            result = true;
                        }
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::ISTipPlataOrdinPlata()" + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns true when plata_id belongs to any TIP_PLATA row whose name contains "card". If
        /// two rows match, with ids 3 and 7, this is true for both, while GetTipPlataCard returns
        /// only whichever comes first.
        /// </summary>
        public bool IsTipPlataCard(int plata_id)
        {
            bool result = false;
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM TIP_PLATA WHERE LOWER(DENUMIRE) LIKE '%card%'";
                IDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        if (reader.GetInt32(0) == plata_id)
                        {
                            result = true;
                        }
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::ISTipPlataOrdinCard()" + ex.ToString());
            }
            return result;
        }


        /// <summary>
        /// Returns TVA_VAL for the TVA row with ID tvaid, rounded to two decimals with midpoint
        /// values moving away from zero. For example, 9.125 becomes 9.13 and 19.004 becomes 19.00.
        /// A missing row or failed read gives 0.00.
        /// </summary>
        public decimal GetValueTva(int tvaid)
        {
            decimal tva_value = decimal.Zero;

            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT TVA_VAL FROM TVA WHERE ID=" + tvaid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    tva_value = reader.GetDecimal(0);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetValueTva("+tvaid+")" + ex.ToString());
            }

            // Rounding sits outside the try, so it also applies to the zero default, which stays
            // 0.
            return Math.Round(tva_value, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Same as GetValueTva, but it selects by CASA_GRUP instead of ID. When several rates share
        /// a group, the first row returned is used. A missing group gives 0.00.
        /// </summary>
        public decimal GetValueTvaByCasaGroup(int casaid)
        {
            decimal tva_value = decimal.Zero;

            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT TVA_VAL FROM TVA WHERE CASA_GRUP=" + casaid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    tva_value = reader.GetDecimal(0);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetValueTvaByCasaGroup(" + casaid + ")" + ex.ToString());
            }

            return Math.Round(tva_value, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Starts from true and switches to false only when the highest TVA_VAL, found with
        /// Firebird's SELECT FIRST 1 ... ORDER BY DESC, is above zero. With rates 0, 9 and 19, the
        /// top value is 19, so the result is false. With only 0, or an empty table, or a failed
        /// query, the result is true.
        /// </summary>
        public bool NeplatitorTva()
        {
            bool neplatitor = true;

            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT FIRST 1 TVA_VAL FROM TVA ORDER BY TVA_VAL DESC";
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    if (reader.GetDecimal(0) > decimal.Zero)
                    {
                        neplatitor = false;
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::NeplatitorTva()" + ex.ToString());
            }

            return neplatitor;
        }


        /// <summary>
        /// Finds the ID of the TVA row whose TVA_VAL equals tva_val exactly, and creates that row
        /// if none exists. The decimal is written into the SQL through its string form, both in the
        /// WHERE clause and in the INSERT. The result is the found or new ID, or -1 when a step
        /// fails before the new ID is recorded.
        /// </summary>
        public int GetCatTva(decimal tva_val)
        {
            int tva_id = -1;
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM TVA WHERE TVA_VAL=" + tva_val;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    tva_id = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();

                // daca nu e creata deja cat tva cu tva_val, atunci o cream
                if (tva_id == -1)
                {
                    // The next ID is computed as MAX(ID) + 1. For example, with IDs 1 to 3 and a
                    // missing rate of 5, the code inserts ID 4 with name "5 %".
                    cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT max(ID) FROM TVA";
                    
                    reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                    // left stays 0 when the table is empty, because MAX then returns NULL, so the
                    // first row created gets ID 1.
                    int left = 0;
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        left = reader.GetInt32(0);
                    }
                    int crt_id = left + 1; 
                    reader.Close();
                    reader.Dispose();

                    cmd = vfdbcon.CreateCommand();
                    // A new row gets TVA_NAME "<value> %", TVA_VAL set to the same value,
                    // CASA_GRUP '1' and STATUS 'OK'.
                    cmd.CommandText = "INSERT INTO TVA(ID,TVA_NAME,TVA_VAL,CASA_GRUP,STATUS) VALUES(" + crt_id + ",'" + tva_val + " %','" + tva_val + "','1','OK')";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    // tva_id is assigned only after ExecuteNonQuery returns. If the insert throws,
                    // the catch runs and -1 is returned instead of the unused ID.
                    tva_id = crt_id;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetCatTva(" + tva_val + ")" + ex.ToString());
            }

            return tva_id;
        }


        /// <summary>
        /// Builds a one-line supplier address. It starts with the street, adds " Nr.", " Bl.", "
        /// Sc." and " Ap." for the parts that are not empty, and ends with " ," plus the locality.
        /// For example, street "Main", number "5", other parts empty and locality "Town" give "Main
        /// Nr.5 ,Town". A NULL column throws in GetString before adr is assigned, so "" is
        /// returned.
        /// </summary>
        public string GetAdresaFurnizor(int fid)
        {
            string adr = "";

            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT STRADA,LOCALITATE,NUMAR,BLOC,SCARA,APARTAMENT FROM DISTRIBUITORI WHERE ID="+fid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string strada = reader.GetString(0);
                    string lcl = reader.GetString(1);
                    string nr = reader.GetString(2);
                    string bl = reader.GetString(3);
                    string sc = reader.GetString(4);
                    string ap = reader.GetString(5);
                    // The street is placed first even when it is empty. In that case the result
                    // begins with the first suffix that is present, or with " ,".
                    adr = strada;
                    if (nr != "")
                    {
                        adr = adr + " Nr." + nr;
                    }
                    if (bl != "")
                    {
                        adr = adr + " Bl." + bl;
                    }
                    if (sc != "")
                    {
                        adr = adr + " Sc." + sc;
                    }
                    if (ap != "")
                    {
                        adr = adr + " Ap." + ap;
                    }
                    adr = adr + " ," + lcl;                    
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetAdresaFurnizor(" + fid + ")" + ex.ToString());
            }


            return adr;
        }

        //!! returneaza string problema cu adresa furnizor
        public string AdresaFurnizorOk(int fid)
        {
            // Collects a message for each missing part. An empty or NULL STRADA adds " Fara
            // strada", an empty or NULL LOCALITATE adds " Fara localitate", and a NULL or negative
            // JUDET adds " Fara judet". For example, a missing street and a NULL county give "Fara
            // strada Fara judet".
            string prob = "";

            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT STRADA,LOCALITATE,JUDET FROM DISTRIBUITORI WHERE ID=" + fid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string strada = "";
                        if (!reader.IsDBNull(0))
                        {
                            strada = reader.GetString(0);
                        }
                    string lcl = "";
                        if (!reader.IsDBNull(1))
                        {
                            lcl = reader.GetString(1);
                        }
                    // -1 marks a NULL county. Since the check below uses < 0, any negative value
                    // stored in JUDET is reported too.
                    int judet = -1;
                        if (!reader.IsDBNull(2))
                        {
                            judet = reader.GetInt32(2);
                        }
                    if (strada.Length == 0)
                    {
                        prob = prob + " Fara strada";
                    }
                    if (lcl.Length == 0)
                    {
                        prob = prob + " Fara localitate";
                    }
                    if (judet < 0)
                    {
                        prob = prob + " Fara judet";
                    }

                    // Trim removes the leading space left by the first appended message. When
                    // nothing is missing the result is "", and it is also "" when no row exists
                    // for fid.
                    prob = prob.Trim();
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::AdresaFurnizorOk(" + fid + ")" + ex.ToString());
            }
            return prob;
        }

        /// <summary>
        /// Returns the JUDET id of the supplier, or -1 when the row is missing, the column is NULL
        /// or the query fails.
        /// </summary>
        public int GetDistribuitorJudetId(int fid)
        {
            int id = -1;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT JUDET FROM DISTRIBUITORI WHERE ID=" + fid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        id = reader.GetInt32(0);
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetDistribuitorJudetId(" + fid + ")" + ex.ToString());
            }

            return id;
        }

        /// <summary>
        /// Returns CODPOSTAL of the supplier, or "" when the row is missing, the value is NULL or
        /// the read fails.
        /// </summary>
        public string GetDistribuitorCodPostal(int fid)
        {
            string cod = "";
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT CODPOSTAL FROM DISTRIBUITORI WHERE ID=" + fid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        cod = reader.GetString(0);
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetDistribuitorCodPostal(" + fid + ")" + ex.ToString());
            }

            return cod;
        }

        /// <summary>
        /// get email-ul de la distribuitor fid
        /// </summary>
        /// <param name="fid"></param>
        /// <returns>string email - empty daca are eroare</returns>
        public string GetDistribuitorEmail(int fid)
        {
            string email = "";

            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT EMAIL FROM DISTRIBUITORI WHERE ID=" + fid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // A NULL EMAIL is skipped rather than read, so a supplier without an email
                    // gives "" instead of a logged exception.
                    if (!reader.IsDBNull(0))
                    {
                        email = reader.GetString(0);
                    }
                }
                reader.Close();
                reader.Dispose();

                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetDistribuitorEmail(" + fid + ")" + ex.ToString());
            }

            return email;
        }

        /// <summary>
        /// Returns EMAIL from ANGAJAT, or "" when it is NULL or missing. notifyBEmail ends true
        /// only when the address passes IsValidEmail and NOTIFY contains "m" in either case. For
        /// example, a valid email with NOTIFY "SM" gives true, and a valid email with NOTIFY NULL
        /// gives false.
        /// </summary>
        public string GetAngajatEmail(int fid, out bool notifyBEmail)
        {
            string email = "";
            // The out flag is set before the try, so callers get false even when the query throws.
            notifyBEmail = false;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT EMAIL,NOTIFY FROM ANGAJAT WHERE ID=" + fid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        email = reader.GetString(0);
                    }
                    // Runs after the NULL check, so IsValidEmail receives "" rather than null when
                    // there is no email. "" is shorter than five characters and fails.
                    if (IsValidEmail(email))
                    {
                        notifyBEmail = true;
                    }
                    string n = "";
                    if (!reader.IsDBNull(1))
                    {
                        n = reader.GetString(1);
                    }
                    // This runs after the validity check and can only clear the flag, so both
                    // conditions must hold. A NULL NOTIFY becomes "", which contains no "m".
                    if (!n.ToLower().Contains("m"))
                    {
                        notifyBEmail = false;
                    }
                }
                reader.Close();
                reader.Dispose();

                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetAngajatEmail(" + fid + ")" + ex.ToString());
            }

            return email;
        }

        /// <summary>
        /// Returns TEL of the supplier. When TEL is NULL or empty, it falls back to MOBIL. It
        /// returns "" when both are absent or the row is missing.
        /// </summary>
        public string GetDistribuitorTel(int fid)
        {
            string tel = "";

            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT TEL,MOBIL FROM DISTRIBUITORI WHERE ID=" + fid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        tel = reader.GetString(0);
                    }
                    if (tel == "")
                    {
                        if (!reader.IsDBNull(1))
                        {
                            tel = reader.GetString(1);
                        }
                    }
                }
                reader.Close();
                reader.Dispose();

                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetDistribuitorTel(" + fid + ")" + ex.ToString());
            }

            return tel;
        }


        /// <summary>
        /// Finds the first supplier whose TEL, MOBIL or FAX exactly equals tel, and returns its ID,
        /// with NUMEFIRMA passed through nume. Without a match, the results are -1 and "". The
        /// value is sent as a parameter rather than concatenated. Matching is exact, so "0722 111"
        /// does not match "0722111".
        /// </summary>
        public int GetDistribuitorByTel(string tel, out string nume)
        {
            int fid = -1;
            nume = "";
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID,NUMEFIRMA FROM DISTRIBUITORI WHERE TEL=@tel OR MOBIL=@tel OR FAX=@tel";
                IDbDataParameter telParam = cmd.CreateParameter();
                telParam.ParameterName = "@tel";
                // A null tel is sent as "", which then matches rows whose phone columns hold an
                // empty string.
                telParam.Value = tel ?? "";
                cmd.Parameters.Add(telParam);
                IDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        fid = reader.GetInt32(0);
                    }
                    if (!reader.IsDBNull(1))
                    {
                        nume = reader.GetString(1);
                    }
                }
                reader.Close();
                reader.Dispose();

                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetDistribuitorTel(" + tel + ")" + ex.ToString());
            }

            return fid;
        }

        /// <summary>
        /// Returns ADRESA_CORESPONDENTA of the supplier, or "" when the row is missing, the value
        /// is NULL or the read fails.
        /// </summary>
        public string GetDistribuitorAdresaCorespondenta(int fid)
        {
            string adr = "";
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ADRESA_CORESPONDENTA FROM DISTRIBUITORI WHERE ID=" + fid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        adr = reader.GetString(0);
                    }
                }
                reader.Close();
                reader.Dispose();

                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetDistribuitorAdresaCorespondenta(" + fid + ")" + ex.ToString());
            }

            return adr;
        }

        /// <summary>
        /// Builds one descriptive text about a client from its DISTRIBUITORI row. In order, it
        /// holds the firm name, locality and county name (through GetNumeJudet), the address, the
        /// registration codes, and contacts and bank data. Only columns 0 to 18 of the SELECT are
        /// read. The text is appended in stages, so an exception part way through returns the part
        /// built so far. A missing row gives "".
        /// </summary>
        public string GetDateClient(int fid)
        {
            string textClient = "";

            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                string query = "SELECT ID,NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, CIF, " +
                               "TEL, FAX, EMAIL, WEB, IBAN, BANCA, DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA,DISCOUNT,CARDID,CARDEXPIRE,ABONAMENT " +
                               "FROM DISTRIBUITORI WHERE ID=" + fid;
                cmd.CommandText = query;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    string num_firma = "";
                    string reg_com = "";
                    string cui = "";
                    string cod_postal = "";
                    string cif = "";

                    // -1 is passed to GetNumeJudet when JUDET is NULL.
                    int DistrJudetId = -1;

                    // Address and contact fields start as "-" so that NULL columns print as a
                    // dash. The name, postal code, CUI, CIF and Reg.Com. start as "" and print
                    // empty.
                    string DisStrada = "-";
                    string DisNr = "-";
                    string DisBl = "-";
                    string DisSc = "-";
                    string DisAp = "-";
                    string DisLocalitate = "-";
                    string DisTel = "-";
                    string DisFax = "-";
                    string DisEmail = "-";
                    string DisWeb = "-";
                    string DisIban = "-";
                    string DisBanca = "-";

                    int distrib_id = -1;

                    if (!reader.IsDBNull(0))
                    {
                        distrib_id = reader.GetInt32(0);
                    }
                    if (!reader.IsDBNull(1))
                    {
                        num_firma = reader.GetString(1);
                    }

                    textClient += "Firma " + num_firma;

                    if (!reader.IsDBNull(2))
                    {
                        DisStrada = reader.GetString(2);
                    }
                    if (!reader.IsDBNull(3))
                    {
                        DisNr = reader.GetString(3);
                    }
                    if (!reader.IsDBNull(4))
                    {
                        DisBl = reader.GetString(4);
                    }
                    if (!reader.IsDBNull(5))
                    {
                        DisSc = reader.GetString(5);
                    }
                    if (!reader.IsDBNull(6))
                    {
                        DisAp = reader.GetString(6);
                    }
                    if (!reader.IsDBNull(7))
                    {
                        DisLocalitate = reader.GetString(7);
                    }
                    if (!reader.IsDBNull(8))
                    {
                        DistrJudetId = reader.GetInt32(8);
                    }
                    if (!reader.IsDBNull(9))
                    {
                        cod_postal = reader.GetString(9);
                    }

                    // For example, locality "Town", postal code "100", street "Main", number "5"
                    // and NULL block, stairs and apartment produce " din Town, jud.<county>, avand
                    // adresa: 100 Town StradaMain Nr.5 Bl.- Sc.- Ap.-".
                    textClient += " din " + DisLocalitate + ", jud." + GetNumeJudet(DistrJudetId) + ", avand adresa: " + cod_postal + " " + DisLocalitate + " Strada" + DisStrada + " Nr." + DisNr + " Bl." + DisBl + " Sc." + DisSc + " Ap." + DisAp;

                    if (!reader.IsDBNull(10))
                    {
                        cui = reader.GetString(10);
                    }
                    if (!reader.IsDBNull(11))
                    {
                        reg_com = reader.GetString(11);
                    }
                    if (!reader.IsDBNull(12))
                    {
                        cif = reader.GetString(12);
                    }

                    // Appended after the address segment, so a failure reading columns 10 to 12
                    // still leaves the name and address in the result.
                    textClient += " cu cod unic de inregistrare:" + cui + ", CIF:" + cif + " ,Reg.Com.:" + reg_com;

                    if (!reader.IsDBNull(13))
                    {
                        DisTel = reader.GetString(13);
                    }
                    if (!reader.IsDBNull(14))
                    {
                        DisFax = reader.GetString(14);
                    }
                    if (!reader.IsDBNull(15))
                    {
                        DisEmail = reader.GetString(15);
                    }
                    if (!reader.IsDBNull(16))
                    {
                        DisWeb = reader.GetString(16);
                    }
                    if (!reader.IsDBNull(17))
                    {
                        DisIban = reader.GetString(17);
                    }
                    if (!reader.IsDBNull(18))
                    {
                        DisBanca = reader.GetString(18);
                    }

                    // The contact segment is added last. Each NULL among TEL, FAX, EMAIL, WEB,
                    // IBAN and BANCA shows as "-".
                    textClient += " Tel:" + DisTel + " Fax:" + DisFax + " Email:" + DisEmail + " Web:" + DisWeb + " IBAN:" + DisIban + " Banca:" + DisBanca;

                    

                }
                reader.Close();
                reader.Dispose();

                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetDateClient(" + fid + ")" + ex.ToString());
            }

            return textClient;
        }


        /// <summary>
        /// Returns true only when CODCLIENT_AVIZ is exactly "YES", compared with case. "yes" or "Y"
        /// give false. A NULL value throws in GetString, which is caught and logged, so the result
        /// is false.
        /// </summary>
        public bool AfiseazaCodClientPeAviz(int diid)
        {
            bool yes_no = false;
            
            //verifica in baza de date
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT CODCLIENT_AVIZ FROM DISTRIBUITORI WHERE ID=" + diid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    if (reader.GetString(0) == "YES")
                    {
                        yes_no = true;
                    }
                }
                reader.Close();
                reader.Dispose();

                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::AfiseazaCodClientPeAviz(" + diid + ")" + ex.ToString());
            }

            return yes_no;
        }

        /// <summary>
        /// Strings shorter than five characters are rejected before the regex runs. A null argument
        /// throws here, because this method has no try.
        /// </summary>
        public bool IsValidEmail(string emailAddress)
        {

            // Return true if emailAddress is in valid e-mail format.
            if (emailAddress.Length < 5)
            {
                return false;
            }
            // A new Regex is created on every call, since CreateValidEmailRegex does not cache it.
            return CreateValidEmailRegex().IsMatch(emailAddress);
        }

        private static Regex CreateValidEmailRegex()
        {
            string validEmailPattern = @"^(?!\.)(""([^""\r\\]|\\[""\r\\])*""|" + @"([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\.)\.)*)(?<!\.)" + @"@[a-z0-9][\w\.-]*[a-z0-9]\.[a-z][a-z\.]*[a-z]$";
            return new Regex(validEmailPattern, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Same check as AfiseazaCodClientPeAviz, applied to CODCLIENT_PE_FACTURA. Only an exact
        /// "YES" gives true, and NULL or a failure gives false.
        /// </summary>
        public bool AfiseazaCodClientPeFactura(int diid)
        {
            bool yes_no = false;

            //verifica in baza de date
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT CODCLIENT_PE_FACTURA FROM DISTRIBUITORI WHERE ID=" + diid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    if (reader.GetString(0) == "YES")
                    {
                        yes_no = true;
                    }
                }
                reader.Close();
                reader.Dispose();

                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::AfiseazaCodClientPeFactura(" + diid + ")" + ex.ToString());
            }

            return yes_no;
        }

        /// <summary>
        /// Same exact "YES" check, applied to NOTA_PE_AVIZ. A missing row, any other text, or a
        /// NULL value gives false.
        /// </summary>
        public bool AfiseazaNotaSubsolPeAviz(int diid)
        {
            bool yes_no = false;

            //verifica in baza de date
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT NOTA_PE_AVIZ FROM DISTRIBUITORI WHERE ID=" + diid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    if (reader.GetString(0) == "YES")
                    {
                        yes_no = true;
                    }
                }
                reader.Close();
                reader.Dispose();

                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::AfiseazaNotaPeAviz(" + diid + ")" + ex.ToString());
            }

            return yes_no;
        }


        /// <summary>
        /// Returns the PRINTER column of the GRUP_PRODUSE row. When printer_nr is 2, it reads
        /// PRINTER2 instead, and any other printer_nr value uses PRINTER. The result is 0 when no
        /// row matches or the value is NULL, since GetInt32 throws and the catch returns the
        /// default.
        /// </summary>
        public int GetPrinterForCatProd(int grup_id,int printer_nr)
        {
            int printer_id = 0;

            //verifica in baza de date
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                // The id is written as a quoted string literal, so the comparison with ID relies
                // on the database converting the string to the column's type.
                string q = "SELECT PRINTER FROM GRUP_PRODUSE WHERE ID='"+grup_id+"'";
                if (printer_nr == 2)
                {
                    q = "SELECT PRINTER2 FROM GRUP_PRODUSE WHERE ID='" + grup_id + "'";
                }
                cmd.CommandText = q;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    printer_id = reader.GetInt32(0);
                }
                reader.Close();
                reader.Dispose();

                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetPrinterForCatProd("+grup_id+")" + ex.ToString());
            }

            return printer_id;
        }


        /// <summary>
        /// Same exact "YES" check, applied to DISCOUNT_SEPARAT. A missing row, other text, or NULL
        /// gives false.
        /// </summary>
        public bool AfiseazaDiscountSeparatPeFactura(int diid)
        {
            bool yes_no = false;

            //verifica in baza de date
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT DISCOUNT_SEPARAT FROM DISTRIBUITORI WHERE ID=" + diid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    if (reader.GetString(0) == "YES")
                    {
                        yes_no = true;
                    }
                }
                reader.Close();
                reader.Dispose();

                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::AfiseazaDiscountSeparatPeFactura(" + diid + ")" + ex.ToString());
            }

            return yes_no;
        }


        /// <summary>
        /// Returns PRESCURTARE of the unit with ID umid, or "" when the row is missing, the value
        /// is NULL or the query fails.
        /// </summary>
        public string GetNumeScurtUM(int umid)
        {
            string um = "";

            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT PRESCURTARE FROM UNITATI_MASURA WHERE ID=" + umid;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    um = reader.GetString(0);
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetNumeScurtUM(" + umid + ")" + ex.ToString());
            }

            return um;
        }
    }
}
