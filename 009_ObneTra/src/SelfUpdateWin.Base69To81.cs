/*
 * Brings a Firebird database schema up to a set of numbered revisions through the shared
 * connection vfdbcon, and writes each applied change to mylog. Most methods are check-then-create
 * steps: a probe query names the table or column, and the DDL runs only when that probe throws, so
 * calling such a method again after it has succeeded does nothing. Update_Base_70 and
 * Update_Base_74 instead recompute stored totals and use a marker file under vfu.root_path, so
 * each runs until it completes once. Every method catches and logs its own errors, so a caller can
 * invoke them in sequence and one failing step does not stop the next.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using FirebirdSql.Data.FirebirdClient;
namespace ObneTra
{
    public partial class SelfUpdateWin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Adds the PLATI table with an ID primary key when the table is absent, and does nothing
        /// if PLATI already answers a query.
        /// </summary>
        private void Update_Base_69()
        {
            // The outer try catches failures of the DDL in the inner catch block. The exception is
            // only logged and never reaches the caller.
            try
            {
                try
                {
                    // Probe step: the statement is executed but no row is read. Firebird rejects a
                    // query on an unknown table or column when the statement is prepared, so an
                    // exception here is what signals that PLATI must be created. Any other
                    // exception thrown here also leads into the catch and to the CREATE attempt;
                    // if that attempt then fails, the outer catch logs it.
                    FbCommand setup = vfdbcon.CreateCommand();
                    setup.CommandText = "SELECT FIRST 1 ID FROM PLATI";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    // ID is NOT NULL because the primary key added next requires it. The DEFAULT
                    // ... NOT NULL columns give inserts that omit them a value: ANGAJAT_ID gets
                    // -1, EXCHANGE_ID gets 1, SERIA gets an empty string and EXT_MODE gets 0.
                    string strsql0 = "CREATE TABLE PLATI (ID INTEGER NOT NULL, DATA_INC TIMESTAMP, SUMA_REP VARCHAR(1000) NOT NULL, SUMA NUMERIC(15, 2),CHITANTA VARCHAR(50),CLIENT_ID INTEGER, NR_FACTURA VARCHAR(30) NOT NULL, ANGAJAT_ID INTEGER DEFAULT -1, EXCHANGE_ID INTEGER DEFAULT 1 NOT NULL, SERIA VARCHAR(20) DEFAULT '' NOT NULL, EXT_MODE INTEGER DEFAULT 0 NOT NULL)";
                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    // The key is added in a second statement after the table exists. If this step
                    // throws, PLATI stays without a key, and on later runs the probe finds the
                    // table, so this block is skipped.
                    FbCommand create_key72 = vfdbcon.CreateCommand();
                    create_key72.CommandText = "ALTER TABLE PLATI ADD PRIMARY KEY (ID);";
                    create_key72.ExecuteNonQuery();
                    create_key72.Dispose();
                    // Reached only after both statements succeed; if either fails, this line is
                    // skipped and the outer catch reports the failure.
                    mylog.LogMessage("UPDATE Base 69  - " + strsql0);
                }


            }
            catch (Exception err)
            {

                // The full exception text is logged and swallowed, so callers get no signal of
                // whether the step was applied.
                mylog.LogMessage("SelfUpdate::Update_69" + err.ToString());


            }
        }

        /// <summary>
        /// Backfills PRODUCTIE.VALOARE_CU_TVA for rows still at 0. A marker file, not a schema
        /// probe, records completion.
        /// </summary>
        private void Update_Base_70() // actualizare valoare cu tva in productie
        {
            try
            {
                // The marker name belongs to this backfill alone. Deleting the file makes the next
                // call recompute every row whose value is still 0.
                string fname = vfu.root_path + "/update_q_1070_x.log";
                if (!File.Exists(fname))
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    // Only rows at 0 are selected, so rows already filled by an interrupted
                    // earlier run are skipped on restart. Rows whose computed total is itself 0
                    // stay selectable and are recomputed each time the backfill runs.
                    setup.CommandText = "SELECT ID FROM PRODUCTIE WHERE VALOARE_CU_TVA=0";
                    FbDataReader reader = setup.ExecuteReader();
                    while (reader.Read())
                    {
                        int ID = reader.GetInt32(0);
                        // A new command is created for each production row. The outer reader on
                        // setup stays open on the same connection while these nested reads and
                        // updates run.
                        FbCommand stmt = vfdbcon.CreateCommand();
                        stmt.CommandText = "SELECT PRODID FROM PRODUCTIE_PROD WHERE PRODUCTIE_ID=@ID";
                        stmt.Parameters.AddWithValue("@ID", ID);
                        FbDataReader reader1 = stmt.ExecuteReader();
                        decimal TOTAL = 0;
                        // Each linked row adds the gross price of its product once, so a product
                        // listed twice counts twice. Example: linked prices 10.005 and 5.10 give
                        // TOTAL 15.105 before rounding.
                        while (reader1.Read())
                        {
                            string PRODID = reader1.GetString(0);
                            decimal Pret_brut = vfu.GetPretBrutProdus(PRODID);
                            TOTAL = TOTAL + Pret_brut;
                        }
                        // The reader must be closed before the same command object is reused for
                        // the UPDATE below.
                        reader1.Close();
                        reader1.Dispose();
                        // AwayFromZero turns 15.105 into 15.11, where the default banker's
                        // rounding would give 15.10. Rounding happens once, on the sum.
                        TOTAL = Math.Round(TOTAL, 2, MidpointRounding.AwayFromZero);
                        // stmt is reused: @ID is still in its parameter collection from the
                        // SELECT, so only @TOTAL has to be added for the UPDATE.
                        stmt.CommandText = "UPDATE PRODUCTIE SET VALOARE_CU_TVA=@TOTAL WHERE ID=@ID";
                        stmt.Parameters.AddWithValue("@TOTAL", TOTAL);
                        stmt.ExecuteNonQuery();
                        stmt.Dispose();
                    }
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                    // The marker is written only after the loop finishes. An exception anywhere
                    // above skips it, so the backfill is attempted again on the next call.
                    System.IO.StreamWriter WriteQ = System.IO.File.AppendText(fname);
                    // The first line records when the backfill completed, in the client date
                    // format. Only the file's existence is checked, never its content.
                    WriteQ.WriteLine(Convert.ToString(DateTime.Now.ToString(vfu.fullclientdateformat)));
                    WriteQ.WriteLine("DO NOT DELETE THIS FILE!");
                    WriteQ.Close();
                    WriteQ.Dispose();
                    mylog.LogMessage("UPDATE Base - 70");
                }

            }
            catch (Exception e54)
            {

                // The exception text is logged. No marker has been written at this point, so the
                // backfill stays pending.
                mylog.LogMessage("SelfUpdate::Base70" + e54.ToString());


            }
        }

        /// <summary>
        /// Adds the integer REG_CASA column to TIP_PLATA when the probe below fails.
        /// </summary>
        private void Update_Base_71()
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    // FIRST 1 limits the probe to a single row. The query only has to be accepted,
                    // so an error means the column is not there yet.
                    setup.CommandText = "SELECT FIRST 1 REG_CASA FROM TIP_PLATA";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    // DEFAULT 0 NOT NULL lets the column be added to a table that already holds
                    // rows, and those rows read 0.
                    string strsql0 = "ALTER TABLE TIP_PLATA ADD REG_CASA INTEGER DEFAULT 0 NOT NULL";
                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    mylog.LogMessage("UPDATE Base_71 - " + strsql0);
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::Update_71" + err.ToString());


            }
        }

        /// <summary>
        /// Creates CASA_ZI. The table has no ID column and no primary key, so its rows are told
        /// apart only by their values.
        /// </summary>
        private void Update_Base_72() // documente casă
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    setup.CommandText = "SELECT FIRST 1 SOLD_ZI FROM CASA_ZI";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    // Three money columns at NUMERIC(15,2), each defaulting to 0, plus an
                    // insertion timestamp that may be null.
                    string strsql0 = "CREATE TABLE CASA_ZI ( INS_DATE TIMESTAMP, SOLD_ZI NUMERIC(15,2) DEFAULT 0 NOT NULL,TOTAL_IN NUMERIC(15,2) DEFAULT 0 NOT NULL,TOTAL_OUT NUMERIC(15,2) DEFAULT 0 NOT NULL)";

                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    mylog.LogMessage("UPDATE Base 72  - " + strsql0);
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::Update_72" + err.ToString());


            }
        }

        /// <summary>
        /// Adds the ACHITAT column to RECEPTIE.
        /// </summary>
        private void Update_Base_73()
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    // Unlike the FIRST 1 probes, this query has no row limit. The reader is closed
                    // without reading, so only acceptance of the statement matters.
                    setup.CommandText = "SELECT ACHITAT FROM RECEPTIE";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    // Existing receipts get the text 'NO' as their ACHITAT value.
                    string strsql0 = "ALTER TABLE RECEPTIE ADD ACHITAT VARCHAR(40) DEFAULT 'NO' NOT NULL";
                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    mylog.LogMessage("UPDATE Base_73 - " + strsql0);
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::Update_73" + err.ToString());


            }
        }


        /// <summary>
        /// Uses the same run-once pattern as Update_Base_70, applied to RECEPTIE.TOTAL_CU_TVA and
        /// guarded by its own marker file.
        /// </summary>
        private void Update_Base_74() // actualizare valoarea doc
        {
            try
            {
                string fname = vfu.root_path + "/update_q_1074_x.log";
                if (!File.Exists(fname))
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    // Only receipts still at 0 are recomputed, so an interrupted run resumes with
                    // the rows it had not yet filled.
                    setup.CommandText = "SELECT ID FROM RECEPTIE WHERE TOTAL_CU_TVA=0";
                    FbDataReader reader = setup.ExecuteReader();
                    while (reader.Read())
                    {
                        int ID = reader.GetInt32(0);
                        FbCommand stmt = vfdbcon.CreateCommand();
                        // Reads quantity, unit value and VAT percentage for every line of the
                        // receipt whose REC_ID matches.
                        stmt.CommandText = "SELECT CANTITATEA,VALOARE_BUC,PROC_TVA FROM RECEPTIE_PROD WHERE REC_ID=@ID";
                        stmt.Parameters.AddWithValue("@ID", ID);
                        FbDataReader reader1 = stmt.ExecuteReader();
                        decimal TOTAL = 0;
                        while (reader1.Read())
                        {
                            decimal Cant = reader1.GetDecimal(0);
                            decimal Pret = reader1.GetDecimal(1);
                            decimal Tva = reader1.GetDecimal(2);
                            // Each line's gross value comes from vfu.CALC_GetTotalBrutValueProd
                            // and is summed unrounded. Rounding happens once on the receipt total,
                            // so per-line rounding differences do not accumulate.
                            decimal Valueprod = vfu.CALC_GetTotalBrutValueProd(Pret, Tva, Cant);
                            TOTAL = TOTAL + Valueprod;
                        }
                        reader1.Close();
                        reader1.Dispose();
                        TOTAL = Math.Round(TOTAL, 2, MidpointRounding.AwayFromZero);
                        // @ID is still bound from the SELECT, so adding @TOTAL completes the
                        // UPDATE's parameters.
                        stmt.CommandText = "UPDATE RECEPTIE SET TOTAL_CU_TVA=@TOTAL WHERE ID=@ID";
                        stmt.Parameters.AddWithValue("@TOTAL", TOTAL);
                        stmt.ExecuteNonQuery();
                        stmt.Dispose();
                    }
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                    // The marker is written after every selected receipt has been updated. The
                    // next call then skips the whole backfill.
                    System.IO.StreamWriter WriteQ = System.IO.File.AppendText(fname);
                    WriteQ.WriteLine(Convert.ToString(DateTime.Now.ToString(vfu.fullclientdateformat)));
                    WriteQ.WriteLine("DO NOT DELETE THIS FILE!");
                    WriteQ.Close();
                    WriteQ.Dispose();
                    mylog.LogMessage("UPDATE Base - 74");
                }

            }
            catch (Exception e74)
            {

                // On failure the marker is not written, so the remaining zero-total receipts are
                // retried on the next call.
                mylog.LogMessage("SelfUpdate::Base74" + e74.ToString());


            }
        }

        /// <summary>
        /// Adds an integer CAMERA column to BON_FISCAL, with existing rows set to 0.
        /// </summary>
        private void Update_Hotel_7() // camera in bon fiscal 
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    // The probe has no FIRST 1 limit. Because no row is read, it still only tests
                    // whether the column name is accepted.
                    setup.CommandText = "SELECT CAMERA FROM BON_FISCAL";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    string strsql0 = " ALTER TABLE BON_FISCAL ADD CAMERA INTEGER DEFAULT 0 NOT NULL";
                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    mylog.LogMessage("UPDATE Hotel_7 " + strsql0);
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::Hotel_7" + err.ToString());


            }
        }

        /// <summary>
        /// Adds HOTEL to BON_FISCAL. Unlike CAMERA, this column is NUMERIC(15,2), and it also
        /// defaults to 0.
        /// </summary>
        private void Update_Hotel_8()
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    setup.CommandText = "SELECT HOTEL FROM BON_FISCAL";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    string strsql0 = " ALTER TABLE BON_FISCAL ADD HOTEL NUMERIC(15,2) DEFAULT 0 NOT NULL";
                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    mylog.LogMessage("UPDATE Hotel_8 " + strsql0);
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::Hotel_8" + err.ToString());


            }
        }

        /// <summary>
        /// Adds an integer MASA column to BON_FISCAL, with existing rows set to 0.
        /// </summary>
        private void Update_Bar_2() // masa in bon fiscal 
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    setup.CommandText = "SELECT MASA FROM BON_FISCAL";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    string strsql0 = "ALTER TABLE BON_FISCAL ADD MASA INTEGER DEFAULT 0 NOT NULL";
                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    mylog.LogMessage("UPDATE Bar_2 - " + strsql0);
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::Bar2" + err.ToString());


            }
        }

        /// <summary>
        /// Adds STATUS to BON_FISCAL as VARCHAR(20), with an empty string as the default for
        /// existing and new rows.
        /// </summary>
        private void Update_Bar_3()
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    setup.CommandText = "SELECT STATUS FROM BON_FISCAL";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    // The trailing semicolon is part of the command text sent to the server.
                    string strsql0 = "ALTER TABLE BON_FISCAL ADD STATUS VARCHAR(20) DEFAULT '' NOT NULL;";
                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    mylog.LogMessage("UPDATE Bar_3 - " + strsql0);
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::Bar3" + err.ToString());


            }
        }


        /// <summary>
        /// Creates RAP_GEST_ZI. Balance and in/out totals are kept in separate columns for MARFA
        /// and AMBALAJ, per GESTIUNEA value. The table has no primary key.
        /// </summary>
        private void Update_Base_75() // documente gestiune 
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    setup.CommandText = "SELECT FIRST 1 SOLD_MARFA FROM RAP_GEST_ZI";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    // GESTIUNEA and every amount column default to 0 and are NOT NULL. INS_DATE
                    // may be null.
                    string strsql0 = "CREATE TABLE RAP_GEST_ZI ( INS_DATE TIMESTAMP,GESTIUNEA INTEGER DEFAULT 0 NOT NULL, SOLD_MARFA NUMERIC(15,2) DEFAULT 0 NOT NULL,TOTAL_IN_MARFA NUMERIC(15,2) DEFAULT 0 NOT NULL,TOTAL_OUT_MARFA NUMERIC(15,2) DEFAULT 0 NOT NULL, SOLD_AMBALAJ NUMERIC(15,2) DEFAULT 0 NOT NULL,TOTAL_IN_AMBALAJ NUMERIC(15,2) DEFAULT 0 NOT NULL,TOTAL_OUT_AMBALAJ NUMERIC(15,2) DEFAULT 0 NOT NULL)";

                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    mylog.LogMessage("UPDATE Base 75  - " + strsql0);
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::Update_75" + err.ToString());


            }
        }

        /// <summary>
        /// Creates RAP_GEST_DATA and then adds a primary key on ID.
        /// </summary>
        private void Update_Base_76() // repertoar tranzactii gestiuni 
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    setup.CommandText = "SELECT FIRST 1 ID FROM RAP_GEST_DATA";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    // DOCTYPE holds at most three characters, and DIRECTION defaults to 'IN'. ID
                    // defaults to 0, so inserts have to supply ID: a second row relying on the
                    // default would collide with the first on the primary key added below.
                    string strsql0 = "CREATE TABLE RAP_GEST_DATA (ID INTEGER DEFAULT 0 NOT NULL,GEST INTEGER DEFAULT 0 NOT NULL, INS_DATE TIMESTAMP,MARFA NUMERIC(15,2) DEFAULT 0 NOT NULL,AMBALAJ NUMERIC(15,2) DEFAULT 0 NOT NULL,DOCTYPE VARCHAR(3) DEFAULT '' NOT NULL,NRDOC VARCHAR(100) DEFAULT '' NOT NULL,DIRECTION VARCHAR(3) DEFAULT 'IN' NOT NULL,EXPLICATIE VARCHAR(150) DEFAULT '' NOT NULL)";

                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    // The log line is written before the key is added, so it appears even if the
                    // key step then fails.
                    mylog.LogMessage("UPDATE Base 76  - " + strsql0);
                    FbCommand create_key72 = vfdbcon.CreateCommand();
                    create_key72.CommandText = "ALTER TABLE RAP_GEST_DATA ADD PRIMARY KEY (ID);";
                    create_key72.ExecuteNonQuery();
                    create_key72.Dispose();
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::Update_76" + err.ToString());


            }
        }

        /// <summary>
        /// Creates SCAN and adds a primary key on ID.
        /// </summary>
        private void Update_Base_77() // tabela scanari
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    setup.CommandText = "SELECT FIRST 1 ID FROM SCAN";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    // ID has no default and must be supplied on insert. ANGAJAT defaults to 0, and
                    // DATA_ADD may be null.
                    string strsql0 = "CREATE TABLE SCAN (ID INTEGER NOT NULL, DATA_ADD TIMESTAMP, ANGAJAT INTEGER DEFAULT 0 NOT NULL);";
                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    FbCommand create_key72 = vfdbcon.CreateCommand();
                    create_key72.CommandText = "ALTER TABLE SCAN ADD PRIMARY KEY (ID);";
                    create_key72.ExecuteNonQuery();
                    create_key72.Dispose();
                    mylog.LogMessage("UPDATE Base 77  - " + strsql0);
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::Update_77" + err.ToString());


            }
        }
        /// <summary>
        /// Creates SCAN_PROD. Its SCAN_ID column refers to SCAN rows by value only, because no
        /// foreign key is declared.
        /// </summary>
        private void Update_Base_78() // tabela scanari produse
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    setup.CommandText = "SELECT FIRST 1 ID FROM SCAN_PROD";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    // The two text columns use the WIN1251 character set and collation. C_IN and
                    // C_OUT keep three decimals, while STOC_1 and STOC_2 keep two.
                    string strsql0 = "CREATE TABLE SCAN_PROD (ID INTEGER NOT NULL,SCAN_ID INTEGER NOT NULL,PROD_ID VARCHAR(50) CHARACTER SET WIN1251 COLLATE WIN1251,PRODUS VARCHAR(200) CHARACTER SET WIN1251 COLLATE WIN1251,C_IN NUMERIC(15, 3),C_OUT NUMERIC(15, 3), STOC_1 NUMERIC(15, 2), STOC_2 NUMERIC(15, 2) );";
                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    FbCommand create_key72 = vfdbcon.CreateCommand();
                    create_key72.CommandText = "ALTER TABLE SCAN_PROD ADD PRIMARY KEY (ID);";
                    create_key72.ExecuteNonQuery();
                    create_key72.Dispose();
                    // Logged only after both the table and its key exist.
                    mylog.LogMessage("UPDATE Base 78  - " + strsql0);
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::Update_78" + err.ToString());


            }
        }

        /// <summary>
        /// Adds VOLUM to PRODUSE with three decimals, defaulting to 0 for existing products.
        /// </summary>
        private void Update_Base_79() // volum la produse 
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    setup.CommandText = "SELECT VOLUM FROM PRODUSE";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    string strsql0 = "ALTER TABLE PRODUSE ADD VOLUM NUMERIC(15,3) DEFAULT 0 NOT NULL;";
                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    mylog.LogMessage("UPDATE Base79 - " + strsql0);
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::Base79" + err.ToString());


            }
        }

        private void Update_Bar_18() // adaugare cardid la distributori in bar 
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    // The probe limits itself to one row. Only acceptance of the CARDID column
                    // name decides whether the ALTER runs.
                    setup.CommandText = "SELECT  FIRST 1 CARDID FROM DISTRIBUITORI";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    // Existing distributor rows get an empty CARDID.
                    string strsql0 = " ALTER TABLE DISTRIBUITORI ADD CARDID VARCHAR(50) DEFAULT '' NOT NULL";
                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    mylog.LogMessage("UPDATE bar18 " + strsql0);
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::bar 18 " + err.ToString());


            }
        }
        private void Update_Bar_19() // adaugare cardid la angajat in bar 
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    // Unlike the DISTRIBUITORI probe, this one has no row limit. No row is read,
                    // so the outcome depends only on whether the column exists.
                    setup.CommandText = "SELECT CARDID FROM ANGAJAT";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    // Existing employee rows get an empty CARDID.
                    string strsql0 = " ALTER TABLE ANGAJAT ADD CARDID VARCHAR(50) DEFAULT '' NOT NULL";
                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    mylog.LogMessage("UPDATE bar19 " + strsql0);
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::bar 19 " + err.ToString());


            }
        }

        private void Update_Bar_24() // adaugare CARDEXPIRE  la distributori in bar 
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    setup.CommandText = "SELECT FIRST 1 CARDEXPIRE FROM DISTRIBUITORI";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    // CARDEXPIRE is nullable and has no default, so existing distributor rows read
                    // NULL.
                    string strsql0 = " ALTER TABLE DISTRIBUITORI ADD CARDEXPIRE TIMESTAMP";
                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    mylog.LogMessage("UPDATE bar24 " + strsql0);
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::bar 24 " + err.ToString());


            }
        }

        /// <summary>
        /// Creates BILIARD_TARIFE with an ID primary key and single-column indexes on TIP_MASA,
        /// ZIUA and MEMBRU.
        /// </summary>
        private void Update_Base_80() // preturi difertetiate pe zile ore, membri etc 
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    setup.CommandText = "SELECT FIRST 1 ID FROM BILIARD_TARIFE";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    // Every column except ID and PRET defaults to 0 and is NOT NULL. PRET may be
                    // null, and ID must be supplied on insert.
                    string strsql0 = "CREATE TABLE BILIARD_TARIFE (ID INTEGER NOT NULL,TIP_MASA INTEGER DEFAULT 0 NOT NULL,ZIUA INTEGER DEFAULT 0 NOT NULL,DELA  INTEGER DEFAULT 0 NOT NULL,PINALA  INTEGER DEFAULT 0 NOT NULL,PRET NUMERIC(15, 2), MEMBRU INTEGER DEFAULT 0 NOT NULL, PER INTEGER DEFAULT 0 NOT NULL );";
                    FbCommand create_table_kits = vfdbcon.CreateCommand();
                    create_table_kits.CommandText = strsql0;
                    create_table_kits.ExecuteNonQuery();
                    create_table_kits.Dispose();
                    FbCommand create_key72 = vfdbcon.CreateCommand();
                    create_key72.CommandText = "ALTER TABLE BILIARD_TARIFE ADD PRIMARY KEY (ID);";
                    create_key72.ExecuteNonQuery();
                    create_key72.Dispose();
                    mylog.LogMessage("UPDATE Base 80  - " + strsql0);
                    // Three index creations follow, each logged after it runs. If one throws, the
                    // rest are skipped and the outer catch logs the error, while the table and key
                    // that already exist remain. Later runs then skip this block, because the
                    // probe finds the table.
                    strsql0 = "CREATE INDEX IDX_TIP_MASA ON BILIARD_TARIFE(TIP_MASA)";
                    FbCommand create_index69ab = vfdbcon.CreateCommand();
                    create_index69ab.CommandText = strsql0;
                    create_index69ab.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 80 - " + strsql0);
                    create_index69ab.Dispose();
                    strsql0 = "CREATE INDEX IDX_ZIUA ON BILIARD_TARIFE(ZIUA)";
                    FbCommand create_indexbb = vfdbcon.CreateCommand();
                    create_indexbb.CommandText = strsql0;
                    create_indexbb.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 80 - " + strsql0);
                    create_indexbb.Dispose();
                    strsql0 = "CREATE INDEX IDX_MEMBRU ON BILIARD_TARIFE(MEMBRU)";
                    FbCommand create_indexc = vfdbcon.CreateCommand();
                    create_indexc.CommandText = strsql0;
                    create_indexc.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 80 - " + strsql0);
                    create_indexc.Dispose();
                }


            }
            catch (Exception err)
            {

                mylog.LogMessage("SelfUpdate::Update_80" + err.ToString());


            }
        }

        /// <summary>
        /// Adds four NUMERIC(15,2) columns to RECEPTIE, each defaulting to 0.
        /// </summary>
        private void Update_Base_81()
        {
            try
            {
                try
                {
                    FbCommand setup = vfdbcon.CreateCommand();
                    // Only the first of the four columns is probed. Once TVA_DEDUCTIBIL exists,
                    // this whole block is skipped, whatever the state of the other three columns.
                    setup.CommandText = "SELECT TVA_DEDUCTIBIL FROM RECEPTIE";
                    FbDataReader reader = setup.ExecuteReader();
                    reader.Close();
                    reader.Dispose();
                    setup.Dispose();
                }
                catch (Exception ex)
                {
                    // One command is reused for all four ALTER statements by changing CommandText.
                    // Each statement is logged after it runs, so the log shows how far the
                    // sequence got if one of them throws.
                    FbCommand stmt = vfdbcon.CreateCommand();
                    string strsql = "ALTER TABLE RECEPTIE ADD TVA_DEDUCTIBIL NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    stmt.CommandText = strsql;
                    stmt.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base81 - " + strsql);
                    strsql = "ALTER TABLE RECEPTIE ADD ADAOS_COM NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    stmt.CommandText = strsql;
                    stmt.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base81 - " + strsql);
                    strsql = "ALTER TABLE RECEPTIE ADD TVA_NEEXIGIBIL NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    stmt.CommandText = strsql;
                    stmt.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base81 - " + strsql);
                    strsql = "ALTER TABLE RECEPTIE ADD VAL_AMANUNT NUMERIC(15,2) DEFAULT 0 NOT NULL;";
                    stmt.CommandText = strsql;
                    stmt.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base81 - " + strsql);
                    stmt.Dispose();

                }


            }
            catch (Exception err)
            {

                // Any failure in the ALTER sequence ends here. Columns added before the failure
                // stay in the table.
                mylog.LogMessage("SelfUpdate::Base81" + err.ToString());


            }
        }


    }


}
