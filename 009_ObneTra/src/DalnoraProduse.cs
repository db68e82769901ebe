using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Product list and editor over PRODUSE: the products matching the filter are listed, the
    /// selected one can be renamed, given a barcode, a gross price and a VAT rate ("Salveaza"
    /// stores the net price worked out from them); "Nou" opens NewProduct.
    /// </summary>
    public partial class DalnoraProduse : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;
        /// <summary>
        /// -1 means no product is loaded into the editor, and saving is refused.
        /// </summary>
        private int idm = -1;

        public DalnoraProduse(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
            // Filled before Load so the VAT names exist when ShowSelected picks one.
            FillTva();
        }

        /// <summary>
        /// Setting the text raises TextChanged, which reloads the list. Load reloads it again when
        /// the form is shown.
        /// </summary>
        public void SetFilter(string text)
        {
            box_search.Text = text;
        }

        private void FillTva()
        {
            try
            {
                combo_tva.Items.Clear();
                FbCommand cmd = vfdbcon.CreateCommand();
                // Names are distinct; on save a name is turned back into an id through GetTvaId.
                cmd.CommandText = "SELECT DISTINCT TVA_NAME FROM TVA WHERE STATUS='OK' ORDER BY TVA_NAME";
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    if (!rd.IsDBNull(0)) combo_tva.Items.Add(rd.GetString(0));
                }
                rd.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DalnoraProduse:FillTva(): " + ex.ToString());
            }
        }

        private void LoadValues()
        {
            try
            {
                dataGridView_list.Rows.Clear();
                FbCommand cmd = vfdbcon.CreateCommand();
                // The columns are added by position and must stay in the grid's order: IDM, ID,
                // NUME, PRODIMG (barcode), BRUT, TVA_ID, STOC. At most 300 rows are listed.
                cmd.CommandText = "SELECT FIRST 300 IDM,ID,NUME,PRODIMG,BRUT,TVA_ID,STOC FROM PRODUSE "
                    + "WHERE lower(NUME) LIKE @search OR lower(ID) LIKE @search OR PRODIMG LIKE @search ORDER BY NUME";
                // The input is lowercased to match lower(NUME) and lower(ID), while PRODIMG is
                // compared as stored. An empty filter gives "%%", which lists every row with a
                // non-null value in one of the three columns.
                cmd.Parameters.AddWithValue("@search", "%" + box_search.Text.Trim().ToLower() + "%");
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    object[] row = new object[rd.FieldCount];
                    rd.GetValues(row);
                    dataGridView_list.Rows.Add(row);
                }
                rd.Close();
                cmd.Dispose();
                // Called directly so the editor follows the refilled grid even when
                // SelectionChanged does not fire.
                ShowSelected();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DalnoraProduse:LoadValues(): " + ex.ToString());
            }
        }

        private void ShowSelected()
        {
            // The editor is cleared first so a missing selection or null IDM never leaves an
            // earlier product's idm behind.
            idm = -1;
            box_nume.Text = "";
            box_codbare.Text = "";
            num_brut.Value = 0;
            if (dataGridView_list.SelectedRows.Count == 0) return;
            DataGridViewRow r = dataGridView_list.SelectedRows[0];
            if (r.Cells["IdmColumn"].Value == null || r.Cells["IdmColumn"].Value == DBNull.Value) return;
            idm = Convert.ToInt32(r.Cells["IdmColumn"].Value);
            box_nume.Text = Convert.ToString(r.Cells["NumeColumn"].Value);
            box_codbare.Text = Convert.ToString(r.Cells["CodBareColumn"].Value);
            object brut = r.Cells["BrutColumn"].Value;
            // NumericUpDown throws when given a value outside its 0 to 1,000,000,000 range, such
            // as a negative stored BRUT.
            num_brut.Value = (brut == null || brut == DBNull.Value) ? 0 : Convert.ToDecimal(brut);
            object tva = r.Cells["TvaColumn"].Value;
            combo_tva.SelectedItem = (tva == null || tva == DBNull.Value) ? null : vfu.GetNumeTva(Convert.ToInt32(tva));
        }

        private void btn_salveaza_Click(object sender, EventArgs e)
        {
            if (idm < 0 || box_nume.Text.Trim().Length == 0 || combo_tva.SelectedItem == null)
            {
                MessageBox.Show("Alegeti produsul si completati denumirea si cota TVA!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                int tva_id = vfu.GetTvaId(combo_tva.SelectedItem.ToString());
                decimal brut = num_brut.Value;
                // PRET holds the net price worked out from the gross, and BRUT holds the gross as
                // entered.
                decimal net = vfu.CALC_GetNetValueFromBrut(brut, vfu.GetValueTva(tva_id));
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "UPDATE PRODUSE SET NUME=@nume,PRODIMG=@img,BRUT=@brut,PRET=@pret,TVA_ID=@tva WHERE IDM=@idm";
                cmd.Parameters.AddWithValue("@nume", box_nume.Text.Trim());
                cmd.Parameters.AddWithValue("@img", box_codbare.Text.Trim());
                cmd.Parameters.AddWithValue("@brut", brut);
                cmd.Parameters.AddWithValue("@pret", net);
                cmd.Parameters.AddWithValue("@tva", tva_id);
                cmd.Parameters.AddWithValue("@idm", idm);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                // The reload rebuilds the rows, so the editor shows whatever row ends up selected.
                LoadValues();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DalnoraProduse:Save(): " + ex.ToString());
                MessageBox.Show("Eroare la salvare: " + ex.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_nou_Click(object sender, EventArgs e)
        {
            NewProduct np = new NewProduct(vfdbcon, vfu, true);
            np.nume_produs = box_search.Text.Trim();
            np.ShowDialog();
            np.Dispose();
            LoadValues();
        }

        private void DalnoraProduse_Load(object sender, EventArgs e)
        {
            LoadValues();
            box_search.Focus();
        }

        private void dataGridView_list_SelectionChanged(object sender, EventArgs e)
        {
            ShowSelected();
        }

        private void box_search_TextChanged(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
