using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Plain list-and-edit screen over one table (master data with no screen of its own: employees,
    /// counties, management units, categories, units, currencies, payment modes ...). New rows get
    /// the next ID, the table's own defaults and the given ones ("COL=value;COL2=value"); Save writes the changes back.
    /// </summary>
    public class TabelEditor : Form
    {
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private vflog mylog;
        /// <summary>
        /// table and where go into the SQL text as given; an empty where loads every row. defaults
        /// is parsed again for each new row.
        /// </summary>
        private string table, where, defaults;
        private FbDataAdapter da;
        private DataTable dt;
        /// <summary>
        /// One above the largest ID of the whole table, not only of the rows where selects; it only
        /// grows until the next load.
        /// </summary>
        private int nextId = 1;
        /// <summary>Empty rows a new entry is typed in (Mono's grid loses or doubles a new row of its own); those left empty are not saved.</summary>
        private List<DataRow> blankRows = new List<DataRow>();

        public TabelEditor(FbConnection vfdbcon, VFUtils vfu, string title, string table, string where, string defaults)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.table = table;
            this.where = where;
            this.defaults = defaults;
            mylog = new vflog();
            InitializeComponent();
            Text = title;
            LoadTable();
        }

        private void LoadTable()
        {
            try
            {
                da = new FbDataAdapter("SELECT * FROM " + table + (where.Length > 0 ? " WHERE " + where : ""), vfdbcon);
                // Loads the key and the NOT NULL flags: the command builder needs the key for its
                // UPDATE and DELETE, and dt_TableNewRow reads AllowDBNull.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                new FbCommandBuilder(da) { QuotePrefix = "", QuoteSuffix = "" }; // dialect 1: double quotes delimit strings
                dt = new DataTable();
                da.Fill(dt);
                if (dt.Columns.Contains("ID") && IsNumeric(dt.Columns["ID"].DataType))
                {
                    using (FbCommand cmd = new FbCommand("SELECT MAX(ID) FROM " + table, vfdbcon))
                    {
                        object o = cmd.ExecuteScalar();
                        // An empty table gives NULL, so the first ID is 1; a MAX of 41 gives 42.
                        nextId = (o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o)) + 1;
                    }
                }
                // the save names every column, so a new row takes the table's own defaults here ("DEFAULT 'OK'", "DEFAULT 8")
                using (FbCommand cmd = new FbCommand("SELECT TRIM(RDB$FIELD_NAME), RDB$DEFAULT_SOURCE FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME=@t AND RDB$DEFAULT_SOURCE IS NOT NULL", vfdbcon))
                {
                    cmd.Parameters.AddWithValue("@t", table);
                    using (FbDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                            if (dt.Columns.Contains(r.GetString(0)))
                                dt.Columns[r.GetString(0)].DefaultValue = Convert.ChangeType(r.GetString(1).Trim().Substring(7).Trim().Trim('\''), dt.Columns[r.GetString(0)].DataType, System.Globalization.CultureInfo.InvariantCulture);
                }
                // Hooked after Fill, so the loaded rows don't pass through the handlers; each load
                // hooks a fresh table.
                dt.TableNewRow += dt_TableNewRow;
                dt.ColumnChanging += dt_ColumnChanging;
                dgv.DataSource = dt;
                blankRows.Clear();
                // The blank row gets its ID and defaults now, but it stays out of the save until a
                // value in it changes.
                AddBlankRow();
            }
            catch (Exception ex)
            {
                mylog.ShowError("Eroare la citirea tabelei " + table + "!\n" + ex.Message);
                mylog.LogMessage("TabelEditor " + table + " " + ex.ToString());
            }
        }

        private static bool IsNumeric(Type t)
        {
            return t == typeof(int) || t == typeof(short) || t == typeof(long) || t == typeof(decimal) || t == typeof(double);
        }

        private void dt_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            // Every NOT NULL column left empty gets a neutral value ("", 0 or now) so the insert
            // is accepted; ID is filled last.
            foreach (DataColumn c in dt.Columns)
                if (!c.AllowDBNull && c.ColumnName != "ID" && e.Row.IsNull(c))
                    e.Row[c] = c.DataType == typeof(string) ? (object)"" : IsNumeric(c.DataType) ? Convert.ChangeType(0, c.DataType) : c.DataType == typeof(DateTime) ? (object)DateTime.Now : DBNull.Value;
            // Pieces without '=' or naming no column of the table are skipped, so an empty
            // defaults string does nothing. Values convert with the current culture.
            foreach (string d in defaults.Split(';'))
            {
                int i = d.IndexOf('=');
                if (i > 0 && dt.Columns.Contains(d.Substring(0, i)))
                    e.Row[d.Substring(0, i)] = Convert.ChangeType(d.Substring(i + 1), dt.Columns[d.Substring(0, i)].DataType);
            }
            // Set after the defaults, so none of them can replace the ID.
            if (dt.Columns.Contains("ID") && IsNumeric(dt.Columns["ID"].DataType))
                e.Row["ID"] = Convert.ChangeType(nextId++, dt.Columns["ID"].DataType);
        }

        private void AddBlankRow()
        {
            DataRow r = dt.NewRow();
            dt.Rows.Add(r);
            blankRows.Add(r);
        }

        /// <summary>Editing the last row adds the next empty one below, where Return goes.</summary>
        private void dgv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // AllowUserToAddRows is off, so the last grid row is a real, blank data row.
            if (e.RowIndex == dgv.Rows.Count - 1) AddBlankRow();
        }

        /// <summary>Passwords are stored encrypted (as the login compares them): a typed password is encrypted, a stored one is not shown
        /// (Mono's grid writes the shown "****" back, which keeps it). A value typed in an empty row makes it a new entry.</summary>
        private void dt_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Empty input passes unchanged. A password typed as exactly "****" keeps the stored
            // one and so can't itself be stored.
            if (e.Column.ColumnName == "PASSW" && e.ProposedValue is string && ((string)e.ProposedValue).Length > 0)
                e.ProposedValue = (string)e.ProposedValue == "****" ? e.Row[e.Column] : new EncDec().Encrypt((string)e.ProposedValue, vfu.SecurityKey);
            // Only a real change counts: the kept "****" value compares equal and leaves an empty
            // row empty.
            if (Convert.ToString(e.ProposedValue) != Convert.ToString(e.Row[e.Column])) blankRows.Remove(e.Row);
        }

        /// <summary>Columns are not sorted at a header click: Mono's grid, sorted, writes an edit to the wrong row or fails at Return.</summary>
        private void dgv_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        private void dgv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgv.Columns[e.ColumnIndex].DataPropertyName == "PASSW" && e.Value != null && e.Value != DBNull.Value)
            {
                e.Value = "****";
                e.FormattingApplied = true;
            }
        }

        private void dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            mylog.ShowError("Valoare invalida in coloana " + dgv.Columns[e.ColumnIndex].HeaderText + "!\n" + e.Exception.Message);
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                // Both ends of the edit are closed, so the value still in the cell reaches dt
                // before Update.
                dgv.EndEdit();
                BindingContext[dt].EndCurrentEdit();
                // Untouched blank rows are dropped; a row still in the Added state leaves the
                // table entirely and is never inserted.
                foreach (DataRow r in blankRows) if (r.RowState == DataRowState.Added) dt.Rows.Remove(r);
                blankRows.Clear();
                int n = da.Update(dt);
                mylog.LogUserActivity("TabelEditor " + table + ": " + n + " randuri salvate de " + vfu.loggedusername);
                // Reloading takes fresh IDs and defaults and adds a new blank row.
                LoadTable();
            }
            catch (Exception ex)
            {
                mylog.ShowError("Eroare la salvare in " + table + "!\n" + ex.Message);
                mylog.LogMessage("TabelEditor " + table + " " + ex.ToString());
                // The blank rows were removed above, so one is added back and typing can go on;
                // the unsaved edits stay in dt.
                AddBlankRow();
            }
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private DataGridView dgv;
        private Button btn_save;
        private Button btn_close;

        private void InitializeComponent()
        {
            this.dgv = new System.Windows.Forms.DataGridView();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv.AllowUserToAddRows = false;
            this.dgv.Location = new System.Drawing.Point(12, 12);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(760, 490);
            this.dgv.TabIndex = 0;
            this.dgv.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgv.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgv_ColumnAdded);
            this.dgv.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgv_CellFormatting);
            this.dgv.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            // 
            // btn_save
            // 
            this.btn_save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_save.Location = new System.Drawing.Point(616, 514);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(75, 27);
            this.btn_save.TabIndex = 1;
            this.btn_save.Text = "Salveaza";
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_close
            // 
            this.btn_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_close.Location = new System.Drawing.Point(697, 514);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 27);
            this.btn_close.TabIndex = 2;
            this.btn_close.Text = "Inchide";
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // TabelEditor
            // 
            this.ClientSize = new System.Drawing.Size(784, 553);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.btn_close);
            this.Name = "TabelEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
