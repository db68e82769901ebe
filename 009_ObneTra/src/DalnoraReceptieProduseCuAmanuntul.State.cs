using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public partial class DalnoraReceptieProduseCuAmanuntul : Form
    {
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private vflog mylog;
        private Color ERRORCOLOR = Color.Red;
        private Color NORMALCOLOR = Color.White;
        private DataGridViewCellStyle StyleEditable = new DataGridViewCellStyle();
        private bool CanRecalculate = true;
        private bool manual_edit = false;
        private bool focussetonerror = false;
        private bool this_saved = true;
        private bool can_load_products = false;
        private bool discount_adaugat_deja = false;
        private bool accepta_multiple_preturi_pe_produs = false;
        private bool calcul_inventar_pe_baza_medie = false;
        private bool mod_lucru_en_detail = false;
        private decimal discount_aplicat = 0;
        private string exchange_name = "";
        private decimal exchange_rate = 1;
        private decimal total_rec = 0, total_rec_net = 0, total_rec_tva = 0;
        private decimal total_adaos = 0, total_cu_amanuntul = 0, total_deductibil = 0, total_neexigibil = 0;
        /// <summary>A receipt number to load once the form has opened (-1: none).</summary>
        public int autoloadnir = -1;

        public DalnoraReceptieProduseCuAmanuntul(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            StyleEditable.BackColor = Color.LightYellow;
            mod_lucru_en_detail = vfu.SET_gest_en_detail();
            FillCombos();
            ResetFields();
            // BuildTable_Produse returns at once while this is false. It is set only after
            // FillCombos and ResetFields, so setting combos and text boxes during setup runs no
            // product query.
            can_load_products = true;
            BuildTable_Produse(false);
        }

        /// <summary>
        /// Fills the series (index 0 = no series; TIP 'L' = retail reception), warehouse, employee,
        /// VAT-rate and product-type lists.
        /// </summary>
        private void FillCombos()
        {
            try
            {
                // The blank entry at index 0 stands for "no series". Elsewhere a series counts
                // only when SelectedIndex > 0.
                combo_serie_nir.Items.Add("");
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT SERIE FROM SERII_FACT WHERE TIP='L' AND STATUS='OK' ORDER BY SERIE";
                FbDataReader r = cmd.ExecuteReader();
                while (r.Read()) if (!r.IsDBNull(0)) combo_serie_nir.Items.Add(r.GetString(0));
                r.Close();
                cmd.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT=0 ORDER BY DENUMIRE";
                r = cmd.ExecuteReader();
                while (r.Read()) if (!r.IsDBNull(0)) combo_gest.Items.Add(r.GetString(0));
                r.Close();
                cmd.CommandText = "SELECT NUME FROM ANGAJAT ORDER BY NUME";
                r = cmd.ExecuteReader();
                while (r.Read()) if (!r.IsDBNull(0)) combo_completat.Items.Add(r.GetString(0));
                r.Close();
                cmd.CommandText = "SELECT ID FROM TVA ORDER BY TVA_VAL DESC";
                r = cmd.ExecuteReader();
                while (r.Read())
                {
                    string v = vfu.GetValueTva(r.GetInt32(0)).ToString();
                    // Several TVA rows can give the same value. Each value is listed once, highest
                    // first, so index 0 is the highest rate.
                    if (!combo_tva_rec.Items.Contains(v)) combo_tva_rec.Items.Add(v);
                }
                r.Close();
                cmd.Dispose();
                combo_gest.SelectedItem = vfu.GetNumeCategorie(vfu.SET_DEFAUL_GEST());
                // Falls back to the first warehouse when the default warehouse's name is not in
                // the list.
                if (combo_gest.SelectedIndex < 0 && combo_gest.Items.Count > 0) combo_gest.SelectedIndex = 0;
                combo_completat.SelectedItem = vfu.GetNumeAngajat(vfu.loggeduserid);
                // Falls back to the first employee when the logged-in user's name is not in the
                // list.
                if (combo_completat.SelectedIndex < 0 && combo_completat.Items.Count > 0) combo_completat.SelectedIndex = 0;
                if (combo_tva_rec.Items.Count > 0) combo_tva_rec.SelectedIndex = 0;
                cmb_tipprod.Items.AddRange(new object[] { "Toate", vfu.PROD_MARFA, vfu.PROD_FOOD, vfu.PROD_SERVICII });
                cmb_tipprod.SelectedIndex = 0;
                // Preselects the first real series when one exists. Otherwise the blank entry,
                // meaning no series, stays selected.
                combo_serie_nir.SelectedIndex = combo_serie_nir.Items.Count > 1 ? 1 : 0;
            }
            catch (Exception ex)
            {
                // On any error the combos stay filled only up to the failing query.
                mylog.LogMessage("ReceptieCuAmanuntul::FillCombos" + ex.ToString());
            }
        }

        /// <summary>
        /// Clears the receipt: lines, supplier document, totals and the entry panels.
        /// </summary>
        private void ResetFields()
        {
            // CanRecalculate stays false until the end of this method, so code that checks it
            // skips its work while the grid and totals are being cleared.
            CanRecalculate = false;
            manual_edit = false;
            dataGridView_receptionate.Rows.Clear();
            box_nr_factura.Text = "";
            box_client_name.Text = "";
            box_filter.Text = "";
            box_barcode.Text = "";
            dt_dataemiterii.Value = DateTime.Now;
            lbl_factura_total.Text = "0";
            lbl_total_fara_tva.Text = "0";
            lbl_total_tva.Text = "0";
            lbl_total_factura.Text = "0";
            total_rec = total_rec_net = total_rec_tva = 0;
            total_adaos = total_cu_amanuntul = total_deductibil = total_neexigibil = 0;
            exchange_name = "";
            exchange_rate = 1;
            discount_aplicat = 0;
            discount_adaugat_deja = false;
            box_euro.Visible = false;
            lbl_exchange.Visible = false;
            panel_adauga_pe_factura.Visible = false;
            panel_farmacie.Visible = false;
            panel_transport.Visible = false;
            btn_transport.Visible = true;
            // An empty receipt counts as saved.
            this_saved = true;
            CanRecalculate = true;
        }

        /// <summary>
        /// Lists the products matching the barcode box or the filter box (name or code, at least 3
        /// characters) and the product type, with the stock of the chosen warehouse. With
        /// openAddbox, a single match opens the add panel for it.
        /// </summary>
        private void BuildTable_Produse(bool openAddbox)
        {
            // Returns without touching the grid until the constructor has finished its setup.
            if (!can_load_products) return;
            try
            {
                dataGridView_produse.Rows.Clear();
                // Uses the default warehouse when none is selected.
                int gest = combo_gest.SelectedIndex < 0 ? vfu.SET_DEFAUL_GEST() : vfu.GetIdCategorie(combo_gest.SelectedItem.ToString(), true);
                FbCommand cmd = vfdbcon.CreateCommand();
                // At most 200 products are listed for any filter.
                string sql = "SELECT FIRST 200 ID,NUME,BRUT FROM PRODUSE WHERE STATUS='OK'";
                // A barcode needs at least 3 characters. A barcode that resolves to a product
                // takes precedence over the filter box. An unknown barcode yields "", and the
                // filter box is used instead.
                string cod = box_barcode.Text.Length > 2 ? vfu.GetProductByBarcode(vfu.GetBarcodeEchivalent(box_barcode.Text), true) : "";
                if (cod != "")
                {
                    sql += " AND ID=@cod";
                    cmd.Parameters.AddWithValue("@cod", cod);
                }
                else if (box_filter.Text.Length > 2)
                {
                    sql += " AND (UPPER(NUME) LIKE @f OR UPPER(ID) LIKE @f)";
                    // Both sides are upper-cased, so the match ignores case. For example, "abc"
                    // becomes "%ABC%" and matches any name or code containing it.
                    cmd.Parameters.AddWithValue("@f", "%" + box_filter.Text.ToUpper() + "%");
                }
                // Index 0 is "Toate", so no type condition is added.
                if (cmb_tipprod.SelectedIndex > 0)
                {
                    sql += " AND PRODTYPE=@tip";
                    cmd.Parameters.AddWithValue("@tip", cmb_tipprod.SelectedItem.ToString());
                }
                cmd.CommandText = sql + " ORDER BY NUME";
                FbDataReader r = cmd.ExecuteReader();
                while (r.Read())
                {
                    string id = r.GetString(0);
                    dataGridView_produse.Rows.Add(id, r.IsDBNull(1) ? "" : r.GetString(1), vfu.GetStocProdus(id, gest), r.IsDBNull(2) ? 0 : r.GetDecimal(2));
                }
                r.Close();
                cmd.Dispose();
                // The add panel opens only for exactly one match. With none or several, the user
                // picks from the list.
                if (openAddbox && dataGridView_produse.Rows.Count == 1)
                {
                    dataGridView_produse.Rows[0].Selected = true;
                    ShowAddbox();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ReceptieCuAmanuntul::BuildTable_Produse" + ex.ToString());
            }
        }

        /// <summary>
        /// RECEPTIE.ID of the receipt with this series and number, or -1 when there is none.
        /// </summary>
        private int NotaReceptieExista(string seria, string nr_doc)
        {
            int id = -1;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID FROM RECEPTIE WHERE NR_DOCUMENT=@nr AND SERIA=@seria";
                cmd.Parameters.AddWithValue("@nr", nr_doc);
                cmd.Parameters.AddWithValue("@seria", seria);
                object o = cmd.ExecuteScalar();
                // No matching row gives null, so id stays -1. A query error also leaves -1.
                if (o != null && o != DBNull.Value) id = Convert.ToInt32(o);
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ReceptieCuAmanuntul::NotaReceptieExista" + ex.ToString());
            }
            return id;
        }

        /// <summary>
        /// Next receipt number: the series counter + 1 when a series is chosen, otherwise the
        /// highest number saved without a series + 1.
        /// </summary>
        private int GetNextNotaReceptie()
        {
            int nr = 0;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                if (combo_serie_nir.SelectedIndex > 0)
                {
                    cmd.CommandText = "SELECT NUMAR FROM SERII_FACT WHERE SERIE=@seria";
                    cmd.Parameters.AddWithValue("@seria", combo_serie_nir.SelectedItem.ToString());
                    object o = cmd.ExecuteScalar();
                    if (o != null && o != DBNull.Value) nr = Convert.ToInt32(o);
                }
                else
                {
                    // Receipts without a series are numbered by the highest saved number. Values
                    // that still fail to parse after LeaveJustNumbersNumber are skipped.
                    cmd.CommandText = "SELECT NR_DOCUMENT FROM RECEPTIE WHERE SERIA=''";
                    FbDataReader r = cmd.ExecuteReader();
                    while (r.Read())
                    {
                        int n;
                        if (!r.IsDBNull(0) && int.TryParse(vfu.LeaveJustNumbersNumber(r.GetString(0)), out n) && n > nr) nr = n;
                    }
                    r.Close();
                }
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ReceptieCuAmanuntul::GetNextNotaReceptie" + ex.ToString());
            }
            // A counter of 17 gives 18. No series row or no saved receipt gives 1. After a query
            // error, the value found so far, at least 0, is used.
            return nr + 1;
        }

        private void toolStripButton_nou_Click(object sender, EventArgs e)
        {
            ResetFields();
            box_nr_document.Text = GetNextNotaReceptie().ToString();
        }

        /// <summary>
        /// Saves the receipt and, when saved, prints its reception note.
        /// </summary>
        private void toolStripButton_salvare_Click(object sender, EventArgs e)
        {
            string seria = combo_serie_nir.SelectedIndex > 0 ? combo_serie_nir.SelectedItem.ToString() : "";
            string nr = vfu.LeaveJustNumbersNumber(box_nr_document.Text);
            // The note is printed only when SaveNotaReceptie returns "NR_OK". Any other result
            // skips printing.
            if (SaveNotaReceptie() == "NR_OK")
                PrintNotaReceptie(seria, nr);
        }

        private void toolStripButton_tiparire_Click(object sender, EventArgs e)
        {
            string seria = combo_serie_nir.SelectedIndex > 0 ? combo_serie_nir.SelectedItem.ToString() : "";
            string nr = vfu.LeaveJustNumbersNumber(box_nr_document.Text);
            // NotaReceptieExista gives -1 when the receipt is missing or the lookup fails, so only
            // a saved receipt is printed.
            if (NotaReceptieExista(seria, nr) > 0)
                PrintNotaReceptie(seria, nr);
            else
                MessageBox.Show("Salvati mai intai nota de receptie!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Prints the retail reception note (NIR) of a saved receipt to PDF and opens it; returns the file.
        /// </summary>
        public string PrintNotaReceptie(string seria, string nr)
        {
            NotaReceptiePrinter nrp = new NotaReceptiePrinter(vfdbcon, vfu);
            string f = nrp.PrintNotaReceptieCuAmanuntul(seria, nr);
            // The viewer is started only for a path that exists. If starting it fails, the failure
            // is logged and the path is still returned.
            if (!string.IsNullOrEmpty(f) && System.IO.File.Exists(f))
            {
                try { System.Diagnostics.Process.Start("RalvoRo.exe", f); }
                catch (Exception ex) { mylog.LogMessage("ReceptieCuAmanuntul::Print " + ex.Message); }
            }
            return f;
        }

        private void btn_cauta_furnizor_Click(object sender, EventArgs e)
        {
            SearchDalnoraCustomers frm = new SearchDalnoraCustomers(vfdbcon, vfu);
            frm.ShowDialog();
            // A value of 0 or less means no supplier was chosen, and the current name is kept.
            if (frm.selected_client > 0)
                box_client_name.Text = vfu.GetNumeDistribuitor(frm.selected_client);
            // A form shown with ShowDialog is not disposed when closed, so it is disposed here
            // after selected_client has been read.
            frm.Dispose();
        }
    }
}
