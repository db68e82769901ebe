/*
 * Holds two small Firebird-backed dialogs that each take an open connection and a VFUtils from
 * their caller. The first lets the user pick a month, passes the picked date to a report printer,
 * and opens the file path it returns with an external program. The second works without user
 * input. A timer tick after loading runs two passes in order: one over PLATI, then one over
 * INCASARI. Each pass rewrites every row's NR_FACTURA list of "id;amount" entries, capping each
 * amount at the invoice total and the row's SUMA. Both passes share one progress bar, one log box
 * and one log line counter.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using RestSharp;
using System.Security.Cryptography;
using System.Net.Http;
using System.Text;

namespace ObneTra
{
    /// <summary>
    /// Month-picker dialog. The picker shows only month and year, but its Value still carries a
    /// full date and time, and that full value is passed to the printer.
    /// </summary>
    public class rap_casa_luna : Form
    {
        FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        private DateTimePicker dt_lunacur;
        private Label label1;
        private Button btn_rapv;
        
        /// <summary>
        /// The connection is only stored here, so the caller keeps ownership of it and must keep it
        /// open while the dialog is used.
        /// </summary>
        public rap_casa_luna(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
        {
            this.InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
        }

        private void btn_jur_cump_Click(object sender, EventArgs e)
        {
            RaportVanzariProduseLunaPrinter rp = new RaportVanzariProduseLunaPrinter(this.vfdbcon,vfu);
            // An empty string from PrintRaport means there is no file to open. Any other value is
            // passed unchanged as the argument of the external program.
            string fisier_pdf = rp.PrintRaport(this.dt_lunacur.Value);
            if (fisier_pdf != "")
            {
                Process.Start("RalvoRo.exe", fisier_pdf);
            }
            // The dialog closes whether or not a file was produced.
            this.Close();
        }

        private void dt_lunacur_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be
        /// disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dt_lunacur = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_rapv = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // dt_lunacur
            this.dt_lunacur.CustomFormat = "MM-yyyy";
            this.dt_lunacur.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_lunacur.Location = new System.Drawing.Point(52, 14);
            this.dt_lunacur.Name = "dt_lunacur";
            this.dt_lunacur.Size = new System.Drawing.Size(98, 20);
            this.dt_lunacur.TabIndex = 48;
            this.dt_lunacur.ValueChanged += new System.EventHandler(this.dt_lunacur_ValueChanged);
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 49;
            this.label1.Text = "Luna:";
            // btn_rapv
            this.btn_rapv.BackgroundImage = global::ObneTra.Properties.Resources.btn_bg_gol_rep;
            this.btn_rapv.ForeColor = System.Drawing.Color.Black;
            this.btn_rapv.Location = new System.Drawing.Point(75, 49);
            this.btn_rapv.Name = "btn_rapv";
            this.btn_rapv.Size = new System.Drawing.Size(75, 23);
            this.btn_rapv.TabIndex = 50;
            this.btn_rapv.Text = "Afisare";
            this.btn_rapv.UseVisualStyleBackColor = true;
            this.btn_rapv.Click += new System.EventHandler(this.btn_jur_cump_Click);
            // rap_casa_luna
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(
    ((int)(((byte)(9)))),
    ((int)(((byte)(79)))),
    ((int)(((byte)(139)))));
            this.ClientSize = new System.Drawing.Size(172, 83);
            this.Controls.Add(this.btn_rapv);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dt_lunacur);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "rap_casa_luna";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Raport vanzari prin casa";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    /// <summary>
    /// Runs a one-shot batch rewrite of invoice allocations. Load starts timer1, its first tick
    /// runs both passes on the UI thread, and the form closes once they finish.
    /// </summary>
    public class RecalcularePlati : System.Windows.Forms.Form
    {
        public bool autoimport;
        FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;

        private System.Windows.Forms.ProgressBar progressBar_status;
        private System.Windows.Forms.RichTextBox rtfTerminal;
        private int loglinecount;
        private Label label4;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;

        public RecalcularePlati(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
        {
            this.InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be
        /// disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(RecalcularePlati));
            this.progressBar_status = new System.Windows.Forms.ProgressBar();
            this.rtfTerminal = new System.Windows.Forms.RichTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // progressBar_status
            this.progressBar_status.Location = new System.Drawing.Point(0, 223);
            this.progressBar_status.Name = "progressBar_status";
            this.progressBar_status.Size = new System.Drawing.Size(397, 23);
            this.progressBar_status.Step = 1;
            this.progressBar_status.TabIndex = 127;
            // rtfTerminal
            this.rtfTerminal.BackColor = System.Drawing.Color.White;
            this.rtfTerminal.ForeColor = System.Drawing.Color.Black;
            this.rtfTerminal.Location = new System.Drawing.Point(1, 21);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.Size = new System.Drawing.Size(395, 200);
            this.rtfTerminal.TabIndex = 238;
            this.rtfTerminal.Text = "";
            // label4
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(1, 1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(130, 20);
            this.label4.TabIndex = 249;
            this.label4.Text = "asteptati va rog...";
            // timer1
            this.timer1.Interval = 1200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // RecalcularePlati
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(9, 79, 139);
            this.ClientSize = new System.Drawing.Size(398, 248);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.rtfTerminal);
            this.Controls.Add(this.progressBar_status);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RecalcularePlati";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recalculare plati...";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.RecalcularePlati_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Rebuilds PLATI.NR_FACTURA for every row. That field is a comma-separated list of
        /// "invoiceId;amount" entries. Each id is looked up in RECEPTIE_FACTURI, and its amount is
        /// replaced by the smaller of TOTAL_CU_TVA and the row's SUMA. All work sits in one try, so
        /// a database failure stops the remaining rows, but the INCASARI pass still runs
        /// afterwards.
        /// </summary>
        private void RecalculeazaPlati() {
            try {
                FirebirdSql.Data.FirebirdClient.FbCommand fbc = vfdbcon.CreateCommand();
                // The count sets the progress bar's maximum before the rows are walked.
                fbc.CommandText = "SELECT count(ID) FROM PLATI";
                IDataReader dr = fbc.ExecuteReader();
                int nrcomenzi = 0;
                if (dr.Read()) {
                    if (!dr.IsDBNull(0)) {
                        nrcomenzi = dr.GetInt32(0);
                    }
                }
                dr.Close(); dr.Dispose();
                fbc.Dispose();
                progressBar_status.Minimum = 0;
                progressBar_status.Maximum = nrcomenzi;
                FirebirdSql.Data.FirebirdClient.FbCommand fbc_upd;
                IDbCommand cmd = vfdbcon.CreateCommand();
                // ORDER BY ID makes rows process, and appear in the log, in ascending id order.
                cmd.CommandText = "SELECT ID,NR_FACTURA,SERIA,CHITANTA,SUMA FROM PLATI ORDER BY ID";
                dr = cmd.ExecuteReader();
                int counter = 0;
                while (dr.Read()) {
                    string facstr = "";
                    // Value is set before counter is incremented, so it moves from 0 to Maximum-1.
                    // The guard keeps it within range if more rows are read than were counted.
                    if (counter < progressBar_status.Maximum) {
                        progressBar_status.Value = counter;
                    }
                    counter++;
                    int id = -1;
                    if (!dr.IsDBNull(0)) {
                        id = dr.GetInt32(0);
                    }
                    string fac = "";
                    if (!dr.IsDBNull(1)) {
                        fac = dr.GetString(1);
                    }
                    string seria = "";
                    if (!dr.IsDBNull(2)) {
                        seria = dr.GetString(2);
                    }
                    string nrfactura = "";
                    if (!dr.IsDBNull(3)) {
                        nrfactura = dr.GetString(3);
                    }
                    decimal suma = 0;
                    if (!dr.IsDBNull(4)) {
                        suma = dr.GetDecimal(4);
                    }
                    Log("Citire plata " + seria + " " + nrfactura, counter);
                    // An empty or NULL NR_FACTURA splits into a single empty entry, which the loop
                    // skips. The row is then still updated, with an empty string.
                    string[] fact = fac.Split(',');
                    for (int i = 0; i < fact.Length; i++) {
                        if (fact[i] != "") {
                            int facid = -1;
                            // Each entry is "id;amount". Only the id drives the lookup. The old
                            // amount is parsed only to check it, and a parse failure is logged and
                            // the entry is kept.
                            string[] vf = fact[i].Split(';');
                            if (vf[0] != "") {
                                try {
                                    // If the id does not parse, facid stays -1. That -1 is then
                                    // used for the lookup and written back in the rebuilt entry.
                                    facid = int.Parse(vf[0]);
                                }
                                catch (Exception err) {
                                    Log("ERR. " + fac, counter);
                                }
                            }
                            if (vf.Length > 1) {
                                if (vf[1] != "") {
                                    try {
                                        decimal vala = decimal.Parse(vf[1]);
                                    }
                                    catch (Exception err) {
                                        Log("ERR. " + fac, counter);
                                    }
                                }
                            }
                            //determinare valoare factura
                            decimal t_cu_tva = 0;
                            // This runs while the outer reader dr is still open, so one connection
                            // holds two active readers at once.
                            FirebirdSql.Data.FirebirdClient.FbCommand fbf = vfdbcon.CreateCommand();
                            fbf.CommandText = "SELECT NR_FACTURA,TOTAL_CU_TVA,ACHITAT FROM RECEPTIE_FACTURI WHERE ID=@id";
                            fbf.Parameters.AddWithValue("@id", facid);
                            IDataReader dr_f = fbf.ExecuteReader();
                            if (dr_f.Read()) {
                                //factura
                                if (!dr_f.IsDBNull(0)) {
                                    string nr_f = dr_f.GetString(0);
                                }
                                decimal t_tva = 0;
                                if (!dr_f.IsDBNull(1)) {
                                    t_tva = dr_f.GetDecimal(1);
                                }
                                // Together these branches give min(TOTAL_CU_TVA, SUMA). For
                                // example, with SUMA 100, a 60 invoice gives 60 and a 150 invoice
                                // gives 100. The cap uses the full SUMA for each entry, so two
                                // invoices of 60 and 80 give "a;60,b;80". If no invoice row
                                // matches, the amount stays 0.
                                if (t_tva == suma) {
                                    t_cu_tva = suma;
                                }else{
                                  if (t_tva > suma) {
                                      t_cu_tva = suma;
                                  } 
                                  else {
                                    if (t_tva < suma) {
                                        t_cu_tva = t_tva;
                                    }
                                  }  
                                }
                            }
                            dr_f.Close();
                            dr_f.Dispose();
                            fbf.Dispose();
                            // decimal.ToString uses the current culture, so the decimal separator
                            // written here depends on the machine settings. The same culture is
                            // used when decimal.Parse reads the value back.
                            facstr += "," + facid.ToString() + ";" + t_cu_tva.ToString();
                        }
                    }
                    // Every entry is built with a leading comma, so only the first one needs
                    // trimming. For example, ",12;60,15;80" becomes "12;60,15;80".
                    if (facstr.Length > 0) {
                        if (facstr.Substring(0, 1) == ",") {
                            facstr = facstr.Substring(1);
                        }
                    }
                    // The write happens even when the rebuilt string equals the one that was read.
                    fbc_upd = vfdbcon.CreateCommand();
                    fbc_upd.CommandText = "UPDATE PLATI SET NR_FACTURA=@nr WHERE ID=@id";
                    fbc_upd.Parameters.AddWithValue("@nr", facstr);
                    fbc_upd.Parameters.AddWithValue("@id", id);
                    fbc_upd.ExecuteNonQuery();
                    fbc_upd.Dispose();
                    Log("R: " + fac + "  W:" + facstr, counter);
                }
            }
            catch (Exception err) {
                Log("RecalcularePlati::import" + err.ToString(), 1);
            }
        }

        /// <summary>
        /// Mirrors RecalculeazaPlati for INCASARI. Here ids are looked up in FACTURI and capped by
        /// VALOARE_CU_TVA.
        /// </summary>
        private void RecalculeazaIncasari() {
            try {
                FirebirdSql.Data.FirebirdClient.FbCommand fbc = vfdbcon.CreateCommand();
                // This counts all rows, but the query below skips rows with an empty NR_FACTURA.
                // The bar can therefore end below its maximum.
                fbc.CommandText = "SELECT count(ID) FROM INCASARI";
                IDataReader dr = fbc.ExecuteReader();
                int nrcomenzi = 0;
                if (dr.Read()) {
                    if (!dr.IsDBNull(0)) {
                        nrcomenzi = dr.GetInt32(0);
                    }
                }
                dr.Close(); dr.Dispose();
                fbc.Dispose();
                progressBar_status.Minimum = 0;
                progressBar_status.Maximum = nrcomenzi;
                FirebirdSql.Data.FirebirdClient.FbCommand fbc_upd;
                IDbCommand cmd = vfdbcon.CreateCommand();
                // Rows whose NR_FACTURA is empty are not rewritten. Rows where it is NULL are also
                // excluded, because the comparison is not true for NULL.
                cmd.CommandText = "SELECT ID,NR_FACTURA,SERIA,CHITANTA,SUMA FROM INCASARI WHERE NR_FACTURA!='' ORDER BY ID";
                dr = cmd.ExecuteReader();
                int counter = 0;
                while (dr.Read()) {
                    string facstr = "";
                    if (counter < progressBar_status.Maximum) {
                        progressBar_status.Value = counter;
                    }
                    counter++;
                    int id = -1;
                    if (!dr.IsDBNull(0)) {
                        id = dr.GetInt32(0);
                    }
                    string fac = "";
                    if (!dr.IsDBNull(1)) {
                        fac = dr.GetString(1);
                    }
                    string seria = "";
                    if (!dr.IsDBNull(2)) {
                        seria = dr.GetString(2);
                    }
                    string nrfactura = "";
                    if (!dr.IsDBNull(3)) {
                        nrfactura = dr.GetString(3);
                    }
                    decimal suma = 0;
                    if (!dr.IsDBNull(4)) {
                        suma = dr.GetDecimal(4);
                    }
                    Log("Citire incasare " + seria + " " + nrfactura, counter);
                    // Each entry is parsed as "id;amount", and failures leave id -1, the same way
                    // as in the PLATI pass.
                    string[] fact = fac.Split(',');
                    for (int i = 0; i < fact.Length; i++) {
                        if (fact[i] != "") {
                            int facid = -1;
                            string[] vf = fact[i].Split(';');
                            if (vf[0] != "") {
                                try {
                                    facid = int.Parse(vf[0]);
                                }
                                catch (Exception err) {
                                    Log("ERR. " + fac, counter);
                                }
                            }
                            if (vf.Length > 1) {
                                if (vf[1] != "") {
                                    try {
                                        decimal vala = decimal.Parse(vf[1]);
                                    }
                                    catch (Exception err) {
                                        Log("ERR. " + fac, counter);
                                    }
                                }
                            }
                            //determinare valoare factura
                            decimal t_cu_tva = 0;
                            FirebirdSql.Data.FirebirdClient.FbCommand fbf = vfdbcon.CreateCommand();
                            // SERIA and NR are read into locals that are then discarded. Only
                            // VALOARE_CU_TVA affects the result.
                            fbf.CommandText = "SELECT SERIA,NR,VALOARE_CU_TVA,ACHITAT FROM FACTURI WHERE ID=@id";
                            fbf.Parameters.AddWithValue("@id", facid);
                            IDataReader dr_f = fbf.ExecuteReader();
                            if (dr_f.Read()) {
                                //factura
                                if (!dr_f.IsDBNull(0)) {
                                    string ser_f = dr_f.GetString(0);
                                }
                                if (!dr_f.IsDBNull(1)) {
                                    int nr_f = dr_f.GetInt32(1);
                                }
                                decimal t_tva = 0;
                                if (!dr_f.IsDBNull(2)) {
                                    t_tva = dr_f.GetDecimal(2);
                                }
                                // The same min(invoice total, SUMA) rule is applied per entry. If
                                // no invoice row is found, the amount is 0.
                                if (t_tva == suma) {
                                    t_cu_tva = suma;
                                }
                                else {
                                    if (t_tva > suma) {
                                        t_cu_tva = suma;
                                    }
                                    else {
                                        if (t_tva < suma) {
                                            t_cu_tva = t_tva;
                                        }
                                    }
                                }
                            }
                            dr_f.Close();
                            dr_f.Dispose();
                            fbf.Dispose();
                            // The leading comma added here is stripped after the loop, just as in
                            // the PLATI pass.
                            facstr += "," + facid.ToString() + ";" + t_cu_tva.ToString();
                        }
                    }
                    if (facstr.Length > 0) {
                        if (facstr.Substring(0, 1) == ",") {
                            facstr = facstr.Substring(1);
                        }
                    }
                    // The row is rewritten in place, keyed by the ID read from the outer reader.
                    fbc_upd = vfdbcon.CreateCommand();
                    fbc_upd.CommandText = "UPDATE INCASARI SET NR_FACTURA=@nr WHERE ID=@id";
                    fbc_upd.Parameters.AddWithValue("@nr", facstr);
                    fbc_upd.Parameters.AddWithValue("@id", id);
                    fbc_upd.ExecuteNonQuery();
                    fbc_upd.Dispose();
                    Log("R: " + fac + "  W:" + facstr, counter);
                }
            }
            catch (Exception err) {
                Log("RecalculareIncasari::import" + err.ToString(), 1);
            }
        }
        
        /// <summary>
        /// Appends a line to the on-screen log and writes it to the "recalculare_plati" log file.
        /// The linecounter argument does not affect the output.
        /// </summary>
        private void Log(string msg, int linecounter)
        {
            loglinecount++;
            // The box is emptied once more than 1000 lines have been written, so it never holds
            // more than about 1000 lines. The file log is not affected.
            if (loglinecount > 1000) {
                rtfTerminal.Clear();
                loglinecount = 0;
            }
            // Invoke runs the append on the control's UI thread. The passes already run on that
            // thread from the timer tick, so the call executes synchronously.
            rtfTerminal.Invoke(new EventHandler(delegate {
                rtfTerminal.SelectedText = string.Empty;
                rtfTerminal.SelectionFont = new Font(rtfTerminal.SelectionFont, FontStyle.Regular);
                rtfTerminal.AppendText(msg + "\n");
                rtfTerminal.ScrollToCaret();
            }));
            // The file write happens after the on-screen append, once for every message.
            mylog.LogToFile("recalculare_plati", msg);
        }
        
        /// <summary>
        /// Work is deferred to the timer rather than done in Load, so the form can show before the
        /// long passes start.
        /// </summary>
        private void RecalcularePlati_Load(object sender, EventArgs e)
        {
            this.timer1.Start();
        }
        
        /// <summary>
        /// The interval is 1200 ms, so the passes begin about 1.2 s after loading.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first ensures the recalculation runs only once.
            this.timer1.Stop();
            RecalculeazaPlati();
            // This runs after the PLATI pass, and it also runs if that pass failed, because each
            // pass catches its own exceptions.
            RecalculeazaIncasari();
            // The form closes automatically after both passes, whatever their outcome.
            this.Close();
        }
        
    }
}
