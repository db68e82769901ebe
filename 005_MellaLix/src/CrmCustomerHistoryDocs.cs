/*
 * Shows a customer's issued invoices and proformas as a tree with two roots, grouped by year and
 * month, and loads each document's line items only when asked. LoadDocsList queries up to 100 of
 * the newest rows of each kind for the current customer. It builds year and month nodes under the
 * matching root, then adds each month's and year's document count to its text. Each document node
 * keeps its currency text in Tag. ProcessNode reads that Tag when a click through tv_docs_Click,
 * or the preselected invoice, loads the document's product lines as child nodes. Node names carry
 * prefixes that ProcessNode dispatches on: F_/P_ for groups, FD_/PD_ for documents and FP_/PP_ for
 * lines.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MellaLix
{
    public class CrmCustomerHistoryDocs : Form
    {
        /// <summary>
        /// Set once in the constructor; every database command, helper lookup and log call in this
        /// form goes through it.
        /// </summary>
        private VoipPhone MF;
        private System.ComponentModel.IContainer components;
        private TreeView tv_docs;
        public CrmCustomerHistoryDocs(VoipPhone MF)
        {
            this.MF = MF;
            InitializeComponent();
        }
        /// <summary>
        /// Shared by every row of both loops in LoadDocsList. A row whose EXCHANGE_ID is NULL keeps
        /// the value read from the previous row, or from the previous load, so it repeats that
        /// row's currency text.
        /// </summary>
        int exchange_id;
        /// <summary>
        /// Currency text of the row read most recently. ProcessNode falls back to it only when a
        /// document node has no string Tag; before any load it holds "Lei".
        /// </summary>
        string exchangeName = "Lei";

 
        /// <summary>
        /// Rebuilds the whole tree for MF.customerId. factId2Load is an invoice ID whose node gets
        /// its lines loaded and is scrolled into view; an ID not among the loaded invoices leaves
        /// the view at the invoice root. Any exception is logged and stops the build where it
        /// occurred.
        /// </summary>
        public void LoadDocsList(int factId2Load)
        {
            try
            {
                TreeNode tnFactToLoad = null;
                tv_docs.BeginUpdate();
                tv_docs.Nodes.Clear();
                // Invoices are always under Nodes[0]; the proforma root is added later as
                // Nodes[1], and the code below reaches both roots by position.
                tv_docs.Nodes.Add("root-facturi", "Facturi emise");
                IDbCommand cmd = MF.vfdbcon.CreateCommand();
                // FIRST 100 with descending date order keeps only the 100 most recent invoices;
                // the customer id is bound as a parameter.
                cmd.CommandText = "SELECT FIRST 100 ID,SERIA,NR,DATA_EMITERII,VALOARE_CU_TVA,EXCHANGE_ID FROM FACTURI  WHERE BENEFICIAR=@BENEFICIAR ORDER BY DATA_EMITERII DESC";
                IDbDataParameter prmBenef = cmd.CreateParameter();
                prmBenef.ParameterName = "@BENEFICIAR";
                prmBenef.Value = MF.customerId;
                cmd.Parameters.Add(prmBenef);
                IDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    int FACTID = -1;
                    string FACTSERIA = "";
                    string FACTSERIANR = "";
                    // A NULL issue date falls back to the current time, so that invoice is grouped
                    // under the current year and month.
                    DateTime FACTDATAEMIT = DateTime.Now;
                    decimal factVALCUTVA;
                    factVALCUTVA = 0;
                    if (!reader.IsDBNull(0)) { FACTID = reader.GetInt32(0); }
                    if (!reader.IsDBNull(1)) { FACTSERIA = reader.GetString(1); }
                    if (!reader.IsDBNull(2)) { FACTSERIANR = reader.GetString(2); }
                    if (!reader.IsDBNull(3)) { FACTDATAEMIT = reader.GetDateTime(3); }
                    if (!reader.IsDBNull(4)) { factVALCUTVA = reader.GetDecimal(4); }
                    if (!reader.IsDBNull(5)) { exchange_id = reader.GetInt32(5); }
                    exchangeName= MF.vfu.GetExchangeText(exchange_id);
                    TreeNode tnY = null;
                    // Finds the year group by its key F_<year>. A key is only added when no match
                    // is found, so each key occurs once.
                    for(int i=0; i<tv_docs.Nodes[0].Nodes.Count; i++)
                    {
                        if(tv_docs.Nodes[0].Nodes[i].Name=="F_"+ FACTDATAEMIT.Year.ToString())
                        {
                            tnY = tv_docs.Nodes[0].Nodes[i];
                        }
                    }
                    if(tnY==null)
                    {
                        tnY = tv_docs.Nodes[0].Nodes.Add("F_" + FACTDATAEMIT.Year.ToString(), FACTDATAEMIT.Year.ToString());
                    }
                    TreeNode tnM = null;
                    // Month keys are F_<month number>, 1 to 12, and are searched only inside this
                    // year node, so the same month in two years never collides.
                    for (int i = 0; i < tnY.Nodes.Count; i++)
                    {
                        if (tnY.Nodes[i].Name == "F_" + FACTDATAEMIT.Month.ToString())
                        {
                            tnM = tnY.Nodes[i];
                        }
                    }
                    if (tnM == null)
                    {

                        // The key keeps the month number, while the display text is the month name
                        // formatted with the Romanian culture.
                        tnM = tnY.Nodes.Add("F_" + FACTDATAEMIT.Month.ToString(), FACTDATAEMIT.ToString("MMMM", System.Globalization.CultureInfo.CreateSpecificCulture("ro")));
                    }
                    // For example, series AB, number 12 and currency text Lei give "Factura AB 12
                    // din <date> Valoare: <value> Lei". The date uses MF.vfu.clientdateformat and
                    // the value uses the default decimal formatting.
                    string FACTDETAILS = "Factura " + FACTSERIA + " " + FACTSERIANR + " din " + FACTDATAEMIT.ToString(MF.vfu.clientdateformat) + " Valoare: "+factVALCUTVA +" "+ exchangeName;
                    TreeNode tnFAC = tnM.Nodes.Add("FD_" + FACTID.ToString(), FACTDETAILS);
                    // Tag keeps this row's currency text so ProcessNode can label unit prices with
                    // it later, whatever the exchangeName field holds by then.
                    tnFAC.Tag = exchangeName;
                    if(FACTID== factId2Load)
                    {
                        tnFactToLoad = tnFAC;
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                // Ends the BeginUpdate from the start of the method so the tree repaints before
                // the counts are added and the nodes are expanded.
                tv_docs.EndUpdate();
                tv_docs.Nodes[0].Expand();
                // Counts are added only after all rows are in, because they are taken from each
                // node's child count. For example, a year whose months hold 3 and 2 invoices ends
                // up as "<year> (5)", with months "<month> (3)" and "<month> (2)".
                for (int i = 0; i < tv_docs.Nodes[0].Nodes.Count; i++)
                {
                    TreeNode tny = tv_docs.Nodes[0].Nodes[i];
                    int cnt = 0;
                    for (int j = 0; j < tny.Nodes.Count; j++)
                    {
                        TreeNode tnm = tny.Nodes[j];
                        int cntM = tnm.Nodes.Count;
                        cnt = cnt + cntM;
                        tnm.Text = tnm.Text+ " ("+ cntM +")";
                    }
                    tny.Text = tny.Text + " (" + cnt + ")";
                    tny.Expand();
                }
                if(tnFactToLoad!=null)
                {
                    // Loads and expands the preselected invoice's lines just as a click does. It
                    // runs before the proforma root exists, which is fine because it only changes
                    // this node.
                    ProcessNode(tnFactToLoad);
    
                    // Parent is the month node; expanding it and then scrolling puts the invoice
                    // on screen.
                    tnFactToLoad.Parent.Expand();
                    tnFactToLoad.EnsureVisible();

                }
                {
                    // Proformas repeat the invoice logic under root index 1, with P_ group keys
                    // and PD_ document keys, so ProcessNode can tell the two kinds apart. No
                    // proforma is ever preselected.
                    tv_docs.Nodes.Add("root-proforme", "Proforme emise");
                    cmd = MF.vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT FIRST 100 ID,SERIA,NR,DATA_EMITERII,VALOARE_CU_TVA,EXCHANGE_ID FROM PROFORME  WHERE BENEFICIAR=@BENEFICIAR ORDER BY DATA_EMITERII DESC";
                    prmBenef = cmd.CreateParameter();
                    prmBenef.ParameterName = "@BENEFICIAR";
                    prmBenef.Value = MF.customerId;
                    cmd.Parameters.Add(prmBenef);
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        int iD = -1;
                        string cSERIA = "";
                        string cSERIANR = "";
                        DateTime cDATAEMIT = DateTime.Now;
                        decimal cVALCUTVA;
                        cVALCUTVA = 0;
                        if (!reader.IsDBNull(0)) { iD = reader.GetInt32(0); }
                        if (!reader.IsDBNull(1)) { cSERIA = reader.GetString(1); }
                        if (!reader.IsDBNull(2)) { cSERIANR = reader.GetString(2); }
                        if (!reader.IsDBNull(3)) { cDATAEMIT = reader.GetDateTime(3); }
                        if (!reader.IsDBNull(4)) { cVALCUTVA = reader.GetDecimal(4); }
                        // Uses the same shared exchange_id field, so a NULL here takes the
                        // currency of the last invoice or proforma read.
                        if (!reader.IsDBNull(5)) { exchange_id = reader.GetInt32(5); }
                        exchangeName = MF.vfu.GetExchangeText(exchange_id);
                        TreeNode tnY = null;
                        for (int i = 0; i < tv_docs.Nodes[1].Nodes.Count; i++)
                        {
                            if (tv_docs.Nodes[1].Nodes[i].Name == "P_" + cDATAEMIT.Year.ToString())
                            {
                                tnY = tv_docs.Nodes[1].Nodes[i];
                            }
                        }
                        if (tnY == null)
                        {
                            tnY = tv_docs.Nodes[1].Nodes.Add("P_" + cDATAEMIT.Year.ToString(), cDATAEMIT.Year.ToString());
                        }
                        TreeNode tnM = null;
                        for (int i = 0; i < tnY.Nodes.Count; i++)
                        {
                            if (tnY.Nodes[i].Name == "P_" + cDATAEMIT.Month.ToString())
                            {
                                tnM = tnY.Nodes[i];
                            }
                        }
                        if (tnM == null)
                        {

                            tnM = tnY.Nodes.Add("P_" + cDATAEMIT.Month.ToString(), cDATAEMIT.ToString("MMMM", System.Globalization.CultureInfo.CreateSpecificCulture("ro")));
                        }
                        string cDETAILS = "Proforma " + cSERIA + " " + cSERIANR + " din " + cDATAEMIT.ToString(MF.vfu.clientdateformat) + " Valoare: " + cVALCUTVA + " " + exchangeName;
                        TreeNode tnFAC = tnM.Nodes.Add("PD_" + iD.ToString(), cDETAILS);
                        tnFAC.Tag = exchangeName;
                    }
                    reader.Close();
                    reader.Dispose();
                    cmd.Dispose();
                    tv_docs.EndUpdate();
                    tv_docs.Nodes[1].Expand();
                    for (int i = 0; i < tv_docs.Nodes[1].Nodes.Count; i++)
                    {
                        TreeNode tny = tv_docs.Nodes[1].Nodes[i];
                        int cnt = 0;
                        for (int j = 0; j < tny.Nodes.Count; j++)
                        {
                            TreeNode tnm = tny.Nodes[j];
                            int cntM = tnm.Nodes.Count;
                            cnt = cnt + cntM;
                            tnm.Text = tnm.Text + " (" + cntM + ")";
                        }
                        tny.Text = tny.Text + " (" + cnt + ")";
                        tny.Expand();
                    }

                    // The view scrolls back to the invoice root only when no invoice was
                    // preselected, so a preselected invoice stays in view.
                    if(tnFactToLoad==null)
                    {
                        tv_docs.Nodes[0].EnsureVisible();
                    }
                }

            }
            catch (Exception eX)
            {
                MF.mylog.LogMessage("CustHistoryDocs - LoadList" + eX.ToString());
            }
        }

        /// <summary>
        /// Hit-tests the current cursor position, converted to tree coordinates, and passes the
        /// node there to ProcessNode. ProcessNode toggles document nodes and ignores all others.
        /// </summary>
        private void tv_docs_Click(object sender, EventArgs e)
        {
            try
            {
                TreeViewHitTestInfo info = tv_docs.HitTest(tv_docs.PointToClient(System.Windows.Forms.Cursor.Position));
                if (info != null)
                {
                    TreeNode tn = info.Node;
                    ProcessNode(tn);
                    
                }
            }
            catch (Exception eX)
            {
                MF.mylog.LogMessage("CustHistoryDocs - tv_call_Click" + eX.ToString());
            }
        }

        /// <summary>
        /// Toggles a document node. The first expand loads its lines, while the node has no
        /// children; later clicks only collapse or re-expand those children. Names of 3 characters
        /// or fewer, such as month keys F_1 to F_9, are skipped, and keys like F_10 fail both
        /// prefix tests, so only FD_ and PD_ nodes react.
        /// </summary>
        private void ProcessNode(TreeNode sNode)
        {
            try
            {
                if (sNode.Name.Length > 3)
                {
                    if (sNode.Name.Substring(0, 3) == "FD_")
                    {
                        int factuid = 0;
                        // A suffix that is not a number leaves factuid at 0, and the > 0 check
                        // then turns the click into a plain expand with no query.
                        int.TryParse(sNode.Name.Substring(3), out factuid);

                        // IsExpanded decides the action, so each click alternates between expand
                        // and collapse.
                        if (!sNode.IsExpanded)
                        {
                            // Existing children mean the lines were already loaded, so no second
                            // query runs.
                            if (factuid > 0 && sNode.Nodes.Count == 0)
                            {
                                tv_docs.BeginUpdate();
                                IDbCommand cmd = MF.vfdbcon.CreateCommand();
                                cmd.CommandText = "SELECT PROD_ID, CANTITATEA, ID,BRUT, UM_IDX, NUMEPROD FROM FACTURI_PROD WHERE FACT_ID=@FACT_ID ORDER BY ID";
                                IDbDataParameter prmFact = cmd.CreateParameter();
                                prmFact.ParameterName = "@FACT_ID";
                                prmFact.Value = factuid;
                                cmd.Parameters.Add(prmFact);
                                IDataReader reader = cmd.ExecuteReader();
                                while (reader.Read())
                                {
                                    string prod_id = "";
                                    if (!reader.IsDBNull(0)) { prod_id = reader.GetString(0); }
                                    decimal cant;
                                    cant = 0;
                                    if (!reader.IsDBNull(1))
                                    {
                                        cant = reader.GetDecimal(1);
                                        // Quantity is rounded to 3 decimals with midpoints away
                                        // from zero; for example, 1.2345 becomes 1.235 and -1.2345
                                        // becomes -1.235.
                                        cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                                    }
                                    int id = 0;
                                    if (!reader.IsDBNull(2)) { id = reader.GetInt32(2); }
                                    decimal pret;
                                    pret = 0;
                                    if (!reader.IsDBNull(3)) { pret = reader.GetDecimal(3); }
                                    int UM_IDX = 0;
                                    if (!reader.IsDBNull(4)) { UM_IDX = reader.GetInt32(4); }
                                    string numeProd = "";
                                    if (!reader.IsDBNull(5)) { numeProd = reader.GetString(5); }
                                    // The stored product name is used when present; only an empty
                                    // or NULL NUMEPROD triggers a lookup by PROD_ID.
                                    if (numeProd == "")
                                    {
                                        numeProd = MF.vfu.GetNumeProdus(prod_id);
                                    }
                                    string um = MF.vfu.GetNumeScurtUM(UM_IDX);
                                    // For example, quantity 2, unit buc, product P1 named Cablu,
                                    // price 10 and Tag Lei give "2 buc x [P1] Cablu (10 Lei/buc)".
                                    string detailsDA = cant + " " + um + " x [" + prod_id + "] " + numeProd + " (" + pret + " " + (sNode.Tag as string ?? exchangeName) + "/" + um+")";
                                    sNode.Nodes.Add("FP_" + id.ToString(), detailsDA);
                                }
                                reader.Close();
                                reader.Dispose();
                                cmd.Dispose();
                                tv_docs.EndUpdate();
                            }
                            sNode.Expand();
                        }
                        else
                        {
                            // A second click on an expanded document only collapses it; its loaded
                            // lines stay as children for the next expand.
                            sNode.Collapse();
                        }
                    }
                    if (sNode.Name.Substring(0, 3) == "PD_")
                    {
                        int profid = 0;
                        int.TryParse(sNode.Name.Substring(3), out profid);
                        if (!sNode.IsExpanded)
                        {
                            if (profid > 0 && sNode.Nodes.Count == 0)
                            {
                                tv_docs.BeginUpdate();
                                IDbCommand cmd = MF.vfdbcon.CreateCommand();
                                // The proforma line query returns no name column, so every line's
                                // product name comes from GetNumeProdus below.
                                cmd.CommandText = "SELECT PROD_ID, CANTITATEA, ID,BRUT, UM_IDX FROM PROFORME_PROD WHERE PROF_ID=@PROF_ID ORDER BY ID";
                                IDbDataParameter prmProf = cmd.CreateParameter();
                                prmProf.ParameterName = "@PROF_ID";
                                prmProf.Value = profid;
                                cmd.Parameters.Add(prmProf);
                                IDataReader reader = cmd.ExecuteReader();
                                while (reader.Read())
                                {
                                    string prod_id = "";
                                    if (!reader.IsDBNull(0)) { prod_id = reader.GetString(0); }
                                    decimal cant;
                                    cant = 0;
                                    if (!reader.IsDBNull(1))
                                    {
                                        cant = reader.GetDecimal(1);
                                        cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                                    }
                                    int id = 0;
                                    if (!reader.IsDBNull(2)) { id = reader.GetInt32(2); }
                                    decimal pret;
                                    pret = 0;
                                    if (!reader.IsDBNull(3)) { pret = reader.GetDecimal(3); }
                                    int UM_IDX = 0;
                                    if (!reader.IsDBNull(4)) { UM_IDX = reader.GetInt32(4); }
                                    string numeProd = "";
                                    if (numeProd == "")
                                    {
                                        numeProd = MF.vfu.GetNumeProdus(prod_id);
                                    }
                                    string um = MF.vfu.GetNumeScurtUM(UM_IDX);
                                    string detailsDA = cant + " " + um + " x [" + prod_id + "] " + numeProd + " (" + pret + " " + (sNode.Tag as string ?? exchangeName) + "/" + um+ ")";
                                    // Proforma lines get PP_ keys, which ProcessNode ignores when
                                    // they are clicked.
                                    sNode.Nodes.Add("PP_" + id.ToString(), detailsDA);
                                }
                                reader.Close();
                                reader.Dispose();
                                cmd.Dispose();
                                tv_docs.EndUpdate();
                            }
                            sNode.Expand();
                        }
                        else
                        {
                            sNode.Collapse();
                        }
                    }

                }

            }
            catch (Exception eX)
            {
                MF.mylog.LogMessage("CustHistoryDocs - ProcessNode" + eX.ToString());
            }
        }

        /// <summary>
        /// Disposes the designer container, if one exists, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a borderless form that is not shown in the taskbar and holds one tree view
        /// anchored top, bottom and left, then wires the tree's Click to tv_docs_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.tv_docs = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // tv_docs
            // 
            this.tv_docs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tv_docs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.tv_docs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tv_docs.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tv_docs.ForeColor = System.Drawing.Color.White;
            this.tv_docs.Location = new System.Drawing.Point(4, 5);
            this.tv_docs.Name = "tv_docs";
            this.tv_docs.Size = new System.Drawing.Size(970, 443);
            this.tv_docs.TabIndex = 1;
            this.tv_docs.Click += new System.EventHandler(this.tv_docs_Click);
            // 
            // CrmCustomerHistoryDocs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(979, 454);
            this.Controls.Add(this.tv_docs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CrmCustomerHistoryDocs";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "CrmCustomerHistoryDetails";
            this.ResumeLayout(false);

        }
    }


}
