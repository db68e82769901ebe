/*
 * Fills a Word template with one customer's data and values the user types in, saves the result as
 * a .docx or .pdf file, and records it in DOCS_LIST. When the form loads, a timer runs
 * InitContract once: it takes the next document number from DOCS_LIST, reads the customer row from
 * DISTRIBUITORI into the cust_ fields, and lists the template's placeholders from DOCS_DETAIL in
 * the grid. The caller sets tpl_id, tpl_template, tpl_name and cust_id before showing the form,
 * because they are read at load and again at save. The save button runs CreateContract, which
 * opens Word through COM and uses ReplaceBookmark to swap each placeholder for its text. It then
 * writes the file under DocumenteGenerate, inserts the DOCS_LIST row and sets contractSaved, which
 * lets the click handler close the form.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ObneTra;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Office.Interop.Word;

namespace MellaLix
{
    public partial class ContractGenerator : Form
    {
        /// <summary>
        /// Shared helper that supplies root_path, clientdateformat and the grid styling used below.
        /// </summary>
        ObneTra.VFUtils vfu;
        FbConnection vfdbcon;
        vflog mylog;
        public int tpl_id = -1;
        public string tpl_template = "N/A";
        public string tpl_name = "";
        /// <summary>
        /// Number of the document being built, -1 until InitContract sets it; it becomes both part
        /// of the file name and the ID of the DOCS_LIST row.
        /// </summary>
        int ctr_id = -1;        
        public int cust_id = -1;        
        string cust_name = "";
        string cust_cui = "";
        string cust_regcom = "";
        string cust_codpostal = "";
        string cust_cif = "";
        /// <summary>
        /// Stays -1 when the customer row is missing or its JUDET column is null; the other cust_
        /// fields likewise keep these defaults in those cases.
        /// </summary>
        int cust_judetId = -1;
        string cust_str = "";
        string cust_localitate = "";
        string cust_mobil = "";
        string cust_nr = "";
        string cust_bloc= "";
        string cust_scara = "";
        string cust_ap = "";
        string cust_tel="";
        string cust_fax = "";
        string cust_email="";
        string cust_web = "";
        string cust_iban = "";
        string cust_banca = "";
        string cust_reprezentant = "";
        int cust_tip_abonament = -1;        
        string cust_extraopt = "";
        double cust_discount = 0;
        /// <summary>
        /// As a bool field it starts false, which gives a .docx saved in Word's default format;
        /// when true the file gets a .pdf extension and is saved as wdFormatPDF.
        /// </summary>
        bool convert2pdf;
        /// <summary>
        /// Becomes true only as the last step of a successful CreateContract, so any earlier
        /// exception leaves it false and keeps the form open.
        /// </summary>
        bool contractSaved = false;

        /// <summary>
        /// Kept as fields rather than locals so that ReplaceBookmark can reach the open document
        /// and the finally block in CreateContract can close Word after a failure at any step.
        /// </summary>
        private Microsoft.Office.Interop.Word.Application oWord ;
        private Microsoft.Office.Interop.Word.Document oDoc ;
        /// <summary>
        /// The connection must already be open, since every query here calls ExecuteReader or
        /// ExecuteNonQuery on it without opening it. Styling is applied after InitializeComponent
        /// because the grid exists only then.
        /// </summary>
        public ContractGenerator(FbConnection vfdbcon, ObneTra.VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            InitializeComponent();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
        }

        void InitContract()
        {
            try
            {
                lbl_title.Text = tpl_name;
                FbCommand command;
                command = vfdbcon.CreateCommand();
                // The number is one more than the largest existing ID: a maximum of 41 gives 42.
                // On an empty table max returns null, counter stays 1, and the first number is 2.
                command.CommandText = "SELECT max(ID) FROM DOCS_LIST";
                IDataReader dreader = command.ExecuteReader(CommandBehavior.SingleRow);
                int counter = 1;
                if (dreader.Read())
                    if (!dreader.IsDBNull(0))
                    {
                        counter = dreader.GetInt32(0);
                    }
                ctr_id = counter + 1;
                dreader.Close();
                dreader.Dispose();
                command.Dispose();
                lbl_docNr.Text =ctr_id.ToString();

                FbCommand command2;                
                command2 = vfdbcon.CreateCommand();
                // Reader indexes below follow this column order, so adding or moving a column
                // means renumbering every GetString and IsDBNull call. If no row matches cust_id,
                // Read returns false and all cust_ fields keep their defaults.
                command2.CommandText = "SELECT ID,NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, CIF, TEL, FAX, EMAIL, WEB, IBAN, BANCA, REPREZENTANT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA,DISCOUNT,ABONAMENT,EXTRAOPT,MOBIL FROM DISTRIBUITORI WHERE ID=" + cust_id;
                dreader = command2.ExecuteReader();

                if (dreader.Read())
                {
                    if (!dreader.IsDBNull(1))
                        cust_name =dreader.GetString(1);                   
                    if (!dreader.IsDBNull(2))
                        cust_str = dreader.GetString(2);                   
                    if (!dreader.IsDBNull(3))
                        cust_nr = dreader.GetString(3);                    
                    if (!dreader.IsDBNull(4))
                        cust_bloc = dreader.GetString(4);                   
                    if (!dreader.IsDBNull(5))
                        cust_scara = dreader.GetString(5);                    
                    if (!dreader.IsDBNull(6))
                        cust_ap = dreader.GetString(6);                 
                    if (!dreader.IsDBNull(7))
                        cust_localitate = dreader.GetString(7);                 
                    if (!dreader.IsDBNull(8))
                        cust_judetId = dreader.GetInt32(8);
                    if (!dreader.IsDBNull(9))
                        cust_codpostal = dreader.GetString(9);                   
                    if (!dreader.IsDBNull(10))
                        cust_cui = dreader.GetString(10);                   
                    if (!dreader.IsDBNull(11))
                        cust_regcom = dreader.GetString(11);                    
                    if (!dreader.IsDBNull(12))
                        cust_cif = dreader.GetString(12);                   
                    if (!dreader.IsDBNull(13))
                        cust_tel = dreader.GetString(13);                   
                    if (!dreader.IsDBNull(14))
                        cust_fax = dreader.GetString(14);                    
                    if (!dreader.IsDBNull(15))
                        cust_email = dreader.GetString(15);                  
                    if (!dreader.IsDBNull(16))
                        cust_web = dreader.GetString(16);                   
                    if (!dreader.IsDBNull(17))
                        cust_iban = dreader.GetString(17);                   
                    if (!dreader.IsDBNull(18))
                        cust_banca = dreader.GetString(18);                   
                    if (!dreader.IsDBNull(19))
                        cust_reprezentant = dreader.GetString(19);
                    // DISCOUNT is read as a double and rounded to two decimals, so 7.126 is stored
                    // as 7.13.
                    if (!dreader.IsDBNull(22))
                    {
                        cust_discount = dreader.GetDouble(22);
                        cust_discount = Math.Round(cust_discount,2);
                    }
                    if (!dreader.IsDBNull(23))
                        cust_tip_abonament = dreader.GetInt32(23);
                    if (!dreader.IsDBNull(24))
                        cust_extraopt = dreader.GetString(24);
                    if (!dreader.IsDBNull(25))
                        cust_mobil= dreader.GetString(25);
                   
                }
                dreader.Close();
                dreader.Dispose();
                command2.Dispose();

                // Placeholders are loaded after the customer data. DoEvents lets the grid paint
                // before the timer tick returns.
                LoadWords();
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed, so the form still opens with whatever was
                // filled in before the exception.
                mylog.LogMessage("ContractGenerator:InitContract: " + e.ToString());
            }
        }

        /// <summary>
        /// Fills the grid with the placeholders of template tpl_id, sorted by NAME. NAME is shown
        /// in the description column. TVALUE goes into the hidden ElementColumn and is the exact
        /// text CreateContract later searches for in the document. Every value starts as "-", and
        /// ValoareColumn is the only column the user can edit.
        /// </summary>
        void LoadWords()
        {
            try
            {
                dataGridView_list.Rows.Clear();
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID,NAME,TVALUE FROM DOCS_DETAIL WHERE DOC_ID=" + tpl_id + " ORDER BY NAME";
                IDataReader dreader = cmd.ExecuteReader();
                // The grid is cleared first, so counter always matches the index of the row that
                // Rows.Add just created.
                int counter = 0;
                while (dreader.Read())
                {

                    int id = -1;
                    if (!dreader.IsDBNull(0))
                    {
                        id = dreader.GetInt32(0);
                    }
                    string elem = "N/A";
                    if (!dreader.IsDBNull(1))
                    {
                        elem = dreader.GetString(1);
                    }
                    string element = "N/A";
                    if (!dreader.IsDBNull(2))
                    {
                        element = dreader.GetString(2);
                    }

                   
                    dataGridView_list.Rows.Add();
                    dataGridView_list.Rows[counter].Cells["ElementColumn"].Value = element;
                    dataGridView_list.Rows[counter].Cells["DescriereColumn"].Value = elem;
                    dataGridView_list.Rows[counter].Cells["ValoareColumn"].Value = "-";

                    counter++;

                }
                dreader.Close();
                dreader.Dispose();
                cmd.Dispose();
            }
            catch (Exception entityExec)
            {                
                mylog.LogMessage("Documente_Tipuri:LoadWords:" + entityExec.ToString());
               
            }

        }


        /// <summary>
        /// Opens the template file itself and keeps running a whole-word Find for "#" over the
        /// content until no further match is found, reading the matched range's text on each hit.
        /// It then runs one more Find on the Word selection. The document is closed in the finally
        /// block whether or not a search throws.
        /// </summary>
        void LoadContract()
        {
            try
            {
                

                string fnameCtr = vfu.root_path + "/DocumentTemplates/" + tpl_template;

                object missing = System.Reflection.Missing.Value;
                object templatePathObj = fnameCtr;
                object findObj = "#";
                object matchCaseObj = false;
                object matchWholeWord = true;
                object matchWildCards = false;
                object matchSoundsLike = false;
                object matchMatchAllWordForms = false;
                object forward = true;
                object format = false;
                object wrap = 1;

                Microsoft.Office.Interop.Word.Application wordApp = new Microsoft.Office.Interop.Word.Application();

                Microsoft.Office.Interop.Word.Document aDoc = wordApp.Documents.Open(ref templatePathObj, ref missing,ref missing, ref missing, ref missing, ref missing,ref missing, ref missing, ref missing, ref missing, ref missing,ref missing, ref missing, ref missing, ref missing, ref missing);

                try
                {
                    Microsoft.Office.Interop.Word.Range rng = aDoc.Content;
                    Microsoft.Office.Interop.Word.Find fnd = rng.Find;
                    while (fnd.Execute(ref findObj, ref matchCaseObj, ref matchWholeWord, ref matchWildCards, ref matchSoundsLike, ref matchMatchAllWordForms, ref forward, ref wrap, ref format, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing))
                    {
                        string forStop = rng.Text;
                    }
                    wordApp.Selection.Find.Execute(ref findObj, ref matchCaseObj, ref matchWholeWord, ref matchWildCards, ref matchSoundsLike, ref matchMatchAllWordForms, ref forward, ref wrap, ref format, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);

                }
                finally
                {
                    wordApp.Documents.Close(ref missing, ref missing, ref missing);
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("ContractGenerator:LoadContract: " + e.ToString());
            }

        }

        /// <summary>
        /// Builds, saves and registers the finished document. Documents.Add uses the template as
        /// the base of a new document, so the template file on disk is left unchanged. Word is made
        /// visible while the replacements run.
        /// </summary>
        void CreateContract()
        {
            try
            {               
                string fnameCtr = vfu.root_path + "/DocumentTemplates/" + tpl_template;
                object missing = System.Reflection.Missing.Value;
                object templatePathObj = fnameCtr;

                
                this.oWord = new Microsoft.Office.Interop.Word.Application();
                this.oWord.Visible = true;
                this.oDoc = this.oWord.Documents.Add(ref templatePathObj, ref missing, ref missing, ref missing);
            
                // Fixed placeholders are replaced before the grid rows. Matching is by substring,
                // so a short placeholder that starts a longer one would also replace that part of
                // the longer one; their order matters.
                ReplaceBookmark("#ctr_nr", ctr_id.ToString());               
                ReplaceBookmark("#ctr_data", DateTime.Now.ToString(vfu.clientdateformat));
                ReplaceBookmark("#client_nume", cust_name);
                ReplaceBookmark("#client_cif", cust_cif);
                ReplaceBookmark("#client_regcom", cust_regcom);
                ReplaceBookmark("#client_tel", cust_tel);
                ReplaceBookmark("#client_reprezentant", cust_reprezentant);
                ReplaceBookmark("#client_tel", cust_tel);
                ReplaceBookmark("#client_email", cust_email);


                // Each row's hidden element text is replaced by the user's value, and an empty
                // cell gives an empty string.
                for (int i = 0; i < dataGridView_list.Rows.Count; i++)
                {
                    string element = "";               
                    if(dataGridView_list.Rows[i].Cells["ElementColumn"].Value!=null)
                    element = dataGridView_list.Rows[i].Cells["ElementColumn"].Value.ToString();


                    string valoare = "";
                    if (dataGridView_list.Rows[i].Cells["ValoareColumn"].Value != null)
                        valoare = dataGridView_list.Rows[i].Cells["ValoareColumn"].Value.ToString();      
                    
                        ReplaceBookmark(element, valoare);
                                    
                }


                // Only spaces are turned into underscores; other characters in the names go into
                // the file name unchanged. Example: ctr_id 42, tpl_name "Contract service" and
                // cust_name "Alfa SRL" give DOC_42_Contract_service_Alfa_SRL.docx.
                string fileCtr = "DOC_" + ctr_id +"_"+tpl_name.Replace(" ","_")+"_"+cust_name.Replace(" ","_");
                if (convert2pdf)
                {
                    fileCtr += ".pdf";
                }
                else
                {
                    fileCtr += ".docx";
                }   
                // Output goes into a subfolder named for the current year, and both folder levels
                // are created on demand.
                if (!System.IO.Directory.Exists(vfu.root_path + @"/DocumenteGenerate"))
                {
                    System.IO.Directory.CreateDirectory(vfu.root_path + @"/DocumenteGenerate");
                }
                if (!System.IO.Directory.Exists(vfu.root_path + @"/DocumenteGenerate/" + DateTime.Now.Year))
                {
                    System.IO.Directory.CreateDirectory(vfu.root_path + @"/DocumenteGenerate/" + DateTime.Now.Year);
                }               
                object fileSaveAs = vfu.root_path + @"/DocumenteGenerate/" + DateTime.Now.Year+@"/" + fileCtr;
                // An existing file with the same name is deleted before saving. If the file is
                // locked, Delete throws and the catch below reports the failure.
                if (System.IO.File.Exists(fileSaveAs.ToString())) {                    
                    System.IO.File.Delete(fileSaveAs.ToString());
                }               
                object fileFormat = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocumentDefault;
                if (convert2pdf)
                {
                    fileFormat = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatPDF;
                }
                this.oDoc.SaveAs(ref fileSaveAs,
                    ref fileFormat, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing);

                // SaveAs has already written the file, so closing without saving only releases the
                // document. Setting oDoc to null keeps the finally block from closing it a second
                // time.
                object doNotSaveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
                this.oDoc.Close(ref doNotSaveChanges, ref missing, ref missing);
                this.oDoc = null;
                this.oWord.Visible = false;
                FbCommand command = vfdbcon.CreateCommand();
                // PATH2FILE holds only the file name, not the year folder. NUME and TEMPLATE both
                // receive tpl_name. The row is inserted only after the file is written, so a
                // failed save leaves no DOCS_LIST entry.
                command.CommandText = "INSERT INTO DOCS_LIST(ID,NUME,PATH2FILE,TEMPLATE_ID,TEMPLATE,CLIENT_ID) VALUES(@ID,@NUME,@PATH2FILE,@TEMPLATE_ID,@TEMPLATE,@CLIENT_ID)";
                command.Parameters.AddWithValue("@ID", ctr_id);
                command.Parameters.AddWithValue("@NUME", tpl_name);
                command.Parameters.AddWithValue("@PATH2FILE", fileCtr);
                command.Parameters.AddWithValue("@TEMPLATE_ID", tpl_id);
                command.Parameters.AddWithValue("@TEMPLATE", tpl_name);
                command.Parameters.AddWithValue("@CLIENT_ID", cust_id);
                command.ExecuteNonQuery();
                command.Dispose();
                MessageBox.Show("Documentul a fost generat: "+fileCtr, "Salvare", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                contractSaved = true;
            }
            catch (Exception e)
            {                
                // The full exception goes to the log, and only its message is shown to the user.
                mylog.LogMessage("ContractGenerator:CreateContract: " + e.ToString());               
                MessageBox.Show("Documentul nu a putut fi generat: " + e.Message, "Salvare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and on failure. It closes a document that is still open, then
                // quits Word without saving. The cast to _Application picks the Quit method rather
                // than the Quit event of the same name on Application.
                try
                {
                    object noSave = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
                    object miss = System.Reflection.Missing.Value;
                    if (this.oDoc != null)
                    {
                        this.oDoc.Close(ref noSave, ref miss, ref miss);
                        this.oDoc = null;
                    }
                    if (this.oWord != null)
                    {
                        ((Microsoft.Office.Interop.Word._Application)this.oWord).Quit(ref noSave, ref miss, ref miss);
                        this.oWord = null;
                    }
                }
                catch (Exception ex)
                {
                    mylog.LogMessage("ContractGenerator:CreateContract: " + ex.ToString());
                }
            }

        }


        /// <summary>
        /// Searches the document's plain text, not Word bookmark objects, for BookmarkName and
        /// replaces every occurrence with value. Because matchWholeWord is false, matches inside
        /// longer text are replaced too. Needs oDoc to be set by CreateContract. A failed
        /// replacement is logged and swallowed, so the remaining placeholders are still processed.
        /// </summary>
        private void ReplaceBookmark(string BookmarkName,string value)
        {
            try
            {
                Microsoft.Office.Interop.Word.Find findObject = oDoc.Content.Find;
                object findText = BookmarkName;
                object matchCase = false;
                object matchWholeWord = false;
                object matchWildCards = false;
                object matchSoundsLike = false;
                object matchAllWordForms = false;
                object forward = true;
                object wrap = false;
                object format = false;
                object replaceWithObject = value;
                object replace = WdReplace.wdReplaceAll;
                object matchKashida = Missing.Value;
                object matchDiacritics = Missing.Value;
                object matchAlefHamza = Missing.Value;
                object matchControl = Missing.Value;


                findObject.Execute(ref findText, ref matchCase, ref matchWholeWord, ref matchWildCards, ref matchSoundsLike, ref matchAllWordForms, ref forward, ref wrap, ref format, ref replaceWithObject, ref replace, ref matchKashida, ref matchDiacritics, ref matchAlefHamza, ref matchControl);
            }
            catch (Exception e)
            {
                mylog.LogMessage("ContractGenerator:ReplaceBookmark: " + e.ToString());
            }
        }
        private void timerLoad_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first makes InitContract run only once. Running it from the tick
            // rather than from Load lets the form appear before the database work starts.
            timerLoad.Stop();
            InitContract();
        }

        private void ContractGenerator_Load(object sender, EventArgs e)
        {
            timerLoad.Start();
        }

        /// <summary>
        /// CreateContract shows its own success or error message, so nothing more is reported here.
        /// </summary>
        private void btn_save_contract_Click(object sender, EventArgs e)
        {
            // The form closes only when CreateContract saved the document.
            CreateContract();
            if (contractSaved)
                this.Close();
        }
    }
}
