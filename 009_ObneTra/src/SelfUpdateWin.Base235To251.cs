/*
 * Brings the Firebird database reached through vfdbcon up to schema levels 235 to 251, with one
 * method per level. Most methods first probe for a column or table with a SELECT. When that probe
 * throws, their catch block runs the DDL that adds the missing column, table, index, generator or
 * trigger, so a later call finds the object and does nothing. Update_Base_235 is guarded by a
 * marker file under vfu.root_path instead of a probe. Each method wraps its work in an outer try
 * and logs failures through mylog rather than throwing them to its caller.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using System.Management;
using System.ServiceProcess;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;
using System.Drawing.Printing;
using System.Net.Http;
using RestSharp;

namespace ObneTra
{
    public partial class SelfUpdateWin : Form
    {
        /// <summary>
        /// Unlike the other levels, the guard here is a file rather than a schema probe. Once
        /// update_idx_235.log exists the whole method does nothing, whether or not every index in
        /// the list was actually created.
        /// </summary>
        private void Update_Base_235()
        {
            try
            {
                // The path uses a forward slash, which the .NET file APIs on Windows accept as a
                // separator just like a backslash.
                string fsh = vfu.root_path + "/update_idx_235.log";
                if (!File.Exists(fsh))
                {
                    // Several tables get two indexes on the same ID column, one ascending and one
                    // DESC. Firebird uses an ascending index for ascending order and MIN, and a
                    // descending one for descending order and MAX, so each pair covers both
                    // directions. The last two RAP_GEST_DATA indexes are not UNIQUE, so duplicate
                    // IDs in that table do not stop them being built.
                    string[] vflista =
                    {
                        "CREATE UNIQUE DESC INDEX IDX_PRODUSE_IDM_N ON PRODUSE(IDM);",
                        "CREATE UNIQUE DESC INDEX IDX_BON_FISCAL_ID_DESC ON BON_FISCAL(ID);",
                        "CREATE UNIQUE INDEX IDX_RECEPTIE_IDU ON RECEPTIE(ID);",
                        "CREATE UNIQUE DESC INDEX IDX_RECEPTIE_IDD ON RECEPTIE(ID);",
                        "CREATE UNIQUE INDEX IDX_RECEPTIE_FACTURI_IDU ON RECEPTIE_FACTURI(ID);",
                        "CREATE UNIQUE DESC INDEX IDX_RECEPTIE_FACTURI_IDD ON RECEPTIE_FACTURI(ID);",
                        "CREATE UNIQUE INDEX IDX_RECEPTIE_PROD_IDU ON RECEPTIE_PROD(ID);",
                        "CREATE UNIQUE DESC INDEX IDX_RECEPTIE_PROD_IDD ON RECEPTIE_PROD(ID);",
                        "CREATE UNIQUE INDEX IDX_BON_FISCAL_PRODA ON BON_FISCAL_PROD(ID);",
                        "CREATE UNIQUE DESC INDEX IDX_BON_FISCAL_PRODD ON BON_FISCAL_PROD(ID);",
                        "CREATE UNIQUE INDEX IDX_BON_FISCALA ON BON_FISCAL(ID);",
                        "CREATE INDEX IDX_RAP_GEST_DATA_IDA ON RAP_GEST_DATA(ID);",
                        "CREATE DESC INDEX IDX_RAP_GEST_DATA_IDD ON RAP_GEST_DATA(ID);"
                    };
                    // Each statement runs in its own try. A failure, such as an index name that
                    // already exists or duplicate IDs that break a UNIQUE index, is logged, and
                    // the loop carries on with the next statement.
                    for (int i = 0; i < vflista.Length; i++)
                    {
                        try
                        {
                            FbCommand vfdbc = vfdbcon.CreateCommand();
                            vfdbc.CommandText = vflista[i];
                            vfdbc.ExecuteNonQuery();
                            vfdbc.Dispose();
                            mylog.LogMessage("UPDATE Base IDX 235 - " + vflista[i]);
                        }
                        catch (Exception e)
                        {
                            // The message labels every failure as already applied. The appended
                            // exception text is what shows the real cause.
                            mylog.LogMessage("SelfUpdate::IDX 235(ALREADY DONE)" + e.ToString());
                        }
                    }
                    // The marker is written after the loop whatever the individual statements did.
                    // File.AppendText creates the file when it is missing, and from then on
                    // File.Exists makes later calls skip the whole block.
                    StreamWriter f1 = File.AppendText(fsh);
                    f1.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    // If the file is deleted, the next call runs every statement again, and each
                    // index that now exists fails and is logged separately.
                    f1.WriteLine("DO NOT DELETE THIS FILE!");
                    f1.Close();
                    f1.Dispose();
                }
            }
            catch (Exception e)
            {
                // This catches errors outside the per-statement tries, such as a marker file that
                // cannot be written. In that case no marker exists, so the next call repeats the
                // entire list.
                mylog.LogMessage("SelfUpdate 235::" + e.ToString());
            }
        }
        /// <summary>
        /// Adds DISTRIBUITORI.EXTRAOPT when it is missing. The probe never reads a row; it only
        /// needs the statement to run, so an empty table still counts as having the column.
        /// </summary>
        private void Update_Base_236()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    // FIRST 1 limits the probe to at most one row. An unknown column makes
                    // Firebird reject the statement, and that rejection surfaces here as an
                    // exception from ExecuteReader.
                    cmd.CommandText = "SELECT FIRST 1 EXTRAOPT FROM DISTRIBUITORI";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    // Any exception from the probe leads here, not only an unknown column. If the
                    // cause was something else, such as a lost connection, the ALTER below also
                    // fails and the outer catch logs it.
                    string vfsql;
                    {
                        // DEFAULT '' gives rows inserted without EXTRAOPT an empty string, so the
                        // NOT NULL constraint holds for them.
                        vfsql = "ALTER TABLE DISTRIBUITORI ADD EXTRAOPT VARCHAR(200) DEFAULT '' NOT NULL;";
                        IDbCommand cmd;
                        cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = vfsql;
                        cmd.ExecuteNonQuery();
                    }
                    // This line is reached only after ExecuteNonQuery returns, so the entry
                    // records an ALTER that succeeded.
                    mylog.LogMessage("UPDATE Base 236  - " + vfsql);
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_236" + e.ToString());
            }
        }
        /// <summary>
        /// Adds ANGAJAT.TIMEOUT as a non-null integer defaulting to 0, using the same
        /// probe-then-alter sequence as level 236.
        /// </summary>
        private void Update_Base_237()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 TIMEOUT FROM ANGAJAT";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    // The command is created before the statement text is set and is disposed only
                    // after the log call.
                    FbCommand cmd = vfdbcon.CreateCommand();
                    String vfsql = "ALTER TABLE ANGAJAT ADD TIMEOUT INTEGER DEFAULT 0 NOT NULL;";
                    {
                        cmd.CommandText = vfsql;
                        cmd.ExecuteNonQuery();
                    }
                    mylog.LogMessage("UPDATE Base237 - " + vfsql);
                    cmd.Dispose();
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Base237" + e.ToString());
            }
        }
        /// <summary>
        /// Adds the GEST_ID integer to INVENTAR_PRODANDROID, with default 0 and NOT NULL, when the
        /// probe cannot select it.
        /// </summary>
        private void Update_Base_238()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 GEST_ID FROM INVENTAR_PRODANDROID";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    String vfsql = "ALTER TABLE INVENTAR_PRODANDROID ADD GEST_ID INTEGER DEFAULT 0 NOT NULL;";
                    {
                        cmd.CommandText = vfsql;
                        cmd.ExecuteNonQuery();
                    }
                    mylog.LogMessage("UPDATE Base238 - " + vfsql);
                    cmd.Dispose();
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Base238" + e.ToString());
            }
        }
        /// <summary>
        /// Adds BON_FISCAL_PROD.WEBAPI_ID. Unlike most columns in this file it has DEFAULT 0 but no
        /// NOT NULL, so the column can hold NULL.
        /// </summary>
        private void Update_Base_239()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 WEBAPI_ID FROM BON_FISCAL_PROD";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    // The single ALTER is kept in an array and run through the same loop shape as
                    // level 235, so each statement in the array gets its own try.
                    string[] vflista =
{
                        "ALTER TABLE BON_FISCAL_PROD ADD WEBAPI_ID INTEGER DEFAULT 0;"
                    };
                    for (int i = 0; i < vflista.Length; i++)
                    {
                        // A failing ALTER is caught here and logged, so it never reaches the outer
                        // catch.
                        try
                        {
                            FbCommand vfdbc = vfdbcon.CreateCommand();
                            vfdbc.CommandText = vflista[i];
                            vfdbc.ExecuteNonQuery();
                            vfdbc.Dispose();
                            mylog.LogMessage("UPDATE Base IDX 239 - " + vflista[i]);
                        }
                        catch (Exception e23)
                        {
                            mylog.LogMessage("SelfUpdate::IDX 239(ALREADY DONE)" + e1.ToString());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Base238" + e.ToString());
            }
        }
        /// <summary>
        /// Adds RECEPTIE.SERIA, a series text of up to 10 characters that defaults to an empty
        /// string.
        /// </summary>
        private void Update_Base_240()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    // This probe has no FIRST 1. The reader is closed without calling Read, so the
                    // query serves only as a check that the statement runs.
                    cmd.CommandText = "SELECT SERIA FROM RECEPTIE";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    string vfsql;
                    {
                        // VARCHAR(10) holds a value such as "AB" or "FACT2024"; Firebird rejects
                        // an insert whose value is longer than 10 characters.
                        vfsql = "ALTER TABLE RECEPTIE ADD SERIA VARCHAR(10) DEFAULT '' NOT NULL";
                        IDbCommand cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = vfsql;
                        cmd.ExecuteNonQuery();
                    }
                    mylog.LogMessage("UPDATE Base 240  - " + vfsql);
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_240" + e.ToString());
            }
        }
        /// <summary>
        /// Adds the same SERIA column to BON_CONSUM, with the same length and empty default as
        /// level 240.
        /// </summary>
        private void Update_Base_241()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT SERIA FROM BON_CONSUM";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    string vfsql;
                    {
                        vfsql = "ALTER TABLE BON_CONSUM ADD SERIA VARCHAR(10) DEFAULT '' NOT NULL";
                        IDbCommand cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = vfsql;
                        cmd.ExecuteNonQuery();
                    }
                    mylog.LogMessage("UPDATE Base 241  - " + vfsql);
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_241" + e.ToString());
            }
        }
        /// <summary>
        /// Creates the RETETE table and a lookup index on PRODID when the probe cannot select from
        /// it.
        /// </summary>
        private void Update_Base_242()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 PRODID FROM RETETE";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    string vfsql;
                    {
                        // CANT is NUMERIC(15, 3), so a quantity of 2.5 is stored as 2.500, with at
                        // most 15 digits in total. UM defaults to -1. The table has no primary
                        // key, so the same PRODID and INGRID pair can appear in more than one row.
                        vfsql = "CREATE TABLE RETETE (" +
                            "  PRODID VARCHAR(50) CHARACTER SET WIN1251 NOT NULL COLLATE WIN1251," +
                            "  INGRID VARCHAR(50) CHARACTER SET WIN1251 NOT NULL COLLATE WIN1251," +
                            "  CANT NUMERIC(15, 3) DEFAULT 0 NOT NULL," +
                            "  UM INTEGER DEFAULT -1 NOT NULL);";
                        FbCommand cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = vfsql;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                        // This entry is written before the index step, so a log that shows it
                        // without the final entry means the table exists but the index step
                        // failed.
                        mylog.LogMessage("Create RETETE  - 242");
                        FbCommand cmd1 = vfdbcon.CreateCommand();
                        // The index is not UNIQUE, because many rows can share one PRODID. If this
                        // statement fails, the table already exists, so the next probe succeeds
                        // and the index is not tried again.
                        cmd1.CommandText = "CREATE INDEX IDX_RETETE ON RETETE(PRODID);";
                        cmd1.ExecuteNonQuery();
                        cmd1.Dispose();
                    }
                    // Only the CREATE TABLE text is logged here, even though the index was also
                    // created.
                    mylog.LogMessage("UPDATE Base 242  - " + vfsql);
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_242" + e.ToString());
            }
        }
        /// <summary>
        /// Adds INVENTAR.CORECTIE as an integer defaulting to 0. Levels 243 and 244 each probe
        /// their own column on INVENTAR, so either can run first.
        /// </summary>
        private void Update_Base_243()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 CORECTIE FROM INVENTAR";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    string vfsql;
                    {
                        vfsql = "ALTER TABLE INVENTAR ADD CORECTIE INTEGER DEFAULT 0 NOT NULL";
                        FbCommand cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = vfsql;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    mylog.LogMessage("UPDATE Base_243 - " + vfsql);
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_243" + e.ToString());
            }
        }
        /// <summary>
        /// Adds INVENTAR.TIPPROD as text of up to 50 characters, defaulting to an empty string.
        /// </summary>
        private void Update_Base_244()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 TIPPROD FROM INVENTAR";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    string vfsql;
                    {
                        vfsql = "ALTER TABLE INVENTAR ADD TIPPROD VARCHAR(50) DEFAULT '' NOT NULL";
                        FbCommand cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = vfsql;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    mylog.LogMessage("UPDATE Base_244 - " + vfsql);
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_244" + e.ToString());
            }
        }
        /// <summary>
        /// Creates the ANDROID_CONFIG table with a primary key on ID when the probe cannot select
        /// from it.
        /// </summary>
        private void Update_Base_245()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 ID FROM ANDROID_CONFIG";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    string vfsql;
                    {
                        // ID_DEVICE, CONFIGFILE and DATA_LAST are nullable, and CONFIGFILE holds
                        // up to 4000 characters. No generator or trigger is created in this
                        // method, so inserts must supply ID themselves.
                        vfsql = "CREATE TABLE ANDROID_CONFIG" +
                            " (ID INTEGER NOT NULL," +
                            " ID_DEVICE VARCHAR(200)," +
                            " CONFIGFILE VARCHAR(4000)," +
                            " DATA_LAST TIMESTAMP);";
                        FbCommand cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = vfsql;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                        // The log entry sits between the two steps, so it appears even if adding
                        // the primary key then fails.
                        mylog.LogMessage("UPDATE Base 245  - " + vfsql);
                        FbCommand cmd1 = vfdbcon.CreateCommand();
                        // The key is added in a second statement, after the table exists. It works
                        // because ID was declared NOT NULL, which Firebird requires for a primary
                        // key column.
                        cmd1.CommandText = "ALTER TABLE ANDROID_CONFIG ADD PRIMARY KEY (ID);";
                        cmd1.ExecuteNonQuery();
                        cmd1.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_245" + e.ToString());
            }
        }
        /// <summary>
        /// Adds GRUP_PRODUSE.WOO as an integer defaulting to 0, then indexes it so the column can
        /// be filtered efficiently.
        /// </summary>
        private void Update_Base_246()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 WOO FROM GRUP_PRODUSE";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    string vfsql;
                    {
                        vfsql = "ALTER TABLE GRUP_PRODUSE ADD WOO INTEGER DEFAULT 0 NOT NULL";
                        FbCommand cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = vfsql;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                        mylog.LogMessage("UPDATE Base 246  - " + vfsql);
                        // vfsql is reused for the index statement, so the second log entry shows
                        // the index text instead of the ALTER.
                        vfsql = "CREATE INDEX IDX_WOO ON GRUP_PRODUSE(WOO)";
                        FbCommand cmd1 = vfdbcon.CreateCommand();
                        cmd1.CommandText = vfsql;
                        cmd1.ExecuteNonQuery();
                        cmd1.Dispose();
                        mylog.LogMessage("UPDATE Base 246  - " + vfsql);

                    }
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_246" + e.ToString());
            }
        }
        /// <summary>
        /// Adds the same WOO flag to PRODUSE. Index names are shared across the whole Firebird
        /// database, so this index needs a name, IDX_WOO_PROD, that differs from the GRUP_PRODUSE
        /// one.
        /// </summary>
        private void Update_Base_247()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 WOO FROM PRODUSE";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    string vfsql;
                    {
                        vfsql = "ALTER TABLE PRODUSE ADD WOO INTEGER DEFAULT 0 NOT NULL";
                        FbCommand cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = vfsql;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                        mylog.LogMessage("UPDATE Base 247  - " + vfsql);
                        vfsql = "CREATE INDEX IDX_WOO_PROD ON PRODUSE(WOO)";
                        FbCommand cmd1 = vfdbcon.CreateCommand();
                        cmd1.CommandText = vfsql;
                        cmd1.ExecuteNonQuery();
                        cmd1.Dispose();
                        mylog.LogMessage("UPDATE Base 247  - " + vfsql);

                    }
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_247" + e.ToString());
            }
        }
        /// <summary>
        /// Adds WOO and its index IDX_WOO_DISTR to DISTRIBUITORI. The probe checks only WOO, so it
        /// does not depend on the EXTRAOPT column added by level 236.
        /// </summary>
        private void Update_Base_248()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 WOO FROM DISTRIBUITORI";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    string vfsql;
                    {
                        vfsql = "ALTER TABLE DISTRIBUITORI ADD WOO INTEGER DEFAULT 0 NOT NULL";
                        FbCommand cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = vfsql;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                        mylog.LogMessage("UPDATE Base 248  - " + vfsql);
                        vfsql = "CREATE INDEX IDX_WOO_DISTR ON DISTRIBUITORI(WOO)";
                        FbCommand cmd1 = vfdbcon.CreateCommand();
                        cmd1.CommandText = vfsql;
                        cmd1.ExecuteNonQuery();
                        cmd1.Dispose();
                        mylog.LogMessage("UPDATE Base 248  - " + vfsql);

                    }
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_248" + e.ToString());
            }
        }
        /// <summary>
        /// Creates VOIP_LIST together with its key, ID generator, three indexes and an insert
        /// trigger when the probe cannot select from the table.
        /// </summary>
        private void Update_Base_249()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 ID FROM VOIP_LIST";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    {
                        string vfsql;
                        {
                            // DIRC defaults to 'in', CUSTOMER_ID to -1 and CUSTOMER_NAME to 'NA',
                            // while DATA_CALL and DATA_ANSWER may be NULL. If any later step in
                            // this block throws, the remaining steps are skipped. Because the
                            // table exists by then, the next probe succeeds and those steps are
                            // not retried.
                            vfsql = "CREATE TABLE VOIP_LIST (ID INTEGER NOT NULL," +
                            "DIRC VARCHAR(5) DEFAULT 'in' NOT NULL," +
                            " ANGAJAT_ID INTEGER DEFAULT 0 NOT NULL," +
                            " DATA_CALL TIMESTAMP," +
                            " DATA_ANSWER TIMESTAMP," +
                            " NRTEL VARCHAR(20) DEFAULT '' NOT NULL," +
                            "IP_CALL VARCHAR(20) DEFAULT '' NOT NULL," +
                            "IP_ANSWER VARCHAR(20) DEFAULT '' NOT NULL," +
                            " CUSTOMER_ID INTEGER DEFAULT -1 NOT NULL," +
                            " CUSTOMER_NAME VARCHAR(100) DEFAULT 'NA' NOT NULL);";
                            FbCommand cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = vfsql;
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                            FbCommand cmd1 = vfdbcon.CreateCommand();
                            // The primary key can be added only after the table exists, and it
                            // relies on ID being declared NOT NULL.
                            cmd1.CommandText = "ALTER TABLE VOIP_LIST ADD PRIMARY KEY (ID);";
                            cmd1.ExecuteNonQuery();
                            cmd1.Dispose();
                            mylog.LogMessage("UPDATE Update_Base_voip1  - " + vfsql);
                            // The generator has to exist before the trigger below refers to it, so
                            // this order cannot be swapped.
                            vfsql = "CREATE GENERATOR GEN_VOIP1_ID";
                            FbCommand cmd2 = vfdbcon.CreateCommand();
                            cmd2.CommandText = vfsql;
                            cmd2.ExecuteNonQuery();
                            cmd2.Dispose();
                            // With the generator set to 1, the first "next value for" returns 2,
                            // so the first ID assigned automatically is 2.
                            vfsql = "SET GENERATOR GEN_VOIP1_ID TO 1";
                            FbCommand cmd3 = vfdbcon.CreateCommand();
                            cmd3.CommandText = vfsql;
                            cmd3.ExecuteNonQuery();
                            cmd3.Dispose();
                            // The indexes cover lookups by calling IP, call time and phone number.
                            // Each statement runs as a separate command after the table exists.
                            vfsql = "CREATE INDEX IDX_VOIP_IP1 ON VOIP_LIST(IP_CALL)";
                            FbCommand cmd4 = vfdbcon.CreateCommand();
                            cmd4.CommandText = vfsql;
                            cmd4.ExecuteNonQuery();
                            cmd4.Dispose();
                            vfsql = "CREATE INDEX IDX_VOIP_D1 ON VOIP_LIST(DATA_CALL)";
                            FbCommand cmd5 = vfdbcon.CreateCommand();
                            cmd5.CommandText = vfsql;
                            cmd5.ExecuteNonQuery();
                            cmd5.Dispose();
                            vfsql = "CREATE INDEX IDX_VOIP_NRT ON VOIP_LIST(NRTEL)";
                            FbCommand cmd6 = vfdbcon.CreateCommand();
                            cmd6.CommandText = vfsql;
                            cmd6.ExecuteNonQuery();
                            cmd6.Dispose();
                            // The trigger fills ID only when an insert leaves it NULL, so a
                            // supplied ID is kept. A supplied ID does not advance the generator,
                            // and if a later generated value equals it, the primary key rejects
                            // that insert.
                            vfsql = "CREATE TRIGGER VOIP1_TRG FOR VOIP_LIST ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for GEN_VOIP1_ID; END";
                            FbCommand cmd7 = vfdbcon.CreateCommand();
                            cmd7.CommandText = vfsql;
                            cmd7.ExecuteNonQuery();
                            cmd7.Dispose();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // This catch also covers a failure partway through the sequence above. Its message
                // text does not contain the level number.
                mylog.LogMessage("SelfUpdate::Update_Base_Voip11" + e.ToString());
            }
        }
        /// <summary>
        /// Creates CRM_DOCS with a primary key, an ID generator, three indexes and an insert
        /// trigger, following the same order as level 249.
        /// </summary>
        private void Update_Base_250()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 ID FROM CRM_DOCS";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    {
                        string vfsql;
                        {
                            // DOC_TYPE defaults to 'FILE', DOCNAME holds up to 500 characters and
                            // OBS up to 2000. DATA_DOC is the only nullable column besides those
                            // without NOT NULL, and CUSTOMER_ID defaults to 0 here rather than -1.
                            vfsql = "CREATE TABLE CRM_DOCS (ID INTEGER NOT NULL," +
                            "DOCNAME VARCHAR(500) DEFAULT '' NOT NULL," +
                            "DOC_TYPE VARCHAR(10) DEFAULT 'FILE' NOT NULL," +
                            " ANGAJAT_ID INTEGER DEFAULT 0 NOT NULL," +
                            " DATA_DOC TIMESTAMP," +
                            " DRIVE_ID VARCHAR(200) DEFAULT '' NOT NULL," +
                            "CUSTOMER_ID INTEGER DEFAULT 0 NOT NULL," +
                            " CUSTOMER_NAME VARCHAR(100) DEFAULT '' NOT NULL," +
                            "OBS VARCHAR(2000) DEFAULT '' NOT NULL);";
                            FbCommand cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = vfsql;
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                            FbCommand cmd1 = vfdbcon.CreateCommand();
                            cmd1.CommandText = "ALTER TABLE CRM_DOCS ADD PRIMARY KEY (ID);";
                            cmd1.ExecuteNonQuery();
                            cmd1.Dispose();
                            mylog.LogMessage("UPDATE CRM_DOCS  - " + vfsql);
                            vfsql = "CREATE GENERATOR GEN_CRMDOCS_ID";
                            FbCommand cmd2 = vfdbcon.CreateCommand();
                            cmd2.CommandText = vfsql;
                            cmd2.ExecuteNonQuery();
                            cmd2.Dispose();
                            // As in level 249, the generator starts at 1, so the first ID filled
                            // in by the trigger is 2.
                            vfsql = "SET GENERATOR GEN_CRMDOCS_ID TO 1";
                            FbCommand cmd3 = vfdbcon.CreateCommand();
                            cmd3.CommandText = vfsql;
                            cmd3.ExecuteNonQuery();
                            cmd3.Dispose();
                            // The indexes serve lookups by customer, document type and document
                            // name.
                            vfsql = "CREATE INDEX IDX_CRM_DOCS_CID ON CRM_DOCS(CUSTOMER_ID)";
                            FbCommand cmd4 = vfdbcon.CreateCommand();
                            cmd4.CommandText = vfsql;
                            cmd4.ExecuteNonQuery();
                            cmd4.Dispose();
                            vfsql = "CREATE INDEX IDX_CRM_DOCS_DTY ON CRM_DOCS(DOC_TYPE)";
                            FbCommand cmd5 = vfdbcon.CreateCommand();
                            cmd5.CommandText = vfsql;
                            cmd5.ExecuteNonQuery();
                            cmd5.Dispose();
                            vfsql = "CREATE INDEX IDX_CRM_DOCS_NUME ON CRM_DOCS(DOCNAME)";
                            FbCommand cmd6 = vfdbcon.CreateCommand();
                            cmd6.CommandText = vfsql;
                            cmd6.ExecuteNonQuery();
                            cmd6.Dispose();
                            // The trigger assigns IDs only to inserts that leave ID NULL, and it
                            // depends on GEN_CRMDOCS_ID having been created earlier in this block.
                            vfsql = "CREATE TRIGGER CRMDOCS_TRG FOR CRM_DOCS ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for GEN_CRMDOCS_ID; END";
                            FbCommand cmd7 = vfdbcon.CreateCommand();
                            cmd7.CommandText = vfsql;
                            cmd7.ExecuteNonQuery();
                            cmd7.Dispose();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_Base_250" + e.ToString());
            }
        }
        /// <summary>
        /// Creates VOIP_INT, with a primary key on ID and an index on IP, when the probe cannot
        /// select from it.
        /// </summary>
        private void Update_Base_251()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 ID FROM VOIP_INT";
                    FbDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e1)
                {
                    {
                        string vfsql;
                        {
                            // NAME and IP default to empty strings. No generator or trigger is
                            // created in this method, so inserts must supply ID.
                            vfsql = "CREATE TABLE VOIP_INT (ID INTEGER NOT NULL," +
                            "NAME VARCHAR(200) DEFAULT '' NOT NULL," +
                            "IP VARCHAR(50) DEFAULT '' NOT NULL);";
                            FbCommand cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = vfsql;
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                            FbCommand cmd1 = vfdbcon.CreateCommand();
                            cmd1.CommandText = "ALTER TABLE VOIP_INT ADD PRIMARY KEY (ID);";
                            cmd1.ExecuteNonQuery();
                            cmd1.Dispose();
                            mylog.LogMessage("UPDATE VOIP_INT  - " + vfsql);
                            // The index is built on the IP column. If this step fails, the table
                            // and key remain, and the next probe skips this whole block.
                            vfsql = "CREATE INDEX IDX_VOIP_INT_ID ON VOIP_INT(IP)";
                            FbCommand cmd4 = vfdbcon.CreateCommand();
                            cmd4.CommandText = vfsql;
                            cmd4.ExecuteNonQuery();
                            cmd4.Dispose();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures from any step of level 251 end up here, after whatever steps had
                // already run.
                mylog.LogMessage("SelfUpdate::Update_Base_251" + e.ToString());
            }
        }
    }
}
