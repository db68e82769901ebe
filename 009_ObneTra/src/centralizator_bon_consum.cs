/*
 * Collects a date range, a top-level product group and an employee, builds a document with
 * BonConsumPrinter.PrintCentralizatorBonConsum and opens the returned file with RalvoRo.exe. The
 * constructor fills both dropdowns from the Firebird connection and then sets the default dates.
 * Each of the three buttons turns the two selected names back into ids through VFUtils, calls the
 * printer with different flags and then closes the form. The year of dt1 is copied into the
 * caption of the yearly button.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public partial class centralizator_bon_consum : Form
    {
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;
        public centralizator_bon_consum(FbConnection vfdbcon,VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();

            // Both lists begin with "Oricare" at index 0. If a query throws, the error is only
            // logged and SelectedIndex may stay unset.
            FillGest();
            FillAngajati();
            // The range defaults to midnight on the 1st of the current month through now. For
            // example, on the 17th at 14:30 it runs from the 1st 00:00 to the 17th 14:30.
            dt1.Value = new DateTime(DateTime.Now.Year,DateTime.Now.Month,1);
            dt2.Value=DateTime.Now;

            btn_nir_an.Text = "Centralizator BC pe " + dt1.Value.Year;

        }


        private void FillGest()
        {
            try
            {
                combo_gest.Items.Clear();
                combo_gest.Items.Add("Oricare");

                IDbCommand cmd = vfdbcon.CreateCommand();
                // Only groups with PARENT = 0 are listed, sorted by name. A NULL name appears as
                // "N/A".
                cmd.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE"; 
                IDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    string den_gest = "N/A";
                    if (!(dr.IsDBNull(0)))
                    {
                        den_gest = dr.GetString(0);
                    }

                    combo_gest.Items.Add(den_gest);

                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
                combo_gest.SelectedIndex = 0;

            }
            catch (Exception ex)
            {
                mylog.LogMessage("STOC:FillGest:" + ex.ToString());
            }
        }
        void FillAngajati()
        {
            combo_completat.Items.Clear();
            combo_completat.Items.Add("Oricare");
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                string q = "SELECT ID, NUME FROM ANGAJAT ORDER BY NUME";
                // Only the user "admin" gets every employee. Any other user gets just the row
                // matching their own id, so the list holds "Oricare" plus at most one name.
                if (vfu.loggedusername != "admin")
                {
                    q = "SELECT ID, NUME FROM ANGAJAT WHERE ID=@id";
                    IDbDataParameter p = cmd.CreateParameter();
                    p.ParameterName = "@id";
                    p.Value = vfu.loggeduserid;
                    cmd.Parameters.Add(p);
                }
                cmd.CommandText = q;
                IDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Only the name is stored. The handlers map it back to an id with
                    // GetIdAngajat.
                    string fullname = dr.GetString(1);
                    combo_completat.Items.Add(fullname);
                }
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
                combo_completat.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("cent BC::FillAngajati" + ex.ToString());
            }
        }

        private void btn_rap_Click(object sender, EventArgs e)
        {
            BonConsumPrinter bcp = new BonConsumPrinter(vfdbcon, vfu);


            string gestiune_b = combo_gest.SelectedItem.ToString();
            // The selected group text, including "Oricare", is resolved to a category id by
            // GetIdCategorie.
            int idc = vfu.GetIdCategorie(gestiune_b, true);


            int id_angajat = vfu.GetIdAngajat(combo_completat.SelectedItem.ToString());

            // The fifth argument false asks for the short form. The detailed button passes true
            // here.
            string docfile = bcp.PrintCentralizatorBonConsum(dt1.Value,dt2.Value,idc,id_angajat,false);

            // An empty path means there is no file to open. The form closes in both cases.
            if (docfile != "")
            {
                System.Diagnostics.Process.Start("RalvoRo.exe", docfile);
            }

           

            this.Close();
        }

        private void btn_go_detailat_Click(object sender, EventArgs e)
        {
            BonConsumPrinter bcp = new BonConsumPrinter(vfdbcon, vfu);


            string gestiune_b = combo_gest.SelectedItem.ToString();
            int idc = vfu.GetIdCategorie(gestiune_b, true);

            int id_angajat = vfu.GetIdAngajat(combo_completat.SelectedItem.ToString());

            string docfile = bcp.PrintCentralizatorBonConsum(dt1.Value, dt2.Value, idc,id_angajat,true);

            if (docfile != "")
            {
                System.Diagnostics.Process.Start("RalvoRo.exe", docfile);
            }

            

            this.Close();
        }

        private void btn_nir_an_Click(object sender, EventArgs e)
        {
            BonConsumPrinter bcp = new BonConsumPrinter(vfdbcon, vfu);


            string gestiune_b = combo_gest.SelectedItem.ToString();
            int idc = vfu.GetIdCategorie(gestiune_b, true);

            int id_angajat = vfu.GetIdAngajat(combo_completat.SelectedItem.ToString());

            // The filters are the same as for the other buttons, with an extra sixth argument true
            // that selects the yearly variant named in this button's caption.
            string docfile = bcp.PrintCentralizatorBonConsum(dt1.Value, dt2.Value, idc,id_angajat,false,true);

            if (docfile != "")
            {
                System.Diagnostics.Process.Start("RalvoRo.exe", docfile);
            }



            this.Close();
        }

        private void dt1_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the caption's year matched to the start date. Picking a start date in another
            // year updates the text right away.
            btn_nir_an.Text = "Centralizator BC pe " + dt1.Value.Year;
        }
    }
}
