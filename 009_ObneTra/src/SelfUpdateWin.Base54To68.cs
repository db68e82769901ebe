/*
 * Brings an existing Firebird database schema forward by creating tables, adding columns and
 * indexes, and filling some new columns from data already stored. Most methods share one pattern:
 * a probe SELECT on the target table or column runs in an inner try, and only when that probe
 * throws does the inner catch run the DDL, so a step is skipped once its object exists. Any
 * failure inside the DDL lands in the outer catch and is only logged, so the caller always goes on
 * to the next step. Update_Base_56 instead uses a marker file under vfu.root_path as its done
 * flag. All methods share the connection vfdbcon, the helper vfu and the logger mylog, and several
 * steps only succeed after another step has created their table, such as Update_Bar_7 before
 * Update_Bar_15 and Update_Bar_13 before Update_Base_66.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public partial class SelfUpdateWin : Form
    {
        //UPDATE 54
        void Update_Base_54()
        {
            // Creates BON_FISCAL_PROD and then its primary key on ID. If CREATE TABLE succeeds but
            // the key statement fails, the next probe finds the table, so the key statement is not
            // attempted again on later runs.
            try
            {
                try
                {
                    // The probe only needs the statement to prepare and open. The reader is closed
                    // without fetching rows, and an unknown table or column makes ExecuteReader
                    // throw, which is the signal to migrate. Any other failure, such as a lost
                    // connection, also reaches the catch and leads to a DDL attempt.
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 ID FROM BON_FISCAL_PROD";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    // The caught exception is not inspected; entering this block is itself taken
                    // to mean that the table is missing.
                    string strq;
                    strq = "CREATE TABLE BON_FISCAL_PROD (ID INTEGER NOT NULL,BON_ID INTEGER NOT NULL,PRODID VARCHAR(50) CHARACTER SET WIN1251 COLLATE WIN1251,PRODUS VARCHAR(100) CHARACTER SET WIN1251 COLLATE WIN1251,TVA_ID INTEGER,CANT NUMERIC(15, 3),VALOARE_FARA_TVA NUMERIC(15, 2),VALOARE_TVA NUMERIC(15, 2),VALOARE_CU_TVA NUMERIC(15, 2));";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    // The key is added in a second statement, so it depends on the CREATE above
                    // having succeeded; if the CREATE throws, execution jumps straight to the
                    // outer catch.
                    FbCommand objCommandQK;
                    objCommandQK = vfdbcon.CreateCommand();
                    objCommandQK.CommandText = "ALTER TABLE BON_FISCAL_PROD ADD PRIMARY KEY (ID);";
                    objCommandQK.ExecuteNonQuery();
                    objCommandQK.Dispose();

                    // Only the CREATE statement text is logged, not the key statement.
                    mylog.LogMessage("UPDATE Base 54  - " + strq);
                }
            }
            catch (Exception error)
            {
                // The exception is logged with the step name in front and then swallowed, so the
                // method returns normally whether or not the schema changed.
                mylog.LogMessage("SelfUpdate::Update_54" + error.ToString());
            }
        }

        //UPDATE 55
        void Update_Base_55()
        {
            // Creates FISA_MAGAZIE when its CLIENT column cannot be selected, using the same
            // probe-then-create pattern.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 CLIENT FROM FISA_MAGAZIE";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    // Unlike the other tables created here, this one has no ID column and no
                    // primary key is added afterwards, so nothing in the schema keeps its rows
                    // unique.
                    strq = "CREATE TABLE FISA_MAGAZIE (CANT NUMERIC(15, 3), DATA_ADD TIMESTAMP,PRODID VARCHAR(100), VALOARE_FARA_TVA NUMERIC(15, 2),CLIENT VARCHAR(200),DOCNR VARCHAR(100),DIRECTION VARCHAR(10));";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    mylog.LogMessage("UPDATE Base 55  - " + strq);
                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Update_55" + error.ToString());
            }
        }

        /// <summary>
        /// Adds three indexes on PRODUSE. A marker file, not a probe query, records that the step
        /// has run.
        /// </summary>
        void Update_Base_56()
        {
            // The existence of this file is the only record that the indexes were handled;
            // deleting it makes the step run again on the next call.
            string fstatus = vfu.root_path + "/update_q_1056_x.log";
            try
            {
                if (!File.Exists(fstatus))
                {
                    // One command object is reused for all three statements by swapping
                    // CommandText, and it is disposed only after the third.
                    FbCommand cmdq = vfdbcon.CreateCommand();
                    string strq = "CREATE INDEX IDX_PRODUSE ON PRODUSE(PRODIMG)";
                    cmdq.CommandText = strq;
                    cmdq.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base - 56" + strq);

                    strq = "CREATE INDEX IDX_PRODUSE1 ON PRODUSE(IDM)";
                    cmdq.CommandText = strq;
                    cmdq.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base - 56" + strq);

                    strq = "CREATE INDEX IDX_PRODUSE2 ON PRODUSE(ID)";
                    cmdq.CommandText = strq;
                    cmdq.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base - 56" + strq);
                    cmdq.Dispose();

                    // The marker is written only after all three indexes succeed. AppendText
                    // creates the file when it is absent and otherwise adds lines to the end, so
                    // each write adds a timestamp line.
                    StreamWriter sw = File.AppendText(fstatus);
                    sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();

                    mylog.LogMessage("UPDATE Base - 56" + strq);
                }
            }
            catch (Exception eror)
            {
                // Every exception lands here, including one raised because an index name already
                // exists. The marker is written anyway, so later runs skip the step even when only
                // some of the three indexes were created. If AppendText throws here, that
                // exception leaves the method, because this catch has no inner guard.
                mylog.LogMessage("SelfUpdate::Base56 [ALREADY DONE]" + eror.ToString());

                StreamWriter sw = File.AppendText(fstatus);
                sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                sw.WriteLine("DO NOT DELETE THIS FILE!");
                sw.Close();
                sw.Dispose();
            }

        }

        //UPDATE 57
        void Update_Base_57()
        {
            // Adds ADAOS to RECEPTIE_PROD, a table this step does not create; when that table is
            // absent, the ALTER fails and the outer catch only logs it.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 ADAOS FROM RECEPTIE_PROD";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "ALTER TABLE RECEPTIE_PROD ADD ADAOS NUMERIC(15,2) DEFAULT 0 NOT NULL";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    mylog.LogMessage("UPDATE Base 57  - " + strq);
                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Update_57" + error.ToString());
            }
        }

        //UPDATE 58
        void Update_Base_58()
        {
            // Adds EXTRAOPT to GRUP_PRODUSE when the probe cannot select it.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 EXTRAOPT FROM GRUP_PRODUSE";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "ALTER TABLE GRUP_PRODUSE ADD EXTRAOPT VARCHAR(20) DEFAULT ''  NOT NULL";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    mylog.LogMessage("UPDATE Base 58  - " + strq);
                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Update_58" + error.ToString());
            }
        }

        //UPDATE 59
        void Update_Base_59()
        {
            // Adds BRUT to PRODUSE and then fills it for every product from its price and tax
            // rate.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    // This probe has no FIRST 1, so the query covers the whole table, but the
                    // reader is closed before any row is fetched.
                    cmddata.CommandText = "SELECT BRUT FROM PRODUSE";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "ALTER TABLE PRODUSE ADD BRUT NUMERIC(15,2) DEFAULT 0 NOT NULL;";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    mylog.LogMessage("UPDATE Base 59 - " + strq);

                    // The backfill sits in the same catch block as the ALTER, so it runs only on
                    // the pass that adds the column; later passes find BRUT and skip both.
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = "SELECT ID,PRET,TVA_ID FROM PRODUSE";
                    System.Data.IDataReader dr = objCommandQ.ExecuteReader();

                    while (dr.Read())
                    {
                        // Defaults used when a column is NULL: an empty id, a price of 0 and a tax
                        // id of -1, which is passed on to GetValueTva unchanged.
                        string arItemId = "";
                        decimal arItemVal = 0;
                        int arItemTva = -1;
                        decimal arItemBrut = 0;

                        if (!dr.IsDBNull(0)) { arItemId = dr.GetString(0); }
                        if (!dr.IsDBNull(1)) { arItemVal = dr.GetDecimal(1); }
                        if (!dr.IsDBNull(2)) { arItemTva = dr.GetInt32(2); }

                        Decimal fTvaVal = vfu.GetValueTva(arItemTva);
                        // The rate is rounded before use with AwayFromZero: a rate of 9.005
                        // becomes 9.01, while the default banker's rounding would give 9.00.
                        fTvaVal = Math.Round(fTvaVal, 2, MidpointRounding.AwayFromZero);

                        // The price and the rounded rate go to CALC_GetBrutValueProd, and its
                        // result is written back as BRUT for this row.
                        arItemBrut = vfu.CALC_GetBrutValueProd(arItemVal, fTvaVal);

                        // A new parameterized command is created per row while the outer reader is
                        // still open on the same connection. The id is read with GetString above
                        // and bound as a string.
                        FbCommand cmdup = vfdbcon.CreateCommand();
                        cmdup.CommandText = "UPDATE PRODUSE SET BRUT=@brut WHERE ID=@id";
                        cmdup.Parameters.AddWithValue("@brut", arItemBrut);
                        cmdup.Parameters.AddWithValue("@id", arItemId);
                        cmdup.ExecuteNonQuery();
                        cmdup.Dispose();
                    }

                    // The reader is closed only after every product has been updated; an exception
                    // in the loop skips these lines and goes to the outer catch.
                    dr.Close();
                    dr.Dispose();
                    objCommandQ.Dispose();

                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Base 59" + error.ToString());
            }
        }

        //UPDATE 60
        void Update_Base_60()
        {
            // Adds PARENT to GRUP_PRODUSE with default 1.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    // As in Update_Base_59, this probe has no FIRST 1 and fetches no rows before
                    // closing.
                    cmddata.CommandText = "SELECT PARENT FROM GRUP_PRODUSE";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "ALTER TABLE GRUP_PRODUSE ADD PARENT INTEGER DEFAULT 1 NOT NULL;";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    mylog.LogMessage("UPDATE Base_60 - " + strq);
                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Base 60" + error.ToString());
            }
        }

        //UPDATE 61 
        void Update_Base_61()
        {
            // Adds PRINTER to GRUP_PRODUSE with default 1.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 PRINTER FROM GRUP_PRODUSE";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "ALTER TABLE GRUP_PRODUSE ADD PRINTER INTEGER DEFAULT 1 NOT NULL";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    mylog.LogMessage("UPDATE Base 61  - " + strq);
                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Update_61" + error.ToString());
            }
        }

        #region Retete
        //UPDATE RETETE 1
        void Update_Retete_1()
        {
            // Adds the nullable PRODTYPE column to PRODUSE and then an index on it.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 PRODTYPE FROM PRODUSE";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "ALTER TABLE PRODUSE ADD PRODTYPE VARCHAR(30)";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    // If the ALTER succeeds but the index fails, the outer catch logs it and the
                    // next probe finds PRODTYPE, so the index is not attempted again.
                    mylog.LogMessage("UPDATE Retete_1a - " + strq);

                    // The index statement runs only after the ALTER above, since it needs PRODTYPE
                    // to exist.
                    strq = "CREATE INDEX IDX_PRODUSE3 ON PRODUSE(PRODTYPE)";

                    FbCommand objCommandQ2;
                    objCommandQ2 = vfdbcon.CreateCommand();
                    objCommandQ2.CommandText = strq;
                    objCommandQ2.ExecuteNonQuery();
                    objCommandQ2.Dispose();

                    mylog.LogMessage("UPDATE Retete_1b - " + strq);
                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Retete_1" + error.ToString());
            }
        }
        #endregion

        #region UPDATE BAR
        //UPDATE BAR 13
        void Update_Bar_13()
        {
            // Creates PRODUCTIE with a primary key on ID. Update_Base_66 adds a column to this
            // table, so it succeeds only after this step has created it.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 ID FROM PRODUCTIE";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    // The value and STATUS columns are NOT NULL with defaults, so inserts may
                    // leave them out.
                    strq = "CREATE TABLE PRODUCTIE (ID INTEGER NOT NULL,DATA_ADD TIMESTAMP,VALOARE_FARA_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,VALOARE_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,VALOARE_CU_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,STATUS VARCHAR(20) DEFAULT '' NOT NULL);";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    FbCommand objCommandQK;
                    objCommandQK = vfdbcon.CreateCommand();
                    objCommandQK.CommandText = "ALTER TABLE PRODUCTIE ADD PRIMARY KEY (ID);";
                    objCommandQK.ExecuteNonQuery();
                    objCommandQK.Dispose();

                    mylog.LogMessage("UPDATE Bar 13  - " + strq);
                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Update_bar 13 " + error.ToString());
            }
        }

        //UPDATE BAR 14
        void Update_Bar_14()
        {
            // Creates PRODUCTIE_PROD with a primary key on ID.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 ID FROM PRODUCTIE_PROD";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    // CANT_ACHITAT is NOT NULL without a default, so every insert into this table
                    // has to supply it.
                    strq = "CREATE TABLE PRODUCTIE_PROD (ID INTEGER NOT NULL,PRODUCTIE_ID INTEGER NOT NULL,PRODID VARCHAR(50) CHARACTER SET WIN1251 COLLATE WIN1251,PRODUS VARCHAR(100) CHARACTER SET WIN1251 COLLATE WIN1251,TVA_ID INTEGER,CANT NUMERIC(15, 3),VALOARE_FARA_TVA NUMERIC(15, 2),VALOARE_TVA NUMERIC(15, 2),VALOARE_CU_TVA NUMERIC(15, 2),CANT_ACHITAT NUMERIC(15, 3) NOT NULL);";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    FbCommand objCommandQK;
                    objCommandQK = vfdbcon.CreateCommand();
                    objCommandQK.CommandText = "ALTER TABLE PRODUCTIE_PROD ADD PRIMARY KEY (ID);";
                    objCommandQK.ExecuteNonQuery();
                    objCommandQK.Dispose();

                    mylog.LogMessage("UPDATE Bar 14  - " + strq);
                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Update_bar 14" + error.ToString());
            }
        }

        //UPDATE BAR 7
        void Update_Bar_7()
        {
            // Creates COMENZI_PROD with a primary key on ID. Update_Bar_15 alters this table and
            // succeeds only after this step has run.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 ID FROM COMENZI_PROD";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "CREATE TABLE COMENZI_PROD (ID INTEGER NOT NULL,COMANDA_ID INTEGER NOT NULL,PRODID VARCHAR(50) CHARACTER SET WIN1251 COLLATE WIN1251,PRODUS VARCHAR(100) CHARACTER SET WIN1251 COLLATE WIN1251,TVA_ID INTEGER,CANT NUMERIC(15, 3),VALOARE_FARA_TVA NUMERIC(15, 2),VALOARE_TVA NUMERIC(15, 2),VALOARE_CU_TVA NUMERIC(15, 2),CANT_ACHITAT NUMERIC(15, 3) NOT NULL);";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    FbCommand objCommandQK;
                    objCommandQK = vfdbcon.CreateCommand();
                    objCommandQK.CommandText = "ALTER TABLE COMENZI_PROD ADD PRIMARY KEY (ID);";
                    objCommandQK.ExecuteNonQuery();
                    objCommandQK.Dispose();


                    mylog.LogMessage("UPDATE Bar 7  - " + strq);
                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Update_bar 7" + error.ToString());
            }
        }

        //UPDATE BAR 15
        void Update_Bar_15()
        {
            // Adds PRODUCTIE to COMENZI_PROD. When that table is missing, the probe and the ALTER
            // both fail, and the error is only logged.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    // This probe has no FIRST 1 and fetches no rows before closing.
                    cmddata.CommandText = "SELECT PRODUCTIE FROM COMENZI_PROD";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "ALTER TABLE COMENZI_PROD ADD PRODUCTIE INTEGER DEFAULT 0 NOT NULL";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    mylog.LogMessage("UPDATE Bar_15 - " + strq);
                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Bar15" + error.ToString());
            }
        }
        #endregion

        //UPDATE 62 
        void Update_Base_62()
        {
            // Creates TICHETE_MASA with a primary key on ID and inserts one starting row.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 ID FROM TICHETE_MASA";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "CREATE TABLE TICHETE_MASA (ID INTEGER NOT NULL,DENUMIRE VARCHAR(100) DEFAULT '' NOT NULL,VALOARE_CU_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL);";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    FbCommand objCommandQA;
                    objCommandQA = vfdbcon.CreateCommand();
                    objCommandQA.CommandText = "ALTER TABLE TICHETE_MASA ADD PRIMARY KEY (ID);";
                    objCommandQA.ExecuteNonQuery();
                    objCommandQA.Dispose();

                    mylog.LogMessage("UPDATE Base 62  - " + strq);

                    // The starting row is inserted only on the pass that creates the table. If
                    // this insert fails, the table already exists, so later probes succeed and the
                    // row is not inserted again. The quoted value is converted by the server to
                    // the NUMERIC column.
                    FbCommand objCommandQC;
                    objCommandQC = vfdbcon.CreateCommand();
                    objCommandQC.CommandText = "INSERT INTO TICHETE_MASA(ID,DENUMIRE,VALOARE_CU_TVA) VALUES(0,'Blue Tichet - 75 LEI','75')";
                    objCommandQC.ExecuteNonQuery();
                    objCommandQC.Dispose();
                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Update_62" + error.ToString());
            }
        }

        //UPDATE 63 
        void Update_Base_63()
        {
            // Adds TVA_ID to RECEPTIE_PROD and then maps each row's PROC_TVA value to a tax id
            // through vfu.GetTvaIdByValue.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 TVA_ID FROM RECEPTIE_PROD";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "ALTER TABLE RECEPTIE_PROD ADD TVA_ID INTEGER DEFAULT 1 NOT NULL";

                    // The command is typed as IDbCommand and is reused for the SELECT after the
                    // ALTER by swapping CommandText.
                    System.Data.IDbCommand cmdq = vfdbcon.CreateCommand();
                    cmdq.CommandText = strq;
                    cmdq.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 63  - " + strq);

                    cmdq.CommandText = "SELECT ID,PROC_TVA FROM RECEPTIE_PROD";
                    System.Data.IDataReader dr = cmdq.ExecuteReader();
                    while(dr.Read())
                    {
                        // Both columns are read with GetInt32 and no NULL check; a NULL in either
                        // throws, ends the loop and goes to the outer catch, and the rows not yet
                        // updated keep the default of 1.
                        int intDocId = dr.GetInt32(0);
                        int intDocProcent = dr.GetInt32(1);

                        int intTvaId = vfu.GetTvaIdByValue(intDocProcent);

                        System.Data.IDbCommand cmdup = vfdbcon.CreateCommand();
                        // Both values are int, so the concatenation puts only numeric literals
                        // into the statement. A new command is created per row while the reader is
                        // still open.
                        cmdup.CommandText = "UPDATE RECEPTIE_PROD SET TVA_ID="+ intTvaId +" WHERE ID="+ intDocId;
                        cmdup.ExecuteNonQuery();
                        cmdup.Dispose();
                    }
                    dr.Close();
                    dr.Dispose();
                    cmdq.Dispose();

                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Update_63" + error.ToString());
            }
        }

        //UPDATE 64
        void Update_Base_64()
        {
            // Adds TOTAL_CU_TVA to RECEPTIE and computes each receipt's total from its lines in
            // RECEPTIE_PROD.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    // This probe has no FIRST 1 and fetches no rows before closing.
                    cmddata.CommandText = "SELECT TOTAL_CU_TVA FROM RECEPTIE";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "ALTER TABLE RECEPTIE ADD TOTAL_CU_TVA NUMERIC(15,2) DEFAULT 0 NOT NULL";

                    System.Data.IDbCommand cmdq = vfdbcon.CreateCommand();
                    cmdq.CommandText = strq;
                    cmdq.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 64  - " + strq);

                    // The outer reader walks every RECEPTIE id, and for each id an inner reader
                    // below walks the RECEPTIE_PROD lines whose REC_ID matches it.
                    cmdq.CommandText = "SELECT ID FROM RECEPTIE";
                    System.Data.IDataReader dr = cmdq.ExecuteReader();
                    while (dr.Read())
                    {
                        int intDocId = dr.GetInt32(0);
                        decimal TotalDoc=0;

                        System.Data.IDbCommand cmd = vfdbcon.CreateCommand();
                        // The columns are read by position below: unit value, quantity, then
                        // PROC_TVA.
                        cmd.CommandText = "SELECT VALOARE_BUC,CANTITATEA,PROC_TVA FROM RECEPTIE_PROD WHERE REC_ID=" + intDocId;
                        System.Data.IDataReader drp = cmd.ExecuteReader();
                        while (drp.Read())
                        {
                            decimal Val_Buc = drp.GetDecimal(0);
                            decimal Cant = drp.GetDecimal(1);
                            // The PROC_TVA value read here is what is passed as the second
                            // argument of CALC_GetTotalBrutValueProd.
                            int Tva_Id = drp.GetInt32(2);

                            Decimal vTotalBrut = vfu.CALC_GetTotalBrutValueProd(Val_Buc, Tva_Id, Cant);
                            // Line totals are summed unrounded and rounded only once on the whole
                            // sum: two lines of 3.333 give 6.666, stored as 6.67, whereas rounding
                            // each line first would give 6.66.
                            TotalDoc += vTotalBrut;
                        }
                        drp.Close();
                        drp.Dispose();
                        cmd.Dispose();

                        // A receipt with no lines keeps TotalDoc at 0 and is set to 0.
                        FbCommand cmdup = vfdbcon.CreateCommand();
                        cmdup.CommandText = "UPDATE RECEPTIE SET TOTAL_CU_TVA=@total WHERE ID=" + intDocId;
                        // The id is concatenated into the SQL as an int, while the rounded total
                        // is bound as a parameter.
                        cmdup.Parameters.AddWithValue("@total", Math.Round(TotalDoc, 2, MidpointRounding.AwayFromZero));
                        cmdup.ExecuteNonQuery();
                        cmdup.Dispose();
                    }
                    dr.Close();
                    dr.Dispose();
                    cmdq.Dispose();

                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Update_64" + error.ToString());
            }
        }

        //UPDATE 65
        void Update_Base_65()
        {
            // Adds EXT_MODE to INCASARI with default 0.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 EXT_MODE FROM INCASARI";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "ALTER TABLE INCASARI ADD EXT_MODE INTEGER DEFAULT 0 NOT NULL";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    mylog.LogMessage("UPDATE Base_65 - " + strq);
                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Update_65" + error.ToString());
            }
        }

        //UPDATE 66
        void Update_Base_66()
        {
            // Adds GEST to PRODUCTIE, which Update_Bar_13 creates. Before that table exists, the
            // ALTER fails and is only logged, and the step is tried again on a later run because
            // the probe still fails.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 GEST FROM PRODUCTIE";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "ALTER TABLE PRODUCTIE ADD GEST INTEGER DEFAULT 0 NOT NULL";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    mylog.LogMessage("UPDATE Base_66 - " + strq);
                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Update_66" + error.ToString());
            }
        }
        
        //UPDATE 67
        void Update_Base_67()
        {
            // Adds GEST to BON_CONSUM, a table not created by any step here; when that table is
            // missing, the error is only logged.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 GEST FROM BON_CONSUM";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "ALTER TABLE BON_CONSUM ADD GEST INTEGER DEFAULT 0 NOT NULL";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    mylog.LogMessage("UPDATE Base_67 - " + strq);
                }
            }
            catch (Exception error)
            {
                mylog.LogMessage("SelfUpdate::Update_67" + error.ToString());
            }
        }
        
        //UPDATE 68
        void Update_Base_68()
        {
            // Adds PRODUCTIE_ID to BON_CONSUM with default 0.
            try
            {
                try
                {
                    FbCommand cmddata;
                    cmddata = vfdbcon.CreateCommand();
                    cmddata.CommandText = "SELECT FIRST 1 PRODUCTIE_ID FROM BON_CONSUM";
                    System.Data.IDataReader dr = cmddata.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmddata.Dispose();
                }
                catch (Exception erro)
                {
                    string strq;
                    strq = "ALTER TABLE BON_CONSUM ADD PRODUCTIE_ID INTEGER DEFAULT 0 NOT NULL";

                    FbCommand objCommandQ;
                    objCommandQ = vfdbcon.CreateCommand();
                    objCommandQ.CommandText = strq;
                    objCommandQ.ExecuteNonQuery();
                    objCommandQ.Dispose();

                    mylog.LogMessage("UPDATE Base_68 - " + strq);
                }
            }
            catch (Exception error)
            {
                // As in every step here, the error is logged with the step name in front and not
                // passed on, so the caller cannot tell from a return value whether the column was
                // added.
                mylog.LogMessage("SelfUpdate::Update_68" + error.ToString());
            }
        }
    }
}
