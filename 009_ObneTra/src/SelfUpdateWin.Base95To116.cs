/*
 * Brings the Firebird database schema, and a few stored values, up to the level this build
 * expects, with one numbered step per method. All the steps use the shared connection vfdbcon,
 * which must be open, and each catches and logs its own errors through mylog; the one exception is
 * the flag write at the end of Update_Base_116. Most steps probe with a throwaway SELECT of the
 * column or table they add. If that SELECT throws, the code reads it as "not there yet" and runs
 * the DDL in the catch block. Steps that change a column type or write data cannot be detected by
 * a probe, so they test for a flag file under vfu.root_path instead and create it once the change
 * has run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;

using FirebirdSql.Data.FirebirdClient;

// -----------  Auto UPDATE  Apps   ------------------------------------------
namespace ObneTra
{
    public partial class SelfUpdateWin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Widens RECEPTIE_PROD.VALOARE_BUC to NUMERIC(15, 4), which holds up to 15 digits with 4
        /// after the point, so 12345678901.2345 fits. A probe SELECT can't tell an old column type
        /// from a new one, so the flag file update_q_1095_x.log records that the step has run.
        /// </summary>
        void Update_Base_95()
        {
            try
            {

                // The flag lives under vfu.root_path, not in the database. Pointing the same
                // folder at another database therefore skips the step there.
                string FlagFile = vfu.root_path + "/update_q_1095_x.log";
            if (!File.Exists(FlagFile))
            {
                string SelectStr = "ALTER TABLE RECEPTIE_PROD ALTER COLUMN VALOARE_BUC TYPE NUMERIC(15, 4);";

                FbCommand vfc2 = vfdbcon.CreateCommand();
                vfc2.CommandText = SelectStr;
                // If the ALTER throws, control jumps to the outer catch before the flag is
                // written, so the step runs again on the next start.
                vfc2.ExecuteNonQuery();
                vfc2.Dispose();

                // scriu fisierul flag
                StreamWriter SW2 = File.AppendText(FlagFile);
                // Only the file's existence is tested later. The timestamp and warning line are
                // for someone looking at the folder, and File.AppendText creates the file if it is
                // missing.
                SW2.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                SW2.WriteLine("DO NOT DELETE THIS FILE!");
                SW2.Close();
                SW2.Dispose();

                // This is logged after the flag is written, so the message means both the ALTER
                // and the flag succeeded.
                mylog.LogMessage("UPDATE Base - " + SelectStr);
            }

            }
            catch(Exception e)
            {
                mylog.LogMessage("SelfUpdate::Base95" + e.ToString());
            }

        }


        /// <summary>
        /// Adds PRODUSE.UNITATI as an INTEGER with DEFAULT 1 and NOT NULL. Any exception from the
        /// probe, not only "unknown column", sends control to the ALTER in the inner catch.
        /// </summary>
        void Update_Base_96()
        {
            try
            {

                try
                {
                FbCommand vfc = vfdbcon.CreateCommand();
                vfc.CommandText = "SELECT FIRST 1 UNITATI FROM PRODUSE";
                // Opening the reader is enough, because Firebird rejects an unknown column when it
                // prepares the statement. No row has to be read, so an empty PRODUSE still passes
                // the probe.
                IDataReader dr1 = vfc.ExecuteReader();
                dr1.Close();
                dr1.Dispose();
                vfc.Dispose();
                }
                catch (Exception)
                {
                    // A failing ALTER is not caught by this inner catch. It reaches the outer
                    // catch and is logged with the step name.
                    string SelectStr = "ALTER TABLE PRODUSE ADD UNITATI INTEGER DEFAULT 1 NOT NULL";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();
                    mylog.LogMessage("UPDATE Base 96  - " + SelectStr);
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_96" + e.ToString());
            }

        }

        /// <summary>
        /// Replaces the updater executable with a newly delivered copy. It runs only when
        /// ObneTraUpdater_new.exe is present, so it is a no-op on most starts.
        /// </summary>
        void Update_Base_97()
        {
            try
            {
                if(File.Exists(vfu.root_path + "/ObneTraUpdater_new.exe"))
                {
                    // overwrite = true, because ObneTraUpdater.exe normally already exists. The
                    // copy fails with an IOException if the target is still running and locked.
                    // The new file is then kept, and the swap is retried on the next start.
                    File.Copy(vfu.root_path + "/ObneTraUpdater_new.exe",vfu.root_path + "/ObneTraUpdater.exe",true);
                    // If Delete throws after a successful copy, the new file remains. The next
                    // start then repeats the same overwrite copy before trying the delete again.
                    File.Delete(vfu.root_path + "/ObneTraUpdater_new.exe");

                    // Unlike the flag files of steps 95 and 104, this file guards nothing.
                    // AppendText adds one timestamp and one warning line each time a new updater
                    // is installed, so the file grows with each swap.
                    StreamWriter SW2 = File.AppendText(vfu.root_path + "/update_q_1097_x.log");
                    SW2.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    SW2.WriteLine("DO NOT DELETE THIS FILE!");
                    SW2.Close();
                    SW2.Dispose();

                    mylog.LogMessage("UPDATE Base - 97 AUTO SELF UPDATE");
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Base97" + e.ToString());
            }

        }

        /// <summary>
        /// Creates DOCS_TIP, then its primary key on ID, then the index IDX_NUMEDOC on NUME, as
        /// three separate statements. The probe only checks that the table exists. If the table is
        /// created but the key or index statement fails, the outer catch logs it, and later starts
        /// skip the whole step, so the table stays without them.
        /// </summary>
        void Update_Base_98()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT FIRST 1 ID FROM DOCS_TIP";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "CREATE TABLE DOCS_TIP(ID INTEGER NOT NULL, NUME VARCHAR(240) DEFAULT '' NOT NULL,TEMPLATE VARCHAR(240) DEFAULT '' NOT NULL );";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    // The primary key is added in its own statement after CREATE TABLE. This works
                    // because the CREATE already declared ID as NOT NULL, which Firebird requires
                    // for key columns.
                    FbCommand vfc3 = vfdbcon.CreateCommand();
                    vfc3.CommandText = "ALTER TABLE DOCS_TIP ADD PRIMARY KEY (ID);";
                    vfc3.ExecuteNonQuery();
                    vfc3.Dispose();

                    // The CREATE is logged only after the key succeeded, so a "Base 98" log line
                    // means both the table and its key are in place.
                    mylog.LogMessage("UPDATE Base 98  - " + SelectStr);

                    // SelectStr is reused so that the second log line shows the index statement
                    // instead of the table DDL.
                    SelectStr = "CREATE INDEX IDX_NUMEDOC ON DOCS_TIP(NUME)";
                    FbCommand vfc4 = vfdbcon.CreateCommand();
                    vfc4.CommandText = SelectStr;
                    vfc4.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 98 - " + SelectStr);
                    vfc4.Dispose();


                    vfc4.Dispose();
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_98" + e.ToString());
            }

        }

        /// <summary>
        /// Creates DOCS_LIST in the same way: table, primary key on ID, then the index
        /// IDX_NUMEDOCLIST on NUME. An insert that supplies only ID gets TEMPLATE_ID 0, CLIENT_ID
        /// -1 and empty strings for NUME, PATH2FILE and TEMPLATE.
        /// </summary>
        void Update_Base_99()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT FIRST 1 ID FROM DOCS_LIST";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "CREATE TABLE DOCS_LIST(ID INTEGER NOT NULL, NUME VARCHAR(240) DEFAULT '' NOT NULL,PATH2FILE VARCHAR(240) DEFAULT '' NOT NULL,TEMPLATE_ID INTEGER DEFAULT 0 NOT NULL, TEMPLATE VARCHAR(240) DEFAULT '' NOT NULL,CLIENT_ID INTEGER DEFAULT -1 NOT NULL);";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    FbCommand vfc3 = vfdbcon.CreateCommand();
                    vfc3.CommandText = "ALTER TABLE DOCS_LIST ADD PRIMARY KEY (ID);";
                    vfc3.ExecuteNonQuery();
                    vfc3.Dispose();

                    mylog.LogMessage("UPDATE Base 99  - " + SelectStr);

                    SelectStr = "CREATE INDEX IDX_NUMEDOCLIST ON DOCS_LIST(NUME)";
                    FbCommand vfc4 = vfdbcon.CreateCommand();
                    vfc4.CommandText = SelectStr;
                    vfc4.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 99 - " + SelectStr);
                    vfc4.Dispose();
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_99" + e.ToString());
            }

        }

        /// <summary>
        /// Creates DOCS_DETAIL with its key on ID and the index IDX_ENDLIST on NAME. TVALUE is NOT
        /// NULL with no default, so every insert must supply it, while DOC_ID falls back to -1 and
        /// NAME to an empty string.
        /// </summary>
        void Update_Base_100()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT FIRST 1 ID FROM DOCS_DETAIL";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "CREATE TABLE DOCS_DETAIL(ID INTEGER NOT NULL,DOC_ID INTEGER DEFAULT -1 NOT NULL, NAME VARCHAR(240) DEFAULT '' NOT NULL, TVALUE VARCHAR(5000) NOT NULL);";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    FbCommand vfc3 = vfdbcon.CreateCommand();
                    vfc3.CommandText = "ALTER TABLE DOCS_DETAIL ADD PRIMARY KEY (ID);";
                    vfc3.ExecuteNonQuery();
                    vfc3.Dispose();

                    mylog.LogMessage("UPDATE Base 100  - " + SelectStr);

                    SelectStr = "CREATE INDEX IDX_ENDLIST ON DOCS_DETAIL(NAME)";
                    FbCommand vfc4 = vfdbcon.CreateCommand();
                    vfc4.CommandText = SelectStr;
                    vfc4.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 100 - " + SelectStr);
                    vfc4.Dispose();
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_100" + e.ToString());
            }

        }

        /// <summary>
        /// Creates PRODUSE_LOT with its key on ID and two indexes, IDX_LOT1 on LOT and IDX_LOT_EXP
        /// on DATA_EXPIRARE. The two TIMESTAMP columns may be null. CANTITATE is NUMERIC(12, 3),
        /// which leaves 9 digits before the point, so 123456789.123 is the largest shape it holds.
        /// </summary>
        void Update_Base_101()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT FIRST 1 ID FROM PRODUSE_LOT";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "CREATE TABLE PRODUSE_LOT(ID INTEGER NOT NULL,NIR_ID INTEGER DEFAULT -1 NOT NULL, PROD_ID VARCHAR(50) DEFAULT '' NOT NULL, LOT VARCHAR(240) DEFAULT '' NOT NULL, DATA_INTRARE TIMESTAMP,DATA_EXPIRARE TIMESTAMP,CANTITATE NUMERIC(12, 3) DEFAULT 0.0 NOT NULL );";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    FbCommand vfc3 = vfdbcon.CreateCommand();
                    vfc3.CommandText = "ALTER TABLE PRODUSE_LOT ADD PRIMARY KEY (ID);";
                    vfc3.ExecuteNonQuery();
                    vfc3.Dispose();

                    mylog.LogMessage("UPDATE Base 101  - " + SelectStr);

                    SelectStr = "CREATE INDEX IDX_LOT1 ON PRODUSE_LOT(LOT)";
                    // Each index is a separate command. If the first index fails, the second is
                    // not attempted, and the probe skips this step on later starts.
                    IDbCommand vfc4 = vfdbcon.CreateCommand();
                    vfc4.CommandText = SelectStr;
                    vfc4.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 101 - " + SelectStr);

                    SelectStr = "CREATE INDEX IDX_LOT_EXP ON PRODUSE_LOT(DATA_EXPIRARE)";
                    FbCommand vfc5 = vfdbcon.CreateCommand();
                    vfc5.CommandText = SelectStr;
                    vfc5.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 101 - " + SelectStr);

                    vfc5.Dispose();
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_101" + e.ToString());
            }

        }

        /// <summary>
        /// Adds RECEPTIE.EXPORTED as VARCHAR(3) with default 'NO'. Step 103 adds the same column to
        /// BON_FISCAL, and each table has its own probe, so one can succeed while the other fails.
        /// </summary>
        void Update_Base_102()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT FIRST 1 EXPORTED FROM RECEPTIE";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "ALTER TABLE RECEPTIE ADD EXPORTED VARCHAR(3) DEFAULT 'NO' NOT NULL";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    mylog.LogMessage("UPDATE Base 102  - " + SelectStr);
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_102" + e.ToString());
            }

        }

        /// <summary>
        /// Same change as step 102, applied to BON_FISCAL.EXPORTED.
        /// </summary>
        void Update_Base_103()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT FIRST 1 EXPORTED FROM BON_FISCAL";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "ALTER TABLE BON_FISCAL ADD EXPORTED VARCHAR(3) DEFAULT 'NO' NOT NULL";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    mylog.LogMessage("UPDATE Base 103  - " + SelectStr);
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_103" + e.ToString());
            }

        }

        /// <summary>
        /// Widens PLATI.NR_FACTURA to VARCHAR(1000). A type change can't be probed, so the flag
        /// file update_q_1104_x.log marks the step as done, written only after the ALTER returns.
        /// </summary>
        void Update_Base_104()
        {
            try
            {

                string FlagFile = vfu.root_path + "/update_q_1104_x.log";
                if (!File.Exists(FlagFile))
                {
                    string SelectStr = "ALTER TABLE PLATI ALTER COLUMN NR_FACTURA TYPE VARCHAR(1000)";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    // scriu fisierul flag
                    StreamWriter SW2 = File.AppendText(FlagFile);
                    SW2.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    SW2.WriteLine("DO NOT DELETE THIS FILE!");
                    SW2.Close();
                    SW2.Dispose();

                    mylog.LogMessage("UPDATE Base - " + SelectStr);
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Base104" + e.ToString());
            }

        }

        /// <summary>
        /// Adds UM_IDX with default 1 to FACTURI_PROD. Steps 106 and 107 add the same column to
        /// AVIZE_PROD and PROFORME_PROD, each with its own probe and its own try blocks.
        /// </summary>
        void Update_Base_105()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT FIRST 1 UM_IDX FROM FACTURI_PROD";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "ALTER TABLE FACTURI_PROD ADD UM_IDX INTEGER DEFAULT 1 NOT NULL;";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    mylog.LogMessage("UPDATE Base 105  - " + SelectStr);
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_105" + e.ToString());
            }

        }

        /// <summary>
        /// Same UM_IDX column as step 105, for AVIZE_PROD.
        /// </summary>
        void Update_Base_106()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT FIRST 1 UM_IDX FROM AVIZE_PROD";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "ALTER TABLE AVIZE_PROD ADD UM_IDX INTEGER DEFAULT 1 NOT NULL;";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    mylog.LogMessage("UPDATE Base 106  - " + SelectStr);
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_106" + e.ToString());
            }

        }

        /// <summary>
        /// Same UM_IDX column as step 105, for PROFORME_PROD.
        /// </summary>
        void Update_Base_107()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT FIRST 1 UM_IDX FROM PROFORME_PROD";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "ALTER TABLE PROFORME_PROD ADD UM_IDX INTEGER DEFAULT 1 NOT NULL;";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    mylog.LogMessage("UPDATE Base 107 - " + SelectStr);
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_107" + e.ToString());
            }

        }

        /// <summary>
        /// Adds MYFIRMA_DATA.IBAN_1 as VARCHAR(30). Unlike the other probes, this one has no FIRST
        /// 1. Only whether the column exists decides the outcome, because the reader is closed
        /// without reading.
        /// </summary>
        void Update_Base_108()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT IBAN_1 FROM MYFIRMA_DATA";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "ALTER TABLE MYFIRMA_DATA ADD IBAN_1 VARCHAR(30) DEFAULT '' NOT NULL;";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    mylog.LogMessage("UPDATE Base 108 - " + SelectStr);
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_108" + e.ToString());
            }

        }

        /// <summary>
        /// Adds MYFIRMA_DATA.BANCA_1 as VARCHAR(250), with the same probe pattern as step 108.
        /// </summary>
        void Update_Base_109()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT BANCA_1 FROM MYFIRMA_DATA";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "ALTER TABLE MYFIRMA_DATA ADD BANCA_1 VARCHAR(250) DEFAULT '' NOT NULL;";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    mylog.LogMessage("UPDATE Base 109 - " + SelectStr);
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_109" + e.ToString());
            }

        }

        /// <summary>
        /// Adds MYFIRMA_DATA.CAPSOC as VARCHAR(20). Only in the run that adds the column does it
        /// fill CAPSOC from the first line of csoc.info. If that file is missing then, the column
        /// keeps its empty default, and the file is not read on any later start.
        /// </summary>
        void Update_Base_110()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT CAPSOC FROM MYFIRMA_DATA";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "ALTER TABLE MYFIRMA_DATA ADD CAPSOC VARCHAR(20) DEFAULT '' NOT NULL;";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    mylog.LogMessage("UPDATE Base 110 - " + SelectStr);

                    // citesc capitalul social
                    if (File.Exists("csoc.info"))
                    {
                        // "csoc.info" is a relative path, so it resolves against the process's
                        // current directory, not vfu.root_path.
                        StreamReader SR = File.OpenText("csoc.info");
                        string LocalCDATA = "";
                        // Only the first line is used. An empty file makes ReadLine return null,
                        // and then no UPDATE runs.
                        if((LocalCDATA = SR.ReadLine())!=null)
                        {
                            // The length 20 passed here matches the VARCHAR(20) declared for
                            // CAPSOC just above.
                            LocalCDATA = vfu.ClearString(LocalCDATA, 20);
                            FbCommand vfc3 = vfdbcon.CreateCommand();
                            // Only the row with ID 0 is written. If no such row exists, the UPDATE
                            // affects no rows and raises no error.
                            vfc3.CommandText = "UPDATE MYFIRMA_DATA SET CAPSOC=@capsoc WHERE ID=0";
                            vfc3.Parameters.AddWithValue("@capsoc", "" + LocalCDATA);
                            vfc3.ExecuteNonQuery();
                            vfc3.Dispose();
                        }

                        SR.Close();
                    }

                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_110" + e.ToString());
            }

        }


        /// <summary>
        /// Creates TMP_RAPSELL with its primary key on ID and no extra index. Every other column is
        /// NOT NULL with a default. The text columns state the WIN1251 character set and collation
        /// explicitly. The DECIMAL(8, 2) columns hold up to 999999.99, and CANT, as DECIMAL(8, 3),
        /// holds up to 99999.999.
        /// </summary>
        void Update_Base_111()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT FIRST 1 ID FROM TMP_RAPSELL";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "CREATE TABLE TMP_RAPSELL (ID INTEGER NOT NULL,SELL_DATA TIMESTAMP DEFAULT '1/1/2000' NOT NULL,PROD_IDM INTEGER DEFAULT 0 NOT NULL,PROD_ID VARCHAR(20) CHARACTER SET WIN1251 DEFAULT '' NOT NULL COLLATE WIN1251,PROD_CAT INTEGER DEFAULT 0 NOT NULL,BRUT_PROD DECIMAL(8, 2) DEFAULT 0.0 NOT NULL,BRUT_VANZARE DECIMAL(8, 2) DEFAULT 0.0 NOT NULL,BRUT_DISCOUNT DECIMAL(8, 2) DEFAULT 0.0 NOT NULL,DISCOUNT_SUT DECIMAL(8, 2) DEFAULT 0.0 NOT NULL,PROD_EAN VARCHAR(13) CHARACTER SET WIN1251 DEFAULT '' NOT NULL COLLATE WIN1251,PROD_NAME VARCHAR(100) CHARACTER SET WIN1251 DEFAULT '' NOT NULL COLLATE WIN1251,CANT DECIMAL(8, 3) DEFAULT 0.0 NOT NULL,TOTAL_FIND INTEGER DEFAULT 0 NOT NULL);";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    FbCommand vfc3 = vfdbcon.CreateCommand();
                    vfc3.CommandText = "ALTER TABLE TMP_RAPSELL ADD PRIMARY KEY (ID);";
                    vfc3.ExecuteNonQuery();
                    vfc3.Dispose();

                    mylog.LogMessage("UPDATE Base 111  - " + SelectStr);


                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_111" + e.ToString());
            }

        }

        /// <summary>
        /// Widens PRODUSE.STOC to NUMERIC(15, 3), guarded by the flag file update_q_1112_x.log. As
        /// in step 95, the flag is written only after the ALTER returns, so a failure is retried on
        /// the next start.
        /// </summary>
        void Update_Base_112()
        {
            try
            {

                string FlagFile = vfu.root_path + "/update_q_1112_x.log";
                if (!File.Exists(FlagFile))
                {
                    string SelectStr = "ALTER TABLE PRODUSE ALTER COLUMN STOC TYPE NUMERIC(15, 3)";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    // scriu fisierul flag
                    StreamWriter SW2 = File.AppendText(FlagFile);
                    SW2.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    SW2.WriteLine("DO NOT DELETE THIS FILE!");
                    SW2.Close();
                    SW2.Dispose();

                    mylog.LogMessage("UPDATE Base - 112" + SelectStr);
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Base112" + e.ToString());
            }

        }

        /// <summary>
        /// Adds RECEPTIE_PROD.EUR_VAL as NUMERIC(7, 2) with default 0. That leaves 5 digits before
        /// the point, so 99999.99 is the largest value it holds.
        /// </summary>
        void Update_Base_113()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT FIRST 1 EUR_VAL FROM RECEPTIE_PROD";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "ALTER TABLE RECEPTIE_PROD ADD EUR_VAL NUMERIC(7,2) DEFAULT 0 NOT NULL;";

                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    mylog.LogMessage("UPDATE Base 113 - " + SelectStr);
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_113" + e.ToString());
            }

        }

        /// <summary>
        /// Writes vfu.DOC_PROF_NEW_1 and vfu.DOC_FACT_NEW_1 into the VF_SETTINGS rows with keys
        /// DEF_PROFORMA and DEF_FACTURA, once per flag file. These are UPDATEs, not inserts. If
        /// either key row is missing, nothing is stored for it, yet the flag is still written and
        /// the step won't run again.
        /// </summary>
        void Update_Base_114()
        {
            try
            {

                string FlagFile = vfu.root_path + "/update_q_1114_x.log";
                if (!File.Exists(FlagFile))
                {
                    FbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = "UPDATE VF_SETTINGS SET VFVALUE=@vfvalue WHERE VFKEY='DEF_PROFORMA'";
                    // Concatenating with "" turns the value into a string, and a null value
                    // becomes an empty string.
                    vfc2.Parameters.AddWithValue("@vfvalue", "" + vfu.DOC_PROF_NEW_1);
                    vfc2.ExecuteNonQuery();
                    // The same command is reused for the second key. Clearing first makes sure the
                    // second statement binds only the new @vfvalue, not the one from the first
                    // statement.
                    vfc2.Parameters.Clear();
                    vfc2.CommandText = "UPDATE VF_SETTINGS SET VFVALUE=@vfvalue WHERE VFKEY='DEF_FACTURA'";
                    vfc2.Parameters.AddWithValue("@vfvalue", "" + vfu.DOC_FACT_NEW_1);
                    vfc2.ExecuteNonQuery();
                    vfc2.Dispose();

                    // scriu fisierul flag
                    StreamWriter SW2 = File.AppendText(FlagFile);
                    SW2.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    SW2.WriteLine("DO NOT DELETE THIS FILE!");
                    SW2.Close();
                    SW2.Dispose();

                    mylog.LogMessage("UPDATE Base - 114");
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Base112" + e.ToString());
            }

        }

        /// <summary>
        /// Adds PRODUSE.DEPARTAMENT with default 0, then the index IDX_DEPARTAMENT on it. If the
        /// index fails after the column was added, the probe finds the column on later starts, and
        /// the index is not attempted again.
        /// </summary>
        void Update_Base_115()
        {
            try
            {

                try
                {
                    FbCommand vfc = vfdbcon.CreateCommand();
                    vfc.CommandText = "SELECT FIRST 1 DEPARTAMENT FROM PRODUSE";
                    IDataReader dr1 = vfc.ExecuteReader();
                    dr1.Close();
                    dr1.Dispose();
                    vfc.Dispose();
                }
                catch (Exception)
                {
                    string SelectStr = "ALTER TABLE PRODUSE ADD DEPARTAMENT INTEGER DEFAULT 0 NOT NULL;";

                    IDbCommand vfc2 = vfdbcon.CreateCommand();
                    vfc2.CommandText = SelectStr;
                    vfc2.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 115 - " + SelectStr);

                    SelectStr = "CREATE INDEX IDX_DEPARTAMENT ON PRODUSE(DEPARTAMENT)";
                    FbCommand vfc3 = vfdbcon.CreateCommand();
                    vfc3.CommandText = SelectStr;
                    vfc3.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 115 - " + SelectStr);

                    vfc3.Dispose();
                }

            }
            catch (Exception e)
            {
                mylog.LogMessage("SelfUpdate::Update_115" + e.ToString());
            }

        }

        /// <summary>
        /// Adds two indexes on PRODUSE, IDX_PRGRUP on GRUP_PRODUS and IDX_PRBARC on PRODIMG,
        /// through one reused command. The flag is written after the try, whatever happened inside
        /// it. So a failure still marks the step as done, and if the first index throws, the second
        /// is never attempted. An exception from the flag write itself leaves this method, because
        /// that code is outside the try.
        /// </summary>
        void Update_Base_116()
        {
            // FlagFile is declared before the try so that the flag write after the catch can still
            // use it.
            string FlagFile = vfu.root_path + "/update_q_1116_x.log";
            try
            {

                if (!File.Exists(FlagFile))
                {
                    FbCommand vfc3 = vfdbcon.CreateCommand();

                    string SelectStr = "CREATE INDEX IDX_PRGRUP ON PRODUSE(GRUP_PRODUS)";
                    vfc3.CommandText = SelectStr;
                    vfc3.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 116 - " + SelectStr);

                    // Changing CommandText lets the same FbCommand run a second statement. This
                    // happens only if the first CREATE INDEX returned without throwing.
                    SelectStr = "CREATE INDEX IDX_PRBARC ON PRODUSE(PRODIMG)";
                    vfc3.CommandText = SelectStr;
                    vfc3.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 116 - " + SelectStr);

                    vfc3.Dispose();
                }

            }
            catch (Exception e)
            {
                // The catch logs the error and falls through to the flag write below. Without that
                // write, the CREATE INDEX statements would be tried again on every start.
                mylog.LogMessage("SelfUpdate::Base116- already DONE" + e.ToString());
            }
            // scriu fisierul flag
            StreamWriter SW2 = File.AppendText(FlagFile);
            SW2.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
            SW2.WriteLine("DO NOT DELETE THIS FILE!");
            SW2.Close();
            SW2.Dispose();

        }
    }
}
