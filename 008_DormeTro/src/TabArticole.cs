/*
 * A Windows Forms tab that lists sellable products for a point-of-sale host form, shown either as
 * a searchable grid or as a paged grid of picture tiles. BuildTable_Produse fills the grid from
 * the local PRODUSE table, with optional extra rows from an online MySQL table, and
 * double-clicking a row hands the product id to the host's cart. LoadProduse builds the tiles for
 * the current group and page, and clicking a tile, its name or its price adds that product to the
 * cart. Nearly all settings, connections and cart actions live on the shared Casa instance, which
 * this form both reads and changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ObneTra;
using MySQLDriverCS;
using System.IO;
using DormeTro.Properties;

namespace DormeTro
{
    public class TabArticole : Form
    {
        /// <summary>
        /// Logger used to show the grid-loading error dialog and to record failures while building
        /// tiles.
        /// </summary>
        private vflog mylog;
        /// <summary>
        /// Tile picture panels from the last LoadProduse call, indexed by the product's position in
        /// the full group query, not by position on the page, so slots for other pages stay null.
        /// </summary>
        public Panel[] Produse;
        /// <summary>
        /// Product group whose tiles LoadProduse shows; it starts at -1 and is set from outside
        /// before tiles are loaded.
        /// </summary>
        public int grupid;
        /// <summary>
        /// One-based tile page number; LoadProduse clamps it to the range of existing pages before
        /// use.
        /// </summary>
        public int page;
        /// <summary>
        /// Host form that holds the database connections, settings flags, translation helper and
        /// cart methods this tab calls into.
        /// </summary>
        private Casa MF;
        private TableStyle ts;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Grid columns are found later by their Name strings, such as "IdColumn", so renaming a
        /// column means updating every Cells[...] lookup.
        /// </summary>
        private DataGridView dataGridView_produse;
        private DataGridViewTextBoxColumn IdColumn;
        private DataGridViewTextBoxColumn NumeColumn;
        public DataGridViewTextBoxColumn StocColumn;
        private DataGridViewTextBoxColumn PretCuTvaColumn;
        private DataGridViewTextBoxColumn UnitatiColumn;
        private DataGridViewTextBoxColumn ProducatorColumn;
        private DataGridViewTextBoxColumn BarcodeColumn;
        private Panel panel_produse;
        /// <summary>
        /// Needs a fully built Casa, because it reads fonts, settings and the database connection
        /// from it and loads the first product list before returning.
        /// </summary>
        public TabArticole(Casa MF)
        {
            grupid = -1;
            page = 1;
            InitializeComponent();
            this.MF = MF;
            mylog = new vflog();
            ts = new TableStyle();
            ts.elnotixFonts = MF.elnotixFonts;
            
            // The stock column is hidden if the setting says so or if either marker file exists in
            // the application's root folder.
            if (MF.vfu.SET_NO_STOC() || File.Exists(MF.vfu.root_path + "/nostoc.txt") || File.Exists(MF.vfu.root_path + "/hidestoc.txt"))
            {
                StocColumn.Visible = false;
            }

            UnitatiColumn.Visible = false;
            ProducatorColumn.Visible = false;

            // Header texts come from the host's resource manager and culture, and they replace the
            // designer defaults.
            NumeColumn.HeaderText = MF.vfu.Translate("denumire_h", MF.rm, MF.ci);
            StocColumn.HeaderText = MF.vfu.Translate("stoc", MF.rm, MF.ci);
            PretCuTvaColumn.HeaderText = MF.vfu.Translate("brut_h", MF.rm, MF.ci);
            BarcodeColumn.HeaderText = MF.vfu.Translate("barcode", MF.rm, MF.ci);
            // An empty filter loads the first 100 active products with no name or id condition.
            BuildTable_Produse("");
        }

        /// <summary>
        /// Only showing the panel changes its docking; hiding it leaves the Dock value as it was.
        /// </summary>
        public void ShowHidePanelProduse(bool show)
        {
            panel_produse.Visible = show;
            if (show)
            {
                panel_produse.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Doubles backslashes and single quotes so the text can sit inside a quoted MySQL literal,
        /// for example O'Neil becomes O''Neil; null gives an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds the grid from scratch for a search text, with local rows first and then any
        /// online rows; every error is caught and shown, so callers never see an exception.
        /// </summary>
        public void BuildTable_Produse(string filter_str)
        {
            // Blocks the double-click add while the rows are being replaced; the flag is set back
            // at the end, also after a caught error.
            MF.CanShowAddBox = false;
            try
            {
                IDbCommand DbCom = MF.vfdbcon.CreateCommand();

                string q_str = "SELECT FIRST 100 ID,NUME,BRUT,STOC,TVA_ID,VALOARE,PRODIMG,UNITATI FROM PRODUSE WHERE STATUS='OK'";
                // The search box's welcome text counts as no filter, so the placeholder is never
                // searched for.
                if (filter_str != "" && filter_str != MF.vfu.cecaut_welcome_text)
                {
                    // Prefix match by default: "Ap" becomes "ap%"; with any_like set it becomes
                    // "%ap%", which matches anywhere in the id or name.
                    string like_str = filter_str.ToLower() + "%";
                    if (MF.any_like == true)
                    {
                        like_str = "%" + like_str;
                    }
                    q_str = q_str + " AND ((lower(ID) LIKE @filtru_id)";
                    q_str = q_str + " OR lower(NUME) LIKE @filtru_nume)";

                    // The same pattern is bound twice, once for the id condition and once for the
                    // name condition, because each named parameter appears once in the query.
                    IDbDataParameter par_id = DbCom.CreateParameter();
                    par_id.ParameterName = "@filtru_id";
                    par_id.Value = like_str;
                    DbCom.Parameters.Add(par_id);

                    IDbDataParameter par_nume = DbCom.CreateParameter();
                    par_nume.ParameterName = "@filtru_nume";
                    par_nume.Value = like_str;
                    DbCom.Parameters.Add(par_nume);
                }

                q_str = q_str + " ORDER BY NUME";

                DbCom.CommandText = q_str;
                IDataReader DbReader = DbCom.ExecuteReader();

                // i counts only the rows actually added, so after Rows.Clear it always equals the
                // index of the row just appended, even when the stock filter skips records.
                int i = 0;
                dataGridView_produse.Rows.Clear();
                while (DbReader.Read())
                {
                    string prod_id = "";
                    string nume = "";
                    decimal stoc = 0;
                    decimal pretcutva = 0;
                    string barcode = "";
                    int unitati = 1;
                    string prdimg = "";

                    if (!DbReader.IsDBNull(0)) { prod_id = DbReader.GetString(0); }
                    if (!DbReader.IsDBNull(1)) { nume = DbReader.GetString(1); }
                    if (!DbReader.IsDBNull(2)) { pretcutva = DbReader.GetDecimal(2); }
                    // Price is rounded to two decimals with halves going up, so 2.345 shows as
                    // 2.35.
                    pretcutva = Math.Round(pretcutva, 2, MidpointRounding.AwayFromZero);
                    if (!DbReader.IsDBNull(4)) { int TVA_ID = DbReader.GetInt32(4); }
                    if (!DbReader.IsDBNull(6)) { barcode = DbReader.GetString(6); }
                    if (!DbReader.IsDBNull(7)) { unitati = DbReader.GetInt32(7); }

                    // In single-warehouse mode the shared MF.gest_id is overwritten for every
                    // product from its category's group before stock is read, so it keeps the
                    // value of the last product read.
                    if (MF.monogestiune)
                    {
                        MF.gest_id = MF.vfu.GetGestCatGrup(MF.vfu.GetCatProdus(prod_id));
                    }
                    stoc = MF.vfu.GetStocProdus(prod_id, MF.gest_id);
                    // When arata_doar_ce_e_pe_stoc is set, products with zero or negative stock
                    // are left out; otherwise every record read is added.
                    if ((MF.arata_doar_ce_e_pe_stoc == true && stoc > 0) || (MF.arata_doar_ce_e_pe_stoc == false))
                    {
                        dataGridView_produse.Rows.Add();
                        dataGridView_produse.Rows[i].Cells["IdColumn"].Value = prod_id;
                        dataGridView_produse.Rows[i].Cells["NumeColumn"].Value = nume;
                        dataGridView_produse.Rows[i].Cells["StocColumn"].Value = stoc;
                        dataGridView_produse.Rows[i].Cells["PretCuTvaColumn"].Value = pretcutva;
                        dataGridView_produse.Rows[i].Cells["BarcodeColumn"].Value = barcode;
                        dataGridView_produse.Rows[i].Cells["UnitatiColumn"].Value = unitati;
                        dataGridView_produse.Rows[i].Cells["ProducatorColumn"].Value = prdimg;
                        i = i + 1;
                    }
                }
                DbReader.Close();
                DbReader.Dispose();
                DbCom.Dispose();


                // Online rows come from a MySQL table and leave out the host's own warehouse; the
                // filter is written into the SQL text through EscapeSql, not bound as parameters.
                if (MF.cauta_produse_online)
                {
                    string myqstring = "SELECT gest_nume,stoc,prod_id,nume,brut FROM s2s_prod WHERE gest_id!='" + EscapeSql(Convert.ToString(MF.gest_cont)) + "'";
                    if (filter_str != "" && filter_str != MF.vfu.cecaut_welcome_text)
                    {
                        // The pattern is built the same way as the local one: prefix match, or a
                        // match anywhere with any_like.
                        myqstring = myqstring + " AND ((lower(prod_id) LIKE '";
                        if (MF.any_like == true)
                        {
                            myqstring = myqstring + "%";
                        }
                        myqstring = myqstring + EscapeSql(filter_str.ToLower()) + "%')";

                        myqstring = myqstring + " OR lower(nume) LIKE '";

                        if (MF.any_like == true)
                        {
                            myqstring = myqstring + "%";
                        }
                        myqstring = myqstring + EscapeSql(filter_str.ToLower()) + "%')";
                    }

                    MySQLCommand DbCommand = new MySQLCommand(myqstring, MF.MyConnection);
                    MySQLDataReader DbReader2 = (MySQLDataReader)DbCommand.ExecuteReader();
                    while (DbReader2.Read())
                    {
                        string gest_name = "";
                        decimal stoc = 0;
                        string prod_id = "";
                        string nume = "";
                        decimal pretcutva = 0;
                        string barcode = "";
                        int unitati = 1;

                        // Stock and price are parsed from their text form with the current
                        // culture, and a value that does not parse throws, which lands in the
                        // catch below.
                        stoc = Decimal.Parse(DbReader2[1].ToString());
                        barcode = (string)DbReader2[0].ToString();
                        prod_id = DbReader2[2].ToString();
                        nume = DbReader2[3].ToString();
                        pretcutva = Decimal.Parse(DbReader2[4].ToString());

                        // Online rows keep counting from the last local row index and are marked
                        // "ONLINE" in the producer column, which the double-click handler checks
                        // to refuse selling them.
                        dataGridView_produse.Rows.Add();
                        dataGridView_produse.Rows[i].Cells["IdColumn"].Value = prod_id;
                        dataGridView_produse.Rows[i].Cells["NumeColumn"].Value = nume;
                        dataGridView_produse.Rows[i].Cells["StocColumn"].Value = stoc;
                        dataGridView_produse.Rows[i].Cells["PretCuTvaColumn"].Value = pretcutva;
                        dataGridView_produse.Rows[i].Cells["BarcodeColumn"].Value = barcode;
                        dataGridView_produse.Rows[i].Cells["UnitatiColumn"].Value = "";
                        dataGridView_produse.Rows[i].Cells["ProducatorColumn"].Value = "ONLINE";
                        // Light yellow rows set online results apart from local ones.
                        dataGridView_produse.Rows[i].DefaultCellStyle.BackColor = Color.LightYellow;
                        dataGridView_produse.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                        i = i + 1;

                    }

                    DbReader2.Close();
                    DbReader2.Dispose();
                    DbCommand.ExecuteNonQuery();
                    DbCommand.Dispose();

                }


            }
            catch (Exception ex)
            {
                mylog.ShowError("TABARTICOLE:Eroare citire date produse! " + ex.ToString());
            }
            MF.CanShowAddBox = true;
        }

        /// <summary>
        /// Only the user named admin, or a session unlocked by key, may open the product editor;
        /// everyone else gets an error message.
        /// </summary>
        private void ModificProdus()
        {
            if (MF.vfu.loggedusername == "admin" || MF.AdminByKey == true)
            {
                // Reads the first selected row; since MultiSelect is off and selection is by full
                // row, that is the highlighted product.
                int ind = dataGridView_produse.SelectedRows[0].Index;
                if (ind > -1 && dataGridView_produse.Rows[ind].Cells["IdColumn"].Value != null)
                {
                    string aid = dataGridView_produse.Rows[ind].Cells["IdColumn"].Value.ToString();

                    // The search text is saved before the modal editor opens, so the list can be
                    // rebuilt with the same filter after the dialog closes.
                    string myfltstr = MF.box_cecaut.Text;
                    DalnoraProduse mp = new DalnoraProduse(MF.vfdbcon,MF.vfu);
                    // The editor opens pre-filtered on the selected product's name, not its id.
                    mp.SetFilter(dataGridView_produse.Rows[ind].Cells["NumeColumn"].Value.ToString());
                    mp.ShowDialog();
                    BuildTable_Produse(myfltstr);
                }
            }
            else
            {
                MessageBox.Show("Nu aveti drept de modificare produse!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Produse in panel imagini

        /// <summary>
        /// Load products ( images ) in the panel
        /// </summary>
        public void LoadProduse()
        {
            try
            {
                // The tiles are copied out before Clear so they can still be disposed after they
                // leave the panel.
                Control[] oldCells = new Control[this.panel_produse.Controls.Count];
                this.panel_produse.Controls.CopyTo(oldCells, 0);
                this.panel_produse.Controls.Clear();
                foreach (Control oldCell in oldCells)
                {
                    DisposeProdusCell(oldCell);
                }
                
                // The count, columns and paging are worked out before the query; a page shows cols
                // × cols tiles.
                int prodcount = MF.vfu.GetProdusCount(false, this.grupid);
                
                int cols = MF.vfu.GetColCountForGrup(this.grupid);
                int perpage = cols * cols;
                
                if (this.page < 1) this.page = 1;
                
                // For example, 10 products in a 3-column group give 9 per page and Ceiling(10 / 9)
                // = 2 pages.
                int no_of_pages = Convert.ToInt32(Math.Ceiling(Decimal.Divide(prodcount, perpage)));

                if (this.page > no_of_pages) this.page = no_of_pages;

                // The host's previous and next page buttons are enabled only when a page exists in
                // that direction.
                if (this.page == 1)
                {
                    MF.SetPrevPage(false);
                }
                else
                {
                    MF.SetPrevPage(true);
                }
                if (this.page < no_of_pages && no_of_pages > 1)
                {
                    MF.SetNextPage(true);
                }
                else
                {
                    MF.SetNextPage(false);
                }


                Produse = new Panel[prodcount];
                IDbCommand DbCom = MF.vfdbcon.CreateCommand();
                // The group id is a numeric field joined straight into the SQL text, and the name
                // order must match what the paging counts assume.
                string q_str = "SELECT ID,NUME,BRUT FROM PRODUSE WHERE (STATUS=" + "'OK'" + " AND " + " GRUP_PRODUS =" + this.grupid + ") ORDER BY NUME";
                DbCom.CommandText = q_str;
                IDataReader DbReader = DbCom.ExecuteReader();
                int i = 0;

                int pwidth = panel_produse.Width-3;
                int pheight = panel_produse.Height;
                // Width is rounded up and height rounded down: with a 220×206 panel and 3 columns,
                // a cell is 74 wide and 68 high, and each tile is drawn one pixel smaller in each
                // direction.
                int cellw = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(pwidth)/Convert.ToDouble(cols)));
                int cellh = Convert.ToInt32(Math.Floor(Convert.ToDouble(pheight)/Convert.ToDouble(cols)));

                int celcounter = 0;
                int rowcounter = 0;
                int xpos = 0;
                int ypos = 0;


                // Every record is read, but only indexes from my_st up to, not including, my_end
                // get tiles; on page 2 with 9 per page and 10 products that is index 9 only.
                int my_st = (this.page - 1) * perpage;
                int my_end = this.page * perpage; 
                if(my_end > prodcount) my_end = prodcount;

                while (DbReader.Read())
                {
                    if(i>=my_st && i < my_end )
                    {

                        string prod_id = "";
                        string nume = "";
                        double brut = 0;
                        if (!DbReader.IsDBNull(0)) { prod_id = DbReader.GetString(0); }
                        if (!DbReader.IsDBNull(1)) { nume = DbReader.GetString(1); }
                        if (!DbReader.IsDBNull(2)) { brut = DbReader.GetDouble(2); }
                        Panel p_panel = new Panel();
                        Panel p_pic = new Panel();
                        Label p_lbl_nume = new Label();
                        Label p_lbl_brut = new Label();

                        p_panel.BackColor = System.Drawing.Color.White;
                        p_panel.BorderStyle = System.Windows.Forms.BorderStyle.None;
                        p_panel.Controls.Add(p_lbl_brut);
                        p_panel.Controls.Add(p_lbl_nume);
                        p_panel.Controls.Add(p_pic);
                        p_panel.Location = new System.Drawing.Point(xpos, ypos);
                        // The control names carry the product id after a fixed prefix, and the
                        // click handlers below cut that prefix off to find the product.
                        p_panel.Name = "panel_prod_" + prod_id;
                        p_panel.Size = new System.Drawing.Size(cellw-1, cellh-1);
                        p_panel.TabIndex = 7;

                        p_pic.BackColor = System.Drawing.Color.White;
                        p_pic.BackgroundImage = Resources.prod_no_img;
                        p_pic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                        p_pic.Location = new System.Drawing.Point(0, 0);
                        p_pic.Name = "btn_prod_" + prod_id;
                        // The picture takes the whole tile except the bottom 35 pixels, which the
                        // 15-pixel name label and the 20-pixel price label fill.
                        p_pic.Size = new System.Drawing.Size(p_panel.Width, p_panel.Height - 35);
                        p_pic.TabIndex = 8;
                        // A product image is looked for at prod_img/<id>/1.jpg under the root
                        // path; if it is missing, the default resource image is kept.
                        string imgpath = MF.vfu.root_path + "/prod_img/" + prod_id + "/1.jpg";
                        if (File.Exists(imgpath))
                        {
                            // Image.FromFile keeps the file open until the image is disposed,
                            // which DisposeProdusCell does on the next reload.
                            p_pic.BackgroundImage = Image.FromFile(imgpath);
                        }

                        p_lbl_nume.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
                        p_lbl_nume.Font = new System.Drawing.Font("Roboto", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        p_lbl_nume.ForeColor = System.Drawing.Color.FromArgb(50, 173, 180);
                        p_lbl_nume.Location = new System.Drawing.Point(0, (p_panel.Height - 35));
                        p_lbl_nume.Name = "lbl_nume_prod_" + prod_id;
                        p_lbl_nume.Size = new System.Drawing.Size(p_panel.Width, 15);
                        p_lbl_nume.TabIndex = 9;
                        p_lbl_nume.Text = MF.vfu.ConvertToBeautyString(nume);
                        p_lbl_nume.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;


                        p_lbl_brut.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
                        p_lbl_brut.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        p_lbl_brut.ForeColor = System.Drawing.Color.White;
                        p_lbl_brut.Location = new System.Drawing.Point(0, (p_panel.Height - 20));
                        p_lbl_brut.Name = "lbl_pret_prod_" + prod_id;
                        p_lbl_brut.Size = new System.Drawing.Size(p_panel.Width, 20);
                        p_lbl_brut.TabIndex = 10;
                        p_lbl_brut.Text = brut + " " + MF.vfu.ExchangeId;
                        p_lbl_brut.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                        // Click handlers are wired only when one of these three conditions holds,
                        // and the first three products by overall index always qualify; other
                        // tiles show a notice instead of a price and do nothing when clicked.
                        if (MF.vfu.ThisVersionCan_Legume || i < 3 || !MF.vfu.RegisteredVersion)
                        {
                            p_pic.Click += new System.EventHandler(this.btn_produs_MouseClick);
                            p_lbl_nume.Click += new System.EventHandler(this.lblnume_produs_MouseClick);
                            p_lbl_brut.Click += new System.EventHandler(this.lblpret_produs_MouseClick);
                        }
                        else
                        {
                            p_lbl_brut.Text = "Necesar V.PRO";
                        }

                        
                        p_panel.Controls.Add(p_pic);
                        p_panel.Controls.Add(p_lbl_nume);
                        p_panel.Controls.Add(p_lbl_brut);

                        this.panel_produse.Controls.Add(p_panel);

                        this.Produse[i] = p_pic;

                        celcounter++;
                        // After cols tiles the position wraps to the left edge of the next row,
                        // one cell height lower.
                        xpos = xpos + cellw;
                        if (celcounter > cols - 1)
                        {
                            celcounter = 0;
                            rowcounter++;
                            xpos = 0;
                            ypos = ypos + cellh;
                        }
                    }
                    // i advances for every record read, including those outside the page window,
                    // so it stays equal to the position in the full result.
                    i++;
                }
                DbReader.Close();
                DbReader.Dispose();
                DbCom.Dispose();
            }
            catch (Exception ex)
            {
                // Failures here are only logged, not shown, and the tiles built up to that point
                // stay in the panel.
                mylog.LogMessage("FrmProd::LoadProduse::" + ex.ToString());
            }
        }


        /// <summary>
        /// Collects the label fonts and the children's background images first, then disposes the
        /// tile and finally those resources, because disposing a control does not dispose the Font
        /// or image it was given.
        /// </summary>
        private static void DisposeProdusCell(Control cell)
        {
            List<IDisposable> res = new List<IDisposable>();
            foreach (Control child in cell.Controls)
            {
                if (child is Label && child.Font != null) res.Add(child.Font);
                if (child.BackgroundImage != null) res.Add(child.BackgroundImage);
            }
            cell.Dispose();
            foreach (IDisposable r in res)
            {
                r.Dispose();
            }
        }

        private void btn_produs_MouseClick(object sender, EventArgs e)
        {
            Panel ctrl = (Panel)sender;
            // "btn_prod_" is 9 characters, so a sender named "btn_prod_A12" gives product id
            // "A12".
            string pid = ctrl.Name.Substring(9, ctrl.Name.Length - 9);
            MF.AddImageProdToCart(pid);
        }

        private void lblnume_produs_MouseClick(object sender, EventArgs e)
        {
            Label ctrl = (Label)sender;
            // "lbl_nume_prod_" is 14 characters, so the remainder of the name is the product id.
            string pid = ctrl.Name.Substring(14, ctrl.Name.Length - 14);
            MF.AddImageProdToCart(pid);
        }

        private void lblpret_produs_MouseClick(object sender, EventArgs e)
        {
            Label ctrl = (Label)sender;
            // "lbl_pret_prod_" is also 14 characters, so the same cut works for the price label.
            string pid = ctrl.Name.Substring(14, ctrl.Name.Length - 14);
            MF.AddImageProdToCart(pid);
        }
        #endregion



        private void dataGridView_produse_DoubleClick_1(object sender, EventArgs e)
        {
            // Nothing happens while BuildTable_Produse is refilling the grid, because
            // CanShowAddBox is false during that time.
            if (dataGridView_produse.CurrentRow != null && MF.CanShowAddBox == true)
            {
                int ind = dataGridView_produse.CurrentRow.Index;
                if (ind > -1 )
                {
                    if (dataGridView_produse.Rows[ind].Cells["IdColumn"].Value != null)
                    {
                        string aid = dataGridView_produse.Rows[ind].Cells["IdColumn"].Value.ToString();
                        string nume = dataGridView_produse.Rows[ind].Cells["NumeColumn"].Value.ToString();
                        // Reading the producer cell's value as text assumes it is set, which
                        // BuildTable_Produse does for every row it adds.
                        string prod = dataGridView_produse.Rows[ind].Cells["ProducatorColumn"].Value.ToString();
                        // Rows marked "ONLINE" belong to another warehouse and are refused when
                        // online search is on.
                        if (MF.cauta_produse_online == true)
                        {
                            if (prod == "ONLINE")
                            {
                                MessageBox.Show("NU puteti vinde dintr-o gestiune online!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        // After adding, the view switches to tab page 1 and closes the on-screen
                        // keyboard if it is open.
                        MF.SetProdNameToDisplay(aid);
                        MF.AddProdToCart(aid);
                        MF.SetTabPage(1);
                        if (MF.vk != null) MF.vk.Close();

                    }
                    else
                    {
                        MessageBox.Show("Alegeti va rog un produs!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                
            }
        }

        /// <summary>
        /// Function keys on the grid are passed on to the host form's till actions; other keys are
        /// ignored.
        /// </summary>
        private void dataGridView_produse_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                MF.TrimiteBonLaCasa();
            }
            if (e.KeyCode == Keys.F3)
            {
                MF.BonNou(false, true);
            }
            if (e.KeyCode == Keys.F4)
            {
                MF.AdaugProdusNou();
            }
            if (e.KeyCode == Keys.F7)
            {
                MF.ChangePluMode();
            }
            if (e.KeyCode == Keys.F8)
            {
                MF.BtnXClick();
            }
            if (e.KeyCode == Keys.F10)
            {
                MF.BtnCantClick();
            }
        }

        private void TabArticole_Load(object sender, EventArgs e)
        {
            // The shared table style is applied when the form loads rather than in the
            // constructor.
            ts.SetTableStyle(dataGridView_produse);
        }

        #region Cod generat de Windows Form Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; tiles and their images are
            // disposed by LoadProduse on each reload.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView_produse = new System.Windows.Forms.DataGridView();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StocColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PretCuTvaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitatiColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProducatorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BarcodeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_produse = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_produse)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_produse
            // 
            this.dataGridView_produse.AllowUserToAddRows = false;
            this.dataGridView_produse.AllowUserToDeleteRows = false;
            this.dataGridView_produse.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(133)))), ((int)(((byte)(158)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(146)))), ((int)(((byte)(46)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_produse.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_produse.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(133)))), ((int)(((byte)(158)))));
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(98)))), ((int)(((byte)(98)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_produse.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_produse.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_produse.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.NumeColumn,
            this.StocColumn,
            this.PretCuTvaColumn,
            this.UnitatiColumn,
            this.ProducatorColumn,
            this.BarcodeColumn});
            this.dataGridView_produse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_produse.EnableHeadersVisualStyles = false;
            this.dataGridView_produse.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(146)))), ((int)(((byte)(188)))));
            this.dataGridView_produse.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_produse.MultiSelect = false;
            this.dataGridView_produse.Name = "dataGridView_produse";
            this.dataGridView_produse.ReadOnly = true;
            this.dataGridView_produse.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(176)))), ((int)(((byte)(198)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(146)))), ((int)(((byte)(46)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_produse.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_produse.RowTemplate.Height = 28;
            this.dataGridView_produse.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_produse.Size = new System.Drawing.Size(480, 428);
            this.dataGridView_produse.TabIndex = 5;
            this.dataGridView_produse.DoubleClick += new System.EventHandler(this.dataGridView_produse_DoubleClick_1);
            this.dataGridView_produse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_produse_KeyDown);
            // 
            // IdColumn
            // 
            this.IdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = "-1";
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.IdColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.IdColumn.Frozen = true;
            this.IdColumn.HeaderText = "Cod Pr.";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.ReadOnly = true;
            this.IdColumn.Width = 70;
            // 
            // NumeColumn
            // 
            this.NumeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.NullValue = " ";
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.NumeColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.NumeColumn.HeaderText = "Denumire ";
            this.NumeColumn.Name = "NumeColumn";
            this.NumeColumn.ReadOnly = true;
            // 
            // StocColumn
            // 
            this.StocColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = "0";
            this.StocColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.StocColumn.HeaderText = "Stoc";
            this.StocColumn.Name = "StocColumn";
            this.StocColumn.ReadOnly = true;
            this.StocColumn.Width = 50;
            // 
            // PretCuTvaColumn
            // 
            this.PretCuTvaColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Format = "N2";
            dataGridViewCellStyle7.NullValue = "0";
            this.PretCuTvaColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.PretCuTvaColumn.HeaderText = "Brut";
            this.PretCuTvaColumn.Name = "PretCuTvaColumn";
            this.PretCuTvaColumn.ReadOnly = true;
            this.PretCuTvaColumn.Width = 65;
            // 
            // UnitatiColumn
            // 
            this.UnitatiColumn.HeaderText = "Unit";
            this.UnitatiColumn.Name = "UnitatiColumn";
            this.UnitatiColumn.ReadOnly = true;
            this.UnitatiColumn.Width = 35;
            // 
            // ProducatorColumn
            // 
            this.ProducatorColumn.HeaderText = "Firma";
            this.ProducatorColumn.Name = "ProducatorColumn";
            this.ProducatorColumn.ReadOnly = true;
            this.ProducatorColumn.Width = 50;
            // 
            // BarcodeColumn
            // 
            this.BarcodeColumn.HeaderText = "Barcode";
            this.BarcodeColumn.Name = "BarcodeColumn";
            this.BarcodeColumn.ReadOnly = true;
            this.BarcodeColumn.Width = 110;
            // 
            // panel_produse
            // 
            this.panel_produse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(40)))), ((int)(((byte)(56)))));
            this.panel_produse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_produse.Location = new System.Drawing.Point(235, 210);
            this.panel_produse.Name = "panel_produse";
            this.panel_produse.Size = new System.Drawing.Size(223, 206);
            this.panel_produse.TabIndex = 6;
            this.panel_produse.Visible = false;
            // 
            // TabArticole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(58)))), ((int)(((byte)(77)))));
            this.ClientSize = new System.Drawing.Size(480, 428);
            this.Controls.Add(this.panel_produse);
            this.Controls.Add(this.dataGridView_produse);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TabArticole";
            this.Text = "TabBon";
            this.Load += new System.EventHandler(this.TabArticole_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_produse)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
