/*
 * Brings an existing Firebird database up to the schema the rest of the program reads and writes,
 * by running a fixed chain of upgrade steps over one shared connection. DoUpdate calls every step
 * in a set order. Most steps probe for a table or column with a SELECT, treat any exception from
 * that probe as "missing", and only then run their CREATE or ALTER statements. The remaining steps
 * are guarded by a marker file under vfuvf.root_path, so they run once per install. Steps share
 * only the connection, the vfuvf helper and the mylog logger, and they catch and log their own
 * errors, so a failed step normally does not stop the next one; because later steps use tables and
 * columns made by earlier ones, the call order is part of how the chain works.
 */
using System;
using System.Data;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;

namespace Bar
{
    public partial class SelfUpdate
    {
        /// <summary>
        /// Connection every step builds its commands on. It is passed in and is never opened or
        /// closed here, so it must already be open when DoUpdate runs; on a closed connection every
        /// probe throws, every DDL statement throws as well, and each step only writes a log line.
        /// </summary>
        FbConnection vfdbcon;
        /// <summary>
        /// Logger created by the constructor. Every step writes the statements it ran and the text
        /// of any exception to it, and it is the only record of what an upgrade changed or why a
        /// step was skipped.
        /// </summary>
        vflog mylog;
        /// <summary>
        /// Helper that supplies root_path for the marker files, fullclientdateformat for the
        /// timestamp written into them, and GetValueTva and CALC_GetBrutValueProd, which
        /// Update_Bar_4 uses to backfill PRODUSE.BRUT.
        /// </summary>
        ObneTra.VFUtils vfuvf;
        /// <summary>
        /// Only stores the two dependencies and creates the logger; no database work happens until
        /// DoUpdate is called.
        /// </summary>
        public SelfUpdate(FbConnection vfdbcon, ObneTra.VFUtils vfuvf)
        {
            this.vfuvf = vfuvf;
            this.vfdbcon = vfdbcon;
            mylog = new vflog();
        }

        /// <summary>
        /// Runs every upgrade step once, in the listed order. Tables must exist before columns are
        /// added to them, and indexes, generators and triggers need their tables and columns: for
        /// example, Update_IDXCmd indexes ZET, PRODUCTIE, DISC_SUT, DISC_VAL and BRUT_ORIG, which
        /// Update_Bar_11, Update_Bar_15, Update_Bar_31 and Update_Bar_34 add earlier. On a database
        /// that is already current, every probe succeeds and every marker file exists, so a second
        /// call changes nothing.
        /// </summary>
        public void DoUpdate()
        {
            try
            {
                // The first steps create BAR_MESE and extend BON_FISCAL and PRODUSE. BAR_MESE must
                // exist before Update_Bar_20 and the later steps add WIDTH, HEIGHT, BILIARD and
                // other columns to it.
                Update_Bar_1();
                Update_Bar_2();
                Update_Bar_3();
                Update_Bar_4();
                Update_Bar_5();
                Update_Bar_6();
                // Update_Bar_7 creates COMENZI_PROD, which Update_Bar_15, Update_Bar_31,
                // Update_Bar_34, Update_Indexes, Update_FF_1 and Update_FF_Idx2 all depend on.
                Update_Bar_7();
                Update_Bar_8();
                Update_Base_61();
                Update_Bar_9();
                Update_Bar_10();
                Update_Bar_11();
                Update_Retete_1();
                Update_Bar_13();
                Update_Bar_14();
                Update_Bar_15();
                Update_Bar_16();
                Update_Bar_17();
                // Update_Hotel_7 only touches BON_FISCAL, so its place between the Bar steps does
                // not depend on anything the neighbouring steps create.
                Update_Hotel_7();
                Update_Bar_18();
                Update_Bar_19();
                Update_Bar_20();
                Update_Bar_21();
                Update_Bar_22();
                Update_Bar_23();
                Update_Bar_24();
                Update_Bar_25();
                Update_Bar_26();
                // Update_Indexes indexes COMENZI.CLIENT_ID, added by Update_Bar_16, and
                // COMENZI_PROD columns from Update_Bar_7. Both run earlier, so every index it
                // attempts has its column in place.
                Update_Indexes();
                Update_Base_80();
                Update_Bar_27();
                Update_Bar_28();
                Update_Bar_29();
                // The FF steps read max(ID) from COMENZI_PROD, BON_FISCAL_PROD, COMENZI and
                // BON_FISCAL, so those tables must already exist. Update_FF_5 comes later and
                // needs CMD, which Update_Bar_28 creates before it.
                Update_FF_1();
                Update_FF_2();
                Update_FF_3();
                Update_FF_4();
                Update_Bar_30();
                Update_Bar_31();
                Update_Bar_32();
                Update_Bar_33();
                Update_Bar_34();
                Update_Bar_35();
                Update_Bar_36();
                Update_Bar_37();
                Update_Bar_38();
                Update_Bar_39();
                Update_FF_5();
                Update_Bar_40();
                Update_Bar_41();
                // Update_IDXCmd must follow Update_Bar_11, Update_Bar_15, Update_Bar_31 and
                // Update_Bar_34, because four of its thirteen indexes are on columns those steps
                // add.
                Update_IDXCmd();
                // Update_Bar_42 rewrites the metadata of COMENZI.DATA_PREP, which exists only
                // after Update_Bar_30 has run.
                Update_Bar_42();
                // The SelfOrder steps come in pairs: Update_SelfOrder_1 creates SELFORDER before
                // Update_SelfOrder_2 reads its max(ID), and Update_SelfOrder_3 creates
                // SELFORDER_PROD before Update_SelfOrder_4 does the same for it.
                Update_SelfOrder_1();
                Update_SelfOrder_2();
                Update_SelfOrder_3();
                Update_SelfOrder_4();
                Update_SelfOrder_5();
                Update_SelfOrder_6();
                Update_FF_Idx2();
                Update_Bar_43();
                Update_Bar_44();
                Update_Bar_45();
                // Update_IDXCmd2 indexes CMD.POSNR, which Update_Bar_38 adds earlier in this
                // chain.
                Update_IDXCmd2();
                Update_Bar_46();
                // Update_Bar_47 adds a column to SELFORDER and therefore has to run after
                // Update_SelfOrder_1.
                Update_Bar_47();

            }
            catch (Exception ex)
            {
                // Only an exception that escapes a step reaches this handler. When it does, every
                // step after the one that threw is skipped for this run, and the rest of the chain
                // is tried again on the next call.
                mylog.LogMessage("SelfUpdate::DoUpdate" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates BAR_MESE, keyed on ID, when a probe SELECT on the table fails. The probe reads
        /// no rows; it relies on Firebird rejecting the statement when the table is missing. Any
        /// other error from the probe is handled the same way, so the CREATE is attempted, and if
        /// it then throws, the outer handler logs it.
        /// </summary>
        void Update_Bar_1()
        {
            string sqlcmd;
            try
            {
                try
                {
                    // This probe shape is shared by the probe-driven steps: prepare and run a
                    // SELECT on the table or column, close the reader without reading, and leave
                    // control in this try only if the object exists.
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT ID FROM BAR_MESE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "CREATE TABLE BAR_MESE ( ID INTEGER NOT NULL, NUME VARCHAR(100) DEFAULT '' NOT NULL,  DESCRIERE VARCHAR(300) DEFAULT '' NOT NULL, POZ_X INTEGER DEFAULT 0 NOT NULL,  POZ_Y INTEGER DEFAULT 0 NOT NULL)";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_1a - " + sqlcmd);

                    // The key is added by a second statement after CREATE TABLE. Both statements
                    // run only in the run where the probe fails; on later runs the table exists
                    // and this block is skipped.
                    sqlcmd = "ALTER TABLE BAR_MESE ADD PRIMARY KEY (ID)";

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_1b - " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar_1" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds BON_FISCAL.MASA as an integer defaulting to 0 when selecting it fails. Existing
        /// rows read back 0, and because the column is NOT NULL, inserts that omit it also get 0.
        /// </summary>
        void Update_Bar_2()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand(); 
                    testcmd.CommandText = "SELECT MASA FROM BON_FISCAL";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    // Only this one statement runs here. An exception from it goes to the outer
                    // handler and is logged with the Bar2 label.
                    sqlcmd = "ALTER TABLE BON_FISCAL ADD MASA INTEGER DEFAULT 0 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_2 - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar2" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds BON_FISCAL.STATUS, a 20-character text column defaulting to the empty string, when
        /// the probe on it fails.
        /// </summary>
        void Update_Bar_3()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT STATUS FROM BON_FISCAL";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    // The statement text ends in a semicolon. FbCommand runs it as a single
                    // statement, as it does for the other DDL statements here that end the same
                    // way.
                    sqlcmd = "ALTER TABLE BON_FISCAL ADD STATUS VARCHAR(20) DEFAULT '' NOT NULL;";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_3 - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar3" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds PRODUSE.BRUT and, in the same run, fills it for every existing product from its
        /// PRET and TVA_ID through vfuvf. The backfill runs only in the run that adds the column;
        /// on later runs the probe succeeds and BRUT is neither recalculated nor touched again
        /// here.
        /// </summary>
        void Update_Bar_4()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT BRUT FROM PRODUSE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    // BRUT is created as NUMERIC(15,2) with default 0, so before the loop below
                    // runs, every product reads 0.
                    sqlcmd = "ALTER TABLE PRODUSE ADD BRUT NUMERIC(15,2) DEFAULT 0 NOT NULL;";

                    // FbCommand implements IDbCommand, so the command can be held through the
                    // interface. The same variable is reused for the product scan below, and the
                    // reader comes back as an IDataReader.
                    IDbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_4 - " + sqlcmd);


                    string itemid = "";
                    decimal pret = 0;
                    int tvaid = -1;
                    decimal brutvalue = 0;

                    testcmd = vfdbcon.CreateCommand();
                    // The scan covers every row in PRODUSE; no filter is applied, so each product
                    // gets one UPDATE below.
                    testcmd.CommandText = "SELECT ID,PRET,TVA_ID FROM PRODUSE";
                    IDataReader treader = testcmd.ExecuteReader();
                    while (treader.Read())
                    {
                        // The values are reset for each row so a NULL column does not carry over
                        // the previous row's value. A product with NULL TVA_ID keeps tvaid = -1,
                        // and -1 is what GetValueTva receives for it.
                        itemid = "";
                        pret = 0;
                        tvaid = -1;
                        brutvalue= 0;
              
                        if (!treader.IsDBNull(0))
                            itemid = treader.GetString(0);
                        if (!treader.IsDBNull(1))
                            pret = treader.GetDecimal(1);
                        if (!treader.IsDBNull(2))
                            tvaid = treader.GetInt32(2);

                        // The lookup result is rounded to two places before use. Math.Round on a
                        // decimal with no mode argument rounds halves to even, so 19.125 becomes
                        // 19.12 and 19.135 becomes 19.14.
                        decimal TVAVALUE = vfuvf.GetValueTva(tvaid);
                        TVAVALUE = Math.Round(TVAVALUE, 2);
                     
                        // CALC_GetBrutValueProd turns the net price and the rounded rate into the
                        // value stored in BRUT, and the UPDATE below writes it.
                        brutvalue = vfuvf.CALC_GetBrutValueProd(pret, TVAVALUE);
                        sqlcmd = "UPDATE PRODUSE SET BRUT=@BRUT WHERE ID=@ID";

                        // A fresh command is made for each row while the reader on testcmd is
                        // still open on the same connection. @BRUT and @ID are bound by name, so
                        // the order of AddWithValue calls does not matter.
                        FbCommand tmpcmd = vfdbcon.CreateCommand();
                        tmpcmd.CommandText = sqlcmd;
                        tmpcmd.Parameters.AddWithValue("@BRUT", brutvalue);
                        tmpcmd.Parameters.AddWithValue("@ID", itemid);
                        tmpcmd.ExecuteNonQuery();
                        tmpcmd.Dispose();
                    }
                    // The reader and the scan command are released only after the last row. An
                    // exception inside the loop jumps to the outer handler without reaching these
                    // lines.
                    treader.Close();
                    treader.Dispose();
                    testcmd.Dispose();
                
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar4" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds BON_FISCAL_PROD.STATUS and then marks every existing row as 'PAYED'. Rows inserted
        /// later get the empty-string default unless the inserting code sets a value.
        /// </summary>
        void Update_Bar_5()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT STATUS FROM BON_FISCAL_PROD";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "ALTER TABLE BON_FISCAL_PROD ADD STATUS VARCHAR(20) DEFAULT '' NOT NULL;";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_5 - " + sqlcmd);

                    // The UPDATE has no WHERE clause, so it touches every row present at this
                    // moment. It runs only in the run that adds the column, so later rows are
                    // never changed by it.
                    sqlcmd = "UPDATE BON_FISCAL_PROD SET STATUS ='PAYED'";

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_5 - " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar5" + ex.ToString());
            }

        }


        /// <summary>
        /// Creates COMENZI with its primary key on ID when the probe fails. The money columns are
        /// NUMERIC(15,2) defaulting to 0, and DATA_ADD is a nullable TIMESTAMP.
        /// </summary>
        void Update_Bar_6()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT DISTINCT ID FROM COMENZI";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "CREATE TABLE COMENZI (ID INTEGER NOT NULL,NR VARCHAR(100) DEFAULT '' NOT NULL, ANGAJAT_ID INTEGER DEFAULT 0 NOT NULL, DATA_ADD TIMESTAMP,VALOARE_FARA_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,VALOARE_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,VALOARE_CU_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,MASA INTEGER DEFAULT 0 NOT NULL,STATUS VARCHAR(20) DEFAULT '' NOT NULL);";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    // The key goes on in a second statement. Only the CREATE text is written to
                    // the log below, not this ALTER.
                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "ALTER TABLE COMENZI ADD PRIMARY KEY (ID);";
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar 6  - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_bar 6 " + ex.ToString());
            }
        }

