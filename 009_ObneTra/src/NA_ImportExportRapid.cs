/*
 * Synchronises product stock between two installations that are not networked, by exchanging
 * quoted, comma-separated .dat files in a shared directory. The sync button saves the directory
 * and the chosen side in VF_SETTINGS. With radio_birou checked, it writes unexported RECEPTIE
 * lines to vf_export_intrari.dat and reads vf_export_iesiri.dat; otherwise it reads
 * vf_export_intrari.dat and writes unexported BON_FISCAL lines to vf_export_iesiri.dat. Exports
 * flag source rows EXPORTED='YES'. Imports update or create PRODUSE rows, adjust stock in the
 * gestiune chosen in combo_gest, and move the consumed file to .bak. All steps share vfdbcon and
 * vfu and report through WriteLog.
 */
namespace ObneTra
{
    using FirebirdSql.Data.FirebirdClient;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using ObneTra.Properties;

    public class NA_ImportExportRapid : Form
    {
        private Button btn_browse;
        private Button btn_sincronizare;
        private ComboBox combo_gest;
        private IContainer components = null;
        /// <summary>
        /// Read-only and disabled, so the exchange directory changes only through btn_browse or the
        /// constructor's SET_SYNC_DIRNAME value; the sync handler takes its text as the directory
        /// to use.
        /// </summary>
        private TextBox box_filename;
        private FolderBrowserDialog folderBrowserDialog_dir;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        /// <summary>
        /// Connection passed in by the caller; every query in the form creates its own command on
        /// it, and the form never closes or disposes it.
        /// </summary>
        private FbConnection vfdbcon;
        /// <summary>
        /// Path of this form instance's log file, fixed in the constructor; WriteLog appends every
        /// line to it.
        /// </summary>
        private string logname = "";
        private vflog mylog;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private ProgressBar progressBar_status;
        private RadioButton radio_birou;
        private RadioButton radio_magazin;
        private RichTextBox rtfTerminal;
        /// <summary>
        /// Helper supplied by the caller, used for settings, paths, product lookups, line counting
        /// and stock writes by every export and import step.
        /// </summary>
        private VFUtils vfu;

        /// <summary>
        /// InitializeComponent must run first because the following lines set the radios, combo and
        /// text box it creates; the radio pair starts from the boolean returned by
        /// SET_SYNC_LOC_BIROU.
        /// </summary>
        public NA_ImportExportRapid(FbConnection vfdbcon, VFUtils vfu)
        {
            this.InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
            if (this.vfu.SET_SYNC_LOC_BIROU())
            {
                this.radio_birou.Checked = true;
                this.radio_magazin.Checked = false;
            }
            else
            {
                this.radio_birou.Checked = false;
                this.radio_magazin.Checked = true;
            }
            // One log file per form instance, named from the current time formatted with
            // filenameformat; the folders are not created here but by WriteLog on each call.
            this.logname = this.vfu.root_path + "/log/import_export_log/" + DateTime.Now.ToString(this.vfu.filenameformat) + ".log";
            // FillGest queries vfdbcon, so it has to run after the connection field is assigned.
            this.FillGest();
            this.box_filename.Text = this.vfu.SET_SYNC_DIRNAME();
        }

        /// <summary>
        /// The dialog result is not checked, so whatever SelectedPath holds after the dialog closes
        /// replaces the directory text, including after a cancel.
        /// </summary>
        private void btn_browse_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog_dir.ShowDialog();
            this.box_filename.Text = this.folderBrowserDialog_dir.SelectedPath;
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the whole sync on the UI thread. The button is disabled for the duration and
        /// re-enabled at the end of the normal path. An empty directory text only logs an error,
        /// and a missing directory is created before anything is written.
        /// </summary>
        private void btn_sincronizare_Click(object sender, EventArgs e)
        {
            try
            {
                string path = this.box_filename.Text;
                if (path.Length > 0)
                {
                    this.btn_sincronizare.Enabled = false;
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    // Replaces both settings by deleting and then inserting. SYNC_LOC_BIROU is
                    // removed here and inserted again below with YES or NO according to the radio
                    // choice. The one command object serves all three statements, and @path is
                    // added only before the insert that uses it.
                    FbCommand c = this.vfdbcon.CreateCommand();
                    c.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='SYNC_LOC_BIROU'";
                    c.ExecuteNonQuery();
                    c.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='SYNC_FILEDIR'";
                    c.ExecuteNonQuery();
                    c.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES ('SYNC_FILEDIR',@path)";
                    c.Parameters.AddWithValue("@path", path);
                    c.ExecuteNonQuery();
                    c.Dispose();
                    // Export runs before import on both sides. All four methods catch their own
                    // exceptions, so a failing export does not stop the import that follows it.
                    if (this.radio_birou.Checked)
                    {
                        FbCommand command2 = this.vfdbcon.CreateCommand();
                        command2.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES ('SYNC_LOC_BIROU','YES')";
                        command2.ExecuteNonQuery();
                        command2.Dispose();
                        this.ExportReceptii(path);
                        this.ImportVanzari(path);
                    }
                    else
                    {
                        FbCommand command3 = this.vfdbcon.CreateCommand();
                        command3.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES ('SYNC_LOC_BIROU','NO')";
                        command3.ExecuteNonQuery();
                        command3.Dispose();
                        this.ImportReceptii(path);
                        this.ExportVanzari(path);
                    }
                    this.btn_sincronizare.Enabled = true;
                }
                else
                {
                    this.WriteLog("CALE ERONATA!");
                }
            }
            catch (Exception exception)
            {
                // Reached by failures in the directory and settings steps, since the export and
                // import methods handle their own errors.
                this.mylog.LogMessage("ImportExportRapid::sincronizareclick" + exception.ToString());
            }
        }

