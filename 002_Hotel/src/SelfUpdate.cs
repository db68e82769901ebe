/*
 * Brings a Firebird database up to the tables, columns and seed data that the rest of the hotel
 * code reads and writes, using the connection passed to the constructor. DoUpdate runs a fixed
 * chain of numbered steps. Most steps probe for a table or column with a one-row SELECT and, when
 * that probe throws, create the table or add the columns. Four steps are guarded by a marker file
 * under vfu.root_path instead, and run once to move or reshape data. Each step catches and logs
 * its own exceptions through mylog, so a failing step does not stop the ones after it. Later steps
 * depend on tables and columns that earlier ones add, so the call order matters.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.IO;
using System.Data;
using System.Globalization;
using System.Collections.Generic;

namespace Hotel
{
    /// <summary>
    /// Holds the connection, the vfu helper and a logger for the whole run. DoUpdate is the only
    /// public method; the private Update_* methods run only through it. The steps pass nothing to
    /// each other directly: they share state only through the database and the marker files. No
    /// FbTransaction is created anywhere, so each statement stands on its own, and a step that
    /// fails halfway keeps the statements that ran before the failure.
    /// </summary>
    public class SelfUpdate
    {
        /// <summary>
        /// Supplies root_path for the marker files and the format strings dbdateformat,
        /// dblongdateformat and fullclientdateformat used to build date literals. It also supplies
        /// the name and id lookups (GetNumeDistribuitor, GetNumeTurist_tmp, GetIdDistribuitor,
        /// stare_camera_liber_curat) that steps 14, 19 and 23 use when they move rows between
        /// tables.
        /// </summary>
        private HotelUtils vfu;
        /// <summary>
        /// Every command in every step is created on this connection, so it must be open before
        /// DoUpdate runs. On a closed or null connection each probe fails, the DDL in its catch
        /// fails too, and the step only writes a log line.
        /// </summary>
        private FbConnection vfdbcon;
        /// <summary>
        /// Receives two kinds of messages: the SQL text of each change that ran, tagged "UPDATE
        /// ...", and the exception text of each failure, tagged "SelfUpdate::...". The tag is how a
        /// log line is traced back to its step.
        /// </summary>
        private vflog mylog;

        /// <summary>
        /// Both arguments are stored unchecked and used by every step. A bad connection or helper
        /// shows up only as exceptions, which each step logs in turn.
        /// </summary>
        public SelfUpdate(FbConnection vfdbcon, HotelUtils vfu)
        {
            this.vfu = vfu;
            this.vfdbcon = vfdbcon;
            // The logger is built here rather than passed in, so each SelfUpdate writes through
            // its own vflog instance.
            mylog = new vflog();
        }

        /// <summary>
        /// Runs every step once, in the listed order. Calling it again is cheap: the probe steps
        /// find their tables and columns already present and do nothing, and the marker steps find
        /// their files and skip.
        /// </summary>
        public void DoUpdate()
        {
            try
            {
                // The base tables come first: HOTEL_CAMERE, HOTEL_REZERVARI, HOTEL_TIP_CAMERA,
                // HOTEL_TURISTI and COUNTRY_LIST must exist before the steps that add columns to
                // them or read from them.
                Update_Hotel_1();
                Update_Hotel_2();
                Update_Hotel_3();
                Update_Hotel_4();
                Update_Hotel_5();
                Update_Hotel_6();
                // Update_Hotel_7 adds BON_FISCAL.CAMERA, which Update_Hotel_14 selects when it
                // copies BON_FISCAL rows. Step 7 therefore has to stay ahead of step 14.
                Update_Hotel_7();
                Update_Hotel_8();
                Update_Hotel_9();
                Update_Hotel_10();
                Update_Hotel_11();
                Update_Hotel_12();
                Update_Hotel_13();
                // Update_Hotel_14 creates HOTEL_CHELTUELI and imports into it on the same call. If
                // the BON_FISCAL query fails at that point, the table is left without the imported
                // rows and the import is not retried, because the table now exists.
                Update_Hotel_14();
                Update_Hotel_15();
                Update_Hotel_16();
                Update_Hotel_17();
                Update_Hotel_18();
                // Steps 20 to 22b add the DISTRIBUITORI columns DATANAST, TARA, LOCNAST, TIPACTID
                // and OBS. Update_Hotel_23 fills these columns, and Update_Hotel_26 later gives
                // DATANAST a default.
                Update_Hotel_20();
                Update_Hotel_21();
                Update_Hotel_22();
                Update_Hotel_22a();
                Update_Hotel_22b();
                Update_Hotel_24();
                // Update_Hotel_23 runs before Update_Hotel_19. Step 23 repoints existing
                // HOTEL_MISCARI rows from HOTEL_TURISTI ids to DISTRIBUITORI ids, while the rows
                // that step 19 inserts already carry DISTRIBUITORI ids. Running 19 first would put
                // those new rows into step 23's grouping by CLIENT_ID.
                Update_Hotel_23();
                // Update_Hotel_19 reads HOTEL_REZERVARI.OBSERVATIE, ADULTI, COPII and BRUT_ZI
                // (added by steps 9 and 17). It writes the HOTEL_MISCARI columns SCOP_CAL, ADULTI,
                // COPII and BRUT_ZI (added by steps 13 and 16). All of these steps run above.
                Update_Hotel_19();
                Update_Hotel_25();
                // Update_Hotel_26 changes the default of DISTRIBUITORI.DATANAST, so it depends on
                // Update_Hotel_20 having added that column.
                Update_Hotel_26();
                Update_Hotel_27();
                Update_Hotel_28();
                Update_Hotel_29();
                // Update_Hotel_30 creates HOTEL_GRUP just ahead of step 31, which adds the
                // matching GRUP column to HOTEL_MISCARI.
                Update_Hotel_30();
                Update_Hotel_31();
                Update_Hotel_32();
                Update_Hotel_33();
                Update_Hotel_34();
                Update_Hotel_35();
                Update_Hotel_36();
                Update_Hotel_37();
                Update_Hotel_38();
                Update_Hotel_39();
                Update_Hotel_40();
                // Update_Hotel_41 creates HOTEL_LOG with its generator and trigger. Update_FF_HLog
                // then sets that generator from the table's highest ID, so the two calls must keep
                // this order.
                Update_Hotel_41();
                Update_FF_HLog();
                Update_Hotel_42();
            }
            catch (Exception ex) { mylog.LogMessage("SelfUpdate::DoUpdate" + ex.ToString()); }
        }

        /// <summary>
        /// Creates HOTEL_CAMERE with ID as primary key when it is missing. Every column except ID
        /// has a default (STARE defaults to 'OK', the other text columns to empty and the integers
        /// to 0), so an insert only has to give ID.
        /// </summary>
        private void Update_Hotel_1()
        {
            try
            {
                //camere
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ID FROM HOTEL_CAMERE");
                    // Executing the SELECT is the existence test. If HOTEL_CAMERE or its ID column
                    // is missing, the statement fails and control jumps to the catch below. No row
                    // is read; FIRST 1 limits the work to at most one row.
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    // Any exception from the probe lands here, not only a missing table. If the
                    // cause is something else, this CREATE fails as well and the outer catch logs
                    // it.
                    string dbsqlstr = "CREATE TABLE HOTEL_CAMERE ( ID INTEGER NOT NULL, ";
                    dbsqlstr += "NUME VARCHAR(100) DEFAULT '' NOT NULL, ";
                    dbsqlstr += " DESCRIERE VARCHAR(300) DEFAULT '' NOT NULL,";
                    dbsqlstr += "CAZATI VARCHAR(30) DEFAULT '' NOT NULL, ";
                    dbsqlstr += "POZ INTEGER DEFAULT 0 NOT NULL, ";
                    dbsqlstr += " TIP INTEGER DEFAULT 0 NOT NULL, ";
                    dbsqlstr += "LOCURI INTEGER DEFAULT 0 NOT NULL,";
                    dbsqlstr += "STARE VARCHAR(30) DEFAULT 'OK' NOT NULL)";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_1a - " + dbsqlstr);

                    // The primary key is added in a second statement after the table exists. If
                    // this ALTER fails, the table stays without a key, and the step is not tried
                    // again because the probe on ID now succeeds.
                    dbsqlstr = "ALTER TABLE HOTEL_CAMERE ADD PRIMARY KEY (ID)";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_1b - " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                // A failure of either DDL statement is logged here. DoUpdate then goes on to the
                // next step.
                mylog.LogMessage("SelfUpdate::Hotel_1" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates HOTEL_REZERVARI keyed by ID. CLIENT_ID, FACTURAT_PE and CAMERA_ID are NOT NULL
        /// with no default, so every insert must give them. The three TIMESTAMP columns are
        /// nullable, and SCOP_CAL defaults to 'TU'.
        /// </summary>
        private void Update_Hotel_2()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ID FROM HOTEL_REZERVARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = "CREATE TABLE HOTEL_REZERVARI ( ID INTEGER NOT NULL, ";

                    dbsqlstr += "CLIENT_ID INTEGER NOT NULL, ";
                    dbsqlstr += "FACTURAT_PE INTEGER NOT NULL,";
                    dbsqlstr += "CAMERA_ID INTEGER NOT NULL,";

                    // DATA_FROM and DATA_TO are the values Update_Hotel_19 matches against
                    // HOTEL_MISCARI.DATA_IN and DATA_OUT_ESTIMAT when it decides whether a row
                    // already has a counterpart.
                    dbsqlstr += "DATA_FROM TIMESTAMP,";
                    dbsqlstr += "DATA_TO TIMESTAMP,";
                    dbsqlstr += "DATA_REZ TIMESTAMP, ";
                    dbsqlstr += "REZMODE VARCHAR(100) DEFAULT '' NOT NULL,";
                    dbsqlstr += "SCOP_CAL VARCHAR(2) DEFAULT 'TU' NOT NULL, ";
                    dbsqlstr += "ANGAJAT INTEGER DEFAULT 0 NOT NULL)";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_2a - " + dbsqlstr);

                    // Same two-statement pattern as Update_Hotel_1: the table first, then the key,
                    // each logged under its own tag (2a and 2b).
                    dbsqlstr = "ALTER TABLE HOTEL_REZERVARI ADD PRIMARY KEY (ID)";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_2b - " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_2" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates HOTEL_TIP_CAMERA keyed by ID, with NUME, DESCRIERE and STATUS. All three text
        /// columns default to empty, so an insert only has to give ID.
        /// </summary>
        private void Update_Hotel_3()
        {
            try
            {
                //camere
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ID FROM HOTEL_TIP_CAMERA");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    // Unlike HOTEL_CAMERE.STARE, which defaults to 'OK', STATUS here defaults to
                    // an empty string.
                    string dbsqlstr = "CREATE TABLE HOTEL_TIP_CAMERA ( ID INTEGER NOT NULL, ";
                    dbsqlstr += "NUME VARCHAR(100) DEFAULT '' NOT NULL, ";
                    dbsqlstr += " DESCRIERE VARCHAR(300) DEFAULT '' NOT NULL,";
                    dbsqlstr += "STATUS VARCHAR(30) DEFAULT '' NOT NULL)";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_3a - " + dbsqlstr);

                    dbsqlstr = "ALTER TABLE HOTEL_TIP_CAMERA ADD PRIMARY KEY (ID)";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_3b - " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_3" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates HOTEL_TURISTI keyed by ID. Update_Hotel_23 later copies each of its rows into
        /// DISTRIBUITORI, together with the columns that steps 11 and 12 add here (STRADA, NR,
        /// SERIA_PASAPORT, TIP_PASAPORT).
        /// </summary>
        private void Update_Hotel_4()
        {
            try
            {
                //turist
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ID FROM HOTEL_TURISTI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = "CREATE TABLE HOTEL_TURISTI ( ID INTEGER NOT NULL,";
                    dbsqlstr += "NUME VARCHAR(100) DEFAULT '' NOT NULL,";
                    dbsqlstr += "PRENUME VARCHAR(100) DEFAULT '' NOT NULL, ";
                    // DATA_NASTERII is the only nullable column in this table. When it is NULL,
                    // Update_Hotel_23 substitutes the fixed date that Update_Hotel_26 also uses as
                    // the DATANAST default.
                    dbsqlstr += " DATA_NASTERII TIMESTAMP,";
                    dbsqlstr += "LOCUL_NASTERII VARCHAR(100) DEFAULT '' NOT NULL,";
                    dbsqlstr += "NR_PASAPORT VARCHAR(100) DEFAULT '' NOT NULL,";

                    dbsqlstr += "DOMICILIUL VARCHAR(250) DEFAULT '' NOT NULL,";
                    // TARA holds up to two characters and defaults to 'RO', the same width as
                    // COUNTRY_LIST.ISO created by the next step.
                    dbsqlstr += "TARA VARCHAR(2) DEFAULT 'RO' NOT NULL,";

                    dbsqlstr += "ALTELE VARCHAR(300) DEFAULT '' NOT NULL, ";

                    // ANGAJAT is an integer that defaults to 0, matching the column of the same
                    // name in HOTEL_REZERVARI.
                    dbsqlstr += "ANGAJAT INTEGER DEFAULT 0 NOT NULL)";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_4a - " + dbsqlstr);

                    dbsqlstr = "ALTER TABLE HOTEL_TURISTI ADD PRIMARY KEY (ID)";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_4b - " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_4" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates COUNTRY_LIST keyed by ISO and seeds it with one row per entry listed below. The
        /// seed runs only on the call that creates the table; afterwards the probe on ISO succeeds
        /// and the whole branch is skipped.
        /// </summary>
        private void Update_Hotel_5()
        {
            try
            {
                //country list
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ISO FROM COUNTRY_LIST");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    // ISO is VARCHAR(2) and becomes the primary key, so each seeded ISO value must
                    // be unique. A duplicate makes its INSERT throw, and the rows after it are
                    // skipped.
                    string dbsqlstr = "CREATE TABLE COUNTRY_LIST ";
                    dbsqlstr += "( ISO VARCHAR(2) DEFAULT '' NOT NULL,";
                    dbsqlstr += "NAME VARCHAR(80) DEFAULT '' NOT NULL,";
                    dbsqlstr += "PRINTABLE_NAME VARCHAR(80) DEFAULT '' NOT NULL,";
                    dbsqlstr += "ISO3 VARCHAR(3) DEFAULT '' NOT NULL, ";
                    dbsqlstr += "NUMCODE INTEGER DEFAULT 0 NOT NULL)";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_5a - " + dbsqlstr);

                    // No constraint other than this key is created, so PRINTABLE_NAME, ISO3 and
                    // NUMCODE may repeat or stay at their defaults.
                    dbsqlstr = "ALTER TABLE COUNTRY_LIST ADD PRIMARY KEY (ISO)";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE Hotel_5b - " + dbsqlstr);

                    // fbcm is a second name for the same command object as fbmm. Each assignment
                    // to CommandText below replaces the previous statement on that one command,
                    // and the single Dispose at the end releases it.
                    FbCommand fbcm = fbmm;

                    //copy values

                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AF','AFGHANISTAN','Afghanistan','AFG','004')";
                    // Each INSERT runs right after its CommandText is set. Quoted NUMCODE values
                    // such as '004' are converted to the INTEGER column, so the stored number is 4
                    // and the leading zeros are not kept.
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AL','ALBANIA','Albania','ALB','008')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('DZ','ALGERIA','Algeria','DZA','012')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AS','AMERICAN SAMOA','American Samoa','ASM','016')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AD','ANDORRA','Andorra','AND','020')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AO','ANGOLA','Angola','AGO','024')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AI','ANGUILLA','Anguilla','AIA','660')";
                    fbcm.ExecuteNonQuery();
                    // Entries without a three-letter code store an empty ISO3 and a NUMCODE of 0.
                    // These are also the column defaults, so such rows look the same as rows
                    // inserted without those columns.
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AQ','ANTARCTICA','Antarctica','',0)";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AG','ANTIGUA AND BARBUDA','Antigua and Barbuda','ATG','028')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AR','ARGENTINA','Argentina','ARG','032')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AM','ARMENIA','Armenia','ARM','051')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AW','ARUBA','Aruba','ABW','533')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AU','AUSTRALIA','Australia','AUS','036')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AT','AUSTRIA','Austria','AUT','040')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AZ','AZERBAIJAN','Azerbaijan','AZE','031')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BS','BAHAMAS','Bahamas','BHS','044')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BH','BAHRAIN','Bahrain','BHR','048')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BD','BANGLADESH','Bangladesh','BGD','050')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BB','BARBADOS','Barbados','BRB','052')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BY','BELARUS','Belarus','BLR','112')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BE','BELGIUM','Belgium','BEL','056')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BZ','BELIZE','Belize','BLZ','084')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BJ','BENIN','Benin','BEN','204')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BM','BERMUDA','Bermuda','BMU','060')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BT','BHUTAN','Bhutan','BTN','064')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BO','BOLIVIA','Bolivia','BOL','068')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BA','BOSNIA AND HERZEGOVINA','Bosnia and Herzegovina','BIH','070')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BW','BOTSWANA','Botswana','BWA','072')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BV','BOUVET ISLAND','Bouvet Island','',0)";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BR','BRAZIL','Brazil','BRA','076')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('IO','BRITISH INDIAN OCEAN TERRITORY','British Indian Ocean Territory','',0)";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BN','BRUNEI DARUSSALAM','Brunei Darussalam','BRN','096')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BG','BULGARIA','Bulgaria','BGR','100')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BF','BURKINA FASO','Burkina Faso','BFA','854')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('BI','BURUNDI','Burundi','BDI','108')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('KH','CAMBODIA','Cambodia','KHM','116')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CM','CAMEROON','Cameroon','CMR','120')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CA','CANADA','Canada','CAN','124')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CV','CAPE VERDE','Cape Verde','CPV','132')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('KY','CAYMAN ISLANDS','Cayman Islands','CYM','136')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CF','CENTRAL AFRICAN REPUBLIC','Central African Republic','CAF','140')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TD','CHAD','Chad','TCD','148')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CL','CHILE','Chile','CHL','152')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CN','CHINA','China','CHN','156')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CX','CHRISTMAS ISLAND','Christmas Island','',0)";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CC','COCOS (KEELING) ISLANDS','Cocos (Keeling) Islands','',0)";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CO','COLOMBIA','Colombia','COL','170')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('KM','COMOROS','Comoros','COM','174')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CG','CONGO','Congo','COG','178')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CD','CONGO, THE DEMOCRATIC REPUBLIC OF THE','Congo, the Democratic Republic of the','COD','180')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CK','COOK ISLANDS','Cook Islands','COK','184')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CR','COSTA RICA','Costa Rica','CRI','188')";
                    fbcm.ExecuteNonQuery();
                    // A backtick appears in these names where an apostrophe would close the
                    // single-quoted SQL literal.
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CI','COTE D`IVOIRE','Cote D`Ivoire','CIV','384')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('HR','CROATIA','Croatia','HRV','191')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CU','CUBA','Cuba','CUB','192')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CY','CYPRUS','Cyprus','CYP','196')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CZ','CZECH REPUBLIC','Czech Republic','CZE','203')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('DK','DENMARK','Denmark','DNK','208')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('DJ','DJIBOUTI','Djibouti','DJI','262')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('DM','DOMINICA','Dominica','DMA','212')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('DO','DOMINICAN REPUBLIC','Dominican Republic','DOM','214')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('EC','ECUADOR','Ecuador','ECU','218')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('EG','EGYPT','Egypt','EGY','818')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SV','EL SALVADOR','El Salvador','SLV','222')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GQ','EQUATORIAL GUINEA','Equatorial Guinea','GNQ','226')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('ER','ERITREA','Eritrea','ERI','232')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('EE','ESTONIA','Estonia','EST','233')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('ET','ETHIOPIA','Ethiopia','ETH','231')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('FK','FALKLAND ISLANDS (MALVINAS)','Falkland Islands (Malvinas)','FLK','238')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('FO','FAROE ISLANDS','Faroe Islands','FRO','234')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('FJ','FIJI','Fiji','FJI','242')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('FI','FINLAND','Finland','FIN','246')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('FR','FRANCE','France','FRA','250')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GF','FRENCH GUIANA','French Guiana','GUF','254')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('PF','FRENCH POLYNESIA','French Polynesia','PYF','258')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TF','FRENCH SOUTHERN TERRITORIES','French Southern Territories','',0)";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GA','GABON','Gabon','GAB','266')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GM','GAMBIA','Gambia','GMB','270')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GE','GEORGIA','Georgia','GEO','268')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('DE','GERMANY','Germany','DEU','276')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GH','GHANA','Ghana','GHA','288')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GI','GIBRALTAR','Gibraltar','GIB','292')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GR','GREECE','Greece','GRC','300')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GL','GREENLAND','Greenland','GRL','304')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GD','GRENADA','Grenada','GRD','308')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GP','GUADELOUPE','Guadeloupe','GLP','312')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GU','GUAM','Guam','GUM','316')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GT','GUATEMALA','Guatemala','GTM','320')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GN','GUINEA','Guinea','GIN','324')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GW','GUINEA-BISSAU','Guinea-Bissau','GNB','624')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GY','GUYANA','Guyana','GUY','328')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('HT','HAITI','Haiti','HTI','332')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('HM','HEARD ISLAND AND MCDONALD ISLANDS','Heard Island and Mcdonald Islands','',0)";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('VA','HOLY SEE (VATICAN CITY STATE)','Holy See (Vatican City State)','VAT','336')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('HN','HONDURAS','Honduras','HND','340')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('HK','HONG KONG','Hong Kong','HKG','344')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('HU','HUNGARY','Hungary','HUN','348')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('IS','ICELAND','Iceland','ISL','352')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('IN','INDIA','India','IND','356')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('ID','INDONESIA','Indonesia','IDN','360')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('IR','IRAN, ISLAMIC REPUBLIC OF','Iran, Islamic Republic of','IRN','364')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('IQ','IRAQ','Iraq','IRQ','368')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('IE','IRELAND','Ireland','IRL','372')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('IL','ISRAEL','Israel','ISR','376')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('IT','ITALY','Italy','ITA','380')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('JM','JAMAICA','Jamaica','JAM','388')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('JP','JAPAN','Japan','JPN','392')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('JO','JORDAN','Jordan','JOR','400')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('KZ','KAZAKHSTAN','Kazakhstan','KAZ','398')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('KE','KENYA','Kenya','KEN','404')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('KI','KIRIBATI','Kiribati','KIR','296')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('KP','KOREA, DEMOCRATIC PEOPLE`S REPUBLIC OF','Korea, Democratic People`s Republic of','PRK','408')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('KR','KOREA, REPUBLIC OF','Korea, Republic of','KOR','410')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('KW','KUWAIT','Kuwait','KWT','414')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('KG','KYRGYZSTAN','Kyrgyzstan','KGZ','417')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('LA','LAO PEOPLE`S DEMOCRATIC REPUBLIC','Lao People`s Democratic Republic','LAO','418')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('LV','LATVIA','Latvia','LVA','428')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('LB','LEBANON','Lebanon','LBN','422')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('LS','LESOTHO','Lesotho','LSO','426')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('LR','LIBERIA','Liberia','LBR','430')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('LY','LIBYAN ARAB JAMAHIRIYA','Libyan Arab Jamahiriya','LBY','434')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('LI','LIECHTENSTEIN','Liechtenstein','LIE','438')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('LT','LITHUANIA','Lithuania','LTU','440')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('LU','LUXEMBOURG','Luxembourg','LUX','442')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MO','MACAO','Macao','MAC','446')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MK','MACEDONIA, THE FORMER YUGOSLAV REPUBLIC OF','Macedonia, the Former Yugoslav Republic of','MKD','807')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MG','MADAGASCAR','Madagascar','MDG','450')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MW','MALAWI','Malawi','MWI','454')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MY','MALAYSIA','Malaysia','MYS','458')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MV','MALDIVES','Maldives','MDV','462')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('ML','MALI','Mali','MLI','466')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MT','MALTA','Malta','MLT','470')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MH','MARSHALL ISLANDS','Marshall Islands','MHL','584')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MQ','MARTINIQUE','Martinique','MTQ','474')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MR','MAURITANIA','Mauritania','MRT','478')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MU','MAURITIUS','Mauritius','MUS','480')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('YT','MAYOTTE','Mayotte','',0)";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MX','MEXICO','Mexico','MEX','484')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('FM','MICRONESIA, FEDERATED STATES OF','Micronesia, Federated States of','FSM','583')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MD','MOLDOVA, REPUBLIC OF','Moldova, Republic of','MDA','498')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MC','MONACO','Monaco','MCO','492')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MN','MONGOLIA','Mongolia','MNG','496')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MS','MONTSERRAT','Montserrat','MSR','500')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MA','MOROCCO','Morocco','MAR','504')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MZ','MOZAMBIQUE','Mozambique','MOZ','508')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MM','MYANMAR','Myanmar','MMR','104')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('NA','NAMIBIA','Namibia','NAM','516')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('NR','NAURU','Nauru','NRU','520')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('NP','NEPAL','Nepal','NPL','524')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('NL','NETHERLANDS','Netherlands','NLD','528')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AN','NETHERLANDS ANTILLES','Netherlands Antilles','ANT','530')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('NC','NEW CALEDONIA','New Caledonia','NCL','540')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('NZ','NEW ZEALAND','New Zealand','NZL','554')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('NI','NICARAGUA','Nicaragua','NIC','558')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('NE','NIGER','Niger','NER','562')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('NG','NIGERIA','Nigeria','NGA','566')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('NU','NIUE','Niue','NIU','570')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('NF','NORFOLK ISLAND','Norfolk Island','NFK','574')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('MP','NORTHERN MARIANA ISLANDS','Northern Mariana Islands','MNP','580')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('NO','NORWAY','Norway','NOR','578')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('OM','OMAN','Oman','OMN','512')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('PK','PAKISTAN','Pakistan','PAK','586')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('PW','PALAU','Palau','PLW','585')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('PS','PALESTINIAN TERRITORY, OCCUPIED','Palestinian Territory, Occupied','',0)";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('PA','PANAMA','Panama','PAN','591')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('PG','PAPUA NEW GUINEA','Papua New Guinea','PNG','598')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('PY','PARAGUAY','Paraguay','PRY','600')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('PE','PERU','Peru','PER','604')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('PH','PHILIPPINES','Philippines','PHL','608')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('PN','PITCAIRN','Pitcairn','PCN','612')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('PL','POLAND','Poland','POL','616')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('PT','PORTUGAL','Portugal','PRT','620')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('PR','PUERTO RICO','Puerto Rico','PRI','630')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('QA','QATAR','Qatar','QAT','634')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('RE','REUNION','Reunion','REU','638')";
                    fbcm.ExecuteNonQuery();
                    // 'RO' is the default of HOTEL_TURISTI.TARA and DISTRIBUITORI.TARA, so that
                    // default value has a matching row here.
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('RO','ROMANIA','Romania','ROM','642')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('RU','RUSSIAN FEDERATION','Russian Federation','RUS','643')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('RW','RWANDA','Rwanda','RWA','646')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SH','SAINT HELENA','Saint Helena','SHN','654')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('KN','SAINT KITTS AND NEVIS','Saint Kitts and Nevis','KNA','659')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('LC','SAINT LUCIA','Saint Lucia','LCA','662')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('PM','SAINT PIERRE AND MIQUELON','Saint Pierre and Miquelon','SPM','666')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('VC','SAINT VINCENT AND THE GRENADINES','Saint Vincent and the Grenadines','VCT','670')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('WS','SAMOA','Samoa','WSM','882')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SM','SAN MARINO','San Marino','SMR','674')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('ST','SAO TOME AND PRINCIPE','Sao Tome and Principe','STP','678')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SA','SAUDI ARABIA','Saudi Arabia','SAU','682')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SN','SENEGAL','Senegal','SEN','686')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CS','SERBIA AND MONTENEGRO','Serbia and Montenegro','',0)";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SC','SEYCHELLES','Seychelles','SYC','690')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SL','SIERRA LEONE','Sierra Leone','SLE','694')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SG','SINGAPORE','Singapore','SGP','702')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SK','SLOVAKIA','Slovakia','SVK','703')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SI','SLOVENIA','Slovenia','SVN','705')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SB','SOLOMON ISLANDS','Solomon Islands','SLB','090')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SO','SOMALIA','Somalia','SOM','706')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('ZA','SOUTH AFRICA','South Africa','ZAF','710')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GS','SOUTH GEORGIA AND THE SOUTH SANDWICH ISLANDS','South Georgia and the South Sandwich Islands','',0)";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('ES','SPAIN','Spain','ESP','724')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('LK','SRI LANKA','Sri Lanka','LKA','144')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SD','SUDAN','Sudan','SDN','736')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SR','SURINAME','Suriname','SUR','740')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SJ','SVALBARD AND JAN MAYEN','Svalbard and Jan Mayen','SJM','744')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SZ','SWAZILAND','Swaziland','SWZ','748')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SE','SWEDEN','Sweden','SWE','752')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('CH','SWITZERLAND','Switzerland','CHE','756')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('SY','SYRIAN ARAB REPUBLIC','Syrian Arab Republic','SYR','760')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TW','TAIWAN, PROVINCE OF CHINA','Taiwan, Province of China','TWN','158')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TJ','TAJIKISTAN','Tajikistan','TJK','762')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TZ','TANZANIA, UNITED REPUBLIC OF','Tanzania, United Republic of','TZA','834')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TH','THAILAND','Thailand','THA','764')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TL','TIMOR-LESTE','Timor-Leste','',0)";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TG','TOGO','Togo','TGO','768')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TK','TOKELAU','Tokelau','TKL','772')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TO','TONGA','Tonga','TON','776')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TT','TRINIDAD AND TOBAGO','Trinidad and Tobago','TTO','780')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TN','TUNISIA','Tunisia','TUN','788')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TR','TURKEY','Turkey','TUR','792')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TM','TURKMENISTAN','Turkmenistan','TKM','795')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TC','TURKS AND CAICOS ISLANDS','Turks and Caicos Islands','TCA','796')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('TV','TUVALU','Tuvalu','TUV','798')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('UG','UGANDA','Uganda','UGA','800')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('UA','UKRAINE','Ukraine','UKR','804')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('AE','UNITED ARAB EMIRATES','United Arab Emirates','ARE','784')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('GB','UNITED KINGDOM','United Kingdom','GBR','826')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('US','UNITED STATES','United States','USA','840')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('UM','UNITED STATES MINOR OUTLYING ISLANDS','United States Minor Outlying Islands','',0)";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('UY','URUGUAY','Uruguay','URY','858')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('UZ','UZBEKISTAN','Uzbekistan','UZB','860')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('VU','VANUATU','Vanuatu','VUT','548')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('VE','VENEZUELA','Venezuela','VEN','862')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('VN','VIET NAM','Viet Nam','VNM','704')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('VG','VIRGIN ISLANDS, BRITISH','Virgin Islands, British','VGB','092')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('VI','VIRGIN ISLANDS, U.S.','Virgin Islands, U.s.','VIR','850')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('WF','WALLIS AND FUTUNA','Wallis and Futuna','WLF','876')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('EH','WESTERN SAHARA','Western Sahara','ESH','732')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('YE','YEMEN','Yemen','YEM','887')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('ZM','ZAMBIA','Zambia','ZMB','894')";
                    fbcm.ExecuteNonQuery();
                    fbcm.CommandText = "INSERT INTO COUNTRY_LIST(ISO,NAME,PRINTABLE_NAME,ISO3,NUMCODE) VALUES ('ZW','ZIMBABWE','Zimbabwe','ZWE','716')";
                    fbcm.ExecuteNonQuery();

                    // Releases the one command shared by the key statement and every INSERT above.
                    fbcm.Dispose();
                }

            }
            catch (Exception ex)
            {
                // A failure anywhere in the seed is logged here. Rows inserted before it stay, and
                // later runs find the table and do not seed again.
                mylog.LogMessage("SelfUpdate::Hotel_5" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates HOTEL_SCOP_CAL keyed by ID. PRESC holds up to two characters, the same width as
        /// the SCOP_CAL columns in HOTEL_REZERVARI and HOTEL_MISCARI, which default to 'TU'.
        /// </summary>
        private void Update_Hotel_6()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ID FROM HOTEL_SCOP_CAL");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = "CREATE TABLE HOTEL_SCOP_CAL ( ID INTEGER NOT NULL, ";
                    dbsqlstr += "PRESC VARCHAR(2) DEFAULT '' NOT NULL, ";
                    dbsqlstr += " DESCRIERE VARCHAR(100) DEFAULT '' NOT NULL,";
                    dbsqlstr += "STATUS VARCHAR(30) DEFAULT '' NOT NULL)";


                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_6a - " + dbsqlstr);

                    dbsqlstr = "ALTER TABLE HOTEL_SCOP_CAL ADD PRIMARY KEY (ID)";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_6b - " + dbsqlstr);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_6" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds the integer CAMERA column, default 0, to BON_FISCAL, a table this class never
        /// creates. If BON_FISCAL itself is missing, both the probe and the ALTER fail and only the
        /// log records it.
        /// </summary>
        private void Update_Hotel_7()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    // Selecting the column itself makes the probe fail when just that column is
                    // missing, even though BON_FISCAL exists. Every add-column step below relies
                    // on the same effect.
                    fbcmd.CommandText = ("SELECT FIRST 1 CAMERA FROM BON_FISCAL");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    // One ALTER adds one column. NOT NULL with a DEFAULT means later inserts that
                    // omit CAMERA still satisfy the constraint.
                    string dbsqlstr = " ALTER TABLE BON_FISCAL ADD CAMERA INTEGER DEFAULT 0 NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_7 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_7" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds ETAJ, an integer defaulting to 0, to HOTEL_CAMERE. It depends on Update_Hotel_1
        /// having created the table.
        /// </summary>
        private void Update_Hotel_8()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ETAJ FROM HOTEL_CAMERE");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_CAMERE ADD ETAJ INTEGER DEFAULT 0 NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_8 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_8" + ex.ToString());
            }
        }

        private void Update_Hotel_9()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 OBSERVATIE FROM HOTEL_REZERVARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_REZERVARI ADD OBSERVATIE VARCHAR(2000) DEFAULT '' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_9 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_9" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates HOTEL_MISCARI, the table most later steps extend. The id columns default to -1,
        /// NUME_CLIENT defaults to 'NA', and the three TIMESTAMP columns are nullable.
        /// </summary>
        private void Update_Hotel_10()
        {
            try
            {
                //miscari
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ID FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = "CREATE TABLE HOTEL_MISCARI ( ID INTEGER NOT NULL, ";
                    dbsqlstr += "ANGAJAT_ID INTEGER DEFAULT -1 NOT NULL, ";
                    dbsqlstr += " CLIENT_ID INTEGER DEFAULT -1 NOT NULL, ";
                    dbsqlstr += "CAMERA_ID INTEGER DEFAULT -1 NOT NULL, ";

                    dbsqlstr += "NUME_CLIENT VARCHAR(200) DEFAULT 'NA' NOT NULL,";

                    dbsqlstr += "OBSERVATII VARCHAR(1000) DEFAULT '' NOT NULL, ";
                    dbsqlstr += "DATA_IN TIMESTAMP,";
                    // Update_Hotel_19 inserts DATA_OUT as NULL when the HOTEL_REZERVARI end date
                    // is not yet past. It later copies DATA_OUT_ESTIMAT into DATA_OUT once that
                    // value is more than a day old.
                    dbsqlstr += "DATA_OUT TIMESTAMP, ";

                    dbsqlstr += "DELEGAT_ID INTEGER DEFAULT -1 NOT NULL,";
                    dbsqlstr += "DATA_OUT_ESTIMAT TIMESTAMP)";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    // The CREATE is logged under the tag "UPDATE Marina1" and the key statement
                    // under "UPDATE Hotel10", so search the log for those texts to find this step.
                    mylog.LogMessage("UPDATE Marina1 - " + dbsqlstr);

                    dbsqlstr = "ALTER TABLE HOTEL_MISCARI ADD PRIMARY KEY (ID)";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel10 - " + dbsqlstr);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_10" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds STRADA and NR to HOTEL_TURISTI in two ALTERs. Only STRADA is probed, so once STRADA
        /// exists this step does nothing; any further column belongs in a new step.
        /// </summary>
        private void Update_Hotel_11()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 STRADA FROM HOTEL_TURISTI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_TURISTI ADD STRADA VARCHAR(100) DEFAULT '' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_11 " + dbsqlstr);

                    // NR holds up to 10 characters. Update_Hotel_23 copies it unchanged into
                    // DISTRIBUITORI.NUMAR.
                    dbsqlstr = " ALTER TABLE HOTEL_TURISTI ADD NR VARCHAR(10) DEFAULT '' NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_11 " + dbsqlstr);

                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_11" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds SERIA_PASAPORT and TIP_PASAPORT to HOTEL_TURISTI. Update_Hotel_23 joins the series
        /// with NR_PASAPORT into REGCOM and copies TIP_PASAPORT into TIPACTID.
        /// </summary>
        private void Update_Hotel_12()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 SERIA_PASAPORT FROM HOTEL_TURISTI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_TURISTI ADD SERIA_PASAPORT VARCHAR(10) DEFAULT '' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_12 " + dbsqlstr);

                    // TIP_PASAPORT is VARCHAR(10) with default 'PASAPORT', which is eight
                    // characters and fits. Update_Hotel_23 falls back to the same text when the
                    // value is NULL.
                    dbsqlstr = " ALTER TABLE HOTEL_TURISTI ADD TIP_PASAPORT VARCHAR(10) DEFAULT 'PASAPORT' NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_12 " + dbsqlstr);

                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_12" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds SCOP_CAL to HOTEL_MISCARI with default 'TU', the same default as
        /// HOTEL_REZERVARI.SCOP_CAL. Rows created without this value therefore agree across the two
        /// tables.
        /// </summary>
        private void Update_Hotel_13()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 SCOP_CAL FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD SCOP_CAL VARCHAR(2) DEFAULT 'TU' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_13 " + dbsqlstr);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_13" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates HOTEL_CHELTUELI and, on that same call only, copies every BON_FISCAL row whose
        /// STATUS is not 'CLOSED' into it, one HOTEL_CHELTUELI row per BON_FISCAL_PROD row. Copied
        /// rows get STATUS 'BF' and OBSERVATII 'Importat: BF.' followed by the BON_FISCAL id.
        /// Afterwards those BON_FISCAL rows are set to CLOSED with NOTASUBS 'HOTEL TRANSF'. Because
        /// the copy sits inside the probe's catch, it never runs once the table exists.
        /// </summary>
        private void Update_Hotel_14()
        {
            try
            {
                try
                {

                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = ("SELECT FIRST 1 ID FROM HOTEL_CHELTUELI");
                    FbDataReader rs_fb = fbc.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = "CREATE TABLE HOTEL_CHELTUELI ( ID INTEGER NOT NULL, ";
                    dbsqlstr += "ANGAJAT_ID INTEGER DEFAULT -1 NOT NULL, ";
                    dbsqlstr += " CLIENT_ID INTEGER DEFAULT -1 NOT NULL, ";
                    dbsqlstr += "MASA_ID INTEGER DEFAULT -1 NOT NULL, ";

                    dbsqlstr += "CAMERA_ID INTEGER DEFAULT -1 NOT NULL,  ";

                    dbsqlstr += "NUME_CLIENT VARCHAR(200) DEFAULT 'NA' NOT NULL,";

                    dbsqlstr += "OBSERVATII VARCHAR(1000) DEFAULT '' NOT NULL, ";
                    dbsqlstr += "DATA_ADD TIMESTAMP, ";

                    dbsqlstr += "PRODID VARCHAR(50), ";
                    dbsqlstr += "PRODUS VARCHAR(100), ";
                    // CANT has three decimals and the three VALOARE columns have two. The copy
                    // below rounds to these scales before inserting.
                    dbsqlstr += "CANT NUMERIC(15,3),";
                    dbsqlstr += "VALOARE_FARA_TVA NUMERIC(15,2),";
                    dbsqlstr += "VALOARE_TVA NUMERIC(15,2),";
                    dbsqlstr += "VALOARE_CU_TVA NUMERIC(15,2),";

                    dbsqlstr += "STATUS VARCHAR(2) DEFAULT '' NOT NULL,";
                    // FACTURA_SERIA and FACTURA_NR are NOT NULL text defaulting to empty; the copy
                    // sets both to ''.
                    dbsqlstr += " TVA_ID INTEGER DEFAULT 1 NOT NULL,";

                    dbsqlstr += " FACTURA_SERIA VARCHAR(20) DEFAULT '' NOT NULL,";

                    dbsqlstr += "FACTURA_NR VARCHAR(20) DEFAULT '' NOT NULL )";




                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel14 - " + dbsqlstr);

                    dbsqlstr = "ALTER TABLE HOTEL_CHELTUELI ADD PRIMARY KEY (ID)";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel14 - " + dbsqlstr);

                    // The copy starts only after the table and its key exist, because each
                    // inserted row needs HOTEL_CHELTUELI and reads max(ID) from it.
                    FbCommand fbcm = vfdbcon.CreateCommand();
                    // STATUS!='CLOSED' picks the rows still open. ORDER BY DATA_ADD gives older
                    // BON_FISCAL rows the smaller HOTEL_CHELTUELI ids, because ids are handed out
                    // as max+1 in loop order.
                    string fbsqlquery = "SELECT ID,DATA_ADD,VALOARE_CU_TVA,MASA,CAMERA,ANGAJAT_ID,CLIENT_ID FROM BON_FISCAL WHERE STATUS!='CLOSED'";
                    fbsqlquery += " ORDER BY DATA_ADD";
                    fbcm.CommandText = fbsqlquery;
                    FbDataReader rs_fb = fbcm.ExecuteReader();

                    while (rs_fb.Read())
                    {
                        // NULL columns fall back to -1 for the ids, 0 for the value and the
                        // current time for the date. A row with a NULL ID then looks up BON_ID=-1
                        // below.
                        int bonfiscal_id = -1;
                        if (!rs_fb.IsDBNull(0))
                        {
                            bonfiscal_id = rs_fb.GetInt32(0);
                        }

                        // A BON_FISCAL row with a NULL DATA_ADD is copied with the time of this
                        // run as its DATA_ADD.
                        DateTime dataa = DateTime.Now;
                        if (!rs_fb.IsDBNull(1))
                        {
                            dataa = rs_fb.GetDateTime(1);
                        }

                        decimal valcutva = 0;
                        if (!rs_fb.IsDBNull(2))
                        {
                            valcutva = rs_fb.GetDecimal(2);
                        }

                        // MASA and CAMERA feed MASA_ID and CAMERA_ID. The CAMERA column is there
                        // because Update_Hotel_7 ran earlier.
                        int masa_id = -1;
                        if (!rs_fb.IsDBNull(3))
                        {
                            masa_id = rs_fb.GetInt32(3);
                        }
                        int camera_id = -1;
                        if (!rs_fb.IsDBNull(4))
                        {
                            camera_id = rs_fb.GetInt32(4);
                        }
                        int angajat_id = -1;
                        if (!rs_fb.IsDBNull(5))
                        {
                            angajat_id = rs_fb.GetInt32(5);
                        }
                        int client_id = -1;
                        if (!rs_fb.IsDBNull(6))
                        {
                            client_id = rs_fb.GetInt32(6);
                        }

                        // A second reader on the same connection fetches the BON_FISCAL_PROD rows
                        // of the current BON_FISCAL row while the outer reader is still open.
                        FbCommand fbcmm = vfdbcon.CreateCommand();

                        // bonfiscal_id is an int, so concatenating it into the SQL adds only
                        // digits and possibly a minus sign.
                        fbcmm.CommandText = "SELECT PRODID,PRODUS,TVA_ID,CANT,VALOARE_CU_TVA FROM BON_FISCAL_PROD WHERE BON_ID=" + bonfiscal_id;
                        FbDataReader rs_fb1 = fbcmm.ExecuteReader();
                        while (rs_fb1.Read())
                        {
                            string prodid = rs_fb1.GetString(0);
                            string produs = rs_fb1.GetString(1);
                            int tvaid = rs_fb1.GetInt32(2);
                            decimal cant = rs_fb1.GetDecimal(3);
                            // Rounds to the three decimals of CANT, with midpoints going away from
                            // zero: 1.2345 becomes 1.235, where the default banker's rounding
                            // would give 1.234.
                            cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                            decimal valcutvaa = rs_fb1.GetDecimal(4);
                            // Same rule at two decimals for the value: 12.345 becomes 12.35
                            // instead of 12.34.
                            valcutvaa = Math.Round(valcutvaa, 2, MidpointRounding.AwayFromZero);

                            int idd;

                            FbCommand fba = vfdbcon.CreateCommand();

                            // Each inserted row reads the current max(ID) and uses max+1, so the
                            // ids run on from whatever the table holds. On the new, empty table
                            // max is NULL, mid_max stays 0 and the first id is 1.
                            fba.CommandText = "SELECT max(ID) FROM HOTEL_CHELTUELI";
                            FbDataReader rs_fba = fba.ExecuteReader(CommandBehavior.SingleRow);


                            int mid_max = 0;
                            if (rs_fba.Read())
                            {
                                if (!rs_fba.IsDBNull(0)) { mid_max = rs_fba.GetInt32(0); }

                            }
                            rs_fba.Close();
                            rs_fba.Dispose();
                            fba.Dispose();

                            idd = mid_max + 1;

                            fba = vfdbcon.CreateCommand();

                            // The date is written as a quoted literal in vfu.dblongdateformat, and
                            // the decimals use the invariant culture, so 2.5 is sent as 2.5 and
                            // not 2,5 under a comma locale. VALOARE_FARA_TVA and VALOARE_TVA are
                            // written as 0; only the value with TVA is carried over.
                            fba.CommandText = "INSERT INTO HOTEL_CHELTUELI(ID,ANGAJAT_ID, CLIENT_ID,MASA_ID,CAMERA_ID,NUME_CLIENT,OBSERVATII,DATA_ADD,PRODID,PRODUS,CANT,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,TVA_ID,STATUS,FACTURA_SERIA,FACTURA_NR) " +
                                        "VALUES (" + idd + "," + angajat_id + "," + client_id + "," + masa_id + "," + camera_id + ",@numeclient,'Importat: BF." + bonfiscal_id + "','" + dataa.ToString(vfu.dblongdateformat) +
                                        "',@prodid,@produs," + cant.ToString(CultureInfo.InvariantCulture) + ",0,0," + valcutvaa.ToString(CultureInfo.InvariantCulture) + "," + tvaid + ",'BF','','')";
                            // The name comes from vfu.GetNumeDistribuitor; a null result is sent
                            // as an empty string because NUME_CLIENT is NOT NULL. Names and PRODUS
                            // texts go in as parameters, so quotes inside them cannot end an SQL
                            // literal.
                            fba.Parameters.AddWithValue("@numeclient", vfu.GetNumeDistribuitor(client_id) ?? "");
                            fba.Parameters.AddWithValue("@prodid", prodid);
                            fba.Parameters.AddWithValue("@produs", produs);

                            fba.ExecuteNonQuery();
                            fba.Dispose();




                        }
                        rs_fb1.Close();
                        rs_fb1.Dispose();
                        fbcmm.Dispose();

                    }
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcm.Dispose();

                    fbcm = vfdbcon.CreateCommand();

                    // Runs after the loop has copied every open row and closes all of them in one
                    // statement. If the copy throws first, control goes to the outer catch, this
                    // UPDATE is skipped, and the BON_FISCAL rows keep their old STATUS.
                    fbcm.CommandText = "UPDATE BON_FISCAL SET STATUS ='CLOSED',NOTASUBS='HOTEL TRANSF' WHERE STATUS!='CLOSED'"; 
                    fbcm.ExecuteNonQuery();
                    fbcm.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_14" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds FACTURAT_PE, an integer defaulting to -1, to HOTEL_MISCARI; it shares that default
        /// with the other id columns of this table.
        /// </summary>
        private void Update_Hotel_15()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 FACTURAT_PE FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD FACTURAT_PE INTEGER DEFAULT -1 NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_15 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_15" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds ADULTI (default 1), COPII (default 0) and BRUT_ZI NUMERIC(10,2) (default 0) to
        /// HOTEL_MISCARI. Only ADULTI is probed, so a new column for this table needs a step of its
        /// own.
        /// </summary>
        private void Update_Hotel_16()
        {
            try
            {
                //miscari
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ADULTI FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD ADULTI INTEGER DEFAULT 1 NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_16 " + dbsqlstr);
                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD COPII INTEGER DEFAULT 0 NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_16 " + dbsqlstr);

                    // BRUT_ZI keeps two decimals. Update_Hotel_19 writes it with the invariant
                    // culture, so the decimal separator in its SQL is a dot.
                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD BRUT_ZI NUMERIC(10,2) DEFAULT 0 NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_16 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_16" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds the same three columns, with the same types and defaults, to HOTEL_REZERVARI, so
        /// Update_Hotel_19 can copy them one to one into HOTEL_MISCARI.
        /// </summary>
        private void Update_Hotel_17()
        {
            try
            {
                //rezervari
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ADULTI FROM HOTEL_REZERVARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_REZERVARI ADD ADULTI INTEGER DEFAULT 1 NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_17 " + dbsqlstr);
                    dbsqlstr = " ALTER TABLE HOTEL_REZERVARI ADD COPII INTEGER DEFAULT 0 NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_17 " + dbsqlstr);

                    dbsqlstr = " ALTER TABLE HOTEL_REZERVARI ADD BRUT_ZI NUMERIC(10,2) DEFAULT 0 NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_17 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_17" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates HOTEL_PROGRAMARI keyed by ID, with an index on PRODUS_ID. DATA and DATA_ADD are
        /// NOT NULL without a default, so every insert must supply both timestamps.
        /// </summary>
        private void Update_Hotel_18()
        {
            try
            {
                //programari
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ID FROM HOTEL_PROGRAMARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    FbCommand fbmmt = vfdbcon.CreateCommand();
                    string dbsqlquery = "CREATE TABLE HOTEL_PROGRAMARI(ID INTEGER NOT NULL,DATA TIMESTAMP NOT NULL,CLIENT_ID INTEGER DEFAULT -1 NOT NULL,";
                    dbsqlquery += "CLIENT_NUME VARCHAR(200) DEFAULT '' NOT NULL,PRODUS_ID VARCHAR(50) DEFAULT '' NOT NULL,PRODUS_NUME VARCHAR(200) DEFAULT '' NOT NULL,";
                    dbsqlquery += "CAMERA_ID INTEGER DEFAULT -1 NOT NULL,CAMERA_NUME VARCHAR(100) DEFAULT '' NOT NULL,DATA_ADD TIMESTAMP NOT NULL,";
                    dbsqlquery += "ANGAJAT_ID INTEGER DEFAULT -1 NOT NULL,ANGAJAT_NUME VARCHAR(200) DEFAULT '' NOT NULL,OBSERVATII VARCHAR(1000) DEFAULT '' NOT NULL)";

                    // One command object runs all three statements in turn; only CommandText
                    // changes between them, and the object is disposed once at the end.
                    fbmmt.CommandText = dbsqlquery;
                    fbmmt.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE HOTEL 18 - " + dbsqlquery);

                    dbsqlquery = "ALTER TABLE HOTEL_PROGRAMARI ADD PRIMARY KEY (ID);";
                    fbmmt.CommandText = dbsqlquery;
                    fbmmt.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE HOTEL 18 - " + dbsqlquery);

                    // The index is created after the key. If it fails, the table and key stay in
                    // place and the probe on ID keeps this step from running again.
                    dbsqlquery = "CREATE INDEX IDX_PROGR_PROD ON HOTEL_PROGRAMARI(PRODUS_ID);";
                    fbmmt.CommandText = dbsqlquery;
                    fbmmt.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE HOTEL 18 - " + dbsqlquery);

                    fbmmt.Dispose();
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::HOTEL 18" + ex.ToString());
            }
        }

        /// <summary>
        /// Runs once, guarded by update_hotel_19.log under vfu.root_path. For every HOTEL_REZERVARI
        /// row it makes sure a matching HOTEL_MISCARI row exists, then closes old open
        /// HOTEL_MISCARI rows. A match needs DATA_IN, DATA_OUT_ESTIMAT and CAMERA_ID equal to the
        /// source's DATA_FROM, DATA_TO and CAMERA_ID. Matched source rows change nothing; unmatched
        /// ones get a new row.
        /// </summary>
        private void Update_Hotel_19()
        {
            try
            {
                // The marker file is written only at the end. While it is absent, each DoUpdate
                // repeats the whole step, and deleting it makes the next run do it again. Rows
                // inserted on an earlier pass then match, so they are not inserted twice.
                string updatelogfile = vfu.root_path + "/update_hotel_19.log";
                if (!File.Exists(updatelogfile))
                {

                    FbCommand fbcm = vfdbcon.CreateCommand();
                    // ORDER BY ID means new HOTEL_MISCARI ids follow the HOTEL_REZERVARI order,
                    // because each new id is max(ID)+1 read just before its insert.
                    string sql = "SELECT ID,CLIENT_ID,DATA_FROM,DATA_TO,FACTURAT_PE,SCOP_CAL,OBSERVATIE,ADULTI,COPII,BRUT_ZI,ANGAJAT,CAMERA_ID FROM HOTEL_REZERVARI ORDER BY ID";

                    fbcm.CommandText = sql;
                    FbDataReader rs_fb = fbcm.ExecuteReader();

                    while (rs_fb.Read())
                    {
                        // Each source row is handled in its own try. A failing row is logged as
                        // "LINE ERR" and the loop moves on to the next one.
                        try
                        {
                            string camera_libera_id = vfu.stare_camera_liber_curat;
                            // Fallbacks used when a column is NULL: client -1, empty texts, zero
                            // counts and amounts, and 0 for ANGAJAT and CAMERA_ID.
                            int rezid = 0;
                            int client_id = -1;
                            string scopcal = "";
                            string observatie = "";
                            int adulti = 0;
                            int copii = 0;
                            decimal brut_zi = 0;
                            int angajat = 0;
                            int camera_id = 0;

                            if (!rs_fb.IsDBNull(0))
                            {
                                rezid = rs_fb.GetInt32(0);
                            }
                            if (!rs_fb.IsDBNull(1))
                            {
                                client_id = rs_fb.GetInt32(1);
                            }
                            // DATA_FROM and DATA_TO are read without a NULL test. A NULL there
                            // throws, and the per-row catch skips that row.
                            DateTime data_from = rs_fb.GetDateTime(2);
                            DateTime data_to = rs_fb.GetDateTime(3);

                            //facturat pe
                            if (!rs_fb.IsDBNull(4))
                            {
                                rs_fb.GetInt32(4);
                            }
                            //scopcal
                            if (!rs_fb.IsDBNull(5))
                            {
                                scopcal = rs_fb.GetString(5);
                            }
                            //observatie
                            if (!rs_fb.IsDBNull(6))
                            {
                                observatie = rs_fb.GetString(6);
                            }

                            if (!rs_fb.IsDBNull(7))
                            {
                                adulti = rs_fb.GetInt32(7);
                            }
                            if (!rs_fb.IsDBNull(8))
                            {
                                copii = rs_fb.GetInt32(8);
                            }
                            if (!rs_fb.IsDBNull(9))
                            {
                                brut_zi = rs_fb.GetDecimal(9);
                            }

                            if (!rs_fb.IsDBNull(10))
                            {
                                angajat = rs_fb.GetInt32(10);
                            }

                            if (!rs_fb.IsDBNull(11))
                            {
                                camera_id = rs_fb.GetInt32(11);
                            }

                            int miscareid = -1;

                            FbCommand fc = vfdbcon.CreateCommand();

                            // The lookup compares against date literals in vfu.dbdateformat, and
                            // the insert below writes DATA_IN and DATA_OUT_ESTIMAT in the same
                            // format. A row created here is therefore found again on a later pass.
                            fc.CommandText = "SELECT ID FROM HOTEL_MISCARI WHERE DATA_IN='" + data_from.ToString(vfu.dbdateformat) + "' AND DATA_OUT_ESTIMAT='" + data_to.ToString(vfu.dbdateformat) + "' AND CAMERA_ID=" + camera_id;
                            // SingleRow because only the first match matters: its id only signals
                            // that a counterpart exists.
                            FbDataReader rs_fbt = fc.ExecuteReader(CommandBehavior.SingleRow);


                            if (rs_fbt.Read())
                            {
                                if (!rs_fbt.IsDBNull(0)) { miscareid = rs_fbt.GetInt32(0); }
                            }
                            rs_fbt.Close();
                            rs_fbt.Dispose();
                            fc.Dispose();

                            // The source CLIENT_ID is turned into a name by GetNumeTurist_tmp, and
                            // that name into a DISTRIBUITORI id by GetIdDistribuitor. The result
                            // is stored as the new row's CLIENT_ID, including the -1 that
                            // Update_Hotel_23 treats as no match.
                            string numeturist = vfu.GetNumeTurist_tmp(client_id);
                            int idturist = vfu.GetIdDistribuitor(numeturist);
                            // Only unmatched source rows get a new HOTEL_MISCARI row. The lookup
                            // calls above still run for matched ones.
                            if (miscareid == -1)
                            {
                                FbCommand fc2 = vfdbcon.CreateCommand();

                                // The new id is max(ID)+1 read just before the insert; on an empty
                                // table max is NULL and the id is 1.
                                fc2.CommandText = "SELECT max(ID) FROM HOTEL_MISCARI";
                                FbDataReader rs_fb2 = fc2.ExecuteReader(CommandBehavior.SingleRow);


                                int mid_max = 0;
                                if (rs_fb2.Read())
                                {
                                    if (!rs_fb2.IsDBNull(0)) { mid_max = rs_fb2.GetInt32(0); }

                                }
                                miscareid = mid_max + 1;
                                rs_fb2.Close();
                                rs_fb2.Dispose();
                                fc2.Dispose();

                                // DATA_OUT is sent as the bare SQL NULL unless DATA_TO lies before
                                // now. In that case it is 11:59:00 on DATA_TO's day: a DATA_TO of
                                // 14:00 on a past day gives a DATA_OUT of 11:59 on that same day.
                                string datadeiesire = "NULL"; ;
                                if (data_to < DateTime.Now)
                                {
                                    DateTime datone = new DateTime(data_to.Year, data_to.Month, data_to.Day, 11, 59, 0);
                                    datadeiesire = "'" + datone.ToString(vfu.dblongdateformat) + "'";

                                }

                                FbCommand fc4 = vfdbcon.CreateCommand();
                                // Integers are concatenated into the text, BRUT_ZI uses the
                                // invariant culture, and the free texts go in as parameters.
                                // DATA_IN and DATA_OUT_ESTIMAT carry the source dates unchanged.
                                fc4.CommandText = "INSERT INTO HOTEL_MISCARI(ID,ANGAJAT_ID,CLIENT_ID,CAMERA_ID,NUME_CLIENT,OBSERVATII,DATA_IN,DATA_OUT,DATA_OUT_ESTIMAT,SCOP_CAL,ADULTI,COPII,BRUT_ZI) VALUES" +
                                    "(" + miscareid + "," + angajat + "," + idturist + "," + camera_id + ",@numeturist,@observatie,'" + data_from.ToString(vfu.dbdateformat) + "'," + datadeiesire + ",'" + data_to.ToString(vfu.dbdateformat) + "',@scopcal," + adulti + "," + copii + "," + brut_zi.ToString(CultureInfo.InvariantCulture) + ")";
                                // A null name from the lookup is sent as an empty string, since
                                // NUME_CLIENT is NOT NULL.
                                fc4.Parameters.AddWithValue("@numeturist", numeturist ?? "");
                                fc4.Parameters.AddWithValue("@observatie", observatie);
                                fc4.Parameters.AddWithValue("@scopcal", scopcal);


                                fc4.ExecuteNonQuery();
                                fc4.Dispose();
                            }

                        }
                        catch (Exception gex) { mylog.LogMessage("SelfUpdate::HOTEL 19 LINE ERR::" + gex.ToString()); }
                    }
                    rs_fb.Close();
                    rs_fb.Dispose();

                    fbcm.Dispose();

                    fbcm = vfdbcon.CreateCommand();

                    // Applies to every HOTEL_MISCARI row, not only those inserted above. A row
                    // whose DATA_OUT is NULL and whose DATA_OUT_ESTIMAT is more than one day
                    // before now gets DATA_OUT=DATA_OUT_ESTIMAT. An estimate 30 hours ago is
                    // closed; one 20 hours ago stays open.
                    fbcm.CommandText = "UPDATE HOTEL_MISCARI SET DATA_OUT=DATA_OUT_ESTIMAT WHERE DATA_OUT IS NULL AND DATA_OUT_ESTIMAT<'" + DateTime.Now.AddDays(-1).ToString(vfu.dblongdateformat) + "'";
                    fbcm.ExecuteNonQuery();
                    fbcm.Dispose();

                    fbcm = vfdbcon.CreateCommand();

                    //writing the log file
                    StreamWriter fslog = File.AppendText(updatelogfile);
                    // The file holds the time of the run and a warning line, but only its
                    // existence is checked at the top of the step.
                    fslog.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fslog.WriteLine("DO NOT DELETE THIS FILE!");
                    fslog.Close();
                    fslog.Dispose();

                    mylog.LogMessage("UPDATE Hotel - 19");
                }
            }
            catch (Exception ex)
            {
                // A failure outside the per-row try lands here. If it happens before the marker is
                // written, the whole step runs again on the next DoUpdate.
                mylog.LogMessage("SelfUpdate::HOTEL 19" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds DATANAST, a nullable TIMESTAMP, to DISTRIBUITORI, a table this class never creates.
        /// Update_Hotel_23 writes DATA_NASTERII into it, and Update_Hotel_26 later gives it a
        /// default.
        /// </summary>
        private void Update_Hotel_20()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT  FIRST 1 DATANAST FROM DISTRIBUITORI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE DISTRIBUITORI ADD DATANAST TIMESTAMP";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE HOTEL 20 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::HOTEL 20 " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds TARA to DISTRIBUITORI with default 'RO', the same width and default as
        /// HOTEL_TURISTI.TARA, so Update_Hotel_23 can copy the value unchanged.
        /// </summary>
        private void Update_Hotel_21()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT  FIRST 1 TARA FROM DISTRIBUITORI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE DISTRIBUITORI ADD TARA VARCHAR(2) DEFAULT 'RO' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE HOTEL 21 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::HOTEL 21 " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds LOCNAST VARCHAR(100) to DISTRIBUITORI, the same width as
        /// HOTEL_TURISTI.LOCUL_NASTERII, which Update_Hotel_23 copies into it.
        /// </summary>
        private void Update_Hotel_22()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT  FIRST 1 LOCNAST FROM DISTRIBUITORI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE DISTRIBUITORI ADD LOCNAST VARCHAR(100) DEFAULT '' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE HOTEL 22 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::HOTEL 22 " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds TIPACTID VARCHAR(20) to DISTRIBUITORI. Update_Hotel_23 fills it from
        /// HOTEL_TURISTI.TIP_PASAPORT, whose 10 characters fit.
        /// </summary>
        private void Update_Hotel_22a()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT  FIRST 1 TIPACTID FROM DISTRIBUITORI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE DISTRIBUITORI ADD TIPACTID VARCHAR(20) DEFAULT '' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE HOTEL 22a " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::HOTEL 22a " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds OBS VARCHAR(1000) to DISTRIBUITORI. Update_Hotel_23 copies HOTEL_TURISTI.ALTELE
        /// into it, and ALTELE holds at most 300 characters. Failures of this step are logged under
        /// the 22a tag.
        /// </summary>
        private void Update_Hotel_22b()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 OBS FROM DISTRIBUITORI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE DISTRIBUITORI ADD OBS VARCHAR(1000) DEFAULT '' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE HOTEL 22b " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::HOTEL 22a " + ex.ToString());
            }
        }

        /// <summary>
        /// Runs once, guarded by update_hotel_23.log. It copies every HOTEL_TURISTI row into
        /// DISTRIBUITORI, matched by full name, and repoints the HOTEL_MISCARI rows that held the
        /// tourist's ID to the DISTRIBUITORI id. A name already present has its STRADA, NUMAR,
        /// LOCALITATE, REGCOM, DATANAST, LOCNAST, TARA, TIPACTID and OBS overwritten; a new name
        /// gets a row with id max(ID)+1.
        /// </summary>
        private void Update_Hotel_23()
        {
            try
            {
                string updatelogfile = vfu.root_path + "/update_hotel_23.log";
                if (!File.Exists(updatelogfile))
                {

                    // Stays are grouped by their CLIENT_ID before any of them is repointed.
                    Dictionary<int, List<int>> staysByClient = new Dictionary<int, List<int>>();
                    // The map is built from the CLIENT_IDs as they stand before this step. The
                    // loop below rewrites CLIENT_ID to DISTRIBUITORI ids, so a live lookup could
                    // match a row already moved to id X once the tourist with ID X is reached.
                    FbCommand fbs = vfdbcon.CreateCommand();
                    fbs.CommandText = "SELECT ID,CLIENT_ID FROM HOTEL_MISCARI";
                    FbDataReader rs_fbs = fbs.ExecuteReader();
                    while (rs_fbs.Read())
                    {
                        // Rows with a NULL ID or CLIENT_ID are left out and never repointed.
                        // Several rows with the same CLIENT_ID share one list.
                        if (rs_fbs.IsDBNull(0) || rs_fbs.IsDBNull(1)) continue;
                        int cid = rs_fbs.GetInt32(1);
                        if (!staysByClient.ContainsKey(cid)) staysByClient[cid] = new List<int>();
                        staysByClient[cid].Add(rs_fbs.GetInt32(0));
                    }
                    rs_fbs.Close();
                    rs_fbs.Dispose();
                    fbs.Dispose();

                    FbCommand fbcm = vfdbcon.CreateCommand();
                    // Columns 9 to 12 (STRADA, NR, SERIA_PASAPORT, TIP_PASAPORT) come from
                    // Update_Hotel_11 and Update_Hotel_12, so those steps must have run.
                    string sql = "SELECT ID,NUME,PRENUME, DATA_NASTERII, LOCUL_NASTERII, NR_PASAPORT, DOMICILIUL,TARA,ALTELE,STRADA,NR,SERIA_PASAPORT,TIP_PASAPORT FROM HOTEL_TURISTI ORDER BY ID";

                    fbcm.CommandText = sql;
                    FbDataReader rs_fb = fbcm.ExecuteReader();

                    while (rs_fb.Read())
                    {

                        string nume, prenume, locnast, nrpasaport, domiciliu, tara, altele, strada, nr,serie_pasaport,tippasaport;
                        DateTime datanast;
                        // Fallbacks for NULL columns: empty texts, 'PASAPORT' for the type, 'RO'
                        // for TARA, and the same date that Update_Hotel_26 sets as the DATANAST
                        // default. These match the column defaults set in steps 4, 12, 21 and 26.
                        nume = prenume = locnast = nrpasaport = domiciliu = altele = strada = nr=serie_pasaport = "";
                        tippasaport = "PASAPORT";
                        datanast = new DateTime(1970, 1, 1);
                        tara = "RO";

                        int idturist = -1;
                        if (!rs_fb.IsDBNull(0))
                        {
                            idturist = rs_fb.GetInt32(0);
                        }
                        if (!rs_fb.IsDBNull(1))
                        {
                            nume = rs_fb.GetString(1);
                        }
                        if (!rs_fb.IsDBNull(2))
                        {
                            prenume = rs_fb.GetString(2);
                        }
                        if (!rs_fb.IsDBNull(3))
                        {
                            datanast = rs_fb.GetDateTime(3);
                        }
                        if (!rs_fb.IsDBNull(4))
                        {
                            locnast = rs_fb.GetString(4);
                        }
                        if (!rs_fb.IsDBNull(5))
                        {
                            nrpasaport = rs_fb.GetString(5);
                        }
                        if (!rs_fb.IsDBNull(6))
                        {
                            domiciliu = rs_fb.GetString(6);
                        }
                        if (!rs_fb.IsDBNull(7))
                        {
                            tara = rs_fb.GetString(7);
                        }
                        if (!rs_fb.IsDBNull(8))
                        {
                            altele = rs_fb.GetString(8);
                        }
                        if (!rs_fb.IsDBNull(9))
                        {
                            strada = rs_fb.GetString(9);
                        }
                        if (!rs_fb.IsDBNull(10))
                        {
                            nr = rs_fb.GetString(10);
                        }
                        if (!rs_fb.IsDBNull(11))
                        {
                            serie_pasaport = rs_fb.GetString(11);
                        }
                        if (!rs_fb.IsDBNull(12))
                        {
                            tippasaport = rs_fb.GetString(12);
                        }


                        //-- inserez turistul in clienti-tabela distribuitori
                        string numeturist = nume + " " + prenume;
                        // The full name is NUME, a space, then PRENUME. Apostrophes become spaces
                        // and outer spaces are trimmed: NUME "AB'C" with PRENUME "D" becomes "AB C
                        // D", and an empty PRENUME leaves no trailing space.
                        numeturist = numeturist.Replace("'", " ").Trim();
                        // A result of -1 sends control to the insert branch, anything else to the
                        // update branch. If a later tourist's name resolves to a row inserted for
                        // an earlier one, that row is updated with the later tourist's values.
                        int distid = vfu.GetIdDistribuitor(numeturist);

                        if (distid == -1)
                        {

                            FbCommand fbc = vfdbcon.CreateCommand();

                            // The new id is max(ID)+1 of DISTRIBUITORI, or 1 for an empty table.
                            fbc.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
                            FbDataReader rs_fba = fbc.ExecuteReader(CommandBehavior.SingleRow);


                            int did_max = 0;
                            if (rs_fba.Read())
                            {
                                if (!rs_fba.IsDBNull(0)) { did_max = rs_fba.GetInt32(0); }

                            }
                            distid = did_max + 1;
                            rs_fba.Close();
                            rs_fba.Dispose();
                            fbc.Dispose();

                            fbc = vfdbcon.CreateCommand();
                            // Mapping: name to NUMEFIRMA, STRADA and NR to STRADA and NUMAR,
                            // DOMICILIUL to LOCALITATE, LOCUL_NASTERII, TARA, TIP_PASAPORT and
                            // ALTELE to LOCNAST, TARA, TIPACTID and OBS. The other columns get
                            // fixed literals, and CARDEXPIRE gets the current time.
                            fbc.CommandText = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, CIF, TEL, FAX, EMAIL, WEB, IBAN, BANCA,DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT,DISCOUNT,CARDID,CARDEXPIRE,ABONAMENT,DATANAST,LOCNAST,TARA,TIPACTID,OBS) VALUES " +
                                "(" + distid + ",@numeturist,@strada,@nr,'','','',@domiciliu,1,'','',@regcom,'','','','','','','','NO','NO','NO',-1,'0','','" + DateTime.Now.ToString(vfu.dblongdateformat) + "',0,'" + datanast.ToString(vfu.dblongdateformat) + "',@locnast,@tara,@tippasaport,@altele)";
                            fbc.Parameters.AddWithValue("@numeturist", numeturist);
                            fbc.Parameters.AddWithValue("@strada", strada);
                            fbc.Parameters.AddWithValue("@nr", nr);
                            fbc.Parameters.AddWithValue("@domiciliu", domiciliu);
                            // REGCOM is the series, a space, then the number: "AB" and "123456"
                            // give "AB 123456". An empty series leaves a leading space, giving "
                            // 123456".
                            fbc.Parameters.AddWithValue("@regcom", serie_pasaport + " " + nrpasaport);
                            fbc.Parameters.AddWithValue("@locnast", locnast);
                            fbc.Parameters.AddWithValue("@tara", tara);
                            fbc.Parameters.AddWithValue("@tippasaport", tippasaport);
                            fbc.Parameters.AddWithValue("@altele", altele);
                            fbc.ExecuteNonQuery();
                            fbc.Dispose();

                        }
                        else {
                            FbCommand fbct = vfdbcon.CreateCommand();
                            // An existing row keeps its ID, NUMEFIRMA and all other columns. Only
                            // the tourist-derived fields are overwritten, with the same mapping as
                            // the insert.
                            fbct.CommandText = "UPDATE DISTRIBUITORI SET STRADA=@strada, NUMAR=@nr, LOCALITATE=@domiciliu, REGCOM=@regcom, DATANAST='" + datanast.ToString(vfu.dblongdateformat) + "',LOCNAST=@locnast,TARA=@tara,TIPACTID=@tippasaport,OBS=@altele WHERE ID=" + distid;
                            fbct.Parameters.AddWithValue("@strada", strada);
                            fbct.Parameters.AddWithValue("@nr", nr);
                            fbct.Parameters.AddWithValue("@domiciliu", domiciliu);
                            fbct.Parameters.AddWithValue("@regcom", serie_pasaport + " " + nrpasaport);
                            fbct.Parameters.AddWithValue("@locnast", locnast);
                            fbct.Parameters.AddWithValue("@tara", tara);
                            fbct.Parameters.AddWithValue("@tippasaport", tippasaport);
                            fbct.Parameters.AddWithValue("@altele", altele);
                            fbct.ExecuteNonQuery();
                            fbct.Dispose();
                        }

                        List<int> tourist_stays;
                        // HOTEL_MISCARI rows that held this tourist's ID move to the DISTRIBUITORI
                        // id, one UPDATE per row. Removing the list first means the group is used
                        // only once. Rows whose CLIENT_ID matches no tourist keep their value.
                        if (staysByClient.TryGetValue(idturist, out tourist_stays))
                        {
                            staysByClient.Remove(idturist);
                            foreach (int stayid in tourist_stays)
                            {
                                FbCommand fbc_tmp = vfdbcon.CreateCommand();
                                // Each UPDATE targets a single row by its primary key, with both
                                // ids passed as parameters.
                                fbc_tmp.CommandText = "UPDATE HOTEL_MISCARI SET CLIENT_ID =@distid WHERE ID=@stayid";
                                fbc_tmp.Parameters.AddWithValue("@distid", distid);
                                fbc_tmp.Parameters.AddWithValue("@stayid", stayid);
                                fbc_tmp.ExecuteNonQuery();
                                fbc_tmp.Dispose();
                            }
                        }

                    }
                    rs_fb.Close();
                    rs_fb.Dispose();

                    fbcm.Dispose();

                    //writing the log file
                    StreamWriter fslog = File.AppendText(updatelogfile);
                    // Written only after every tourist has been handled. A failure before this
                    // point leaves no marker, and the next DoUpdate starts the whole step over
                    // from the tables as they then are.
                    fslog.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fslog.WriteLine("DO NOT DELETE THIS FILE!");
                    fslog.Close();
                    fslog.Dispose();

                    mylog.LogMessage("UPDATE Hotel - 23");
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::HOTEL 23" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds CLIENT2 to CLIENT4 (integers, default -1) and CLIENT2NUME to CLIENT4NUME
        /// (VARCHAR(100), default empty) to HOTEL_MISCARI. All six ALTERs sit behind the one probe
        /// on CLIENT2.
        /// </summary>
        private void Update_Hotel_24()
        {
            try
            {

                //miscari
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 CLIENT2 FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD CLIENT2 INTEGER DEFAULT -1 NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_24 " + dbsqlstr);
                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD CLIENT3 INTEGER DEFAULT -1 NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_24 " + dbsqlstr);
                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD CLIENT4 INTEGER DEFAULT -1 NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_24 " + dbsqlstr);

                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD CLIENT2NUME VARCHAR(100) DEFAULT '' NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_24 " + dbsqlstr);
                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD CLIENT3NUME VARCHAR(100) DEFAULT '' NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_24 " + dbsqlstr);
                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD CLIENT4NUME VARCHAR(100) DEFAULT '' NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_24 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_24" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds PRODID VARCHAR(50), default empty, to HOTEL_MISCARI. That is the same width as
        /// HOTEL_CHELTUELI.PRODID and HOTEL_PROGRAMARI.PRODUS_ID.
        /// </summary>
        private void Update_Hotel_25()
        {
            try
            {
                //miscari
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 PRODID FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD PRODID VARCHAR(50) DEFAULT '' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_25 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_25" + ex.ToString());
            }
        }

        /// <summary>
        /// Runs once, guarded by update_hotel_26.log. A SELECT probe would succeed whether or not a
        /// default is set, so a marker file guards this change instead. It sets the default of
        /// DISTRIBUITORI.DATANAST to the date that Update_Hotel_23 uses when DATA_NASTERII is NULL.
        /// </summary>
        private void Update_Hotel_26()
        {
            try
            {
                string updatelogfile = vfu.root_path + "/update_hotel_26.log";
                if (!File.Exists(updatelogfile))
                {
                    // The date literal is built with vfu.dbdateformat. DATANAST must already
                    // exist, which Update_Hotel_20 ensures.
                    string dbsqlstr = "ALTER TABLE DISTRIBUITORI ALTER DATANAST SET DEFAULT '" + new DateTime(1970, 1, 1).ToString(vfu.dbdateformat) + "'";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_25 " + dbsqlstr);

                    //writing the log file
                    StreamWriter fslog = File.AppendText(updatelogfile);
                    fslog.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fslog.WriteLine("DO NOT DELETE THIS FILE!");
                    fslog.Close();
                    fslog.Dispose();

                    mylog.LogMessage("UPDATE Hotel - 26");
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::HOTEL 26" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds DATASOSIRE, a nullable TIMESTAMP without default, to HOTEL_MISCARI. Inserts that
        /// omit it, such as the ones in Update_Hotel_19, leave it NULL.
        /// </summary>
        private void Update_Hotel_27()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 DATASOSIRE FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD DATASOSIRE TIMESTAMP";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_27 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_27" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds MICDEJUN, PRANZ and CINA (VARCHAR(5), default 'NU') and a NUMERIC(10,2) _PRET
        /// column for each (default 0) to HOTEL_MISCARI. All six ALTERs sit behind the probe on
        /// MICDEJUN.
        /// </summary>
        private void Update_Hotel_28()
        {
            try
            {
                //miscari
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 MICDEJUN FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD MICDEJUN VARCHAR(5) DEFAULT 'NU' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_28 " + dbsqlstr);
                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD PRANZ VARCHAR(5) DEFAULT 'NU' NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_28 " + dbsqlstr);
                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD CINA VARCHAR(5) DEFAULT 'NU' NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_28 " + dbsqlstr);

                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD MICDEJUN_PRET NUMERIC(10,2) DEFAULT 0 NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_28 " + dbsqlstr);
                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD PRANZ_PRET NUMERIC(10,2) DEFAULT 0 NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_28 " + dbsqlstr);
                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD CINA_PRET NUMERIC(10,2) DEFAULT 0 NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_28 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_28" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds FACTURA_SERIA (10 characters), FACTURA_NR (15 characters) and FACTURA_DATA (a
        /// nullable TIMESTAMP) to HOTEL_MISCARI. The HOTEL_CHELTUELI columns of the same first two
        /// names are 20 characters wide.
        /// </summary>
        private void Update_Hotel_29()
        {
            try
            {
                //miscari
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 FACTURA_SERIA FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD FACTURA_SERIA VARCHAR(10) DEFAULT '' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_29 " + dbsqlstr);
                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD FACTURA_NR VARCHAR(15) DEFAULT '' NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_29 " + dbsqlstr);

                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD FACTURA_DATA TIMESTAMP";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_29 " + dbsqlstr);


                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_29" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates HOTEL_GRUP keyed by ID, with NUME and DESCRIERE defaulting to empty.
        /// </summary>
        private void Update_Hotel_30()
        {
            try
            {
                //grup
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ID FROM HOTEL_GRUP");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = "CREATE TABLE HOTEL_GRUP ( ID INTEGER NOT NULL, ";
                    dbsqlstr += "NUME VARCHAR(200) DEFAULT '' NOT NULL, ";
                    dbsqlstr += " DESCRIERE VARCHAR(300) DEFAULT '' NOT NULL)";
                    

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_30 - " + dbsqlstr);

                    dbsqlstr = "ALTER TABLE HOTEL_GRUP ADD PRIMARY KEY (ID)";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_30 - " + dbsqlstr);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_30" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds GRUP, an integer defaulting to -1, to HOTEL_MISCARI. It runs after Update_Hotel_30,
        /// but no foreign key links it to HOTEL_GRUP. Failures are logged under the Hotel_29 tag.
        /// </summary>
        private void Update_Hotel_31()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 GRUP FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD GRUP INTEGER DEFAULT -1 NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_31 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_29" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds DATACONFIRMARE (a nullable TIMESTAMP), ANGAJATID_CONF (default -1) and
        /// ANGAJATNUME_CONF (default empty) to HOTEL_MISCARI, all behind one probe on
        /// DATACONFIRMARE.
        /// </summary>
        private void Update_Hotel_32()
        {
            //confirmat
            try
            {
                //miscari
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 DATACONFIRMARE FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD DATACONFIRMARE TIMESTAMP";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_32 " + dbsqlstr);

                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD ANGAJATID_CONF INTEGER DEFAULT -1 NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_32 " + dbsqlstr);

                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD ANGAJATNUME_CONF VARCHAR(100) DEFAULT '' NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_32 " + dbsqlstr);

                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_32" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates HOTEL_AGENTII keyed by ID, with NUME, DESCRIERE and DISCOUNT.
        /// </summary>
        private void Update_Hotel_33()
        {
            try
            {
                //agent
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ID FROM HOTEL_AGENTII");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = "CREATE TABLE HOTEL_AGENTII ( ID INTEGER NOT NULL, ";
                    dbsqlstr += "NUME VARCHAR(200) DEFAULT '' NOT NULL, ";
                    // DISCOUNT is NUMERIC(7,2), defaulting to 0: seven digits with two after the
                    // point, so the largest value is 99999.99.
                    dbsqlstr += " DESCRIERE VARCHAR(300) DEFAULT '' NOT NULL,DISCOUNT NUMERIC(7,2) DEFAULT 0 NOT NULL)";
                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_33 - " + dbsqlstr);

                    dbsqlstr = "ALTER TABLE HOTEL_AGENTII ADD PRIMARY KEY (ID)";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_33 - " + dbsqlstr);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_33" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds AGENTIE, an integer defaulting to -1, to HOTEL_MISCARI. Like GRUP, it is a plain
        /// integer with no key constraint toward HOTEL_AGENTII.
        /// </summary>
        private void Update_Hotel_34()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 AGENTIE FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD AGENTIE INTEGER DEFAULT -1 NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_34 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_34" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates HOTEL_Z keyed by ID, with NUME_ANGAJAT, a nullable Z_DATA timestamp, five
        /// integer counters defaulting to 0, and GRAD_OCUPARE.
        /// </summary>
        private void Update_Hotel_35()
        {
            try
            {
                //Z
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ID FROM HOTEL_Z");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = "CREATE TABLE HOTEL_Z ( ID INTEGER NOT NULL, ";
                    dbsqlstr += "NUME_ANGAJAT VARCHAR(100) DEFAULT '' NOT NULL, ";
                    dbsqlstr += "Z_DATA TIMESTAMP,";
                    dbsqlstr += "TL_CAMERE INTEGER DEFAULT 0 NOT NULL, ";
                    dbsqlstr += "CAMERE_OCUPATE INTEGER DEFAULT 0 NOT NULL,";
                    dbsqlstr += "TL_TURISTI_IN_CAMERE INTEGER DEFAULT 0 NOT NULL, ";
                    dbsqlstr += "TURISTI_PLEACA_AZI INTEGER DEFAULT 0 NOT NULL, ";
                    dbsqlstr += "TURISTI_SOSITI_AZI INTEGER DEFAULT 0 NOT NULL,";
                    // GRAD_OCUPARE is NUMERIC(9,2), defaulting to 0: seven digits before the
                    // point, so the largest value is 9999999.99.
                    dbsqlstr += "GRAD_OCUPARE NUMERIC(9,2) DEFAULT 0 NOT NULL)";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_35 - " + dbsqlstr);

                    dbsqlstr = "ALTER TABLE HOTEL_Z ADD PRIMARY KEY (ID)";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_35 - " + dbsqlstr);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_35" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds HOTELCAT VARCHAR(3), default empty, to GRUP_PRODUSE, a table this class never
        /// creates.
        /// </summary>
        private void Update_Hotel_36()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 HOTELCAT FROM GRUP_PRODUSE");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE GRUP_PRODUSE ADD HOTELCAT VARCHAR(3) DEFAULT '' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_36 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_36" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds GARANTAT VARCHAR(3) and GARANTAT_CARD VARCHAR(100), both defaulting to empty, to
        /// HOTEL_MISCARI. Both ALTERs are logged under the Hotel_36 tag.
        /// </summary>
        private void Update_Hotel_37()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 GARANTAT FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD GARANTAT VARCHAR(3) DEFAULT '' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_36 " + dbsqlstr);

                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD GARANTAT_CARD VARCHAR(100) DEFAULT '' NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_36 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_37" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds DATAAVANS (a nullable TIMESTAMP), ANGAJATID_AVANS (default -1) and
        /// ANGAJATNUME_AVANS (default empty) to HOTEL_MISCARI. These three columns have the same
        /// shape as the DATACONFIRMARE group of Update_Hotel_32.
        /// </summary>
        private void Update_Hotel_38()
        {
            try
            {

                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 DATAAVANS FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD DATAAVANS TIMESTAMP";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_38 " + dbsqlstr);

                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD ANGAJATID_AVANS INTEGER DEFAULT -1 NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_38 " + dbsqlstr);

                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD ANGAJATNUME_AVANS VARCHAR(100) DEFAULT '' NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_38 " + dbsqlstr);

                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_38" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds AVANS VARCHAR(3) and AVANS_TEXT VARCHAR(100), both empty by default, to
        /// HOTEL_MISCARI. It probes AVANS, so it runs independently of Update_Hotel_38's probe on
        /// DATAAVANS.
        /// </summary>
        private void Update_Hotel_39()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 AVANS FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD AVANS VARCHAR(3) DEFAULT '' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_39 " + dbsqlstr);

                    dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD AVANS_TEXT VARCHAR(100) DEFAULT '' NOT NULL";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_39 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_39" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds REZID, an integer defaulting to -1, to HOTEL_CHELTUELI. Inserts that omit it get
        /// -1.
        /// </summary>
        private void Update_Hotel_40()
        {
            try
            {
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 REZID FROM HOTEL_CHELTUELI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_CHELTUELI ADD REZID INTEGER DEFAULT -1 NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_40 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_40" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates HOTEL_LOG keyed by ID, plus the generator gen_hlog_id and a BEFORE INSERT
        /// trigger. Inserts may then leave ID out or NULL and still get the generator's next value.
        /// </summary>
        private void Update_Hotel_41()
        {
            try
            {
                //log
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 ID FROM HOTEL_LOG");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = "CREATE TABLE HOTEL_LOG ( ID INTEGER NOT NULL, ";
                    dbsqlstr += "CAMERA_ID INTEGER DEFAULT 0 NOT NULL, ";
                    dbsqlstr += " DESCRIERE VARCHAR(500) DEFAULT '' NOT NULL, ";
                    dbsqlstr += "ANGAJAT_ID INTEGER DEFAULT -1 NOT NULL,";
                    dbsqlstr += "ANGAJAT_NUME VARCHAR(50) DEFAULT '' NOT NULL, ";
                    dbsqlstr += "REZ_ID INTEGER DEFAULT -1 NOT NULL, ";
                    dbsqlstr += "DATA_ADD TIMESTAMP,";
                    dbsqlstr += "EVENT_TYPE VARCHAR(10) DEFAULT '' NOT NULL)";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_41 - " + dbsqlstr);

                    dbsqlstr = "ALTER TABLE HOTEL_LOG ADD PRIMARY KEY (ID)";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_41 - " + dbsqlstr);

                    // The generator must exist before the trigger whose body refers to it, so
                    // these two statements cannot swap places.
                    dbsqlstr = "CREATE GENERATOR gen_hlog_id;";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_41 - " + dbsqlstr);

                    // The trigger fills ID only when the insert gives NULL. An insert with an
                    // explicit ID keeps that ID and does not advance the generator; Update_FF_HLog
                    // sets the generator to the table's highest ID afterwards.
                    dbsqlstr = "CREATE TRIGGER LOGID FOR HOTEL_LOG ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_hlog_id; END";

                    fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_41 - " + dbsqlstr);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_3" + ex.ToString());
            }
        }

        /// <summary>
        /// Runs once, guarded by update_ff_h.log. It sets gen_hlog_id to the current highest
        /// HOTEL_LOG.ID, so the trigger's next value is one above every ID already stored.
        /// </summary>
        private void Update_FF_HLog()
        {
            try
            {
                //log update log_gen tool base
                string updatelogfile = vfu.root_path + "/update_ff_h.log";
                if (!File.Exists(updatelogfile))
                {

                    int ffmax = 0;

                    FbCommand fbc = vfdbcon.CreateCommand();

                    // On an empty table max(ID) is NULL and ffmax stays 0, so the first generated
                    // ID is 1. With a highest ID of 120, the next generated ID is 121.
                    fbc.CommandText = "SELECT max(ID) FROM HOTEL_LOG";
                    FbDataReader rs_fba = fbc.ExecuteReader(CommandBehavior.SingleRow);


                    if (rs_fba.Read())
                    {
                        if (!rs_fba.IsDBNull(0)) { ffmax = rs_fba.GetInt32(0); }

                    }
                    rs_fba.Close();
                    rs_fba.Dispose();
                    fbc.Dispose();

                    string dbupdate_query = "";
                    // ffmax is an int, so the statement text contains only digits after TO.
                    dbupdate_query = "SET GENERATOR gen_hlog_id TO " + ffmax;

                    FbCommand fbc2 = vfdbcon.CreateCommand();
                    fbc2.CommandText = dbupdate_query;
                    fbc2.ExecuteNonQuery();

                    mylog.LogMessage("UPDATE Base FFH - " + dbupdate_query);

                    fbc2.Dispose();

                    //writing the log file
                    StreamWriter fslog = File.AppendText(updatelogfile);
                    fslog.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    fslog.WriteLine("DO NOT DELETE THIS FILE!");
                    fslog.Close();
                    fslog.Dispose();

                    mylog.LogMessage("UPDATE Base - FF HL" + dbupdate_query);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::FF_HL" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds STATUS VARCHAR(10), default empty, to HOTEL_MISCARI. It is the last step DoUpdate
        /// runs, so a new step placed after it sees every table and column created above.
        /// </summary>
        private void Update_Hotel_42()
        {
            try
            {
                //miscari
                try
                {
                    FbCommand fbcmd = vfdbcon.CreateCommand();
                    fbcmd.CommandText = ("SELECT FIRST 1 STATUS FROM HOTEL_MISCARI");
                    FbDataReader rs_fb = fbcmd.ExecuteReader();
                    rs_fb.Close();
                    rs_fb.Dispose();
                    fbcmd.Dispose();
                }
                catch (Exception ex)
                {
                    string dbsqlstr = " ALTER TABLE HOTEL_MISCARI ADD STATUS VARCHAR(10) DEFAULT '' NOT NULL";

                    FbCommand fbmm = vfdbcon.CreateCommand();
                    fbmm.CommandText = dbsqlstr;
                    fbmm.ExecuteNonQuery();
                    fbmm.Dispose();

                    mylog.LogMessage("UPDATE Hotel_42 " + dbsqlstr);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Hotel_42" + ex.ToString());
            }
        }
    }
}
