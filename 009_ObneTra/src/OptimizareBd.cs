/*
 * Runs one of eight Firebird database repair passes, chosen by the integer given to the
 * constructor, when the user presses START or on the first timer tick if autostart is set. Each
 * pass reads rows through the shared connection, then fixes, repoints or deletes rows whose
 * references point at missing or wrong records. Progress goes through Log, which appends to the
 * terminal box and moves its text into a daily log file once it passes 100 lines. Lookups and
 * stock reads and writes go through the VFUtils instance. Each pass catches its own exceptions and
 * hands the full text to the vflog instance.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
	public class OptimizareBd : Form
	{
		private System.Windows.Forms.OpenFileDialog ofd;
        /// <summary>
        /// Open connection supplied by the caller; every command in the passes is created from it,
        /// and this form never opens, closes or disposes it.
        /// </summary>
        FbConnection vfdbcon;
        /// <summary>
        /// Receives the full exception text when a pass fails; the passes write nothing about the
        /// failure to the terminal box.
        /// </summary>
        vflog mylog;
        /// <summary>
        /// Shared helper supplying the log root path, the default VAT and group IDs, product
        /// lookups by ID or name, and the stock reads and writes used by the passes.
        /// </summary>
        VFUtils vfu;
        private System.Windows.Forms.Button btn_close;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox rtfTerminal;
        private System.Windows.Forms.Button button_start;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timerStart;
        /// <summary>
        /// When true, the first timer tick hides START and runs the pass without user action; the
        /// caller sets it after construction, before the tick is handled.
        /// </summary>
        public bool autostart;
        /// <summary>
        /// Selects what GoBabyGo runs: 1 general cleanup, 2 barcode normalisation, 3 duplicate
        /// product names, 4 single VAT, 5 duplicate clients, 6 leading zeros in barcodes, 7 initial
        /// stock, 8 deleting zero-stock products; any other value, including the default -1, runs
        /// nothing.
        /// </summary>
        int code2go = -1;

        /// <summary>
        /// Stores the caller's connection, helper and pass code before starting the timer, so all
        /// three are set when the tick handler calls GoBabyGo.
        /// </summary>
        public OptimizareBd(FbConnection vfdbcon, VFUtils vfu, int code2go)
		{
			InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.code2go = code2go;
            mylog = new vflog();
            // The 200 ms timer is one-shot in effect: its handler stops it first, so GoBabyGo runs
            // at most once from here.
            timerStart.Start();
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed, and it owns the timer; the connection
			// passed in is left for its owner.
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.btn_close = new System.Windows.Forms.Button();
            this.rtfTerminal = new System.Windows.Forms.RichTextBox();
            this.button_start = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.timerStart = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // ofd
            // 
            this.ofd.Filter = "fisiere TXT (*.txt)|*.txt|Toate fisierele (*.*)|*.*";
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_close.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.ForeColor = System.Drawing.Color.White;
            this.btn_close.Location = new System.Drawing.Point(527, 318);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(85, 24);
            this.btn_close.TabIndex = 129;
            this.btn_close.Text = "Inchide";
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // rtfTerminal
            // 
            this.rtfTerminal.BackColor = System.Drawing.Color.Black;
            this.rtfTerminal.Dock = System.Windows.Forms.DockStyle.Top;
            this.rtfTerminal.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtfTerminal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.rtfTerminal.Location = new System.Drawing.Point(0, 0);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.Size = new System.Drawing.Size(618, 293);
            this.rtfTerminal.TabIndex = 239;
            this.rtfTerminal.Text = "";
            // 
            // button_start
            // 
            this.button_start.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.button_start.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.button_start.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_start.ForeColor = System.Drawing.Color.White;
            this.button_start.Location = new System.Drawing.Point(436, 318);
            this.button_start.Name = "button_start";
            this.button_start.Size = new System.Drawing.Size(85, 24);
            this.button_start.TabIndex = 240;
            this.button_start.Text = "START";
            this.button_start.UseVisualStyleBackColor = false;
            this.button_start.Click += new System.EventHandler(this.button_start_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(0, 293);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(618, 17);
            this.label1.TabIndex = 241;
            this.label1.Text = "ATENTIE! Operatiunea poate dura citeva minute. NU inchideti fereastra pana la te" +
                "rminarea procesului ce optimizare!";
            // 
            // timerStart
            // 
            this.timerStart.Interval = 200;
            this.timerStart.Tick += new System.EventHandler(this.timerStart_Tick);
            // 
            // OptimizareBd
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(618, 346);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_start);
            this.Controls.Add(this.rtfTerminal);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "OptimizareBd";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Optimizare/Reparare BD";
            this.ResumeLayout(false);

		}
		#endregion

		private void btn_inchide_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// Alias for Log; every pass reports through this name.
        /// </summary>
        private void WriteLog(string logline)
        {
            Log(logline);
        }

        private void SetParams(IDbCommand cmd, params object[] values)
        {
            cmd.Parameters.Clear();
            for (int i = 0; i < values.Length; i++)
            {
                IDbDataParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = values[i];
                cmd.Parameters.Add(p);
            }
        }


        private void Log(string msg)
        {
            // The newline is added here, so callers pass bare lines and an empty string still
            // produces a blank line.
            msg += "\n";
            // Once the box holds more than 100 lines, its whole text is moved to disk and the box
            // is emptied, so it never holds much more than about a hundred lines.
            if (this.rtfTerminal.Lines.Length > 100)
            {
                // The log folder sits under the helper's root path and is created on first need.
                if (!Directory.Exists(vfu.root_path + "/log"))
                {
                    Directory.CreateDirectory(vfu.root_path + "/log");
                }
                // One file per calendar day, named from year, month and day with no zero padding,
                // so every rollover on the same day appends to the same file.
                StreamWriter w = File.AppendText(vfu.root_path + "/log/opt_log_" + DateTime.Now.Year
                    + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
                // The whole box text is written as a single entry prefixed with the current time
                // and an underscore.
                w.WriteLine(DateTime.Now.ToLongTimeString() + "_" + this.rtfTerminal.Text);
                w.Close();
                this.rtfTerminal.Clear();
            }

            this.rtfTerminal.AppendText(msg);
            this.rtfTerminal.ScrollToCaret();
            // The passes run on the UI thread, so pumping messages here is what repaints the box
            // between steps and keeps the window responding while a long pass runs.
            Application.DoEvents();
        }

        /// <summary>
        /// General cleanup pass. It drops placeholder categories, then repairs product VAT, unit
        /// and category references, removes stock on missing warehouses and for missing products,
        /// prunes recipes and extra options, recreates missing bar tables and renumbers duplicate
        /// IDM values. Any uncaught exception ends the pass at that point; statements that already
        /// ran are not repeated.
        /// </summary>
        void go_general()
        {
            try
            {
                WriteLog("Curatare categorii produse...");
                IDbCommand myQuery11 = vfdbcon.CreateCommand();
                // Removes group rows whose lowercased name matches one of the fixed placeholder
                // names, before categories and warehouses are listed further down.
                myQuery11.CommandText = "DELETE FROM GRUP_PRODUSE WHERE lower(DENUMIRE) IN('toate gestiunile','toate','na','nealocat','!primul gasit','oricare')";
                myQuery11.ExecuteNonQuery();
                myQuery11.Dispose();

                IDbCommand myQuery1 = vfdbcon.CreateCommand();
                WriteLog("Optimizare grupe TVA...");
                // Collects every VAT ID into a comma list, for example rows 1, 2 and 4 give
                // "1,2,4", used below to find products pointing at a VAT row that no longer
                // exists.
                myQuery1.CommandText = "SELECT ID, TVA_NAME FROM TVA ORDER BY TVA_NAME";
                IDataReader vfDataReader1 = myQuery1.ExecuteReader();
                string itva = "";
                int unitate_tva = -1;
                while (vfDataReader1.Read())
                {
                    // A NULL ID is written into the list as -1.
                    int itv = -1;
                    if (!vfDataReader1.IsDBNull(0))
                        itv = vfDataReader1.GetInt32(0);
                    string nume = "N/A";
                    if (!vfDataReader1.IsDBNull(1))
                        nume = vfDataReader1.GetString(1);
                    // Keeps the first ID in name order.
                    if (unitate_tva == -1)
                        unitate_tva = itv;
                    if (itva != "")
                        itva += ",";
                    itva += itv;
                    WriteLog(" - TVA:" + nume);
                }
                vfDataReader1.Close(); vfDataReader1.Dispose();
                myQuery1.Dispose();

                WriteLog("PRODUSE, CARE AU TVA ERONAT:");
                myQuery1 = vfdbcon.CreateCommand();
                // Lists products whose VAT ID is not in the collected list. If the VAT table is
                // empty the list is empty, the IN clause is empty, and the database error ends the
                // whole pass through the outer catch.
                myQuery1.CommandText = "SELECT IDM,ID,NUME FROM PRODUSE WHERE TVA_ID NOT IN(" + itva + ") ORDER BY NUME";
                vfDataReader1 = myQuery1.ExecuteReader();
                int ic = 1;
                while (vfDataReader1.Read())
                {
                    if (!vfDataReader1.IsDBNull(0))
                        vfDataReader1.GetInt32(0);
                    string ida = "N/A"; if (!vfDataReader1.IsDBNull(1)) ida = vfDataReader1.GetString(1);
                    string numa = "N/A"; if (!vfDataReader1.IsDBNull(2)) numa = vfDataReader1.GetString(2);
                    WriteLog((ic) + ". [" + ida + "] " + numa);
                    ic++;
                }
                vfDataReader1.Close(); vfDataReader1.Dispose();
                myQuery1.Dispose();

                // Products with an unknown VAT ID get the default VAT ID from the helper, not the
                // first ID found above.
                int unitate_tva_valoare = vfu.SET_DEFAUL_TVA();
                myQuery1 = vfdbcon.CreateCommand();
                // Uses the same list as the listing query, so exactly the products just listed are
                // changed.
                myQuery1.CommandText = "UPDATE PRODUSE SET TVA_ID=" + unitate_tva_valoare + " WHERE TVA_ID NOT IN(" + itva + ") ";
                myQuery1.ExecuteNonQuery();
                WriteLog("= TVA OK =");

                WriteLog("Optimizare UNITATI MASURA...");
                myQuery1 = vfdbcon.CreateCommand();
                // Collects unit IDs in ascending ID order; the first one read becomes the
                // replacement unit, so with units 3, 5 and 9 a product with UM 12 is set to 3.
                myQuery1.CommandText = "SELECT ID, PRESCURTARE FROM UNITATI_MASURA ORDER BY ID";
                vfDataReader1 = myQuery1.ExecuteReader();
                string sUnitatiMasura = "";
                int unitate_masura = -1;
                while (vfDataReader1.Read())
                {
                    int id = -1;
                    if (!vfDataReader1.IsDBNull(0))
                        id = vfDataReader1.GetInt32(0);
                    string nume = "N/A";
                    if (!vfDataReader1.IsDBNull(1))
                        nume = vfDataReader1.GetString(1);
                    if (unitate_masura == -1)
                        unitate_masura = id;
                    if (sUnitatiMasura != "")
                        sUnitatiMasura += ",";
                    sUnitatiMasura += id;
                    WriteLog(" - UM:" + nume);
                }
                vfDataReader1.Close(); vfDataReader1.Dispose();
                myQuery1.Dispose();

                WriteLog("PRODUSE, CARE AU U.M. ERONAT:");
                myQuery1 = vfdbcon.CreateCommand();
                // Lists products whose unit is not in the list; an empty unit table makes this IN
                // clause empty too and ends the pass.
                myQuery1.CommandText = "SELECT IDM,ID,NUME FROM PRODUSE WHERE UM NOT IN(" + sUnitatiMasura + ") ORDER BY NUME";
                vfDataReader1 = myQuery1.ExecuteReader();
                ic = 1;
                while (vfDataReader1.Read())
                {
                    if (!vfDataReader1.IsDBNull(0))
                        vfDataReader1.GetInt32(0);
                    string ida = "N/A"; if (!vfDataReader1.IsDBNull(1)) ida = vfDataReader1.GetString(1);
                    string numa = "N/A"; if (!vfDataReader1.IsDBNull(2)) numa = vfDataReader1.GetString(2);
                    WriteLog((ic) + ". [" + ida + "] " + numa);
                    ic++;
                }
                vfDataReader1.Close(); vfDataReader1.Dispose();
                // The listing command is reused for the update after its reader is closed; the
                // WHERE clause matches the listing exactly.
                myQuery1.CommandText = "UPDATE PRODUSE SET UM=" + unitate_masura + " WHERE UM NOT IN(" + sUnitatiMasura + ") ";
                myQuery1.ExecuteNonQuery();
                myQuery1.Dispose();
                WriteLog("= UM OK =");

                WriteLog("Optimizare categorii produse...");
                myQuery1 = vfdbcon.CreateCommand();
                // Rows with a nonzero PARENT are treated as product categories; rows with PARENT 0
                // are treated as warehouses further down.
                myQuery1.CommandText = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE PARENT !=0 ORDER BY DENUMIRE";
                vfDataReader1 = myQuery1.ExecuteReader();
                string scategorii = "";
                int unitate_cat = -1;
                while (vfDataReader1.Read())
                {
                    int id = -1;
                    if (!vfDataReader1.IsDBNull(0))
                        id = vfDataReader1.GetInt32(0);
                    string nume = "N/A";
                    if (!vfDataReader1.IsDBNull(1))
                        nume = vfDataReader1.GetString(1);
                    if (unitate_cat == -1)
                        unitate_cat = id;
                    if (scategorii != "")
                        scategorii += ",";
                    scategorii += id;
                    WriteLog(" - CATEGORIA:" + nume);
                }
                vfDataReader1.Close(); vfDataReader1.Dispose();
                myQuery1.Dispose();

                myQuery1 = vfdbcon.CreateCommand();
                WriteLog("PRODUSE, CARE AU CATEGORIA ERONATA:");
                // Products whose group is not one of the child categories are listed and then
                // moved to the helper's default group.
                myQuery1.CommandText = "SELECT IDM,ID,NUME FROM PRODUSE WHERE GRUP_PRODUS NOT IN(" + scategorii + ") ORDER BY NUME";
                vfDataReader1 = myQuery1.ExecuteReader();
                ic = 1;
                while (vfDataReader1.Read())
                {
                    if (!vfDataReader1.IsDBNull(0))
                        vfDataReader1.GetInt32(0);
                    string ida = "N/A"; if (!vfDataReader1.IsDBNull(1)) ida = vfDataReader1.GetString(1);
                    string numa = "N/A"; if (!vfDataReader1.IsDBNull(2)) numa = vfDataReader1.GetString(2);
                    WriteLog((ic) + ". [" + ida + "] " + numa);
                    ic++;
                }
                vfDataReader1.Close(); vfDataReader1.Dispose();
                // The default group ID comes from the helper, not from the first category read
                // above.
                myQuery1.CommandText = "UPDATE PRODUSE SET GRUP_PRODUS=" + vfu.SET_DEFAUL_GRUP() + " WHERE GRUP_PRODUS NOT IN(" + scategorii + ") ";
                myQuery1.ExecuteNonQuery();
                myQuery1.Dispose();
                WriteLog("= CATEGORII PRODUS OK =");

                WriteLog("Optimizare GESTIUNI STERSE");
                myQuery1 = vfdbcon.CreateCommand();
                // Collects the IDs of PARENT 0 rows, the warehouses, into a comma list for the
                // stock checks that follow.
                myQuery1.CommandText = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE PARENT =0 ORDER BY DENUMIRE";
                vfDataReader1 = myQuery1.ExecuteReader();
                string igest = "";
                int unitate_gest = -1;
                while (vfDataReader1.Read())
                {
                    int itv = -1;
                    if (!vfDataReader1.IsDBNull(0))
                        itv = vfDataReader1.GetInt32(0);
                    string nume = "N/A";
                    if (!vfDataReader1.IsDBNull(1))
                        nume = vfDataReader1.GetString(1);
                    if (unitate_gest == -1)
                        unitate_gest = itv;
                    if (igest != "")
                        igest += ",";
                    igest += itv;
                    WriteLog(" - GESTIUNEA:" + nume);
                }

                vfDataReader1.Close(); vfDataReader1.Dispose();
                myQuery1.Dispose();

                myQuery1 = vfdbcon.CreateCommand();
                WriteLog("PRODUSE, CARE AU STOC PE GESTIUNI INEXISTENTE: ");
                // Stock rows are listed by their warehouse ID; ic ends as one more than the number
                // of rows listed.
                myQuery1.CommandText = "SELECT IDM,PROD_ID,DENUMIRE FROM STOC WHERE GESTIUNE_ID NOT IN(" + igest + ") ORDER BY IDM";
                vfDataReader1 = myQuery1.ExecuteReader();
                ic = 1;
                while (vfDataReader1.Read())
                {
                    if (!vfDataReader1.IsDBNull(0))
                        vfDataReader1.GetInt32(0);
                    string ida = "N/A";
                    if (!vfDataReader1.IsDBNull(1)) ida = vfDataReader1.GetString(1);
                    string numa = "N/A";
                    if (!vfDataReader1.IsDBNull(2)) numa = vfDataReader1.GetString(2);
                    WriteLog((ic) + ". [" + ida + "] " + numa);
                    ic++;
                }
                vfDataReader1.Close(); vfDataReader1.Dispose();

                // The delete runs only when at least one row was listed, that is when ic has moved
                // past 1.
                if (ic > 1)
                {
                    WriteLog("Stergere stoc inexistent...");
                    myQuery1.CommandText = "DELETE FROM STOC WHERE GESTIUNE_ID NOT IN(" + igest + ")";
                    myQuery1.ExecuteNonQuery();
                }
                myQuery1.Dispose();


                myQuery1 = vfdbcon.CreateCommand();
                WriteLog("PRODUSE STERSE CARE AU STOC: ");
                // Stock rows whose product ID no longer exists in PRODUSE are deleted one product
                // at a time while the reader walks them.
                myQuery1.CommandText = "SELECT IDM,PROD_ID,DENUMIRE FROM STOC WHERE PROD_ID NOT IN(SELECT ID FROM PRODUSE) ORDER BY PROD_ID";
                vfDataReader1 = myQuery1.ExecuteReader();
                while (vfDataReader1.Read())
                {
                    if (!vfDataReader1.IsDBNull(0))
                        vfDataReader1.GetInt32(0);
                    string ida = "N/A";
                    if (!vfDataReader1.IsDBNull(1)) ida = vfDataReader1.GetString(1);
                    string numa = "N/A";
                    if (!vfDataReader1.IsDBNull(2)) numa = vfDataReader1.GetString(2);
                    WriteLog("   - [" + ida + "] " + numa);
                    FbCommand myDelete = vfdbcon.CreateCommand();
                    // Deletes every stock row of that product, on every warehouse, not only the
                    // row just read.
                    myDelete.CommandText = "DELETE FROM STOC WHERE PROD_ID =@p0";
                    SetParams(myDelete, ida);
                    myDelete.ExecuteNonQuery();
                    myDelete.Dispose();
                }
                vfDataReader1.Close(); vfDataReader1.Dispose();
                myQuery1.Dispose();
                WriteLog("= STOC INEXISTENT OK =");


                myQuery1 = vfdbcon.CreateCommand();
                WriteLog("PRODUSE din RETETE care NU EXISTA");
                // Any failure in the recipe checks, such as a missing RETETE table, is caught
                // here, reported as an inactive recipe module, and the pass goes on.
                try
                {
                    // Each distinct ingredient ID must exist as a product and be of ingredient or
                    // semi-finished type; otherwise every recipe line using it is removed.
                    myQuery1.CommandText = "SELECT DISTINCT INGRID FROM RETETE";
                    vfDataReader1 = myQuery1.ExecuteReader();
                    while (vfDataReader1.Read())
                    {
                        string ida = "";
                        if (!vfDataReader1.IsDBNull(0)) ida = vfDataReader1.GetString(0);
                        // The helper returns -1 for a product ID it cannot find.
                        if (vfu.GetIdMProdus(ida) == -1)
                        {
                            WriteLog("   - INEXISTENT (cineva a sters aceasta MP sau semipreparat): " + ida);
                            FbCommand myDelete = vfdbcon.CreateCommand();
                            myDelete.CommandText = "DELETE FROM RETETE WHERE INGRID =@p0";
                            SetParams(myDelete, ida);
                            myDelete.ExecuteNonQuery();
                            myDelete.Dispose();
                        }
                        else
                        {
                            string trebuiepemp = vfu.GetProdusType(ida);
                            // An ingredient that still exists but has a type other than ingredient
                            // or semi-finished is also removed from recipes.
                            if (trebuiepemp != vfu.PROD_INGREDIENT
                                && trebuiepemp != vfu.PROD_SEMIPREPARAT)
                            {
                                string numing = vfu.GetNumeProdus(ida);
                                WriteLog("   - MODIFICAT (din MP sau semipreparat): " + ida + " " + numing);
                                FbCommand myDelete = vfdbcon.CreateCommand();
                                myDelete.CommandText = "DELETE FROM RETETE WHERE INGRID =@p0";
                                SetParams(myDelete, ida);
                                myDelete.ExecuteNonQuery();
                                myDelete.Dispose();
                            }
                        }
                    }

                    vfDataReader1.Close(); vfDataReader1.Dispose();
                    // Same check for the product side of recipes: each distinct PRODID must exist
                    // and be of food or semi-finished type, or all its recipe lines are deleted.
                    myQuery1.CommandText = "SELECT DISTINCT PRODID FROM RETETE";
                    vfDataReader1 = myQuery1.ExecuteReader();
                    while (vfDataReader1.Read())
                    {
                        string ida = "";
                        if (!vfDataReader1.IsDBNull(0)) ida = vfDataReader1.GetString(0);
                        if (vfu.GetIdMProdus(ida) == -1)
                        {
                            WriteLog("   - INEXISTENT (cineva a sters acest preparat sau semipreparat): " + ida);
                            FbCommand myDelete = vfdbcon.CreateCommand();
                            myDelete.CommandText = "DELETE FROM RETETE WHERE PRODID =@p0";
                            SetParams(myDelete, ida);
                            myDelete.ExecuteNonQuery();
                            myDelete.Dispose();
                        }
                        else
                        {
                            string trebuiepemp = vfu.GetProdusType(ida);
                            if (trebuiepemp != vfu.PROD_FOOD && trebuiepemp != vfu.PROD_SEMIPREPARAT)
                            {
                                string numing = vfu.GetNumeProdus(ida);
                                WriteLog("   - MODIFICAT (din preparat sau semipreparat): " + ida + " " + numing);
                                FbCommand myDelete = vfdbcon.CreateCommand();
                                myDelete.CommandText = "DELETE FROM RETETE WHERE PRODID =@p0";
                                SetParams(myDelete, ida);
                                myDelete.ExecuteNonQuery();
                                myDelete.Dispose();
                            }
                        }
                    }

                    vfDataReader1.Close(); vfDataReader1.Dispose();
                }
                catch (Exception ex)
                {
                    WriteLog("Modul retetar INACTIV!");
                }

                myQuery1.Dispose();

                WriteLog(" ");
                myQuery1 = vfdbcon.CreateCommand();
                WriteLog("MESE-BAR care au comenzi dar sunt sterse...");
                // Failures here are reported as an inactive bar-table module, and the pass goes
                // on.
                try
                {
                    int posx = 10;
                    int posy = 10;
                    // Finds table numbers from 1 to 997 that orders still reference but that have
                    // no row in BAR_MESE.
                    myQuery1.CommandText = "SELECT DISTINCT MASA FROM COMENZI WHERE MASA>0 AND MASA<998 AND MASA NOT IN (SELECT ID FROM BAR_MESE)";
                    vfDataReader1 = myQuery1.ExecuteReader();
                    while (vfDataReader1.Read())
                    {
                        int idm = 0;
                        if (!vfDataReader1.IsDBNull(0))
                        {
                            idm = vfDataReader1.GetInt32(0);
                            WriteLog("Masa id." + idm + " (adaugat in zona 5)");

                            IDbCommand vfInsert = vfdbcon.CreateCommand();
                            // Recreates each missing table with its old ID, the name "Del." plus
                            // the ID, zone 5, a 50 by 50 size at position 10,10, and fixed values
                            // for the remaining columns.
                            vfInsert.CommandText = "INSERT INTO BAR_MESE"+
                                "(ID,NUME,DESCRIERE,POZ_X,POZ_Y,WIDTH,HEIGHT,BILIARD,BEC,TIP,ZONA,BUTON,DISCOUNT,TIPMASA) "+
                                " VALUES(" + idm + ",'Del." + idm + "','',10,10,50,50,0,1,1,5,'',100,'1,0')";
                            vfInsert.ExecuteNonQuery();
                            vfInsert.Dispose();

                            posx += 60;
                            if (posx > 500)
                            {
                                posy += 60;
                                posx = 10;
                            }

                        }
                    }
                    vfDataReader1.Close();
                    vfDataReader1.Dispose();
                    
                }
                catch (Exception ex)
                {
                    WriteLog("Modul BAR-Mese INACTIV!");
                }
                myQuery1.Dispose();

                WriteLog(" ");
                myQuery1 = vfdbcon.CreateCommand();
                WriteLog("PRODUSE din EXTRAOPTIUNI care NU EXISTA");
                // Failures in the extra-option checks are reported as an inactive module, and the
                // pass goes on.
                try
                {
                    // Both columns of PROD_EXTRAOPT hold product IDs: rows whose owning product no
                    // longer exists are deleted first.
                    myQuery1.CommandText = "SELECT DISTINCT PROD_ID FROM PROD_EXTRAOPT";
                    vfDataReader1 = myQuery1.ExecuteReader();
                    while (vfDataReader1.Read())
                    {
                        string ida = "";
                        if (!vfDataReader1.IsDBNull(0)) ida = vfDataReader1.GetString(0);
                        if (vfu.GetIdMProdus(ida) == -1)
                        {
                            WriteLog("   - INEXISTENT (cineva a sters acest produs): " + ida);
                            FbCommand myDelete = vfdbcon.CreateCommand();
                            myDelete.CommandText = "DELETE FROM PROD_EXTRAOPT WHERE PROD_ID =@p0";
                            SetParams(myDelete, ida);
                            myDelete.ExecuteNonQuery();
                            myDelete.Dispose();
                        }
                    }

                    vfDataReader1.Close(); vfDataReader1.Dispose();
                    // Then rows whose option product no longer exists are deleted.
                    myQuery1.CommandText = "SELECT DISTINCT OPT_ID FROM PROD_EXTRAOPT";
                    vfDataReader1 = myQuery1.ExecuteReader();
                    while (vfDataReader1.Read())
                    {
                        string ida = "";
                        if (!vfDataReader1.IsDBNull(0)) ida = vfDataReader1.GetString(0);
                        if (vfu.GetIdMProdus(ida) == -1)
                        {
                            WriteLog("   - INEXISTENT (cineva a sters acest produs): " + ida);
                            FbCommand myDelete = vfdbcon.CreateCommand();
                            myDelete.CommandText = "DELETE FROM PROD_EXTRAOPT WHERE OPT_ID =@p0";
                            SetParams(myDelete, ida);
                            myDelete.ExecuteNonQuery();
                            myDelete.Dispose();
                        }
                    }

                    vfDataReader1.Close(); vfDataReader1.Dispose();
                }
                catch (Exception ex)
                {
                    WriteLog("Modulul extraoptiuni nu este activat!");
                }

                myQuery1.Dispose();

                WriteLog("Verificare coduri IDM duplicate...");
                myQuery1 = vfdbcon.CreateCommand();
                string idmR = "";
                // Reads products sorted by IDM so duplicates sit next to each other. Every row
                // whose IDM equals the row before it has its ID collected; the first row of each
                // run keeps its IDM. For IDMs 5, 5, 5, 7 with IDs A, B, C, D the list becomes
                // "B,C".
                myQuery1.CommandText = "SELECT IDM,ID FROM PRODUSE ORDER BY IDM";
                vfDataReader1 = myQuery1.ExecuteReader();
                // Starts at 0, so a first row whose IDM is 0 or NULL (read as 0) is treated as a
                // duplicate.
                int idmLast = 0;
                while (vfDataReader1.Read())
                {
                    int idm = 0;
                    if (!vfDataReader1.IsDBNull(0))
                        idm = vfDataReader1.GetInt32(0);
                    string id = "";
                    if (!vfDataReader1.IsDBNull(1))
                        id = vfDataReader1.GetString(1);

                    if (idmLast == idm)
                    {
                        if (idmR != "") idmR += ",";
                        idmR += id;
                    }
                    idmLast = idm;
                }
                vfDataReader1.Close(); vfDataReader1.Dispose();
                myQuery1.Dispose();

                string[] arrIds = idmR.Split(',');

                // The maximum is read again on each pass of the loop, so every renumbered product
                // gets a fresh value: with a maximum of 7, B becomes 8 and C becomes 9.
                for (int i = 0; i < arrIds.Length; i++)
                {
                    myQuery1 = vfdbcon.CreateCommand();
                    myQuery1.CommandText = "SELECT max(IDM) FROM PRODUSE";
                    vfDataReader1 = myQuery1.ExecuteReader(CommandBehavior.SingleRow);
                    int max = 0;
                    if (vfDataReader1.Read())
                        if (!vfDataReader1.IsDBNull(0))
                            max = vfDataReader1.GetInt32(0);

                    int newnum = max + 1;

                    vfDataReader1.Close();
                    vfDataReader1.Dispose();
                    myQuery1.Dispose();

                    myQuery1 = vfdbcon.CreateCommand();
                    myQuery1.CommandText = "UPDATE PRODUSE SET IDM=" + newnum + " WHERE ID=@p0";
                    SetParams(myQuery1, arrIds[i]);
                    WriteLog(arrIds[i]);
                    myQuery1.ExecuteNonQuery();
                    myQuery1.Dispose();
                    
                }

                WriteLog("OK");


                WriteLog("-DONE- ");
                WriteLog("DONE");

            }
            catch (Exception exc)
            {
                // Any failure outside the guarded sections lands here; the remaining steps are
                // skipped, and nothing about it appears in the terminal box.
                mylog.LogMessage("OptimizareBd::importclick" + exc.ToString());
            }
        }

        /// <summary>
        /// For each warehouse, walks every product and asks the helper for its stock there. When
        /// the out flag comes back true, the product is logged and a zero stock entry is written
        /// for it on that warehouse. The numbering restarts at 1 for each warehouse.
        /// </summary>
        void go_Stoc()
        {
            try
            {
                WriteLog("Verificare stoc initial pe gestiuni...");
                IDbCommand myQuery1 = vfdbcon.CreateCommand();
                myQuery1.CommandText = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE PARENT=0 ORDER BY DENUMIRE";
                IDataReader vfDataReader1 = myQuery1.ExecuteReader();
                while (vfDataReader1.Read())
                {
                    int gest = -1;
                    if (!vfDataReader1.IsDBNull(0))
                        gest = vfDataReader1.GetInt32(0);
                    string nume = "N/A";
                    if (!vfDataReader1.IsDBNull(1))
                        nume = vfDataReader1.GetString(1);
                    WriteLog("");
                    WriteLog("*** Gestiunea: " + nume + " ***");

                    // The command is created twice and only the second one is used and disposed.
                    IDbCommand myQuery2 = vfdbcon.CreateCommand();
                    myQuery2 = vfdbcon.CreateCommand();
                    myQuery2.CommandText = "SELECT IDM,NUME FROM PRODUSE ORDER BY NUME";
                    IDataReader vfDataReader2 = myQuery2.ExecuteReader();
                    int i = 1;
                    bool creat = false;
                    while (vfDataReader2.Read())
                    {
                        int idm = -1;
                        if (!vfDataReader2.IsDBNull(0))
                            idm = vfDataReader2.GetInt32(0);
                        string numepr = "N/A";
                        if (!vfDataReader2.IsDBNull(1))
                            numepr = vfDataReader2.GetString(1);
                        // The returned stock amount is ignored; only the out flag decides whether
                        // a zero entry is written.
                        vfu.GetStocProdus(idm, gest, out creat);
                        if (creat)
                        {
                            WriteLog(i + " " + numepr);
                            // Writes a stock of 0 for this product and warehouse, dated now and
                            // credited to the logged-in user.
                            vfu.SetStocProdus(idm, 0, gest, "STOC.0", "STOC INITIAL", 0, DateTime.Now, vfu.loggeduserid);
                            i++;
                        }
                    }
                    vfDataReader2.Close();vfDataReader2.Dispose();
                    myQuery2.Dispose();
                }
                vfDataReader1.Close();
                vfDataReader1.Dispose();
                myQuery1.Dispose();

                WriteLog("DONE");
            }
            catch (Exception exc)
            {
                mylog.LogMessage("OptimizareBd::STOC" + exc.ToString());
            }
        }

        /// <summary>
        /// Pass 2. After confirmation, rewrites each product's barcode into a normalised form and
        /// then blanks every barcode that is still shared by two or more products. Without
        /// confirmation it only writes the closing lines.
        /// </summary>
        void go_filter_by_barcode()
        {
            try
            {
                if (MessageBox.Show("Doriti verificarea codurilor de bare, sa fie unice? Pozitiile duplicate vor fi sterse!", "Confirmare",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    IDbCommand myQuery1 = vfdbcon.CreateCommand();
                    // Rows are ordered by barcode and then by gross price descending, which sets
                    // the order of the log lines.
                    myQuery1.CommandText = "SELECT ID,NUME,PRODIMG FROM PRODUSE ORDER BY PRODIMG,BRUT DESC";
                    IDataReader vfDataReader1 = myQuery1.ExecuteReader();
                    while (vfDataReader1.Read())
                    {
                        string ean = "";
                        string id = "";
                        if (!vfDataReader1.IsDBNull(0))
                            id = vfDataReader1.GetString(0);
                        string nume = "N/A";
                        if (!vfDataReader1.IsDBNull(1))
                            nume = vfDataReader1.GetString(1);
                        string prodimg = "";
                        if (!vfDataReader1.IsDBNull(2))
                            prodimg = vfDataReader1.GetString(2);

                        // The stored barcode is first passed through the helper's character
                        // filter; the rules below then act only on its length and first digit.
                        ean = vfu.RemoveSpecialCharacters(prodimg,false);
                        // Values shorter than 12 characters are passed to the helper's AddZeros
                        // with a target of 12.
                        if(ean.Length<12) {
                            ean = vfu.AddZeros(ean, 12);
                        }
                        // A 12-character value starting with 0 gets one more leading 0, making 13.
                        if (ean.Length == 12 && ean.Substring(0, 1) == "0")
                        {
                            ean = "0"+ean;
                        }
                        // Anything longer than 13 characters is replaced by thirteen zeros.
                        if (ean.Length > 13)
                        {
                            ean = "0000000000000";
                        }
                        // A 13-character value not starting with 0 is cut to its first 12
                        // characters, so "4006381333931" becomes "400638133393".
                        if (ean.Length == 13 && ean.Substring(0, 1) != "0")
                        {
                            ean = ean.Substring(0, 12);
                        }
                        // Only values that changed are written back, so running this pass again on
                        // the same data logs mostly OK lines.
                        if (prodimg == ean)
                        {
                            WriteLog("BARCODE: " + prodimg + "...OK");
                        }
                        else
                        {
                            IDbCommand vfUpdate = vfdbcon.CreateCommand();
                            vfUpdate.CommandText = "UPDATE PRODUSE SET PRODIMG=@p0 WHERE ID=@p1";
                            SetParams(vfUpdate, ean, id);
                            vfUpdate.ExecuteNonQuery();
                            vfUpdate.Dispose();
                            WriteLog("*** BARCODE: " + prodimg + " >>> " + ean + " "+nume);
                        }
                    }
                    vfDataReader1.Close();
                    vfDataReader1.Dispose();
                    myQuery1.Dispose();

                    myQuery1 = vfdbcon.CreateCommand();
                    // Every product in a group of two or more with the same barcode is set to
                    // thirteen zeros, including the first of the group, so none of the clashing
                    // values survive. The number of rows changed is logged as the count removed.
                    myQuery1.CommandText = "UPDATE PRODUSE SET PRODIMG ='0000000000000' WHERE " +
                        "PRODIMG IN (SELECT PRODIMG FROM PRODUSE GROUP BY PRODIMG HAVING COUNT(*) >= 2) ORDER BY PRODIMG,ID";
                    int dels = myQuery1.ExecuteNonQuery();
                    myQuery1.Dispose();
                    WriteLog("ELIMINAT DUPLICATE: "+dels);
                    WriteLog("-DONE- ");
                }
                WriteLog("= BARCODES DONE =");
                WriteLog("DONE");
            }
            catch (Exception exc)
            {
                mylog.LogMessage("OptimizareBd::go_filter_by_barcode" + exc.ToString());
            }
        }

        /// <summary>
        /// Pass 6. After confirmation, strips leading zeros from every barcode that starts with 0,
        /// then blanks barcodes shared by two or more products, as pass 2 does.
        /// </summary>
        void go_zero_barcode()
        {
            try
            {
                if (MessageBox.Show("Doriti stergerea de zerouri de la ineputul codurilor de bare?", "Confirmare",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    IDbCommand myQuery1 = vfdbcon.CreateCommand();
                    myQuery1.CommandText = "SELECT ID,NUME,PRODIMG FROM PRODUSE WHERE PRODIMG LIKE '0%' ORDER BY NUME";
                    IDataReader vfDataReader1 = myQuery1.ExecuteReader();
                    while (vfDataReader1.Read())
                    {
                        string ean = "";
                        string id = "";
                        if (!vfDataReader1.IsDBNull(0))
                            id = vfDataReader1.GetString(0);
                        string nume = "N/A";
                        if (!vfDataReader1.IsDBNull(1))
                            nume = vfDataReader1.GetString(1);
                        string prodimg = "";
                        if (!vfDataReader1.IsDBNull(2))
                            prodimg = vfDataReader1.GetString(2);

                        // Zeros are skipped until the first nonzero digit; from then on the rest
                        // of the string is kept unchanged. "00120" becomes "120", and an all-zero
                        // code such as "000" becomes an empty string.
                        for (int j=0; j < prodimg.Length; j++)
                        {
                            if (prodimg.Substring(j, 1) != "0")
                            {
                                ean += prodimg.Substring(j, 1);
                            }
                            else
                            {
                                if (ean.Length > 0)
                                {
                                    // On the first zero after a nonzero digit, the whole remainder
                                    // is appended and j is pushed to the end to leave the loop.
                                    ean += prodimg.Substring(j);
                                    j = prodimg.Length;
                                }
                            }
                        }

                        // The update runs for every matched row, whether or not the value changed.
                        IDbCommand vfUpdate = vfdbcon.CreateCommand();
                        vfUpdate.CommandText = "UPDATE PRODUSE SET PRODIMG=@p0 WHERE ID=@p1";
                        SetParams(vfUpdate, ean, id);
                        vfUpdate.ExecuteNonQuery();
                        vfUpdate.Dispose();
                        WriteLog("*** BARCODE: " + prodimg + " >>> " + ean + " " + nume);

                    }
                    vfDataReader1.Close();
                    vfDataReader1.Dispose();
                    myQuery1.Dispose();

                    myQuery1 = vfdbcon.CreateCommand();
                    // Runs after stripping because two codes such as "0123" and "123" become equal
                    // only then; every product in such a group gets thirteen zeros.
                    myQuery1.CommandText = "UPDATE PRODUSE SET PRODIMG ='0000000000000' WHERE " +
                        "PRODIMG IN (SELECT PRODIMG FROM PRODUSE GROUP BY PRODIMG HAVING COUNT(*) >= 2) ORDER BY PRODIMG,ID";
                    int dels = myQuery1.ExecuteNonQuery();
                    myQuery1.Dispose();
                    WriteLog("ELIMINAT DUPLICATE: " + dels);
                    WriteLog("-DONE- ");
                }
                WriteLog("= BARCODES DONE =");
                WriteLog("DONE");
            }
            catch (Exception exc)
            {
                mylog.LogMessage("OptimizareBd::go_zero_barcode" + exc.ToString());
            }
        }


        /// <summary>
        /// Pass 3. After confirmation, merges products whose names match when lowercased. For each
        /// distinct name, the ID the helper returns for it is kept; every other product with that
        /// name has its stock added to the kept product on each warehouse, is deleted, and has its
        /// references in order, production, reception and recipe-ingredient rows moved to the kept
        /// ID.
        /// </summary>
        void go_prodnames()
        {
            try
            {
                if (MessageBox.Show("Doriti verificarea denumirilor, sa fie unice? Pozitiile duplicate vor fi inlocuite!", "Confirmare",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    IDbCommand myQuery1 = vfdbcon.CreateCommand();
                    // Names are lowercased in SQL and again trimmed in C#, so the lookup and
                    // comparison below use the trimmed lowercase form.
                    myQuery1.CommandText = "SELECT DISTINCT lower(NUME) FROM PRODUSE ORDER BY NUME";
                    IDataReader vfDataReader1 = myQuery1.ExecuteReader();
                    string prd_date = "";
                    while (vfDataReader1.Read())
                    {
                        string nume = "N/A";
                        if (!vfDataReader1.IsDBNull(0))
                        {
                            nume = vfDataReader1.GetString(0);
                            nume = nume.ToLower().Trim();
                        }
                        // The helper's choice of product for this name is the one that survives;
                        // every other match is treated as a duplicate.
                        prd_date = vfu.GetProdusbyName(nume);
                        WriteLog("verific: " + nume + "[" + prd_date + "]");
                        
                        IDbCommand myQuery2 = vfdbcon.CreateCommand();
                        // Finds the duplicates: same lowercased name but a different ID. Names
                        // that differ only by surrounding spaces are not matched here, because the
                        // SQL side is not trimmed.
                        myQuery2.CommandText = "SELECT ID,NUME FROM PRODUSE WHERE lower(NUME)=@p0 AND ID!=@p1 ORDER BY ID";
                        SetParams(myQuery2, nume, prd_date);
                        IDataReader vfDataReader2 = myQuery2.ExecuteReader();
                        while (vfDataReader2.Read())
                        {
                            string doub = "";
                            if (!vfDataReader2.IsDBNull(0))
                                doub = vfDataReader2.GetString(0);

                            WriteLog("*** DUPLICAT *** " + nume + "[" + doub + "]");

                            IDbCommand dgs = vfdbcon.CreateCommand();
                            // Stock is merged warehouse by warehouse over all PARENT 0 rows: if
                            // the duplicate holds 2 and the kept product 3 on one warehouse, the
                            // kept product is set to 5 there.
                            dgs.CommandText = "SELECT ID FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY ID";
                            IDataReader dg = dgs.ExecuteReader();
                            while (dg.Read())
                            {
                                int gest = 0;
                                if (!dg.IsDBNull(0))
                                    gest = dg.GetInt32(0);

                                decimal stocprodus = vfu.GetStocProdus(doub, gest);
                                decimal stocprodpac = vfu.GetStocProdus(prd_date, gest);

                                stocprodpac += stocprodus;
                                // The stock write carries a note naming the removed duplicate's
                                // ID, credited to the logged-in user.
                                vfu.SetStocProdus(prd_date, stocprodpac, gest ,
                                              "Stergere produs(denumire unic) - " + doub, "Optimizare BD", 0 , DateTime.Now, vfu.loggeduserid);
                            }
                            dg.Close(); dg.Dispose();
                            dgs.Dispose();


                            IDbCommand vfUpdate = vfdbcon.CreateCommand();
                            // The product row is deleted before its references are moved; the same
                            // command object is reused for each statement, with parameters rebound
                            // by SetParams each time.
                            vfUpdate.CommandText = "DELETE FROM PRODUSE WHERE ID=@p0";
                            SetParams(vfUpdate, doub);
                            vfUpdate.ExecuteNonQuery();
                            vfUpdate.CommandText = "UPDATE COMENZI_PROD SET PRODID=@p0 WHERE PRODID=@p1";
                            SetParams(vfUpdate, prd_date, doub);
                            vfUpdate.ExecuteNonQuery();
                            vfUpdate.CommandText = "UPDATE PRODUCTIE_PROD SET PRODID=@p0 WHERE PRODID=@p1";
                            SetParams(vfUpdate, prd_date, doub);
                            vfUpdate.ExecuteNonQuery();
                            vfUpdate.CommandText = "UPDATE RECEPTIE_PROD SET PROD_ID=@p0 WHERE PROD_ID=@p1";
                            SetParams(vfUpdate, prd_date, doub);
                            vfUpdate.ExecuteNonQuery();
                            // Only the ingredient side of recipes is repointed here; the PRODID
                            // column of RETETE is not updated.
                            vfUpdate.CommandText = "UPDATE RETETE SET INGRID=@p0 WHERE INGRID=@p1";
                            SetParams(vfUpdate, prd_date, doub);
                            vfUpdate.ExecuteNonQuery();
                            vfUpdate.Dispose();
                        }
                        vfDataReader2.Close();
                        vfDataReader2.Dispose();
                        myQuery2.Dispose();
                    }
                    vfDataReader1.Close();
                    vfDataReader1.Dispose();
                    myQuery1.Dispose();
                }

                WriteLog("DONE");
            }
            catch (Exception exc)
            {
                mylog.LogMessage("OptimizareBd::go_prodnames" + exc.ToString());
            }
        }

        /// <summary>
        /// Pass 5. After confirmation, merges clients that share a nonempty registration code.
        /// Within each code, the first row read is kept, and every later row is deleted with its
        /// document, payment and reception references moved to the kept ID.
        /// </summary>
        void go_clientnames()
        {
            try
            {
                if (MessageBox.Show("Doriti verificarea clientilor, sa fie unice pe baza codului unic de inregistrare? Pozitiile duplicate vor fi inlocuite!", "Confirmare",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    IDbCommand myQuery1 = vfdbcon.CreateCommand();
                    // Returns only rows whose code occurs at least twice, sorted by code so rows
                    // with the same code arrive together; which of them comes first is left to the
                    // database.
                    myQuery1.CommandText = "SELECT ID,NUMEFIRMA,CUI FROM DISTRIBUITORI WHERE CUI!='' AND CUI IN (SELECT CUI FROM DISTRIBUITORI GROUP BY CUI HAVING COUNT(*) >= 2) ORDER BY CUI";
                    IDataReader vfDataReader1 = myQuery1.ExecuteReader();
                    string prevfirm = "";
                    string peisters = "";
                    IDbCommand vfUpdate = vfdbcon.CreateCommand();
                    while (vfDataReader1.Read())
                    {
                        string cui = "";
                        // Despite its name, cui holds column 0, the row ID; CUI holds the
                        // registration code.
                        if (!vfDataReader1.IsDBNull(0))
                            cui = vfDataReader1.GetString(0);
                        string nume = "N/A";
                        if (!vfDataReader1.IsDBNull(1))
                            nume = vfDataReader1.GetString(1);
                        string CUI = "";
                        if (!vfDataReader1.IsDBNull(2))
                            CUI = vfDataReader1.GetString(2);

                        // A new code starts a group: this row's ID becomes the one to keep, in
                        // peisters. For code X with rows 10 then 14, row 14 is deleted and
                        // references to 14 become 10.
                        if (prevfirm != CUI)
                        {
                            prevfirm = CUI;
                            peisters = cui;
                            WriteLog(" *" + CUI + " Denumire: " + nume + " *");
                        }
                        else
                        {
                            // The duplicate row is deleted first, then every listed table that
                            // refers to it by client, beneficiary or supplier ID is repointed to
                            // the kept ID.
                            vfUpdate.CommandText = "DELETE FROM DISTRIBUITORI WHERE ID=@p0";
                            SetParams(vfUpdate, cui);
                            vfUpdate.ExecuteNonQuery();
                            vfUpdate.CommandText = "UPDATE DOCS_LIST SET CLIENT_ID=@p0 WHERE CLIENT_ID=@p1";
                            SetParams(vfUpdate, peisters, cui);
                            vfUpdate.ExecuteNonQuery();
                            vfUpdate.CommandText = "UPDATE FACTURI SET BENEFICIAR=@p0 WHERE BENEFICIAR=@p1";
                            SetParams(vfUpdate, peisters, cui);
                            vfUpdate.ExecuteNonQuery();
                            vfUpdate.CommandText = "UPDATE PROFORME SET BENEFICIAR=@p0 WHERE BENEFICIAR=@p1";
                            SetParams(vfUpdate, peisters, cui);
                            vfUpdate.ExecuteNonQuery();
                            vfUpdate.CommandText = "UPDATE AVIZE SET BENEFICIAR=@p0 WHERE BENEFICIAR=@p1";
                            SetParams(vfUpdate, peisters, cui);
                            vfUpdate.ExecuteNonQuery();
                            vfUpdate.CommandText = "UPDATE INCASARI SET CLIENT_ID=@p0 WHERE CLIENT_ID=@p1";
                            SetParams(vfUpdate, peisters, cui);
                            vfUpdate.ExecuteNonQuery();
                            vfUpdate.CommandText = "UPDATE PLATI SET CLIENT_ID=@p0 WHERE CLIENT_ID=@p1";
                            SetParams(vfUpdate, peisters, cui);
                            vfUpdate.ExecuteNonQuery();
                            vfUpdate.CommandText = "UPDATE RECEPTIE SET FURNIZOR=@p0 WHERE FURNIZOR=@p1";
                            SetParams(vfUpdate, peisters, cui);
                            vfUpdate.ExecuteNonQuery();
                            WriteLog(" Duplicat gasit si sters :: ID:"+cui);
                        }
                    }
                    vfDataReader1.Close();
                    vfDataReader1.Dispose();
                    vfUpdate.Dispose();
                    myQuery1.Dispose();
                }
                WriteLog("DONE");
            }
            catch (Exception exc)
            {
                mylog.LogMessage("OptimizareBd::go_clientnames" + exc.ToString());
            }
        }

        /// <summary>
        /// Pass 4. After confirmation, sets every product to the default VAT ID from the helper,
        /// then recomputes the gross price of products whose net and gross prices are equal, using
        /// that VAT's value.
        /// </summary>
        void go_tva_unic()
        {
            try
            {
                if (MessageBox.Show("Valoarea TVA unica trebue sa fie setata din meniul FISIER >> SETARI GENERALE. Toate preturile vor fi recalculate, folosind acest TVA.!", "Confirmare",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    int tvaid = vfu.SET_DEFAUL_TVA();
                    decimal tvaval = vfu.GetValueTva(tvaid);

                    IDbCommand myQuery1 = vfdbcon.CreateCommand();
                    // No WHERE clause: every product row gets the same VAT ID.
                    myQuery1.CommandText = "UPDATE PRODUSE SET TVA_ID=" + tvaid;
                    WriteLog(" Aplicare TVA unic pe toate produsele ...");
                    myQuery1.ExecuteNonQuery();

                    WriteLog(" Recalculare produse cu pret eronat (NET=BRUT)");
                    // Products with PRET equal to BRUT are treated as never having had VAT
                    // applied; only those get a new gross price.
                    myQuery1.CommandText = "SELECT ID,PRET,NUME FROM PRODUSE WHERE PRET=BRUT";
                    IDataReader vfDataReader1 = myQuery1.ExecuteReader();
                    IDbCommand vfUpdate = vfdbcon.CreateCommand();
                    while (vfDataReader1.Read())
                    {
                        string ida = "";
                        if (!vfDataReader1.IsDBNull(0))
                            ida = vfDataReader1.GetString(0);
                        decimal pret = 0;
                        if (!vfDataReader1.IsDBNull(1))
                            pret = vfDataReader1.GetDecimal(1);
                        string nume = "";
                        if (!vfDataReader1.IsDBNull(2))
                            nume = vfDataReader1.GetString(2);

                        // The gross price comes from the helper, given the net price and the VAT
                        // value looked up for the default VAT ID.
                        decimal pbrut = vfu.CALC_GetBrutValueProd(pret,tvaval);

                        vfUpdate.CommandText = "UPDATE PRODUSE SET BRUT=@p0 WHERE ID=@p1";
                        SetParams(vfUpdate, pbrut, ida);
                        vfUpdate.ExecuteNonQuery();

                        WriteLog(nume + " (" + ida + "): " + pret + ">>" + pbrut);
                    }
                    vfDataReader1.Close();
                    vfDataReader1.Dispose();
                    vfUpdate.Dispose();
                    myQuery1.Dispose();

                }
                WriteLog("= TVA VAL DONE =");
                WriteLog("DONE");
            }
            catch (Exception exc)
            {
                mylog.LogMessage("OptimizareBd::go_filter_by_barcode" + exc.ToString());
            }
        }

        /// <summary>
        /// Pass 8. The user picks warehouses one by one, chooses whether to confirm each product,
        /// and then every product that has no positive stock on any picked warehouse is deleted. If
        /// no warehouse is picked, nothing is deleted.
        /// </summary>
        void go_sterg_stoc_zero()
        {
            try {
                // Sized by the helper's warehouse count and filled with zeros; a zero slot means
                // "not picked" and is skipped below.
                int[] intGestiuni = new int[vfu.CountGestiuni()];
                for (int i = 0; i < intGestiuni.Length; i++) { intGestiuni[i] = 0; }
                int ck = 0;
                IDbCommand myQuery1 = vfdbcon.CreateCommand();
                myQuery1.CommandText = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
                IDataReader vfDataReader1 = myQuery1.ExecuteReader();
                while (vfDataReader1.Read())
                {
                    int idg = -1;
                    if (!vfDataReader1.IsDBNull(0))
                        idg = vfDataReader1.GetInt32(0);
                    string nume = "N/A";
                    if (!vfDataReader1.IsDBNull(1))
                        nume = vfDataReader1.GetString(1);
                    if (MessageBox.Show("Doriti sa sterg toate articolele cu stoc zero sau negativ pe gestiunea:" + nume +
                        "? Se pierde inclusiv tot istoricul lor!", "Confirmare",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Picked warehouse IDs are packed from the start of the array, with ck
                        // counting them.
                        intGestiuni[ck] = idg;
                        ck++;
                    }
                }
                vfDataReader1.Close();
                vfDataReader1.Dispose();
                myQuery1.Dispose();


                bool confirm = false;
                if (MessageBox.Show("Vrei sa confirmi stergerea fiecarei produs in parte?", "Confirmare",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    confirm = true;
                }

                IDbCommand myQuery2 = vfdbcon.CreateCommand();
                myQuery2.CommandText = "SELECT ID, NUME,PRODIMG FROM PRODUSE ORDER BY NUME";
                IDataReader vfDataReader2 = myQuery2.ExecuteReader();
                while (vfDataReader2.Read())
                {
                    string id = "" ;
                    if (!vfDataReader2.IsDBNull(0))
                        id = vfDataReader2.GetString(0);
                    string nume = "N/A";
                    if (!vfDataReader2.IsDBNull(1))
                        nume = vfDataReader2.GetString(1);
                    string ean = "";
                    if (!vfDataReader2.IsDBNull(2))
                        ean = vfDataReader2.GetString(2);

                    WriteLog("verific: " + nume + "[" + id + "] EAN: "+ean);

                    // Starts true when no warehouse was picked, so every product is kept.
                    // Otherwise the product is kept as soon as one picked warehouse shows stock
                    // above 0; zero and negative stock both count as empty.
                    bool suntzero = ck == 0;
                    for (int i = 0; i < intGestiuni.Length; i++)
                    {
                        // Only slots holding an ID above zero are checked, so a warehouse whose ID
                        // is 0 or negative is never looked at.
                        if(intGestiuni[i]>0 && !suntzero && vfu.GetStocProdus(id, intGestiuni[i]) > (decimal)0)
                        {
                            suntzero = true;
                        }
                    }
                    if(!suntzero)
                    {
                        bool ok2del = false;
                        // Without per-product confirmation, every product found empty is deleted
                        // at once.
                        if(!confirm)
                            ok2del = true;
                        else
                        if (MessageBox.Show("Sterg produsul: " + nume + "[" + ean + "]?", "Confirmare",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            ok2del = true;
                        }
                        if (ok2del)
                        {
                            FbCommand myDel = vfdbcon.CreateCommand();
                            // Only the PRODUSE row is deleted here; no other table is changed by
                            // this pass.
                            myDel.CommandText = "DELETE FROM PRODUSE WHERE ID=@p0";
                            SetParams(myDel, id);
                            myDel.ExecuteNonQuery();
                            myDel.Dispose();
                            WriteLog("    STERS");
                        }
                    }
                    else
                    {
                        WriteLog("    OK");
                    }
                }
                vfDataReader2.Close();
                vfDataReader2.Dispose();
                myQuery2.Dispose();

                WriteLog("DONE");
            }
            catch (Exception exc)
            {
                mylog.LogMessage("OptimizareBd::go_prodnames" + exc.ToString());
            }
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// START is disabled while the pass runs, and the finally block turns it back on even when
        /// an exception escapes.
        /// </summary>
        private void button_start_Click(object sender, EventArgs e)
        {
            button_start.Enabled = false;
            try
            {
                GoBabyGo();
            }
            finally
            {
                button_start.Enabled = true;
            }
        }


        /// <summary>
        /// Runs the pass matching code2go; at most one branch can match, and values outside 1 to 8
        /// do nothing.
        /// </summary>
        void GoBabyGo()
        {
            if (code2go == 1)
                go_general();
            if (code2go == 2)
                go_filter_by_barcode();
            if (code2go == 3)
                go_prodnames();
            if (code2go == 4)
                go_tva_unic();
            if (code2go == 5)
                go_clientnames();
            if (code2go == 6)
                go_zero_barcode();
            if (code2go == 7)
                go_Stoc();
            if (code2go == 8)
                go_sterg_stoc_zero();
        }

        /// <summary>
        /// Stopping first makes this a single tick. If autostart was not set, the tick does nothing
        /// and the pass waits for START.
        /// </summary>
        private void timerStart_Tick(object sender, EventArgs e)
        {
            timerStart.Stop();
            if(autostart)
            {
                // START is hidden so the same pass cannot be started a second time by hand in this
                // form.
                this.button_start.Visible = false;
                GoBabyGo();
            }
        }
    }
}
