/*
 * Adds tables and columns to a Firebird database in numbered steps, 252 through 271. Each step is
 * a method of the SelfUpdateWin form that uses the shared connection vfdbcon and writes to mylog.
 * Every step first runs a probe query, SELECT FIRST 1 on the column or table that the step adds.
 * If the probe throws, an inner catch runs the DDL for that step, and an outer catch logs any
 * failure, so no exception ever leaves a step. Steps 254, 260 and 264 alter CRM_NOTES, which step
 * 252 creates, so 252 must have run before them.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renci.SshNet;
using RestSharp;
using UblSharp;
using Ubl = UblSharp.UnqualifiedDataTypes;
using System.Xml.Serialization;
using Google.Apis.Download;
using Google.Apis.Util.Store;
using MySQLDriverCS;
using WooCommerceNET;
using System.Windows;
using WooCommerceNET.WooCommerce.v2;

namespace ObneTra
{
    public partial class SelfUpdateWin : Form
    {
        /// <summary>
        /// Creates the CRM_NOTES table with a primary key, an index, a generator and a
        /// before-insert trigger, so that inserts which omit ID still get one. The method takes no
        /// input and returns nothing, so a caller can only find out whether it worked by reading
        /// the log.
        /// </summary>
        void Update_Base_252()
        {
            try
            {
                // The probe succeeds on an empty table, because reading zero rows is not an error,
                // so it tests the schema and not the data. Any exception here sends control to the
                // creation branch, including one that has nothing to do with a missing table, such
                // as a broken connection.
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 ID FROM CRM_NOTES";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    // Close and Dispose run only when the probe succeeds. On the failing path,
                    // control jumps to the catch before reaching these lines.
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    // Every column except ID has a default and NOT NULL, so an insert that omits
                    // REFTYPE, NAME or TEXT stores an empty string, and one that omits REFID
                    // stores 0. No foreign key on REFTYPE or REFID is declared.
                    string sqlCom = "CREATE TABLE CRM_NOTES (ID INTEGER NOT NULL," +
                               "REFTYPE VARCHAR(20) DEFAULT '' NOT NULL," +
                               "REFID INTEGER DEFAULT 0 NOT NULL, " +
                               "NAME VARCHAR(200) DEFAULT '' NOT NULL," +
                               "TEXT VARCHAR(5000) DEFAULT '' NOT NULL" +
                               ");";

                    // Each statement gets its own command, which is disposed after it runs. The
                    // next statement starts only if this one returned without throwing.
                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    FbCommand fbCommand2 = vfdbcon.CreateCommand();
                    // The primary key is added by a separate statement after the table exists. ID
                    // was declared NOT NULL above, which the key constraint needs.
                    fbCommand2.CommandText = "ALTER TABLE CRM_NOTES ADD PRIMARY KEY (ID);";
                    fbCommand2.ExecuteNonQuery();
                    fbCommand2.Dispose();

                    // Adds a named index on ID. The primary key already covers the same column.
                    sqlCom = "CREATE INDEX IDX_CRM_NOTES_ID ON CRM_NOTES(ID)";
                    FbCommand fbCommand3 = vfdbcon.CreateCommand();
                    fbCommand3.CommandText = sqlCom;
                    fbCommand3.ExecuteNonQuery();
                    fbCommand3.Dispose();


                    // The generator must exist before the trigger below is created, because the
                    // trigger body names CRM_NOTES_ID.
                    sqlCom = "CREATE GENERATOR CRM_NOTES_ID";

                    FbCommand fbCommand4 = vfdbcon.CreateCommand();
                    fbCommand4.CommandText = sqlCom;
                    fbCommand4.ExecuteNonQuery();
                    fbCommand4.Dispose();

                    // With the generator set to 1, the first NEXT VALUE FOR call returns 2,
                    // because Firebird increments before it returns. For example, three inserts
                    // without an ID receive 2, 3 and 4.
                    sqlCom = "SET GENERATOR CRM_NOTES_ID TO 1";
                    FbCommand fbCommand5 = vfdbcon.CreateCommand();
                    fbCommand5.CommandText = sqlCom;
                    fbCommand5.ExecuteNonQuery();
                    fbCommand5.Dispose();

                    // The trigger assigns ID only when the insert leaves it NULL, so an explicit
                    // ID is stored as given and the generator does not move for that row. POSITION
                    // 0 sets where it runs among other BEFORE INSERT triggers on this table.
                    sqlCom =
                       "CREATE TRIGGER CRM_NOTES_TRG FOR CRM_NOTES ACTIVE BEFORE INSERT POSITION 0 AS " +
                       "BEGIN " +
                       "if (NEW.ID is NULL) then NEW.ID = next value for CRM_NOTES_ID; " +
                       "END";

                    FbCommand fbCommand6 = vfdbcon.CreateCommand();
                    fbCommand6.CommandText = sqlCom;
                    fbCommand6.ExecuteNonQuery();
                    fbCommand6.Dispose();
                }
            }
            catch(Exception ex)
            {
                // Only errors from the creation statements reach this catch, since the inner catch
                // takes the probe's exception. The statements before the failing one have already
                // run, and the statements after it are not attempted.
                mylog.LogMessage("SelfUpdate::Update_Base_251"+ex.ToString());
            }
        }

        /// <summary>
        /// Adds three timing columns to VOIP_LIST. DATA_END is a nullable timestamp, and
        /// SECS_ANSWER and SECS_CALL are integers.
        /// </summary>
        void Update_Base_253()
        {
            try
            {
                // Only DATA_END is probed. If it exists, the step adds neither SECS_ANSWER nor
                // SECS_CALL, even if they are absent.
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 DATA_END FROM VOIP_LIST";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    // DATA_END has no default and allows NULL, so rows already in VOIP_LIST read
                    // NULL for it.
                    string sqlCom = "ALTER TABLE VOIP_LIST ADD DATA_END TIMESTAMP";
                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    //SECS_ANSWER

                    sqlCom = "ALTER TABLE VOIP_LIST ADD SECS_ANSWER INTEGER DEFAULT 0 NOT NULL";
                    // SECS_ANSWER is NOT NULL with DEFAULT 0, so existing rows read 0. If this
                    // statement throws, SECS_CALL is not attempted and the error goes to the outer
                    // catch.
                    FbCommand fbCommand2 = vfdbcon.CreateCommand();
                    fbCommand2.CommandText = sqlCom;
                    fbCommand2.ExecuteNonQuery();
                    fbCommand2.Dispose();


                    // Same shape as SECS_ANSWER: existing calls read 0 in SECS_CALL after the
                    // ALTER.
                    sqlCom = "ALTER TABLE VOIP_LIST ADD SECS_CALL INTEGER DEFAULT 0 NOT NULL";
                    FbCommand fbCommand3 = vfdbcon.CreateCommand();
                    fbCommand3.CommandText = sqlCom;
                    fbCommand3.ExecuteNonQuery();
                    fbCommand3.Dispose();

                    // sqlCom holds only the last statement by now, so the log line shows the
                    // SECS_CALL ALTER although three statements ran.
                    mylog.LogMessage("UPDATE Base 253  - " + sqlCom);


                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_253" + ex.ToString());
            }
        }
        /// <summary>
        /// Adds a nullable DATA_DOC timestamp to CRM_NOTES. If CRM_NOTES does not exist yet, both
        /// the probe and the ALTER throw, and the outer catch logs the ALTER's error.
        /// </summary>
        void Update_Base_254()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 DATA_DOC FROM CRM_NOTES";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    // DATA_DOC has no default, so notes that already exist read NULL for it.
                    string sqlCom = "ALTER TABLE CRM_NOTES ADD DATA_DOC TIMESTAMP";
                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                  

                    mylog.LogMessage("UPDATE Base 254  - " + sqlCom);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_254" + ex.ToString());
            }
        }
        /// <summary>
        /// Creates CRM_REL with a primary key on ID. No generator or trigger is created for this
        /// table here, so each insert has to supply ID.
        /// </summary>
        void Update_Base_255()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 ID FROM CRM_REL";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    // NAME and TIP default to an empty string. TIP holds at most 10 characters.
                    string sqlCom = "CREATE TABLE CRM_REL (ID INTEGER NOT NULL," +
                               "NAME VARCHAR(200) DEFAULT '' NOT NULL," +
                               "TIP VARCHAR(10) DEFAULT '' NOT NULL" +
                               ");";

                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    FbCommand fbCommand2 = vfdbcon.CreateCommand();
                    // The key is added after CREATE TABLE, as in step 252. ID is NOT NULL for that
                    // reason.
                    fbCommand2.CommandText = "ALTER TABLE CRM_REL ADD PRIMARY KEY (ID);";
                    fbCommand2.ExecuteNonQuery();
                    fbCommand2.Dispose();


                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_Base_255" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates CRM_CUSTREL, which holds two customer id columns and a TIPREL integer, with a
        /// primary key on ID. Like CRM_REL, it gets no generator or trigger here.
        /// </summary>
        void Update_Base_256()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 ID FROM CRM_CUSTREL";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    // CUSTID1, CUSTID2 and TIPREL are plain integers defaulting to 0. No foreign
                    // key, and no unique constraint on the pair, is declared.
                    string sqlCom = "CREATE TABLE CRM_CUSTREL (ID INTEGER NOT NULL, " +
                               "TIPREL INTEGER DEFAULT 0 NOT NULL, " +
                               "CUSTID1 INTEGER DEFAULT 0 NOT NULL, " +
                               "CUSTID2 INTEGER DEFAULT 0 NOT NULL" +
                               ");";

                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    FbCommand fbCommand2 = vfdbcon.CreateCommand();
                    fbCommand2.CommandText = "ALTER TABLE CRM_CUSTREL ADD PRIMARY KEY (ID);";
                    fbCommand2.ExecuteNonQuery();
                    fbCommand2.Dispose();


                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_Base_255" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds GASIT to INVENTAR_PROD when the probe cannot select it.
        /// </summary>
        void Update_Base_257()
        {

            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 GASIT FROM INVENTAR_PROD";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    // NUMERIC(15, 3) keeps up to 15 digits with 3 after the point, for example
                    // 123456789012.345. NOT NULL with DEFAULT 0 gives every existing row 0.000.
                    string sqlCom = "ALTER TABLE INVENTAR_PROD ADD GASIT NUMERIC(15, 3) DEFAULT 0 NOT NULL";

                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    // The log line is written only after the ALTER returns, so an entry here means
                    // the column was added in this run.
                    mylog.LogMessage("UPDATE Base_257 - " + sqlCom);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_257" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates CRM_HISTORY with a primary key on ID and an index on DATA_ADD. The rows hold
        /// text copies of names beside their ids.
        /// </summary>
        void Update_Base_258()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 ID FROM CRM_HISTORY";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    // DATA_ADD is the only column that may be NULL, because all the others are NOT
                    // NULL with a default. ANGAJAT_NUME and CUST_NUME are stored in each row
                    // beside ANGAJAT_ID and CUST_ID, and nothing declared here keeps the two in
                    // step.
                    string sqlCom = "CREATE TABLE CRM_HISTORY (ID INTEGER NOT NULL," +
                               "TEXT VARCHAR(500) DEFAULT '' NOT NULL," +
                               "TIP VARCHAR(10) DEFAULT '' NOT NULL," +
                               "ANGAJAT_ID INTEGER DEFAULT 0 NOT NULL, " +
                               "ANGAJAT_NUME VARCHAR(100) DEFAULT '' NOT NULL," +
                               "DATA_ADD TIMESTAMP," +
                               "ACT_ID INTEGER DEFAULT 0 NOT NULL," +
                               "CUST_ID INTEGER DEFAULT 0 NOT NULL, " +
                               "CUST_NUME VARCHAR(100) DEFAULT '' NOT NULL" +
                               ");";

                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    FbCommand fbCommand2 = vfdbcon.CreateCommand();
                    fbCommand2.CommandText = "ALTER TABLE CRM_HISTORY ADD PRIMARY KEY (ID);";
                    fbCommand2.ExecuteNonQuery();
                    fbCommand2.Dispose();

                    // The index on DATA_ADD is built after the key. This table gets no generator
                    // or trigger, so inserts must supply ID.
                    sqlCom = "CREATE INDEX IDX_CRM_HIST_DATA ON CRM_HISTORY(DATA_ADD)";
                    FbCommand fbCommand3 = vfdbcon.CreateCommand();
                    fbCommand3.CommandText = sqlCom;
                    fbCommand3.ExecuteNonQuery();
                    fbCommand3.Dispose();


                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_Base_258" + ex.ToString());
            }
        }
        /// <summary>
        /// Adds CRM2 to VOIP_LIST. The column is an integer that existing rows read as 0.
        /// </summary>
        void Update_Base_259()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 CRM2 FROM VOIP_LIST";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    string sqlCom = "ALTER TABLE VOIP_LIST ADD CRM2 INTEGER DEFAULT 0 NOT NULL";
                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();                  

                    mylog.LogMessage("UPDATE Base 259  - " + sqlCom);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_259" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds CRM2 to CRM_NOTES. It needs the table from step 252, and otherwise fails into the
        /// outer catch.
        /// </summary>
        void Update_Base_260()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 CRM2 FROM CRM_NOTES";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    // DEFAULT 0 with NOT NULL means every note that already exists reads 0 in
                    // CRM2.
                    string sqlCom = "ALTER TABLE CRM_NOTES ADD CRM2 INTEGER DEFAULT 0 NOT NULL";
                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    mylog.LogMessage("UPDATE Base 260  - " + sqlCom);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_260" + ex.ToString());
            }
        }
        /// <summary>
        /// Adds ANG_ID to VOIP_INT as an integer defaulting to 0.
        /// </summary>
        void Update_Base_261()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 ANG_ID FROM VOIP_INT";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    string sqlCom = "ALTER TABLE VOIP_INT ADD ANG_ID INTEGER DEFAULT 0 NOT NULL";
                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    mylog.LogMessage("UPDATE Base 261  - " + sqlCom);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_260" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates CRM_TIP_ACTE with a primary key on ID. The log entry is written only after both
        /// the table and the key statements succeed.
        /// </summary>
        void Update_Base_262()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 ID FROM CRM_TIP_ACTE";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    // TIPDOC defaults to 'CUST' instead of an empty string, so rows inserted
                    // without it get that literal. It fits within VARCHAR(10).
                    string sqlCom = "CREATE TABLE CRM_TIP_ACTE (ID INTEGER NOT NULL, " +
                               "NUME VARCHAR(100) DEFAULT '' NOT NULL, " +
                               "TIPDOC VARCHAR(10) DEFAULT 'CUST' NOT NULL" +
                               ");";

                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    FbCommand fbCommand2 = vfdbcon.CreateCommand();
                    fbCommand2.CommandText = "ALTER TABLE CRM_TIP_ACTE ADD PRIMARY KEY (ID);";
                    fbCommand2.ExecuteNonQuery();
                    fbCommand2.Dispose();

                    mylog.LogMessage("UPDATE Base 262  - " + sqlCom);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_262" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates CRM_ACTE_EXP with a primary key on ID. It has a validity range and three alert
        /// timestamps.
        /// </summary>
        void Update_Base_263()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 ID FROM CRM_ACTE_EXP";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    // TIPDOC_ID is a plain integer, and no foreign key to CRM_TIP_ACTE is
                    // declared. All five timestamp columns allow NULL and have no default.
                    string sqlCom = "CREATE TABLE CRM_ACTE_EXP (ID INTEGER NOT NULL," +
                               "TIPDOC_ID INTEGER DEFAULT 0 NOT NULL," +
                               "DOC_REF INTEGER DEFAULT 0 NOT NULL, " +
                               "OBS VARCHAR(500) DEFAULT '' NOT NULL, " +
                               "VALID_FROM TIMESTAMP," +
                               "VALID_TO TIMESTAMP, " +
                               "ALERT1 TIMESTAMP," +
                               "ALERT2 TIMESTAMP," +
                               "ALERT3 TIMESTAMP" +
                               ");";

                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    FbCommand fbCommand2 = vfdbcon.CreateCommand();
                    fbCommand2.CommandText = "ALTER TABLE CRM_ACTE_EXP ADD PRIMARY KEY (ID);";
                    fbCommand2.ExecuteNonQuery();
                    fbCommand2.Dispose();


                    mylog.LogMessage("UPDATE Base 263  - " + sqlCom);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_263" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds ANG_ID to CRM_NOTES. As with steps 254 and 260, this needs the table from step 252.
        /// </summary>
        void Update_Base_264()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 ANG_ID FROM CRM_NOTES";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    string sqlCom = "ALTER TABLE CRM_NOTES ADD ANG_ID INTEGER DEFAULT 0 NOT NULL";
                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    mylog.LogMessage("UPDATE Base 264  - " + sqlCom);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_264" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds COLOR to CRM_CAT_SARCINI when the probe cannot select it.
        /// </summary>
        void Update_Base_265()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 COLOR FROM CRM_CAT_SARCINI";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    // COLOR is stored as a single string, not as numbers. Existing rows get the
                    // literal '0,0,0', and nothing here checks the format of later values.
                    string sqlCom = "ALTER TABLE CRM_CAT_SARCINI ADD COLOR VARCHAR(50) DEFAULT '0,0,0' NOT NULL";
                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    mylog.LogMessage("UPDATE Base 265  - " + sqlCom);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_265" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds RESPONSABIL_ID and RESPONSABIL_NUME to CRM_SARCINI. The probe checks only the first
        /// of the two columns.
        /// </summary>
        void Update_Base_266()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 RESPONSABIL_ID FROM CRM_SARCINI";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    string sqlCom = "ALTER TABLE CRM_SARCINI ADD RESPONSABIL_ID INTEGER DEFAULT 0 NOT NULL";
                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();
                    // Logging after each ALTER means that a run which logs only the RESPONSABIL_ID
                    // line stopped at the RESPONSABIL_NUME statement. Its error then appears from
                    // the outer catch.
                    mylog.LogMessage("UPDATE Base 266  - " + sqlCom);

                   sqlCom = "ALTER TABLE CRM_SARCINI ADD RESPONSABIL_NUME VARCHAR(200) DEFAULT '' NOT NULL";
                    FbCommand fbCommand2 = vfdbcon.CreateCommand();
                    fbCommand2.CommandText = sqlCom;
                    fbCommand2.ExecuteNonQuery();
                    fbCommand2.Dispose();

                    mylog.LogMessage("UPDATE Base 266  - " + sqlCom);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_266" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds CRM1 to CRM_SARCINI as an integer that existing rows read as 0.
        /// </summary>
        void Update_Base_267()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 CRM1 FROM CRM_SARCINI";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    string sqlCom = "ALTER TABLE CRM_SARCINI ADD CRM1 INTEGER DEFAULT 0 NOT NULL";
                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    mylog.LogMessage("UPDATE Base 267  - " + sqlCom);


                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_267" + ex.ToString());
            }
        }
        /// <summary>
        /// Adds EMAIL to ANGAJAT as text of up to 100 characters. Existing employees read an empty
        /// string, not NULL.
        /// </summary>
        void Update_Base_268()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 EMAIL FROM ANGAJAT";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    string sqlCom = "ALTER TABLE ANGAJAT ADD EMAIL VARCHAR(100) DEFAULT '' NOT NULL";
                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    mylog.LogMessage("UPDATE Base 268  - " + sqlCom);


                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_268" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds CRM1 to PROFORME as an integer defaulting to 0, following the same probe-then-alter
        /// pattern.
        /// </summary>
        void Update_Base_269()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 CRM1 FROM PROFORME";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    string sqlCom = "ALTER TABLE PROFORME ADD CRM1 INTEGER DEFAULT 0 NOT NULL";
                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    mylog.LogMessage("UPDATE Base 269  - " + sqlCom);


                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_269" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds NOTIFY to ANGAJAT as a 10-character text column.
        /// </summary>
        void Update_Base_270()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 NOTIFY FROM ANGAJAT";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    // Existing ANGAJAT rows read the default 'M' after this runs, and so do new
                    // rows that omit NOTIFY.
                    string sqlCom = "ALTER TABLE ANGAJAT ADD NOTIFY VARCHAR(10) DEFAULT 'M' NOT NULL";
                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    mylog.LogMessage("UPDATE Base 270  - " + sqlCom);


                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_270" + ex.ToString());
            }
        }
        /// <summary>
        /// Adds OPT1 to PROD_EXTRAOPT. This is the last step in this range.
        /// </summary>
        void Update_Base_271()
        {
            try
            {
                try
                {
                    FbCommand fbCommand = vfdbcon.CreateCommand();
                    fbCommand.CommandText = "SELECT FIRST 1 OPT1 FROM PROD_EXTRAOPT";
                    FbDataReader fbdt = fbCommand.ExecuteReader();
                    fbdt.Close();
                    fbdt.Dispose();
                    fbCommand.Dispose();
                }
                catch (Exception ex1)
                {
                    // OPT1 defaults to 1, not 0 like the other integer columns in this range, so
                    // existing PROD_EXTRAOPT rows read 1.
                    string sqlCom = "ALTER TABLE PROD_EXTRAOPT ADD OPT1 INTEGER DEFAULT 1 NOT NULL";
                    FbCommand fbCommand1 = vfdbcon.CreateCommand();
                    fbCommand1.CommandText = sqlCom;
                    fbCommand1.ExecuteNonQuery();
                    fbCommand1.Dispose();

                    mylog.LogMessage("UPDATE Base 271  - " + sqlCom);


                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_271" + ex.ToString());
            }
        }

    }
}
