/*
 * Brings an existing Firebird database schema forward one step per method, each step adding a
 * table, columns or indexes. Every Update_Base_N method follows one pattern on the shared vfdbcon
 * connection. It runs a SELECT FIRST 1 naming the object that step introduces, and only if that
 * probe throws does it run the DDL in its inner catch. A successful probe, even on an empty table,
 * means the step is treated as done and nothing is changed. Executed statements are written to
 * mylog after they run, and any failure inside the DDL is caught by the outer handler and logged,
 * so these methods return normally to their caller. Update_Base_128 also fills the new STOC table
 * from PRODUSE, using vfu to map each product's group.
 */
using System;
using System.Data;
using System.Net.Mail;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra.Properties;








namespace ObneTra
{
    public partial class SelfUpdateWin : Form
    {
        /// <summary>
        /// Probes GRUPE_PRODUSE by selecting one ID. Any exception from the probe, not only a
        /// missing table, sends control to the creation branch. The reader is closed without
        /// reading a row, because only whether the query compiles and runs matters.
        /// </summary>
        private void Update_Base_117()
        {
            try
            {
                    FbCommand vfdbcmd6 = vfdbcon.CreateCommand();
                    try
                    {
                        vfdbcmd6.CommandText = "SELECT FIRST 1 ID FROM GRUPE_PRODUSE";
                        IDataReader myreader4 = vfdbcmd6.ExecuteReader();


                        myreader4.Close();

                        myreader4.Dispose();
                        vfdbcmd6.Dispose();
                    }
                    catch (Exception)
                    {
                        // The table is created first and the primary key is added by a separate
                        // ALTER. If the ALTER fails, the outer catch logs it, and once the table
                        // exists later runs see the probe succeed and do not try the key again.
                        string sql4 = "CREATE TABLE GRUPE_PRODUSE (ID INTEGER NOT NULL,"
                                      + "NAME VARCHAR(250) DEFAULT '' NOT NULL);";
                        FbCommand vfdbcmd4 = vfdbcon.CreateCommand();
                        vfdbcmd4.CommandText = sql4;
                        vfdbcmd4.ExecuteNonQuery();
                        vfdbcmd4.Dispose();

                        FbCommand vfdbcmd5 = vfdbcon.CreateCommand();
                        vfdbcmd5.CommandText = "ALTER TABLE GRUPE_PRODUSE ADD PRIMARY KEY (ID);";
                        vfdbcmd5.ExecuteNonQuery();
                        vfdbcmd5.Dispose();
                        // Logged only after both statements ran, so a step 117 log line means
                        // table and key were both executed. The text logged is the CREATE
                        // statement alone.
                        mylog.LogMessage("UPDATE Base 117  - " + sql4);
                    }
            }
            catch(Exception ex)
            {
                // Reached for any failure in the DDL, including the case where the probe failed
                // for a reason other than a missing table and CREATE then finds the table present.
                // The exception text is logged and the method returns normally.
                mylog.LogMessage("SelfUpdate::Update_117"+ex.ToString());
            }
        }

