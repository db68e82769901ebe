/*
 * Lets the user assign products to twelve quick-key slots and product categories to twelve more,
 * all kept as numbered CASA_PROD entries through VFUtils. On load the form reads slots 1 to 12
 * into the text boxes. It turns slots 13 to 24 into category names held in the cname fields, then
 * calls FillGrup, which fills every combo from GRUP_PRODUSE and preselects those names. Each
 * search button opens a product search dialog and copies the chosen id into the matching box.
 * Saving deletes the stored CASA_PROD_ settings, writes all 24 slots again and closes the form.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ObneTra
{
    public partial class CasaTopTen : Form
    {
        /// <summary>
        /// Connection from the caller, used for the group query and the settings delete, and handed
        /// to every search dialog.
        /// </summary>
        private FbConnection vfdbcon;
        public string lastcode = "";
        private Color ERRORCOLOR = Color.Red;
        private Color NORMALCOLOR = Color.FromArgb(255, 255, 192);
        private vflog mylog;
        private VFUtils vfu;

        /// <summary>
        /// Category names for slots 13 to 24, in the order of combo_cat1 to combo_cat12.
        /// CasaTopTen_Load sets them, and FillGrup compares them with each group name to choose the
        /// preselected entry. The empty start values only last until the load handler overwrites
        /// them.
        /// </summary>
        private string cname1 = "";
        private string cname2 = "";
        private string cname3 = "";
        private string cname4 = "";
        private string cname5 = "";
        private string cname6 = "";
        private string cname7 = "";
        private string cname8 = "";
        private string cname9 = "";
        private string cname10 = "";
        private string cname11 = "";
        private string cname12 = "";

        /// <summary>
        /// The connection and VFUtils come from the caller and are neither opened nor disposed
        /// here; the form creates only its log object.
        /// </summary>
        public CasaTopTen(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
        }

        /// <summary>
        /// Rebuilds all twelve category combos from one query, so every combo lists the same
        /// entries at the same indexes. Each combo is then positioned on the name held in its cname
        /// field, or on the placeholder if nothing matches.
        /// </summary>
        private void FillGrup()
        {
            try
            {
                this.combo_cat1.Items.Clear();
                this.combo_cat2.Items.Clear();
                this.combo_cat3.Items.Clear();
                this.combo_cat4.Items.Clear();
                this.combo_cat5.Items.Clear();
                this.combo_cat6.Items.Clear();
                this.combo_cat7.Items.Clear();
                this.combo_cat8.Items.Clear();
                this.combo_cat9.Items.Clear();
                this.combo_cat10.Items.Clear();
                this.combo_cat11.Items.Clear();
                this.combo_cat12.Items.Clear();

                // The placeholder sits at index 0 and is selected by default, so a slot whose
                // stored name matches no group shows this entry.
                this.combo_cat1.Items.Add("Nealocat");
                this.combo_cat2.Items.Add("Nealocat");
                this.combo_cat3.Items.Add("Nealocat");
                this.combo_cat4.Items.Add("Nealocat");
                this.combo_cat5.Items.Add("Nealocat");
                this.combo_cat6.Items.Add("Nealocat");
                this.combo_cat7.Items.Add("Nealocat");
                this.combo_cat8.Items.Add("Nealocat");
                this.combo_cat9.Items.Add("Nealocat");
                this.combo_cat10.Items.Add("Nealocat");
                this.combo_cat11.Items.Add("Nealocat");
                this.combo_cat12.Items.Add("Nealocat");
                this.combo_cat1.SelectedIndex = 0;
                this.combo_cat2.SelectedIndex = 0;
                this.combo_cat3.SelectedIndex = 0;
                this.combo_cat4.SelectedIndex = 0;
                this.combo_cat5.SelectedIndex = 0;
                this.combo_cat6.SelectedIndex = 0;
                this.combo_cat7.SelectedIndex = 0;
                this.combo_cat8.SelectedIndex = 0;
                this.combo_cat9.SelectedIndex = 0;
                this.combo_cat10.SelectedIndex = 0;
                this.combo_cat11.SelectedIndex = 0;
                this.combo_cat12.SelectedIndex = 0;
                // Group rows start at index 1 because index 0 is the placeholder; ii tracks the
                // index each row receives in every combo.
                int ii = 1;
                using (IDbCommand com = this.vfdbcon.CreateCommand())
                {
                    // Only groups with a nonzero PARENT are listed, sorted by name, so combo
                    // indexes follow that order.
                    com.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT != 0 ORDER BY DENUMIRE";
                    using (IDataReader reader = com.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string x_grup = "N/A";
                            // A null group name is shown as N/A; several null names all appear as
                            // separate N/A entries.
                            if (!reader.IsDBNull(0)) x_grup = reader.GetString(0);

                            this.combo_cat1.Items.Add(x_grup);
                            // Example: if cname1 equals the name of the third row returned, ii is
                            // 3 at that point and combo_cat1 selects index 3, after the
                            // placeholder and the first two rows. If two rows share the name, the
                            // later row's index wins, because the check runs for every row.
                            if (x_grup == this.cname1) this.combo_cat1.SelectedIndex = ii;

                            this.combo_cat2.Items.Add(x_grup);
                            if (x_grup == this.cname2) this.combo_cat2.SelectedIndex = ii;

                            this.combo_cat3.Items.Add(x_grup);
                            if (x_grup == this.cname3) this.combo_cat3.SelectedIndex = ii;

                            this.combo_cat4.Items.Add(x_grup);
                            if (x_grup == this.cname4) this.combo_cat4.SelectedIndex = ii;

                            this.combo_cat5.Items.Add(x_grup);
                            if (x_grup == this.cname5) this.combo_cat5.SelectedIndex = ii;

                            this.combo_cat6.Items.Add(x_grup);
                            if (x_grup == this.cname6) this.combo_cat6.SelectedIndex = ii;

                            this.combo_cat7.Items.Add(x_grup);
                            if (x_grup == this.cname7) this.combo_cat7.SelectedIndex = ii;

                            this.combo_cat8.Items.Add(x_grup);
                            if (x_grup == this.cname8) this.combo_cat8.SelectedIndex = ii;

                            this.combo_cat9.Items.Add(x_grup);
                            if (x_grup == this.cname9) this.combo_cat9.SelectedIndex = ii;

                            this.combo_cat10.Items.Add(x_grup);
                            if (x_grup == this.cname10) this.combo_cat10.SelectedIndex = ii;

                            this.combo_cat11.Items.Add(x_grup);
                            if (x_grup == this.cname11) this.combo_cat11.SelectedIndex = ii;

                            this.combo_cat12.Items.Add(x_grup);
                            if (x_grup == this.cname12) this.combo_cat12.SelectedIndex = ii;
                            // Advanced once per row, after all twelve combos have received the
                            // entry, so it keeps matching the index just added.
                            ii++;
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception error)
            {
                // On failure the combos keep whatever was added before the error, and the
                // exception goes only to the log.
                this.mylog.LogMessage("CasaTopTen:FillGrup:" + error.ToString());
            }
        }

        /// <summary>
        /// Writes the twelve product boxes to slots 1 to 12 and the twelve category choices to
        /// slots 13 to 24. It then closes the form.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                FbCommand com = this.vfdbcon.CreateCommand();
                // Old slot values are removed first, so SetCasaProd writes every slot anew. If a
                // later call throws, the catch logs it and the slots after that point stay absent
                // from the table until the next save.
                com.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY LIKE('CASA_PROD_%')";
                com.ExecuteNonQuery();
                com.Dispose();
                this.vfu.SetCasaProd(1, this.box_prod1.Text);
                this.vfu.SetCasaProd(2, this.box_prod2.Text);
                this.vfu.SetCasaProd(3, this.box_prod3.Text);
                this.vfu.SetCasaProd(4, this.box_prod4.Text);
                this.vfu.SetCasaProd(5, this.box_prod5.Text);
                this.vfu.SetCasaProd(6, this.box_prod6.Text);
                this.vfu.SetCasaProd(7, this.box_prod7.Text);
                this.vfu.SetCasaProd(8, this.box_prod8.Text);
                this.vfu.SetCasaProd(9, this.box_prod9.Text);
                this.vfu.SetCasaProd(10, this.box_prod10.Text);
                this.vfu.SetCasaProd(11, this.box_prod11.Text);
                this.vfu.SetCasaProd(12, this.box_prod12.Text);

                // Slots 13 to 24 store the group id looked up from the displayed name. The
                // placeholder name is passed the same way, and the id it yields is whatever
                // GetIdCategorie returns for it. Slot 13 pairs with combo_cat1 and slot 24 with
                // combo_cat12.
                this.vfu.SetCasaProd(13, this.vfu.GetIdCategorie(this.combo_cat1.SelectedItem.ToString(), false).ToString());
                this.vfu.SetCasaProd(14, this.vfu.GetIdCategorie(this.combo_cat2.SelectedItem.ToString(), false).ToString());
                this.vfu.SetCasaProd(15, this.vfu.GetIdCategorie(this.combo_cat3.SelectedItem.ToString(), false).ToString());
                this.vfu.SetCasaProd(16, this.vfu.GetIdCategorie(this.combo_cat4.SelectedItem.ToString(), false).ToString());
                this.vfu.SetCasaProd(17, this.vfu.GetIdCategorie(this.combo_cat5.SelectedItem.ToString(), false).ToString());
                this.vfu.SetCasaProd(18, this.vfu.GetIdCategorie(this.combo_cat6.SelectedItem.ToString(), false).ToString());
                this.vfu.SetCasaProd(19, this.vfu.GetIdCategorie(this.combo_cat7.SelectedItem.ToString(), false).ToString());
                this.vfu.SetCasaProd(20, this.vfu.GetIdCategorie(this.combo_cat8.SelectedItem.ToString(), false).ToString());
                this.vfu.SetCasaProd(21, this.vfu.GetIdCategorie(this.combo_cat9.SelectedItem.ToString(), false).ToString());
                this.vfu.SetCasaProd(22, this.vfu.GetIdCategorie(this.combo_cat10.SelectedItem.ToString(), false).ToString());
                this.vfu.SetCasaProd(23, this.vfu.GetIdCategorie(this.combo_cat11.SelectedItem.ToString(), false).ToString());
                this.vfu.SetCasaProd(24, this.vfu.GetIdCategorie(this.combo_cat12.SelectedItem.ToString(), false).ToString());
            }
            catch (Exception error)
            {
                this.mylog.LogMessage("CasaTopTen:SAVE:" + error.ToString());
            }
            // The form closes whether or not saving succeeded, so a failed save shows only in the
            // log.
            this.Close();
        }

        /// <summary>
        /// Loads the stored slots into the form. The order is fixed: the product boxes first, then
        /// the category names, then FillGrup, which needs those names.
        /// </summary>
        private void CasaTopTen_Load(object sender, EventArgs e)
        {
            this.box_prod1.Text = this.vfu.GetCasaProd(1);
            this.box_prod2.Text = this.vfu.GetCasaProd(2);
            this.box_prod3.Text = this.vfu.GetCasaProd(3);
            this.box_prod4.Text = this.vfu.GetCasaProd(4);
            this.box_prod5.Text = this.vfu.GetCasaProd(5);
            this.box_prod6.Text = this.vfu.GetCasaProd(6);
            this.box_prod7.Text = this.vfu.GetCasaProd(7);
            this.box_prod8.Text = this.vfu.GetCasaProd(8);
            this.box_prod9.Text = this.vfu.GetCasaProd(9);
            this.box_prod10.Text = this.vfu.GetCasaProd(10);
            this.box_prod11.Text = this.vfu.GetCasaProd(11);
            this.box_prod12.Text = this.vfu.GetCasaProd(12);

            // categorii
            int id_cat1 = 0;
            int id_cat2 = 0;
            int id_cat3 = 0;
            int id_cat4 = 0;
            int id_cat5 = 0;
            int id_cat6 = 0;
            int id_cat7 = 0;
            int id_cat8 = 0;
            int id_cat9 = 0;
            int id_cat10 = 0;
            int id_cat11 = 0;
            int id_cat12 = 0;

            // A missing or non-numeric stored value makes TryParse set the id to 0. Example: slot
            // 15 holding 7 gives id_cat3 = 7, cname3 then becomes the name of category 7, and
            // FillGrup selects that name in combo_cat3.
            int.TryParse(this.vfu.GetCasaProd(13), out id_cat1);
            int.TryParse(this.vfu.GetCasaProd(14), out id_cat2);
            int.TryParse(this.vfu.GetCasaProd(15), out id_cat3);
            int.TryParse(this.vfu.GetCasaProd(16), out id_cat4);
            int.TryParse(this.vfu.GetCasaProd(17), out id_cat5);
            int.TryParse(this.vfu.GetCasaProd(18), out id_cat6);
            int.TryParse(this.vfu.GetCasaProd(19), out id_cat7);
            int.TryParse(this.vfu.GetCasaProd(20), out id_cat8);
            int.TryParse(this.vfu.GetCasaProd(21), out id_cat9);
            int.TryParse(this.vfu.GetCasaProd(22), out id_cat10);
            int.TryParse(this.vfu.GetCasaProd(23), out id_cat11);
            int.TryParse(this.vfu.GetCasaProd(24), out id_cat12);

            // These names must match the DENUMIRE text exactly, because FillGrup uses plain string
            // equality to find the entry to select.
            this.cname1 = this.vfu.GetNumeCategorie(id_cat1);
            this.cname2 = this.vfu.GetNumeCategorie(id_cat2);
            this.cname3 = this.vfu.GetNumeCategorie(id_cat3);
            this.cname4 = this.vfu.GetNumeCategorie(id_cat4);
            this.cname5 = this.vfu.GetNumeCategorie(id_cat5);
            this.cname6 = this.vfu.GetNumeCategorie(id_cat6);
            this.cname7 = this.vfu.GetNumeCategorie(id_cat7);
            this.cname8 = this.vfu.GetNumeCategorie(id_cat8);
            this.cname9 = this.vfu.GetNumeCategorie(id_cat9);
            this.cname10 = this.vfu.GetNumeCategorie(id_cat10);
            this.cname11 = this.vfu.GetNumeCategorie(id_cat11);
            this.cname12 = this.vfu.GetNumeCategorie(id_cat12);

            // Must run after the cname fields are set, since FillGrup reads them to preselect
            // entries.
            FillGrup();
        }

        /// <summary>
        /// Each of the twelve search handlers follows this pattern. It shows a modal product
        /// search, then replaces its box's text with selected_prod_id however the dialog was
        /// closed, then disposes the dialog.
        /// </summary>
        private void btn_caut1_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct searcher = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
            searcher.ShowDialog();
            // ShowDialog blocks until the search closes, so selected_prod_id is read only after
            // the user has finished there.
            this.box_prod1.Text = searcher.selected_prod_id;
            searcher.Dispose();
        }
        private void btn_caut2_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct searcher = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
            searcher.ShowDialog();
            this.box_prod2.Text = searcher.selected_prod_id;
            searcher.Dispose();
        }
        private void btn_caut3_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct searcher = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
            searcher.ShowDialog();
            this.box_prod3.Text = searcher.selected_prod_id;
            searcher.Dispose();
        }
        private void btn_caut4_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct searcher = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
            searcher.ShowDialog();
            this.box_prod4.Text = searcher.selected_prod_id;
            searcher.Dispose();
        }
        private void btn_caut5_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct searcher = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
            searcher.ShowDialog();
            this.box_prod5.Text = searcher.selected_prod_id;
            searcher.Dispose();
        }
        private void btn_caut6_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct searcher = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
            searcher.ShowDialog();
            this.box_prod6.Text = searcher.selected_prod_id;
            searcher.Dispose();
        }
        private void btn_caut7_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct searcher = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
            searcher.ShowDialog();
            this.box_prod7.Text = searcher.selected_prod_id;
            searcher.Dispose();
        }
        private void btn_caut8_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct searcher = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
            searcher.ShowDialog();
            this.box_prod8.Text = searcher.selected_prod_id;
            searcher.Dispose();
        }
        private void btn_caut9_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct searcher = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
            searcher.ShowDialog();
            this.box_prod9.Text = searcher.selected_prod_id;
            searcher.Dispose();
        }
        private void btn_caut10_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct searcher = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
            searcher.ShowDialog();
            this.box_prod10.Text = searcher.selected_prod_id;
            searcher.Dispose();
        }
        private void btn_caut11_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct searcher = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
            searcher.ShowDialog();
            this.box_prod11.Text = searcher.selected_prod_id;
            searcher.Dispose();
        }
        private void btn_caut12_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct searcher = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
            searcher.ShowDialog();
            // The text set here is what btn_save_Click writes to slot 12.
            this.box_prod12.Text = searcher.selected_prod_id;
            searcher.Dispose();
        }
    }
}