        /// <summary>
        /// Creates COMENZI_PROD, keyed on ID, when the probe fails. PRODID and PRODUS use the
        /// WIN1251 character set and collation. CANT_ACHITAT is NOT NULL with no default, so every
        /// insert into this table must supply it.
        /// </summary>
        void Update_Bar_7()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT DISTINCT ID FROM COMENZI_PROD";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "CREATE TABLE COMENZI_PROD (ID INTEGER NOT NULL,COMANDA_ID INTEGER NOT NULL,PRODID VARCHAR(50) CHARACTER SET WIN1251 COLLATE WIN1251,PRODUS VARCHAR(100) CHARACTER SET WIN1251 COLLATE WIN1251,TVA_ID INTEGER,CANT NUMERIC(15, 3),VALOARE_FARA_TVA NUMERIC(15, 2),VALOARE_TVA NUMERIC(15, 2),VALOARE_CU_TVA NUMERIC(15, 2),CANT_ACHITAT NUMERIC(15, 3) NOT NULL);";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    // As in Update_Bar_6, the key is a separate ALTER after CREATE TABLE, and the
                    // log line records only the CREATE.
                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "ALTER TABLE COMENZI_PROD ADD PRIMARY KEY (ID);";
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar 7  - " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_bar 7" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds GRUP_PRODUSE.PARENT as an integer defaulting to 1, so existing groups and inserts
        /// that omit it read 1.
        /// </summary>
        void Update_Bar_8()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT PARENT FROM GRUP_PRODUSE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "ALTER TABLE GRUP_PRODUSE ADD PARENT INTEGER DEFAULT 1 NOT NULL;";


                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_8 - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar8" + ex.ToString());
            }

        }

      /// <summary>
      /// Adds GRUP_PRODUSE.PRINTER as an integer defaulting to 1 when a DISTINCT select on it
      /// fails. It is called right after Update_Bar_8 in DoUpdate, and both steps alter the same
      /// table.
      /// </summary>
      void Update_Base_61()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand(); 
                    testcmd.CommandText = "SELECT DISTINCT PRINTER FROM GRUP_PRODUSE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "ALTER TABLE GRUP_PRODUSE ADD PRINTER INTEGER DEFAULT 1 NOT NULL"; 
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();
    
                    mylog.LogMessage("UPDATE Base 61  - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_61" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates RAP_Z, keyed on ID, with a nullable DATA_ADD timestamp and VALOARE_CU_TVA.
        /// Update_Bar_29 later adds DATA_C_MIN and DATA_C_MAX to it.
        /// </summary>
        void Update_Bar_9()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT DISTINCT ID FROM RAP_Z";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "CREATE TABLE RAP_Z (ID INTEGER NOT NULL, DATA_ADD TIMESTAMP,VALOARE_CU_TVA NUMERIC(15, 2))";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "ALTER TABLE RAP_Z ADD PRIMARY KEY (ID);";
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar 9  - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_bar 9 " + ex.ToString());
            }
        }

        /// <summary>
        /// Creates RAP_Z_PROD, keyed on ID. Z_ID and OSPATAR are NOT NULL with no default, so
        /// inserts must supply both.
        /// </summary>
        void Update_Bar_10()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT DISTINCT ID FROM RAP_Z_PROD";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "CREATE TABLE RAP_Z_PROD (ID INTEGER NOT NULL,Z_ID INTEGER NOT NULL,OSPATAR INTEGER NOT NULL,VALOARE_CU_TVA NUMERIC(15, 2));";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "ALTER TABLE RAP_Z_PROD ADD PRIMARY KEY (ID);";
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar 10  - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_bar 10" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds COMENZI.ZET as an integer defaulting to 0. Update_IDXCmd later creates
        /// IDX_COMENZI_ZET on this column.
        /// </summary>
        void Update_Bar_11()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT ZET FROM COMENZI";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "ALTER TABLE COMENZI ADD ZET INTEGER DEFAULT 0 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_11 - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar11" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds PRODUSE.PRODTYPE as a nullable VARCHAR(30) with no default, so existing products
        /// read NULL here, and then indexes it as IDX_PRODUSE3.
        /// </summary>
        void Update_Retete_1()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT DISTINCT PRODTYPE FROM PRODUSE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "ALTER TABLE PRODUSE ADD PRODTYPE VARCHAR(30)";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Retete_1a - " + sqlcmd);

                    // The index is created only in the same run that adds the column. If the
                    // column already exists, this step does not check whether IDX_PRODUSE3 exists.
                    sqlcmd = "CREATE INDEX IDX_PRODUSE3 ON PRODUSE(PRODTYPE)";
                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Retete_1b - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Retete_1" + ex.ToString());
            }

        }

        /// <summary>
        /// Creates PRODUCTIE, keyed on ID. It has the same money columns and STATUS as COMENZI but
        /// no table, employee or client columns.
        /// </summary>
        void Update_Bar_13()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT DISTINCT ID FROM PRODUCTIE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "CREATE TABLE PRODUCTIE (ID INTEGER NOT NULL,DATA_ADD TIMESTAMP,VALOARE_FARA_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,VALOARE_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,VALOARE_CU_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,STATUS VARCHAR(20) DEFAULT '' NOT NULL);";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "ALTER TABLE PRODUCTIE ADD PRIMARY KEY (ID);";
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar 13  - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_bar 13 " + ex.ToString());
            }
        }

        /// <summary>
        /// Creates PRODUCTIE_PROD, keyed on ID. It has the same layout as COMENZI_PROD, with
        /// PRODUCTIE_ID in place of COMANDA_ID, including the NOT NULL CANT_ACHITAT that has no
        /// default.
        /// </summary>
        void Update_Bar_14()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT DISTINCT ID FROM PRODUCTIE_PROD";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "CREATE TABLE PRODUCTIE_PROD (ID INTEGER NOT NULL,PRODUCTIE_ID INTEGER NOT NULL,PRODID VARCHAR(50) CHARACTER SET WIN1251 COLLATE WIN1251,PRODUS VARCHAR(100) CHARACTER SET WIN1251 COLLATE WIN1251,TVA_ID INTEGER,CANT NUMERIC(15, 3),VALOARE_FARA_TVA NUMERIC(15, 2),VALOARE_TVA NUMERIC(15, 2),VALOARE_CU_TVA NUMERIC(15, 2),CANT_ACHITAT NUMERIC(15, 3) NOT NULL);";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "ALTER TABLE PRODUCTIE_PROD ADD PRIMARY KEY (ID);";
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar 14  - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_bar 14" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds COMENZI_PROD.PRODUCTIE as an integer defaulting to 0. It must exist before
        /// Update_IDXCmd creates IDX_COMENZI_PRODUCTIE.
        /// </summary>
        void Update_Bar_15()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT PRODUCTIE FROM COMENZI_PROD";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "ALTER TABLE COMENZI_PROD ADD PRODUCTIE INTEGER DEFAULT 0 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_15 - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar15" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds COMENZI.CLIENT_ID defaulting to 0. Update_Indexes, which runs later, indexes this
        /// column as IDX_CLIENT_ID.
        /// </summary>
        void Update_Bar_16()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT CLIENT_ID FROM COMENZI";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "ALTER TABLE COMENZI ADD CLIENT_ID INTEGER DEFAULT 0 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_16 - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar16" + ex.ToString());
            }

        }

        /// <summary>
        /// Creates CLIENT_BONUS, keyed on ID. CLIENT_ID is NOT NULL without a default, STATUS
        /// allows 10 characters, and DATA_ADD is a nullable timestamp.
        /// </summary>
        void Update_Bar_17()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT ID FROM CLIENT_BONUS";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "CREATE TABLE CLIENT_BONUS ( ID INTEGER NOT NULL,CLIENT_ID INTEGER NOT NULL, NUME VARCHAR(100) DEFAULT '' NOT NULL,  DESCRIERE VARCHAR(300) DEFAULT '' NOT NULL, BRUT NUMERIC(15,2) DEFAULT 0 NOT NULL,  BONUS INTEGER DEFAULT 0 NOT NULL,DATA_ADD TIMESTAMP,STATUS VARCHAR(10) DEFAULT '' NOT NULL)";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_1a - " + sqlcmd);

                    // The key is added only if the CREATE above succeeded; if the CREATE throws,
                    // control goes straight to the outer handler.
                    sqlcmd = "ALTER TABLE CLIENT_BONUS ADD PRIMARY KEY (ID)";

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_17 - " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar_17" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds DISTRIBUITORI.CARDID as a 50-character text column defaulting to the empty string.
        /// The leading space in the statement text has no effect.
        /// </summary>
        void Update_Bar_18()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT CARDID FROM DISTRIBUITORI";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE DISTRIBUITORI ADD CARDID VARCHAR(50) DEFAULT '' NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar18 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 18 " + ex.ToString());
            }

        }

        /// <summary>
        /// Adds ANGAJAT.CARDID with the same type and empty-string default as DISTRIBUITORI.CARDID
        /// in Update_Bar_18.
        /// </summary>
        void Update_Bar_19()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT CARDID FROM ANGAJAT";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE ANGAJAT ADD CARDID VARCHAR(50) DEFAULT '' NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar19 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 19 " + ex.ToString());
            }

        }

        /// <summary>
        /// Adds BAR_MESE.WIDTH as an integer defaulting to 78, so existing rows read 78 once the
        /// column exists.
        /// </summary>
        void Update_Bar_20()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT WIDTH FROM BAR_MESE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE BAR_MESE ADD WIDTH INTEGER DEFAULT 78 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar20 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 20 " + ex.ToString());
            }

        }

        /// <summary>
        /// Adds BAR_MESE.HEIGHT with the same default of 78 as WIDTH. The two columns are probed
        /// separately, so one can be added without the other.
        /// </summary>
        void Update_Bar_21()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT HEIGHT FROM BAR_MESE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE BAR_MESE ADD HEIGHT INTEGER DEFAULT 78 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar21 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 21 " + ex.ToString());
            }

        }

        /// <summary>
        /// Adds BAR_MESE.BILIARD as an integer defaulting to 0. The BILIARD table itself is created
        /// by the next step, Update_Bar_23.
        /// </summary>
        void Update_Bar_22()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT BILIARD FROM BAR_MESE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE BAR_MESE ADD BILIARD INTEGER DEFAULT 0 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar22 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 22 " + ex.ToString());
            }

        }

        /// <summary>
        /// Creates BILIARD, keyed on ID and indexed on MASA. STATUS defaults to 'PENDING'.
        /// STARTTIME, ENDTIME and DURATION are all nullable timestamps.
        /// </summary>
        void Update_Bar_23()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT ID FROM BILIARD";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "CREATE TABLE BILIARD ( ID INTEGER NOT NULL, MASA INTEGER NOT NULL, CLIENT_ID INTEGER NOT NULL, STARTTIME TIMESTAMP,  ENDTIME TIMESTAMP,DURATION TIMESTAMP, BRUT NUMERIC(15,2) DEFAULT 0 NOT NULL,  ANGAJAT_ID INTEGER DEFAULT 0 NOT NULL, STATUS VARCHAR(20) DEFAULT 'PENDING' NOT NULL)";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_1a - " + sqlcmd);

                    sqlcmd = "ALTER TABLE BILIARD ADD PRIMARY KEY (ID)";

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_23 - " + sqlcmd);

                    // The index is the third statement. If it fails, the table and key from the
                    // two statements above stay in place and the outer handler logs the error.
                    sqlcmd = "CREATE INDEX IDX_MASA ON BILIARD(MASA)";

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE BAR 23 - " + sqlcmd);

                    testcmd.Dispose();
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar_23" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds DISTRIBUITORI.CARDEXPIRE as a nullable timestamp with no default, so existing rows
        /// read NULL.
        /// </summary>
        void Update_Bar_24()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT CARDEXPIRE FROM DISTRIBUITORI";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE DISTRIBUITORI ADD CARDEXPIRE TIMESTAMP";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar24 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 24 " + ex.ToString());
            }

        }

        /// <summary>
        /// Adds BAR_MESE.BEC as an integer defaulting to 0.
        /// </summary>
        void Update_Bar_25()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT BEC FROM BAR_MESE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE BAR_MESE ADD BEC INTEGER DEFAULT 0 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar25 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 25 " + ex.ToString());
            }

        }

        /// <summary>
        /// Adds BAR_MESE.TIP as an integer defaulting to 0. It is a separate column from TIPMASA,
        /// which Update_Bar_37 adds as text.
        /// </summary>
        void Update_Bar_26()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT TIP FROM BAR_MESE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE BAR_MESE ADD TIP INTEGER DEFAULT 0 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar26 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 26 " + ex.ToString());
            }

        }

        /// <summary>
        /// Adds BAR_MESE.ZONA as an integer defaulting to 1. DoUpdate calls it after
        /// Update_Base_80, not beside the other BAR_MESE steps.
        /// </summary>
        void Update_Bar_27()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT ZONA FROM BAR_MESE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE BAR_MESE ADD ZONA INTEGER DEFAULT 1 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar27 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 27 " + ex.ToString());
            }

        }

        /// <summary>
        /// Adds BON_FISCAL.CAMERA as an integer defaulting to 0, with the same probe-then-alter
        /// pattern as the Bar steps.
        /// </summary>
        void Update_Hotel_7()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT CAMERA FROM BON_FISCAL";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE BON_FISCAL ADD CAMERA INTEGER DEFAULT 0 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Hotel_7 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_7" + ex.ToString());
            }

        }

        /// <summary>
        /// Creates eight indexes, five on COMENZI and three on COMENZI_PROD, once per install.
        /// Whether they already exist in the database is not checked; the only guard is whether
        /// update_idx.log exists under vfuvf.root_path. Unlike the other steps, the path and the
        /// File.Exists check sit outside any try, so an exception from them leaves this method and
        /// reaches DoUpdate's handler.
        /// </summary>
        void Update_Indexes()
        {
            string sqlcmd;
            string createcmd = vfuvf.root_path + "/update_idx.log";
            //update idx only once..
            if (!System.IO.File.Exists(createcmd))
            {
                // Each index has its own try, so one failure, such as an index that already
                // exists, is logged and the remaining indexes are still attempted.
                try
                {
                    sqlcmd = "CREATE INDEX IDX_ANGAJAT_ID ON COMENZI(ANGAJAT_ID)";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE BAR IDX - " + sqlcmd);

                    testcmd.Dispose();

                }
                catch (Exception ex)
                {
                    mylog.LogMessage("SelfUpdate::INDEXES" + ex.ToString());
                }

                try
                {
                    sqlcmd = "CREATE INDEX IDX_DATA_ADD ON COMENZI(DATA_ADD)";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE BAR IDX - " + sqlcmd);

                    testcmd.Dispose();

                }
                catch (Exception ex)
                {
                    mylog.LogMessage("SelfUpdate::INDEXES" + ex.ToString());
                }

                try
                {
                    sqlcmd = "CREATE INDEX IDX_VALOARE_CU_TVA ON COMENZI(VALOARE_CU_TVA)";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE BAR IDX - " + sqlcmd);

                    testcmd.Dispose();

                }
                catch (Exception ex)
                {
                    mylog.LogMessage("SelfUpdate::INDEXES" + ex.ToString());
                }

                try
                {
                    sqlcmd = "CREATE INDEX IDX_MASA ON COMENZI(MASA)";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE BAR IDX - " + sqlcmd);

                    testcmd.Dispose();

                }
                catch (Exception ex)
                {
                    mylog.LogMessage("SelfUpdate::INDEXES" + ex.ToString());
                }

                try
                {
                    sqlcmd = "CREATE INDEX IDX_CLIENT_ID ON COMENZI(CLIENT_ID)";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE BAR IDX - " + sqlcmd);

                    testcmd.Dispose();

                }
                catch (Exception ex)
                {
                    mylog.LogMessage("SelfUpdate::INDEXES" + ex.ToString());
                }

                try
                {
                    // From here on the indexes are on COMENZI_PROD. VALOARE_CU_TVA is indexed on
                    // both tables, under the names IDX_VALOARE_CU_TVA and IDX_VALOARE_CU_TVACP.
                    sqlcmd = "CREATE INDEX IDX_COMANDA_ID ON COMENZI_PROD(COMANDA_ID)";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE BAR IDX - " + sqlcmd);

                    testcmd.Dispose();

                }
                catch (Exception ex)
                {
                    mylog.LogMessage("SelfUpdate::INDEXES" + ex.ToString());
                }

                try
                {
                    sqlcmd = "CREATE INDEX IDX_PRODID ON COMENZI_PROD(PRODID)";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE BAR IDX - " + sqlcmd);

                    testcmd.Dispose();

                }
                catch (Exception ex)
                {
                    mylog.LogMessage("SelfUpdate::INDEXES" + ex.ToString());
                }

                try
                {
                    sqlcmd = "CREATE INDEX IDX_VALOARE_CU_TVACP ON COMENZI_PROD(VALOARE_CU_TVA)";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE BAR IDX - " + sqlcmd);

                    testcmd.Dispose();

                }
                catch (Exception ex)
                {
                    mylog.LogMessage("SelfUpdate::INDEXES" + ex.ToString());
                }

                try
                {
                    // The marker is written after all eight attempts, whatever their outcome, so
                    // indexes that failed are not retried on later starts. Deleting the file makes
                    // the whole block run again, and any index that already exists then fails and
                    // is logged.
                    System.IO.StreamWriter file = System.IO.File.AppendText(createcmd);
                    file.WriteLine(DateTime.Now.ToString(vfuvf.fullclientdateformat));
                    file.WriteLine("DO NOT DELETE THIS FILE!");
                    file.Close();
                }
                catch (Exception ex)
                {
                    mylog.LogMessage("SelfUpdate::INDEXES" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Creates BILIARD_TARIFE, keyed on ID, with indexes on TIP_MASA, ZIUA and MEMBRU. All
        /// three indexes are created only in the run that creates the table.
        /// </summary>
        void Update_Base_80()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT DISTINCT ID FROM BILIARD_TARIFE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "CREATE TABLE BILIARD_TARIFE (ID INTEGER NOT NULL,TIP_MASA INTEGER DEFAULT 0 NOT NULL,ZIUA INTEGER DEFAULT 0 NOT NULL,DELA  INTEGER DEFAULT 0 NOT NULL,PINALA  INTEGER DEFAULT 0 NOT NULL,PRET NUMERIC(15, 2), MEMBRU INTEGER DEFAULT 0 NOT NULL, PER INTEGER DEFAULT 0 NOT NULL );";


                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "ALTER TABLE BILIARD_TARIFE ADD PRIMARY KEY (ID);";
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Base 80  - " + sqlcmd);

                    // The three indexes run one after another under the same outer try, so a
                    // failure on one skips the ones after it in this run, and the probe will not
                    // bring them back on later runs.
                    sqlcmd = "CREATE INDEX IDX_TIP_MASA ON BILIARD_TARIFE(TIP_MASA)";
                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 80 - " + sqlcmd);
                    testcmd.Dispose();

                    sqlcmd = "CREATE INDEX IDX_ZIUA ON BILIARD_TARIFE(ZIUA)";
                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 80 - " + sqlcmd);
                    testcmd.Dispose();

                    sqlcmd = "CREATE INDEX IDX_MEMBRU ON BILIARD_TARIFE(MEMBRU)";
                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 80 - " + sqlcmd);
                    testcmd.Dispose();


                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_80" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates CMD, keyed on ID, with 20-character A_COMMAND and A_VALUE columns and an index
        /// IDX_CMD on A_COMMAND. Update_Bar_38, Update_FF_5 and Update_IDXCmd2 all build on this
        /// table.
        /// </summary>
        void Update_Bar_28()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT ID FROM CMD";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {

                    sqlcmd = "CREATE TABLE CMD ( ID INTEGER NOT NULL, A_COMMAND VARCHAR(20) DEFAULT '' NOT NULL, A_VALUE VARCHAR(20) DEFAULT '' NOT NULL)";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_28a - " + sqlcmd);

                    sqlcmd = "ALTER TABLE CMD ADD PRIMARY KEY (ID)";

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_28 - " + sqlcmd);

                    sqlcmd = "CREATE INDEX IDX_CMD ON CMD(A_COMMAND)";

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE BAR 28 - " + sqlcmd);

                    testcmd.Dispose();
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar_28" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds RAP_Z.DATA_C_MIN and DATA_C_MAX as nullable timestamps. Only DATA_C_MIN is probed,
        /// so the two columns are added together in one run, with DATA_C_MIN first.
        /// </summary>
        void Update_Bar_29()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 DATA_C_MIN FROM RAP_Z";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE RAP_Z ADD DATA_C_MIN TIMESTAMP";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar27 " + sqlcmd);

                    // This runs only if the first ALTER succeeded; a failure there sends control
                    // to the outer handler before DATA_C_MAX is attempted.
                    sqlcmd = " ALTER TABLE RAP_Z ADD DATA_C_MAX TIMESTAMP";

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar27 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 29 " + ex.ToString());
            }
        }




        /// <summary>
        /// Indexes CMD.A_VALUE and CMD.POSNR once, guarded by update_idx_c2.log under
        /// vfuvf.root_path. POSNR comes from Update_Bar_38, which runs earlier in DoUpdate.
        /// </summary>
        void Update_IDXCmd2()
        {
            try
            {
                string createcmd = vfuvf.root_path + "/update_idx_c2.log";
                if (!System.IO.File.Exists(createcmd))
                {
                    string[] sqlcmds = new string[2];

                    sqlcmds[0] = "CREATE INDEX IDX_CMD_VALUE ON CMD(A_VALUE);";
                    sqlcmds[1] = "CREATE INDEX IDX_CMD_POSNR ON CMD(POSNR);";

                    // Each statement runs in its own try, so an index that already exists is
                    // logged as "ALREADY DONE" and the loop moves on to the next.
                    for (int i = 0; i < sqlcmds.Length; i++)
                    {
                        try
                        {
                            string sqlcmd = sqlcmds[i];

                            FbCommand testcmd = vfdbcon.CreateCommand();
                            testcmd.CommandText = sqlcmd;
                            testcmd.ExecuteNonQuery();
                            testcmd.Dispose();

                            mylog.LogMessage("UPDATE Base IDX C2 - " + sqlcmds[i]);

                        }
                        catch (Exception ex)
                        {
                            mylog.LogMessage("SelfUpdate::IDX C2(ALREADY DONE)" + ex.ToString());
                        }
                    }

                    // The marker is written after the loop whether or not the indexes were
                    // created. If writing it throws, the outer handler logs the error and the
                    // block runs again next time.
                    System.IO.StreamWriter file = System.IO.File.AppendText(createcmd);
                    file.WriteLine(DateTime.Now.ToString(vfuvf.fullclientdateformat));
                    file.WriteLine("DO NOT DELETE THIS FILE!");
                    file.Close();
                    file.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::IDX-C2 " + ex.ToString());
            }
        }

        /// <summary>
        /// Sets up automatic IDs for COMENZI_PROD once per install: it reads the current max(ID),
        /// creates gen_cmdprod_id, moves the generator to that max, and adds a before-insert
        /// trigger that fills ID when an insert leaves it NULL. The marker update_ff_1.log is
        /// written at the end. If the first SELECT or the SET GENERATOR fails, the outer handler
        /// logs it, no marker is written, and the whole step is tried again on the next run.
        /// </summary>
        void Update_FF_1()
        {
            string sqlcmd;
            try
            {
                string createcmd = vfuvf.root_path + "/update_ff_1.log";

                if (!System.IO.File.Exists(createcmd))
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT max(ID) FROM COMENZI_PROD";

                    // max(ID) returns one row. It is NULL when the table is empty, and genval then
                    // stays 0, so the first generated ID will be 1.
                    FbDataReader x = testcmd.ExecuteReader(CommandBehavior.SingleRow);
                    int genval = 0;
                    if (x.Read() && !x.IsDBNull(0))
                    {
                        genval = x.GetInt32(0);
                    }
                    x.Close(); x.Dispose();
                    testcmd.Dispose();

                    sqlcmd = "";

                    try
                    {

                        // CREATE GENERATOR fails if gen_cmdprod_id already exists. That failure is
                        // logged as "ALREADY DONE", and the step continues so the value is still
                        // reset below.
                        sqlcmd = "CREATE GENERATOR gen_cmdprod_id";

                        testcmd = vfdbcon.CreateCommand();
                        testcmd.CommandText = sqlcmd;
                        testcmd.ExecuteNonQuery();
                        testcmd.Dispose();
                        mylog.LogMessage("UPDATE Base FF1 - " + sqlcmd);

                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::FF_1(ALREADY DONE)" + ex.ToString());
                    }

                    // The generator is set to the current max, so next value for returns max + 1.
                    // For example, with a max ID of 57 the next trigger-filled insert gets 58.
                    sqlcmd = "SET GENERATOR gen_cmdprod_id TO " + genval;

                    // This statement has no inner try: if it fails, control jumps to the outer
                    // handler, and neither the trigger nor the marker file is created in this run.
                    FbCommand gen = vfdbcon.CreateCommand();
                    gen.CommandText = sqlcmd;
                    gen.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base FF1 - " + sqlcmd);
                    gen.Dispose();

                    try
                    {
                        // The trigger only assigns ID when the insert leaves it NULL. An insert
                        // that supplies its own ID keeps that value and does not advance the
                        // generator.
                        sqlcmd = "CREATE TRIGGER CMDPRODID FOR COMENZI_PROD ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_cmdprod_id; END";
                        testcmd = vfdbcon.CreateCommand();
                        testcmd.CommandText = sqlcmd;
                        testcmd.ExecuteNonQuery();
                        testcmd.Dispose();
                        mylog.LogMessage("UPDATE Base FF1 - " + sqlcmd);

                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::FF_1(ALREADY DONE)" + ex.ToString());
                    }
                    // The marker is written whether or not the trigger was created. The log line
                    // after it records the last statement held in sqlcmd, which here is the
                    // trigger text.
                    System.IO.StreamWriter file = System.IO.File.AppendText(createcmd);
                    file.WriteLine(DateTime.Now.ToString(vfuvf.fullclientdateformat));
                    file.WriteLine("DO NOT DELETE THIS FILE!");
                    file.Close();
                    file.Dispose();
                    mylog.LogMessage("UPDATE Base - FF1" + sqlcmd);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::FF_1" + ex.ToString());
            }
        }


        /// <summary>
        /// Same once-only sequence as Update_FF_1, applied to BON_FISCAL_PROD with generator
        /// gen_bfprod_id, trigger BFPRODID and marker update_ff_2.log.
        /// </summary>
        void Update_FF_2()
        {
            string sqlcmd;
            try
            {
                string createcmd = vfuvf.root_path + "/update_ff_2.log";

                if (!System.IO.File.Exists(createcmd))
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT max(ID) FROM BON_FISCAL_PROD";

                    // An empty BON_FISCAL_PROD gives a NULL max, so the generator is set to 0 and
                    // the first generated ID is 1.
                    FbDataReader x = testcmd.ExecuteReader(CommandBehavior.SingleRow);
                    int genval = 0;
                    if (x.Read() && !x.IsDBNull(0))
                    {
                        genval = x.GetInt32(0);
                    }
                    x.Close(); x.Dispose();
                    testcmd.Dispose();

                    sqlcmd = "";

                    try
                    {

                        sqlcmd = "CREATE GENERATOR gen_bfprod_id";

                        testcmd = vfdbcon.CreateCommand();
                        testcmd.CommandText = sqlcmd;
                        testcmd.ExecuteNonQuery();
                        testcmd.Dispose();
                        mylog.LogMessage("UPDATE Base FF2 - " + sqlcmd);

                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::FF_2(ALREADY DONE)" + ex.ToString());
                    }

                    // The generator is moved to the current max even when CREATE GENERATOR above
                    // failed because it already existed.
                    sqlcmd = "SET GENERATOR gen_bfprod_id TO " + genval;

                    FbCommand gen = vfdbcon.CreateCommand();
                    gen.CommandText = sqlcmd;
                    gen.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base FF2 - " + sqlcmd);
                    gen.Dispose();

                    try
                    {
                        // Fills ID from gen_bfprod_id only when the insert leaves it NULL. Inserts
                        // that give an ID keep it.
                        sqlcmd = "CREATE TRIGGER BFPRODID FOR BON_FISCAL_PROD ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_bfprod_id; END";
                        testcmd = vfdbcon.CreateCommand();
                        testcmd.CommandText = sqlcmd;
                        testcmd.ExecuteNonQuery();
                        testcmd.Dispose();
                        mylog.LogMessage("UPDATE Base FF2 - " + sqlcmd);

                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::FF_2(ALREADY DONE)" + ex.ToString());
                    }
                    System.IO.StreamWriter file = System.IO.File.AppendText(createcmd);
                    file.WriteLine(DateTime.Now.ToString(vfuvf.fullclientdateformat));
                    file.WriteLine("DO NOT DELETE THIS FILE!");
                    file.Close();
                    file.Dispose();
                    mylog.LogMessage("UPDATE Base - FF2" + sqlcmd);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::FF_2" + ex.ToString());
            }
        }

        /// <summary>
        /// Same once-only sequence as Update_FF_1, applied to COMENZI with generator gen_cmd_id,
        /// trigger CMDID and marker update_ff_3.log.
        /// </summary>
        void Update_FF_3()
        {
            string sqlcmd;
            try
            {
                string createcmd = vfuvf.root_path + "/update_ff_3.log";

                if (!System.IO.File.Exists(createcmd))
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT max(ID) FROM COMENZI";

                    FbDataReader x = testcmd.ExecuteReader(CommandBehavior.SingleRow);
                    int genval = 0;
                    if (x.Read() && !x.IsDBNull(0))
                    {
                        genval = x.GetInt32(0);
                    }
                    x.Close(); x.Dispose();
                    testcmd.Dispose();

                    sqlcmd = "";

                    try
                    {

                        sqlcmd = "CREATE GENERATOR gen_cmd_id";

                        testcmd = vfdbcon.CreateCommand();
                        testcmd.CommandText = sqlcmd;
                        testcmd.ExecuteNonQuery();
                        testcmd.Dispose();
                        mylog.LogMessage("UPDATE Base FF3 - " + sqlcmd);

                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::FF_3(ALREADY DONE)" + ex.ToString());
                    }

                    // For example, if COMENZI holds IDs up to 1200, the generator is set to 1200
                    // and the next trigger-filled order ID is 1201.
                    sqlcmd = "SET GENERATOR gen_cmd_id TO " + genval;

                    FbCommand gen = vfdbcon.CreateCommand();
                    gen.CommandText = sqlcmd;
                    gen.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base FF3 - " + sqlcmd);
                    gen.Dispose();

                    try
                    {
                        // Like the other ID triggers, CMDID runs at position 0 before each insert
                        // and fills ID only when it is NULL.
                        sqlcmd = "CREATE TRIGGER CMDID FOR COMENZI ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_cmd_id; END";
                        testcmd = vfdbcon.CreateCommand();
                        testcmd.CommandText = sqlcmd;
                        testcmd.ExecuteNonQuery();
                        testcmd.Dispose();
                        mylog.LogMessage("UPDATE Base FF3 - " + sqlcmd);

                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::FF_3(ALREADY DONE)" + ex.ToString());
                    }
                    System.IO.StreamWriter file = System.IO.File.AppendText(createcmd);
                    file.WriteLine(DateTime.Now.ToString(vfuvf.fullclientdateformat));
                    file.WriteLine("DO NOT DELETE THIS FILE!");
                    file.Close();
                    file.Dispose();
                    mylog.LogMessage("UPDATE Base - FF3" + sqlcmd);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::FF_3" + ex.ToString());
            }
        }

        /// <summary>
        /// Same once-only sequence as Update_FF_1, applied to BON_FISCAL with generator gen_bf_id,
        /// trigger BFID and marker update_ff_4.log.
        /// </summary>
        void Update_FF_4()
        {
            string sqlcmd;
            try
            {
                string createcmd = vfuvf.root_path + "/update_ff_4.log";

                if (!System.IO.File.Exists(createcmd))
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT max(ID) FROM BON_FISCAL";

                    FbDataReader x = testcmd.ExecuteReader(CommandBehavior.SingleRow);
                    int genval = 0;
                    if (x.Read() && !x.IsDBNull(0))
                    {
                        genval = x.GetInt32(0);
                    }
                    x.Close(); x.Dispose();
                    testcmd.Dispose();

                    sqlcmd = "";

                    try
                    {

                        sqlcmd = "CREATE GENERATOR gen_bf_id";

                        testcmd = vfdbcon.CreateCommand();
                        testcmd.CommandText = sqlcmd;
                        testcmd.ExecuteNonQuery();
                        testcmd.Dispose();
                        mylog.LogMessage("UPDATE Base FF4 - " + sqlcmd);

                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::FF_4(ALREADY DONE)" + ex.ToString());
                    }

                    // The generator is set from the max read above; if that SELECT failed, the
                    // outer handler has already taken over and this line is not reached.
                    sqlcmd = "SET GENERATOR gen_bf_id TO " + genval;

                    FbCommand gen = vfdbcon.CreateCommand();
                    gen.CommandText = sqlcmd;
                    gen.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base FF4 - " + sqlcmd);
                    gen.Dispose();

                    try
                    {
                        // Fills BON_FISCAL.ID from gen_bf_id only when the insert gives no ID.
                        sqlcmd = "CREATE TRIGGER BFID FOR BON_FISCAL ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_bf_id; END";
                        testcmd = vfdbcon.CreateCommand();
                        testcmd.CommandText = sqlcmd;
                        testcmd.ExecuteNonQuery();
                        testcmd.Dispose();
                        mylog.LogMessage("UPDATE Base FF4 - " + sqlcmd);

                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::FF_4(ALREADY DONE)" + ex.ToString());
                    }
                    System.IO.StreamWriter file = System.IO.File.AppendText(createcmd);
                    file.WriteLine(DateTime.Now.ToString(vfuvf.fullclientdateformat));
                    file.WriteLine("DO NOT DELETE THIS FILE!");
                    file.Close();
                    file.Dispose();
                    mylog.LogMessage("UPDATE Base - FF4" + sqlcmd);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::FF_2" + ex.ToString());
            }
        }

        /// <summary>
        /// Same once-only sequence as Update_FF_1, applied to CMD with generator gen_runcmdid,
        /// trigger RUNCMDID and marker update_ff_5.log. CMD must already exist from Update_Bar_28,
        /// or the first SELECT throws and the step is retried on the next run.
        /// </summary>
        void Update_FF_5()
        {
            string sqlcmd;
            try
            {
                string createcmd = vfuvf.root_path + "/update_ff_5.log";

                if (!System.IO.File.Exists(createcmd))
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT max(ID) FROM CMD";

                    FbDataReader x = testcmd.ExecuteReader(CommandBehavior.SingleRow);
                    int genval = 0;
                    if (x.Read() && !x.IsDBNull(0))
                    {
                        genval = x.GetInt32(0);
                    }
                    x.Close(); x.Dispose();
                    testcmd.Dispose();

                    sqlcmd = "";

                    try
                    {

                        sqlcmd = "CREATE GENERATOR gen_runcmdid";

                        testcmd = vfdbcon.CreateCommand();
                        testcmd.CommandText = sqlcmd;
                        testcmd.ExecuteNonQuery();
                        testcmd.Dispose();
                        mylog.LogMessage("UPDATE Base FF5 - " + sqlcmd);

                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::FF_5(ALREADY DONE)" + ex.ToString());
                    }

                    // For an empty CMD, genval is 0 and the first trigger-filled ID is 1.
                    sqlcmd = "SET GENERATOR gen_runcmdid TO " + genval;

                    FbCommand gen = vfdbcon.CreateCommand();
                    gen.CommandText = sqlcmd;
                    gen.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base FF5 - " + sqlcmd);
                    gen.Dispose();

                    try
                    {
                        // RUNCMDID fills CMD.ID only when an insert leaves it NULL.
                        sqlcmd = "CREATE TRIGGER RUNCMDID FOR CMD ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_runcmdid; END";
                        testcmd = vfdbcon.CreateCommand();
                        testcmd.CommandText = sqlcmd;
                        testcmd.ExecuteNonQuery();
                        testcmd.Dispose();
                        mylog.LogMessage("UPDATE Base FF5 - " + sqlcmd);

                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::FF_5(ALREADY DONE)" + ex.ToString());
                    }
                    System.IO.StreamWriter file = System.IO.File.AppendText(createcmd);
                    file.WriteLine(DateTime.Now.ToString(vfuvf.fullclientdateformat));
                    file.WriteLine("DO NOT DELETE THIS FILE!");
                    file.Close();
                    file.Dispose();
                    mylog.LogMessage("UPDATE Base - FF1" + sqlcmd);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::FF_5" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds COMENZI.DATA_PREP as a nullable timestamp. Update_Bar_42 later gives it a NOT NULL
        /// flag, a default, and replaces old or empty values.
        /// </summary>
        void Update_Bar_30()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 DATA_PREP FROM COMENZI";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE COMENZI ADD DATA_PREP TIMESTAMP";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar30 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar30 " + ex.ToString());
            }

        }

        /// <summary>
        /// Adds COMENZI_PROD.DISC_SUT and DISC_VAL as NUMERIC(8,2) defaulting to 0. Only DISC_SUT
        /// is probed, so DISC_VAL is added in the same run, right after it.
        /// </summary>
        void Update_Bar_31()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 DISC_SUT FROM COMENZI_PROD";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE COMENZI_PROD ADD DISC_SUT NUMERIC(8,2) DEFAULT 0 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar31 " + sqlcmd);

                    sqlcmd = " ALTER TABLE COMENZI_PROD ADD DISC_VAL NUMERIC(8,2) DEFAULT 0 NOT NULL";

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar31 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar31 " + ex.ToString());
            }

        }

        /// <summary>
        /// Adds BAR_MESE.BUTON as a 50-character text column defaulting to the empty string.
        /// </summary>
        void Update_Bar_32()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 BUTON FROM BAR_MESE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE BAR_MESE ADD BUTON VARCHAR(50) DEFAULT '' NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar32 " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar32 " + ex.ToString());
            }
        }

        /// <summary>
        /// Creates COMENZI_ID with three NOT NULL integer columns, no primary key, and one index on
        /// each column, named IDX_CMD1 through IDX_CMD3.
        /// </summary>
        void Update_Bar_33()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 COMANDA_ID FROM COMENZI_ID";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "CREATE TABLE COMENZI_ID (COMANDA_ID INTEGER NOT NULL,GEST_ID INTEGER NOT NULL,COMANDA_ID_GEST INTEGER NOT NULL);";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    // The three indexes run in sequence under the outer try. A failure on one
                    // skips the rest, and because the table now exists, later runs do not try them
                    // again.
                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "CREATE INDEX IDX_CMD1 ON COMENZI_ID(COMANDA_ID);";
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "CREATE INDEX IDX_CMD2 ON COMENZI_ID(GEST_ID);";
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "CREATE INDEX IDX_CMD3 ON COMENZI_ID(COMANDA_ID_GEST);";
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar 33  - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_bar 33 " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds COMENZI_PROD.BRUT_ORIG as NUMERIC(8,2) defaulting to 0, so existing lines read 0.
        /// Update_IDXCmd later indexes it.
        /// </summary>
        void Update_Bar_34()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 BRUT_ORIG FROM COMENZI_PROD";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "ALTER TABLE COMENZI_PROD ADD BRUT_ORIG NUMERIC(8,2) DEFAULT 0 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_34 - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar34" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds COMENZI.ADRESA_LIVRARE, a 300-character text column defaulting to the empty string.
        /// </summary>
        void Update_Bar_35()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 ADRESA_LIVRARE FROM COMENZI";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "ALTER TABLE COMENZI ADD ADRESA_LIVRARE  VARCHAR(300) DEFAULT '' NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_35 - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar35" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds BAR_MESE.DISCOUNT as an integer defaulting to 100, so existing tables read 100.
        /// </summary>
        void Update_Bar_36()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT DISCOUNT FROM BAR_MESE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE BAR_MESE ADD DISCOUNT INTEGER DEFAULT 100 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar36 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 36 " + ex.ToString());
            }

        }

        /// <summary>
        /// Adds BAR_MESE.TIPMASA as a 10-character text column whose default is the literal text
        /// '1,0', stored as a string rather than a number.
        /// </summary>
        void Update_Bar_37()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 TIPMASA FROM BAR_MESE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE BAR_MESE ADD TIPMASA VARCHAR(10) DEFAULT '1,0' NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar37 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 37" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds CMD.POSNR as an integer defaulting to 1. Update_IDXCmd2 later creates IDX_CMD_POSNR
        /// on it.
        /// </summary>
        void Update_Bar_38()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 POSNR FROM CMD";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE CMD ADD POSNR INTEGER DEFAULT 1 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar38 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 38" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds BAR_MESE.BLOCKBY as an integer defaulting to -1, so existing rows and inserts that
        /// omit it read -1.
        /// </summary>
        void Update_Bar_39()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 BLOCKBY FROM BAR_MESE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE BAR_MESE ADD BLOCKBY INTEGER DEFAULT -1 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar39 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 39" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds COMENZI.SECPREP as an integer defaulting to 0.
        /// </summary>
        void Update_Bar_40()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 SECPREP FROM COMENZI";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "ALTER TABLE COMENZI ADD SECPREP INTEGER DEFAULT 0 NOT NULL";


                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar 40  - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_40" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds PRODUSE.SECPREP as an integer defaulting to 0. It is probed separately from
        /// COMENZI.SECPREP in Update_Bar_40.
        /// </summary>
        void Update_Bar_41()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 SECPREP FROM PRODUSE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "ALTER TABLE PRODUSE ADD SECPREP INTEGER DEFAULT 0 NOT NULL";


                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar 41  - " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_41" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates thirteen indexes once per install, guarded by update_idx_c.log: four on COMENZI
        /// and nine on COMENZI_PROD. Several of them cover columns added by earlier Bar steps,
        /// which is why this step comes after them in DoUpdate.
        /// </summary>
        void Update_IDXCmd()
        {
            try
            {
                string createcmd = vfuvf.root_path + "/update_idx_c.log";
                if (!System.IO.File.Exists(createcmd))
                {

                    string[] sqlcmds = new string[13];
                    sqlcmds[0] = "CREATE INDEX IDX_COMENZI_MASA ON COMENZI(MASA);";
                    sqlcmds[1] = "CREATE INDEX IDX_COMENZI_NET ON COMENZI(VALOARE_FARA_TVA);";
                    sqlcmds[2] = "CREATE INDEX IDX_COMENZI_TVA ON COMENZI(VALOARE_TVA);";
                    sqlcmds[3] = "CREATE INDEX IDX_COMENZI_ZET ON COMENZI(ZET);";
                    sqlcmds[4] = "CREATE INDEX IDX_COMENZI_PROD_BRUTORIG ON COMENZI_PROD(BRUT_ORIG);";
                    sqlcmds[5] = "CREATE INDEX IDX_COMENZI_PROD_DISCVAL ON COMENZI_PROD(DISC_VAL);";
                    sqlcmds[6] = "CREATE INDEX IDX_COMENZI_PRODUCTIE ON COMENZI_PROD(PRODUCTIE);";
                    sqlcmds[7] = "CREATE INDEX IDX_COMENZI_PROD_ACHITAT ON COMENZI_PROD(CANT_ACHITAT);";
                    sqlcmds[8] = "CREATE INDEX IDX_COMENZI_PROD_CANT ON COMENZI_PROD(CANT);";
                    sqlcmds[9] = "CREATE INDEX IDX_COMENZI_PROD_DISCSUT ON COMENZI_PROD(DISC_SUT);";
                    sqlcmds[10] = "CREATE INDEX IDX_COMENZI_PROD_NET ON COMENZI_PROD(VALOARE_FARA_TVA);";
                    sqlcmds[11] = "CREATE INDEX IDX_COMENZI_PROD_TVA ON COMENZI_PROD(VALOARE_TVA);";
                    sqlcmds[12] = "CREATE INDEX IDX_COMENZI_PROD_TVAID ON COMENZI_PROD(TVA_ID);";

                    // Each CREATE INDEX has its own try. A failure, such as an existing index or a
                    // missing column, is logged as "ALREADY DONE" and the loop continues with the
                    // next entry.
                    for (int i = 0; i < sqlcmds.Length; i++)
                    {
                        try
                        {
                            string sqlcmd = sqlcmds[i];

                            FbCommand testcmd = vfdbcon.CreateCommand();
                            testcmd.CommandText = sqlcmd;
                            testcmd.ExecuteNonQuery();
                            testcmd.Dispose();

                            mylog.LogMessage("UPDATE Base IDX C - " + sqlcmds[i]);

                        }
                        catch (Exception ex)
                        {
                            mylog.LogMessage("SelfUpdate::IDX C(ALREADY DONE)" + ex.ToString());
                        }
                    }

                    // The marker is written after all thirteen attempts, so an index that failed
                    // is not retried unless the file is deleted.
                    System.IO.StreamWriter file = System.IO.File.AppendText(createcmd);
                    file.WriteLine(DateTime.Now.ToString(vfuvf.fullclientdateformat));
                    file.WriteLine("DO NOT DELETE THIS FILE!");
                    file.Close();

                    file.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::IDX " + ex.ToString());
            }
        }

        /// <summary>
        /// Runs six statements once, guarded by update_b42.log. They mark COMENZI.DATA_PREP as NOT
        /// NULL, give it a default through a temporary column, and replace NULL or pre-1980 values
        /// with 1970-01-01. Each statement has its own try, so a failure, for example a server
        /// rejecting writes to the system tables, is logged and the rest still run, and the marker
        /// is written either way.
        /// </summary>
        void Update_Bar_42()
        {
            try
            {
                string createcmd = vfuvf.root_path + "/update_b42.log";
                if (!System.IO.File.Exists(createcmd))
                {
                    string[] sqlcmds = new string[6];
                    // Sets the not-null flag directly in the system table RDB$RELATION_FIELDS.
                    // Nothing here checks existing rows at this point; statement 4 below replaces
                    // the NULLs afterwards.
                    sqlcmds[0] = "UPDATE RDB$RELATION_FIELDS SET RDB$NULL_FLAG = 1 WHERE (RDB$FIELD_NAME = 'DATA_PREP') AND (RDB$RELATION_NAME = 'COMENZI'); "; 
                    // A temporary column is added only so the server stores a compiled default;
                    // statement 2 copies that default onto DATA_PREP.
                    sqlcmds[1] = "ALTER TABLE COMENZI ADD TMP_COL_CH_DEF_DATA_PREP DATE DEFAULT '1/1/1970 00:00:00';";
                    // Copies RDB$DEFAULT_VALUE and RDB$DEFAULT_SOURCE from the temporary column
                    // onto DATA_PREP in the same system table, so DATA_PREP takes over the default
                    // declared on the temporary column.
                    sqlcmds[2] = "UPDATE RDB$RELATION_FIELDS  SET RDB$DEFAULT_VALUE = ( SELECT F2.RDB$DEFAULT_VALUE FROM RDB$RELATION_FIELDS F2 "+
                        " WHERE (F2.RDB$RELATION_NAME = 'COMENZI') AND  (F2.RDB$FIELD_NAME = 'TMP_COL_CH_DEF_DATA_PREP') ), RDB$DEFAULT_SOURCE = ( SELECT "+
                        "F3.RDB$DEFAULT_SOURCE FROM RDB$RELATION_FIELDS F3 WHERE(F3.RDB$RELATION_NAME = 'COMENZI') AND (F3.RDB$FIELD_NAME = 'TMP_COL_CH_DEF_DATA_PREP') "+
                        ") WHERE(RDB$RELATION_NAME = 'COMENZI') AND (RDB$FIELD_NAME = 'DATA_PREP'); ";
                    // Dropped only after its default has been copied; running this before
                    // statement 2 would leave nothing to copy.
                    sqlcmds[3] = "ALTER TABLE COMENZI DROP TMP_COL_CH_DEF_DATA_PREP;";
                    // Fills existing NULLs with the same date as the new default, so rows match
                    // the NOT NULL flag set in statement 0.
                    sqlcmds[4] = "UPDATE COMENZI SET DATA_PREP = '01/01/1970' WHERE DATA_PREP is null;";
                    // Any value before 1980-01-01 is also set to 1970-01-01; for example, a stored
                    // 1975-06-01 becomes 1970-01-01.
                    sqlcmds[5] = "UPDATE COMENZI SET DATA_PREP = '01/01/1970' WHERE DATA_PREP<'01/01/1980';";


                    for (int i = 0; i < sqlcmds.Length; i++)
                    {
                        try
                        {
                            string sqlcmd = sqlcmds[i];

                            FbCommand testcmd = vfdbcon.CreateCommand();
                            testcmd.CommandText = sqlcmd;
                            testcmd.ExecuteNonQuery();
                            testcmd.Dispose();

                            mylog.LogMessage("UPDATE BasBar42 - " + sqlcmds[i]);

                        }
                        catch (Exception ex)
                        {
                            mylog.LogMessage("Bar 42 "  + ex.ToString());
                        }
                    }

                    System.IO.StreamWriter file = System.IO.File.AppendText(createcmd);
                    file.WriteLine(DateTime.Now.ToString(vfuvf.fullclientdateformat));
                    file.WriteLine("DO NOT DELETE THIS FILE!");
                    file.Close();

                    file.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar - 42 " + ex.ToString());
            }
        }



        /// <summary>
        /// Creates SELFORDER, its primary key and an index on DATA_ADD when a probe on SELFORDER.ID
        /// fails. Here DATA_ADD is a DATE, not a TIMESTAMP as in COMENZI.
        /// </summary>
        void Update_SelfOrder_1()
        {
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 ID FROM SELFORDER";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();

                }
                catch (Exception)
                {
                    // The three statements run in a loop, each in its own try, so a failed CREATE
                    // still lets the key and index statements be attempted; those then fail too
                    // and are logged.
                    string[] sqlcmds = new string[3];
                    sqlcmds[0] = " CREATE TABLE SELFORDER(" +
                                                    "ID INTEGER NOT NULL, " +
                                                    "BARCODE VARCHAR(100) DEFAULT '' NOT NULL, " +
                                                    "POSNR INTEGER DEFAULT 0 NOT NULL, " +
                                                    "DATA_ADD DATE, " +
                                                    "VALOARE_FARA_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL, " +
                                                    " VALOARE_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL," +
                                                    "VALOARE_CU_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL, "+
                                                    "STATUS VARCHAR(20) DEFAULT '' NOT NULL, "+
                                                    "OBS VARCHAR(300) DEFAULT '' NOT NULL,"+
                                                    "PAYED VARCHAR(100) DEFAULT '' NOT NULL); ";

                    sqlcmds[1] = "ALTER TABLE SELFORDER ADD PRIMARY KEY (ID);";
                    sqlcmds[2] = "CREATE INDEX SOIDX_DATA_ADD ON SELFORDER(DATA_ADD);";

                    // Each success is logged with its statement text; each failure is logged as
                    // "ALREADY DONE", whatever its cause.
                    for (int i = 0; i < sqlcmds.Length; i++)
                    {
                        try
                        {
                            string sqlcmd = sqlcmds[i];

                            FbCommand testcmd = vfdbcon.CreateCommand();
                            testcmd.CommandText = sqlcmd;
                            testcmd.ExecuteNonQuery();
                            testcmd.Dispose();

                            mylog.LogMessage("UPDATE SelfOrder1 - " + sqlcmds[i]);

                        }
                        catch (Exception ex)
                        {
                            mylog.LogMessage("SelfOrder1 idx (ALREADY DONE)" + ex.ToString());
                        }
                    }
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Selforder 1" + ex.ToString());
            }
        }

        /// <summary>
        /// Same once-only generator and trigger sequence as Update_FF_1, applied to SELFORDER with
        /// gen_so_id, trigger SOID and marker update_so_1.log. SELFORDER must exist from
        /// Update_SelfOrder_1, or the first SELECT throws and the step is retried on the next run.
        /// </summary>
        void Update_SelfOrder_2()
        {
            string sqlcmd;
            try
            {
                string createcmd = vfuvf.root_path + "/update_so_1.log";

                if (!System.IO.File.Exists(createcmd))
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT max(ID) FROM SELFORDER";

                    // A new SELFORDER table is empty, so on a fresh install the generator is set
                    // to 0 and the first order gets ID 1.
                    FbDataReader x = testcmd.ExecuteReader(CommandBehavior.SingleRow);
                    int genval = 0;
                    if (x.Read() && !x.IsDBNull(0))
                    {
                        genval = x.GetInt32(0);
                    }
                    x.Close(); x.Dispose();
                    testcmd.Dispose();

                    sqlcmd = "";

                    try
                    {

                        sqlcmd = "CREATE GENERATOR gen_so_id";

                        testcmd = vfdbcon.CreateCommand();
                        testcmd.CommandText = sqlcmd;
                        testcmd.ExecuteNonQuery();
                        testcmd.Dispose();
                        mylog.LogMessage("UPDATE SO2 - " + sqlcmd);

                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::FF_SO2(ALREADY DONE)" + ex.ToString());
                    }

                    // Set outside any inner try; a failure here skips the trigger and the marker,
                    // and the whole step is retried on the next start.
                    sqlcmd = "SET GENERATOR gen_so_id TO " + genval;

                    FbCommand gen = vfdbcon.CreateCommand();
                    gen.CommandText = sqlcmd;
                    gen.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE SO2 - " + sqlcmd);
                    gen.Dispose();

                    try
                    {
                        // SOID assigns SELFORDER.ID from gen_so_id only when the insert leaves ID
                        // NULL.
                        sqlcmd = "CREATE TRIGGER SOID FOR SELFORDER ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_so_id; END";
                        testcmd = vfdbcon.CreateCommand();
                        testcmd.CommandText = sqlcmd;
                        testcmd.ExecuteNonQuery();
                        testcmd.Dispose();
                        mylog.LogMessage("UPDATE Base SO2 - " + sqlcmd);

                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::SO_2(ALREADY DONE)" + ex.ToString());
                    }
                    System.IO.StreamWriter file = System.IO.File.AppendText(createcmd);
                    file.WriteLine(DateTime.Now.ToString(vfuvf.fullclientdateformat));
                    file.WriteLine("DO NOT DELETE THIS FILE!");
                    file.Close();
                    file.Dispose();
                    mylog.LogMessage("UPDATE SelfOrder - SO2" + sqlcmd);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::FF_SO2" + ex.ToString());
            }
        }


        /// <summary>
        /// Creates SELFORDER_PROD, keyed on ID and indexed on ORDER_ID, when a probe on it fails.
        /// Its columns follow COMENZI_PROD but have no CANT_ACHITAT or character-set clauses, and
        /// add OBS.
        /// </summary>
        void Update_SelfOrder_3()
        {
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 ID FROM SELFORDER_PROD";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();

                }
                catch (Exception)
                {
                    string[] sqlcmds = new string[3];
                    sqlcmds[0] = " CREATE TABLE SELFORDER_PROD( ID INTEGER NOT NULL, ORDER_ID INTEGER NOT NULL, PRODID VARCHAR(50), " +
                        "PRODUS VARCHAR(100), TVA_ID INTEGER, CANT NUMERIC(15, 3), VALOARE_FARA_TVA NUMERIC(15, 2),VALOARE_TVA NUMERIC(15, 2), VALOARE_CU_TVA NUMERIC(15, 2),"+
                        " DISC_SUT NUMERIC(8, 2) DEFAULT 0 NOT NULL,  DISC_VAL NUMERIC(8, 2) DEFAULT 0 NOT NULL, OBS VARCHAR(300) DEFAULT '' NOT NULL, BRUT_ORIG NUMERIC(8, 2) DEFAULT 0 NOT NULL); ";

                    sqlcmds[1] = "ALTER TABLE SELFORDER_PROD ADD PRIMARY KEY (ID);";
                    sqlcmds[2] = "CREATE INDEX SOP_OID ON SELFORDER_PROD(ORDER_ID);";

                    // Same per-statement loop as Update_SelfOrder_1: each of the three statements
                    // is tried in turn, and any failure is logged as "ALREADY DONE".
                    for (int i = 0; i < sqlcmds.Length; i++)
                    {
                        try
                        {
                            string sqlcmd = sqlcmds[i];

                            FbCommand testcmd = vfdbcon.CreateCommand();
                            testcmd.CommandText = sqlcmd;
                            testcmd.ExecuteNonQuery();
                            testcmd.Dispose();

                            mylog.LogMessage("UPDATE SelfOrder3 - " + sqlcmds[i]);

                        }
                        catch (Exception ex)
                        {
                            mylog.LogMessage("SelfOrder3 idx (ALREADY DONE)" + ex.ToString());
                        }
                    }
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Selforder 3" + ex.ToString());
            }
        }

        /// <summary>
        /// Same once-only generator and trigger sequence as Update_FF_1, applied to SELFORDER_PROD
        /// with gen_sop_id, trigger SOPID and marker update_so_2.log.
        /// </summary>
        void Update_SelfOrder_4()
        {
            string sqlcmd;
            try
            {
                string createcmd = vfuvf.root_path + "/update_so_2.log";

                if (!System.IO.File.Exists(createcmd))
                {

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT max(ID) FROM SELFORDER_PROD";

                    // max(ID) is NULL on an empty table, which leaves genval at 0.
                    FbDataReader x = testcmd.ExecuteReader(CommandBehavior.SingleRow);
                    int genval = 0;
                    if (x.Read() && !x.IsDBNull(0))
                    {
                        genval = x.GetInt32(0);
                    }
                    x.Close(); x.Dispose();
                    testcmd.Dispose();

                    sqlcmd = "";

                    try
                    {

                        sqlcmd = "CREATE GENERATOR gen_sop_id";

                        testcmd = vfdbcon.CreateCommand();
                        testcmd.CommandText = sqlcmd;
                        testcmd.ExecuteNonQuery();
                        testcmd.Dispose();
                        mylog.LogMessage("UPDATE SO4 - " + sqlcmd);

                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::FF_SO4(ALREADY DONE)" + ex.ToString());
                    }

                    sqlcmd = "SET GENERATOR gen_sop_id TO " + genval;

                    FbCommand gen = vfdbcon.CreateCommand();
                    gen.CommandText = sqlcmd;
                    gen.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE SO4 - " + sqlcmd);
                    gen.Dispose();

                    try
                    {
                        // SOPID fills ID only for inserts that do not give one.
                        sqlcmd = "CREATE TRIGGER SOPID FOR SELFORDER_PROD ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_sop_id; END";
                        testcmd = vfdbcon.CreateCommand();
                        testcmd.CommandText = sqlcmd;
                        testcmd.ExecuteNonQuery();
                        testcmd.Dispose();
                        mylog.LogMessage("UPDATE Base SO4 - " + sqlcmd);

                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::SO_4(ALREADY DONE)" + ex.ToString());
                    }
                    System.IO.StreamWriter file = System.IO.File.AppendText(createcmd);
                    file.WriteLine(DateTime.Now.ToString(vfuvf.fullclientdateformat));
                    file.WriteLine("DO NOT DELETE THIS FILE!");
                    file.Close();
                    file.Dispose();
                    mylog.LogMessage("UPDATE SelfOrder - SO4" + sqlcmd);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::FF_SO4" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds SELFORDER.BFID and LAPACHET, both integers defaulting to 0. Only BFID is probed, so
        /// LAPACHET is added in the same run, right after it.
        /// </summary>
        void Update_SelfOrder_5()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 BFID FROM SELFORDER";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "ALTER TABLE SELFORDER ADD BFID INTEGER DEFAULT 0 NOT NULL";


                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("SelfUpdate FF_S05 " + sqlcmd);

                    // Reached only if adding BFID succeeded; otherwise the outer handler logs that
                    // failure and LAPACHET is not attempted in this run.
                    sqlcmd = "ALTER TABLE SELFORDER ADD LAPACHET INTEGER DEFAULT 0 NOT NULL";


                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("SelfUpdate FF_S05 " + sqlcmd);

                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::FF_SO05 " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds COMENZI.SELFORDERID as an integer defaulting to 0, so existing orders read 0.
        /// </summary>
        void Update_SelfOrder_6()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 SELFORDERID FROM COMENZI";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "ALTER TABLE COMENZI ADD SELFORDERID INTEGER DEFAULT 0 NOT NULL";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("SelfUpdate FF_S06 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::FF_SO06 " + ex.ToString());
            }

        }

        /// <summary>
        /// Creates a unique ascending index and a unique descending index on ID for both COMENZI
        /// and COMENZI_PROD, once per install, guarded by update_idx_ff2.log. A unique index cannot
        /// be built while duplicate IDs exist; such a failure is logged and the remaining indexes
        /// are still attempted.
        /// </summary>
        void Update_FF_Idx2()
        {
            string sqlcmd;
            try
            {
                string createcmd = vfuvf.root_path + "/update_idx_ff2.log";

                if (!System.IO.File.Exists(createcmd))
                {
                    string[] sqlcmds = new string[4];
                    sqlcmds[0] = "CREATE UNIQUE INDEX IDX_COMENZI_IDA ON COMENZI(ID);";
                    // Firebird can use a descending index to resolve MAX(ID) or ORDER BY ID DESC,
                    // while the ascending one serves MIN(ID) and ascending order.
                    sqlcmds[1] = "CREATE UNIQUE DESC INDEX IDX_COMENZ_IDD ON COMENZI(ID);";
                    sqlcmds[2] = "CREATE UNIQUE INDEX IDX_COMENZI_PROD_IDA ON COMENZI_PROD(ID);";
                    sqlcmds[3] = "CREATE UNIQUE DESC INDEX IDX_COMENZI_PROD_IDD ON COMENZI_PROD(ID);";

                    for (int i = 0; i < sqlcmds.Length; i++)
                    {
                        try
                        {
                            sqlcmd = sqlcmds[i]; 

                            FbCommand testcmd = vfdbcon.CreateCommand();
                            testcmd.CommandText = sqlcmd;
                            testcmd.ExecuteNonQuery();
                            testcmd.Dispose();

                            mylog.LogMessage("UPDATE Base IDX 235 - " + sqlcmds[i]);
                        }
                        catch (Exception ex)
                        {
                            mylog.LogMessage("SelfUpdate::FF IDX2(ALREADY DONE)" + ex.ToString());
                        }
                    }
                    // The marker is written after the loop regardless of which indexes succeeded,
                    // so failed ones are not retried.
                    System.IO.StreamWriter file = System.IO.File.AppendText(createcmd);
                    file.WriteLine(DateTime.Now.ToString(vfuvf.fullclientdateformat));
                    file.WriteLine("DO NOT DELETE THIS FILE!");
                    file.Close();
                    file.Dispose();

                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate 235::" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds BAR_MESE.LASTORDER as a nullable timestamp with no default, so existing tables read
        /// NULL.
        /// </summary>
        void Update_Bar_43()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 LASTORDER FROM BAR_MESE";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE BAR_MESE ADD LASTORDER TIMESTAMP";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar43 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 43 " + ex.ToString());
            }

        }

        /// <summary>
        /// Creates BAR_REZERVARI, keyed on ID. The name, phone and remark columns default to the
        /// empty string, PERSOANE defaults to 1, the IDs default to 0, and the three timestamps are
        /// nullable.
        /// </summary>
        void Update_Bar_44()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT ID FROM BAR_REZERVARI";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = "CREATE TABLE BAR_REZERVARI ( ID INTEGER NOT NULL, " +
                        "CLIENT_NUME VARCHAR(200) DEFAULT '' NOT NULL, "+
                        "CLIENT_TEL VARCHAR(100) DEFAULT '' NOT NULL , "+
                        "PERSOANE INTEGER DEFAULT 1 NOT NULL,"+
                        "OBS VARCHAR(300) DEFAULT '' NOT NULL, "+
                        "CLIENT_ID INTEGER DEFAULT 0 NOT NULL,"+
                        "MASA_ID INTEGER DEFAULT 0 NOT NULL,  "+
                        "ANGAJAT_ID INTEGER DEFAULT 0 NOT NULL,"+
                        "DATAREZ1 TIMESTAMP,"+
                        "DATAREZ2 TIMESTAMP,"+
                        "DATA_ADD TIMESTAMP)";

                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_44 - " + sqlcmd);

                    // The key is added after the CREATE; both run only in the run where the probe
                    // fails.
                    sqlcmd = "ALTER TABLE BAR_REZERVARI ADD PRIMARY KEY (ID)";

                    testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE Bar_44 - " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Bar_44" + ex.ToString());
            }
        }


        /// <summary>
        /// Adds COMENZI.POSNR as an integer defaulting to 0. This is separate from CMD.POSNR, which
        /// Update_Bar_38 adds with a default of 1.
        /// </summary>
        void Update_Bar_45()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 POSNR FROM COMENZI";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE COMENZI ADD POSNR INTEGER DEFAULT 0 NOT NULL";


                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar45 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 45 " + ex.ToString());
            }

        }

        /// <summary>
        /// Adds COMENZI.DAYCNT as an integer defaulting to 0.
        /// </summary>
        void Update_Bar_46()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 DAYCNT FROM COMENZI";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE COMENZI ADD DAYCNT INTEGER DEFAULT 0 NOT NULL";


                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar46 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 46 " + ex.ToString());
            }

        }

        /// <summary>
        /// Adds SELFORDER.DAYCNT as an integer defaulting to 0. It is the last step DoUpdate calls
        /// and needs SELFORDER from Update_SelfOrder_1.
        /// </summary>
        void Update_Bar_47()
        {
            string sqlcmd;
            try
            {
                try
                {
                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = "SELECT FIRST 1 DAYCNT FROM SELFORDER";
                    FbDataReader x = testcmd.ExecuteReader();
                    x.Close();
                    x.Dispose();
                    testcmd.Dispose();
                }
                catch (Exception)
                {
                    sqlcmd = " ALTER TABLE SELFORDER ADD DAYCNT INTEGER DEFAULT 0 NOT NULL";


                    FbCommand testcmd = vfdbcon.CreateCommand();
                    testcmd.CommandText = sqlcmd;
                    testcmd.ExecuteNonQuery();
                    testcmd.Dispose();

                    mylog.LogMessage("UPDATE bar47 " + sqlcmd);
                }//end catch
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::bar 47 " + ex.ToString());
            }

        }

    }
}
