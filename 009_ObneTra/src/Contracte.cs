/*
 * Lists contracts from a Firebird database in one grid and shows the CONTRACTE_ZI rows of the
 * selected contract in a second grid, with two tabs of fields for creating, editing or marking
 * rows deleted. Selecting a contract row runs LoadContract to fill the contract tab and
 * BuildTable_ContractEvent to refill the event grid. Selecting an event row runs
 * LoadContractEvent, which also reloads its parent contract. All database work shares the dbcmd,
 * reader and query fields, so each read closes its reader before the next command reuses them.
 * Combo items are strings of the form "id| text", and ids are recovered by splitting on '|' and
 * parsing the first piece. Edit fields stay read-only until New or a double-click unlocks them,
 * and a successful save locks them again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
	/// <summary>
	/// Window class; every control field below is created and placed by InitializeComponent, and
	/// the remaining fields hold the database state shared by the load and save methods.
	/// </summary>
	public class Contracte : System.Windows.Forms.Form
	{
		#region properties
		/// <summary>
		/// Connection supplied by the caller; nothing in this form opens or closes it, so it must
		/// already be usable when the constructor runs.
		/// </summary>
		FbConnection vfdbcon;
        /// <summary>
        /// Error sink: the two table builders call ShowError, while the other methods only call
        /// LogMessage.
        /// </summary>
        vflog mylog;
        /// <summary>
        /// Helper supplying clientdateformat for display, dbdateformat for SQL text, and the
        /// distributor-name and next-payment lookups.
        /// </summary>
        VFUtils vfu;
		/// <summary>
		/// Shared command object; each method overwrites it with a fresh command before running its
		/// own SQL.
		/// </summary>
		IDbCommand dbcmd;
		/// <summary>
		/// Shared reader; catch blocks close it because a failed read can leave it open for the
		/// next method.
		/// </summary>
		IDataReader reader;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox box_nr_contract;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox box_descriere;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox box_suma;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btn_save;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btn_close;
		private System.Windows.Forms.DataGrid grid_contracte;
		private System.Windows.Forms.DataGridTableStyle ContracteGridTableStyle;
		private System.Windows.Forms.DataGridTextBoxColumn dist_nume_col;
		private System.Windows.Forms.Button btn_nou;
		private System.Windows.Forms.Button btn_sterge;
		private System.Windows.Forms.TextBox box_id;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ComboBox combo_numefirma;
		private System.Windows.Forms.DateTimePicker dateTimePicker_c;
		/// <summary>
		/// Holds the SQL text most recently built by a load or save method.
		/// </summary>
		private string query;
		private System.Windows.Forms.DataGridTextBoxColumn ct_id_col;
		private System.Windows.Forms.DataGridTextBoxColumn ct_desc_col;
		private System.Windows.Forms.DataGridTextBoxColumn ct_next_col;
		/// <summary>
		/// Reset at the start of each save, then set by the first failing check, so only that field
		/// receives focus.
		/// </summary>
		private bool focussetonerror=false;
		/// <summary>
		/// Background given to a required box left empty.
		/// </summary>
		private System.Drawing.Color	ERRORCOLOR = Color.Red;
		/// <summary>
		/// Background restored to a required box once it passes validation.
		/// </summary>
		private System.Drawing.Color	NORMALCOLOR = Color.FromArgb(255,255,192);
		private System.Windows.Forms.DataGridTextBoxColumn ct_nr_col;
		/// <summary>
		/// Reused by both table builders; after an event load it refers to the event table, while
		/// grid_contracte keeps its own binding.
		/// </summary>
		private System.Data.DataTable data;
		private System.Windows.Forms.DataGrid grid_events;
		private System.Windows.Forms.DataGridTableStyle GridEventTableStyle1;
		private System.Windows.Forms.TabControl ContracteTabControl;
		private System.Windows.Forms.TabPage tabPage_contracte;
		private System.Windows.Forms.TabPage tabPage_evenimente;
		private System.Windows.Forms.Button btn_new_event;
		private System.Windows.Forms.Button btn_del_event;
		private System.Windows.Forms.Button btn_save_event;
		private System.Windows.Forms.Button btn_close1;
		private System.Windows.Forms.ComboBox combo_contract_nr;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DataGridTextBoxColumn ev_id_col;
		private System.Windows.Forms.DataGridTextBoxColumn ev_data_col;
		private System.Windows.Forms.DataGridTextBoxColumn ev_suma_col;
		private System.Windows.Forms.DataGridTextBoxColumn ev_status_col;
		private System.Windows.Forms.DateTimePicker dt_data_cash;
		private System.Windows.Forms.TextBox box_suma_incasare;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox combo_stare;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox box_event_id;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// Designer container disposed in Dispose; the code shown never assigns it, so it stays
		/// null there.
		/// </summary>
		private System.ComponentModel.Container components;

		#endregion
		
		#region constructorimetode
		/// <summary>
		/// InitializeComponent must run first so the controls exist, and vfdbcon, vfu and mylog are
		/// set before BuildTable_Contracte uses them. FillFirme runs after the grid is built, so
		/// the company combo is only filled at the end.
		/// </summary>
		public Contracte(FbConnection vfdbcon,VFUtils vfu)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.vfdbcon=vfdbcon;
            this.vfu = vfu;
			mylog=new vflog();
			BuildTable_Contracte();
			DisableFields();
			ResetFields();
			FillFirme();
            FillStareCombo();
		}
		/// <summary>
		/// Builds the contract table by hand, with column names equal to the MappingName values of
		/// ContracteGridTableStyle so the grid's styled columns bind to them. It also refreshes the
		/// event-tab contract combo through FillContracte.
		/// </summary>
		private void BuildTable_Contracte()
		{
			try
			{
                //incarcam tabelul cu contracte
                //construim aici poate nu e perfect dar simplu faptul ca nu putem accesa coloanele din view(fostul tableStyle)
                //ne obliga sa construim tabelul din fir.
                grid_contracte.DataSource = null;
                // A new table is created on every call, so rows from an earlier build are never
                // mixed in.
                data = new DataTable();
                DataColumn dc = new DataColumn();

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.Int32");
                dc.ColumnName = "ct_id";
                data.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "ct_nr";
                data.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "dist_nume";
                data.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "ct_desc";
                data.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.DateTime");
                dc.ColumnName = "ct_next";
                data.Columns.Add(dc);

                dbcmd = vfdbcon.CreateCommand();
                // Only rows with STATUS='OK' are listed, so a contract marked 'DEL' by
                // btn_sterge_Click disappears on the next rebuild.
                dbcmd.CommandText = "SELECT ID, CLIENT_ID, NR_CONTRACT, DATA_CONTRACT,DESCRIERE,SUMA FROM contracte WHERE STATUS='OK'";
                reader = dbcmd.ExecuteReader();
                while (reader.Read())
                {
                    DataRow dr = data.NewRow();

                    // The contract ID becomes the first cell, which the grid handlers read back
                    // with grid_contracte[row, 0].
                    int cid = reader.GetInt32(0);
                    dr[0] = cid;

                    int dist_id = reader.GetInt32(1);
                    
                    // The shown number joins the contract number and date; for example, number
                    // "12" with its date in vfu.clientdateformat becomes "12 din " followed by
                    // that date.
                    dr[1] = reader.GetString(2) + " din " + (reader.GetDateTime(3).ToString(vfu.clientdateformat));
                    
                    // The name comes from vfu.GetNumeDistribuitor with CLIENT_ID, not from a join
                    // in the query.
                    dr[2] = vfu.GetNumeDistribuitor(dist_id);

                    dr[3] = reader.GetString(4);

                    // The result of vfu.GetNextPayment for this contract fills the DateTime column
                    // ct_next, which ct_next_col shows as dd-MM-yyyy.
                    dr[4] = vfu.GetNextPayment(cid);
                    
                    data.Rows.Add(dr);
                }
                reader.Close();
                
                // The binding happens only after the loop. If any read throws, for example on a
                // NULL text column, the grid stays unbound because DataSource was set to null
                // above.
                grid_contracte.DataSource = data;
                
                // Keeps the event tab's contract list in step with the grid after every rebuild,
                // including after a save or a delete.
                FillContracte();
			}
			catch(Exception ex)
			{
                // Unlike the load methods, failures here are both reported through ShowError and
                // include the full exception text.
                mylog.ShowError("Eroare citire date Contracte! " + ex.ToString());
			}
        }
        /// <summary>
        /// Builds the event table for one contract, with columns named after the MappingName values
        /// in GridEventTableStyle1, and binds it to grid_events.
        /// </summary>
        private void BuildTable_ContractEvent(int id_contract)
        {
            try
            {
                //incarcam lista de evenimente
                grid_events.DataSource = null;
                data = new DataTable();
                DataColumn dc = new DataColumn();

                //coloana identificator eveniment
                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.Int32");
                dc.ColumnName = "ev_id";
                data.Columns.Add(dc);

                //coloana data_plati contract
                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.DateTime");
                dc.ColumnName = "ev_data";
                data.Columns.Add(dc);

                //coloana suma
                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "ev_suma";
                data.Columns.Add(dc);

                //coloana status
                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "ev_status";
                data.Columns.Add(dc);

                dbcmd = vfdbcon.CreateCommand();
                // There is no STATUS filter, so events marked 'D' by btn_del_event_Click stay
                // listed and show that status.
                dbcmd.CommandText = "SELECT ID, DATA_PLATII, SUMA,STATUS FROM CONTRACTE_ZI WHERE CONTRACT_ID=" + id_contract;
                reader = dbcmd.ExecuteReader();
                while (reader.Read())
                {
                    DataRow dr = data.NewRow();

                    int cid = reader.GetInt32(0);
                    dr[0] = cid;
                    
                    dr[1] = reader.GetDateTime(1);

                    // SUMA is read as text and kept as a string column, so the grid shows it
                    // exactly as stored.
                    dr[2] = reader.GetString(2);

                    dr[3] = reader.GetString(3);

                    data.Rows.Add(dr);
                }
                reader.Close();

                grid_events.DataSource = data;
            }
            catch (Exception ex)
            {
                mylog.ShowError("Eroare citire evenimente contracte! " + ex.ToString());
            }
        }

		/// <summary>
		/// Reads one contract by ID, whatever its STATUS, into the contract tab. It then selects
		/// the matching company and the matching event-tab contract, both by the numeric prefix of
		/// the combo items.
		/// </summary>
		private void LoadContract(int c_id)
		{
			try
			{
                char m_char = '|';
				dbcmd = vfdbcon.CreateCommand();
                query = "SELECT ID, CLIENT_ID, NR_CONTRACT, DATA_CONTRACT,DESCRIERE,SUMA FROM contracte WHERE ID=" + c_id;
                dbcmd.CommandText = query;
				reader = dbcmd.ExecuteReader();
                // The result of Read is not checked. If no row matches, the next Get call throws
                // and the catch logs it, leaving the fields partly filled.
                reader.Read();
                box_id.Text = c_id.ToString();
                int nr_id = reader.GetInt32(1);
                for (int i = 0; i < combo_numefirma.Items.Count; i++)
                {
                    // An item such as "7| Name" splits into "7" and " Name", and int.Parse("7") is
                    // compared with CLIENT_ID. The loop never breaks, so the last matching item
                    // wins.
                    if (int.Parse((combo_numefirma.Items[i].ToString()).Split(m_char)[0]) == nr_id)
                    {
                        combo_numefirma.SelectedIndex = i;
                    }
                }
                box_nr_contract.Text = reader.GetString(2);
                dateTimePicker_c.Value = reader.GetDateTime(3);
                box_descriere.Text = reader.GetString(4);
                // SUMA is read with GetString, so the column must hold text for this line to
                // succeed.
                box_suma.Text = reader.GetString(5);
                reader.Close();
                    
                // Runs after the reader is closed. Selecting this contract here makes it the
                // default target when an event is saved or deleted.
                for (int i = 0; i < combo_contract_nr.Items.Count; i++)
                {
                    if (int.Parse((combo_contract_nr.Items[i].ToString()).Split(m_char)[0]) == c_id)
                    {
                        combo_contract_nr.SelectedIndex = i;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the user sees no message, and fields set before the
                // failure keep their new values.
                mylog.LogMessage("Contracte::LoadContract(" + c_id + ")" + ex.ToString());
                if (reader != null)
                {
                    reader.Close();
                }
            }

        }
        /// <summary>
        /// Fills the event tab from one CONTRACTE_ZI row, then selects its contract and status in
        /// the combos.
        /// </summary>
        private void LoadContractEvent(int ev_id)
        {
            try
            {
                char m_char = '|';
                dbcmd = vfdbcon.CreateCommand();
                query = "SELECT ID, CONTRACT_ID, DATA_PLATII, STATUS,SUMA FROM CONTRACTE_ZI WHERE ID=" + ev_id;
                dbcmd.CommandText = query;
                reader = dbcmd.ExecuteReader();
                reader.Read();
                box_event_id.Text = ev_id.ToString();
                // CONTRACT_ID of the event, used to select the contract combo item and later to
                // reload the parent contract.
                int nr_id = reader.GetInt32(1);
                for (int i = 0; i < combo_contract_nr.Items.Count; i++)
                {
                    if (int.Parse((combo_contract_nr.Items[i].ToString()).Split(m_char)[0]) == nr_id)
                    {
                        combo_contract_nr.SelectedIndex = i;
                    }
                }
                dt_data_cash.Value = reader.GetDateTime(2);

                string stat = reader.GetString(3);

                for (int i = 0; i < combo_stare.Items.Count; i++)
                {
                    // The status is matched as text against the prefix before '|'; for example,
                    // item "X| text" matches STATUS "X".
                    if (combo_stare.Items[i].ToString().Split(m_char)[0] == stat)
                    {
                        combo_stare.SelectedIndex = i;
                    }
                }
                box_suma_incasare.Text = reader.GetString(4);
                reader.Close();

                // Must come after reader.Close, because LoadContract reuses the shared reader and
                // command fields.
                LoadContract(nr_id);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Contracte::LoadContractEvent(" + ev_id + ")" + ex.ToString());
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer container; the base class handles the
			// controls.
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
			System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(Contracte));
			this.label1 = new System.Windows.Forms.Label();
			this.box_nr_contract = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.box_descriere = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.box_suma = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.btn_save = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.btn_close = new System.Windows.Forms.Button();
			this.grid_contracte = new System.Windows.Forms.DataGrid();
			this.ContracteGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.ct_id_col = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ct_nr_col = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dist_nume_col = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ct_desc_col = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ct_next_col = new System.Windows.Forms.DataGridTextBoxColumn();
			this.btn_nou = new System.Windows.Forms.Button();
			this.btn_sterge = new System.Windows.Forms.Button();
			this.box_id = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.combo_numefirma = new System.Windows.Forms.ComboBox();
			this.dateTimePicker_c = new System.Windows.Forms.DateTimePicker();
			this.grid_events = new System.Windows.Forms.DataGrid();
			this.GridEventTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.ev_id_col = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ev_data_col = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ev_suma_col = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ev_status_col = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ContracteTabControl = new System.Windows.Forms.TabControl();
			this.tabPage_contracte = new System.Windows.Forms.TabPage();
			this.tabPage_evenimente = new System.Windows.Forms.TabPage();
			this.box_event_id = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.combo_stare = new System.Windows.Forms.ComboBox();
			this.dt_data_cash = new System.Windows.Forms.DateTimePicker();
			this.box_suma_incasare = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.combo_contract_nr = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btn_new_event = new System.Windows.Forms.Button();
			this.btn_del_event = new System.Windows.Forms.Button();
			this.btn_save_event = new System.Windows.Forms.Button();
			this.btn_close1 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.grid_contracte)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid_events)).BeginInit();
			this.ContracteTabControl.SuspendLayout();
			this.tabPage_contracte.SuspendLayout();
			this.tabPage_evenimente.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Nume firma:";
			// 
			// box_nr_contract
			// 
			this.box_nr_contract.BackColor = System.Drawing.Color.White;
			this.box_nr_contract.Location = new System.Drawing.Point(144, 8);
			this.box_nr_contract.MaxLength = 30;
			this.box_nr_contract.Name = "box_nr_contract";
			this.box_nr_contract.ReadOnly = true;
			this.box_nr_contract.Size = new System.Drawing.Size(128, 20);
			this.box_nr_contract.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(80, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Nr.Contract:";
			// 
			// box_descriere
			// 
			this.box_descriere.BackColor = System.Drawing.Color.White;
			this.box_descriere.Location = new System.Drawing.Point(80, 56);
			this.box_descriere.MaxLength = 250;
			this.box_descriere.Multiline = true;
			this.box_descriere.Name = "box_descriere";
			this.box_descriere.ReadOnly = true;
			this.box_descriere.Size = new System.Drawing.Size(376, 40);
			this.box_descriere.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 64);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Descriere:";
			// 
			// box_suma
			// 
			this.box_suma.BackColor = System.Drawing.Color.White;
			this.box_suma.Location = new System.Drawing.Point(504, 8);
			this.box_suma.MaxLength = 10;
			this.box_suma.Name = "box_suma";
			this.box_suma.ReadOnly = true;
			this.box_suma.Size = new System.Drawing.Size(144, 20);
			this.box_suma.TabIndex = 8;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(464, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "Suma:";
			// 
			// btn_save
			// 
			this.btn_save.BackColor = System.Drawing.Color.DimGray;
			this.btn_save.Enabled = false;
			this.btn_save.ForeColor = System.Drawing.Color.Black;
			this.btn_save.Image = ((System.Drawing.Image)(resources.GetObject("btn_save.Image")));
			this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_save.Location = new System.Drawing.Point(576, 40);
			this.btn_save.Name = "btn_save";
			this.btn_save.Size = new System.Drawing.Size(75, 23);
			this.btn_save.TabIndex = 18;
			this.btn_save.Text = "Salveaza";
			this.btn_save.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn_save.UseVisualStyleBackColor = true;
			this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(280, 8);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(32, 16);
			this.label12.TabIndex = 33;
			this.label12.Text = "din";
			// 
			// btn_close
			// 
			this.btn_close.BackColor = System.Drawing.Color.Orange;
			this.btn_close.ForeColor = System.Drawing.Color.Black;
			this.btn_close.Image = ((System.Drawing.Image)(resources.GetObject("btn_close.Image")));
			this.btn_close.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_close.Location = new System.Drawing.Point(576, 72);
			this.btn_close.Name = "btn_close";
			this.btn_close.Size = new System.Drawing.Size(72, 23);
			this.btn_close.TabIndex = 38;
			this.btn_close.Text = "Inchide";
			this.btn_close.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn_close.UseVisualStyleBackColor = true;
			this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
			// 
			// grid_contracte
			// 
			this.grid_contracte.CaptionBackColor = System.Drawing.Color.DimGray;
			this.grid_contracte.CaptionText = "Lista clienti ";
			this.grid_contracte.DataMember = "";
			this.grid_contracte.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.grid_contracte.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grid_contracte.Location = new System.Drawing.Point(8, 8);
			this.grid_contracte.Name = "grid_contracte";
			this.grid_contracte.ReadOnly = true;
			this.grid_contracte.SelectionBackColor = System.Drawing.Color.DimGray;
			this.grid_contracte.Size = new System.Drawing.Size(672, 256);
			this.grid_contracte.TabIndex = 39;
			this.grid_contracte.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.ContracteGridTableStyle});
			this.grid_contracte.DoubleClick += new System.EventHandler(this.grid_contracte_DoubleClick);
			this.grid_contracte.CurrentCellChanged += new System.EventHandler(this.grid_contracte_CurrentCellChanged);
			// 
			// ContracteGridTableStyle
			// 
			this.ContracteGridTableStyle.AlternatingBackColor = System.Drawing.Color.Gainsboro;
			this.ContracteGridTableStyle.BackColor = System.Drawing.Color.White;
			this.ContracteGridTableStyle.DataGrid = this.grid_contracte;
			this.ContracteGridTableStyle.ForeColor = System.Drawing.Color.Black;
			this.ContracteGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.ct_id_col,
            this.ct_nr_col,
            this.dist_nume_col,
            this.ct_desc_col,
            this.ct_next_col});
			this.ContracteGridTableStyle.GridLineColor = System.Drawing.Color.White;
			this.ContracteGridTableStyle.HeaderBackColor = System.Drawing.Color.DimGray;
			this.ContracteGridTableStyle.HeaderForeColor = System.Drawing.Color.White;
			this.ContracteGridTableStyle.SelectionBackColor = System.Drawing.Color.Orange;
			this.ContracteGridTableStyle.SelectionForeColor = System.Drawing.Color.Black;
			// 
			// ct_id_col
			// 
			this.ct_id_col.Format = "";
			this.ct_id_col.FormatInfo = null;
			this.ct_id_col.HeaderText = "ID";
			this.ct_id_col.MappingName = "ct_id";
			this.ct_id_col.Width = 50;
			// 
			// ct_nr_col
			// 
			this.ct_nr_col.Format = "";
			this.ct_nr_col.FormatInfo = null;
			this.ct_nr_col.HeaderText = "Nr./Data";
			this.ct_nr_col.MappingName = "ct_nr";
			this.ct_nr_col.Width = 150;
			// 
			// dist_nume_col
			// 
			this.dist_nume_col.Format = "";
			this.dist_nume_col.FormatInfo = null;
			this.dist_nume_col.HeaderText = "Nume firma";
			this.dist_nume_col.MappingName = "dist_nume";
			this.dist_nume_col.Width = 185;
			// 
			// ct_desc_col
			// 
			this.ct_desc_col.Format = "";
			this.ct_desc_col.FormatInfo = null;
			this.ct_desc_col.HeaderText = "Descriere";
			this.ct_desc_col.MappingName = "ct_desc";
			this.ct_desc_col.Width = 150;
			// 
			// ct_next_col
			// 
			this.ct_next_col.Format = "dd-MM-yyyy";
			this.ct_next_col.FormatInfo = null;
			this.ct_next_col.HeaderText = "Urm.Plata";
			this.ct_next_col.MappingName = "ct_next";
			this.ct_next_col.Width = 80;
			// 
			// btn_nou
			// 
			this.btn_nou.BackColor = System.Drawing.Color.DimGray;
			this.btn_nou.ForeColor = System.Drawing.Color.Black;
			this.btn_nou.Image = ((System.Drawing.Image)(resources.GetObject("btn_nou.Image")));
			this.btn_nou.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_nou.Location = new System.Drawing.Point(464, 40);
			this.btn_nou.Name = "btn_nou";
			this.btn_nou.Size = new System.Drawing.Size(104, 24);
			this.btn_nou.TabIndex = 40;
			this.btn_nou.Text = "Contract nou";
			this.btn_nou.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn_nou.UseVisualStyleBackColor = true;
			this.btn_nou.Click += new System.EventHandler(this.btn_nou_Click);
			// 
			// btn_sterge
			// 
			this.btn_sterge.BackColor = System.Drawing.Color.DimGray;
			this.btn_sterge.Enabled = false;
			this.btn_sterge.ForeColor = System.Drawing.Color.Black;
			this.btn_sterge.Image = ((System.Drawing.Image)(resources.GetObject("btn_sterge.Image")));
			this.btn_sterge.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_sterge.Location = new System.Drawing.Point(464, 72);
			this.btn_sterge.Name = "btn_sterge";
			this.btn_sterge.Size = new System.Drawing.Size(104, 24);
			this.btn_sterge.TabIndex = 41;
			this.btn_sterge.Text = "Sterge contract";
			this.btn_sterge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn_sterge.UseVisualStyleBackColor = true;
			this.btn_sterge.Click += new System.EventHandler(this.btn_sterge_Click);
			// 
			// box_id
			// 
			this.box_id.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.box_id.Location = new System.Drawing.Point(32, 8);
			this.box_id.Name = "box_id";
			this.box_id.ReadOnly = true;
			this.box_id.Size = new System.Drawing.Size(32, 20);
			this.box_id.TabIndex = 42;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(16, 8);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(24, 16);
			this.label18.TabIndex = 43;
			this.label18.Text = "Id.:";
			// 
			// combo_numefirma
			// 
			this.combo_numefirma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_numefirma.Enabled = false;
			this.combo_numefirma.Location = new System.Drawing.Point(80, 32);
			this.combo_numefirma.Name = "combo_numefirma";
			this.combo_numefirma.Size = new System.Drawing.Size(376, 21);
			this.combo_numefirma.TabIndex = 51;
			// 
			// dateTimePicker_c
			// 
			this.dateTimePicker_c.CustomFormat = "dd-MM-yyyy";
			this.dateTimePicker_c.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker_c.Location = new System.Drawing.Point(312, 8);
			this.dateTimePicker_c.Name = "dateTimePicker_c";
			this.dateTimePicker_c.Size = new System.Drawing.Size(144, 20);
			this.dateTimePicker_c.TabIndex = 52;
			// 
			// grid_events
			// 
			this.grid_events.CaptionBackColor = System.Drawing.Color.DimGray;
			this.grid_events.CaptionForeColor = System.Drawing.Color.White;
			this.grid_events.CaptionText = "Evenimente";
			this.grid_events.DataMember = "";
			this.grid_events.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.grid_events.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grid_events.Location = new System.Drawing.Point(688, 8);
			this.grid_events.Name = "grid_events";
			this.grid_events.ReadOnly = true;
			this.grid_events.SelectionBackColor = System.Drawing.Color.DimGray;
			this.grid_events.Size = new System.Drawing.Size(224, 400);
			this.grid_events.TabIndex = 53;
			this.grid_events.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.GridEventTableStyle1});
			this.grid_events.DoubleClick += new System.EventHandler(this.grid_events_DoubleClick);
			this.grid_events.CurrentCellChanged += new System.EventHandler(this.grid_events_CurrentCellChanged);
			// 
			// GridEventTableStyle1
			// 
			this.GridEventTableStyle1.AlternatingBackColor = System.Drawing.Color.Gainsboro;
			this.GridEventTableStyle1.BackColor = System.Drawing.Color.White;
			this.GridEventTableStyle1.DataGrid = this.grid_events;
			this.GridEventTableStyle1.ForeColor = System.Drawing.Color.Black;
			this.GridEventTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.ev_id_col,
            this.ev_data_col,
            this.ev_suma_col,
            this.ev_status_col});
			this.GridEventTableStyle1.GridLineColor = System.Drawing.Color.White;
			this.GridEventTableStyle1.HeaderBackColor = System.Drawing.Color.DimGray;
			this.GridEventTableStyle1.HeaderForeColor = System.Drawing.Color.White;
			this.GridEventTableStyle1.SelectionBackColor = System.Drawing.Color.Orange;
			this.GridEventTableStyle1.SelectionForeColor = System.Drawing.Color.Black;
			// 
			// ev_id_col
			// 
			this.ev_id_col.Format = "";
			this.ev_id_col.FormatInfo = null;
			this.ev_id_col.HeaderText = "Id";
			this.ev_id_col.MappingName = "ev_id";
			this.ev_id_col.Width = 30;
			// 
			// ev_data_col
			// 
			this.ev_data_col.Format = "dd-MM-yyyy";
			this.ev_data_col.FormatInfo = null;
			this.ev_data_col.HeaderText = "Data";
			this.ev_data_col.MappingName = "ev_data";
			this.ev_data_col.Width = 75;
			// 
			// ev_suma_col
			// 
			this.ev_suma_col.Format = "";
			this.ev_suma_col.FormatInfo = null;
			this.ev_suma_col.HeaderText = "Suma";
			this.ev_suma_col.MappingName = "ev_suma";
			this.ev_suma_col.Width = 60;
			// 
			// ev_status_col
			// 
			this.ev_status_col.Format = "";
			this.ev_status_col.FormatInfo = null;
			this.ev_status_col.HeaderText = "Status";
			this.ev_status_col.MappingName = "ev_status";
			this.ev_status_col.Width = 60;
			// 
			// ContracteTabControl
			// 
			this.ContracteTabControl.Controls.Add(this.tabPage_contracte);
			this.ContracteTabControl.Controls.Add(this.tabPage_evenimente);
			this.ContracteTabControl.Location = new System.Drawing.Point(8, 272);
			this.ContracteTabControl.Name = "ContracteTabControl";
			this.ContracteTabControl.SelectedIndex = 0;
			this.ContracteTabControl.Size = new System.Drawing.Size(672, 136);
			this.ContracteTabControl.TabIndex = 54;
			// 
			// tabPage_contracte
			// 
			this.tabPage_contracte.BackColor = System.Drawing.Color.DarkGray;
			this.tabPage_contracte.Controls.Add(this.box_id);
			this.tabPage_contracte.Controls.Add(this.label18);
			this.tabPage_contracte.Controls.Add(this.combo_numefirma);
			this.tabPage_contracte.Controls.Add(this.dateTimePicker_c);
			this.tabPage_contracte.Controls.Add(this.label1);
			this.tabPage_contracte.Controls.Add(this.box_nr_contract);
			this.tabPage_contracte.Controls.Add(this.label3);
			this.tabPage_contracte.Controls.Add(this.box_descriere);
			this.tabPage_contracte.Controls.Add(this.label4);
			this.tabPage_contracte.Controls.Add(this.box_suma);
			this.tabPage_contracte.Controls.Add(this.label5);
			this.tabPage_contracte.Controls.Add(this.label12);
			this.tabPage_contracte.Controls.Add(this.btn_nou);
			this.tabPage_contracte.Controls.Add(this.btn_sterge);
			this.tabPage_contracte.Controls.Add(this.btn_save);
			this.tabPage_contracte.Controls.Add(this.btn_close);
			this.tabPage_contracte.Location = new System.Drawing.Point(4, 22);
			this.tabPage_contracte.Name = "tabPage_contracte";
			this.tabPage_contracte.Size = new System.Drawing.Size(664, 110);
			this.tabPage_contracte.TabIndex = 0;
			this.tabPage_contracte.Text = "Contracte";
			// 
			// tabPage_evenimente
			// 
			this.tabPage_evenimente.BackColor = System.Drawing.Color.DarkGray;
			this.tabPage_evenimente.Controls.Add(this.box_event_id);
			this.tabPage_evenimente.Controls.Add(this.label9);
			this.tabPage_evenimente.Controls.Add(this.label8);
			this.tabPage_evenimente.Controls.Add(this.combo_stare);
			this.tabPage_evenimente.Controls.Add(this.dt_data_cash);
			this.tabPage_evenimente.Controls.Add(this.box_suma_incasare);
			this.tabPage_evenimente.Controls.Add(this.label6);
			this.tabPage_evenimente.Controls.Add(this.label7);
			this.tabPage_evenimente.Controls.Add(this.combo_contract_nr);
			this.tabPage_evenimente.Controls.Add(this.label2);
			this.tabPage_evenimente.Controls.Add(this.btn_new_event);
			this.tabPage_evenimente.Controls.Add(this.btn_del_event);
			this.tabPage_evenimente.Controls.Add(this.btn_save_event);
			this.tabPage_evenimente.Controls.Add(this.btn_close1);
			this.tabPage_evenimente.Location = new System.Drawing.Point(4, 22);
			this.tabPage_evenimente.Name = "tabPage_evenimente";
			this.tabPage_evenimente.Size = new System.Drawing.Size(664, 110);
			this.tabPage_evenimente.TabIndex = 1;
			this.tabPage_evenimente.Text = "Evenimente";
			// 
			// box_event_id
			// 
			this.box_event_id.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.box_event_id.Location = new System.Drawing.Point(384, 40);
			this.box_event_id.Name = "box_event_id";
			this.box_event_id.ReadOnly = true;
			this.box_event_id.Size = new System.Drawing.Size(32, 20);
			this.box_event_id.TabIndex = 60;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(360, 45);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(24, 16);
			this.label9.TabIndex = 61;
			this.label9.Text = "Id.:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 80);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 16);
			this.label8.TabIndex = 59;
			this.label8.Text = "Stare:";
			// 
			// combo_stare
			// 
			this.combo_stare.Location = new System.Drawing.Point(72, 80);
			this.combo_stare.Name = "combo_stare";
			this.combo_stare.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.combo_stare.Size = new System.Drawing.Size(248, 21);
			this.combo_stare.TabIndex = 58;
			// 
			// dt_data_cash
			// 
			this.dt_data_cash.CustomFormat = "dd-MM-yyyy";
			this.dt_data_cash.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dt_data_cash.Location = new System.Drawing.Point(248, 40);
			this.dt_data_cash.Name = "dt_data_cash";
			this.dt_data_cash.Size = new System.Drawing.Size(104, 20);
			this.dt_data_cash.TabIndex = 57;
			// 
			// box_suma_incasare
			// 
			this.box_suma_incasare.BackColor = System.Drawing.Color.White;
			this.box_suma_incasare.Location = new System.Drawing.Point(72, 40);
			this.box_suma_incasare.MaxLength = 30;
			this.box_suma_incasare.Name = "box_suma_incasare";
			this.box_suma_incasare.ReadOnly = true;
			this.box_suma_incasare.Size = new System.Drawing.Size(128, 20);
			this.box_suma_incasare.TabIndex = 54;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 48);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 55;
			this.label6.Text = "Suma:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(208, 48);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(32, 16);
			this.label7.TabIndex = 56;
			this.label7.Text = "Data:";
			// 
			// combo_contract_nr
			// 
			this.combo_contract_nr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_contract_nr.Location = new System.Drawing.Point(72, 8);
			this.combo_contract_nr.Name = "combo_contract_nr";
			this.combo_contract_nr.Size = new System.Drawing.Size(584, 21);
			this.combo_contract_nr.TabIndex = 53;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 52;
			this.label2.Text = "Contract:";
			// 
			// btn_new_event
			// 
			this.btn_new_event.BackColor = System.Drawing.Color.DimGray;
			this.btn_new_event.ForeColor = System.Drawing.Color.Black;
			this.btn_new_event.Image = ((System.Drawing.Image)(resources.GetObject("btn_new_event.Image")));
			this.btn_new_event.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_new_event.Location = new System.Drawing.Point(336, 80);
			this.btn_new_event.Name = "btn_new_event";
			this.btn_new_event.Size = new System.Drawing.Size(104, 24);
			this.btn_new_event.TabIndex = 44;
			this.btn_new_event.Text = "Eveniment nou";
			this.btn_new_event.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn_new_event.UseVisualStyleBackColor = true;
			this.btn_new_event.Click += new System.EventHandler(this.btn_new_event_Click);
			// 
			// btn_del_event
			// 
			this.btn_del_event.BackColor = System.Drawing.Color.DimGray;
			this.btn_del_event.ForeColor = System.Drawing.Color.Black;
			this.btn_del_event.Image = ((System.Drawing.Image)(resources.GetObject("btn_del_event.Image")));
			this.btn_del_event.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_del_event.Location = new System.Drawing.Point(448, 80);
			this.btn_del_event.Name = "btn_del_event";
			this.btn_del_event.Size = new System.Drawing.Size(120, 24);
			this.btn_del_event.TabIndex = 45;
			this.btn_del_event.Text = "Sterge eveniment";
			this.btn_del_event.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn_del_event.UseVisualStyleBackColor = true;
			this.btn_del_event.Click += new System.EventHandler(this.btn_del_event_Click);
			// 
			// btn_save_event
			// 
			this.btn_save_event.BackColor = System.Drawing.Color.DimGray;
			this.btn_save_event.Enabled = false;
			this.btn_save_event.ForeColor = System.Drawing.Color.Black;
			this.btn_save_event.Image = ((System.Drawing.Image)(resources.GetObject("btn_save_event.Image")));
			this.btn_save_event.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_save_event.Location = new System.Drawing.Point(576, 48);
			this.btn_save_event.Name = "btn_save_event";
			this.btn_save_event.Size = new System.Drawing.Size(75, 23);
			this.btn_save_event.TabIndex = 42;
			this.btn_save_event.Text = "Salveaza";
			this.btn_save_event.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn_save_event.UseVisualStyleBackColor = true;
			this.btn_save_event.Click += new System.EventHandler(this.btn_save_event_Click);
			// 
			// btn_close1
			// 
			this.btn_close1.BackColor = System.Drawing.Color.Orange;
			this.btn_close1.ForeColor = System.Drawing.Color.Black;
			this.btn_close1.Image = ((System.Drawing.Image)(resources.GetObject("btn_close1.Image")));
			this.btn_close1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_close1.Location = new System.Drawing.Point(576, 80);
			this.btn_close1.Name = "btn_close1";
			this.btn_close1.Size = new System.Drawing.Size(72, 23);
			this.btn_close1.TabIndex = 43;
			this.btn_close1.Text = "Inchide";
			this.btn_close1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn_close1.UseVisualStyleBackColor = true;
			this.btn_close1.Click += new System.EventHandler(this.btn_close1_Click);
			// 
			// Contracte
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkGray;
			this.ClientSize = new System.Drawing.Size(922, 416);
			this.Controls.Add(this.ContracteTabControl);
			this.Controls.Add(this.grid_events);
			this.Controls.Add(this.grid_contracte);
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Contracte";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Contracte";
			((System.ComponentModel.ISupportInitialize)(this.grid_contracte)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid_events)).EndInit();
			this.ContracteTabControl.ResumeLayout(false);
			this.tabPage_contracte.ResumeLayout(false);
			this.tabPage_contracte.PerformLayout();
			this.tabPage_evenimente.ResumeLayout(false);
			this.tabPage_evenimente.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#region functii
		//fillfirme here
        private void FillFirme()
        {
            // Fills the company combo with "ID| NUMEFIRMA" items sorted by name; btn_save_Click
            // and LoadContract parse the ID back from the prefix.
            try
            {
                combo_numefirma.Items.Clear();
                dbcmd= vfdbcon.CreateCommand();
                dbcmd.CommandText= "SELECT ID, NUMEFIRMA FROM distribuitori WHERE STATUS='OK' ORDER BY NUMEFIRMA";
                reader= dbcmd.ExecuteReader();
                while (reader.Read())
                {
                    // The space after '|' belongs to the name part, so parsing the first piece of
                    // the split gets a clean number.
                    string dist= reader.GetInt32(0) + "| " + reader.GetString (1);
                    combo_numefirma.Items.Add(dist);
                }
                reader.Close();
                // With no active companies this assignment throws, and the catch only logs it, so
                // the combo stays empty.
                combo_numefirma.SelectedIndex=0;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Contracte::FillFirme" + ex.ToString());
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
        //fillcontract here
        private void FillContracte()
        {
            // Fills the event-tab contract combo with "ID| name[description]" items for contracts
            // with STATUS='OK'.
            try
            {
                combo_contract_nr.Items.Clear();
                dbcmd= vfdbcon.CreateCommand();
                dbcmd.CommandText="SELECT ID,CLIENT_ID,DESCRIERE FROM CONTRACTE WHERE STATUS='OK'";
                reader= dbcmd.ExecuteReader ();
                while (reader.Read ())
                {
                    string nr = reader.GetInt32(0) + "| ";
                    int id = reader.GetInt32(1);
                    // The bracketed description helps tell apart several contracts of the same
                    // company in one list.
                    nr+=vfu.GetNumeDistribuitor(id) +"["+reader.GetString (2)+"]";
                    combo_contract_nr.Items.Add (nr  );
                }
                reader.Close();
                // With no active contracts this throws and is only logged, leaving the combo
                // empty.
                combo_contract_nr.SelectedIndex=0;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Contracte::FillContracte" + ex.ToString());
                if (reader!= null)
                {
                    reader.Close();
                }
            }
        }
        //fillstare here
        private void FillStareCombo()
        {
            try
            {
                // Fills the status combo. The prefix of the chosen item is what
                // btn_save_event_Click writes into CONTRACTE_ZI.STATUS.
                combo_stare.Items.Clear();
                dbcmd= vfdbcon.CreateCommand ();
                dbcmd.CommandText="SELECT ID,DENUMIRE FROM CONTRACTE_STARE";
                reader= dbcmd.ExecuteReader();
                while (reader.Read ())
                {
                    // The ID is read with GetString, so status IDs are compared and stored as
                    // text.
                    string nume= reader.GetString(0)+"| " + reader.GetString(1);
                    combo_stare.Items.Add(nume);
                }
                reader.Close ();
                combo_stare.SelectedIndex=0;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Contracte::FillStareCombo" + ex.ToString());
                if (reader!=null)
                {
                    reader.Close ();
                }
            }
        }
        /// <summary>
        /// Adds one named parameter to a command. The name must match a placeholder already present
        /// in the command text, as the save handlers arrange.
        /// </summary>
        private void AddParameter(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value;
            cmd.Parameters.Add(param);
        }
        private void btn_exit_Click(object sender, System.EventArgs e)
        {
               // Closes the form the same way the two Inchide buttons do.
               this.Close();
        }
		/// <summary>
		/// Unlocks the contract fields and Save. box_id stays read-only, so the ID changes only by
		/// loading or resetting.
		/// </summary>
		private void EnableFields()
		{
            box_nr_contract.ReadOnly = false;
            box_descriere.ReadOnly = false;
            box_suma.ReadOnly = false;
            dateTimePicker_c.Enabled = true;

            btn_save.Enabled = true;

            combo_numefirma.Enabled = true;
        }
        /// <summary>
        /// Locks the contract fields again; the constructor and a successful save both call it.
        /// </summary>
        private void DisableFields()
        {
            box_nr_contract.ReadOnly = true;
            box_descriere.ReadOnly = true;
            box_suma.ReadOnly = true;
            dateTimePicker_c.Enabled = false;

            btn_save.Enabled = false;
            
            combo_numefirma.Enabled = false;
        }
        /// <summary>
        /// Unlocks the event fields and their Save button; box_event_id stays read-only.
        /// </summary>
        private void EnableEvFields()
        {
            box_suma_incasare.ReadOnly = false;
            dt_data_cash.Enabled = true;
            combo_stare.Enabled = true;

            btn_save_event.Enabled = true;
        }
        /// <summary>
        /// Locks the event fields after a successful event save.
        /// </summary>
        private void DisableEvFields()
        {
            box_suma_incasare.ReadOnly=true;
            dt_data_cash.Enabled=false;
            combo_stare.Enabled = false;

            btn_save_event.Enabled=false;
        }
		/// <summary>
		/// Clears the contract tab. An empty box_id is what btn_save_Click treats as a new
		/// contract, so the next save inserts. The date picker keeps its value.
		/// </summary>
		private void ResetFields(){
			box_id.Text= "";
            box_nr_contract.Text = "";
            box_suma.Text = "";
            box_descriere.Text = "";
            // Guard for an empty company list, where index 0 would throw.
            if (combo_numefirma.Items.Count > 0)
            {
                combo_numefirma.SelectedIndex = 0;
			}
		}
		
		/// <summary>
		/// Validates the contract tab, then inserts a new contract when box_id is empty or updates
		/// the loaded one. Afterwards it always rebuilds the grid, whether the save succeeded,
		/// failed validation or threw.
		/// </summary>
		private void btn_save_Click(object sender, System.EventArgs e)
		{
            try
            {
                char m_char = '|';
                //validari 
                string miss = "";
                focussetonerror = false;
                string idstring = box_id.Text;
                string ct_nr = box_nr_contract.Text;

                DateTime ct_data = dateTimePicker_c.Value;
                                
                string ct_desc = box_descriere.Text ;
                string ct_suma = box_suma.Text;
                // Parsed before validation; with nothing selected, SelectedItem is null and the
                // catch reports the error.
                int ClientID= int.Parse(combo_numefirma.SelectedItem.ToString().Split(m_char)[0]);
                //validari;
                if (ct_nr.Length < 1)
                {
                    if (miss != "")
                        miss += ", ";
                    miss += "Nr. contract";
                    box_nr_contract.BackColor = ERRORCOLOR;
                    if (!focussetonerror)
                    {
                        box_nr_contract.Focus();
                        focussetonerror = true;
                    }
                }
                else
                {
                    box_nr_contract.BackColor = NORMALCOLOR;
                }
               
                if (miss != "") 
				{
					MessageBox.Show("Va rugam sa completati urmatoarele câmpuri:" + miss, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
                    //daca e bun fata treceam la salvare
                    if (idstring == "")
                    {
                        // The new ID is the largest existing ID plus one; for example, a max of 41
                        // gives 42, and an empty table (NULL max) gives 1.
                        dbcmd = vfdbcon.CreateCommand();
                        dbcmd.CommandText = "SELECT max(ID) FROM Contracte";
                        reader = dbcmd.ExecuteReader(CommandBehavior.SingleRow);
                        int id = 0;
                        if (reader.Read() && !reader.IsDBNull(0))
                        { 
                            id = reader.GetInt32(0); 
                        }
                        if (id < 0)
                        { 
                            id = 0; 
                        }
                        int newid= id + 1;
                        reader.Close();
                        // The ID, client and date are written into the SQL text, with the date
                        // formatted by vfu.dbdateformat. User-typed text goes through parameters.
                        // STATUS is not in the column list, so the row takes whatever the table
                        // supplies, and only 'OK' rows are listed.
                        query = "INSERT INTO CONTRACTE(ID, CLIENT_ID, NR_CONTRACT, DATA_CONTRACT,DESCRIERE,SUMA) VALUES (" +newid + "," + ClientID + ",@nr_contract,'"+ct_data.ToString(vfu.dbdateformat)+"',@descriere,@suma)";

                    }
                    else
                    {
                        // Updates every editable column of the row whose ID is shown in box_id.
                        query = "UPDATE CONTRACTE SET CLIENT_ID=" + ClientID + ",NR_CONTRACT=@nr_contract"
                                    + ",DATA_CONTRACT='" + ct_data.ToString(vfu.dbdateformat)
                                    + "',DESCRIERE=@descriere,SUMA=@suma WHERE ID=" + idstring;
                    }
                    
					dbcmd = vfdbcon.CreateCommand();
					dbcmd.CommandText = query;
                    // Parameter values are attached after the text is set, matching the @
                    // placeholders used in both the insert and the update.
                    AddParameter(dbcmd, "@nr_contract", ct_nr);
                    AddParameter(dbcmd, "@descriere", ct_desc);
                    AddParameter(dbcmd, "@suma", ct_suma);
                    dbcmd.ExecuteNonQuery();
		
					MessageBox.Show("Contractul :"+ct_nr+" a fost salvat cu succes","Succes", MessageBoxButtons.OK, MessageBoxIcon.Information);
					// Reached only when ExecuteNonQuery did not throw; a failure leaves the fields
					// unlocked for correction.
					DisableFields();
				}

            }
            catch (Exception ex)
            {
                mylog.LogMessage("Contracte::save" + ex.ToString());
                MessageBox.Show("Eroare salvare contract! " + ex.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (reader!= null)
                {
                    reader.Close();
                }
            }
            // Runs after the try and catch, so the grid and contract combo reload on every click.
            BuildTable_Contracte();
        }

		private void btn_close_Click(object sender, System.EventArgs e)
		{
            this.Close();	
		}

		/// <summary>
		/// CurrentRowIndex is -1 when the grid has no current row. Otherwise the row's ID drives
		/// both the contract tab and the event grid, and Delete is enabled.
		/// </summary>
		private void grid_contracte_CurrentCellChanged(object sender, System.EventArgs e)
		{
            int row_nr = grid_contracte.CurrentRowIndex;
            if (row_nr > -1)
            {
                grid_contracte.Select(row_nr);
                // Column 0 of the bound table is ct_id, so the cell text parses as the contract
                // ID.
                int id = int.Parse(grid_contracte[row_nr, 0].ToString());
                LoadContract(id);
                BuildTable_ContractEvent(id);
                btn_sterge.Enabled = true;
            }
            else
            {
                btn_sterge.Enabled = false;
            }
		}

		/// <summary>
		/// Discards edits by clearing and locking the fields, then reloads the current grid row if
		/// there is one.
		/// </summary>
		private void btn_revocare_Click(object sender, System.EventArgs e)
		{
			ResetFields();
			DisableFields();
			int row_nr = grid_contracte.CurrentRowIndex ;
		
			if (row_nr > -1)
			{
                int id = int.Parse(grid_contracte[row_nr, 0].ToString());
                LoadContract(id);
			}

		}
        /// <summary>
        /// Public entry point that loads the contract with the given ID and unlocks it for editing.
        /// </summary>
        public void EditClient(int clientid)
		{
			LoadContract(clientid);
			EnableFields();
		}


		/// <summary>
		/// EnableFields runs before ResetFields; clearing box_id makes the next save an insert.
		/// </summary>
		private void btn_nou_Click(object sender, System.EventArgs e)
		{
			EnableFields();
			ResetFields();
            combo_numefirma.Focus();
		}

		/// <summary>
		/// Soft-deletes by setting STATUS='DEL' after a confirmation. The confirmation text uses
		/// column 1, the number-and-date text.
		/// </summary>
		private void btn_sterge_Click(object sender, System.EventArgs e)
		{
            int crtrow = grid_contracte.CurrentRowIndex;
            if (crtrow > -1)
            {
                int currid = int.Parse(grid_contracte[crtrow, 0].ToString());
                if (MessageBox.Show("Doriti sa stergeti contractul " + grid_contracte[crtrow, 1].ToString() + " ?",
                                    "Confirmare stergere", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    dbcmd = vfdbcon.CreateCommand();
                    dbcmd.CommandText = "UPDATE CONTRACTE SET STATUS='DEL' WHERE ID=" + currid;
                    dbcmd.ExecuteNonQuery();
                    // The rebuild drops the row because the list query keeps only STATUS='OK'.
                    BuildTable_Contracte();
                }
            }
            else
            {
                MessageBox.Show("Alegeti va rog un contract!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

		/// <summary>
		/// The row was already loaded by CurrentCellChanged, so a double-click only unlocks the
		/// fields.
		/// </summary>
		private void grid_contracte_DoubleClick(object sender, System.EventArgs e)
		{
            if (grid_contracte.CurrentRowIndex > -1)
            {
                EnableFields();
            }
            else
            {
                MessageBox.Show("Alegeti va rog un client!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
		}

        private void btn_close1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves the event tab: it inserts when box_event_id is empty, otherwise updates that row,
        /// then refreshes the event grid for the chosen contract.
        /// </summary>
        private void btn_save_event_Click(object sender, EventArgs e)
        {
            try
            {
                char m_char = '|';
                //validari
                string miss = "";
                focussetonerror = false;
                string idstring = box_event_id.Text;
               
                // The contract ID comes from the prefix of the chosen combo item, for example 5
                // from "5| Name[...]".
                int nr_contract= int.Parse(combo_contract_nr.SelectedItem.ToString().Split(m_char)[0]);
                string suma_incasare = box_suma_incasare.Text;
                DateTime data_cash= dt_data_cash.Value;
                // The status stays as text, the prefix of the chosen status item.
                string stat = combo_stare.SelectedItem.ToString().Split(m_char)[0];
                if (miss != "")
                {
                    MessageBox.Show("Va rugam sa completati urmatoarele câmpuri:" + miss, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    //daca e bun fata treceam la salvare
                    
                    if (idstring == "")
                    {
                        dbcmd = vfdbcon.CreateCommand();
                        // Same max-plus-one numbering as contracts, taken over CONTRACTE_ZI.
                        dbcmd.CommandText = "SELECT max(ID) FROM CONTRACTE_ZI";
                        reader = dbcmd.ExecuteReader(CommandBehavior.SingleRow);
                        int id = 0;
                        if (reader.Read() && !reader.IsDBNull(0))
                        {
                            id = reader.GetInt32(0);
                        }
                        if (id < 0)
                        {
                            id = 0;
                        }
                        int newid= id + 1;
                        reader.Close();
                        // The ID, contract and date go into the text directly; status and amount
                        // are passed as parameters.
                        query = "INSERT INTO CONTRACTE_ZI(ID, CONTRACT_ID, DATA_PLATII, STATUS, SUMA) VALUES (" 
                            + newid + "," + nr_contract + ",'" + data_cash.ToString(vfu.dbdateformat) + "',@status,@suma)";
                    }
                    else
                    {
                        query = "UPDATE CONTRACTE_ZI SET CONTRACT_ID=" + nr_contract + ",DATA_PLATII='" + data_cash.ToString(vfu.dbdateformat) +
                            "',STATUS=@status,SUMA=@suma WHERE ID=" + idstring ;
                    }

                    dbcmd = vfdbcon.CreateCommand();
                    dbcmd.CommandText = query;
                    AddParameter(dbcmd, "@status", stat);
                    AddParameter(dbcmd, "@suma", suma_incasare);
                    dbcmd.ExecuteNonQuery();

                    MessageBox.Show("Evenimentul a fost salvat cu succes", "Succes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Fields lock only after the write succeeds.
                    DisableEvFields();
                    //update grid
                    BuildTable_ContractEvent(nr_contract);
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("Contracte::saveEvent" + ex.ToString());
                MessageBox.Show("Eroare salvare eveniment! " + ex.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Unlocks the event fields and clears box_event_id so the next event save inserts.
        /// ResetFields clears the contract tab, while the amount and date boxes keep their previous
        /// values.
        /// </summary>
        private void btn_new_event_Click(object sender, EventArgs e)
        {
            EnableEvFields();
            ResetFields();
            box_event_id.Text = "";
            combo_contract_nr.Focus();
        }

        /// <summary>
        /// Loads the selected event, which also reloads its contract, and enables event deletion.
        /// </summary>
        private void grid_events_CurrentCellChanged(object sender, EventArgs e)
        {
            int row_nr = grid_events.CurrentRowIndex;
            if (row_nr > -1)
            {
                grid_events.Select(row_nr);
                int id = int.Parse(grid_events[row_nr, 0].ToString());
                LoadContractEvent(id);

                btn_del_event.Enabled = true;
            }
            else
            {
                btn_del_event.Enabled = false;
            }
			
        }

        /// <summary>
        /// The event was already loaded on selection, so a double-click only unlocks the fields.
        /// </summary>
        private void grid_events_DoubleClick(object sender, EventArgs e)
        {
            if (grid_events.CurrentRowIndex > -1)
            {
                EnableEvFields();
            }
            else
            {
                MessageBox.Show("Alegeti va rog un eveniment!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Marks the event with STATUS='D' after a confirmation, then refreshes the event grid for
        /// the contract selected in combo_contract_nr, which LoadContractEvent set on row
        /// selection.
        /// </summary>
        private void btn_del_event_Click(object sender, EventArgs e)
        {
            int row_nr = grid_events.CurrentRowIndex;
            if (row_nr > -1)
            {
                int idev = int.Parse(grid_events[row_nr, 0].ToString());
                if (MessageBox.Show("Doriti sa stergeti evenimentul " + grid_events[row_nr, 1].ToString() + " ?", "Confirmare stergere", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    char m_char = '|';
                    int nr_contract = int.Parse(combo_contract_nr.SelectedItem.ToString().Split(m_char)[0]);
                    dbcmd = vfdbcon.CreateCommand();
                    dbcmd.CommandText = "UPDATE CONTRACTE_ZI SET STATUS='D' WHERE ID=" + idev;
                    dbcmd.ExecuteNonQuery();

                    // The event query has no status filter, so the row stays listed with status D.
                    BuildTable_ContractEvent(nr_contract);
                }
            }
            else
            {
                MessageBox.Show("Alegeti va rog un contract!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

		#endregion
	}

}