        /// <summary>
        /// Adds TIP_DOCUMENT to RECEPTIE_FACTURI when selecting that column fails, then indexes it.
        /// </summary>
        private void Update_Base_118()
        {
            try
            {
                FbCommand vfdbcmd7 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd7.CommandText = "SELECT FIRST 1 TIP_DOCUMENT FROM RECEPTIE_FACTURI";
                    IDataReader myreader4 = vfdbcmd7.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd7.Dispose();
                }
                catch (Exception)
                {
                    // NOT NULL with DEFAULT 'FAIN' gives the column a value for rows that already
                    // exist, which the constraint needs on a table holding data.
                    string sql6 = "ALTER TABLE RECEPTIE_FACTURI ADD TIP_DOCUMENT VARCHAR(4) DEFAULT 'FAIN' NOT NULL;";
                    IDbCommand vfdbcmd5 = vfdbcon.CreateCommand();
                    vfdbcmd5.CommandText = sql6;
                    vfdbcmd5.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 118 - " + sql6);

                    // The index is created after the column and its log line. If indexing fails,
                    // the log shows the column was added and the outer catch records the index
                    // error. Once the column exists, the probe succeeds on later runs and the
                    // index is not retried here.
                    sql6 = "CREATE INDEX IDX_TIPDR ON RECEPTIE_FACTURI(TIP_DOCUMENT)";
                    FbCommand vfdbcmd6 = vfdbcon.CreateCommand();
                    vfdbcmd6.CommandText = sql6;
                    vfdbcmd6.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 118 - " + sql6);
                    vfdbcmd6.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_118" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds PRETCLIENT_NET to RECEPTIE_PROD as NUMERIC(11,2), which holds 9 integer digits and
        /// 2 decimals, for example 123456789.99, with default 0.
        /// </summary>
        private void Update_Base_119()
        {
            try
            {
                FbCommand vfdbcmd7 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd7.CommandText = "SELECT FIRST 1 PRETCLIENT_NET FROM RECEPTIE_PROD";
                    IDataReader myreader4 = vfdbcmd7.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd7.Dispose();
                }
                catch (Exception)
                {
                    string sql6 = "ALTER TABLE RECEPTIE_PROD ADD PRETCLIENT_NET NUMERIC(11,2) DEFAULT 0 NOT NULL;";
                    FbCommand vfdbcmd5 = vfdbcon.CreateCommand();
                    vfdbcmd5.CommandText = sql6;
                    vfdbcmd5.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 119 - " + sql6);
                    vfdbcmd5.Dispose();
                }
            }
            catch(Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_119"+ex.ToString());
            }
        }

        /// <summary>
        /// Same pattern as step 119 for PRETCLIENT_BRUT. The two columns are probed separately, so
        /// a database that has one but not the other still gets the missing one.
        /// </summary>
        private void Update_Base_120()
        {
            try
            {
                FbCommand vfdbcmd7 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd7.CommandText = "SELECT FIRST 1 PRETCLIENT_BRUT FROM RECEPTIE_PROD";
                    IDataReader myreader4 = vfdbcmd7.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd7.Dispose();
                }
                catch (Exception)
                {
                    string sql6 = "ALTER TABLE RECEPTIE_PROD ADD PRETCLIENT_BRUT NUMERIC(11,2) DEFAULT 0 NOT NULL;";
                    FbCommand vfdbcmd5 = vfdbcon.CreateCommand();
                    vfdbcmd5.CommandText = sql6;
                    vfdbcmd5.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 120 - " + sql6);
                    vfdbcmd5.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_120" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds TVA_PROC_VANZARE as an INTEGER defaulting to 19, so inserts that omit the column
        /// store 19.
        /// </summary>
        private void Update_Base_121()
        {
            try
            {
                FbCommand vfdbcmd7 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd7.CommandText = "SELECT FIRST 1 TVA_PROC_VANZARE FROM RECEPTIE_PROD";
                    IDataReader myreader4 = vfdbcmd7.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd7.Dispose();
                }
                catch (Exception)
                {
                    string sql6 = "ALTER TABLE RECEPTIE_PROD ADD TVA_PROC_VANZARE INTEGER DEFAULT 19 NOT NULL;";
                    FbCommand vfdbcmd5 = vfdbcon.CreateCommand();
                    vfdbcmd5.CommandText = sql6;
                    vfdbcmd5.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 121 - " + sql6);
                    vfdbcmd5.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_121" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates MODIFICARI_STOC when selecting its ID fails, then keys it on ID and indexes
        /// PROD_ID and DATA_MODIF.
        /// </summary>
        private void Update_Base_122()
        {
            try
            {
                    FbCommand vfdbcmd6 = vfdbcon.CreateCommand();
                    try
                    {
                        vfdbcmd6.CommandText = "SELECT FIRST 1 ID FROM MODIFICARI_STOC";
                        IDataReader myreader4 = vfdbcmd6.ExecuteReader();


                        myreader4.Close();

                        myreader4.Dispose();
                        vfdbcmd6.Dispose();
                    }
                    catch (Exception)
                    {
                        // DATA_MODIF is the only nullable column, and ID is NOT NULL without a
                        // default. Every other column is NOT NULL with a default, so an insert
                        // naming only ID succeeds.
                        string sql4 = "CREATE TABLE MODIFICARI_STOC (ID INTEGER NOT NULL,"
                                      + "CANT NUMERIC(15, 2) DEFAULT 0 NOT NULL,"
                                      + "PROD_ID VARCHAR(50) DEFAULT '' NOT NULL,"
                                      +"BARCODE VARCHAR(50) DEFAULT '' NOT NULL, "
                                      + "STOC_VECHI NUMERIC(15, 2) DEFAULT 0 NOT NULL,"
                                      + "STOC_NOU NUMERIC(15, 2) DEFAULT 0 NOT NULL, "
                                      + "NUME VARCHAR(250) DEFAULT '' NOT NULL, "
                                      + "DATA_MODIF TIMESTAMP,"
                                     + "DESCRIERE VARCHAR(250) DEFAULT '' NOT NULL);";
                        FbCommand vfdbcmd4 = vfdbcon.CreateCommand();
                        vfdbcmd4.CommandText = sql4;
                        vfdbcmd4.ExecuteNonQuery();
                        vfdbcmd4.Dispose();

                        FbCommand vfdbcmd5 = vfdbcon.CreateCommand();
                        vfdbcmd5.CommandText = "ALTER TABLE MODIFICARI_STOC ADD PRIMARY KEY (ID);";
                        vfdbcmd5.ExecuteNonQuery();
                        vfdbcmd5.Dispose();
                        // Logged after the key is added but before the indexes, so a failure in
                        // either index still leaves this line in the log.
                        mylog.LogMessage("UPDATE Base 122  - " + sql4);
                        // The two indexes run as separate statements. The second is reached only
                        // if the first succeeds, because an exception jumps straight to the outer
                        // catch.
                        sql4 = "CREATE INDEX IDX_ID_PRODST ON MODIFICARI_STOC(PROD_ID)";
                       IDbCommand vfdbcmd6r = vfdbcon.CreateCommand();
                        vfdbcmd6r.CommandText = sql4;
                        vfdbcmd6r.ExecuteNonQuery();

                        mylog.LogMessage("UPDATE Base 122 - " + sql4);
                         sql4 = "CREATE INDEX IDX_DATA_SM ON MODIFICARI_STOC(DATA_MODIF)";
                        FbCommand vfdbcmd7r = vfdbcon.CreateCommand();
                        vfdbcmd7r.CommandText = sql4;
                        vfdbcmd7r.ExecuteNonQuery();

                        mylog.LogMessage("UPDATE Base 122 - " + sql4);
                        vfdbcmd7r.Dispose();
                    }
            }
            catch(Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_90"+ex.ToString());
            }
        }

        /// <summary>
        /// Adds an integer PRODUCTIE column to BON_FISCAL_PROD, default 0, when selecting it fails.
        /// </summary>
        private void Update_Base_123()
        {
            try
            {
                FbCommand vfdbcmd6 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd6.CommandText = "SELECT FIRST 1 PRODUCTIE FROM BON_FISCAL_PROD";
                    IDataReader myreader4 = vfdbcmd6.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd6.Dispose();
                }
                catch (Exception)
                {
                    string sql4 = "ALTER TABLE BON_FISCAL_PROD ADD PRODUCTIE INTEGER DEFAULT 0 NOT NULL";
                    FbCommand vfdbcmd4 = vfdbcon.CreateCommand();
                    vfdbcmd4.CommandText = sql4;
                    vfdbcmd4.ExecuteNonQuery();
                    vfdbcmd4.Dispose();


                    mylog.LogMessage("UPDATE Base_123 - " + sql4);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Base123" + ex.ToString());
            }
        }

        /// <summary>
        /// Only CLIENT_ID is probed, yet the branch also adds NOTASUBS. A database where CLIENT_ID
        /// exists is left alone even if NOTASUBS is absent. If adding NOTASUBS fails once CLIENT_ID
        /// exists, later runs skip the branch.
        /// </summary>
        private void Update_Base_124()
        {
            try
            {
                FbCommand vfdbcmd6 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd6.CommandText = "SELECT FIRST 1 CLIENT_ID FROM BON_FISCAL";
                    IDataReader myreader4 = vfdbcmd6.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd6.Dispose();
                }
                catch (Exception)
                {
                    string sql4 = "ALTER TABLE BON_FISCAL ADD CLIENT_ID INTEGER DEFAULT 0 NOT NULL;";
                    FbCommand vfdbcmd4 = vfdbcon.CreateCommand();
                    vfdbcmd4.CommandText = sql4;
                    vfdbcmd4.ExecuteNonQuery();
                    vfdbcmd4.Dispose();
                    mylog.LogMessage("UPDATE Base 124 - " + sql4);

                    // The sql4 variable is reused, so the second log line shows the second
                    // statement's text.
                    sql4 = "ALTER TABLE BON_FISCAL ADD NOTASUBS VARCHAR(250) DEFAULT '' NOT NULL;";
                    FbCommand vfdbcmd5 = vfdbcon.CreateCommand();
                    vfdbcmd5.CommandText = sql4;
                    vfdbcmd5.ExecuteNonQuery();
                    vfdbcmd5.Dispose();
                    mylog.LogMessage("UPDATE Base 124 - " + sql4);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_124" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates INVENTAR with ID, ANGAJAT_ID defaulting to 0 and a nullable DATA_ADD timestamp,
        /// then makes ID the primary key in a separate statement.
        /// </summary>
        private void Update_Base_125()
        {
            try
            {
                FbCommand vfdbcmd6 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd6.CommandText = "SELECT FIRST 1 ID FROM INVENTAR";
                    IDataReader myreader4 = vfdbcmd6.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd6.Dispose();
                }
                catch (Exception)
                {
                    string sql4 = "CREATE TABLE INVENTAR (ID INTEGER NOT NULL, ANGAJAT_ID INTEGER DEFAULT 0 NOT NULL, DATA_ADD TIMESTAMP);";
                    FbCommand vfdbcmd5 = vfdbcon.CreateCommand();
                    vfdbcmd5.CommandText = sql4;
                    vfdbcmd5.ExecuteNonQuery();
                    vfdbcmd5.Dispose();


                    FbCommand vfdbcmd4 = vfdbcon.CreateCommand();
                    vfdbcmd4.CommandText = "ALTER TABLE INVENTAR ADD PRIMARY KEY (ID);";
                    vfdbcmd4.ExecuteNonQuery();
                    vfdbcmd4.Dispose();
                    mylog.LogMessage("UPDATE Base 125  - " + sql4);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_125" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates INVENTAR_PROD. STOC_VECHI and STOC_NOU use NUMERIC(15,3) and VALOARE_CU_TVA uses
        /// NUMERIC(15,2). These three have no default and may be null, unlike INV_ID and the text
        /// columns.
        /// </summary>
        private void Update_Base_126()
        {
            try
            {
                FbCommand vfdbcmd6 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd6.CommandText = "SELECT FIRST 1 ID FROM INVENTAR_PROD";
                    IDataReader myreader4 = vfdbcmd6.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd6.Dispose();
                }
                catch (Exception)
                {
                    string sql4 = "CREATE TABLE INVENTAR_PROD (ID INTEGER NOT NULL,INV_ID INTEGER DEFAULT 0 NOT NULL,PRODID VARCHAR(50) DEFAULT '' NOT NULL,PRODUS VARCHAR(100) DEFAULT '' NOT NULL,BARCODE VARCHAR(100) DEFAULT '' NOT NULL,STOC_VECHI NUMERIC(15, 3),STOC_NOU NUMERIC(15, 3),VALOARE_CU_TVA NUMERIC(15, 2));";
                    FbCommand vfdbcmd5 = vfdbcon.CreateCommand();
                    vfdbcmd5.CommandText = sql4;
                    vfdbcmd5.ExecuteNonQuery();
                    vfdbcmd5.Dispose();


                    FbCommand vfdbcmd4 = vfdbcon.CreateCommand();
                    vfdbcmd4.CommandText = "ALTER TABLE INVENTAR_PROD ADD PRIMARY KEY (ID);";
                    vfdbcmd4.ExecuteNonQuery();
                    vfdbcmd4.Dispose();
                    mylog.LogMessage("UPDATE Base 126  - " + sql4);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_126" + ex.ToString());
            }
        }

        /// <summary>
        /// The probe checks FACTURI_PROD only, but the branch alters both FACTURI_PROD and
        /// AVIZE_PROD. If AVIZE_PROD already has PRODUCTIE, the second ALTER throws after the first
        /// has run, and the outer catch logs it.
        /// </summary>
        private void Update_Base_127()
        {
            try
            {
                FbCommand vfdbcmd6 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd6.CommandText = "SELECT FIRST 1 PRODUCTIE FROM FACTURI_PROD";
                    IDataReader myreader4 = vfdbcmd6.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd6.Dispose();
                }
                catch (Exception)
                {
                    string sql4 = "ALTER TABLE FACTURI_PROD ADD PRODUCTIE INTEGER DEFAULT 0 NOT NULL;";
                    FbCommand vfdbcmd4 = vfdbcon.CreateCommand();
                    vfdbcmd4.CommandText = sql4;
                    vfdbcmd4.ExecuteNonQuery();
                    vfdbcmd4.Dispose();
                    mylog.LogMessage("UPDATE Base 127 - " + sql4);

                    sql4 = "ALTER TABLE AVIZE_PROD ADD PRODUCTIE INTEGER DEFAULT 0 NOT NULL;";
                    FbCommand vfdbcmd5 = vfdbcon.CreateCommand();
                    vfdbcmd5.CommandText = sql4;
                    vfdbcmd5.ExecuteNonQuery();
                    vfdbcmd5.Dispose();
                    mylog.LogMessage("UPDATE Base 127 - " + sql4);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_127" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates the STOC table keyed by product and GESTIUNE_ID, then seeds it with one row per
        /// PRODUSE row whose STOC is nonzero.
        /// </summary>
        private void Update_Base_128()
        {
            try
            {
                FbCommand vfdbcmd3 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd3.CommandText = "SELECT FIRST 1 IDM FROM STOC";
                    IDataReader myreader3 = vfdbcmd3.ExecuteReader();


                    myreader3.Close();

                    myreader3.Dispose();
                    vfdbcmd3.Dispose();
                }
                catch (Exception)
                {
                    // IDM is NOT NULL but not part of the key. The key is PROD_ID plus
                    // GESTIUNE_ID, so a product may appear once per GESTIUNE_ID value. PRODSTOC
                    // DECIMAL(8,3) keeps 5 integer digits, so a source STOC of 123456.000 is out
                    // of range and its insert fails.
                    string sql3 = "CREATE TABLE STOC (IDM INTEGER NOT NULL, PROD_ID VARCHAR(50) DEFAULT '' NOT NULL, PRODSTOC DECIMAL(8,3) DEFAULT 0 NOT NULL, GESTIUNE_ID INTEGER DEFAULT 0 NOT NULL);";
                    IDbCommand vfdbcmd2 = vfdbcon.CreateCommand();
                    vfdbcmd2.CommandText = sql3;
                    vfdbcmd2.ExecuteNonQuery();
                    vfdbcmd2.Dispose();


                    // The key is added before the copy loop, so duplicate keys are rejected by
                    // each insert during the copy rather than afterwards.
                    vfdbcmd2 = vfdbcon.CreateCommand();
                    vfdbcmd2.CommandText = "ALTER TABLE STOC ADD CONSTRAINT PK_STOC PRIMARY KEY (PROD_ID,GESTIUNE_ID);";
                    vfdbcmd2.ExecuteNonQuery();
                    vfdbcmd2.Dispose();

                    // Logged before the copy starts, so this line appears even when the copy later
                    // stops on an error.
                    mylog.LogMessage("UPDATE Base 128  - " + sql3);


                    mylog.LogMessage("Recalculare stoc...");

                    vfdbcmd2 = vfdbcon.CreateCommand();
                    // Rows with STOC equal to 0 are skipped, so products with no stock get no STOC
                    // row. ORDER BY ID fixes the insert order, which decides which rows are
                    // already copied if an insert fails midway.
                    vfdbcmd2.CommandText = "SELECT ID,IDM,STOC,GRUP_PRODUS FROM PRODUSE WHERE STOC!=0 ORDER BY ID";
                     IDataReader myr = vfdbcmd2.ExecuteReader();
                    while (myr.Read())
                    {
                        // Null columns fall back to an empty ID, IDM 0, STOC 0 and group 0 instead
                        // of throwing. For example, a row with null ID and null GRUP_PRODUS
                        // inserts PROD_ID '' under the GESTIUNE_ID returned for group 0.
                        string ID = "";
                        int IDM = 0;
                        decimal STOC = 0.000m;
                        int gr = 0;
                        if (!myr.IsDBNull(0))
                        {
                            ID = myr.GetString(0);
                        }
                        if (!myr.IsDBNull(1))
                        {
                            IDM = myr.GetInt32(1);
                        }
                        if (!myr.IsDBNull(2))
                        {
                            STOC = myr.GetDecimal(2);
                        }
                        if (!myr.IsDBNull(3))
                        {
                            gr = myr.GetInt32(3);
                        }
                        // The new row's GESTIUNE_ID is whatever vfu.GetGestCatGrup returns for the
                        // product's group. Two products collide on the key only if their IDs match
                        // and their groups map to the same value.
                        int catGrup = vfu.GetGestCatGrup(gr);


                        // An exception from this insert, such as a duplicate key or an
                        // out-of-range PRODSTOC, leaves the loop through the outer catch. Rows
                        // inserted earlier are not undone by this method, and the remaining
                        // products are not copied.
                        FbCommand setcmd = vfdbcon.CreateCommand();
                        setcmd.CommandText = "INSERT INTO STOC(IDM,PROD_ID,PRODSTOC,GESTIUNE_ID) VALUES(@IDM,@PROD_ID,@PRODSTOC,@GESTIUNE_ID)";
                        setcmd.Parameters.AddWithValue("@IDM", IDM);
                        setcmd.Parameters.AddWithValue("@PROD_ID", ID);
                        setcmd.Parameters.AddWithValue("@PRODSTOC", STOC);
                        setcmd.Parameters.AddWithValue("@GESTIUNE_ID", catGrup);
                        setcmd.ExecuteNonQuery();
                        setcmd.Dispose();

                        // Writes one log line per copied product, giving its ID and the stock
                        // value copied.
                        mylog.LogMessage(ID + " : " + STOC);

                    }
                    myr.Close();
                    myr.Dispose();
                    vfdbcmd2.Dispose();

                }
            }
            catch(Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_128" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds GEST_ID to RECEPTIE with default 1, so inserts that omit the column get 1 rather
        /// than 0.
        /// </summary>
        private void Update_Base_129()
        {
            try
            {
                FbCommand vfdbcmd6 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd6.CommandText = "SELECT FIRST 1 GEST_ID FROM RECEPTIE";
                    IDataReader myreader4 = vfdbcmd6.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd6.Dispose();
                }
                catch (Exception)
                {
                    string sql4 = "ALTER TABLE RECEPTIE ADD GEST_ID INTEGER DEFAULT 1 NOT NULL;";
                    FbCommand vfdbcmd4 = vfdbcon.CreateCommand();
                    vfdbcmd4.CommandText = sql4;
                    vfdbcmd4.ExecuteNonQuery();
                    vfdbcmd4.Dispose();
                    mylog.LogMessage("UPDATE Base 129 - " + sql4);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_129" + ex.ToString());
            }
        }

        /// <summary>
        /// Only BON_TRANSFER is probed, but the branch creates both BON_TRANSFER and
        /// BON_TRANSFER_PROD, each followed by its own primary key on ID. Once BON_TRANSFER exists,
        /// a failure on the second table is not retried by later runs.
        /// </summary>
        private void Update_Base_130()
        {
            try
            {
                FbCommand vfdbcmd6 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd6.CommandText = "SELECT FIRST 1 ID FROM BON_TRANSFER";
                    IDataReader myreader4 = vfdbcmd6.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd6.Dispose();
                }
                catch (Exception)
                {
                    // NR uses the WIN1251 character set and collation. ANGAJAT is NOT NULL without
                    // a default, so every insert must supply it.
                    string sql4 = "CREATE TABLE BON_TRANSFER (ID INTEGER NOT NULL,NR VARCHAR(200) CHARACTER SET WIN1251 COLLATE WIN1251,DATA_EMITERII TIMESTAMP, ANGAJAT INTEGER NOT NULL,GEST_FROM INTEGER DEFAULT 0 NOT NULL,GEST_TO INTEGER DEFAULT 0 NOT NULL);";
                    FbCommand vfdbcmd4 = vfdbcon.CreateCommand();
                    vfdbcmd4.CommandText = sql4;
                    vfdbcmd4.ExecuteNonQuery();
                    vfdbcmd4.Dispose();
                    vfdbcmd4 = vfdbcon.CreateCommand();
                    vfdbcmd4.CommandText = "ALTER TABLE BON_TRANSFER ADD PRIMARY KEY (ID);";
                    vfdbcmd4.ExecuteNonQuery();
                    vfdbcmd4.Dispose();

                    mylog.LogMessage("UPDATE Base 130  - " + sql4);


                     // BON_ID ties each line to a transfer by value only, because no foreign key
                     // is declared here. CANTITATEA DECIMAL(8,3) holds up to 99999.999 and
                     // PRET_NET DECIMAL(8,2) up to 999999.99.
                     sql4 = "CREATE TABLE BON_TRANSFER_PROD (ID INTEGER NOT NULL, BON_ID INTEGER NOT NULL, PROD_ID VARCHAR(100) CHARACTER SET WIN1251 COLLATE WIN1251, CANTITATEA DECIMAL(8,3), PRET_NET DECIMAL(8,2),PRODUCTIE_ID INTEGER DEFAULT 0 NOT NULL)";
                    FbCommand vfdbcmd5 = vfdbcon.CreateCommand();
                    vfdbcmd5.CommandText = sql4;
                    vfdbcmd5.ExecuteNonQuery();
                    vfdbcmd5.Dispose();

                    vfdbcmd5 = vfdbcon.CreateCommand();
                    vfdbcmd5.CommandText = "ALTER TABLE BON_TRANSFER_PROD ADD PRIMARY KEY (ID);";
                    vfdbcmd5.ExecuteNonQuery();
                    vfdbcmd5.Dispose();

                    mylog.LogMessage("UPDATE Base 130  - " + sql4);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_130" + ex.ToString());
            }
        }

        /// <summary>
        /// Same as step 129 for BON_CONSUM: GEST_ID is added with default 1 when selecting it
        /// fails.
        /// </summary>
        private void Update_Base_131()
        {
            try
            {
                FbCommand vfdbcmd7 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd7.CommandText = "SELECT FIRST 1 GEST_ID FROM BON_CONSUM";
                    IDataReader myreader4 = vfdbcmd7.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd7.Dispose();
                }
                catch (Exception)
                {
                    string sql6 = "ALTER TABLE BON_CONSUM ADD GEST_ID INTEGER DEFAULT 1 NOT NULL;";
                    FbCommand vfdbcmd5 = vfdbcon.CreateCommand();
                    vfdbcmd5.CommandText = sql6;
                    vfdbcmd5.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 131 - " + sql6);
                    vfdbcmd5.Dispose();
                }
            }
            catch(Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_131"+ex.ToString());
            }
        }

        /// <summary>
        /// Adds DISCOUNT to PRODUSE as an INTEGER with default 0, so it stores whole numbers only.
        /// </summary>
        private void Update_Base_132()
        {
            try
            {
                FbCommand vfdbcmd6 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd6.CommandText = "SELECT FIRST 1 DISCOUNT FROM PRODUSE";
                    IDataReader myreader4 = vfdbcmd6.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd6.Dispose();
                }
                catch (Exception)
                {
                    string sql4 = "ALTER TABLE PRODUSE ADD DISCOUNT INTEGER DEFAULT 0 NOT NULL";
                    FbCommand vfdbcmd4 = vfdbcon.CreateCommand();
                    vfdbcmd4.CommandText = sql4;
                    vfdbcmd4.ExecuteNonQuery();
                    vfdbcmd4.Dispose();


                    mylog.LogMessage("UPDATE Base_132 - " + sql4);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Base_132" + ex.ToString());
            }
        }

        /// <summary>
        /// DISCOUNT is the only column probed, so the three ALTERs run together on a first pass. If
        /// VALOARE_FARA_DISCOUNT or VALOARE_DISCOUNT fails after DISCOUNT was added, later runs
        /// skip the branch.
        /// </summary>
        private void Update_Base_133()
        {
            try
            {
                FbCommand vfdbcmd6 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd6.CommandText = "SELECT FIRST 1 DISCOUNT FROM BON_FISCAL_PROD";
                    IDataReader myreader4 = vfdbcmd6.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd6.Dispose();
                }
                catch (Exception)
                {
                    string sql4 = "ALTER TABLE BON_FISCAL_PROD ADD DISCOUNT INTEGER DEFAULT 0 NOT NULL";
                    FbCommand vfdbcmd4 = vfdbcon.CreateCommand();
                    vfdbcmd4.CommandText = sql4;
                    vfdbcmd4.ExecuteNonQuery();
                    vfdbcmd4.Dispose();
                    mylog.LogMessage("UPDATE Base_133 - " + sql4);


                    // Both value columns are NUMERIC(15,2) with default 0, so existing receipt
                    // lines carry 0 until they are rewritten.
                    sql4 = "ALTER TABLE BON_FISCAL_PROD ADD VALOARE_FARA_DISCOUNT NUMERIC(15,2) DEFAULT 0 NOT NULL";
                    vfdbcmd4 = vfdbcon.CreateCommand();
                    vfdbcmd4.CommandText = sql4;
                    vfdbcmd4.ExecuteNonQuery();
                    vfdbcmd4.Dispose();
                    mylog.LogMessage("UPDATE Base_133 - " + sql4);

                    sql4 = "ALTER TABLE BON_FISCAL_PROD ADD VALOARE_DISCOUNT NUMERIC(15,2) DEFAULT 0 NOT NULL";
                    vfdbcmd4 = vfdbcon.CreateCommand();
                    vfdbcmd4.CommandText = sql4;
                    vfdbcmd4.ExecuteNonQuery();
                    vfdbcmd4.Dispose();

                    mylog.LogMessage("UPDATE Base_133 - " + sql4);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Base_133" + ex.ToString());
            }
        }


        /// <summary>
        /// Creates PROD_NECESAR with STOC_MIN DECIMAL(8,3) defaulting to 0 and GEST_ID defaulting
        /// to 0, then keys it on ID. Its text columns use WIN1251, like the transfer tables of step
        /// 130.
        /// </summary>
        private void Update_Base_134()
        {
            try
            {
                FbCommand vfdbcmd6 = vfdbcon.CreateCommand();
                try
                {
                    vfdbcmd6.CommandText = "SELECT FIRST 1 ID FROM PROD_NECESAR";
                    IDataReader myreader4 = vfdbcmd6.ExecuteReader();


                    myreader4.Close();

                    myreader4.Dispose();
                    vfdbcmd6.Dispose();
                }
                catch (Exception)
                {
                    string sql4 = "CREATE TABLE PROD_NECESAR (ID INTEGER NOT NULL,PROD_ID VARCHAR(50) CHARACTER SET WIN1251 COLLATE WIN1251,PROD_NUME VARCHAR(250) CHARACTER SET WIN1251 COLLATE WIN1251,STOC_MIN DECIMAL(8,3) DEFAULT 0 NOT NULL,GEST_ID INTEGER DEFAULT 0 NOT NULL);";
                    FbCommand vfdbcmd5 = vfdbcon.CreateCommand();
                    vfdbcmd5.CommandText = sql4;
                    vfdbcmd5.ExecuteNonQuery();
                    vfdbcmd5.Dispose();


                    FbCommand vfdbcmd4 = vfdbcon.CreateCommand();
                    vfdbcmd4.CommandText = "ALTER TABLE PROD_NECESAR ADD PRIMARY KEY (ID);";
                    vfdbcmd4.ExecuteNonQuery();
                    vfdbcmd4.Dispose();
                    mylog.LogMessage("UPDATE Base 134  - " + sql4);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_134" + ex.ToString());
            }

        }
    }
}
