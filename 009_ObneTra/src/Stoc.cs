using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Stock view: the stock (STOC.PRODSTOC) of each product of the chosen warehouse, with its net
    /// and gross values, filtered by name or code. "Tiparire" hands the grid to StocPrinter.
    /// </summary>
    public partial class Stoc : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        private FbConnection vfdbcon;
        /// <summary>
        /// Ids of the warehouses in combo_gest order: item i of the combo is warehouse gest_ids[i],
        /// so both lists are only ever filled together.
        /// </summary>
        private List<int> gest_ids = new List<int>();

        public Stoc(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");
        }

        private void FillGestiuni()
        {
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                // Warehouses are the GRUP_PRODUSE rows without a parent.
                cmd.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE PARENT=0 ORDER BY DENUMIRE";
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    gest_ids.Add(rd.GetInt32(0));
                    combo_gest.Items.Add(rd.IsDBNull(1) ? "" : rd.GetString(1));
                }
                rd.Close();
                cmd.Dispose();
                // A SET_DEFAUL_GEST id not among the loaded warehouses gives -1, and the first
                // warehouse is chosen instead.
                int def = gest_ids.IndexOf(vfu.SET_DEFAUL_GEST());
                // Setting the index raises SelectedIndexChanged, which loads the stock; with no
                // warehouses nothing is selected and the grid stays empty.
                if (combo_gest.Items.Count > 0) combo_gest.SelectedIndex = def < 0 ? 0 : def;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Stoc:FillGestiuni(): " + ex.ToString());
            }
        }

        /// <summary>
        /// A NULL stock, price or volume reads as 0, so the product still shows, with a zero value.
        /// </summary>
        private static decimal D(FbDataReader rd, int i)
        {
            return rd.IsDBNull(i) ? 0 : Convert.ToDecimal(rd.GetValue(i));
        }

        private void LoadValues()
        {
            if (combo_gest.SelectedIndex < 0) return;
            try
            {
                dataGridView_list.Rows.Clear();
                decimal total_net = 0, total_brut = 0;
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT P.ID,P.NUME,G.DENUMIRE,S.PRODSTOC,P.PRET,P.BRUT,P.VOLUM FROM STOC S JOIN PRODUSE P ON P.ID=S.PROD_ID "
                    + "LEFT JOIN GRUP_PRODUSE G ON G.ID=P.GRUP_PRODUS WHERE S.GESTIUNE_ID=@gest AND (lower(P.NUME) LIKE @search OR lower(P.ID) LIKE @search) ORDER BY P.NUME";
                cmd.Parameters.AddWithValue("@gest", gest_ids[combo_gest.SelectedIndex]);
                // Lower-cased and wrapped in % so the text matches anywhere in the name or the
                // code; an empty box lists every product of the warehouse.
                cmd.Parameters.AddWithValue("@search", "%" + box_search.Text.Trim().ToLower() + "%");
                FbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    decimal cant = D(rd, 3), net = D(rd, 4), brut = D(rd, 5), vol = D(rd, 6);
                    // Each row is rounded before it is summed, so the totals equal the sum of the
                    // shown values: 3 × 1.005 = 3.015 shows and counts as 3.02.
                    decimal val_net = Math.Round(cant * net, 2, MidpointRounding.AwayFromZero);
                    decimal val_brut = Math.Round(cant * brut, 2, MidpointRounding.AwayFromZero);
                    total_net += val_net;
                    total_brut += val_brut;
                    // Columns 4 and 5 stay empty. The last column uses Math.Round's default
                    // half-to-even rounding, not the away-from-zero rounding of the values.
                    dataGridView_list.Rows.Add(rd.GetValue(0).ToString(), rd.IsDBNull(1) ? "" : rd.GetString(1), rd.IsDBNull(2) ? "" : rd.GetString(2),
                        cant, null, null, net, val_net, brut, val_brut, vol, Math.Round(cant * vol, 2));
                }
                rd.Close();
                cmd.Dispose();
                lbl_total.Text = "Total net: " + total_net + "   Total brut: " + total_brut;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Stoc:LoadValues(): " + ex.ToString());
            }
        }

        private void btn_tiparire_Click(object sender, EventArgs e)
        {
            StocPrinter sp = new StocPrinter(vfdbcon, vfu);
            string pdf = sp.PrintStoc(dataGridView_list, false);
            // An empty path means nothing was produced, and nothing is opened.
            if (pdf != "") Process.Start("RalvoRo.exe", pdf);
        }

        private void Stoc_Load(object sender, EventArgs e)
        {
            FillGestiuni();
            box_search.Focus();
        }

        private void combo_gest_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void box_search_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke queries the database again.
            LoadValues();
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
