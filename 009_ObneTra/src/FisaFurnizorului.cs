/*
 * Shows a supplier ledger for a date range in a grid: invoice receipts from RECEPTIE_FACTURI
 * become credit rows ("NR"), payments from PLATI become debit rows ("PL"), and labels show both
 * totals and the balance still owed. The constructor fills the supplier combo and sets both dates
 * to today, then runs one search. Every later change of date or supplier, and the search button,
 * goes through Cauta. Cauta maps the selected supplier name back to an id and rebuilds the table
 * with BuildTable_Fisa. The CanReload flag stops those events from rebuilding while controls are
 * set in code, and furnizor_idx carries the last loaded supplier to printing and to the invoice
 * detail window.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
	public class FisaFurnizorului : System.Windows.Forms.Form
	{
		/// <summary>
		/// Connection supplied by the caller; this form creates commands on it but never opens or
		/// closes it.
		/// </summary>
		FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        /// <summary>
        /// Supplier id of the most recently built table, -1 until BuildTable_Fisa first runs; the
        /// print button and the detail window both use it.
        /// </summary>
        int furnizor_idx = -1;
        /// <summary>
        /// While false, Cauta does nothing, so setting the combo and pickers in code does not
        /// trigger a rebuild from each change event.
        /// </summary>
        bool CanReload = true;
        private Label label1;
        private DateTimePicker dt_dela;
        private DateTimePicker dt_pinala;
        private Label label3;
        private ComboBox combo_distribuitor;
        private Button btn_cauta;
        private Label label8;
        private Button btn_cauta_client;
        private DataGridView dataGridView_nir;
        private DataGridViewTextBoxColumn IdColumn;
        private DataGridViewTextBoxColumn DataColumn;
        private DataGridViewTextBoxColumn TipColumn;
        private DataGridViewTextBoxColumn FactNrColumn;
        private DataGridViewTextBoxColumn TextColumn;
        private DataGridViewTextBoxColumn CreditColumn;
        private DataGridViewTextBoxColumn DebitColumn;
        private DataGridViewButtonColumn ShowColumn;
        private Button btn_print;
        private Label lbl_total_debit;
        private Label lbl_total_credit;
        private Label label2;
        private Label lbl_rest_plata;
        private System.ComponentModel.Container components;

        Color ERRORCOLOR = Color.Red;
        Color NORMALCOLOR = Color.FromArgb(255,255,192);

		public FisaFurnizorului(FbConnection vfdbcon, VFUtils vfu)
		{
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            CanReload = false;
            CanReload = true;

            // ResetFields ends with a search, so the grid is already filled when the form first
            // appears.
            ResetFields();
            this.DataColumn.DefaultCellStyle.Format = vfu.clientdateformat;
		}

        /// <summary>
        /// FillClienti selects the first supplier and the two date assignments fire change events;
        /// each of those calls Cauta, and CanReload being false turns them into no-ops, leaving
        /// exactly one rebuild at the end.
        /// </summary>
        private void ResetFields()
        {
            CanReload = false;
            FillClienti();
            
            dt_dela.Value = DateTime.Now;
            dt_pinala.Value = DateTime.Now;
            CanReload = true;

            Cauta();
        }

        /// <summary>
        /// The combo keeps names only and discards ids, so Cauta has to look the id up again from
        /// the displayed name. On a query error the failure is only logged and the list may stay
        /// partly filled or empty; an empty list leaves SelectedItem null, so Cauta skips loading.
        /// </summary>
        private void FillClienti()
        {
            combo_distribuitor.Items.Clear();

            try
            {
                IDbCommand dbcmd = vfdbcon.CreateCommand();
                dbcmd.CommandText = "SELECT ID, NUMEFIRMA FROM DISTRIBUITORI ORDER BY NUMEFIRMA";
                IDataReader dbreader = dbcmd.ExecuteReader();
                while (dbreader.Read())
                {
                    string c = dbreader.GetString(1);
                    combo_distribuitor.Items.Add(c);
                }
                dbreader.Close();
                dbreader.Dispose();
                dbcmd.Dispose();
                if (combo_distribuitor.Items.Count > 0)
                {
                    // Changing the selection fires SelectedIndexChanged; outside ResetFields this
                    // rebuilds the grid immediately for the first supplier.
                    combo_distribuitor.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("FisaFurnizorului::FillDistribuitor" + e.ToString());
            }
        }

        /// <summary>
        /// Binds values as named command parameters instead of splicing them into the SQL text.
        /// </summary>
        private static void AddParam(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value;
            cmd.Parameters.Add(p);
        }

        private void BuildTable_Fisa(int client)
        {
            // Set before querying, so even if the queries fail, later printing and detail lookups
            // use this supplier.
            furnizor_idx = client;
            try
            {
                decimal total_debit = 0;
                decimal total_credit = 0;
                decimal total_ramas = 0;
                dataGridView_nir.Rows.Clear();

                IDbCommand dbcmd = vfdbcon.CreateCommand();
                // Widens the picked dates to whole days, e.g. picks of the 5th and 7th give 5th
                // 00:00:00 through 7th 23:59:59; a start after the end matches no rows.
                DateTime dt_client_dela = new DateTime(dt_dela.Value.Year, dt_dela.Value.Month, dt_dela.Value.Day, 0, 0, 0);
                DateTime dt_client_pana = new DateTime(dt_pinala.Value.Year, dt_pinala.Value.Month, dt_pinala.Value.Day, 23, 59, 59);

                // Invoices whose ACHITAT is 'ANULAT' are left out of the ledger and its totals.
                string SQL = "SELECT ID,NR_DOCUMENT,NR_FACTURA,FURNIZOR,DATA_ADD,TOTAL_CU_TVA,ACHITAT FROM RECEPTIE_FACTURI WHERE ACHITAT!='ANULAT' ";
                SQL += " AND DATA_ADD >= @dela AND DATA_ADD <= @pana";
                SQL += " AND FURNIZOR=@furnizor";
                SQL += " ORDER BY DATA_ADD";
                dbcmd.CommandText = SQL;
                AddParam(dbcmd, "@dela", dt_client_dela);
                AddParam(dbcmd, "@pana", dt_client_pana);
                AddParam(dbcmd, "@furnizor", client);
                IDataReader myreader = dbcmd.ExecuteReader();
                while (myreader.Read())
                {
                    int fact_id = -1;
                    if (!myreader.IsDBNull(0))
                        fact_id = myreader.GetInt32(0); //ID
                    string fact_nr = "";
                    if (!myreader.IsDBNull(1))
                        fact_nr = myreader.GetString(1);//Nr-Doc
                    string fact_seria = "";
                    if (!myreader.IsDBNull(2))
                        fact_seria = myreader.GetString(2);//Nr. Factura
                    if (!myreader.IsDBNull(3))
                        myreader.GetInt32(3);//FURNIZOR
                    // A missing date falls back to the current time, which places the row at the
                    // end after sorting.
                    DateTime nir_data = DateTime.Now;
                    if (!myreader.IsDBNull(4))
                        nir_data = myreader.GetDateTime(4);
                    decimal fact_valoare = 0;
                    if (!myreader.IsDBNull(5))
                        fact_valoare = myreader.GetDecimal(5);

                    //Credit asadar, e un document de pe NIR
                    int idx = dataGridView_nir.Rows.Count;
                    // With AllowUserToAddRows false there is no placeholder row, so the count
                    // taken before Add is the new row's index.
                    dataGridView_nir.Rows.Add();                    
                    dataGridView_nir.Rows[idx].Cells["IdColumn"].Value = fact_id;
                    dataGridView_nir.Rows[idx].Cells["DataColumn"].Value = nir_data;
                    dataGridView_nir.Rows[idx].Cells["TipColumn"].Value = "NR";

                    dataGridView_nir.Rows[idx].Cells["FactNrColumn"].Value = fact_nr;
                    dataGridView_nir.Rows[idx].Cells["TextColumn"].Value = fact_seria;
                    dataGridView_nir.Rows[idx].Cells["CreditColumn"].Value = fact_valoare.ToString();
                    dataGridView_nir.Rows[idx].Cells["DebitColumn"].Value = "";
                    // Only invoice rows get this text; the cell click handler opens details only
                    // when it finds it.
                    dataGridView_nir.Rows[idx].Cells["ShowColumn"].Value = "Afisare";

                    // Totals are summed from the decimals read here, not from the grid cells,
                    // which hold strings.
                    total_credit += fact_valoare;
                }
                myreader.Close();
                myreader.Dispose();
                dbcmd.Dispose();

                //Incasarile
                IDbCommand dbcmd2 = vfdbcon.CreateCommand();
                

                // Payments are matched by CLIENT_ID against the same supplier id and the same day
                // range as the invoices.
                SQL = "SELECT ID,DATA_INC, CHITANTA,SERIA,SUMA,CLIENT_ID,EXT_MODE,SUMA_REP FROM PLATI WHERE ";
                SQL += " DATA_INC >= @dela AND DATA_INC<=@pana";
                SQL += " AND CLIENT_ID=@client";
                SQL += " ORDER BY DATA_INC";
                dbcmd2.CommandText = SQL;
                AddParam(dbcmd2, "@dela", dt_client_dela);
                AddParam(dbcmd2, "@pana", dt_client_pana);
                AddParam(dbcmd2, "@client", client);

                IDataReader myreader2 = dbcmd2.ExecuteReader();
                while (myreader2.Read())
                {
                    int incasare_id = -1;
                    if (!myreader2.IsDBNull(0))
                        incasare_id = myreader2.GetInt32(0);//ID

                    DateTime plata_data = DateTime.Now;
                    if (!myreader2.IsDBNull(1))
                        plata_data = myreader2.GetDateTime(1);
                    string incasare_nr = "";
                    if (!myreader2.IsDBNull(2))
                        incasare_nr = myreader2.GetString(2);//Nr Chitanta
                    string incasare_serie = "";
                    if (!myreader2.IsDBNull(3))
                        incasare_serie = myreader2.GetString(3);//Seria
                    decimal suma_plata = 0;
                    if (!myreader2.IsDBNull(4))
                        suma_plata = myreader2.GetDecimal(4);//Suma

                    if (!myreader2.IsDBNull(5))
                        myreader2.GetInt32(5);//client_id
                    int plata_mode = 0;
                    if (!myreader2.IsDBNull(6))
                        plata_mode = myreader2.GetInt32(6);
                    string suma_rep = "";
                    if (!myreader2.IsDBNull(7))
                        suma_rep = myreader2.GetString(7);//SUMA_REP

                    int idx = dataGridView_nir.Rows.Count;
                    dataGridView_nir.Rows.Add();
                    dataGridView_nir.Rows[idx].Cells["IdColumn"].Value = incasare_id;
                    dataGridView_nir.Rows[idx].Cells["DataColumn"].Value = plata_data;
                    dataGridView_nir.Rows[idx].Cells["TipColumn"].Value = "PL";
                    // Series and number are joined with no separator, e.g. "AB" and "123" give
                    // "AB123".
                    dataGridView_nir.Rows[idx].Cells["FactNrColumn"].Value = incasare_serie + incasare_nr;
                    dataGridView_nir.Rows[idx].Cells["TextColumn"].Value = vfu.GetTipPlata(plata_mode) + " " + suma_rep;
                    dataGridView_nir.Rows[idx].Cells["CreditColumn"].Value = "";

                    dataGridView_nir.Rows[idx].Cells["DebitColumn"].Value = suma_plata.ToString();

                    total_debit += suma_plata;
                }

                myreader2.Close();
                myreader2.Dispose();
                dbcmd2.Dispose();
                // Each total is rounded to two decimals away from zero before subtracting, e.g.
                // credit 100.005 becomes 100.01, debit 40.004 becomes 40.00, and the balance is
                // 60.01; a positive balance means invoices exceed payments.
                total_credit = Math.Round(total_credit, 2, MidpointRounding.AwayFromZero);
                total_debit = Math.Round(total_debit, 2, MidpointRounding.AwayFromZero);
                total_ramas = total_credit - total_debit;
                total_ramas = Math.Round(total_ramas, 2, MidpointRounding.AwayFromZero);

                lbl_total_debit.Text = total_debit.ToString();
                lbl_total_credit.Text = total_credit.ToString();
                lbl_rest_plata.Text = total_ramas.ToString();

                // Sorting by the date column interleaves invoice and payment rows in time order,
                // since they were appended in two separate passes.
                this.dataGridView_nir.Sort(this.DataColumn, System.ComponentModel.ListSortDirection.Ascending);
            }
            catch (Exception ex)
            {
                // The labels are set only after both passes succeed, so on an error they keep the
                // previous totals while the grid may be partly filled.
                mylog.ShowError("Eroare citire date FisaFurnizorului Furnizori! " + ex.ToString());
            }
        }

		protected override void Dispose(bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.dt_dela = new System.Windows.Forms.DateTimePicker();
            this.dt_pinala = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.combo_distribuitor = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btn_cauta_client = new System.Windows.Forms.Button();
            this.btn_cauta = new System.Windows.Forms.Button();
            this.dataGridView_nir = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FactNrColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreditColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DebitColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ShowColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btn_print = new System.Windows.Forms.Button();
            this.lbl_total_debit = new System.Windows.Forms.Label();
            this.lbl_total_credit = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_rest_plata = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_nir)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 16);
            this.label1.TabIndex = 46;
            this.label1.Text = "Perioada:";
            // 
            // dt_dela
            // 
            this.dt_dela.CustomFormat = "dd-MMM-yyyy";
            this.dt_dela.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_dela.Location = new System.Drawing.Point(65, 7);
            this.dt_dela.Name = "dt_dela";
            this.dt_dela.Size = new System.Drawing.Size(88, 20);
            this.dt_dela.TabIndex = 47;
            this.dt_dela.ValueChanged += new System.EventHandler(this.dt_dela_ValueChanged);
            // 
            // dt_pinala
            // 
            this.dt_pinala.CustomFormat = "dd-MMM-yyyy";
            this.dt_pinala.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_pinala.Location = new System.Drawing.Point(175, 7);
            this.dt_pinala.Name = "dt_pinala";
            this.dt_pinala.Size = new System.Drawing.Size(88, 20);
            this.dt_pinala.TabIndex = 48;
            this.dt_pinala.ValueChanged += new System.EventHandler(this.dt_pinala_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(269, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 49;
            this.label3.Text = "Furnizor:";
            // 
            // combo_distribuitor
            // 
            this.combo_distribuitor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_distribuitor.Location = new System.Drawing.Point(322, 6);
            this.combo_distribuitor.Name = "combo_distribuitor";
            this.combo_distribuitor.Size = new System.Drawing.Size(394, 21);
            this.combo_distribuitor.TabIndex = 50;
            this.combo_distribuitor.SelectedIndexChanged += new System.EventHandler(this.combo_distribuitor_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(159, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(10, 13);
            this.label8.TabIndex = 140;
            this.label8.Text = "-";
            // 
            // btn_cauta_client
            // 
            this.btn_cauta_client.BackColor = System.Drawing.Color.DimGray;
            this.btn_cauta_client.BackgroundImage = global::ObneTra.Properties.Resources.btn_bg_gol_rep;
            this.btn_cauta_client.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_cauta_client.ForeColor = System.Drawing.Color.Black;
            this.btn_cauta_client.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_cauta_client.Location = new System.Drawing.Point(722, 5);
            this.btn_cauta_client.Name = "btn_cauta_client";
            this.btn_cauta_client.Size = new System.Drawing.Size(32, 23);
            this.btn_cauta_client.TabIndex = 186;
            this.btn_cauta_client.Text = "...";
            this.btn_cauta_client.UseVisualStyleBackColor = true;
            this.btn_cauta_client.Click += new System.EventHandler(this.btn_cauta_client_Click);
            // 
            // btn_cauta
            // 
            this.btn_cauta.BackColor = System.Drawing.Color.DimGray;
            this.btn_cauta.BackgroundImage = global::ObneTra.Properties.Resources.btn_bg_gol_rep;
            this.btn_cauta.ForeColor = System.Drawing.Color.Black;
            this.btn_cauta.Location = new System.Drawing.Point(760, 7);
            this.btn_cauta.Name = "btn_cauta";
            this.btn_cauta.Size = new System.Drawing.Size(64, 21);
            this.btn_cauta.TabIndex = 51;
            this.btn_cauta.Text = "Cauta";
            this.btn_cauta.UseVisualStyleBackColor = true;
            this.btn_cauta.Click += new System.EventHandler(this.btn_cauta_Click);
            // 
            // dataGridView_nir
            // 
            this.dataGridView_nir.AllowUserToAddRows = false;
            this.dataGridView_nir.AllowUserToDeleteRows = false;
            this.dataGridView_nir.AllowUserToOrderColumns = true;
            this.dataGridView_nir.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(66)))), ((int)(((byte)(108)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(219)))), ((int)(((byte)(227)))));
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_nir.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridView_nir.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_nir.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.DataColumn,
            this.TipColumn,
            this.FactNrColumn,
            this.TextColumn,
            this.CreditColumn,
            this.DebitColumn,
            this.ShowColumn});
            this.dataGridView_nir.EnableHeadersVisualStyles = false;
            this.dataGridView_nir.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(146)))), ((int)(((byte)(188)))));
            this.dataGridView_nir.Location = new System.Drawing.Point(7, 32);
            this.dataGridView_nir.MultiSelect = false;
            this.dataGridView_nir.Name = "dataGridView_nir";
            this.dataGridView_nir.ReadOnly = true;
            this.dataGridView_nir.RowHeadersVisible = false;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(70)))), ((int)(((byte)(111)))));
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(217)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_nir.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridView_nir.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(70)))), ((int)(((byte)(111)))));
            this.dataGridView_nir.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView_nir.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(217)))), ((int)(((byte)(255)))));
            this.dataGridView_nir.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dataGridView_nir.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            this.dataGridView_nir.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_nir.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_nir.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_nir.Size = new System.Drawing.Size(824, 373);
            this.dataGridView_nir.TabIndex = 187;
            this.dataGridView_nir.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_nir_CellContentClick);
            // 
            // IdColumn
            // 
            this.IdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.Format = "N0";
            dataGridViewCellStyle9.NullValue = "-1";
            dataGridViewCellStyle9.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.IdColumn.DefaultCellStyle = dataGridViewCellStyle9;
            this.IdColumn.Frozen = true;
            this.IdColumn.HeaderText = "IdF";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.IdColumn.Visible = false;
            this.IdColumn.Width = 70;
            // 
            // DataColumn
            // 
            this.DataColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle10.NullValue = null;
            this.DataColumn.DefaultCellStyle = dataGridViewCellStyle10;
            this.DataColumn.HeaderText = "Data";
            this.DataColumn.Name = "DataColumn";
            this.DataColumn.ReadOnly = true;
            // 
            // TipColumn
            // 
            this.TipColumn.HeaderText = "TD";
            this.TipColumn.Name = "TipColumn";
            this.TipColumn.ReadOnly = true;
            this.TipColumn.Width = 30;
            // 
            // FactNrColumn
            // 
            this.FactNrColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.NullValue = " ";
            dataGridViewCellStyle11.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.FactNrColumn.DefaultCellStyle = dataGridViewCellStyle11;
            this.FactNrColumn.HeaderText = "Nr.Doc";
            this.FactNrColumn.Name = "FactNrColumn";
            this.FactNrColumn.ReadOnly = true;
            this.FactNrColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.FactNrColumn.Width = 120;
            // 
            // TextColumn
            // 
            this.TextColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle12.NullValue = null;
            this.TextColumn.DefaultCellStyle = dataGridViewCellStyle12;
            this.TextColumn.HeaderText = "Descriere";
            this.TextColumn.Name = "TextColumn";
            this.TextColumn.ReadOnly = true;
            // 
            // CreditColumn
            // 
            dataGridViewCellStyle13.Format = "N2";
            dataGridViewCellStyle13.NullValue = "0";
            this.CreditColumn.DefaultCellStyle = dataGridViewCellStyle13;
            this.CreditColumn.HeaderText = "Credit";
            this.CreditColumn.Name = "CreditColumn";
            this.CreditColumn.ReadOnly = true;
            this.CreditColumn.Width = 80;
            // 
            // DebitColumn
            // 
            this.DebitColumn.HeaderText = "Debit";
            this.DebitColumn.Name = "DebitColumn";
            this.DebitColumn.ReadOnly = true;
            this.DebitColumn.Width = 80;
            // 
            // ShowColumn
            // 
            this.ShowColumn.HeaderText = "";
            this.ShowColumn.Name = "ShowColumn";
            this.ShowColumn.ReadOnly = true;
            this.ShowColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ShowColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ShowColumn.Width = 80;
            // 
            // btn_print
            // 
            this.btn_print.BackColor = System.Drawing.Color.DimGray;
            this.btn_print.BackgroundImage = global::ObneTra.Properties.Resources.btn_bg_gol_rep;
            this.btn_print.ForeColor = System.Drawing.Color.Black;
            this.btn_print.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_print.Location = new System.Drawing.Point(7, 411);
            this.btn_print.Name = "btn_print";
            this.btn_print.Size = new System.Drawing.Size(102, 22);
            this.btn_print.TabIndex = 188;
            this.btn_print.Text = "Tiparire";
            this.btn_print.UseVisualStyleBackColor = true;
            this.btn_print.Click += new System.EventHandler(this.btn_print_Click);
            // 
            // lbl_total_debit
            // 
            this.lbl_total_debit.AutoSize = true;
            this.lbl_total_debit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_debit.ForeColor = System.Drawing.Color.White;
            this.lbl_total_debit.Location = new System.Drawing.Point(770, 414);
            this.lbl_total_debit.Name = "lbl_total_debit";
            this.lbl_total_debit.Size = new System.Drawing.Size(14, 15);
            this.lbl_total_debit.TabIndex = 189;
            this.lbl_total_debit.Text = "0";
            // 
            // lbl_total_credit
            // 
            this.lbl_total_credit.AutoSize = true;
            this.lbl_total_credit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_credit.ForeColor = System.Drawing.Color.White;
            this.lbl_total_credit.Location = new System.Drawing.Point(691, 414);
            this.lbl_total_credit.Name = "lbl_total_credit";
            this.lbl_total_credit.Size = new System.Drawing.Size(14, 15);
            this.lbl_total_credit.TabIndex = 190;
            this.lbl_total_credit.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(134, 414);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 15);
            this.label2.TabIndex = 191;
            this.label2.Text = "Total ramas:";
            // 
            // lbl_rest_plata
            // 
            this.lbl_rest_plata.AutoSize = true;
            this.lbl_rest_plata.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_rest_plata.ForeColor = System.Drawing.Color.White;
            this.lbl_rest_plata.Location = new System.Drawing.Point(233, 414);
            this.lbl_rest_plata.Name = "lbl_rest_plata";
            this.lbl_rest_plata.Size = new System.Drawing.Size(14, 15);
            this.lbl_rest_plata.TabIndex = 192;
            this.lbl_rest_plata.Text = "0";
            // 
            // FisaFurnizorului
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            this.ClientSize = new System.Drawing.Size(836, 436);
            this.Controls.Add(this.lbl_rest_plata);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbl_total_credit);
            this.Controls.Add(this.lbl_total_debit);
            this.Controls.Add(this.btn_print);
            this.Controls.Add(this.dataGridView_nir);
            this.Controls.Add(this.btn_cauta_client);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btn_cauta);
            this.Controls.Add(this.combo_distribuitor);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dt_pinala);
            this.Controls.Add(this.dt_dela);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FisaFurnizorului";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fisa Furnizorului";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_nir)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Runs only when reloading is allowed and a supplier is selected; the name is turned into
        /// an id with vfu.GetIdDistribuitor.
        /// </summary>
        private void Cauta()
        {
            if (CanReload && combo_distribuitor.SelectedItem != null)
            {
                string s_numefirma = combo_distribuitor.SelectedItem.ToString();
                int customer_id = vfu.GetIdDistribuitor(s_numefirma);
                BuildTable_Fisa(customer_id);
            }
        }

        private void btn_cauta_Click(object sender, EventArgs e)
        {
            Cauta();
        }

        private void dt_dela_ValueChanged(object sender, EventArgs e)
        {
            Cauta();
        }

        private void dt_pinala_ValueChanged(object sender, EventArgs e)
        {
            Cauta();
        }

        private void combo_distribuitor_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cauta();
        }

        /// <summary>
        /// Opens the search dialog modally, reloads the supplier list, then selects the entry whose
        /// name matches the chosen id. The reload and the selection each fire a rebuild. With no
        /// match the first supplier stays selected, and with duplicate names the loop keeps the
        /// last match.
        /// </summary>
        private void btn_cauta_client_Click(object sender, EventArgs e)
        {
            SearchDalnoraCustomers search = new SearchDalnoraCustomers(vfdbcon, vfu);
            search.ShowDialog();
            int idclient = search.selected_client;

            FillClienti();

            string numeclient_de_selectat = vfu.GetNumeDistribuitor(idclient);
            for (int k = 0; k < combo_distribuitor.Items.Count; k++)
            {
                if (combo_distribuitor.Items[k].ToString() == numeclient_de_selectat)
                {
                    combo_distribuitor.SelectedIndex = k;
                }
            }
        }

        private void btn_print_Click(object sender, EventArgs e)
        {
            FisaFurnizoruluiPrinter fisapdf = new FisaFurnizoruluiPrinter(vfdbcon, vfu);
            // Passes the picker values with their time of day, not the widened day bounds, along
            // with the grid and the last loaded supplier id.
            string result = fisapdf.PrintFisaFurnizorului(dataGridView_nir, dt_dela.Value, dt_pinala.Value, furnizor_idx);
            if(result!="")
            {
                // A non-empty result is handed as the argument to an external executable.
                System.Diagnostics.Process.Start("RalvoRo.exe", result);
            }
        }

        private void dataGridView_nir_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string fact_nr = "";
                // Reacts only to the button column on real rows; header clicks arrive with a row
                // index of -1.
                if (e.ColumnIndex == ShowColumn.Index && e.RowIndex > (-1))
                {
                    if (dataGridView_nir.Rows[e.RowIndex].Cells["IdColumn"].Value != null && dataGridView_nir.Rows[e.RowIndex].Cells["ShowColumn"].Value.ToString() == "Afisare")
                    {
                        // Passes the text column, which holds NR_FACTURA, together with the
                        // supplier id; the window is modeless, so several can be open at once.
                        fact_nr = dataGridView_nir.Rows[e.RowIndex].Cells["TextColumn"].Value.ToString();

                        DetaliiFacturaIn frm = new DetaliiFacturaIn(vfdbcon, vfu);
                        frm.LoadFactura(fact_nr, furnizor_idx);
                        frm.Show();
                    }
                }
                
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FisaFurnizorului::dataGridView_nir_CellContentClick"+ex.ToString());
            }
        }
	}
}
