/*
 * A dialog that creates a product row from a receipt number, a date, a VAT category and an amount.
 * The constructor loads the active VAT category names into the drop-down. Clicking OK checks the
 * input and, when the BRUT box is ticked, removes VAT from the amount. It then takes the next IDM
 * and builds a product code from "BF" plus the number. In one transaction it deletes any product
 * with that code and inserts the new one. The shared dbcmd and reader fields are replaced by each
 * query in turn.
 */
namespace ObneTra
{
    using FirebirdSql.Data.FirebirdClient;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class BfProd : Form
    {
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        private IDbCommand dbcmd;
        private IDataReader reader;
        private string query;
        private Label label1;
        private TextBox box_nr_bf;
        private Label label2;
        private ComboBox combo_tvacat;
        private Label label3;
        private Label label4;
        private CheckBox check_cu_tva;
        private Button btn_save;
        private DateTimePicker dt_data_bf;
        private NumericUpDown num_suma;
        private Container components;
        /// <summary>
        /// Holds the code written by the last committed save; it stays empty if the form is closed
        /// without a successful save.
        /// </summary>
        public string lastcode = "";
        private Color ERRORCOLOR = Color.Red;
        private Color NORMALCOLOR = Color.FromArgb(0xff, 0xff, 0xc0);

        /// <summary>
        /// FillTvaCat runs inside the constructor, so its no-category message and dialog can appear
        /// before this form is shown.
        /// </summary>
        public BfProd(FbConnection vfdbcon, VFUtils vfu)
        {
            this.InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
            this.dt_data_bf.Value = DateTime.Now;
            this.FillTvaCat();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(BfProd));
            this.label1 = new Label();
            this.box_nr_bf = new TextBox();
            this.label2 = new Label();
            this.dt_data_bf = new DateTimePicker();
            this.combo_tvacat = new ComboBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.check_cu_tva = new CheckBox();
            this.btn_save = new Button();
            this.num_suma = new NumericUpDown();
            this.num_suma.BeginInit();
            base.SuspendLayout();
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(5, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 0x10);
            this.label1.TabIndex = 0;
            this.label1.Text = "Numar bon fiscal:";
            this.box_nr_bf.Location = new Point(0x63, 8);
            this.box_nr_bf.Name = "box_nr_bf";
            this.box_nr_bf.Size = new Size(0x65, 20);
            this.box_nr_bf.TabIndex = 1;
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(6, 0x23);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x52, 0x10);
            this.label2.TabIndex = 2;
            this.label2.Text = "Data:";
            this.dt_data_bf.CustomFormat = "dd-MMM-yyyy";
            this.dt_data_bf.Format = DateTimePickerFormat.Custom;
            this.dt_data_bf.Location = new Point(0x63, 0x1f);
            this.dt_data_bf.Name = "dt_data_bf";
            this.dt_data_bf.Size = new Size(0x63, 0x14);
            this.dt_data_bf.TabIndex = 3;
            this.combo_tvacat.BackColor = Color.White;
            this.combo_tvacat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combo_tvacat.Location = new Point(0x2e, 0x38);
            this.combo_tvacat.Name = "combo_tvacat";
            this.combo_tvacat.Size = new Size(0x9a, 0x15);
            this.combo_tvacat.TabIndex = 50;
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(8, 60);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x23, 0x10);
            this.label3.TabIndex = 0x33;
            this.label3.Text = "TVA:";
            this.label4.ForeColor = Color.White;
            this.label4.Location = new Point(8, 0x52);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x30, 0x15);
            this.label4.TabIndex = 0x34;
            this.label4.Text = "Suma:";
            this.check_cu_tva.ForeColor = Color.White;
            this.check_cu_tva.Location = new Point(0x90, 0x4f);
            this.check_cu_tva.Name = "check_cu_tva";
            this.check_cu_tva.Size = new Size(0x38, 0x18);
            this.check_cu_tva.TabIndex = 0x36;
            this.check_cu_tva.Text = "BRUT";
            this.btn_save.BackColor = Color.DimGray;
            this.btn_save.BackgroundImage = (Image) resources.GetObject("btn_save.BackgroundImage");
            this.btn_save.ForeColor = Color.Black;
            this.btn_save.Location = new Point(0x7e, 0x6d);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new Size(0x48, 0x17);
            this.btn_save.TabIndex = 0x37;
            this.btn_save.Text = "OK";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new EventHandler(this.btn_save_Click);
            this.num_suma.BackColor = Color.White;
            this.num_suma.DecimalPlaces = 2;
            this.num_suma.ForeColor = Color.Black;
            this.num_suma.Location = new Point(0x2e, 80);
            int[] numArray2 = new int[4];
            numArray2[0] = 0x540be3ff;
            numArray2[1] = 2;
            this.num_suma.Maximum = new decimal(numArray2);
            this.num_suma.Name = "num_suma";
            this.num_suma.Size = new Size(0x5c, 20);
            this.num_suma.TabIndex = 0x39;
            base.AutoScaleBaseSize = new Size(5, 13);
            this.BackColor = Color.FromArgb(9, 0x4f, 0x8b);
            base.ClientSize = new Size(210, 0x89);
            base.Controls.Add(this.num_suma);
            base.Controls.Add(this.btn_save);
            base.Controls.Add(this.check_cu_tva);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.combo_tvacat);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.dt_data_bf);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.box_nr_bf);
            base.Controls.Add(this.label1);
            this.ForeColor = Color.White;
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "BfProd";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Bon Fiscal";
            this.num_suma.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Lists TVA_NAME for rows with STATUS 'OK', skipping nulls, and selects the first entry.
        /// If none come back, it shows an error and opens the category dialog modally, but it does
        /// not reload the list afterwards, so the combo stays empty. Exceptions are logged and the
        /// reader is closed.
        /// </summary>
        private void FillTvaCat()
        {
            this.combo_tvacat.Items.Clear();
            try
            {
                this.dbcmd = this.vfdbcon.CreateCommand();
                this.dbcmd.CommandText = "SELECT TVA_NAME FROM TVA WHERE STATUS='OK'";
                this.reader = this.dbcmd.ExecuteReader();
                while (this.reader.Read())
                {
                    if (!this.reader.IsDBNull(0))
                    {
                        string item = this.reader.GetString(0);
                        this.combo_tvacat.Items.Add(item);
                    }
                }
                this.reader.Close();
                if (this.combo_tvacat.Items.Count > 0)
                {
                    this.combo_tvacat.SelectedIndex = 0;
                }
                else
                {
                    MessageBox.Show("Nu aveti definit nici o categorie de TVA! Va rugam sa adaugati o categorie de TVA!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    DalnoraCategoriiTva tva = new DalnoraCategoriiTva(this.vfdbcon, this.vfu);
                    tva.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                this.mylog.LogMessage("Produse::FillTva" + exception.ToString());
                if (this.reader != null)
                {
                    this.reader.Close();
                }
            }
        }

        /// <summary>
        /// Attaches the parameter to whatever command dbcmd holds now, so it must be called after
        /// CreateCommand for the statement it belongs to.
        /// </summary>
        private void AddParameter(string name, object value)
        {
            IDbDataParameter parameter = this.dbcmd.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            this.dbcmd.Parameters.Add(parameter);
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            DateTime datetime = this.dt_data_bf.Value;
            string nrBon = this.box_nr_bf.Text;
            decimal pret = this.num_suma.Value;
            // An empty receipt number skips all database work and only shows the error at the end.
            if (nrBon.Length > 0)
            {
                if (this.combo_tvacat.SelectedItem == null)
                {
                    MessageBox.Show("Selectati o categorie de TVA!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                string tvaCategorie = this.combo_tvacat.SelectedItem.ToString();
                int tvaId = this.vfu.GetTvaId(tvaCategorie);
                // When BRUT is ticked the amount is treated as including VAT and reduced to its
                // net value. For example, 119 with a VAT value of 19 gives 119 / 119 * 100 = 100.
                if (this.check_cu_tva.Checked)
                {
                    decimal valueTva = this.vfu.GetValueTva(tvaId);
                    pret = (pret / (100M + valueTva)) * 100M;
                }
                // Rounding uses two decimals with midpoints away from zero, so 10.125 becomes
                // 10.13.
                pret = Math.Round(pret, 2, MidpointRounding.AwayFromZero);
                this.dbcmd = this.vfdbcon.CreateCommand();
                this.dbcmd.CommandText = "SELECT max(IDM) FROM PRODUSE";
                this.reader = this.dbcmd.ExecuteReader(CommandBehavior.SingleRow);
                int maxIdm = 0;
                // MAX returns null on an empty PRODUSE table, so maxIdm stays 0 and the first IDM
                // is 1.
                if (this.reader.Read() && !this.reader.IsDBNull(0))
                {
                    maxIdm = this.reader.GetInt32(0);
                }
                int idm = maxIdm + 1;
                this.reader.Close();
                // The candidate code comes from CheckCodProdus with the new IDM. Spaces are then
                // turned into underscores before ClearString is applied with 20.
                string newcode = this.vfu.CheckCodProdus("BF" + nrBon, idm);
                newcode = newcode.Replace(' ', '_');
                newcode = this.vfu.ClearString(newcode, 20);
                string nume = "Conform bon fiscal " + nrBon + " din " + datetime.ToString(this.vfu.clientdateformat);
                // Any product with this code is removed first, so the insert below replaces it.
                // Both run in one transaction, so a failed insert leaves that product in place.
                IDbTransaction dbtrans = this.vfdbcon.BeginTransaction();
                try
                {
                    this.dbcmd = this.vfdbcon.CreateCommand();
                    this.dbcmd.Transaction = dbtrans;
                    this.dbcmd.CommandText = "DELETE FROM PRODUSE WHERE ID=@ID";
                    this.AddParameter("@ID", newcode);
                    this.dbcmd.ExecuteNonQuery();
                    // IDM, price and the current date are written into the SQL text, while code
                    // and name go in as parameters. UM, STOC, GRUP_PRODUS and AMBALAJ get fixed
                    // values.
                    this.query = string.Concat(new object[] { "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,DATALAST) VALUES (", idm, ",@ID,@NUME,0,0,", pret, ",1,1,'OK','", DateTime.Now.ToString(this.vfu.dbdateformat), "')" });
                    this.dbcmd = this.vfdbcon.CreateCommand();
                    this.dbcmd.Transaction = dbtrans;
                    this.dbcmd.CommandText = this.query;
                    this.AddParameter("@ID", newcode);
                    this.AddParameter("@NUME", nume);
                    this.dbcmd.ExecuteNonQuery();
                    dbtrans.Commit();
                }
                catch
                {
                    // After the rollback the exception is rethrown, so lastcode is not set and the
                    // form does not close.
                    dbtrans.Rollback();
                    throw;
                }
                // The code is recorded only after the commit succeeds, and then the dialog closes.
                this.lastcode = newcode;
                base.Close();
            }
            else
            {
                MessageBox.Show("Introduceti numarul bonului!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
