/*
 * Brings the Firebird database reached through vfdbcon up to a series of numbered schema steps,
 * one private method per step, each of which skips its work when the probed column, table or
 * marker already exists. Most methods probe with a SELECT FIRST 1 query and run their ALTER TABLE
 * or CREATE TABLE statements only when that probe throws, logging each executed statement through
 * mylog. Update_Base_182 instead keys on a marker file under vfu.root_path. Update_Base_177 also
 * empties FISA_MAGAZIE and can open a RecalculareFiseMagazie dialog. Every method logs and
 * swallows its own failures, so a caller running them in sequence keeps going after one fails.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.IO;


namespace ObneTra
{
    public partial class SelfUpdateWin : System.Windows.Forms.Form
    {

        /// <summary>
        /// Adds five columns to FISA_MAGAZIE, removes all its rows and offers a rebuild, but only
        /// when STOC_VECHI is absent. STOC_VECHI is the sole column probed, so once it exists every
        /// later run skips the whole block, even if a later statement in the block failed on an
        /// earlier run.
        /// </summary>
        private void Update_Base_177()
        {
            // Outer handler: any exception from the schema statements or the dialog is written to
            // the log and not rethrown, so the caller carries on with the next step.
            try
            {
               
                        try
                        {
                            // The probe query is prepared and executed but no row is read. It
                            // therefore succeeds on an empty table and fails only when the column
                            // or table is missing or the statement cannot run for some other
                            // reason.
                            FbCommand mySQLCmd = vfdbcon.CreateCommand();                                                        
                            mySQLCmd.CommandText = "SELECT FIRST 1 STOC_VECHI FROM FISA_MAGAZIE";                            
                            IDataReader myrdr = mySQLCmd.ExecuteReader();
                            myrdr.Close();
                            myrdr.Dispose();
                            mySQLCmd.Dispose();

                        }
                        catch (Exception)
                        {

                            // NUMERIC(15,3) keeps three decimals and up to twelve integer digits,
                            // e.g. 123456789012.345. The DEFAULT is what lets a NOT NULL column be
                            // added to a table that already holds rows.
                            string strq = "ALTER TABLE FISA_MAGAZIE ADD STOC_VECHI NUMERIC(15,3) DEFAULT 0 NOT NULL";
                            FbCommand altercmd = vfdbcon.CreateCommand();
                            altercmd.CommandText = strq;
                            altercmd.ExecuteNonQuery();
                            altercmd.Dispose();
                            // Each statement is logged only after ExecuteNonQuery returns, so the
                            // log lists just the statements that ran. A throw skips the remaining
                            // statements and goes to the outer handler, and nothing here undoes
                            // the columns already added.
                            mylog.LogMessage("UPDATE Base_177 - " + strq);


                            // Same type as STOC_VECHI. This and the following columns depend on
                            // the probe of STOC_VECHI alone.
                            strq = "ALTER TABLE FISA_MAGAZIE ADD STOC_NOU NUMERIC(15,3) DEFAULT 0 NOT NULL";
                            FbCommand altercmd1 = vfdbcon.CreateCommand();
                            altercmd1.CommandText = strq;
                            altercmd1.ExecuteNonQuery();
                            altercmd1.Dispose();
                            mylog.LogMessage("UPDATE Base_177 - " + strq);

                            strq = "ALTER TABLE FISA_MAGAZIE ADD GEST_ID INTEGER DEFAULT 0 NOT NULL";
                            FbCommand altercmd2 = vfdbcon.CreateCommand();
                            altercmd2.CommandText = strq;
                            altercmd2.ExecuteNonQuery();
                            altercmd2.Dispose();
                            mylog.LogMessage("UPDATE Base_177 - " + strq);

                            strq = "ALTER TABLE FISA_MAGAZIE ADD ANGAJAT_ID INTEGER DEFAULT 0 NOT NULL";
                            FbCommand altercmd3 = vfdbcon.CreateCommand();
                            altercmd3.CommandText = strq;
                            altercmd3.ExecuteNonQuery();
                            altercmd3.Dispose();
                            mylog.LogMessage("UPDATE Base_177 - " + strq);


                            // BRUT_VANZARE keeps two decimals instead of three, so its largest
                            // value is 9999999999999.99.
                            strq = "ALTER TABLE FISA_MAGAZIE ADD BRUT_VANZARE NUMERIC(15,2) DEFAULT 0 NOT NULL";
                            FbCommand altercmd4 = vfdbcon.CreateCommand();
                            altercmd4.CommandText = strq;
                            altercmd4.ExecuteNonQuery();
                            altercmd4.Dispose();
                            mylog.LogMessage("UPDATE Base_177 - " + strq);

                            // Runs after the five ALTERs and removes every row of FISA_MAGAZIE, so
                            // no existing row is left with the new columns only at their defaults.
                            // If the user answers No below, nothing in this method fills the table
                            // again.
                            strq = "DELETE FROM FISA_MAGAZIE";
                            FbCommand altercmd5 = vfdbcon.CreateCommand();
                            altercmd5.CommandText = strq;
                            altercmd5.ExecuteNonQuery();
                            altercmd5.Dispose();
                            mylog.LogMessage("UPDATE Base_177 - " + strq);


                            // Modal Yes/No question. Only Yes leads to the rebuild dialog, and
                            // either answer leaves the columns added and the rows deleted.
                            DialogResult resfm = MessageBox.Show("Indexarea fiselor de magazie sa schimbat!\n Doriti reindexarea miscarilor mai vechi in noul sistem?\n(Aceasta operatiune dureaza cateva minute).\n In caz contrar in fise vor aparea doar intrarile incepand de azi!", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (resfm == DialogResult.Yes)
                            {
                              
                                // The dialog gets the same connection and the vfu object.
                                // ShowDialog blocks until it closes, and the form is disposed
                                // afterwards because a form shown with ShowDialog is not disposed
                                // when it closes.
                                RecalculareFiseMagazie frcmagc = new RecalculareFiseMagazie(vfdbcon, vfu);
                                frcmagc.ShowDialog();
                                frcmagc.Dispose();
                            }


                        }                

            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_177" + ex.ToString());
            }
        }





        /// <summary>
        /// Adds PRINTER2 to GRUP_PRODUSE when the probe on it fails. Unlike most columns in this
        /// file its default is 1, so rows inserted without a value get 1 instead of 0.
        /// </summary>
        private void Update_Base_178()
        {
            try
            {

                try
                {
                    // The catch below takes any exception, not just an unknown column, so whatever
                    // makes this probe fail leads to the ALTER.
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 PRINTER2 FROM GRUP_PRODUSE";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {
                    // If the ALTER itself throws, the exception leaves this catch block and
                    // reaches the outer handler, which logs it.
                    string strq = "ALTER TABLE GRUP_PRODUSE ADD PRINTER2 INTEGER DEFAULT 1 NOT NULL";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    altercmd.Dispose();
                    mylog.LogMessage("UPDATE Base 178  - " + strq);
                }
            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_178" + ex.ToString());
            }


        }


        /// <summary>
        /// Adds TVA_0 to RECEPTIE_FACTURI. 179a, 179b and 179c each probe and add one column of the
        /// same type on their own, so one failing does not stop the others from being tried in
        /// their own calls.
        /// </summary>
        private void Update_Base_179a()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 TVA_0 FROM RECEPTIE_FACTURI";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {
                    // NUMERIC(11,2) holds two decimals and up to nine integer digits, at most
                    // 999999999.99.
                    string strq = "ALTER TABLE RECEPTIE_FACTURI ADD TVA_0 NUMERIC(11,2) DEFAULT 0 NOT NULL;";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 179a - " + strq);
                    altercmd.Dispose();
                }
            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_179a" + ex.ToString());
            }


        }




        /// <summary>
        /// Same probe-then-add pattern for TVA_9 in RECEPTIE_FACTURI, with its own handlers, so it
        /// is tried whatever happened to TVA_0.
        /// </summary>
        private void Update_Base_179b()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 TVA_9 FROM RECEPTIE_FACTURI";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {
                    // When TVA_9 already exists the probe succeeds and this ALTER never runs, so
                    // repeat calls add nothing.
                    string strq = "ALTER TABLE RECEPTIE_FACTURI ADD TVA_9 NUMERIC(11,2) DEFAULT 0 NOT NULL;";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 179b - " + strq);
                    altercmd.Dispose();
                }
            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_179b" + ex.ToString());
            }


        }

        /// <summary>
        /// Adds TVA_24 to RECEPTIE_FACTURI by the same pattern.
        /// </summary>
        private void Update_Base_179c()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    // An empty RECEPTIE_FACTURI still passes this probe. Only the absence of
                    // TVA_24, or another failure, makes it throw.
                    mySQLCmd.CommandText = "SELECT FIRST 1 TVA_24 FROM RECEPTIE_FACTURI";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {
                    string strq = "ALTER TABLE RECEPTIE_FACTURI ADD TVA_24 NUMERIC(11,2) DEFAULT 0 NOT NULL;";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 179c - " + strq);
                    altercmd.Dispose();
                }
            } 
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_179c" + ex.ToString());
            }
            
            
        }

        /// <summary>
        /// Adds TVA_20 and then TVA_5 to RECEPTIE_FACTURI, but probes only TVA_20. If TVA_20
        /// exists, TVA_5 is never checked. If the second ALTER fails after the first succeeded,
        /// later runs see TVA_20 and do not retry TVA_5.
        /// </summary>
        private void Update_Base_179_5()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 TVA_20 FROM RECEPTIE_FACTURI";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {
                    string strq = "ALTER TABLE RECEPTIE_FACTURI ADD TVA_20 NUMERIC(11,2) DEFAULT 0 NOT NULL;";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 179 5 - " + strq);
                    altercmd.Dispose();
                    // Reuses strq for the second statement. A throw from the first ALTER skips
                    // this one entirely.
                    strq = "ALTER TABLE RECEPTIE_FACTURI ADD TVA_5 NUMERIC(11,2) DEFAULT 0 NOT NULL;";
                    FbCommand altercmd1 = vfdbcon.CreateCommand();
                    altercmd1.CommandText = strq;
                    altercmd1.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 179 5 - " + strq);
                    altercmd1.Dispose();
                }
            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_179 5" + ex.ToString());
            }


        }
      

        /// <summary>
        /// Creates the CANTAR table with its primary key when selecting ID from it fails, which
        /// covers a database where the table does not exist yet.
        /// </summary>
        private void Update_Base_180()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 ID FROM CANTAR";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {
                    // ID is NOT NULL because the primary key added next requires it. DATA_ADD is
                    // the only nullable column and has no default. ANGAJAT_ID defaults to -1, and
                    // GREUTATE as NUMERIC(6,3) tops out at 999.999.
                    string strq = "CREATE TABLE CANTAR (ID INTEGER NOT NULL,NUME VARCHAR(200) DEFAULT '' NOT NULL,BARCODE VARCHAR(100) DEFAULT '' NOT NULL,PRODID VARCHAR(100) DEFAULT '' NOT NULL,ANGAJAT_ID INTEGER DEFAULT -1 NOT NULL,ANGAJAT_NUME VARCHAR(100) DEFAULT '' NOT NULL,DATA_ADD TIMESTAMP,GREUTATE NUMERIC(6,3) DEFAULT 0 NOT NULL);";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    altercmd.Dispose();
                    FbCommand altercmd3 = vfdbcon.CreateCommand();
                    // The key is added in a separate statement after CREATE TABLE. If this
                    // statement fails, the table stays without a key, and later probes find the
                    // table and do not retry the key.
                    altercmd3.CommandText = "ALTER TABLE CANTAR ADD PRIMARY KEY (ID);";
                    altercmd3.ExecuteNonQuery();                    
                    altercmd3.Dispose();
                    // Only the CREATE statement is logged here, once both statements have run.
                    mylog.LogMessage("UPDATE Base 180  - " + strq);
                }
            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_180" + ex.ToString());
            }


        }




        /// <summary>
        /// Adds Z9TVA to INCASARI when the probe on it fails.
        /// </summary>
        private void Update_Base_181a()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 Z9TVA FROM INCASARI";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {

                    // NUMERIC(9,2) allows up to seven integer digits, at most 9999999.99, a
                    // narrower range than the NUMERIC(11,2) columns of RECEPTIE_FACTURI.
                    string strq = "ALTER TABLE INCASARI ADD Z9TVA NUMERIC(9,2) DEFAULT 0 NOT NULL";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    altercmd.Dispose();
                    mylog.LogMessage("UPDATE Base_181a - " + strq);
                }
            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_181a" + ex.ToString());
            }


        }

        /// <summary>
        /// Adds Z24TVA to INCASARI by the same pattern, independently of Update_Base_181a.
        /// </summary>
        private void Update_Base_181b()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 Z24TVA FROM INCASARI";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {

                    string strq = "ALTER TABLE INCASARI ADD Z24TVA NUMERIC(9,2) DEFAULT 0 NOT NULL";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    altercmd.Dispose();
                    mylog.LogMessage("UPDATE Base_181b - " + strq);
                }
            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_181b" + ex.ToString());
            }


        }



        /// <summary>
        /// Adds Z5TVA and then Z20TVA to INCASARI, probing only Z5TVA; Update_Base_179_5 pairs its
        /// columns the other way round. A run that added Z5TVA but not Z20TVA is not completed by
        /// later calls.
        /// </summary>
        private void Update_Base_181_5()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 Z5TVA FROM INCASARI";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {

                    string strq = "ALTER TABLE INCASARI ADD Z5TVA NUMERIC(9,2) DEFAULT 0 NOT NULL";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    altercmd.Dispose();
                    mylog.LogMessage("UPDATE Base_181 5 - " + strq);
                    // Runs only if the Z5TVA ALTER returned. A throw there skips it and goes to
                    // the outer handler.
                    strq = "ALTER TABLE INCASARI ADD Z20TVA NUMERIC(9,2) DEFAULT 0 NOT NULL";
                    FbCommand altercmd1 = vfdbcon.CreateCommand();
                    altercmd1.CommandText = strq;
                    altercmd1.ExecuteNonQuery();
                    altercmd1.Dispose();
                    mylog.LogMessage("UPDATE Base_181 5 - " + strq);
                }
            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_181 5" + ex.ToString());
            }


        }


       

        /// <summary>
        /// Changes the type of TMP_RAPSELL.PROD_ID once per installation. It uses a marker file,
        /// not a schema probe, to know whether the change was already made.
        /// </summary>
        private void Update_Base_182()
        {
            //Lock pt sqltfiles update 182x
            try
            {
                // The marker path is vfu.root_path plus a fixed file name. Deleting this file
                // makes the ALTER run again on the next call.
                string lockpath2 = vfu.root_path + "/update_q_182_x.log";



                if (!File.Exists(lockpath2))
                {
                    // Sets PROD_ID to VARCHAR(50) with character set WIN1251. It runs on every
                    // call until the marker file exists.
                    string strq = "ALTER TABLE TMP_RAPSELL ALTER COLUMN PROD_ID TYPE VARCHAR(50) CHARACTER SET WIN1251;";
                    FbCommand altercmd3 = vfdbcon.CreateCommand();
                    altercmd3.CommandText = strq;
                    altercmd3.ExecuteNonQuery();
                    altercmd3.Dispose();


                    // The marker is written only after the ALTER returns, so a failed ALTER leaves
                    // no file and the step is tried again next time.
                    StreamWriter sw2 = File.AppendText(lockpath2);
                    // The first line is the current local time in vfu.fullclientdateformat and the
                    // second a warning text. This method checks only whether the file exists,
                    // never its content.
                    sw2.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw2.WriteLine("DO NOT DELETE THIS FILE!");
                    sw2.Close();
                    sw2.Dispose();

                    
                    mylog.LogMessage("UPDATE Base - 182" + strq);
                }




            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Base182" + ex.ToString());
            }
        }


        /// <summary>
        /// Creates the INCHIRIERI table and its primary key when selecting ID from it fails.
        /// </summary>
        private void Update_Base_183()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 ID FROM INCHIRIERI";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {
                    // DATA_ADD, DATA_START and DATA_STOP are nullable timestamps. The employee and
                    // client ids default to -1 and BF_ID to 0. SUMA as NUMERIC(8,2) holds at most
                    // 999999.99. PROD_ID is NOT NULL with no default, so every insert must supply
                    // it.
                    string strq = "CREATE TABLE INCHIRIERI (ID INTEGER NOT NULL,PROD_ID VARCHAR(50) NOT NULL,NUME VARCHAR(200) DEFAULT '' NOT NULL,ANGAJAT1_ID INTEGER DEFAULT -1 NOT NULL,ANGAJAT1_NUME VARCHAR(100) DEFAULT '' NOT NULL,ANGAJAT2_ID INTEGER DEFAULT -1 NOT NULL,ANGAJAT2_NUME VARCHAR(100) DEFAULT '' NOT NULL,DATA_ADD TIMESTAMP,DATA_START TIMESTAMP, DATA_STOP TIMESTAMP,CLIENT_ID INTEGER DEFAULT -1 NOT NULL,SUMA NUMERIC(8,2) DEFAULT 0 NOT NULL,BF_ID INTEGER DEFAULT 0 NOT NULL);";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    altercmd.Dispose();
                    mylog.LogMessage("UPDATE Base 183  - " + strq);
                    FbCommand altercmd3 = vfdbcon.CreateCommand();
                    // As in Update_Base_180, the key comes in its own statement after the create.
                    // A failure here is not retried, because the table then exists and the probe
                    // passes.
                    altercmd3.CommandText = "ALTER TABLE INCHIRIERI ADD PRIMARY KEY (ID);";
                    altercmd3.ExecuteNonQuery();
                    altercmd3.Dispose();
                    mylog.LogMessage("UPDATE Base 183  - " + strq);
                }
            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_183" + ex.ToString());
            }


        }




        /// <summary>
        /// Adds DATA_DOC to FISA_MAGAZIE when the probe on it fails.
        /// </summary>
        private void Update_Base_184()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 DATA_DOC FROM FISA_MAGAZIE";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {

                    // The column has no default and no NOT NULL, so rows already in the table get
                    // NULL for DATA_DOC and inserts may leave it out.
                    string strq = "ALTER TABLE FISA_MAGAZIE ADD DATA_DOC TIMESTAMP";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    altercmd.Dispose();
                    mylog.LogMessage("UPDATE Base_184 - " + strq);
                }
            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_184" + ex.ToString());
            }


        }



        /// <summary>
        /// Adds PUNCTE to BON_FISCAL when the probe on it fails.
        /// </summary>
        private void Update_Base_185()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 PUNCTE FROM BON_FISCAL";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {

                    // NUMERIC(11,2) holds up to 999999999.99. Rows inserted without a value get 0.
                    string strq = "ALTER TABLE BON_FISCAL ADD PUNCTE NUMERIC(11,2) DEFAULT 0 NOT NULL";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    altercmd.Dispose();
                    mylog.LogMessage("UPDATE Base 185  - " + strq);
                }
            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_94e" + ex.ToString());
            }


        }

        /// <summary>
        /// Adds VERIFICAT to BON_FISCAL as a VARCHAR(300) text column when the probe on it fails.
        /// </summary>
        private void Update_Base_186()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 VERIFICAT FROM BON_FISCAL";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {

                    string strq = "ALTER TABLE BON_FISCAL ADD VERIFICAT VARCHAR(300) DEFAULT '' NOT NULL";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    altercmd.Dispose();
                    mylog.LogMessage("UPDATE Base 186  - " + strq);
                }
            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_94e" + ex.ToString());
            }


        }


        /// <summary>
        /// Adds RAMBURS and INDSPEC to COMENZI_PIESE and seeds RAMBURS from TOTAL_BRUT, all only
        /// when RAMBURS is missing.
        /// </summary>
        private void Update_Base_187()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 RAMBURS FROM COMENZI_PIESE";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {

                    string strq = "ALTER TABLE COMENZI_PIESE ADD RAMBURS NUMERIC(10,2) DEFAULT 0 NOT NULL";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    altercmd.Dispose();
                    mylog.LogMessage("UPDATE Base_187 - " + strq);


                    // INDSPEC is not probed on its own. It is added only on the run that adds
                    // RAMBURS.
                    strq = "ALTER TABLE COMENZI_PIESE ADD INDSPEC VARCHAR(10) DEFAULT '' NOT NULL";
                    FbCommand altercmd2 = vfdbcon.CreateCommand();
                    altercmd2.CommandText = strq;
                    altercmd2.ExecuteNonQuery();
                    altercmd2.Dispose();
                    mylog.LogMessage("UPDATE Base_187 - " + strq);


                    // Must run after the RAMBURS ALTER. It copies TOTAL_BRUT into RAMBURS for
                    // every row, replacing the default 0, so a row with TOTAL_BRUT 150.50 gets
                    // RAMBURS 150.50. Being inside the catch, it runs once, when the column is
                    // first added.
                    strq = "UPDATE COMENZI_PIESE SET RAMBURS=TOTAL_BRUT";
                    FbCommand altercmd3 = vfdbcon.CreateCommand();
                    altercmd3.CommandText = strq;
                    altercmd3.ExecuteNonQuery();
                    altercmd3.Dispose();
                    mylog.LogMessage("UPDATE Base_187 - " + strq);
                }

            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_187" + ex.ToString());
            }
        }


        /// <summary>
        /// Adds AWB, a VARCHAR(20), to COMENZI_PIESE when the probe on it fails.
        /// </summary>
        private void Update_Base_188()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 AWB FROM COMENZI_PIESE";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {

                    // Independent of Update_Base_187: this step checks AWB itself and does not
                    // rely on RAMBURS.
                    string strq = "ALTER TABLE COMENZI_PIESE ADD AWB VARCHAR(20) DEFAULT '' NOT NULL";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    altercmd.Dispose();
                    mylog.LogMessage("UPDATE Base_188 - " + strq);
                }

            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_188" + ex.ToString());
            }
        }



        /// <summary>
        /// Creates the BARCODES table, its primary key and an index on BC1 when selecting ID from
        /// it fails.
        /// </summary>
        private void Update_Base_189()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 ID FROM BARCODES";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {
                    // ID defaults to 0. With the primary key added next, only one row can be
                    // inserted without an explicit ID, and a second such insert is rejected as a
                    // duplicate key.
                    string strq = "CREATE TABLE BARCODES (ID INTEGER DEFAULT 0 NOT NULL, BC1 VARCHAR(200) DEFAULT '' NOT NULL,BC2 VARCHAR(200) DEFAULT '' NOT NULL,DESCRIERE VARCHAR(300) DEFAULT '' NOT NULL);";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    altercmd.Dispose();
                    mylog.LogMessage("UPDATE Base - 189" + strq);
                    FbCommand altercmd1 = vfdbcon.CreateCommand();
                    strq = "ALTER TABLE BARCODES ADD PRIMARY KEY (ID);";
                    altercmd1.CommandText = strq;
                    altercmd1.ExecuteNonQuery();
                    altercmd1.Dispose();
                    mylog.LogMessage("UPDATE Base 189  - " + strq);

                    // IDX_BC1 is a plain index, not a unique one, so BC1 values may repeat. It
                    // runs last, and like the key it is not retried once the table exists.
                    strq = "CREATE INDEX IDX_BC1 ON BARCODES(BC1)";
                    altercmd1 = vfdbcon.CreateCommand();
                    altercmd1.CommandText = strq;
                    altercmd1.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base - 189" + strq);
                }

            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_189" + ex.ToString());
            }
        }



        /// <summary>
        /// Adds POS, a VARCHAR(20), to GRUP_PRODUSE when the probe on it fails. It shares the table
        /// with PRINTER2 from Update_Base_178 but is probed separately.
        /// </summary>
        private void Update_Base_190()
        {
            try
            {

                try
                {
                    FbCommand mySQLCmd = vfdbcon.CreateCommand();
                    mySQLCmd.CommandText = "SELECT FIRST 1 POS FROM GRUP_PRODUSE";
                    IDataReader myrdr = mySQLCmd.ExecuteReader();
                    myrdr.Close();
                    myrdr.Dispose();
                    mySQLCmd.Dispose();
                }
                catch (Exception)
                {
                    string strq = "ALTER TABLE GRUP_PRODUSE ADD POS VARCHAR(20) DEFAULT '' NOT NULL";
                    FbCommand altercmd = vfdbcon.CreateCommand();
                    altercmd.CommandText = strq;
                    altercmd.ExecuteNonQuery();
                    altercmd.Dispose();
                    mylog.LogMessage("UPDATE Base 190  - " + strq);
                }
            }
            catch (Exception ex)
            {

                mylog.LogMessage("SelfUpdate::Update_190" + ex.ToString());
            }


        }

    }
}