        /// <summary>
        /// Disposes only the designer components; vfdbcon and vfu come from the caller and are not
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Writes every RECEPTIE whose EXPORTED is not 'YES', in ID order, as one line per
        /// RECEPTIE_PROD row. Each line holds eight quoted fields: product ID, GetNumeProdus,
        /// VALOARE_BUC, GetPretBrutProdus, the VAT value, barcode, category name and CANTITATEA.
        /// This is the order ImportReceptii reads them back. A receipt's lines are buffered and
        /// written together, so a receipt that fails midway leaves no partial lines, and failed
        /// receipts stay unexported.
        /// </summary>
        private void ExportReceptii(string path4files)
        {
            try
            {
                // Deleting an existing file first makes AppendText start from an empty file, so
                // each export replaces the previous one instead of adding to it.
                string path = path4files + "/vf_export_intrari.dat";
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                TextWriter writer = File.AppendText(path);
                int totalNirNeexportat = this.vfu.GetTotalNirNeexportat();
                this.progressBar_status.Minimum = 0;
                this.progressBar_status.Maximum = totalNirNeexportat;
                FbCommand command = this.vfdbcon.CreateCommand();
                command.CommandText = "SELECT ID FROM RECEPTIE WHERE EXPORTED!='YES' ORDER BY ID";
                // This reader stays open while the nested RECEPTIE_PROD queries run and while
                // failed IDs are added as parameters to the same command; the command text is
                // replaced only after the reader is closed.
                FbDataReader reader = command.ExecuteReader();
                int exportedCount = 0;
                int failedCount = 0;
                while (reader.Read())
                {
                    try
                    {
                        int recId = reader.GetInt32(0);
                        TextWriter recWriter = new StringWriter();
                        FbCommand command2 = this.vfdbcon.CreateCommand();
                        // recId comes from GetInt32, so only an integer is concatenated into the
                        // SQL text.
                        command2.CommandText = "SELECT PROD_ID, CANTITATEA, VALOARE_BUC, TVA_ID FROM RECEPTIE_PROD WHERE REC_ID=" + recId;
                        FbDataReader reader2 = command2.ExecuteReader();
                        while (reader2.Read())
                        {
                            string productId = reader2.GetString(0);
                            decimal cantitate = reader2.GetDecimal(1);
                            // Quantity is rounded to 3 decimals and unit value to 4, halves away
                            // from zero: a quantity of 1.0005 becomes 1.001 and a value of 1.23455
                            // becomes 1.2346.
                            cantitate = Math.Round(cantitate, 3, MidpointRounding.AwayFromZero);
                            decimal valoareBuc = reader2.GetDecimal(2);
                            valoareBuc = Math.Round(valoareBuc, 4, MidpointRounding.AwayFromZero);
                            // Name, gross price, VAT, barcode and category come from the product's
                            // current data through vfu at export time, not from the receipt row.
                            string numeProdus = this.vfu.GetNumeProdus(productId);
                            decimal pretBrutProdus = this.vfu.GetPretBrutProdus(productId);
                            decimal valoareTva = this.vfu.GetValueTva(this.vfu.GetTvaId4Produs(productId));
                            string barcodeProdus = this.vfu.GetBarcodeProdus(productId);
                            string numeCategorie = this.vfu.GetNumeCategorie(this.vfu.GetCatProdus(productId));
                            // string.Concat gives decimals their current-culture ToString form,
                            // and the importer reads them with decimal.Parse in its own current
                            // culture, so the numbers round-trip when both machines use the same
                            // culture.
                            recWriter.WriteLine(string.Concat(new object[] { "\"", productId, "\",\"", numeProdus, "\",\"", valoareBuc, "\",\"", pretBrutProdus, "\",\"", valoareTva, "\",\"", barcodeProdus, "\",\"", numeCategorie, "\",\"", cantitate, "\"" }));
                            this.WriteLog(">>EXPNIR>>[" + productId + "]" + numeProdus + ":" + cantitate);
                        }
                        reader2.Close();
                        reader2.Dispose();
                        command2.Dispose();
                        exportedCount++;
                        // Value is set before the buffered text is written, so an exception here
                        // (ProgressBar rejects a Value above Maximum) sends the receipt to the
                        // catch with none of its lines written.
                        this.progressBar_status.Value = exportedCount;
                        writer.Write(recWriter.ToString());
                    }
                    catch (Exception exception)
                    {
                        this.WriteLog("Exporting:...ERROR" + exception.ToString());
                        // Re-reads the failing receipt's ID from the still-open reader and stores
                        // it under a fresh parameter name; failedCount++ makes the names @failed0,
                        // @failed1 and so on.
                        command.Parameters.AddWithValue("@failed" + failedCount++, reader.GetInt32(0));
                    }
                }
                reader.Close();
                reader.Dispose();
                // Runs after the loop and marks every receipt not yet exported, except those
                // whose lines failed in the per-receipt catch, so those are offered again.
                command.CommandText = "UPDATE RECEPTIE SET EXPORTED='YES' WHERE EXPORTED!='YES'";
                // Two failures on IDs 7 and 12 give @failed0=7 and @failed1=12, and the text gains
                // " AND ID<>@failed0 AND ID<>@failed1"; with no failures the loop adds nothing.
                for (int f = 0; f < failedCount; f++) command.CommandText += " AND ID<>@failed" + f;
                command.ExecuteNonQuery();
                command.Dispose();
                writer.Close();
                writer.Dispose();
                this.WriteLog("== EXPORT NIR DONE ==");
            }
            catch (Exception exception2)
            {
                // An exception raised before the UPDATE leaves every receipt unflagged, so the
                // next run exports all of them again.
                this.mylog.LogMessage("ImportExportRapid::importXLS-PRODUSE" + exception2.ToString());
            }
        }

