namespace ObneTra
{
    /// <summary>
    /// aici se vor adauga metodele pentru efectuarea de query-uri si inserturi sau update-uri, pentru a nu se repeta codul in program.
    /// </summary>
    public partial class VFUtils
    {
        /// <summary>
        /// Returns NUMEFIRMA of the DISTRIBUITORI row with this ID, or "" when no row matches or
        /// the query fails.
        /// </summary>
        public string GetNumeDistribuitor(int diid)
        {
            // The own-company id never reaches the database; it always maps to the fixed label,
            // whatever the table holds for that id.
            if (diid == id_distribuitor_self) return "CASA";
            string rdi = "";
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT NUMEFIRMA FROM DISTRIBUITORI WHERE ID=" + diid;

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rdi = tbl.GetString(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetNumeDistribuitor(" + diid + ")" + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// Name of a CRM_REL row by id; "" when the id is unknown or on any error.
        /// </summary>
        public string Crm_GetNumeRelatie(int diid)
        {
            string rdi = "";
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT NAME FROM CRM_REL WHERE ID=" + diid;

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rdi = tbl.GetString(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::Crm_GetNumeRelatie(" + diid + ")" + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// Reverse of Crm_GetNumeRelatie: exact, case-sensitive NAME match, returning the first ID
        /// found or -1; a null name is searched as "".
        /// </summary>
        public int Crm_GetIdRelatie(string NumeRel)
        {
            int rdi = -1;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM CRM_REL WHERE NAME=@name";
                cmd.Parameters.AddWithValue("@name", NumeRel ?? "");

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rdi = tbl.GetInt32(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::Crm_GetIdRelatie(" + NumeRel + ")" + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// Returns the REPREZENTANT of a partner, filling in "Personal" when it is empty.
        /// </summary>
        public string GetDelegatDistribuitor(int diid)
        {
            string rdi = "";
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT REPREZENTANT FROM DISTRIBUITORI WHERE ID=" + diid;

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rdi = tbl.GetString(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
                // Also reached when no row matched, because rdi is still "": the UPDATE then
                // changes no row, yet "Personal" is still returned.
                if (rdi == "")
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd1 = vfdbcon.CreateCommand();
                    cmd1.CommandText = "UPDATE DISTRIBUITORI SET REPREZENTANT ='Personal' WHERE ID=" + diid;
                    cmd1.ExecuteNonQuery();
                    cmd1.Dispose();
                    rdi = "Personal";
                }
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetDelegatDistribuitor(" + diid + ")" + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// Free-text OBS field of a partner; "" when missing or on error. SetObsDistribuitor writes
        /// the same column.
        /// </summary>
        public string GetObsDistribuitor(int diid)
        {
            string rdi = "";
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT OBS FROM DISTRIBUITORI WHERE ID=" + diid;

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rdi = tbl.GetString(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetObsDistribuitor(" + diid + ")" + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// Overwrites OBS for the partner id; null text is stored as "". An unknown id updates
        /// nothing and reports nothing.
        /// </summary>
        public void SetObsDistribuitor(int diid, string obs)
        {
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "UPDATE DISTRIBUITORI SET OBS=@obs WHERE ID=" + diid;
                cmd.Parameters.AddWithValue("@obs", obs ?? "");
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::SetObsDistribuitor(" + diid + "," + obs + ")" + ex.ToString()); }
        }
        /// <summary>
        /// Adds one to SCORE in the database, so concurrent calls each count; in SQL a NULL SCORE
        /// stays NULL after NULL+1.
        /// </summary>
        public void DistribuitorScore_Up(int diid)
        {
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "UPDATE DISTRIBUITORI SET SCORE=SCORE+1 WHERE ID=" + diid;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::DistribuitorScore_Up(" + diid + ")" + ex.ToString()); }
        }
        /// <summary>
        /// Card number (CARDID) stored on the partner, as text; GetPuncteCard takes such a number
        /// to read the card's points.
        /// </summary>
        public string GetCardDistribuitor(int diid)
        {
            string rdi = "";
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT CARDID FROM DISTRIBUITORI WHERE ID=" + diid;

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rdi = tbl.GetString(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetCardDistribuitor(" + diid + ")" + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// Current loyalty points for a card, read from FIDELIZARE; 0 when the card has no rows or
        /// the value is NULL.
        /// </summary>
        public decimal GetPuncteCard(string cardNr)
        {
            decimal rdi = 0;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                // FIRST 1 with ORDER BY ID DESC picks the row with the highest ID, so PUNCTETOTAL
                // is read as a running total kept on the newest row rather than summed.
                string newsqlcmd = "SELECT FIRST 1 PUNCTETOTAL FROM FIDELIZARE WHERE CARDID=@cardid  ORDER BY ID DESC";
                cmd.CommandText = newsqlcmd;
                cmd.Parameters.AddWithValue("@cardid", cardNr ?? "");
                System.Data.IDataReader tbl = cmd.ExecuteReader();
                // At most one row comes back, so this loop runs zero or one time.
                while (tbl.Read())
                {
                    if (!tbl.IsDBNull(0)) rdi = tbl.GetDecimal(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetPuncteCard(" + cardNr + ")" + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// Returns CIF, or CUI when CIF is the empty string; e.g. CIF "" and CUI "123" gives "123".
        /// </summary>
        public string GetCifOrCuiDistribuitor(int diid)
        {
            string rdi = "";
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT CIF,CUI FROM DISTRIBUITORI WHERE ID=" + diid;

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rdi = tbl.GetString(0);
                    // Only an empty CIF falls through to CUI; a CIF made of spaces is returned as
                    // it is.
                    if (rdi == "") rdi = tbl.GetString(1);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetCIFDistribuitor(" + diid + ")" + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// CUI column only, with no fallback to CIF.
        /// </summary>
        public string GetCuiDistribuitor(int diid)
        {
            string rdi = "";
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT CUI FROM DISTRIBUITORI WHERE ID=" + diid;

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rdi = tbl.GetString(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetCUIDistribuitor(" + diid + ")" + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// Trade-register number (REGCOM) of the partner; "" when absent or on error.
        /// </summary>
        public string GetRegComDistribuitor(int diid)
        {
            string rdi = "";
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT REGCOM FROM DISTRIBUITORI WHERE ID=" + diid;

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rdi = tbl.GetString(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetRegComDistribuitor(" + diid + ")" + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// Reads the SERV_TVA_INCLUS setting from VF_SETTINGS and returns true only for the exact
        /// value "DA".
        /// </summary>
        public bool TvaInclusPeManoperaDeviz()
        {
            bool rdi = false;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SERV_TVA_INCLUS'";

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                // The && stops GetString from being called when no row exists; any other value,
                // including "da" or "DA " with a space, gives false.
                if (tbl.Read() && tbl.GetString(0) == "DA")
                {
                    rdi = true;
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VF Utils::TvaInclus" + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// Shortest overload: lookup only, no insert, no CIF.
        /// </summary>
        public int GetIdDistribuitor(string din) { return GetIdDistribuitor(din, false); }
        public int GetIdDistribuitor(string din, bool addifnotexist) { return GetIdDistribuitor(din, "", addifnotexist); }
        /// <summary>
        /// Finds a partner by name, case-insensitively, and can create it when absent; returns its
        /// ID, or -1 when not found and not created or on error.
        /// </summary>
        public int GetIdDistribuitor(string din, string cif, bool addifnotexist)
        {
            int rid = -1;
            // Trim runs before the try, so a null name throws to the caller instead of being
            // logged.
            din = din.Trim();
            string onlynrcuicif = LeaveJustNumbersNumber(cif);
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                // lower() on the column and ToLower() on the argument make the match
                // case-insensitive; when several rows share the name, the first one the database
                // returns wins.
                cmd.CommandText = "SELECT ID,REPREZENTANT FROM DISTRIBUITORI WHERE lower(NUMEFIRMA) = @numefirma";
                cmd.Parameters.AddWithValue("@numefirma", din.ToLower());
                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rid = tbl.GetInt32(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
                // The single & evaluates both sides; the result is the same as && here, as both
                // operands are plain values.
                if (rid == -1 & addifnotexist)
                {
                    System.Data.IDbCommand cmd2 = (System.Data.IDbCommand)vfdbcon.CreateCommand();
                    cmd2.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                    tbl = cmd2.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                    int maxid = 0;
                    if (tbl.Read())
                    {
                        if (!tbl.IsDBNull(0)) maxid = tbl.GetInt32(0);
                    }
                    // New key is the current maximum plus one; an empty table (NULL max) or a
                    // negative maximum starts the numbering at 1.
                    if (maxid < 0) maxid = 0;
                    rid = maxid + 1;
                    tbl.Close();
                    tbl.Dispose();
                    // The new ID is written into the SQL text; name, CUI and CIF travel as
                    // parameters.
                    string newdistr_sql = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA,CUI,CIF) VALUES (" + rid + ",@numefirma,@cui,@cif)";

                    FirebirdSql.Data.FirebirdClient.FbCommand cmd1 = vfdbcon.CreateCommand();
                    cmd1.CommandText = newdistr_sql;
                    // The name is upper-cased and every <...> tag-like span is removed, so "ab
                    // <i>x</i>" is stored as "AB X"; the lookup above compares lower-cased, so
                    // later calls find it again.
                    cmd1.Parameters.AddWithValue("@numefirma", System.Text.RegularExpressions.Regex.Replace(din.ToUpper(), @"<(.|\n)*?>", string.Empty));
                    // CUI receives what LeaveJustNumbersNumber returns for cif, while CIF keeps
                    // the cif text; both have <...> spans removed.
                    cmd1.Parameters.AddWithValue("@cui", System.Text.RegularExpressions.Regex.Replace(onlynrcuicif ?? "", @"<(.|\n)*?>", string.Empty));
                    cmd1.Parameters.AddWithValue("@cif", System.Text.RegularExpressions.Regex.Replace(cif ?? "", @"<(.|\n)*?>", string.Empty));
                    cmd1.ExecuteNonQuery();
                    cmd1.Dispose();
                }
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetIdDistribuitor(" + din + ")" + ex.ToString()); }
            return rid;
        }
        /// <summary>
        /// ID of the first partner whose CUI equals the argument, ignoring case and surrounding
        /// spaces of the argument only; -1 when none. A null cui throws inside the try, is logged,
        /// and gives -1.
        /// </summary>
        public int GetIdDistribuitorByCui(string cui)
        {
            int rid = -1;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                // Spaces stored in the CUI column are not trimmed, so " 123" in the table does not
                // match "123".
                cmd.CommandText = "SELECT ID FROM DISTRIBUITORI WHERE lower(CUI)=@cui";
                cmd.Parameters.AddWithValue("@cui", cui.ToLower().Trim());

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rid = tbl.GetInt32(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetIdDistribuitorByCui(" + cui + ")" + ex.ToString()); }
            return rid;
        }
        /// <summary>
        /// Looks a partner up by the ADRESA_CORESPONDENTA column, compared case-insensitively with
        /// the trimmed argument; -1 when none.
        /// </summary>
        public int GetIdDistribuitorByCod(string cod)
        {
            int rid = -1;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                // The column searched is ADRESA_CORESPONDENTA, not a code column, so a partner is
                // found by whatever value was stored there.
                cmd.CommandText = "SELECT ID FROM DISTRIBUITORI WHERE lower(ADRESA_CORESPONDENTA)=@cod";
                cmd.Parameters.AddWithValue("@cod", cod.ToLower().Trim());

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rid = tbl.GetInt32(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetIdDistribuitorByCui(" + cod + ")" + ex.ToString()); }
            return rid;
        }
        /// <summary>
        /// ABONAMENT value of the partner as an int; -1 when the partner does not exist or on
        /// error, which callers must keep apart from a real 0.
        /// </summary>
        public int GetAbonamentClient(int cid)
        {
            int rid = -1;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ABONAMENT FROM DISTRIBUITORI WHERE ID=" + cid;

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rid = tbl.GetInt32(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetAbonamentClient(" + cid + ")" + ex.ToString()); }
            return rid;
        }
        /// <summary>
        /// Returns the ID of a partner with this name, always inserting a new one when none exists;
        /// there is no flag to skip the insert.
        /// </summary>
        public int CheckCustomer(string name)
        {
            int rid = -1;
            name = name.Trim();
            // Apostrophes are removed and the name cut to 200 characters before both the lookup
            // and the insert, so " O'Neil " is searched and stored as "ONeil". Trim happens
            // outside the try, so null throws to the caller.
            name = name.Replace("'", "");
            if (name.Length > 200) name = name = name.Substring(0, 200);
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM DISTRIBUITORI WHERE lower(NUMEFIRMA) = @numefirma";
                cmd.Parameters.AddWithValue("@numefirma", name.ToLower());
                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rid = tbl.GetInt32(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
                // Same max(ID)+1 rule as GetIdDistribuitor, giving 1 for an empty table.
                if (rid == -1)
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd1 = vfdbcon.CreateCommand();
                    cmd1.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                    tbl = cmd1.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                    int maxid = 0;
                    if (tbl.Read())
                    {
                        if (!tbl.IsDBNull(0)) maxid = tbl.GetInt32(0);
                    }
                    rid = maxid + 1;
                    tbl.Close();
                    tbl.Dispose();
                    // Columns are filled with fixed defaults: empty texts, JUDET 0, the three flag
                    // columns 'NO', PARENT 0, DISCOUNT and CARDID '0', CARDEXPIRE the current time
                    // in dblongdateformat, and ABONAMENT 0. The name is stored as given, not
                    // upper-cased as GetIdDistribuitor does.
                    cmd1.CommandText = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, CIF, TEL, FAX, EMAIL, WEB, IBAN, BANCA,DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT,DISCOUNT,CARDID,CARDEXPIRE,ABONAMENT) VALUES (" + rid + ",@numefirma,'','','','','','',0,'','','','','','','','','','','NO','NO','NO',0,'0','0','" + System.DateTime.Now.ToString(this.dblongdateformat) + "',0)";
                    cmd1.Parameters.AddWithValue("@numefirma", name);
                    cmd1.ExecuteNonQuery();
                    cmd1.Dispose();
                }
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetIdDistribuitor(" + name + ")" + ex.ToString()); }
            return rid;
        }
        /// <summary>
        /// True when any partner has exactly this CUI; the match is case- and space-sensitive,
        /// unlike GetIdDistribuitorByCui.
        /// </summary>
        public bool DistribuitorExist(string cui)
        {
            bool rid = false;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM DISTRIBUITORI WHERE CUI=@cui";
                cmd.Parameters.AddWithValue("@cui", cui ?? "");
                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rid = true;
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::DistribuitorExist(" + cui + ")" + ex.ToString()); }
            return rid;
        }
        /// <summary>
        /// Full name (NUME) of the employee; see the two-argument overload for the nickname rule.
        /// </summary>
        public string GetNumeAngajat(int aid) { return GetNumeAngajat(aid, false); }
        public string GetNumeAngajat(int aid, bool checkNickName)
        {
            string nume = "";
            string nickname = "";
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT NUME,NICKNAME FROM ANGAJAT WHERE ID=" + aid;

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    if (!tbl.IsDBNull(0)) nume = tbl.GetString(0);
                    if (!tbl.IsDBNull(1)) nickname = tbl.GetString(1);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
                // NICKNAME replaces NUME only when the caller asks for it and it is non-empty;
                // NULL columns were read as "" above, so a missing nickname falls back to the
                // name.
                if (nickname.Length > 0 & checkNickName) nume = nickname;
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetNumeangajat(" + aid + ")" + ex.ToString()); }
            return nume;
        }
        /// <summary>
        /// Name of a DELEGAT row by id; "" when the id is unknown or on error.
        /// </summary>
        public string GetNumeDelegat(int aid)
        {
            string rdi = "";
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT NUME FROM DELEGAT WHERE ID=" + aid;

                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rdi = tbl.GetString(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetNumeDelegat(" + aid + ")" + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// Lookup only: all identity fields empty and no insert.
        /// </summary>
        public int GetIdDelegat(string dn) { return GetIdDelegat(dn, "", "", "", "", false); }
        /// <summary>
        /// Finds a delegate by name, case-insensitively, and can insert one with the given
        /// identity-document and vehicle fields; returns the ID or -1.
        /// </summary>
        public int GetIdDelegat(string dn, string bul_seria, string bul_nr, string cnp, string autonr, bool add_if_not_exist)
        {
            int rid = -1;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM DELEGAT WHERE lower(NUME)=@nume";
                cmd.Parameters.AddWithValue("@nume", dn.ToLower());
                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rid = tbl.GetInt32(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
                // New delegate ID is max(ID)+1, 1 for an empty table; the name is stored exactly
                // as passed, and nulls in the other fields become "".
                if (rid == -1 & add_if_not_exist)
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = "SELECT max(ID) FROM DELEGAT";
                    tbl = cmd2.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                    int maxid = 0;
                    if (tbl.Read())
                    {
                        if (!tbl.IsDBNull(0)) maxid = tbl.GetInt32(0);
                    }
                    rid = maxid + 1;
                    tbl.Close();
                    tbl.Dispose();
                    cmd2.Dispose();
                    cmd2 = vfdbcon.CreateCommand();
                    // New delegates get an empty BUL_ELIB, CLIENT -1 and STATUS 'OK'.
                    cmd2.CommandText = "INSERT INTO DELEGAT(ID, NUME, BUL_SERIA, BUL_NR, BUL_ELIB, CNP, AUTONR, CLIENT,STATUS) VALUES (" + rid + ",@nume,@bul_seria,@bul_nr,'',@cnp,@autonr,-1,'OK')";
                    cmd2.Parameters.AddWithValue("@nume", dn);
                    cmd2.Parameters.AddWithValue("@bul_seria", bul_seria ?? "");
                    cmd2.Parameters.AddWithValue("@bul_nr", bul_nr ?? "");
                    cmd2.Parameters.AddWithValue("@cnp", cnp ?? "");
                    cmd2.Parameters.AddWithValue("@autonr", autonr ?? "");
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                }
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetIdDelegat(" + dn + ")" + ex.ToString()); }
            return rid;
        }
        /// <summary>
        /// Value of a consumption bill: the sum of CANTITATEA × PRET_ORIG over all of its
        /// BON_CONSUM_PROD lines, 0 when it has none.
        /// </summary>
        public decimal GetBonConsumValue(int bc_id)
        {
            decimal val = 0;
            try
            {
                System.Data.IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT CANTITATEA,PRET_ORIG FROM BON_CONSUM_PROD WHERE BON_ID=" + bc_id;
                System.Data.IDataReader tbl = cmd.ExecuteReader();
                while (tbl.Read())
                {
                    decimal pcant = tbl.GetDecimal(0);
                    decimal pval = tbl.GetDecimal(1);
                    val += pcant * pval;
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
                val = System.Math.Round(val, 2, System.MidpointRounding.AwayFromZero);
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetBonConsumValue(" + bc_id + ")" + ex.ToString()); }
            return val;
        }
        /// <summary>
        /// Uses a stored rate when there is one for the date.
        /// </summary>
        public decimal GetCursValutar(string valuta, System.DateTime data) { return GetCursValutar(valuta, data, false); }
        /// <summary>
        /// Returns the rate for a currency on a date, to 4 decimals, from CURS_BNR or, when needed,
        /// from the XML feed at bnr_xml; also sets curs_euro and data_euro, the date of the row
        /// actually used.
        /// </summary>
        public decimal GetCursValutar(string valuta, System.DateTime data, bool force2reload)
        {
            valuta = valuta.ToUpper();
            decimal rdi = 0;
            string dbg = "";
            try
            {
                // An exact-date row in CURS_BNR is used as is; force2reload skips this and always
                // downloads.
                if (!force2reload)
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT CURS,DATA_ADD FROM CURS_BNR WHERE VALUTA=@valuta AND DATA_ADD='" + data.ToString(this.dbdateformat) + "'";
                    cmd.Parameters.AddWithValue("@valuta", valuta);
                    System.Data.IDataReader tbl = cmd.ExecuteReader();
                    if (tbl.Read())
                    {
                        rdi = tbl.GetDecimal(0);
                        this.data_euro = tbl.GetDateTime(1);
                    }
                    tbl.Close();
                    tbl.Dispose();
                    cmd.Dispose();
                }
                // Reached when no stored rate exists for that exact date or a reload is forced; a
                // stored rate of 0 also counts as missing.
                if (rdi == 0)
                {
                    decimal curs = 0;
                    System.DateTime runtime = System.DateTime.Now;
                    int multiplier = 1;
                    // The previous copy is removed before download, so an old file can never be
                    // parsed by mistake.
                    if (System.IO.File.Exists(this.root_path + "/bnr.xml")) System.IO.File.Delete(this.root_path + "/bnr.xml");
                    try
                    {
                        System.Net.HttpWebRequest hwr = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(this.bnr_xml);
                        hwr.Timeout = 5000;
                        hwr.ReadWriteTimeout = 5000;
                        System.Net.HttpWebResponse thisResponse = (System.Net.HttpWebResponse)hwr.GetResponse();
                        using (System.IO.Stream output = System.IO.File.OpenWrite(this.root_path + "/bnr.xml"))
                        {
                            thisResponse.GetResponseStream().CopyTo(output);
                        }
                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                        doc.Load(this.root_path + "/bnr.xml");
                        // The date comes from the first Cube element's "date" attribute, split on
                        // '-' as year, month and day; a file without Cube throws here and is
                        // handled like a failed download.
                        System.Xml.XmlNodeList itemList = doc.GetElementsByTagName("Cube");
                        System.DateTime xmldate = data;
                        for (int i = 0; i < itemList[0].Attributes.Count; i++)
                        {
                            if (itemList[0].Attributes[i].Name == "date")
                            {
                                string[] dds = itemList[0].Attributes[i].Value.ToString().Split('-');
                                System.DateTime dtx = new System.DateTime(int.Parse(dds[0]), int.Parse(dds[1]), int.Parse(dds[2]));
                                xmldate = dtx;
                            }
                        }
                        System.Xml.XmlNodeList itemList2 = doc.GetElementsByTagName("Rate");
                        for (int i = 0; i < itemList2.Count; i++)
                        {
                            System.Xml.XmlNode node = itemList2[i];
                            for (int j = 0; j < node.Attributes.Count; j++)
                            {
                                // Scans every Rate element for one whose currency attribute equals
                                // the upper-cased currency; when several match, the last one wins.
                                if (node.Attributes[j].Name == "currency" && node.Attributes[j].Value == valuta)
                                {
                                    curs = decimal.Parse(node.InnerText);
                                    // The multiplier is read only when it is the attribute right
                                    // after currency; otherwise it stays 1.
                                    if (node.Attributes.Count > j + 1 && node.Attributes[j + 1].Name == "multiplier") multiplier = int.Parse(node.Attributes[j + 1].Value);
                                }
                            }
                        }
                        // Converts a quote per several units to a per-unit rate: 3.5 for 100 units
                        // becomes 0.035.
                        curs = curs / multiplier;
                        if (curs > 0)
                        {
                            // The rate is stored under the feed's own date, which can differ from
                            // the requested one; an existing row for that date and currency is
                            // replaced.
                            FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                            cmd.Parameters.AddWithValue("@valuta", valuta);
                            cmd.CommandText = "DELETE FROM CURS_BNR WHERE DATA_ADD='" + xmldate.ToString(this.dbdateformat) + "' AND VALUTA=@valuta";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "INSERT INTO CURS_BNR(DATA_ADD,VALUTA,CURS) VALUES ('" + xmldate.ToString(this.dbdateformat) + "',@valuta," + curs + ")";
                            cmd.ExecuteNonQuery();

                            cmd.Dispose();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failed download is logged; the latest stored rate is still read below.
                        mylog.LogMessage("VFUTIL::GetCursValutar() download " + ex.ToString());
                    }
                    // Whether or not the download worked, the newest stored rate on or before the
                    // requested date is used; a later date in the table is never picked. With no
                    // such row the result stays 0.
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = "SELECT CURS,DATA_ADD FROM CURS_BNR WHERE VALUTA=@valuta AND DATA_ADD<='" + data.ToString(this.dbdateformat) + "' ORDER BY DATA_ADD DESC";
                    cmd2.Parameters.AddWithValue("@valuta", valuta);
                    System.Data.IDataReader tbl = cmd2.ExecuteReader();
                    if (tbl.Read())
                    {
                        rdi = tbl.GetDecimal(0);
                        this.data_euro = tbl.GetDateTime(1);
                    }
                    tbl.Close();
                    tbl.Dispose();
                    cmd2.Dispose();
                }
                // Four decimals, half away from zero; the rounded value is also kept in curs_euro.
                rdi = System.Math.Round(rdi, 4, System.MidpointRounding.AwayFromZero);//strict
                this.curs_euro = rdi;
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetCursValutar()" + dbg + " " + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// Stores a rate given by the caller for a date, first removing what CURS_BNR holds for
        /// that date; the rate goes into the SQL text and the currency is a parameter (null becomes
        /// "").
        /// </summary>
        public void SetCursValutar(string valuta, System.DateTime data, decimal curs_live)
        {
            string dbg = "";
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "DELETE FROM CURS_BNR WHERE DATA_ADD='" + data.ToString(this.dbdateformat) + "'";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO CURS_BNR(DATA_ADD,VALUTA,CURS) VALUES ('" + data.ToString(this.dbdateformat) + "',@valuta," + curs_live + ")";
                cmd.Parameters.AddWithValue("@valuta", valuta ?? "");
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::SetCursValutar()" + dbg + " " + ex.ToString()); }
        }
        /// <summary>
        /// Employee ID by name, case-insensitive; -1 when none. A null name throws inside the try
        /// and gives -1.
        /// </summary>
        public int GetIdAngajat(string dn)
        {
            int rid = -1;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM ANGAJAT WHERE lower(NUME)=@nume";
                cmd.Parameters.AddWithValue("@nume", dn.ToLower());
                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rid = tbl.GetInt32(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetIdAngajat(" + dn + ")" + ex.ToString()); }
            return rid;
        }
        /// <summary>
        /// Re-checks a password against the user stored by CheckAngajat; exact match on UNAME and
        /// PASSW, true only when such a row exists.
        /// </summary>
        public bool CheckPasswordForLoggedUser(string pass)
        {
            bool rdi = false;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM ANGAJAT WHERE UNAME=@uname AND PASSW=@passw";
                cmd.Parameters.AddWithValue("@uname", loggedusername ?? "");
                cmd.Parameters.AddWithValue("@passw", pass ?? "");
                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rdi = true;
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::CheckPassForLoggedUser()" + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// Logs a user in: on a matching UNAME/PASSW row it stores the trimmed name and STATUS as
        /// the rights.
        /// </summary>
        public void CheckAngajat(string uname, string pass)
        {
            int rid = -1;
            string status = "CPR";
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID,STATUS FROM ANGAJAT WHERE UNAME=@uname AND PASSW=@passw";
                cmd.Parameters.AddWithValue("@uname", uname ?? "");
                cmd.Parameters.AddWithValue("@passw", pass ?? "");
                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rid = tbl.GetInt32(0);
                    status = tbl.GetString(1);
                    // The stored name is trimmed while the query used the untrimmed uname, so only
                    // names that matched exactly are stored.
                    this.loggedusername = uname.Trim();
                    this.loggeduserrights = status;
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::CheckAngajat(" + uname + ")" + ex.ToString()); }
            // Set on every call, after the try: the row's ID on success, -1 on no match or error.
            // loggedusername and loggeduserrights are left as they were when no row matches.
            this.loggeduserid = rid;
        }
        /// <summary>
        /// True when no employee uses this username yet, false when it is taken.
        /// </summary>
        public bool CheckUsername(string uname)
        {
            bool rdi = true;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM ANGAJAT WHERE UNAME=@uname";
                cmd.Parameters.AddWithValue("@uname", uname ?? "");
                System.Data.IDataReader tbl = cmd.ExecuteReader();

                if (tbl.Read())
                {
                    rdi = false;
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::CheckUsername(" + uname + ")" + ex.ToString()); }
            return rdi;
        }
        /// <summary>
        /// Seconds from startTime to DateTime.Now, with fractions; a start 1.5 s ago gives 1.5, a
        /// future start gives a negative number.
        /// </summary>
        public double GetElapsedTimeSecs(System.DateTime startTime)
        {
            System.DateTime endTime = System.DateTime.Now;
            System.TimeSpan elapsedSpan = endTime.Subtract(startTime);
            return elapsedSpan.TotalSeconds;
        }
        /// <summary>
        /// Login name (UNAME) of an employee by id; "" when the id is unknown or on error.
        /// </summary>
        public string GetUsernameAngajat(int aid)
        {
            string rdi = "";
            try
            {
                FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT UNAME FROM ANGAJAT WHERE ID=" + aid;
                System.Data.IDataReader tbl = cmd.ExecuteReader();
                if (tbl.Read())
                {
                    rdi = tbl.GetString(0);
                }
                tbl.Close();
                tbl.Dispose();
                cmd.Dispose();
            }
            catch (System.Exception ex) { mylog.LogMessage("VFUTIL::GetUsername(" + aid + ")" + ex.ToString()); }
            return rdi;
        }
    }
}
