/*
 * Shows the options dialog for one product and turns the user's choices into strings the caller
 * can read. The caller sets prod_id before showing the form. On load, LoadProduct reads the
 * product's rows from PROD_EXTRAOPT joined with PRODUSE and builds controls for them: checkboxes
 * for ingredients that can be removed, rows with plus and minus buttons for extras, and radio
 * buttons for up to three variant groups. Each control is named with a running counter. The plus
 * and minus handlers read that counter back from the button name, ChangeQuant updates the quantity
 * label, and CalculTotal recomputes the total from the labels. When the form closes, the controls
 * are looked up again by name and their state is written into obs, extra and varianta1 to
 * varianta3.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ObneTra;
using FirebirdSql.Data.FirebirdClient;

namespace Bar
{
    public partial class ExtraOptiuni : Form
    {
        //variabile date
        public string prod_id = "";
        /// <summary>
        /// Filled when the form closes. Each unchecked ingredient adds "Fara &lt;name&gt;", and
        /// entries are joined with '#'. Text already in the field is kept and appended to.
        /// </summary>
        public string obs = "";
        /// <summary>
        /// Filled when the form closes with one "qty;option_id" entry per extra whose quantity is
        /// above zero, joined with '#'. For example, 2 units of option X and 1 of Y give "2;X#1;Y".
        /// </summary>
        public string extra = "";
        /// <summary>
        /// Each of these three strings receives the option id of the checked radio button in its
        /// group when the form closes. It keeps its previous value when that group has no rows.
        /// </summary>
        public string varianta1 = "";
        public string varianta2 = "";
        public string varianta3 = "";

        /// <summary>
        /// Set to true only by button_adauga. Closing with btn_close leaves it false, but
        /// FormClosing still fills obs, extra and the variant strings in both cases.
        /// </summary>
        public bool allSet = false;

        /// <summary>
        /// The connection comes from the caller. The query runs on it as given, and this form never
        /// opens it.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        private ObneTra.VFUtils vfu;

        /// <summary>
        /// Base price of the product. CalculTotal always starts from this value and adds quantity
        /// times price for every extra row.
        /// </summary>
        private decimal brutprod = 0;
        private decimal total = 0;

        /// <summary>
        /// These counters start at 1 and give each created control its name suffix. LoadProduct
        /// adds 1 for each row it builds and subtracts 1 at the end, so afterwards each counter
        /// equals the number of rows built. For example, three ingredients move ing_c from 1 to 4,
        /// and the final step leaves 3. The loops in CalculTotal and FormClosing use these counts
        /// as their upper bound.
        /// </summary>
        private int ing_c = 1; //numarator ingrediente
        private int ext_c = 1; //numarator extra-optiuni
        private int var1_c = 1; //numarator varianta 1
        private int var2_c = 1; //numarator varianta 2
        private int var3_c = 1; //numarator varianta 3

        /// <summary>
        /// Stores the shared connection and the helper object. No data is read until the Load event
        /// calls LoadProduct.
        /// </summary>
        public ExtraOptiuni(FbConnection vfdbcon, ObneTra.VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Scans only the direct children of the ingredient panel and returns the first control
        /// whose Name matches, or null. Callers cast the result and use it directly, so a null
        /// makes them throw, and their catch blocks only log it.
        /// </summary>
        private Control GetIngredientControlByName(string Name)
        {
            foreach (Control o in this.panel_ingrediente.Controls)
            {
                if (o.Name == Name)
                {
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as for ingredients, but in the extras panel. The quantity, price and code
        /// labels are found here by the suffix numbers LoadProduct assigned.
        /// </summary>
        private Control GetExtraoptiuneControlByName(string Name)
        {
            foreach (Control o in this.panel_extraoptiuni.Controls)
            {
                if (o.Name == Name)
                {
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup, limited to the panel of variant group 1.
        /// </summary>
        private Control GetVarianta1ControlByName(string Name)
        {
            foreach (Control o in this.panel_varianta1.Controls)
            {
                if (o.Name == Name)
                {
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup, limited to the panel of variant group 2.
        /// </summary>
        private Control GetVarianta2ControlByName(string Name)
        {
            foreach (Control o in this.panel_varianta2.Controls)
            {
                if (o.Name == Name)
                {
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup, limited to the panel of variant group 3.
        /// </summary>
        private Control GetVarianta3ControlByName(string Name)
        {
            foreach (Control o in this.panel_varianta3.Controls)
            {
                if (o.Name == Name)
                {
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the dynamic controls from the database rows. Scrolling is turned on for a panel
        /// once its sixth row is about to be added, and the total is shown at the end. Any
        /// exception stops the build and is logged, and controls already added stay on the form.
        /// </summary>
        private void LoadProduct()
        {
            try
            {
                // Removes the designer's sample controls, such as check_1t and lbl_xc1t, so only
                // the rows created below are left. Scrolling stays off until a panel has more than
                // five rows.
                this.panel_ingrediente.Controls.Clear();
                this.panel_ingrediente.AutoScroll = false;
                this.panel_extraoptiuni.Controls.Clear();
                this.panel_extraoptiuni.AutoScroll = false;
                this.panel_varianta1.Controls.Clear();
                this.panel_varianta1.AutoScroll = false;

                lbl_nume.Text = vfu.GetNumeProdus(prod_id);
                // The picture is read from root_path/prod_img/<prod_id>/1.jpg. If that file does
                // not exist, the placeholder image set in the designer stays.
                string path = vfu.root_path + "/prod_img/" + prod_id + "/1.jpg";
                if (File.Exists(path))
                {
                    panel_poza.BackgroundImage = Image.FromFile(path);
                }

                brutprod = vfu.GetPretBrutProdus(prod_id);
                total = brutprod;

                // These flags make sure only the first radio button added to each group starts
                // checked. Rows arrive ordered by name, so that is the alphabetically first
                // option.
                bool rad1_set = false;
                bool rad2_set = false;
                bool rad3_set = false;

                IDbCommand cmd1 = this.vfdbcon.CreateCommand();

                // Uses a parameterized query. Sorting by P.NUME sets the on-screen order and the
                // order of the suffix numbers.
                string cmp = "SELECT X.OPT_ID,P.NUME,X.OPT_TIP,P.BRUT,X.OPT1 FROM PROD_EXTRAOPT X JOIN PRODUSE P ON (P.ID=X.OPT_ID) WHERE PROD_ID=@prod_id ";
                cmp += "ORDER BY P.NUME";

                cmd1.CommandText = cmp;

                IDbDataParameter par = cmd1.CreateParameter();
                par.ParameterName = "@prod_id";
                par.Value = prod_id;
                cmd1.Parameters.Add(par);

                IDataReader dr = cmd1.ExecuteReader();

                // Vertical positions in pixels. poz1 is for the ingredient panel, poz2 for the
                // extras panel, and poz1a to poz1c for the three variant panels. Each new row
                // moves its panel's position down by 40.
                int poz1 = 7;
                int poz2 = 16;

                int poz1a = 7;
                int poz1b = 7;
                int poz1c = 7;

                while (dr.Read())
                {
                    // These defaults apply to NULL columns. Type 0 matches no section, so the row
                    // is skipped. Price 0 is displayed as "gratuit". Group 0 matches none of the
                    // variant groups.
                    string option_id = "";
                    string nume = "";
                    int optiune = 0;
                    decimal price = 0;
                    int option1 = 0;

                    if (!dr.IsDBNull(0))
                    {
                        option_id = dr.GetString(0);
                    }
                    if (!dr.IsDBNull(1))
                    {
                        nume = dr.GetString(1);
                    }
                    if (!dr.IsDBNull(2))
                    {
                        optiune = dr.GetInt32(2); //1 - ingrediente, 2 - extra-optiuni, 3 - amandoua, 4 - varianta
                    }
                    if (!dr.IsDBNull(3))
                    {
                        price = dr.GetDecimal(3);
                    }
                    if (!dr.IsDBNull(4))
                    {
                        option1 = dr.GetInt32(4); //1 - varianta 1, 2 - varianta 2, 3 - varianta 3
                    }

                    //ingrediente
                    if (optiune == 1 || optiune == 3)
                    {
                        // Type 3 passes both this block and the next one, so a single row creates
                        // both an ingredient checkbox and an extra row. When scrolling is switched
                        // on, the horizontal bar is disabled and its maximum is set to zero, so
                        // only vertical scrolling remains.
                        if (this.ing_c > 5)
                        {
                            this.panel_ingrediente.HorizontalScroll.Enabled = false;
                            this.panel_ingrediente.HorizontalScroll.Visible = false;
                            this.panel_ingrediente.HorizontalScroll.Maximum = 0;
                            this.panel_ingrediente.AutoScroll = true;
                        }

                        nume = vfu.ConvertToBeautyString(nume);
                        // The checkbox starts checked, which means the ingredient is kept.
                        // FormClosing finds it by the name "check_i<n>".
                        CheckBox check_i = new CheckBox();
                        check_i.AutoSize = true;
                        check_i.Checked = true;
                        check_i.CheckState = CheckState.Checked;
                        check_i.Font = new Font("Roboto", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
                        check_i.ForeColor = Color.Black;
                        check_i.Location = new System.Drawing.Point(7, poz1);
                        check_i.Name = "check_i"+this.ing_c;
                        check_i.Size = new Size(95, 25);
                        check_i.TabIndex = 9;
                        check_i.Text = nume;
                        check_i.UseVisualStyleBackColor = true;
                        check_i.Visible = true;

                        // A 1-pixel black line drawn 30 pixels below the checkbox separates it
                        // from the next row.
                        Panel panel_i = new Panel();
                        panel_i.BackColor = System.Drawing.Color.Black;
                        panel_i.Location = new System.Drawing.Point(7, (30 + poz1));
                        panel_i.Name = "line_i" + this.ing_c;
                        panel_i.Size = new System.Drawing.Size(238, 1);
                        panel_i.TabIndex = 10;
                        panel_i.Visible = true;

                        this.panel_ingrediente.Controls.Add(check_i);
                        this.panel_ingrediente.Controls.Add(panel_i);

                        //sus jos...
                        poz1 = poz1 + 40;
                        // The counter moves only after the name has been used, so suffixes run 1,
                        // 2, 3 and so on.
                        this.ing_c++;
                    }

                    //extra-optiuni
                    if (optiune == 2 || optiune == 3)
                    {
                        // Same rule as for ingredients: scrolling turns on when the sixth extra
                        // row is about to be added.
                        if(this.ext_c > 5)
                        {
                            this.panel_extraoptiuni.HorizontalScroll.Enabled = false;
                            this.panel_extraoptiuni.HorizontalScroll.Visible = false;
                            this.panel_extraoptiuni.HorizontalScroll.Maximum = 0;
                            this.panel_extraoptiuni.AutoScroll = true;
                        }
                        // All six controls of one extra row share the suffix n. The click handlers
                        // take n from the button name "btn_xm<n>" or "btn_xp<n>".
                        Button btn_xm = new Button();
                        btn_xm.BackgroundImage = Bar.Properties.Resources.extra_minus;
                        btn_xm.FlatAppearance.BorderSize = 0;
                        btn_xm.FlatStyle = FlatStyle.Flat;
                        btn_xm.Location = new Point(8, poz2);
                        btn_xm.Name = "btn_xm" + this.ext_c;
                        btn_xm.Size = new Size(18, 29);
                        btn_xm.TabIndex = 17;
                        btn_xm.UseVisualStyleBackColor = true;
                        btn_xm.Visible = true;
                        btn_xm.Cursor = Cursors.Hand;
                        btn_xm.Click += btn_xma_Click;

                        Button btn_xp = new Button();
                        btn_xp.BackgroundImage = Bar.Properties.Resources.extra_plus;
                        btn_xp.FlatAppearance.BorderSize = 0;
                        btn_xp.FlatStyle = FlatStyle.Flat;
                        btn_xp.Location = new Point(55, poz2);
                        btn_xp.Name = "btn_xp" + this.ext_c;
                        btn_xp.Size = new Size(18, 29);
                        btn_xp.TabIndex = 18;
                        btn_xp.UseVisualStyleBackColor = true;
                        btn_xp.Visible = true;
                        btn_xp.Cursor = Cursors.Hand;
                        btn_xp.Click += btn_xpa_Click;

                        // The text of this label is the only place the quantity is stored.
                        // ChangeQuant, CalculTotal and FormClosing all read it back. It starts at
                        // "0".
                        Label lbl_xc = new Label();
                        lbl_xc.AutoSize = true;
                        lbl_xc.Font = new Font("Roboto", 14.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
                        lbl_xc.ForeColor = Color.Black;
                        lbl_xc.Location = new Point(29, (poz2+2));
                        lbl_xc.Name = "lbl_xc" + this.ext_c;
                        lbl_xc.Size = new Size(23, 25);
                        lbl_xc.TabIndex = 19;
                        lbl_xc.Text = "0";
                        lbl_xc.Visible = true;

                        // This hidden label holds the option id, which FormClosing writes into
                        // extra.
                        Label lbl_code = new Label();
                        lbl_code.AutoSize = true;
                        lbl_code.Font = new Font("Roboto", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                        lbl_code.ForeColor = Color.Black;
                        lbl_code.Location = new Point(79, (poz2-13));
                        lbl_code.Name = "lbl_code" + this.ext_c;
                        lbl_code.Size = new Size(35, 15);
                        lbl_code.TabIndex = 42;
                        lbl_code.Text = option_id;
                        lbl_code.Visible = false;

                        nume = vfu.ConvertToBeautyString(nume);
                        // Names longer than 16 characters are cut to 16 so the label does not run
                        // into the price label at x=238.
                        if(nume.Length>16)
                        {
                            nume = nume.Substring(0, 16);
                        }

                        Label lbl_xn = new Label();
                        lbl_xn.AutoSize = true;
                        lbl_xn.Font = new Font("Roboto", 14.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
                        lbl_xn.ForeColor = Color.Black;
                        lbl_xn.Location = new Point(77, (poz2 + 2));
                        lbl_xn.Name = "lbl_xn" + this.ext_c;
                        lbl_xn.Size = new Size(137, 25);
                        lbl_xn.TabIndex = 20;
                        lbl_xn.Text = nume;
                        lbl_xn.Visible = true;

                        // Builds the price text. A price of zero or less gives "gratuit", a
                        // positive price gives "<price> lei", and exactly 1 gives "1 leu". The
                        // decimal is formatted with the current culture.
                        string ron = "gratuit";
                        if(price>0)
                        {
                            ron = "" + price + " lei";
                        }
                        if(price==1)
                        {
                            ron = "1 leu";
                        }

                        Label lbl_xp = new Label();
                        lbl_xp.AutoSize = true;
                        lbl_xp.Font = new Font("Roboto", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
                        lbl_xp.ForeColor = Color.DimGray;
                        lbl_xp.Location = new Point(238, (poz2 + 6));
                        lbl_xp.Name = "lbl_xp" + this.ext_c;
                        lbl_xp.Size = new Size(45, 18);
                        lbl_xp.TabIndex = 21;
                        // ChangeQuant checks for the exact text "(gratuit)" to spot free extras,
                        // and CalculTotal reads the price back from this label. Changing the
                        // format changes both.
                        lbl_xp.Text = "("+ron+")";
                        lbl_xp.Visible = true;

                        this.panel_extraoptiuni.Controls.Add(btn_xm);
                        this.panel_extraoptiuni.Controls.Add(btn_xp);
                        this.panel_extraoptiuni.Controls.Add(lbl_xc);
                        this.panel_extraoptiuni.Controls.Add(lbl_code);
                        this.panel_extraoptiuni.Controls.Add(lbl_xn);
                        this.panel_extraoptiuni.Controls.Add(lbl_xp);

                        //sus jos...
                        poz2 = poz2 + 40;
                        this.ext_c++;
                    }

                    //variante
                    if(optiune == 4)
                    {
                        // All three variant panels are checked on every type-4 row, whichever
                        // group the row belongs to.
                        if (this.var1_c > 5)
                        {
                            this.panel_varianta1.HorizontalScroll.Enabled = false;
                            this.panel_varianta1.HorizontalScroll.Visible = false;
                            this.panel_varianta1.HorizontalScroll.Maximum = 0;
                            this.panel_varianta1.AutoScroll = true;
                        }
                        if (this.var2_c > 5)
                        {
                            this.panel_varianta2.HorizontalScroll.Enabled = false;
                            this.panel_varianta2.HorizontalScroll.Visible = false;
                            this.panel_varianta2.HorizontalScroll.Maximum = 0;
                            this.panel_varianta2.AutoScroll = true;
                        }
                        if (this.var3_c > 5)
                        {
                            this.panel_varianta3.HorizontalScroll.Enabled = false;
                            this.panel_varianta3.HorizontalScroll.Visible = false;
                            this.panel_varianta3.HorizontalScroll.Maximum = 0;
                            this.panel_varianta3.AutoScroll = true;
                        }
                        nume = vfu.ConvertToBeautyString(nume);

                        // WinForms treats radio buttons in the same container as one group where
                        // only one can be checked. Putting each group in its own panel keeps three
                        // separate choices.
                        RadioButton radio_v = new RadioButton();
                        radio_v.AutoSize = true;
                        radio_v.Font = new Font("Roboto", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
                        radio_v.ForeColor = Color.Black;
                        radio_v.Size = new Size(95, 25);
                        radio_v.TabIndex = 9;
                        radio_v.Text = nume;
                        radio_v.UseVisualStyleBackColor = true;
                        radio_v.Visible = true;

                        // This hidden label holds the option id. FormClosing finds it as
                        // "lbl_vcode<g>_<n>" next to the checked radio button.
                        Label lbl_code = new Label();
                        lbl_code.AutoSize = true;
                        lbl_code.Font = new Font("Roboto", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                        lbl_code.ForeColor = Color.Black;
                        lbl_code.Location = new Point(79, (poz2 - 13));
                        lbl_code.Size = new Size(35, 15);
                        lbl_code.TabIndex = 42;
                        lbl_code.Text = option_id;
                        lbl_code.Visible = false;

                        // A separator line with no location yet. The branch below sets its
                        // position for the row's group.
                        Panel panel_i = new Panel();
                        panel_i.BackColor = System.Drawing.Color.Black;
                        panel_i.Size = new System.Drawing.Size(266, 1);
                        panel_i.TabIndex = 10;
                        panel_i.Visible = true;

                        //VARIANTA 1
                        if (option1 == 1)
                        {
                            // For group 1 the name suffixes come from var1_c. A row whose group is
                            // not 1, 2 or 3 is not added to any panel, and no counter changes.
                            radio_v.Location = new System.Drawing.Point(7, poz1a);
                            radio_v.Name = "radio_v1_" + this.var1_c;

                            lbl_code.Name = "lbl_vcode1_" + this.var1_c;

                            panel_i.Location = new System.Drawing.Point(7, (30 + poz1a));
                            panel_i.Name = "line_v1_" + this.var1_c;

                            // Only the first row of this group starts checked, so a group with
                            // rows always opens with a selection.
                            if(rad1_set == false)
                            {
                                radio_v.Checked = true;
                                rad1_set = true;
                            }

                            this.panel_varianta1.Controls.Add(radio_v);
                            this.panel_varianta1.Controls.Add(panel_i);
                            this.panel_varianta1.Controls.Add(lbl_code);

                            //sus jos...
                            poz1a = poz1a + 40;
                            this.var1_c++;

                        }

                        //VARIANTA 2
                        if (option1 == 2)
                        {
                            // Group 2 works the same way, using var2_c and poz1b.
                            radio_v.Location = new System.Drawing.Point(7, poz1b);
                            radio_v.Name = "radio_v2_" + this.var2_c;

                            lbl_code.Name = "lbl_vcode2_" + this.var2_c;

                            panel_i.Location = new System.Drawing.Point(7, (30 + poz1b));
                            panel_i.Name = "line_v2_" + this.var2_c;

                            if (rad2_set == false)
                            {
                                radio_v.Checked = true;
                                rad2_set = true;
                            }

                            this.panel_varianta2.Controls.Add(radio_v);
                            this.panel_varianta2.Controls.Add(panel_i);
                            this.panel_varianta2.Controls.Add(lbl_code);

                            //sus jos...
                            poz1b = poz1b + 40;
                            this.var2_c++;
                        }

                        //VARIANTA 3
                        if (option1 == 3)
                        {
                            // Group 3 works the same way, using var3_c and poz1c.
                            radio_v.Location = new System.Drawing.Point(7, poz1c);
                            radio_v.Name = "radio_v3_" + this.var3_c;

                            lbl_code.Name = "lbl_vcode3_" + this.var3_c;

                            panel_i.Location = new System.Drawing.Point(7, (30 + poz1c));
                            panel_i.Name = "line_v3_" + this.var3_c;

                            if (rad3_set == false)
                            {
                                radio_v.Checked = true;
                                rad3_set = true;
                            }

                            this.panel_varianta3.Controls.Add(radio_v);
                            this.panel_varianta3.Controls.Add(panel_i);
                            this.panel_varianta3.Controls.Add(lbl_code);

                            //sus jos...
                            poz1c = poz1c + 40;
                            this.var3_c++;

                        }
                    }
                }
                // Turns "next suffix" into "number of rows built". A section with no rows ends at
                // 0, so its later loops do not run.
                this.ing_c--;
                this.ext_c--;
                this.var1_c--;
                this.var2_c--;
                this.var3_c--;

                // The reader and the command are released before the total is calculated.
                dr.Close();
                dr.Dispose();
                cmd1.Dispose();

                // All quantities are still 0 here, so the total shown equals the base price.
                CalculTotal();
            }
            catch (Exception ex)
            {
                // The log message includes the product id so a failed load can be traced to its
                // data.
                mylog.LogMessage("CALTAVIA.Extraopt:Loadproduct: "+prod_id+ex.ToString());
            }
        }

        /// <summary>
        /// Reads the setting "VariantaNume" and splits it on '#'. For example, "A#B#C" sets the
        /// three group titles to A, B and C. With fewer than three parts the designer titles stay.
        /// The product is loaded after the titles are set.
        /// </summary>
        private void ExtraOptiuni_Load(object sender, EventArgs e)
        {
            string[] setari_variante = vfu.GetSettingsForItem("VariantaNume").Split('#');
            if (setari_variante.Length >= 3)
            {
                this.lbl_var1.Text = setari_variante[0];
                this.lbl_var2.Text = setari_variante[1];
                this.lbl_var3.Text = setari_variante[2];
            }

            LoadProduct();
        }

        /// <summary>
        /// poz is the suffix of the extra row. The current count goes up or down by 1 and is kept
        /// between 0 and 99. For example, 99 plus one stays 99, and 0 minus one stays 0. A missing
        /// row, such as poz 0, makes the lookup return null, and the error is only logged.
        /// </summary>
        private void ChangeQuant(int poz, bool up)
        {
            try
            {
                int qty = 0;
                int.TryParse(GetExtraoptiuneControlByName("lbl_xc" + poz).Text, out qty);

                if (up == true)
                {
                    qty++;
                }
                else
                {
                    qty--;
                }
                if (qty < 0)
                {
                    qty = 0;
                }
                if (qty > 99)
                {
                    qty = 99;
                }

                // Free extras are limited to a quantity of 1. Pressing plus at 1 leaves the count
                // at 1.
                if(GetExtraoptiuneControlByName("lbl_xp" + poz).Text.ToLower() == "(gratuit)" && qty > 1)
                {
                    qty = 1;
                }

                // The new count must be written to the label before CalculTotal runs, because the
                // total is read from the labels.
                GetExtraoptiuneControlByName("lbl_xc" + poz).Text = qty.ToString();
                CalculTotal();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("CALTAVIA.Extraopt:ChangeQuant: " + ex.ToString());
            }
        }

        /// <summary>
        /// Recomputes the total from scratch each time: base price plus the sum of quantity times
        /// price for rows 1 to ext_c. The price comes from the price label after
        /// vfu.LeaveJustNumbersNumber; if that cannot be parsed, the price counts as 0. For
        /// example, a base of 25 with two extras at 3 lei gives 31 lei. The result is rounded to 2
        /// decimals, with halves rounded away from zero.
        /// </summary>
        private void CalculTotal()
        {
            try
            {
                total = brutprod;
                for (int i = 1; i <= this.ext_c; i++)
                {
                    decimal price = 0;

                    int qty = 0;
                    int.TryParse(GetExtraoptiuneControlByName("lbl_xc" + i).Text, out qty);
                    decimal.TryParse(vfu.LeaveJustNumbersNumber(GetExtraoptiuneControlByName("lbl_xp" + i).Text), out price);

                    total = total + (qty * price);
                }
                total = Math.Round(total, 2, MidpointRounding.AwayFromZero);

                // The singular "leu" is used only when the total is exactly 1.
                string ron = " lei";
                if (total == 1)
                {
                    ron = " leu";
                }
                lbl_tl.Text = "" + total + ron;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("CALTAVIA.Extraopt:ChangeQuant: " + ex.ToString());
            }
        }

        /// <summary>
        /// "btn_xm" is 6 characters, so Substring(6) returns the row suffix. For example,
        /// "btn_xm12" gives 12. A name that cannot be parsed leaves poz at 0.
        /// </summary>
        private void btn_xma_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;


            int poz = 0;
            if (btn.Name.Length > 6)
            {
                int.TryParse(btn.Name.Substring(6), out poz);
            }
            ChangeQuant(poz, false);
        }

        /// <summary>
        /// Same suffix parsing as the minus handler, for names like "btn_xp3", followed by an
        /// increase.
        /// </summary>
        private void btn_xpa_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            int poz = 0;
            if (btn.Name.Length > 6)
            {
                int.TryParse(btn.Name.Substring(6), out poz);
            }
            ChangeQuant(poz, true);
        }

        /// <summary>
        /// Runs on every close, whichever button caused it. It reads the controls' state into the
        /// public strings while the controls still exist. The caller checks allSet to decide
        /// whether to use them.
        /// </summary>
        private void ExtraOptiuni_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                //prelucram ingrediente
                for (int i = 1; i <= this.ing_c; i++)
                {
                    // The cast requires that the control found under this name is a CheckBox. Each
                    // unchecked ingredient with text becomes "Fara <name>". For example, two
                    // unchecked ingredients give "Fara A#Fara B".
                    CheckBox check_i = (CheckBox)GetIngredientControlByName("check_i" + i);

                    if (!check_i.Checked && check_i.Text.Length>0)
                    {
                        if (this.obs.Length > 0)
                        {
                            this.obs += "#";
                        }
                        this.obs += "Fara " + check_i.Text;
                    }
                }

                //prelucram extraoptiuni
                for (int i = 1; i <= this.ext_c; i++)
                {
                    // Only rows with a quantity above zero are written to extra. The matching code
                    // label has the same suffix i.
                    int qty = 0;
                    int.TryParse(GetExtraoptiuneControlByName("lbl_xc" + i).Text, out qty);

                    if (qty > 0)
                    {
                        if (this.extra.Length > 0)
                        {
                            this.extra += "#";
                        }
                        this.extra += "" + qty + ";" + GetExtraoptiuneControlByName("lbl_code" + i).Text;
                    }
                }

                //prelucram varianta 1
                for (int i = 1; i <= this.var1_c; i++)
                {
                    // The loop goes through the whole group. Only one radio button in a panel can
                    // be checked, so at most one id is written.
                    RadioButton var_i = (RadioButton)GetVarianta1ControlByName("radio_v1_" + i);

                    if (var_i.Checked == true && var_i.Text.Length > 0)
                    {
                        this.varianta1 = GetVarianta1ControlByName("lbl_vcode1_" + i).Text;
                    }
                }

                //prelucram varianta 2
                for (int i = 1; i <= this.var2_c; i++)
                {
                    RadioButton var_i = (RadioButton)GetVarianta2ControlByName("radio_v2_" + i);

                    if (var_i.Checked == true && var_i.Text.Length > 0)
                    {
                        this.varianta2 = GetVarianta2ControlByName("lbl_vcode2_" + i).Text;
                    }
                }

                //prelucram varianta 3
                for (int i = 1; i <= this.var3_c; i++)
                {
                    RadioButton var_i = (RadioButton)GetVarianta3ControlByName("radio_v3_" + i);

                    if (var_i.Checked == true && var_i.Text.Length > 0)
                    {
                        this.varianta3 = GetVarianta3ControlByName("lbl_vcode3_" + i).Text;
                    }
                }
            }
            catch(Exception ex)
            {
                mylog.LogMessage("CALTAVIA.Extraopt:ExtraOptiuni_FormClosing: "+ex.ToString());
            }
        }

        private void button_adauga_Click(object sender, EventArgs e)
        {
            // allSet is set before Close because FormClosing runs during Close, so the caller sees
            // allSet together with the filled strings.
            this.allSet = true;
            this.Close();
        }
    }
}
