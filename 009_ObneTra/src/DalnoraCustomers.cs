using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Client/supplier editor over DISTRIBUITORI: the rows matching the filter are listed, the
    /// selected one is shown in the fields below and "Salveaza" writes it back; "Nou" starts a new
    /// row. After a save pre_numefirma holds the saved name, which callers read back.
    /// </summary>
    public partial class DalnoraCustomers : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;
        private int client_id = -1;
        private bool asigurare_noua = false;
        private List<int> judet_ids = new List<int>();

        /// <summary>Shows the guest fields (birth date and place, country, identity paper).</summary>
        public bool ShowhotelFields = false;
        /// <summary>Name given to a new client by FillPresets; after a save, the saved name.</summary>
        public string pre_numefirma = "";

        public DalnoraCustomers(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
            // The country is kept as its two-letter code.
            box_tara.MaxLength = 2;
            FillJudete();
        }

        public void SetFilterText(string text)
        {
            box_search.Text = text;
        }

        /// <summary>A client added now is marked as an insurer.</summary>
        public void SetAsigurare(bool asigurare)
        {
            asigurare_noua = asigurare;
            check_asigurare.Checked = asigurare;
        }

        /// <summary>Starts a new client with the name in pre_numefirma.</summary>
        public void FillPresets()
        {
            ClearFields();
            box_numefirma.Text = pre_numefirma;
        }

        private void FillJudete()
        {
            try
            {
                combo_judet.Items.Clear();
                judet_ids.Clear();
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID,NUMEJUDET FROM JUDETE ORDER BY ID";
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    judet_ids.Add(rd.GetInt32(0));
                    combo_judet.Items.Add(rd.IsDBNull(1) ? "" : rd.GetString(1));
                }
                rd.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DalnoraCustomers:FillJudete(): " + ex.ToString());
            }
        }

        private void LoadValues()
        {
            try
            {
                dataGridView_list.Rows.Clear();
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT FIRST 300 ID,NUMEFIRMA,CUI,LOCALITATE,TEL FROM DISTRIBUITORI WHERE ID>0 AND "
                    + "(lower(NUMEFIRMA) LIKE @search OR lower(CUI) LIKE @search OR lower(CARDID) LIKE @search) ORDER BY NUMEFIRMA";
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
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DalnoraCustomers:LoadValues(): " + ex.ToString());
            }
        }

        private void ClearFields()
        {
            client_id = -1;
            foreach (TextBox b in new TextBox[] { box_numefirma, box_cui, box_regcom, box_localitate, box_strada, box_numar, box_tel, box_email,
                box_iban, box_banca, box_card, box_locnast, box_tara, box_bulser, box_bulnr })
            {
                b.Text = "";
            }
            combo_judet.SelectedIndex = -1;
            check_asigurare.Checked = asigurare_noua;
            dt_datanast.Value = DateTime.Today;
        }

        private static string S(FbDataReader rd, int i)
        {
            return rd.IsDBNull(i) ? "" : rd.GetValue(i).ToString();
        }

        private void LoadClient(int id)
        {
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                // The guest columns are read and written only for the hotel, whose database has
                // LOCNAST and TARA.
                cmd.CommandText = "SELECT NUMEFIRMA,CUI,REGCOM,LOCALITATE,STRADA,NUMAR,TEL,EMAIL,IBAN,BANCA,CARDID,JUDET,ASIGURARE,REPREZENTANT_BULSER,REPREZENTANT_BULNR"
                    + (ShowhotelFields ? ",DATANAST,LOCNAST,TARA" : "") + " FROM DISTRIBUITORI WHERE ID=@id";
                cmd.Parameters.AddWithValue("@id", id);
                FbDataReader rd = cmd.ExecuteReader();
                if (rd.Read())
                {
                    client_id = id;
                    box_numefirma.Text = S(rd, 0); box_cui.Text = S(rd, 1); box_regcom.Text = S(rd, 2);
                    box_localitate.Text = S(rd, 3); box_strada.Text = S(rd, 4); box_numar.Text = S(rd, 5);
                    box_tel.Text = S(rd, 6); box_email.Text = S(rd, 7); box_iban.Text = S(rd, 8);
                    box_banca.Text = S(rd, 9); box_card.Text = S(rd, 10);
                    combo_judet.SelectedIndex = rd.IsDBNull(11) ? -1 : judet_ids.IndexOf(rd.GetInt32(11));
                    check_asigurare.Checked = !rd.IsDBNull(12) && Convert.ToInt32(rd.GetValue(12)) == 1;
                    box_bulser.Text = S(rd, 13); box_bulnr.Text = S(rd, 14);
                    if (ShowhotelFields)
                    {
                        dt_datanast.Value = rd.IsDBNull(15) ? DateTime.Today : rd.GetDateTime(15);
                        box_locnast.Text = S(rd, 16); box_tara.Text = S(rd, 17);
                    }
                }
                rd.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DalnoraCustomers:LoadClient(" + id + "): " + ex.ToString());
            }
        }

        private bool SaveClient()
        {
            string nume = box_numefirma.Text.Trim();
            if (nume.Length == 0)
            {
                MessageBox.Show("Introduceti numele clientului!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                if (client_id < 0)
                {
                    FbCommand cmax = vfdbcon.CreateCommand();
                    cmax.CommandText = "SELECT MAX(ID) FROM DISTRIBUITORI";
                    object mx = cmax.ExecuteScalar();
                    cmax.Dispose();
                    client_id = (mx == null || mx == DBNull.Value) ? 1 : Convert.ToInt32(mx) + 1;
                    cmd.CommandText = "INSERT INTO DISTRIBUITORI(ID,NUMEFIRMA,CUI,REGCOM,LOCALITATE,STRADA,NUMAR,TEL,EMAIL,IBAN,BANCA,CARDID,JUDET,ASIGURARE,REPREZENTANT_BULSER,REPREZENTANT_BULNR,STATUS"
                        + (ShowhotelFields ? ",DATANAST,LOCNAST,TARA" : "") + ") VALUES(@id,@nume,@cui,@regcom,@loc,@strada,@numar,@tel,@email,@iban,@banca,@card,@judet,@asig,@bulser,@bulnr,'OK'"
                        + (ShowhotelFields ? ",@datanast,@locnast,@tara" : "") + ")";
                }
                else
                {
                    cmd.CommandText = "UPDATE DISTRIBUITORI SET NUMEFIRMA=@nume,CUI=@cui,REGCOM=@regcom,LOCALITATE=@loc,STRADA=@strada,NUMAR=@numar,TEL=@tel,EMAIL=@email,"
                        + "IBAN=@iban,BANCA=@banca,CARDID=@card,JUDET=@judet,ASIGURARE=@asig,"
                        + "REPREZENTANT_BULSER=@bulser,REPREZENTANT_BULNR=@bulnr" + (ShowhotelFields ? ",DATANAST=@datanast,LOCNAST=@locnast,TARA=@tara" : "") + " WHERE ID=@id";
                }
                cmd.Parameters.AddWithValue("@id", client_id);
                cmd.Parameters.AddWithValue("@nume", nume);
                cmd.Parameters.AddWithValue("@cui", box_cui.Text.Trim());
                cmd.Parameters.AddWithValue("@regcom", box_regcom.Text.Trim());
                cmd.Parameters.AddWithValue("@loc", box_localitate.Text.Trim());
                cmd.Parameters.AddWithValue("@strada", box_strada.Text.Trim());
                cmd.Parameters.AddWithValue("@numar", box_numar.Text.Trim());
                cmd.Parameters.AddWithValue("@tel", box_tel.Text.Trim());
                cmd.Parameters.AddWithValue("@email", box_email.Text.Trim());
                cmd.Parameters.AddWithValue("@iban", box_iban.Text.Trim());
                cmd.Parameters.AddWithValue("@banca", box_banca.Text.Trim());
                cmd.Parameters.AddWithValue("@card", box_card.Text.Trim());
                cmd.Parameters.AddWithValue("@judet", combo_judet.SelectedIndex < 0 ? 0 : judet_ids[combo_judet.SelectedIndex]);
                cmd.Parameters.AddWithValue("@asig", check_asigurare.Checked ? 1 : 0);
                if (ShowhotelFields)
                {
                    cmd.Parameters.AddWithValue("@datanast", dt_datanast.Value.Date);
                    cmd.Parameters.AddWithValue("@locnast", box_locnast.Text.Trim());
                    cmd.Parameters.AddWithValue("@tara", box_tara.Text.Trim().ToUpper());
                }
                cmd.Parameters.AddWithValue("@bulser", box_bulser.Text.Trim());
                cmd.Parameters.AddWithValue("@bulnr", box_bulnr.Text.Trim());
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                pre_numefirma = nume;
                return true;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DalnoraCustomers:SaveClient(): " + ex.ToString());
                MessageBox.Show("Eroare la salvare: " + ex.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void DalnoraCustomers_Load(object sender, EventArgs e)
        {
            foreach (Control c in new Control[] { label_datanast, dt_datanast, label_locnast, box_locnast, label_tara, box_tara, label_act, box_bulser, box_bulnr })
            {
                c.Visible = ShowhotelFields;
            }
            LoadValues();
            if (client_id < 0 && box_numefirma.Text.Length == 0) ClearFields();
            box_numefirma.Focus();
        }

        /// <summary>Also on a click: Mono's grid raises no SelectionChanged for the row it already highlights.</summary>
        private void dataGridView_list_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView_list.Focused && dataGridView_list.SelectedRows.Count > 0 && dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value != null)
            {
                LoadClient(Convert.ToInt32(dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value));
            }
        }

        private void box_search_TextChanged(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void btn_nou_Click(object sender, EventArgs e)
        {
            ClearFields();
            box_numefirma.Focus();
        }

        private void btn_salveaza_Click(object sender, EventArgs e)
        {
            if (SaveClient())
            {
                box_search.Text = pre_numefirma;
                LoadValues();
            }
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
