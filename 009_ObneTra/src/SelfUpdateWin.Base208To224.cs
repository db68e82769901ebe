/*
 * Brings an existing Firebird database schema up to date by adding columns and tables that other
 * code expects, one step per method, each run on the form's connection vfdbcon. Most steps follow
 * one pattern: a probe SELECT names the new column or table, and if that query throws, the catch
 * treats the object as missing, issues the DDL and logs each statement through mylog. An outer
 * catch around every step logs any failure of the DDL itself instead of letting it escape, so a
 * caller can run the steps one after another without one failure stopping the rest.
 * Update_Base_213 works differently: a column type change cannot be detected by a probe, so it
 * records completion in a marker file under vfu.root_path. Once its probed object exists, a step
 * does nothing, so running the steps again skips the work already done.
 */
using System;
using System.Windows.Forms;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public partial class SelfUpdateWin : Form
    {
        /// <summary>
        /// Adds BON_FISCAL.ZMAIL when it is missing. The probe uses FIRST 1 so at most one row
        /// could be fetched. Only whether the statement prepares matters, so the reader is closed
        /// without reading.
        /// </summary>
        private void Update_Base_208()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT FIRST 1 ZMAIL FROM BON_FISCAL";
                    // Firebird rejects a select that names an unknown column, so this throws when
                    // ZMAIL is absent. Any other error here, such as a lost connection, also lands
                    // in the catch and leads to the ALTER. If that ALTER then fails, the outer
                    // catch logs the failure.
                    FbDataReader C = c.ExecuteReader();
                    // Reader and command are closed and disposed by hand. When ExecuteReader
                    // throws, this line is skipped and control goes straight to the catch.
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    // DEFAULT 0 together with NOT NULL lets the column be added to a table that
                    // already holds rows. Those existing rows read the default 0.
                    string LogSendQ = "ALTER TABLE BON_FISCAL ADD ZMAIL INTEGER DEFAULT 0 NOT NULL";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 238  - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Update_238" + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds TMP_DISPLAY.POSNR with default 1 rather than 0, so rows already present read
        /// position 1 after the change.
        /// </summary>
        private void Update_Base_209()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT FIRST 1 POSNR FROM TMP_DISPLAY";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    string LogSendQ = "ALTER TABLE TMP_DISPLAY ADD POSNR INTEGER DEFAULT 1 NOT NULL";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 209  - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Update_209" + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds CRM1 to FACTURI, INCASARI and DISTRIBUITORI but probes only FACTURI. The three
        /// ALTERs run in order inside one catch. If the first succeeds and a later one throws, the
        /// outer catch logs it. On the next run the probe finds FACTURI.CRM1, so the remaining
        /// tables are not tried again. Keep the probed table's ALTER first so the probe tracks
        /// whether this step has begun.
        /// </summary>
        private void Update_Base_210()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT FIRST 1 CRM1 FROM FACTURI";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    string LogSendQ = "ALTER TABLE FACTURI ADD CRM1 INTEGER DEFAULT 0 NOT NULL";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 210  - " + LogSendQ);

                    // LogSendQ is reassigned before each statement, so each log line carries the
                    // exact DDL that was just executed.
                    LogSendQ = "ALTER TABLE INCASARI ADD CRM1 INTEGER DEFAULT 0 NOT NULL";
                    FbCommand SkQq = vfdbcon.CreateCommand();
                    SkQq.CommandText = LogSendQ; SkQq.ExecuteNonQuery(); SkQq.Dispose();
                    mylog.LogMessage("UPDATE Base 210  - " + LogSendQ);

                    LogSendQ = "ALTER TABLE DISTRIBUITORI ADD CRM1 INTEGER DEFAULT 0 NOT NULL";
                    FbCommand SkQd = vfdbcon.CreateCommand();
                    SkQd.CommandText = LogSendQ; SkQd.ExecuteNonQuery(); SkQd.Dispose();
                    mylog.LogMessage("UPDATE Base 210  - " + LogSendQ);

                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Update_210" + err_Update.ToString()); }
        }

        /// <summary>
        /// CRM2 on FACTURI is a separate step with its own probe, so a database that already ran
        /// Update_Base_210 still receives the column.
        /// </summary>
        private void Update_Base_210a()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT FIRST 1 CRM2 FROM FACTURI";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    string LogSendQ = "ALTER TABLE FACTURI ADD CRM2 INTEGER DEFAULT 0 NOT NULL";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 210a  - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Update_210a" + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds ZET and ZBAR to BON_FISCAL but probes only ZET, so ZBAR is added only in the same
        /// pass that adds ZET.
        /// </summary>
        private void Update_Base_211()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT FIRST 1 ZET FROM BON_FISCAL";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    string LogSendQ = "ALTER TABLE BON_FISCAL ADD ZET INTEGER DEFAULT 0 NOT NULL";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 211  - " + LogSendQ);
                    LogSendQ = "ALTER TABLE BON_FISCAL ADD ZBAR INTEGER DEFAULT 0 NOT NULL";
                    FbCommand SkQq = vfdbcon.CreateCommand();
                    SkQq.CommandText = LogSendQ; SkQq.ExecuteNonQuery(); SkQq.Dispose();
                    mylog.LogMessage("UPDATE Base 211  - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Update_211" + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds BON_FISCAL.REST as NUMERIC(15,2), which holds values with exactly two decimals,
        /// such as 12.50. Existing rows read 0.
        /// </summary>
        private void Update_Base_212()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT FIRST 1 REST FROM BON_FISCAL";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    string LogSendQ = "ALTER TABLE BON_FISCAL ADD REST NUMERIC(15,2) DEFAULT 0 NOT NULL";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 212  - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Update_212" + err_Update.ToString()); }
        }

        /// <summary>
        /// Changes BON_FISCAL_PROD.DISCOUNT to NUMERIC(12, 2). A probe select would succeed both
        /// before and after the change, so completion is tracked by the file update_q_213.log under
        /// vfu.root_path.
        /// </summary>
        private void Update_Base_213()
        {
            try
            {
                string LogSkip = vfu.root_path + "/update_q_213.log";
                // The check rests only on whether the file exists, and its contents are never
                // read. If the file is deleted, the ALTER runs again on the next call.
                if (!System.IO.File.Exists(LogSkip))
                {
                    string LogSendQ = "ALTER TABLE BON_FISCAL_PROD ALTER COLUMN DISCOUNT TYPE NUMERIC(12, 2); ";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    // The marker is written only after ExecuteNonQuery returns. If the ALTER
                    // throws, control jumps to the outer catch, no file is created, and the change
                    // is tried again next time. AppendText creates the file when it does not
                    // exist.
                    System.IO.StreamWriter LogFol = System.IO.File.AppendText(LogSkip);
                    // The timestamp is formatted with vfu.fullclientdateformat and serves only as
                    // a record inside the marker.
                    LogFol.WriteLine(System.DateTime.Now.ToString(vfu.fullclientdateformat));
                    LogFol.WriteLine("DO NOT DELETE THIS FILE!");
                    LogFol.Close(); LogFol.Dispose();
                    mylog.LogMessage("UPDATE Base - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Base213" + err_Update.ToString()); }
        }

        /// <summary>
        /// Creates the ANGAJAT_FEEDBACK table with an auto-filled ID when the probe on it fails.
        /// The statements must run in this order: the table before its primary key, and the
        /// generator before the trigger that draws from it.
        /// </summary>
        private void Update_Base_Feedback1()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT FIRST 1 ID FROM ANGAJAT_FEEDBACK";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    // The five integer columns NOTA1 to NOTA5 default to 0 and are NOT NULL.
                    // DATA_ADD is nullable and has no default, so it stays NULL unless an insert
                    // sets it.
                    string LogSendQ = "CREATE TABLE ANGAJAT_FEEDBACK (ID INTEGER NOT NULL, " +
                        "ANGAJAT_ID INTEGER DEFAULT 0 NOT NULL, " +
                        "DATA_ADD TIMESTAMP, " +
                        "NOTA1 INTEGER DEFAULT 0 NOT NULL, " +
                        "NOTA2 INTEGER DEFAULT 0 NOT NULL, " +
                        "NOTA3 INTEGER DEFAULT 0 NOT NULL, " +
                        "NOTA4 INTEGER DEFAULT 0 NOT NULL, " +
                        "NOTA5 INTEGER DEFAULT 0 NOT NULL);";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();

                    FbCommand SkQa = vfdbcon.CreateCommand();
                    // The key is added after the table exists, as a separate statement. It makes
                    // ID unique as well as NOT NULL.
                    SkQa.CommandText = "ALTER TABLE ANGAJAT_FEEDBACK ADD PRIMARY KEY (ID);"; SkQa.ExecuteNonQuery(); SkQa.Dispose();

                    // Only the CREATE TABLE text is logged. The key, generator and trigger
                    // statements around it leave no log line.
                    mylog.LogMessage("UPDATE Update_Base_Feedback1  - " + LogSendQ);

                    LogSendQ = "CREATE GENERATOR gen_angfeedback_id";
                    FbCommand SkQa2 = vfdbcon.CreateCommand();
                    SkQa2.CommandText = LogSendQ; SkQa2.ExecuteNonQuery(); SkQa2.Dispose();

                    // Because the generator is set to 1, the first value the trigger draws with
                    // next value comes after 1.
                    LogSendQ = "SET GENERATOR gen_angfeedback_id TO 1";
                    FbCommand SkQa3 = vfdbcon.CreateCommand();
                    SkQa3.CommandText = LogSendQ; SkQa3.ExecuteNonQuery(); SkQa3.Dispose();

                    // The trigger fills ID only when an insert leaves it NULL. An insert that
                    // supplies its own ID keeps that value and does not advance the generator.
                    LogSendQ = "CREATE TRIGGER ANGFFEEDBID FOR ANGAJAT_FEEDBACK ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_angfeedback_id; END";
                    FbCommand SkQa4 = vfdbcon.CreateCommand();
                    SkQa4.CommandText = LogSendQ; SkQa4.ExecuteNonQuery(); SkQa4.Dispose();
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Update_Base_Feedback1" + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds BAZA_19, TVA_19, TVA_NEX_19 and BRUT_19 to RECEPTIE, all NUMERIC(15,2) with default
        /// 0, and probes only BAZA_19.
        /// </summary>
        private void Update_Tva19_1()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    // There is no FIRST 1 here, but the reader is closed before any row is
                    // fetched, so preparing the statement is all the probe does.
                    c.CommandText = "SELECT BAZA_19 FROM RECEPTIE";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    // One command object is reused for all four statements by changing
                    // CommandText. If any ALTER throws, the later ones are skipped and the Dispose
                    // at the end is not reached.
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    string LogSendQ = "ALTER TABLE RECEPTIE ADD BAZA_19 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); 
                    mylog.LogMessage("UPDATE Update_Tva19_1 - " + LogSendQ);

                    LogSendQ = "ALTER TABLE RECEPTIE ADD TVA_19 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); 
                    mylog.LogMessage("UPDATE Update_Tva19_1 - " + LogSendQ);

                    LogSendQ = "ALTER TABLE RECEPTIE ADD TVA_NEX_19 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); 
                    mylog.LogMessage("UPDATE Update_Tva19_1  - " + LogSendQ);

                    LogSendQ = "ALTER TABLE RECEPTIE ADD BRUT_19 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); 
                    mylog.LogMessage("UPDATE Base194 5 - " + LogSendQ);
                    SkQ.Dispose();
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Update_Tva19_1 " + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds TVA_19 to RECEPTIE_FACTURI and probes that same column. No log line is written when
        /// the column is added.
        /// </summary>
        private void Update_Tva19_2()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT TVA_19 FROM RECEPTIE_FACTURI";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    string LogSendQ = "ALTER TABLE RECEPTIE_FACTURI ADD TVA_19 NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery();  SkQ.Dispose();
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Update_Tva19_2 " + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds PRODUSE.MAXDISCOUNT with two decimals. Every existing product reads 0.
        /// </summary>
        private void Update_Base_214()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT MAXDISCOUNT FROM PRODUSE";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    string LogSendQ = "ALTER TABLE PRODUSE ADD MAXDISCOUNT NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 214 - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Base 214" + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds PRODUSE.FURNIZOR as an integer. Every existing product reads 0.
        /// </summary>
        private void Update_Base_215()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT FURNIZOR FROM PRODUSE";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    string LogSendQ = "ALTER TABLE PRODUSE ADD FURNIZOR INTEGER DEFAULT 0 NOT NULL;";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 215 - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Base 215" + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds ABONAMENTE.BRUT as NUMERIC(15,2). Existing rows read 0.
        /// </summary>
        private void Update_Base_216()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT BRUT FROM ABONAMENTE";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    string LogSendQ = "ALTER TABLE ABONAMENTE ADD BRUT NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 216 - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Base 216" + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds TMP_RAPSELL.PRODTYPE as a NOT NULL VARCHAR(20), so existing rows take the declared
        /// default.
        /// </summary>
        private void Update_Base_217()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT PRODTYPE FROM TMP_RAPSELL";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    string LogSendQ = "ALTER TABLE TMP_RAPSELL ADD PRODTYPE VARCHAR(20) DEFAULT '' NOT NULL;";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 217 - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Base 216" + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds CRM1 to five tables in the order RECEPTIE, BON_CONSUM, PLATI, PRODUSE, BON_FISCAL,
        /// and probes only RECEPTIE. As in Update_Base_210, a failure partway skips the rest. Later
        /// runs then skip the whole step, because RECEPTIE.CRM1 already exists.
        /// </summary>
        private void Update_Base_218()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT FIRST 1 CRM1 FROM RECEPTIE";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    string LogSendQ = "ALTER TABLE RECEPTIE ADD CRM1 INTEGER DEFAULT 0 NOT NULL";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 218  - " + LogSendQ);

                    LogSendQ = "ALTER TABLE BON_CONSUM ADD CRM1 INTEGER DEFAULT 0 NOT NULL";
                    FbCommand SkQq = vfdbcon.CreateCommand();
                    SkQq.CommandText = LogSendQ; SkQq.ExecuteNonQuery(); SkQq.Dispose();
                    mylog.LogMessage("UPDATE Base 218  - " + LogSendQ);

                    LogSendQ = "ALTER TABLE PLATI ADD CRM1 INTEGER DEFAULT 0 NOT NULL";
                    FbCommand SkQd = vfdbcon.CreateCommand();
                    SkQd.CommandText = LogSendQ; SkQd.ExecuteNonQuery(); SkQd.Dispose();
                    mylog.LogMessage("UPDATE Base 218  - " + LogSendQ);

                    LogSendQ = "ALTER TABLE PRODUSE ADD CRM1 INTEGER DEFAULT 0 NOT NULL";
                    FbCommand SkQa = vfdbcon.CreateCommand();
                    SkQa.CommandText = LogSendQ; SkQa.ExecuteNonQuery(); SkQa.Dispose();
                    mylog.LogMessage("UPDATE Base 218  - " + LogSendQ);

                    LogSendQ = "ALTER TABLE BON_FISCAL ADD CRM1 INTEGER DEFAULT 0 NOT NULL";
                    FbCommand SkQb = vfdbcon.CreateCommand();
                    SkQb.CommandText = LogSendQ; SkQb.ExecuteNonQuery(); SkQb.Dispose();
                    mylog.LogMessage("UPDATE Base 218  - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Update_218" + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds PRODUSE.SKU as a NOT NULL VARCHAR(90) with a default, so existing products need no
        /// value supplied.
        /// </summary>
        private void Update_Base_219()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT SKU FROM PRODUSE";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    string LogSendQ = "ALTER TABLE PRODUSE ADD SKU VARCHAR(90) DEFAULT '' NOT NULL;";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 219 - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Base 219" + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds POZA as a BLOB and CARD as an integer to TIP_PLATA, and probes only POZA. SEGMENT
        /// SIZE 20 sets the blob's declared segment size, not a limit on its content.
        /// </summary>
        private void Update_Base_220()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT FIRST 1 POZA FROM TIP_PLATA";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    string LogSendQ = "ALTER TABLE TIP_PLATA ADD POZA BLOB SEGMENT SIZE 20";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 220 1 - " + LogSendQ);

                    LogSendQ  = "ALTER TABLE TIP_PLATA ADD CARD INTEGER DEFAULT 0 NOT NULL";
                    FbCommand SkQb = vfdbcon.CreateCommand();
                    SkQb.CommandText = LogSendQ; SkQb.ExecuteNonQuery(); SkQb.Dispose();
                    mylog.LogMessage("UPDATE Base 220 2 - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Update_154" + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds BON_FISCAL.TIPCARD. The leading space in the DDL text is ignored when the statement
        /// is parsed.
        /// </summary>
        private void Update_Base_221()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT TIPCARD FROM BON_FISCAL";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose(); 
                }
                catch (Exception)
                {
                    string LogSendQ = " ALTER TABLE BON_FISCAL ADD TIPCARD INTEGER DEFAULT 0 NOT NULL";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 221 " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Base 221" + err_Update.ToString()); }
        }

        /// <summary>
        /// Creates ANDROID_SER with three nullable columns and no key, so rows with the same SERIE
        /// are all accepted.
        /// </summary>
        private void Update_Base_222()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT FIRST 1 SERIE FROM ANDROID_SER";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose(); 
                }
                catch (Exception)
                {
                    string LogSendQ = "CREATE TABLE ANDROID_SER (" +
                        "SERIE VARCHAR(200), " +
                        "TIP_SOFT VARCHAR(20), " +
                        "DATA_LAST TIMESTAMP);";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();

                    mylog.LogMessage("UPDATE Base 222  - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Update_222" + err_Update.ToString()); }
        }

        /// <summary>
        /// Creates API_LOG, then adds a primary key on ID in a second statement. No generator or
        /// trigger is created here, so every insert must supply a distinct ID.
        /// </summary>
        private void Update_Base_223() 
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT FIRST 1 ID FROM API_LOG";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    string LogSendQ = "CREATE TABLE API_LOG (" +
                        "ID INTEGER NOT NULL, " +
                        "LOGTEXT VARCHAR(500) DEFAULT '' NOT NULL, " +
                        "CMD VARCHAR(10) DEFAULT '' NOT NULL, " +
                        "DATA_LAST TIMESTAMP);";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    // The log line is written after the table exists but before the key is added.
                    // If adding the key fails, the log shows the table created and the outer catch
                    // records the error.
                    mylog.LogMessage("UPDATE Base 223  - " + LogSendQ);
                    FbCommand SkQa = vfdbcon.CreateCommand();
                    SkQa.CommandText = "ALTER TABLE API_LOG ADD PRIMARY KEY (ID);"; SkQa.ExecuteNonQuery(); SkQa.Dispose();

                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Update_223" + err_Update.ToString()); }
        }

        /// <summary>
        /// Adds GRUP_PRODUSE.CODSYNC with default 1, so every existing group reads 1 after the
        /// change.
        /// </summary>
        private void Update_Base_224()
        {
            try
            {
                try
                {
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "SELECT FIRST 1 CODSYNC FROM GRUP_PRODUSE";
                    FbDataReader C = c.ExecuteReader();
                    C.Close(); C.Dispose(); c.Dispose();
                }
                catch (Exception)
                {
                    string LogSendQ = "ALTER TABLE GRUP_PRODUSE ADD CODSYNC INTEGER DEFAULT 1 NOT NULL";
                    FbCommand SkQ = vfdbcon.CreateCommand();
                    SkQ.CommandText = LogSendQ; SkQ.ExecuteNonQuery(); SkQ.Dispose();
                    mylog.LogMessage("UPDATE Base 224  - " + LogSendQ);
                }
            }
            catch (Exception err_Update) { mylog.LogMessage("SelfUpdate::Update_46" + err_Update.ToString()); }
        }
    }
}
