/*
 * Brings an existing Firebird database schema forward, one step per method, by adding columns,
 * tables, primary keys, indexes, a generator and a trigger. Most steps use the same pattern: a
 * SELECT FIRST 1 of a column the step introduces acts as a probe, and the ALTER or CREATE
 * statements run on the shared connection vfdbcon only when that probe throws. Failures of the SQL
 * work are written through mylog and not rethrown, so control returns normally to the caller. The
 * three 150 steps and Update_FF_2 append a timestamped marker file under vfu.root_path.
 * CheckCapture uses the same kind of file to report whether a numbered step is running for the
 * first time.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public partial class SelfUpdateWin : Form
    {
        //
        private void Update_Base_150a()
        {
            // Marker path for this step. The file is appended to after the schema work below,
            // whether that work succeeded, failed or was skipped, and nothing in this method reads
            // it back.
            string fn = vfu.root_path + "/update_q_0150a_x.log";
            try
            {
                // Luam in lucru baza veche...context valid ?
                try
                {
                    // Probe: selecting the column succeeds only when STOC already has DENUMIRE.
                    // Any exception from it, whatever its cause, is treated as the column being
                    // absent and leads to the ALTER in the catch.
                    FbCommand cmd0 = this.vfdbcon.CreateCommand();
                    cmd0.CommandText = "SELECT FIRST 1 DENUMIRE FROM STOC";
                    IDataReader dr = cmd0.ExecuteReader();
                    // The reader is closed without reading a row, because only whether the
                    // statement runs matters. An empty STOC table still counts as having the
                    // column.
                    dr.Close();
                    dr.Dispose();
                    cmd0.Dispose();
                }
                catch (Exception ex01)
                {
                    // DEFAULT '' together with NOT NULL gives rows inserted later without this
                    // column an empty string instead of NULL.
                    string fb_comanda = "ALTER TABLE STOC ADD DENUMIRE VARCHAR(250) DEFAULT '' NOT NULL";
                    FbCommand fbcmd = this.vfdbcon.CreateCommand();
                    fbcmd.CommandText = fb_comanda;
                    // If the ALTER throws, the exception reaches the outer catch and the log line
                    // below is skipped. A single ALTER either adds the column or leaves the table
                    // unchanged.
                    fbcmd.ExecuteNonQuery();
                    fbcmd.Dispose();
                    // LOG...
                    mylog.LogMessage("UPDATE Base_150a - " + fb_comanda);
                }
            }
            catch (Exception ex0)
            {
                // The error is logged and swallowed. Execution still falls through to the marker
                // write below.
                mylog.LogMessage("SelfUpdate::Base.150a" + ex0.ToString());
            }

            //
            StreamWriter sw = File.AppendText(fn);
            // File.AppendText creates the file if it is missing and appends otherwise, so each
            // call adds another timestamp line. An I/O error here is not caught in this method and
            // propagates to the caller.
            sw.WriteLine(System.DateTime.Now.ToString(this.vfu.fullclientdateformat));
            sw.WriteLine("DO NOT DELETE THIS FILE!");
            sw.Close();
            sw.Dispose();

        }
        //
        private void Update_Base_150b()
        {
            // Same scheme as Update_Base_150a, but with its own marker file, so each of the three
            // 150 steps leaves a separate trace.
            string fn = vfu.root_path + "/update_q_0150b_x.log";
            try
            {
                // Luam in lucru baza veche...context valid ?
                try
                {
                    FbCommand cmd0 = this.vfdbcon.CreateCommand();
                    // Probe for BARCODE. Any failure of this select sends control to the ALTER
                    // below.
                    cmd0.CommandText = "SELECT FIRST 1 BARCODE FROM STOC";
                    IDataReader dr = cmd0.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmd0.Dispose();
                }
                catch (Exception ex01)
                {
                    // Single ALTER, so the step is all-or-nothing: afterwards either BARCODE
                    // exists or the table is unchanged and the error is logged.
                    string fb_comanda = "ALTER TABLE STOC ADD BARCODE VARCHAR(200) DEFAULT '' NOT NULL";
                    FbCommand fbcmd = this.vfdbcon.CreateCommand();
                    fbcmd.CommandText = fb_comanda;
                    fbcmd.ExecuteNonQuery();
                    fbcmd.Dispose();
                    // LOG...
                    mylog.LogMessage("UPDATE Base_150b - " + fb_comanda);
                }
            }
            catch (Exception ex0)
            {
                mylog.LogMessage("SelfUpdate::Base.150b" + ex0.ToString());
            }
            //
            StreamWriter sw = File.AppendText(fn);
            // Reached even when the ALTER failed, because the outer catch only logs and does not
            // return.
            sw.WriteLine(System.DateTime.Now.ToString(this.vfu.fullclientdateformat));
            sw.WriteLine("DO NOT DELETE THIS FILE!");
            sw.Close();
            sw.Dispose();
        }
        //
        private void Update_Base_150c()
        {
            string fn = vfu.root_path + "/update_q_0150c_x.log";
            try
            {
                // Luam in lucru baza veche...context valid ?
                try
                {
                    FbCommand cmd0 = this.vfdbcon.CreateCommand();
                    // Probe for VALINV. As in the other steps, an empty STOC still counts as the
                    // column being present.
                    cmd0.CommandText = "SELECT FIRST 1 VALINV FROM STOC";
                    IDataReader dr = cmd0.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmd0.Dispose();
                }
                catch (Exception ex01)
                {
                    // NUMERIC(15,4) keeps 4 digits after the point and 11 before it, so values up
                    // to 99999999999.9999 fit. Rows inserted without a value get 0.
                    string fb_comanda = "ALTER TABLE STOC ADD VALINV NUMERIC(15,4) DEFAULT 0 NOT NULL";
                    FbCommand fbcmd = this.vfdbcon.CreateCommand();
                    fbcmd.CommandText = fb_comanda;
                    fbcmd.ExecuteNonQuery();
                    fbcmd.Dispose();
                    // LOG...
                    mylog.LogMessage("UPDATE Base_150c - " + fb_comanda);
                }
            }
            catch (Exception ex0)
            {
                // Logged and swallowed, then the marker is appended exactly as in the other two
                // 150 steps.
                mylog.LogMessage("SelfUpdate::Base.150c" + ex0.ToString());
            }
            //
            StreamWriter sw = File.AppendText(fn);
            sw.WriteLine(System.DateTime.Now.ToString(vfu.fullclientdateformat));
            sw.WriteLine("DO NOT DELETE THIS FILE!");
            sw.Close();
            sw.Dispose();
        }
        //Update 1.5.1
        private void Update_Base_151()
        {
            // This step writes no marker file. Whether it runs is decided only by the probe on
            // each call.
            try
            {
                // Luam in lucru baza veche...context valid ?
                try
                {
                    FbCommand cmd0 = this.vfdbcon.CreateCommand();
                    // Probing FIDELIZARE.ID tests for the whole table. Once the table exists, none
                    // of the four statements below runs again, even if the key or an index was
                    // never created.
                    cmd0.CommandText = "SELECT FIRST 1 ID FROM FIDELIZARE";
                    IDataReader dr = cmd0.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmd0.Dispose();
                }
                catch (Exception ex01)
                {
                    // ID is declared NOT NULL because the primary key added next requires it.
                    // Every other column except DATA_ADD is NOT NULL with a 0 or empty-string
                    // default, so DATA_ADD is the only column that can hold NULL.
                    string fb_comanda = "CREATE TABLE FIDELIZARE (" +
                    "ID INTEGER NOT NULL, " +
                    "CARDID VARCHAR(50) DEFAULT '' NOT NULL, " +
                    "SHOPID VARCHAR(50) DEFAULT '' NOT NULL, " +
                    "PLUCRUID VARCHAR(50) DEFAULT '' NOT NULL," +
                    "DEPID INTEGER DEFAULT 0 NOT NULL," +
                    "DEPNUME VARCHAR(100) DEFAULT '' NOT NULL," +
                    "CLIENTID INTEGER DEFAULT 0 NOT NULL, " +
                    "CLIENTNUME VARCHAR(100) DEFAULT '' NOT NULL," +
                    "PUNCTEPRIMITE NUMERIC(15, 2) DEFAULT 0 NOT NULL," +
                    "PUNCTETOTAL NUMERIC(15, 2) DEFAULT 0 NOT NULL," +
                    "NRBON VARCHAR(50) DEFAULT '' NOT NULL, " +
                    "VALOARE_BON NUMERIC(15, 2) DEFAULT 0 NOT NULL, " +
                    "ANGAJAT_ID INTEGER DEFAULT 0 NOT NULL," +
                    "ANGAJATNUME VARCHAR(100) DEFAULT '' NOT NULL, " +
                    "DATA_ADD TIMESTAMP," +
                    "NOTA VARCHAR(250) DEFAULT '' NOT NULL);";
                    FbCommand fbcmd = this.vfdbcon.CreateCommand();
                    fbcmd.CommandText = fb_comanda;
                    // The table must exist before the key and indexes can refer to it. If this
                    // statement throws, none of them run and the outer catch logs the error.
                    fbcmd.ExecuteNonQuery();
                    fbcmd.Dispose();
                    //
                    FbCommand fbcmd2 = this.vfdbcon.CreateCommand();
                    // The key is added in its own statement after creation. If it fails, the table
                    // stays without a key and both indexes are skipped. The log line that follows
                    // shows this ALTER text, not the CREATE TABLE text.
                    fb_comanda = "ALTER TABLE FIDELIZARE ADD PRIMARY KEY (ID);";
                    fbcmd2.CommandText = fb_comanda;
                    fbcmd2.ExecuteNonQuery();
                    fbcmd2.Dispose();
                    // LOG...
                    mylog.LogMessage("UPDATE Base 151  - " + fb_comanda);
                    //
                    FbCommand fbcmd3 = this.vfdbcon.CreateCommand();
                    // Index on the DATA_ADD timestamp. Each index has its own command, so a
                    // failure stops at that index while earlier log lines remain.
                    fb_comanda = "CREATE INDEX IDX_FID_DATA ON FIDELIZARE(DATA_ADD)";
                    fbcmd3.CommandText = fb_comanda;
                    fbcmd3.ExecuteNonQuery();
                    fbcmd3.Dispose();
                    // LOG...
                    mylog.LogMessage("UPDATE Base 151  - " + fb_comanda);
                    //
                    FbCommand fbcmd4 = this.vfdbcon.CreateCommand();
                    // Index on CARDID. On success the log holds one line per key or index
                    // statement and none for the CREATE TABLE itself.
                    fb_comanda = "CREATE INDEX IDX_FID_CARD ON FIDELIZARE(CARDID)";
                    fbcmd4.CommandText = fb_comanda;
                    fbcmd4.ExecuteNonQuery();
                    fbcmd4.Dispose();
                    // LOG...
                    mylog.LogMessage("UPDATE Base 151  - " + fb_comanda);
                }
            }
            catch (Exception ex0)
            {
                // Any failure from CREATE TABLE onward lands here. Later statements in the chain
                // are simply not attempted.
                mylog.LogMessage("SelfUpdate::Update_151" + ex0.ToString());
            }
        }
        //Update 1.5.2
        private void Update_Base_152()
        {
            try
            {
                // Luam in lucru baza veche...context valid ?
                try
                {
                    FbCommand cmd0 = this.vfdbcon.CreateCommand();
                    // Probing TXT_ID stands for the whole TEXTLIST table.
                    cmd0.CommandText = "SELECT FIRST 1 TXT_ID FROM TEXTLIST";
                    IDataReader dr = cmd0.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmd0.Dispose();
                }
                catch (Exception ex01)
                {
                    // TXT_ID is NOT NULL without a default, as the primary key below requires.
                    // MYTEXT is the only nullable column and holds up to 8000 characters.
                    string fb_comanda = "CREATE TABLE TEXTLIST (" +
                    "TXT_ID VARCHAR(50) NOT NULL, " +
                    "MYTEXT VARCHAR(8000), " +
                    "TXT_TIP VARCHAR(5) DEFAULT '' NOT NULL);";
                    FbCommand fbcmd = this.vfdbcon.CreateCommand();
                    fbcmd.CommandText = fb_comanda;
                    fbcmd.ExecuteNonQuery();
                    fbcmd.Dispose();
                    //
                    FbCommand fbcmd2 = this.vfdbcon.CreateCommand();
                    // The key on TXT_ID makes each text identifier unique. A second insert with
                    // the same TXT_ID is rejected once this succeeds.
                    fb_comanda = "ALTER TABLE TEXTLIST ADD PRIMARY KEY (TXT_ID);";
                    fbcmd2.CommandText = fb_comanda;
                    fbcmd2.ExecuteNonQuery();
                    fbcmd2.Dispose();
                    // LOG...
                    mylog.LogMessage("UPDATE Base 152  - " + fb_comanda);
                }
            }
            catch (Exception ex0)
            {
                // Logged and swallowed. No marker is written, so the probe alone governs reruns.
                mylog.LogMessage("SelfUpdate::Update_152" + ex0.ToString());
            }
        }
        //Update 153
        private void Update_Base_153()
        {
            try
            {
                // Luam in lucru baza veche...context valid ?
                try
                {
                    FbCommand cmd0 = this.vfdbcon.CreateCommand();
                    // Only EXCHANGE_NAME, the first of the three columns added below, is probed.
                    // Once it exists, the step counts as complete even if a later column is
                    // missing.
                    cmd0.CommandText = "SELECT FIRST 1 EXCHANGE_NAME FROM RECEPTIE_FACTURI";
                    IDataReader dr = cmd0.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmd0.Dispose();
                }
                catch (Exception ex01)
                {
                    // One command object is reused by changing CommandText between executions. If
                    // an ALTER throws, the later ALTERs and the Dispose call are skipped.
                    FbCommand fbcmd = this.vfdbcon.CreateCommand();
                    String comanda = "ALTER TABLE RECEPTIE_FACTURI ADD EXCHANGE_NAME VARCHAR(10) DEFAULT '' NOT NULL;";
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 153a - " + comanda);
                    //
                    comanda = "ALTER TABLE RECEPTIE_FACTURI ADD EXCHANGE_RATE NUMERIC(8,6) DEFAULT 0 NOT NULL ;";
                    // NUMERIC(8,6) leaves two integer digits, so the largest storable value is
                    // 99.999999. For example, 4.975300 fits and 123.5 does not.
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 153b - " + comanda);
                    //
                    comanda = "ALTER TABLE RECEPTIE_FACTURI ADD EXCHANGE_BRUT NUMERIC(15,2) DEFAULT 0 NOT NULL ;";
                    // NUMERIC(15,2) keeps 13 integer digits and 2 decimals, up to
                    // 9999999999999.99.
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 153c - " + comanda);
                    //
                    fbcmd.Dispose();
                }
            }
            catch (Exception ex0)
            {
                // The log message shows how far the step got through the a, b and c lines written
                // before the failure.
                mylog.LogMessage("SelfUpdate::Update_153" + ex0.ToString());
            }
        }
        //Update 154
        private void Update_Base_154()
        {
            try
            {
                // Luam in lucru baza veche...context valid ?
                try
                {
                    FbCommand cmd0 = this.vfdbcon.CreateCommand();
                    // Probe for POZA on DISTRIBUITORI.
                    cmd0.CommandText = "SELECT FIRST 1 POZA FROM DISTRIBUITORI";
                    IDataReader dr = cmd0.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmd0.Dispose();
                }
                catch (Exception ex01)
                {
                    // BLOB SEGMENT SIZE 20 declares a blob of the default binary subtype. The
                    // segment size is only a read-chunk hint and does not limit how much can be
                    // stored.
                    string comanda = "ALTER TABLE DISTRIBUITORI ADD POZA BLOB SEGMENT SIZE 20";
                    FbCommand fbcmd = this.vfdbcon.CreateCommand();
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    fbcmd.Dispose();
                    mylog.LogMessage("UPDATE Base 154  - " + comanda);
                }
            }
            catch (Exception ex0)
            {
                // Logged and swallowed. The probe retries the ALTER on the next call if the column
                // is still missing.
                mylog.LogMessage("SelfUpdate::Update_154" + ex0.ToString());
            }
        }
        //Update 155
        private void Update_Base_155()
        {
            try
            {
                // Luam in lucru baza veche...context valid ?
                try
                {
                    FbCommand cmd0 = this.vfdbcon.CreateCommand();
                    // Probing ID stands for the whole CENTRALA_TELEFONICA table.
                    cmd0.CommandText = "SELECT FIRST 1 ID FROM CENTRALA_TELEFONICA";
                    IDataReader dr = cmd0.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmd0.Dispose();
                }
                catch (Exception ex01)
                {
                    // DATA_ADD and DATA_CONVORBIRII are the only nullable columns. Numeric columns
                    // default to 0 and NR_TEL defaults to an empty string. The two money columns
                    // keep 2 decimals, up to 9999999999999.99.
                    string fb_comanda = "CREATE TABLE CENTRALA_TELEFONICA (ID INTEGER NOT NULL," +
                    "DATA_ADD TIMESTAMP," +
                    "DATA_CONVORBIRII TIMESTAMP," +
                    "ID_CENTRALA INTEGER DEFAULT 0 NOT NULL," +
                    "LINIE_INT INTEGER DEFAULT 0 NOT NULL," +
                    "LINIE_EXT INTEGER DEFAULT 0 NOT NULL," +
                    "NR_TEL VARCHAR(50) DEFAULT '' NOT NULL," +
                    "SECUNDE INTEGER DEFAULT 0 NOT NULL, " +
                    "VALOARE_MINUT_CU_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL," +
                    "VALOARE_CONVORBIRE_CU_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL," +
                    "NRBF INTEGER DEFAULT 0 NOT NULL);";
                    FbCommand fbcmd = this.vfdbcon.CreateCommand();
                    fbcmd.CommandText = fb_comanda;
                    fbcmd.ExecuteNonQuery();
                    fbcmd.Dispose();
                    //
                    FbCommand fbcmd2 = this.vfdbcon.CreateCommand();
                    // Adds the key separately after creation. If this fails, the table exists
                    // without a key and the probe will not run the step again.
                    fbcmd2.CommandText = "ALTER TABLE CENTRALA_TELEFONICA ADD PRIMARY KEY (ID);";
                    fbcmd2.ExecuteNonQuery();
                    fbcmd2.Dispose();
                    // 
                    mylog.LogMessage("SelfUpdate::Update_155 " + fb_comanda);
                }
            }
            catch (Exception ex0)
            {
                // Also reached when the CREATE TABLE text itself is rejected. In that case nothing
                // was created and the next call retries.
                mylog.LogMessage("SelfUpdate::Update_155" + ex0.ToString());
            }
        }
        //Update 156
        private void Update_Base_156()
        {
            try
            {
                // Luam in lucru baza veche...context valid ?
                try
                {
                    FbCommand cmd0 = this.vfdbcon.CreateCommand();
                    // The probe checks IMPOZIT_VAL, the third of the eight columns added below. A
                    // run that stops before IMPOZIT_VAL is added starts again from NR_ADEV on the
                    // next call, and one that gets past it is not rerun.
                    cmd0.CommandText = "SELECT FIRST 1 IMPOZIT_VAL FROM DISPOZITIE";
                    IDataReader dr = cmd0.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmd0.Dispose();
                }
                catch (Exception ex01)
                {
                    // Each ALTER runs and is logged in turn on one reused command. The letters a
                    // to h in the log lines mark how far the step got.
                    FbCommand fbcmd = this.vfdbcon.CreateCommand();
                    String comanda = "ALTER TABLE DISPOZITIE ADD NR_ADEV VARCHAR(100) DEFAULT '' NOT NULL ;";
                    fbcmd.CommandText = comanda;
                    // An exception from any of these ALTERs jumps straight to the outer catch,
                    // skipping the remaining columns and the Dispose call.
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 156a  - " + comanda);
                    //
                    comanda = "ALTER TABLE DISPOZITIE ADD TOTAL_FARA_IMPOZIT NUMERIC(15,2) DEFAULT 0 NOT NULL ;";
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 156b  - " + comanda);
                    //
                    comanda = "ALTER TABLE DISPOZITIE ADD IMPOZIT_VAL NUMERIC(15,2) DEFAULT 0 NOT NULL ;";
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 156c  - " + comanda);
                    //
                    comanda = "ALTER TABLE DISPOZITIE ADD IMPOZIT_SUT NUMERIC(3,2) DEFAULT 0 NOT NULL ;";
                    // NUMERIC(3,2) keeps one integer digit, so IMPOZIT_SUT ranges up to 9.99. For
                    // example, 0.16 fits and 16 does not.
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 156d  - " + comanda);
                    //
                    comanda = "ALTER TABLE DISPOZITIE ADD NR_MASINA VARCHAR(100) DEFAULT '' NOT NULL ;";
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 156e  - " + comanda);
                    //
                    comanda = "ALTER TABLE DISPOZITIE ADD FONDMEDIU_VAL NUMERIC(15,2) DEFAULT 0 NOT NULL ;";
                    // Same two-decimal money range as TOTAL_FARA_IMPOZIT and IMPOZIT_VAL, up to
                    // 9999999999999.99.
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 156f  - " + comanda);
                    //
                    comanda = "ALTER TABLE DISPOZITIE ADD FONDMEDIU_SUT NUMERIC(3,2) DEFAULT 0 NOT NULL ;";
                    // Same NUMERIC(3,2) limit as IMPOZIT_SUT: at most 9.99.
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 156g  - " + comanda);
                    //
                    comanda = "ALTER TABLE DISPOZITIE ADD CLIENT_ID INTEGER DEFAULT 0 NOT NULL ;";
                    fbcmd.CommandText = comanda;
                    // Last column added. Only after this does the log show the h line.
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 156h  - " + comanda);
                    //
                    fbcmd.Dispose();
                }
            }
            catch (Exception ex0)
            {
                // Logged and swallowed, with no marker written.
                mylog.LogMessage("SelfUpdate::Update_156" + ex0.ToString());
            }
        }
        //Update 157 - distributiori
        private void Update_Base_157()
        {
            try
            {
                // Luam in lucru baza veche...context valid ?
                try
                {
                    FbCommand cmd0 = this.vfdbcon.CreateCommand();
                    // REPREZENTANT is the first of the six columns added below, and its presence
                    // alone marks the step as done.
                    cmd0.CommandText = "SELECT FIRST 1 REPREZENTANT FROM DISTRIBUITORI";
                    IDataReader dr = cmd0.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmd0.Dispose();
                }
                catch (Exception ex01)
                {
                    FbCommand fbcmd = this.vfdbcon.CreateCommand();
                    // The leading space in each statement is ignored by the SQL parser. Each text
                    // column gets an empty-string default so it stays NOT NULL for later inserts.
                    String comanda = " ALTER TABLE DISTRIBUITORI ADD REPREZENTANT VARCHAR(200) DEFAULT '' NOT NULL";
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base157a " + comanda);
                    //
                    comanda = " ALTER TABLE DISTRIBUITORI ADD REPREZENTANT_BULSER VARCHAR(10) DEFAULT '' NOT NULL";
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base157b " + comanda);
                    //
                    comanda = " ALTER TABLE DISTRIBUITORI ADD REPREZENTANT_BULNR VARCHAR(20) DEFAULT '' NOT NULL";
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base157c " + comanda);
                    //
                    comanda = " ALTER TABLE DISTRIBUITORI ADD MOBIL VARCHAR(150) DEFAULT '' NOT NULL";
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base157d " + comanda);
                    //
                    comanda = " ALTER TABLE DISTRIBUITORI ADD SUCURSALA_BANCA VARCHAR(150) DEFAULT '' NOT NULL";
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base157e " + comanda);
                    //
                    comanda = " ALTER TABLE DISTRIBUITORI ADD ADRESA_CORESPONDENTA VARCHAR(1000) DEFAULT '' NOT NULL";
                    // VARCHAR(1000) is the widest of the six text columns added here.
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base157f " + comanda);
                    //
                    // Adaugarea campului pentru reprezentant - distribuitori
                    fbcmd.Dispose();
                }
            }
            catch (Exception ex0)
            {
                // A failure here leaves the columns added before it in place. The remaining
                // columns are not attempted.
                mylog.LogMessage("SelfUpdate::base 157 " + ex0.ToString());
            }
        }
        //Update 158 - tipuri documente - machete 
        private void Update_Base_158()
        {
            try
            {
                // Luam in lucru baza veche...context valid ?
                try
                {
                    FbCommand cmd0 = this.vfdbcon.CreateCommand();
                    // Probe for SRC on DOCS_TIP.
                    cmd0.CommandText = "SELECT FIRST 1 SRC FROM DOCS_TIP";
                    IDataReader dr = cmd0.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmd0.Dispose();
                }
                catch (Exception ex01)
                {
                    FbCommand fbcmd = this.vfdbcon.CreateCommand();
                    // BLOB SUB_TYPE 1 is a text blob, so SRC holds character data without the
                    // length limit of a VARCHAR.
                    String comanda = "ALTER TABLE DOCS_TIP ADD SRC BLOB SUB_TYPE 1;";
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base158 " + comanda);
                    // Adaugarea campului pentru full rtf - machete...
                    fbcmd.Dispose();
                }
            }
            catch (Exception ex0)
            {
                // Logged and swallowed. The probe decides on the next call whether to try again.
                mylog.LogMessage("SelfUpdate::base 158 " + ex0.ToString());
            }
        }
        //Update 159 - pentru discount la receptie - pt. suplimentar pret
        private void Update_Base_159()
        {
            try
            {
                // Luam in lucru baza veche...context valid ?
                try
                {
                    FbCommand cmd0 = this.vfdbcon.CreateCommand();
                    // DISCOUNT_VAL, the first of the two columns added below, is the only one
                    // probed.
                    cmd0.CommandText = "SELECT FIRST 1 DISCOUNT_VAL FROM RECEPTIE_FACTURI";
                    IDataReader dr = cmd0.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmd0.Dispose();
                }
                catch (Exception ex01)
                {
                    FbCommand fbcmd = this.vfdbcon.CreateCommand();
                    // NUMERIC(10,2) holds values up to 99999999.99.
                    String comanda = "ALTER TABLE RECEPTIE_FACTURI ADD DISCOUNT_VAL NUMERIC(10,2) DEFAULT 0 NOT NULL;";
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base159a " + comanda);
                    //
                    comanda = "ALTER TABLE RECEPTIE_FACTURI ADD DISCOUNT_SUT NUMERIC(8,4) DEFAULT 0 NOT NULL;";
                    // NUMERIC(8,4) holds values up to 9999.9999. For example, 12.5 is stored as
                    // 12.5000.
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base159b " + comanda);
                    //
                    fbcmd.Dispose();
                }
            }
            catch (Exception ex0)
            {
                // If the second ALTER fails, DISCOUNT_VAL stays in place and the probe treats the
                // step as done.
                mylog.LogMessage("SelfUpdate::base 159 " + ex0.ToString());
            }
        }
        //Update 160 - cont - grup produse
        private void Update_Base_160()
        {
            try
            {
                // Luam in lucru baza veche...context valid ?
                try
                {
                    FbCommand cmd0 = this.vfdbcon.CreateCommand();
                    // Probe for CONT on GRUP_PRODUSE.
                    cmd0.CommandText = "SELECT FIRST 1 CONT FROM GRUP_PRODUSE";
                    IDataReader dr = cmd0.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmd0.Dispose();
                }
                catch (Exception ex01)
                {
                    // Typed as the ADO.NET IDbCommand interface, and only its members are used
                    // here.
                    IDbCommand fbcmd = this.vfdbcon.CreateCommand();
                    // Rows inserted without CONT get the string '1'. This is the only non-empty
                    // string default in these steps.
                    String comanda = "ALTER TABLE GRUP_PRODUSE ADD CONT VARCHAR(10) DEFAULT '1' NOT NULL;";
                    fbcmd.CommandText = comanda;
                    fbcmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE base160 " + comanda);
                }
            }
            catch (Exception ex0)
            {
                // Logged and swallowed, like the other steps.
                mylog.LogMessage("SelfUpdate::base 160 " + ex0.ToString());
            }
        }
        //Update 161
        private void Update_Base_161()
        {
            try
            {
                // Luam in lucru baza veche...context valid ?
                try
                {
                    FbCommand cmd0 = this.vfdbcon.CreateCommand();
                    // Probing ID stands for the whole DISPOZITIE_PROD table.
                    cmd0.CommandText = "SELECT FIRST 1 ID FROM DISPOZITIE_PROD";
                    IDataReader dr = cmd0.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    cmd0.Dispose();
                }
                catch (Exception ex01)
                {
                    // Apart from ID and DISP_ID, every column is nullable and has no default.
                    // PRODID and PRODUS use the WIN1251 character set and collation rather than
                    // the database default. CANT keeps 3 decimals, VALOARE and TOTAL keep 2.
                    string fb_comanda = "CREATE TABLE DISPOZITIE_PROD (ID INTEGER NOT NULL," +
                    "DISP_ID INTEGER NOT NULL," +
                    "PRODID VARCHAR(50) CHARACTER SET WIN1251 COLLATE WIN1251," +
                    "PRODUS VARCHAR(250) CHARACTER SET WIN1251 COLLATE WIN1251," +
                    "CANT NUMERIC(15, 3)," +
                    "VALOARE NUMERIC(15, 2)," +
                    "TOTAL NUMERIC(15, 2));";
                    FbCommand fbcmd = this.vfdbcon.CreateCommand();
                    fbcmd.CommandText = fb_comanda;
                    fbcmd.ExecuteNonQuery();
                    fbcmd.Dispose();
                    //
                    FbCommand fbcmd2 = this.vfdbcon.CreateCommand();
                    // The key on ID is added after the table exists. The log line below then
                    // records the CREATE TABLE text.
                    fbcmd2.CommandText = "ALTER TABLE DISPOZITIE_PROD ADD PRIMARY KEY (ID);";
                    fbcmd2.ExecuteNonQuery();
                    fbcmd2.Dispose();
                    // 
                    mylog.LogMessage("UPDATE Base 161  - " + fb_comanda);
                }
            }
            catch (Exception ex0)
            {
                // A failure in CREATE TABLE leaves nothing behind, so the next call retries.
                mylog.LogMessage("SelfUpdate::Update_161" + ex0.ToString());
            }
        }
        //
        private void Update_FF_2()
        {
            try
            {
                // The marker file gates the whole step: once it exists, the method does nothing.
                // It is written only at the end, after the generator value has been set.
                string fn = vfu.root_path + "/update_ff_2.log";
                if (!System.IO.File.Exists(fn))
                {
                    FbCommand fbcmdx = this.vfdbcon.CreateCommand();
                    // MAX(ID) returns one row even for an empty table, holding NULL in that case.
                    // The IsDBNull check below then leaves mx at 0.
                    fbcmdx.CommandText = "SELECT max(ID) FROM BON_FISCAL_PROD";
                    IDataReader dr = fbcmdx.ExecuteReader(CommandBehavior.SingleRow);
                    int mx = 0;
                    // Read returning false or a NULL maximum both keep mx = 0.
                    if (dr.Read() && !dr.IsDBNull(0))
                    {
                        mx = dr.GetInt32(0);
                    }
                    dr.Close();
                    dr.Dispose();
                    fbcmdx.Dispose();
                    //
                    string comanda = "";
                    // A failure to create the generator is logged as already done and does not
                    // stop the step. The value is still set below.
                    try
                    {
                        comanda = "CREATE GENERATOR gen_bfprod_id";
                        FbCommand fbcmd = this.vfdbcon.CreateCommand();
                        fbcmd.CommandText = comanda;
                        fbcmd.ExecuteNonQuery();
                        mylog.LogMessage("UPDATE Base FF2 - " + comanda);
                        fbcmd.Dispose();
                    }
                    catch (Exception ex01)
                    {
                        mylog.LogMessage("SelfUpdate::FF_2(ALREADY DONE)" + ex01.ToString());
                    }
                    //
                    comanda = "SET GENERATOR gen_bfprod_id TO " + mx;
                    // Setting the generator to the current maximum makes the next generated value
                    // one higher. With the default increment of 1, max(ID) = 57 gives 58 for the
                    // next insert, and an empty table gives 1. This statement is not wrapped like
                    // the create steps, so a failure goes to the outer catch, no marker is
                    // written, and the whole step runs again on the next call.
                    FbCommand fbcmd2 = this.vfdbcon.CreateCommand();
                    fbcmd2.CommandText = comanda;
                    fbcmd2.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base FF2 - " + comanda);
                    fbcmd2.Dispose();
                    //
                    try
                    {
                        // The trigger fills ID only when an insert leaves it NULL, so inserts that
                        // supply their own ID keep it. A failure to create it is logged and
                        // ignored, like the generator.
                        comanda = "CREATE TRIGGER BFPRODID FOR BON_FISCAL_PROD ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_bfprod_id; END";
                        FbCommand fbcmd3 = this.vfdbcon.CreateCommand();
                        fbcmd3.CommandText = comanda;
                        fbcmd3.ExecuteNonQuery();
                        mylog.LogMessage("UPDATE Base FF2 - " + comanda);
                        fbcmd3.Dispose();
                    }
                    catch (Exception ex02)
                    {
                        mylog.LogMessage("SelfUpdate::FF_2(ALREADY DONE)" + ex02.ToString());
                    }
                    //
                    StreamWriter sw = File.AppendText(fn);
                    // Reached only after SET GENERATOR succeeded, so the marker records that the
                    // generator is aligned with the table.
                    sw.WriteLine(System.DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();
                    // comanda still holds the last statement tried, the CREATE TRIGGER text, when
                    // it is appended here.
                    mylog.LogMessage("UPDATE Base - FF2" + comanda);
                }
            }
            catch (Exception ex0)
            {
                // Errors from the MAX query, SET GENERATOR or the marker write end up here. The
                // marker is not written, so the step repeats on the next call.
                mylog.LogMessage("SelfUpdate::FF_2" + ex0.ToString());
            }
        }
        //
        private bool CheckCapture(int capNr)
        {
            // Defaults to false, so an exception before the file check also yields false.
            bool rez = false;
            try
            {
                // One marker per number, for example capNr 3 gives root_path +
                // "/update_cap_3.log".
                string fn = vfu.root_path + "/update_cap_" + capNr + ".log";
                //
                if (!File.Exists(fn))
                {
                    // Set before the file is written. The first call for a number returns true,
                    // and later calls find the file and return false. If writing the marker
                    // throws, the result is still true, and without the file the next call returns
                    // true again.
                    rez = true;
                    StreamWriter sw = File.AppendText(fn);
                    sw.WriteLine(System.DateTime.Now.ToString(this.vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();
                    mylog.LogMessage("UPDATE Base - CheckCapture - " + capNr);
                }
            }
            catch (Exception ex0)
            {
                // Logged only. The value of rez at the point of failure is returned.
                mylog.LogMessage("SelfUpdate::CheckCapture" + ex0.ToString());
            }
            // The marker is written before the caller does any work, so a failure in that work
            // does not make a later call return true.
            return rez;
        }
    }
}
