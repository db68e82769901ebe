/*
 * Brings an existing Firebird database up to schema levels 82 through 94, with one private method
 * per step, all sharing the form's vfdbcon connection and logging through mylog. Most steps probe
 * for a table or column with a small SELECT. Only when that SELECT throws do they run the CREATE
 * TABLE, ALTER TABLE or CREATE INDEX statements that add it, logging each statement after it
 * succeeds. Steps 84 and 87 are data passes instead: they copy or recompute reception rows, then
 * write a flag file under vfu.root_path and skip themselves while that file exists. Every step
 * catches and logs its own errors, so the caller never sees an exception, and Update_Base_82 has
 * to run before Update_Base_84, which inserts into the table it creates.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using System.IO;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using System.Net.Http;

namespace ObneTra
{
    public partial class SelfUpdateWin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Creates RECEPTIE_FACTURI with the same twelve columns that Update_Base_84 later reads
        /// from RECEPTIE and copies here. Once the table exists the probe succeeds and nothing else
        /// runs, so calling the method again leaves the database as it is.
        /// </summary>
        private void Update_Base_82()
        {
            // The outer try catches whatever the DDL inside the inner catch throws and only logs
            // it. A failed step therefore returns normally and is attempted again on the next
            // call.
            try
            {
                try
                {
                    // The probe only has to prepare and run. Any exception, including a missing
                    // table, sends control to the catch, which treats it as "table absent". An
                    // error with another cause, such as a broken connection, also lands there, and
                    // the CREATE is attempted anyway, with its own error going to the outer catch.
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT ID FROM RECEPTIE_FACTURI";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex2)
                {
                    // The table and its primary key are two statements on one command, run in
                    // order. If CREATE succeeds but the key fails, the next probe finds the table,
                    // so the key statement is not run again by this method.
                    FbCommand fb_cmd = vfdbcon.CreateCommand();
                    string q_line2 = "CREATE TABLE RECEPTIE_FACTURI (  ID INTEGER NOT NULL,NR_DOCUMENT VARCHAR(20) CHARACTER SET WIN1251 COLLATE WIN1251,NR_FACTURA VARCHAR(20) CHARACTER SET WIN1251 COLLATE WIN1251,DATA_ADD TIMESTAMP,FURNIZOR INTEGER,ANGAJAT INTEGER NOT NULL,TOTAL_CU_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,ACHITAT VARCHAR(40) CHARACTER SET WIN1251 DEFAULT 'NO' NOT NULL COLLATE WIN1251,TVA_DEDUCTIBIL NUMERIC(15, 2) DEFAULT 0 NOT NULL,ADAOS_COM NUMERIC(15, 2) DEFAULT 0 NOT NULL,TVA_NEEXIGIBIL NUMERIC(15, 2) DEFAULT 0 NOT NULL,VAL_AMANUNT NUMERIC(15, 2) DEFAULT 0 NOT NULL);";
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    // Each log line is written after its ExecuteNonQuery returns, so a logged
                    // statement is one that completed.
                    mylog.LogMessage("UPDATE Base82 - " + q_line2);
                    q_line2 = "ALTER TABLE RECEPTIE_FACTURI ADD PRIMARY KEY (ID);";
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base82 - " + q_line2);
                    fb_cmd.Dispose();
                }
            }
            catch (Exception ex3)
            {
                this.mylog.LogMessage("SelfUpdate::Base82" + ex3.ToString());
            }
        }
        /// <summary>
        /// Creates CURS_BNR, which holds a four-decimal CURS value per three-character VALUTA and
        /// DATA_ADD timestamp, plus separate indexes on VALUTA and DATA_ADD. The probe selects
        /// DATA_ADD, so a CURS_BNR table lacking that column is treated as absent too.
        /// </summary>
        private void Update_Base_83()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT DATA_ADD FROM CURS_BNR";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex4)
                {
                    FbCommand fb_cmd = vfdbcon.CreateCommand();
                    // Each statement below runs in order on the same command. The first one that
                    // throws stops the rest, and the outer catch logs it. Statements that already
                    // succeeded stay applied. The key on ID comes last: the callers store rates
                    // without an ID (VFUtils.PartnersEmployees.cs), so the table has none and the key fails.
                    string q_line2 = "CREATE TABLE CURS_BNR (DATA_ADD TIMESTAMP,VALUTA VARCHAR(3),CURS NUMERIC(12, 4) DEFAULT 0 NOT NULL);";
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base83 - " + q_line2);
                    // Firebird index names are unique across the whole database, so IDX_VALUTA and
                    // IDX_DATA cannot be reused by another table's index.
                    q_line2 = "CREATE INDEX IDX_VALUTA ON CURS_BNR(VALUTA)";
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base83 - " + q_line2);
                    q_line2 = "CREATE INDEX IDX_DATA ON CURS_BNR(DATA_ADD)";
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base83 - " + q_line2);
                    q_line2 = "ALTER TABLE CURS_BNR ADD PRIMARY KEY (ID);";
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base83 - " + q_line2);
                    fb_cmd.Dispose();
                }
            }
            catch (Exception ex5)
            {
                this.mylog.LogMessage("SelfUpdate::Base82" + ex5.ToString());
            }
        }
        /// <summary>
        /// One-time copy of every RECEPTIE row into RECEPTIE_FACTURI, guarded by a flag file rather
        /// than a schema probe. After step 82 the target table exists either way, so only the file
        /// records whether the copy already ran.
        /// </summary>
        private void Update_Base_84()
        {
            try
            {
                // The flag name is joined to vfu.root_path with a forward slash, which the Windows
                // file APIs accept as a separator. Deleting this file makes the next call repeat
                // the whole copy.
                string flag_path = this.vfu.root_path + "/update_q_1084_x.log";
                if (!File.Exists(flag_path))
                {
                    IDbCommand fb_cmd = this.vfdbcon.CreateCommand();
                    // The column order here fixes the ordinals 0 to 11 read in the loop, so adding
                    // or moving a column means changing every GetX index below. ORDER BY DATA_ADD
                    // makes the new IDs follow reception dates: the earliest reception gets the
                    // lowest new ID.
                    string q_line = "SELECT ID,NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,ANGAJAT,TOTAL_CU_TVA,ACHITAT,TVA_DEDUCTIBIL,ADAOS_COM,TVA_NEEXIGIBIL,VAL_AMANUNT FROM RECEPTIE";
                    q_line += " ORDER BY DATA_ADD";
                    fb_cmd.CommandText = q_line;
                    IDataReader dr_nir = fb_cmd.ExecuteReader();
                    while (dr_nir.Read())
                    {
                        // The source ID is not carried over. Each copy gets a fresh ID from
                        // RECEPTIE_FACTURI further down.
                        if (!dr_nir.IsDBNull(0))
                        {
                            dr_nir.GetInt32(0);
                        }
                        string nir_nr = "";
                        if (!dr_nir.IsDBNull(1))
                        {
                            nir_nr = dr_nir.GetString(1);
                        }
                        string nir_nr_factura = "";
                        if (!dr_nir.IsDBNull(2))
                        {
                            nir_nr_factura = dr_nir.GetString(2);
                        }
                        // Null columns fall back to fixed values before the insert: a null
                        // DATA_ADD becomes the current time, null partner or employee IDs become
                        // -1, null amounts become 0, and a null ACHITAT becomes "NEACHITAT". These
                        // values are then written into the copy.
                        DateTime nir_data_add = DateTime.Now;
                        if (!dr_nir.IsDBNull(3))
                        {
                            nir_data_add = dr_nir.GetDateTime(3);
                        }
                        int nir_furnizor = -1;
                        if (!dr_nir.IsDBNull(4))
                        {
                            nir_furnizor = dr_nir.GetInt32(4);
                        }
                        int nir_angajat = -1;
                        if (!dr_nir.IsDBNull(5))
                        {
                            nir_angajat = dr_nir.GetInt32(5);
                        }
                        decimal nir_total_fara_tva = 0m;
                        if (!dr_nir.IsDBNull(6))
                        {
                            nir_total_fara_tva = dr_nir.GetDecimal(6);
                        }
                        string nir_achitat = "NEACHITAT";
                        if (!dr_nir.IsDBNull(7))
                        {
                            nir_achitat = dr_nir.GetString(7);
                        }
                        decimal nir_tva_deductibil = 0m;
                        if (!dr_nir.IsDBNull(8))
                        {
                            nir_tva_deductibil = dr_nir.GetDecimal(8);
                        }
                        decimal nir_adaos_com = 0m;
                        if (!dr_nir.IsDBNull(9))
                        {
                            nir_adaos_com = dr_nir.GetDecimal(9);
                        }
                        decimal nir_tva_exigibil = 0m;
                        if (!dr_nir.IsDBNull(10))
                        {
                            nir_tva_exigibil = dr_nir.GetDecimal(10);
                        }
                        decimal nir_val_amanunt = 0m;
                        if (!dr_nir.IsDBNull(11))
                        {
                            nir_val_amanunt = dr_nir.GetDecimal(11);
                        }
                        // The row is copied only when vfu.EsteFacturaReceptionata returns 0 for
                        // this invoice number and partner. Any other result skips the insert and
                        // logs a rejected duplicate, naming the invoice number and the partner
                        // name from vfu.GetNumeDistribuitor.
                        if (this.vfu.EsteFacturaReceptionata(nir_nr_factura, nir_furnizor) == 0)
                        {
                            // The next ID is max(ID)+1, read again before every insert, so rows
                            // added earlier in this loop are counted. An empty table gives a null
                            // max, which leaves 0 and becomes 1. With a current max of 41 the row
                            // gets 42.
                            FbCommand fbc2 = this.vfdbcon.CreateCommand();
                            fbc2.CommandText = "SELECT max(ID) FROM RECEPTIE_FACTURI";
                            FbDataReader dr = fbc2.ExecuteReader(CommandBehavior.SingleRow);
                            int new_nir_id = 0;
                            if (dr.Read() && !dr.IsDBNull(0))
                            {
                                new_nir_id = dr.GetInt32(0);
                            }
                            new_nir_id++;
                            dr.Close();
                            dr.Dispose();
                            fbc2.Dispose();
                            fbc2 = this.vfdbcon.CreateCommand();
                            // NR_DOCUMENT, NR_FACTURA and ACHITAT go in as parameters. The ID,
                            // partner, employee and amounts are concatenated as text through their
                            // ToString. The date is formatted with vfu.dbdateformat and wrapped in
                            // single quotes as a literal.
                            fbc2.CommandText = string.Concat(new object[]
							{
								"INSERT INTO RECEPTIE_FACTURI(ID,NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,ANGAJAT,TOTAL_CU_TVA,ACHITAT,TVA_DEDUCTIBIL,ADAOS_COM,TVA_NEEXIGIBIL,VAL_AMANUNT) VALUES (",
								new_nir_id,
								",@nr_document,@nr_factura,'",
								nir_data_add.ToString(this.vfu.dbdateformat),
								"',",
								nir_furnizor,
								",",
								nir_angajat,
								",",
								nir_total_fara_tva,
								",@achitat,",
								nir_tva_deductibil,
								",",
								nir_adaos_com,
								",",
								nir_tva_exigibil,
								",",
								nir_val_amanunt,
								")"
							});
                            fbc2.Parameters.AddWithValue("@nr_document", nir_nr);
                            fbc2.Parameters.AddWithValue("@nr_factura", nir_nr_factura);
                            fbc2.Parameters.AddWithValue("@achitat", nir_achitat);
                            fbc2.ExecuteNonQuery();
                            fbc2.Dispose();
                            this.mylog.LogMessage("UPDATE Base - 84 :: IMPORT NIR:" + nir_nr);
                        }
                        else
                        {
                            this.mylog.LogMessage("UPDATE Base - 84 :: !!!ERROR!!! REJECT DUPLICATE NIR: FACT" + nir_nr_factura + this.vfu.GetNumeDistribuitor(nir_furnizor));
                        }
                    }
                    // The flag is written only after the loop has run through every row without an
                    // exception. If an insert throws, the outer catch logs it, no flag is written,
                    // and the next call starts again from the first RECEPTIE row, with the per-row
                    // duplicate check deciding what gets inserted a second time.
                    dr_nir.Close();
                    dr_nir.Dispose();
                    fb_cmd.Dispose();
                    // File.AppendText creates the file when it is missing. The timestamp and
                    // warning line are informational only, because the guard above tests only
                    // whether the file exists.
                    StreamWriter flag_writer = File.AppendText(flag_path);
                    flag_writer.WriteLine(System.DateTime.Now.ToString(this.vfu.fullclientdateformat));
                    flag_writer.WriteLine("DO NOT DELETE THIS FILE!");
                    flag_writer.Close();
                    flag_writer.Dispose();
                    this.mylog.LogMessage("UPDATE Base - 84 DONE");
                }
            }
            catch (Exception ex6)
            {
                this.mylog.LogMessage("SelfUpdate::Base84" + ex6.ToString());
            }
        }
        /// <summary>
        /// Adds TEL to ANGAJAT as VARCHAR(80) with an empty-string default. The probe selects the
        /// column itself, so an existing ANGAJAT table without TEL takes the ALTER path.
        /// </summary>
        private void Update_Base_85()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT TEL FROM ANGAJAT";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex7)
                {
                    FbCommand fb_cmd = vfdbcon.CreateCommand();
                    string q_line2 = "ALTER TABLE ANGAJAT ADD TEL VARCHAR(80) DEFAULT '' NOT NULL;";
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base85 - " + q_line2);
                    fb_cmd.Dispose();
                }
            }
            catch (Exception ex7b)
            {
                this.mylog.LogMessage("SelfUpdate::Base85" + ex7b.ToString());
            }
        }
        /// <summary>
        /// Adds ADRESA to ANGAJAT as VARCHAR(250) with an empty-string default, using the same
        /// probe-then-ALTER pattern as step 85.
        /// </summary>
        private void Update_Base_86()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT ADRESA FROM ANGAJAT";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex8)
                {
                    FbCommand fb_cmd = vfdbcon.CreateCommand();
                    string q_line2 = "ALTER TABLE ANGAJAT ADD ADRESA VARCHAR(250) DEFAULT '' NOT NULL;";
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base86 - " + q_line2);
                    fb_cmd.Dispose();
                }
            }
            catch (Exception ex8b)
            {
                this.mylog.LogMessage("SelfUpdate::Base86" + ex8b.ToString());
            }
        }
        /// <summary>
        /// Recomputes the summary columns of every RECEPTIE row from its RECEPTIE_PROD lines,
        /// guarded by its own flag file in the same way as step 84. Each line's unit value and VAT
        /// percent come from the line itself, while its gross and retail prices are looked up
        /// through vfu by PROD_ID.
        /// </summary>
        private void Update_Base_87()
        {
            try
            {
                string flag_path = vfu.root_path + "/update_q_1087_EEX.log";
                if (!File.Exists(flag_path))
                {
                    IDbCommand fb_cmd = vfdbcon.CreateCommand();
                    fb_cmd.CommandText = "SELECT ID FROM RECEPTIE";
                    IDataReader dr_nir = fb_cmd.ExecuteReader();
                    while (dr_nir.Read())
                    {
                        // The accumulators are reset for each reception. A reception with no
                        // product lines gets all four columns set to 0.
                        decimal tva_deductibil = 0;
                        decimal adaos_com = 0;
                        decimal val_amanunt = 0;
                        decimal tva_neex = 0;
                        decimal total_fara_tva = 0;
                        int nirid = dr_nir.GetInt32(0);
                        IDbCommand fbc2 = vfdbcon.CreateCommand();
                        // A second reader is opened on the same connection while dr_nir is still
                        // open. nirid comes from GetInt32, so the concatenated filter is a plain
                        // integer.
                        fbc2.CommandText = "SELECT PROD_ID,CANTITATEA,VALOARE_BUC,PROC_TVA FROM RECEPTIE_PROD WHERE REC_ID=" + nirid;
                        IDataReader dr_prod = fbc2.ExecuteReader();
                        while (dr_prod.Read())
                        {
                            // These four columns are read without IsDBNull checks. A null in any
                            // of them throws, the outer catch logs it, and no flag is written, so
                            // the whole pass repeats on the next call and rewrites receptions that
                            // were already updated.
                            string prod_id = dr_prod.GetString(0);
                            decimal prod_cant = dr_prod.GetDecimal(1);
                            decimal prod_val = dr_prod.GetDecimal(2);
                            decimal prod_tva = 0;
                            prod_tva = dr_prod.GetDecimal(3);
                            // Worked example for one line with quantity 3, VALOARE_BUC 10 and a
                            // GetPretProdus price of 15: val_amanunt grows by 45 and adaos_com by
                            // (15-10)*3 = 15. tva_deductibil adds the per-unit VAT from
                            // CALC_GetTvaValueProd times the quantity. tva_neex takes
                            // CALC_GetTvaValueFromBrut of the whole line's gross total, so it is
                            // not multiplied by the quantity again.
                            decimal l_tva = vfu.CALC_GetTvaValueProd(prod_val, prod_tva);
                            tva_deductibil += l_tva * prod_cant;
                            decimal l_tot = vfu.GetPretBrutProdus(prod_id) * prod_cant;
                            total_fara_tva += l_tot;
                            decimal l_val_a = vfu.GetPretProdus(prod_id);
                            val_amanunt += l_val_a * prod_cant;
                            decimal l_adaos = (l_val_a - prod_val) * prod_cant;
                            adaos_com += l_adaos;
                            decimal l_tvaneex = vfu.CALC_GetTvaValueFromBrut(l_tot, prod_tva);
                            tva_neex += l_tvaneex;
                        }
                        dr_prod.Close();
                        dr_prod.Dispose();
                        // Each sum is rounded to two decimals with MidpointRounding.AwayFromZero,
                        // so 12.345 becomes 12.35 and -12.345 becomes -12.35, where the default
                        // banker's rounding would give 12.34. fbc2 is reused for this UPDATE only
                        // after its product reader has been closed and disposed.
                        fbc2.CommandText = "UPDATE RECEPTIE SET TVA_DEDUCTIBIL = " + Math.Round(tva_deductibil, 2, MidpointRounding.AwayFromZero) + ", ADAOS_COM=" + Math.Round(adaos_com, 2, MidpointRounding.AwayFromZero) + ", TVA_NEEXIGIBIL=" + Math.Round(tva_neex, 2, MidpointRounding.AwayFromZero) + ", VAL_AMANUNT=" + Math.Round(total_fara_tva, 2, MidpointRounding.AwayFromZero) + " WHERE ID=" + nirid;
                        fbc2.ExecuteNonQuery();
                        fbc2.Dispose();
                    }
                    dr_nir.Close();
                    dr_nir.Dispose();
                    fb_cmd.Dispose();
                    // The flag is written once every reception has been updated. From then on the
                    // File.Exists guard skips the whole recalculation.
                    StreamWriter flag_writer = File.AppendText(flag_path);
                    flag_writer.WriteLine(System.DateTime.Now.ToString(vfu.fullclientdateformat));
                    flag_writer.WriteLine("DO NOT DELETE THIS FILE!");
                    flag_writer.Close();
                    flag_writer.Dispose();
                    mylog.LogMessage("UPDATE Base - 87");
                }
            }
            catch (Exception ex11)
            {
                this.mylog.LogMessage("SelfUpdate::Base87" + ex11.ToString());
            }
        }
        /// <summary>
        /// Adds DESCRIERE to PRODUSE as VARCHAR(300) with an empty-string default. The log line
        /// follows the ALTER, so it appears only when the column was actually added.
        /// </summary>
        private void Update_Base_88()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT DESCRIERE FROM PRODUSE";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex12)
                {
                    string q_line2 = "ALTER TABLE PRODUSE ADD DESCRIERE VARCHAR(300) DEFAULT '' NOT NULL;";
                    FbCommand fb_cmd2 = vfdbcon.CreateCommand();
                    fb_cmd2.CommandText = q_line2;
                    fb_cmd2.ExecuteNonQuery();
                    fb_cmd2.Dispose();
                    mylog.LogMessage("UPDATE Base 88 - " + q_line2);
                }
            }
            catch (Exception ex12b)
            {
                this.mylog.LogMessage("SelfUpdate::Base 88" + ex12b.ToString());
            }
        }
        /// <summary>
        /// Creates PRODUSE_TEXT with a primary key on PROD_ID, so each product has at most one text
        /// row of up to 5000 characters.
        /// </summary>
        private void Update_Base_89()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    // FIRST 1 is Firebird's row limit and keeps the probe to at most one row on a
                    // large table. The probe only needs the statement to prepare and run.
                    fbc.CommandText = "SELECT FIRST 1 PROD_ID FROM PRODUSE_TEXT";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex13)
                {
                    string q_line2 = "CREATE TABLE PRODUSE_TEXT (PROD_ID VARCHAR(200) NOT NULL,PROD_TEXT VARCHAR(5000) NOT NULL );";
                    FbCommand fb_cmd2 = vfdbcon.CreateCommand();
                    fb_cmd2.CommandText = q_line2;
                    fb_cmd2.ExecuteNonQuery();
                    fb_cmd2.Dispose();
                    // The key is added by a separate command once the table exists. The log line
                    // is written only after both statements succeed, and it records only the
                    // CREATE text.
                    FbCommand fb_cmd3 = vfdbcon.CreateCommand();
                    fb_cmd3.CommandText = "ALTER TABLE PRODUSE_TEXT ADD PRIMARY KEY (PROD_ID);";
                    fb_cmd3.ExecuteNonQuery();
                    fb_cmd3.Dispose();
                    mylog.LogMessage("UPDATE Base 89  - " + q_line2);
                }
            }
            catch (Exception ex13b)
            {
                this.mylog.LogMessage("SelfUpdate::Update_89" + ex13b.ToString());
            }
        }
        /// <summary>
        /// Creates ABONAMENTE with a primary key on ID and an index on NUME. PRET and STATUS
        /// default to 0 and NUME to an empty string.
        /// </summary>
        private void Update_Base_90()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT FIRST 1 ID FROM ABONAMENTE";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex14)
                {
                    string q_line2 = "CREATE TABLE ABONAMENTE (ID INTEGER NOT NULL, PRET NUMERIC(15, 2)DEFAULT 0 NOT NULL, NUME VARCHAR(100) DEFAULT '' NOT NULL, STATUS INTEGER DEFAULT 0 NOT NULL );";
                    FbCommand fb_cmd2 = vfdbcon.CreateCommand();
                    fb_cmd2.CommandText = q_line2;
                    fb_cmd2.ExecuteNonQuery();
                    fb_cmd2.Dispose();
                    FbCommand fb_cmd3 = vfdbcon.CreateCommand();
                    fb_cmd3.CommandText = "ALTER TABLE ABONAMENTE ADD PRIMARY KEY (ID);";
                    fb_cmd3.ExecuteNonQuery();
                    fb_cmd3.Dispose();
                    mylog.LogMessage("UPDATE Base 90  - " + q_line2);
                    // If this index fails after the table and key were created, the next probe
                    // finds the table, so the index is not attempted again by this method.
                    q_line2 = "CREATE INDEX IDX_NUME ON ABONAMENTE(NUME)";
                    FbCommand fb_cmd4 = vfdbcon.CreateCommand();
                    fb_cmd4.CommandText = q_line2;
                    fb_cmd4.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 90 - " + q_line2);
                    fb_cmd4.Dispose();
                    fb_cmd4.Dispose();
                }
            }
            catch (Exception ex14b)
            {
                this.mylog.LogMessage("SelfUpdate::Update_90" + ex14b.ToString());
            }
        }
        /// <summary>
        /// Creates ABONAMENTE_DET without a primary key. ID defaults to 0 and may repeat, so one ID
        /// can carry several AB_OPT and AB_VAL rows, with an index on AB_OPT. Only the index
        /// statement is logged.
        /// </summary>
        private void Update_Base_91()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT FIRST 1 ID FROM ABONAMENTE_DET";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex15)
                {
                    string q_line2 = "CREATE TABLE ABONAMENTE_DET (ID INTEGER DEFAULT 0 NOT NULL,AB_OPT VARCHAR(30) DEFAULT '' NOT NULL,AB_VAL VARCHAR(80) DEFAULT '' NOT NULL );";
                    FbCommand fb_cmd2 = vfdbcon.CreateCommand();
                    fb_cmd2.CommandText = q_line2;
                    fb_cmd2.ExecuteNonQuery();
                    fb_cmd2.Dispose();
                    q_line2 = "CREATE INDEX IDX_AB_OPT ON ABONAMENTE_DET(AB_OPT)";
                    FbCommand fb_cmd3 = vfdbcon.CreateCommand();
                    fb_cmd3.CommandText = q_line2;
                    fb_cmd3.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 91 - " + q_line2);
                    fb_cmd3.Dispose();
                    fb_cmd3.Dispose();
                }
            }
            catch (Exception ex15b)
            {
                this.mylog.LogMessage("SelfUpdate::Update_91" + ex15b.ToString());
            }
        }
        /// <summary>
        /// Adds ABONAMENT to DISTRIBUITORI as an integer defaulting to 0 and then indexes it. The
        /// log line names only the index statement, written after both statements have run.
        /// </summary>
        private void Update_Base_92()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT FIRST 1 ABONAMENT FROM DISTRIBUITORI";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex16)
                {
                    string q_line2 = " ALTER TABLE DISTRIBUITORI ADD ABONAMENT INTEGER DEFAULT 0 NOT NULL";
                    IDbCommand fb_cmd = vfdbcon.CreateCommand();
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    q_line2 = "CREATE INDEX IDX_DISTR_AB ON DISTRIBUITORI(ABONAMENT)";
                    FbCommand fb_cmd2 = vfdbcon.CreateCommand();
                    fb_cmd2.CommandText = q_line2;
                    fb_cmd2.ExecuteNonQuery();
                    fb_cmd2.Dispose();
                    mylog.LogMessage("UPDATE base92 " + q_line2);
                }
            }
            catch (Exception ex16b)
            {
                this.mylog.LogMessage("SelfUpdate::base92 " + ex16b.ToString());
            }
        }
        /// <summary>
        /// Creates MODIFICARI_PRET with a primary key on ID and indexes on PROD_ID and DATA_MODIF.
        /// Quantities and the BRUT_VECHI and BRUT_NOU amounts use two decimals, and DATA_MODIF is
        /// the only nullable column.
        /// </summary>
        private void Update_Base_93()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT FIRST 1 ID FROM MODIFICARI_PRET";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex17)
                {
                    string q_line2 = "CREATE TABLE MODIFICARI_PRET (ID INTEGER NOT NULL,CANT NUMERIC(15, 2) DEFAULT 0 NOT NULL,PROD_ID VARCHAR(50) DEFAULT '' NOT NULL,BARCODE VARCHAR(50) DEFAULT '' NOT NULL, BRUT_VECHI NUMERIC(15, 2) DEFAULT 0 NOT NULL,BRUT_NOU NUMERIC(15, 2) DEFAULT 0 NOT NULL, NUME VARCHAR(250) DEFAULT '' NOT NULL, DATA_MODIF TIMESTAMP);";
                    FbCommand fb_cmd2 = vfdbcon.CreateCommand();
                    fb_cmd2.CommandText = q_line2;
                    fb_cmd2.ExecuteNonQuery();
                    fb_cmd2.Dispose();
                    fb_cmd2 = vfdbcon.CreateCommand();
                    fb_cmd2.CommandText = "ALTER TABLE MODIFICARI_PRET ADD PRIMARY KEY (ID);";
                    fb_cmd2.ExecuteNonQuery();
                    fb_cmd2.Dispose();
                    // This line logs the CREATE text, and it is written only after the primary key
                    // statement has also succeeded.
                    mylog.LogMessage("UPDATE Base 93  - " + q_line2);
                    q_line2 = "CREATE INDEX IDX_ID_PROD ON MODIFICARI_PRET(PROD_ID)";
                    IDbCommand fb_cmd3 = vfdbcon.CreateCommand();
                    fb_cmd3.CommandText = q_line2;
                    fb_cmd3.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 93 - " + q_line2);
                    // IDX_DATA_M needs a name distinct from IDX_DATA on CURS_BNR, because Firebird
                    // index names share one namespace across the database.
                    q_line2 = "CREATE INDEX IDX_DATA_M ON MODIFICARI_PRET(DATA_MODIF)";
                    FbCommand fb_cmd4 = vfdbcon.CreateCommand();
                    fb_cmd4.CommandText = q_line2;
                    fb_cmd4.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 93 - " + q_line2);
                    fb_cmd4.Dispose();
                    fb_cmd4.Dispose();
                }
            }
            catch (Exception ex17b)
            {
                this.mylog.LogMessage("SelfUpdate::Update_90" + ex17b.ToString());
            }
        }
        /// <summary>
        /// Adds CASH to BON_FISCAL as NUMERIC(11,2) defaulting to 0. Each of the six 94 steps adds
        /// one column with its own probe and catch, so one column failing does not keep a later
        /// step from adding its own.
        /// </summary>
        private void Update_Base_94a()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    // The probe names the new column, so it fails, and the ALTER runs, only while
                    // BON_FISCAL lacks CASH.
                    fbc.CommandText = "SELECT FIRST 1 CASH FROM BON_FISCAL";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex18)
                {
                    string q_line2 = "ALTER TABLE BON_FISCAL ADD CASH NUMERIC(11,2) DEFAULT 0 NOT NULL";
                    FbCommand fb_cmd = vfdbcon.CreateCommand();
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    fb_cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 94a  - " + q_line2);
                }
            }
            catch (Exception ex18b)
            {
                this.mylog.LogMessage("SelfUpdate::Update_94a" + ex18b.ToString());
            }
        }
        /// <summary>
        /// Adds CARD to BON_FISCAL as NUMERIC(11,2) defaulting to 0, using the same
        /// probe-then-ALTER pattern as step 94a.
        /// </summary>
        private void Update_Base_94b()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT FIRST 1 CARD FROM BON_FISCAL";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex19)
                {
                    string q_line2 = "ALTER TABLE BON_FISCAL ADD CARD NUMERIC(11,2) DEFAULT 0 NOT NULL";
                    FbCommand fb_cmd = vfdbcon.CreateCommand();
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    fb_cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 94b  - " + q_line2);
                }
            }
            catch (Exception ex19b)
            {
                this.mylog.LogMessage("SelfUpdate::Update_94b" + ex19b.ToString());
            }
        }
        /// <summary>
        /// Adds CEC to BON_FISCAL as NUMERIC(11,2) defaulting to 0, using the same probe-then-ALTER
        /// pattern as step 94a.
        /// </summary>
        private void Update_Base_94c()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT FIRST 1 CEC FROM BON_FISCAL";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex20)
                {
                    string q_line2 = "ALTER TABLE BON_FISCAL ADD CEC NUMERIC(11,2) DEFAULT 0 NOT NULL";
                    FbCommand fb_cmd = vfdbcon.CreateCommand();
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    fb_cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 94c  - " + q_line2);
                }
            }
            catch (Exception ex20b)
            {
                this.mylog.LogMessage("SelfUpdate::Update_94c" + ex20b.ToString());
            }
        }
        /// <summary>
        /// Adds TICHET to BON_FISCAL as NUMERIC(11,2) defaulting to 0, using the same
        /// probe-then-ALTER pattern as step 94a.
        /// </summary>
        private void Update_Base_94d()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT FIRST 1 TICHET FROM BON_FISCAL";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex21)
                {
                    string q_line2 = "ALTER TABLE BON_FISCAL ADD TICHET NUMERIC(11,2) DEFAULT 0 NOT NULL";
                    FbCommand fb_cmd = vfdbcon.CreateCommand();
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    fb_cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 94d  - " + q_line2);
                }
            }
            catch (Exception ex21b)
            {
                this.mylog.LogMessage("SelfUpdate::Update_94d" + ex21b.ToString());
            }
        }
        /// <summary>
        /// Adds PROTOCOL to BON_FISCAL as NUMERIC(11,2) defaulting to 0, using the same
        /// probe-then-ALTER pattern as step 94a.
        /// </summary>
        private void Update_Base_94e()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT FIRST 1 PROTOCOL FROM BON_FISCAL";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex22)
                {
                    string q_line2 = "ALTER TABLE BON_FISCAL ADD PROTOCOL NUMERIC(11,2) DEFAULT 0 NOT NULL";
                    FbCommand fb_cmd = vfdbcon.CreateCommand();
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    fb_cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 94e  - " + q_line2);
                }
            }
            catch (Exception ex22b)
            {
                this.mylog.LogMessage("SelfUpdate::Update_94e" + ex22b.ToString());
            }
        }
        /// <summary>
        /// Adds POSNR to BON_FISCAL as a SMALLINT. Unlike the amount columns it defaults to 1, not
        /// 0.
        /// </summary>
        private void Update_Base_94f()
        {
            try
            {
                try
                {
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = "SELECT FIRST 1 POSNR FROM BON_FISCAL";
                    IDataReader dr = fbc.ExecuteReader();
                    dr.Close();
                    dr.Dispose();
                    fbc.Dispose();
                }
                catch (Exception ex23)
                {
                    // The NOT NULL constraint comes with a default, so the statement does not
                    // depend on the table being empty.
                    string q_line2 = "ALTER TABLE BON_FISCAL ADD POSNR SMALLINT DEFAULT 1 NOT NULL";
                    FbCommand fb_cmd = vfdbcon.CreateCommand();
                    fb_cmd.CommandText = q_line2;
                    fb_cmd.ExecuteNonQuery();
                    fb_cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 94f  - " + q_line2);
                }
            }
            catch (Exception ex23b)
            {
                this.mylog.LogMessage("SelfUpdate::Update_94f" + ex23b.ToString());
            }
        }


    }
}
