/*
 * Builds the touch grid of product tiles for a product group and a fixed column of quick tiles.
 * Clicks on a tile or any part of it are turned back into a product id, and that product is added
 * as a row of dataGridView_facturate. Each tile's control names carry the product id after a fixed
 * prefix, and each click handler cuts that prefix off by length, so tile naming and handlers must
 * change together. A click goes to PuneProdusPeFactura, which either opens the weight-confirmation
 * panel or passes a positive quantity to AddToCart. AddToCart may open an options dialog, checks
 * stock against quantities already on the table's open orders, merges or inserts a grid row,
 * recomputes totals with CalculPretTotal, updates the customer displays, and then adds any extras
 * and variants.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using ObneTra;

namespace AlmeRen
{
    public partial class FFMasaDetail : Form
	{
        #region LoaderObl
        /// <summary>
        /// Disposes a tile subtree depth first. The child list is copied to an array first because
        /// disposing a child detaches it from its parent's Controls, which would change the
        /// collection during the loop. The background image and, for labels, the font are saved
        /// before Dispose and freed after it. Each tile creates its own Image and Font objects, and
        /// they are released explicitly here.
        /// </summary>
        private void DisposeTile(Control c)
        {
            foreach (Control child in c.Controls.Cast<Control>().ToArray()) DisposeTile(child);
            Image img = c.BackgroundImage;
            Font f = (c is Label) ? c.Font : null;
            // The image is detached before the control and the image are disposed, so the control
            // no longer refers to it when it is freed.
            c.BackgroundImage = null;
            c.Dispose();
            if (img != null) img.Dispose();
            if (f != null) f.Dispose();
        }
        /// <summary>
        /// Rebuilds panel_produse for one product group on page pageprod. It sizes the grid from
        /// the group's column count and reads every matching product sorted by name. Tiles are
        /// created only for the rows that fall on the current page, placed left to right and then
        /// top to bottom. It also sets the category caption, the page label and the prev/next
        /// buttons. Any exception is logged and leaves the panel as far as it got.
        /// </summary>
        void LoadProduse(int grupid)
		{
            try
			{
                ResetExitTimer();
                lbl_cat_name.Text = vfuvf.ConvertToBeautyString(vfu.GetNumeCategorie(grupid));
                // The controls are copied out and the collection is cleared before any disposal,
                // so the old tiles are off the panel first. The quantity-confirmation panel sits
                // in the same collection and is put back at the end.
                Control[] vechi = new Control[panel_produse.Controls.Count];
                panel_produse.Controls.CopyTo(vechi, 0);
                panel_produse.Controls.Clear();
                // Only controls whose names start with panel_prod_ are disposed. Anything else is
                // just removed from the panel by the Clear above.
                foreach (Control c in vechi) if (c != this.panel_confirmare_cantitate && c.Name.StartsWith("panel_prod_")) DisposeTile(c);
                int parent = vfu.GetParentForGrup(grupid);
                int nrProduse = vfu.CountProducts4FoodCategory(grupid, parent);
                // The query also returns the separator row besides the group's products, so it is
                // counted here to keep the page count and the Produse array in step with the rows
                // read.
                if (separator_exista) nrProduse++;
                int nrproddinlinie = vfu.GetColCountForGrup(grupid);
                int inaltime = nrproddinlinie;
                // Rows per page equal the column count capped at 3, so a page holds columns × rows
                // tiles: 2 columns give 2×2=4, 4 give 4×3=12, 5 give 5×3=15.
                if (inaltime > 3) inaltime = 3;
                int colCount = nrproddinlinie * inaltime;
                if (pageprod < 1) pageprod = 1;
                // For example, 31 rows at 12 per page give Ceiling(2.58)=3 pages.
                int pagecount = (int)Math.Ceiling((decimal)nrProduse / (decimal)colCount);
                // An empty group gives 0 pages, which is raised to 1 so the label reads 1/1 and
                // both arrows are disabled.
                if (pagecount == 0) pagecount = 1;
                // Pulls back a page number left over from a larger group, so it never points past
                // the last page.
                if (pageprod > pagecount) pageprod = pagecount;
                if (pageprod == 1) SetPrevProdPage(false); else SetPrevProdPage(true);
                if (pageprod < pagecount && pagecount > 1) SetNextProdPage(true); else SetNextProdPage(false);
                lbl_prod_pag.Text = pageprod + "/" + pagecount;
                // The array is sized for the whole group, not for the page, because it is indexed
                // by the row counter i below. Entries for rows on other pages stay null.
                Produse = new Panel[nrProduse];
                IDbCommand fbcom = vfdbcon.CreateCommand();
                string cmdtxt = "SELECT ID,NUME,BRUT FROM PRODUSE WHERE (STATUS='OK' AND (PRODTYPE ='FOOD' OR PRODTYPE ='' OR PRODTYPE ='SERVICII' OR PRODTYPE ='SPRE' OR PRODTYPE ='COMP') AND GRUP_PRODUS =" + grupid + ")";
                // The status, type and group filter is wrapped in parentheses as a whole, so this
                // OR brings in the SEPARATOR row whatever its group. ORDER BY NUME then places it
                // among the products by name.
                if (separator_exista) cmdtxt += " OR ID='SEPARATOR'";
                cmdtxt += " ORDER BY NUME";
                fbcom.CommandText = cmdtxt;
                int i = 0;
                // One pixel per column and per row is taken off before dividing, and each tile is
                // drawn one pixel smaller than its slot. For 800 px and 4 columns: 797/4 rounded
                // up gives 200, so tiles are 199 wide at x 0, 200, 400 and 600. For 600 px and 3
                // rows: 598/3 rounded down gives 199, so tiles are 198 high.
                int panel_width = panel_produse.Width - nrproddinlinie + 1;
                int panel_height = panel_produse.Height - inaltime + 1;
                int panel_prod_w = (int)Math.Ceiling((double)panel_width / (double)nrproddinlinie);
                int panel_prod_h = (int)Math.Floor((double)panel_height / (double)inaltime);
                int panel_x_index = 0;
                int panel_y_index = 0;
                int panel_x = 0, panel_y = 0;
                // row_start is the first row index shown and row_end the exclusive end. For page
                // 2 with 12 per page, rows 12..23 are shown.
                int row_start = (pageprod - 1) * (colCount);
                int row_end = (pageprod) * (colCount);
                // The end is clamped so the last page stops at the final row: with 31 rows and 12
                // per page, page 3 shows rows 24 to 30.
                if (row_end > nrProduse) row_end = nrProduse;
                IDataReader fbread = fbcom.ExecuteReader();
                // Every row is read and counted, including those before or after the page. Only
                // rows inside [row_start, row_end) get a tile, and i also counts the separator
                // row.
                while (fbread.Read())
                {
                    if (i >= row_start && i < row_end)
                    {
                        string pid = "";
                        string pnume = "";
                        double pbrut = 0;
                        // NULL columns keep the defaults: an empty id, an empty name and a price
                        // of 0.
                        if (!fbread.IsDBNull(0)) pid = fbread.GetString(0);
                        if (!fbread.IsDBNull(1)) pnume = fbread.GetString(1);
                        if (!fbread.IsDBNull(2)) pbrut = fbread.GetDouble(2);
                        if (ShowStoc)
                        {
                            // afisez si stocul produsului intre parantaze
                            decimal stoc = vfuvf.GetStocProdus(pid, parent);
                            // The stock is looked up with the group's parent value and shown after
                            // the name, rounded to 2 decimals away from zero, so 3.455 appears as
                            // (3.46).
                            pnume += " (" + Math.Round(stoc,2, MidpointRounding.AwayFromZero) + ")";
                        }
                        Panel panel_prod = new Panel();
                        Panel panel_prod_img = new Panel();
                        Label lbl_prod_nume = new Label();
                        Label lbl_prod_pret = new Label();
                        Panel panel_colorbox = new Panel();
                        panel_prod.BackColor = Color.FromArgb(48, 55, 74);
                        panel_prod.BorderStyle = BorderStyle.None;
                        panel_prod.Location = new System.Drawing.Point(panel_x, panel_y);
                        // Every control name ends with the product id. The handlers strip the
                        // prefixes panel_prod_ (11 chars), panel_prod_img_ (15) and
                        // label_prod_nume_ or label_prod_pret_ (16) to get the id back.
                        panel_prod.Name = "panel_prod_" + pid;
                        panel_prod.Size = new System.Drawing.Size(panel_prod_w - 1, panel_prod_h - 1);
                        panel_prod.TabIndex = 7;
                        panel_prod.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel_prod_MouseClick);
                        lbl_prod_nume.BackColor = Color.FromArgb(48, 55, 74);
                        // Each label gets its own Font instance, which DisposeTile frees when the
                        // page is rebuilt.
                        lbl_prod_nume.Font = new System.Drawing.Font("Roboto", FontSizeProduse, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        lbl_prod_nume.ForeColor = Color.FromArgb(205, 214, 236);
                        lbl_prod_nume.Name = "label_prod_nume_" + pid;
                        lbl_prod_nume.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                        lbl_prod_nume.AutoSize = false;
                        lbl_prod_nume.TabIndex = 9;
                        lbl_prod_nume.Text = vfuvf.ConvertToBeautyString(pnume);
                        lbl_prod_nume.TextAlign = ContentAlignment.TopLeft;
                        lbl_prod_nume.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbl_nume_prod_MouseClick);
                        lbl_prod_pret.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        lbl_prod_pret.Name = "label_prod_pret_" + pid;
                        lbl_prod_pret.TabIndex = 9;
                        // The double is shown with plain ToString, so it follows the current
                        // culture and gets no fixed decimals: 12.5 stays 12.5.
                        lbl_prod_pret.Text = pbrut.ToString();
                        lbl_prod_pret.TextAlign = System.Drawing.ContentAlignment.BottomRight;
                        lbl_prod_pret.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbl_pret_prod_MouseClick);
                        string imgfile = vfu.root_path + "/prod_img/" + pid + "/1.jpg";
                        // The tile layout depends on whether root_path/prod_img/<id>/1.jpg exists.
                        if (File.Exists(imgfile))
                        {
                            panel_prod_img.BackColor = Color.White;
                            panel_prod_img.BorderStyle = BorderStyle.None;
                            panel_prod_img.Location = new System.Drawing.Point(0, 0);
                            panel_prod_img.Name = "panel_prod_img_" + pid;
                            // The picture covers the tile except the bottom 29 px. The 30 px name
                            // label below starts at Height−30 and the 69×20 price label sits 50 px
                            // above the bottom, overlapping the picture.
                            panel_prod_img.Size = new System.Drawing.Size(panel_prod_w - 1, panel_prod_h - 30);
                            panel_prod_img.TabIndex = 8;
                            panel_prod_img.BackgroundImageLayout = ImageLayout.Zoom;
                            // Image.FromFile keeps the file open until the image is disposed,
                            // which DisposeTile does on the next rebuild.
                            panel_prod_img.BackgroundImage = System.Drawing.Image.FromFile(imgfile);
                            panel_prod_img.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel_prod_img_MouseClick);
                            panel_prod.Controls.Add(panel_prod_img);
                            lbl_prod_nume.Location = new Point(2, panel_prod.Height - 30);
                            lbl_prod_nume.Size = new Size(panel_prod.Width, 30);
                            lbl_prod_pret.BackColor = Color.FromArgb(48, 55, 74);
                            lbl_prod_pret.ForeColor = Color.White;
                            lbl_prod_pret.Location = new Point(panel_prod.Width - 70, panel_prod.Height - 50);
                            lbl_prod_pret.Size = new Size(69, 20);
                            panel_colorbox.BackColor = Color.FromArgb(245, 128, 0);
                            panel_colorbox.BorderStyle = BorderStyle.None;
                            panel_colorbox.Location = new Point(panel_prod.Width - 70, panel_prod.Height - 50);
                            panel_colorbox.Name = "panel_colorbox_" + pid;
                            panel_colorbox.Size = new Size(10, 20);
                            panel_prod.Controls.Add(lbl_prod_nume);
                            panel_prod.Controls.Add(lbl_prod_pret);
                            // This sets the stacking order: the price sits above the name and the
                            // picture, and the 10 px colour strip sits over the left end of the
                            // price.
                            lbl_prod_pret.BringToFront();
                            panel_prod.Controls.Add(panel_colorbox);
                            panel_colorbox.BringToFront();
                        } else {
                            lbl_prod_nume.Location = new Point(5, 0);
                            // Without a picture, the name fills the tile except the bottom 21 px,
                            // and the 78×20 price label with its strip sits in the bottom-right
                            // corner.
                            lbl_prod_nume.Size = new Size(panel_prod.Width - 1, panel_prod.Height - 21);
                            lbl_prod_pret.BackColor = Color.White;
                            lbl_prod_pret.ForeColor = Color.FromArgb(48, 55, 74);
                            lbl_prod_pret.Location = new Point(panel_prod.Width - 80, panel_prod.Height - 22);
                            lbl_prod_pret.Size = new Size(78, 20);
                            panel_colorbox.BackColor = Color.FromArgb(245, 128, 0);
                            panel_colorbox.BorderStyle = BorderStyle.None;
                            panel_colorbox.Location = new Point(panel_prod.Width - 80, panel_prod.Height - 22);
                            panel_colorbox.Name = "panel_colorbox_" + pid;
                            panel_colorbox.Size = new Size(10, 20);
                            panel_prod.Controls.Add(lbl_prod_nume);
                            panel_prod.Controls.Add(lbl_prod_pret);
                            lbl_prod_pret.BringToFront();
                            panel_prod.Controls.Add(panel_colorbox);
                            panel_colorbox.BringToFront();
                        }
                        panel_produse.Controls.Add(panel_prod);
                        // The tile is stored at its absolute row index, which is always below
                        // nrProduse because row_end is clamped to it.
                        Produse[i] = panel_prod;
                        panel_x_index++;
                        panel_x += panel_prod_w;
                        // After nrproddinlinie tiles the position wraps to x=0 on the next row. A
                        // page holds columns × rows tiles, so it fills at most inaltime rows.
                        if(panel_x_index > nrproddinlinie - 1)
                        {
                            panel_x_index = 0;
                            panel_y_index++;
                            panel_x = 0;
                            panel_y += panel_prod_h;
                        }
                    }
                    i++;
                }
                fbread.Close();
                fbread.Dispose();
                fbcom.Dispose();
                // Clear removed the confirmation panel, so it is added back after the new tiles
                // and brought to the front to stay on top of them.
                panel_produse.Controls.Add(this.panel_confirmare_cantitate);
                this.panel_confirmare_cantitate.BringToFront();
            } catch (Exception ex) { mylog.LogMessage("FF::LoadProduse::" + ex.ToString()); }
		}
        /// <summary>
        /// Fills panel_mofturi with one column of quick tiles from register slots 1 to 12, skipping
        /// empty slots and "-1". The height is split by GetCasaProdCount: a 401 px panel gives 400,
        /// and 5 products give Ceiling(400/5)=80 per slot with 79 px tiles. The name fills the top
        /// half and the price, with a Lei suffix, fills the bottom half. The tiles use the same
        /// name prefixes as LoadProduse, so the same click handlers add them.
        /// </summary>
        void LoadMofturi() // macheta trebue sa fie cate 1 produs in fiecare row pae first
        {
            try
			{
                panel_mofturi.Controls.Clear();
                int mfCount = vfu.GetCasaProdCount();
                Mofturi = new Panel[mfCount];
                IDbCommand fbcom = vfdbcon.CreateCommand();
                int panel_x = 0, panel_y = 0, i = 0;
                int panel_w = panel_mofturi.Width;
                int panel_h = panel_mofturi.Height - 1;
                int panel_prod_w = panel_w;
                int panel_prod_h = (int)Math.Ceiling((double)panel_h / (double)mfCount);
                for (int p = 1; p <= 12; p++)
                {
                    string pid = vfu.GetCasaProd(p);
                    if (pid != "" && pid != "-1")
                    {
                        string pnume = vfu.GetNumeProdus(pid);
                        double pbrut = (double)vfu.GetPretBrutProdus(pid);
                        Panel panel_prod = new Panel();
                        Label lbl_prod_nume = new Label();
                        Label lbl_prod_pret = new Label();
                        panel_prod.BackColor = Color.FromArgb(48, 55, 74);
                        panel_prod.BorderStyle = BorderStyle.None;
                        panel_prod.Location = new System.Drawing.Point(panel_x, panel_y);
                        panel_prod.Name = "panel_prod_" + pid;
                        panel_prod.Size = new System.Drawing.Size(panel_prod_w - 1, panel_prod_h - 1);
                        panel_prod.TabIndex = 7;
                        panel_prod.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel_prod_MouseClick);
                        lbl_prod_nume.BackColor = Color.FromArgb(48, 55, 74);
                        lbl_prod_nume.Font = new System.Drawing.Font("Roboto", FontSizeProduse, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        lbl_prod_nume.ForeColor = Color.FromArgb(205, 214, 236);
                        lbl_prod_nume.Name = "label_prod_nume_" + pid;
                        lbl_prod_nume.TabIndex = 9;
                        lbl_prod_nume.Text = vfuvf.ConvertToBeautyString(pnume);
                        lbl_prod_nume.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
                        lbl_prod_nume.Location = new Point(5, 0);
                        lbl_prod_nume.Size = new Size(panel_prod.Width - 1, panel_prod.Height / 2);
                        lbl_prod_nume.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbl_nume_prod_MouseClick);
                        lbl_prod_pret.BackColor = Color.FromArgb(48, 55, 74);
                        lbl_prod_pret.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        lbl_prod_pret.ForeColor = Color.White;
                        lbl_prod_pret.Name = "label_prod_pret_" + pid;
                        lbl_prod_pret.TabIndex = 9;
                        lbl_prod_pret.Text = pbrut.ToString() + " Lei";
                        lbl_prod_pret.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                        lbl_prod_pret.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbl_pret_prod_MouseClick);
                        lbl_prod_pret.Location = new Point(5, panel_prod.Height / 2);
                        lbl_prod_pret.Size = new Size(panel_prod.Width - 1, panel_prod.Height / 2);
                        panel_prod.Controls.Add(lbl_prod_nume);
                        panel_prod.Controls.Add(lbl_prod_pret);
                        panel_mofturi.Controls.Add(panel_prod);
                        Mofturi[i] = panel_prod;
                        panel_y += panel_prod_h;
                    }
                }
            } catch (Exception ex) { mylog.LogMessage("BAR::LoadProduse::" + ex.ToString()); }
        }
		#endregion
        #region Evenimente+MouseClick
        /// <summary>
        /// Takes everything after the first 10 characters of the panel name as the group id. A
        /// non-numeric rest throws, is logged, and nothing loads. The filter box is cleared, and
        /// pageprod is kept as it is because LoadProduse clamps it to the new group.
        /// </summary>
        private void panel_cat_MouseClick(object sender, MouseEventArgs e)
		{
            try {
				Panel panel = (Panel)sender;
                string grupidstring = panel.Name.Substring(10, panel.Name.Length - 10);
                curent_grup_prod_id = int.Parse(grupidstring);
                box_filter.Text = "";
                LoadProduse(curent_grup_prod_id);
            } catch (Exception ex) { mylog.LogMessage("MasaDetail::btn_cat_MouseClick::" + ex.ToString()); }
        }
        /// <summary>
        /// Same flow as the category panel click, but reads the id from the label's name.
        /// </summary>
        private void lbl_nume_cat_MouseClick(object sender, MouseEventArgs e)
		{
            try {
                Label lbl = (Label)sender;
                string grupidstring = lbl.Name.Substring(10, lbl.Name.Length - 10);
                curent_grup_prod_id = int.Parse(grupidstring);
                box_filter.Text = "";
                LoadProduse(curent_grup_prod_id);
            } catch (Exception ex) { mylog.LogMessage("MasaDetail::lbl_nume_cat_MouseClick::" + ex.ToString()); }
        }
        /// <summary>
        /// AutoSignOut stays false while the product is added, including any dialogs AddToCart
        /// opens. The lines after the catch always run, so it is set back to true even when adding
        /// fails. The idle start is then refreshed and focus returns to the filter box.
        /// </summary>
        private void panel_prod_MouseClick(object sender, MouseEventArgs e)
		{
            AutoSignOut = false;
            try {
                Panel panel = (Panel)sender;
                string prodstring = panel.Name.Substring(11, panel.Name.Length - 11);
                curent_produs_id = prodstring;
                PuneProdusPeFactura(curent_produs_id);
            } catch (Exception ex) { mylog.LogMessage("MasaDetail::panel_prod_MouseClick::" + ex.ToString()); }
            ResetExitTimer();
            AutoSignOut = true;
            box_filter.Focus();
        }
        /// <summary>
        /// Unlike the tile click, this handler leaves AutoSignOut, the idle start and the focus
        /// untouched.
        /// </summary>
        private void panel_prod_img_MouseClick(object sender, MouseEventArgs e)
		{
            try {
                Panel panel = (Panel)sender;
                string prodstring = panel.Name.Substring(15, panel.Name.Length - 15);
                curent_produs_id = prodstring;
                PuneProdusPeFactura(curent_produs_id);
            } catch (Exception ex) { mylog.LogMessage("MasaDetail::panel_prod_img_MouseClick::" + ex.ToString()); }
        }
        /// <summary>
        /// Cuts the 16-character label_prod_nume_ prefix to get the product id.
        /// </summary>
        private void lbl_nume_prod_MouseClick(object sender, MouseEventArgs e)
		{
            try {
                Label lbl = (Label)sender;
                string prodstring = lbl.Name.Substring(16, lbl.Name.Length - 16);
                curent_produs_id = prodstring;
                PuneProdusPeFactura(curent_produs_id);
            } catch (Exception ex) { mylog.LogMessage("MasaDetail::lbl_nume_prod_MouseClick::" + ex.ToString()); }
        }
        /// <summary>
        /// Cuts the 16-character label_prod_pret_ prefix to get the product id.
        /// </summary>
        private void lbl_pret_prod_MouseClick(object sender, MouseEventArgs e)
		{
            try { Label lbl = (Label)sender; string prodstring = lbl.Name.Substring(16, lbl.Name.Length - 16); curent_produs_id = prodstring; PuneProdusPeFactura(curent_produs_id); }
            catch (Exception ex) { mylog.LogMessage("MasaDetail::lbl_pret_prod_MouseClick::" + ex.ToString()); }
        }
		#endregion
		#region FuncMasa
        /// <summary>
        /// Marks the current time as the last activity. It is called when products load, on product
        /// clicks and after dialogs in AddToCart.
        /// </summary>
        void ResetExitTimer()
        {
            ActivityStart = DateTime.Now;
        }
        /// <summary>
        /// Decides whether a clicked product goes straight into the grid or through the
        /// weight-confirmation panel first.
        /// </summary>
        void PuneProdusPeFactura(string selId)
        {
            try
            {
                ResetExitTimer();
                string Barcode = vfuvf.GetBarcodeProdus(selId);
                // AICI VERIFIC DACA EU AM INTRODUS CANTITATEA
                decimal cant = 0;
                // The typed quantity is used if it parses: 2.5 adds 2.5. Empty text, text that
                // does not parse, or 0 all become 1, and a negative value ends in the error
                // message below.
                decimal.TryParse(this.box_cant2add.Text, out cant);
                if (cant == 0) cant = 1;
                string sfirstTwo = "";
                // A barcode of 2 characters or fewer never counts as a scale product.
                if (Barcode.Length > 2) sfirstTwo = Barcode.Substring(0, 2);
                // The scale path is taken only when the barcode prefix equals codcantar and the
                // quantity is 1, either by default or typed. Any other typed quantity is added
                // directly. With a scale model not in the list below, the product is also added
                // with quantity 1.
                if (sfirstTwo == vfu.codcantar && cant == 1)
                {
                    // sunt produse cantaribile
                    if (model_cantar == vfuvf.CANTAR_8 || model_cantar == vfuvf.CANTAR_11 || model_cantar == vfuvf.CANTAR_17 || model_cantar == vfuvf.CANTAR_18 || model_cantar == vfuvf.CANTAR_18a)
                    {
                        lbl_codprod_cnt.Text = selId;
                        box_cnt_productname.Text = vfuvf.GetNumeProdus(selId);
                        box_cnt_pretkg.Text = vfuvf.GetPretBrutProdus(selId).ToString();
                        panel_confirmare_cantitate.Visible = true;
                        // The message queue is pumped so the panel paints before the timers
                        // change. Nothing is added to the grid on this path.
                        Application.DoEvents();
                        this.timer_confirmare_cantitate.Start();
                        this.timer_ora_curenta.Stop();
                        return;
                    }
                }
                if (cant > 0) AddToCart(selId, cant);
                else MessageBox.Show("Cantitatea trebue sa pozitiva!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex) { mylog.LogMessage("Casa::PuneProdusPeFactura" + ex.ToString()); }
        }
        /// <summary>
        /// Returns the total quantity of prod_id across all OPEN orders of table masa_id, read from
        /// COMENZI_PROD. Each line is rounded to 3 decimals before it is summed: 0.3335 and 1.5
        /// give 0.334 + 1.5 = 1.834. With no orders the result is 0. On an exception it is logged,
        /// and the amount summed so far is returned, rounded.
        /// </summary>
        private decimal LoadProduspeMasa(int masa_id, string prod_id)
        {
            decimal cant = 0;
            try
            {
                // cauta intr-o masa dupa produse
                IDbCommand cmd_comenzi = vfdbcon.CreateCommand();
                string cmdtex = "SELECT ID, DATA_ADD FROM COMENZI WHERE MASA='" + masa_id + "' AND STATUS='OPEN' ORDER BY DATA_ADD";
                cmd_comenzi.CommandText = cmdtex;
                IDataReader fbread = cmd_comenzi.ExecuteReader();
                while (fbread.Read())
                {
                    int co_id = -1;
                    if (!fbread.IsDBNull(0)) co_id = fbread.GetInt32(0);
                    DateTime dateadd = System.DateTime.Now;
                    if (!fbread.IsDBNull(1)) dateadd = fbread.GetDateTime(1);
                    // caut produsul in comenzi_prod
                    IDbCommand cmd_prod = vfdbcon.CreateCommand();
                    cmdtex = "SELECT CANT FROM COMENZI_PROD WHERE COMANDA_ID='" + co_id + "' AND PRODID=@PRODID";
                    cmd_prod.CommandText = cmdtex;
                    IDbDataParameter pprod = cmd_prod.CreateParameter();
                    pprod.ParameterName = "@PRODID";
                    // The product id goes in as a parameter, and a null id is sent as an empty
                    // string.
                    pprod.Value = prod_id ?? "";
                    cmd_prod.Parameters.Add(pprod);
                    IDataReader fbread_prod = cmd_prod.ExecuteReader();
                    while (fbread_prod.Read())
                    {
                        decimal cant_linie = 0;
                        if (!fbread_prod.IsDBNull(0)) cant_linie = fbread_prod.GetDecimal(0);
                        cant_linie = Math.Round(cant_linie, 3, MidpointRounding.AwayFromZero);
                        cant += cant_linie;
                    }
                    fbread_prod.Close();
                    fbread_prod.Dispose();
                    cmd_prod.Dispose();
                }
                fbread.Close();
                fbread.Dispose();
                cmd_comenzi.Dispose();
            }
            catch (Exception ex)
            { mylog.LogMessage("MasaDetail:LoadProduspeMasa(" + masa_id + "," + prod_id + ")" + ex.ToString()); }
            cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
            return cant;
        }
        private void AddToCart(string prod_id, decimal cant)
        {
            // Adds with no remark, the product's own price and the normal happy-hour check.
            AddToCart(prod_id, cant, "");
        }
        private void AddToCart(string prod_id, decimal cant, string obs)
        {
            // Keeps the remark, leaves brut at 0 and useBrut false, so the product's stored price
            // applies.
            AddToCart(prod_id, cant, obs, 0, false);
        }
        /// <summary>
        /// The full add runs in this order: round and sign the quantity, an optional options
        /// dialog, a stock warning, the price (including the advance prompt), a merge or insert of
        /// the row, totals, the displays, and resetting the quantity box and return mode. Extras
        /// and variants are then added by recursive calls. With useBrut true, brut becomes the unit
        /// price and the happy-hour price is skipped.
        /// </summary>
        private void AddToCart(string prod_id, decimal cant, string obs, decimal brut, bool useBrut)
        {
            try
            {
                cant = Math.Round(cant,3, MidpointRounding.AwayFromZero);
                // The quantity is rounded to 3 decimals and then negated in return mode: 1.23456
                // becomes 1.235 and then −1.235.
                if (return_mode) cant = -cant;
                picture_barcode_error.Visible = false;
                string extra = "";
                string varianta1 = "";
                string varianta2 = "";
                string varianta3 = "";
                // The options dialog opens only if the product has extra options, either version
                // flag is on, and SelforderId is 0. The dialog replaces the caller's obs. If it
                // reports incomplete choices, nothing is added.
                if (vfuvf.CountExtraOptiuni(prod_id) > 0)
                {
                    if (vfuvf.ThisVersionCan_Retete || vfuvf.ThisVersionCan_Legume)
                    {
                        if (SelforderId == 0)
                        {
                            bool incomplet = false;
                            AutoSignOut = false;
                            Bar.ExtraOptiuni fext = new Bar.ExtraOptiuni(vfdbcon, vfuvf);
                            fext.prod_id = prod_id;
                            fext.ShowDialog();
                            obs = fext.obs;
                            extra = fext.extra;
                            varianta1 = fext.varianta1;
                            varianta2 = fext.varianta2;
                            varianta3 = fext.varianta3;
                            incomplet = fext.allSet == false;
                            fext.Dispose();
                            ResetExitTimer();
                            AutoSignOut = true;
                            if (incomplet)
                            {
                                extra = "";
                                obs = "";
                                varianta1 = "";
                                varianta2 = "";
                                varianta3 = "";
                                return;
                            }
                        }
                    }
                }
                // verific daca s-au vandut mai multe produse pe masa respectiva
                decimal produsiipemasa = LoadProduspeMasa(masa_id, prod_id);
                string produs_type = vfuvf.GetProdusType(prod_id);
                if (vfu.atentionare_la_stoc_negativ)
                {
                    int gestpid = vfu.GetGestCatGrup(vfu.GetCatProdus(prod_id));
                    decimal stoc_produs = vfuvf.GetStocProdus(prod_id, gestpid);
                    // The warning applies only to PROD_MARFA products while
                    // atentionare_la_stoc_negativ is on. Available stock is the stock for the
                    // product's category group minus the quantity already on the table: stock 5, 4
                    // on the table and 2 requested gives 2 > 1, so the user is asked and any
                    // answer other than Yes cancels.
                    if (cant > (stoc_produs - produsiipemasa) && produs_type == vfuvf.PROD_MARFA)
                    {
                        if (MessageBox.Show("Stoc insuficient!\nDoriti vanzarea in avans al acestui produs?", "Stoc lipsa", 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) 
                            return;
                    }
                }
                // impachetez comanda
                bool produsided = false;
                string nume = vfu.GetNumeProdus(prod_id);
                decimal brutprod = vfu.GetPretBrutProdus(prod_id);
                if(useBrut) brutprod = brut;
                // Any product whose name contains avans, in any letter case, asks for a value. The
                // number entered replaces the unit price, even a useBrut price.
                if (nume.ToLower().Contains("avans"))
                {
                    Bar.VirtualKeyboard fkeyb = new Bar.VirtualKeyboard(false, "Valoare avans");
                    fkeyb.ShowDialog();
                    brutprod = fkeyb.nr2ret;
                    fkeyb.Dispose();
                }
                int nrrandstart = 0;
                // When merging is on, a row matches on product id and unit price. Two at 12.50
                // plus one more becomes 3, with a total of 37.50 rounded to 2 decimals. The
                // happy-hour price is applied only when a new row is inserted, so the comparison
                // uses the price before that.
                if (vfu.AdunaProdusePeComanda)
                {
                    // ADUNA LA PRODUSUL EXISTENT IN COMANDA
                    for (int i = nrrandstart; i < this.dataGridView_facturate.Rows.Count; i++)
                    {
                        if (dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value != null)
                        {
                            string proditem = dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString();
                            decimal pretitem = decimal.Parse(dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value.ToString());
                            if (proditem == prod_id && pretitem == brutprod)
                            {
                                produsided = true;
                                decimal cantexist = decimal.Parse(dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value.ToString());
                                brutprod = pretitem;
                                decimal cantadd = cantexist + cant;
                                dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value = cantadd;
                                dataGridView_facturate.Rows[i].Cells["F_CantOrigColumn"].Value = cantadd;
                                dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value = Math.Round(pretitem * (cantexist + cant), 2, MidpointRounding.AwayFromZero);
                            }
                        }
                    }
                }
                if (!produsided)
                {
                    // NU ADUNA, INSEREAZA UNUL NOU
                    int rowToPutProdus = this.dataGridView_facturate.Rows.Count;
                    if(this.dataGridView_facturate.SelectedRows.Count > 0)
                    {
                        // The new row goes right after the selected row, or at the end if nothing
                        // is selected.
                        rowToPutProdus = this.dataGridView_facturate.SelectedRows[0].Index + 1;
                    }
                    // aici verificam daca se aplica happy hour
                    decimal pstock_HH = (decimal)vfu.GetPretHappyHourProdus(prod_id);
                    // A happy-hour value above −1 replaces the price and puts HH in front of the
                    // name, except when an explicit price was given.
                    if (pstock_HH > -1 && !useBrut)
                    {
                        brutprod = pstock_HH;
                        nume = "HH " + nume;
                    }
                    this.dataGridView_facturate.Rows.Insert(rowToPutProdus, 1);
                    this.dataGridView_facturate.Rows[rowToPutProdus].Cells["F_IdColumn"].Value = prod_id;
                    this.dataGridView_facturate.Rows[rowToPutProdus].Cells["F_CantColumn"].Value = cant;
                    this.dataGridView_facturate.Rows[rowToPutProdus].Cells["F_CantOrigColumn"].Value = cant;
                    this.dataGridView_facturate.Rows[rowToPutProdus].Cells["F_NumeColumn"].Value = nume;
                    this.dataGridView_facturate.Rows[rowToPutProdus].Cells["F_BrutColumn"].Value = brutprod;
                    // The row total is left unrounded here. CalculPretTotal rounds the sums per
                    // tax group.
                    this.dataGridView_facturate.Rows[rowToPutProdus].Cells["F_BrutTotColumn"].Value = brutprod * cant;
                    this.dataGridView_facturate.Rows[rowToPutProdus].Cells["F_DiscountSutColumn"].Value = 0;
                    this.dataGridView_facturate.Rows[rowToPutProdus].Cells["F_BrutFaraDiscountColumn"].Value = brutprod;
                   dataGridView_facturate.Rows[rowToPutProdus].Cells["F_ObsColumn"].Value = obs;
                }
                // Totals are recomputed before the displays, so total_plata already includes this
                // line.
                CalculPretTotal();
                if (vfuvf.BF_casa_model == vfuvf.CASA_N1FP || vfuvf.BF_casa_model == vfuvf.CASA_N14 ||
                    model_display != "" || vfuvf.BF_casa_model == vfuvf.CASA_N10FP || vfuvf.BF_casa_model == vfuvf.CASA_N16FP)
                {
                    string pline_numedisp = "";
                    string pline_numedisp2 = "";
                    if (cant != 1)
                    {
                        pline_numedisp = cant + " X ";
                        // The quantity prefix appears only when it is not 1. A quantity printed as
                        // 2.000 gives "2.000 X ", which is shortened to "2 X ".
                        pline_numedisp = pline_numedisp.Replace(".000", "");
                    }
                    pline_numedisp += nume.Trim();
                    // The first display line is cut to 20 characters.
                    if(pline_numedisp.Length > 20) pline_numedisp = pline_numedisp.Substring(0, 20);
                    string pret_text = vfuvf.DoubleToString(brutprod, false);
                    string total_text = "T:" + vfuvf.DoubleToString(total_plata, false);
                    // The price is placed on the left and the total is padded so the line reaches
                    // 20 characters (19 on display type 2, which cuts its second line there).
                    pline_numedisp2 = pret_text + vfu.AddSpaces(total_text, (model_display == vfuvf.DISPLAY_2 ? 19 : 20) - pret_text.Length);
                    if (vfuvf.BF_casa_model == vfuvf.CASA_N1FP || vfuvf.BF_casa_model == vfuvf.CASA_N14 || vfuvf.BF_casa_model == vfuvf.CASA_N10FP || vfuvf.BF_casa_model == vfuvf.CASA_N16FP)
                    {
                        ObneTra.BFPrinterN bf = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
                        bf.ShowTextOnDisplay(pline_numedisp, pline_numedisp2);
                    }
                    // Display types other than Y and A get the two prepared lines as a PRICE
                    // message.
                    if (model_display != "" && model_display != vfuvf.DISPLAY_Y && model_display != vfuvf.DISPLAY_A) SendToAuxDisplay(pline_numedisp, pline_numedisp2, "PRICE");
                    if (model_display == vfuvf.DISPLAY_Y || model_display == vfuvf.DISPLAY_A)
                    {
                        // Display types Y and A get the full name, then "quantity,price,id", then
                        // the total, as a PRODLINE message.
                        string txtLineDisplay_01 = "" + nume.Trim();
                        string txtLineDisplay_02 = vfuvf.DoubleToString(cant, true) + "," + vfuvf.DoubleToString(brutprod, false) + "," + prod_id;
                        SendToAuxDisplay(txtLineDisplay_01, txtLineDisplay_02, vfuvf.DoubleToString(total_plata, false), "PRODLINE");
                    }
                }
                // The quantity box returns to 1, so the next product defaults to one unit.
                box_cant2add.Text = "1";
                this.dataGridView_facturate.CurrentCell = this.dataGridView_facturate["F_NumeColumn", this.dataGridView_facturate.Rows.Count - 1];
                // Return mode is cleared after each add. Extras and variants added below are still
                // negative in a return, because their quantities come from the already negated
                // cant.
                this.SetReturnMode(false);

                if (extra.Length > 0)
                {
                    // Extras are '#'-separated entries of "quantity;product id", and each is added
                    // at its quantity times cant. For "2;A#1;B" with cant 3, A is added 6 times
                    // and B 3 times. Entries without exactly two parts, or with a quantity of 0 or
                    // less, or one that does not parse, are skipped.
                    string[] extralines = extra.Split('#');
                    foreach (string liniesplit in extralines)
                    {
                        string[] linesplit = liniesplit.Split(';');
                        if (linesplit.Length == 2)
                        {
                            decimal cant_extra = 0;
                            decimal.TryParse(linesplit[0].ToString(), out cant_extra);
                            string prod_id_extra = linesplit[1].ToString();
                            if(cant_extra > 0) AddToCart(prod_id_extra, cant_extra * cant);
                        }
                    }
                }
                if (varianta1.Length > 0)
                {
                    // Each chosen variant is added with the same quantity at a forced unit price
                    // of 0, which also skips the happy-hour price.
                    AddToCart(varianta1, cant, "", 0, true);
                }
                if (varianta2.Length > 0)
                {
                    AddToCart(varianta2, cant, "", 0, true);
                }
                if (varianta3.Length > 0)
                {
                    AddToCart(varianta3, cant, "", 0, true);
                }
                box_filter.Focus();
            }
            catch (Exception ex) { mylog.LogMessage("MasaDetail:AddToCart()" + ex.ToString()); }
        }
        /// <summary>
        /// Recomputes total_plata and the net and VAT labels from the grid. Row totals are summed
        /// into tax groups by GetCasaGrup4Tva of the product's VAT id. The arrays have
        /// SET_CASA_max_tva_grup()+1 slots, so group indexes 0 up to that maximum are valid.
        /// </summary>
        void CalculPretTotal()
        {
            decimal total_fara_tva = 0;
            decimal tva_val = 0;
            this.total_plata = 0;
            int tax_index = vfu.SET_CASA_max_tva_grup();
            decimal[] casa_tva_val = new decimal[tax_index + 1];
            decimal[] casa_fara_tva = new decimal[tax_index + 1];
            decimal[] casa_doar_tva = new decimal[tax_index + 1];
            for (int t = 1; t <= tax_index; t++)
            {
                casa_tva_val[t] = 0;
                casa_fara_tva[t] = 0;
                casa_doar_tva[t] = 0;
            }
            for (int i = 0; i < this.dataGridView_facturate.Rows.Count; i++)
            {
                if (dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value != null)
                {
                    // This only validates the quantity cell: a value that does not parse is reset
                    // to 0. The parsed number is not used, since totals come from F_BrutTotColumn.
                    try { decimal cant = decimal.Parse(this.dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value.ToString()); }
                    catch (Exception) { this.dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value = 0; }
                    string prod_id = dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString();
                    int prod_tva_id = vfu.GetTvaId4Produs(prod_id);
                    decimal pret_total = 0;
                    // A row total that does not parse counts as 0 and is written back as 0.
                    // Otherwise it is written back as a decimal.
                    try { pret_total = decimal.Parse(this.dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value.ToString()); }
                    catch (Exception) { this.dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value = 0; }
                    this.dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value = pret_total;
                    int index = vfu.GetCasaGrup4Tva(prod_tva_id);
                    casa_tva_val[index] += pret_total;
                    // The group sum is rounded after each addition: 10.005 becomes 10.01, then
                    // adding 2.004 gives 12.014, which becomes 12.01.
                    casa_tva_val[index] = Math.Round(casa_tva_val[index], 2, MidpointRounding.AwayFromZero);
                }
            }
            // For each group, VAT is taken out of the gross with the group's rate, and net equals
            // gross minus VAT. total_plata is the sum of the already rounded group amounts, and
            // the labels show each grand total rounded to 2 decimals.
            for (int index = 0; index <= tax_index; index++)
            {
                decimal tva_value = vfuvf.GetValueTvaByCasaGroup(index);
                decimal tva_grup = vfuvf.CALC_GetTvaValueFromBrut(casa_tva_val[index], tva_value);
                decimal fara_tva;
                fara_tva = casa_tva_val[index] - tva_grup;
                casa_fara_tva[index] = fara_tva;
                casa_doar_tva[index] = tva_grup;
                total_plata += casa_tva_val[index];
                tva_val += tva_grup;
                total_fara_tva += fara_tva;
            }
            lbl_total_fara_tva.Text = Math.Round(total_fara_tva, 2, MidpointRounding.AwayFromZero).ToString();
            lbl_tva_val.Text = Math.Round(tva_val, 2, MidpointRounding.AwayFromZero).ToString();
            total_plata = Math.Round(total_plata, 2, MidpointRounding.AwayFromZero);
            lbl_total_cu_tva.Text = total_plata.ToString();
        }
        #endregion
    }
}
