/*
 * Brings an existing Firebird database schema up to date through the shared connection vfdbcon,
 * writing each applied change to mylog. Most steps probe for a table or column with a `SELECT
 * FIRST 1` query and treat any exception from that probe as "not there yet", so the DDL runs
 * inside the catch block. Steps that cannot be detected by probing instead check a marker file
 * under vfu.root_path, apply the change, and then write the file so later runs skip it. Every
 * method catches its own failures and only logs them, so a failing step returns normally.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using FirebirdSql.Data.FirebirdClient;
using System.IO;

namespace ObneTra
{
    public partial class SelfUpdateWin : Form
    {
        //BON FISCAL
        private void Update_FF_4()
        {
            try
            {
                // The existence of this marker file is the only thing recording that the generator
                // and trigger setup has completed; deleting it makes the whole block run again.
                string patch_file1 = vfu.root_path + "/update_ff_4.log";
                if (!File.Exists(patch_file1))
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT max(ID) FROM BON_FISCAL";
                    // `max(ID)` always yields exactly one row, hence SingleRow; on an empty
                    // BON_FISCAL table that row holds NULL.
                    IDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                    // Stays 0 when the table is empty, so the first generated ID is 1; with a
                    // highest existing ID of 57 the generator is set to 57 and the next insert
                    // gets 58.
                    int next_val = 0;
                    if (rdr.Read() && !rdr.IsDBNull(0))
                    {
                        next_val = rdr.GetInt32(0);
                    }
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();


                    string sqlq = "";

                    // CREATE GENERATOR throws when the generator already exists; the catch only
                    // logs, so execution still reaches the SET below and repositions it.
                    try
                    {
                        sqlq = "CREATE GENERATOR gen_bf_id";
                        FbCommand cmd1 = vfdbcon.CreateCommand();
                        cmd1.CommandText = sqlq;
                        cmd1.ExecuteNonQuery();
                        mylog.LogMessage("UPDATE Base FF4 - " + sqlq);
                        cmd1.Dispose();
                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::FF_4(ALREADY DONE)" + ex.ToString());
                    }

                    // Runs outside any inner try: if it fails, the outer catch skips both the
                    // trigger and the marker file, so the whole step is attempted again on the
                    // next run.
                    sqlq = "SET GENERATOR gen_bf_id TO " + next_val.ToString();
                    FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = sqlq;
                    cmd2.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base FF4 - " + sqlq);
                    cmd2.Dispose();


                    try
                    {
                        // The trigger only fills ID when the INSERT leaves it NULL, so inserts
                        // that supply their own ID keep it; a failure here because the trigger
                        // exists is caught and logged like the generator case.
                        sqlq = "CREATE TRIGGER BFID FOR BON_FISCAL ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_bf_id; END";
                        FbCommand cmd3 = vfdbcon.CreateCommand();
                        cmd3.CommandText = sqlq;
                        cmd3.ExecuteNonQuery();
                        mylog.LogMessage("UPDATE Base FF4 - " + sqlq);
                        cmd3.Dispose();
                    }
                    catch (Exception ex)
                    {
                        mylog.LogMessage("SelfUpdate::FF_4(ALREADY DONE)" + ex.ToString());
                    }

                    // Written only after SET GENERATOR has succeeded, even if CREATE TRIGGER threw
                    // and was caught above.
                    StreamWriter f = File.AppendText(patch_file1);
                    f.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    f.WriteLine("DO NOT DELETE THIS FILE!");
                    f.Close();
                    f.Dispose();
                    mylog.LogMessage("UPDATE Base - FF4" + sqlq);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::FF_2" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds the KM column to DISTRIBUITORI when the probe query fails.
        /// </summary>
        private void Update_Base_162()
        {
            try
            {
                try
                {
                    // The reader is opened and closed without reading; only whether ExecuteReader
                    // throws matters, so any error, not just a missing column, leads to the ALTER
                    // below.
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 KM FROM DISTRIBUITORI";
                    IDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();


                }
                catch (Exception)
                {
                    // NUMERIC(5, 2) stores values up to 999.99; DEFAULT 0 lets the NOT NULL
                    // constraint hold for rows that already exist.
                    string sqlqry1 = "ALTER TABLE " + "DISTRIBUITORI" + " ADD " + "KM" + " NUMERIC(5, 2) DEFAULT 0 NOT NULL";
                    FbCommand cmdMD1 = vfdbcon.CreateCommand();
                    cmdMD1.CommandText = sqlqry1;
                    cmdMD1.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 162  - " + sqlqry1);
                    cmdMD1.Dispose();
                }

            }
            catch (Exception ex)
            {
                // Catches failures of the ALTER itself, which happen outside the probe's try.
                mylog.LogMessage("SelfUpdate::Update_162" + ex.ToString());
            }


        }

        /// <summary>
        /// Creates table FOAIE_PARCURS when selecting from it fails.
        /// </summary>
        private void Update_Base_163()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 ID FROM FOAIE_PARCURS";
                    IDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception)
                {
                    // ID is NOT NULL but nothing in this method creates a generator or trigger for
                    // it, so inserts must supply ID; most other columns get defaults (-1 for ID
                    // columns, empty string for text) so NOT NULL holds when they are omitted.
                    string sqlq = "CREATE TABLE FOAIE_PARCURS (ID INTEGER NOT NULL, ANGAJAT_ID INTEGER DEFAULT -1 NOT NULL,ANGAJAT_NUME VARCHAR(100) DEFAULT '' NOT NULL,MASINA_ID INTEGER DEFAULT -1 NOT NULL,MASINA_NUME VARCHAR(100) DEFAULT '' NOT NULL, DATA_START TIMESTAMP, DATA_STOP TIMESTAMP, KM_START NUMERIC(10),KM_STOP NUMERIC(10),KM_PARCURS NUMERIC(10,2) DEFAULT 0 NOT NULL,LOC_START VARCHAR(100) DEFAULT '' NOT NULL, LOC_STOP VARCHAR(100) DEFAULT '' NOT NULL, LOC_START_ID INTEGER DEFAULT -1 NOT NULL, LOC_STOP_ID INTEGER DEFAULT -1 NOT NULL, DESCRIERE VARCHAR(100) DEFAULT '' NOT NULL );";

                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sqlq;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // The key is added in a separate statement after the table exists; if this
                    // statement fails, later runs still find the table, so the probe succeeds and
                    // this block is not reached again.
                    FbCommand cmd1 = vfdbcon.CreateCommand();
                    cmd1.CommandText = "ALTER TABLE FOAIE_PARCURS ADD PRIMARY KEY (ID);";
                    cmd1.ExecuteNonQuery();
                    cmd1.Dispose();

                    // Logged only after both statements succeed; a failure in either goes to the
                    // outer catch instead.
                    mylog.LogMessage("UPDATE Base 163  - " + sqlq);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_163" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates FOAIE_PARCURS_MASINI, using the same probe-then-create pattern as
        /// Update_Base_163.
        /// </summary>
        private void Update_Base_164()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 ID FROM FOAIE_PARCURS_MASINI";
                    IDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception)
                {
                    // KM here is NUMERIC(10,2), wider than the NUMERIC(5, 2) KM column added to
                    // DISTRIBUITORI.
                    string sqlq = "CREATE TABLE FOAIE_PARCURS_MASINI (ID INTEGER NOT NULL,NRINMATRICULARE VARCHAR(100) DEFAULT '' NOT NULL, KM NUMERIC(10,2) DEFAULT 0 NOT NULL);";

                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sqlq;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // Same split between table creation and primary key as in Update_Base_163,
                    // with the same effect if this statement fails.
                    FbCommand cmd1 = vfdbcon.CreateCommand();
                    cmd1.CommandText = "ALTER TABLE FOAIE_PARCURS_MASINI ADD PRIMARY KEY (ID);";
                    cmd1.ExecuteNonQuery();
                    cmd1.Dispose();

                    mylog.LogMessage("UPDATE Base 164  - " + sqlq);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_164" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates CRM_SARCINI when selecting its ID fails.
        /// </summary>
        private void Update_Base_165()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 ID FROM CRM_SARCINI";
                    IDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception)
                {
                    // DATA_ADD, DATA_START and DATA_STOP have no default and stay nullable; every
                    // other column except ID has a default so inserts may omit it.
                    string sqlq = "CREATE TABLE CRM_SARCINI (ID INTEGER NOT NULL,NUME VARCHAR(500) DEFAULT '' NOT NULL,DESCRIERE VARCHAR(3000) DEFAULT '' NOT NULL, PRIORITATE INTEGER DEFAULT 1 NOT NULL,ANGAJAT_ID INTEGER DEFAULT -1 NOT NULL,ANGAJAT_NUME VARCHAR(100) DEFAULT '' NOT NULL,DATA_ADD TIMESTAMP,DATA_START TIMESTAMP, DATA_STOP TIMESTAMP,CLIENT_ID INTEGER DEFAULT -1 NOT NULL,ECHIPAMENT_ID INTEGER DEFAULT -1 NOT NULL,MASINA_ID INTEGER DEFAULT -1 NOT NULL,CATEGORIA INTEGER DEFAULT -1 NOT NULL, STADIU SMALLINT DEFAULT 1 NOT NULL,REPEATID INTEGER DEFAULT -1 NOT NULL,REPEATVAL VARCHAR(10) DEFAULT '' NOT NULL);";

                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sqlq;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    FbCommand cmd1 = vfdbcon.CreateCommand();
                    cmd1.CommandText = "ALTER TABLE CRM_SARCINI ADD PRIMARY KEY (ID);";
                    cmd1.ExecuteNonQuery();
                    cmd1.Dispose();

                    mylog.LogMessage("UPDATE Base 165  - " + sqlq);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_165" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates CRM_CAT_SARCINI, a two-column table, when the probe fails.
        /// </summary>
        private void Update_Base_166()
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 ID FROM CRM_CAT_SARCINI";
                    IDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception)
                {
                    string sqlq = "CREATE TABLE CRM_CAT_SARCINI (ID INTEGER NOT NULL,NUME VARCHAR(100) DEFAULT '' NOT NULL);";

                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sqlq;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    FbCommand cmd1 = vfdbcon.CreateCommand();
                    cmd1.CommandText = "ALTER TABLE CRM_CAT_SARCINI ADD PRIMARY KEY (ID);";
                    cmd1.ExecuteNonQuery();
                    cmd1.Dispose();

                    mylog.LogMessage("UPDATE Base 166  - " + sqlq);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_166" + ex.ToString());
            }
        }


        /// <summary>
        /// Adds two columns to COMENZI_PIESE, but only TOTAL_GREUT is probed.
        /// </summary>
        private void Update_Base_167() //adaugare greut to piese
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 TOTAL_GREUT FROM COMENZI_PIESE";
                    IDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();


                }
                catch (Exception)
                {
                    // NUMERIC(10,3) keeps three decimal places.
                    string sqlqry1 = "ALTER TABLE " + "COMENZI_PIESE" + " ADD " + "TOTAL_GREUT" + " NUMERIC(10,3) DEFAULT 0 NOT NULL";
                    FbCommand cmdMD1 = vfdbcon.CreateCommand();
                    cmdMD1.CommandText = sqlqry1;
                    cmdMD1.ExecuteNonQuery();
                    cmdMD1.Dispose();
                    mylog.LogMessage("UPDATE Base_167 - " + sqlqry1);


                    // DATA_LIVRARE is nullable with no default; if this ALTER fails after the
                    // first succeeded, the TOTAL_GREUT probe passes on later runs and this column
                    // is not attempted again.
                    sqlqry1 = "ALTER TABLE " + "COMENZI_PIESE" + " ADD " + "DATA_LIVRARE" + " TIMESTAMP";
                    FbCommand cmdMD2 = vfdbcon.CreateCommand();
                    cmdMD2.CommandText = sqlqry1;
                    cmdMD2.ExecuteNonQuery();
                    cmdMD2.Dispose();
                    mylog.LogMessage("UPDATE Base_167 - " + sqlqry1);


                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_167" + ex.ToString());
            }


        }


        /// <summary>
        /// Adds GREUT_UM to COMENZI_PIESE_PROD with the same NUMERIC(10,3) type as TOTAL_GREUT.
        /// </summary>
        private void Update_Base_168() //adaugare greut to piese
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 GREUT_UM FROM COMENZI_PIESE_PROD";
                    IDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();
                }
                catch (Exception)
                {
                    string sqlqry1 = "ALTER TABLE " + "COMENZI_PIESE_PROD" + " ADD " + "GREUT_UM" + " NUMERIC(10,3) DEFAULT 0 NOT NULL";
                    FbCommand cmdMD1 = vfdbcon.CreateCommand();
                    cmdMD1.CommandText = sqlqry1;
                    cmdMD1.ExecuteNonQuery();
                    cmdMD1.Dispose();
                    mylog.LogMessage("UPDATE Base_168 - " + sqlqry1);


                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_168" + ex.ToString());
            }


        }

        /// <summary>
        /// The TRANSPORT probe decides whether both TRANSPORT and NRCOLET are added.
        /// </summary>
        private void Update_Base_169() //adaugare transport nrcolet
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 TRANSPORT FROM COMENZI_PIESE";
                    IDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();


                }
                catch (Exception)
                {
                    string sqlqry1 = "ALTER TABLE " + "COMENZI_PIESE" + " ADD " + "TRANSPORT" + " VARCHAR(10) DEFAULT '' NOT NULL";
                    FbCommand cmdMD1 = vfdbcon.CreateCommand();
                    cmdMD1.CommandText = sqlqry1;
                    cmdMD1.ExecuteNonQuery();
                    cmdMD1.Dispose();
                    mylog.LogMessage("UPDATE Base_169 - " + sqlqry1);

                    // Runs only after TRANSPORT was added in the same catch block; an error here
                    // leaves TRANSPORT in place and NRCOLET absent, and the probe will not retry
                    // it.
                    sqlqry1 = "ALTER TABLE " + "COMENZI_PIESE" + " ADD " + "NRCOLET" + " INTEGER DEFAULT 0 NOT NULL";
                    FbCommand cmdMD2 = vfdbcon.CreateCommand();
                    cmdMD2.CommandText = sqlqry1;
                    cmdMD2.ExecuteNonQuery();
                    cmdMD2.Dispose();
                    mylog.LogMessage("UPDATE Base_169 - " + sqlqry1);


                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_169" + ex.ToString());
            }


        }


        /// <summary>
        /// Adds integer column NRCOMANDA to FACTURI with default 0.
        /// </summary>
        private void Update_Base_170() //adaugare NRCOMANDA TO FACTURI
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 NRCOMANDA FROM FACTURI";
                    IDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();


                }
                catch (Exception)
                {
                    string sqlqry1 = "ALTER TABLE " + "FACTURI" + " ADD " + "NRCOMANDA" + " INTEGER DEFAULT 0 NOT NULL";
                    FbCommand cmdMD1 = vfdbcon.CreateCommand();
                    cmdMD1.CommandText = sqlqry1;
                    cmdMD1.ExecuteNonQuery();
                    cmdMD1.Dispose();
                    mylog.LogMessage("UPDATE Base_170 - " + sqlqry1);

                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_170" + ex.ToString());
            }


        }

        /// <summary>
        /// Adds VALINV to INVENTAR_PROD when selecting it fails.
        /// </summary>
        private void Update_Base_171() //adaugare VALINV la INVENTAR_PROD
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 VALINV FROM INVENTAR_PROD";
                    IDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();


                }
                catch (Exception)
                {
                    string sqlqry1 = "ALTER TABLE " + "INVENTAR_PROD" + " ADD " + "VALINV" + " NUMERIC(10,2) DEFAULT 0 NOT NULL";
                    FbCommand cmdMD1 = vfdbcon.CreateCommand();
                    cmdMD1.CommandText = sqlqry1;
                    cmdMD1.ExecuteNonQuery();
                    cmdMD1.Dispose();
                    mylog.LogMessage("UPDATE Base_171 - " + sqlqry1);


                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_171" + ex.ToString());
            }


        }

        /// <summary>
        /// Probes only VALINV on INVENTAR, then adds five columns in sequence; the first failing
        /// ALTER stops the sequence, and the columns after it are never retried.
        /// </summary>
        private void Update_Base_172() //adaugare totale gestiunii in inventar valoric!
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 VALINV FROM INVENTAR";
                    IDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();


                }
                catch (Exception)
                {
                    string sqlqry1 = "ALTER TABLE " + "INVENTAR" + " ADD " + "VALINV" + " NUMERIC(10,2) DEFAULT 0 NOT NULL";
                    FbCommand cmdMD1 = vfdbcon.CreateCommand();
                    cmdMD1.CommandText = sqlqry1;
                    cmdMD1.ExecuteNonQuery();
                    cmdMD1.Dispose();
                    mylog.LogMessage("UPDATE Base_172 - " + sqlqry1);


                    sqlqry1 = "ALTER TABLE " + "INVENTAR" + " ADD " + "VALGEST" + " NUMERIC(10,2) DEFAULT 0 NOT NULL";
                    FbCommand cmdMD2 = vfdbcon.CreateCommand();
                    cmdMD2.CommandText = sqlqry1;
                    cmdMD2.ExecuteNonQuery();
                    cmdMD2.Dispose();
                    mylog.LogMessage("UPDATE Base_172 - " + sqlqry1);

                    // New rows get STARE 'I' and GESTNAME '-' when no value is given, instead of
                    // empty strings.
                    sqlqry1 = "ALTER TABLE " + "INVENTAR" + " ADD " + "STARE" + " VARCHAR(10) DEFAULT 'I' NOT NULL";
                    FbCommand cmdMD3 = vfdbcon.CreateCommand();
                    cmdMD3.CommandText = sqlqry1;
                    cmdMD3.ExecuteNonQuery();
                    cmdMD3.Dispose();
                    mylog.LogMessage("UPDATE Base_172 - " + sqlqry1);

                    sqlqry1 = "ALTER TABLE " + "INVENTAR" + " ADD " + "GESTID" + " INTEGER DEFAULT 0 NOT NULL";
                    FbCommand cmdMD4 = vfdbcon.CreateCommand();
                    cmdMD4.CommandText = sqlqry1;
                    cmdMD4.ExecuteNonQuery();
                    cmdMD4.Dispose();
                    mylog.LogMessage("UPDATE Base_172 - " + sqlqry1);

                    sqlqry1 = "ALTER TABLE " + "INVENTAR" + " ADD " + "GESTNAME" + " VARCHAR(100) DEFAULT '-' NOT NULL";
                    FbCommand cmdMD5 = vfdbcon.CreateCommand();
                    cmdMD5.CommandText = sqlqry1;
                    cmdMD5.ExecuteNonQuery();
                    cmdMD5.Dispose();
                    mylog.LogMessage("UPDATE Base_172 - " + sqlqry1);

                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_172" + ex.ToString());
            }


        }


        /// <summary>
        /// Adds DESTINATAR and DESTINATAR_NUME to COMENZI_PIESE and seeds them from the existing
        /// beneficiary columns.
        /// </summary>
        private void Update_Base_173() //adaugare destinatar pentru comenzi_piese
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 DESTINATAR FROM COMENZI_PIESE";
                    IDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();


                }
                catch (Exception)
                {
                    // Default -1, matching the other ID-style columns added in this file.
                    string sqlqry1 = "ALTER TABLE " + "COMENZI_PIESE" + " ADD " + "DESTINATAR" + " INTEGER DEFAULT -1 NOT NULL";
                    FbCommand cmdMD1 = vfdbcon.CreateCommand();
                    cmdMD1.CommandText = sqlqry1;
                    cmdMD1.ExecuteNonQuery();
                    cmdMD1.Dispose();
                    mylog.LogMessage("UPDATE Base_173 - " + sqlqry1);

                    sqlqry1 = "ALTER TABLE " + "COMENZI_PIESE" + " ADD " + "DESTINATAR_NUME" + " VARCHAR(200) DEFAULT '' NOT NULL";
                    FbCommand cmdMD2 = vfdbcon.CreateCommand();
                    cmdMD2.CommandText = sqlqry1;
                    cmdMD2.ExecuteNonQuery();
                    cmdMD2.Dispose();
                    mylog.LogMessage("UPDATE Base_173 - " + sqlqry1);

                    // Must follow both ALTERs; it has no WHERE clause, so every existing order
                    // gets DESTINATAR equal to BENEFICIAR. Because it runs only in the same pass
                    // that adds the columns, later edits to DESTINATAR are not overwritten.
                    sqlqry1 = "UPDATE COMENZI_PIESE SET DESTINATAR_NUME = BENEFICIAR_NUME, DESTINATAR=BENEFICIAR";
                    FbCommand cmdMD3 = vfdbcon.CreateCommand();
                    cmdMD3.CommandText = sqlqry1;
                    cmdMD3.ExecuteNonQuery();
                    cmdMD3.Dispose();
                    mylog.LogMessage("UPDATE Base_173 - " + sqlqry1);

                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_173" + ex.ToString());
            }


        }

        /// <summary>
        /// Shows the RecalcularePlati dialog once per installation, gated by a marker file.
        /// </summary>
        private void Update_RecalcularePlati()
        {
            try
            {
                string patch_file1 = vfu.root_path + "/update_plati.log";
                if (!File.Exists(patch_file1))
                {

                    // The marker is written before the dialog opens, so closing the dialog early
                    // or an exception inside it still counts as done and it is not shown on later
                    // runs.
                    StreamWriter f = File.AppendText(patch_file1);
                    f.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    f.WriteLine("DO NOT DELETE THIS FILE!");
                    f.Close();
                    f.Dispose();

                    RecalcularePlati fRP = new RecalcularePlati(vfdbcon, vfu);
                    // Modal: the caller blocks until the user closes the dialog, which gets the
                    // same open connection and vfu object.
                    fRP.ShowDialog();
                    fRP.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::RecalcularePlati" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds ID_COMANDA_SITE to COMENZI_PIESE with default -1.
        /// </summary>
        private void Update_Base_174() //adaugare id_comanda_site
        {
            try
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 ID_COMANDA_SITE FROM COMENZI_PIESE";
                    IDataReader rdr = cmd.ExecuteReader();
                    rdr.Close();
                    rdr.Dispose();
                    cmd.Dispose();


                }
                catch (Exception)
                {
                    string sqlqry1 = "ALTER TABLE " + "COMENZI_PIESE" + " ADD " + "ID_COMANDA_SITE" + " INTEGER DEFAULT -1 NOT NULL";
                    FbCommand cmdMD1 = vfdbcon.CreateCommand();
                    cmdMD1.CommandText = sqlqry1;
                    cmdMD1.ExecuteNonQuery();
                    cmdMD1.Dispose();
                    mylog.LogMessage("UPDATE Base_174 - " + sqlqry1);


                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_174" + ex.ToString());
            }


        }

        /// <summary>
        /// Widens PLATI.NR_FACTURA to VARCHAR(1000); a type change cannot be detected by the usual
        /// probe query, so a marker file gates it instead.
        /// </summary>
        private void Update_Base_175() //mai mult spatiu la facturi de punctaje
        {
            try
            {
                // Each marker-file step uses its own file name, so this one and Update_Base_176
                // are recorded separately.
                string patch_file1 = vfu.root_path + "/update_q_175_x.log";
                if (!File.Exists(patch_file1))
                {
                    // If the ALTER throws, the marker is not written and the change is attempted
                    // again on the next run.
                    string sqlqry1 = "ALTER TABLE PLATI ALTER COLUMN NR_FACTURA TYPE VARCHAR(1000)";
                    FbCommand cmdMD1 = vfdbcon.CreateCommand();
                    cmdMD1.CommandText = sqlqry1;
                    cmdMD1.ExecuteNonQuery();
                    cmdMD1.Dispose();

                    StreamWriter f = File.AppendText(patch_file1);
                    f.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    f.WriteLine("DO NOT DELETE THIS FILE!");
                    f.Close();
                    f.Dispose();
                    mylog.LogMessage("UPDATE Base - 176" + sqlqry1);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Base175" + ex.ToString());
            }
        }

        /// <summary>
        /// Applies the same VARCHAR(1000) widening to INCASARI.NR_FACTURA, with its own marker
        /// file.
        /// </summary>
        private void Update_Base_176() //mai mult spatiu la facturi de punctaje
        {
            try
            {
                string patch_file1 = vfu.root_path + "/update_q_176_x.log";
                if (!File.Exists(patch_file1))
                {
                    string sqlqry1 = "ALTER TABLE INCASARI ALTER COLUMN NR_FACTURA TYPE VARCHAR(1000)";
                    FbCommand cmdMD1 = vfdbcon.CreateCommand();
                    cmdMD1.CommandText = sqlqry1;
                    cmdMD1.ExecuteNonQuery();
                    cmdMD1.Dispose();

                    // Reached only when the ALTER succeeded; an exception above skips straight to
                    // the catch and leaves no marker.
                    StreamWriter f = File.AppendText(patch_file1);
                    f.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    f.WriteLine("DO NOT DELETE THIS FILE!");
                    f.Close();
                    f.Dispose();
                    mylog.LogMessage("UPDATE Base - 176" + sqlqry1);
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Base176" + ex.ToString());
            }
        }
    }
}
