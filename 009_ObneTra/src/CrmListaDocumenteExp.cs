/*
 * Keeps a list of documents with a limited validity in the CRM_ACTE_EXP table, each linked to a
 * type from CRM_TIP_ACTE and to a customer, employee, car or service car. LoadValues fills the
 * grid, and the hidden panel_newdoc is used both for adding (opened by btn_add) and for editing
 * (opened by double-click, which sets selectedDocId). The fields tipDocument, tipDocumentId,
 * refId, refName and selectedDocId carry the panel's state between handlers. AskForCustomer sets
 * the type fields from the combo, btn_searchcl sets the reference fields, and btn_save_doc writes
 * them and then resets all five. Each handler catches its exceptions and only logs them through
 * vflog.
 */
using System;
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using Newtonsoft.Json;
using RestSharp;
using Newtonsoft.Json.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.Upload;
using System.Data.Common;
using FluentFTP;

namespace ObneTra {
	public class CrmListaDocumenteExp : Form {
		private FbConnection vfdbcon;
		private vflog mylog;
		private VFUtils vfu;
		/// <summary>
		/// True while FiilDocTypes refills the combo, so combo_tipdoc_SelectedIndexChanged skips
		/// AskForCustomer for the changes this causes.
		/// </summary>
		private bool loading;
		private System.ComponentModel.IContainer components;
		private DataGridView dataGridView_list;
		private Button btn_add;
		private Button btn_close;
		private Panel panel_newdoc;
		private Button btn_del;
		private Button btn_panelclose;
		private Label label1;
		private Button btn_save_doc;
		private ComboBox combo_tipdoc;
		private Label lbl_clienttxt;
		private Button btn_searchcl;
		private Label lbl_clientname;
		private DateTimePicker dt_from;
		private Label label2;
		private DateTimePicker dt_to;
		private DataGridViewTextBoxColumn IdColumn;
		private DataGridViewTextBoxColumn TipColumn;
		private DataGridViewTextBoxColumn RefColumn;
		private DataGridViewTextBoxColumn ExpColumn;
		private DataGridViewTextBoxColumn ObsColumn;
		private Label label3;
		/// <summary>
		/// TIPDOC code of the chosen type. "CUST", "EMPLOY", "CAR" and "SERVICECAR" decide which
		/// search dialog btn_searchcl opens, and "CUST" is also used when the column is null.
		/// </summary>
		private string tipDocument = "CUST";
		private int tipDocumentId = -1;
		private int refId = -1;
		private string refName = "";
		/// <summary>
		/// A value of 0 or less makes btn_save_doc insert a new row, and a positive id makes it
		/// update that row.
		/// </summary>
		private int selectedDocId = -1;

		/// <summary>
		/// Only the grid is loaded here; the type combo is filled later in the Load handler.
		/// </summary>
		public CrmListaDocumenteExp(FbConnection vfdbcon, VFUtils vfu) {
			InitializeComponent();
			this.vfdbcon = vfdbcon;
			this.vfu = vfu;
			mylog = new vflog();
			vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
			LoadValues();
		}

		/// <summary>
		/// Fills the combo with type names sorted by NUME and selects the item whose ID equals
		/// selId, else index 0. For example, with rows (3,"A") and (1,"B") and selId 1, index 1 is
		/// chosen. Items hold only names, so AskForCustomer looks the id up again by name. With an
		/// empty table, setting index 0 throws and is logged, and loading is still cleared
		/// afterwards.
		/// </summary>
		private void FiilDocTypes(int selId) {
			loading = true;
			try {
				int selIndex = 0;
				IDbCommand cmd = vfdbcon.CreateCommand();
				cmd.CommandText = "SELECT ID, NUME FROM CRM_TIP_ACTE ORDER BY NUME";
				IDataReader reader = cmd.ExecuteReader();
				combo_tipdoc.Items.Clear();
				while (reader.Read()) {
					int id = -1;
					if (!reader.IsDBNull(0)) {
						id = reader.GetInt32(0);
					}
					string nume = "N/A";
					if (!reader.IsDBNull(1)) {
						nume = reader.GetString(1);
					}
					combo_tipdoc.Items.Add(nume);
					if (id == selId) {
						selIndex = combo_tipdoc.Items.Count - 1;
					}
				}
				reader.Close();
				reader.Dispose();
				cmd.Dispose();
				// This raises SelectedIndexChanged while loading is still true, so the handler
				// does nothing.
				combo_tipdoc.SelectedIndex = selIndex;
			} catch (Exception ex) {
				mylog.LogMessage("CMR_ListaDocumenteExp:FiilDocTypes:" + ex.ToString());
			}
			loading = false;
		}

