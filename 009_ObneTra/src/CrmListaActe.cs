/*
 * A Windows Forms dialog for viewing and editing rows of the Firebird table CRM_TIP_ACTE, each
 * holding a name and a document-type code. The constructor fills the type combo column and then
 * loads every row into the grid, sorted by name. Each row's type code is shown as one of four
 * labels. The save button walks all grid rows and, for each one, inserts, updates or deletes in
 * the table. It then closes the form. Failures in loading or saving are logged through vflog, and
 * saving also shows the exception message.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public class CrmListaActe : Form
    {
        /// <summary>
        /// These labels are both the combo items and the keys that LoadValues and btn_salvare_Click
        /// translate to and from TIPDOC codes, so changing a label keeps the two mappings
        /// consistent.
        /// </summary>
        public static string tipFirma = "Firma";
        public static string tipAngajat = "Angajat";
        public static string tipVehicul = "Auto-Firma";
        public static string tipVehiculService = "Vehicul(Service)";
        /// <summary>
        /// Commands are created on this connection and run without opening it here, so a closed
        /// connection makes load or save throw into their catch blocks.
        /// </summary>
        private FbConnection vfdbcon;

        private vflog mylog;
        private VFUtils vfu;

        private System.ComponentModel.IContainer components;
        private DataGridView dataGridView_list;
        private Button btn_salvare;
        private Button btn_inchide;
        private DataGridViewTextBoxColumn IdColumn;
        private DataGridViewTextBoxColumn NumeColumn;
        private DataGridViewComboBoxColumn TipColumn;

        public CrmListaActe(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();

            this.vfdbcon = vfdbcon;
            this.vfu = vfu;

            mylog = new vflog();
                       
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");

            // The items must be in place before LoadValues runs, because the grid rejects a combo
            // cell value that is not in the column's Items.
            TipColumn.Items.Clear();
            TipColumn.Items.Add(tipFirma);
            TipColumn.Items.Add(tipAngajat);
            TipColumn.Items.Add(tipVehicul);
            TipColumn.Items.Add(tipVehiculService);

            this.LoadValues();
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reads ID, NUME and TIPDOC in name order and appends one grid row per record, putting
        /// defaults in place of NULL columns.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                IDbCommand fbcmd1 = vfdbcon.CreateCommand();
                fbcmd1.CommandText = "SELECT ID, NUME,TIPDOC FROM CRM_TIP_ACTE ORDER BY NUME";

                IDataReader dr1 = fbcmd1.ExecuteReader();
                // The grid starts empty, so the counter matches the index of the row just added by
                // Rows.Add.
                int i = 0;
                while (dr1.Read())
                {
                    // A NULL ID loads as -1, which the save treats as a new row and inserts under
                    // a fresh ID.
                    int id = -1;
                    if (!dr1.IsDBNull(0))
                    {
                        id = dr1.GetInt32(0);
                    }

                    string nume = "N/A";
                    if (!dr1.IsDBNull(1))
                    {
                        nume = dr1.GetString(1);
                    }

                    string tipdoc = "CUST";
                    if (!dr1.IsDBNull(2))
                    {
                        tipdoc = dr1.GetString(2);
                    }

                    // Unknown or NULL codes fall back to the Firma label. For example, "XYZ" shows
                    // as Firma and is saved back as "CUST".
                    string tip = CrmListaActe.tipFirma;
                    if (tipdoc == "EMPLOY")
                    {
                        tip = CrmListaActe.tipAngajat;
                    }
                    if (tipdoc == "CAR")
                    {
                        tip = CrmListaActe.tipVehicul;
                    }
                    if (tipdoc == "SERVICECAR")
                    {
                        tip = CrmListaActe.tipVehiculService;
                    }

                    dataGridView_list.Rows.Add();
                    dataGridView_list.Rows[i].Cells["IdColumn"].Value = id;
                    dataGridView_list.Rows[i].Cells["NumeColumn"].Value = nume;
                    dataGridView_list.Rows[i].Cells["TipColumn"].Value = tip;               
         
                    i++;
                }

                dr1.Close();
                dr1.Dispose();
                fbcmd1.Dispose();
            }
            catch (Exception ex)
            {
                // Rows read before the exception stay in the grid, and no message is shown to the
                // user.
                mylog.LogMessage("CMR_ListaActe:Load:" + ex.ToString());
            }
        }

        /// <summary>
        /// Each row is handled on its own, with no transaction shown: ID -1 with a non-blank name
        /// is inserted, a known ID with a non-blank name is updated, and a known ID with a blank
        /// name is deleted.
        /// </summary>
        private void btn_salvare_Click(object sender, EventArgs e)
        {
            try
            {
                // The count also covers the grid's empty new-row placeholder, whose null cells
                // give ID -1 and a blank name, so it is skipped.
                for (int i = 0; i < dataGridView_list.Rows.Count; i++)
                {
                    int _Id = -1;
                    if (dataGridView_list.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        _Id = int.Parse(dataGridView_list.Rows[i].Cells["IdColumn"].Value.ToString());
                    }

                    string _Nume = "";
                    if (dataGridView_list.Rows[i].Cells["NumeColumn"].Value != null)
                    {
                        _Nume = dataGridView_list.Rows[i].Cells["NumeColumn"].Value.ToString();
                    }

                    // Apostrophes become backticks and the name is cut to its first 100 characters
                    // before it is written.
                    _Nume = _Nume.Replace("'", "`");
                    if (_Nume.Length > 100)
                    {
                        _Nume = _Nume.Substring(0, 100);
                    }

                    string tip = "";
                    if (dataGridView_list.Rows[i].Cells["TipColumn"].Value != null)
                    {
                        tip = dataGridView_list.Rows[i].Cells["TipColumn"].Value.ToString();
                    }

                    // The reverse of the load mapping; a null or unknown label is stored as
                    // "CUST".
                    string _Tipdoc = "CUST";

                    if (tip == CrmListaActe.tipAngajat)
                    {
                        _Tipdoc = "EMPLOY";
                    }
                    if (tip == CrmListaActe.tipVehicul)
                    {
                        _Tipdoc = "CAR";
                    }
                    if (tip == CrmListaActe.tipVehiculService)
                    {
                        _Tipdoc = "SERVICECAR";
                    }
                                                            
                    if (_Id == -1)
                    {
                        //insert
                        if (_Nume.Trim().Length > 0)
                        {
                            IDbCommand fbcmd1 = vfdbcon.CreateCommand();
                            fbcmd1.CommandText = @"SELECT max(ID) FROM CRM_TIP_ACTE"; ;

                            IDataReader dr1 = fbcmd1.ExecuteReader(CommandBehavior.SingleRow);
                            int idc = 0;
                            if (dr1.Read() && !dr1.IsDBNull(0))
                            {
                                //citire id
                                idc = dr1.GetInt32(0);
                            }
                            // The new ID is the current maximum plus one. An empty table gives 0 +
                            // 1 = 1, and a maximum of 7 gives 8.
                            int _newidc = idc + 1;
                            dr1.Close();
                            dr1.Dispose();
                            fbcmd1.Dispose();


                            fbcmd1 = vfdbcon.CreateCommand();
                            fbcmd1.CommandText = "INSERT INTO CRM_TIP_ACTE(ID,NUME,TIPDOC) VALUES(" + _newidc + ",@nume,'" + _Tipdoc + "')";
                            IDbDataParameter pNume = fbcmd1.CreateParameter();
                            pNume.ParameterName = "@nume";
                            pNume.Value = _Nume;
                            fbcmd1.Parameters.Add(pNume);
                            fbcmd1.ExecuteNonQuery();
                            // The new ID is written back into the row, so the grid matches the
                            // table for the rest of this pass.
                            dataGridView_list.Rows[i].Cells["IdColumn"].Value = _newidc;

                        }
                    }
                    else
                    {
                        // Clearing the name of an existing row is the only way this form deletes a
                        // record.
                        if (_Nume.Trim().Length > 0)
                        {
                            //update
                            IDbCommand fbcmd1 = vfdbcon.CreateCommand();
                            fbcmd1.CommandText = "UPDATE CRM_TIP_ACTE SET NUME=@nume,TIPDOC='" + _Tipdoc + "' WHERE ID=" + _Id;
                            IDbDataParameter pNume = fbcmd1.CreateParameter();
                            pNume.ParameterName = "@nume";
                            pNume.Value = _Nume;
                            fbcmd1.Parameters.Add(pNume);
                            fbcmd1.ExecuteNonQuery();
                            fbcmd1.Dispose();
                        }
                        else
                        {
                            //delete
                            FbCommand fbcmd1 = vfdbcon.CreateCommand();
                            fbcmd1.CommandText = "DELETE FROM CRM_TIP_ACTE WHERE ID=" + _Id;
                            fbcmd1.ExecuteNonQuery();
                            fbcmd1.Dispose();
                        }
                    }
                }
                // The form closes only after every row has been processed.
                this.Close();
            }
            catch (Exception ex)
            {
                // An exception stops the loop, so earlier rows stay written and later ones are not
                // processed, and the form stays open.
                mylog.LogMessage("CMR_ListaActe:Save:" + ex.ToString());
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Handling this event with an empty body stops the grid from showing its default error
        /// dialog for bad cell values.
        /// </summary>
        private void dataGridView_list_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ID column is hidden and read-only, so users edit only the name and type. A null ID
        /// cell displays as "-1", but the save logic reads the null Value itself.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.dataGridView_list = new DataGridView();
            this.btn_inchide = new Button();
            this.btn_salvare = new Button();
            this.IdColumn = new DataGridViewTextBoxColumn();
            this.NumeColumn = new DataGridViewTextBoxColumn();
            this.TipColumn = new DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToResizeColumns = false;
            this.dataGridView_list.AllowUserToResizeRows = false;
            this.dataGridView_list.BackgroundColor = Color.FromArgb(9, 79, 139);
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(17, 66, 108);
            dataGridViewCellStyle1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(209, 219, 227);
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle1.SelectionForeColor = Color.White;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView_list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_list.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_list.Columns.AddRange(new DataGridViewColumn[] {
            this.IdColumn,
            this.NumeColumn,
            this.TipColumn});
            this.dataGridView_list.Dock = DockStyle.Top;
            this.dataGridView_list.EnableHeadersVisualStyles = false;
            this.dataGridView_list.GridColor = Color.FromArgb(95, 146, 188);
            this.dataGridView_list.Location = new Point(0, 0);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(21, 70, 111);
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(207, 217, 255);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle2.SelectionForeColor = Color.White;
            this.dataGridView_list.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_list.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridView_list.ScrollBars = ScrollBars.Vertical;
            this.dataGridView_list.Size = new Size(326, 226);
            this.dataGridView_list.TabIndex = 8;
            this.dataGridView_list.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView_list_DataError);
            // 
            // btn_inchide
            // 
            this.btn_inchide.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btn_inchide.BackColor = Color.FromArgb(245, 128, 0);
            this.btn_inchide.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
            this.btn_inchide.FlatStyle = FlatStyle.Flat;
            this.btn_inchide.ForeColor = Color.White;
            this.btn_inchide.Location = new Point(5, 232);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new Size(75, 23);
            this.btn_inchide.TabIndex = 10;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new EventHandler(this.btn_inchide_Click);
            // 
            // btn_salvare
            // 
            this.btn_salvare.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_salvare.BackColor = Color.FromArgb(136, 198, 101);
            this.btn_salvare.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
            this.btn_salvare.FlatStyle = FlatStyle.Flat;
            this.btn_salvare.ForeColor = Color.White;
            this.btn_salvare.Location = new Point(247, 232);
            this.btn_salvare.Name = "btn_salvare";
            this.btn_salvare.Size = new Size(75, 23);
            this.btn_salvare.TabIndex = 9;
            this.btn_salvare.Text = "Salvare";
            this.btn_salvare.UseVisualStyleBackColor = false;
            this.btn_salvare.Click += new EventHandler(this.btn_salvare_Click);
            // 
            // IdColumn
            // 
            this.IdColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = "-1";
            dataGridViewCellStyle3.Padding = new Padding(2, 0, 2, 0);
            this.IdColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.IdColumn.Frozen = true;
            this.IdColumn.HeaderText = "Id";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Resizable = DataGridViewTriState.False;
            this.IdColumn.Visible = false;
            this.IdColumn.Width = 5;
            // 
            // NumeColumn
            // 
            this.NumeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = " ";
            dataGridViewCellStyle4.Padding = new Padding(2, 0, 2, 0);
            this.NumeColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.NumeColumn.HeaderText = "Denumire";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.Resizable = DataGridViewTriState.False;
            // 
            // TipColumn
            // 
            this.TipColumn.HeaderText = "Tip ";
            this.TipColumn.Name = "TipColumn";
            this.TipColumn.Width = 80;
            // 
            // CrmListaActe
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(48, 55, 74);
            this.ClientSize = new Size(326, 259);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_salvare);
            this.Controls.Add(this.dataGridView_list);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "CRM_ListaActe";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Lista documente cu valabilitate limitata";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
