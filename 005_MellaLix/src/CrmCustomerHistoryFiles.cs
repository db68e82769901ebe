/*
 * Shows the documents stored for one customer and lets the user add, annotate, download and delete
 * them or generate new ones from a template. Each document exists twice: as a file in a remote
 * folder reached through GoogleDriveUtil, and as a CRM_DOCS row whose DRIVE_ID links to that file.
 * loadFiles is the entry point; it finds or creates the customer folder, fills the template list,
 * rebuilds one row per document and loads the detail pane. The field selectedFileId carries the
 * current document between the click, save, download and delete handlers. Every action that
 * changes the set of files resets it to 0 and calls loadFiles, so the newest document becomes
 * selected.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Data.OleDb;
using FirebirdSql.Data.FirebirdClient;
using System.Drawing.Imaging;

using ObneTra;

namespace MellaLix {
	public class CrmCustomerHistoryFiles : Form {
		private VoipPhone MF;
		/// <summary>
		/// Parent folder id for uploads; empty until ClientFolderInit finds or creates the customer
		/// folder.
		/// </summary>
		private String clientFolderId = "";
		/// <summary>
		/// CRM_DOCS ID of the document in the detail pane; 0 means none, and loadFiles then takes
		/// the first row it reads, which is the newest because rows come ordered by DATA_DOC DESC.
		/// </summary>
		private int selectedFileId;
		/// <summary>
		/// Length of the note as last loaded, used as the baseline for spotting edits. For example,
		/// a 12-character note becomes 13 after one keystroke and the save button turns orange,
		/// while an edit that keeps the length at 12 leaves the colour unchanged.
		/// </summary>
		private int selectedFileObsCnt;
		/// <summary>
		/// Text shown in place of an empty note; entering the box selects it all so typing replaces
		/// it.
		/// </summary>
		private String obsZero = "";
		/// <summary>
		/// True while LoadFileDetail writes the note box, so box_fileDet_TextChanged does not treat
		/// that write as a user edit.
		/// </summary>
		private bool fileLoading;

		GoogleDriveUtil gd;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btn_add;
		private System.Windows.Forms.PictureBox pb_icoT;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel_docs;
		private System.Windows.Forms.Label lbl_dataT;
		private System.Windows.Forms.Label lblFileNameT;
		private System.Windows.Forms.Panel panel_lineT;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lbl_filenameR;
		private System.Windows.Forms.Panel panelFileT;
		private System.Windows.Forms.Panel panelFileDrag;
		private System.Windows.Forms.Label lbl_cancel_select;
		private System.Windows.Forms.Label lbl_selectfile;
		private System.Windows.Forms.OpenFileDialog openFileDialog_upl;
		private System.Windows.Forms.Label lbl_alert_nofile;
		private System.Windows.Forms.TextBox box_fileDet;
		private System.Windows.Forms.Button btn_save_filenote;
		private System.Windows.Forms.Button btn_cloud_dowwnlod;
		private System.Windows.Forms.Button btn_cloud_delfile;
		private System.Windows.Forms.Label lbl_drive_folder;
		private System.Windows.Forms.Label lbl_driveFileId;
		private System.Windows.Forms.ToolTip toolTipMy;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btn_docx_add;
		private System.Windows.Forms.ComboBox combo_doctype;

		/// <summary>
		/// Only builds the controls; no data is read until loadFiles is called.
		/// </summary>
		public CrmCustomerHistoryFiles( VoipPhone MF )
		{
			this.MF = MF;
			InitializeComponent();
		}
		/// <summary>
		/// Binds a named parameter and turns a null value into DBNull.Value so the provider
		/// receives a SQL NULL.
		/// </summary>
		private static void AddParam( IDbCommand cmd, string name, object value ) {
			IDbDataParameter p = cmd.CreateParameter();
			p.ParameterName = name;
			p.Value = value ?? DBNull.Value;
			cmd.Parameters.Add( p );
		}
		/// <summary>
		/// Sets clientFolderId from a lookup by customer id. When the lookup returns an empty
		/// string, it creates a folder named after the customer under rootFolderId and records it
		/// as a 'FOLDER' row in CRM_DOCS. Errors are only logged.
		/// </summary>
		private void ClientFolderInit() {
			try {
				// Processes pending window messages before the remote lookup, which may take a
				// while.
				Application.DoEvents();
				clientFolderId = gd.GetFolderId( MF.customerId );
				if ( clientFolderId=="" ) {
					clientFolderId = gd.CreateFolder( MF.numeClient, "Documentele clientului "+ MF.numeClient + " incarcate din S2S CRM. A NU se modifica manual acest director!", gd.rootFolderId );
					// A row is inserted only when the folder was actually created; otherwise the
					// label just shows an empty id.
					if ( clientFolderId.Length>0 ) {
						IDbCommand cmdNewFolder = MF.vfdbcon.CreateCommand();
						// User id, date and customer id are placed directly in the statement text,
						// while the drive id and customer name are bound parameters.
						string qNewFolder = "INSERT INTO CRM_DOCS(DOCNAME,DOC_TYPE,ANGAJAT_ID,DATA_DOC,DRIVE_ID,CUSTOMER_ID,CUSTOMER_NAME,OBS) " +
							"VALUES ('Client folder','FOLDER'," + MF.vfu.loggeduserid + ",'" + DateTime.Now.ToString( MF.vfu.dblongdateformat ) + "',@driveId," + MF.customerId + ",@custName,'')";
						cmdNewFolder.CommandText = qNewFolder;
						AddParam( cmdNewFolder, "@driveId", clientFolderId );
						AddParam( cmdNewFolder, "@custName", MF.numeClient );
						cmdNewFolder.ExecuteNonQuery();
						cmdNewFolder.Dispose();
					}
				}
				lbl_drive_folder.Text = "G.Drive Id: " + clientFolderId;
			} catch ( Exception e ) {MF.mylog.LogMessage( "Drive:ClientInit: " +e.ToString() );}
		}
		/// <summary>
		/// Only reveals the drop panel; the upload itself starts from a drop or from the select
		/// label.
		/// </summary>
		private void btn_add_Click(object sender, EventArgs e) {
			panelFileDrag.Visible = true;
		}
		/// <summary>
		/// Fills the combo with the NUME of every DOCS_TIP row, sorted by name. The combo holds
		/// names only, so btn_docx_add_Click looks the template up again by name.
		/// </summary>
		private void LoadContractTypes() {
			try {
				combo_doctype.Items.Clear();
				IDbCommand cmdTypes = MF.vfdbcon.CreateCommand();
				cmdTypes.CommandText = "SELECT ID,NUME,TEMPLATE FROM DOCS_TIP ORDER BY NUME";
				IDataReader readerTypes = cmdTypes.ExecuteReader();
				bool found = false;
				while ( readerTypes.Read() ) {
					found = true;
					int tpl_id = 0;
					if ( !readerTypes.IsDBNull( 0 ) ) tpl_id = readerTypes.GetInt32( 0 );
					string tpl_name = "N/A";
					if ( !readerTypes.IsDBNull( 1 ) ) tpl_name = readerTypes.GetString( 1 );
					string tpl_template = "";
					if ( !readerTypes.IsDBNull( 2 ) ) tpl_template = readerTypes.GetString( 2 );
					combo_doctype.Items.Add( tpl_name );
				}
				readerTypes.Close(); readerTypes.Dispose(); cmdTypes.Dispose();
				// With no template rows, one placeholder item is added so that selecting index 0
				// below always has an item.
				if ( !found ) {
					combo_doctype.Items.Add( "Nu exista sabloane!" );
				}
				combo_doctype.SelectedIndex = 0;
			} catch ( Exception e ) { MF.mylog.LogMessage( "CrmCustFiles: LoadContractTypes"+e.ToString() ); }
		}
		/// <summary>
		/// Runs folder setup, template loading, row rebuilding and detail loading, in that order.
		/// Any exception is logged and stops the remaining steps.
		/// </summary>
		public void loadFiles() {
			try {
				if ( gd==null ) gd = new GoogleDriveUtil( MF.vfdbcon, MF.vfu );
				ClientFolderInit();
				LoadContractTypes();
				lbl_alert_nofile.Visible = false;
				// curatare panele mai vechi
				foreach ( Control ctrl in new ArrayList( panel_docs.Controls ) ) {
					String cname = ctrl.Name;
					if ( cname.Length>10 && cname.Substring( 0, 10 )=="panelFile_" ) panel_docs.Controls.Remove( ctrl );
				}

				Application.DoEvents();
				// Rows are stacked by their height of 54: the first at y 0, the next at 54, then
				// 108.
				int ypos = 0;
				int fcnt = 0;
				IDbCommand cmd = MF.vfdbcon.CreateCommand();
				String q = "SELECT ID,DOCNAME,DRIVE_ID,DATA_DOC FROM CRM_DOCS WHERE CUSTOMER_ID=" + MF.customerId + " AND DOC_TYPE='FILE' ORDER BY DATA_DOC DESC";
				cmd.CommandText = q;
				IDataReader reader = cmd.ExecuteReader();
				while ( reader.Read() ) {
					fcnt++;
					// citesc campurile
					int cid = 0;
					if ( !reader.IsDBNull( 0 ) ) cid = reader.GetInt32( 0 );
					// The first row read becomes the selection only when nothing is selected.
					if ( selectedFileId==0 ) selectedFileId = cid;
					string docName = "";
					if ( !reader.IsDBNull( 1 ) ) docName = reader.GetString( 1 );
					string driveId = "";
					if ( !reader.IsDBNull( 2 ) ) driveId = reader.GetString( 2 );
					DateTime dataDoc = DateTime.Now;
					if ( !reader.IsDBNull( 3 ) ) dataDoc = reader.GetDateTime( 3 );
					String ext = "pdf";
					// The extension is simply the last three characters, with no dot check.
					// "a.pdf" gives "pdf", "report.docx" gives "ocx", and names of three
					// characters or fewer keep "pdf".
					if ( docName.Length>3 ) ext = docName.Substring( docName.Length-3 );
					// genereaza componente GUI
					Label lblData = new Label();
					lblData.AutoSize = true;
					lblData.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					lblData.Location = new System.Drawing.Point(578, 15);
					// Every control name ends with the row ID; FileClick reads the ID back from
					// the name label.
					lblData.Name = "lblData_" + cid;
					lblData.Size = new System.Drawing.Size(90, 21);
					lblData.TabIndex = 6;
					lblData.Text = dataDoc.ToString( MF.vfu.clientdateformat );
					Label lblName = new Label();
					lblName.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					lblName.Location = new System.Drawing.Point(46, 10);
					lblName.Name = "lblFileName_" + cid;
					lblName.Size = new System.Drawing.Size(524, 30);
					lblName.TabIndex = 4;
					lblName.Text = docName;
					lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					lblName.Cursor = Cursors.Hand;
					lblName.MouseEnter += new System.EventHandler( this.lblFileName_MouseEnter );
					lblName.MouseLeave += new System.EventHandler( this.lblFileName_MouseLeave );
					lblName.Click += new EventHandler( this.FileClick );
					Panel pnFileLine = new Panel();
					pnFileLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
					pnFileLine.Location = new System.Drawing.Point(0, 46);
					pnFileLine.Name = "panelLine_" + cid;
					pnFileLine.Size = new System.Drawing.Size(678, 1);
					pnFileLine.TabIndex = 3;
					// Starts from the built-in icon and replaces it with the system icon for the
					// extension. A thrown lookup or a null result keeps or restores the built-in
					// icon.
					Image img = Properties.Resources.ico_new_32_b;
					try {
						img = WinIcon.IconFromExtension("." + ext, WinIcon.SystemIconSize.Large).ToBitmap();
					} catch(Exception e1 ) { MF.mylog.LogMessage( "Drive:loadfiles icon exc(" + ext + "): " + e1.ToString() ); }
					if ( img==null ) {
						 img = Properties.Resources.ico_new_32_b;
					}
					PictureBox pbIco = new PictureBox();
					pbIco.BackColor = Color.Transparent;
					pbIco.BorderStyle = System.Windows.Forms.BorderStyle.None;
					pbIco.Location = new System.Drawing.Point(8, 9);
					pbIco.Image = img;
					pbIco.Name = "pbIco_" + cid;
					pbIco.Size = new System.Drawing.Size(32, 32);
					pbIco.TabIndex = 2;
					pbIco.TabStop = false;
					// The row panel layout matches the hidden designer sample panelFileT, and its
					// "panelFile_" name is what the cleanup loop removes on the next reload.
					Panel panel = new Panel();
					panel.Controls.Add( lblData );
					panel.Controls.Add( pbIco );
					panel.Controls.Add( lblName );
					panel.Controls.Add( pnFileLine );
					panel.Location = new System.Drawing.Point( 0, ypos );
					panel.Name = "panelFile_"+cid;
					panel.Size = new System.Drawing.Size(678, 54);
					panel.TabIndex = 7;
					panel_docs.Controls.Add( panel );
					ypos += panel.Height;
				}
				reader.Close(); reader.Dispose(); cmd.Dispose();
				// With no documents the alert is shown; LoadFileDetail still runs, and an ID with
				// no row leaves the fields empty.
				if ( fcnt==0 ) {
					lbl_alert_nofile.Visible = true;
					lbl_filenameR.Text = "<< Alege un fișier!";
				}
				LoadFileDetail();
			} catch ( Exception e ) { MF.mylog.LogMessage( "Drive:loadfiles: " + e.ToString() ); }
		}

		private void CrmCustomerHistoryFiles_Load(object sender, EventArgs e) {
		}
		/// <summary>
		/// Skips the 12 characters of "lblFileName_" in the label name, so "lblFileName_57" selects
		/// ID 57. A name that does not parse sets the ID to 0.
		/// </summary>
		private void FileClick( object sender , EventArgs e ) {
			try {
				Int32.TryParse( ((Label)sender).Name.Substring( 12 ), out selectedFileId );
				LoadFileDetail();
			} catch ( Exception exc ) { MF.mylog.LogMessage( "Drive:FileClick: " + exc.ToString() ); }
		}
		private void lblFileName_MouseEnter( object sender , EventArgs e ) {
			((Label)sender).ForeColor = MF.vfu.Color_DboVerdeDeschis;
		}
		private void lblFileName_MouseLeave( object sender , EventArgs e ) {
			((Label)sender).ForeColor = Color.White;
		}

		private void lbl_cancel_select_Click(object sender, EventArgs e) {
			panelFileDrag.Visible = false;
		}

		/// <summary>
		/// Takes the dropped paths in the FileDrop format and passes them to the upload.
		/// </summary>
		private void panelFileDrag_DragDrop(object sender, DragEventArgs e) {
			try {
				string[] fileList = (string[])e.Data.GetData( DataFormats.FileDrop , false );
				UploadFiles2Drive( fileList );
			} catch ( Exception exc ) { MF.mylog.LogMessage( "Drive:panelFileDrag_DragDrop: " + exc.ToString() ); }
		}
		/// <summary>
		/// Uploads each path in order into clientFolderId, then hides the panel and reloads with
		/// the selection cleared. If one upload throws, the remaining paths are skipped and no
		/// reload happens.
		/// </summary>
		private void UploadFiles2Drive( String[] fileList ) {
			try {
				for ( int i = 0; i<fileList.Length; i++ ) {
					gd.UploadFile( fileList[i], clientFolderId, MF.customerId, MF.numeClient );
				}
				panelFileDrag.BackColor = MF.vfu.Color_DboGriDeschis;
				panelFileDrag.Visible = false;
				selectedFileId = 0;
				loadFiles();
			} catch ( Exception exc ) { MF.mylog.LogMessage( "Drive:UploarFiles2Drive: " + exc.ToString() ); }
		}

		/// <summary>
		/// Highlights the panel and accepts only file drops as Copy; any other data gets None, so
		/// DragDrop is not raised for it.
		/// </summary>
		private void panelFileDrag_DragEnter(object sender, DragEventArgs e) {
			panelFileDrag.BackColor = MF.vfu.Color_DboVerdeDeschis;
			if ( e.Data.GetDataPresent( DataFormats.FileDrop ) ) {
				e.Effect = DragDropEffects.Copy;
				return;
			}
			e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Restores the panel colour when the drag leaves without dropping.
		/// </summary>
		private void panelFileDrag_DragLeave_1( object sender , EventArgs e ) {
			panelFileDrag.BackColor = MF.vfu.Color_DboGriDeschis;
		}

		private void lbl_selectfile_Click( object sender , EventArgs e ) {
			try {
				// On cancel an empty list is passed, so nothing uploads and the list is just
				// reloaded.
				bool picked = openFileDialog_upl.ShowDialog()==System.Windows.Forms.DialogResult.OK;
				UploadFiles2Drive( picked ? openFileDialog_upl.FileNames : new String[0] );
			} catch ( Exception exc ) { MF.mylog.LogMessage( "Drive:lbl_selectfile_Click: " + exc.ToString() ); }
		}
		/// <summary>
		/// Reads the note, name and drive id of the selected row into the detail pane. A missing
		/// row or NULL columns leave those fields as empty strings.
		/// </summary>
		private void LoadFileDetail() {
			try {
				fileLoading = true;
				string files_obs = "";
				string lbl_filename = "";
				string lbl_drivefileid = "";

				FbCommand cmd = MF.vfdbcon.CreateCommand();
				cmd.CommandText = "SELECT OBS,DOCNAME,DRIVE_ID FROM CRM_DOCS WHERE ID=" + selectedFileId;
				IDataReader reader = cmd.ExecuteReader();
				if ( reader.Read() ) {
					if ( !reader.IsDBNull( 0 ) ) files_obs = reader.GetString( 0 );
					if ( !reader.IsDBNull( 1 ) ) lbl_filename = reader.GetString( 1 );
					if ( !reader.IsDBNull( 2 ) ) lbl_drivefileid = reader.GetString( 2 );
				}
				reader.Close(); reader.Dispose(); cmd.Dispose();

				lbl_filenameR.Text = lbl_filename;
				lbl_driveFileId.Text = lbl_drivefileid;
				// The baseline length is taken after the placeholder substitution, so it matches
				// what the box actually shows.
				if ( files_obs.Length==0 ) files_obs = obsZero;
				box_fileDet.Text = files_obs;
				selectedFileObsCnt = files_obs.Length;
				fileLoading = false;
			} catch ( Exception e ) { MF.mylog.LogMessage( "Drive:LoadFileDetail: " + e.ToString() ); }
		}
		/// <summary>
		/// Saves only when a document is selected. Single quotes become backticks because the note
		/// is placed between single quotes in the statement. The green colour marks the note as
		/// saved.
		/// </summary>
		private void btn_save_filenote_Click( object sender , EventArgs e ) {
			try {
				if ( selectedFileId>0 ) {
					string fileMemo = box_fileDet.Text;
					fileMemo = fileMemo.Replace( "'", "`" );

					IDbCommand cmd = MF.vfdbcon.CreateCommand();
					cmd.CommandText = "UPDATE CRM_DOCS SET OBS='" + fileMemo + "' WHERE ID=" + selectedFileId;
					cmd.ExecuteNonQuery();
					cmd.Dispose();
					btn_save_filenote.BackColor = MF.vfu.Color_DboVerdeDeschis;
				}
			} catch ( Exception exc ) { MF.mylog.LogMessage( "Drive:btn_save_filenote_Click: " + exc.ToString() ); }
		}
		private void box_fileDet_TextChanged( object sender , EventArgs e ) {
			// Flags unsaved changes only for user edits that change the length relative to the
			// loaded note.
			if ( !fileLoading && box_fileDet.Text.Length!=selectedFileObsCnt ) btn_save_filenote.BackColor = MF.vfu.Color_DboPortocaliu;
		}
		private void box_fileDet_Enter( object sender , EventArgs e ) {
			// When the box still shows the placeholder, selecting it all lets the first keystroke
			// replace it.
			if ( box_fileDet.Text==obsZero ) box_fileDet.SelectAll();
		}
		/// <summary>
		/// Reads the drive id and name fresh from CRM_DOCS for the selected ID and passes them to
		/// DownloadFile. A missing row passes empty strings.
		/// </summary>
		private void btn_cloud_dowwnlod_Click( object sender , EventArgs e ) {
			try {
				string driveFileId = "";
				string docName = "";
				FbCommand cmd = MF.vfdbcon.CreateCommand();
				string sq = "SELECT DRIVE_ID,DOCNAME FROM CRM_DOCS WHERE ID=" + selectedFileId;
				cmd.CommandText = sq;
				IDataReader reader = cmd.ExecuteReader();
				if ( reader.Read() ) {
					if ( !reader.IsDBNull( 0 ) ) driveFileId = reader.GetString( 0 );
					if ( !reader.IsDBNull( 1 ) ) docName = reader.GetString( 1 );
				}
				reader.Close(); reader.Dispose(); cmd.Dispose();
				gd.DownloadFile( driveFileId, docName , true);
			} catch ( Exception exc ) { MF.mylog.LogMessage( "Drive:btn_cloud_dowwnlod_Click: " + exc.ToString() ); }
		}

		/// <summary>
		/// Asks for confirmation using the stored name, deletes the remote file first and then the
		/// CRM_DOCS row. If DeleteFile throws, the row stays and the list is not reloaded.
		/// </summary>
		private void btn_cloud_delfile_Click( object sender , EventArgs e ) {
			try {
				string driveFileId = "";
				string docName = "";
				FbCommand cmd = MF.vfdbcon.CreateCommand();
				string sq = "SELECT DRIVE_ID,DOCNAME FROM CRM_DOCS WHERE ID=" + selectedFileId;
				cmd.CommandText = sq;
				IDataReader reader = cmd.ExecuteReader();
				if ( reader.Read() ) {
					if ( !reader.IsDBNull( 0 ) ) driveFileId = reader.GetString( 0 );
					if ( !reader.IsDBNull( 1 ) ) docName = reader.GetString( 1 );
				}
				reader.Close(); reader.Dispose(); cmd.Dispose();
				if ( MessageBox.Show( "Sterg fisierul " + docName + "?" , "Confirmare",MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == System.Windows.Forms.DialogResult.Yes ) {
					gd.DeleteFile( driveFileId );
					FbCommand cmdDel = MF.vfdbcon.CreateCommand();
					sq = "DELETE FROM CRM_DOCS WHERE ID=" + selectedFileId;
					cmdDel.CommandText = sq;
					cmdDel.ExecuteNonQuery();
					cmdDel.Dispose();
					selectedFileId = 0;
					loadFiles();
				}
			} catch ( Exception exc ) { MF.mylog.LogMessage( "Drive:btn_cloud_dowwnlod_Click: " + exc.ToString() ); }
		}

		/// <summary>
		/// Resolves the chosen template name to its ID and template file name; without a match they
		/// stay -1 and "N/A". The file must exist under root_path/DocumentTemplates before
		/// ContractGenerator is shown modally for this customer. Generator errors go to a message
		/// box and other errors to the log.
		/// </summary>
		private void btn_docx_add_Click( object sender , EventArgs e ) {
			try {
				string contractType = combo_doctype.SelectedItem.ToString();
				int tpl_id = -1;
				string tpl_template = "N/A";

				FbCommand cmd = MF.vfdbcon.CreateCommand();
				string sq = "SELECT ID,TEMPLATE FROM DOCS_TIP WHERE NUME=@nume";
				cmd.CommandText = sq;
				AddParam( cmd, "@nume", contractType );
				IDataReader reader = cmd.ExecuteReader();
				if ( reader.Read() ) {
					if ( !reader.IsDBNull( 0 ) ) tpl_id = reader.GetInt32( 0 );
					if ( !reader.IsDBNull( 1 ) ) tpl_template = reader.GetString( 1 );
				}
				reader.Close(); reader.Dispose(); cmd.Dispose();
				if ( File.Exists( MF.vfu.root_path+"/DocumentTemplates/" + tpl_template ) ) {
					try {
						ContractGenerator CG = new ContractGenerator( MF.vfdbcon , MF.vfu );
						CG.tpl_id = tpl_id;
						CG.tpl_template = tpl_template;
						CG.tpl_name = contractType;
						CG.cust_id = MF.customerId;
						CG.ShowDialog();
						CG.Dispose();
					} catch ( Exception exc ) { MessageBox.Show( "Eroare generare document! " + exc.ToString() , "Eroare" , MessageBoxButtons.OK , MessageBoxIcon.Error ); }
				} else MessageBox.Show( "Nu am gasit template-ul " + tpl_template , "Eroare" , MessageBoxButtons.OK , MessageBoxIcon.Warning );
			} catch ( Exception exc ) { MF.mylog.LogMessage( "Drive:btn_docx_add_Click: " + exc.ToString() ); }
		}

		/// <summary>
		/// Disposes the designer container, which owns the tooltip, before the base form cleanup.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the fixed layout. panelFileT is a hidden sample row whose sizes and positions
		/// loadFiles repeats for each document, and panelFileDrag sits hidden inside panel_docs
		/// until btn_add is clicked.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.panel_docs = new System.Windows.Forms.Panel();
			this.lbl_alert_nofile = new System.Windows.Forms.Label();
			this.panelFileDrag = new System.Windows.Forms.Panel();
			this.lbl_cancel_select = new System.Windows.Forms.Label();
			this.lbl_selectfile = new System.Windows.Forms.Label();
			this.panelFileT = new System.Windows.Forms.Panel();
			this.lbl_dataT = new System.Windows.Forms.Label();
			this.pb_icoT = new System.Windows.Forms.PictureBox();
			this.lblFileNameT = new System.Windows.Forms.Label();
			this.panel_lineT = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.lbl_filenameR = new System.Windows.Forms.Label();
			this.openFileDialog_upl = new System.Windows.Forms.OpenFileDialog();
			this.box_fileDet = new System.Windows.Forms.TextBox();
			this.btn_cloud_delfile = new System.Windows.Forms.Button();
			this.btn_cloud_dowwnlod = new System.Windows.Forms.Button();
			this.btn_save_filenote = new System.Windows.Forms.Button();
			this.btn_add = new System.Windows.Forms.Button();
			this.lbl_drive_folder = new System.Windows.Forms.Label();
			this.lbl_driveFileId = new System.Windows.Forms.Label();
			this.toolTipMy = new System.Windows.Forms.ToolTip( this.components );
			this.label5 = new System.Windows.Forms.Label();
			this.btn_docx_add = new System.Windows.Forms.Button();
			this.combo_doctype = new System.Windows.Forms.ComboBox();
			this.panel_docs.SuspendLayout();
			this.panelFileDrag.SuspendLayout();
			this.panelFileT.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_icoT)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 21);
			this.label1.TabIndex = 3;
			this.label1.Text = "Documente atașate";
			// 
			// panel_docs
			// 
			this.panel_docs.AutoScroll = true;
			this.panel_docs.Controls.Add(this.lbl_alert_nofile);
			this.panel_docs.Controls.Add(this.panelFileDrag);
			this.panel_docs.Controls.Add(this.panelFileT);
			this.panel_docs.Location = new System.Drawing.Point(3, 64);
			this.panel_docs.Name = "panel_docs";
			this.panel_docs.Size = new System.Drawing.Size(705, 385);
			this.panel_docs.TabIndex = 4;
			// 
			// lbl_alert_nofile
			// 
			this.lbl_alert_nofile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lbl_alert_nofile.AutoSize = true;
			this.lbl_alert_nofile.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
			this.lbl_alert_nofile.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_alert_nofile.Location = new System.Drawing.Point(191, 345);
			this.lbl_alert_nofile.Name = "lbl_alert_nofile";
			this.lbl_alert_nofile.Size = new System.Drawing.Size(289, 21);
			this.lbl_alert_nofile.TabIndex = 9;
			this.lbl_alert_nofile.Text = "Acest client nu are nici un fisier atasat!";
			this.lbl_alert_nofile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl_alert_nofile.Visible = false;
			// 
			// panelFileDrag
			// 
			this.panelFileDrag.AllowDrop = true;
			this.panelFileDrag.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
			this.panelFileDrag.Controls.Add(this.lbl_cancel_select);
			this.panelFileDrag.Controls.Add(this.lbl_selectfile);
			this.panelFileDrag.Location = new System.Drawing.Point(23, 118);
			this.panelFileDrag.Name = "panelFileDrag";
			this.panelFileDrag.Size = new System.Drawing.Size(652, 144);
			this.panelFileDrag.TabIndex = 8;
			this.panelFileDrag.Visible = false;
			this.panelFileDrag.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelFileDrag_DragDrop);
			this.panelFileDrag.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelFileDrag_DragEnter);
			this.panelFileDrag.DragLeave += new System.EventHandler(this.panelFileDrag_DragLeave_1);
			// 
			// lbl_cancel_select
			// 
			this.lbl_cancel_select.AutoSize = true;
			this.lbl_cancel_select.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbl_cancel_select.Location = new System.Drawing.Point(578, 128);
			this.lbl_cancel_select.Name = "lbl_cancel_select";
			this.lbl_cancel_select.Size = new System.Drawing.Size(69, 13);
			this.lbl_cancel_select.TabIndex = 1;
			this.lbl_cancel_select.Text = "Esc-Renunță";
			this.lbl_cancel_select.Click += new System.EventHandler(this.lbl_cancel_select_Click);
			// 
			// lbl_selectfile
			// 
			this.lbl_selectfile.AutoSize = true;
			this.lbl_selectfile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbl_selectfile.Location = new System.Drawing.Point(186, 71);
			this.lbl_selectfile.Name = "lbl_selectfile";
			this.lbl_selectfile.Size = new System.Drawing.Size(271, 13);
			this.lbl_selectfile.TabIndex = 0;
			this.lbl_selectfile.Text = "Trageți aici fișierele sau dați click aici pentru a le selecta";
			this.lbl_selectfile.Click += new System.EventHandler(this.lbl_selectfile_Click);
			// 
			// panelFileT
			// 
			this.panelFileT.Controls.Add(this.lbl_dataT);
			this.panelFileT.Controls.Add(this.pb_icoT);
			this.panelFileT.Controls.Add(this.lblFileNameT);
			this.panelFileT.Controls.Add(this.panel_lineT);
			this.panelFileT.Location = new System.Drawing.Point(7, 4);
			this.panelFileT.Name = "panelFileT";
			this.panelFileT.Size = new System.Drawing.Size(678, 54);
			this.panelFileT.TabIndex = 7;
			this.panelFileT.Visible = false;
			// 
			// lbl_dataT
			// 
			this.lbl_dataT.AutoSize = true;
			this.lbl_dataT.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_dataT.Location = new System.Drawing.Point(578, 15);
			this.lbl_dataT.Name = "lbl_dataT";
			this.lbl_dataT.Size = new System.Drawing.Size(90, 21);
			this.lbl_dataT.TabIndex = 6;
			this.lbl_dataT.Text = "12.12.2020";
			// 
			// pb_icoT
			// 
			this.pb_icoT.BackColor = System.Drawing.Color.White;
			this.pb_icoT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb_icoT.Image = global::MellaLix.Properties.Resources.ico_new_32_b;
			this.pb_icoT.Location = new System.Drawing.Point(8, 9);
			this.pb_icoT.Name = "pb_icoT";
			this.pb_icoT.Size = new System.Drawing.Size(32, 32);
			this.pb_icoT.TabIndex = 2;
			this.pb_icoT.TabStop = false;
			// 
			// lblFileNameT
			// 
			this.lblFileNameT.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblFileNameT.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFileNameT.Location = new System.Drawing.Point(46, 10);
			this.lblFileNameT.Name = "lblFileNameT";
			this.lblFileNameT.Size = new System.Drawing.Size(524, 30);
			this.lblFileNameT.TabIndex = 4;
			this.lblFileNameT.Text = "Contract semnat si stampilat.pdf";
			this.lblFileNameT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel_lineT
			// 
			this.panel_lineT.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
			this.panel_lineT.Location = new System.Drawing.Point(0, 46);
			this.panel_lineT.Name = "panel_lineT";
			this.panel_lineT.Size = new System.Drawing.Size(678, 1);
			this.panel_lineT.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(11, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 18);
			this.label2.TabIndex = 4;
			this.label2.Text = "Denumire";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(589, 38);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(92, 18);
			this.label4.TabIndex = 6;
			this.label4.Text = "Data adăugare";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
			this.panel2.Location = new System.Drawing.Point(7, 59);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(704, 1);
			this.panel2.TabIndex = 7;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(717, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 18);
			this.label3.TabIndex = 5;
			this.label3.Text = "Descriere";
			// 
			// lbl_filenameR
			// 
			this.lbl_filenameR.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_filenameR.Location = new System.Drawing.Point(717, 62);
			this.lbl_filenameR.Name = "lbl_filenameR";
			this.lbl_filenameR.Size = new System.Drawing.Size(258, 42);
			this.lbl_filenameR.TabIndex = 8;
			this.lbl_filenameR.Text = " << Alege un fișier!";
			// 
			// openFileDialog_upl
			// 
			this.openFileDialog_upl.Multiselect = true;
			// 
			// box_fileDet
			// 
			this.box_fileDet.BackColor = System.Drawing.Color.FromArgb(85, 88, 103);
			this.box_fileDet.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.box_fileDet.ForeColor = System.Drawing.Color.White;
			this.box_fileDet.Location = new System.Drawing.Point(716, 126);
			this.box_fileDet.MaxLength = 2000;
			this.box_fileDet.Multiline = true;
			this.box_fileDet.Name = "box_fileDet";
			this.box_fileDet.Size = new System.Drawing.Size(258, 145);
			this.box_fileDet.TabIndex = 9;
			this.box_fileDet.TextChanged += new System.EventHandler(this.box_fileDet_TextChanged);
			this.box_fileDet.Enter += new System.EventHandler(this.box_fileDet_Enter);
			// 
			// btn_cloud_delfile
			// 
			this.btn_cloud_delfile.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
			this.btn_cloud_delfile.BackgroundImage = global::MellaLix.Properties.Resources.ico_delete_cloud_32w;
			this.btn_cloud_delfile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_cloud_delfile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_cloud_delfile.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
			this.btn_cloud_delfile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_cloud_delfile.Location = new System.Drawing.Point(880, 315);
			this.btn_cloud_delfile.Name = "btn_cloud_delfile";
			this.btn_cloud_delfile.Size = new System.Drawing.Size(45, 45);
			this.btn_cloud_delfile.TabIndex = 12;
			this.toolTipMy.SetToolTip(this.btn_cloud_delfile, "Sterge acest fisier in drive");
			this.btn_cloud_delfile.UseVisualStyleBackColor = false;
			this.btn_cloud_delfile.Click += new System.EventHandler(this.btn_cloud_delfile_Click);
			// 
			// btn_cloud_dowwnlod
			// 
			this.btn_cloud_dowwnlod.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
			this.btn_cloud_dowwnlod.BackgroundImage = global::MellaLix.Properties.Resources.ico_cloud_32w;
			this.btn_cloud_dowwnlod.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_cloud_dowwnlod.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_cloud_dowwnlod.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
			this.btn_cloud_dowwnlod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_cloud_dowwnlod.Location = new System.Drawing.Point(830, 315);
			this.btn_cloud_dowwnlod.Name = "btn_cloud_dowwnlod";
			this.btn_cloud_dowwnlod.Size = new System.Drawing.Size(45, 45);
			this.btn_cloud_dowwnlod.TabIndex = 11;
			this.toolTipMy.SetToolTip(this.btn_cloud_dowwnlod, "Descarca acest fisier din drive");
			this.btn_cloud_dowwnlod.UseVisualStyleBackColor = false;
			this.btn_cloud_dowwnlod.Click += new System.EventHandler(this.btn_cloud_dowwnlod_Click);
			// 
			// btn_save_filenote
			// 
			this.btn_save_filenote.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
			this.btn_save_filenote.BackgroundImage = global::MellaLix.Properties.Resources.ico_save_32_w;
			this.btn_save_filenote.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_save_filenote.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_save_filenote.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
			this.btn_save_filenote.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_save_filenote.Location = new System.Drawing.Point(943, 277);
			this.btn_save_filenote.Name = "btn_save_filenote";
			this.btn_save_filenote.Size = new System.Drawing.Size(32, 32);
			this.btn_save_filenote.TabIndex = 10;
			this.toolTipMy.SetToolTip(this.btn_save_filenote, "Salveaza nota");
			this.btn_save_filenote.UseVisualStyleBackColor = false;
			this.btn_save_filenote.Click += new System.EventHandler(this.btn_save_filenote_Click);
			// 
			// btn_add
			// 
			this.btn_add.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
			this.btn_add.BackgroundImage = global::MellaLix.Properties.Resources.ico_plus_w;
			this.btn_add.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_add.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_add.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
			this.btn_add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_add.Location = new System.Drawing.Point(929, 315);
			this.btn_add.Name = "btn_add";
			this.btn_add.Size = new System.Drawing.Size(45, 45);
			this.btn_add.TabIndex = 1;
			this.btn_add.UseVisualStyleBackColor = false;
			this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
			// 
			// lbl_drive_folder
			// 
			this.lbl_drive_folder.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_drive_folder.ForeColor = System.Drawing.Color.FromArgb(85, 88, 103);
			this.lbl_drive_folder.Location = new System.Drawing.Point(643, 11);
			this.lbl_drive_folder.Name = "lbl_drive_folder";
			this.lbl_drive_folder.Size = new System.Drawing.Size(332, 21);
			this.lbl_drive_folder.TabIndex = 13;
			this.lbl_drive_folder.Text = "G.Drive Id:";
			this.lbl_drive_folder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl_driveFileId
			// 
			this.lbl_driveFileId.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_driveFileId.ForeColor = System.Drawing.Color.FromArgb(85, 88, 103);
			this.lbl_driveFileId.Location = new System.Drawing.Point(716, 274);
			this.lbl_driveFileId.Name = "lbl_driveFileId";
			this.lbl_driveFileId.Size = new System.Drawing.Size(221, 21);
			this.lbl_driveFileId.TabIndex = 14;
			this.lbl_driveFileId.Text = ".";
			this.lbl_driveFileId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(718, 371);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(250, 18);
			this.label5.TabIndex = 15;
			this.label5.Text = "Generare documente pe baza de template";
			// 
			// btn_docx_add
			// 
			this.btn_docx_add.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
			this.btn_docx_add.BackgroundImage = global::MellaLix.Properties.Resources.ico_plus_w;
			this.btn_docx_add.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_docx_add.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_docx_add.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
			this.btn_docx_add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_docx_add.Location = new System.Drawing.Point(930, 397);
			this.btn_docx_add.Name = "btn_docx_add";
			this.btn_docx_add.Size = new System.Drawing.Size(45, 45);
			this.btn_docx_add.TabIndex = 16;
			this.btn_docx_add.UseVisualStyleBackColor = false;
			this.btn_docx_add.Click += new System.EventHandler(this.btn_docx_add_Click);
			// 
			// combo_doctype
			// 
			this.combo_doctype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_doctype.FormattingEnabled = true;
			this.combo_doctype.Location = new System.Drawing.Point(721, 418);
			this.combo_doctype.Name = "combo_doctype";
			this.combo_doctype.Size = new System.Drawing.Size(203, 21);
			this.combo_doctype.TabIndex = 17;
			// 
			// CrmCustomerHistoryFiles
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
			this.ClientSize = new System.Drawing.Size(979, 454);
			this.Controls.Add(this.combo_doctype);
			this.Controls.Add(this.btn_docx_add);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lbl_driveFileId);
			this.Controls.Add(this.lbl_drive_folder);
			this.Controls.Add(this.btn_cloud_delfile);
			this.Controls.Add(this.btn_cloud_dowwnlod);
			this.Controls.Add(this.btn_save_filenote);
			this.Controls.Add(this.box_fileDet);
			this.Controls.Add(this.lbl_filenameR);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.panel_docs);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btn_add);
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "CrmCustomerHistoryFiles";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "CrmCustomerHistoryFiles";
			this.Load += new System.EventHandler(this.CrmCustomerHistoryFiles_Load);
			this.panel_docs.ResumeLayout(false);
			this.panel_docs.PerformLayout();
			this.panelFileDrag.ResumeLayout(false);
			this.panelFileDrag.PerformLayout();
			this.panelFileT.ResumeLayout(false);
			this.panelFileT.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_icoT)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
