using System;
using System.Text;

using System.Data;
using System.Drawing;

using FirebirdSql.Data.FirebirdClient;

using System.Windows.Forms;

using ObneTra;
using DormeTro;
using static DormeTro.Casa;
using System.Diagnostics;

namespace AlmeRen
{
    partial class FFMasaDetail
    {
        private void box_cant2add_Enter(object sender, EventArgs e)
        {
            AutoSignOut = false;
            Bar.VirtualKeyboard tastatura = new Bar.VirtualKeyboard(false, "Cantitatea");
            tastatura.ShowDialog();
            if (tastatura.nr2ret > 0)
            {
                decimal i = tastatura.nr2ret;
                box_cant2add.Text = i.ToString();
            }
            else box_cant2add.Text = "1";

            tastatura.Dispose();
            box_filter.Focus();
            ResetExitTimer();
            AutoSignOut = true;
        }

        private static void AddDbParam(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value ?? string.Empty;
            cmd.Parameters.Add(param);
        }

        private int SaveBon()
        {
            bon_id = -1;
            try
            {
                int nr_randuri = this.dataGridView_facturate.Rows.Count;
                if (nr_randuri < 1)
                {
                    MessageBox.Show("Nu aveti nici un produs pe acest bon!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }

                DateTime lastbon = vfuvf.GetLastBf();
                if (lastbon.AddMinutes(-10) > DateTime.Now)
                {
                    MessageBox.Show("Verificati data calculatorului! Exista diferente de peste 10 minute intre punctele de lucru!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mylog.LogMessage("FFood:: Data BF ERROR!!! DataCalc: "+DateTime.Now);
                    return -1;
                }

                string nota = "";
                if (lbl_cui.Visible) nota = lbl_cui.Text;

                if (selected_client_discount != 0)
                {
                    nota += "DISC: " + selected_client_discount;
                }

                if (SelforderId > 0)
                {
                    nota = nota + "#Comanda: "+ Selforderbarcode + "";
                }
                else if (NrComandaPeBf)
                {
                    nota = nota + "# NR.Comanda: ";
                    if (vfuvf.numerotareZilnicaComenzi) nota = nota + todayId;
                    else nota = nota + comanda_id;
                }

                string sql = "INSERT INTO BON_FISCAL(NR, ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CAMERA,CASH,CARD,CEC,TICHET,PROTOCOL,POSNR,CLIENT_ID,NOTASUBS,PUNCTE,REST,TIPCARD,PAYINFO) VALUES ('',"
                    + (vfu.loggeduserid) + ",'" + DateTime.Now.ToString(vfu.dbextradateformat) + "',"
                    + lbl_total_fara_tva.Text + "," + lbl_tva_val.Text + "," + total_plata + ","
                            + masa_id + ",'CLOSED',-1," + plata_numerar + "," + plata_card + "," + plata_cec + "," + plata_tichet + "," + plata_protocol + "," + posnr + "," + client_id + ",@NOTA," + plata_puncte + "," + rest +","+ tipcard_id + ",@PAYINFO) RETURNING ID";

                IDbCommand dbcmd;
                dbcmd = vfdbcon.CreateCommand();
                dbcmd.CommandText = sql;
                AddDbParam(dbcmd, "@NOTA", nota);
                AddDbParam(dbcmd, "@PAYINFO", payinfo);
                bon_id = (int)dbcmd.ExecuteScalar();
                dbcmd.Dispose();
                //
                // BON
                //
                for (int i = 0; i < nr_randuri; i++)
                {
                    if (this.dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value != null)
                    {
                        string prodname = "";
                        try { prodname = dataGridView_facturate.Rows[i].Cells["F_NumeColumn"].Value.ToString(); }
                        catch (Exception) { prodname = ""; }
                        if (prodname.Length > 0)
                        {
                            // 20.10.2019 Pentru ca daca productia folosea un nume de produs mai lung de 100 de caractere se oprea bonu la primirea erorii
                            if (prodname.Length > 100)
                            {
                                prodname = prodname.Substring(0, 100);
                            }

                            string prod_id = dataGridView_facturate.Rows[i].Cells["F_IdColumn"].Value.ToString();
                            int tvacat = vfu.GetTvaCatProdus(prod_id);

                            double vc = 0;
                            try { vc = double.Parse(this.dataGridView_facturate.Rows[i].Cells["F_CantColumn"].Value.ToString()); }
                            catch (Exception) { vc = 0; }
                            vc = Math.Round(vc, 3);

                            decimal vv;
                            vv = 0;
                            try { vv = decimal.Parse(this.dataGridView_facturate.Rows[i].Cells["F_BrutColumn"].Value.ToString()); }
                            catch (Exception) { vv = 0; }

                            decimal vv2;
                            vv2 = 0;
                            try { vv2 = decimal.Parse(this.dataGridView_facturate.Rows[i].Cells["F_BrutFaraDiscountColumn"].Value.ToString()); }
                            catch (Exception) { vv2 = 0; }

                            decimal discount;
                            discount = 0;
                            try { discount = decimal.Parse(this.dataGridView_facturate.Rows[i].Cells["F_DiscountSutColumn"].Value.ToString()); }
                            catch (Exception) { discount = 0; }

                            discount = Math.Round(discount, 2, MidpointRounding.AwayFromZero);
                            decimal disc_val = vv2 - vv;
                            sql = "INSERT INTO BON_FISCAL_PROD(BON_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DISCOUNT,VALOARE_FARA_DISCOUNT,VALOARE_DISCOUNT) VALUES (" + bon_id + ","
                                                      + "@PRODID,"
                                                      + "@PRODUS," + vc + "," + tvacat + ",0,0," + vv + "," + discount + "," + vv2 + "," + disc_val + ")";
                            dbcmd = vfdbcon.CreateCommand();
                            dbcmd.CommandText = sql;
                            AddDbParam(dbcmd, "@PRODID", prod_id);
                            AddDbParam(dbcmd, "@PRODUS", prodname);
                            dbcmd.ExecuteNonQuery();
                            dbcmd.Dispose();
                            // Scad cantitatile platite
                            bool deja_achitat = false;
                            dbcmd = vfdbcon.CreateCommand();
                            sql = "SELECT ID, DATA_ADD FROM COMENZI WHERE MASA='" + masa_id + "' AND STATUS='OPEN' ORDER BY DATA_ADD";
                            dbcmd.CommandText = sql;
                            IDataReader dbreader = dbcmd.ExecuteReader();
                            while (dbreader.Read())
                            {

                                int comid = -1;
                                if (!dbreader.IsDBNull(0)) comid = dbreader.GetInt32(0);

                                // Vad cat din fiecare produs am pe comenzi
                                IDbCommand dbcmd2 = vfdbcon.CreateCommand();

                                sql = "SELECT ID,CANT,CANT_ACHITAT,PRODUS FROM COMENZI_PROD WHERE COMANDA_ID='" + comid + "' AND PRODID=@PRODID";
                                dbcmd2.CommandText = sql;
                                AddDbParam(dbcmd2, "@PRODID", prod_id);
                                IDataReader dbreader2 = dbcmd2.ExecuteReader();
                                while (dbreader2.Read())
                                {
                                    if (!deja_achitat)
                                    {
                                        int sq_id = -1;
                                        if (!dbreader2.IsDBNull(0)) sq_id = dbreader2.GetInt32(0);

                                        double sq_cant = 0;
                                        if (!dbreader2.IsDBNull(1)) sq_cant = dbreader2.GetDouble(1);

                                        double sq_cant_achitat = 0;
                                        if (!dbreader2.IsDBNull(2)) sq_cant_achitat = dbreader2.GetDouble(2);

                                        string sq_userlogat = "";
                                        if (!dbreader2.IsDBNull(3)) sq_userlogat = dbreader2.GetString(3);

                                        sq_cant = Math.Round(sq_cant, 2);
                                        sq_cant_achitat = Math.Round(sq_cant_achitat, 2);

                                        IDbCommand dbcmd3 = vfdbcon.CreateCommand();
                                        double ca = sq_cant_achitat + vc; // o cantitate achitata va fi cea deja platita sia ceac e este de platit la ora asta
                                        dbcmd3.CommandText = "UPDATE COMENZI_PROD SET CANT_ACHITAT='" + ca + "' WHERE ID =" + sq_id;
                                        dbcmd3.ExecuteNonQuery();
                                        dbcmd3.Dispose();

                                        deja_achitat = true;
                                    }
                                }
                                dbreader2.Close();
                                dbreader2.Dispose();
                                dbcmd2.Dispose();
                            }
                            dbreader.Close();
                            dbreader.Dispose();
                            dbcmd.Dispose();
                        }
                    }
                }

                if (SelforderId > 0)
                {
                    dbcmd = vfdbcon.CreateCommand();
                    dbcmd.CommandText = "UPDATE SELFORDER SET BFID=" + bon_id + ",STATUS='CLOSED' WHERE ID=" + SelforderId;
                    dbcmd.ExecuteNonQuery();
                    dbcmd.Dispose();
                }

                vfuvf.SetLastBf(DateTime.Now);
                return bon_id;
            }
            catch (Exception edp)
            {
                mylog.LogMessage("TotalMasa::save" + edp.ToString());
                return -1;
            }
        }
        private string SetClientBonus()
        {
            string setclientbonusmsg = "";
            try
            {
                if (client_id > 0 && bonus_procent > 0 && total_plata >= bonus_minim)
                {
                    decimal puncte_primite = (total_plata * bonus_procent / 100);
                    puncte_primite = Math.Round(puncte_primite, 2, MidpointRounding.AwayFromZero);

                    IDbCommand dbcmd;
                    dbcmd = vfdbcon.CreateCommand();
                    dbcmd.CommandText = "SELECT max(ID) FROM FIDELIZARE";
                    IDataReader dbreader;
                    dbreader = dbcmd.ExecuteReader(CommandBehavior.SingleRow);
                    int last_id = 0;
                    if (dbreader.Read() && !dbreader.IsDBNull(0))
                    {
                        last_id = dbreader.GetInt32(0);
                    }
                    int today2_id = last_id + 1;

                    dbreader.Close();
                    dbreader.Dispose();
                    dbcmd.Dispose();

                    decimal puncte_total = vfuvf.GetPuncteCard(selected_client_card) + puncte_primite;

                    dbcmd = vfdbcon.CreateCommand();
                    dbcmd.CommandText = "INSERT INTO FIDELIZARE(ID, CARDID, SHOPID, PLUCRUID,DEPID,DEPNUME, CLIENTID, CLIENTNUME, PUNCTEPRIMITE, PUNCTETOTAL, NRBON, VALOARE_BON, ANGAJAT_ID, ANGAJATNUME, DATA_ADD, NOTA) VALUES (" +
                        today2_id + "," +
                        "@CARDID," +
                        "@SHOPID,'" +
                        "POS." + vfu.posnr + "'," +
                        "0" + ",'" +
                        "" + "'," +
                        "" + client_id + "," +
                        "@CLIENTNUME," +
                        puncte_primite + "," +
                        puncte_total + ",'" +
                        bon_id + "'," +
                        total_plata + "," +
                        (vfu.loggeduserid) + ",@ANGAJATNUME,'" +
                        DateTime.Now.ToString(vfu.dbextradateformat) + "','" +
                        "FastFood - Vanzare')";
                    AddDbParam(dbcmd, "@CARDID", selected_client_card);
                    AddDbParam(dbcmd, "@SHOPID", vfu.NumeFirma);
                    AddDbParam(dbcmd, "@CLIENTNUME", selected_client_name);
                    AddDbParam(dbcmd, "@ANGAJATNUME", vfu.loggedusername);
                    dbcmd.ExecuteNonQuery();
                    dbcmd.Dispose();

                    setclientbonusmsg = "Puncte primite: " + puncte_primite + " Total: " + puncte_total;
                }
            }
            catch (Exception ss)
            {
                mylog.LogMessage("FF::SetClientBonus" + ss.ToString());
            }
            return setclientbonusmsg;
        }
        private void FFMasaDetail_Resize(object sender, EventArgs e)
        {
            this.BuildCategorii();
            this.LoadMofturi();

        }
        private void DeleteBon(int bon_id)
        {
            try
            {
                FbCommand dbcmd = this.vfdbcon.CreateCommand();
                dbcmd.CommandText = "DELETE FROM BON_FISCAL WHERE ID='" + bon_id + "'";
                dbcmd.ExecuteNonQuery();
                dbcmd.CommandText = "DELETE FROM BON_FISCAL_PROD WHERE BON_ID='" + bon_id + "'";
                dbcmd.ExecuteNonQuery();
                dbcmd.Dispose();
            }
            catch (Exception ssq)
            {
                mylog.LogMessage("Casa::DeleteBon" + ssq.ToString());
            }
        }
        private void picture_zalvaren_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        private void dataGridView_facturate_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            CalculPretTotal();
        }

        private void FFMasaDetail_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool user_has_rights = true;
            if (retur_doar_de_admin)
            {
                DormeTro.AdminCard admincard = new DormeTro.AdminCard(vfdbcon, vfuvf);
                admincard.ShowDialog();
                user_has_rights = admincard.admin_logged;
                admincard.Dispose();
            }

            if (!user_has_rights)
            {
                MessageBox.Show("Drepturi insuficiente pentru aceasta operatiune!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
            else
            {
                vfu.loggeduserid = -1;
                vfuvf.loggeduserid = -1;
                AutoSignOut = false;
                ClosePort();

                if (model_display != "")
                {
                    SendToAuxDisplay("CASA INCHISA","","INCHIS");
                }
                CloseDisplayPort();

                ClosesertarPort();

                if (vfuvf.BF_casa_model == vfuvf.CASA_N1 || vfuvf.BF_casa_model == vfuvf.CASA_N1FP || vfuvf.BF_casa_model == vfuvf.CASA_N14)
                {
                    ObneTra.BFPrinterN bfn = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
                    bfn.PrintInchidereZi();
                }

                if (vfuvf.BF_casa_model == vfuvf.CASA_N10 || vfuvf.BF_casa_model == vfuvf.CASA_N10FP)
                {
                    fpr_custom bf10 = new fpr_custom(vfuvf);
                    bf10.CloseConnection();
                }

                if (vfuvf.BF_casa_model == vfuvf.CASA_N6 || vfuvf.BF_casa_model == vfuvf.CASA_N7 || vfuvf.BF_casa_model == vfuvf.CASA_N8
                   || vfuvf.BF_casa_model == vfuvf.CASA_N13 || vfuvf.BF_casa_model == vfuvf.CASA_N14)
                {
                    fpr_activa bf_activa = new fpr_activa(vfuvf);
                    bf_activa.CloseConnection();
                }

                if (mpos != null)
                    mpos.Dispose();


                if (butoane.model_buton == vfuvf.BUTON_2)
                {
                    butoane.CloseButonPort();
                }

                if (this.email_send_every_min > 0)
                {
                    ObneTra.EmailSender es = new ObneTra.EmailSender(vfdbcon, vfuvf);
                    es.SendSellData();
                }

                timer_selfOrder.Stop();
            }
        }

        private bool GoPlataBy()
        {
            FfPlata fplata = new FfPlata(vfdbcon, vfuvf);
            fplata.plata_numerar = plata_numerar;
            fplata.plata_card = plata_card;
            fplata.plata_tichet = 0;
            fplata.tichet_activ = false;
            if (plata_tichet == total_plata) fplata.tichet_activ = true;
            fplata.plata_cec = plata_cec;
            fplata.total_plata = total_plata;
            fplata.rest = 0;
            fplata.MultiPayCard = MultiPayCard;
            fplata.MultiPayCec = MultiPayCec;
            fplata.afisarerestpebon = afisarerestpebon;
            fplata.ShowDialog();

            plata_numerar = fplata.plata_numerar;
            plata_card = fplata.plata_card;
            tipcard_id = fplata.tipcard_id;
            payinfo = fplata.payinfo;
            plata_tichet = fplata.plata_tichet;
            plata_cec = fplata.plata_cec;
            rest = fplata.rest;
            bool return_ok = fplata.return_ok;
            fplata.Dispose();

            plata_numerar = plata_numerar - rest;
            return return_ok;
        }
       
        private void TiparireNotaPlata(int comanda_id)
        {
            TiparireNotaPlata("", comanda_id);
        }
        private void TiparireNotaPlata(string foottext, int comanda_id)
        {
            try
            {
                if (!vfu.np_dezactivat && SelforderId <= 0)
                {
                    Bar.NotaPlataPrinter tnp = new Bar.NotaPlataPrinter(vfdbcon, vfuvf);
                    tnp.todayId = todayId;
                    tnp.PrintDocument(this.dataGridView_facturate, 0, "", foottext, comanda_id);
                }
            }
            catch (Exception ee)
            {
                mylog.LogMessage("BAR: TotalMasa::TiparireNotaPlata" + ee.ToString());
            }
        }
        private void TiparireNotaSiBf()
        {
            TiparireNotaSiBf("");
        }
        private void TiparireNotaSiBf(string FootText)
        {
            try
            {
                int my_comanda_id = TrimiteComandaClick();

                if (vfu.RegisteredVersion && vfuvf.ThisVersionCan_Sell)
                {
                    int bon_id = SaveBon();
                    if (bon_id < 0) return;

                    string mclbon = SetClientBonus();
                    if (FootText.Length > 0)
                    {
                        FootText = FootText + "\n" + mclbon;
                    }

                    TiparireNotaPlata(FootText, my_comanda_id);

                    bool tipareste = true;
                    if (total_plata == plata_cec && tiparireViramentPeBf == false)
                    {
                        tipareste = false;
                    }

                    if (plata_puncte > 0)
                    {
                        tipareste = tiparirePunctePeBf;
                    }

                    // IMPRIMAM BONUL FISCAL!
                    if (tipareste)
                    {
                        ObneTra.BFPrinterN bfn = new ObneTra.BFPrinterN(vfdbcon, vfuvf);

                        string msg = bfn.PrintBonFiscal(bon_id);
                        while (msg != "OK" && vfuvf.CasaModelNou && System.Windows.Forms.MessageBox.Show("Eroare tiparire bof fiscal " + bon_id + ". Doriti retrimiterea bonului catre casa?\n\n" + msg, "Eroare BF!", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            msg = bfn.PrintBonFiscal(bon_id);
                        }
                    }


                    #region CASE NOI, TIPARIRE AFISAJ, DESCHIDERE SERTAR, TIPARIRE BON RETUR
                    // Case noi, se face totalul pe casa si se inchide bft
                    string total_txt = "Total: " + vfuvf.DoubleToString(total_plata, false) + vfu.ExchangeId;
                    string msgdisp1 = "";
                    string msgdisp2 = "";
                    if (rest > 0) msgdisp1 = "Rest: " + vfuvf.DoubleToString(rest, false) + vfu.ExchangeId;
                    else msgdisp1 = "Va multumim!";

                    if (vfuvf.BF_casa_model == vfuvf.CASA_N1FP || vfuvf.BF_casa_model == vfuvf.CASA_N14 || this.model_display != ""
                       || vfuvf.BF_casa_model == vfuvf.CASA_N10FP || vfuvf.BF_casa_model == vfuvf.CASA_N16FP)
                    {
                        string msgafisaj = msgdisp1;
                        if (msgdisp2.Length > 0) msgafisaj += vfu.AddSpaces(msgdisp2, 20 - msgdisp1.Length);

                        if (vfuvf.BF_casa_model == vfuvf.CASA_N1FP || vfuvf.BF_casa_model == vfuvf.CASA_N14 ||
                            vfuvf.BF_casa_model == vfuvf.CASA_N10FP || vfuvf.BF_casa_model == vfuvf.CASA_N16FP)
                        {
                            BFPrinterN bfn = new BFPrinterN(vfdbcon, vfuvf);
                            bfn.ShowTextOnDisplay(total_txt, msgafisaj);
                        }
                        if (model_display != "")
                        {
                            SendToAuxDisplay(total_txt, msgafisaj, "", "HELLO");
                        }
                    }

                    if (this.vfuvf.BonRetur(bon_id))
                    {
                        BF_ReturnPrinter rbf = new BF_ReturnPrinter(vfdbcon, vfuvf);
                        string filename = rbf.PrintBFList(bon_id);
                        if (filename != "")
                        {
                            System.Diagnostics.Process.Start("RalvoRo.exe", filename);
                        }
                    }
                    #endregion
                    if (this.model_sertar != "")
                    {
                        this.DeschideSertar();
                    }

                    this.ResetFields();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Tiparirea bonului fiscal este permis doar in versiunea inregistrata!", "DEMO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (vfuvf.BF_casa_model == vfuvf.CASA_N1FP || vfuvf.BF_casa_model == vfuvf.CASA_N14 ||
                    this.vfuvf.BF_casa_model == this.vfuvf.CASA_N10FP || this.vfuvf.BF_casa_model == this.vfuvf.CASA_N16FP)
                {
                    BFPrinterN bfn = new BFPrinterN(vfdbcon, vfuvf);
                    bfn.ShowTextOnDisplay("Bine ati venit", "Urmatorul client...");
                }
                if (model_display != "")
                {
                    SendToAuxDisplay("Bine ati venit", "Urmatorul client", "HELLO");
                }
            }
            catch (Exception ee)
            {
                mylog.LogMessage("totalmnasa::btn_tiparire_bf_Click" + ee.ToString());
            }
        }

        private void btn_sterge_rand_Click(object sender, EventArgs e)
        {
            AutoSignOut = false;

            if (dataGridView_facturate.CurrentRow != null)
            {
                int rand = dataGridView_facturate.CurrentRow.Index;
                if (rand > -1)
                {
                    bool user_has_rights = true;
                    if (this.retur_doar_de_admin == true)
                    {
                        DormeTro.AdminCard admincard = new DormeTro.AdminCard(this.vfdbcon, this.vfuvf);
                        admincard.ShowDialog();
                        user_has_rights = admincard.admin_logged;
                        admincard.Dispose();
                    }

                    if (user_has_rights == false)
                    {
                        MessageBox.Show("Drepturi insuficiente pentru aceasta operatiune!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    string pid = dataGridView_facturate.Rows[rand].Cells["F_IdColumn"].Value.ToString();
                    string pname = dataGridView_facturate.Rows[rand].Cells["F_NumeColumn"].Value.ToString();
                    decimal pcant;
                    pcant = 0;
                    decimal.TryParse(dataGridView_facturate.Rows[rand].Cells["F_CantColumn"].Value.ToString(), out pcant);

                    decimal pbrut;
                    pbrut = 0;
                    decimal.TryParse(dataGridView_facturate.Rows[rand].Cells["F_BrutColumn"].Value.ToString(), out pbrut);


                    dataGridView_facturate.Rows.RemoveAt(rand);
                    CalculPretTotal();

                    if (this.model_display == this.vfuvf.DISPLAY_Y || this.model_display == this.vfuvf.DISPLAY_A)
                    {
                        this.SendToAuxDisplay(pname.Trim(), "-" + vfuvf.DoubleToString(pcant, true) + "," + vfuvf.DoubleToString(pbrut, false) + "," + pid, vfuvf.DoubleToString(this.total_plata, false), "PRODLINE");
                    }
                }
            }
            // Dam mesaj pe display.
            if (this.vfuvf.BF_casa_model == this.vfuvf.CASA_N1FP || this.vfuvf.BF_casa_model == this.vfuvf.CASA_N14 || this.model_display != ""
                || this.vfuvf.BF_casa_model == this.vfuvf.CASA_N10FP || this.vfuvf.BF_casa_model == this.vfuvf.CASA_N16FP)
            {
                string msgdisp1 = "Anulare articol";
                string msgdisp2 = "";

                string msgdisp3 = "T:" + vfuvf.DoubleToString(this.total_plata, false);
                msgdisp2 = vfu.AddSpaces(msgdisp3, 20);

                if (this.vfuvf.BF_casa_model == this.vfuvf.CASA_N1FP || this.vfuvf.BF_casa_model == this.vfuvf.CASA_N14 ||
                    this.vfuvf.BF_casa_model == this.vfuvf.CASA_N10FP || this.vfuvf.BF_casa_model == this.vfuvf.CASA_N16FP)
                {
                    BFPrinterN bfn = new BFPrinterN(this.vfdbcon, this.vfuvf);
                    bfn.ShowTextOnDisplay(msgdisp1, msgdisp2);
                }
                if (model_display != "" && model_display != vfuvf.DISPLAY_Y)
                {
                    SendToAuxDisplay(msgdisp1, msgdisp2, "");
                }
            }

            this.ResetExitTimer();
            AutoSignOut = true;
            box_filter.Focus();
        }

        private void btn_anulare_bon_Click(object sender, EventArgs e)
        {
            bool user_has_rights = true;
            if (this.retur_doar_de_admin == true)
            {
                DormeTro.AdminCard admincard = new DormeTro.AdminCard(this.vfdbcon, this.vfuvf);
                admincard.ShowDialog();
                user_has_rights = admincard.admin_logged;
                admincard.Dispose();
            }

            if (user_has_rights)
            {
                if (this.model_display != "")
                {
                    this.SendToAuxDisplay("Bine ati venit!", "", "", "HELLO");
                }
                this.ResetFields();
                box_filter.Focus();
            }
            else
            {
                MessageBox.Show("Drepturi insuficiente pentru aceasta operatiune!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_inchide_numerar_Click(object sender, EventArgs e)
        {
            plata_numerar = total_plata;
            plata_card = 0;
            plata_tichet = 0;
            plata_cec = 0;

            AutoSignOut = false;

            if (dataGridView_facturate.Rows.Count < 1)
            {
                MessageBox.Show("Nu aveti nici un produs pe aceasta comanda!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (afisarerestpebon)
                {
                    if (GoPlataBy())
                    {
                        TiparireNotaSiBf();
                    }
                }
                else
                {
                    TiparireNotaSiBf();
                }
            }


            ResetExitTimer();
            AutoSignOut = true;
            box_filter.Focus();
        }

        private void btn_inchide_card_Click(object sender, EventArgs e)
        {
            plata_numerar = 0;
            plata_card = total_plata;
            plata_tichet = 0;
            plata_cec = 0;

            AutoSignOut = false;

            if (dataGridView_facturate.Rows.Count < 1)
            {
                MessageBox.Show("Nu aveti nici un produs pe aceasta comanda!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Tiparim bon fiscal doar dupa ce este scris pe card
                bool go = GoPlataBy();

                if (go)
                {
                    // Tiparire bon fiscal cu posul banc additional
                    if (terminal_model == vfuvf.TERMINAL_1)
                    {

                        byte port = byte.Parse(terminal_port.Substring(3));

                        ecr_handle ecr_h = new ecr_handle();
                        Int32 ret = ECR_SetPOSType(ref ecr_h, 1);
                        if (ret != 0) return;
                        // set serial port
                        ret = ECR_SetSerialParams(ref ecr_h, port);
                        if (ret != 0) return;
                        // init
                        ret = ECR_Init(ref ecr_h);
                        if (ret != 0) return;
                        // Sale pe POS
                        request_info_t_ request = new request_info_t_();
                        request.szAmount = vfu.DoubleToZeroString(total_plata, 12, false);
                        request.szCurrCode = "946";
                        request.szCurrName = "RON";

                        response_info_t_ response = new response_info_t_();

                        // do sale 3 min waiting
                        if (ECR_SaleByCard(ref ecr_h, ref request, ref response, 180000) == 0)
                        {
                            if (response.ucRc == 0)
                            {
                                if (response.szHostCode == "00" || response.szHostCode == "Y1" || response.szHostCode == "Y3")
                                {
                                    this.lbl_posmsg.Text = "Plata CARD acceptata!";
                                    // Tiparire bon fiscal ca plata cu cardu e stearsa
                                    TiparireNotaSiBf();
                                }
                                else
                                {
                                    this.lbl_posmsg.Text = "Refuzat de banca!(" + response.szHostText + ")";
                                }
                            }
                            else
                            {
                                this.lbl_posmsg.Text = "ECR Error!";
                            }
                        }
                        else
                        {
                            this.lbl_posmsg.Text = "Eroare CARD! - Eroare generala";
                        }

                        ECR_Free(ref ecr_h);
                    }
                    else if (terminal_model == vfuvf.TERMINAL_2 && this.TerminalReady)
                    {
                        // Smartpayment, posul este un botron
                        this.panel_card.BringToFront();
                        this.panel_card.Visible = true;
                        Application.DoEvents();
                        SmartPayment sp = new SmartPayment(this.vfuvf);

                        string message;
                        string ret2smart_string;

                        if (sp.PosVanzare(total_plata, out message, out ret2smart_string))
                        {
                            this.lbl_posmsg.Text = "Plata CARD acceptata!";
                            // Tiparire bon fiscal ca plata cu cardu e stearsa
                            payinfo += ret2smart_string;
                            TiparireNotaSiBf();
                        }
                        else
                        {
                            this.lbl_posmsg.Text = "Plata esuata! " + message;
                            this.panel_card.BackColor = Color.FromArgb(245, 128, 0);
                            this.timer_hide_card_panel.Interval = 5000;
                        }
                        Application.DoEvents();
                        this.timer_hide_card_panel.Start();
                    }
                    else if (terminal_model == vfuvf.TERMINAL_M && this.TerminalReady && total_plata > 0)
                    {
                        // Mpos este aplicatie C#
                        this.panel_card.BringToFront();
                        this.panel_card.Visible = true;
                        Application.DoEvents();
                        mpos.action = "pay";
                        mpos.Sell((double)total_plata, false);
                        mpos.ShowDialog();
                        bool tranOk = mpos.TranzactionOk;
                        string msg2smart_string = mpos.cardNr;
                        string message = mpos.cardError;
                        if (tranOk)
                        {
                            this.lbl_posmsg.Text = "Plata CARD acceptata!";
                            // Tiparire bon fiscal ca plata cu cardu e stearsa
                            payinfo += msg2smart_string;
                            TiparireNotaSiBf();
                        }
                        else
                        {
                            this.lbl_posmsg.Text = "Plata esuata! " + message;
                            this.panel_card.BackColor = Color.FromArgb(245, 128, 0);
                            this.timer_hide_card_panel.Interval = 5000;
                        }
                        Application.DoEvents();
                        this.timer_hide_card_panel.Start();
                    }
                    else if (terminal_model == vfuvf.TERMINAL_V && this.TerminalReady && total_plata > 0)
                    {
                        // Viwa wallet
                        this.panel_card.Location = new Point(1, 341); // mai jos de 170 pentru display-uri noi
                        this.panel_card.BringToFront();
                        this.panel_card.Visible = true;
                        Application.DoEvents();

                        VivaWalletF vwf = new VivaWalletF(vfdbcon, vfuvf, terminal_ip, terminal_port);
                        bool tranOk = vwf.Go2Pay(total_plata);
                        string cardNr = vwf.cardNr;
                        string message = vwf.posMessage;
                        vwf.Dispose();
                        if (tranOk)
                        {
                            this.lbl_posmsg.Text = "Plata CARD acceptata!";
                            // Tiparire bon fiscal ca plata cu cardu e stearsa
                            payinfo += cardNr;
                            TiparireNotaSiBf();
                        }
                        else
                        {
                            this.lbl_posmsg.Text = "Plata esuata! " + message;
                            this.panel_card.BackColor = Color.FromArgb(245, 128, 0);
                            this.timer_hide_card_panel.Interval = 5000;
                        }
                        Application.DoEvents();
                        this.timer_hide_card_panel.Start();
                    }
                    // PAX POS
                    else if (terminal_model == vfuvf.TERMINAL_P && this.TerminalReady && total_plata > 0)
                    {
                        this.panel_card.Location = new Point(1, 341); // mai jos de 170 pentru display-uri noi
                        this.panel_card.BringToFront();
                        this.panel_card.Visible = true;
                        Application.DoEvents();

                        PosLinkF sp = new PosLinkF(vfdbcon, vfuvf);
                        int tranOk_posResult = sp.Go2Pay(total_plata);
                        string cardNr = sp.cardNr;
                        string message = sp.posMessage;
                        sp.Dispose();

                        if (tranOk_posResult < 0)
                        {
                            if (MessageBox.Show("Sa pierdut legatura cu POS-ul bancar! Tranzactia a fost procesata corect?",
                                "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                tranOk_posResult = 1;
                                message = "Aprobare manuala";
                            }
                        }

                        if (tranOk_posResult == 1)
                        {
                            this.lbl_posmsg.Text = "Plata CARD acceptata!";
                            // Tiparire bon fiscal ca plata cu cardu e stearsa
                            payinfo += cardNr;
                            TiparireNotaSiBf();
                        }
                        if (tranOk_posResult == 0)
                        {
                            this.lbl_posmsg.Text = "Plata esuata! " + message;
                            this.panel_card.BackColor = Color.FromArgb(245, 128, 0);
                            this.timer_hide_card_panel.Interval = 5000;
                        }

                        Application.DoEvents();
                        this.timer_hide_card_panel.Start();
                    }
                    else
                    {
                        TiparireNotaSiBf();
                    }
                }
            }


            ResetExitTimer();
            AutoSignOut = true;
            box_filter.Focus();
        }
    }
}