		/// <summary>
		/// Reads ID and TIPDOC of the selected type name into tipDocumentId and tipDocument, and
		/// sets the prompt to "Alege" plus the label from CrmListaActe: tipFirma unless the code is
		/// EMPLOY, CAR or SERVICECAR. When no row matches the name, both fields keep their earlier
		/// values. Only the first matching row is read.
		/// </summary>
		private void AskForCustomer() {
			try {
				lbl_clientname.Text = "...";
				if (combo_tipdoc.SelectedIndex >= 0) {
					string tipName = combo_tipdoc.SelectedItem.ToString();
					FbCommand cmd = vfdbcon.CreateCommand();
					cmd.CommandText = "SELECT ID, TIPDOC FROM CRM_TIP_ACTE WHERE NUME=@nume";
					cmd.Parameters.AddWithValue("@nume", tipName);
					IDataReader reader = cmd.ExecuteReader();
					if (reader.Read()) {
						tipDocumentId = -1;
						if (!reader.IsDBNull(0)) {
							tipDocumentId = reader.GetInt32(0);
						}
						tipDocument = "CUST";
						if (!reader.IsDBNull(1)) {
							tipDocument = reader.GetString(1);
						}
						string refType = CrmListaActe.tipFirma;
						if (tipDocument == "EMPLOY") {
							refType = CrmListaActe.tipAngajat;
						}
						if (tipDocument == "CAR") {
							refType = CrmListaActe.tipVehicul;
						}
						if (tipDocument == "SERVICECAR") {
							refType = CrmListaActe.tipVehiculService;
						}
						lbl_clienttxt.Text = "Alege " + refType;
					}
					reader.Close();
					reader.Dispose();
					cmd.Dispose();
				}
			} catch (Exception ex) {
				mylog.LogMessage("CMR_ListaDocumenteExp:Load:" + ex.ToString());
			}
		}

		/// <summary>
		/// Clears the grid and reloads it, ordered by VALID_TO so the earliest expiry comes first.
		/// A null VALID_TO is shown as the current date and a null type as "N/A".
		/// </summary>
		private void LoadValues() {
			try {
				dataGridView_list.Rows.Clear();
				IDbCommand cmd = vfdbcon.CreateCommand();
				cmd.CommandText = "SELECT A.ID, T.NUME,DOC_REF,OBS,VALID_FROM,VALID_TO,ALERT1,ALERT2,ALERT3 FROM CRM_ACTE_EXP A JOIN CRM_TIP_ACTE T ON T.ID=A.TIPDOC_ID ORDER BY VALID_TO";
				IDataReader reader = cmd.ExecuteReader();
				int row = 0;
				while (reader.Read()) {
					int id = -1;
					if (!reader.IsDBNull(0)) {
						id = reader.GetInt32(0);
					}
					string tip = "N/A";
					if (!reader.IsDBNull(1)) {
						tip = reader.GetString(1);
					}
					string obs = "";
					if (!reader.IsDBNull(3)) {
						obs = reader.GetString(3);
					}
					DateTime validTo = DateTime.Now;
					if (!reader.IsDBNull(5)) {
						validTo = reader.GetDateTime(5);
					}
					// After Clear, Add appends at the end, so the running counter row always
					// equals the index of the new row.
					dataGridView_list.Rows.Add();
					dataGridView_list.Rows[row].Cells["IdColumn"].Value = id;
					dataGridView_list.Rows[row].Cells["TipColumn"].Value = tip;
					dataGridView_list.Rows[row].Cells["ObsColumn"].Value = obs;
					// OBS holds the reference name stored by btn_save_doc. It fills the visible
					// Referire column and also the hidden ObsColumn, which btn_del_Click reads for
					// its confirmation text.
					dataGridView_list.Rows[row].Cells["RefColumn"].Value = obs;
					dataGridView_list.Rows[row].Cells["ExpColumn"].Value = validTo.ToString(vfu.clientdateformat);
					row++;
				}
				reader.Close();
				reader.Dispose();
				cmd.Dispose();
			} catch (Exception ex) {
				mylog.LogMessage("CMR_ListaDocumenteExp:Load:" + ex.ToString());
			}
		}

