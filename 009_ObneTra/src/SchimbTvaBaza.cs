/*
 * Converts VAT rates of 20 to 19 in a Firebird database, reprices the products tied to them and
 * writes a price-change report as a CSV file. When OK is clicked, the handler requires a local
 * server and runs a modal backup. It then rewrites the matching TVA rows and walks the affected
 * products. With the checkbox set it recomputes gross prices and records stock-bearing changes in
 * MODIFICARI_PRET for the chosen gestiune or for each top-level one; otherwise it recomputes only
 * net prices. Log echoes each step to the on-screen terminal and to log files picked by the shared
 * counter cnt, and FillGest fills at load the gestiune list the handler reads.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public partial class SchimbTvaBaza : Form
    {

        /// <summary>
        /// Connection supplied by the caller; every query and update on this form goes through it,
        /// and no shown code here closes it.
        /// </summary>
        FbConnection vfdbcon;
        private vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Products processed in the current run, set by button_ok_Click and read by Log to choose
        /// which log file a line goes to.
        /// </summary>
        int cnt = 0;
        /// <summary>
        /// Lines written to the terminal box since it was last cleared; Log resets it after 1000.
        /// </summary>
        private int loglinecount;

        /// <summary>
        /// Database host; button_ok_Click stops before any change unless this is localhost or
        /// 127.0.0.1. The constructor replaces this default.
        /// </summary>
        private string FirebirdServer = "localhost";
        private string dbpath = "";
        /// <summary>
        /// Keeps the caller's connection, helpers, host and database path; dbpath is used only when
        /// the backup form is opened.
        /// </summary>
        public SchimbTvaBaza(FbConnection vfdbcon,VFUtils vfu,string FirebirdServer,string dbpath)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.FirebirdServer = FirebirdServer;
            this.dbpath = dbpath;
            mylog = new vflog();
        }

        private void button_close_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // Collects the IDs of every rate that was 20, comma-separated. Once those rows are
            // set to 19, no rate can be found by the value 20 any more, so the product queries
            // below select by these IDs instead. Until every product is converted, a failure sets
            // these rates back to 20, so that a new run finds them and finishes the conversion.
            string tval = "";
            StreamWriter csv = null;

            try
            {
                // Both buttons are disabled before any work, because Log calls
                // Application.DoEvents, which processes pending clicks while this handler is still
                // running.
                button_close.Enabled = false;
                button_ok.Enabled = false;

                Log("Generare backup...");

                // A remote host ends the run here, before the backup and before any row is
                // touched.
                if (FirebirdServer != "localhost" && FirebirdServer != "127.0.0.1")
                {
                    MessageBox.Show("ATENTIE! Baza de date NU se afla pe acest calculator! Operatiune disponibila DOAR DE PE SERVER!", "eroare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                    return;
                }

                // The backup dialog blocks until it is closed, so it completes before the first
                // UPDATE below.
                BackupForm BQ = new BackupForm(vfdbcon, vfu, dbpath, false);
                BQ.ShowDialog();
                BQ.Dispose();

                IDbCommand cmd1 = vfdbcon.CreateCommand();
                cmd1.CommandText = "SELECT ID,TVA_NAME FROM TVA WHERE TVA_VAL=20";

                // This reader stays open while an UPDATE runs for each row it returns.
                IDataReader dr1 = cmd1.ExecuteReader();
               
                while (dr1.Read())
                {
                    int tva_id = -1;
                    string tva_name = "";
                    if (!dr1.IsDBNull(0))
                        tva_id = dr1.GetInt32(0);
                    if (!dr1.IsDBNull(1))
                        tva_name = dr1.GetString(1);
                    Log("TVA 20%: "+ tva_name +" ...convertire in 19");

                    // Builds a list such as "3,7" for IDs 3 and 7, later placed in IN (3,7).
                    if (tval != "")
                        tval = tval + ",";
                    // The ID is added before its UPDATE runs, so if that UPDATE throws, the
                    // restore in the catch block still covers it, setting a row that is still 20
                    // back to 20.
                    tval = tval + tva_id;

                    FbCommand cmdxx = vfdbcon.CreateCommand();
                    cmdxx.CommandText = "UPDATE TVA SET TVA_VAL=19 WHERE ID=" + tva_id;
                    cmdxx.ExecuteNonQuery();
                    cmdxx.Dispose();
                    
                }

                dr1.Close();
                dr1.Dispose();
                cmd1.Dispose();

                // -1 stands for the "TOATE" choice and sends the gross-price branch to its loop
                // over every top-level group.
                int id_categ = -1;
                string NUME_CATEG = "";
                // Index 0 is "TOATE", which FillGest adds first; any higher index is a group name,
                // which GetIdCategorie turns into its ID.
                if (combo_gest.SelectedIndex > 0)
                {
                    NUME_CATEG = combo_gest.SelectedItem.ToString();
                    id_categ = vfu.GetIdCategorie(NUME_CATEG, true);
                }

                int prod_cnt = 0;
                progressBar1.Minimum = 0;

                // With no rate of 20 there is nothing to convert: the run ends before the report
                // is opened, and no message is shown.
                if (tval == "")
                    return;

                cmd1 = vfdbcon.CreateCommand();
                // This count only sizes the progress bar and the "n/total" label.
                cmd1.CommandText = "SELECT COUNT(ID) FROM PRODUSE WHERE TVA_ID IN (" + tval + ")";
                dr1 = cmd1.ExecuteReader();
                if (dr1.Read())
                {
                    if (!dr1.IsDBNull(0))
                        prod_cnt = dr1.GetInt32(0);
                }

                dr1.Close();
                dr1.Dispose();
                cmd1.Dispose();

                progressBar1.Maximum = prod_cnt;

                cmd1 = vfdbcon.CreateCommand();

                #region Proces verbal

                // The report folder under root_path is created on first use.
                if (!Directory.Exists(vfu.root_path + "/ProcesVerbalDeModificarePret"))
                    Directory.CreateDirectory(vfu.root_path + "/ProcesVerbalDeModificarePret");

                // AppendText keeps earlier runs: each run adds a new header block and its rows
                // beneath what is already in the file.
                csv = File.AppendText(vfu.root_path + "/ProcesVerbalDeModificarePret/tva_20_19.csv");
                csv.WriteLine("\"Proces verbal de modificare preturi\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"");
                csv.WriteLine("\"Numar 1 din 01.01.2017\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"");
                csv.WriteLine("\"Explicatie: Reducere pret de vanzare\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"");
                // Two header rows name the 14 columns that every data row and the totals row fill
                // in the same order.
                csv.WriteLine("\"Nr\",\"Articol\",\"\",\"Cant\",\"Pret vechi\",\"\",\"Pret nou\",\"\",\"Diferente\",\"Pret final 20% Rotunjit\",\"Adaos\",\"Tva Adaos\",\"Valoare Finala\",\"Gest\"");
                csv.WriteLine("\"\"  ,\"Denumire\",\"Um\",\"\" ,\"Unitar TVA20%\",\"Valoare cu TVA20%\",\"UnitarTva19%\",\"Valoare cu TVA19%\",\"Valoare\",\"\",\"\",\"\",\"\",\"\"");
                #endregion
                

                // Ordered by name, so the report lists products alphabetically and numbers them by
                // cnt in that order.
                cmd1.CommandText = "SELECT ID,PRET,BRUT,NUME,TVA_ID,PRODIMG,UM FROM PRODUSE WHERE  TVA_ID IN (" + tval + ") ORDER BY NUME";
                dr1 = cmd1.ExecuteReader();
                cnt = 0;

                decimal total = 0;
                decimal total_brut = 0;
                while (dr1.Read())
                {
                    cnt++;
                    lbl_prg.Text = cnt + "/" + prod_cnt;
                    // Keeps Value within the bar's range; the last row, where cnt equals the
                    // maximum, leaves the bar one step short of full.
                    if (cnt < progressBar1.Maximum)
                        progressBar1.Value = cnt;

                    string prodid = "";
                    // The product ID is read as a string and passed only as a parameter in the
                    // statements below.
                    if (!dr1.IsDBNull(0)) prodid = dr1.GetString(0);

                    decimal prod_pret = 0;
                    if (!dr1.IsDBNull(1)) prod_pret = dr1.GetDecimal(1);

                    decimal prod_brut = 0;
                    if (!dr1.IsDBNull(2)) prod_brut = dr1.GetDecimal(2);

                    string prod_name = "";
                    if (!dr1.IsDBNull(3)) prod_name = dr1.GetString(3);

                    int tva_id = -1;
                    if (!dr1.IsDBNull(4)) tva_id = dr1.GetInt32(4);

                    string imgname = "";
                    if (!dr1.IsDBNull(5)) imgname = dr1.GetString(5);

                    int um_id = -1;
                    if (!dr1.IsDBNull(6)) um_id = dr1.GetInt32(6);


                    // Rows whose BRUT equals PRET get a net price derived from the gross one. The
                    // old 20% rate is used, since the TVA rows above already hold 19.
                    if (prod_brut == prod_pret)
                        prod_pret = vfu.CALC_GetNetValueFromBrut(prod_brut, 20);

                    // Gross mode: a new gross price at 19% is built from the net price, and both
                    // BRUT and PRET are written.
                    if (check_schimba_brut.Checked)//brut
                    {
                        decimal pret = vfu.CALC_GetBrutValueProd(prod_pret, 19);
                        pret = Math.Round(pret, 2, MidpointRounding.AwayFromZero);
                        // The gross is rounded twice, first to 2 decimals and then to 1; e.g.
                        // 11.95 stays 11.95 and then becomes 12.0 (midpoint away from zero), while
                        // 11.94 becomes 11.9.
                        decimal final = Math.Round(pret, 1, MidpointRounding.AwayFromZero);

                        FbCommand cmdx = vfdbcon.CreateCommand();
                        // PRET is written together with BRUT, so a net price derived above from
                        // BRUT at 20% is stored as well.
                        cmdx.CommandText = "UPDATE PRODUSE SET BRUT=" + final + ",PRET=" + prod_pret + " WHERE ID=@prodid";
                        cmdx.Parameters.AddWithValue("@prodid", prodid);
                        cmdx.ExecuteNonQuery();
                        cmdx.Dispose();

                        Log(prod_name + " BRUT." + prod_brut + " >> " + final);

                       string umn = vfu.GetNumeScurtUM(um_id);
                        
                        // A specific gestiune: stock and report rows come from that one group
                        // only.
                        if (id_categ > 0)
                        {
                            decimal stq = vfu.GetStocProdus(prodid, id_categ);

                            // Only non-zero stock is recorded in MODIFICARI_PRET; the report row
                            // below is written in either case, with zero values when there is no
                            // stock.
                            if (stq != 0) //record in modif pret
                            {

                                cmdx = vfdbcon.CreateCommand();
                                cmdx.CommandText = "SELECT max(ID) FROM MODIFICARI_PRET";

                                IDataReader dr2 = cmdx.ExecuteReader(CommandBehavior.SingleRow);
                                int LastIdModif = 0;
                                if (dr2.Read())
                                {
                                    if (!dr2.IsDBNull(0))
                                        LastIdModif = dr2.GetInt32(0);
                                }
                                // The next ID is the current maximum plus one; an empty table
                                // returns NULL, so the first ID is 1.
                                int NewId = LastIdModif + 1;
                                dr2.Close();
                                dr2.Dispose();
                                cmdx.Dispose();

                                FbCommand cmd3 = vfdbcon.CreateCommand();
                                Log("STOC: " + stq);
                                cmd3.CommandText = "INSERT INTO MODIFICARI_PRET(ID,CANT,PROD_ID,BARCODE,BRUT_VECHI,BRUT_NOU,NUME,DATA_MODIF,GESTID) " +
                                                   "VALUES(" + NewId + "," + stq + ",@prodid,@barcode," + prod_brut + "," + final + ",@nume,'" + DateTime.Now.ToString(vfu.dblongdateformat) + "'," + id_categ + ")";
                                cmd3.Parameters.AddWithValue("@prodid", prodid);
                                cmd3.Parameters.AddWithValue("@barcode", imgname);
                                cmd3.Parameters.AddWithValue("@nume", prod_name);
                                cmd3.ExecuteNonQuery();
                                cmd3.Dispose();
                            }
                           
                            // Example: stock 3, old gross 12.10, pret 11.96, final 12.0 gives old
                            // value 36.30, new value 35.88, difference 3 × (12.0 − 12.10) = −0.30,
                            // adaos 0.04 and final value 36.00.
                            decimal catch_val_vechi_TVA_20 = Math.Round((stq * prod_brut), 2, MidpointRounding.AwayFromZero);
                            decimal catch_val_nou = Math.Round((stq * pret), 2, MidpointRounding.AwayFromZero);
                            decimal val_diferenta= Math.Round((stq * (final - prod_brut)), 2, MidpointRounding.AwayFromZero);
                            total += val_diferenta;
                            decimal catch_adaos = Math.Round((final - pret), 2, MidpointRounding.AwayFromZero);
                            // total_brut sums the per-unit adaos without multiplying by stock,
                            // while total sums stock-weighted differences.
                            total_brut += catch_adaos;
                            // The tax share of the adaos is taken with the 20 rate.
                            decimal catch_tva_adaos = vfu.CALC_GetTvaValueFromBrut(catch_adaos,20);
                            decimal val_finala = Math.Round((stq * final), 2, MidpointRounding.AwayFromZero);
                             csv.WriteLine("\"" + cnt + "\",\"" + prod_name + "\",\""
                                                + umn + "\",\"" + stq + "\" ,\"" + prod_brut + "\",\"" + catch_val_vechi_TVA_20 + "\",\""
                                                + pret + "\",\"" + catch_val_nou + "\",\"" + val_diferenta + "\",\""
                                                + final + "\",\"" + catch_adaos+ "\",\"" + catch_tva_adaos + "\",\"" + val_finala + "\",\""
                                                + NUME_CATEG + "\"");
                        }
                        else
                        {
                            //if TOATE
                           IDbCommand comx = vfdbcon.CreateCommand();
                           // This is the same top-level group query FillGest uses, so "TOATE"
                           // covers every gestiune the list offers.
                           comx.CommandText = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
                           IDataReader rdr2 = comx.ExecuteReader();

                           while (rdr2.Read())
                           {

                                int gestid = -1;
                                if (!rdr2.IsDBNull(0))
                                    gestid = rdr2.GetInt32(0);

                                string gestnume = "N/A";
                                if (!rdr2.IsDBNull(1))
                                    gestnume = rdr2.GetString(1);


                                // The maximum ID is read for each group even when its stock is
                                // zero; NewId is used only by the INSERT.
                                cmdx = vfdbcon.CreateCommand();
                                cmdx.CommandText = "SELECT max(ID) FROM MODIFICARI_PRET";

                                IDataReader dr2 = cmdx.ExecuteReader(CommandBehavior.SingleRow);
                                int LastIdModif = 0;
                                if (dr2.Read())
                                {
                                    if (!dr2.IsDBNull(0))
                                        LastIdModif = dr2.GetInt32(0);
                                }
                                int NewId = LastIdModif + 1;
                                dr2.Close();
                                dr2.Dispose();
                                cmdx.Dispose();

                                // Stock is looked up per group, so one product can produce several
                                // MODIFICARI_PRET rows, one for each group where it has stock.
                                decimal stoc = vfu.GetStocProdus(prodid, gestid);

                                if (stoc != 0) //record in modif pret
                                {
                                    FbCommand cmd3 = vfdbcon.CreateCommand();
                                    Log("STOC (" + gestnume + "):" + stoc);
                                    cmd3.CommandText = "INSERT INTO MODIFICARI_PRET(ID,CANT,PROD_ID,BARCODE,BRUT_VECHI,BRUT_NOU,NUME,DATA_MODIF,GESTID) " +
                                                       "VALUES(" + NewId + "," + stoc + ",@prodid,@barcode," + prod_brut + "," + final + ",@nume,'" + DateTime.Now.ToString(vfu.dblongdateformat) + "'," + gestid + ")";
                                    cmd3.Parameters.AddWithValue("@prodid", prodid);
                                    cmd3.Parameters.AddWithValue("@barcode", imgname);
                                    cmd3.Parameters.AddWithValue("@nume", prod_name);
                                    cmd3.ExecuteNonQuery();
                                    cmd3.Dispose();
                                }

                                decimal catch_val_vechi_TVA_20 = Math.Round((stoc * prod_brut), 2, MidpointRounding.AwayFromZero);
                                decimal catch_val_nou = Math.Round((stoc * pret), 2, MidpointRounding.AwayFromZero);
                                decimal val_diferenta = Math.Round((stoc * (final - prod_brut)), 2, MidpointRounding.AwayFromZero);
                                total += val_diferenta;
                                decimal catch_adaos = Math.Round((final - pret), 2, MidpointRounding.AwayFromZero);
                                total_brut += catch_adaos;
                                decimal catch_tva_adaos = vfu.CALC_GetTvaValueFromBrut(catch_adaos, 20);
                                decimal val_finala = Math.Round((stoc * final), 2, MidpointRounding.AwayFromZero);
                                // One report row is written per product per group, all sharing the
                                // same product number cnt.
                                csv.WriteLine("\"" + cnt + "\",\"" + prod_name + "\",\""
                                                   + umn + "\",\"" + stoc + "\" ,\"" + prod_brut + "\",\"" + catch_val_vechi_TVA_20 + "\",\""
                                                   + pret + "\",\"" + catch_val_nou + "\",\"" + val_diferenta + "\",\""
                                                   + final + "\",\"" + catch_adaos + "\",\"" + catch_tva_adaos + "\",\"" + val_finala + "\",\""
                                                   + gestnume + "\"");
                            }

                            rdr2.Close();
                            rdr2.Dispose();
                            comx.Dispose();
                        }
                    }
                    else //net
                    {
                        // Net mode: BRUT stays as it is and only PRET is recomputed from the gross
                        // price at 19%.
                        decimal newnet = vfu.CALC_GetNetValueFromBrut(prod_brut, 19,false);
                        FbCommand cmdx = vfdbcon.CreateCommand();
                        cmdx.CommandText = "UPDATE PRODUSE SET PRET=" + newnet + " WHERE ID=@prodid";
                        cmdx.Parameters.AddWithValue("@prodid", prodid);
                        cmdx.ExecuteNonQuery();
                        cmdx.Dispose();

                        Log(prod_name + " NET." + prod_pret + " >> " + newnet);
                        // In net mode the report row carries only the number, the name and the
                        // gross price.
                        csv.WriteLine("\"" + cnt + "\",\"" + prod_name + "\",\"\",\"\"" +
                                                 " ,\"" + prod_brut + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"");
                    }

                }

                dr1.Close();
                dr1.Dispose();
                cmd1.Dispose();
                // The totals row puts total under "Diferente" and total_brut under "Adaos".
                csv.WriteLine("\"\",\"\",\"\",\"\" ,\"\",\"\",\"\",\"\",\""+total+"\",\"\",\""+total_brut+"\",\"\",\"\",\"\"");
                csv.Close();
                csv.Dispose();
                // Every product is converted: the rates stay at 19 whatever fails after this.
                tval = "";

                Log("END.");

                // Each run overwrites the copy with the whole accumulated report.
                File.Copy(vfu.root_path + "/ProcesVerbalDeModificarePret/tva_20_19.csv", vfu.root_path + "/ProcesVerbalDeModificarePret/tva_20_19_backup.csv",true);
                // Opens the report folder through the shell so the user sees the file.
                System.Diagnostics.Process.Start(vfu.root_path + "/ProcesVerbalDeModificarePret");

                MessageBox.Show("Modificarile au fost facute cu succes! Reporniti aplicatia pentru a avea efect!");
            }
            catch (Exception ex)
            {
                // The full exception, stack trace included, goes to the terminal and the log file.
                Log("EROARE MODIFICARE TVA:" + ex);
                // The report file is closed, so that a new run can open it again.
                if (csv != null)
                    csv.Dispose();
                // An empty list here means either that no rate had been changed yet or that every
                // product was done; in both cases the failure is only logged and no message box is
                // shown.
                if (tval != "")
                {
                    string msg = "Eroare la modificarea TVA! " + ex.Message;
                    try
                    {
                        // Each collected ID is set back to 20 by a parameterized UPDATE.
                        foreach (string id in tval.Split(','))
                        {
                            FbCommand cmdr = vfdbcon.CreateCommand();
                            cmdr.CommandText = "UPDATE TVA SET TVA_VAL=20 WHERE ID=@id";
                            cmdr.Parameters.AddWithValue("@id", int.Parse(id));
                            cmdr.ExecuteNonQuery();
                            cmdr.Dispose();
                        }
                        msg += "\nCotele TVA au fost readuse la 20%. Porniti din nou modificarea.";
                    }
                    catch (Exception exr) { Log("EROARE MODIFICARE TVA:" + exr); }
                    // The error is shown whether or not the restore worked; only a restore that
                    // succeeded adds the sentence asking for a new run.
                    MessageBox.Show(msg, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Appends a line to the terminal box and to a log file, then lets the form repaint.
        /// </summary>
        private void Log(string msg)
        {
            loglinecount++;
            // On the 1001st line the box is cleared and the counter restarts at 0, after which
            // that line is still appended.
            if (loglinecount > 1000)
            {
                rtfTerminal.Clear();
                loglinecount = 0;
            }
            // Invoke runs the append on the thread that owns the box and waits for it to finish.
            rtfTerminal.Invoke(new EventHandler(delegate
            {
                rtfTerminal.SelectedText = string.Empty;
                // Each line is written in the regular style of the current selection font.
                rtfTerminal.SelectionFont = new Font(rtfTerminal.SelectionFont, FontStyle.Regular);
                rtfTerminal.AppendText(msg + "\n");
                rtfTerminal.ScrollToCaret();
            }));
            // The log file is chosen by product count in thousands: with cnt at 2345 the line goes
            // to tva9_2.log, and lines logged before the product loop use the cnt value already
            // held.
            int fid = cnt / 1000;
            mylog.LogToFile("tva9_" + fid + ".log", msg);
            // The handler runs long on the UI thread; DoEvents processes pending messages so the
            // label, the bar and the terminal redraw between products.
            Application.DoEvents();
        }

        private void SchimbTvaBaza_Load(object sender, EventArgs e)
        {
            FillGest();
        }

        /// <summary>
        /// Lists "TOATE" followed by every top-level product group for the gestiune choice.
        /// </summary>
        private void FillGest()
        {
            try
            {
                bool exists = false;
                combo_gest.Items.Clear();
                // "TOATE" must stay at index 0, since button_ok_Click treats any index above 0 as
                // a named group.
                combo_gest.Items.Add("TOATE");
                IDbCommand dcmd = vfdbcon.CreateCommand();
                dcmd.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
                IDataReader dr = dcmd.ExecuteReader();
                while (dr.Read())
                {
                    string denumire = "N/A";
                    // A group without a name is listed as N/A.
                    if (!dr.IsDBNull(0)) denumire = dr.GetString(0);
                    combo_gest.Items.Add(denumire);
                    exists = true;
                }
                dr.Close(); dr.Dispose();
                dcmd.Dispose();

                if (exists)
                {
                    // The first real gestiune is preselected, so the default run uses a single
                    // group and not "TOATE".
                    combo_gest.SelectedIndex = 1;
                }
                else
                {
                    // Without any group the form closes before the user can start a run.
                    MessageBox.Show("Nu aveti definita nici o gestiune! Pentru a continua introduceti o gestiune din meniul date fixe >> gestiuni!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // A failure while filling the list is only logged, and the form stays open.
                mylog.LogMessage("DalnoraProduse:FillGrup:" + ex.ToString());
            }
        }

        private void check_marire_brut_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens DalnoraCategoriiTva as a modal dialog and disposes it once it closes.
        /// </summary>
        private void btn_tva_Click(object sender, EventArgs e)
        {
            DalnoraCategoriiTva Q1 = new DalnoraCategoriiTva(vfdbcon, vfu);
            Q1.ShowDialog();
            Q1.Dispose();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void combo_gest_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the details page in the system's default handler through the shell.
            System.Diagnostics.Process.Start("https://www.software-vendor.example/blog/schimbare-tva-20-n121");

        }
    }
}
