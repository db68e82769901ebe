/*
 * Builds stock-card rows for every product. The form's Load event starts a one-shot timer, and its
 * tick runs the recalculation and then closes the form. RecalculeazaFisa walks all products by
 * name, logging each one and calling LoadDate with its ID. LoadDate merges receipts, invoices,
 * delivery notes, fiscal receipts, positive stock changes and consumption vouchers for that
 * product into one result, and inserts one FISA_MAGAZIE row per source row. Every database command
 * goes through the same FbConnection that the caller passes in.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Has no buttons, so it runs from its own Load event and closes itself when done.
    /// </summary>
    public class RecalculareFiseMagazie : Form
    {
        public bool autoimport = false;
        /// <summary>
        /// Connection owned by the caller; every query and insert is created from it, and the form
        /// never opens or closes it.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        private System.Windows.Forms.ProgressBar progressBar_status;
        private RichTextBox rtfTerminal;

        /// <summary>
        /// Counts every call to Log, so the terminal box can be cleared after 1000 messages.
        /// </summary>
        int loglinecount;
        private Label label4;
        private System.Windows.Forms.Timer timer1;
        private IContainer components;

        /// <summary>
        /// Only stores the dependencies; no work starts until the form loads.
        /// </summary>
        public RecalculareFiseMagazie(FbConnection vfdbcon,VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(RecalculareFiseMagazie));
            this.progressBar_status = new System.Windows.Forms.ProgressBar();
            this.rtfTerminal = new System.Windows.Forms.RichTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar_status
            // 
            this.progressBar_status.Location = new System.Drawing.Point(0, 223);
            this.progressBar_status.Name = "progressBar_status";
            this.progressBar_status.Size = new System.Drawing.Size(397, 23);
            this.progressBar_status.Step = 1;
            this.progressBar_status.TabIndex = 127;
            // 
            // rtfTerminal
            // 
            this.rtfTerminal.BackColor = System.Drawing.Color.White;
            this.rtfTerminal.ForeColor = System.Drawing.Color.Black;
            this.rtfTerminal.Location = new System.Drawing.Point(1, 21);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.Size = new System.Drawing.Size(395, 200);
            this.rtfTerminal.TabIndex = 238;
            this.rtfTerminal.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(1, 1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(130, 20);
            this.label4.TabIndex = 249;
            this.label4.Text = "asteptati va rog...";
            // 
            // timer1
            // 
            this.timer1.Interval = 1200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // RecalculareFiseMagazie
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            this.ClientSize = new System.Drawing.Size(398, 248);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.rtfTerminal);
            this.Controls.Add(this.progressBar_status);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RecalculareFiseMagazie";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recalculare fise magazie";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.RecalculareFiseMagazie_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Reads the products and calls LoadDate for each one. An exception here logs once and ends
        /// the whole run, while a failure inside LoadDate affects only that product.
        /// </summary>
        private void RecalculeazaFisa()
        {
            try
            {
                int procmaxim;
                // The product count is only the progress bar's upper bound and does not limit the
                // loop.
                procmaxim = vfu.CountProduse(false);
                progressBar_status.Minimum = 0;
                progressBar_status.Maximum = procmaxim;
                IDbCommand dbcmdreader = vfdbcon.CreateCommand();
                dbcmdreader.CommandText = "SELECT ID,NUME FROM PRODUSE ORDER BY NUME";
                IDataReader idrx = dbcmdreader.ExecuteReader();
                int i=0;
                while (idrx.Read())
                {
                    // Guards against setting Value past Maximum, which would throw if the reader
                    // returns more rows than were counted. For example, with procmaxim 3, rows
                    // i=0..2 move the bar and a fourth row leaves it at 2.
                    if (i < progressBar_status.Maximum)
                    {
                        progressBar_status.Value = i;
                    }
                    
                    // A NULL ID or name becomes an empty string, so a product with a NULL ID is
                    // still processed, using "" as its ID.
                    string PROD_ID = "";
                    if (!idrx.IsDBNull(0))
                    {
                        PROD_ID = idrx.GetString(0);
                    }
                    string NUME = "";
                    if (!idrx.IsDBNull(1))
                    {
                        NUME = idrx.GetString(1);
                    }
                    Log(NUME + " [" + PROD_ID + "]",i);
                    // Runs while idrx is still open, so each product's queries and inserts share
                    // the connection with the outer reader.
                    LoadDate(PROD_ID);
                    i++;
                }
                idrx.Close();
                idrx.Dispose();

                dbcmdreader.Dispose();

            }
            catch (Exception x)
            {
                Log("RecalculareFiseMagazie::import" +  x.ToString(), 1);
            }
        }

        /// <summary>
        /// Adds a named parameter through the provider-neutral IDbCommand API, so the values are
        /// never spliced into the SQL text.
        /// </summary>
        private static void AddParameter(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value;
            cmd.Parameters.Add(p);
        }

        /// <summary>
        /// Appends to FISA_MAGAZIE and never deletes existing rows for the product. Any error is
        /// written to mylog and swallowed, so RecalculeazaFisa moves on to the next product.
        /// </summary>
        private void LoadDate(string prod_id)
        {
            IDbCommand dbcmd = null;
            IDataReader dbRead = null;
            IDbCommand dbMyinsertCommand = null;
            try
            {
                decimal cantitate;
                cantitate = 0;
                decimal PRET_ORIG;
                PRET_ORIG = 0;
                decimal BRUT;
                BRUT = 0;
                int angajat_id = 0;
                DateTime DATA_ADD;
                int GESTID = -1;
                int CATEGORGEST_ID = 0;
                string DOCNR = "";
                dbcmd = vfdbcon.CreateCommand();
                // Every branch of the UNION ALL must give the same nine columns in the same order,
                // because the loop reads them by position (0 = unit value, 1 = quantity, 2 = date,
                // 3 = party, 4 = management ID, 5/6 = document parts, 7 = employee, 8 = gross
                // value).
                string mysql = "SELECT RECEPTIE_PROD.VALOARE_BUC AS VALOARE_BUC,RECEPTIE_PROD.CANTITATEA, RECEPTIE.DATA_ADD AS DATA_ADD,RECEPTIE.FURNIZOR,RECEPTIE.GEST_ID AS GESTID,RECEPTIE.NR_DOCUMENT AS DOCUMENT1, 'NIR ' AS DOCUMENT2,RECEPTIE.ANGAJAT AS ANGAJAT, 0 AS BRUT FROM RECEPTIE_PROD,RECEPTIE WHERE RECEPTIE_PROD.REC_ID = RECEPTIE.ID AND RECEPTIE_PROD.PROD_ID=@prod_id ";
                mysql += " UNION ALL SELECT FACTURI_PROD.BRUT AS VALOARE_BUC,FACTURI_PROD.CANTITATEA, FACTURI.DATA_EMITERII AS DATA_ADD,FACTURI.BENEFICIAR,FACTURI.GEST_ID AS GESTID,FACTURI.NR AS DOCUMENT, FACTURI.SERIA AS DOCUMENT2,FACTURI.ANGAJAT AS ANGAJAT,FACTURI_PROD.BRUT AS BRUT FROM FACTURI_PROD,FACTURI WHERE FACTURI_PROD.FACT_ID = FACTURI.ID AND FACTURI_PROD.PROD_ID=@prod_id AND FACTURI.TIP_PLATA!=98";
                mysql += " UNION ALL SELECT AVIZE_PROD.BRUT AS VALOARE_BUC,AVIZE_PROD.CANTITATEA, AVIZE.DATA_EMITERII AS DATA_ADD,AVIZE.BENEFICIAR,0 AS GESTID,AVIZE.NR AS DOCUMENT, AVIZE.SERIA AS DOCUMENT2,AVIZE.ANGAJAT AS ANGAJAT,AVIZE_PROD.BRUT AS BRUT FROM AVIZE_PROD,AVIZE WHERE AVIZE_PROD.AVIZ_ID = AVIZE.ID AND AVIZE_PROD.PROD_ID=@prod_id";
                mysql += " UNION ALL SELECT BON_FISCAL_PROD.VALOARE_CU_TVA AS VALOARE_BUC,BON_FISCAL_PROD.CANT, BON_FISCAL.DATA_ADD AS DATA_ADD,0,0 AS GESTID,BON_FISCAL.ID AS DOCUMENT, 'BF ' AS DOCUMENT2,BON_FISCAL.ANGAJAT_ID AS ANGAJAT,BON_FISCAL_PROD.VALOARE_CU_TVA AS BRUT FROM BON_FISCAL_PROD,BON_FISCAL WHERE BON_FISCAL_PROD.BON_ID = BON_FISCAL.ID AND BON_FISCAL_PROD.PRODID=@prod_id ";
                // Only stock changes with CANT>0 are included, and they carry no value, party or
                // employee (all 0).
                mysql += " UNION ALL SELECT 0 AS VALOARE_BUC,CANT,DATA_MODIF AS DATA_ADD,0,0 AS GESTID,DESCRIERE AS DOCUMENT, 'MOD.STOC ' AS DOCUMENT2,0 AS ANGAJAT,0 AS BRUT FROM MODIFICARI_STOC WHERE PROD_ID=@prod_id AND CANT>0 ";
                mysql += " UNION ALL SELECT BON_CONSUM_PROD.PRET_ORIG AS VALOARE_BUC,BON_CONSUM_PROD.CANTITATEA, BON_CONSUM.DATA_EMITERII AS DATA_ADD,0,BON_CONSUM.GEST_ID AS GESTID,BON_CONSUM.NR AS DOCUMENT, 'BC' AS DOCUMENT2,BON_CONSUM.ANGAJAT AS ANGAJAT,0 AS BRUT FROM BON_CONSUM_PROD,BON_CONSUM WHERE BON_CONSUM_PROD.BON_ID = BON_CONSUM.ID AND BON_CONSUM_PROD.PROD_ID=@prod_id";
                // Sorts by column position: unit value, then quantity, then the party column.
                mysql += " ORDER BY 1,2,4";
                dbcmd.CommandText = mysql;
                AddParameter(dbcmd, "@prod_id", prod_id);
                dbRead = dbcmd.ExecuteReader();

                while (dbRead.Read())
                {
                    
                    PRET_ORIG = dbRead.GetDecimal(0);
                    cantitate = dbRead.GetDecimal(1);
                    // Rounds to two decimals with halves away from zero, so 2.345 becomes 2.35 and
                    // -2.345 becomes -2.35.
                    cantitate = Math.Round(cantitate, 2, MidpointRounding.AwayFromZero);
                    DATA_ADD = dbRead.GetDateTime(2);
                    // Despite its name, GESTID receives column 3, the supplier or beneficiary, and
                    // is used only to look up a name for CLIENT.
                    GESTID = dbRead.GetInt32(3);
                    // Column 4, the source's GEST_ID, is the value stored in the inserted row's
                    // GEST_ID.
                    CATEGORGEST_ID= dbRead.GetInt32(4);
                    DOCNR = dbRead.GetString(5);
                    // Puts the type or series before the number; a reception numbered 123 gives
                    // "NIR 123".
                    DOCNR=dbRead.GetString(6) + DOCNR;
                    angajat_id = dbRead.GetInt32(7);
                    BRUT = dbRead.GetDecimal(8);

                    // Prefixes the name looked up from the column 3 value with "[APROX]".
                    string gestionarxn = "[APROX] " + vfu.GetNumeDistribuitor(GESTID);

                    dbMyinsertCommand = vfdbcon.CreateCommand();
                                        
                    // Inserts DIRECTION as an empty string and STOC_VECHI and STOC_NOU as 0, so
                    // these rows carry no running stock balance. A new command is created and
                    // disposed for each row.
                    dbMyinsertCommand.CommandText = "INSERT INTO FISA_MAGAZIE(CANT,DATA_ADD,PRODID,VALOARE_FARA_TVA,CLIENT,DOCNR,DIRECTION,STOC_VECHI,STOC_NOU,GEST_ID,ANGAJAT_ID,BRUT_VANZARE) VALUES(" +
                        "@cant,@data_add,@prodid,@valoare,@client,@docnr," +
                        "'',0,0," +
                        "@gest_id,@angajat_id,@brut)";
                    AddParameter(dbMyinsertCommand, "@cant", cantitate);
                    AddParameter(dbMyinsertCommand, "@data_add", DATA_ADD);
                    AddParameter(dbMyinsertCommand, "@prodid", prod_id);
                    AddParameter(dbMyinsertCommand, "@valoare", PRET_ORIG);
                    AddParameter(dbMyinsertCommand, "@client", gestionarxn);
                    AddParameter(dbMyinsertCommand, "@docnr", DOCNR);
                    AddParameter(dbMyinsertCommand, "@gest_id", CATEGORGEST_ID);
                    AddParameter(dbMyinsertCommand, "@angajat_id", angajat_id);
                    AddParameter(dbMyinsertCommand, "@brut", BRUT);

                    dbMyinsertCommand.ExecuteNonQuery();
                    dbMyinsertCommand.Dispose();

                }
                dbRead.Close();
                dbRead.Dispose();
                dbcmd.Dispose();
            }
            catch (Exception z)
            {
                // Writes the failure through mylog.LogMessage instead of to the on-screen
                // terminal.
                this.mylog.LogMessage("Recalculare Fisa magazie: LoadDate: " + z.ToString());
            }
            finally
            {
                if (dbMyinsertCommand != null) dbMyinsertCommand.Dispose();
                if (dbRead != null) dbRead.Dispose();
                if (dbcmd != null) dbcmd.Dispose();
            }
        }
        /// <summary>
        /// Clearing the box after 1000 messages bounds its size, because rtfTerminal only ever
        /// grows with AppendText. Each message also goes to the "recalculare_plati" file log.
        /// </summary>
        private void Log(string msg, int linecounter)
        {
            this.loglinecount += 1;
            if (loglinecount > 1000)
            {
                rtfTerminal.Clear();
                this.loglinecount = 0;
            }

            // Invoke runs the append on the thread that owns rtfTerminal. Resetting the selection
            // first makes the new text appear in regular style.
            this.rtfTerminal.Invoke(new EventHandler(delegate
            {
                this.rtfTerminal.SelectedText = string.Empty;
                this.rtfTerminal.SelectionFont = new Font(rtfTerminal.SelectionFont, FontStyle.Regular);
                this.rtfTerminal.AppendText(msg + "\n");
                this.rtfTerminal.ScrollToCaret();
            }));
            mylog.LogToFile("recalculare_plati",msg);
        }

        /// <summary>
        /// Starts the timer instead of working here, so the recalculation begins about 1.2 seconds
        /// after Load, when the timer first ticks.
        /// </summary>
        private void RecalculareFiseMagazie_Load(object sender, EventArgs e)
        {
            this.timer1.Start();

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before the work starts, so the recalculation and Close run
            // exactly once.
            this.timer1.Stop();
            RecalculeazaFisa();
            this.Close();
        }

    }
}