		/// <summary>
		/// Handling the event keeps the grid from showing its default error dialog.
		/// </summary>
		private void dataGridView_list_DataError(object sender, DataGridViewDataErrorEventArgs e) {
		}

		private void btn_close_Click(object sender, EventArgs e) {
			Close();
		}

		/// <summary>
		/// Only selectedDocId is reset, so a save inserts a new row. The type and reference chosen
		/// earlier stay in place, and the expiry date defaults to one year from now.
		/// </summary>
		private void btn_add_Click(object sender, EventArgs e) {
			selectedDocId = -1;
			panel_newdoc.Visible = true;
			dt_to.Value = DateTime.Now.AddYears(1);
		}

		/// <summary>
		/// Hiding the panel leaves refId, refName and the type fields as they are.
		/// </summary>
		private void btn_panelclose_Click(object sender, EventArgs e) {
			panel_newdoc.Visible = false;
		}

		/// <summary>
		/// AskForCustomer is called here directly because the selection made in FiilDocTypes
		/// happens while loading is true, so the change handler skips it.
		/// </summary>
		private void CRM_ListaDocumenteExp_Load(object sender, EventArgs e) {
			FiilDocTypes(-1);
			AskForCustomer();
		}

		private void combo_tipdoc_SelectedIndexChanged(object sender, EventArgs e) {
			if (!loading) {
				AskForCustomer();
			}
		}

		/// <summary>
		/// Opens the modal search form that matches tipDocument and, after ShowDialog returns,
		/// copies the chosen id and name from that form's public fields.
		/// </summary>
		private void btn_searchcl_Click(object sender, EventArgs e) {
			try {
				refId = -1;
				lbl_clientname.Text = "...";
				if (tipDocument == "CUST") {
					SearchDalnoraCustomers searchCustomers = new SearchDalnoraCustomers(vfdbcon, vfu);
					searchCustomers.ShowDialog();
					refId = searchCustomers.selected_client;
					// The customer search returns only an id, so the name is fetched through
					// vfu.GetNumeDistribuitor.
					refName = vfu.GetNumeDistribuitor(refId);
					searchCustomers.Dispose();
				}
				if (tipDocument == "EMPLOY") {
					SearchAngajat searchAngajat = new SearchAngajat(vfdbcon, vfu);
					searchAngajat.ShowDialog();
					refId = searchAngajat.selectedAngId;
					refName = searchAngajat.selectedAngName;
					searchAngajat.Dispose();
				}
				if (tipDocument == "CAR") {
					SearchMasinaFirma searchCar = new SearchMasinaFirma(vfdbcon, vfu);
					searchCar.ShowDialog();
					refId = searchCar.selectedCarId;
					refName = searchCar.selectedCarName;
					searchCar.Dispose();
				}
				if (tipDocument == "SERVICECAR") {
					SearchMasini searchMasini = new SearchMasini(vfdbcon, vfu);
					searchMasini.ShowDialog();
					refId = searchMasini.selected_masina;
					refName = searchMasini.selected_masina_nr;
					searchMasini.Dispose();
				}
				lbl_clientname.Text = refName;
			} catch (Exception ex) {
				mylog.LogMessage("CMR_ListaDocumenteExp:btn_searchcl_Click:" + ex.ToString());
			}
		}

