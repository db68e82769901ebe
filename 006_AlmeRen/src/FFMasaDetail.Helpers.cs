using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace AlmeRen
{
    public partial class FFMasaDetail
    {
        /// <summary>
        /// Opens the Firebird database named in config/obnetra.conf (FBS/FBD/FBU/FBP), or VF.FDB in
        /// the working folder when config/use.default says YES.
        /// </summary>
        private void ConnectToDbServer()
        {
            // All paths are built from the current directory, not the executable's folder.
            string root = Directory.GetCurrentDirectory();
            string server = "localhost", db = Path.Combine(root, "VF.FDB"), user = "SYSDBA", pass = "masterkey";
            // The defaults are used only when use.default holds exactly YES after trimming; the
            // conf file is then not read.
            bool usedefault = File.Exists(root + "/config/use.default") && File.ReadAllText(root + "/config/use.default").Trim() == "YES";
            if (!usedefault && File.Exists(root + "/config/obnetra.conf"))
            {
                foreach (string l in File.ReadAllLines(root + "/config/obnetra.conf"))
                {
                    // Keys must start the line exactly as written; when a key repeats, the last
                    // line wins, and other lines are ignored.
                    if (l.StartsWith("FBS=")) server = l.Substring(4).Trim();
                    if (l.StartsWith("FBD=")) db = l.Substring(4).Trim();
                    if (l.StartsWith("FBU=")) user = l.Substring(4).Trim();
                    if (l.StartsWith("FBP=")) pass = l.Substring(4).Trim();
                }
            }
            try
            {
                FbConnectionStringBuilder cs = new FbConnectionStringBuilder();
                cs.DataSource = server;
                cs.Database = db;
                cs.UserID = user;
                cs.Password = pass;
                cs.Dialect = 1;
                vfdbcon = new FbConnection(cs.ToString());
                vfdbcon.Open();
            }
            catch (Exception ex)
            {
                // A failed Open can leave vfdbcon holding a connection that is not open, and the
                // form carries on; later commands fail inside their own handlers.
                mylog.LogMessage("FF::ConnectToDbServer " + ex);
                mylog.ShowError("Eroare conectare la baza de date! " + server + ":" + db + "\n" + ex.Message);
            }
        }

        /// <summary>
        /// One page of category tiles (FOOD groups shown on this POS), 6 x 2; then the products of
        /// the current category (the first one until a category is clicked).
        /// </summary>
        private void BuildCategorii()
        {
            try
            {
                List<int> ids = new List<int>();
                List<string> names = new List<string>();
                FbCommand cmd = vfdbcon.CreateCommand();
                // POS='' shows the group on every POS; otherwise posnr only has to appear
                // somewhere inside the POS text.
                cmd.CommandText = "SELECT ID, DENUMIRE FROM GRUP_PRODUSE WHERE EXTRAOPT='FOOD' AND (POS='' OR POS LIKE @pos) ORDER BY DENUMIRE";
                cmd.Parameters.AddWithValue("@pos", "%" + vfu.posnr + "%");
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    ids.Add(rd.GetInt32(0));
                    names.Add(rd.IsDBNull(1) ? "N/A" : rd.GetString(1));
                }
                rd.Close();
                cmd.Dispose();
                const int cols = 6, rows = 2;
                // With 12 tiles per page, 13 groups give 2 pages; 0 groups still give 1 page, so
                // page clamps to 1.
                int pages = Math.Max(1, (int)Math.Ceiling(ids.Count / (double)(cols * rows)));
                // The clamp is needed because the group list can shrink between calls.
                if (page > pages) page = pages;
                if (page < 1) page = 1;
                btn_pgl.Enabled = page > 1;
                btn_pgr.Enabled = page < pages;
                panel_categorii.Controls.Clear();
                // Integer division; each tile is drawn 1 px smaller to leave a gap.
                int w = panel_categorii.Width / cols, h = panel_categorii.Height / rows;
                // i indexes the whole list from the first group of the page (page 2 starts at 12);
                // k is the slot 0..11, giving column k % 6 and row k / 6.
                for (int i = (page - 1) * cols * rows, k = 0; i < ids.Count && k < cols * rows; i++, k++)
                {
                    Panel up = new Panel();
                    up.BackColor = ids[i] == curent_grup_prod_id ? Color.FromArgb(245, 128, 0) : Color.FromArgb(48, 55, 74);
                    up.Location = new Point((k % cols) * w, (k / cols) * h);
                    // Panel and label both carry the group id in their Name.
                    up.Name = "panel_cat_" + ids[i];
                    up.Size = new Size(w - 1, h - 1);
                    up.MouseClick += new MouseEventHandler(this.panel_cat_MouseClick);
                    Label lbl = new Label();
                    lbl.Dock = DockStyle.Fill;
                    lbl.Font = new Font("Roboto", 11F, FontStyle.Bold);
                    lbl.ForeColor = Color.White;
                    lbl.Name = "label_cat_" + ids[i];
                    lbl.Text = vfuvf.ConvertToBeautyString(names[i]);
                    lbl.TextAlign = ContentAlignment.MiddleCenter;
                    lbl.MouseClick += new MouseEventHandler(this.lbl_nume_cat_MouseClick);
                    up.Controls.Add(lbl);
                    panel_categorii.Controls.Add(up);
                }
                // The first group is chosen only when none is; a chosen group on another page is
                // still the one whose products load.
                if (curent_grup_prod_id == -1 && ids.Count > 0) curent_grup_prod_id = ids[0];
                // With no groups and none chosen, LoadProduse is not called.
                if (curent_grup_prod_id != -1) LoadProduse(curent_grup_prod_id);
            }
            catch (Exception ex)
            {
                // Errors are only logged; the panel may then be empty or partly built.
                mylog.LogMessage("FF::BuildCategorii " + ex);
            }
        }

        private void SetPrevProdPage(bool status)
        {
            btn_prod_l.Enabled = status;
        }

        private void SetNextProdPage(bool status)
        {
            btn_prod_r.Enabled = status;
        }

        /// <summary>
        /// With no seller signed in, the text typed in box_filter is tried as password or card; the
        /// sale controls are enabled only while someone is signed in.
        /// </summary>
        private void CheckUserStatus()
        {
            // Login is tried only while nobody is signed in and something was typed.
            if (vfu.loggeduserid == -1 && box_filter.Text.Length > 0)
            {
                vfu.CheckUserByPass(box_filter.Text);
                if (vfu.loggeduserid != -1)
                {
                    mylog.LogEvent("Login:" + vfu.loggedusername + " Pos:" + vfu.posnr);
                    ResetExitTimer();
                }
                else MessageBox.Show("Parola sau card invalid!", "Autentificare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            bool logged = vfu.loggeduserid != -1;
            Control[] sale = { btn_masa, box_cant2add, dataGridView_facturate, panel_categorii, panel_produse, panel_mofturi, btn_pgl, btn_pgr,
                btn_prod_l, btn_prod_r, pb_ico_dw, btn_logout, btn_inchide_numerar, btn_inchide_card, btn_inchide_cec, btn_inchidere_tichet,
                btn_rfid, btn_sterge_rand, btn_anulare_bon, btn_discount, btn_pret, btn_sertar };
            // This must run before BuildCategorii, which then sets the category page buttons again
            // from the page count.
            foreach (Control c in sale) c.Enabled = logged;
            if (logged) BuildCategorii();
            // The box masks typing only while signed out, when it holds a password or card.
            box_filter.UseSystemPasswordChar = !logged;
            Text = "ELNOTIX FastFood - POS " + vfu.posnr + " - " + (logged ? vfu.loggedusername : "autentificare (parola / card)");
            box_filter.Text = "";
            box_filter.Focus();
        }

        private void LogOut()
        {
            // The event is logged only when someone was signed in.
            if (vfu.loggeduserid != -1) mylog.LogEvent("LogOut Pos: " + vfu.posnr + " User:" + vfu.loggedusername);
            vfu.loggeduserid = -1;
            AutoSignOut = false;
            lbl_auto_out.Text = "OUT";
            panel_btn1.Visible = false;
            // Emptied before CheckUserStatus, so the old text is not tried as a password.
            box_filter.Text = "";
            CheckUserStatus();
        }

        /// <summary>Empties the cart and forgets the payment, client, table and self-order of the last sale.</summary>
        private void ResetFields()
        {
            dataGridView_facturate.Rows.Clear();
            // Every payment amount and rest are set to zero.
            plata_numerar = plata_card = plata_cec = plata_tichet = plata_protocol = plata_puncte = rest = 0;
            payinfo = "";
            tipcard_id = 0;
            client_id = -1;
            selected_client_card = "";
            selected_client_name = "";
            selected_client_discount = 0;
            selected_client_card_expire = DateTime.Now;
            SelforderId = 0;
            Selforderbarcode = "";
            SelforderLaPachet = false;
            masa_id = 1000;
            if (butoane == null || butoane.model_buton != vfu.BUTON_2) btn_masa.Text = "Nr.Masa";
            lbl_msg_out.Visible = false;
            picture_barcode_error.Visible = false;
            box_cant2add.Text = "1";
            SetReturnMode(false);
            CalculPretTotal();
        }

        /// <summary>
        /// Saves the cart as a closed order (COMENZI/COMENZI_PROD) and takes the products, and with
        /// scadeingredientele their recipe ingredients, off stock. Returns the order id, or -1.
        /// </summary>
        private int SaveComanda()
        {
            // Reset first, so any early return leaves -1 and 0.
            comanda_id = -1;
            todayId = 0;
            try
            {
                if (dataGridView_facturate.Rows.Count < 1)
                {
                    MessageBox.Show("Nu aveti nici un produs pe aceasta comanda!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "INSERT INTO COMENZI(NR,ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CLIENT_ID,ADRESA_LIVRARE,SELFORDERID,POSNR) "
                    + "VALUES ('',@ang,@data,@fara,@tva,@total,@masa,'WAIT',@client,'',@self,@pos) RETURNING ID";
                cmd.Parameters.AddWithValue("@ang", vfu.loggeduserid);
                cmd.Parameters.AddWithValue("@data", DateTime.Now);
                // Both labels are parsed in the current culture; text that does not parse throws
                // and the save returns -1.
                cmd.Parameters.AddWithValue("@fara", decimal.Parse(lbl_total_fara_tva.Text));
                cmd.Parameters.AddWithValue("@tva", decimal.Parse(lbl_tva_val.Text));
                cmd.Parameters.AddWithValue("@total", total_plata);
                // Self-orders store 0 when taken away and 998 otherwise; masa_id is used only for
                // other sales.
                cmd.Parameters.AddWithValue("@masa", SelforderId > 0 ? (SelforderLaPachet ? 0 : 998) : masa_id);
                cmd.Parameters.AddWithValue("@client", client_id);
                cmd.Parameters.AddWithValue("@self", SelforderId);
                cmd.Parameters.AddWithValue("@pos", vfu.posnr);
                comanda_id = (int)cmd.ExecuteScalar();
                cmd.Dispose();
                // The day counter is set on the order and then read back; a null value leaves
                // todayId at 0.
                vfu.setTodayInCommand(comanda_id);
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT DAYCNT FROM COMENZI WHERE ID=@id";
                cmd.Parameters.AddWithValue("@id", comanda_id);
                object day = cmd.ExecuteScalar();
                if (day != null && day != DBNull.Value) todayId = Convert.ToInt32(day);
                cmd.Dispose();

                foreach (DataGridViewRow row in dataGridView_facturate.Rows)
                {
                    // Rows with no product id are skipped.
                    if (row.Cells["F_IdColumn"].Value == null) continue;
                    string pcode = row.Cells["F_IdColumn"].Value.ToString();
                    string prodname = Convert.ToString(row.Cells["F_NumeColumn"].Value);
                    // Name and note are cut to 100 and 300 characters.
                    if (prodname.Length > 100) prodname = prodname.Substring(0, 100);
                    string obs = Convert.ToString(row.Cells["F_ObsColumn"].Value);
                    if (obs.Length > 300) obs = obs.Substring(0, 300);
                    decimal cant, brut, brut_orig, discsut;
                    // A cell that does not parse counts as 0; a quantity of 0 is saved and takes
                    // nothing off stock.
                    decimal.TryParse(Convert.ToString(row.Cells["F_CantColumn"].Value), out cant);
                    decimal.TryParse(Convert.ToString(row.Cells["F_BrutColumn"].Value), out brut);
                    decimal.TryParse(Convert.ToString(row.Cells["F_BrutFaraDiscountColumn"].Value), out brut_orig);
                    decimal.TryParse(Convert.ToString(row.Cells["F_DiscountSutColumn"].Value), out discsut);
                    // The rounded quantity is the one stored and taken off stock.
                    cant = Math.Round(cant, 3);
                    cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "INSERT INTO COMENZI_PROD(COMANDA_ID,PRODID,PRODUS,CANT,TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,CANT_ACHITAT,PRODUCTIE,OBS,DISC_SUT,DISC_VAL,BRUT_ORIG) "
                        + "VALUES (@com,@prodid,@produs,@cant,@tva,0,0,@brut,0,0,@obs,@discsut,@discval,@orig)";
                    cmd.Parameters.AddWithValue("@com", comanda_id);
                    cmd.Parameters.AddWithValue("@prodid", pcode);
                    cmd.Parameters.AddWithValue("@produs", prodname);
                    cmd.Parameters.AddWithValue("@cant", cant);
                    cmd.Parameters.AddWithValue("@tva", vfu.GetTvaCatProdus(pcode));
                    cmd.Parameters.AddWithValue("@brut", brut);
                    cmd.Parameters.AddWithValue("@obs", obs);
                    // The sign of the percentage is dropped.
                    cmd.Parameters.AddWithValue("@discsut", Math.Abs(discsut));
                    // Discount value is (price before discount − price) × quantity: (10.00 − 9.00)
                    // × 1.5 = 1.50.
                    cmd.Parameters.AddWithValue("@discval", Math.Round((brut_orig - brut) * cant, 2, MidpointRounding.AwayFromZero));
                    cmd.Parameters.AddWithValue("@orig", brut_orig);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // Stock moves from the gest of the product's category group.
                    int gest = vfu.GetGestCatGrup(vfu.GetCatProdus(pcode));
                    // New stock is current minus quantity, with no lower bound here.
                    vfu.SetStocProdus(pcode, vfu.GetStocProdus(pcode, gest) - cant, gest, "Comanda " + comanda_id + "(Vanzare)", "FASTFOOD", brut, DateTime.Now, vfu.loggeduserid);
                    // Recipe ingredients come off stock when scadeingredientele is set, or always
                    // for PROD_COMPUS products.
                    if (vfu.scadeingredientele || vfu.GetProdusType(pcode) == vfu.PROD_COMPUS)
                    {
                        List<string> ingr = new List<string>();
                        List<decimal> ingrcant = new List<decimal>();
                        cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = "SELECT INGRID,CANT FROM RETETE WHERE PRODID=@prodid";
                        cmd.Parameters.AddWithValue("@prodid", pcode);
                        FbDataReader rd = cmd.ExecuteReader();
                        while (rd.Read())
                        {
                            if (rd.IsDBNull(0)) continue;
                            ingr.Add(rd.GetString(0));
                            // Ingredient quantity is sold quantity × recipe quantity, 3 decimals
                            // away from zero: 3 × 0.0335 = 0.1005 → 0.101. A null recipe quantity
                            // counts as 0.
                            ingrcant.Add(Math.Round(cant * (rd.IsDBNull(1) ? 0 : rd.GetDecimal(1)), 3, MidpointRounding.AwayFromZero));
                        }
                        // The recipe is read fully and the reader closed before the stock updates
                        // run.
                        rd.Close();
                        cmd.Dispose();
                        // Ingredients use the product's gest and a value of 0.
                        for (int i = 0; i < ingr.Count; i++)
                            vfu.SetStocProdus(ingr[i], vfu.GetStocProdus(ingr[i], gest) - ingrcant[i], gest, "Comanda " + comanda_id + "(Reteta la preparat " + prodname + ")", "FASTFOOD", 0, DateTime.Now, vfu.loggeduserid);
                    }
                }
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "UPDATE COMENZI SET STATUS='CLOSED' WHERE ID=@id";
                cmd.Parameters.AddWithValue("@id", comanda_id);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                // The day counter is shown, or the order id when it is 0.
                if (DonutsActive) butoane.SetDonut(todayId > 0 ? todayId : comanda_id);
                return comanda_id;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FF::SaveComanda " + ex);
                // comanda_id can still hold the inserted id while -1 is returned.
                return -1;
            }
        }

        /// <summary>
        /// The USB pole display is written as a raw device (its path is the display port setting,
        /// e.g. /dev/usb/lp0).
        /// </summary>
        private void OpenUSBpd()
        {
            try
            {
                // FileMode.Open does not create the path; when it is missing, usbpd stays null and
                // later writes are dropped.
                usbpd = new FileStream(vfu.SET_DISPLAY_PORT(), FileMode.Open, FileAccess.Write);
            }
            catch (Exception ex)
            {
                usbpd = null;
                mylog.LogPortEvent("FF::OpenUSBpd " + ex);
            }
        }

        private void CloseUSBpd()
        {
            if (usbpd != null)
            {
                usbpd.Close();
                usbpd = null;
            }
        }

        private void WritePD(byte[] data, int len)
        {
            // Without an open display the data is silently dropped.
            if (usbpd == null) return;
            usbpd.Write(data, 0, len);
            // Flushed on every write, so the text reaches the device at once.
            usbpd.Flush();
        }

        /// <summary>Background queue of kiosk orders (SELFORDER with status READY).</summary>
        private void timer_selfOrder_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while orders are processed, so ticks cannot overlap when
            // processing outlasts the interval.
            timer_selfOrder.Stop();
            using (SelfOrderLoader sol = new SelfOrderLoader(vfdbcon, vfu, vfuvf))
            {
                sol.ProcessSelfOrderCommands();
            }
            timer_selfOrder.Start();
        }

        private void timer_hide_card_panel_Tick(object sender, EventArgs e)
        {
            timer_hide_card_panel.Stop();
            // Later runs use 2000 ms, whatever interval started this one.
            timer_hide_card_panel.Interval = 2000;
            panel_card.Visible = false;
            panel_card.BackColor = Color.FromArgb(48, 55, 74);
            box_filter.Focus();
        }
    }
}