        /// <summary>
        /// Same shape as ExportReceptii, but it reads BON_FISCAL and BON_FISCAL_PROD and writes
        /// vf_export_iesiri.dat. The third field is GetValoareProdus, the fourth is the line's
        /// VALOARE_CU_TVA, and the fifth resolves the line's own TVA_ID. ImportVanzari reads these
        /// three back into valoareInventar, pretVanzare and valoareTva.
        /// </summary>
        private void ExportVanzari(string path4files)
        {
            try
            {
                string path = path4files + "/vf_export_iesiri.dat";
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                TextWriter writer = File.AppendText(path);
                int totalBonNeexportat = this.vfu.GetTotalBonNeexportat();
                this.progressBar_status.Minimum = 0;
                this.progressBar_status.Maximum = totalBonNeexportat;
                FbCommand command = this.vfdbcon.CreateCommand();
                command.CommandText = "SELECT ID FROM BON_FISCAL WHERE EXPORTED!='YES' ORDER BY ID";
                FbDataReader reader = command.ExecuteReader();
                int exportedCount = 0;
                int failedCount = 0;
                while (reader.Read())
                {
                    try
                    {
                        FbCommand command2 = this.vfdbcon.CreateCommand();
                        TextWriter recWriter = new StringWriter();
                        // BON_ID is the outer reader's current ID from GetInt32, concatenated as
                        // an integer.
                        command2.CommandText = "SELECT PRODID, CANT,VALOARE_CU_TVA, TVA_ID FROM BON_FISCAL_PROD WHERE BON_ID=" + reader.GetInt32(0);
                        FbDataReader reader2 = command2.ExecuteReader();
                        while (reader2.Read())
                        {
                            string productId = reader2.GetString(0);
                            decimal cantitate = reader2.GetDecimal(1);
                            // Only the quantity is rounded here (3 decimals, halves away from
                            // zero); VALOARE_CU_TVA is written as read.
                            cantitate = Math.Round(cantitate, 3, MidpointRounding.AwayFromZero);
                            decimal valoareProdus = this.vfu.GetValoareProdus(productId);
                            string numeProdus = this.vfu.GetNumeProdus(productId);
                            decimal valoareCuTva = reader2.GetDecimal(2);
                            decimal valoareTva = this.vfu.GetValueTva(reader2.GetInt32(3));
                            string barcodeProdus = this.vfu.GetBarcodeProdus(productId);
                            string numeCategorie = this.vfu.GetNumeCategorie(this.vfu.GetCatProdus(productId));
                            recWriter.WriteLine(string.Concat(new object[] { "\"", productId, "\",\"", numeProdus, "\",\"", valoareProdus, "\",\"", valoareCuTva, "\",\"", valoareTva, "\",\"", barcodeProdus, "\",\"", numeCategorie, "\",\"", cantitate, "\"" }));
                            this.WriteLog(">>EXPBON>>[" + productId + "]" + numeProdus + ":" + cantitate);
                        }
                        reader2.Close();
                        reader2.Dispose();
                        command2.Dispose();
                        exportedCount++;
                        this.progressBar_status.Value = exportedCount;
                        // As in ExportReceptii, the sale's lines are written only after all of
                        // them were read, so a failing sale contributes nothing to the file.
                        writer.Write(recWriter.ToString());
                    }
                    catch (Exception exception)
                    {
                        this.WriteLog("Exporting:...ERROR" + exception.ToString());
                        command.Parameters.AddWithValue("@failed" + failedCount++, reader.GetInt32(0));
                    }
                }
                reader.Close();
                reader.Dispose();
                // Runs after the loop and marks every sale not yet exported, except those that
                // failed in the per-sale catch.
                command.CommandText = "UPDATE BON_FISCAL SET EXPORTED='YES' WHERE EXPORTED!='YES'";
                for (int f = 0; f < failedCount; f++) command.CommandText += " AND ID<>@failed" + f;
                command.ExecuteNonQuery();
                command.Dispose();
                writer.Close();
                writer.Dispose();
                this.WriteLog("== EXPORT CASA DONE ==");
            }
            catch (Exception exception2)
            {
                // An exception raised before the UPDATE leaves every sale unflagged for the next
                // run.
                this.mylog.LogMessage("ImportExportRapid::ExportVanzari" + exception2.ToString());
            }
        }

        /// <summary>
        /// Fills combo_gest with the DENUMIRE of every GRUP_PRODUSE row whose PARENT is 0, sorted
        /// by name; a NULL name shows as N/A. The imports turn the selected text into gestId
        /// through GetIdCategorie, so this list decides whose stock they change.
        /// </summary>
        private void FillGest()
        {
            try
            {
                this.combo_gest.Items.Clear();
                IDbCommand command = this.vfdbcon.CreateCommand();
                command.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
                IDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    string item = "N/A";
                    if (!reader.IsDBNull(0))
                    {
                        item = reader.GetString(0);
                    }
                    this.combo_gest.Items.Add(item);
                }
                reader.Close();
                reader.Dispose();
                command.Dispose();
                // With no rows, setting index 0 throws ArgumentOutOfRangeException, which is
                // logged; the imports then fail on a null SelectedItem and end in their outer
                // catch.
                this.combo_gest.SelectedIndex = 0;
            }
            catch (Exception exception)
            {
                this.mylog.LogMessage("Impexp rapid:FillGest:" + exception.ToString());
            }
        }