		private void btn_save_doc_Click(object sender, EventArgs e) {
			try {
				DateTime validFrom = dt_from.Value;
				DateTime validTo = dt_to.Value;
				// 1970-01-01 is written to ALERT1 through ALERT3 as the no-alert value, both on
				// insert and on update.
				DateTime noAlert = new DateTime(1970, 1, 1);
				if (selectedDocId <= 0) {
					combo_tipdoc.SelectedItem.ToString();
					FbCommand cmd = vfdbcon.CreateCommand();
					cmd.CommandText = "SELECT max(ID) FROM CRM_ACTE_EXP";
					IDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
					int maxId = 0;
					if (reader.Read() && !reader.IsDBNull(0)) {
						maxId = reader.GetInt32(0);
					}
					// The new id is one more than the current maximum. For example, a maximum of
					// 41 gives 42, and an empty table gives a null max, so maxId stays 0 and the
					// new id is 1.
					int newId = maxId + 1;
					reader.Close();
					reader.Dispose();
					cmd.Dispose();
					cmd = vfdbcon.CreateCommand();
					cmd.CommandText = string.Concat(new object[] { "INSERT INTO CRM_ACTE_EXP(ID, TIPDOC_ID,DOC_REF,OBS,VALID_FROM,VALID_TO,ALERT1,ALERT2,ALERT3) VALUES(", newId, ",", tipDocumentId, ",", refId, ",@obs,'", validFrom.ToString(vfu.dbdateformat), "','", validTo.ToString(vfu.dbdateformat), "','", noAlert.ToString(vfu.dbdateformat), "','", noAlert.ToString(vfu.dbdateformat), "','", noAlert.ToString(vfu.dbdateformat), "')" });
					cmd.Parameters.AddWithValue("@obs", refName);
					cmd.ExecuteNonQuery();
				} else {
					FbCommand cmd = vfdbcon.CreateCommand();
					cmd.CommandText = string.Concat(new object[] { "UPDATE CRM_ACTE_EXP SET TIPDOC_ID=", tipDocumentId, ",DOC_REF=", refId, ",OBS=@obs,VALID_FROM='", validFrom.ToString(vfu.dbdateformat), "',VALID_TO='", validTo.ToString(vfu.dbdateformat), "',ALERT1='", noAlert.ToString(vfu.dbdateformat), "',ALERT2='", noAlert.ToString(vfu.dbdateformat), "',ALERT3='", noAlert.ToString(vfu.dbdateformat), "' WHERE ID=", selectedDocId });
					cmd.Parameters.AddWithValue("@obs", refName);
					cmd.ExecuteNonQuery();
					cmd.Dispose();
				}
				panel_newdoc.Visible = false;
				tipDocument = "CUST";
				tipDocumentId = -1;
				refId = -1;
				refName = "";
				selectedDocId = -1;
				lbl_clientname.Text = "...";
				// The type fields were just reset to their defaults, so they are read again from
				// the combo's current item before the list reloads.
				AskForCustomer();
				LoadValues();
			} catch (Exception ex) {
				mylog.LogMessage("CMR_ListaDocumenteExp:btn_save_doc_Click:" + ex.ToString());
			}
		}

