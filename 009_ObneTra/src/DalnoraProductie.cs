using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Production report: the finished products and quantities listed are taken into stock of the
    /// chosen warehouse (PRODUCTIE/PRODUCTIE_PROD) and their raw materials, from the recipes
    /// (RETETE), are taken out of it on a consumption voucher (BON_CONSUM/BON_CONSUM_PROD). With
    /// auto_load the lines come from the caller's cart grid dgv (F_IdColumn, F_NumeColumn,
    /// F_CantColumn, F_BrutColumn).
    /// </summary>
    public partial class DalnoraProductie : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;
        private List<int> gest_ids = new List<int>();

        public DataGridView dgv;
        public bool auto_load = false;

        public DalnoraProductie(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
        }

        /// <summary>
        /// The warehouse list is read from the top-level product groups (PARENT=0), so combo_gest
        /// and gest_ids fill in step and index i of one matches index i of the other.
        /// </summary>
        private void DalnoraProductie_Load(object sender, EventArgs e)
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
                // IndexOf gives -1 when the default warehouse is not among the loaded groups; the
                // first entry is selected instead. With no groups nothing is selected and saving
                // returns at once.
                int def = gest_ids.IndexOf(vfu.SET_DEFAUL_GEST());
                if (combo_gest.Items.Count > 0) combo_gest.SelectedIndex = def < 0 ? 0 : def;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DalnoraProductie:Load " + ex.ToString());
            }
            // auto_load and dgv are read only here, so the caller must set them before the form is
            // shown.
            if (auto_load && dgv != null)
            {
                foreach (DataGridViewRow r in dgv.Rows)
                {
                    if (r.Cells["F_IdColumn"].Value == null) continue;
                    // Cells are added by position, so the order id, name, quantity, gross price
                    // must follow the list grid's columns. A null name becomes an empty string and
                    // a null quantity or price becomes 0.
                    dataGridView_list.Rows.Add(r.Cells["F_IdColumn"].Value.ToString(), Convert.ToString(r.Cells["F_NumeColumn"].Value),
                        Convert.ToDecimal(r.Cells["F_CantColumn"].Value), Convert.ToDecimal(r.Cells["F_BrutColumn"].Value));
                }
                box_nota.Text = "Receptie automata POS";
            }
        }

        private void btn_adauga_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct sp = new SearchDalnoraProduct(vfdbcon, vfu, false);
            sp.ShowDialog();
            string id = sp.selected_prod_id;
            sp.Dispose();
            // An empty id means the dialog closed without a choice. A new line starts at quantity
            // 1 and the product's gross price.
            if (id.Length > 0) dataGridView_list.Rows.Add(id, vfu.GetNumeProdus(id), 1m, vfu.GetPretBrutProdus(id));
        }

        /// <summary>
        /// Returns MAX+1, or 1 when the table is empty and MAX is NULL; MAX 41 gives 42. Table and
        /// column are joined into the SQL text, so pass only fixed names.
        /// </summary>
        private int NextId(string table, string column)
        {
            FbCommand cmd = vfdbcon.CreateCommand();
            cmd.CommandText = "SELECT MAX(" + column + ") FROM " + table;
            object mx = cmd.ExecuteScalar();
            cmd.Dispose();
            return (mx == null || mx == DBNull.Value) ? 1 : Convert.ToInt32(mx) + 1;
        }

        private void Exec(string sql, params object[] values)
        {
            FbCommand cmd = vfdbcon.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        private void btn_salveaza_Click(object sender, EventArgs e)
        {
            if (combo_gest.SelectedIndex < 0 || dataGridView_list.Rows.Count == 0) return;
            int gest = gest_ids[combo_gest.SelectedIndex];
            DateTime acum = DateTime.Now;
            try
            {
                int prod_id = NextId("PRODUCTIE", "ID");
                int bc_id = NextId("BON_CONSUM", "ID");
                int bc_nr = NextId("BON_CONSUM", "NR");
                decimal total = 0, total_net = 0;
                // Maps raw material id to the total quantity to consume, summed over all lines so
                // each material gets one voucher line.
                Dictionary<string, decimal> materii = new Dictionary<string, decimal>();
                foreach (DataGridViewRow r in dataGridView_list.Rows)
                {
                    string id = r.Cells["IdColumn"].Value.ToString();
                    decimal cant = Convert.ToDecimal(r.Cells["CantColumn"].Value);
                    decimal brut = Convert.ToDecimal(r.Cells["BrutColumn"].Value);
                    int tva_id = vfu.GetTvaId4Produs(id);
                    // Net comes from the line's gross total and VAT is the remainder. At gross 12
                    // × 2, with net n, VAT is 24 − n.
                    decimal net = vfu.CALC_GetNetValueFromBrut(brut * cant, vfu.GetValueTva(tva_id));
                    total += brut * cant;
                    total_net += net;
                    Exec("INSERT INTO PRODUCTIE_PROD(ID,PRODUCTIE_ID,PRODID,PRODUS,TVA_ID,CANT,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,CANT_ACHITAT) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,0)",
                        NextId("PRODUCTIE_PROD", "ID"), prod_id, id, Convert.ToString(r.Cells["NumeColumn"].Value), tva_id, cant, net, brut * cant - net, brut);
                    vfu.SetStocProdus(id, vfu.GetStocProdus(id, gest) + cant, gest, "RP " + prod_id, "Productie", brut, acum, vfu.loggeduserid);
                    FbCommand cr = vfdbcon.CreateCommand();
                    cr.CommandText = "SELECT INGRID,CANT FROM RETETE WHERE PRODID=@p";
                    cr.Parameters.AddWithValue("@p", id);
                    FbDataReader rd = cr.ExecuteReader();
                    while (rd.Read())
                    {
                        string ingr = rd.GetString(0);
                        // A recipe amount of 0.2 on lines of 5 and 3 units adds up to 1.0 + 0.6 =
                        // 1.6.
                        materii[ingr] = (materii.ContainsKey(ingr) ? materii[ingr] : 0) + rd.GetDecimal(1) * cant;
                    }
                    rd.Close();
                    cr.Dispose();
                }
                // The header is written after the loop because its totals are known only once
                // every line has been summed.
                Exec("INSERT INTO PRODUCTIE(ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,STATUS,GEST,NOTA,ANGAJAT_ID) VALUES(@p0,@p1,@p2,@p3,@p4,'OK',@p5,@p6,@p7)",
                    prod_id, acum, total_net, total - total_net, total, gest, box_nota.Text.Trim(), vfu.loggeduserid);
                // No consumption voucher is written when none of the products has recipe rows.
                if (materii.Count > 0)
                {
                    Exec("INSERT INTO BON_CONSUM(ID,NR,SERIA,DATA_EMITERII,ANGAJAT,GEST_ID,GEST,PRODUCTIE_ID,DEVIZ_ID,DESCRIERE) VALUES(@p0,@p1,'BC',@p2,@p3,@p4,@p4,@p5,0,@p6)",
                        bc_id, bc_nr, acum, vfu.loggeduserid, gest, prod_id, "Consum pentru raportul de productie " + prod_id);
                    foreach (KeyValuePair<string, decimal> m in materii)
                    {
                        FbCommand cv = vfdbcon.CreateCommand();
                        cv.CommandText = "SELECT VALOARE FROM PRODUSE WHERE ID=@p";
                        cv.Parameters.AddWithValue("@p", m.Key);
                        object val = cv.ExecuteScalar();
                        cv.Dispose();
                        // A material missing from PRODUSE or with a null VALOARE is priced at 0.
                        decimal pret = (val == null || val == DBNull.Value) ? 0 : Convert.ToDecimal(val);
                        Exec("INSERT INTO BON_CONSUM_PROD(BON_ID,PROD_ID,CANTITATEA,PRET_ORIG) VALUES(@p0,@p1,@p2,@p3)", bc_id, m.Key, m.Value, pret);
                        vfu.SetStocProdus(m.Key, vfu.GetStocProdus(m.Key, gest) - m.Value, gest, "BC " + bc_nr, "Consum productie " + prod_id, pret, acum, vfu.loggeduserid);
                    }
                }
                string pdf = new ProductiePrinter(vfdbcon, vfu).PrintRaportProductie(prod_id);
                if (pdf != "") Process.Start("RalvoRo.exe", pdf);
                // The form closes only after every step succeeded. On an exception it stays open
                // with its lines.
                Close();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DalnoraProductie:Save " + ex.ToString());
                MessageBox.Show("Eroare la salvarea productiei: " + ex.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
