/*
 * A small form that copies current stock from the local Firebird database into the s2s_prod table
 * of an online MySQL database. The constructor opens the MySQL connection and the Dispose in the
 * designer part closes it, so one connection serves the form's whole lifetime. The send button
 * runs ExportAll on the UI thread. For each top-level product group, ExportAll deletes that
 * group's online rows, computes each product's stock in the group through VFUtils and inserts all
 * positive stocks in one statement. Progress goes to the bar, the group label, the terminal box
 * and a daily log file.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Data;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.IO;

namespace ObneTra
{
    public partial class StocSync : System.Windows.Forms.Form
    {
        public string product2load = "";
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        /// <summary>
        /// Opened in the constructor and used by every MySQL command in ExportAll.
        /// </summary>
        private MySQLDriverCS.MySQLConnection MyConnection;
        private vflog mylog;
        private VFUtils vfu;

        public StocSync(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            // A failed connect is only logged, and the form still opens.
            ConnectToMysqlServer();
        }

        private void ConnectToMysqlServer()
        {
            try
            {
                MySQLDriverCS.MySQLConnectionString connstring =
                    new MySQLDriverCS.MySQLConnectionString(vfu.mysql_server,
                        vfu.mysql_db, vfu.mysql_user, vfu.mysql_pass);
                MyConnection = new MySQLDriverCS.MySQLConnection(connstring.AsString);
                MyConnection.Open();
            }
            catch (Exception er)
            {
                mylog.LogMessage("Eroare conectare la baza de date ONLINE! " + er.ToString());
            }
        }

        /// <summary>
        /// Called from Dispose, so closing the form releases the connection.
        /// </summary>
        private void DisConnectToMysqlServer()
        {
            try
            {
                if (MyConnection != null)
                {
                    MyConnection.Close();
                    MyConnection.Dispose();
                }
            }
            catch (Exception er)
            {
                mylog.LogMessage("MySql Disconnect! " + er.ToString());
            }
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void WriteSyncLog(string logline)
        {
            if (!Directory.Exists(vfu.root_path + "/log"))
            {
                Directory.CreateDirectory(vfu.root_path + "/log");
            }

            // One file per day, appended to; month and day are not zero-padded in the name.
            StreamWriter sw = File.AppendText(vfu.root_path + "/log/stoc_sync_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            sw.WriteLine(DateTime.Now.ToString(vfu.extraclientdateformat) + ": " + logline);
            sw.Close();
        }

        /// <summary>
        /// Prepares a value for use between single quotes in the MySQL statements. Backslashes are
        /// doubled first, then apostrophes, so it's becomes it''s.
        /// </summary>
        private string EscapeSql(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        private void ExportAll()
        {       
            try
            {
                Log("INITIALIZARE...");
                // p counts products across all groups while Maximum holds a single product count,
                // so the guard below stops the bar once p passes Maximum.
                int p = 1;
                int nr = vfu.CountProduse(false);
                progressBar_status.Minimum = 0;
                progressBar_status.Maximum = nr;

                System.Data.IDbCommand cmd_fb = vfdbcon.CreateCommand();
                // Only top-level groups are synced; CONT becomes the online gest_id and ID selects
                // which group's stock is computed.
                cmd_fb.CommandText = "SELECT CONT,DENUMIRE,ID FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
                System.Data.IDataReader reader_fb = cmd_fb.ExecuteReader();
                while (reader_fb.Read())
                {
                    // Null columns fall back to gest_id "1", name "N/A" and group -1.
                    string gest_id = "1";
                    if (!reader_fb.IsDBNull(0)) gest_id = reader_fb.GetString(0);
                    string gest_name = "N/A";
                    if (!reader_fb.IsDBNull(1)) gest_name = reader_fb.GetString(1);
                    int grupa = -1;
                    if (!reader_fb.IsDBNull(2)) grupa = reader_fb.GetInt32(2);

                    lbl_gestcur.Text = gest_name;
                    // The loop runs on the UI thread, so DoEvents lets the label repaint between
                    // groups.
                    Application.DoEvents();

                    /* delete curent stoc */
                    Log("Stergere stoc de pe gestiunea: " + gest_id);
                    // The group's old rows are removed before the new ones are built; if a later
                    // step throws, the group stays empty online and the remaining groups are
                    // skipped.
                    MySQLDriverCS.MySQLCommand cmd_mysql = new MySQLDriverCS.MySQLCommand("DELETE FROM s2s_prod WHERE gest_id='" + EscapeSql(gest_id) + "'", MyConnection);
                    cmd_mysql.ExecuteNonQuery();
                    cmd_mysql.Dispose();

                    /* prepare products */                    
                    System.Data.IDbCommand cmd_fb_prod = vfdbcon.CreateCommand();
                    // Every product is read again for each group; its stock in that group comes
                    // from GetStocProdus.
                    cmd_fb_prod.CommandText = "SELECT ID,NUME,BRUT FROM PRODUSE ORDER BY NUME";
                    System.Data.IDataReader reader_fb_prod = cmd_fb_prod.ExecuteReader();
                    string sql = ""; 
                    while (reader_fb_prod.Read())
                    {
                        string id = "";
                        if (!reader_fb_prod.IsDBNull(0)) id = reader_fb_prod.GetString(0);
                        string name = "N/A";
                        if (!reader_fb_prod.IsDBNull(1)) name = reader_fb_prod.GetString(1);
                        decimal  brut = 0;
                        if (!reader_fb_prod.IsDBNull(2)) brut = reader_fb_prod.GetDecimal(2);

                        decimal stoc = vfu.GetStocProdus(id, grupa);
                        p++;
                        if (p <= progressBar_status.Maximum)
                            progressBar_status.Value = p;
                        // Zero and negative stock are left out of the online table.
                        if (stoc > 0)
                        {
                            if (sql.Length > 0)
                                sql += ",";
                            sql += "('"+ EscapeSql(id) + "','" + EscapeSql(name) + "','" + EscapeSql(gest_name) + "','" + EscapeSql(gest_id) + "'," + stoc + ")";
                        }
                    }
                    reader_fb_prod.Close();
                    reader_fb_prod.Dispose();
                    cmd_fb_prod.Dispose();
                    // This is true whenever at least one tuple was added, since each tuple is
                    // longer than three characters; otherwise no INSERT runs.
                    if (sql.Length > 3)
                    {
                        // The logged copy drops the parentheses from the value list.
                        string logsql = sql.Replace("(", "");
                        logsql = logsql.Replace(")", "");
                        Log(logsql);
                        /* write stock */
                        cmd_mysql = new MySQLDriverCS.MySQLCommand("INSERT INTO s2s_prod (`prod_id`,`nume`,`gest_nume`,`gest_id`,`stoc`) VALUES " + sql + ";", MyConnection);
                        cmd_mysql.ExecuteNonQuery();
                        cmd_mysql.Dispose();
                    }
                }
                reader_fb.Close();
                reader_fb.Dispose();
                cmd_fb.Dispose();
                    

                Log("DECONECTARE...END.");
            }
            catch (Exception er)
            {
                mylog.LogMessage("StocSync::ExportAll" + er.ToString());
            }
        }

        private void Log(string msg)
        {
            msg += "\n";
            // Invoke runs the update on the control's own thread, so Log also works when called
            // from a non-UI thread.
            rtfTerminal.Invoke(new EventHandler(delegate {
                rtfTerminal.SelectedText = string.Empty;
                rtfTerminal.AppendText(msg);
                rtfTerminal.ScrollToCaret();
            }));
            // msg already ends in a newline and WriteLine adds another, so each file entry is
            // followed by a blank line.
            WriteSyncLog(msg);
        } 

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btn_cat_prod_Click(object sender, EventArgs e)
        {
            // Runs synchronously: the handler returns only after every group is sent or an error
            // is logged.
            ExportAll();
        }
    }
}
