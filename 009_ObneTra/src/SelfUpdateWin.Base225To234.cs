/*
 * Brings a Firebird database schema up to the layout the rest of the form expects, by adding
 * missing tables, columns, generators, triggers and indexes over the shared connection vfdbcon.
 * Most methods probe for one column with a single-row SELECT and treat any exception from that
 * probe as proof that the object is missing, so the DDL in their catch block runs only on
 * databases that lack it. The index batches are guarded instead by marker files under
 * vfu.root_path, written after the batch so it runs once per install. Update_Base_229 uses both a
 * marker and a probe. Each method reports through mylog and ends in an outer catch that logs and
 * returns, so a failed step shows up as a log line rather than as a thrown exception.
 */
using System;

using System.Windows.Forms;
using System.Data;
using System.ServiceProcess;

using System.Security.Cryptography;

using System.IO;





namespace ObneTra
{
    public partial class SelfUpdateWin : Form
    {
        /// <summary>
        /// Adds the DATALAST date column to PRODUSE and an index on it. Any exception from the
        /// probe leads to the ALTER, not only a missing column; if the probe failed for another
        /// reason, such as a lost connection, the ALTER fails too and the outer catch logs it.
        /// </summary>
        private void Update_Base_225()
        {
            try
            {
                try
                {
                    // The reader is opened only so the server checks that the column name is
                    // valid; no row is read, so an empty PRODUSE passes the probe just as a filled
                    // one does.
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcom = vfdbcon.CreateCommand();
                    vfmcom.CommandText = "SELECT FIRST 1 DATALAST FROM PRODUSE";
                    IDataReader vfmquery = vfmcom.ExecuteReader();
                    vfmquery.Close();
                    vfmquery.Dispose();
                    vfmcom.Dispose();
                }
                catch (Exception exc)
                {
                    string vfmsettablestruct;


                    // The DEFAULT gives rows that already exist a value, which lets the NOT NULL
                    // column be added to a table that has data. Both the day and the month in the
                    // literal are 1, so the date reads the same whether the server parses it as
                    // month/day or day/month.
                    vfmsettablestruct = "ALTER TABLE PRODUSE ADD DATALAST DATE DEFAULT '1/1/2000' NOT NULL;";
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_table = vfdbcon.CreateCommand();
                    vfmcreate_table.CommandText = vfmsettablestruct;
                    vfmcreate_table.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 225  - " + vfmsettablestruct);
                    // The same command object is reused for the index. If the ALTER succeeds and
                    // this statement fails, the next run's probe finds DATALAST, so the index is
                    // not attempted again.
                    vfmsettablestruct = "CREATE INDEX IDX_DTPROD1 ON PRODUSE(DATALAST)";
                    vfmcreate_table.CommandText = vfmsettablestruct;
                    vfmcreate_table.ExecuteNonQuery();
                    vfmcreate_table.Dispose();
                }
            }
            catch (Exception exc)
            {
                // The message is logged and the method returns normally, so the caller carries on
                // with its next step.
                mylog.LogMessage("SelfUpdate::Update_225" + exc.ToString());
            }
        }