        /// <summary>
        /// Reads vf_export_intrari.dat and adds each line's quantity to the product's stock in the
        /// selected gestiune, creating the product when its ID is unknown. A bad line is logged
        /// with its number and skipped. An exception outside the per-line handling skips the copy
        /// and delete at the end and leaves the .dat in place.
        /// </summary>
        private void ImportReceptii(string path4files)
        {
            try
            {
                // Looked up once from the combo text and used for every stock read and write in
                // this import.
                int gestId = this.vfu.GetIdCategorie(this.combo_gest.SelectedItem.ToString(), true);
                string path = path4files + "/vf_export_intrari.dat";
                string destFileName = path4files + "/vf_export_intrari.bak";
                int lineCount = (int)this.vfu.LineCount(path, true);
                using (CSVReader reader = new CSVReader(path))
                {
                    this.progressBar_status.Minimum = 0;
                    this.progressBar_status.Maximum = lineCount;
                    int lineNo = 0;
                    string[] fields;
                    // The loop ends when GetCSVLine returns null. lineNo is 1-based and is the
                    // number the error log reports.
                    while ((fields = reader.GetCSVLine()) != null)
                    {
                        lineNo++;
                        this.progressBar_status.Value = lineNo;
                        try
                        {
                            IDataReader reader2;
                            FbCommand command;
                            FbCommand command3;
                            IDataReader reader3;
                            int maxIdm;
                            // Fields are taken by position in the order ExportReceptii writes
                            // them; a line with fewer than eight fields throws
                            // IndexOutOfRangeException and is skipped by the per-line catch.
                            string productId = fields[0];
                            string numeProdus = fields[1];
                            decimal valoareInventar = 0M;
                            // Each number is parsed separately: an unparsable value is logged and
                            // stays 0, and the line is still imported with that 0.
                            try
                            {
                                valoareInventar = decimal.Parse(fields[2]);
                            }
                            catch (Exception)
                            {
                                this.WriteLog("Eroare citire valoare inventar:" + productId);
                            }
                            decimal pretVanzare = 0M;
                            try
                            {
                                pretVanzare = decimal.Parse(fields[3]);
                            }
                            catch (Exception)
                            {
                                this.WriteLog("Eroare citire pret vanzare:" + productId);
                            }
                            decimal valoareTva = 0M;
                            try
                            {
                                valoareTva = decimal.Parse(fields[4]);
                            }
                            catch (Exception)
                            {
                                this.WriteLog("Eroare citire valoare tva:" + productId);
                            }
                            string imgCodeBase = fields[5];
                            string numeCategorie = fields[6];
                            decimal prodStoc = 0M;
                            try
                            {
                                prodStoc = decimal.Parse(fields[7]);
                            }
                            catch (Exception)
                            {
                                this.WriteLog("Eroare citire cantitate produs:" + productId);
                            }
                            this.vfu.GetCatTva(valoareTva);
                            int catProd = this.vfu.GetIdCategorie(numeCategorie, false);
                            // um4Prod goes to AMBALAJ on insert, and umProd goes to UM on both
                            // insert and update.
                            int um4Prod = 4;
                            int umProd = 1;
                            // PRET gets the net price that CALC_GetNetValueFromBrut derives from
                            // the gross pretVanzare and the VAT value, while BRUT keeps
                            // pretVanzare itself.
                            decimal pretNetProd = this.vfu.CALC_GetNetValueFromBrut(pretVanzare, valoareTva);
                            bool prodExisted = false;
                            command = this.vfdbcon.CreateCommand();
                            command.CommandText = "SELECT NUME FROM PRODUSE WHERE ID=@id";
                            command.Parameters.AddWithValue("@id", productId);
                            reader2 = command.ExecuteReader(CommandBehavior.SingleRow);
                            // A product counts as existing only when its row is found and NUME is
                            // not NULL; a row with a NULL name takes the insert branch.
                            if (reader2.Read() && !reader2.IsDBNull(0))
                            {
                                prodExisted = true;
                            }
                            reader2.Close();
                            reader2.Dispose();
                            command.Dispose();
                            if (prodExisted)
                            {
                                // Receipts add stock: a current stock of 10 in gestId plus an
                                // imported 3 gives 13. Name, group, prices, PRODIMG (the sixth
                                // field) and VALOARE are also overwritten with the file's values.
                                decimal stocCurent = this.vfu.GetStocProdus(productId, gestId);
                                decimal stocNou = stocCurent + prodStoc;
                                command3 = this.vfdbcon.CreateCommand();
                                command3.CommandText = string.Concat(new object[] { "UPDATE PRODUSE SET NUME=@nume,GRUP_PRODUS=", catProd, ",PRET=", pretNetProd, ",BRUT=", pretVanzare, ",UM=", umProd, ",STOC=", stocNou, ",STATUS='OK',PRODIMG=@img,VALOARE=", valoareInventar, " WHERE ID=@id" });
                                command3.Parameters.AddWithValue("@nume", numeProdus);
                                command3.Parameters.AddWithValue("@img", imgCodeBase);
                                command3.Parameters.AddWithValue("@id", productId);
                                command3.ExecuteNonQuery();
                                // STOC is written directly in PRODUSE, then SetStocProdus records
                                // the same new value for gestId with the current time and
                                // loggeduserid.
                                this.vfu.SetStocProdus(productId, stocNou, gestId, "Import rapid NIR", "Sincronizare birou-magazin", pretVanzare, DateTime.Now, this.vfu.loggeduserid);
                                this.WriteLog(">>IMPNIR>>[" + productId + "] " + numeProdus + " UPD:" + stocCurent + ">>" + stocNou);
                                command3.Dispose();
                            }
                            else
                            {
                                // The new IDM is max(IDM)+1, or 1 for an empty table or a NULL
                                // maximum: a maximum of 41 gives 42. It is read in one statement
                                // and used in the next, written as a quoted literal.
                                command3 = this.vfdbcon.CreateCommand();
                                command3.CommandText = "SELECT max(IDM) FROM PRODUSE";
                                maxIdm = 0;
                                reader3 = command3.ExecuteReader(CommandBehavior.SingleRow);
                                if (reader3.Read() && !reader3.IsDBNull(0))
                                {
                                    maxIdm = reader3.GetInt32(0);
                                }
                                int newIdm = maxIdm + 1;
                                reader3.Close();
                                reader3.Dispose();
                                command3.Dispose();
                                string insertSql = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,BRUT,VALOARE) VALUES ('" + newIdm + "',@id,@nume," + catProd + "," + um4Prod + "," + pretNetProd + "," + umProd + "," + prodStoc + ",'OK',@img," + pretVanzare + "," + valoareInventar + ")";
                                command3 = this.vfdbcon.CreateCommand();
                                command3.CommandText = insertSql;
                                command3.Parameters.AddWithValue("@id", productId);
                                command3.Parameters.AddWithValue("@nume", numeProdus);
                                command3.Parameters.AddWithValue("@img", imgCodeBase);
                                command3.ExecuteNonQuery();
                                // A new product starts with exactly the imported quantity, both in
                                // PRODUSE.STOC and through SetStocProdus.
                                this.vfu.SetStocProdus(productId, prodStoc, gestId, "Import rapid NIR", "Sincronizare birou-magazin", pretVanzare, DateTime.Now, this.vfu.loggeduserid);
                                this.WriteLog(">>IMPNIR>>[" + productId + "] " + numeProdus + " NOU:" + prodStoc);
                                command3.Dispose();
                            }
                        }
                        catch (Exception exception)
                        {
                            this.WriteLog("ERROR READING LINE: " + lineNo + " :: " + exception.ToString());
                        }
                    }
                }
                this.WriteLog("== IMPORT NIR DONE ==");
                // Overwrites any earlier .bak and then deletes the .dat, even when some lines
                // failed, so a later sync does not import the same lines again.
                File.Copy(path, destFileName, true);
                File.Delete(path);
            }
            catch (Exception exception2)
            {
                this.WriteLog("Eroare accesare fisier");
                this.mylog.LogMessage("ImportExportRapid::importXLS-PRODUSE" + exception2.ToString());
            }
        }

        /// <summary>
        /// Reads vf_export_iesiri.dat and books every line as a sale. The quantity is taken off the
        /// product's stock in the selected gestiune, and unknown products are created with negative
        /// stock. Each line is appended as a BON_FISCAL_PROD row under a single BON_FISCAL header
        /// created for this import. Per-line error handling and the final move from .dat to .bak
        /// work as in ImportReceptii.
        /// </summary>
        private void ImportVanzari(string path4files)
        {
            try
            {
                int maxIdm;
                int gestId = this.vfu.GetIdCategorie(this.combo_gest.SelectedItem.ToString(), true);
                string path = path4files + "/vf_export_iesiri.dat";
                string destFileName = path4files + "/vf_export_iesiri.bak";
                int lineCount = (int)this.vfu.LineCount(path, true);
                FbCommand command = this.vfdbcon.CreateCommand();
                // The header ID is max(ID)+1, or 1 for an empty table. The header is inserted
                // before CSVReader opens the file, so it exists even when no line imports.
                command.CommandText = "SELECT max(ID) FROM BON_FISCAL";
                IDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);
                int maxBonId = 0;
                if (reader.Read() && !reader.IsDBNull(0))
                {
                    maxBonId = reader.GetInt32(0);
                }
                int bonId = maxBonId + 1;
                reader.Close();
                reader.Dispose();
                command.Dispose();
                command = this.vfdbcon.CreateCommand();
                // The header gets an empty NR, zero totals, STATUS CLOSED, and DATA_ADD as the
                // current time formatted with dblongdateformat and embedded as a quoted literal.
                command.CommandText = string.Concat(new object[] { "INSERT INTO BON_FISCAL(ID,NR, ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,STATUS) VALUES (", bonId, ",'',", this.vfu.loggeduserid, ",'", DateTime.Now.ToString(this.vfu.dblongdateformat), "',0,0,0,'CLOSED')" });
                command.ExecuteNonQuery();
                command.Dispose();
                using (CSVReader reader2 = new CSVReader(path))
                {
                    this.progressBar_status.Minimum = 0;
                    this.progressBar_status.Maximum = lineCount;
                    int lineNo = 0;
                    string[] fields;
                    while ((fields = reader2.GetCSVLine()) != null)
                    {
                        lineNo++;
                        this.progressBar_status.Value = lineNo;
                        try
                        {
                            IDataReader reader3;
                            FbCommand command2;
                            IDataReader reader4;
                            string stringProduct;
                            string productId = fields[0];
                            string numeProdus = fields[1];
                            decimal valoareInventar = 0M;
                            try
                            {
                                valoareInventar = decimal.Parse(fields[2]);
                            }
                            catch (Exception)
                            {
                                this.WriteLog("Eroare citire valoare inventar:" + productId);
                            }
                            decimal pretVanzare = 0M;
                            try
                            {
                                pretVanzare = decimal.Parse(fields[3]);
                            }
                            catch (Exception)
                            {
                                this.WriteLog("Eroare citire pret vanzare:" + productId);
                            }
                            decimal valoareTva = 0M;
                            try
                            {
                                valoareTva = decimal.Parse(fields[4]);
                            }
                            catch (Exception)
                            {
                                this.WriteLog("Eroare citire valoare tva:" + productId);
                            }
                            string imgCodeBase = fields[5];
                            string numeCategorie = fields[6];
                            decimal cantitate = 0M;
                            try
                            {
                                cantitate = decimal.Parse(fields[7]);
                            }
                            catch (Exception)
                            {
                                this.WriteLog("Eroare citire cantitate produs:" + productId);
                            }
                            // catTva becomes the TVA_ID of the BON_FISCAL_PROD row inserted for
                            // this line.
                            int catTva = this.vfu.GetCatTva(valoareTva);
                            int catProd = this.vfu.GetIdCategorie(numeCategorie, false);
                            int um4Prod = 4;
                            int umProd = 1;
                            decimal pretNetProd = this.vfu.CALC_GetNetValueFromBrut(pretVanzare, valoareTva);
                            bool prodExisted = false;
                            command2 = this.vfdbcon.CreateCommand();
                            command2.CommandText = "SELECT NUME FROM PRODUSE WHERE ID=@id";
                            command2.Parameters.AddWithValue("@id", productId);
                            reader3 = command2.ExecuteReader(CommandBehavior.SingleRow);
                            if (reader3.Read() && !reader3.IsDBNull(0))
                            {
                                prodExisted = true;
                            }
                            reader3.Close();
                            reader3.Dispose();
                            command2.Dispose();
                            // For an existing product only STOC and STATUS change; name, prices
                            // and group keep their stored values. Sales subtract: a stock of 10
                            // minus a sold 3 gives 7, and the result may go below zero.
                            if (prodExisted)
                            {
                                decimal prodStoc = this.vfu.GetStocProdus(productId, gestId);
                                decimal stocNou = prodStoc - cantitate;
                                command = this.vfdbcon.CreateCommand();
                                command.CommandText = string.Concat(new object[] { "UPDATE PRODUSE SET STOC=", stocNou, ",STATUS='OK' WHERE ID=@id" });
                                command.Parameters.AddWithValue("@id", productId);
                                command.ExecuteNonQuery();
                                this.vfu.SetStocProdus(productId, stocNou, gestId, "Import rapid BF " + bonId, "Sincronizare birou-magazin", pretVanzare, DateTime.Now, this.vfu.loggeduserid);
                                this.WriteLog(">>IMPBON>>[" + productId + "] " + numeProdus + " UPD:" + prodStoc + ">>" + stocNou);
                                command.Dispose();
                            }
                            else
                            {
                                command = this.vfdbcon.CreateCommand();
                                command.CommandText = "SELECT max(IDM) FROM PRODUSE";
                                reader4 = command.ExecuteReader(CommandBehavior.SingleRow);
                                maxIdm = 0;
                                if (reader4.Read() && !reader4.IsDBNull(0))
                                {
                                    maxIdm = reader4.GetInt32(0);
                                }
                                int newIdm = maxIdm + 1;
                                reader4.Close();
                                reader4.Dispose();
                                command.Dispose();
                                // A product first seen in a sale starts at minus the sold
                                // quantity: 2 sold gives a stock of -2.
                                decimal stocInitial = 0M - cantitate;
                                string insertSql = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,BRUT,VALOARE) VALUES ('" + newIdm + "',@id,@nume," + catProd + "," + um4Prod + "," + pretNetProd + "," + umProd + "," + stocInitial + ",'OK',@img," + pretVanzare + "," + valoareInventar + ")";
                                command = this.vfdbcon.CreateCommand();
                                command.CommandText = insertSql;
                                command.Parameters.AddWithValue("@id", productId);
                                command.Parameters.AddWithValue("@nume", numeProdus);
                                command.Parameters.AddWithValue("@img", imgCodeBase);
                                command.ExecuteNonQuery();
                                this.vfu.SetStocProdus(productId, stocInitial, gestId, "Import rapid BF " + bonId, "Sincronizare birou-magazin", pretVanzare, DateTime.Now, this.vfu.loggeduserid);
                                this.WriteLog(">>IMPBON>>[" + productId + "] " + numeProdus + " NOU:" + cantitate);
                                command.Dispose();
                            }
                            // Runs after either branch, so a line is added only once its product
                            // row exists; an exception earlier in the line skips the line insert
                            // too.
                            command = this.vfdbcon.CreateCommand();
                            command.CommandText = "SELECT max(ID) FROM BON_FISCAL_PROD";
                            reader4 = command.ExecuteReader(CommandBehavior.SingleRow);
                            int maxBonProdId = 0;
                            if (reader4.Read() && !reader4.IsDBNull(0))
                            {
                                maxBonProdId = reader4.GetInt32(0);
                            }
                            reader4.Close();
                            reader4.Dispose();
                            command.Dispose();
                            int bonProdId = maxBonProdId + 1;
                            // Each line gets ID max(ID)+1 and points through bonId to the header
                            // created at the start of this import. VALOARE_TVA is written as 0 and
                            // VALOARE_FARA_TVA as the net price.
                            stringProduct = "INSERT INTO BON_FISCAL_PROD(ID,BON_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA) VALUES (" + bonProdId + "," + bonId + ",@id,@nume," + cantitate + "," + catTva + "," + pretNetProd + ",0," + pretVanzare + ")";
                            command = this.vfdbcon.CreateCommand();
                            command.CommandText = stringProduct;
                            command.Parameters.AddWithValue("@id", productId);
                            command.Parameters.AddWithValue("@nume", numeProdus);
                            command.ExecuteNonQuery();
                            command.Dispose();
                        }
                        catch (Exception exception)
                        {
                            this.WriteLog("ERROR READING LINE: " + lineNo + " :: " + exception.ToString());
                        }
                    }
                }
                this.WriteLog("== IMPORT CASA DONE ==");
                // As in ImportReceptii, the file moves to .bak even when some lines failed.
                File.Copy(path, destFileName, true);
                File.Delete(path);
            }
            catch (Exception exception2)
            {
                this.WriteLog("Eroare accesare fisier");
                this.mylog.LogMessage("ImportExportRapid::import CASA" + exception2.ToString());
            }
        }

        /// <summary>
        /// Builds the layout and wires four event handlers: Click on both radios, btn_browse and
        /// btn_sincronizare.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(NA_ImportExportRapid));
            this.label1 = new Label();
            this.box_filename = new TextBox();
            this.progressBar_status = new ProgressBar();
            this.rtfTerminal = new RichTextBox();
            this.label2 = new Label();
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.radio_birou = new RadioButton();
            this.radio_magazin = new RadioButton();
            this.label3 = new Label();
            this.label4 = new Label();
            this.folderBrowserDialog_dir = new FolderBrowserDialog();
            this.btn_browse = new Button();
            this.btn_sincronizare = new Button();
            this.combo_gest = new ComboBox();
            this.label5 = new Label();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            base.SuspendLayout();
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(5, 0x1c);
            this.label1.Name = "label1";
            this.label1.Size = new Size(243, 0x13);
            this.label1.TabIndex = 0;
            this.label1.Text = "1. alegeti locatia unde sinteti";
            this.box_filename.Enabled = false;
            this.box_filename.Location = new Point(0x1c, 0x113);
            this.box_filename.Name = "box_filename";
            this.box_filename.ReadOnly = true;
            this.box_filename.Size = new Size(0xff, 20);
            this.box_filename.TabIndex = 0x74;
            this.progressBar_status.Location = new Point(12, 0x17a);
            this.progressBar_status.Name = "progressBar_status";
            this.progressBar_status.Size = new Size(0x2a2, 15);
            this.progressBar_status.Step = 1;
            this.progressBar_status.TabIndex = 0x7f;
            this.rtfTerminal.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.rtfTerminal.BackColor = Color.White;
            this.rtfTerminal.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rtfTerminal.ForeColor = Color.Black;
            this.rtfTerminal.Location = new Point(0x146, 50);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.Size = new Size(360, 0x142);
            this.rtfTerminal.TabIndex = 0xed;
            this.rtfTerminal.Text = "";
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(5, 8);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x26e, 13);
            this.label2.TabIndex = 0xee;
            this.label2.Text = "Acest modul va permite sincronizarea stocului intre doua calculatoare, neconectate intre ele prin intermediul unei fisier de tranzactie";
            this.pictureBox1.Image = Resources.computer_rec_s;
            this.pictureBox1.Location = new Point(5, 50);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x98, 0xa7);
            this.pictureBox1.TabIndex = 0xef;
            this.pictureBox1.TabStop = false;
            this.pictureBox2.Image = Resources.computer_pos;
            this.pictureBox2.Location = new Point(0xa3, 50);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(0x9d, 0xa7);
            this.pictureBox2.TabIndex = 0xf0;
            this.pictureBox2.TabStop = false;
            this.radio_birou.AutoSize = true;
            this.radio_birou.ForeColor = Color.White;
            this.radio_birou.Location = new Point(0x1c, 0xdf);
            this.radio_birou.Name = "radio_birou";
            this.radio_birou.Size = new Size(0x5d, 0x11);
            this.radio_birou.TabIndex = 0xf1;
            this.radio_birou.TabStop = true;
            this.radio_birou.Text = " Birou receptie";
            this.radio_birou.UseVisualStyleBackColor = true;
            this.radio_birou.Click += new EventHandler(this.radio_birou_Click);
            this.radio_magazin.AutoSize = true;
            this.radio_magazin.ForeColor = Color.White;
            this.radio_magazin.Location = new Point(0xcf, 0xdf);
            this.radio_magazin.Name = "radio_magazin";
            this.radio_magazin.Size = new Size(0x41, 0x11);
            this.radio_magazin.TabIndex = 0xf2;
            this.radio_magazin.TabStop = true;
            this.radio_magazin.Text = "Magazin";
            this.radio_magazin.UseVisualStyleBackColor = true;
            this.radio_magazin.Click += new EventHandler(this.radio_magazin_Click);
            this.label3.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(5, 0xfd);
            this.label3.Name = "label3";
            this.label3.Size = new Size(243, 0x13);
            this.label3.TabIndex = 0xf3;
            this.label3.Text = "2. alegeti directorul de date";
            this.label4.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label4.ForeColor = Color.White;
            this.label4.Location = new Point(5, 0x131);
            this.label4.Name = "label4";
            this.label4.Size = new Size(243, 0x13);
            this.label4.TabIndex = 0xf4;
            this.label4.Text = "3. import/export";
            this.btn_browse.BackColor = Color.DimGray;
            this.btn_browse.BackgroundImage = (Image)resources.GetObject("btn_browse.BackgroundImage");
            this.btn_browse.ForeColor = Color.Black;
            this.btn_browse.Location = new Point(0x120, 0x111);
            this.btn_browse.Name = "btn_browse";
            this.btn_browse.Size = new Size(0x20, 0x18);
            this.btn_browse.TabIndex = 0x76;
            this.btn_browse.Text = "...";
            this.btn_browse.UseVisualStyleBackColor = true;
            this.btn_browse.Click += new EventHandler(this.btn_browse_Click);
            this.btn_sincronizare.BackgroundImageLayout = ImageLayout.Zoom;
            this.btn_sincronizare.ForeColor = Color.Black;
            this.btn_sincronizare.Image = Resources.shell32_dll_I4163_0409;
            this.btn_sincronizare.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_sincronizare.Location = new Point(0x1c, 0x147);
            this.btn_sincronizare.Name = "btn_sincronizare";
            this.btn_sincronizare.Size = new Size(0xc5, 0x2d);
            this.btn_sincronizare.TabIndex = 0xf5;
            this.btn_sincronizare.Text = "Sincronizare";
            this.btn_sincronizare.UseVisualStyleBackColor = true;
            this.btn_sincronizare.Click += new EventHandler(this.btn_sincronizare_Click);
            this.combo_gest.BackColor = Color.White;
            this.combo_gest.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combo_gest.ForeColor = Color.Black;
            this.combo_gest.FormattingEnabled = true;
            this.combo_gest.Location = new Point(0x180, 0x1a);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new Size(0x12d, 0x15);
            this.combo_gest.TabIndex = 0xf7;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0x147, 0x21);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x34, 13);
            this.label5.TabIndex = 0xf6;
            this.label5.Text = "Gestiune:";
            base.AutoScaleBaseSize = new Size(5, 13);
            this.BackColor = Color.FromArgb(9, 0x4f, 0x8b);
            base.ClientSize = new Size(0x2b6, 0x18c);
            base.Controls.Add(this.combo_gest);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.btn_sincronizare);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.radio_magazin);
            base.Controls.Add(this.radio_birou);
            base.Controls.Add(this.pictureBox2);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.rtfTerminal);
            base.Controls.Add(this.progressBar_status);
            base.Controls.Add(this.btn_browse);
            base.Controls.Add(this.box_filename);
            base.Controls.Add(this.label1);
            this.ForeColor = Color.White;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            this.MaximumSize = new Size(700, 0x1a6);
            base.MinimizeBox = false;
            base.Name = "ImportExportRapid";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import/export produse";
            ((ISupportInitialize)this.pictureBox1).EndInit();
            ((ISupportInitialize)this.pictureBox2).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Appends a bold line to rtfTerminal through Control.Invoke, which runs the delegate on
        /// the thread that owns the box, and then passes the same text to mylog.LogEvent. The
        /// newline is added before the delegate captures msg, so the box and the event log both
        /// receive it.
        /// </summary>
        private void Log(string msg)
        {
            msg = msg + "\n";
            this.rtfTerminal.Invoke(new EventHandler(delegate (object o, EventArgs a)
            {
                this.rtfTerminal.SelectedText = string.Empty;
                this.rtfTerminal.SelectionFont = new Font(this.rtfTerminal.SelectionFont, FontStyle.Bold);
                this.rtfTerminal.AppendText(msg);
                this.rtfTerminal.ScrollToCaret();
            }));
            this.mylog.LogEvent(msg);
        }

        /// <summary>
        /// Both radios are set explicitly so exactly one is checked; the sync handler decides the
        /// side from radio_birou alone.
        /// </summary>
        private void radio_birou_Click(object sender, EventArgs e)
        {
            this.radio_birou.Checked = true;
            this.radio_magazin.Checked = false;
        }

        private void radio_magazin_Click(object sender, EventArgs e)
        {
            this.radio_birou.Checked = false;
            this.radio_magazin.Checked = true;
        }

        /// <summary>
        /// Creates the log folders if needed on every call and appends the line, prefixed with
        /// ToLongTimeString, to logname. It then echoes the unprefixed line through Log. The file
        /// is opened and closed for each line, so every line is on disk once WriteLog returns.
        /// </summary>
        private void WriteLog(string logline)
        {
            if (!Directory.Exists(this.vfu.root_path + "/log"))
            {
                Directory.CreateDirectory(this.vfu.root_path + "/log");
            }
            if (!Directory.Exists(this.vfu.root_path + "/log/import_export_log"))
            {
                Directory.CreateDirectory(this.vfu.root_path + "/log/import_export_log");
            }
            StreamWriter writer = File.AppendText(this.logname);
            writer.WriteLine(DateTime.Now.ToLongTimeString() + "_" + logline);
            this.Log(logline);
            writer.Close();
        }
    }
}
