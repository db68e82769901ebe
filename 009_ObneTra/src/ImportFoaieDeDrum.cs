/*
 * Imports fixed-width text files from a transfer folder into a Firebird database through a Windows
 * Forms dialog. The constructor takes an open connection, reads a config file that sets the folder
 * and a three-character shop suffix, and fills the gestion list; if autoimport is set, ImportAll
 * runs when the form loads. ImportAll picks the files whose path ends in ShopId and passes each
 * one to ImportProduse. ImportProduse handles each line by its first four characters: 0101 rows
 * change PRODUSE, 0501 rows open a receipt in RECEPTIE and RECEPTIE_FACTURI, and 0502 rows add
 * product lines to the receipt opened last. The fields docId, fdocId, nr_document and
 * total_valoare_factura carry receipt state from a 0501 row to the 0502 rows after it, so the
 * order of lines in a file matters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ObneTra;
using FirebirdSql.Data.FirebirdClient;

using RestSharp;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;


using System.Security.Cryptography;

namespace ObneTra
{
    public class ImportFoaieDeDrum : Form
    {
        /// <summary>
        /// Set from GetNextNotaReceptie by each 0501 row, then written into RECEPTIE_PROD and the
        /// log by the 0502 rows that follow it.
        /// </summary>
        string nr_document = "";

        /// <summary>
        /// Read only in the Load handler, so a caller must set it after construction and before the
        /// form is shown.
        /// </summary>
        public bool autoimport;

        /// <summary>
        /// Commands are created on this connection directly and it is never opened or closed here,
        /// so it must already be open when the form queries.
        /// </summary>
        FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;

        vflog mylog;
        VFUtils vfu;
        System.ComponentModel.Container components;

        /// <summary>
        /// InitializeComponent must run first, because fbd, box_filename and combo_gest are created
        /// there and the next steps write into them.
        /// </summary>
        public ImportFoaieDeDrum(FbConnection vfdbcon,VFUtils vfu)
        {
            InitializeComponent();

            this.vfdbcon = vfdbcon;
            this.vfu = vfu;

            mylog = new vflog();
            // This path is only provisional: LoadConfigFile always overwrites fbd.SelectedPath and
            // box_filename.Text at its end.
            string xx = vfu.SET_TranFileLocation();
            fbd.SelectedPath = xx;
            box_filename.Text = xx;
            LoadConfigFile();

            loglinecount = 0;

            FillGest();

            // The handler runs when the form is first shown, so a value of autoimport set after
            // this constructor still takes effect.
            this.Load += delegate
            {
                if (autoimport)
                {
                ImportAll();                
                }
            };
        }

        /// <summary>
        /// Fills the gestion list with top-level groups (PARENT = 0) in name order. ImportProduse
        /// later passes the selected name to vfu.GetIdCategorie, so the list must not be empty when
        /// an import runs.
        /// </summary>
        private void FillGest()
        {
            try
            {
                combo_gest.Items.Clear();

                FbCommand cmd = vfdbcon.CreateCommand();
                FbDataReader dr;

                cmd.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    string den_gest = "N/A";
                    // A NULL name is shown as "N/A", so every row still takes a slot in the list.
                    if (!dr.IsDBNull(0)) den_gest = dr.GetString(0);
                    combo_gest.Items.Add(den_gest);
                }
                dr.Close(); dr.Dispose();
                cmd.Dispose();

                // With no rows, this throws and the catch only logs it, leaving SelectedItem null;
                // ImportProduse then fails on its first step and returns false for every file.
                combo_gest.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ImpFoaieDrum:FillGest:" + ex.ToString());
            }
        }

        /// <summary>
        /// Compared against the last three characters of each file path in ImportAll; replaced by
        /// the value after "SID=" in the config file.
        /// </summary>
        string ShopId = "000";
        /// <summary>
        /// Reads the config file line by line. "DIN=" sets the folder segment (default "VAR") and
        /// "SID=" sets ShopId; a later line overrides an earlier one, and values are not trimmed.
        /// The import folder is always root_path/ftp/&lt;segment&gt;/go, for example
        /// root_path/ftp/VAR/go when the file is missing.
        /// </summary>
        private void LoadConfigFile()
        {
            string vFile = vfu.root_path + "/config/s2_sellchecker.conf";
            string lifunc = "VAR";

            if (File.Exists(vFile))
            {
                StreamReader SR = File.OpenText(vFile);
                string S = "";

                while ((S = SR.ReadLine()) != null)
                {
                    // Lines of three characters or fewer are skipped, since Substring(0, 4) needs
                    // at least four.
                    if (S.Length > 3)
                    {
                        if (S.Substring(0, 4) == "DIN=")
                        {
                            lifunc = S.Substring(4);
                        }

                        if (S.Substring(0, 4) == "SID=")
                        {
                            ShopId = S.Substring(4);
                        }
                    }
                }
            }

            string tranferFileLocation = vfu.root_path + "/ftp/" + lifunc + "/go";
            // The folder is created if missing, so GetFiles in ImportAll finds an empty folder
            // rather than a missing one.
            if (!Directory.Exists(tranferFileLocation)) Directory.CreateDirectory(tranferFileLocation);
            fbd.SelectedPath = tranferFileLocation;
            box_filename.Text = tranferFileLocation;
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
        /// docId is the RECEPTIE id of the current receipt, or -1 when its aviz already exists;
        /// fdocId is the RECEPTIE_FACTURI id. Both keep their values across lines and across files.
        /// </summary>
        int docId, fdocId;
        /// <summary>
        /// Counts Log calls since the view was last cleared; Log clears rtfTerminal once this
        /// passes 1000.
        /// </summary>
        int loglinecount;
        /// <summary>
        /// Reset by each 0501 row, added to by each 0502 row, and written to RECEPTIE_FACTURI after
        /// every added line.
        /// </summary>
        decimal total_valoare_factura;

        CheckBox check_doar_grupa;
        FolderBrowserDialog fbd;

        CheckBox check_doar_nir;
        ComboBox combo_gest;
        Label label3;

        /// <summary>
        /// Builds and places the controls. The import button calls btn_cat_Click, which runs
        /// ImportAll, and the "..." button calls btn_browse_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(ImportFoaieDeDrum));
            this.label1 = new System.Windows.Forms.Label();
            this.btn_import = new System.Windows.Forms.Button();
            this.box_filename = new System.Windows.Forms.TextBox();
            this.btn_browse = new System.Windows.Forms.Button();
            this.progressBar_status = new System.Windows.Forms.ProgressBar();

            this.rtfTerminal = new System.Windows.Forms.RichTextBox();
            this.check_doar_grupa = new System.Windows.Forms.CheckBox();
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.check_doar_nir = new System.Windows.Forms.CheckBox();
            this.combo_gest = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Director import:";
            // 
            // btn_import
            // 
            this.btn_import.BackColor = System.Drawing.Color.DimGray;
            this.btn_import.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_import.BackgroundImage")));
            this.btn_import.ForeColor = System.Drawing.Color.Black;
            this.btn_import.Location = new System.Drawing.Point(623, 6);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(56, 24);
            this.btn_import.TabIndex = 115;
            this.btn_import.Text = "Importa";
            this.btn_import.UseVisualStyleBackColor = true;
            this.btn_import.Click += new System.EventHandler(this.btn_cat_Click);
            // 
            // box_filename
            // 
            this.box_filename.Location = new System.Drawing.Point(133, 8);
            this.box_filename.Name = "box_filename";
            this.box_filename.ReadOnly = true;
            this.box_filename.Size = new System.Drawing.Size(446, 20);
            this.box_filename.TabIndex = 116;
            // 
            // btn_browse
            // 
            this.btn_browse.BackColor = System.Drawing.Color.DimGray;
            this.btn_browse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_browse.BackgroundImage")));
            this.btn_browse.ForeColor = System.Drawing.Color.Black;
            this.btn_browse.Location = new System.Drawing.Point(585, 6);
            this.btn_browse.Name = "btn_browse";
            this.btn_browse.Size = new System.Drawing.Size(32, 24);
            this.btn_browse.TabIndex = 118;
            this.btn_browse.Text = "...";
            this.btn_browse.UseVisualStyleBackColor = true;
            this.btn_browse.Click += new System.EventHandler(this.btn_browse_Click);
            // 
            // progressBar_status
            // 
            this.progressBar_status.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar_status.Location = new System.Drawing.Point(5, 484);
            this.progressBar_status.Name = "progressBar_status";
            this.progressBar_status.Size = new System.Drawing.Size(775, 23);
            this.progressBar_status.Step = 1;
            this.progressBar_status.TabIndex = 127;
            // 
            // rtfTerminal
            // 
            this.rtfTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtfTerminal.BackColor = System.Drawing.Color.White;
            this.rtfTerminal.ForeColor = System.Drawing.Color.Black;
            this.rtfTerminal.Location = new System.Drawing.Point(7, 61);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.Size = new System.Drawing.Size(773, 415);
            this.rtfTerminal.TabIndex = 238;
            this.rtfTerminal.Text = "";
            // 
            // check_doar_grupa
            // 
            this.check_doar_grupa.AutoSize = true;
            this.check_doar_grupa.Location = new System.Drawing.Point(15, 38);
            this.check_doar_grupa.Name = "check_doar_grupa";
            this.check_doar_grupa.Size = new System.Drawing.Size(129, 17);
            this.check_doar_grupa.TabIndex = 239;
            this.check_doar_grupa.Text = "Doar grupele aferente";
            this.check_doar_grupa.UseVisualStyleBackColor = true;
            // 
            // fbd
            // 
            this.fbd.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // check_doar_nir
            // 
            this.check_doar_nir.AutoSize = true;
            this.check_doar_nir.Location = new System.Drawing.Point(150, 38);
            this.check_doar_nir.Name = "check_doar_nir";
            this.check_doar_nir.Size = new System.Drawing.Size(71, 17);
            this.check_doar_nir.TabIndex = 240;
            this.check_doar_nir.Text = "Doar NIR";
            this.check_doar_nir.UseVisualStyleBackColor = true;
            // 
            // combo_gest
            // 
            this.combo_gest.BackColor = System.Drawing.Color.White;
            this.combo_gest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gest.ForeColor = System.Drawing.Color.Black;
            this.combo_gest.FormattingEnabled = true;
            this.combo_gest.Location = new System.Drawing.Point(325, 34);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new System.Drawing.Size(254, 21);
            this.combo_gest.TabIndex = 248;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(267, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 247;
            this.label3.Text = "Gestiune:";
            // 
            // ImportFoaieDeDrum
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            this.ClientSize = new System.Drawing.Size(790, 513);
            this.Controls.Add(this.combo_gest);
            this.Controls.Add(this.label3);

            this.Controls.Add(this.check_doar_nir);
            this.Controls.Add(this.check_doar_grupa);
            this.Controls.Add(this.rtfTerminal);

            this.Controls.Add(this.progressBar_status);
            this.Controls.Add(this.btn_browse);
            this.Controls.Add(this.box_filename);
            this.Controls.Add(this.btn_import);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImportFoaieDeDrum";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import avize de instotire a marfii";

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }

        Label label1;
        Button btn_import;
        TextBox box_filename;
        Button btn_browse;
        ProgressBar progressBar_status;
        RichTextBox rtfTerminal;
        /// <summary>
        /// ImportAll reads fbd.SelectedPath, not the text box, so the folder picked here is the one
        /// imported.
        /// </summary>
        private void btn_browse_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked; on cancel SelectedPath keeps its previous value,
            // and the box shows that value again.
            fbd.ShowDialog();
            box_filename.Text = fbd.SelectedPath;
        }

        /// <summary>
        /// Only files whose full path ends in the three characters of ShopId are imported and then
        /// deleted, unless their import failed; others are just logged. A ShopId longer than three
        /// characters never matches. An exception here stops the remaining files.
        /// </summary>
        private void ImportAll()
        {
            try
            {
                // Only files directly in the folder are listed, not those in subfolders.
                string[] pathfileList = Directory.GetFiles(fbd.SelectedPath);

                if (pathfileList.Length == 0)
                {
                    Log("NU EXISTA DOCUMENTE DE IMPORTAT!", 3);
                }

                foreach (string f in pathfileList)
                {
                    string suffix = "";
                    // Example: for a path ending in "avz.001" the suffix is "001", which matches
                    // when ShopId is "001".
                    if (f.Length > 3) suffix = f.Substring(f.Length - 3, 3);

                    if (suffix == ShopId)
                    {
                        // Set before the import so that every Log call for this file writes under
                        // this name.
                        varfilename = vfu.ClearFileName(Path.GetFileName(f));
                        Log("================================================", 3);
                        Log("IMPORT:" + f, 3);
                        Log("================================================", 3);

                        // ImportProduse returns true even when single lines failed and were
                        // logged, so such a file is still deleted.
                        if (ImportProduse(f))
                        {
                            Log("Stergere ...", 3);

                            File.Delete(f);

                            Log("OK. END.", 3);
                        }
                    }
                    else
                    {
                        Log("FISIER INCORECT ..." + f, 3);
                    }

                }

            }
            catch (Exception ex)
            {
                Log("ImportFoaieDeDrum::importALL" + ex.ToString(), 1);
            }
        }

        /// <summary>
        /// Used by Log as the prefix of the log name.
        /// </summary>
        string varfilename = "";
        /// <summary>
        /// Imports one file and returns true once every line has been read. It returns false if the
        /// file is missing or an exception escapes the per-line handlers, for example from a 0501
        /// row, whose code has no try of its own. The gestion, the two check boxes and the start
        /// EUR rate are read once per file.
        /// </summary>
        private bool ImportProduse(string filename)
        {
            StreamReader SR = null;
            try
            {
                // Throws if the gestion list is empty; the outer catch turns that into false, and
                // the file is kept.
                int ID_CATEGORIE_GEST = vfu.GetIdCategorie(combo_gest.SelectedItem.ToString(), true);
                bool doar_grupa = check_doar_grupa.Checked;
                bool doar_nir = check_doar_nir.Checked;

                // Only a starting rate: each 0501 row replaces it with the rate for its aviz date,
                // and 0502 rows use the rate set last.
                vfu.curs_euro = vfu.GetCursValutar("EUR", DateTime.Now);

                if (!File.Exists(filename))
                {
                    Log("FISIER INEXISTENT SAU CORUPT!", 1);
                    return false;
                }

                int dwDataLines = (int)vfu.LineCount(filename, true);

                this.Text = "Total linii:" + dwDataLines;

                progressBar_status.Minimum = 0;
                // The progress bar's maximum comes from vfu.LineCount, while Value below counts
                // only non-blank lines.
                progressBar_status.Maximum = (int)dwDataLines;

                int dwRowItterator = 0;
                string strNewLine;
                SR = System.IO.File.OpenText(filename);

                int ID_UM_BUCATA = vfu.GetIdUMBuc();
                int ID_TVA_74 = vfu.SET_DEFAUL_TVA();
                int ID_TVA_0 = vfu.GetTvaIdByValue(0);
                decimal tva_val_implicit = vfu.GetValueTva(ID_TVA_74);

                int totalyaffected = 0;
                while ((strNewLine = SR.ReadLine()) != null)
                {
                    if (strNewLine.Trim().Length == 0) continue;
                    // The counter advances only after blank lines are skipped, so error messages
                    // and log names count non-blank lines.
                    dwRowItterator++;
                    progressBar_status.Value = dwRowItterator;
                    // Lines of one to three non-blank characters advance progress but are
                    // otherwise ignored, because the prefix test needs four characters.
                    if (strNewLine.Length < 4) continue;
                    //SECTORUL DE PRODUSE
                    if (strNewLine.Substring(0, 4) == "0101" && !doar_grupa & !doar_nir)
                    {
                        try
                        {
                            // Fixed layout: type at 4, a 12-character code at 5..16, a name at
                            // 17..30, price digits at 31..36 with two decimals at 37..38, group at
                            // 39..41 and discount at 42..43. The read at 54..58 means a row
                            // shorter than 59 characters throws and is logged as an error line.
                            string TIP = strNewLine.Substring(4, 1);
                            string IDM = strNewLine.Substring(5, 12);
                            string NUME = strNewLine.Substring(17, 14);
                            // Example: "000123" and "45" give "000123.45", which parses to 123.45.
                            decimal PRET_VANZARE = decimal.Parse(strNewLine.Substring(31, 6) + "." + strNewLine.Substring(37, 2));
                            PRET_VANZARE = Math.Round(PRET_VANZARE, 2, MidpointRounding.AwayFromZero);
                            int ID_GRUP_PRODUSE = int.Parse(strNewLine.Substring(39, 3));
                            int DISCOUNT = int.Parse(strNewLine.Substring(42, 2));
                            string STOC_LA_PORNIRE = strNewLine.Substring(46, 2);
                            string VOLUMUL = strNewLine.Substring(54, 5);
                            string BARCODE = IDM;

                            // The code treats -1 from GetIdMProdus as "no product with this code".
                            int ID_IDM = vfu.GetIdMProdus(BARCODE);
                            int ID_TVA = ID_TVA_74;
                            decimal valoare_tva = tva_val_implicit;

                            // The file price is treated as gross; the net price stored in PRET
                            // comes from it and the default VAT value read before the loop.
                            decimal pretvanzare_clientfinal_net = vfu.CALC_GetNetValueFromBrut(PRET_VANZARE, valoare_tva);

                            decimal stoc_initial = 0;

                            decimal valoare_buc = 0;
                            int ID_UM = ID_UM_BUCATA;

                            // The name parsed at 17..30 is replaced here, so the log and the
                            // insert carry what GetNumeGrupa returns for the group id.
                            NUME = vfu.GetNumeGrupa(ID_GRUP_PRODUSE);

                            // An unknown code is inserted whatever TIP is, so a type "A" row for a
                            // missing product creates it instead of deleting anything.
                            if (ID_IDM == -1)
                            {
                                Log("Produs nou:" + IDM + " " + NUME, dwRowItterator);

                                FbCommand fbcSelect = vfdbcon.CreateCommand();
                                fbcSelect.CommandText = @"SELECT max(IDM) FROM PRODUSE";
                                FbDataReader rdrSelect = fbcSelect.ExecuteReader(CommandBehavior.SingleRow);
                                int docId = 0;
                                if (rdrSelect.Read() && !rdrSelect.IsDBNull(0))
                                    docId = rdrSelect.GetInt32(0);


                                // The new IDM is the current maximum plus one; on an empty table
                                // the maximum is NULL, docId stays 0 and the new IDM is 1.
                                int DOCid = docId + 1; //NEXT DOCID
                                rdrSelect.Close();
                                rdrSelect.Dispose();
                                fbcSelect.Dispose();

                                fbcSelect = vfdbcon.CreateCommand();
                                // The 12-character code fills both ID and PRODIMG; stock starts at
                                // 0.
                                fbcSelect.CommandText = @"INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,TVA_ID,BRUT,PRODTYPE,VOLUM,DESCRIERE,VALOARE,UNITATI,DISCOUNT,DATALAST) VALUES ('" + DOCid + "',@id,@nume," + ID_GRUP_PRODUSE + ",0," + pretvanzare_clientfinal_net + "," + ID_UM + "," + stoc_initial + ",'OK',@prodimg," + ID_TVA + "," + PRET_VANZARE + ",'',0,''," + valoare_buc + ",1," + DISCOUNT + ",'" + DateTime.Now.ToString(vfu.dbdateformat) + "')";
                                fbcSelect.Parameters.AddWithValue("@id", BARCODE);
                                fbcSelect.Parameters.AddWithValue("@nume", NUME ?? "");
                                fbcSelect.Parameters.AddWithValue("@prodimg", IDM);
                                fbcSelect.ExecuteNonQuery();
                                fbcSelect.Dispose();
                            }
                            else
                            {
                                // Type "A" deletes an existing product; any other type updates it.
                                if (TIP == "A")
                                {
                                    Log("Stergere produs:" + IDM + " " + NUME, dwRowItterator);
                                    FbCommand fbcUpdate = vfdbcon.CreateCommand();
                                    fbcUpdate.CommandText = "DELETE FROM PRODUSE WHERE IDM='" + ID_IDM + "'";
                                    fbcUpdate.ExecuteNonQuery();
                                    fbcUpdate.Dispose();
                                }
                                else
                                {
                                    Log("Modificare produs:" + IDM + " " + NUME, dwRowItterator);
                                    FbCommand fbcUpdate = vfdbcon.CreateCommand();
                                    // The update sets STOC back to 0 (stoc_initial) and leaves
                                    // NUME as it was.
                                    fbcUpdate.CommandText = "UPDATE PRODUSE SET ID=@id,GRUP_PRODUS=" + ID_GRUP_PRODUSE + ",AMBALAJ=0,PRET=" + pretvanzare_clientfinal_net + ",UM=" + ID_UM + ",STOC=" + stoc_initial + ",TVA_ID=" + ID_TVA + ",STATUS='OK', PRODIMG=@prodimg,BRUT=" + PRET_VANZARE + ",PRODTYPE='',VOLUM=0,DESCRIERE='',VALOARE=" + valoare_buc + ",UNITATI=1,DISCOUNT=" + DISCOUNT + " WHERE IDM='" + ID_IDM + "'";
                                    fbcUpdate.Parameters.AddWithValue("@id", BARCODE);
                                    fbcUpdate.Parameters.AddWithValue("@prodimg", IDM);
                                    fbcUpdate.ExecuteNonQuery();
                                    fbcUpdate.Dispose();
                                }
                            }
                        }
                        catch (Exception exBarcode)
                        {
                            // A failing product row is logged and the loop moves on to the next
                            // line.
                            Log("ERROR READING LINE: " + dwRowItterator + " :: " + exBarcode.ToString(), dwRowItterator);
                        }
                    }

                    //SECTORUL DE FACTURI RECEPTIE
                    if (strNewLine.Substring(0, 4) == "0501" && !doar_grupa)
                    {
                        total_valoare_factura = 0;

                        // Fixed layout: aviz number at 17..22, aviz date as ddmmyy at 23..28, and
                        // supplier name at 32..66, or to the end of a shorter line.
                        string Nr_inreg = strNewLine.Substring(4, 7);
                        string data_zi = strNewLine.Substring(11, 2);
                        string data_luna = strNewLine.Substring(13, 2);
                        string data_an = strNewLine.Substring(15, 2);
                        data_an = "20" + data_an;
                        string data_op = data_luna + '/' + data_zi + '/' + data_an;

                        string numar_aviz = strNewLine.Substring(17, 6);
                        string data_aviz_zi = strNewLine.Substring(23, 2);
                        string data_aviz_luna = strNewLine.Substring(25, 2);
                        string data_aviz_an = strNewLine.Substring(27, 2);
                        data_aviz_an = "20" + data_aviz_an;
                        // Example: "150324" at 23..28 gives "03/15/2024", the month/day/year
                        // string written as DATA_ADD.
                        string data_aviz = data_aviz_luna + '/' + data_aviz_zi + '/' + data_aviz_an;

                        string Nr_LD = strNewLine.Substring(29, 3);
                        string nume_furnizor = "";

                        if (strNewLine.Length >= 67)
                            nume_furnizor = strNewLine.Substring(32, 35);
                        else
                            nume_furnizor = strNewLine.Substring(32);

                        int val_cantitate__fara_comma_ctr = strNewLine.Length;
                        // An impossible date such as month 13 throws here, before any receipt row
                        // is written.
                        vfu.curs_euro = vfu.GetCursValutar("EUR", new DateTime(int.Parse(data_aviz_an), int.Parse(data_aviz_luna), int.Parse(data_aviz_zi)));

                        //++++++++++++++++++++++++++++++++++++++++++++++++++++++
                        FbCommand fbcSelect = vfdbcon.CreateCommand();
                        fbcSelect.CommandText = "SELECT max(ID) FROM RECEPTIE";
                        FbDataReader rdrSelect = fbcSelect.ExecuteReader(CommandBehavior.SingleRow);

                        int docId = 0;
                        if (rdrSelect.Read() && !rdrSelect.IsDBNull(0))
                            docId = rdrSelect.GetInt32(0);

                        // The new RECEPTIE id is the maximum plus one; later 0502 rows read it
                        // from this field.
                        this.docId = docId + 1; //NEXT DOCID

                        rdrSelect.Close();
                        rdrSelect.Dispose();
                        fbcSelect.Dispose();

                        // Called before the new RECEPTIE row is inserted, so it reads the number
                        // of the previous receipt.
                        nr_document = GetNextNotaReceptie().ToString();

                        Log("*************************************************", dwRowItterator);
                        Log(" NIR NIR NIR NIR NIR NIR NIR NIR NIR NIR NIR NIR ", dwRowItterator);
                        Log(" Nr:" + nr_document, dwRowItterator);
                        Log("*************************************************", dwRowItterator);

                        // The id returned by vfu.CheckCustomer for the supplier name is stored as
                        // FURNIZOR and used in the duplicate check.
                        int DOBANDA_ID = vfu.CheckCustomer(nume_furnizor);



                        // If vfu.EsteFacturaReceptionata reports this aviz for this supplier,
                        // docId becomes -1 and every 0502 row is skipped until the next 0501 row.
                        if (vfu.EsteFacturaReceptionata(numar_aviz, DOBANDA_ID) > 0)
                        {

                            Log("ACEST AVIZ EXISTA!(" + numar_aviz + ")....NU SE IMPORTA", dwRowItterator);
                            this.docId = -1;//anulare operatie
                        }

                        if (this.docId != -1)
                        {
                            string tobeexec = @"INSERT INTO RECEPTIE(ID, NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,ANGAJAT,TVA_DEDUCTIBIL,ADAOS_COM,TVA_NEEXIGIBIL,VAL_AMANUNT) VALUES (" + this.docId + ",'" + nr_document + "',@nr_factura,'" + data_aviz + "'," + DOBANDA_ID + "," + vfu.loggeduserid + ",0,0,0,0)";
                            FbCommand idvc = vfdbcon.CreateCommand();
                            idvc.CommandText = tobeexec;
                            idvc.Parameters.AddWithValue("@nr_factura", numar_aviz);
                            idvc.ExecuteNonQuery();

                            // The command is reused, so the parameter added for the insert is
                            // cleared before the SELECT runs.
                            idvc.Parameters.Clear();
                            idvc.CommandText = "SELECT max(ID) FROM RECEPTIE_FACTURI";
                            rdrSelect = idvc.ExecuteReader(CommandBehavior.SingleRow);

                            docId = 0;
                            if (rdrSelect.Read() && !rdrSelect.IsDBNull(0))
                                docId = rdrSelect.GetInt32(0);

                            this.fdocId = docId + 1; //NEXT DOCID

                            rdrSelect.Close();
                            rdrSelect.Dispose();

                            // The invoice row starts with a total of 0; each 0502 line rewrites
                            // TOTAL_CU_TVA with the running sum.
                            tobeexec = @"INSERT INTO RECEPTIE_FACTURI(ID, NR_DOCUMENT,NR_FACTURA,DATA_ADD,FURNIZOR,ANGAJAT,TOTAL_CU_TVA, ACHITAT, TVA_DEDUCTIBIL,TIP_DOCUMENT) VALUES (" + this.fdocId + ",'',@nr_factura,'" + data_aviz + "'," + DOBANDA_ID + "," + vfu.loggeduserid + ",0,'NO',0,'FAEX')";

                            FbCommand fbcUpdate = vfdbcon.CreateCommand();
                            fbcUpdate.CommandText = tobeexec;
                            fbcUpdate.Parameters.AddWithValue("@nr_factura", numar_aviz);
                            fbcUpdate.ExecuteNonQuery();

                            //++ se anuleaza liniile din receptie-prod
                            tobeexec = @"DELETE FROM RECEPTIE_PROD WHERE REC_ID = '" + this.docId + "'";
                            fbcUpdate.Parameters.Clear();
                            fbcUpdate.CommandText = tobeexec;
                            fbcUpdate.ExecuteNonQuery();

                            fbcUpdate.Dispose();
                        }

                    }

                    //SECTORUL DE LINII FACTURI RECEPTIE
                    if (strNewLine.Substring(0, 4) == "0502")
                    {

                        try
                        {
                            // In group-only mode no 0501 row runs, so docId keeps its earlier
                            // value (0 at first) and this test passes unless a receipt was marked
                            // -1 before.
                            if (this.docId != -1)
                            {
                                if (doar_grupa)
                                {
                                    // Department at 5..7 and product code at 39..50; LIKE with a
                                    // trailing % updates every product whose PRODIMG starts with
                                    // that code, so one line can change several rows.
                                    int DEPARTAMENT = int.Parse(strNewLine.Substring(5, 3));
                                    string BARCODE = strNewLine.Substring(39, 12);

                                    FbCommand fbcUpdate = vfdbcon.CreateCommand();
                                    string my = @"UPDATE PRODUSE SET DEPARTAMENT=" + DEPARTAMENT + " WHERE PRODIMG LIKE @prodimg";
                                    fbcUpdate.CommandText = my;
                                    fbcUpdate.Parameters.AddWithValue("@prodimg", BARCODE + "%");
                                    int reaf = fbcUpdate.ExecuteNonQuery();
                                    totalyaffected += reaf;
                                    Log("Modificare GRUPA produs: " + BARCODE + " >>> " + DEPARTAMENT + " Total:" + reaf, dwRowItterator);
                                    fbcUpdate.Dispose();
                                }
                                else
                                {
                                

                                        // Fixed layout: department at 5..7, quantity at 12..16
                                        // with decimals at 17..18, EUR unit price at 19..25 and
                                        // 26..27, gross sale price at 28..36 and 37..38, product
                                        // code at 39..50, and name from 60. A line shorter than 60
                                        // characters throws and is logged.
                                        int idx = int.Parse(strNewLine.Substring(5, 3));
                                        string idx_39 = strNewLine.Substring(10, 2);
                                        decimal prod_canti = decimal.Parse(strNewLine.Substring(12, 5) + '.' + strNewLine.Substring(17, 2));
                                        prod_canti = Math.Round(prod_canti, 2, MidpointRounding.AwayFromZero);

                                        decimal prod_valunitara__valoare_tva = decimal.Parse(strNewLine.Substring(19, 7) + '.' + strNewLine.Substring(26, 2));
                                        prod_valunitara__valoare_tva = Math.Round(prod_valunitara__valoare_tva, 2, MidpointRounding.AwayFromZero);
                                        // Converts the EUR unit price to lei with the rate set by
                                        // the last 0501 row, kept to four decimals; for example
                                        // 8.50 at rate 4.9750 gives 42.2875.
                                        decimal prod_valunitara__valoare_tva_in_lei = (vfu.curs_euro * prod_valunitara__valoare_tva);
                                        prod_valunitara__valoare_tva_in_lei = Math.Round(prod_valunitara__valoare_tva_in_lei, 4, MidpointRounding.AwayFromZero);

                                        decimal prod_pretbrut_actual = decimal.Parse(strNewLine.Substring(28, 9) + '.' + strNewLine.Substring(37, 2));
                                        prod_pretbrut_actual = Math.Round(prod_pretbrut_actual, 2, MidpointRounding.AwayFromZero);

                                        string BARCODE = strNewLine.Substring(39, 12);
                                       
                                        

                                        string prod_pretaf = "";
                                        if (strNewLine.Length > 74)
                                        {
                                            prod_pretaf = strNewLine.Substring(60, 14);
                                         
                                            // "NEG" at 74..76 makes the quantity negative, so this
                                            // line lowers stock and the invoice total instead of
                                            // raising them.
                                            if (strNewLine.Length >= 77 && strNewLine.Substring(74, 3) == "NEG")
                                            {
                                                prod_canti = -prod_canti;
                                            }
                                        }
                                        else
                                            prod_pretaf = strNewLine.Substring(60);
                                        // An empty name field falls back to the product code.
                                        if (prod_pretaf == "") prod_pretaf = BARCODE;

                                   

                                    int FVAL = ID_TVA_74;
                                    decimal tva_val = tva_val_implicit;
                                    decimal valoare_vfact_interna = vfu.CALC_GetNetValueFromBrut(prod_pretbrut_actual, tva_val);

                                    string IDM = strNewLine.Substring(51, 4);


                                    string BARCODE_PRODUS = BARCODE;

                                    int ID_IDM = vfu.GetIdMProdus(BARCODE_PRODUS);
                                    int ID_UM = ID_UM_BUCATA;


                                    // The markup is the net sale price minus the unit cost in lei.
                                    // Example: net 12.10 and cost 10.00 give 2.10, and the percent
                                    // below is 100 * 2.10 / 10.00 = 21.00.
                                    decimal valoare_adaos__procent_scriere = valoare_vfact_interna - prod_valunitara__valoare_tva_in_lei;
                                    valoare_adaos__procent_scriere = Math.Round(valoare_adaos__procent_scriere, 2, MidpointRounding.AwayFromZero);

                                    decimal procent_m_val = 0;
                                    // A zero cost leaves the percent at 0 instead of dividing by
                                    // zero.
                                    if (prod_valunitara__valoare_tva_in_lei != 0)
                                        procent_m_val = Math.Round((100 * valoare_adaos__procent_scriere) / (prod_valunitara__valoare_tva_in_lei), 2, MidpointRounding.AwayFromZero);

                                    // A new product is created with stock equal to the line
                                    // quantity, in a fixed group value and with the department
                                    // taken from the line.
                                    if (ID_IDM == -1)
                                    {
                                        Log("Produs nou(RECEPTIE): [" + prod_canti + "]" + BARCODE, dwRowItterator);

                                        FbCommand fbcSelect = vfdbcon.CreateCommand();
                                        fbcSelect.CommandText = @"SELECT max(IDM) FROM PRODUSE";
                                        FbDataReader rdrSelect = fbcSelect.ExecuteReader(CommandBehavior.SingleRow);
                                        int docId = 0;
                                        if (rdrSelect.Read() && !rdrSelect.IsDBNull(0))
                                            docId = rdrSelect.GetInt32(0);


                                        int DOCid = docId + 1; //NEXT DOCID
                                        rdrSelect.Close();
                                        rdrSelect.Dispose();
                                        fbcSelect.Dispose();

                                        fbcSelect = vfdbcon.CreateCommand();
                                        fbcSelect.CommandText = @"INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,TVA_ID,BRUT,PRODTYPE,VOLUM,DESCRIERE,VALOARE,UNITATI,DEPARTAMENT,DATALAST) VALUES ('" + DOCid + "',@id,@nume,7,0," + valoare_vfact_interna + "," + ID_UM + "," + prod_canti + ",'OK',@prodimg," + FVAL + "," + prod_pretbrut_actual + ",'',0,''," + prod_valunitara__valoare_tva_in_lei + ",1," + idx + ",'" + DateTime.Now.ToString(vfu.dbdateformat) + "')";
                                        fbcSelect.Parameters.AddWithValue("@id", BARCODE_PRODUS);
                                        fbcSelect.Parameters.AddWithValue("@nume", prod_pretaf);
                                        fbcSelect.Parameters.AddWithValue("@prodimg", BARCODE);
                                        fbcSelect.ExecuteNonQuery();
                                        fbcSelect.Dispose();
                                    }
                                    else
                                    {
                                        // Despite its name, pret_nou holds a stock quantity: the
                                        // current stock in the chosen gestion plus this line's
                                        // quantity, for example 5 + 12.50 = 17.50.
                                        decimal pret_nou = vfu.GetStocProdus(ID_IDM, ID_CATEGORIE_GEST) + prod_canti;
                                        vfu.SetStocProdus(ID_IDM, pret_nou, ID_CATEGORIE_GEST, "Import AVIZ", "Import Foaie De Drum", 0, DateTime.Now, vfu.loggeduserid);

                                        Log("Modificare produs(RECEPTIA." + nr_document + "): [" + prod_canti + "]" + BARCODE, dwRowItterator);

                                        FbCommand fbcUpdate = vfdbcon.CreateCommand();
                                        // Prices, VAT and department are refreshed from the line;
                                        // NUME and GRUP_PRODUS are left unchanged.
                                        string exek = @"UPDATE PRODUSE SET ID=@id,PRET=" + valoare_vfact_interna + ",UM=" + ID_UM + ",TVA_ID=" + FVAL + ",STATUS='OK', PRODIMG=@prodimg,BRUT=" + prod_pretbrut_actual + ",PRODTYPE='',VOLUM=0,DESCRIERE='',VALOARE=" + prod_valunitara__valoare_tva_in_lei + ",UNITATI=1,DEPARTAMENT=" + idx;
                                        exek += " WHERE IDM='" + ID_IDM + "'";
                                        fbcUpdate.CommandText = exek;
                                        fbcUpdate.Parameters.AddWithValue("@id", BARCODE_PRODUS);
                                        fbcUpdate.Parameters.AddWithValue("@prodimg", BARCODE);
                                        fbcUpdate.ExecuteNonQuery();
                                        fbcUpdate.Dispose();
                                    }

                                    //++ se aduaga liniile in receptie-prod
                                    FbCommand fbcSelectVal = vfdbcon.CreateCommand();
                                    fbcSelectVal.CommandText = "SELECT max(ID) FROM RECEPTIE_PROD";
                                    FbDataReader rdrSelectVal = fbcSelectVal.ExecuteReader(CommandBehavior.SingleRow);
                                    int maxId = 0;
                                    if (rdrSelectVal.Read() && !rdrSelectVal.IsDBNull(0))
                                        maxId = rdrSelectVal.GetInt32(0);
                                    rdrSelectVal.Close();
                                    rdrSelectVal.Dispose();
                                    // The line id is the current maximum plus one, or 1 on an
                                    // empty table.
                                    int new_max_id = maxId + 1;

                                    // The line links to the receipt through this.docId and stores
                                    // the EUR price next to its lei value; TVA_ID uses the
                                    // zero-rate id read before the loop.
                                    fbcSelectVal.CommandText = @"INSERT INTO RECEPTIE_PROD(ID, REC_ID, NR_DOCUMENT, PROD_ID, CANTITATEA, VALOARE_BUC, VALOARE_TVA_BUC, PROC_TVA,ADAOS,TVA_ID,EUR_VAL,PRETCLIENT_NET,PRETCLIENT_BRUT,TVA_PROC_VANZARE) VALUES (" + new_max_id + "," + this.docId + ",'" + nr_document + "',@prod_id," + prod_canti + "," + prod_valunitara__valoare_tva_in_lei + ",0,0," + procent_m_val + "," + ID_TVA_0 + "," + prod_valunitara__valoare_tva + "," + valoare_vfact_interna + "," + prod_pretbrut_actual + "," + tva_val + ")";
                                    fbcSelectVal.Parameters.AddWithValue("@prod_id", BARCODE_PRODUS);
                                    fbcSelectVal.ExecuteNonQuery();


                                    // Example: 42.2875 lei times 12.50 gives 528.59375, which
                                    // rounds to 528.59 before it is added.
                                    total_valoare_factura += Math.Round((prod_valunitara__valoare_tva_in_lei * prod_canti), 2, MidpointRounding.AwayFromZero);
                                    fbcSelectVal.Parameters.Clear();
                                    // The total is written after every line, so an error later in
                                    // the file still leaves the sum of the lines already added;
                                    // fdocId points at the invoice row of the last 0501 row.
                                    fbcSelectVal.CommandText = "UPDATE RECEPTIE_FACTURI SET TOTAL_CU_TVA = " + total_valoare_factura + " WHERE ID=" + this.fdocId;
                                    fbcSelectVal.ExecuteNonQuery();

                                    fbcSelectVal.Dispose();
                                }



                            }

                        }
                        catch (Exception exBarcode)
                        {
                            // A failing receipt line is logged and skipped; the lines after it are
                            // still processed.
                            Log("ERROR READING LINE: " + dwRowItterator + " :: " + exBarcode.ToString(), dwRowItterator);
                        }

 


                    }

                }

                SR.Close();
                SR.Dispose();
                Log("DONE", dwRowItterator);

                if (doar_grupa)
                {
                    // Only in group mode does totalyaffected change, so the count is logged only
                    // then.
                    Log("Total produse afectate:" + totalyaffected, dwRowItterator);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log("ImportFoaieDeDrum::importXLS-PRODUSE" + ex.ToString(), 1);
                return false;
            }
            finally
            {
                // Also runs after an early return or an exception; disposing a reader already
                // closed at the end of the loop does no harm.
                if (SR != null) SR.Dispose();
            }
        }

        private void Log(string msg, int linecounter)
        {
            loglinecount++;
            // Keeps the terminal short: after 1000 messages the view is cleared and counting
            // starts again.
            if (loglinecount > 1000)
            {
                rtfTerminal.Clear();
                loglinecount = 0;
            }

            int ffgile = linecounter / 1000;

            // Invoke runs the update on the control's thread; when called from that thread it runs
            // at once.
            rtfTerminal.Invoke(
            (EventHandler)delegate
            {

                rtfTerminal.SelectedText = string.Empty;
                // Resets the style so that every message appends in the regular font.
                rtfTerminal.SelectionFont = new Font(rtfTerminal.SelectionFont, FontStyle.Regular);
                rtfTerminal.AppendText(msg + "\n");
                rtfTerminal.ScrollToCaret();
            });


            mylog.LogVar(varfilename + "_" + ffgile, msg);
        }

        /// <summary>
        /// ImportAll catches its own errors; this catch only logs what could still escape it.
        /// </summary>
        private void btn_cat_Click(object sender, EventArgs e)
        {
            try
            {
                ImportAll();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ImportFoaieDeDrum::importclick" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns one more than the number in NR_DOCUMENT of the RECEPTIE row with the highest ID,
        /// after removing a leading "XX" when the value is longer than two characters. Examples:
        /// "XX0041" gives 42 and "17" gives 18; an empty table, a NULL or a non-numeric value gives
        /// 1, and a failed query is logged and gives 0.
        /// </summary>
        private int GetNextNotaReceptie()
        {
            int nextNIR = 0;
            try
            {
                FbCommand fbcSelect = vfdbcon.CreateCommand();
                fbcSelect.CommandText = "SELECT ID,NR_DOCUMENT FROM RECEPTIE ORDER BY ID DESC";
                // SingleRow with ID DESC means only the row with the highest ID is read.
                FbDataReader rdrSelect = fbcSelect.ExecuteReader(CommandBehavior.SingleRow);

                int docId = 0;

                if (rdrSelect.Read())
                {


                    try
                    {
                        string x = "0";
                        if (!rdrSelect.IsDBNull(1)) x = rdrSelect.GetString(1);
                        if (x.Length > 2)
                        {
                            if (x.Substring(0, 2) == "XX")
                                x = x.Substring(2);
                        }
                        docId = int.Parse(x);
                    }
                    catch (Exception)
                    {
                        // A value that does not parse counts as 0, so numbering starts again at 1.
                        docId = 0;
                    }
                }


                rdrSelect.Close();
                rdrSelect.Dispose();
                fbcSelect.Dispose();

                nextNIR = docId + 1;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ImportFoaie Drum::GetNextNotaReceptie" + ex.ToString());
            }

            return nextNIR;
        }
    }
}