        /// <summary>
        /// Creates ZCASA together with a generator, a primary key on ZID and a before-insert
        /// trigger that fills ZID. The probe reads NRZ, so the whole block runs only while that
        /// column cannot be selected.
        /// </summary>
        private void Update_Base_226()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcom = vfdbcon.CreateCommand();
                    vfmcom.CommandText = "SELECT FIRST 1 NRZ FROM ZCASA";
                    IDataReader vfmquery = vfmcom.ExecuteReader();
                    vfmquery.Close();
                    vfmquery.Dispose();
                    vfmcom.Dispose();
                }
                catch (Exception exc)
                {
                    string vfmsettablestruct;


                    // The DDL text is kept in this variable only so the log line at the end can
                    // show it; the command below carries its own copy of the same text.
                    vfmsettablestruct = "CREATE TABLE ZCASA( ZID INTEGER NOT NULL, NRZ INTEGER DEFAULT 0 NOT NULL,  POSNR SMALLINT DEFAULT 1 NOT NULL,  TVAID SMALLINT DEFAULT 0 NOT NULL,  TVAVAL DECIMAL(12, 2) DEFAULT 0 NOT NULL,TVA_NAME VARCHAR(100) ,  BRUT_FISCAL DECIMAL(12, 2) DEFAULT 0 NOT NULL,  BRUT_SELL DECIMAL(12, 2) DEFAULT 0,  DATA_Z DATE ); ";

                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_table = vfdbcon.CreateCommand();
                    vfmcreate_table.CommandText = "CREATE TABLE ZCASA( ZID INTEGER NOT NULL, NRZ INTEGER DEFAULT 0 NOT NULL,  POSNR SMALLINT DEFAULT 1 NOT NULL,  TVAID SMALLINT DEFAULT 0 NOT NULL,  TVAVAL DECIMAL(12, 2) DEFAULT 0 NOT NULL,TVA_NAME VARCHAR(100) ,  BRUT_FISCAL DECIMAL(12, 2) DEFAULT 0 NOT NULL,  BRUT_SELL DECIMAL(12, 2) DEFAULT 0,  DATA_Z DATE ); ";
                    vfmcreate_table.ExecuteNonQuery();
                    vfmcreate_table.Dispose();
                    // The generator has to exist before the trigger is created, because the
                    // trigger body calls GEN_ID on it and the server resolves that name when the
                    // trigger is created.
                    FirebirdSql.Data.FirebirdClient.FbCommand vfcreategenerator = vfdbcon.CreateCommand();
                    vfcreategenerator.CommandText = "CREATE GENERATOR ZCASA_ZID_GEN;";
                    vfcreategenerator.ExecuteNonQuery();
                    vfcreategenerator.Dispose();
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_alter = vfdbcon.CreateCommand();
                    // The primary key is added in its own statement after the table exists. If a
                    // step from here on fails, the table stays, the next probe succeeds, and the
                    // remaining steps are not run again.
                    vfmcreate_alter.CommandText = "ALTER TABLE ZCASA ADD PRIMARY KEY (ZID);";
                    vfmcreate_alter.ExecuteNonQuery();
                    vfmcreate_alter.Dispose();
                    FirebirdSql.Data.FirebirdClient.FbCommand vfcreatetrigger = vfdbcon.CreateCommand();
                    // Example: an INSERT that leaves ZID null on a fresh generator gets ZID 1,
                    // because GEN_ID adds 1 to the starting value 0 and returns the result. An
                    // INSERT that supplies ZID keeps that value and does not advance the
                    // generator.
                    vfcreatetrigger.CommandText = "CREATE TRIGGER BI_ZCASA_ZID FOR ZCASA ACTIVE BEFORE INSERT POSITION 0 AS BEGIN IF(NEW.ZID IS NULL) THEN NEW.ZID = GEN_ID(ZCASA_ZID_GEN, 1); END; ";
                    vfcreatetrigger.ExecuteNonQuery();
                    vfcreatetrigger.Dispose();

                    // The log line is written only after all four statements have succeeded. A
                    // failure earlier in the block is logged by the outer catch instead.
                    mylog.LogMessage("UPDATE Base 226  - " + vfmsettablestruct);
                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("SelfUpdate::Update_226" + exc.ToString());
            }
        }

        /// <summary>
        /// Adds DATALAST to MYFIRMA_DATA, using the same probe and default as Update_Base_225 but
        /// with no index.
        /// </summary>
        private void Update_Base_227()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcom = vfdbcon.CreateCommand();
                    vfmcom.CommandText = "SELECT FIRST 1 DATALAST FROM MYFIRMA_DATA";
                    IDataReader vfmquery = vfmcom.ExecuteReader();
                    vfmquery.Close();
                    vfmquery.Dispose();
                    vfmcom.Dispose();
                }
                catch (Exception exc)
                {
                    string vfmsettablestruct;


                    // The NOT NULL column can be added to a table with rows because of its
                    // DEFAULT, which gives those rows the value 1/1/2000.
                    vfmsettablestruct = "ALTER TABLE MYFIRMA_DATA ADD DATALAST DATE DEFAULT '1/1/2000' NOT NULL;";
                    
                    var vfcom = vfdbcon.CreateCommand();
                    vfcom.CommandText = vfmsettablestruct;
                    vfcom.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 227  - " + vfmsettablestruct);
                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("SelfUpdate::Update_225" + exc.ToString());
            }
        }


        /// <summary>
        /// Creates single-column indexes on BON_FISCAL and BON_FISCAL_PROD. This batch is gated by
        /// the presence of update_idx.log in vfu.root_path rather than by a schema probe.
        /// </summary>
        private void Update_IDX1()
        {
            try
            {
                // The file's existence is the only check made. Deleting the file makes the batch
                // run again, and its statements then fail one by one on index names that already
                // exist.
                string lock_file_name = vfu.root_path + "/update_idx.log"; ;
                if (!File.Exists(lock_file_name))
                {

                    // There are 21 statements: 12 on BON_FISCAL and 9 on BON_FISCAL_PROD. Each
                    // index name must be unique in the database, or its CREATE fails and lands in
                    // the catch below.
                    string[] vfmarray_idx = {
                        "CREATE INDEX IDX_BON_FISCAL_ANGAJAT ON BON_FISCAL(ANGAJAT_ID);",
                        "CREATE INDEX IDX_BON_FISCAL_CAMERA ON BON_FISCAL(CAMERA);",
                        "CREATE INDEX IDX_BON_FISCAL_CARD ON BON_FISCAL(CARD);",
                        "CREATE INDEX IDX_BON_FISCAL_CASH ON BON_FISCAL(CASH);",
                        "CREATE INDEX IDX_BON_FISCAL_CEC ON BON_FISCAL(CEC);",
                        "CREATE INDEX IDX_BON_FISCAL_CLIENT ON BON_FISCAL(CLIENT_ID);",
                        "CREATE INDEX IDX_BON_FISCAL_DATABF ON BON_FISCAL(DATA_ADD);",
                        "CREATE INDEX IDX_BON_FISCAL_MASA ON BON_FISCAL(MASA);",
                        "CREATE INDEX IDX_BON_FISCAL_POSNR ON BON_FISCAL(POSNR);",
                        "CREATE INDEX IDX_BON_FISCAL_PROTOCOL ON BON_FISCAL(PROTOCOL);",
                        "CREATE INDEX IDX_BON_FISCAL_PUNCTE ON BON_FISCAL(PUNCTE);",
                        "CREATE INDEX IDX_BON_FISCAL_TICHET ON BON_FISCAL(TICHET);",

                        "CREATE INDEX IDX_BON_FISCAL_PROD_BONID ON BON_FISCAL_PROD(BON_ID);",
                        "CREATE INDEX IDX_BON_FISCAL_PROD_BRUTVAL ON BON_FISCAL_PROD(VALOARE_CU_TVA);",
                        "CREATE INDEX IDX_BON_FISCAL_PROD_DISCVAL ON BON_FISCAL_PROD(VALOARE_DISCOUNT);",
                        "CREATE INDEX IDX_BON_FISCAL_PROD_NETVAL ON BON_FISCAL_PROD(VALOARE_FARA_TVA);",
                        "CREATE INDEX IDX_BON_FISCAL_PROD_PRODID ON BON_FISCAL_PROD(PRODID);",
                        "CREATE INDEX IDX_BON_FISCAL_PROD_PRODUCTIE ON BON_FISCAL_PROD(PRODUCTIE);",
                        "CREATE INDEX IDX_BON_FISCAL_PROD_TVAID ON BON_FISCAL_PROD(TVA_ID);",
                        "CREATE INDEX IDX_BON_FISCAL_PROD_TVAVAL ON BON_FISCAL_PROD(VALOARE_TVA);",
                        "CREATE INDEX IDX_BON_FISCAL_PROD_VFARADISC ON BON_FISCAL_PROD(VALOARE_FARA_DISCOUNT)"

                        };
                    // Each statement has its own try, so a duplicate name or a missing column
                    // stops only that one index while the others are still attempted.
                    for (int vfi = 0; vfi < vfmarray_idx.Length; vfi++)
                    {
                        try
                        {
                            FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_table = vfdbcon.CreateCommand();
                            vfmcreate_table.CommandText = vfmarray_idx[vfi];
                            vfmcreate_table.ExecuteNonQuery();
                            vfmcreate_table.Dispose();
                            mylog.LogMessage("UPDATE Base IDX  - " + vfmarray_idx[vfi]);
                        }
                        catch (Exception exc3)
                        {
                            // Every failure is logged with the ALREADY DONE label, whatever its
                            // cause. The full exception text has to be read to tell an existing
                            // index apart from another error.
                            mylog.LogMessage("SelfUpdate::IDX(ALREADY DONE)" + exc3.ToString());
                        }
                    }

                    // The marker is written after the loop however many statements failed, so any
                    // index that failed here is not attempted on later runs. File.AppendText
                    // creates the file if needed. Only the file's existence is checked; the
                    // timestamp and warning lines are never read back.
                    StreamWriter sw = File.AppendText(lock_file_name);
                    sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();


                }

            }
            catch (Exception exc)
            {
                // This is reached when the marker cannot be checked or written. The marker is then
                // missing, so the whole batch runs again on the next run, and every index created
                // this time fails as a duplicate.
                mylog.LogMessage("SelfUpdate::IDX " + exc.ToString());
            }
        }

        /// <summary>
        /// Creates 9 indexes on STOC and FACTURI, guarded by its own marker, update_idx2.log.
        /// Because the marker is separate from the other batches, this one runs or is skipped on
        /// its own.
        /// </summary>
        private void Update_IDX2()
        {
            try
            {
                string lock_file_name = vfu.root_path + "/update_idx2.log"; ;
                if (!File.Exists(lock_file_name))
                {
                    // This list can be extended only on databases that have not run the batch yet.
                    // Where update_idx2.log already exists, a statement added here never runs, so
                    // new indexes need a batch with a new marker name.
                    string[] vfmarray_idx = {
                        "CREATE INDEX IDX_STOC_PRODID ON STOC(PROD_ID);",
                        "CREATE INDEX IDX_STOC_GESTIUNEID ON STOC(GESTIUNE_ID);",
                        "CREATE INDEX IDX_STOC_IDM ON STOC(IDM);",
                        "CREATE INDEX IDX_FACTURI_ID ON FACTURI(ID);",
                        "CREATE INDEX IDX_FACTURI_NR ON FACTURI(NR);",
                        "CREATE INDEX IDX_FACTURI_BENEFICIAR ON FACTURI(BENEFICIAR);",
                        "CREATE INDEX IDX_FACTURI_DATAFACT ON FACTURI(DATA_EMITERII);",
                        "CREATE INDEX IDX_FACTURI_CRM1 ON FACTURI(CRM1);",
                        "CREATE INDEX IDX_FACTURI_CRM2 ON FACTURI(CRM2);"
                        };
                    for (int vfi = 0; vfi < vfmarray_idx.Length; vfi++)
                    {
                        try
                        {
                            FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_table = vfdbcon.CreateCommand();
                            vfmcreate_table.CommandText = vfmarray_idx[vfi];
                            vfmcreate_table.ExecuteNonQuery();
                            vfmcreate_table.Dispose();
                            mylog.LogMessage("UPDATE Base IDX 2 - " + vfmarray_idx[vfi]);
                        }
                        catch (Exception exc3)
                        {
                            mylog.LogMessage("SelfUpdate::IDX2(ALREADY DONE)" + exc3.ToString());
                        }
                    }

                    // The marker is written even if some of the nine statements failed, in the
                    // same way as in Update_IDX1.
                    StreamWriter sw = File.AppendText(lock_file_name);
                    sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();


                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("SelfUpdate::IDX 2" + exc.ToString());
            }
        }


        /// <summary>
        /// Creates 8 indexes on FACTURI_PROD, guarded by update_idx3.log, with the same
        /// per-statement try and the same marker handling as the other two batches.
        /// </summary>
        private void Update_IDX3()
        {
            try
            {
                string lock_file_name = vfu.root_path + "/update_idx3.log"; ;
                if (!File.Exists(lock_file_name))
                {
                    string[] vfmarray_idx = {
                        "CREATE INDEX IDX_FACTPROD_FACTID ON FACTURI_PROD(FACT_ID);",
                        "CREATE INDEX IDX_FACTPROD_PRODID ON FACTURI_PROD(PROD_ID);",
                        "CREATE INDEX IDX_FACTPROD_CANT ON FACTURI_PROD(CANTITATEA);",
                        "CREATE INDEX IDX_FACTPROD_TVAID ON FACTURI_PROD(TVA_ID);",
                        "CREATE INDEX IDX_FACTPROD_PRETORIG ON FACTURI_PROD(PRET_ORIG);",
                        "CREATE INDEX IDX_FACTPROD_NET ON FACTURI_PROD(PRET_FINAL_FARA_TVA);",
                        "CREATE INDEX IDX_FACTPROD_BRUT ON FACTURI_PROD(BRUT);",
                        "CREATE INDEX IDX_FACTPROD_UM ON FACTURI_PROD(UM_IDX);"
                        };
                    for (int vfi = 0; vfi < vfmarray_idx.Length; vfi++)
                    {
                        try
                        {
                            FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_table = vfdbcon.CreateCommand();
                            vfmcreate_table.CommandText = vfmarray_idx[vfi];
                            vfmcreate_table.ExecuteNonQuery();
                            vfmcreate_table.Dispose();
                            mylog.LogMessage("UPDATE Base IDX 3 - " + vfmarray_idx[vfi]);
                        }
                        catch (Exception exc3)
                        {
                            mylog.LogMessage("SelfUpdate::IDX2(ALREADY DONE)" + exc3.ToString());
                        }
                    }

                    // Once this file exists, all 8 statements are skipped on every later run,
                    // including any that failed this time.
                    StreamWriter sw = File.AppendText(lock_file_name);
                    sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();


                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("SelfUpdate::IDX 3" + exc.ToString());
            }
        }

        /// <summary>
        /// Creates INVENTAR_PRODANDROID with a primary key on ID and three indexes. The probe reads
        /// ID, so the table is created only while it does not exist.
        /// </summary>
        private void Update_Base_228()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcom = vfdbcon.CreateCommand();
                    vfmcom.CommandText = "SELECT FIRST 1 ID FROM INVENTAR_PRODANDROID";
                    IDataReader vfmquery = vfmcom.ExecuteReader();
                    vfmquery.Close();
                    vfmquery.Dispose();
                    vfmcom.Dispose();
                }
                catch (Exception exc)
                {
                    string vfmsettablestruct;


                    // ID is NOT NULL with no default, and this method creates no generator or
                    // trigger for it, so every insert must supply ID. The other text and INV_ID
                    // columns default to '' or 0; the two stock columns, VALOARE_CU_TVA and
                    // DATASCAN may be null.
                    vfmsettablestruct = "CREATE TABLE INVENTAR_PRODANDROID (ID INTEGER NOT NULL,INV_ID INTEGER DEFAULT 0 NOT NULL,PRODID VARCHAR(50) DEFAULT '' NOT NULL,PRODUS VARCHAR(100) DEFAULT '' NOT NULL,BARCODE VARCHAR(100) DEFAULT '' NOT NULL,STOC_VECHI NUMERIC(15, 3),STOC_NOU NUMERIC(15, 3),VALOARE_CU_TVA NUMERIC(15, 2), DATASCAN TIMESTAMP);";


                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_table = vfdbcon.CreateCommand();
                    vfmcreate_table.CommandText = "CREATE TABLE INVENTAR_PRODANDROID (ID INTEGER NOT NULL,INV_ID INTEGER DEFAULT 0 NOT NULL,PRODID VARCHAR(50) DEFAULT '' NOT NULL,PRODUS VARCHAR(100) DEFAULT '' NOT NULL,BARCODE VARCHAR(100) DEFAULT '' NOT NULL,STOC_VECHI NUMERIC(15, 3),STOC_NOU NUMERIC(15, 3),VALOARE_CU_TVA NUMERIC(15, 2), DATASCAN TIMESTAMP);";

                    vfmcreate_table.ExecuteNonQuery();
                    vfmcreate_table.Dispose();
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_alter = vfdbcon.CreateCommand();
                    // The key is added after the table has been created. If the key fails, the
                    // outer catch logs it, the indexes below are skipped, and the next probe finds
                    // the table, so neither step is attempted again.
                    vfmcreate_alter.CommandText = "ALTER TABLE INVENTAR_PRODANDROID ADD PRIMARY KEY (ID);";
                    vfmcreate_alter.ExecuteNonQuery();
                    vfmcreate_alter.Dispose();


                    mylog.LogMessage("UPDATE Base 228  - " + vfmsettablestruct);
                    // The indexes are created only in the same pass as the table. On a database
                    // where the table already exists, they are never attempted.
                    string[] vfmarray_idx = {
                        "CREATE INDEX IDX_ANDROINV_INVID ON INVENTAR_PRODANDROID(ID);",
                        "CREATE INDEX IDX_ANDROIDINV_PRODID ON INVENTAR_PRODANDROID(PRODID);",
                        "CREATE INDEX IDX_ANDROINV_BCODE ON INVENTAR_PRODANDROID(BARCODE);"
                        };
                    // As in the index batches, each statement is tried separately, and a failure
                    // is logged without stopping the rest.
                    for (int vfi = 0; vfi < vfmarray_idx.Length; vfi++)
                    {
                        try
                        {
                            FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_table_idx = vfdbcon.CreateCommand();
                            vfmcreate_table_idx.CommandText = vfmarray_idx[vfi];
                            vfmcreate_table_idx.ExecuteNonQuery();
                            vfmcreate_table_idx.Dispose();
                            mylog.LogMessage("UPDATE Base 228 idx - " + vfmarray_idx[vfi]);
                        }
                        catch (Exception exc3)
                        {
                            mylog.LogMessage("SelfUpdate::228 idx (ALREADY DONE)" + exc3.ToString());
                        }
                    }




                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("SelfUpdate::Update_228" + exc.ToString());
            }
        }

        /// <summary>
        /// Creates PROD_EXTRAOPT and two indexes. The probe reads PROD_ID, and this method defines
        /// no primary key for the table.
        /// </summary>
        private void Update_Base_230()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcom = vfdbcon.CreateCommand();
                    vfmcom.CommandText = "SELECT FIRST 1 PROD_ID FROM PROD_EXTRAOPT";
                    IDataReader vfmquery = vfmcom.ExecuteReader();
                    vfmquery.Close();
                    vfmquery.Dispose();
                    vfmcom.Dispose();
                }
                catch (Exception exc)
                {
                    string vfmsettablestruct;


                    // All three columns are NOT NULL with defaults, so an INSERT that names only
                    // PROD_ID stores OPT_ID as '' and OPT_TIP as 0.
                    vfmsettablestruct = "CREATE TABLE PROD_EXTRAOPT (PROD_ID VARCHAR(200) DEFAULT '' NOT NULL, OPT_ID VARCHAR(200) DEFAULT '' NOT NULL, OPT_TIP INTEGER DEFAULT 0 NOT NULL);";

                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_table = vfdbcon.CreateCommand();
                    // The CREATE TABLE itself writes no log line; only the index statements below
                    // and the outer catch log anything.
                    vfmcreate_table.CommandText = vfmsettablestruct;
                    vfmcreate_table.ExecuteNonQuery();
                    vfmcreate_table.Dispose();


                    string[] vfmarray_idx = {
                        "CREATE INDEX IDX_PRODEXTRA_PID ON PROD_EXTRAOPT(PROD_ID);",
                        "CREATE INDEX IDX_PRODEXTRA_OID ON PROD_EXTRAOPT(OPT_ID);"
                        };
                    for (int vfi = 0; vfi < vfmarray_idx.Length; vfi++)
                    {
                        try
                        {
                            FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_table_idx = vfdbcon.CreateCommand();
                            vfmcreate_table_idx.CommandText = vfmarray_idx[vfi];
                            vfmcreate_table_idx.ExecuteNonQuery();
                            vfmcreate_table_idx.Dispose();
                            mylog.LogMessage("UPDATE Base 230 idx - " + vfmarray_idx[vfi]);
                        }
                        catch (Exception exc3)
                        {
                            mylog.LogMessage("SelfUpdate::230 idx (ALREADY DONE)" + exc3.ToString());
                        }
                    }




                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("SelfUpdate::Update_230" + exc.ToString());
            }
        }

        /// <summary>
        /// Creates BON_FISCAL_BKP with a primary key on ID. The probe reads ID, so the table is
        /// created only while it does not exist.
        /// </summary>
        private void Update_Base_Bkp1()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcom = vfdbcon.CreateCommand();
                    vfmcom.CommandText = "SELECT FIRST 1 ID FROM BON_FISCAL_BKP";
                    IDataReader vfmquery = vfmcom.ExecuteReader();
                    vfmquery.Close();
                    vfmquery.Dispose();
                    vfmcom.Dispose();
                }
                catch (Exception exc)
                {
                    string vfmsettablestruct;


                    // Every column but ID and DATA_ADD has a default and NOT NULL. An insert that
                    // supplies only ID stores NR as '', EXPORTED as 'NO', POSNR as 1, all amounts
                    // as 0 and DATA_ADD as null.
                    vfmsettablestruct = "CREATE TABLE BON_FISCAL_BKP (ID INTEGER NOT NULL,NR VARCHAR(100) DEFAULT '' NOT NULL,ANGAJAT_ID INTEGER DEFAULT 0 NOT NULL,DATA_ADD DATE,VALOARE_FARA_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,VALOARE_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,VALOARE_CU_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,MASA INTEGER DEFAULT 0 NOT NULL,STATUS VARCHAR(20) DEFAULT '' NOT NULL,CAMERA INTEGER DEFAULT 0 NOT NULL,CASH NUMERIC(15, 2) DEFAULT 0 NOT NULL,CARD NUMERIC(15, 2) DEFAULT 0 NOT NULL,CEC NUMERIC(15, 2) DEFAULT 0 NOT NULL,TICHET NUMERIC(15, 2) DEFAULT 0 NOT NULL,EXPORTED VARCHAR(3) DEFAULT 'NO' NOT NULL,CLIENT_ID INTEGER DEFAULT 0 NOT NULL,NOTASUBS VARCHAR(250) DEFAULT '' NOT NULL,PROTOCOL NUMERIC(15, 2) DEFAULT 0 NOT NULL,POSNR SMALLINT DEFAULT 1 NOT NULL,PUNCTE NUMERIC(15, 2) DEFAULT 0 NOT NULL,VERIFICAT VARCHAR(300) DEFAULT '' NOT NULL,ZMAIL INTEGER DEFAULT 0 NOT NULL,ZET INTEGER DEFAULT 0 NOT NULL,ZBAR INTEGER DEFAULT 0 NOT NULL,REST NUMERIC(15, 2) DEFAULT 0 NOT NULL,CRM1 INTEGER DEFAULT 0 NOT NULL,HOTEL NUMERIC(15, 2) DEFAULT 0 NOT NULL,TIPCARD INTEGER DEFAULT 0 NOT NULL);";


                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_table = vfdbcon.CreateCommand();

                    vfmcreate_table.CommandText = vfmsettablestruct;

                    vfmcreate_table.ExecuteNonQuery();
                    vfmcreate_table.Dispose();

                    mylog.LogMessage("UPDATE BKP1 - " + vfmsettablestruct);
                    // The same variable is reused for the key statement, but it is not logged. If
                    // this ALTER fails, only the outer catch reports it, and the next probe finds
                    // the table, so the key is not attempted again.
                    vfmsettablestruct = "ALTER TABLE BON_FISCAL_BKP ADD PRIMARY KEY (ID);";
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_alter = vfdbcon.CreateCommand();
                    vfmcreate_alter.CommandText = vfmsettablestruct;
                    vfmcreate_alter.ExecuteNonQuery();
                    vfmcreate_alter.Dispose();
                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("SelfUpdate::Update_BKP1" + exc.ToString());
            }
        }

        /// <summary>
        /// Adds OBS to CMD, using both a marker file and a column probe. The marker stops the probe
        /// from running at all once this update has succeeded.
        /// </summary>
        private void Update_Base_229()
        {
            // The file name is declared outside the try so the finally block can still use it.
            string lock_file_name = vfu.root_path + "/update_cmd.log";
            bool vfmok = false;
            try
            {
                if (!File.Exists(lock_file_name))
                {
                    try
                    {
                        FirebirdSql.Data.FirebirdClient.FbCommand vfmcom = vfdbcon.CreateCommand();
                        vfmcom.CommandText = "SELECT FIRST 1 OBS FROM CMD";
                        IDataReader vfmquery = vfmcom.ExecuteReader();
                        vfmquery.Close();
                        vfmquery.Dispose();
                        vfmcom.Dispose();
                    }
                    catch (Exception exc)
                    {
                        string vfmsettablestruct;


                        vfmsettablestruct = "ALTER TABLE CMD ADD OBS VARCHAR(200) DEFAULT '' NOT NULL;";

                        var vfcom = vfdbcon.CreateCommand();
                        vfcom.CommandText = vfmsettablestruct;
                        vfcom.ExecuteNonQuery();
                        mylog.LogMessage("UPDATE Base 229  - " + vfmsettablestruct);
                    }
                }
                // This is also reached when the marker already exists. In that case the finally
                // block appends another timestamp and warning to the same file on every later run.
                vfmok = true;
            }
            catch (Exception exc)
            {
                mylog.LogMessage("SelfUpdate::Update_229" + exc.ToString());
            }
            finally
            {
                // The finally block writes the marker only when the try block completed, so a
                // failed ALTER is attempted again on the next run. Any exception
                // raised here, for example when the file cannot be written, is not caught inside
                // this method.
                if (vfmok)
                {
                    StreamWriter sw = File.AppendText(lock_file_name);
                    sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();
                }
            }
        }



        /// <summary>
        /// Creates CMD with its primary key and an index on A_COMMAND. Update_Base_229 adds a
        /// column to CMD, so CMD must already exist when that runs or its ALTER fails and is
        /// attempted again on the next run.
        /// </summary>
        private void Update_Bar_28()
        {
            // The probe selects ID with no FIRST clause and closes the reader without reading any
            // row. Its only job is to find out whether CMD exists.
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcom = vfdbcon.CreateCommand();
                    vfmcom.CommandText = "SELECT ID FROM CMD";
                    IDataReader vfmquery = vfmcom.ExecuteReader();
                    vfmquery.Close();
                    vfmquery.Dispose();
                    vfmcom.Dispose();
                }
                catch (Exception exc)
                {
                    string vfmsettablestruct;


                    // ID has no default, and no generator or trigger is created here, so inserts
                    // into CMD must supply ID. A_COMMAND and A_VALUE are limited to 20 characters.
                    vfmsettablestruct = "CREATE TABLE CMD ( ID INTEGER NOT NULL, A_COMMAND VARCHAR(20) DEFAULT '' NOT NULL, A_VALUE VARCHAR(20) DEFAULT '' NOT NULL)";
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_table = vfdbcon.CreateCommand();
                    vfmcreate_table.CommandText = vfmsettablestruct;
                    vfmcreate_table.ExecuteNonQuery();
                    vfmcreate_table.Dispose();
                    mylog.LogMessage("UPDATE Bar_28a - " + vfmsettablestruct);
                    // If creating the key or the index fails, the table still exists. The next
                    // probe then succeeds, so the failed step is not run again.
                    vfmsettablestruct = "ALTER TABLE CMD ADD PRIMARY KEY (ID)";
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_alter = vfdbcon.CreateCommand();
                    vfmcreate_alter.CommandText = vfmsettablestruct;
                    vfmcreate_alter.ExecuteNonQuery();
                    vfmcreate_alter.Dispose();
                    mylog.LogMessage("UPDATE Bar_28 - " + vfmsettablestruct);
                    // IDX_CMD is an ordinary index, not a unique one, so A_COMMAND values may
                    // repeat.
                    vfmsettablestruct = "CREATE INDEX IDX_CMD ON CMD(A_COMMAND)";
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcreate_index = vfdbcon.CreateCommand();
                    vfmcreate_index.CommandText = vfmsettablestruct;
                    vfmcreate_index.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE BAR 28 - " + vfmsettablestruct);
                    vfmcreate_index.Dispose();
                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("SelfUpdate::Bar_28" + exc.ToString());
            }
        }

        /// <summary>
        /// Adds a LOGO blob column to MYFIRMA_DATA when the probe cannot select it.
        /// </summary>
        private void Update_Base_231()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcom = vfdbcon.CreateCommand();
                    vfmcom.CommandText = "SELECT FIRST 1 LOGO FROM MYFIRMA_DATA";
                    IDataReader vfmquery = vfmcom.ExecuteReader();
                    vfmquery.Close();
                    vfmquery.Dispose();
                    vfmcom.Dispose();
                }
                catch (Exception exc)
                {
                    string vfmsettablestruct;

                    // The column has neither a default nor NOT NULL, so existing rows read LOGO as
                    // null until it is set.
                    vfmsettablestruct = "ALTER TABLE MYFIRMA_DATA ADD LOGO BLOB SEGMENT SIZE 20;";

                    var vfcom = vfdbcon.CreateCommand();
                    vfcom.CommandText = vfmsettablestruct;
                    vfcom.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 231  - " + vfmsettablestruct);
                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("SelfUpdate::Update_231" + exc.ToString());
            }
        }

        /// <summary>
        /// Adds PAYINFO to BON_FISCAL when the probe cannot select it.
        /// </summary>
        private void Update_Base_232()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcom = vfdbcon.CreateCommand();
                    vfmcom.CommandText = "SELECT FIRST 1 PAYINFO FROM BON_FISCAL";
                    IDataReader vfmquery = vfmcom.ExecuteReader();
                    vfmquery.Close();
                    vfmquery.Dispose();
                    vfmcom.Dispose();
                }
                catch (Exception exc)
                {
                    string vfmsettablestruct;

                    // The default '' lets the NOT NULL column be added to a table that already has
                    // receipts in it. Existing rows then read PAYINFO as an empty string, not
                    // null.
                    vfmsettablestruct = "ALTER TABLE BON_FISCAL ADD PAYINFO VARCHAR(500) DEFAULT '' NOT NULL;";

                    var vfcom = vfdbcon.CreateCommand();
                    vfcom.CommandText = vfmsettablestruct;
                    vfcom.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 232  - " + vfmsettablestruct);
                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("SelfUpdate::Update_232" + exc.ToString());
            }
        }


        /// <summary>
        /// Adds PAYLINK to FACTURI when the probe cannot select it, following the same pattern as
        /// Update_Base_232.
        /// </summary>
        private void Update_Base_233()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcom = vfdbcon.CreateCommand();
                    vfmcom.CommandText = "SELECT FIRST 1 PAYLINK FROM FACTURI";
                    IDataReader vfmquery = vfmcom.ExecuteReader();
                    vfmquery.Close();
                    vfmquery.Dispose();
                    vfmcom.Dispose();
                }
                catch (Exception exc)
                {
                    string vfmsettablestruct;

                    // Rows that already exist read PAYLINK as '' because of the default. Values
                    // longer than 500 characters are rejected by the server when stored.
                    vfmsettablestruct = "ALTER TABLE FACTURI ADD PAYLINK VARCHAR(500) DEFAULT '' NOT NULL;";

                    var vfcom = vfdbcon.CreateCommand();
                    vfcom.CommandText = vfmsettablestruct;
                    vfcom.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 233  - " + vfmsettablestruct);
                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("SelfUpdate::Update_233" + exc.ToString());
            }
        }

        /// <summary>
        /// Adds NUMEPROD to FACTURI_PROD when the probe cannot select it.
        /// </summary>
        private void Update_Base_234()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand vfmcom = vfdbcon.CreateCommand();
                    vfmcom.CommandText = "SELECT FIRST 1 NUMEPROD FROM FACTURI_PROD";
                    IDataReader vfmquery = vfmcom.ExecuteReader();
                    vfmquery.Close();
                    vfmquery.Dispose();
                    vfmcom.Dispose();
                }
                catch (Exception exc)
                {
                    string vfmsettablestruct;

                    // Rows already in FACTURI_PROD get '' for NUMEPROD through the default. The
                    // server rejects any value longer than 250 characters.
                    vfmsettablestruct = "ALTER TABLE FACTURI_PROD ADD NUMEPROD VARCHAR(250) DEFAULT '' NOT NULL;";

                    var vfcom = vfdbcon.CreateCommand();
                    vfcom.CommandText = vfmsettablestruct;
                    vfcom.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 234  - " + vfmsettablestruct);
                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("SelfUpdate::Update_234" + exc.ToString());
            }
        }


    }
}
