/*
 * Brings an existing Firebird database forward through steps 14 to 34. Each step is a private
 * method of SelfUpdateWin that runs its SQL on the shared vfdbcon connection and logs through
 * mylog. A step avoids running twice in one of two ways. Some check for a marker file under
 * vfu.root_path and write it only after their SQL succeeds. Others probe for a column with a
 * one-row SELECT and alter the table only when the probe throws. Every step's catch logs the
 * exception instead of rethrowing it. Some steps rely on earlier ones: 21 alters the column that
 * 20 creates by renaming, and 30 and 32 to 34 fill in the column they have just added.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Util.Store;
using Google.Apis.Upload;

namespace ObneTra
{
    public partial class SelfUpdateWin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds a parameter through the provider-neutral IDbCommand interface, so steps that hold
        /// their command as IDbCommand can bind values without casting to FbCommand. The name is
        /// passed exactly as written, including the @ prefix used in the command text. Each call
        /// adds one more parameter, so each name must be added only once per command.
        /// </summary>
        private static void AddParameter(System.Data.IDbCommand cmd, String name, object value)
        {
            System.Data.IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value;
            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// Changes PROFORME_PROD.PRET_ORIG to NUMERIC(15, 4), which allows up to 15 digits with 4
        /// after the point. The step is skipped once the marker file update_q_1014_x.log exists.
        /// </summary>
        private void Update_Base_14()
        {
            try
            {
                // Only the file's existence is tested, so deleting it makes the ALTER run again on
                // the next call, and a partly written file still counts as done.
                String filename = vfu.root_path + "/update_q_1014_x.log";
                if (!System.IO.File.Exists(filename))
                {
                    //data
                    String sql = "ALTER TABLE PROFORME_PROD ALTER COLUMN PRET_ORIG TYPE NUMERIC(15, 4)";
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    // If the ALTER throws, control jumps to the catch before the marker is
                    // written, so the step is tried again on the next call.
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // AppendText creates the file when it is missing. The timestamp and warning
                    // text are for a person reading the folder; the code never reads them back.
                    System.IO.StreamWriter sw = System.IO.File.AppendText(filename);
                    sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }

            }
            catch (System.Exception ex)
            {
                // Failures of both the ALTER and the marker write end here. After a failed marker
                // write, the next call repeats the type change.
                mylog.LogMessage("SelfUpdate::Base14" + ex.ToString());
            }

        }

        /// <summary>
        /// Same marker pattern as Update_Base_14, applied to PRET_FINAL_FARA_TVA with its own
        /// marker update_q_1015_x.log.
        /// </summary>
        private void Update_Base_15()
        {
            try
            {
                // Each step needs a distinct marker name; sharing one would make a later step
                // believe it had already run.
                String filename = vfu.root_path + "/update_q_1015_x.log";
                if (!System.IO.File.Exists(filename))
                {
                    //data
                    String sql = "ALTER TABLE PROFORME_PROD ALTER COLUMN PRET_FINAL_FARA_TVA TYPE NUMERIC(15, 4)";
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    System.IO.StreamWriter sw = System.IO.File.AppendText(filename);
                    sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }

            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Base15" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds INCASARI.NR_FACTURA when it is missing. It detects this by probing the database's
        /// own schema rather than by looking for a local marker file.
        /// </summary>
        private void Update_Base_16()
        {
            try
            {
                try
                {
                    // The probe only prepares and opens a reader and never reads a row, so it
                    // succeeds even on an empty table. Firebird rejects the statement when the
                    // column is unknown, and that exception sends control to the inner catch.
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 NR_FACTURA FROM INCASARI";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    // The reader is closed and disposed before the command, releasing the open
                    // cursor on the shared connection before the next step uses it.
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
                catch (System.Exception)
                {
                    //data
                    String sql = "ALTER TABLE INCASARI ADD NR_FACTURA VARCHAR(30) DEFAULT '' NOT NULL";
                    // Any probe failure leads here, not only a missing column. If the probe failed
                    // for another reason, such as a lost connection, this ALTER fails as well and
                    // the outer catch logs it. The DEFAULT '' gives existing rows a value for the
                    // NOT NULL column.
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 16  - " + sql);
                }
            }
            catch (System.Exception ex)
            {
                // Reached only for failures of the ALTER itself, because the probe's exception is
                // consumed by the inner catch.
                mylog.LogMessage("SelfUpdate::Update_16" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds INCASARI.ANGAJAT_ID with default -1 using the same probe-then-add pattern. It is
        /// the only column in these steps declared without NOT NULL.
        /// </summary>
        private void Update_Base_17()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 ANGAJAT_ID FROM INCASARI";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
                catch (System.Exception)
                {
                    //data
                    String sql = "ALTER TABLE INCASARI ADD ANGAJAT_ID INTEGER DEFAULT -1";
                    // Because the column is nullable, an insert that passes null explicitly still
                    // stores null; the default applies only when the column is left out.
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 17  - " + sql);
                }
            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_17" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds INCASARI.EXCHANGE_ID as NOT NULL with default 1, the same definition that
        /// Update_Base_25 to Update_Base_27 give PROFORME, AVIZE and FACTURI.
        /// </summary>
        private void Update_Base_18()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 EXCHANGE_ID FROM INCASARI";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
                catch (System.Exception)
                {
                    //data
                    String sql = "ALTER TABLE INCASARI ADD EXCHANGE_ID INTEGER DEFAULT 1 NOT NULL";
                    // Rows already in INCASARI receive the default 1 for this NOT NULL column.
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 18  - " + sql);
                }
            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_18" + ex.ToString());
            }
        }

        /// <summary>
        /// Changes INCASARI.SUMA to NUMERIC(15, 2), which keeps two decimal places. The step is
        /// guarded by the marker update_q_1019_x.log.
        /// </summary>
        private void Update_Base_19()
        {
            try
            {
                String filename = vfu.root_path + "/update_q_1019_x.log";
                if (!System.IO.File.Exists(filename))
                {
                    //data
                    String sql = "ALTER TABLE INCASARI ALTER COLUMN SUMA TYPE NUMERIC(15, 2)";
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    System.IO.StreamWriter sw = System.IO.File.AppendText(filename);
                    sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }

            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Base19" + ex.ToString());
            }

        }

        /// <summary>
        /// Renames INCASARI.FACT_NR to SUMA_REP. In Firebird, ALTER COLUMN ... TO changes only the
        /// column's name and keeps its type.
        /// </summary>
        private void Update_Base_20()
        {
            // filename is declared before the try so that the catch can write the same marker.
            String filename = vfu.root_path + "/update_q_1020_x.log";
            try
            {
                if (!System.IO.File.Exists(filename))
                {
                    //data
                    String sql = "ALTER TABLE INCASARI ALTER COLUMN FACT_NR TO SUMA_REP";
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    // Once the rename has succeeded, FACT_NR no longer exists, so a repeat of this
                    // statement would fail. That is why the marker must follow.
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);

                    System.IO.StreamWriter sw = System.IO.File.AppendText(filename);
                    sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                // Reached whenever the rename or the marker write fails, including when FACT_NR
                // was already renamed by a run that left no marker.
                mylog.LogMessage("SelfUpdate::Base20:: ALREADY DONE" + ex.ToString());
                // The marker is written only when SUMA_REP is present, so any other failure is
                // retried on the next run.
                try
                {
                    // The probe decides the outcome: if SUMA_REP can be selected, the table
                    // already has the renamed column and the step counts as done.
                    FirebirdSql.Data.FirebirdClient.FbCommand probe = vfdbcon.CreateCommand();
                    probe.CommandText = "SELECT FIRST 1 SUMA_REP FROM INCASARI";
                    System.Data.IDataReader probeReader = probe.ExecuteReader();
                    probeReader.Close(); probeReader.Dispose();
                    probe.Dispose();
                }
                catch (System.Exception)
                {
                    // Leaving without a marker keeps the step pending, so it runs again on the
                    // next call.
                    return;
                }
                // Reached only when the probe succeeded, so a marker here always follows a
                // confirmed SUMA_REP column.
                System.IO.StreamWriter sw = System.IO.File.AppendText(filename);
                sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                sw.WriteLine("DO NOT DELETE THIS FILE!");
                sw.Close();
                sw.Dispose();
            }

        }

        /// <summary>
        /// Changes SUMA_REP to VARCHAR(1000), so it needs the column that Update_Base_20 creates by
        /// renaming FACT_NR. While SUMA_REP is missing, the ALTER throws, no marker is written and
        /// the step is retried on a later call.
        /// </summary>
        private void Update_Base_21()
        {
            try
            {
                String filename = vfu.root_path + "/update_q_1021_x.log";
                if (!System.IO.File.Exists(filename))
                {
                    //data
                    String sql = "ALTER TABLE INCASARI ALTER COLUMN SUMA_REP TYPE VARCHAR(1000)";
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    System.IO.StreamWriter sw = System.IO.File.AppendText(filename);
                    sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();
                    mylog.LogMessage("UPDATE Base - " + sql);
                }

            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Base21" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds PRODUSE.VALOARE as NUMERIC(15, 2) NOT NULL with default 0, so existing products
        /// start with a value of 0.
        /// </summary>
        private void Update_Base_22()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 VALOARE FROM PRODUSE";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
                catch (System.Exception)
                {
                    //data
                    String sql = "ALTER TABLE PRODUSE ADD VALOARE NUMERIC(15, 2) DEFAULT 0 NOT NULL";
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 22  - " + sql);
                }
            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_22" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds ANGAJAT to RECEPTIE as NOT NULL with a default of 0, so existing rows get 0, and only
        /// when the probe fails.
        /// </summary>
        private void Update_Base_23()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 ANGAJAT FROM RECEPTIE";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
                catch (System.Exception)
                {
                    //data
                    String sql = "ALTER TABLE RECEPTIE ADD ANGAJAT INTEGER DEFAULT 0 NOT NULL";
                    // The probe and this ALTER must name the same table and column. If only one
                    // were changed, the probe would keep failing and the ALTER would be attempted
                    // on every call.
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 23  - " + sql);
                }
            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_23" + ex.ToString());
            }
        }

        /// <summary>
        /// Same probe-then-add step as Update_Base_23, applied to BON_CONSUM. Existing rows receive
        /// 0 for the new NOT NULL column.
        /// </summary>
        private void Update_Base_24()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 ANGAJAT FROM BON_CONSUM";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
                catch (System.Exception)
                {
                    //data
                    String sql = "ALTER TABLE BON_CONSUM ADD ANGAJAT INTEGER DEFAULT 0 NOT NULL";
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 24  - " + sql);
                }
            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_24" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds PROFORME.EXCHANGE_ID with default 1. Update_Base_34 later adds SERIA to the same
        /// table under its own separate probe.
        /// </summary>
        private void Update_Base_25()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 EXCHANGE_ID FROM PROFORME";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
                catch (System.Exception)
                {
                    //data
                    String sql = "ALTER TABLE PROFORME ADD EXCHANGE_ID INTEGER DEFAULT 1 NOT NULL";
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 25  - " + sql);
                }
            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_25" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds AVIZE.EXCHANGE_ID with default 1 using the same probe-then-add pattern as the
        /// INCASARI and PROFORME steps.
        /// </summary>
        private void Update_Base_26()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 EXCHANGE_ID FROM AVIZE";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
                catch (System.Exception)
                {
                    //data
                    String sql = "ALTER TABLE AVIZE ADD EXCHANGE_ID INTEGER DEFAULT 1 NOT NULL";
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 26  - " + sql);
                }
            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_26" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds FACTURI.EXCHANGE_ID with default 1. FACTURI also gains SERIA in Update_Base_32,
        /// which is guarded by its own probe.
        /// </summary>
        private void Update_Base_27()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 EXCHANGE_ID FROM FACTURI";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
                catch (System.Exception)
                {
                    //data
                    String sql = "ALTER TABLE FACTURI ADD EXCHANGE_ID INTEGER DEFAULT 1 NOT NULL";
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 27  - " + sql);
                }
            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_27" + ex.ToString());
            }
        }

        /// <summary>
        /// Physically removes DELEGAT rows whose STATUS is 'DEL'. The step runs while
        /// update_q_1028_x.log is absent.
        /// </summary>
        private void Update_Base_28()
        {
            try
            {
                String filename = vfu.root_path + "/update_q_1028_x.log";
                if (!System.IO.File.Exists(filename))
                {
                    //data
                    String sql = "DELETE FROM DELEGAT WHERE STATUS='DEL'";
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    // ExecuteNonQuery succeeds even when no row matches, so a database without
                    // 'DEL' rows still gets its marker.
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    System.IO.StreamWriter sw = System.IO.File.AppendText(filename);
                    sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();
                    mylog.LogMessage("UPDATE Base - 28" + sql);
                }

            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Base28" + ex.ToString());
            }

        }

        /// <summary>
        /// Removes ANGAJAT rows whose STATUS is 'DEL' with the same marker pattern, using
        /// update_q_1029_x.log.
        /// </summary>
        private void Update_Base_29()
        {
            try
            {
                String filename = vfu.root_path + "/update_q_1029_x.log";
                if (!System.IO.File.Exists(filename))
                {
                    //data
                    String sql = "DELETE FROM ANGAJAT WHERE STATUS='DEL'";
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    System.IO.StreamWriter sw = System.IO.File.AppendText(filename);
                    sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();
                    mylog.LogMessage("UPDATE Base - 29" + sql);
                }

            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Base29" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds DISTRIBUITORI.DISCOUNT and fills it from the DISCOUNT table. The copy runs only in
        /// the call that adds the column; later calls find the column through the probe and leave
        /// its values alone.
        /// </summary>
        private void Update_Base_30()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 DISCOUNT FROM DISTRIBUITORI";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
                catch (System.Exception)
                {
                    //data
                    String sql = "ALTER TABLE DISTRIBUITORI ADD DISCOUNT NUMERIC(12, 2) DEFAULT 0.0 NOT NULL";
                    // Declared as IDbCommand so the same variable can later hold the commands that
                    // AddParameter fills.
                    System.Data.IDbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 30  - " + sql);

                    //update0
                    sql = "UPDATE DISTRIBUITORI SET DISCOUNT = 0";
                    // Sets every row to 0 before the copy, so distributors without an 'OK'
                    // discount row end with 0.
                    cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    mylog.LogMessage("UPDATE Base 30  - " + sql);
                    cmd.Dispose();

                    //update all discount
                    cmd = vfdbcon.CreateCommand();
                    // Only rows with STATUS 'OK' are copied. A null VALOARE becomes 0, and a null
                    // CLIENT leaves client_id at -1, which causes that row to be skipped.
                    cmd.CommandText = "SELECT VALOARE,CLIENT FROM DISCOUNT WHERE STATUS='OK'";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        Decimal valoare = 0;
                        int client_id = -1;
                        if (!reader.IsDBNull(0))
                        {
                            valoare = reader.GetDecimal(0);
                        }
                        if (!reader.IsDBNull(1))
                        {
                            client_id = reader.GetInt32(1);
                        }
                        // Each matching row overwrites that distributor's DISCOUNT. With several
                        // 'OK' rows for one CLIENT, the last one read wins, and the query has no
                        // ORDER BY to decide which row that is.
                        if (client_id != -1)
                        {
                            cmd = vfdbcon.CreateCommand();
                            cmd.CommandText = "UPDATE DISTRIBUITORI SET DISCOUNT = @discount WHERE ID = @id";
                            // Rounds to two places to fit NUMERIC(12, 2), with midpoints going
                            // away from zero. For example, 7.125 becomes 7.13 and -7.125 becomes
                            // -7.13, whereas the default banker's rounding would give 7.12.
                            AddParameter(cmd, "@discount", Math.Round(valoare, 2, MidpointRounding.AwayFromZero));
                            AddParameter(cmd, "@id", client_id);
                            // This update runs while the DISCOUNT reader is still open on the same
                            // connection.
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                        }
                    }
                    reader.Close(); reader.Dispose();

                    cmd.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_30" + ex.ToString());
            }
        }

        /// <summary>
        /// Removes DISTRIBUITORI rows whose STATUS is 'DEL', then rewrites values in four flag
        /// columns to DA and NU. All of this runs under the single marker update_q_1031_x.log.
        /// </summary>
        private void Update_Base_31()
        {
            try
            {
                String filename = vfu.root_path + "/update_q_1031_x.log";
                if (!System.IO.File.Exists(filename))
                {
                    //data
                    String sql = "DELETE FROM DISTRIBUITORI WHERE STATUS='DEL'";
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // For each flag column, the YES statement runs before the second statement,
                    // and each command is disposed right after it executes.
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd1 = vfdbcon.CreateCommand();
                    cmd1.CommandText = "UPDATE DISTRIBUITORI SET DISCOUNT_SEPARAT='DA' WHERE DISCOUNT_SEPARAT='YES'";
                    cmd1.ExecuteNonQuery(); cmd1.Dispose();

                    FirebirdSql.Data.FirebirdClient.FbCommand cmd2 = vfdbcon.CreateCommand();
                    cmd2.CommandText = "UPDATE DISTRIBUITORI SET DISCOUNT_SEPARAT='NU' WHERE DISCOUNT_SEPARAT!='NO'";
                    cmd2.ExecuteNonQuery(); cmd2.Dispose();

                    FirebirdSql.Data.FirebirdClient.FbCommand cmd3 = vfdbcon.CreateCommand();
                    cmd3.CommandText = "UPDATE DISTRIBUITORI SET CODCLIENT_AVIZ='DA' WHERE CODCLIENT_AVIZ='YES'";
                    cmd3.ExecuteNonQuery(); cmd3.Dispose();

                    FirebirdSql.Data.FirebirdClient.FbCommand cmd4 = vfdbcon.CreateCommand();
                    cmd4.CommandText = "UPDATE DISTRIBUITORI SET CODCLIENT_AVIZ='NU' WHERE CODCLIENT_AVIZ='NO'";
                    cmd4.ExecuteNonQuery(); cmd4.Dispose();

                    FirebirdSql.Data.FirebirdClient.FbCommand cmd5 = vfdbcon.CreateCommand();
                    cmd5.CommandText = "UPDATE DISTRIBUITORI SET CODCLIENT_PE_FACTURA='DA' WHERE CODCLIENT_PE_FACTURA='YES'";
                    cmd5.ExecuteNonQuery(); cmd5.Dispose();

                    FirebirdSql.Data.FirebirdClient.FbCommand cmd6 = vfdbcon.CreateCommand();
                    cmd6.CommandText = "UPDATE DISTRIBUITORI SET CODCLIENT_PE_FACTURA='NU' WHERE CODCLIENT_PE_FACTURA='NO'";
                    cmd6.ExecuteNonQuery(); cmd6.Dispose();

                    FirebirdSql.Data.FirebirdClient.FbCommand cmd7 = vfdbcon.CreateCommand();
                    cmd7.CommandText = "UPDATE DISTRIBUITORI SET NOTA_PE_AVIZ='DA' WHERE NOTA_PE_AVIZ='YES'";
                    cmd7.ExecuteNonQuery(); cmd7.Dispose();

                    FirebirdSql.Data.FirebirdClient.FbCommand cmd8 = vfdbcon.CreateCommand();
                    cmd8.CommandText = "UPDATE DISTRIBUITORI SET NOTA_PE_AVIZ='NU' WHERE NOTA_PE_AVIZ='NO'";
                    cmd8.ExecuteNonQuery(); cmd8.Dispose();

                    // The marker is written only after the delete and all eight updates have
                    // succeeded. A failure part way leaves no marker, so the whole sequence of
                    // nine statements runs again on the next call.
                    System.IO.StreamWriter sw = System.IO.File.AppendText(filename);
                    sw.WriteLine(DateTime.Now.ToString(vfu.fullclientdateformat));
                    sw.WriteLine("DO NOT DELETE THIS FILE!");
                    sw.Close();
                    sw.Dispose();
                    // At this point sql still holds the DELETE statement, so the log shows that
                    // text and not the updates.
                    mylog.LogMessage("UPDATE Base - 31 DEL + YES-DA (distr.)" + sql);
                }

            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Base31" + ex.ToString());
            }

        }

        /// <summary>
        /// Adds FACTURI.SERIA, then splits each invoice NR that begins with a TIP='F' series into
        /// SERIA and the rest of the number. The split runs only in the call that adds the column.
        /// </summary>
        private void Update_Base_32()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 SERIA FROM FACTURI";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
                catch (System.Exception)
                {
                    //data
                    String sql = "ALTER TABLE FACTURI ADD SERIA VARCHAR(20) DEFAULT '' NOT NULL";
                    System.Data.IDbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 32  - " + sql);

                    cmd = vfdbcon.CreateCommand();
                    // Sorting by CHAR_LENGTH descending lets a longer series claim a number before
                    // a shorter prefix of it. With series 'AB' and 'ABC', NR 'ABC12' is split into
                    // 'ABC' and '12' rather than into 'AB' and 'C12'.
                    cmd.CommandText = "SELECT SERIE FROM SERII_FACT WHERE TIP='F' ORDER BY CHAR_LENGTH(SERIE) DESC";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // A null SERIE falls back to the literal prefix 'xxx' for the pattern and
                        // the split.
                        String sercur = "xxx";
                        if (!reader.IsDBNull(0))
                        {
                            sercur = reader.GetString(0);
                        }
                        System.Data.IDbCommand cmd1 = vfdbcon.CreateCommand();
                        cmd1.CommandText = "SELECT ID,NR FROM FACTURI WHERE NR LIKE @serie AND SERIA=''";
                        // LIKE is case sensitive in Firebird, and "%" and "_" inside a series act
                        // as wildcards. Numbers that already got a series earlier in this loop
                        // are skipped, and longer series are tried first.
                        AddParameter(cmd1, "@serie", sercur + "%");
                        // This inner reader, and the updates it drives, run while the outer series
                        // reader is still open.
                        System.Data.IDataReader reader1 = cmd1.ExecuteReader();
                        while (reader1.Read())
                        {
                            int docid = 0;
                            String docnr = "";
                            if (!reader1.IsDBNull(0))
                            {
                                docid = reader1.GetInt32(0);
                            }
                            if (!reader1.IsDBNull(1))
                            {
                                docnr = reader1.GetString(1);
                            }
                            // Strips the series prefix. With sercur 'F' and docnr 'F0042',
                            // Substring(1, 4) yields '0042', which becomes the new NR while 'F'
                            // goes to SERIA.
                            String newnr = docnr.Substring(sercur.Length, docnr.Length - sercur.Length);
                            // repar
                            System.Data.IDbCommand repcmd = vfdbcon.CreateCommand();
                            // NR and SERIA change in one statement, so a row leaves the SERIA=''
                            // set in the same update that shortens its number.
                            repcmd.CommandText = "UPDATE FACTURI SET NR=@nr, SERIA=@seria WHERE ID=@id";
                            AddParameter(repcmd, "@nr", newnr);
                            AddParameter(repcmd, "@seria", sercur);
                            AddParameter(repcmd, "@id", docid);
                            repcmd.ExecuteNonQuery();
                            repcmd.Dispose();
                            mylog.LogMessage("UPDATE FACTURA " + docnr + " >> SER.:" + sercur + " Nr.:" + newnr);
                        }
                        reader1.Close(); reader1.Dispose();
                    }
                    // The outer reader is closed only after every series has been processed.
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_32" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds AVIZE.SERIA and splits AVIZE numbers by series using the same nested-reader loop as
        /// Update_Base_32. This time it works from the TIP='A' rows of SERII_FACT.
        /// </summary>
        private void Update_Base_33()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 SERIA FROM AVIZE";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
                catch (System.Exception)
                {
                    //data
                    String sql = "ALTER TABLE AVIZE ADD SERIA VARCHAR(20) DEFAULT '' NOT NULL";
                    System.Data.IDbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 33  - " + sql);

                    cmd = vfdbcon.CreateCommand();
                    // TIP='A' picks the series applied to AVIZE, just as 'F' feeds FACTURI in
                    // Update_Base_32 and 'P' feeds PROFORME in Update_Base_34.
                    cmd.CommandText = "SELECT SERIE FROM SERII_FACT WHERE TIP='A'";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        String sercur = "xxx";
                        if (!reader.IsDBNull(0))
                        {
                            sercur = reader.GetString(0);
                        }
                        System.Data.IDbCommand cmd1 = vfdbcon.CreateCommand();
                        cmd1.CommandText = "SELECT ID,NR FROM AVIZE WHERE NR LIKE @serie";
                        AddParameter(cmd1, "@serie", sercur + "%");
                        System.Data.IDataReader reader1 = cmd1.ExecuteReader();
                        while (reader1.Read())
                        {
                            int docid = 0;
                            String docnr = "";
                            if (!reader1.IsDBNull(0))
                            {
                                docid = reader1.GetInt32(0);
                            }
                            if (!reader1.IsDBNull(1))
                            {
                                docnr = reader1.GetString(1);
                            }
                            // For example, with sercur 'AV' and docnr 'AV15', Substring(2, 2)
                            // gives '15'. The row is then stored with NR '15' and SERIA 'AV'.
                            String newnr = docnr.Substring(sercur.Length, docnr.Length - sercur.Length);
                            // repar
                            System.Data.IDbCommand repcmd = vfdbcon.CreateCommand();
                            repcmd.CommandText = "UPDATE AVIZE SET NR=@nr, SERIA=@seria WHERE ID=@id";
                            AddParameter(repcmd, "@nr", newnr);
                            AddParameter(repcmd, "@seria", sercur);
                            AddParameter(repcmd, "@id", docid);
                            repcmd.ExecuteNonQuery();
                            repcmd.Dispose();
                            mylog.LogMessage("UPDATE AVIZ " + docnr + " >> SER.:" + sercur + " Nr.:" + newnr);
                        }
                        // Each series' reader is closed before the next series is read, so only
                        // one inner cursor is open at a time.
                        reader1.Close(); reader1.Dispose();
                    }
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                mylog.LogMessage("SelfUpdate::Update_33" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds PROFORME.SERIA and splits PROFORME numbers by the TIP='P' series. It uses the same
        /// probe, ALTER and nested loop as Update_Base_33.
        /// </summary>
        private void Update_Base_34()
        {
            try
            {
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 1 SERIA FROM PROFORME";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
                catch (System.Exception)
                {
                    //data
                    String sql = "ALTER TABLE PROFORME ADD SERIA VARCHAR(20) DEFAULT '' NOT NULL";
                    System.Data.IDbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    mylog.LogMessage("UPDATE Base 34  - " + sql);

                    cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT SERIE FROM SERII_FACT WHERE TIP='P'";
                    System.Data.IDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        String sercur = "xxx";
                        if (!reader.IsDBNull(0))
                        {
                            sercur = reader.GetString(0);
                        }
                        System.Data.IDbCommand cmd1 = vfdbcon.CreateCommand();
                        cmd1.CommandText = "SELECT ID,NR FROM PROFORME WHERE NR LIKE @serie";
                        AddParameter(cmd1, "@serie", sercur + "%");
                        System.Data.IDataReader reader1 = cmd1.ExecuteReader();
                        while (reader1.Read())
                        {
                            int docid = 0;
                            String docnr = "";
                            if (!reader1.IsDBNull(0))
                            {
                                docid = reader1.GetInt32(0);
                            }
                            if (!reader1.IsDBNull(1))
                            {
                                docnr = reader1.GetString(1);
                            }
                            // For example, with sercur 'PF' and docnr 'PF7', Substring(2, 1) gives
                            // '7'. The row is then written with NR '7' and SERIA 'PF'.
                            String newnr = docnr.Substring(sercur.Length, docnr.Length - sercur.Length);
                            // repar
                            System.Data.IDbCommand repcmd = vfdbcon.CreateCommand();
                            repcmd.CommandText = "UPDATE PROFORME SET NR=@nr, SERIA=@seria WHERE ID=@id";
                            AddParameter(repcmd, "@nr", newnr);
                            AddParameter(repcmd, "@seria", sercur);
                            AddParameter(repcmd, "@id", docid);
                            repcmd.ExecuteNonQuery();
                            repcmd.Dispose();
                            mylog.LogMessage("UPDATE PROF. " + docnr + " >> SER.:" + sercur + " Nr.:" + newnr);
                        }
                        reader1.Close(); reader1.Dispose();
                    }
                    reader.Close(); reader.Dispose();
                    cmd.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                // Catches failures from the ALTER and from the renumbering loop alike. A failure
                // after the ALTER leaves SERIA in place, so the probe passes on later calls and
                // the loop is not repeated.
                mylog.LogMessage("SelfUpdate::Update_34" + ex.ToString());
            }
        }
    }
}
