using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public partial class FacturaNoua : Form
    {
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private vflog mylog;
        private AFPDirPrinter ppd;
        private Color ERRORCOLOR = Color.Red;
        private Color NORMALCOLOR = Color.White;
        /// <summary>Document type on screen: "F" invoice, "P" proforma, "A" delivery note.</summary>
        private string WindowAction = "F";
        private string query = "";
        /// <summary>
        /// While false, cell edits in the invoice grid do not call CalculPretTotal. ResetFields
        /// turns it off while clearing the grid and turns it back on at the end.
        /// </summary>
        private bool CanRecalculate = true;
        private bool focussetonerror = false;
        private bool brut_mode = false;
        private bool can_save_fact_position = false;
        private bool can_save_prod_position = false;
        private bool exchange_filled = false;
        private bool avize_zero_tva = false;
        private bool AdunaProdusePeComanda = false;
        private bool discount_pe_produs = false;
        private bool factura_pebazade_aviz = false;
        private bool StornoModeF = false;
        private bool this_saved = true;
        public bool hotel_chelt_hotelier = true;
        public bool hotel_chelt_marfa = true;
        /// <summary>Hotel rooms whose open expenses are invoiced (empty: none).</summary>
        public List<int> HotelCamereList = new List<int>();
        /// <summary>
        /// An id of -1 in these fields means no record is attached.
        /// </summary>
        public int comanda_id = -1;
        public int marina_parcare_id = -1;
        private int asig_id = -1;
        private int factura_id = -1;
        private int gest_id = 0;
        private int plata_id = -1;
        /// <summary>
        /// hotel_grup keeps -1 and procent_taxe keeps 0 unless the hotel option is on.
        /// </summary>
        private int hotel_grup = -1;
        private decimal procent_taxe = 0;
        /// <summary>
        /// Null means the document was not built from delivery notes or proformas. ResetFields puts
        /// both back to null.
        /// </summary>
        private string[] avize2factura = null;
        private string[] prof2factura = null;
        /// <summary>Fiscal receipt ids (";"-separated) closed when the invoice is saved as paid.</summary>
        private string bon_id = "";
        private string deviz_id_list = "";
        private string hotprodlist = "";
        private DateTime startTime, stopTime;
        private bool running = false;

        /// <summary>
        /// The constructor steps run in a fixed order. The document-type list must be filled before
        /// its index is set, and the exchange list must be filled before SetMoneda reads the
        /// currency.
        /// </summary>
        public FacturaNoua(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            ppd = new AFPDirPrinter(vfdbcon, vfu);
            // The warehouse is set before anything lists products, because the stock column of
            // BuildTable_Produse is read for gest_id.
            gest_id = vfu.SET_DEFAUL_GEST();
            AdunaProdusePeComanda = vfu.SET_aduna_produse_pe_comanda();
            if (vfu.ThisVersionCan_Hotel)
            {
                hotel_grup = vfu.SET_HOTEL_GESTIUNE();
                procent_taxe = vfu.SET_TAXA_HOTELIERA_PROCENT();
            }
            LoadDateFirma();
            FillLists();
            FillTipPlata();
            FillExchanges();
            FillSeriiChitanta();
            // Index 2 is "Factura" in the order FillLists adds the items. If FillLists fails
            // before adding them, this assignment throws out of the constructor.
            combo_tip_document.SelectedIndex = 2;
            LoadProdPosition();
            LoadFactPosition();
            // ResetFields runs while WindowAction is still "F", so the footer note it may fill is
            // the invoice one.
            ResetFields();
            SetMoneda();
        }

        /// <summary>
        /// Fills the employee, VAT-calculator, background and document-type lists.
        /// </summary>
        private void FillLists()
        {
            try
            {
                // One command is reused for both queries. The first reader is closed before the
                // command runs again.
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT NUME FROM ANGAJAT ORDER BY NUME";
                FbDataReader r = cmd.ExecuteReader();
                while (r.Read()) if (!r.IsDBNull(0)) combo_completat.Items.Add(r.GetString(0));
                r.Close();
                // The rates are ordered from highest to lowest, so selecting index 0 below picks
                // the highest VAT rate.
                cmd.CommandText = "SELECT TVA_NAME FROM TVA ORDER BY TVA_VAL DESC";
                r = cmd.ExecuteReader();
                while (r.Read()) if (!r.IsDBNull(0)) combo_calc_tva.Items.Add(r.GetString(0));
                r.Close();
                cmd.Dispose();
                // If the logged-in user's name is not in the list, SelectedIndex stays -1, and the
                // next check falls back to the first employee.
                combo_completat.SelectedItem = vfu.GetNumeAngajat(vfu.loggeduserid);
                if (combo_completat.SelectedIndex < 0 && combo_completat.Items.Count > 0) combo_completat.SelectedIndex = 0;
                if (combo_calc_tva.Items.Count > 0) combo_calc_tva.SelectedIndex = 0;
                // This entry is added first so that the index 0 fallback means no background.
                combo_fundal.Items.Add("Fara fundal");
                if (Directory.Exists(vfu.root_path + "/fundaluri"))
                    foreach (string f in Directory.GetFiles(vfu.root_path + "/fundaluri", "*.jpg"))
                        combo_fundal.Items.Add(Path.GetFileName(f));
                combo_fundal.SelectedItem = vfu.SET_default_fundal();
                if (combo_fundal.SelectedIndex < 0) combo_fundal.SelectedIndex = 0;
                combo_tip_document.Items.AddRange(new object[] { "Proforma", "Aviz", "Factura" });
                check_print_prew.Checked = vfu.SET_print_prew();
            }
            catch (Exception ex)
            {
                // A failure at any step leaves the remaining lists unfilled, and it is only
                // logged.
                mylog.LogMessage("FacturaNoua::FillLists" + ex.ToString());
            }
        }

        /// <summary>
        /// Clears the document on screen (client, lines, totals, payment) but keeps the series,
        /// number and settings.
        /// </summary>
        private void ResetFields()
        {
            // Recalculation is blocked while rows and totals are cleared, so no total is computed
            // from a half-cleared grid.
            CanRecalculate = false;
            dataGridView_facturate.Rows.Clear();
            box_client_name.Text = "";
            foreach (Label l in new Label[] { lbl_client_adresa, lbl_client_judet, lbl_client_cui, lbl_client_regcom, lbl_client_cif, lbl_client_email, lbl_client_web, lbl_client_iban, lbl_client_banca })
                l.Text = "";
            box_delegat.Text = "";
            box_dest_marfii.Text = "";
            box_nota.Text = "";
            if (vfu.SET_nota_pe_factura()) FillNotaSubsol(WindowAction);
            num_discount.Value = 0;
            lbl_total_fara_tva.Text = "0";
            lbl_tva_val.Text = "0";
            lbl_total_cu_tva.Text = "0";
            check_factura_achitata.Checked = false;
            box_serie_op.Text = "";
            box_nr_op.Text = "";
            // All three dates restart at the current moment, not at the date of a previous
            // document.
            dt_dataemiterii.Value = DateTime.Now;
            dt_data_discount.Value = DateTime.Now;
            dt_data_plata.Value = DateTime.Now;
            avize2factura = null;
            prof2factura = null;
            factura_pebazade_aviz = false;
            deviz_id_list = "";
            bon_id = "";
            picture_barcode_error.Visible = false;
            panel_adauga_pe_factura.Visible = false;
            BlockBfMode(false);
            CanRecalculate = true;
        }

        /// <summary>
        /// Lists the products whose name or code contains the search text, with the stock of the
        /// current warehouse and the net/VAT/gross prices.
        /// </summary>
        private void BuildTable_Produse()
        {
            try
            {
                dataGridView_produse.Rows.Clear();
                FbCommand cmd = vfdbcon.CreateCommand();
                // FIRST 200 caps the list. Both the columns and the search text are upper-cased,
                // so the match ignores case.
                cmd.CommandText = "SELECT FIRST 200 ID,NUME,PRET,TVA_ID,BRUT FROM PRODUSE WHERE STATUS='OK' AND (UPPER(NUME) LIKE @f OR UPPER(ID) LIKE @f) ORDER BY NUME";
                // Example: typing "cola" searches for "%COLA%". An empty box matches every active
                // product, and the first 200 by name are shown.
                cmd.Parameters.AddWithValue("@f", "%" + box_cecaut.Text.ToUpper() + "%");
                FbDataReader r = cmd.ExecuteReader();
                while (r.Read())
                {
                    string id = r.GetString(0);
                    // A NULL price or gross value counts as 0, and a NULL VAT id is passed on as
                    // -1.
                    decimal net = r.IsDBNull(2) ? 0 : r.GetDecimal(2);
                    decimal brut = r.IsDBNull(4) ? 0 : r.GetDecimal(4);
                    int tva = r.IsDBNull(3) ? -1 : r.GetInt32(3);
                    // The VAT column is gross minus net. Example: net 10 and gross 11.9 show a VAT
                    // of 1.9. Stock is looked up once for each row.
                    dataGridView_produse.Rows.Add(id, r.IsDBNull(1) ? "" : r.GetString(1), vfu.GetStocProdus(id, gest_id), vfu.ExchangeId, vfu.GetNumeTva(tva), net, brut - net, brut);
                }
                r.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FacturaNoua::BuildTable_Produse" + ex.ToString());
            }
        }

        private void LoadDelegat(int id_deleg)
        {
            box_delegat.Text = vfu.GetNumeDelegat(id_deleg);
        }

        /// <summary>
        /// Shows the document currency; the exchange rate is editable only for a foreign currency.
        /// </summary>
        private void SetMoneda()
        {
            lbl_moneda.Text = vfu.ExchangeId;
            // The rate is editable only when the document currency's text differs from the local
            // currency's text.
            numeric_curs_val.Enabled = vfu.ExchangeId != vfu.GetExchangeText(vfu.exchange_local_id);
        }

        private void LoadDevizGsm(int DevizId)
        {
            LoadDevizIt(DevizId);
        }

        /// <summary>
        /// An invoice made from a fiscal receipt keeps the receipt's lines: while blocked, lines
        /// cannot be added or edited.
        /// </summary>
        private void BlockBfMode(bool block)
        {
            dataGridView_facturate.ReadOnly = block;
            dataGridView_facturate.AllowUserToDeleteRows = !block;
            dataGridView_produse.Enabled = !block;
            box_cecaut.Enabled = !block;
            box_barcode.Enabled = !block;
        }

        /// <summary>
        /// Returns -1 when there is no such receipt or its client is NULL. Exceptions are not
        /// caught here, so they reach the caller's catch.
        /// </summary>
        private int GetBonClient(int bonid)
        {
            int client = -1;
            FbCommand cmd = vfdbcon.CreateCommand();
            cmd.CommandText = "SELECT CLIENT_ID FROM BON_FISCAL WHERE ID=@id";
            cmd.Parameters.AddWithValue("@id", bonid);
            object o = cmd.ExecuteScalar();
            if (o != null && o != DBNull.Value) client = Convert.ToInt32(o);
            cmd.Dispose();
            return client;
        }

        /// <summary>
        /// Turns a fiscal receipt (the last one when bonid &lt;= 0) into an invoice paid by that
        /// receipt. When the receipt names its client, the invoice is saved and printed at once
        /// and true is returned; otherwise the lines are loaded and false tells the caller to show
        /// the form so that the client can be chosen.
        /// </summary>
        public bool ImportBf(int bonid)
        {
            try
            {
                // Without an id, the receipt with the highest id is taken. An empty table gives
                // NULL, which becomes 0, and the method then returns false.
                if (bonid <= 0)
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "SELECT MAX(ID) FROM BON_FISCAL";
                    object o = cmd.ExecuteScalar();
                    cmd.Dispose();
                    bonid = (o == null || o == DBNull.Value) ? 0 : Convert.ToInt32(o);
                }
                if (bonid <= 0) return false;
                SetRadioFacturaNoua("BF");
                decimal virament;
                LoadBon(bonid, "", false, false, out virament);
                // bon_id is set after LoadBon, so it names this one receipt when the invoice is
                // saved.
                bon_id = bonid.ToString();
                check_factura_achitata.Checked = true;
                check_scade_din_stoc.Checked = false;
                BlockBfMode(true);
                int client = GetBonClient(bonid);
                // A client id of 0 or less means the receipt names no client, and the form is left
                // open for one to be chosen.
                if (client > 0)
                {
                    box_client_name.Text = vfu.GetNumeDistribuitor(client);
                    LoadClient(client);
                    PrintFactura(true);
                    return true;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FacturaNoua::ImportBf(" + bonid + ")" + ex.ToString());
            }
            // False is also returned after an exception has been logged.
            return false;
        }

        /// <summary>
        /// Issues the reversal invoice of a fiscal receipt (all lines, or the BON_FISCAL_PROD ids
        /// in poz2load) with negative quantities for client_id, puts the stock back and returns its
        /// total (negative) in totalstorno. The money goes back through the caller's cash voucher,
        /// so the reversal is left unpaid here.
        /// </summary>
        public void ImportBfStorno(int bonid, int client_id, string poz2load, out decimal totalstorno)
        {
            // The out value is set first, so every early return and every exception leaves 0 in
            // it.
            totalstorno = 0;
            try
            {
                if (bonid <= 0) return;
                SetRadioFacturaNoua("BF");
                decimal virament;
                // A null position list becomes an empty string, which loads the whole receipt.
                LoadBon(bonid, poz2load ?? "", false, true, out virament);
                StornoModeF = true;
                check_factura_achitata.Checked = false;
                // A client passed in by the caller wins. The receipt's client is used only when
                // none is given.
                if (client_id <= 0) client_id = GetBonClient(bonid);
                if (client_id > 0)
                {
                    box_client_name.Text = vfu.GetNumeDistribuitor(client_id);
                    LoadClient(client_id);
                }
                // Trim drops the trailing space when the note was empty. Example: receipt 12 gives
                // "Storno BF.12".
                box_nota.Text = ("Storno BF." + bonid + " " + box_nota.Text).Trim();
                // The total is read back from the label text. If it does not parse, the catch is
                // reached, totalstorno stays 0, and PrintFactura is not run.
                totalstorno = decimal.Parse(lbl_total_cu_tva.Text);
                PrintFactura(true);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FacturaNoua::ImportBfStorno(" + bonid + ")" + ex.ToString());
            }
        }

        private void box_cecaut_TextChanged(object sender, EventArgs e)
        {
            CautaProdusByName();
        }

        private void dataGridView_facturate_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (CanRecalculate)
                CalculPretTotal();
        }

        public void Start()
        {
            startTime = DateTime.Now;
            running = true;
        }

        public void Stop()
        {
            stopTime = DateTime.Now;
            running = false;
        }

        public double GetElapsedTimeSecs()
        {
            // While running, the time is measured up to now. Before Start is ever called,
            // startTime is DateTime.MinValue.
            return ((running ? DateTime.Now : stopTime) - startTime).TotalSeconds;
        }
    }
}
