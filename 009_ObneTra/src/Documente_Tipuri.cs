/*
 * Maintains document types in DOCS_TIP, each a name plus a template file copied into a
 * DocumentTemplates folder under vfu.root_path, and for a chosen type its keyword rows in
 * DOCS_DETAIL. The constructor fills the types grid. A click on a saved type row sets
 * selectedDocId and loads that type's keywords into the second grid. Buttons inside a type row
 * pick and copy a template, delete the type, or open its file. Both save buttons walk their grid
 * row by row: a row with no ID is inserted under max(ID)+1, a row with an ID and text is updated,
 * and a row with an ID but blank text is deleted.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;

namespace ObneTra
{
	public class Documente_Tipuri : Form
	{
		private FbConnection vfdbcon;
		private vflog mylog;
		/// <summary>
		/// Provides root_path, the base of the template folder, and SetTableStyle, which styles
		/// both grids.
		/// </summary>
		private VFUtils vfu;
		private IContainer components;
		private DataGridView dataGridView_list;
		private Button btn_salvare;
		private Button btn_inchide;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private OpenFileDialog openFileDialog_my;
        private DataGridViewTextBoxColumn IdColumn;
        private DataGridViewTextBoxColumn NumeColumn;
        private DataGridViewTextBoxColumn TemplateColumn;
        private DataGridViewButtonColumn ShowColumn;
        private DataGridViewButtonColumn BrowseColumn;
        private DataGridViewButtonColumn DelColumn;
        private DataGridView dataGridView_words;
        private Button btn_save_words;
        private Label lbl_docsel;
        private DataGridViewTextBoxColumn WIdColumn;
        private DataGridViewTextBoxColumn WCuvantColumn;
        private DataGridViewTextBoxColumn WDescriereColumn;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        /// <summary>
        /// ID of the type whose keywords are shown; stays -1 until a saved row with an ID above
        /// zero is clicked, and new keywords are only inserted once it is positive.
        /// </summary>
        private int selectedDocId = -1;
		/// <summary>
		/// InitializeComponent must run first because the styling and LoadValues need the grids.
		/// The template folder is created up front so a later File.Copy has a target.
		/// </summary>
		public Documente_Tipuri(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
		{
			this.InitializeComponent();
			this.vfdbcon = vfdbcon;
			this.vfu = vfu;
			this.mylog = new vflog();
			this.vfu.SetTableStyle(this.dataGridView_list, "Tbl_Gri");
            this.vfu.SetTableStyle(this.dataGridView_words, "Tbl_Gri");
			if (!System.IO.Directory.Exists(vfu.root_path + "/DocumentTemplates"))
			{
				System.IO.Directory.CreateDirectory(vfu.root_path + "/DocumentTemplates");
			}
			this.LoadValues();
		}

		private void btn_inchide_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private static void AddParameter(IDbCommand command, string name, object value)
		{
			IDbDataParameter parameter = command.CreateParameter();
			parameter.ParameterName = name;
			parameter.Value = value;
			command.Parameters.Add(parameter);
		}

		/// <summary>
		/// Rebuilds the types grid from DOCS_TIP sorted by name. A NULL ID becomes -1 and NULL text
		/// becomes "N/A". Every row also gets the captions of its three button cells. Any failure
		/// is only logged, which can leave the grid partly filled.
		/// </summary>
		private void LoadValues()
		{
            try
			{
				// Clearing first keeps rowIndex in step with the row just added by
				// Rows.Add().
				this.dataGridView_list.Rows.Clear();
				IDbCommand dbCommand = this.vfdbcon.CreateCommand();
				dbCommand.CommandText = "SELECT ID,NUME,TEMPLATE FROM DOCS_TIP ORDER BY NUME";
				IDataReader dataReader = dbCommand.ExecuteReader();
				int rowIndex = 0;
				while (dataReader.Read())
                {
					int id = -1;
					if (!dataReader.IsDBNull(0))
					{
						id = dataReader.GetInt32(0);
					}
					string nume = "N/A";
					if (!dataReader.IsDBNull(1))
					{
						nume = dataReader.GetString(1);
					}
					string template = "N/A";
					if (!dataReader.IsDBNull(2))
					{
						template = dataReader.GetString(2);
					}
					this.dataGridView_list.Rows.Add();
					this.dataGridView_list.Rows[rowIndex].Cells["IdColumn"].Value = id;
					this.dataGridView_list.Rows[rowIndex].Cells["NumeColumn"].Value = nume;
					this.dataGridView_list.Rows[rowIndex].Cells["TemplateColumn"].Value = template;
					this.dataGridView_list.Rows[rowIndex].Cells["ShowColumn"].Value = "Vezi";
					this.dataGridView_list.Rows[rowIndex].Cells["BrowseColumn"].Value = "Alege";
					this.dataGridView_list.Rows[rowIndex].Cells["DelColumn"].Value = "Sterge";
					rowIndex++;
				}
				dataReader.Close();
				dataReader.Dispose();
				dbCommand.Dispose();
			}
			catch (Exception ex)
			{
				this.mylog.LogMessage("Documente_Tipuri:Load:" + ex.ToString());
			}
		}

		/// <summary>
		/// Rebuilds the keyword grid for selectedDocId. NAME is shown in the description column and
		/// TVALUE in the keyword column, the same mapping btn_save_words_Click writes back. NULL
		/// values become -1 or "N/A".
		/// </summary>
		private void LoadWords()
		{
            try
			{
				this.dataGridView_words.Rows.Clear();
				IDbCommand dbCommand = this.vfdbcon.CreateCommand();
				// selectedDocId is an int, so the text joined into the query is only a number.
				dbCommand.CommandText = "SELECT ID,NAME,TVALUE FROM DOCS_DETAIL WHERE DOC_ID=" + this.selectedDocId + " ORDER BY NAME";
				IDataReader dataReader = dbCommand.ExecuteReader();
				int rowIndex = 0;
				while (dataReader.Read())
				{
					int id = -1;
					if (!dataReader.IsDBNull(0))
					{
						id = dataReader.GetInt32(0);
					}
					string descriere = "N/A";
					if (!dataReader.IsDBNull(1))
					{
						descriere = dataReader.GetString(1);
					}
					string cuvant = "N/A";
					if (!dataReader.IsDBNull(2))
					{
						cuvant = dataReader.GetString(2);
					}
					this.dataGridView_words.Rows.Add();
					this.dataGridView_words.Rows[rowIndex].Cells["WIdColumn"].Value = id;
					this.dataGridView_words.Rows[rowIndex].Cells["WCuvantColumn"].Value = cuvant;
					this.dataGridView_words.Rows[rowIndex].Cells["WDescriereColumn"].Value = descriere;
					rowIndex++;
				}
				dataReader.Close();
				dataReader.Dispose();
				dbCommand.Dispose();
			}
			catch (Exception ex)
			{
				this.mylog.LogMessage("Documente_Tipuri:LoadWords:" + ex.ToString());
			}
		}

		/// <summary>
		/// Writes every type row back to DOCS_TIP without a transaction, so rows handled before an
		/// exception stay written. The form closes only if all rows succeed; otherwise the error is
		/// logged and shown.
		/// </summary>
		private void btn_salvare_Click(object sender, EventArgs e)
		{
            try
			{
				// Rows.Count also counts the grid's empty new-row line. Its cells are null, so it
				// gets id -1 and a blank name, and no branch writes it.
				for (int i = 0; i < this.dataGridView_list.Rows.Count; i++)
				{
					int id = -1;
					if (this.dataGridView_list.Rows[i].Cells["IdColumn"].Value != null)
					{
						id = int.Parse(this.dataGridView_list.Rows[i].Cells["IdColumn"].Value.ToString());
					}
					string nume = "";
					if (this.dataGridView_list.Rows[i].Cells["NumeColumn"].Value != null)
					{
						nume = this.dataGridView_list.Rows[i].Cells["NumeColumn"].Value.ToString();
					}
					// Name and template are cut to their first 240 characters before they reach
					// SQL.
					if (nume.Length > 240)
					{
						nume = nume.Substring(0, 240);
					}
					string template = "";
					if (this.dataGridView_list.Rows[i].Cells["TemplateColumn"].Value != null)
					{
						template = this.dataGridView_list.Rows[i].Cells["TemplateColumn"].Value.ToString();
					}
					if (template.Length > 240)
					{
						template = template.Substring(0, 240);
					}
					// SRC is always written as an empty string on insert and on update.
					string src = "";
					if (id == -1)
					{
						if (nume.Trim().Length > 0)
						{
							IDbCommand dbCommand = this.vfdbcon.CreateCommand();
							// New ID is max(ID)+1. On an empty table max returns NULL, so maxId
							// stays 0 and the first ID is 1. If the max is 7, the new row gets 8.
							dbCommand.CommandText = "SELECT max(ID) FROM DOCS_TIP";
							IDataReader dataReader = dbCommand.ExecuteReader(CommandBehavior.SingleRow);
							int maxId = 0;
							if (dataReader.Read() && !dataReader.IsDBNull(0))
							{
								maxId = dataReader.GetInt32(0);
							}
							int newId = maxId + 1;
							dataReader.Close();
							dataReader.Dispose();
							dbCommand.Dispose();
							dbCommand = this.vfdbcon.CreateCommand();
							dbCommand.CommandText = "INSERT INTO DOCS_TIP(ID,NUME,TEMPLATE,SRC) VALUES(@ID,@NUME,@TEMPLATE,@SRC)";
							AddParameter(dbCommand, "@ID", newId);
							AddParameter(dbCommand, "@NUME", nume);
							AddParameter(dbCommand, "@TEMPLATE", template);
							AddParameter(dbCommand, "@SRC", src);
							dbCommand.ExecuteNonQuery();
							dbCommand.Dispose();
							// The new ID is written back into the row, so saving again updates
							// this row instead of inserting it a second time.
							this.dataGridView_list.Rows[i].Cells["IdColumn"].Value = newId;
						}
					}
					else
					{
						if (nume.Trim().Length > 0)
						{
							IDbCommand dbCommand = this.vfdbcon.CreateCommand();
							dbCommand.CommandText = "UPDATE DOCS_TIP SET NUME=@NUME,TEMPLATE=@TEMPLATE,SRC=@SRC WHERE ID=@ID";
							AddParameter(dbCommand, "@NUME", nume);
							AddParameter(dbCommand, "@TEMPLATE", template);
							AddParameter(dbCommand, "@SRC", src);
							AddParameter(dbCommand, "@ID", id);
							dbCommand.ExecuteNonQuery();
							dbCommand.Dispose();
						}
						else
						{
							// A saved row whose name was cleared is deleted. The ID came from
							// int.Parse, so only a number is joined into the SQL.
							FbCommand fbCommand = this.vfdbcon.CreateCommand();
							fbCommand.CommandText = "DELETE FROM DOCS_TIP WHERE ID=" + id;
							fbCommand.ExecuteNonQuery();
							fbCommand.Dispose();
						}
					}
				}
				this.Close();
			}
			catch (Exception ex)
			{
				this.mylog.LogMessage("Documente_Tipuri:Save:" + ex.ToString());
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Handling this event, even with an empty body, stops the grid from showing its default
		/// error dialog for bad cell values.
		/// </summary>
		private void dataGridView_list_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		/// <summary>
		/// Several checks run in turn for one click: Browse, Delete, Show, then keyword selection.
		/// The last one fires for any cell of a row that has an ID, the button cells included.
		/// </summary>
		private void dataGridView_list_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
            if (e.ColumnIndex == this.BrowseColumn.Index && e.RowIndex > -1 && this.openFileDialog_my.ShowDialog() == DialogResult.OK)
			{
				// Only the file name is kept. The displayed name drops its last five characters,
				// so "Contract.docx" becomes "Contract", and a name of five characters or fewer is
				// kept whole.
				string filePath = System.IO.Path.GetFileName(this.openFileDialog_my.FileName);

				string name = filePath;
				if (filePath.Length > 5){
					name = filePath.Substring(0, filePath.Length - 5);
				}
				// Spaces become underscores only in the stored file name, after the display name
				// was taken, so the display name keeps its spaces.
				filePath = filePath.Replace(" ", "_");
				bool copyTemplate = true; //suprascrie

				// An existing file with the same name is overwritten only if the user says Yes. On
				// No, nothing is copied and the row is left as it was.
				if (System.IO.File.Exists(this.vfu.root_path + "/DocumentTemplates/" + filePath))
				{
					copyTemplate = false;
					if (System.Windows.Forms.MessageBox.Show("Aveti deja acest template! Doriti sa inlocuiti cel existent?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
					{
						System.IO.File.Delete(this.vfu.root_path + "/DocumentTemplates/" + filePath);
						copyTemplate = true;
					}
				}
				
				if (copyTemplate)
				{
					System.IO.File.Copy(this.openFileDialog_my.FileName, this.vfu.root_path + "/DocumentTemplates/" + filePath);
					// The row only changes in the grid here; DOCS_TIP is updated on the next press
					// of btn_salvare.
					this.dataGridView_list["TemplateColumn", e.RowIndex].Value = filePath;
					this.dataGridView_list["NumeColumn", e.RowIndex].Value = name;
				}
				
			}

            if (e.ColumnIndex == this.DelColumn.Index && e.RowIndex > -1)
			{
				if (System.Windows.Forms.MessageBox.Show("Sterg template-ul " + this.dataGridView_list["TemplateColumn", e.RowIndex].Value + " ?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
				{
					// A row not yet saved has no ID and is only dropped from the list by the reload.
					if (this.dataGridView_list.Rows[e.RowIndex].Cells["IdColumn"].Value != null)
					{
					FbCommand fbCommand = this.vfdbcon.CreateCommand();
                    fbCommand.CommandText = "DELETE FROM DOCS_TIP WHERE ID=" + this.dataGridView_list.Rows[e.RowIndex].Cells["IdColumn"].Value;
					fbCommand.ExecuteNonQuery();
					fbCommand.Dispose();
					}
					this.LoadValues();
				}
			}

            // The file is only looked up when the template cell holds more than two characters, so
            // empty cells are skipped.
            if (e.ColumnIndex == this.ShowColumn.Index && e.RowIndex > -1 && Convert.ToString(this.dataGridView_list.Rows[e.RowIndex].Cells["TemplateColumn"].Value).Length > 2)
			{
				string templatePath = this.vfu.root_path + "/DocumentTemplates/" + this.dataGridView_list.Rows[e.RowIndex].Cells["TemplateColumn"].Value;
				if (System.IO.File.Exists(templatePath))
				{
					// The template path is passed to Process.Start, which starts the file itself.
					System.Diagnostics.Process.Start(templatePath);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Nu am gasit template-ul " + templatePath, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}

            if (e.RowIndex > -1 && this.dataGridView_list.Rows[e.RowIndex].Cells["IdColumn"].Value != null)
            {
                int resultId = 0;
                // TryParse leaves resultId at 0 for text that is not a number, and the check below
                // then ignores the row. A -1 from LoadValues is ignored the same way.
                int.TryParse(this.dataGridView_list.Rows[e.RowIndex].Cells["IdColumn"].Value.ToString(), out resultId);
                if(resultId > 0)
                {
                    selectedDocId = resultId;
                    lbl_docsel.Text = this.dataGridView_list.Rows[e.RowIndex].Cells["NumeColumn"].Value.ToString();
                    LoadWords();
                }
            }
			
		}

        /// <summary>
        /// Writes the keyword grid to DOCS_DETAIL by the same insert, update and delete rules as
        /// the types grid, but without cutting text to length. The form stays open afterwards and a
        /// confirmation is shown. Errors are only logged.
        /// </summary>
        private void btn_save_words_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < this.dataGridView_words.Rows.Count; i++)
                {
                    int id = -1;
                    if (this.dataGridView_words.Rows[i].Cells["WIdColumn"].Value != null)
                    {
                        id = int.Parse(this.dataGridView_words.Rows[i].Cells["WIdColumn"].Value.ToString());
                    }
                    string cuvant = "";
                    if (this.dataGridView_words.Rows[i].Cells["WCuvantColumn"].Value != null)
                    {
                        cuvant = this.dataGridView_words.Rows[i].Cells["WCuvantColumn"].Value.ToString();
                    }
                    string descriere = "";
                    if (this.dataGridView_words.Rows[i].Cells["WDescriereColumn"].Value != null)
                    {
                        descriere = this.dataGridView_words.Rows[i].Cells["WDescriereColumn"].Value.ToString();
                    }
                    
                    if (id == -1)
                    {
                        // A new keyword needs a description and a selected type; without both the
                        // row is skipped and nothing is written for it.
                        if (descriere.Trim().Length > 0 && selectedDocId > 0)
                        {
                            IDbCommand dbCommand = this.vfdbcon.CreateCommand();
                            dbCommand.CommandText = "SELECT max(ID) FROM DOCS_DETAIL";
                            IDataReader dataReader = dbCommand.ExecuteReader(CommandBehavior.SingleRow);
                            int maxId = 0;
                            if (dataReader.Read() && !dataReader.IsDBNull(0))
                            {
                                maxId = dataReader.GetInt32(0);
                            }
                            // Same max(ID)+1 rule as the types table: an empty DOCS_DETAIL gives
                            // ID 1.
                            int newId = maxId + 1;
                            dataReader.Close();
                            dataReader.Dispose();
                            dbCommand.Dispose();
                            dbCommand = this.vfdbcon.CreateCommand();
                            dbCommand.CommandText = "INSERT INTO DOCS_DETAIL(ID,DOC_ID,NAME,TVALUE) VALUES(@ID,@DOC_ID,@NAME,@TVALUE)";
                            AddParameter(dbCommand, "@ID", newId);
                            AddParameter(dbCommand, "@DOC_ID", selectedDocId);
                            AddParameter(dbCommand, "@NAME", descriere);
                            AddParameter(dbCommand, "@TVALUE", cuvant);
                            dbCommand.ExecuteNonQuery();
                            dbCommand.Dispose();
                        }
                    }
                    else
                    {
                        // An existing keyword with a blank description is deleted, whatever its
                        // keyword text.
                        if (descriere.Trim().Length > 0)
                        {
                            IDbCommand dbCommand = this.vfdbcon.CreateCommand();
                            dbCommand.CommandText = "UPDATE DOCS_DETAIL SET NAME=@NAME,TVALUE=@TVALUE WHERE ID=@ID";
                            AddParameter(dbCommand, "@NAME", descriere);
                            AddParameter(dbCommand, "@TVALUE", cuvant);
                            AddParameter(dbCommand, "@ID", id);
                            dbCommand.ExecuteNonQuery();
                            dbCommand.Dispose();
                        }
                        else
                        {
                            FbCommand fbCommand = this.vfdbcon.CreateCommand();
                            fbCommand.CommandText = "DELETE FROM DOCS_DETAIL WHERE ID=" + id;
                            fbCommand.ExecuteNonQuery();
                            fbCommand.Dispose();
                        }
                    }
                }
                MessageBox.Show("Cuvinte cheie salvate!","Salvare",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("Documente_Tipuri:SaveWords:" + ex.ToString());
            }
        }

		/// <summary>
		/// Disposes the components container when disposing; the grids and buttons are released
		/// through the form's Controls by base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds both grids, their columns and the buttons, and wires the click, save and error
		/// handlers. Each column's Name is the string the code uses to find it, such as "IdColumn"
		/// or "WCuvantColumn", so renaming one breaks those lookups. IdColumn and WIdColumn are
		/// hidden and read-only.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
			this.dataGridView_list = new DataGridView();
            this.ShowColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.BrowseColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.DelColumn = new System.Windows.Forms.DataGridViewButtonColumn();
			this.btn_inchide = new Button();
			this.btn_salvare = new Button();
			this.openFileDialog_my = new OpenFileDialog();
            this.dataGridView_words = new DataGridView();
            this.btn_save_words = new Button();
            this.lbl_docsel = new Label();
			this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WCuvantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WDescriereColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TemplateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)this.dataGridView_list).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dataGridView_words).BeginInit();
			base.SuspendLayout();
			this.dataGridView_list.AllowUserToResizeColumns = false;
			this.dataGridView_list.AllowUserToResizeRows = false;
			this.dataGridView_list.BackgroundColor = Color.FromArgb(9, 79, 139);
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = Color.FromArgb(17, 66, 108);
			dataGridViewCellStyle.Font = new System.Drawing.Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = Color.FromArgb(209, 219, 227);
			dataGridViewCellStyle.SelectionBackColor = Color.FromArgb(21, 91, 150);
			dataGridViewCellStyle.SelectionForeColor = Color.White;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			this.dataGridView_list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			this.dataGridView_list.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView_list.Columns.AddRange(new DataGridViewColumn[]
			{
				this.IdColumn,
				this.NumeColumn,
				this.TemplateColumn,
				this.ShowColumn,
				this.BrowseColumn,
				this.DelColumn
			});
			this.dataGridView_list.EnableHeadersVisualStyles = false;
			this.dataGridView_list.GridColor = Color.FromArgb(95, 146, 188);
			this.dataGridView_list.Location = new Point(1, 0);
			this.dataGridView_list.MultiSelect = false;
			this.dataGridView_list.Name = "dataGridView_list";
			this.dataGridView_list.RowHeadersVisible = false;
			dataGridViewCellStyle2.BackColor = Color.FromArgb(21, 70, 111);
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = Color.FromArgb(207, 217, 255);
			dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(21, 91, 150);
			dataGridViewCellStyle2.SelectionForeColor = Color.White;
			this.dataGridView_list.RowsDefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView_list.RowTemplate.Resizable = DataGridViewTriState.False;
			this.dataGridView_list.ScrollBars = ScrollBars.Vertical;
			this.dataGridView_list.Size = new System.Drawing.Size(677, 218);
			this.dataGridView_list.TabIndex = 8;
			this.dataGridView_list.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView_list_CellContentClick);
			this.dataGridView_list.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView_list_DataError);
            this.ShowColumn.HeaderText = "Vizual";
            this.ShowColumn.Name = "ShowColumn";
            this.ShowColumn.Width = 50;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = "Alege";
            this.BrowseColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.BrowseColumn.HeaderText = "Alege";
            this.BrowseColumn.Name = "BrowseColumn";
            this.BrowseColumn.Text = "Alege";
            this.BrowseColumn.Width = 50;
            this.DelColumn.HeaderText = "Sterge";
            this.DelColumn.Name = "DelColumn";
            this.DelColumn.Text = "Del";
            this.DelColumn.Width = 50;
			this.btn_inchide.BackColor = Color.FromArgb(245, 128, 0);
			this.btn_inchide.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
			this.btn_inchide.FlatStyle = FlatStyle.Flat;
			this.btn_inchide.ForeColor = Color.White;
			this.btn_inchide.Location = new Point(4, 469);
			this.btn_inchide.Name = "btn_inchide";
			this.btn_inchide.Size = new System.Drawing.Size(75, 23);
			this.btn_inchide.TabIndex = 10;
			this.btn_inchide.Text = "Inchide";
			this.btn_inchide.UseVisualStyleBackColor = false;
			this.btn_inchide.Click += new EventHandler(this.btn_inchide_Click);
			this.btn_salvare.BackColor = Color.FromArgb(136, 198, 101);
			this.btn_salvare.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
			this.btn_salvare.FlatStyle = FlatStyle.Flat;
			this.btn_salvare.ForeColor = Color.White;
			this.btn_salvare.Location = new Point(599, 227);
			this.btn_salvare.Name = "btn_salvare";
			this.btn_salvare.Size = new System.Drawing.Size(75, 23);
			this.btn_salvare.TabIndex = 9;
			this.btn_salvare.Text = "Salvare";
			this.btn_salvare.UseVisualStyleBackColor = false;
			this.btn_salvare.Click += new EventHandler(this.btn_salvare_Click);
            this.openFileDialog_my.Filter = "Doc templates|*.docx|Toate fisierele|*.*";
            this.dataGridView_words.AllowUserToResizeColumns = false;
            this.dataGridView_words.AllowUserToResizeRows = false;
            this.dataGridView_words.BackgroundColor = Color.FromArgb(9, 79, 139);
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(17, 66, 108);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(209, 219, 227);
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle4.SelectionForeColor = Color.White;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dataGridView_words.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView_words.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_words.Columns.AddRange(new DataGridViewColumn[]
			{
				this.WIdColumn,
				this.WCuvantColumn,
				this.WDescriereColumn
			});
            this.dataGridView_words.EnableHeadersVisualStyles = false;
            this.dataGridView_words.GridColor = Color.FromArgb(95, 146, 188);
            this.dataGridView_words.Location = new Point(4, 253);
            this.dataGridView_words.MultiSelect = false;
            this.dataGridView_words.Name = "dataGridView_words";
            this.dataGridView_words.RowHeadersVisible = false;
            dataGridViewCellStyle5.BackColor = Color.FromArgb(21, 70, 111);
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle5.ForeColor = Color.FromArgb(207, 217, 255);
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle5.SelectionForeColor = Color.White;
            this.dataGridView_words.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView_words.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridView_words.ScrollBars = ScrollBars.Vertical;
            this.dataGridView_words.Size = new System.Drawing.Size(674, 211);
            this.dataGridView_words.TabIndex = 11;
            this.btn_save_words.BackColor = Color.FromArgb(136, 198, 101);
            this.btn_save_words.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
            this.btn_save_words.FlatStyle = FlatStyle.Flat;
            this.btn_save_words.ForeColor = Color.White;
            this.btn_save_words.Location = new Point(599, 470);
            this.btn_save_words.Name = "btn_save_words";
            this.btn_save_words.Size = new System.Drawing.Size(75, 23);
            this.btn_save_words.TabIndex = 12;
            this.btn_save_words.Text = "Salvare";
            this.btn_save_words.UseVisualStyleBackColor = false;
            this.btn_save_words.Click += new EventHandler(this.btn_save_words_Click);
            this.lbl_docsel.AutoSize = true;
            this.lbl_docsel.ForeColor = Color.White;
            this.lbl_docsel.Location = new Point(7, 230);
            this.lbl_docsel.Name = "lbl_docsel";
            this.lbl_docsel.Size = new System.Drawing.Size(99, 13);
            this.lbl_docsel.TabIndex = 13;
            this.lbl_docsel.Text = "Alege un document";
			this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.Format = "N0";
			dataGridViewCellStyle8.NullValue = "-1";
			dataGridViewCellStyle8.Padding = new Padding(2, 0, 2, 0);
			this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle8;
			this.dataGridViewTextBoxColumn1.Frozen = true;
			this.dataGridViewTextBoxColumn1.HeaderText = "Id";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn1.Visible = false;
			this.dataGridViewTextBoxColumn1.Width = 5;
			this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle9.NullValue = " ";
			dataGridViewCellStyle9.Padding = new Padding(2, 0, 2, 0);
			this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle9;
			this.dataGridViewTextBoxColumn2.HeaderText = "Denumire";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn3.HeaderText = "Template";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			this.dataGridViewTextBoxColumn3.Width = 250;
            this.dataGridViewTextBoxColumn4.HeaderText = "Id";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Visible = false;
            this.dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.NullValue = " ";
            dataGridViewCellStyle11.Padding = new Padding(2, 0, 2, 0);
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewTextBoxColumn5.HeaderText = "Cuvant cheie";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn5.Width = 200;
            this.dataGridViewTextBoxColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn6.HeaderText = "Descriere";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.WIdColumn.HeaderText = "Id";
            this.WIdColumn.Name = "WIdColumn";
            this.WIdColumn.ReadOnly = true;
            this.WIdColumn.Visible = false;
            this.WCuvantColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.NullValue = " ";
            dataGridViewCellStyle6.Padding = new Padding(2, 0, 2, 0);
            this.WCuvantColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.WCuvantColumn.HeaderText = "Cuvant cheie";
            this.WCuvantColumn.Name = "WCuvantColumn";
            this.WCuvantColumn.Resizable = DataGridViewTriState.False;
            this.WCuvantColumn.Width = 200;
            this.WDescriereColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.WDescriereColumn.HeaderText = "Descriere";
            this.WDescriereColumn.Name = "WDescriereColumn";
            this.IdColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.Format = "N0";
            dataGridViewCellStyle7.NullValue = "-1";
            dataGridViewCellStyle7.Padding = new Padding(2, 0, 2, 0);
            this.IdColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.IdColumn.Frozen = true;
            this.IdColumn.HeaderText = "Id";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Resizable = DataGridViewTriState.False;
            this.IdColumn.Visible = false;
            this.IdColumn.Width = 5;
            this.NumeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.NullValue = " ";
            dataGridViewCellStyle10.Padding = new Padding(2, 0, 2, 0);
            this.NumeColumn.DefaultCellStyle = dataGridViewCellStyle10;
            this.NumeColumn.HeaderText = "Denumire";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.Resizable = DataGridViewTriState.False;
            this.TemplateColumn.HeaderText = "Fisier";
            this.TemplateColumn.Name = "TemplateColumn";
            this.TemplateColumn.ReadOnly = true;
            this.TemplateColumn.Width = 250;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(48, 55, 74);
			base.ClientSize = new System.Drawing.Size(678, 497);
			this.Controls.Add(this.lbl_docsel);
			this.Controls.Add(this.btn_save_words);
			this.Controls.Add(this.dataGridView_words);
			this.Controls.Add(this.btn_inchide);
			this.Controls.Add(this.btn_salvare);
			this.Controls.Add(this.dataGridView_list);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "Documente_Tipuri";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Tipuri de documente";
			((System.ComponentModel.ISupportInitialize)this.dataGridView_list).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.dataGridView_words).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
