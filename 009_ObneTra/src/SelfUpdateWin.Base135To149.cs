/*
 * Applies a series of one-time Firebird schema upgrades through the shared connection `vfdbcon`,
 * logging each applied statement and each failure through `mylog`. Most steps decide whether to
 * run by probing: a `SELECT FIRST 1` of the new table or column either succeeds, which means the
 * step is treated as done, or throws, which triggers the DDL. Steps whose change cannot be seen by
 * a select, such as a column type change or an added column on some tables, use a marker file
 * under `vfu.root_path` instead, and that file is written only once the statements have returned.
 * Each method catches its own exceptions, so one failing step does not stop the caller from
 * reaching the next. Inside a step, the statements run in sequence and depend on the ones before
 * them: a primary key or index needs the `CREATE TABLE` above it, and the steps are not rolled
 * back as a unit.
 */
using FirebirdSql.Data.FirebirdClient;
using System;

using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace ObneTra
{
    public partial class SelfUpdateWin : Form
    {
        /// <summary>
        /// Creates HAPPY_HOUR with a primary key on ID and an index on PROD_ID, but only when the
        /// probe cannot read HAPPY_HOUR.ID. The probe is the only guard. If the `CREATE TABLE`
        /// succeeds and a later statement throws, the next run finds the table and skips the key
        /// and the index.
        /// </summary>
        private void Update_Base_135()  //happy hours table
        {
            try
            {
                // Reused for the `CREATE TABLE` text, which is logged after the key is added.
                string update_q;
                FbCommand myCom;
                // Stays false unless the probe reader opens, so any exception counts as "not
                // applied", including a closed connection as well as a missing table.
                Boolean done1 = false;

                try
                {
                    // The probe only opens and closes a reader and never reads a row, so an empty
                    // HAPPY_HOUR still sets done1 to true. Only an error from preparing or
                    // executing the select marks the step as pending.
                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "SELECT FIRST 1 ID FROM HAPPY_HOUR";
                    IDataReader myReader = myCom.ExecuteReader();

                    // The reader and command are released before the flag is set, so a throw while
                    // closing also leaves the step pending.
                    myReader.Close();
                    myReader.Dispose();
                    myCom.Dispose();
                    done1 = true;
                }
                catch (Exception eeeq)
                {
                    done1 = false;
                }


                if (!done1)
                {

                    // D1 to D7 are NOT NULL SMALLINTs defaulting to 0, and HOURFROM and HOURTO
                    // default to -1. An insert that omits them gets those values. PROD_ID and
                    // PROD_NUME are nullable WIN1251 text.
                    update_q = "CREATE TABLE HAPPY_HOUR (ID INTEGER NOT NULL,PROD_ID VARCHAR(50) CHARACTER SET WIN1251 COLLATE WIN1251,PROD_NUME VARCHAR(250) CHARACTER SET WIN1251 COLLATE WIN1251,D1 SMALLINT DEFAULT 0 NOT NULL,D2 SMALLINT DEFAULT 0 NOT NULL,D3 SMALLINT DEFAULT 0 NOT NULL,D4 SMALLINT DEFAULT 0 NOT NULL,D5 SMALLINT DEFAULT 0 NOT NULL,D6 SMALLINT DEFAULT 0 NOT NULL,D7 SMALLINT DEFAULT 0 NOT NULL,BRUT NUMERIC(8, 2) DEFAULT 0 NOT NULL,HOURFROM INTEGER DEFAULT -1 NOT NULL,HOURTO INTEGER DEFAULT -1 NOT NULL);";

                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = update_q;
                    myCom.ExecuteNonQuery();
                    myCom.Dispose();

                    myCom = vfdbcon.CreateCommand();
                    // The key is added as a separate statement after the table exists. It would
                    // fail if run before the `CREATE TABLE`, and rows with a NULL or duplicate ID
                    // are rejected from here on.
                    myCom.CommandText = "ALTER TABLE HAPPY_HOUR ADD PRIMARY KEY (ID);";
                    myCom.ExecuteNonQuery();
                    myCom.Dispose();

                    mylog.LogMessage("UPDATE Base 135  - " + update_q);


                    myCom = vfdbcon.CreateCommand();
                    // Secondary index on the product code. It is created only on the run that
                    // creates the table.
                    myCom.CommandText = "CREATE INDEX IDX_PROD_HH ON HAPPY_HOUR(PROD_ID)";
                    myCom.ExecuteNonQuery();
                    myCom.Dispose();

                    mylog.LogMessage("UPDATE Base 135  - " + update_q);

                }

            }
            catch (Exception baeeexe)
            {
                mylog.LogMessage("SelfUpdate::Update_134" + baeeexe.ToString());
            }
        }

        /// <summary>
        /// Adds a NOTA column to PRODUCTIE when selecting PRODUCTIE.NOTA fails. The probe reads no
        /// data, so an empty PRODUCTIE table still counts as already updated.
        /// </summary>
        private void Update_Base_136() //productie nota
        {
            try
            {
                string update_q;
                FbCommand myCom;
                Boolean done1 = false;

                try
                {
                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "SELECT FIRST 1 NOTA FROM PRODUCTIE";
                    IDataReader myReader = myCom.ExecuteReader();

                    myReader.Close();
                    myReader.Dispose();
                    myCom.Dispose();
                    done1 = true;
                }
                catch (Exception eeeq1)
                {
                    done1 = false;
                }


                if (!done1)
                {

                    // NOT NULL with a DEFAULT, so inserts that do not name NOTA still store 'NA'
                    // and satisfy the constraint.
                    update_q = "ALTER TABLE PRODUCTIE ADD NOTA VARCHAR(500) DEFAULT 'NA' NOT NULL;";

                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = update_q;
                    myCom.ExecuteNonQuery();

                    // Logged only after ExecuteNonQuery returns, so a failing ALTER is reported by
                    // the outer catch instead.
                    mylog.LogMessage("UPDATE Base 136 - " + update_q);

                    myCom.Dispose();
                }

            }
            catch (Exception baeeexe)
            {
                mylog.LogMessage("SelfUpdate::Update_136" + baeeexe.ToString());
            }
        }


        /// <summary>
        /// Adds ASIG_ID to FACTURI when the column cannot be selected. The step runs again on every
        /// call until the probe succeeds.
        /// </summary>
        private void Update_Base_137()
        {
            try
            {
                string update_q;
                FbCommand myCom;

                Boolean done = false;

                try
                {
                    // If FACTURI itself is missing, the probe also fails and the ALTER below then
                    // throws too, which is logged as Update_137.
                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "SELECT FIRST 1 ASIG_ID FROM FACTURI";
                    IDataReader myReader = myCom.ExecuteReader();

                    myReader.Close();
                    myReader.Dispose();
                    myCom.Dispose();
                    done = true;
                }

                catch (Exception exmz)
                {
                    done = false;
                }

                if (!done)
                {

                    update_q = "ALTER TABLE FACTURI ADD ASIG_ID INTEGER DEFAULT '0' NOT NULL;";

                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = update_q;
                    myCom.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE Base 137 - " + update_q);

                    myCom.Dispose();
                }

            }
            catch (Exception baeeexe)
            {
                mylog.LogMessage("SelfUpdate::Update_137" + baeeexe.ToString());
            }
        }


        /// <summary>
        /// Adds a due-date column SCADENTA to RECEPTIE_FACTURI when it cannot be selected.
        /// </summary>
        private void Update_Base_138()
        {
            try
            {
                string update_q;
                FbCommand myCom;
                Boolean done = false;

                try
                {
                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "SELECT FIRST 1 SCADENTA FROM RECEPTIE_FACTURI";
                    IDataReader myReader = myCom.ExecuteReader();

                    myReader.Close();
                    myReader.Dispose();
                    myCom.Dispose();
                    done = true;
                }

                catch (Exception exth)
                {
                    done = false;
                }


                if (!done)
                {

                    // No default and no NOT NULL, so existing and new rows hold NULL until a value
                    // is written.
                    update_q = "ALTER TABLE RECEPTIE_FACTURI ADD SCADENTA TIMESTAMP;";

                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = update_q;
                    myCom.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE Base 138 - " + update_q);

                    myCom.Dispose();
                }

            }
            catch (Exception baeeexe)
            {
                mylog.LogMessage("SelfUpdate::Update_138" + baeeexe.ToString());
            }
        }


        /// <summary>
        /// Adds DEVIZ_ID to BON_CONSUM. The same table gains DESCRIERE in Update_Base_147, which
        /// uses its own probe, so the two steps are independent of each other.
        /// </summary>
        private void Update_Base_139()  //bon consum deviz referint
        {
            try
            {
                Boolean done = false;
                FbCommand myCom;

                try
                {
                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "SELECT FIRST 1 DEVIZ_ID FROM BON_CONSUM";
                    IDataReader myReader = myCom.ExecuteReader();

                    myReader.Close();
                    myReader.Dispose();
                    myCom.Dispose();
                    done = true;
                }

                catch (Exception exm)
                {
                    done = false;
                }

                if (!done)
                {
                    // Defaults to 0 and is NOT NULL, so every row has an integer value in DEVIZ_ID
                    // even when no value is supplied.
                    string update_q = "ALTER TABLE BON_CONSUM ADD DEVIZ_ID INTEGER DEFAULT 0 NOT NULL;";

                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = update_q;
                    myCom.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE Base 139 - " + update_q);

                    myCom.Dispose();
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_139" + ex.ToString());
            }
        }


        /// <summary>
        /// Creates the DISPOZITIE table with a primary key on ID when the probe on DISPOZITIE.ID
        /// fails. No secondary index is created here.
        /// </summary>
        private void Update_Base_140()  //dispozitie
        {
            try
            {

                FbCommand myCom;
                Boolean done1 = false;

                try
                {
                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "SELECT FIRST 1 ID FROM DISPOZITIE";
                    IDataReader myReader = myCom.ExecuteReader();

                    myReader.Close();
                    myReader.Dispose();
                    myCom.Dispose();
                    done1 = true;
                }
                catch (Exception eeeq)
                {
                    done1 = false;
                }


                if (!done1)
                {

                    // ANGAJAT is NOT NULL without a default, so every insert must supply it. The
                    // text columns default to empty strings, SUMA to 0 with two decimals, and
                    // EXCHANGE to 'RON'. DATA_EMITERII is the only nullable column besides none of
                    // the defaults, and it has no default.
                    string update_q = "CREATE TABLE DISPOZITIE (ID INTEGER NOT NULL,TIPDOC VARCHAR(1) DEFAULT 'P' NOT NULL,NUME VARCHAR(200) DEFAULT '' NOT NULL,FUNCTIA VARCHAR(100) DEFAULT '' NOT NULL,ACTID VARCHAR(10) DEFAULT '' NOT NULL,SERIA VARCHAR(10) DEFAULT '' NOT NULL,NRSER VARCHAR(20) DEFAULT '' NOT NULL,DATA_EMITERII TIMESTAMP,SUMA DECIMAL(15,2) DEFAULT 0 NOT NULL,SCOP VARCHAR(1000) DEFAULT '' NOT NULL, ANGAJAT INTEGER NOT NULL,EXCHANGE_ID INTEGER DEFAULT 0 NOT NULL, EXCHANGE VARCHAR(5) DEFAULT 'RON' NOT NULL);";


                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = update_q;
                    myCom.ExecuteNonQuery();
                    myCom.Dispose();
                    

                    // Runs only after the table exists. The log line below records the `CREATE
                    // TABLE` text, not this statement.
                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "ALTER TABLE DISPOZITIE ADD PRIMARY KEY (ID);";
                    myCom.ExecuteNonQuery();
                    myCom.Dispose();

                    mylog.LogMessage("UPDATE Base 140  - " + update_q);
                    
                }

            }
            catch (Exception baeeexe)
            {
                mylog.LogMessage("SelfUpdate::Update_140" + baeeexe.ToString());
            }
        }

        /// <summary>
        /// Adds ASIGURARE to DISTRIBUITORI. It follows the same probe-then-ALTER pattern as the
        /// Base steps but logs under the "deviz 20" label.
        /// </summary>
        private void Update_Deviz_20()  //distributor
        {
            try
            {

                FbCommand myCom;
                Boolean done1 = false;

                try
                {
                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "SELECT FIRST 1 ASIGURARE FROM DISTRIBUITORI";
                    IDataReader myReader = myCom.ExecuteReader();

                    myReader.Close();
                    myReader.Dispose();
                    myCom.Dispose();
                    done1 = true;
                }
                catch (Exception eeeq)
                {
                    done1 = false;
                }

                if (!done1)
                {
                    myCom = vfdbcon.CreateCommand();
                    // A SMALLINT defaulting to 0, NOT NULL, so rows that do not set it hold 0.
                    string update_q = "ALTER TABLE DISTRIBUITORI ADD ASIGURARE SMALLINT DEFAULT 0 NOT NULL;";
                    myCom.CommandText = update_q;
                    myCom.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE deviz 20 - " + update_q);
                    myCom.Dispose();
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::DEVIZ 20" + e.ToString());
            }
        }


        /// <summary>
        /// Widens RECEPTIE_PROD.PROD_ID to VARCHAR(50). A select of PROD_ID succeeds both before
        /// and after a type change, so a probe could not tell them apart. This step is therefore
        /// gated by the marker file alone.
        /// </summary>
        private void Update_Base_141()  //update size for cod
        {
            try
            {
                // Built by plain concatenation, so for example a root_path of C:\App gives
                // C:\App/update_q_141_x.log. Only the file's existence is checked, never its
                // contents.
                string qfname = vfu.root_path + "/update_q_141_x.log";

                // Deleting the marker makes the ALTER run again on the next call.
                if (!File.Exists(qfname))
                {
                    FbCommand myCom;

                    string update_q = "ALTER TABLE RECEPTIE_PROD ALTER COLUMN PROD_ID TYPE VARCHAR(50)";

                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = update_q;
                    // If the ALTER throws, control skips to the outer catch before the marker is
                    // created. The step is then attempted again on the next run.
                    myCom.ExecuteNonQuery();
                    myCom.Dispose();

                    // AppendText creates the file when absent. It records the time in
                    // vfu.fullclientdateformat and a warning line, and the presence of the file is
                    // what suppresses the step from then on.
                    StreamWriter log001x = File.AppendText(qfname);
                    log001x.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    log001x.WriteLine("DO NOT DELETE THIS FILE!");
                    log001x.Close();
                    log001x.Dispose();

                    mylog.LogMessage("UPDATE Base - 141" + update_q);
                }

            }
            catch (Exception baeeexe)
            {
                mylog.LogMessage("SelfUpdate::Base141" + baeeexe.ToString());
            }
        }


        /// <summary>
        /// Creates PUNCT2DISCOUNT, indexes PUNCT and seeds one row, but only when the probe on
        /// PUNCT fails. The table has no primary key, so duplicate PUNCT values are accepted.
        /// </summary>
        private void Update_Base_142()
        {
            try
            {
                FbCommand myCom;
                Boolean done = false;


                try
                {
                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "SELECT FIRST 1 PUNCT FROM PUNCT2DISCOUNT";
                    IDataReader myReader = myCom.ExecuteReader();

                    myReader.Close();
                    myReader.Dispose();
                    myCom.Dispose();
                    done = true;
                }

                catch (Exception exm1)
                {
                    done = false;
                }

                if (!done)
                {

                    string update_q = "CREATE TABLE PUNCT2DISCOUNT (PUNCT INTEGER DEFAULT 0 NOT NULL,DISCOUNT INTEGER DEFAULT 0 NOT NULL);";

                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = update_q;
                    myCom.ExecuteNonQuery();
                    myCom.Dispose();

                    myCom = vfdbcon.CreateCommand();
                    // A plain, non-unique index. It speeds lookups by PUNCT without preventing
                    // repeats.
                    myCom.CommandText = "CREATE INDEX IDX_P2D_P ON PUNCT2DISCOUNT(PUNCT);";
                    myCom.ExecuteNonQuery();
                    myCom.Dispose();

                    mylog.LogMessage("UPDATE Base 142  - " + update_q);

                    myCom = vfdbcon.CreateCommand();
                    // The seed row (PUNCT 100, DISCOUNT 2) is inserted only on the run that
                    // creates the table. Later runs see the table and skip it, even if this insert
                    // failed.
                    myCom.CommandText = "INSERT INTO PUNCT2DISCOUNT(PUNCT,DISCOUNT) VALUES(100,2);";
                    myCom.ExecuteNonQuery();
                    myCom.Dispose();

                    mylog.LogMessage("UPDATE Base 142  - " + update_q);

                }

            }
            catch (Exception baeeexe)
            {
                mylog.LogMessage("SelfUpdate::Update_134" + baeeexe.ToString());
            }
        }


        /// <summary>
        /// Adds GEST_ID to RECEPTIE_FACTURI, gated by a marker file rather than a probe up front.
        /// </summary>
        private void Update_Base_143()  //receptie_facturi - gest_id
        {
            try
            {
                // Each marker-based step has its own file name, so markers from different steps
                // never suppress one another.
                string qfname = vfu.root_path + "/update_q_143_x.log";

                if (!File.Exists(qfname))
                {

                    // The inner try lets the marker be written when GEST_ID already exists, so a
                    // second launch skips the ALTER entirely.
                    try
                    {
                        FbCommand myCom;

                        string update_q = "ALTER TABLE RECEPTIE_FACTURI ADD GEST_ID INTEGER DEFAULT 0 NOT NULL";

                        // Applied directly without probing, so when the column already exists the
                        // ALTER throws and control passes to the catch below.
                        myCom = vfdbcon.CreateCommand();
                        myCom.CommandText = update_q;
                        myCom.ExecuteNonQuery();
                        myCom.Dispose();

                        // Written only after the ALTER returns, so the marker reflects a completed
                        // change.
                        StreamWriter log001x = File.AppendText(qfname);
                        log001x.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                        log001x.WriteLine("DO NOT DELETE THIS FILE!");
                        log001x.Close();
                        log001x.Dispose();

                        mylog.LogMessage("UPDATE Base - 143" + update_q);
                    }

                    catch (Exception ex143)
                    {
                        // Any failure of the ALTER lands here, not only a column that already
                        // exists. The probe below throws to the outer catch unless GEST_ID can be
                        // read, so the marker is written only when the column is present.
                        FbCommand probeCom = vfdbcon.CreateCommand();
                        probeCom.CommandText = "SELECT FIRST 1 GEST_ID FROM RECEPTIE_FACTURI";
                        IDataReader probeReader = probeCom.ExecuteReader();
                        probeReader.Close();
                        probeReader.Dispose();
                        probeCom.Dispose();
                        StreamWriter log001x = File.AppendText(qfname);
                        log001x.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                        log001x.WriteLine("DO NOT DELETE THIS FILE!");
                        log001x.Close();
                        log001x.Dispose();
                        mylog.LogMessage("UPDATE Base - 143 - ALREADY DONE");

                    }

                }

            }
            catch (Exception baeeexe)
            {
                mylog.LogMessage("SelfUpdate::Base143" + baeeexe.ToString());
            }
        }


        /// <summary>
        /// Same scheme as Update_Base_143 but for FACTURI.GEST_ID, with its own marker file. Once
        /// the marker exists, neither the ALTER nor the probe runs again.
        /// </summary>
        private void Update_Base_144()  //facturi - gest_id
        {
            try
            {
                string qfname = vfu.root_path + "/update_q_144_x.log";

                if (!File.Exists(qfname))
                {

                    try
                    {
                        FbCommand myCom;

                        string update_q = "ALTER TABLE FACTURI ADD GEST_ID INTEGER DEFAULT 0 NOT NULL";

                        myCom = vfdbcon.CreateCommand();
                        myCom.CommandText = update_q;
                        myCom.ExecuteNonQuery();
                        myCom.Dispose();

                        StreamWriter log001x = File.AppendText(qfname);
                        log001x.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                        log001x.WriteLine("DO NOT DELETE THIS FILE!");
                        log001x.Close();
                        log001x.Dispose();

                        mylog.LogMessage("UPDATE Base - 144" + update_q);
                    }

                    catch (Exception ex143)
                    {
                        // The probe is the only check on this path. If it throws, the outer catch
                        // logs Base144, no marker is written, and the whole step repeats on the
                        // next call.
                        FbCommand probeCom = vfdbcon.CreateCommand();
                        probeCom.CommandText = "SELECT FIRST 1 GEST_ID FROM FACTURI";
                        IDataReader probeReader = probeCom.ExecuteReader();
                        probeReader.Close();
                        probeReader.Dispose();
                        probeCom.Dispose();
                        StreamWriter log001x = File.AppendText(qfname);
                        log001x.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                        log001x.WriteLine("DO NOT DELETE THIS FILE!");
                        log001x.Close();
                        log001x.Dispose();
                        mylog.LogMessage("UPDATE Base - 144 - ALREADY DONE");

                    }

                }

            }
            catch (Exception baeeexe)
            {
                mylog.LogMessage("SelfUpdate::Base144" + baeeexe.ToString());
            }
        }


        /// <summary>
        /// Same marker-plus-fallback-probe scheme as Update_Base_143, applied to INCASARI.GEST_ID
        /// with marker update_q_145_x.log.
        /// </summary>
        private void Update_Base_145()  //incasari - gest_id
        {
            try
            {
                string qfname = vfu.root_path + "/update_q_145_x.log";

                if (!File.Exists(qfname))
                {

                    try
                    {
                        FbCommand myCom;

                        string update_q = "ALTER TABLE INCASARI ADD GEST_ID INTEGER DEFAULT 0 NOT NULL";

                        myCom = vfdbcon.CreateCommand();
                        myCom.CommandText = update_q;
                        myCom.ExecuteNonQuery();
                        myCom.Dispose();

                        StreamWriter log001x = File.AppendText(qfname);
                        log001x.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                        log001x.WriteLine("DO NOT DELETE THIS FILE!");
                        log001x.Close();
                        log001x.Dispose();

                        mylog.LogMessage("UPDATE Base - 145" + update_q);
                    }

                    catch (Exception ex145)
                    {
                        // Reaching this point means the ALTER failed for some reason. The marker
                        // below is written only if GEST_ID can actually be selected from INCASARI.
                        FbCommand probeCom = vfdbcon.CreateCommand();
                        probeCom.CommandText = "SELECT FIRST 1 GEST_ID FROM INCASARI";
                        IDataReader probeReader = probeCom.ExecuteReader();
                        probeReader.Close();
                        probeReader.Dispose();
                        probeCom.Dispose();
                        StreamWriter log001x = File.AppendText(qfname);
                        log001x.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                        log001x.WriteLine("DO NOT DELETE THIS FILE!");
                        log001x.Close();
                        log001x.Dispose();
                        mylog.LogMessage("UPDATE Base - 145 - ALREADY DONE");

                    }

                }

            }
            catch (Exception baeeexe)
            {
                mylog.LogMessage("SelfUpdate::Base145" + baeeexe.ToString());
            }
        }


        /// <summary>
        /// Creates COMENZI_PIESE and COMENZI_PIESE_PROD, each with a primary key on ID. The probe
        /// checks only COMENZI_PIESE. If that table exists, the second table is never created or
        /// checked by this method.
        /// </summary>
        private void Update_Base_146()  //comenzi piese
        {
            try
            {
                FbCommand myCom;
                Boolean done1 = false;

                try
                {
                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "SELECT FIRST 1 ID FROM COMENZI_PIESE";
                    IDataReader myReader = myCom.ExecuteReader();

                    myReader.Close();
                    myReader.Dispose();
                    myCom.Dispose();
                    done1 = true;
                }
                catch (Exception eeeq)
                {
                    done1 = false;
                }


                if (!done1)
                {

                    // BENEFICIAR, ANGAJAT, TOTAL_BRUT and STATUS are NOT NULL with no default, so
                    // inserts must supply all four.
                    string update_q = "CREATE TABLE COMENZI_PIESE (ID INTEGER NOT NULL,BENEFICIAR INTEGER NOT NULL,BENEFICIAR_NUME VARCHAR(200) CHARACTER SET WIN1251 COLLATE WIN1251,DATA_COMANDA TIMESTAMP, ANGAJAT INTEGER NOT NULL ,OBS VARCHAR(200) CHARACTER SET WIN1251 COLLATE WIN1251, TOTAL_BRUT DECIMAL(8,2) NOT NULL,STATUS VARCHAR(30) NOT NULL );";

                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = update_q;
                    myCom.ExecuteNonQuery();
                    myCom.Dispose();


                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "ALTER TABLE COMENZI_PIESE ADD PRIMARY KEY (ID);";
                    myCom.ExecuteNonQuery();
                    myCom.Dispose();

                    mylog.LogMessage("UPDATE Base 146  - " + update_q);


                    // No foreign key is declared from COMANDA_ID to COMENZI_PIESE.ID, so the
                    // database itself does not enforce the link between the two tables. UM_STR and
                    // STATUS must be supplied on insert.
                    update_q = "CREATE TABLE COMENZI_PIESE_PROD (ID INTEGER NOT NULL, COMANDA_ID INTEGER NOT NULL, PROD_ID VARCHAR(100) CHARACTER SET WIN1251 COLLATE WIN1251,PROD_NUME VARCHAR(200) CHARACTER SET WIN1251 COLLATE WIN1251, CANTITATEA DECIMAL(8,3), PRET_BRUT DECIMAL(8,2),UM_STR VARCHAR(5) NOT NULL,STATUS VARCHAR(30) NOT NULL)";

                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = update_q;
                    myCom.ExecuteNonQuery();
                    myCom.Dispose();


                    // Executed only after both CREATE TABLE statements and the first key have
                    // succeeded, because any earlier throw jumps to the outer catch.
                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "ALTER TABLE COMENZI_PIESE_PROD ADD PRIMARY KEY (ID);";
                    myCom.ExecuteNonQuery();
                    myCom.Dispose();

                    mylog.LogMessage("UPDATE Base 146  - " + update_q);

                }

            }
            catch (Exception baeeexe)
            {
                mylog.LogMessage("SelfUpdate::Update_146" + baeeexe.ToString());
            }
        }


        /// <summary>
        /// Adds DESCRIERE to BON_CONSUM when it cannot be selected. It defaults to an empty string
        /// and is NOT NULL.
        /// </summary>
        private void Update_Base_147()  //deviz
        {
            try
            {
                Boolean done = false;
                FbCommand myCom;

                try
                {
                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "SELECT FIRST 1 DESCRIERE FROM BON_CONSUM";
                    IDataReader myReader = myCom.ExecuteReader();

                    myReader.Close();
                    myReader.Dispose();
                    myCom.Dispose();
                    done = true;
                }

                catch (Exception exm)
                {
                    done = false;
                }

                if (!done)
                {
                    string update_q = "ALTER TABLE BON_CONSUM ADD DESCRIERE VARCHAR(100) DEFAULT '' NOT NULL";

                    myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = update_q;
                    myCom.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE Base_147 - " + update_q);

                    myCom.Dispose();
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_147" + ex.ToString());
            }
        }


        /// <summary>
        /// Adds OREZI to ANGAJAT when the probe fails, then appends to its marker file on every
        /// call. Nothing in this method reads the marker, so the probe alone decides whether the
        /// ALTER runs.
        /// </summary>
        private void Update_Base_148a()  //deviz
        {
            // Computed before the try because the marker write below sits outside it.
            string qfname = vfu.root_path + "/update_q_1148a_x.log";

            try
            {

                Boolean done1 = false;

                try
                {

                    FbCommand myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "SELECT FIRST 1 OREZI FROM ANGAJAT";
                    IDataReader myReader = myCom.ExecuteReader();

                    myReader.Close();
                    myReader.Dispose();
                    myCom.Dispose();
                    done1 = true;

                }
                catch (Exception eeeq)
                {

                    done1 = false;
                }

                if (!done1)
                {
                    // NUMERIC(2,2) with DEFAULT 8, NOT NULL.
                    string update_q = "ALTER TABLE ANGAJAT ADD OREZI NUMERIC(2,2) DEFAULT 8 NOT NULL";

                   
                    FbCommand myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = update_q;
                    myCom.ExecuteNonQuery();
                    myCom.Dispose();

                    mylog.LogMessage("UPDATE Base_148 - " + update_q);
                }


            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Base148a" + ex.ToString());
            }


            // Outside the try, so this runs whether the ALTER succeeded, failed or was skipped.
            // Each call appends two more lines, and any file error here propagates out of the
            // method instead of being logged.
            StreamWriter log001x = File.AppendText(qfname);
            log001x.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
            log001x.WriteLine("DO NOT DELETE THIS FILE!");
            log001x.Close();
            log001x.Dispose();

        }


        /// <summary>
        /// Same shape as Update_Base_148a, for ANGAJAT.VALOAREORASUPL with DEFAULT 1.5 and its own
        /// marker file.
        /// </summary>
        private void Update_Base_148b()  //deviz
        {
            string qfname = vfu.root_path + "/update_q_1148b_x.log";

            try
            {

                Boolean done1 = false;

                try
                {

                    FbCommand myCom = vfdbcon.CreateCommand();
                    // The same probe as in the other steps: any exception, not only a missing
                    // column, leads to the ALTER below.
                    myCom.CommandText = "SELECT FIRST 1 VALOAREORASUPL FROM ANGAJAT";
                    IDataReader myReader = myCom.ExecuteReader();

                    myReader.Close();
                    myReader.Dispose();
                    myCom.Dispose();
                    done1 = true;
                }
                catch (Exception eeeq)
                {

                    done1 = false;
                }

                if (!done1)
                {
                    string update_q = "ALTER TABLE ANGAJAT ADD VALOAREORASUPL NUMERIC(2,2) DEFAULT 1.5 NOT NULL";

                    
                    FbCommand myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = update_q;
                    myCom.ExecuteNonQuery();

                    myCom.Dispose();

                    mylog.LogMessage("UPDATE Base_148b - " + update_q);
                }


            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Base148bb" + ex.ToString());
            }


            // Appended unconditionally after the try/catch, as in Update_Base_148a.
            StreamWriter log001x = File.AppendText(qfname);
            log001x.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
            log001x.WriteLine("DO NOT DELETE THIS FILE!");
            log001x.Close();
            log001x.Dispose();

        }


        /// <summary>
        /// Same shape as Update_Base_148a, for ANGAJAT.VALOAREORAW with DEFAULT 1.7. The marker is
        /// written after every call.
        /// </summary>
        private void Update_Base_148c() /// deviz
        {
            string qfname = vfu.root_path + "/update_q_1148c_x.log";

            try
            {

                Boolean done1 = false;

                try
                {

                    FbCommand myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = "SELECT FIRST 1 VALOAREORAW FROM ANGAJAT";
                    IDataReader myReader = myCom.ExecuteReader();

                    myReader.Close();
                    myReader.Dispose();
                    myCom.Dispose();
                    done1 = true;

                }
                catch (Exception eeeq)
                {

                    done1 = false;
                }

                if (!done1)
                {
                    string update_q = "ALTER TABLE ANGAJAT ADD VALOAREORAW NUMERIC(2,2) DEFAULT 1.7 NOT NULL";

                  
                    FbCommand myCom = vfdbcon.CreateCommand();
                    myCom.CommandText = update_q;
                    myCom.ExecuteNonQuery();

                    myCom.Dispose();

                    mylog.LogMessage("UPDATE Base_148c - " + update_q);
                }


            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Base148c" + ex.ToString());
            }


            // Any exception from creating or writing this file leaves the method uncaught.
            StreamWriter log001x = File.AppendText(qfname);
            log001x.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
            log001x.WriteLine("DO NOT DELETE THIS FILE!");
            log001x.Close();
            log001x.Dispose();
        }//eo update base 148c
        
        
        
        
        
        /// <summary>
        /// Creates PONTAJ with a primary key on ID and an index on DATA_ADD, but only when the
        /// probe on PONTAJ.ID fails. Failures are logged by the inner catch as Update_P1.
        /// </summary>
        private void Update_P_1()  //pontaj first step
        {
            try
            {
                FbCommand myCom;

                try
                {
                    Boolean done1 = false;
                    try
                    {

                        myCom = vfdbcon.CreateCommand();
                        myCom.CommandText = "SELECT FIRST 1 ID FROM PONTAJ";
                        IDataReader myReader = myCom.ExecuteReader();

                        myReader.Close();
                        myReader.Dispose();
                        myCom.Dispose();
                        done1 = true;
                    }
                    catch (Exception eeeq)
                    {

                        done1 = false;
                    }

                    if (!done1)
                    {

                        // DATA_ADD is a nullable TIMESTAMP, and the other columns are NOT NULL
                        // with defaults: NUME and DIRECTIA are empty strings, ANGAJAT_ID is 0. ID
                        // has no default, so every insert must supply it.
                        string update_q = "CREATE TABLE PONTAJ (ID INTEGER NOT NULL, NUME VARCHAR(100) DEFAULT '' NOT NULL, ANGAJAT_ID INTEGER DEFAULT 0 NOT NULL, DATA_ADD TIMESTAMP,DIRECTIA VARCHAR(2) DEFAULT '' NOT NULL );";

                        myCom = vfdbcon.CreateCommand();
                        myCom.CommandText = update_q;
                        myCom.ExecuteNonQuery();

                        myCom.Dispose();

                        // update_q now holds the key statement, so the log line after it records
                        // this rather than the `CREATE TABLE`.
                        update_q = "ALTER TABLE PONTAJ ADD PRIMARY KEY (ID);";
                        myCom = vfdbcon.CreateCommand();
                        myCom.CommandText = update_q;
                        myCom.ExecuteNonQuery();
                        myCom.Dispose();

                        mylog.LogMessage("UPDATE PONTAJ 1  - " + update_q);


                        IDbCommand myCommand = vfdbcon.CreateCommand();
                        // Index on DATA_ADD, created only after the key succeeds. It is skipped on
                        // later runs once PONTAJ exists, even if this statement failed.
                        update_q = "CREATE INDEX IDX_DATAAA ON PONTAJ(DATA_ADD)";
                        myCommand.CommandText = update_q;
                        myCommand.ExecuteNonQuery();
                        mylog.LogMessage("UPDATE PONTAJ 1 - " + update_q);

                    }



                }
                catch (Exception eeeq)
                {
                    mylog.LogMessage("SelfUpdate::Update_P1" + eeeq.ToString());
                }
            }




            catch (Exception baeeexe)
            {
                mylog.LogMessage("SelfUpdate::pontaj 1" + baeeexe.ToString());
            }
        }//eo update pontaj base 1


        /// <summary>
        /// Adds LALUCRU to ANGAJAT when it cannot be selected, defaulting to 0 and NOT NULL. Errors
        /// are logged by the inner catch as Update_P2.
        /// </summary>
        private void Update_P_2() // pontaj
        {
            try
            {


                FbCommand myCom;

                try
                {
                    Boolean done2 = false;

                    try
                    {

                        // The probe reads ANGAJAT, the same table that Update_Base_148a, 148b and
                        // 148c extend. Each of those checks only its own column.
                        myCom = vfdbcon.CreateCommand();
                        myCom.CommandText = "SELECT FIRST 1 LALUCRU FROM ANGAJAT";
                        IDataReader myReader = myCom.ExecuteReader();

                        myReader.Close();
                        myReader.Dispose();
                        myCom.Dispose();
                        done2 = true;
                    }
                    catch (Exception eeeq)
                    {

                        done2 = false;
                    }


                    if (!done2)
                    {


                        string update_q = "ALTER TABLE ANGAJAT ADD LALUCRU SMALLINT DEFAULT 0 NOT NULL;";

                        myCom = vfdbcon.CreateCommand();
                        myCom.CommandText = update_q;
                        myCom.ExecuteNonQuery();
                        mylog.LogMessage("UPDATE Pontaj 2 - " + update_q);

                        myCom.Dispose();

                    }
                }
                catch (Exception eeeq)
                {
                    mylog.LogMessage("SelfUpdate::Update_P2" + eeeq.ToString());
                }



            }
            catch (Exception baeeexe)
            {
                mylog.LogMessage("SelfUpdate::pontaj 2" + baeeexe.ToString());
            }


        }//eo update pontaj base 2



        /// <summary>
        /// Widens BON_CONSUM_PROD.CANTITATEA to NUMERIC(12,3) and PRET_ORIG to NUMERIC(15,4), gated
        /// by the marker update_q_0149_x.log.
        /// </summary>
        private void Update_Base_149(){ ///149 cantitate numeric(12,3) / pret_orig numeric(15,4)

            try
            {
                string qfname = vfu.root_path + "/update_q_0149_x.log";

                if (!File.Exists(qfname))
                  {
                      string update_q;
                      FbCommand myCom;



                      // The two ALTERs run in order. If the second throws, the first has already
                      // been applied but no marker is written, so both are issued again on the
                      // next call.
                      update_q = "ALTER TABLE BON_CONSUM_PROD ALTER COLUMN CANTITATEA TYPE NUMERIC(12, 3);";
                    
                      myCom = vfdbcon.CreateCommand();
                      myCom.CommandText = update_q;
                      myCom.ExecuteNonQuery();
                      myCom.Dispose();

                       mylog.LogMessage("UPDATE 149 - " + update_q);

                      update_q = "ALTER TABLE BON_CONSUM_PROD ALTER COLUMN PRET_ORIG TYPE NUMERIC(15, 4);";

                      myCom = vfdbcon.CreateCommand();
                      myCom.CommandText = update_q;
                      myCom.ExecuteNonQuery();
                      myCom.Dispose();

                      mylog.LogMessage("UPDATE 149 - " + update_q);



                      // Reached only after both ALTERs have returned, so the marker exists only
                      // when both type changes have been executed.
                      StreamWriter log001x = File.AppendText(qfname);
                       log001x.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                       log001x.WriteLine("DO NOT DELETE THIS FILE!");
                       log001x.Close();
                       log001x.Dispose();

                       mylog.LogMessage("UPDATE Base - " + update_q);

                } //eo if

            }
            catch (Exception baeeexe)
            {
                mylog.LogMessage("SelfUpdate::Base149" + baeeexe.ToString());
            }

        }//eo update 149








    }//end class
}//end namespace