		/// <summary>
		/// Works on the first selected row; the grid allows only one. With no selected row,
		/// SelectedRows[0] throws and the error is logged. The list reloads even when the user
		/// answers No.
		/// </summary>
		private void btn_del_Click(object sender, EventArgs e) {
			try {
				int rowIndex = dataGridView_list.SelectedRows[0].Index;
				if (rowIndex >= 0) {
					if (MessageBox.Show("Stergeti documentul " + dataGridView_list["TipColumn", rowIndex].Value.ToString() + " pentru " + dataGridView_list["ObsColumn", rowIndex].Value.ToString() + "?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						FbCommand cmd = vfdbcon.CreateCommand();
						cmd.CommandText = "DELETE FROM CRM_ACTE_EXP WHERE ID=@id";
						cmd.Parameters.AddWithValue("@id", dataGridView_list["IdColumn", rowIndex].Value.ToString());
						cmd.ExecuteNonQuery();
						cmd.Dispose();
					}
					LoadValues();
				}
			} catch (Exception ex) {
				mylog.LogMessage("CMR_ListaDocumenteExp:btn_del_Click:" + ex.ToString());
			}
		}

		/// <summary>
		/// Uses the selected row, not e.RowIndex, to load the stored record into the panel for
		/// editing.
		/// </summary>
		private void dataGridView_list_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
			try {
				int rowIndex = dataGridView_list.SelectedRows[0].Index;
				if (rowIndex >= 0) {
					int.TryParse(dataGridView_list["IdColumn", rowIndex].Value.ToString(), out selectedDocId);
					IDbCommand cmd = vfdbcon.CreateCommand();
					cmd.CommandText = "SELECT T.NUME,DOC_REF,OBS,VALID_FROM,VALID_TO,TIPDOC_ID FROM CRM_ACTE_EXP A JOIN CRM_TIP_ACTE T ON T.ID=A.TIPDOC_ID WHERE A.ID=" + selectedDocId;
					IDataReader reader = cmd.ExecuteReader();
					while (reader.Read()) {
						refId = -1;
						if (!reader.IsDBNull(1)) {
							refId = reader.GetInt32(1);
						}
						string obs = "";
						if (!reader.IsDBNull(2)) {
							obs = reader.GetString(2);
						}
						DateTime validFrom = DateTime.Now;
						if (!reader.IsDBNull(3)) {
							validFrom = reader.GetDateTime(3);
						}
						DateTime validTo = DateTime.Now;
						if (!reader.IsDBNull(4)) {
							validTo = reader.GetDateTime(4);
						}
						int tipDocId = -1;
						if (!reader.IsDBNull(5)) {
							tipDocId = reader.GetInt32(5);
						}
						// Order matters here. FiilDocTypes selects the stored type, then
						// AskForCustomer sets tipDocument and tipDocumentId from it. refId, set
						// above, is not touched by either call, so saving without a new search
						// keeps the same reference.
						FiilDocTypes(tipDocId);
						AskForCustomer();
						refName = obs;
						lbl_clientname.Text = obs;
						dt_from.Value = validFrom;
						dt_to.Value = validTo;
						panel_newdoc.Visible = true;
					}
					reader.Close();
					reader.Dispose();
					cmd.Dispose();
				}
			} catch (Exception ex) {
				mylog.LogMessage("CMR_ListaDocumenteExp:dataGridView_list_CellDoubleClick:" + ex.ToString());
			}
		}

