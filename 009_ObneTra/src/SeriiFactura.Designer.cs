using System.Data;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public class SeriiFactura : Form
    {

        private Color ERRORCOLOR = Color.Red;
        private Color NORMALCOLOR = Color.FromArgb(255, 255, 192);
        private FbConnection vfdbcon;

        private string STR_FACTURA = "Factura";
        private string STR_PROFORMA = "Proforma";
        private string STR_AVIZ = "Aviz";
        private string STR_CHITANTA = "Chitanta";
        private string STR_NIR_S = "Receptie en gros";
        private string STR_NIR_AM = "Receptie amanunt";
        private string STR_BC = "Bon consum";

        private vflog mylog;
        private VFUtils vfu = null;
        private string query;

        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.DataGridViewTextBoxColumn SerieColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeLaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PinaLaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn UltimulColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn TipColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DefaultColumn;
        private System.ComponentModel.Container components = null;

        // FORM, Init
        public SeriiFactura(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();

            FillType();
            BuildTable_SeriiFactura();
            vfu.SetTableStyle(this.dataGridView_list, "Tbl_Gri");
        }

        private void FillType()
        {
            TipColumn.Items.Add(STR_PROFORMA);
            TipColumn.Items.Add(STR_AVIZ);
            TipColumn.Items.Add(STR_FACTURA);
            TipColumn.Items.Add(STR_CHITANTA);
            TipColumn.Items.Add(STR_NIR_S);
            TipColumn.Items.Add(STR_NIR_AM);
            TipColumn.Items.Add(STR_BC);
        }

        private void BuildTable_SeriiFactura()
        {
            try
            {
                // DEFSEL
                string SERIA_IMP_FACT = vfu.GET_DEF_FACTURA_SERIA();
                string SERIA_IMP_CHIT = vfu.GET_DEF_CHITANTA_SERIA();
                string SERIA_IMP_NIRS = vfu.GET_DEF_NIR_SERIA("S");
                string SERIA_IMP_NIRL = vfu.GET_DEF_NIR_SERIA("L");
                string SERIA_IMP_BC =   vfu.GET_DEF_BC_SERIA();

                dataGridView_list.Rows.Clear();

                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT SERIE, TIP, NUMAR, VALID_DELA, VALID_PINALA, STATUS, DEFSEL FROM SERII_FACT ORDER BY TIP";
                IDataReader reader = cmd.ExecuteReader();
                int i = 0;
                while (reader.Read())
                {
                    string serie = "";
                    string tipdoc = "F";
                    int numar = 0;
                    int de_la = 0;
                    int pina_la = 0;
                    string defsel = "NO";

                    if (reader.GetString(0) != null) serie = reader.GetString(0);
                    if (reader.GetString(1) != null) tipdoc = reader.GetString(1);
                    if (!reader.IsDBNull(2)) numar = reader.GetInt32(2);
                    if (!reader.IsDBNull(3)) de_la = reader.GetInt32(3);
                    if (!reader.IsDBNull(4)) pina_la = reader.GetInt32(4);
                    if (reader.GetString(5) != null) reader.GetString(5);
                    if (reader.GetString(6) != null) defsel = reader.GetString(6);
                    dataGridView_list.Rows.Add();
                    dataGridView_list.Rows[i].Cells["SerieColumn"].Value = serie;
                    dataGridView_list.Rows[i].Cells["DeLaColumn"].Value = de_la;
                    dataGridView_list.Rows[i].Cells["PinaLaColumn"].Value = pina_la;
                    dataGridView_list.Rows[i].Cells["UltimulColumn"].Value = numar;
                    if (tipdoc == "A")
                    {
                        dataGridView_list.Rows[i].Cells["TipColumn"].Value = STR_AVIZ;
                    }
                    if (tipdoc == "F")
                    {
                        dataGridView_list.Rows[i].Cells["TipColumn"].Value = STR_FACTURA;
                        if (serie == SERIA_IMP_FACT) defsel = "YES";
                    }
                    if (tipdoc == "P")
                    {
                        dataGridView_list.Rows[i].Cells["TipColumn"].Value = STR_PROFORMA;
                    }
                    if (tipdoc == "C")
                    {
                        dataGridView_list.Rows[i].Cells["TipColumn"].Value = STR_CHITANTA;
                        if (serie == SERIA_IMP_CHIT) defsel = "YES";
                    }
                    if (tipdoc == "S")
                    {
                        dataGridView_list.Rows[i].Cells["TipColumn"].Value = STR_NIR_S;
                        if (serie == SERIA_IMP_NIRS) defsel = "YES";
                    }
                    if (tipdoc == "L")
                    {
                        dataGridView_list.Rows[i].Cells["TipColumn"].Value = STR_NIR_AM;
                        if (serie == SERIA_IMP_NIRL) defsel = "YES";
                    }
                    if (tipdoc == "B")
                    {
                        dataGridView_list.Rows[i].Cells["TipColumn"].Value = STR_BC;
                        if (serie == SERIA_IMP_BC) defsel = "YES";
                    }

                    if (defsel == "YES") dataGridView_list.Rows[i].Cells["DefaultColumn"].Value = true;
                    if (defsel == "NO") dataGridView_list.Rows[i].Cells["DefaultColumn"].Value = false;
                    i++;
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Eroare citire date SeriiFactura! " + ex.ToString());
            }
            
        }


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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btn_save = new System.Windows.Forms.Button();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.SerieColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeLaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PinaLaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UltimulColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.DefaultColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_save
            // 
            this.btn_save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_save.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save.ForeColor = System.Drawing.Color.White;
            this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_save.Location = new System.Drawing.Point(486, 266);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(75, 25);
            this.btn_save.TabIndex = 9;
            this.btn_save.Text = "Salveaza";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToResizeColumns = false;
            this.dataGridView_list.AllowUserToResizeRows = false;
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(66)))), ((int)(((byte)(108)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(219)))), ((int)(((byte)(227)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SerieColumn,
            this.DeLaColumn,
            this.PinaLaColumn,
            this.UltimulColumn,
            this.TipColumn,
            this.DefaultColumn});
            this.dataGridView_list.EnableHeadersVisualStyles = false;
            this.dataGridView_list.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(146)))), ((int)(((byte)(188)))));
            this.dataGridView_list.Location = new System.Drawing.Point(7, 3);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(70)))), ((int)(((byte)(111)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(217)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_list.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_list.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_list.Size = new System.Drawing.Size(555, 259);
            this.dataGridView_list.TabIndex = 47;
            this.dataGridView_list.CurrentCellChanged += new System.EventHandler(this.dataGridView_list_CurrentCellChanged);
            this.dataGridView_list.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_list_DataError);
            // 
            // SerieColumn
            // 
            this.SerieColumn.HeaderText = "Serie";
            this.SerieColumn.Name = "SerieColumn";
            this.SerieColumn.Width = 80;
            // 
            // DeLaColumn
            // 
            this.DeLaColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.NullValue = "0";
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.DeLaColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.DeLaColumn.HeaderText = "De la";
            this.DeLaColumn.Name = "DeLaColumn";
            this.DeLaColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DeLaColumn.Width = 80;
            // 
            // PinaLaColumn
            // 
            dataGridViewCellStyle4.NullValue = "0";
            this.PinaLaColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.PinaLaColumn.HeaderText = "Pina la";
            this.PinaLaColumn.Name = "PinaLaColumn";
            this.PinaLaColumn.Width = 80;
            // 
            // UltimulColumn
            // 
            dataGridViewCellStyle5.NullValue = "0";
            this.UltimulColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.UltimulColumn.HeaderText = "Ultimul";
            this.UltimulColumn.Name = "UltimulColumn";
            this.UltimulColumn.Width = 80;
            // 
            // TipColumn
            // 
            this.TipColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.TipColumn.HeaderText = "Tip.Doc.";
            this.TipColumn.Name = "TipColumn";
            this.TipColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.TipColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // DefaultColumn
            // 
            this.DefaultColumn.HeaderText = "Implicit";
            this.DefaultColumn.Name = "DefaultColumn";
            this.DefaultColumn.Width = 60;
            // 
            // SeriiFactura
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(569, 295);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.btn_save);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SeriiFactura";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Serii Factura";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private void btn_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_save_Click(object sender, EventArgs e)
        {

            try
            {
                string FILTER_FACTURA = "";
                string FILTER_CHITANTA = "";
                string FILTER_NIRS = "";
                string FILTER_NIRL = "";
                string FILTER_BCONSUM = "";

                for (int i = 0; i < dataGridView_list.Rows.Count; i++)
                {
                    string serie = "";
                    if (dataGridView_list.Rows[i].Cells["SerieColumn"].Value != null)
                    {
                        serie = dataGridView_list.Rows[i].Cells["SerieColumn"].Value.ToString();
                    }
                    if (serie.Length > 0)
                    {
                        if (serie.Length > 5)
                        {
                            serie = serie.Substring(0, 5);
                        }
                        int de_la = 0;
                        int pina_la = 0;
                        int nri = 0;
                        try
                        {
                            if (dataGridView_list.Rows[i].Cells["DeLaColumn"].Value != null)
                            {
                                de_la = int.Parse(dataGridView_list.Rows[i].Cells["DeLaColumn"].Value.ToString());
                            }
                        }
                        catch (Exception)
                        {
                            de_la = 0;
                        }

                        try
                        {
                            if (dataGridView_list.Rows[i].Cells["PinaLaColumn"].Value != null)
                            {
                                pina_la = int.Parse(dataGridView_list.Rows[i].Cells["PinaLaColumn"].Value.ToString());
                            }
                        }
                        catch (Exception)
                        {
                            pina_la = 0;
                        }

                        try
                        {
                            if (dataGridView_list.Rows[i].Cells["UltimulColumn"].Value != null)
                            {
                                nri = int.Parse(dataGridView_list.Rows[i].Cells["UltimulColumn"].Value.ToString());
                            }
                        }
                        catch (Exception)
                        {
                            nri = 0;
                        }

                        string tipdoc = "X";
                        if (dataGridView_list.Rows[i].Cells["TipColumn"].Value.ToString() == STR_AVIZ)
                        {
                            tipdoc = "A";
                        }
                        if (dataGridView_list.Rows[i].Cells["TipColumn"].Value.ToString() == STR_FACTURA)
                        {
                            tipdoc = "F"; 
                        }
                        if (dataGridView_list.Rows[i].Cells["TipColumn"].Value.ToString() == STR_PROFORMA)
                        {
                            tipdoc = "P";
                        }
                        if (dataGridView_list.Rows[i].Cells["TipColumn"].Value.ToString() == STR_CHITANTA)
                        {
                            tipdoc = "C";
                        }
                        if (dataGridView_list.Rows[i].Cells["TipColumn"].Value.ToString() == STR_NIR_S)
                        {
                            tipdoc = "S";
                        }
                        if (dataGridView_list.Rows[i].Cells["TipColumn"].Value.ToString() == STR_NIR_AM)
                        {
                            tipdoc = "L";
                        }
                        if (dataGridView_list.Rows[i].Cells["TipColumn"].Value.ToString() == STR_BC)
                        {
                            tipdoc = "B";
                        }

                        string dfsel = "NO";
                        if (bool.Parse(dataGridView_list.Rows[i].Cells["DefaultColumn"].Value.ToString()))
                        {
                            dfsel = "YES";
                        }

                        if (dfsel == "YES")
                        {
                            // TOATE LA NO
                            FbCommand pp = this.vfdbcon.CreateCommand();
                            pp.CommandText = "UPDATE SERII_FACT SET DEFSEL='NO' WHERE TIP=@tip";
                            pp.Parameters.AddWithValue("@tip", tipdoc);
                            pp.ExecuteNonQuery();
                            pp.Dispose();
                        }

                        if (vfu.ExistSerie(serie, "", false))
                        {
                            // SE ACTUALIZEAZA
                            query = "UPDATE SERII_FACT SET TIP=@tip, NUMAR=@numar" + 
                                ", VALID_DELA=@dela, VALID_PINALA=@pinala, STATUS='OK', DEFSEL=@defsel" + 
                                " WHERE SERIE=@serie";
                        }
                        else
                        {
                            // SE INSEREAZA
                            query = "INSERT INTO SERII_FACT(SERIE, TIP, NUMAR, VALID_DELA, VALID_PINALA, STATUS, DEFSEL) " + 
                                "VALUES (@serie, @tip, @numar, @dela, @pinala, 'OK', @defsel)";
                        }

                        FbCommand cmd = this.vfdbcon.CreateCommand();
                        cmd.CommandText = query;
                        cmd.Parameters.AddWithValue("@serie", serie);
                        cmd.Parameters.AddWithValue("@tip", tipdoc);
                        cmd.Parameters.AddWithValue("@numar", nri);
                        cmd.Parameters.AddWithValue("@dela", de_la);
                        cmd.Parameters.AddWithValue("@pinala", pina_la);
                        cmd.Parameters.AddWithValue("@defsel", dfsel);
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();

                        if (tipdoc == "F" && dfsel == "YES") FILTER_FACTURA = serie;
                        if (tipdoc == "C" && dfsel == "YES") FILTER_CHITANTA = serie;
                        if (tipdoc == "S" && dfsel == "YES") FILTER_NIRS = serie;
                        if (tipdoc == "L" && dfsel == "YES") FILTER_NIRL = serie;
                        if (tipdoc == "B" && dfsel == "YES") FILTER_BCONSUM = serie;
                    }
                }

                string filefilter = vfu.root_path + @"/config/serie.conf";
                if (File.Exists(filefilter))
                {
                    File.Delete(filefilter);
                }
                // Create file stream to subcribe data in text file
                StreamWriter sw = File.AppendText(filefilter);
                // Write text to text file
                sw.WriteLine("#FAC" + FILTER_FACTURA);
                sw.WriteLine("#CHI" + FILTER_CHITANTA);
                sw.WriteLine("#NIS" + FILTER_NIRS);
                sw.WriteLine("#NIL" + FILTER_NIRL);
                sw.WriteLine("#BCO" + FILTER_BCONSUM);
                // Close file stream
                sw.Close();
                sw.Dispose();

                this.Close();
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("SeriiFactura::save" + ex.ToString());
            }
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dataGridView_list_CurrentCellChanged(object sender, EventArgs e)
        {
            CheckValues();
        }

        private void CheckValues()
        {
            for (int i = 0; i < dataGridView_list.Rows.Count; i++)
            {
                if (dataGridView_list.Rows[i].Cells["SerieColumn"].Value == null)
                {
                    dataGridView_list.Rows[i].Cells["SerieColumn"].Value = "";
                }
                try
                {
                    int.Parse(dataGridView_list.Rows[i].Cells["DeLaColumn"].Value.ToString());
                }
                catch (Exception)
                {
                    dataGridView_list.Rows[i].Cells["DeLaColumn"].Value = 0;
                }
                try
                {
                    int.Parse(dataGridView_list.Rows[i].Cells["PinaLaColumn"].Value.ToString());
                }
                catch (Exception)
                {
                    dataGridView_list.Rows[i].Cells["PinaLaColumn"].Value = 0;
                }
                try
                {
                    int.Parse(dataGridView_list.Rows[i].Cells["UltimulColumn"].Value.ToString());
                }
                catch (Exception)
                {
                    dataGridView_list.Rows[i].Cells["UltimulColumn"].Value = 0;
                }
                if (dataGridView_list.Rows[i].Cells["TipColumn"].Value == null)
                {
                    dataGridView_list.Rows[i].Cells["TipColumn"].Value = STR_FACTURA;
                }
                if (dataGridView_list.Rows[i].Cells["DefaultColumn"].Value == null)
                {
                    dataGridView_list.Rows[i].Cells["DefaultColumn"].Value = false;
                }
            }
        }

        private void dataGridView_list_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            CheckValues();
        }

    }
}
