using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Receives a downloaded Metro invoice into stock. Each invoice line is matched to a product
    /// by its Metro code (METRO_CODES); a double-click on a line picks the product, or creates it
    /// with NewProduct, and remembers the code. "Receptioneaza" writes the goods receipt
    /// (RECEPTIE/RECEPTIE_PROD) into the chosen warehouse, raises the stock and marks the Metro
    /// document documentId as received.
    /// </summary>
    public partial class ReceptieProduseMetro : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;
        private MetroInvoiceXml invoice;
        /// <summary>
        /// This list is parallel to combo_gest.Items. Combo index i stands for warehouse
        /// gest_ids[i], so both must be filled together.
        /// </summary>
        private List<int> gest_ids = new List<int>();

        /// <summary>
        /// The caller sets this before receiving. It is the DOCID marked 'rec' in METRO_FACTURI.
        /// </summary>
        public int documentId = -1;

        public ReceptieProduseMetro(FbConnection vfdbcon, VFUtils vfu, MetroInvoiceXml invoice)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.invoice = invoice;
            mylog = new vflog();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
        }

        /// <summary>
        /// The Metro code may be stored in either code column, and the first match wins. Returns ""
        /// when no product is mapped.
        /// </summary>
        private string FindProdus(string metroCode)
        {
            FbCommand cmd = vfdbcon.CreateCommand();
            cmd.CommandText = "SELECT FIRST 1 PRODID FROM METRO_CODES WHERE METRO_CODE1=@c OR METRO_CODE2=@c";
            cmd.Parameters.AddWithValue("@c", metroCode);
            object r = cmd.ExecuteScalar();
            cmd.Dispose();
            return (r == null || r == DBNull.Value) ? "" : r.ToString();
        }

        private void ReceptieProduseMetro_Load(object sender, EventArgs e)
        {
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE PARENT=0 ORDER BY DENUMIRE";
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    gest_ids.Add(rd.GetInt32(0));
                    combo_gest.Items.Add(rd.IsDBNull(1) ? "" : rd.GetString(1));
                }
                rd.Close();
                cmd.Dispose();
                int def = gest_ids.IndexOf(vfu.SET_DEFAUL_GEST());
                // The default warehouse is preselected if it is in the list, otherwise the first
                // one is. With no warehouses nothing is selected and the receipt button does
                // nothing.
                if (combo_gest.Items.Count > 0) combo_gest.SelectedIndex = def < 0 ? 0 : def;

                MessageDocumentsInvoicHeader h = invoice.Documents.Invoic.Header;
                lbl_factura.Text = "Factura " + h.Invoice_number + " din " + h.InvoiceDate.ToString(vfu.clientdateformat) + " - " + h.Seller.Name;
                foreach (MessageDocumentsInvoicLine l in invoice.Documents.Invoic.Lines)
                {
                    string prod = FindProdus(l.SupplierItemCode);
                    // Values are positional, in grid column order. The cast drops any fraction of
                    // the VAT rate. An empty product code marks a line the user still has to
                    // resolve.
                    dataGridView_list.Rows.Add(l.SupplierItemCode, l.ArticleName, l.QuantityInvoice, l.UnitOfMeasure, l.UnitPrice, (int)l.TaxRate,
                        prod, prod.Length > 0 ? vfu.GetNumeProdus(prod) : "(dublu click: alegeti produsul)");
                }
                lbl_total.Text = "Total fara TVA: " + invoice.Documents.Invoic.Summary.TotalPriceNoTax + "   Total: " + invoice.Documents.Invoic.Summary.TotalIncludingTax;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ReceptieProduseMetro:Load " + ex.ToString());
            }
        }

        private void dataGridView_list_DoubleClick(object sender, EventArgs e)
        {
            if (dataGridView_list.SelectedRows.Count == 0) return;
            DataGridViewRow r = dataGridView_list.SelectedRows[0];
            string code = Convert.ToString(r.Cells["CodMetroColumn"].Value);
            SearchDalnoraProduct sp = new SearchDalnoraProduct(vfdbcon, vfu, false);
            sp.ShowDialog();
            string prod = sp.selected_prod_id;
            sp.Dispose();
            if (prod.Length > 0)
            {
                // Saving the mapping lets FindProdus match this code on later invoices.
                vfu.SetMetroCode(prod, code, "", "MANUAL-" + DateTime.Now.ToString(vfu.clientdateformat));
            }
            else if (MessageBox.Show("Creati produsul " + r.Cells["ArticolColumn"].Value + "?", "Produs nou", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                NewProduct np = new NewProduct(vfdbcon, vfu, true);
                np.nume_produs = Convert.ToString(r.Cells["ArticolColumn"].Value);
                np.net = Convert.ToDecimal(r.Cells["PretColumn"].Value);
                np.tva_id = vfu.GetTvaIdByValue(Convert.ToDecimal(r.Cells["TvaColumn"].Value));
                np.metroCode = code;
                np.ShowDialog();
                // Only an idm_produs above 0 counts as a created product. Otherwise the line stays
                // unresolved.
                prod = np.idm_produs > 0 ? np.cod_produs : "";
                np.Dispose();
            }
            if (prod.Length > 0)
            {
                r.Cells["ProdIdColumn"].Value = prod;
                r.Cells["ProdusColumn"].Value = vfu.GetNumeProdus(prod);
            }
        }

        /// <summary>
        /// Returns MAX(ID)+1, or 1 for an empty table.
        /// </summary>
        private int NextId(string table)
        {
            FbCommand cmd = vfdbcon.CreateCommand();
            cmd.CommandText = "SELECT MAX(ID) FROM " + table;
            object mx = cmd.ExecuteScalar();
            cmd.Dispose();
            return (mx == null || mx == DBNull.Value) ? 1 : Convert.ToInt32(mx) + 1;
        }

        private void btn_receptie_Click(object sender, EventArgs e)
        {
            // Every line must have a product before anything is written, so a partial receipt is
            // never started.
            foreach (DataGridViewRow r in dataGridView_list.Rows)
            {
                if (Convert.ToString(r.Cells["ProdIdColumn"].Value).Length == 0)
                {
                    MessageBox.Show("Alegeti produsul pentru: " + r.Cells["ArticolColumn"].Value, "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            if (combo_gest.SelectedIndex < 0) return;
            int gest = gest_ids[combo_gest.SelectedIndex];
            MessageDocumentsInvoicHeader h = invoice.Documents.Invoic.Header;
            try
            {
                int furnizor = vfu.GetIdDistribuitor(h.Seller.Name, h.Seller.VAT, true);
                int rec_id = NextId("RECEPTIE");
                // The first line ID is read once and then incremented for each line.
                int rp_id = NextId("RECEPTIE_PROD");
                decimal tva_ded = 0, adaos_com = 0, tva_neex = 0, amanunt = 0;
                foreach (DataGridViewRow r in dataGridView_list.Rows)
                {
                    string prod = r.Cells["ProdIdColumn"].Value.ToString();
                    decimal cant = Convert.ToDecimal(r.Cells["CantColumn"].Value);
                    decimal cost = Convert.ToDecimal(r.Cells["PretColumn"].Value);
                    decimal proc_tva = Convert.ToDecimal(r.Cells["TvaColumn"].Value);
                    // VAT per unit is kept to 4 decimals. For example, a cost of 3.333 at 9% gives
                    // 0.29997, which becomes 0.3000.
                    decimal tva_buc = Math.Round(cost * proc_tva / 100, 4);
                    int tva_vanz_id = vfu.GetTvaId4Produs(prod);
                    decimal tva_vanz = vfu.GetValueTva(tva_vanz_id);
                    decimal brut = vfu.GetPretBrutProdus(prod);
                    decimal net = vfu.CALC_GetNetValueFromBrut(brut, tva_vanz);
                    // Markup is a percentage of the cost price. For example, net 12 on cost 10
                    // gives 20.00. A zero cost gives 0 instead of dividing by zero.
                    decimal adaos = cost == 0 ? 0 : Math.Round((net / cost - 1) * 100, 2);
                    // Header totals are accumulated unrounded and rounded to 2 decimals only when
                    // the header is written.
                    tva_ded += tva_buc * cant;
                    adaos_com += (net - cost) * cant;
                    tva_neex += (brut - net) * cant;
                    amanunt += brut * cant;
                    FbCommand c = vfdbcon.CreateCommand();
                    c.CommandText = "INSERT INTO RECEPTIE_PROD(ID,REC_ID,NR_DOCUMENT,PROD_ID,CANTITATEA,VALOARE_BUC,VALOARE_TVA_BUC,PROC_TVA,ADAOS,TVA_ID,PRETCLIENT_NET,PRETCLIENT_BRUT,TVA_PROC_VANZARE) "
                        + "VALUES(@id,@rec,@nrdoc,@prod,@cant,@cost,@tvabuc,@proc,@adaos,@tvaid,@net,@brut,@tvavanz)";
                    c.Parameters.AddWithValue("@id", rp_id++);
                    c.Parameters.AddWithValue("@rec", rec_id);
                    c.Parameters.AddWithValue("@nrdoc", rec_id.ToString());
                    c.Parameters.AddWithValue("@prod", prod);
                    c.Parameters.AddWithValue("@cant", cant);
                    c.Parameters.AddWithValue("@cost", cost);
                    c.Parameters.AddWithValue("@tvabuc", tva_buc);
                    c.Parameters.AddWithValue("@proc", proc_tva);
                    c.Parameters.AddWithValue("@adaos", adaos);
                    c.Parameters.AddWithValue("@tvaid", vfu.GetTvaIdByValue(proc_tva));
                    c.Parameters.AddWithValue("@net", net);
                    c.Parameters.AddWithValue("@brut", brut);
                    c.Parameters.AddWithValue("@tvavanz", tva_vanz);
                    c.ExecuteNonQuery();
                    c.Dispose();
                    // Stock in the chosen warehouse is raised by the received quantity, with the
                    // product's current gross price.
                    vfu.SetStocProdus(prod, vfu.GetStocProdus(prod, gest) + cant, gest, "NIR " + rec_id, h.Seller.Name, brut, h.InvoiceDate, vfu.loggeduserid);
                }
                // The header is inserted after the lines because its totals are known only once
                // every line has been processed.
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "INSERT INTO RECEPTIE(ID,NR_DOCUMENT,SERIA,NR_FACTURA,DATA_ADD,FURNIZOR,ANGAJAT,TVA_DEDUCTIBIL,ADAOS_COM,TVA_NEEXIGIBIL,VAL_AMANUNT,GEST_ID) "
                    + "VALUES(@id,@nrdoc,'',@nrfact,@data,@furnizor,@ang,@tva,@adaos,@neex,@amanunt,@gest)";
                cmd.Parameters.AddWithValue("@id", rec_id);
                cmd.Parameters.AddWithValue("@nrdoc", rec_id.ToString());
                cmd.Parameters.AddWithValue("@nrfact", h.Invoice_number);
                cmd.Parameters.AddWithValue("@data", h.InvoiceDate.Date);
                cmd.Parameters.AddWithValue("@furnizor", furnizor);
                cmd.Parameters.AddWithValue("@ang", vfu.loggeduserid);
                cmd.Parameters.AddWithValue("@tva", Math.Round(tva_ded, 2));
                cmd.Parameters.AddWithValue("@adaos", Math.Round(adaos_com, 2));
                cmd.Parameters.AddWithValue("@neex", Math.Round(tva_neex, 2));
                cmd.Parameters.AddWithValue("@amanunt", Math.Round(amanunt, 2));
                cmd.Parameters.AddWithValue("@gest", gest);
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                // Marking the Metro document as received is the last write, done after the header
                // and all lines.
                cmd.CommandText = "UPDATE METRO_FACTURI SET STARE='rec' WHERE DOCID=@doc";
                cmd.Parameters.AddWithValue("@doc", documentId);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                MessageBox.Show("Receptia nr. " + rec_id + " a fost salvata.", "Receptie", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ReceptieProduseMetro:Receptie " + ex.ToString());
                MessageBox.Show("Eroare la receptie: " + ex.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