		/// <summary>
		/// Releases the designer components, then lets the base Form release the controls.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. IdColumn and ObsColumn are hidden, the grid is read-only with single
		/// selection, panel_newdoc starts hidden, and the Load and click handlers are attached
		/// here.
		/// </summary>
		private void InitializeComponent() {
			DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle rowStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle idStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle obsStyle = new DataGridViewCellStyle();
			dataGridView_list = new DataGridView();
			IdColumn = new DataGridViewTextBoxColumn();
			TipColumn = new DataGridViewTextBoxColumn();
			RefColumn = new DataGridViewTextBoxColumn();
			ExpColumn = new DataGridViewTextBoxColumn();
			ObsColumn = new DataGridViewTextBoxColumn();
			panel_newdoc = new Panel();
			dt_to = new DateTimePicker();
			dt_from = new DateTimePicker();
			label2 = new Label();
			lbl_clientname = new Label();
			btn_searchcl = new Button();
			lbl_clienttxt = new Label();
			combo_tipdoc = new ComboBox();
			label1 = new Label();
			btn_save_doc = new Button();
			btn_panelclose = new Button();
			btn_del = new Button();
			btn_close = new Button();
			btn_add = new Button();
			label3 = new Label();
			((System.ComponentModel.ISupportInitialize)dataGridView_list).BeginInit();
			panel_newdoc.SuspendLayout();
			SuspendLayout();
			// 
			// dataGridView_list
			// 
			dataGridView_list.AllowUserToResizeColumns = false;
			dataGridView_list.AllowUserToResizeRows = false;
			dataGridView_list.BackgroundColor = Color.FromArgb(9, 79, 139);
			headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			headerStyle.BackColor = Color.FromArgb(17, 66, 108);
			headerStyle.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			headerStyle.ForeColor = Color.FromArgb(209, 219, 227);
			headerStyle.SelectionBackColor = Color.FromArgb(21, 91, 150);
			headerStyle.SelectionForeColor = Color.White;
			headerStyle.WrapMode = DataGridViewTriState.True;
			dataGridView_list.ColumnHeadersDefaultCellStyle = headerStyle;
			dataGridView_list.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dataGridView_list.Columns.AddRange(new DataGridViewColumn[] { IdColumn, TipColumn, RefColumn, ExpColumn, ObsColumn });
			dataGridView_list.Dock = DockStyle.Top;
			dataGridView_list.EnableHeadersVisualStyles = false;
			dataGridView_list.GridColor = Color.FromArgb(95, 146, 188);
			dataGridView_list.Location = new Point(0, 0);
			dataGridView_list.MultiSelect = false;
			dataGridView_list.Name = "dataGridView_list";
			dataGridView_list.ReadOnly = true;
			dataGridView_list.RowHeadersVisible = false;
			rowStyle.BackColor = Color.FromArgb(21, 70, 111);
			rowStyle.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			rowStyle.ForeColor = Color.FromArgb(207, 217, 255);
			rowStyle.SelectionBackColor = Color.FromArgb(21, 91, 150);
			rowStyle.SelectionForeColor = Color.White;
			dataGridView_list.RowsDefaultCellStyle = rowStyle;
			dataGridView_list.RowTemplate.Resizable = DataGridViewTriState.False;
			dataGridView_list.ScrollBars = ScrollBars.Vertical;
			dataGridView_list.Size = new Size(748, 396);
			dataGridView_list.TabIndex = 8;
			dataGridView_list.CellDoubleClick += new DataGridViewCellEventHandler(dataGridView_list_CellDoubleClick);
			dataGridView_list.DataError += new DataGridViewDataErrorEventHandler(dataGridView_list_DataError);
			// 
			// IdColumn
			// 
			IdColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			idStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			idStyle.Format = "N0";
			idStyle.NullValue = "-1";
			idStyle.Padding = new Padding(2, 0, 2, 0);
			IdColumn.DefaultCellStyle = idStyle;
			IdColumn.Frozen = true;
			IdColumn.HeaderText = "Id";
			IdColumn.Name = "IdColumn";
			IdColumn.ReadOnly = true;
			IdColumn.Resizable = DataGridViewTriState.False;
			IdColumn.Visible = false;
			IdColumn.Width = 5;
			// 
			// TipColumn
			// 
			TipColumn.HeaderText = "Tip ";
			TipColumn.Name = "TipColumn";
			TipColumn.ReadOnly = true;
			TipColumn.Resizable = DataGridViewTriState.True;
			TipColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			TipColumn.Width = 200;
			// 
			// RefColumn
			// 
			RefColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			RefColumn.HeaderText = "Referire";
			RefColumn.Name = "RefColumn";
			RefColumn.ReadOnly = true;
			// 
			// ExpColumn
			// 
			ExpColumn.HeaderText = "Expira";
			ExpColumn.Name = "ExpColumn";
			ExpColumn.ReadOnly = true;
			// 
			// ObsColumn
			// 
			ObsColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			obsStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			obsStyle.NullValue = " ";
			obsStyle.Padding = new Padding(2, 0, 2, 0);
			ObsColumn.DefaultCellStyle = obsStyle;
			ObsColumn.HeaderText = "Observatie";
			ObsColumn.Name = "ObsColumn";
			ObsColumn.ReadOnly = true;
			ObsColumn.Resizable = DataGridViewTriState.False;
			ObsColumn.Visible = false;
			ObsColumn.Width = 345;
			// 
			// panel_newdoc
			// 
			panel_newdoc.BackColor = Color.FromArgb(85, 88, 103);
			panel_newdoc.Controls.Add(dt_to);
			panel_newdoc.Controls.Add(dt_from);
			panel_newdoc.Controls.Add(label2);
			panel_newdoc.Controls.Add(lbl_clientname);
			panel_newdoc.Controls.Add(btn_searchcl);
			panel_newdoc.Controls.Add(lbl_clienttxt);
			panel_newdoc.Controls.Add(combo_tipdoc);
			panel_newdoc.Controls.Add(label1);
			panel_newdoc.Controls.Add(btn_save_doc);
			panel_newdoc.Controls.Add(btn_panelclose);
			panel_newdoc.ForeColor = Color.White;
			panel_newdoc.Location = new Point(262, 122);
			panel_newdoc.Name = "panel_newdoc";
			panel_newdoc.Size = new Size(256, 211);
			panel_newdoc.TabIndex = 17;
			panel_newdoc.Visible = false;
			// 
			// dt_to
			// 
			dt_to.CustomFormat = "dd-MM-yyyy";
			dt_to.Format = DateTimePickerFormat.Custom;
			dt_to.Location = new Point(136, 130);
			dt_to.Name = "dt_to";
			dt_to.Size = new Size(96, 20);
			dt_to.TabIndex = 26;
			// 
			// dt_from
			// 
			dt_from.CustomFormat = "dd-MM-yyyy";
			dt_from.Format = DateTimePickerFormat.Custom;
			dt_from.Location = new Point(15, 130);
			dt_from.Name = "dt_from";
			dt_from.Size = new Size(96, 20);
			dt_from.TabIndex = 25;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(13, 114);
			label2.Name = "label2";
			label2.Size = new Size(117, 13);
			label2.TabIndex = 24;
			label2.Text = "Perioada de valabilitate";
			// 
			// lbl_clientname
			// 
			lbl_clientname.AutoSize = true;
			lbl_clientname.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lbl_clientname.Location = new Point(53, 89);
			lbl_clientname.Name = "lbl_clientname";
			lbl_clientname.Size = new Size(20, 16);
			lbl_clientname.TabIndex = 23;
			lbl_clientname.Text = "...";
			// 
			// btn_searchcl
			// 
			btn_searchcl.BackColor = Color.FromArgb(136, 198, 101);
			btn_searchcl.BackgroundImage = ObneTra.Properties.Resources.ico_search_32_w;
			btn_searchcl.BackgroundImageLayout = ImageLayout.Center;
			btn_searchcl.Cursor = Cursors.Hand;
			btn_searchcl.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
			btn_searchcl.FlatStyle = FlatStyle.Flat;
			btn_searchcl.Location = new Point(15, 74);
			btn_searchcl.Name = "btn_searchcl";
			btn_searchcl.Size = new Size(32, 33);
			btn_searchcl.TabIndex = 22;
			btn_searchcl.UseVisualStyleBackColor = false;
			btn_searchcl.Click += new EventHandler(btn_searchcl_Click);
			// 
			// lbl_clienttxt
			// 
			lbl_clienttxt.AutoSize = true;
			lbl_clienttxt.Location = new Point(13, 55);
			lbl_clienttxt.Name = "lbl_clienttxt";
			lbl_clienttxt.Size = new Size(70, 13);
			lbl_clienttxt.TabIndex = 21;
			lbl_clienttxt.Text = "Alege clientul";
			// 
			// combo_tipdoc
			// 
			combo_tipdoc.DropDownStyle = ComboBoxStyle.DropDownList;
			combo_tipdoc.FormattingEnabled = true;
			combo_tipdoc.Location = new Point(16, 29);
			combo_tipdoc.Name = "combo_tipdoc";
			combo_tipdoc.Size = new Size(223, 21);
			combo_tipdoc.TabIndex = 20;
			combo_tipdoc.SelectedIndexChanged += new EventHandler(combo_tipdoc_SelectedIndexChanged);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(13, 13);
			label1.Name = "label1";
			label1.Size = new Size(122, 13);
			label1.TabIndex = 19;
			label1.Text = "Alege tipul documentului";
			// 
			// btn_save_doc
			// 
			btn_save_doc.BackColor = Color.FromArgb(136, 198, 101);
			btn_save_doc.BackgroundImage = ObneTra.Properties.Resources.ico_save_32_w;
			btn_save_doc.BackgroundImageLayout = ImageLayout.Center;
			btn_save_doc.Cursor = Cursors.Hand;
			btn_save_doc.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
			btn_save_doc.FlatStyle = FlatStyle.Flat;
			btn_save_doc.Location = new Point(217, 173);
			btn_save_doc.Name = "btn_save_doc";
			btn_save_doc.Size = new Size(32, 32);
			btn_save_doc.TabIndex = 18;
			btn_save_doc.UseVisualStyleBackColor = false;
			btn_save_doc.Click += new EventHandler(btn_save_doc_Click);
			// 
			// btn_panelclose
			// 
			btn_panelclose.BackColor = Color.FromArgb(245, 128, 0);
			btn_panelclose.BackgroundImage = ObneTra.Properties.Resources.ico_close1_32w;
			btn_panelclose.BackgroundImageLayout = ImageLayout.Center;
			btn_panelclose.Cursor = Cursors.Hand;
			btn_panelclose.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
			btn_panelclose.FlatStyle = FlatStyle.Flat;
			btn_panelclose.Location = new Point(5, 173);
			btn_panelclose.Name = "btn_panelclose";
			btn_panelclose.Size = new Size(32, 32);
			btn_panelclose.TabIndex = 17;
			btn_panelclose.UseVisualStyleBackColor = false;
			btn_panelclose.Click += new EventHandler(btn_panelclose_Click);
			// 
			// btn_del
			// 
			btn_del.BackColor = Color.FromArgb(245, 128, 0);
			btn_del.BackgroundImage = ObneTra.Properties.Resources.ico_delete_cloud_32w;
			btn_del.BackgroundImageLayout = ImageLayout.Center;
			btn_del.Cursor = Cursors.Hand;
			btn_del.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
			btn_del.FlatStyle = FlatStyle.Flat;
			btn_del.Location = new Point(673, 401);
			btn_del.Name = "btn_del";
			btn_del.Size = new Size(32, 32);
			btn_del.TabIndex = 18;
			btn_del.UseVisualStyleBackColor = false;
			btn_del.Click += new EventHandler(btn_del_Click);
			// 
			// btn_close
			// 
			btn_close.BackColor = Color.FromArgb(245, 128, 0);
			btn_close.BackgroundImage = ObneTra.Properties.Resources.ico_close1_32w;
			btn_close.BackgroundImageLayout = ImageLayout.Center;
			btn_close.Cursor = Cursors.Hand;
			btn_close.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
			btn_close.FlatStyle = FlatStyle.Flat;
			btn_close.Location = new Point(5, 401);
			btn_close.Name = "btn_close";
			btn_close.Size = new Size(32, 32);
			btn_close.TabIndex = 16;
			btn_close.UseVisualStyleBackColor = false;
			btn_close.Click += new EventHandler(btn_close_Click);
			// 
			// btn_add
			// 
			btn_add.BackColor = Color.FromArgb(136, 198, 101);
			btn_add.BackgroundImage = ObneTra.Properties.Resources.ico_note_add_32w;
			btn_add.BackgroundImageLayout = ImageLayout.Center;
			btn_add.Cursor = Cursors.Hand;
			btn_add.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
			btn_add.FlatStyle = FlatStyle.Flat;
			btn_add.Location = new Point(711, 401);
			btn_add.Name = "btn_add";
			btn_add.Size = new Size(32, 32);
			btn_add.TabIndex = 15;
			btn_add.UseVisualStyleBackColor = false;
			btn_add.Click += new EventHandler(btn_add_Click);
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.ForeColor = Color.White;
			label3.Location = new Point(43, 401);
			label3.Name = "label3";
			label3.Size = new Size(144, 13);
			label3.TabIndex = 19;
			label3.Text = "Dublu-click pentru modificare";
			// 
			// CrmListaDocumenteExp
			// 
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.FromArgb(48, 55, 74);
			ClientSize = new Size(748, 438);
			Controls.Add(label3);
			Controls.Add(btn_del);
			Controls.Add(panel_newdoc);
			Controls.Add(btn_close);
			Controls.Add(btn_add);
			Controls.Add(dataGridView_list);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Name = "CrmListaDocumenteExp";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Lista documente cu valabilitate limitata";
			Load += new EventHandler(CRM_ListaDocumenteExp_Load);
			((System.ComponentModel.ISupportInitialize)dataGridView_list).EndInit();
			panel_newdoc.ResumeLayout(false);
			panel_newdoc.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
