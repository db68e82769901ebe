/*
 * Copies product records from a weighing scale's Firebird database into the local PRODUSE table
 * through a small WinForms dialog. The constructor fills the category list from the local
 * connection. Pressing import opens a second connection to the scale using settings from
 * config/sm5000.conf, optionally empties the chosen category, then walks the PLU_DATA rows. For
 * each row it converts the price and builds a barcode, and that barcode decides whether an
 * existing product is updated or a new one is inserted. Progress moves the bar, and every step is
 * echoed to the on-screen terminal, the vflog logger and a daily import log file.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public class ImportSm5000 : Form
    {
        private Label label1;
        private Button btn_import;
        private OpenFileDialog ofd;
        /// <summary>
        /// Local database connection supplied by the caller; this form never closes it.
        /// </summary>
        private FbConnection vfdbcon;
        /// <summary>
        /// Connection to the scale database, created and opened by ConnectCantar on each import and
        /// closed by DisconnectCantar.
        /// </summary>
        private FbConnection smdbcon;
        private vflog mylog;
        private VFUtils vfu;
        private GroupBox groupBox4;
        private CheckBox check_golire_prod;
        private ProgressBar progressBar_status;
        private GroupBox groupBox1;
        private ComboBox combo_cat;
        private RichTextBox rtfTerminal;
        private Button btn_close;
        private Container components;

        /// <summary>
        /// The controls must exist and vfdbcon must be set before FillGrup runs, because FillGrup
        /// queries through vfdbcon and adds the results to combo_cat.
        /// </summary>
        public ImportSm5000(FbConnection vfdbcon, VFUtils vfu)
        {
            this.InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
            this.FillGrup();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed-size tool window. combo_cat is a drop-down list, so only names loaded by
        /// FillGrup can be selected.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(ImportSm5000));
            this.label1 = new Label();
            this.btn_import = new Button();
            this.ofd = new OpenFileDialog();
            this.groupBox4 = new GroupBox();
            this.check_golire_prod = new CheckBox();
            this.progressBar_status = new ProgressBar();
            this.groupBox1 = new GroupBox();
            this.combo_cat = new ComboBox();
            this.rtfTerminal = new RichTextBox();
            this.btn_close = new Button();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(225, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Import date cantar CAS SM5000";
            this.btn_import.BackColor = Color.DimGray;
            this.btn_import.BackgroundImage = (Image)resources.GetObject("btn_import.BackgroundImage");
            this.btn_import.ForeColor = Color.Black;
            this.btn_import.Location = new Point(8, 252);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new Size(168, 24);
            this.btn_import.TabIndex = 115;
            this.btn_import.Text = "IMPORT PRODUSE";
            this.btn_import.UseVisualStyleBackColor = true;
            this.btn_import.Click += new EventHandler(this.btn_import_Click);
            this.ofd.Filter = "fisiere TXT (*.txt)|*.txt|Toate fisierele (*.*)|*.*";
            this.groupBox4.Controls.Add((Control)this.check_golire_prod);
            this.groupBox4.ForeColor = Color.White;
            this.groupBox4.Location = new Point(8, 95);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(168, 72);
            this.groupBox4.TabIndex = 125;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Produse";
            this.check_golire_prod.ForeColor = Color.White;
            this.check_golire_prod.Location = new Point(16, 16);
            this.check_golire_prod.Name = "check_golire_prod";
            this.check_golire_prod.Size = new Size(144, 45);
            this.check_golire_prod.TabIndex = 121;
            this.check_golire_prod.Text = "sterge produsele existente din aceasta categorie";
            this.progressBar_status.Location = new Point(8, 315);
            this.progressBar_status.Name = "progressBar_status";
            this.progressBar_status.Size = new Size(600, 23);
            this.progressBar_status.Step = 1;
            this.progressBar_status.TabIndex = 127;
            this.groupBox1.Controls.Add((Control)this.combo_cat);
            this.groupBox1.ForeColor = Color.White;
            this.groupBox1.Location = new Point(8, 34);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(168, 55);
            this.groupBox1.TabIndex = 128;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Cat. in care se importa";
            this.combo_cat.BackColor = Color.White;
            this.combo_cat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combo_cat.ForeColor = Color.Black;
            this.combo_cat.FormattingEnabled = true;
            this.combo_cat.Location = new Point(6, 19);
            this.combo_cat.Name = "combo_cat";
            this.combo_cat.Size = new Size(156, 21);
            this.combo_cat.TabIndex = 0;
            this.rtfTerminal.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rtfTerminal.BackColor = Color.White;
            this.rtfTerminal.ForeColor = Color.Black;
            this.rtfTerminal.Location = new Point(182, 34);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.Size = new Size(426, 242);
            this.rtfTerminal.TabIndex = 236;
            this.rtfTerminal.Text = "";
            this.btn_close.BackColor = Color.DimGray;
            this.btn_close.BackgroundImage = (Image)resources.GetObject("btn_close.BackgroundImage");
            this.btn_close.ForeColor = Color.Black;
            this.btn_close.Location = new Point(548, 282);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new Size(56, 24);
            this.btn_close.TabIndex = 237;
            this.btn_close.Text = "Inchide";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new EventHandler(this.btn_close_Click);
            this.AutoScaleBaseSize = new Size(5, 13);
            this.BackColor = Color.FromArgb(9, 79, 139);
            this.ClientSize = new Size(616, 344);
            this.Controls.Add((Control)this.btn_close);
            this.Controls.Add((Control)this.rtfTerminal);
            this.Controls.Add((Control)this.groupBox1);
            this.Controls.Add((Control)this.progressBar_status);
            this.Controls.Add((Control)this.groupBox4);
            this.Controls.Add((Control)this.btn_import);
            this.Controls.Add((Control)this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = nameof(ImportSm5000);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import/export produse";
            this.groupBox4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fills the category combo with child groups (PARENT != 0), sorted by name, and preselects
        /// the first one. Failures go only to the logger, so the combo may stay empty.
        /// </summary>
        private void FillGrup()
        {
            try
            {
                IDbCommand command = this.vfdbcon.CreateCommand();
                command.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT != 0 ORDER BY DENUMIRE";
                IDataReader dataReader = command.ExecuteReader();
                while (dataReader.Read())
                {
                    // A NULL name still gets an entry, so the list matches the row count.
                    string denumire = "N/A";
                    if (!dataReader.IsDBNull(0))
                        denumire = dataReader.GetString(0);
                    this.combo_cat.Items.Add(denumire);
                }
                dataReader.Close();
                dataReader.Dispose();
                command.Dispose();
                if (this.combo_cat.Items.Count <= 0)
                    return;
                this.combo_cat.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("Sm5000Import:FillGrup:" + ex.ToString());
            }
        }

        /// <summary>
        /// Invoke runs the append on the control's UI thread. The trailing newline keeps each
        /// message on its own line in both the terminal and the event log.
        /// </summary>
        private void Log(string msg)
        {
            msg += "\n";
            this.rtfTerminal.Invoke(new EventHandler((sender, e) =>
            {
                this.rtfTerminal.SelectedText = string.Empty;
                this.rtfTerminal.SelectionFont = new Font(this.rtfTerminal.SelectionFont, FontStyle.Regular);
                this.rtfTerminal.AppendText(msg);
                this.rtfTerminal.ScrollToCaret();
            }));
            this.mylog.LogEvent(msg);
        }

        private void WriteImportLog(string logline)
        {
            if (!Directory.Exists(this.vfu.root_path + "/log"))
                Directory.CreateDirectory(this.vfu.root_path + "/log");
            // The file name is built from the current year, month and day, so each day gets its
            // own log. The month and day are not zero-padded. Each line is prefixed with the long
            // time string.
            StreamWriter streamWriter = File.AppendText(this.vfu.root_path + "/log/sm5000_import_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            streamWriter.WriteLine(DateTime.Now.ToLongTimeString() + "_" + logline);
            this.Log(logline);
            streamWriter.Close();
        }

        /// <summary>
        /// Same as WriteImportLog, but writes to the sm5000_export_log daily file.
        /// </summary>
        private void WriteExportLog(string logline)
        {
            if (!Directory.Exists(this.vfu.root_path + "/log"))
                Directory.CreateDirectory(this.vfu.root_path + "/log");
            StreamWriter streamWriter = File.AppendText(this.vfu.root_path + "/log/sm5000_export_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            streamWriter.WriteLine(DateTime.Now.ToLongTimeString() + "_" + logline);
            this.Log(logline);
            streamWriter.Close();
        }

        /// <summary>
        /// Runs synchronously on the UI thread. A failure on one PLU row is logged and the loop
        /// continues. A failure outside the loop, such as a closed scale connection or no selected
        /// category, skips the rest and goes only to mylog.
        /// </summary>
        private void ImportProduse()
        {
            try
            {
                this.ConnectCantar();
                int pluCount = 0;
                FbCommand fbCommand1 = this.smdbcon.CreateCommand();
                // The row count sets the progress bar maximum, so the bar advances by one step per
                // PLU row.
                fbCommand1.CommandText = "SELECT COUNT(ID002)FROM PLU_DATA";
                IDataReader dataReader = fbCommand1.ExecuteReader();
                if (dataReader.Read())
                    pluCount = dataReader.GetInt32(0);
                dataReader.Close();
                dataReader.Dispose();
                fbCommand1.Dispose();
                this.progressBar_status.Minimum = 0;
                this.progressBar_status.Maximum = pluCount;
                int rowNo = 0;
                // Every imported product uses the default VAT rate for its net price and goes into
                // the category chosen in the combo.
                int defaultTvaId = this.vfu.SET_DEFAUL_TVA();
                decimal valueTva = this.vfu.GetValueTva(defaultTvaId);
                int categoryId = this.vfu.GetIdCategorie(this.combo_cat.SelectedItem.ToString(), false);
                // The delete runs before the loop, so every scale row in that category is then
                // inserted fresh instead of updated.
                if (this.check_golire_prod.Checked)
                {
                    FbCommand fbCommand2 = this.vfdbcon.CreateCommand();
                    fbCommand2.CommandText = "DELETE FROM PRODUSE WHERE GRUP_PRODUS=" + categoryId;
                    fbCommand2.ExecuteNonQuery();
                    this.WriteImportLog("GOLIRE CATEGORIE");
                    fbCommand2.Dispose();
                }
                IDbCommand idbCommand = this.smdbcon.CreateCommand();
                idbCommand.CommandText = "SELECT ID002,ID006,ID010 FROM PLU_DATA ORDER BY ID002";
                dataReader = idbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    ++rowNo;
                    this.progressBar_status.Value = rowNo;
                    try
                    {
                        string pluNo = "";
                        // Defaults used when a column is NULL. A NULL price stays "0" and goes
                        // down the parse path below.
                        string priceText = "0";
                        string rawName = "";
                        if (!dataReader.IsDBNull(0))
                            pluNo = dataReader.GetInt32(0).ToString();
                        if (!dataReader.IsDBNull(1))
                            priceText = dataReader.GetInt32(1).ToString();
                        if (!dataReader.IsDBNull(2))
                            rawName = dataReader.GetString(2);
                        string name = this.vfu.ClearString(rawName, 250);
                        // The barcode is codcantar, then the PLU number passed through AddZeros
                        // with width 5, then six zeros. This value is both the lookup key and the
                        // stored PRODIMG.
                        string barcode = this.vfu.codcantar + this.vfu.AddZeros(pluNo, 5) + "000000";
                        decimal grossPrice = default(decimal);
                        try
                        {
                            // The scale price is an integer holding cents, so a decimal point is
                            // inserted before the last two digits. For example, 1250 becomes "12"
                            // + "." + "50" = 12.50. A one-digit value such as "0" makes Substring
                            // throw, so the gross price stays 0 and the error is logged.
                            grossPrice = decimal.Parse(priceText.Substring(0, priceText.Length - 2) + "." + priceText.Substring(priceText.Length - 2));
                        }
                        catch (Exception)
                        {
                            this.WriteImportLog("Error loading BRUT for product:" + barcode);
                        }
                        // The net price is derived from the gross price and the default VAT value
                        // looked up before the loop.
                        decimal netPrice = this.vfu.CALC_GetNetValueFromBrut(grossPrice, valueTva);
                        int unitId = 1;
                        // A non-empty id means a product with this barcode already exists. Its
                        // name, category, prices and PRODIMG are overwritten in place.
                        string existingId = this.vfu.GetProductByBarcode(barcode, false);
                        if (existingId != "")
                        {
                            FbCommand fbCommand2 = this.vfdbcon.CreateCommand();
                            fbCommand2.CommandText = "UPDATE PRODUSE SET NUME=@nume,GRUP_PRODUS=@grup,PRET=@pret,BRUT=@brut,PRODIMG=@prodimg WHERE ID=@id";
                            fbCommand2.Parameters.AddWithValue("@nume", name);
                            fbCommand2.Parameters.AddWithValue("@grup", categoryId);
                            fbCommand2.Parameters.AddWithValue("@pret", netPrice);
                            fbCommand2.Parameters.AddWithValue("@brut", grossPrice);
                            fbCommand2.Parameters.AddWithValue("@prodimg", barcode);
                            fbCommand2.Parameters.AddWithValue("@id", existingId);
                            fbCommand2.ExecuteNonQuery();
                            this.WriteImportLog("PRODUCT=>" + existingId + "=>EXIST=>UPDATED VALUES");
                            fbCommand2.Dispose();
                        }
                        else
                        {
                            // A new product id is obtained from CheckCodProdus based on the
                            // barcode.
                            string newId = this.vfu.CheckCodProdus(barcode, -1);
                            FbCommand fbCommand2 = this.vfdbcon.CreateCommand();
                            fbCommand2.CommandText = "SELECT max(IDM) FROM PRODUSE";
                            IDataReader dr = fbCommand2.ExecuteReader(CommandBehavior.SingleRow);
                            int maxIdm = 0;
                            if (dr.Read() && !dr.IsDBNull(0))
                                maxIdm = dr.GetInt32(0);
                            // IDM is the current maximum plus one. An empty table or a NULL
                            // maximum gives 1.
                            int idm = maxIdm + 1;
                            dr.Close();
                            dr.Dispose();
                            fbCommand2.Dispose();
                            FbCommand fbCommand3 = this.vfdbcon.CreateCommand();
                            // Packaging 4, stock 0 and status 'OK' are fixed for every inserted
                            // product. The unit is always the value of unitId.
                            fbCommand3.CommandText = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET,BRUT, UM, STOC, STATUS,PRODIMG) VALUES (@idm,@id,@nume,@grup,4,@pret,@brut,@um,0,'OK',@prodimg)";
                            fbCommand3.Parameters.AddWithValue("@idm", idm);
                            fbCommand3.Parameters.AddWithValue("@id", newId);
                            fbCommand3.Parameters.AddWithValue("@nume", name);
                            fbCommand3.Parameters.AddWithValue("@grup", categoryId);
                            fbCommand3.Parameters.AddWithValue("@pret", netPrice);
                            fbCommand3.Parameters.AddWithValue("@brut", grossPrice);
                            fbCommand3.Parameters.AddWithValue("@um", unitId);
                            fbCommand3.Parameters.AddWithValue("@prodimg", barcode);
                            fbCommand3.ExecuteNonQuery();
                            this.WriteImportLog("PRODUCT=>" + newId + "=>INSERT AS NEW");
                            fbCommand3.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // rowNo counts read rows from 1, so the logged number matches the progress
                        // bar position.
                        this.WriteImportLog("ERROR READING LINE: " + rowNo + " :: " + ex.ToString());
                    }
                }
                // DisconnectCantar is reached only when the whole loop finishes. An earlier
                // exception jumps to the outer catch without it.
                this.DisconnectCantar();
                this.WriteImportLog("DONE");
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("ImportSm5000::import-PRODUSE" + ex.ToString());
            }
        }

        /// <summary>
        /// Reads key=value lines whose first four characters are FBS=, FBD=, FBU= or FBP=, giving
        /// the server, database, user and password. Lines of three characters or fewer are skipped,
        /// and a repeated key keeps its last value.
        /// </summary>
        private void ConnectCantar()
        {
            string database = "";
            string user = "";
            string password = "";
            string server = "";
            if (File.Exists(this.vfu.root_path + "/config/sm5000.conf"))
            {
                StreamReader streamReader = File.OpenText(this.vfu.root_path + "/config/sm5000.conf");
                string line;
                while ((line = streamReader.ReadLine()) != null)
                {
                    if (line.Length > 3)
                    {
                        if (line.Substring(0, 4) == "FBS=")
                            server = line.Substring(4);
                        if (line.Substring(0, 4) == "FBD=")
                            database = line.Substring(4);
                        if (line.Substring(0, 4) == "FBU=")
                            user = line.Substring(4);
                        if (line.Substring(0, 4) == "FBP=")
                            password = line.Substring(4);
                    }
                }
                streamReader.Close();
                streamReader.Dispose();
            }
            else
                this.mylog.ShowError("Nu am gasit fisierul de configurare!");
            try
            {
                // The connection uses SQL dialect 1. smdbcon is assigned before Open, so it is
                // non-null even when opening fails.
                string connectionString = "Database=" + database + ";User=" + user + ";Password=" + password + ";Dialect=1;Server=" + server;
                this.smdbcon = new FbConnection(connectionString);
                this.smdbcon.Open();
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("Eroare conectare cantar! Verificati setarile cantarului! " + ex.ToString());
            }
        }

        /// <summary>
        /// Closes and disposes the scale connection opened by ConnectCantar. The guard tests
        /// vfdbcon.
        /// </summary>
        private void DisconnectCantar()
        {
            if (this.vfdbcon == null)
                return;
            this.smdbcon.Close();
            this.smdbcon.Dispose();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the whole import directly in the click handler, so the form does not respond until
        /// it finishes.
        /// </summary>
        private void btn_import_Click(object sender, EventArgs e)
        {
            this.ImportProduse();
        }
    }
}
