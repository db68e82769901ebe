/*
 * Shows an account statement for one client and a date range: invoices from FACTURI become debit
 * rows and receipts from INCASARI become credit rows in one grid sorted by date, with totals and
 * the balance below. Changing either date, changing the client or pressing the search button all
 * go through Cauta, which turns the selected name into an id and rebuilds the grid with
 * BuildTable_Fisa. The CanReload flag stops rebuilds while the controls are being filled in code.
 * Print and CSV export pass the grid to FisaClientuluiPrinter and open the file it returns, and an
 * invoice row's button opens that invoice's details.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ObneTra
{
    public class FisaClientului : System.Windows.Forms.Form
    {
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        private Label label1;
        private DateTimePicker dt_dela;
        private DateTimePicker dt_pinala;
        private Label label3;
        private ComboBox combo_distribuitor;
        private Button btn_cauta;
        private Label label8;
        /// <summary>
        /// When false, Cauta does nothing. Setting the combo selection or a picker value in code
        /// fires change events, so this flag must be cleared around such assignments to avoid one
        /// query per event.
        /// </summary>
        private bool CanReload = true;
        private Button btn_cauta_client;
        private DataGridView dataGridView_nir;
        private Button btn_print;
        private DataGridViewTextBoxColumn IdColumn;
        private DataGridViewTextBoxColumn DataColumn;
        private DataGridViewTextBoxColumn TipColumn;
        private DataGridViewTextBoxColumn FactSeriaColumn;
        private DataGridViewTextBoxColumn FactNrColumn;
        private DataGridViewTextBoxColumn TextColumn;
        private DataGridViewTextBoxColumn CreditColumn;
        private DataGridViewTextBoxColumn DebitColumn;
        private DataGridViewButtonColumn ShowColumn;
        private Label lbl_total_de_plata;
        private Label lbl_total_platit;
        private Label label2;
        private Label lbl_rest_plata;
        /// <summary>
        /// Client id of the last built statement, or -1 before any build; the print handler sends
        /// it to the printer.
        /// </summary>
        private int furnizor_idx = -1;
        private Button button_export_csv;
        private System.ComponentModel.Container components = null;
        private Color ERRORCOLOR = Color.Red;
        private Color NORMALCOLOR = Color.FromArgb(255, 255, 192);

        public FisaClientului(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();

            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            CanReload = false;
            CanReload = true;
            // Loads the client list and runs the first search with today as both start and end.
            ResetFields();
            // The grid's date cells hold DateTime values, so this column format alone controls how
            // they are shown.
            DataColumn.DefaultCellStyle.Format = vfu.clientdateformat;
        }
        /// <summary>
        /// Clears CanReload so that the combo selection made by FillClienti and both date
        /// assignments trigger no queries, then re-enables it and runs a single Cauta.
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
        /// Only client names go into the combo, not ids; Cauta later resolves the id from the name
        /// through vfu.GetIdDistribuitor. Rows with a null name are skipped. If the query fails,
        /// the error is logged and the combo keeps whatever was added so far.
        /// </summary>
        private void FillClienti()
        {
            combo_distribuitor.Items.Clear();
            try
            {
                IDbCommand cm0 = vfdbcon.CreateCommand();
                cm0.CommandText = "SELECT ID, NUMEFIRMA FROM DISTRIBUITORI ORDER BY NUMEFIRMA";
                IDataReader rd0 = cm0.ExecuteReader();
                while (rd0.Read())
                {
                    if (!rd0.IsDBNull(1))
                    {
                        String numecl = rd0.GetString(1);
                        combo_distribuitor.Items.Add(numecl);
                    }
                }
                rd0.Close();
                rd0.Dispose();
                cm0.Dispose();
                // Selecting the first entry fires SelectedIndexChanged, which reloads unless
                // CanReload is false. With no clients nothing is selected, so Cauta does nothing.
                if (combo_distribuitor.Items.Count > 0)
                {
                    combo_distribuitor.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FisaClientului::FillDistribuitor" + ex.ToString());
            }
        }
        /// <summary>
        /// Runs two queries in turn, invoices then receipts, appending rows to the cleared grid and
        /// summing each side. furnizor_idx is set before the try, so it holds this client even if a
        /// query fails.
        /// </summary>
        private void BuildTable_Fisa(int client)
        {
            furnizor_idx = client;
            try
            {
                decimal totaldeincasat = 0;
                decimal totalincasat = 0;
                decimal restplata = 0;
                DateTime dela = dt_dela.Value;
                DateTime pinala = dt_pinala.Value;
                // The end date is moved one day later for both queries and used as an exclusive
                // upper bound, so rows stamped later on the chosen end day are still included; e.g.
                // an end of 10 Mar gives an upper bound of 11 Mar.
                pinala = pinala.Date.AddDays(1);
                dataGridView_nir.Rows.Clear();
                //prima parte arata facturile
                IDbCommand cm0 = vfdbcon.CreateCommand();
                // Invoices whose ACHITAT is 'ANULAT' are left out of the rows and the totals.
                String sqlcm = "SELECT ID,NR,BENEFICIAR,DATA_EMITERII,VALOARE_CU_TVA,ACHITAT,SERIA FROM FACTURI WHERE ACHITAT!='ANULAT'";
                // The dates are written into the SQL text in vfu.dbdateformat, while the client id
                // goes in as a parameter.
                sqlcm += " AND DATA_EMITERII >= '" + dela.ToString(vfu.dbdateformat) + "' AND DATA_EMITERII < '" + pinala.ToString(vfu.dbdateformat) + "'";
                sqlcm += " AND BENEFICIAR=@client";
                sqlcm += " ORDER BY DATA_EMITERII";
                cm0.CommandText = sqlcm;
                IDbDataParameter pclient0 = cm0.CreateParameter();
                pclient0.ParameterName = "@client";
                pclient0.Value = client;
                cm0.Parameters.Add(pclient0);
                IDataReader rd0 = cm0.ExecuteReader();
                while (rd0.Read())
                {
                    // These columns are read without null checks, so a null value throws. Control
                    // then jumps to the catch, leaving the rows added so far and the previous
                    // totals on screen.
                    int id = rd0.GetInt32(0);
                    String nr = rd0.GetString(1);
                    int beneficiar = rd0.GetInt32(2);
                    DateTime data = rd0.GetDateTime(3);
                    decimal suma = rd0.GetDecimal(4);
                    String achitat = rd0.GetString(5);
                    String facturaseria = rd0.GetString(6);
                    // Description cell: the series, a line break, then the number passed through
                    // vfu.AddZeros with vfu.SET_nr_length().
                    String text = facturaseria + "\n" + vfu.AddZeros(nr, vfu.SET_nr_length());
                    // Users cannot add rows here, so the count before Add is the index of the row
                    // about to be added.
                    int currow = dataGridView_nir.Rows.Count;
                    dataGridView_nir.Rows.Add();
                    dataGridView_nir.Rows[currow].Cells["IdColumn"].Value = id;
                    dataGridView_nir.Rows[currow].Cells["DataColumn"].Value = data;
                    dataGridView_nir.Rows[currow].Cells["TipColumn"].Value = "F";
                    dataGridView_nir.Rows[currow].Cells["FactSeriaColumn"].Value = facturaseria;
                    dataGridView_nir.Rows[currow].Cells["FactNrColumn"].Value = nr;
                    dataGridView_nir.Rows[currow].Cells["TextColumn"].Value = text;
                    dataGridView_nir.Rows[currow].Cells["CreditColumn"].Value = "";
                    // Invoice amounts go only into the Debit column, stored as text.
                    dataGridView_nir.Rows[currow].Cells["DebitColumn"].Value = suma.ToString();
                    // This marker is what the cell-click handler checks before opening invoice
                    // details. Receipt rows never get it.
                    dataGridView_nir.Rows[currow].Cells["ShowColumn"].Value = "Afisare";
                    totaldeincasat += suma;
                }
                rd0.Close();
                rd0.Dispose();
                cm0.Dispose();
                //aici incepe partea a doua, incasarile facute

                IDbCommand cm1 = vfdbcon.CreateCommand();
                sqlcm = "SELECT ID,DATA_INC, CHITANTA,SERIA,SUMA,CLIENT_ID,EXT_MODE,SUMA_REP FROM INCASARI WHERE ";
                sqlcm += " DATA_INC >= '" + dela.ToString(vfu.dbdateformat) + "' AND DATA_INC < '" + pinala.ToString(vfu.dbdateformat) + "'";
                sqlcm += " AND CLIENT_ID=@client";
                sqlcm += " ORDER BY DATA_INC";
                cm1.CommandText = sqlcm;
                IDbDataParameter pclient1 = cm1.CreateParameter();
                pclient1.ParameterName = "@client";
                pclient1.Value = client;
                cm1.Parameters.Add(pclient1);
                IDataReader rd2 = cm1.ExecuteReader();
                while (rd2.Read())
                {
                    // Unlike the invoice query, every column here is null-checked. The defaults
                    // are id -1, the current time, empty strings and a zero amount.
                    int id = -1;
                    if (!rd2.IsDBNull(0))
                    {
                        id = (rd2.GetInt32(0));
                    }
                    DateTime data = DateTime.Now;
                    if (!rd2.IsDBNull(1))
                    {
                        data = (rd2.GetDateTime(1));
                    }
                    String nr = "";
                    if (!rd2.IsDBNull(2))
                    {
                        nr = (rd2.GetString(2));
                    }
                    String serie = "";
                    if (!rd2.IsDBNull(3))
                    {
                        serie = rd2.GetString(3);
                    }
                    decimal suma = 0;
                    if (!rd2.IsDBNull(4))
                    {
                        suma = (rd2.GetDecimal(4));
                    }
                    int client_id;
                    if (!rd2.IsDBNull(5))
                    {
                        client_id = (rd2.GetInt32(5));
                    }
                    // Payment-mode code, default 0; vfu.GetTipPlata turns it into the label shown
                    // in the description.
                    int platprin = 0;
                    if (!rd2.IsDBNull(6))
                    {
                        platprin = rd2.GetInt32(6);
                    }
                    String sumarep = "";
                    if (!rd2.IsDBNull(7))
                    {
                        sumarep = rd2.GetString(7);
                    }
                    int currow = dataGridView_nir.Rows.Count;
                    dataGridView_nir.Rows.Add();
                    dataGridView_nir.Rows[currow].Cells["IdColumn"].Value = id;
                    dataGridView_nir.Rows[currow].Cells["DataColumn"].Value = data;
                    dataGridView_nir.Rows[currow].Cells["TipColumn"].Value = "PL";
                    dataGridView_nir.Rows[currow].Cells["FactSeriaColumn"].Value = serie;
                    dataGridView_nir.Rows[currow].Cells["FactNrColumn"].Value = nr;
                    dataGridView_nir.Rows[currow].Cells["TextColumn"].Value = vfu.GetTipPlata(platprin) + " " + sumarep;
                    // Receipt amounts go only into the Credit column.
                    dataGridView_nir.Rows[currow].Cells["CreditColumn"].Value = suma.ToString(); ;
                    dataGridView_nir.Rows[currow].Cells["DebitColumn"].Value = "";
                    totalincasat += suma;
                }
                rd2.Close();
                rd2.Dispose();
                cm1.Dispose();

                // Each total is rounded to two decimals, with halves going away from zero, so
                // 10.005 becomes 10.01.
                totalincasat = Math.Round(totalincasat, 2, MidpointRounding.AwayFromZero);
                totaldeincasat = Math.Round(totaldeincasat, 2, MidpointRounding.AwayFromZero);

                // Balance is invoiced minus received: 150.00 invoiced and 100.00 received gives
                // 50.00, and overpayment gives a negative value.
                restplata = totaldeincasat - totalincasat;
                restplata = Math.Round(restplata, 2, MidpointRounding.AwayFromZero);

                lbl_total_de_plata.Text = totaldeincasat.ToString();
                lbl_total_platit.Text = totalincasat.ToString();
                lbl_rest_plata.Text = restplata.ToString();
                // Invoices were added before receipts, so sorting on the DateTime cells is what
                // interleaves the two kinds chronologically.
                dataGridView_nir.Sort(DataColumn, ListSortDirection.Ascending);
            }
            catch (Exception ex)
            {
                // The grid keeps whatever rows were added before the failure.
                mylog.ShowError("Eroare citire date FisaClientului Furnizori! " + ex.ToString());
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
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
            this.FactSeriaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FactNrColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreditColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DebitColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ShowColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btn_print = new System.Windows.Forms.Button();
            this.lbl_total_de_plata = new System.Windows.Forms.Label();
            this.lbl_total_platit = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_rest_plata = new System.Windows.Forms.Label();
            this.button_export_csv = new System.Windows.Forms.Button();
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
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 49;
            this.label3.Text = "Client:";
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
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(66)))), ((int)(((byte)(108)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(219)))), ((int)(((byte)(227)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_nir.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_nir.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_nir.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.DataColumn,
            this.TipColumn,
            this.FactSeriaColumn,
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
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(70)))), ((int)(((byte)(111)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(217)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_nir.RowsDefaultCellStyle = dataGridViewCellStyle3;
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
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = "-1";
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.IdColumn.DefaultCellStyle = dataGridViewCellStyle4;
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
            dataGridViewCellStyle5.NullValue = null;
            this.DataColumn.DefaultCellStyle = dataGridViewCellStyle5;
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
            // FactSeriaColumn
            // 
            this.FactSeriaColumn.HeaderText = "Seria Doc.";
            this.FactSeriaColumn.Name = "FactSeriaColumn";
            this.FactSeriaColumn.ReadOnly = true;
            // 
            // FactNrColumn
            // 
            this.FactNrColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.NullValue = " ";
            dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.FactNrColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.FactNrColumn.HeaderText = "Nr.Doc";
            this.FactNrColumn.Name = "FactNrColumn";
            this.FactNrColumn.ReadOnly = true;
            this.FactNrColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // TextColumn
            // 
            this.TextColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.NullValue = null;
            this.TextColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.TextColumn.HeaderText = "Descriere";
            this.TextColumn.Name = "TextColumn";
            this.TextColumn.ReadOnly = true;
            // 
            // CreditColumn
            // 
            dataGridViewCellStyle8.Format = "N2";
            dataGridViewCellStyle8.NullValue = "0";
            this.CreditColumn.DefaultCellStyle = dataGridViewCellStyle8;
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
            // lbl_total_de_plata
            // 
            this.lbl_total_de_plata.AutoSize = true;
            this.lbl_total_de_plata.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_de_plata.ForeColor = System.Drawing.Color.White;
            this.lbl_total_de_plata.Location = new System.Drawing.Point(757, 412);
            this.lbl_total_de_plata.Name = "lbl_total_de_plata";
            this.lbl_total_de_plata.Size = new System.Drawing.Size(14, 15);
            this.lbl_total_de_plata.TabIndex = 189;
            this.lbl_total_de_plata.Text = "0";
            // 
            // lbl_total_platit
            // 
            this.lbl_total_platit.AutoSize = true;
            this.lbl_total_platit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_platit.ForeColor = System.Drawing.Color.White;
            this.lbl_total_platit.Location = new System.Drawing.Point(688, 412);
            this.lbl_total_platit.Name = "lbl_total_platit";
            this.lbl_total_platit.Size = new System.Drawing.Size(14, 15);
            this.lbl_total_platit.TabIndex = 190;
            this.lbl_total_platit.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(251, 414);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 15);
            this.label2.TabIndex = 191;
            this.label2.Text = "Total de incasat:";
            // 
            // lbl_rest_plata
            // 
            this.lbl_rest_plata.AutoSize = true;
            this.lbl_rest_plata.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_rest_plata.ForeColor = System.Drawing.Color.White;
            this.lbl_rest_plata.Location = new System.Drawing.Point(350, 414);
            this.lbl_rest_plata.Name = "lbl_rest_plata";
            this.lbl_rest_plata.Size = new System.Drawing.Size(14, 15);
            this.lbl_rest_plata.TabIndex = 192;
            this.lbl_rest_plata.Text = "0";
            // 
            // button_export_csv
            // 
            this.button_export_csv.BackColor = System.Drawing.Color.DimGray;
            this.button_export_csv.BackgroundImage = global::ObneTra.Properties.Resources.btn_bg_gol_rep;
            this.button_export_csv.ForeColor = System.Drawing.Color.Black;
            this.button_export_csv.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_export_csv.Location = new System.Drawing.Point(115, 411);
            this.button_export_csv.Name = "button_export_csv";
            this.button_export_csv.Size = new System.Drawing.Size(102, 22);
            this.button_export_csv.TabIndex = 193;
            this.button_export_csv.Text = "Export CSV";
            this.button_export_csv.UseVisualStyleBackColor = true;
            this.button_export_csv.Click += new System.EventHandler(this.button_export_csv_Click);
            // 
            // FisaClientului
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            this.ClientSize = new System.Drawing.Size(836, 436);
            this.Controls.Add(this.button_export_csv);
            this.Controls.Add(this.lbl_rest_plata);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbl_total_platit);
            this.Controls.Add(this.lbl_total_de_plata);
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
            this.Name = "FisaClientului";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fisa Clientului";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_nir)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Needs both reloading enabled and a selected client. The selected name is turned into an
        /// id by vfu.GetIdDistribuitor before the table is built.
        /// </summary>
        private void Cauta()
        {
            if (CanReload == true && combo_distribuitor.SelectedItem != null)
            {
                String numefurn = combo_distribuitor.SelectedItem.ToString();
                int furnid = vfu.GetIdDistribuitor(numefurn);
                BuildTable_Fisa(furnid);
            }
        }

        private void btn_cauta_Click(object sender, EventArgs e)
        {
            Cauta();
        }

        /// <summary>
        /// Each picker change reloads at once, so a new range set by hand queries after each of the
        /// two dates.
        /// </summary>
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
        /// Opens the search dialog modally and reads its selected_client after it closes.
        /// FillClienti selects the first entry and reloads, then the loop selects the entry
        /// matching the chosen name, which reloads again if the index changes. The loop does not
        /// stop at a match, so with duplicate names the last one wins; if none matches, the first
        /// client stays selected.
        /// </summary>
        private void btn_cauta_client_Click(object sender, EventArgs e)
        {
            SearchDalnoraCustomers cliente = new SearchDalnoraCustomers(vfdbcon, vfu);
            cliente.ShowDialog();
            int client_idx = cliente.selected_client;
            FillClienti();
            String numeclient = vfu.GetNumeDistribuitor(client_idx);
            for (int i = 0; i < combo_distribuitor.Items.Count; i++)
            {
                if (combo_distribuitor.Items[i].ToString() == numeclient)
                {
                    combo_distribuitor.SelectedIndex = i;
                }
            }
        }

        private void btn_print_Click(object sender, EventArgs e)
        {
            FisaClientuluiPrinter fisaprinter = new FisaClientuluiPrinter(vfdbcon,vfu);
            // The printer receives the grid as shown, the raw picker values rather than the
            // day-extended end bound, and the last built client id. An empty result means there is
            // nothing to open.
            String fisapdf = fisaprinter.PrintFisaClientului(dataGridView_nir,dt_dela.Value,dt_pinala.Value,furnizor_idx);
            if (fisapdf != "")
            {
                // Starts the named executable with the PDF path as its argument.
                System.Diagnostics.Process.Start("RalvoRo.exe", fisapdf);
            }
        }

        private void dataGridView_nir_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Passes only for button clicks on data rows (not the header, index -1) whose
                // ShowColumn holds "Afisare", which only invoice rows have.
                if ((e.ColumnIndex == ShowColumn.Index) && (e.RowIndex > -1) && (dataGridView_nir.Rows[e.RowIndex].Cells["IdColumn"].Value != null) && (dataGridView_nir.Rows[e.RowIndex].Cells["ShowColumn"].Value.ToString() == "Afisare"))
                {
                    String facturaseria = dataGridView_nir.Rows[e.RowIndex].Cells["FactSeriaColumn"].Value.ToString();
                    // The number comes from the raw NR text; text that is not an integer throws a
                    // FormatException, which the catch logs.
                    int facturanr = int.Parse(dataGridView_nir.Rows[e.RowIndex].Cells["FactNrColumn"].Value.ToString());
                    DetaliiFacturaOut detaliifctr = new DetaliiFacturaOut(vfdbcon, vfu);
                    detaliifctr.LoadFactura(facturaseria, facturanr, "F");
                    // Opened non-modally, so several detail windows can be open next to this one.
                    detaliifctr.Show();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FisaClientului::dataGridView_nir_CellContentClick" + ex.ToString());
            }
        }

        private void button_export_csv_Click(object sender, EventArgs e)
        {
            FisaClientuluiPrinter fisaprinter = new FisaClientuluiPrinter(vfdbcon, vfu);
            // An empty returned path means no file was written, so nothing is opened.
            String fisacsv = fisaprinter.PrintFisaClientuluiCsv(dataGridView_nir);
            if (fisacsv != "")
            {
                System.Diagnostics.Process.Start(fisacsv);
            }
        }
    }
}
