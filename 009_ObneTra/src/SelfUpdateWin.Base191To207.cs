/*
 * Brings a Firebird database schema forward in numbered steps that all use the shared connection
 * vfdbcon and write to mylog. Most steps probe for a column or table with a SELECT that names it.
 * When that SELECT throws, the inner catch runs the ALTER TABLE or CREATE TABLE statements that
 * add the object, logging the statements as they run. Once the probed object exists the probe
 * succeeds and the step does nothing, so a step can be called again on a database it has already
 * changed. Exceptions from the schema changes are caught and logged by an outer catch instead of
 * reaching the caller. Update_Base_204 uses a flag row in VF_SETTINGS as its marker instead of a
 * probe.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Text;
using Newtonsoft.Json;

namespace ObneTra
{
    public partial class SelfUpdateWin : Form
    {
        /// <summary>
        /// Adds GR1, GR2, GR3, DISCOUNT and TIPHH to HAPPY_HOUR in that order. TIPHH is the probed
        /// column and is added last, so the probe reports the step as done only after all five
        /// ALTERs have succeeded. An ALTER that fails goes to the outer catch, and the ALTERs after
        /// it are not run on that call.
        /// </summary>
        void Update_Base_191()
        {
            // The outer try catches failures of the ALTER statements themselves, which run inside
            // the inner catch and so are not covered by it.
            try
            {
                // The inner try holds only the probe; its catch is where the schema change
                // happens.
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    // FIRST 1 keeps the probe to at most one row; only whether the statement runs
                    // matters, not what it returns.
                    vfcmd.CommandText = "SELECT FIRST 1 TIPHH FROM HAPPY_HOUR";
                    // A column that doesn't exist makes the statement fail, so ExecuteReader
                    // throws and control moves to the catch below; on success the reader is closed
                    // without fetching a row.
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch(Exception ex)
                {
                    // The catch does not look at ex, so any failure of the probe leads here, not
                    // only a missing TIPHH. DEFAULT -1 with NOT NULL gives rows already in the
                    // table a value for GR1.
                    string vfqrystr = "ALTER TABLE HAPPY_HOUR ADD GR1 INTEGER DEFAULT -1 NOT NULL";
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                    // Each statement is logged only after ExecuteNonQuery returns, so the log
                    // lists just the ALTERs that ran.
                    mylog.LogMessage("UPDATE Base 191  - " + vfqrystr);
                    vfqrystr = "ALTER TABLE HAPPY_HOUR ADD GR2 INTEGER DEFAULT -1 NOT NULL";
                    FbCommand cmd3 = vfdbcon.CreateCommand();
                    cmd3.CommandText = vfqrystr;
                    cmd3.ExecuteNonQuery();
                    cmd3.Dispose();
                    mylog.LogMessage("UPDATE Base 191  - " + vfqrystr);
                    vfqrystr = "ALTER TABLE HAPPY_HOUR ADD GR3 INTEGER DEFAULT -1 NOT NULL";
                    FbCommand cmd4 = vfdbcon.CreateCommand();
                    cmd4.CommandText = vfqrystr;
                    cmd4.ExecuteNonQuery();
                    cmd4.Dispose();
                    mylog.LogMessage("UPDATE Base 191  - " + vfqrystr);
                    // DECIMAL(11,2) allows up to 9 digits before the point and 2 after; existing
                    // rows read 0.
                    vfqrystr = "ALTER TABLE HAPPY_HOUR ADD DISCOUNT DECIMAL(11,2) DEFAULT 0 NOT NULL";
                    FbCommand cmd5 = vfdbcon.CreateCommand();
                    cmd5.CommandText = vfqrystr;
                    cmd5.ExecuteNonQuery();
                    cmd5.Dispose();
                    mylog.LogMessage("UPDATE Base 191  - " + vfqrystr);
                    // The probed column comes last. Its default 'ZI' is what rows already in
                    // HAPPY_HOUR hold.
                    vfqrystr = "ALTER TABLE HAPPY_HOUR ADD TIPHH VARCHAR(3) DEFAULT 'ZI' NOT NULL";
                    FbCommand cmd6 = vfdbcon.CreateCommand();
                    cmd6.CommandText = vfqrystr;
                    cmd6.ExecuteNonQuery();
                    cmd6.Dispose();
                    mylog.LogMessage("UPDATE Base 191  - " + vfqrystr);
                }
            }

            catch (Exception vfex)
            {
                // Reached when an ALTER fails. The exception text is logged and the method returns
                // normally; the next call probes TIPHH again.
                mylog.LogMessage("SelfUpdate::Update_191" + vfex.ToString());
            }
        }

        /// <summary>
        /// Adds ANGAJAT_ID to PRODUCTIE, with -1 for existing rows. The probed column is the only
        /// one added, so one successful ALTER completes the step.
        /// </summary>
        void Update_Base_192()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT FIRST 1 ANGAJAT_ID FROM PRODUCTIE";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string vfqrystr = "ALTER TABLE PRODUCTIE ADD ANGAJAT_ID INTEGER DEFAULT -1 NOT NULL";
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                    mylog.LogMessage("UPDATE Base 192  - " + vfqrystr);
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Update_192" + vfex.ToString());
            }
        }

        void Update_Base_193()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT FIRST 1 POZA FROM ANGAJAT";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    // POZA is a BLOB with no default and no NOT NULL, so rows already in ANGAJAT
                    // hold null for it.
                    string vfqrystr = "ALTER TABLE ANGAJAT ADD POZA BLOB";
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                    mylog.LogMessage("UPDATE Base 193  - " + vfqrystr);
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Update_193" + vfex.ToString());
            }
        }

        /// <summary>
        /// Adds BAZA_24, TVA_24, BAZA_9 and TVA_9 to RECEPTIE as NUMERIC(15,2) columns defaulting
        /// to 0. Unlike the steps above, the first three ALTERs each have their own try, so one
        /// failing does not stop the rest.
        /// </summary>
        void Update_Base_194()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    // Without FIRST 1 this probe selects the column from every row, but the reader
                    // is closed before any row is fetched.
                    vfcmd.CommandText = "SELECT TVA_9 FROM RECEPTIE";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    // TVA_9 is probed but added last, so the probe reports it missing until every
                    // ALTER here has succeeded. A column added on an earlier run fails its ALTER,
                    // which is logged, and the ones after it are still added.
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    string vfqrystr = "ALTER TABLE RECEPTIE ADD BAZA_24 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    // The one command object is reused for every ALTER in this method by changing
                    // CommandText between runs.
                    cmd2.CommandText = vfqrystr;
                    try { cmd2.ExecuteNonQuery(); }
                    catch (Exception exadd) { mylog.LogMessage("SelfUpdate::Base194(ALREADY DONE)" + exadd.ToString()); }
                    // This log line follows the try/catch, so it is written whether the ALTER
                    // succeeded or its failure was caught and logged as already done.
                    mylog.LogMessage("UPDATE Base194 - " + vfqrystr);
                    vfqrystr = "ALTER TABLE RECEPTIE ADD TVA_24 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    try { cmd2.ExecuteNonQuery(); }
                    catch (Exception exadd) { mylog.LogMessage("SelfUpdate::Base194(ALREADY DONE)" + exadd.ToString()); }
                    mylog.LogMessage("UPDATE Base194 - " + vfqrystr);
                    vfqrystr = "ALTER TABLE RECEPTIE ADD BAZA_9 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    try { cmd2.ExecuteNonQuery(); }
                    catch (Exception exadd) { mylog.LogMessage("SelfUpdate::Base194(ALREADY DONE)" + exadd.ToString()); }
                    mylog.LogMessage("UPDATE Base194 - " + vfqrystr);
                    vfqrystr = "ALTER TABLE RECEPTIE ADD TVA_9 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    // This ALTER has no try of its own. If it fails, the outer catch handles it,
                    // and the log line below is skipped.
                    cmd2.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base194 - " + vfqrystr);
                    // This dispose is reached only when the TVA_9 ALTER succeeds.
                    cmd2.Dispose();
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Base194" + vfex.ToString());
            }
        }

        /// <summary>
        /// Works like Update_Base_194 for the 5 and 20 groups. It adds BAZA, TVA, TVA_NEX and BRUT
        /// for each group, which makes eight NUMERIC(15,2) columns defaulting to 0.
        /// </summary>
        void Update_Base_194_5()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT BRUT_20 FROM RECEPTIE";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    // BRUT_20 is probed but added last, so a run after a partial one comes back
                    // here; an ALTER of a column already added is logged and the rest go on.
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    string vfqrystr = "ALTER TABLE RECEPTIE ADD BAZA_5 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    // Each wrapped ALTER logs any failure under the ALREADY DONE label, whatever
                    // the reason for the failure, and then the next ALTER runs.
                    try { cmd2.ExecuteNonQuery(); }
                    catch (Exception exadd) { mylog.LogMessage("SelfUpdate::Base194 5(ALREADY DONE)" + exadd.ToString()); }
                    mylog.LogMessage("UPDATE Base194 5 - " + vfqrystr);
                    vfqrystr = "ALTER TABLE RECEPTIE ADD TVA_5 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    try { cmd2.ExecuteNonQuery(); }
                    catch (Exception exadd) { mylog.LogMessage("SelfUpdate::Base194 5(ALREADY DONE)" + exadd.ToString()); }
                    mylog.LogMessage("UPDATE Base194 5- " + vfqrystr);
                    vfqrystr = "ALTER TABLE RECEPTIE ADD TVA_NEX_5 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    try { cmd2.ExecuteNonQuery(); }
                    catch (Exception exadd) { mylog.LogMessage("SelfUpdate::Base194 5(ALREADY DONE)" + exadd.ToString()); }
                    mylog.LogMessage("UPDATE Base194 5 - " + vfqrystr);
                    vfqrystr = "ALTER TABLE RECEPTIE ADD BRUT_5 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    try { cmd2.ExecuteNonQuery(); }
                    catch (Exception exadd) { mylog.LogMessage("SelfUpdate::Base194 5(ALREADY DONE)" + exadd.ToString()); }
                    mylog.LogMessage("UPDATE Base194 5 - " + vfqrystr);
                    vfqrystr = "ALTER TABLE RECEPTIE ADD BAZA_20 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    try { cmd2.ExecuteNonQuery(); }
                    catch (Exception exadd) { mylog.LogMessage("SelfUpdate::Base194 5(ALREADY DONE)" + exadd.ToString()); }
                    mylog.LogMessage("UPDATE Base194 5 - " + vfqrystr);
                    vfqrystr = "ALTER TABLE RECEPTIE ADD TVA_20 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    try { cmd2.ExecuteNonQuery(); }
                    catch (Exception exadd) { mylog.LogMessage("SelfUpdate::Base194 5(ALREADY DONE)" + exadd.ToString()); }
                    mylog.LogMessage("UPDATE Base194 5- " + vfqrystr);
                    vfqrystr = "ALTER TABLE RECEPTIE ADD TVA_NEX_20 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    try { cmd2.ExecuteNonQuery(); }
                    catch (Exception exadd) { mylog.LogMessage("SelfUpdate::Base194 5(ALREADY DONE)" + exadd.ToString()); }
                    mylog.LogMessage("UPDATE Base194 5 - " + vfqrystr);
                    vfqrystr = "ALTER TABLE RECEPTIE ADD BRUT_20 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    // This last ALTER is unwrapped. If it fails, the outer catch logs it and this
                    // log line and the Dispose below are skipped; the next call probes BRUT_20
                    // again and reruns all eight ALTERs.
                    cmd2.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base194 5 - " + vfqrystr);
                    cmd2.Dispose();
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Base194 5" + vfex.ToString());
            }
        }

        /// <summary>
        /// Creates BON_FISCAL_STERSE when the probe fails, then gives it a primary key on ID.
        /// </summary>
        void Update_Base_195()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    // A missing table makes this SELECT fail the same way a missing column does,
                    // so the same probe pattern serves for CREATE TABLE.
                    vfcmd.CommandText = "SELECT FIRST 1 ID FROM BON_FISCAL_STERSE";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    // PRODID and PRODUS are declared with the WIN1251 character set and collation.
                    // SURSA has no character set clause, so it takes the database default.
                    string vfqrystr = "CREATE TABLE BON_FISCAL_STERSE (ID INTEGER NOT NULL,BON_ID INTEGER NOT NULL,PRODID VARCHAR(50) CHARACTER SET WIN1251 COLLATE WIN1251,PRODUS VARCHAR(100) CHARACTER SET WIN1251 COLLATE WIN1251,CANT NUMERIC(15, 2),VALOARE_CU_TVA NUMERIC(15, 2),ANGAJAT_ID INTEGER,DATA_BF TIMESTAMP,SURSA VARCHAR(100));";
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                    FbCommand cmd3 = vfdbcon.CreateCommand();
                    // The key is added by a second statement once the table exists. If this
                    // statement fails, the next probe finds the table and skips the method, so the
                    // key is not tried again.
                    cmd3.CommandText = "ALTER TABLE BON_FISCAL_STERSE ADD PRIMARY KEY (ID);";
                    cmd3.ExecuteNonQuery();
                    cmd3.Dispose();
                    // Only the CREATE TABLE text is logged, after both statements have run.
                    mylog.LogMessage("UPDATE Base 195  - " + vfqrystr);
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Update_195" + vfex.ToString());
            }
        }

        /// <summary>
        /// Adds CATID and CATNAME to INVENTAR. CATID is probed and added first, so CATNAME is added
        /// only on the call that adds CATID; once CATID exists, later calls skip both.
        /// </summary>
        void Update_Base_196()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT FIRST 1 CATID FROM INVENTAR";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string vfqrystr = "ALTER TABLE INVENTAR ADD CATID INTEGER DEFAULT 0 NOT NULL;";
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 196 - " + vfqrystr);
                    cmd2.Dispose();
                    // The default '-' gives every existing row a non-null CATNAME.
                    vfqrystr = "ALTER TABLE INVENTAR ADD CATNAME VARCHAR(200) DEFAULT '-' NOT NULL;";
                    FbCommand cmd3 = vfdbcon.CreateCommand();
                    cmd3.CommandText = vfqrystr;
                    cmd3.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 196 - " + vfqrystr);
                    cmd3.Dispose();
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Update_196" + vfex.ToString());
            }
        }

        /// <summary>
        /// Adds GESTID and PVID to MODIFICARI_PRET with 0 for existing rows. As in Update_Base_196,
        /// the probed column comes first, so PVID is added only on the call that adds GESTID.
        /// </summary>
        void Update_Base_197()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT FIRST 1 GESTID FROM MODIFICARI_PRET";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string vfqrystr = "ALTER TABLE MODIFICARI_PRET ADD GESTID INTEGER DEFAULT 0 NOT NULL;";
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 197 - " + vfqrystr);
                    cmd2.Dispose();
                    vfqrystr = "ALTER TABLE MODIFICARI_PRET ADD PVID INTEGER DEFAULT 0 NOT NULL;";
                    FbCommand cmd3 = vfdbcon.CreateCommand();
                    cmd3.CommandText = vfqrystr;
                    cmd3.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 197 - " + vfqrystr);
                    cmd3.Dispose();
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Update_197" + vfex.ToString());
            }
        }

        /// <summary>
        /// Creates MODIFICARI_PRET_PV and its primary key on ID, in the same way Update_Base_195
        /// builds its table.
        /// </summary>
        void Update_Base_198()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT FIRST 1 ID FROM MODIFICARI_PRET_PV";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    // GESTID is NOT NULL with no default, which a new, empty table accepts; every
                    // later insert must supply it.
                    string vfqrystr = "CREATE TABLE MODIFICARI_PRET_PV (ID INTEGER NOT NULL,VALOARE_CU_TVA NUMERIC(15, 2),ANGAJAT_ID INTEGER,DATA_PV TIMESTAMP,GESTID INTEGER NOT NULL);";
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                    FbCommand cmd3 = vfdbcon.CreateCommand();
                    cmd3.CommandText = "ALTER TABLE MODIFICARI_PRET_PV ADD PRIMARY KEY (ID);";
                    cmd3.ExecuteNonQuery();
                    cmd3.Dispose();
                    mylog.LogMessage("UPDATE Base 198  - " + vfqrystr);
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Update_198" + vfex.ToString());
            }
        }

        /// <summary>
        /// Adds BRUT to BON_TRANSFER_PROD, with 0 for existing rows.
        /// </summary>
        void Update_Base_199()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT FIRST 1 BRUT FROM BON_TRANSFER_PROD";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string vfqrystr = "ALTER TABLE BON_TRANSFER_PROD ADD BRUT NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 199 - " + vfqrystr);
                    cmd2.Dispose();
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Update_199" + vfex.ToString());
            }
        }

        /// <summary>
        /// Creates COMPENSARE and COMPENSARE_PROD, each followed by its primary key. Only
        /// COMPENSARE is probed, so COMPENSARE_PROD is created only on the call that creates
        /// COMPENSARE. A failure in any of the four statements ends the step at the outer catch.
        /// </summary>
        void Update_Base_200()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT FIRST 1 ID FROM COMPENSARE";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string vfqrystr = "CREATE TABLE COMPENSARE (ID INTEGER NOT NULL,ANGAJAT_ID INTEGER DEFAULT 0 NOT NULL,GEST_ID INTEGER DEFAULT 0 NOT NULL, DATA_ADD TIMESTAMP,VALOARE_CU_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,MOTIV VARCHAR(300) CHARACTER SET WIN1251 COLLATE WIN1251);";
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                    FbCommand cmd3 = vfdbcon.CreateCommand();
                    cmd3.CommandText = "ALTER TABLE COMPENSARE ADD PRIMARY KEY (ID);";
                    cmd3.ExecuteNonQuery();
                    cmd3.Dispose();
                    mylog.LogMessage("UPDATE Base 200  - " + vfqrystr);
                    // CANT is NUMERIC(15,3) with three decimals, while the amount column keeps
                    // two. PV_ID is NOT NULL with no default.
                    vfqrystr = "CREATE TABLE COMPENSARE_PROD (ID INTEGER NOT NULL,PV_ID INTEGER NOT NULL,PRODID VARCHAR(50) CHARACTER SET WIN1251 COLLATE WIN1251,CANT NUMERIC(15, 3) DEFAULT 0 NOT NULL,PRODUS VARCHAR(250) CHARACTER SET WIN1251 COLLATE WIN1251,VALOARE_CU_TVA NUMERIC(15, 2));";
                    FbCommand cmd4 = vfdbcon.CreateCommand();
                    cmd4.CommandText = vfqrystr;
                    cmd4.ExecuteNonQuery();
                    cmd4.Dispose();
                    FbCommand cmd5 = vfdbcon.CreateCommand();
                    cmd5.CommandText = "ALTER TABLE COMPENSARE_PROD ADD PRIMARY KEY (ID);";
                    cmd5.ExecuteNonQuery();
                    cmd5.Dispose();
                    mylog.LogMessage("UPDATE Base 200  - " + vfqrystr);
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Update_200" + vfex.ToString());
            }
        }

        /// <summary>
        /// Adds TVA_NEX_24 and then TVA_NEX_9 to RECEPTIE. Neither ALTER has its own try, so a
        /// failing first ALTER stops the second, and only the first ALTER is logged.
        /// </summary>
        void Update_Base_201()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT TVA_NEX_24 FROM RECEPTIE";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    string vfqrystr = "ALTER TABLE RECEPTIE ADD TVA_NEX_24 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base201 - " + vfqrystr);
                    // This runs only on the call that adds TVA_NEX_24. Once TVA_NEX_24 exists, the
                    // probe succeeds and this line is not reached.
                    vfqrystr = "ALTER TABLE RECEPTIE ADD TVA_NEX_9 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Base201" + vfex.ToString());
            }
        }

        /// <summary>
        /// Adds BARCOL to GRUP_PRODUSE, with 3 as the value that existing rows get.
        /// </summary>
        void Update_Base_202()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT FIRST 1 BARCOL FROM GRUP_PRODUSE";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string vfqrystr = "ALTER TABLE GRUP_PRODUSE ADD BARCOL INTEGER DEFAULT 3 NOT NULL";
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                    mylog.LogMessage("UPDATE Base 202  - " + vfqrystr);
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Update_202" + vfex.ToString());
            }
        }

        /// <summary>
        /// Adds BRUT_24 and then BRUT_9 to RECEPTIE in the same two-step way as Update_Base_201.
        /// BRUT_9 is added only on the call that adds BRUT_24, and only the first ALTER is logged.
        /// </summary>
        void Update_Base_203()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT BRUT_24 FROM RECEPTIE";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    string vfqrystr = "ALTER TABLE RECEPTIE ADD BRUT_24 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base203 - " + vfqrystr);
                    vfqrystr = "ALTER TABLE RECEPTIE ADD BRUT_9 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Base203" + vfex.ToString());
            }
        }

        /// <summary>
        /// Runs once per database, using the NPUPDATE row in VF_SETTINGS as its marker. When that
        /// value is YES the method does nothing. Otherwise it sets PROTOCOL to NO and inserts
        /// NPUPDATE as YES, so the next call skips.
        /// </summary>
        void Update_Base_204()
        {
            try
            {
                // Starts true so that a missing NPUPDATE row, where Read returns false, also leads
                // to the update.
                bool performdelete = true;
                FbCommand cmd1 = vfdbcon.CreateCommand();
                cmd1.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='NPUPDATE'";
                FbDataReader r1 = cmd1.ExecuteReader();
                if (r1.Read())
                {
                    // Only the first row returned is checked. The comparison is exact and
                    // case-sensitive, so a value such as 'yes' is treated as not done.
                    if (r1.GetString(0) == "YES")
                    {
                        performdelete = false;
                    }
                    else
                    {
                        performdelete = true;
                    }
                }
                r1.Close();
                r1.Dispose();
                cmd1.Dispose();
                if (performdelete)
                {
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    // Changes PROTOCOL only if a row with that key exists; no row is added for it.
                    cmd2.CommandText = "UPDATE VF_SETTINGS SET VFVALUE='NO' WHERE VFKEY='PROTOCOL'";
                    cmd2.ExecuteNonQuery();
                    // Also reached when an NPUPDATE row exists with a value other than YES; that
                    // row is left as it is and a new one is inserted.
                    cmd2.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES ('NPUPDATE','YES');";
                    // If the UPDATE above throws, this INSERT is skipped and the outer catch logs
                    // the error, so the next call finds no YES and tries both statements again.
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Base204" + vfex.ToString());
            }
        }

        /// <summary>
        /// Adds WEB to GRUP_PRODUSE, with 0 for existing rows.
        /// </summary>
        void Update_Base_205()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT FIRST 1 WEB FROM GRUP_PRODUSE";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string vfqrystr = "ALTER TABLE GRUP_PRODUSE ADD WEB INTEGER DEFAULT 0 NOT NULL";
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                    mylog.LogMessage("UPDATE Base 205  - " + vfqrystr);
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Update_205" + vfex.ToString());
            }
        }

        /// <summary>
        /// Creates TMP_DISPLAY when the probe on LINE1 fails.
        /// </summary>
        void Update_Base_206()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT FIRST 1 LINE1 FROM TMP_DISPLAY";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    // The table has no primary key and no NOT NULL columns. LINE1 and LINE2 hold
                    // up to 100 characters each, and LINE3 and LINE4 hold up to 20.
                    string vfqrystr = " CREATE TABLE TMP_DISPLAY(LINE1 VARCHAR(100), LINE2 VARCHAR(100), LINE3 VARCHAR(20), LINE4 VARCHAR(20),DATA_ADD TIMESTAMP); ";
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                    mylog.LogMessage("UPDATE Base 206  - " + vfqrystr);
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Update_206" + vfex.ToString());
            }
        }

        /// <summary>
        /// Adds OBS to COMENZI_PROD, with an empty string as the default for existing rows.
        /// </summary>
        void Update_Base_207()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT FIRST 1 OBS FROM COMENZI_PROD";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string vfqrystr = "ALTER TABLE COMENZI_PROD ADD OBS VARCHAR(300) DEFAULT '' NOT NULL";
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                    mylog.LogMessage("UPDATE Base 207  - " + vfqrystr);
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::Update_206" + vfex.ToString());
            }
        }

        /// <summary>
        /// Adds DATANAST to DISTRIBUITORI as a NOT NULL timestamp whose default is 1 January 1970,
        /// following the same probe pattern.
        /// </summary>
        void Update_Hotel_20()
        {
            try
            {
                try
                {
                    FbCommand vfcmd = vfdbcon.CreateCommand();
                    vfcmd.CommandText = "SELECT  FIRST 1 DATANAST FROM DISTRIBUITORI";
                    FbDataReader vfr = vfcmd.ExecuteReader();
                    vfr.Close();
                    vfr.Dispose();
                    vfcmd.Dispose();
                }
                catch (Exception ex)
                {
                    // The default is placed in the DDL as a quoted literal built with
                    // vfu.dbdateformat. The database must read that text as a timestamp; if it
                    // does not, the ALTER fails and the outer catch logs it.
                    string vfqrystr = " ALTER TABLE DISTRIBUITORI ADD DATANAST TIMESTAMP DEFAULT '" + new DateTime(1970, 1, 1).ToString(vfu.dbdateformat) + "' NOT NULL;";
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = vfqrystr;
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                    mylog.LogMessage("UPDATE HOTEL 20 " + vfqrystr);
                }
            }
            catch (Exception vfex)
            {
                mylog.LogMessage("SelfUpdate::HOTEL 20 " + vfex.ToString());
            }
        }
    }
}
