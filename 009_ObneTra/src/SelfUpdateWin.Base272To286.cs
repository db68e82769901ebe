/*
 * Brings a Firebird database schema up to date through the shared connection vfdbcon, with one
 * schema step per method. Most steps first run a SELECT FIRST 1 on the table or column they add.
 * If that probe throws, the catch block runs the DDL that creates it, so a step whose probe
 * succeeds changes nothing. Tables with automatic keys also get a generator and a BEFORE INSERT
 * trigger that fills the key only when an insert leaves it null. Every method logs its failures
 * through mylog and swallows them, while Update_FF_Inv is guarded by a marker file under
 * vfu.root_path instead of a probe.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
namespace ObneTra
{
    public partial class SelfUpdateWin : Form
    {
        /// <summary>
        /// Creates the INTERNAL_MSG table, its primary key, the generator gen_msg_id and the ID
        /// trigger when the table cannot be read. The probe also succeeds on an empty table,
        /// because FIRST 1 just returns no rows. Only an exception, such as a missing table, leads
        /// to creation.
        /// </summary>
        private void Update_Base_272()
        {
            try
            {
                try
                {
                    // Any exception from these lines, not only a missing table, sends control into
                    // the creation path in the catch below. The reader is closed without reading a
                    // row, because only whether the statement runs matters.
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 ID FROM INTERNAL_MSG";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {

                    // ID is declared NOT NULL so that the separate ALTER TABLE that follows can
                    // make it the primary key.
                    string myse = "CREATE TABLE INTERNAL_MSG (ID INTEGER NOT NULL, MSGTEXT VARCHAR(1000) DEFAULT '' NOT NULL, DTADD TIMESTAMP, ANG_FROM INTEGER DEFAULT 0 NOT NULL, ANG_TO INTEGER DEFAULT 0 NOT NULL,STATUS INTEGER DEFAULT 0 NOT NULL);";
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = myse;
                    // If CREATE TABLE or the key step throws, control jumps to the outer catch, so
                    // neither the generator nor the trigger is created in this call.
                    myco.ExecuteNonQuery();
                    myco.Dispose();
                    FbCommand myjee = vfdbcon.CreateCommand();
                    myjee.CommandText = "ALTER TABLE INTERNAL_MSG ADD PRIMARY KEY (ID);";
                    myjee.ExecuteNonQuery();
                    myjee.Dispose();
                    mylog.LogMessage("UPDATE Base 262  - " + myse);


                    myse = "";
                    // Creating the generator has its own try, so an existing gen_msg_id is only
                    // logged and the reset and trigger steps still run.
                    try
                    {

                        myse = "CREATE GENERATOR gen_msg_id";
                        FbCommand gen2020 = vfdbcon.CreateCommand();
                        gen2020.CommandText = myse;
                        gen2020.ExecuteNonQuery();
                        mylog.LogMessage("UPDATE Base 272 - " + myse);
                        gen2020.Dispose();
                    }
                    catch (Exception ez)
                    {
                        mylog.LogMessage("SelfUpdate::262(ALREADY DONE)" + ez.ToString());
                    }

                    // The reset is outside any inner try, so if it fails the outer catch logs it
                    // and the trigger is never created. Because the table now exists, the probe
                    // succeeds on the next call and this path is not retried.
                    myse = "SET GENERATOR gen_msg_id TO 0";
                    FbCommand gen2021 = vfdbcon.CreateCommand();
                    gen2021.CommandText = myse;
                    gen2021.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 272 - " + myse);
                    gen2021.Dispose();

                    try
                    {
                        // The trigger draws from gen_msg_id only when the insert leaves ID null.
                        // An insert that supplies its own ID keeps that value, and the generator
                        // does not advance for it.
                        myse = "CREATE TRIGGER INTMSG_ID FOR INTERNAL_MSG ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_msg_id; END";

                        FbCommand gen2022 = vfdbcon.CreateCommand();
                        gen2022.CommandText = myse;
                        gen2022.ExecuteNonQuery();
                        mylog.LogMessage("UPDATE Base 272 - " + myse);
                        gen2022.Dispose();
                    }
                    catch (Exception ez)
                    {
                        mylog.LogMessage("SelfUpdate::272(ALREADY DONE)" + ez.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                // The method returns normally after logging, so the caller goes on to its next
                // step even when this one failed part way.
                this.mylog.LogMessage("SelfUpdate::Update_272" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds the NICKNAME column to ANGAJAT when selecting that column fails.
        /// </summary>
        private void Update_Base_273()
        {
            try
            {
                try
                {
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 NICKNAME FROM ANGAJAT";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {
                    // The DEFAULT lets a NOT NULL column be added to a table that may already hold
                    // rows; those rows read an empty string.
                    string mysel = "ALTER TABLE ANGAJAT ADD NICKNAME VARCHAR(100) DEFAULT '' NOT NULL";

                    FbCommand myco1 = vfdbcon.CreateCommand();
                    myco1.CommandText = mysel;
                    myco1.ExecuteNonQuery();
                    myco1.Dispose();
                    mylog.LogMessage("UPDATE Base 273  - " + mysel);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_273" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates the DOCS_PL table with its primary key, generator gen_docspl_id and the
        /// DOCSPL_ID trigger, following the same sequence as Update_Base_272.
        /// </summary>
        private void Update_Base_274()
        {
            try
            {
                try
                {
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 ID FROM DOCS_PL";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {
                    // Only ID, DOCNR, DOCTYPE and STATUS are NOT NULL; the three timestamps and
                    // DOCDET may stay null.
                    string myse = "CREATE TABLE DOCS_PL (ID INTEGER NOT NULL, DOCNR INTEGER DEFAULT 0 NOT NULL, " +
                        "DOCTYPE VARCHAR(50) DEFAULT '' NOT NULL, DTADD TIMESTAMP,DT1 TIMESTAMP,DT2 TIMESTAMP, DOCDET VARCHAR(300),STATUS INTEGER DEFAULT 0 NOT NULL);";
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = myse;
                    myco.ExecuteNonQuery();
                    myco.Dispose();
                    FbCommand myjee = vfdbcon.CreateCommand();
                    myjee.CommandText = "ALTER TABLE DOCS_PL ADD PRIMARY KEY (ID);";
                    myjee.ExecuteNonQuery();
                    myjee.Dispose();
                    mylog.LogMessage("UPDATE Base 264  - " + myse);


                    myse = "";
                    // An existing gen_docspl_id makes this statement throw, and that error is only
                    // logged so the reset still runs.
                    try
                    {

                        myse = "CREATE GENERATOR gen_docspl_id";
                        FbCommand gen2020 = vfdbcon.CreateCommand();
                        gen2020.CommandText = myse;
                        gen2020.ExecuteNonQuery();
                        mylog.LogMessage("UPDATE Base 274 - " + myse);
                        gen2020.Dispose();
                    }
                    catch (Exception ez)
                    {
                        mylog.LogMessage("SelfUpdate::264(ALREADY DONE)" + ez.ToString());
                    }

                    // The reset is outside an inner try, so a failure here skips the trigger.
                    // Because DOCS_PL already exists by then, later probes will not return to this
                    // path.
                    myse = "SET GENERATOR gen_docspl_id TO 0";
                    FbCommand gen2021 = vfdbcon.CreateCommand();
                    gen2021.CommandText = myse;
                    gen2021.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 274 - " + myse);
                    gen2021.Dispose();

                    try
                    {
                        // The trigger fills ID from gen_docspl_id only when an insert leaves ID
                        // null.
                        myse = "CREATE TRIGGER DOCSPL_ID FOR DOCS_PL ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_docspl_id; END";

                        FbCommand gen2022 = vfdbcon.CreateCommand();
                        gen2022.CommandText = myse;
                        gen2022.ExecuteNonQuery();
                        mylog.LogMessage("UPDATE Base 274 - " + myse);
                        gen2022.Dispose();
                    }
                    catch (Exception ez)
                    {
                        mylog.LogMessage("SelfUpdate::274(ALREADY DONE)" + ez.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("SelfUpdate::Update_274" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates BF_WAIT with a primary key on ID but no generator or trigger, so every insert
        /// into it must supply ID itself.
        /// </summary>
        private void Update_Base_275()
        {
            try
            {
                try
                {
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 ID FROM BF_WAIT";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {
                    // POSNR defaults to 1 and BFNR to 0, while CANT, BRUT and ANGAJAT_ID have no
                    // default and may be null.
                    string myse = "CREATE TABLE BF_WAIT (ID INTEGER NOT NULL, BFNR INTEGER DEFAULT 0 NOT NULL, POSNR INTEGER DEFAULT 1 NOT NULL, " +
                        "PROD_ID VARCHAR(50) DEFAULT '' NOT NULL, PROD_NAME VARCHAR(100) DEFAULT '' NOT NULL,CANT NUMERIC(15,3), BRUT NUMERIC(15,2),ANGAJAT_ID INTEGER );";
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = myse;
                    myco.ExecuteNonQuery();
                    myco.Dispose();
                    FbCommand myjee = vfdbcon.CreateCommand();
                    myjee.CommandText = "ALTER TABLE BF_WAIT ADD PRIMARY KEY (ID);";
                    myjee.ExecuteNonQuery();
                    myjee.Dispose();
                }
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("SelfUpdate::Update_Base_275" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds the SCORE column to DISTRIBUITORI when selecting that column fails.
        /// </summary>
        private void Update_Base_276()
        {
            try
            {
                try
                {
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 SCORE FROM DISTRIBUITORI";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {
                    // Existing rows get SCORE 0 through the DEFAULT, which the NOT NULL constraint
                    // requires.
                    string mysel = "ALTER TABLE DISTRIBUITORI ADD SCORE INTEGER DEFAULT 0 NOT NULL";

                    FbCommand myco1 = vfdbcon.CreateCommand();
                    myco1.CommandText = mysel;
                    myco1.ExecuteNonQuery();
                    myco1.Dispose();
                    mylog.LogMessage("UPDATE Base 276  - " + mysel);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_276" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds an ID generator and BEFORE INSERT trigger to the existing INVENTAR_PRODANDROID
        /// table once per installation, using a marker file instead of a schema probe. The marker
        /// is written only after the generator has been set. A failure up to that point leaves no
        /// marker, so the whole step runs again on the next call.
        /// </summary>
        private void Update_FF_Inv()
        {
            try
            {
                // Only the existence of this file is checked; deleting it makes the step run
                // again.
                string logfile = this.vfu.root_path + "/update_ff_inv.log";
                if (!System.IO.File.Exists(logfile))
                {
                    FbCommand myco01 = this.vfdbcon.CreateCommand();
                    // max(ID) is read first so that the generator can continue from the rows
                    // already in the table.
                    myco01.CommandText = "SELECT max(ID) FROM INVENTAR_PRODANDROID";
                    IDataReader dr01 = myco01.ExecuteReader(CommandBehavior.SingleRow);
                    int mygen = 0; ;
                    if (dr01.Read())
                    {
                        // On an empty table max returns one row holding NULL, and this guard keeps
                        // mygen at 0 in that case.
                        if (!dr01.IsDBNull(0))
                        {
                            mygen = dr01.GetInt32(0);
                        }

                    }
                    dr01.Close();
                    dr01.Dispose();
                    myco01.Dispose();



                    string myse = "";



                    try
                    {

                        // An existing generator makes this statement throw; the error is logged
                        // and the step goes on to set the value.
                        myse = "CREATE GENERATOR gen_invandroprod_id";
                        FbCommand gen2020 = this.vfdbcon.CreateCommand();
                        gen2020.CommandText = myse;
                        gen2020.ExecuteNonQuery();
                        this.mylog.LogMessage("UPDATE Base FFInv - " + myse);
                        gen2020.Dispose();
                    }
                    catch (Exception ez)
                    {
                        this.mylog.LogMessage("SelfUpdate::FFInv(ALREADY DONE)" + ez.ToString());
                    }

                    // For example, with max(ID) 57 the statement becomes SET GENERATOR
                    // gen_invandroprod_id TO 57. If it throws, the outer catch skips the trigger
                    // and the marker file.
                    myse = "SET GENERATOR gen_invandroprod_id TO " + mygen;
                    FbCommand gen2021 = this.vfdbcon.CreateCommand();
                    gen2021.CommandText = myse;
                    gen2021.ExecuteNonQuery();
                    this.mylog.LogMessage("UPDATE Base FFInv - " + myse);
                    gen2021.Dispose();

                    try
                    {
                        // The trigger assigns ID from gen_invandroprod_id only when an insert
                        // leaves it null.
                        myse = "CREATE TRIGGER INVANDROPRODID FOR INVENTAR_PRODANDROID ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_invandroprod_id; END";

                        FbCommand gen2022 = this.vfdbcon.CreateCommand();
                        gen2022.CommandText = myse;
                        gen2022.ExecuteNonQuery();
                        this.mylog.LogMessage("UPDATE Base FFInv - " + myse);
                        gen2022.Dispose();
                    }
                    catch (Exception ez)
                    {
                        this.mylog.LogMessage("SelfUpdate::FFInv(ALREADY DONE)" + ez.ToString());
                    }
                    // AppendText creates the file when it is missing. The file holds a timestamp
                    // in vfu.fullclientdateformat and a warning line. A failed trigger creation
                    // was only logged above, so the marker is written in that case too.
                    System.IO.StreamWriter mylogw = System.IO.File.AppendText(logfile);
                    mylogw.WriteLine(System.DateTime.Now.ToString(this.vfu.fullclientdateformat));
                    mylogw.WriteLine("DO NOT DELETE THIS FILE!");
                    mylogw.Close();
                    mylogw.Dispose();
                    this.mylog.LogMessage("UPDATE Base - FFInv" + myse);
                }
            }
            catch (System.Exception ex)
            {
                this.mylog.LogMessage("SelfUpdate::FF_2" + ex.ToString());
            }    
        }

        /// <summary>
        /// Adds the PAYLINK column to PROFORME when selecting that column fails.
        /// </summary>
        private void Update_Base_277()
        {
            try
            {
                try
                {
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 PAYLINK FROM PROFORME";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {
                    string mysel = "ALTER TABLE PROFORME ADD PAYLINK VARCHAR(500) DEFAULT '' NOT NULL;";
                    IDbCommand myco1 = vfdbcon.CreateCommand();
                    myco1.CommandText = mysel;
                    myco1.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 277  - " + mysel);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_277" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds an HTML column to CRM_SARCINI when selecting that column fails.
        /// </summary>
        private void Update_Base_278()
        {
            try
            {
                try
                {
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 HTML FROM CRM_SARCINI";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {
                    FbCommand myco1 = vfdbcon.CreateCommand();

                    // The BLOB column has no default and is nullable, so existing rows read NULL
                    // for it.
                    string sqlselect = "ALTER TABLE CRM_SARCINI ADD HTML BLOB";
                    myco1.CommandText = sqlselect;
                    myco1.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base278 " + sqlselect);
                    myco1.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::base 278 " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds an HTML BLOB column to CRM_NOTES when selecting that column fails; existing rows
        /// read NULL for it.
        /// </summary>
        private void Update_Base_279()
        {
            try
            {
                try
                {
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 HTML FROM CRM_NOTES";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {
                    FbCommand myco1 = vfdbcon.CreateCommand();

                    string sqlselect = "ALTER TABLE CRM_NOTES ADD HTML BLOB";
                    myco1.CommandText = sqlselect;
                    myco1.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base279 " + sqlselect);
                    myco1.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::base 279 " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds REZOLVARE to CRM_SARCINI when selecting that column fails; existing rows get an
        /// empty string.
        /// </summary>
        private void Update_Base_280()
        {
            try
            {
                try
                {
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 REZOLVARE FROM CRM_SARCINI";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {
                    FbCommand myco1 = vfdbcon.CreateCommand();

                    string sqlselect = "ALTER TABLE CRM_SARCINI ADD REZOLVARE VARCHAR(3000) DEFAULT '' NOT NULL";
                    myco1.CommandText = sqlselect;
                    myco1.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base280 " + sqlselect);
                    myco1.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::base 280 " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds CLIENT_MUST to CRM_SARCINI when selecting that column fails; the column holds at
        /// most 10 characters and defaults to an empty string.
        /// </summary>
        private void Update_Base_281()
        {
            try
            {
                try
                {
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 CLIENT_MUST FROM CRM_SARCINI";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {
                    FbCommand myco1 = vfdbcon.CreateCommand();

                    string sqlselect = "ALTER TABLE CRM_SARCINI ADD CLIENT_MUST VARCHAR(10) DEFAULT '' NOT NULL";
                    myco1.CommandText = sqlselect;
                    myco1.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base280 " + sqlselect);
                    myco1.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::base 281 " + ex.ToString());
            }
        }

        /// <summary>
        /// Creates METRO_CODES, keyed by PRODID, with an index on METRO_CODE1, when the table
        /// cannot be read.
        /// </summary>
        private void Update_Base_282()
        {
            try
            {
                try
                {
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 PRODID FROM METRO_CODES";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {
                    // Only PRODID is declared NOT NULL, which the primary key step that follows
                    // needs.
                    string myse = "CREATE TABLE METRO_CODES (PRODID VARCHAR(100) NOT NULL,METRO_CODE1 VARCHAR(100),METRO_CODE2 VARCHAR(100),CATALOG_VERSION VARCHAR(100));";
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = myse;
                    myco.ExecuteNonQuery();
                    myco.Dispose();
                    FbCommand myjee = vfdbcon.CreateCommand();
                    // The primary key allows one row per PRODID; inserting a PRODID that already
                    // exists fails.
                    myjee.CommandText = "ALTER TABLE METRO_CODES ADD PRIMARY KEY (PRODID);";
                    myjee.ExecuteNonQuery();
                    myjee.Dispose();

                    // This index is not unique, so several rows may share a METRO_CODE1. If
                    // creating it fails, the table already exists, so the probe on the next call
                    // succeeds and the index is not retried.
                    myse = "CREATE INDEX IDX_METROCOE1 ON METRO_CODES(METRO_CODE1)";
                    FbCommand myco2 = vfdbcon.CreateCommand();
                    myco2.CommandText = myse;
                    myco2.ExecuteNonQuery();
                    myco2.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::base 282 " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds METRO_CODE, at most 10 characters with an empty-string default, to GRUP_PRODUSE
        /// when selecting that column fails.
        /// </summary>
        private void Update_Base_283()
        {
            try
            {
                try
                {
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 METRO_CODE FROM GRUP_PRODUSE";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {
                    FbCommand myco1 = vfdbcon.CreateCommand();

                    string sqlselect = "ALTER TABLE GRUP_PRODUSE ADD METRO_CODE VARCHAR(10) DEFAULT '' NOT NULL";
                    myco1.CommandText = sqlselect;
                    myco1.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base283 " + sqlselect);
                    myco1.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::base 283 " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds METRO_CODE, at most 100 characters with an empty-string default, to
        /// RECEPTIE_FACTURI when selecting that column fails.
        /// </summary>
        private void Update_Base_284()
        {
            try
            {
                try
                {
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 METRO_CODE FROM RECEPTIE_FACTURI";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {
                    FbCommand myco1 = vfdbcon.CreateCommand();

                    string sqlselect = "ALTER TABLE RECEPTIE_FACTURI ADD METRO_CODE VARCHAR(100) DEFAULT '' NOT NULL";
                    myco1.CommandText = sqlselect;
                    myco1.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base284 " + sqlselect);
                    myco1.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::base 284 " + ex.ToString());
            }
        }

        /// <summary>
        /// Creates METRO_FACTURI with no primary key and a non-unique index on DOCID, so several
        /// rows may share a DOCID.
        /// </summary>
        private void Update_Base_285()
        {
            try
            {
                try
                {
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 DOCID FROM METRO_FACTURI";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {
                    // DOCID and STARE default to 0 and an empty string; the other columns may be
                    // null.
                    string myse = "CREATE TABLE METRO_FACTURI (DOCID INTEGER DEFAULT 0 NOT NULL ,DOCTYPE VARCHAR(100),DOCNR VARCHAR(100),DOCDATE TIMESTAMP,FURNIZOR VARCHAR(100),CLIENT VARCHAR(100),STARE VARCHAR(10) DEFAULT '' NOT NULL);";
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = myse;
                    myco.ExecuteNonQuery();
                    myco.Dispose();
                    FbCommand myjee = vfdbcon.CreateCommand();

                    myse = "CREATE INDEX IDX_METROINV1 ON METRO_FACTURI(DOCID)";
                    FbCommand myco2 = vfdbcon.CreateCommand();
                    myco2.CommandText = myse;
                    myco2.ExecuteNonQuery();
                    myco2.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::base 285 " + ex.ToString());
            }
        }

        /// <summary>
        /// Creates METRO_RAPOARTE with its key, index, generator gen_merap_id and the MERAP_ID
        /// trigger. It then seeds two rows, one with RAPTYPE 'RPAY' and one with 'SQRT'. Each seed
        /// row has a DATA_SHED date derived from yesterday.
        /// </summary>
        private void Update_Base_286()
        {
            try
            {
                try
                {
                    FbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = "SELECT FIRST 1 RAPID FROM METRO_RAPOARTE";
                    IDataReader dr = myco.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    myco.Dispose();
                }
                catch (Exception ex)
                {
                    string myse = "CREATE TABLE METRO_RAPOARTE (RAPID INTEGER NOT NULL ,RAPTYPE VARCHAR(100) DEFAULT '' NOT NULL, DATA_SEND TIMESTAMP, DATA_SHED TIMESTAMP,STARE VARCHAR(10) DEFAULT '' NOT NULL);";
                    IDbCommand myco = vfdbcon.CreateCommand();
                    myco.CommandText = myse;
                    myco.ExecuteNonQuery();
                    myco.Dispose();
                    myco = vfdbcon.CreateCommand();
                    myco.CommandText = "ALTER TABLE METRO_RAPOARTE ADD PRIMARY KEY (RAPID);";
                    myco.ExecuteNonQuery();
                    myco.Dispose();

                    myse = "CREATE INDEX IDX_METRORAP1 ON METRO_RAPOARTE(RAPID)";
                    myco = vfdbcon.CreateCommand();
                    myco.CommandText = myse;
                    myco.ExecuteNonQuery();
                    myco.Dispose();

                    try
                    {
                        // An existing generator is only logged, so the value and trigger steps
                        // still run.
                        myse = "CREATE GENERATOR gen_merap_id";
                        myco = vfdbcon.CreateCommand();
                        myco.CommandText = myse;
                        myco.ExecuteNonQuery();
                        myco.Dispose();
                    }
                    catch (Exception ez)
                    {
                        mylog.LogMessage("SelfUpdate::METRO-RAP(ALREADY DONE)" + ez.ToString());
                    }

                    myco = vfdbcon.CreateCommand();
                    // The table was created earlier in this call, so it holds no rows yet. max
                    // returns NULL, mygen stays 0, and the increment below makes it 1.
                    myco.CommandText = "SELECT max(RAPID) FROM METRO_RAPOARTE";
                    IDataReader dr2 = myco.ExecuteReader(CommandBehavior.SingleRow);
                    int mygen = 0; ;
                    if (dr2.Read())
                    {
                        if (!dr2.IsDBNull(0))
                        {
                            mygen = dr2.GetInt32(0);
                        }

                    }
                    dr2.Close();
                    dr2.Dispose();
                    myco.Dispose();
                    mygen++;

                    // With mygen 1 the statement is SET GENERATOR gen_merap_id TO 1. A failure
                    // here skips the trigger and both inserts, and later probes find the table and
                    // do not return to this path.
                    myse = "SET GENERATOR gen_merap_id TO " + mygen;
                    myco = vfdbcon.CreateCommand();
                    myco.CommandText = myse;
                    myco.ExecuteNonQuery();
                    myco.Dispose();

                    try
                    {
                        // The inserts below omit RAPID and rely on this trigger to fill it. If the
                        // trigger cannot be created, RAPID NOT NULL makes those inserts fail into
                        // the outer catch.
                        myse = "CREATE TRIGGER MERAP_ID FOR METRO_RAPOARTE ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.RAPID is NULL) then NEW.RAPID = next value for gen_merap_id; END";
                        myco = vfdbcon.CreateCommand();
                        myco.CommandText = myse;
                        myco.ExecuteNonQuery();
                        myco.Dispose();
                    }
                    catch (Exception ez)
                    {
                        mylog.LogMessage("SelfUpdate::METRORAP2(ALREADY DONE)" + ez.ToString());
                    }

                    // dt is yesterday, so a run on day 1 of month 3 treats dt as falling in month
                    // 2.
                    DateTime dt = System.DateTime.Now.AddDays(-1);
                    DateTime dt2 = new DateTime(dt.Year, dt.Month, 1, 0, 0, 0);
                    // dt2 is the first day of the month before dt's month. With dt in month 2, dt2
                    // is day 1 of month 1.
                    dt2 = dt2.AddMonths(-1);
                    myco = vfdbcon.CreateCommand();
                    // DATA_SEND is the current time formatted with vfu.dbextradateformat, and
                    // DATA_SHED is dt2 formatted with vfu.dbdateformat, both spliced into the SQL
                    // text. RETURNING RAPID makes ExecuteScalar return the key that the trigger
                    // assigned.
                    myco.CommandText = "INSERT INTO METRO_RAPOARTE(RAPTYPE,DATA_SEND,DATA_SHED,STARE) VALUES ('RPAY','" + System.DateTime.Now.ToString(vfu.dbextradateformat) + "','" + dt2.ToString(vfu.dbdateformat) + "','OK') RETURNING RAPID";
                    int newrapid = (int)myco.ExecuteScalar();
                    myco.Dispose();

                    // dt3 is the first day of the quarter before dt's quarter. This line covers
                    // months 1 to 3, giving day 1 of month 10 in the previous year, and the checks
                    // below replace it for the other quarters. With dt in month 8, dt3 is day 1 of
                    // month 4.
                    DateTime dt3 = new DateTime(dt.Year - 1, 10, 1, 0, 0, 0);
                    if (dt.Month == 4 || dt.Month == 5 || dt.Month == 6)
                    {
                        dt3 = new DateTime(dt.Year, 1, 1, 0, 0, 0);
                    }
                    if (dt.Month == 7 || dt.Month == 8 || dt.Month == 9)
                    {
                        dt3 = new DateTime(dt.Year, 4, 1, 0, 0, 0);
                    }
                    if (dt.Month == 10 || dt.Month == 11 || dt.Month == 12)
                    {
                        dt3 = new DateTime(dt.Year, 7, 1, 0, 0, 0);
                    }

                    myco = vfdbcon.CreateCommand();
                    // The SQRT row gets the same DATA_SEND and STARE as the RPAY row but uses dt3
                    // as DATA_SHED, and its key replaces newrapid.
                    myco.CommandText = "INSERT INTO METRO_RAPOARTE(RAPTYPE,DATA_SEND,DATA_SHED,STARE) VALUES ('SQRT','" + System.DateTime.Now.ToString(vfu.dbextradateformat) + "','" + dt3.ToString(vfu.dbdateformat) + "','OK') RETURNING RAPID";
                    newrapid = (int)myco.ExecuteScalar();
                    myco.Dispose();

                }
            }
            catch (Exception ex)
            {
                // If either seed insert fails, the table and trigger already exist. The next
                // call's probe then succeeds, so the missing rows are not inserted again.
                mylog.LogMessage("SelfUpdate::base 286 " + ex.ToString());
            }
        }
    }
}
