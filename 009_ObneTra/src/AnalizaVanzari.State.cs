using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public partial class AnalizaVanzari : System.Windows.Forms.Form
    {
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private vflog mylog;
        /// <summary>Day shown on the daily receipts tab.</summary>
        private DateTime dataCur = DateTime.Now;
        /// <summary>Resume point of the web sales sync.</summary>
        private DateTime LastEntry = DateTime.Now;
        private string ApiCode = "";
        private bool demodata = false;
        private bool refreshing = false;
        private bool stop = false;
        private bool working = false;
        private int colorIdx = 1;
        private int default_tva_id = 0;
        private int default_um_id = 0;
        private static readonly Color[] Palette = { Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.Firebrick, Color.MediumPurple, Color.Goldenrod, Color.Teal, Color.SlateGray, Color.OliveDrab, Color.IndianRed };

        public AnalizaVanzari(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            working = true;
            default_tva_id = vfu.SET_DEFAUL_TVA();
            default_um_id = vfu.GetIdUMBuc();
            int an = DateTime.Now.Year;
            foreach (ComboBox c in new ComboBox[] { combo_fact_an, combo_fact_anc, combo_clienti_an, combo_clienti_anc, combo_anbf, combo_anbfc, combo_topprod_an })
            {
                // Ten years, newest first, so index 0 is the current year.
                for (int y = an; y > an - 10; y--) c.Items.Add(y.ToString());
                c.SelectedIndex = 0;
            }
            // Items run from the current year downward, so index 1 sets the comparison combos to
            // the previous year.
            combo_fact_anc.SelectedIndex = combo_clienti_anc.SelectedIndex = combo_anbfc.SelectedIndex = 1;
            combo_posnr_bf.Items.Add("Toate");
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT=0 ORDER BY DENUMIRE";
                FbDataReader r = cmd.ExecuteReader();
                while (r.Read()) if (!r.IsDBNull(0)) combo_posnr_bf.Items.Add(r.GetString(0));
                r.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("AnalizaVanzari::ctor" + ex.ToString());
            }
            // "Toate" sits at index 0 even when the group query fails, so this selection never
            // goes out of range.
            combo_posnr_bf.SelectedIndex = 0;
            working = false;
            InitSync();
            timerload.Start();
        }

        /// <summary>
        /// Next colour of the chart palette (colorIdx counts from 1).
        /// </summary>
        private Color PaletteColor()
        {
            // A value below 1 would give a negative index, since % keeps the sign, and the array
            // access would throw.
            if (colorIdx < 1) colorIdx = 1;
            // The post-increment makes colorIdx 1 pick Palette[0], and the modulo wraps around the
            // ten colours, so the 11th call returns Palette[0] again.
            return Palette[(colorIdx++ - 1) % Palette.Length];
        }

        /// <summary>
        /// Top 25 products of the chosen year by sales value, from fiscal receipts and invoices
        /// (cancelled ones left out): grid and bar chart.
        /// </summary>
        private void GoTopProduse()
        {
            try
            {
                int an = int.Parse(combo_topprod_an.SelectedItem.ToString());
                // Half-open range: times late on 31 December are included, and 1 January of the
                // next year is not.
                DateTime dela = new DateTime(an, 1, 1), pinala = new DateTime(an + 1, 1, 1);
                Dictionary<string, decimal[]> tot = new Dictionary<string, decimal[]>();
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT P.PRODID, SUM(P.CANT), SUM(P.CANT*P.VALOARE_CU_TVA) FROM BON_FISCAL_PROD P JOIN BON_FISCAL B ON B.ID=P.BON_ID WHERE B.DATA_ADD>=@dela AND B.DATA_ADD<@pinala AND P.PRODID!='SEPARATOR' GROUP BY P.PRODID";
                cmd.Parameters.AddWithValue("@dela", dela);
                cmd.Parameters.AddWithValue("@pinala", pinala);
                AddTop(cmd, tot);
                // The same command is reused and keeps the @dela and @pinala parameters already
                // added.
                cmd.CommandText = "SELECT P.PROD_ID, SUM(P.CANTITATEA), SUM(P.CANTITATEA*P.BRUT) FROM FACTURI_PROD P JOIN FACTURI F ON F.ID=P.FACT_ID WHERE F.DATA_EMITERII>=@dela AND F.DATA_EMITERII<@pinala AND F.ACHITAT!='ANULAT' GROUP BY P.PROD_ID";
                AddTop(cmd, tot);
                cmd.Dispose();
                dataGridView_topprod.Rows.Clear();
                chart_topprod.Series["produse"].Points.Clear();
                // Restarting at 1 makes each refresh colour the bars in the same order.
                colorIdx = 1;
                foreach (KeyValuePair<string, decimal[]> p in tot.OrderByDescending(x => x.Value[1]).Take(25))
                {
                    string nume = vfu.GetNumeProdus(p.Key);
                    // AwayFromZero turns 12.345 into 12.35, where the default midpoint rounding
                    // would give 12.34.
                    decimal val = Math.Round(p.Value[1], 2, MidpointRounding.AwayFromZero);
                    dataGridView_topprod.Rows.Add(p.Key, nume, Math.Round(p.Value[0], 3), val);
                    int i = chart_topprod.Series["produse"].Points.AddXY(nume, val);
                    chart_topprod.Series["produse"].Points[i].Color = PaletteColor();
                }
                chart_topprod.Invalidate();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("AnalizaVanzari::GoTopProduse" + ex.ToString());
            }
        }

        private static void AddTop(FbCommand cmd, Dictionary<string, decimal[]> tot)
        {
            FbDataReader r = cmd.ExecuteReader();
            while (r.Read())
            {
                // Rows without a product id are skipped rather than keyed.
                if (r.IsDBNull(0)) continue;
                string id = r.GetString(0);
                // Slot 0 holds the quantity and slot 1 the value, and a product found in both
                // sources is summed across them.
                if (!tot.ContainsKey(id)) tot[id] = new decimal[2];
                tot[id][0] += r.IsDBNull(1) ? 0 : r.GetDecimal(1);
                tot[id][1] += r.IsDBNull(2) ? 0 : r.GetDecimal(2);
            }
            r.Close();
        }
    }
}
