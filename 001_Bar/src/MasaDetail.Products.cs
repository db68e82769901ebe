/*
 * Builds the product side of the table-order form. It fills panel_categorii with a paged grid of
 * product tiles read from PRODUSE, and turns clicks on management, category and product controls
 * into either a fresh product page or a new line on the order grid. Every control name carries its
 * id after a fixed prefix, and the click handlers recover that id by cutting the prefix off, so
 * names and handlers must stay in step. An added product flows through PuneProdusPeFactura and
 * AddToCart, which set price, discounts and stock checks. CalculPretTotal then refreshes tg_cu_tva
 * before the register and auxiliary displays read it. The page, the curent_* ids, box_cant2add and
 * discount_comanda are shared form state that these methods read and change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Bar
{
    public partial class MasaDetail : Form
    {
        /// <summary>
        /// Shows one page of products for a group. It clears the panel, counts the products, clamps
        /// page to 1..maxpage, sizes the tiles from the panel and the vfu grid dimensions, then
        /// reads every matching row but builds tiles only for rows in [startprod, endprod).
        /// Example: hor 3, vert 4 gives 12 per page; with 25 products maxpage is 3, and page 3
        /// covers rows 24 to 24 only. With 0 products maxpage is 0, page becomes 0 and the label
        /// reads 0/0.
        /// </summary>
        private void LoadProduse(int grupid)
        {
            try
            {
                btn_back.Enabled = true;
                btn_back.Text = vfuvf.Translate("inapoi la categorii", rm, ci);
                arrow_mode = "prod";
                lbl_h_msg.Text = "Cat. " + vfuvf.ConvertToBeautyString(vfu.GetNumeCategorie(grupid)) + " / Alege produsul";
                // Old tiles are removed and their images and fonts released before new ones are
                // added, so tiles from the previous view never stay underneath.
                ClearPanelCategorii();

                // A parent of 0 makes the query below cover all groups listed for the id that
                // GetGestCatGrup returns, instead of just this group.
                int parentid = vfu.GetParentForGrup(grupid);
                int nrprod = vfu.CountProducts4FoodCategory(grupid, parentid);

                int hor = vfu.xnrprodperpag, vert = vfu.ynrprodperpag;
                int maxprod = hor * vert;
                if (page < 1) page = 1;
                // The division is done in decimal so Ceiling rounds a partial page up, for example
                // 25 / 12 = 2.08, which becomes 3.
                int maxpage = (int)Math.Ceiling((decimal)nrprod / (decimal)maxprod);
                if (page > maxpage) page = maxpage;
                // Prev is enabled on every page but the first, and Next only when a later page
                // exists.
                if (page == 1) SetPrevPage(false); else SetPrevPage(true);
                if (page < maxpage && maxpage > 1) SetNextPage(true); else SetNextPage(false);
                lbl_h_pag.Text = Convert.ToString(page) + "/" + Convert.ToString(maxpage);

                // The array is sized to the full product count and indexed by absolute row
                // position crt, so only the slots for the current page get filled.
                Produse = new Panel[nrprod];

                IDbCommand fbcom = vfdbcon.CreateCommand();
                string sql = "SELECT ID,NUME,BRUT FROM PRODUSE WHERE (STATUS='OK' AND (PRODTYPE ='FOOD' OR PRODTYPE ='' OR PRODTYPE ='SERVICII'  OR PRODTYPE ='COMP')";
                if (parentid == 0)
                {
                    int gest = vfu.GetGestCatGrup(grupid);
                    string childs = vfu.GetGroupList4Gest(gest, true);
                    sql += " AND GRUP_PRODUS IN (" + childs + ")";
                }
                else
                {
                    sql += " AND GRUP_PRODUS =" + grupid;
                }
                sql += ")";
                // The separator clause sits outside the closing parenthesis added just above, so
                // the SEPARATOR row is returned whatever its status or group.
                if (vfu.separator_exista) sql += " OR ID='SEPARATOR'";
                sql += " ORDER BY NUME";
                fbcom.CommandText = sql;
                // Paging is done on the client: all rows come back ordered by NUME, and the loop
                // below skips those outside the page window.
                IDataReader reader = fbcom.ExecuteReader();
                int crt = 0;
                // The widths leave hor - 1 pixels for one-pixel gaps. Example: width 600 with 3
                // columns gives 598 / 3 = 199.33, rounded up to a 200 step, and each tile is 199
                // wide. Height 400 with 4 rows gives 397 / 4, floored to a 99 step, and tiles 98
                // high.
                int spaceprod = panel_categorii.Width - hor + 1;
                int spaceprotver = panel_categorii.Height - vert + 1;
                int wprod = (int)Math.Ceiling((double)spaceprod / (double)hor);
                int hprod = (int)Math.Floor((double)spaceprotver / (double)vert);
                int cprod = 0;
                int lprod = 0;
                int mtop = 0;
                int mleft = 0;

                // endprod is clamped to nrprod so the last page stops at the real product count.
                int startprod = (page - 1) * maxprod;
                int endprod = page * maxprod;
                if (endprod > nrprod) endprod = nrprod;
                while (reader.Read())
                {
                    if (crt >= startprod && crt < endprod)
                    {
                        string prodid = "";
                        string nume = "";
                        double brut = 0d;

                        // Product ids are read as strings; the click handlers and AddToCart treat
                        // them as text, for example the SEPARATOR and TIME ids.
                        if (!reader.IsDBNull(0)) prodid = reader.GetString(0);
                        if (!reader.IsDBNull(1)) nume = reader.GetString(1);
                        if (!reader.IsDBNull(2)) brut = reader.GetDouble(2);


                        Panel panel_prod = new Panel();
                        Panel panel_prod_img = new Panel();
                        Label label_prod_nume, label_prod_pret;
                        label_prod_nume = new Label();
                        label_prod_pret = new Label();
                        panel_prod.BackColor = Color.FromArgb(48, 55, 74);
                        panel_prod.BorderStyle = BorderStyle.None;
                        panel_prod.Location = new Point(mleft, mtop);
                        // The id after this 11-character prefix is what panel_prod_MouseClick
                        // extracts. ClearPanelCategorii also uses the prefix to find tiles whose
                        // children need their resources released.
                        panel_prod.Name = "panel_prod_" + prodid;
                        panel_prod.Size = new Size(wprod - 1, hprod - 1);
                        panel_prod.TabIndex = 7;
                        panel_prod.MouseClick += new MouseEventHandler(this.panel_prod_MouseClick);
                        //
                        // label_prod_nume
                        //
                        label_prod_nume.BackColor = Color.FromArgb(48, 55, 74);
                        // Each label gets its own Font instance, which ClearPanelCategorii
                        // disposes when the tile is removed.
                        label_prod_nume.Font = new Font("Roboto", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        label_prod_nume.ForeColor = Color.FromArgb(205, 214, 236);
                        // This prefix is 16 characters long, matching the Substring(16) in
                        // lbl_nume_prod_MouseClick; the price label below uses a prefix of the
                        // same length.
                        label_prod_nume.Name = "label_prod_nume_" + prodid;
                        label_prod_nume.TabIndex = 9;
                        label_prod_nume.Text = vfuvf.ConvertToBeautyString(nume);
                        label_prod_nume.TextAlign = ContentAlignment.BottomLeft;
                        label_prod_nume.MouseClick += new MouseEventHandler(this.lbl_nume_prod_MouseClick);
                        //
                        // label_prod_pret
                        //
                        label_prod_pret.BackColor = Color.FromArgb(48, 55, 74);
                        label_prod_pret.Font = new Font("Roboto", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                        label_prod_pret.ForeColor = Color.White;
                        label_prod_pret.Name = "label_prod_pret_" + prodid;
                        label_prod_pret.TabIndex = 9;
                        // The price is shown from the raw double with default formatting, not
                        // rounded.
                        label_prod_pret.Text = brut + " Lei";
                        label_prod_pret.TextAlign = ContentAlignment.TopLeft;
                        label_prod_pret.MouseClick += new MouseEventHandler(this.lbl_pret_prod_MouseClick);

                        // Only the first image, 1.jpg, in the product's own folder is used for the
                        // tile.
                        string img_prod_path = vfu.root_path + "/prod_img/" + prodid + "/1.jpg";
                        if (File.Exists(img_prod_path))
                        {
                            Image img_prod = null;
                            FileStream fs = null;
                            // GDI+ needs the source stream open for as long as an image made by
                            // Image.FromStream lives. Copying it into a new Bitmap lets the file
                            // stream be closed here, so the file is not kept locked.
                            try
                            {
                                fs = new FileStream(img_prod_path, FileMode.Open, FileAccess.Read);
                                using (Image img_tmp = Image.FromStream(fs))
                                {
                                    img_prod = new Bitmap(img_tmp);
                                }
                            }
                            finally
                            {
                                if (fs != null) fs.Close();
                            }
                            //
                            // panel_prod_img
                            //
                            panel_prod_img.BackColor = Color.White;
                            panel_prod_img.BorderStyle = BorderStyle.None;
                            panel_prod_img.Location = new Point(0, 0);
                            // The prefix here is 15 characters long, matching the Substring(15) in
                            // panel_prod_img_MouseClick.
                            panel_prod_img.Name = "panel_prod_img_" + prodid;
                            // The image is a square whose side is the tile height, placed at the
                            // left edge of the tile.
                            panel_prod_img.Size = new Size(hprod - 1, hprod - 1);
                            panel_prod_img.TabIndex = 8;
                            panel_prod_img.BackgroundImageLayout = ImageLayout.Stretch;
                            panel_prod_img.BackgroundImage = img_prod;
                            panel_prod_img.MouseClick += new MouseEventHandler(this.panel_prod_img_MouseClick);

                            panel_prod.Controls.Add(panel_prod_img);

                            // Both labels start 5 pixels right of the square image and split the
                            // height in half. Example: a 199 x 98 tile puts the labels at x = 103,
                            // 96 wide and 49 high.
                            label_prod_nume.Location = new Point(panel_prod.Height + 5, 0);
                            label_prod_nume.Size = new Size(panel_prod.Width - panel_prod.Height - 5, panel_prod.Height / 2);
                            label_prod_pret.Location = new Point(panel_prod.Height + 5, panel_prod.Height / 2);
                            label_prod_pret.Size = new Size(panel_prod.Width - panel_prod.Height - 5, panel_prod.Height / 2);
                        }
                        else
                        {
                            // Without an image both labels span the tile from x = 5, the name on
                            // the top half and the price on the bottom half.
                            label_prod_nume.Location = new Point(5, 0);
                            label_prod_nume.Size = new Size(panel_prod.Width - 1, panel_prod.Height / 2);
                            label_prod_pret.Location = new Point(5, panel_prod.Height / 2);
                            label_prod_pret.Size = new Size(panel_prod.Width - 1, panel_prod.Height / 2);

                        }

                        panel_prod.Controls.Add(label_prod_nume);
                        panel_prod.Controls.Add(label_prod_pret);
                        panel_categorii.Controls.Add(panel_prod);
                        Produse[crt] = panel_prod;
                        // The cursor moves one tile right; after hor tiles it wraps to column 0 of
                        // the next row. With hor 3, the third tile makes cprod 3, which is above
                        // 2, so the cursor wraps.
                        cprod++;
                        mleft = mleft + wprod;
                        if (cprod > hor - 1)
                        {
                            cprod = 0;
                            lprod++;
                            mleft = 0;
                            mtop = mtop + hprod;
                        }
                    }
                    crt++;
                }
                reader.Close();
                reader.Dispose();
                fbcom.Dispose();
            }
            catch (Exception ex)
            {
                // On any error the message is logged and the panel keeps whatever tiles were built
                // before the failure.
                mylog.LogMessage("BAR::LoadProduse::" + ex.ToString());
            }
        }
        /// <summary>
        /// Removes every control from panel_categorii. Disposing a WinForms control removes it from
        /// its parent's collection, so the loop always takes index 0 until the panel is empty.
        /// Disposing a control does not dispose a background image or font assigned to it. These
        /// are therefore collected from product tiles first and disposed only after the tile itself
        /// is gone.
        /// </summary>
        private void ClearPanelCategorii()
        {
            while (panel_categorii.Controls.Count > 0)
            {
                Control c = panel_categorii.Controls[0];
                List<IDisposable> res = new List<IDisposable>();
                if (c.Name.StartsWith("panel_prod_"))
                {
                    foreach (Control child in c.Controls)
                    {
                        if (child.Name.StartsWith("panel_prod_img_") && child.BackgroundImage != null) res.Add(child.BackgroundImage);
                        if (child.Name.StartsWith("label_prod_")) res.Add(child.Font);
                    }
                }
                c.Dispose();
                foreach (IDisposable d in res) d.Dispose();
            }
        }
        /// <summary>
        /// Selects a management entry: it takes the numeric id after the first 11 characters of the
        /// panel name, clears the filter box, optionally shows that entry when vfu.douanivele is
        /// set, and rebuilds the categories. A non-numeric suffix makes int.Parse throw, and the
        /// click is only logged.
        /// </summary>
        private void panel_gest_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Panel actbtn = (Panel)sender;
                curent_gest_prod_id = int.Parse(actbtn.Name.Substring(11, actbtn.Name.Length - 11));
                box_filter.Text = "";

                if (vfu.douanivele)
                {
                    ShowGestiunea(curent_gest_prod_id);
                }

                BuildCategorii(curent_gest_prod_id);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MasaDetail::panel_gest_MouseClick::" + ex.ToString());
            }
        }
        /// <summary>
        /// Same as panel_gest_MouseClick for the name label, which likewise carries the id after 11
        /// characters.
        /// </summary>
        private void lbl_nume_gest_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Label actbtn = (Label)sender;
                curent_gest_prod_id = int.Parse(actbtn.Name.Substring(11, actbtn.Name.Length - 11));
                box_filter.Text = "";

                if (vfu.douanivele)
                {
                    ShowGestiunea(curent_gest_prod_id);
                }

                BuildCategorii(curent_gest_prod_id);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MasaDetail::lbl_nume_gest_MouseClick::" + ex.ToString());
            }
        }
        /// <summary>
        /// Opens a category: its id follows a 10-character prefix. page is not reset, so
        /// LoadProduse clamps the page kept from the previous view into the new category's range.
        /// </summary>
        private void panel_cat_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Panel actbtn = (Panel)sender;
                curent_grup_prod_id = int.Parse(actbtn.Name.Substring(10, actbtn.Name.Length - 10));
                box_filter.Text = "";
                LoadProduse(curent_grup_prod_id);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MasaDetail::btn_cat_MouseClick::" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds the clicked product; the id is the text after panel_prod_, kept as a string in
        /// curent_produs_id.
        /// </summary>
        private void panel_prod_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Panel actbtn = (Panel)sender;

                curent_produs_id = actbtn.Name.Substring(11, actbtn.Name.Length - 11);

                PuneProdusPeFactura(curent_produs_id);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MasaDetail::panel_prod_MouseClick::" + ex.ToString());
            }
        }
        /// <summary>
        /// Label version of panel_cat_MouseClick with the same 10-character id prefix.
        /// </summary>
        private void lbl_nume_cat_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Label actbtn = (Label)sender;
                curent_grup_prod_id = int.Parse(actbtn.Name.Substring(10, actbtn.Name.Length - 10));
                box_filter.Text = "";
                LoadProduse(curent_grup_prod_id);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MasaDetail::lbl_nume_cat_MouseClick::" + ex.ToString());
            }
        }
        /// <summary>
        /// The image panel's prefix is 15 characters, so the id starts at index 15.
        /// </summary>
        private void panel_prod_img_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Panel actbtn = (Panel)sender;

                curent_produs_id = actbtn.Name.Substring(15, actbtn.Name.Length - 15);

                PuneProdusPeFactura(curent_produs_id);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MasaDetail::panel_prod_img_MouseClick::" + ex.ToString());
            }
        }
        /// <summary>
        /// The name label prefix is 16 characters. Clicks on the name, price, image and tile all
        /// end in PuneProdusPeFactura with the same id.
        /// </summary>
        private void lbl_nume_prod_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Label actbtn = (Label)sender;
                curent_produs_id = actbtn.Name.Substring(16, actbtn.Name.Length - 16);

                PuneProdusPeFactura(curent_produs_id);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MasaDetail::lbl_nume_prod_MouseClick::" + ex.ToString());
            }

        }

        /// <summary>
        /// The price label prefix is also 16 characters long.
        /// </summary>
        private void lbl_pret_prod_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Label actbtn = (Label)sender;

                curent_produs_id = actbtn.Name.Substring(16, actbtn.Name.Length - 16);

                PuneProdusPeFactura(curent_produs_id);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MasaDetail::lbl_pret_prod_MouseClick::" + ex.ToString());
            }

        }

        /// <summary>
        /// Reloads the products of the group whose id follows an 11-character prefix on the
        /// current-group label, clearing the filter first.
        /// </summary>
        private void lbl_cur_grup_name_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Label btn = (Label)sender;
                curent_grup_prod_id = int.Parse(btn.Name.Substring(11, btn.Name.Length - 11));
                box_filter.Text = "";
                LoadProduse(curent_grup_prod_id);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MasaDetail::lbl_cur_grup_name_MouseClick::" + ex.ToString());
            }
        }

        /// <summary>
        /// Decrements the integer in the quantity box. If the text is not an integer, for example
        /// 1.5, cantact stays 1 and the box shows 1. The box may go to zero or below;
        /// PuneProdusPeFactura then refuses the value.
        /// </summary>
        private void btn_cant_minus_Click(object sender, EventArgs e)
        {
            int cantact = 1;
            try
            {
                cantact = int.Parse(box_cant2add.Text);
                cantact--;

            }
            catch (Exception)
            {
                box_cant2add.Text = "1";
            }
            box_cant2add.Text = cantact.ToString();
        }

        /// <summary>
        /// Increments the integer quantity; text that does not parse resets the box to 1, the same
        /// way as the minus button.
        /// </summary>
        private void btn_cant_plus_Click(object sender, EventArgs e)
        {
            int cantact = 1;
            try
            {
                cantact = int.Parse(box_cant2add.Text);
                cantact++;

            }
            catch (Exception)
            {
                box_cant2add.Text = "1";
            }
            box_cant2add.Text = cantact.ToString();
        }

        /// <summary>
        /// Entry point for adding a tapped product. It reads the quantity box as a decimal in the
        /// current culture, shows an error and stops on non-numeric text, and passes only
        /// quantities above zero to AddToCart.
        /// </summary>
        private void PuneProdusPeFactura(string selId)
        {
            try
            {
                decimal cant = 0;
                try
                {
                    cant = decimal.Parse(box_cant2add.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Cantitatea trebue sa fie numerica! Folositi doar cifre si .", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (cant > 0)
                {
                    AddToCart(selId, cant);
                }
                else
                {
                    MessageBox.Show("Cantitatea trebue sa pozitiva!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("Casa::PuneProdusPeFactura" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns how much of a product is already on this table's OPEN orders. For each open
        /// order it sums CANT from COMENZI_PROD for the product, rounding each quantity and the
        /// final sum to 3 decimals. If a query fails, the error is logged and the sum gathered so
        /// far is returned.
        /// </summary>
        private decimal LoadProduspeMasa(int masa_id, string prod_id)
        {
            decimal nrprod_masa = 0;
            try
            {
                IDbCommand fbcom = vfdbcon.CreateCommand();

                String sql = "SELECT ID, DATA_ADD FROM COMENZI WHERE MASA='" + masa_id + "' AND STATUS='OPEN' ORDER BY DATA_ADD";
                fbcom.CommandText = sql;

                IDataReader reader = fbcom.ExecuteReader();
                while (reader.Read())
                {
                    int id_com = -1;
                    if (!reader.IsDBNull(0)) id_com = reader.GetInt32(0);
                    DateTime dataadd = DateTime.Now;
                    if (!reader.IsDBNull(1)) dataadd = reader.GetDateTime(1);

                    IDbCommand fbcom_prod = vfdbcon.CreateCommand();

                    sql = "SELECT CANT FROM COMENZI_PROD WHERE COMANDA_ID='" + id_com + "' AND PRODID=@prodid";
                    fbcom_prod.CommandText = sql;
                    IDbDataParameter prodParam = fbcom_prod.CreateParameter();
                    prodParam.ParameterName = "@prodid";
                    // A null product id is sent as DBNull, so the PRODID comparison matches no
                    // rows.
                    prodParam.Value = (object)prod_id ?? DBNull.Value;
                    fbcom_prod.Parameters.Add(prodParam);
                    IDataReader reader_prod = fbcom_prod.ExecuteReader();
                    while (reader_prod.Read())
                    {
                        decimal cant = 0;
                        if (!reader_prod.IsDBNull(0)) cant = reader_prod.GetDecimal(0);
                        cant = Math.Round(cant, 3);
                        nrprod_masa += cant;
                    }
                    reader_prod.Close();
                    reader_prod.Dispose();
                    fbcom_prod.Dispose();
                }
                reader.Close();
                reader.Dispose();
                fbcom.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MasaDetail:LoadProduspeMasa(" + masa_id + "," + prod_id + ")" + ex.ToString());
            }
            nrprod_masa = Math.Round(nrprod_masa, 3);

            return nrprod_masa;
        }

        /// <summary>
        /// Adds at the catalogue price; useBrut false makes the brut argument ignored.
        /// </summary>
        private void AddToCart(string prod_id, decimal cant)
        {
            AddToCart(prod_id, cant, 0, false);
        }

        /// <summary>
        /// Leaves exactly one grid row selected; AddObs later writes to the first selected row, so
        /// this decides where a note lands.
        /// </summary>
        private void SetLastSelectedProduct(int rowIdx)
        {
            try
            {
                // select only the given row
                for (int i = 0; i < dataGridView_facturate.Rows.Count; i++)
                {
                    if (i != rowIdx)
                    {
                        dataGridView_facturate.Rows[i].Selected = false;
                    }
                    else
                    {
                        dataGridView_facturate.Rows[i].Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MasaDetail:SetLastSelectedProduct(" + rowIdx + "): " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds or merges one product line on the order grid. In order it: runs the option dialog,
        /// takes the price, applies the happy-hour price, asks for a value for advance items,
        /// applies the order discount, checks stock against what is already ordered, then merges or
        /// appends the row. It then refreshes totals and displays, handles billiard time items, and
        /// finally adds any extras and variants through recursive calls.
        /// </summary>
        private void AddToCart(string prod_id, decimal cant, decimal brut, bool useBrut)
        {
            try
            {
                cant = Math.Round(cant, 3);

                string extra = "";
                string obs = "";
                string varianta1 = "";
                string varianta2 = "";
                string varianta3 = "";


                // The options dialog opens only for products with extra options and only when one
                // of the two version flags allows it. If allSet is not true when it closes,
                // nothing is added.
                if (vfuvf.CountExtraOptiuni(prod_id) > 0)
                {
                    if (vfuvf.ThisVersionCan_Retete || vfuvf.ThisVersionCan_Legume)
                    {
                        bool anulat = false;
                        ExtraOptiuni ex_opt = new ExtraOptiuni(vfdbcon, vfuvf);
                        ex_opt.prod_id = prod_id;
                        ex_opt.ShowDialog();
                        obs = ex_opt.obs;
                        extra = ex_opt.extra;
                        varianta1 = ex_opt.varianta1;
                        varianta2 = ex_opt.varianta2;
                        varianta3 = ex_opt.varianta3;
                        anulat = (ex_opt.allSet != true);
                        ex_opt.Dispose();
                        if (anulat) { extra = ""; obs = ""; varianta1 = ""; varianta2 = ""; varianta3 = ""; return; }
                    }
                }
                string numeprod = vfu.GetNumeProdus(prod_id);
                numeprod = vfuvf.ConvertToBeautyString(numeprod);

                decimal brutprod = vfu.GetPretBrutProdus(prod_id);
                // brutInitial keeps the catalogue price even when useBrut overrides the price, so
                // every discount value below is measured against the catalogue price.
                decimal brutInitial = brutprod;

                // Variants are added with useBrut true and brut 0, so they join the order at a
                // price of zero.
                if (useBrut)
                {
                    brutprod = brut;
                }

                decimal pretHH = (decimal)vfu.GetPretHappyHourProdus(prod_id);
                string prodpachet = vfu.ProdusLaPachet(prod_id);
                decimal discount_procente = 0;
                decimal discount_valoare = 0;

                // check for happyHour
                if (pretHH > -1)
                {
                    brutprod = pretHH;
                    numeprod = "HH " + numeprod;
                    discount_valoare = Math.Round(brutInitial - brutprod, 2, MidpointRounding.AwayFromZero);
                    if (brutprod > 0)
                    {
                        discount_procente = Math.Round(discount_valoare * 100 / brutInitial, 2, MidpointRounding.AwayFromZero);
                    }
                }

                // Any name containing "avans", in any case, asks for the amount on the virtual
                // keyboard, and that amount replaces the price. The discount fields keep whatever
                // values were set above.
                if (numeprod.ToLower().Contains("avans"))
                {
                    VirtualKeyboard vkb = new VirtualKeyboard(false, "Valoare avans");
                    vkb.ShowDialog();
                    brutprod = vkb.nr2ret;
                    vkb.Dispose();

                }


                // The order discount is turned negative, and the form field itself is changed too.
                // It is capped by the product's maximum discount when that is non-zero. Example:
                // order 30, product max 20 gives -20, so a price of 50 becomes 50 * 80 / 100 =
                // 40.00, with discount -20 percent and value 10. Here the percent is stored as a
                // negative number, unlike the happy-hour case.
                if (discount_comanda != 0)
                {
                    if (discount_comanda > 0) discount_comanda = -discount_comanda;
                    decimal aplicare_disc = discount_comanda;
                    decimal maxdisc = vfuvf.GetMaxDiscountProdus(prod_id);
                    if (maxdisc > 0) maxdisc = -maxdisc;
                    if ((aplicare_disc < maxdisc) && (maxdisc < 0))
                        aplicare_disc = maxdisc;
                    brutprod = Math.Round(brutprod * (100 + aplicare_disc) / 100, 2, MidpointRounding.AwayFromZero);
                    discount_procente = aplicare_disc;
                    discount_valoare = Math.Round(brutInitial - brutprod, 2, MidpointRounding.AwayFromZero);
                }

                decimal nrprod_masa = LoadProduspeMasa(masa_id, prod_id);

                // Only PROD_MARFA products are checked. Stock minus the quantity already on open
                // orders must cover the new quantity; otherwise the user must confirm selling
                // ahead of stock, or the add stops.
                if (vfu.atentionare_la_stoc_negativ)
                {
                    int gestid = vfu.GetGestCatGrup(vfu.GetCatProdus(prod_id));
                    decimal stoc = vfuvf.GetStocProdus(prod_id, gestid);
                    if (cant > stoc - nrprod_masa && vfuvf.GetProdusType(prod_id) == vfuvf.PROD_MARFA)
                    {
                        if (MessageBox.Show("Stoc insuficient!\nDoriti vanzarea in avans al acestui produs?", "Stoc lipsa", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                }

                bool using_same_line = false;

                // In merge mode every row with the same id gets the new quantity added; the loop
                // does not stop at the first match. Each row keeps its own unit price, so a newly
                // computed discount or happy-hour price does not change that row.
                if (vfu.AdunaProdusePeComanda)
                {
                    for (int i = 0; i < dataGridView_facturate.Rows.Count; i++)
                    {
                        // cautam daca produsul exista in comanda
                        if ((dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value != null) && (dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString() == prod_id))
                        {
                            using_same_line = true;
                            decimal cantesistenta = decimal.Parse(dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value.ToString());

                            decimal brutexistenta = decimal.Parse(dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value.ToString());

                            decimal cantfinala = cantesistenta + cant;
                            // The quantity already on open orders plus the merged quantity must
                            // not go below zero; this guards negative additions that reduce an
                            // item.
                            if (nrprod_masa + cantfinala < 0)
                            {
                                MessageBox.Show("Nu puteti scadea mai multe produse decit aveti deja comandate!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value = cantfinala;
                            // The total uses the row's existing unit price. Example: 2 at 12.5
                            // plus 1 gives 3 and 37.50, rounded to 2 decimals.
                            dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value = Math.Round(brutexistenta * (cantesistenta + cant), 2);
                            DataGridViewCell obsCell = dataGridView_facturate.Rows[i].Cells["FObs_Column"];
                            // Notes from the option dialog are appended with a space, not
                            // replaced, so repeated adds build up the text.
                            obsCell.Value = obsCell.Value + " " + obs;
                            SetLastSelectedProduct(i);
                        }
                    }
                }

                if (!using_same_line)
                {
                    // Check if the quantity is negative
                    if (nrprod_masa + cant < 0)
                    {
                        MessageBox.Show("Nu puteti scadea mai multe produse decit aveti deja comandate!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Add to datagrid and include extra columns for discount information and price
                    int nrr = dataGridView_facturate.Rows.Count;
                    int index = nrr;
                    // A free line with no discount also gets an original price of 0, so it shows
                    // no difference from its catalogue price.
                    if ((brutprod == 0) && (discount_procente == 0))
                    {
                        brutInitial = 0;
                    }
                    dataGridView_facturate.Rows.Add();
                    dataGridView_facturate.Rows[nrr].Cells["F_IdColumn"].Value = prod_id;
                    dataGridView_facturate.Rows[nrr].Cells["F_PacColumn"].Value = prodpachet;
                    dataGridView_facturate.Rows[nrr].Cells["F_CantColumn"].Value = cant;
                    dataGridView_facturate.Rows[nrr].Cells["F_NumeColumn"].Value = numeprod;
                    dataGridView_facturate.Rows[nrr].Cells["F_BrutColumn"].Value = brutprod;
                    // The line total is not rounded here; CalculPretTotal reads it back and stores
                    // it as a parsed decimal.
                    dataGridView_facturate.Rows[nrr].Cells["F_BrutTotColumn"].Value = brutprod * cant;
                    dataGridView_facturate.Rows[nrr].Cells["F_BrutOrigColumn"].Value = brutInitial;
                    // discount information
                    dataGridView_facturate.Rows[nrr].Cells["F_DiscSutColumn"].Value = discount_procente;
                    dataGridView_facturate.Rows[nrr].Cells["F_DiscValColumn"].Value = discount_valoare;
                    dataGridView_facturate.Rows[nrr].Cells["FObs_Column"].Value = obs;
                    SetLastSelectedProduct(index);
                }

                // Totals must be recalculated before the displays below, because they show
                // tg_cu_tva.
                CalculPretTotal();

                // For the CASA_N1FP register, two 20-character lines go to its display. Line one
                // is the quantity and name, for example "2 X Name" after ".000" is stripped, cut
                // to 20 characters. Line two is the unit price followed by "T:" and the order
                // total, padded by AddSpaces to the width left after the price.
                if (vfu.casa_model == vfuvf.CASA_N1FP)
                {
                    // show info on the display connected to the register
                    string line1 = "";
                    string line2 = "";

                    if (cant != 1)
                    {
                        line1 = cant + " X ";
                        line1 = line1.Replace(".000", "");
                    }

                    line1 += numeprod.Trim();
                    if (line1.Length > 20)
                    {
                        // text is too long, cut it
                        line1 = line1.Substring(0, 20);
                    }

                    string brutPret = vfuvf.DoubleToString(brutprod, false);
                    string tvaVal = "T:" + vfuvf.DoubleToString(tg_cu_tva, false);
                    line2 = brutPret + vfu.AddSpaces(tvaVal, 20 - brutPret.Length);

                    // A nodisplay.txt file in the root folder switches the register display off.
                    if (!File.Exists(vfu.root_path + "/nodisplay.txt"))
                    {
                        new ObneTra.BFPrinterN(vfdbcon, vfuvf).ShowTextOnDisplay(line1, line2);
                    }
                }

                // Send to aux display
                if (displ.model_display != "")
                {
                    // The second argument joins quantity, unit price and product id with commas,
                    // and the order total goes separately.
                    displ.SendToAuxDisplay(numeprod.Trim(), vfuvf.DoubleToString(cant, true) + "," + vfuvf.DoubleToString(brutprod, false) + "," + prod_id, vfuvf.DoubleToString(tg_cu_tva, false), "PRODLINE");
                }

                // On a billiard table, ids beginning with TIME add playing time: the seconds are
                // parsed from the characters after index 4, so an id such as TIME_3600 gives 3600,
                // and text that does not parse gives 0. An existing AUTOOFF row has its end time
                // moved later by that amount. Otherwise the table is started with that many
                // seconds and the timer starts. Both paths send the order.
                if (MasaBiliard == true && (prod_id.Length > 4 && prod_id.Substring(0, 4) == "TIME"))
                {
                    int timpsec = 0;
                    int.TryParse(prod_id.Substring(5), out timpsec);

                    bool prelungire = false;
                    DateTime dataend = DateTime.Now;
                    FirebirdSql.Data.FirebirdClient.FbCommand cmdb = vfdbcon.CreateCommand();
                    cmdb.CommandText = "SELECT ENDTIME FROM BILIARD WHERE STATUS='AUTOOFF' AND MASA=" + masa_id;
                    IDataReader reader_end = cmdb.ExecuteReader(CommandBehavior.SingleRow);
                    if (reader_end.Read())
                    {
                        prelungire = true;
                        if (!reader_end.IsDBNull(0))
                            dataend = reader_end.GetDateTime(0);
                    }
                    reader_end.Close();
                    reader_end.Dispose();
                    cmdb.Dispose();

                    if (prelungire == true)
                    {
                        EndTime = dataend.AddSeconds(timpsec);
                        IDbCommand cmd_end = vfdbcon.CreateCommand();
                        cmd_end.CommandText = "UPDATE BILIARD SET ENDTIME='" + EndTime.ToString(vfu.dbextradateformat) + "' WHERE STATUS='AUTOOFF' AND MASA=" + masa_id;
                        cmd_end.ExecuteNonQuery();
                        cmd_end.Dispose();
                        TrimiteComandaClick();
                        MessageBox.Show("Timpul a fost prelungit cu " + timpsec + " sec.", "Prelungire", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        AutoOffBiliard = true;
                        StartMasa(timpsec);
                        TrimiteComandaClick();
                        timer_biliard.Start();
                    }
                    LoadRightPanel(3);
                }


                // The grid scrolls to the last row even when the quantity was merged into an
                // earlier one, and the quantity box goes back to 1 for the next tap.
                int actpos = dataGridView_facturate.Rows.Count - 1;
                dataGridView_facturate.FirstDisplayedScrollingRowIndex = actpos;
                box_cant2add.Text = "1";

                // ensure that the cart tab is visible
                this.LoadRightPanel(1);

                // extra holds entries separated by #, each of the form multiplier;product id.
                // Every entry with exactly two parts and a multiplier above zero is added at
                // catalogue price for multiplier * cant. Example: "2;A#1;B" with cant 3 adds 6 of
                // A and 3 of B. Each entry goes through the full AddToCart path, including its own
                // dialog and stock check.
                if (extra.Length > 0)
                {
                    string[] extras = extra.Split(new char[] { '#' });

                    foreach (string extrael in extras)
                    {
                        string[] extraelpair = extrael.Split(new char[] { ';' });
                        if (extraelpair.Length == 2)
                        {
                            decimal mult = 0;
                            decimal.TryParse(extraelpair[0].ToString(), out mult);
                            string extraprodid = extraelpair[1].ToString();
                            if (mult > 0)
                            {
                                AddToCart(extraprodid, mult * cant);
                            }
                        }
                    }
                }
                // Up to three chosen variants follow the main line, at price 0 and the same
                // quantity.
                if (varianta1.Length > 0)
                {
                    AddToCart(varianta1, cant, 0, true);
                }
                if (varianta2.Length > 0)
                {
                    AddToCart(varianta2, cant, 0, true);
                }
                if (varianta3.Length > 0)
                {
                    AddToCart(varianta3, cant, 0, true);
                }


            }
            catch (Exception ex)
            {
                mylog.LogMessage("MasaDetail:AddToCart: " + ex.ToString());
            }
        }
        /// <summary>
        /// Writes a note to the first selected row, or to the last row when none is selected. It
        /// replaces the cell value rather than appending. On an empty grid the index is -1, so the
        /// access throws and is only logged.
        /// </summary>
        private void AddObs(string Obs)
        {
            try
            {
                int selidx = dataGridView_facturate.RowCount - 1;
                if (dataGridView_facturate.SelectedRows.Count > 0)
                {
                    selidx = dataGridView_facturate.SelectedRows[0].Index;
                }

                dataGridView_facturate.Rows[selidx].Cells["FObs_Column"].Value = Obs;

            }
            catch (Exception ex)
            {
                mylog.LogMessage("MasaDetail:AddObs()" + ex.ToString());
            }
        }
        /// <summary>
        /// Adds a line to the list of ordered items. A row with the same id and an exactly equal
        /// double price gets the quantity added, and every such row is updated. Otherwise a new row
        /// is appended with "&gt;&gt;" in the delete column. Price cells that do not parse as
        /// double throw to the caller.
        /// </summary>
        private void AddToComandateList(string prod_id, string numeprod, double cant, double brut)
        {
            cant = Math.Round(cant, 3);
            bool using_same_line = false;
            for (int i = 0; i < dataGridView_comandate.Rows.Count; i++)
            {
                if (dataGridView_comandate.Rows[i].Cells["List_IdColumn"].Value != null)
                {
                    string prod_id_crt = dataGridView_comandate.Rows[i].Cells["List_IdColumn"].Value.ToString();
                    double brut_crt = double.Parse(dataGridView_comandate.Rows[i].Cells["List_BrutColumn"].Value.ToString());
                    if ((prod_id_crt == prod_id) && (brut_crt == brut))
                    {
                        using_same_line = true;
                        double cant_crt = double.Parse(dataGridView_comandate.Rows[i].Cells["List_CantColumn"].Value.ToString());

                        double cantfinala = cant_crt + cant;
                        dataGridView_comandate.Rows[i].Cells["List_CantColumn"].Value = cantfinala;
                    }
                }
            }
            if (!using_same_line)
            {
                // adaugam in datagrid
                int nrr = dataGridView_comandate.Rows.Count;
                dataGridView_comandate.Rows.Add();
                dataGridView_comandate.Rows[nrr].Cells["List_IdColumn"].Value = prod_id;
                dataGridView_comandate.Rows[nrr].Cells["List_NumeColumn"].Value = numeprod;
                dataGridView_comandate.Rows[nrr].Cells["List_CantColumn"].Value = cant;
                dataGridView_comandate.Rows[nrr].Cells["List_BrutColumn"].Value = brut;
                dataGridView_comandate.Rows[nrr].Cells["List_DelColumn"].Value = ">>";
            }
        }

        /// <summary>
        /// Recomputes the order totals. Each line's total is added to the register VAT group of its
        /// product, and each group total is rounded to 2 decimals after every addition. Each
        /// group's VAT is then taken out of its gross total. The grand total goes into tg_cu_tva,
        /// which the displays in AddToCart read, and the labels show all three sums rounded to 2
        /// decimals.
        /// </summary>
        private void CalculPretTotal()
        {
            decimal totfaratva = 0;
            decimal tottva = 0;
            tg_cu_tva = 0;

            int nr_tva_caselines = vfu.SET_CASA_max_tva_grup();

            // The arrays hold nr_tva_caselines + 1 slots, so group ids from 0 to the maximum
            // inclusive are valid indexes, and the second loop below visits every one.
            decimal[] t_brut = new decimal[nr_tva_caselines + 1];
            decimal[] t_faratva = new decimal[nr_tva_caselines + 1];
            decimal[] t_tva = new decimal[nr_tva_caselines + 1];
            for (int i = 0; i < nr_tva_caselines; i++)
            {
                t_brut[i] = 0;
                t_faratva[i] = 0;
                t_tva[i] = 0; ;
            }

            for (int i = 0; i < dataGridView_facturate.Rows.Count; i++)
            {
                if (dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value != null)
                {
                    try
                    {
                        // The quantity is parsed only to validate it; a cell that does not parse
                        // is reset to 0, but the total below comes from the line-total column.
                        decimal cant = decimal.Parse(dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value.ToString());
                    }
                    catch (Exception)
                    {
                        dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value = 0;
                    }
                    string prodid = dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString();
                    int tvaid = vfu.GetTvaId4Produs(prodid);
                    decimal brut = 0;
                    try
                    {
                        // A line total that does not parse counts as 0, and the cell is written
                        // back as the parsed decimal, so later reads see a clean number.
                        brut = decimal.Parse(dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value.ToString());
                    }
                    catch (Exception)
                    {
                        dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value = 0;
                    }
                    dataGridView_facturate.Rows[i].Cells["F_BrutTotColumn"].Value = brut;

                    int casaId = vfu.GetCasaGrup4Tva(tvaid);
                    t_brut[casaId] = t_brut[casaId] + brut;
                    t_brut[casaId] = Math.Round(t_brut[casaId], 2, MidpointRounding.AwayFromZero);
                }
            }
            for (int i = 0; i <= nr_tva_caselines; i++)
            {
                decimal tvaper = vfuvf.GetValueTvaByCasaGroup(i);
                // CALC_GetTvaValueFromBrut works from a gross amount, so the net for each group is
                // gross minus that VAT, and the three totals stay consistent.
                t_tva[i] = vfuvf.CALC_GetTvaValueFromBrut(t_brut[i], tvaper);
                t_faratva[i] = t_brut[i] - t_tva[i];
                tg_cu_tva += t_brut[i];
                tottva += t_tva[i];
                totfaratva += t_faratva[i];
            }
            tg_cu_tva = Math.Round(tg_cu_tva, 2);
            lbl_total_fara_tva.Text = Math.Round(totfaratva, 2).ToString();
            lbl_tva_val.Text = Math.Round(tottva, 2).ToString();
            lbl_total_cu_tva.Text = tg_cu_tva.ToString();
        }
    }

}
