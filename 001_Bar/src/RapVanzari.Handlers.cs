/*
 * Builds the sales-report form's reports and handles its buttons, grids and tabs. Billiard tables
 * are listed with time played and game revenue, and fiscal receipts are listed for a date range
 * with a reprint action. Some tabs are blocked for users other than "admin" when a marker file
 * exists under root_path. Most handlers read through the shared connection vfdbcon and hand work
 * to printer or dialog classes. PDF reports are opened by starting an external executable with the
 * file path.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

using FirebirdSql.Data;
using FirebirdSql.Data.FirebirdClient;

namespace Bar
{
    public partial class RapVanzari : Form
    {
        /// <summary>
        /// Adds up every DURATION row for one table, reading each value's hour, minute and second
        /// as elapsed time. The date and day part are ignored, so a duration of a day or more is
        /// not counted in full. A null value stays default(DateTime) and adds 0. For example, rows
        /// 01:02:05 and 00:30:00 give 3725 + 1800 = 5525. If the query or read throws, the error is
        /// logged and the seconds summed so far are returned.
        /// </summary>
        private double GetTimpJucatLaMasaInSec(int masa_id)
        {
            double seconds = 0d;
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT DURATION FROM BILIARD WHERE MASA=" + masa_id;
                IDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    DateTime duration = default(DateTime);
                    if (!reader.IsDBNull(0))
                    {
                        duration = reader.GetDateTime(0);
                    }
                    // The table id is joined straight into the SQL text as an integer. An id of
                    // -1, set by LoadBiliard for a null id, simply matches no rows and returns 0.
                    seconds += duration.Hour * 3600 + duration.Minute * 60 + duration.Second;
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RapVanzari:GetTimpJucatLaMasaInSec" + ex.ToString());
            }
            return seconds;
        }

        /// <summary>
        /// Rebuilds dataGridView_bila with one row per table flagged BILIARD=1, sorted by name.
        /// Each row gets the time played from GetTimpJucatLaMasaInSec. It also gets the count and
        /// summed VAT-inclusive value of order lines for that table whose product id comes from
        /// vfu.SET_PridIdBiliard(tip). Only orders with ZET=0 are counted. A second reader is
        /// opened on the same connection while the outer reader is still open.
        /// </summary>
        private void LoadBiliard()
        {
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID, NUME, DESCRIERE, TIP FROM BAR_MESE WHERE BILIARD=1 ORDER BY NUME";
                IDataReader reader = cmd.ExecuteReader();
                // The row index is kept by hand from 0 after the grid is cleared, on the
                // assumption that each Rows.Add appends at index row.
                int row = 0;
                string timp = "";
                dataGridView_bila.Rows.Clear();
                while (reader.Read())
                {
                    int masa_id = -1;
                    if (!reader.IsDBNull(0))
                    {
                        masa_id = reader.GetInt32(0);
                    }
                    string nume = "N/A";
                    if (!reader.IsDBNull(1))
                    {
                        nume = reader.GetString(1);
                    }
                    string descriere = "N/A";
                    if (!reader.IsDBNull(2))
                    {
                        descriere = reader.GetString(2);
                    }
                    int tip = -1;
                    if (!reader.IsDBNull(3))
                    {
                        tip = reader.GetInt32(3);
                    }
                    double secunde = GetTimpJucatLaMasaInSec(masa_id);
                    // Hours are floor(s/3600) and minutes are floor((s mod 3600)/60), leftover
                    // seconds are dropped. For example, 5430 s gives 1 and 30, shown as "01:30".
                    // Hours past 99 print with more digits.
                    timp = string.Format("{0:00}:{1:00}", Math.Floor(secunde / 3600d), Math.Floor(secunde % 3600d / 60d));
                    string prodid = vfu.SET_PridIdBiliard(tip);
                    IDbCommand cmdComenzi = vfdbcon.CreateCommand();
                    cmdComenzi.CommandText = "SELECT COMENZI_PROD.VALOARE_CU_TVA FROM COMENZI_PROD JOIN COMENZI ON (COMENZI_PROD.COMANDA_ID = COMENZI.ID) WHERE COMENZI_PROD.PRODID=@prodid AND COMENZI.MASA = " + masa_id + " AND COMENZI.ZET=0";
                    IDbDataParameter prodidParam = cmdComenzi.CreateParameter();
                    prodidParam.ParameterName = "@prodid";
                    prodidParam.Value = prodid;
                    cmdComenzi.Parameters.Add(prodidParam);
                    IDataReader readerComenzi = cmdComenzi.ExecuteReader();
                    // jocuri counts every matching order line, including lines whose value is
                    // null. total only adds the non-null values.
                    int jocuri = 0;
                    double total = 0d;
                    while (readerComenzi.Read())
                    {
                        jocuri++;
                        if (!readerComenzi.IsDBNull(0))
                        {
                            total += readerComenzi.GetDouble(0);
                        }
                    }
                    readerComenzi.Close();
                    readerComenzi.Dispose();
                    cmdComenzi.Dispose();
                    dataGridView_bila.Rows.Add();
                    dataGridView_bila.Rows[row].Cells["BilaIdColumn"].Value = masa_id;
                    dataGridView_bila.Rows[row].Cells["BilaNumeColumn"].Value = nume;
                    dataGridView_bila.Rows[row].Cells["BilaDescColumn"].Value = descriere;
                    // The sum is rounded to 2 decimals for display only.
                    dataGridView_bila.Rows[row].Cells["BilaPretColumn"].Value = Math.Round(total, 2);
                    dataGridView_bila.Rows[row].Cells["BilaJocuriColumn"].Value = jocuri;
                    dataGridView_bila.Rows[row].Cells["BilaTimpColumn"].Value = timp;
                    row++;
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RapVanzari:LoadBiliard" + ex.ToString());
            }
        }

        /// <summary>
        /// The branches run in order and each tests the tab selected at that moment. Once a blocked
        /// user is sent back to tabPage_vinzari, the later tests no longer match, so nothing else
        /// loads. Setting SelectedTab here raises this event again for tabPage_vinzari, which
        /// matches none of the branches. The Z tab always rebuilds its list. The stock tab is only
        /// gated, and nothing is loaded for it here.
        /// </summary>
        private void tabControl_vinzari_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl_vinzari.SelectedTab == tabPage_zet)
            {
                BuildZList();
            }
            // The block applies only when the user name is not exactly "admin" and the marker file
            // exists. If the file is absent, every user gets through.
            if (tabControl_vinzari.SelectedTab == tabPage_stoc && vfu.loggedusername != "admin" && File.Exists(vfu.root_path + "/scream.txt"))
            {
                tabControl_vinzari.SelectedTab = tabPage_vinzari;
            }
            if (tabControl_vinzari.SelectedTab == tabPage_clienti)
            {
                if (vfu.loggedusername != "admin" && File.Exists(vfu.root_path + "/scream.txt"))
                {
                    tabControl_vinzari.SelectedTab = tabPage_vinzari;
                }
                else
                {
                    LoadListClienti();
                }
            }
            if (tabControl_vinzari.SelectedTab == tabPage_produse)
            {
                if (vfu.loggedusername != "admin" && File.Exists(vfu.root_path + "/scream.txt"))
                {
                    tabControl_vinzari.SelectedTab = tabPage_vinzari;
                }
                else
                {
                    LoadListProduse();
                }
            }
            if (tabControl_vinzari.SelectedTab == tabPage_biliard)
            {
                if (vfu.loggedusername != "admin" && File.Exists(vfu.root_path + "/scream.txt"))
                {
                    tabControl_vinzari.SelectedTab = tabPage_vinzari;
                }
                else
                {
                    LoadBiliard();
                }
            }
            if (tabControl_vinzari.SelectedTab == tabPage_log)
            {
                // A blocked user stays on the log tab but keeps whatever date range the pickers
                // already hold. Other users get the range reset to the first day of the current
                // month at midnight through now.
                if (vfu.loggedusername != "admin" && File.Exists(vfu.root_path + "/scream.txt"))
                {
                    rtfTerminal.Clear();
                    FillBonuriNeFiscale();
                    return;
                }
                dt_bondela.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 0, 0, 0);
                dt_bonpanala.Value = DateTime.Now;
                FillBonuriNeFiscale();
            }
        }

        /// <summary>
        /// Lists receipts whose DATA_ADD lies strictly between the two date pickers, newest first,
        /// into dataGridView_bonuri. Receipts stamped exactly at either bound are left out. The
        /// grid is cleared before the try, so a failing query leaves it empty. Missing values fall
        /// back to -1 for the number, now for the date and 0 for the amounts.
        /// </summary>
        private void FillBonuriNeFiscale()
        {
            dataGridView_bonuri.Rows.Clear();
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT ID,DATA_ADD,VALOARE_CU_TVA,CASH,CARD,CEC,TICHET,PROTOCOL,PUNCTE FROM BON_FISCAL WHERE DATA_ADD>@dela AND DATA_ADD<@panala ORDER BY DATA_ADD DESC";
                IDbDataParameter delaParam = cmd.CreateParameter();
                delaParam.ParameterName = "@dela";
                delaParam.Value = dt_bondela.Value;
                cmd.Parameters.Add(delaParam);
                IDbDataParameter panalaParam = cmd.CreateParameter();
                panalaParam.ParameterName = "@panala";
                panalaParam.Value = dt_bonpanala.Value;
                cmd.Parameters.Add(panalaParam);
                IDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    int nr_bon = -1;
                    decimal suma = default(decimal);
                    DateTime data = DateTime.Now;
                    if (!reader.IsDBNull(0))
                    {
                        nr_bon = reader.GetInt32(0);
                    }
                    if (!reader.IsDBNull(1))
                    {
                        data = reader.GetDateTime(1);
                    }
                    if (!reader.IsDBNull(2))
                    {
                        suma = reader.GetDecimal(2);
                    }
                    suma = Math.Round(suma, 2);
                    decimal cash = default(decimal);
                    if (!reader.IsDBNull(3))
                    {
                        cash = reader.GetDecimal(3);
                    }
                    decimal card = default(decimal);
                    if (!reader.IsDBNull(4))
                    {
                        card = reader.GetDecimal(4);
                    }
                    decimal cec = default(decimal);
                    if (!reader.IsDBNull(5))
                    {
                        cec = reader.GetDecimal(5);
                    }
                    decimal tichet = default(decimal);
                    if (!reader.IsDBNull(6))
                    {
                        tichet = reader.GetDecimal(6);
                    }
                    if (!reader.IsDBNull(7))
                    {
                        reader.GetDecimal(7);
                    }
                    if (!reader.IsDBNull(8))
                    {
                        reader.GetDecimal(8);
                    }
                    int row = dataGridView_bonuri.Rows.Count;
                    dataGridView_bonuri.Rows.Add();
                    dataGridView_bonuri.Rows[row].Cells["NrBonColumn"].Value = nr_bon;
                    // Only the time of day is shown, so receipts from different days in the range
                    // cannot be told apart by this column.
                    dataGridView_bonuri.Rows[row].Cells["DataBonColumn"].Value = data.ToString("HH:mm:ss");
                    dataGridView_bonuri.Rows[row].Cells["SumaBonColumn"].Value = suma;
                    dataGridView_bonuri.Rows[row].Cells["CashColumn"].Value = cash;
                    dataGridView_bonuri.Rows[row].Cells["CardColumn"].Value = card;
                    dataGridView_bonuri.Rows[row].Cells["CecColumn"].Value = cec;
                    dataGridView_bonuri.Rows[row].Cells["TichetColumn"].Value = tichet;
                    // The "BF" cell is the clickable target that
                    // dataGridView_bonuri_CellContentClick reacts to for a reprint.
                    dataGridView_bonuri.Rows[row].Cells["CashBonColumn"].Value = "BF";
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RapVanzari:FillBonuriNeFiscale:" + ex.ToString());
            }
        }

        /// <summary>
        /// Replaces the terminal box's contents with the event log read as plain text and scrolls
        /// to the caret. If the file does not exist, the box is left as it was.
        /// </summary>
        private void LoadLogFile()
        {
            try
            {
                string logFile = vfu.root_path + "/log/event.log";
                if (File.Exists(logFile))
                {
                    rtfTerminal.Clear();
                    rtfTerminal.LoadFile(logFile, RichTextBoxStreamType.PlainText);
                    rtfTerminal.ScrollToCaret();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RapVanzari:LoadLogFile" + ex.ToString());
            }
        }

        private void combo_cat_produs_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// An empty string from the printer means no PDF was produced, so nothing is started.
        /// Otherwise the external viewer is launched with the PDF path as its argument.
        /// </summary>
        private void btn_print_clienti_rap_Click(object sender, EventArgs e)
        {
            RaportVanzariClientiPrinter printer = new RaportVanzariClientiPrinter(vfdbcon, vfu);
            string pdf = printer.PrintRaportVanzariClienti(dataGridView_clienti);
            if (pdf != "")
            {
                Process.Start("RalvoRo.exe", pdf);
            }
        }

        private void btn_print_vinz_rap_prod_Click(object sender, EventArgs e)
        {
            RaportVanzariProdusePrinter printer = new RaportVanzariProdusePrinter(vfdbcon, vfu);
            // filter2show is passed along with the grid so the printout can show which filter
            // produced the rows.
            string pdf = printer.PrintRaportVanzariProduse(dataGridView_prod_vindute, filter2show);
            if (pdf != "")
            {
                Process.Start("RalvoRo.exe", pdf);
            }
        }

        private void check_cat_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void combo_masa_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void check_masa_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void dateTime_masa_to_ValueChanged(object sender, EventArgs e)
        {
        }

        private void dateTime_masa_from_ValueChanged(object sender, EventArgs e)
        {
        }

        private void check_perioada_masa_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After confirmation, deletes every BILIARD row with STATUS 'CLOSED' and reloads the
        /// billiard grid so its times drop those rows. It then deletes the event log file. Rows in
        /// any other status are kept. If the delete throws, the reload and log removal are skipped
        /// and the error is logged.
        /// </summary>
        private void btn_reset_bila_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Toate contoarele oprite vor fi anulate! Doriti acest lucru?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "DELETE FROM BILIARD WHERE STATUS='CLOSED'";
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    LoadBiliard();
                    string logFile = vfu.root_path + "/log/event.log";
                    if (File.Exists(logFile))
                    {
                        File.Delete(logFile);
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RapVanzari:ResetContoare" + ex.ToString());
            }
        }

        private void button_printstoctermic_Click(object sender, EventArgs e)
        {
            // This requires an item to be selected in combo_gest_stoc; with none, ToString is
            // called on null and the handler throws. The selected name is turned into a category
            // id by vfu.GetIdCategorie before printing.
            string gestiune = combo_gest_stoc.SelectedItem.ToString();
            int cat_id = vfu.GetIdCategorie(gestiune, true);
            bool subcat = check_stoc_subcat.Checked;
            StocCurentTermicPrinter printer = new StocCurentTermicPrinter(vfdbcon, vfu, cat_id, subcat);
            printer.PrintDocument(false);
        }

        private void button_vezi_stoc_Click(object sender, EventArgs e)
        {
            // A separate utils object is built on the same connection, copying the firm name and
            // root path from vfu and marking itself registered. The stock dialog does not receive
            // vfu directly. The dialog is modal and is disposed once it closes.
            ObneTra.VFUtils utils = new ObneTra.VFUtils(vfdbcon);
            utils.RegisteredVersion = true;
            utils.NumeFirma = vfu.NumeFirma;
            utils.root_path = vfu.root_path;
            ObneTra.Stoc stoc = new ObneTra.Stoc(vfdbcon, utils);
            stoc.ShowDialog();
            stoc.Dispose();
        }

        private void combo_gest_SelectedIndexChanged(object sender, EventArgs e)
        {
            BuildCategorii();
        }

        private void check_ospatar_pv_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void combo_ospatar_pv_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView_bonuri_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex -1 is the header row. Only clicks in the "BF" column start a reprint.
                if (e.RowIndex > -1 && e.ColumnIndex == CashBonColumn.Index)
                {
                    // The receipt number is read back from the grid text, so it must parse as an
                    // int. A -1 written for a null id would reprint receipt -1.
                    int nr_bon = int.Parse(dataGridView_bonuri.Rows[e.RowIndex].Cells["NrBonColumn"].Value.ToString());
                    if (MessageBox.Show("Doriti retiparirea bonului " + nr_bon + "?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ObneTra.BFPrinterN printer = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
                        // These parses throw if a grid cell is not a valid decimal. The exception
                        // goes to the catch, so PrintBonFiscal is not reached.
                        decimal.Parse(dataGridView_bonuri.Rows[e.RowIndex].Cells["SumaBonColumn"].Value.ToString());
                        decimal.Parse(dataGridView_bonuri.Rows[e.RowIndex].Cells["CashColumn"].Value.ToString());
                        decimal.Parse(dataGridView_bonuri.Rows[e.RowIndex].Cells["CardColumn"].Value.ToString());
                        decimal.Parse(dataGridView_bonuri.Rows[e.RowIndex].Cells["CecColumn"].Value.ToString());
                        decimal.Parse(dataGridView_bonuri.Rows[e.RowIndex].Cells["TichetColumn"].Value.ToString());
                        printer.PrintBonFiscal(nr_bon);
                        // The list is refilled after the reprint with the same picker range.
                        FillBonuriNeFiscale();
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("RapVanzari:dataGridView_bonuri_CellContentClick" + ex.ToString());
            }
        }

        private void dt_client_dela_ValueChanged(object sender, EventArgs e)
        {
            LoadListClienti();
        }

        private void dt_client_pinala_ValueChanged(object sender, EventArgs e)
        {
            LoadListClienti();
        }

        private void dataGridView_clienti_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;
            // Clicking the details column prints that client's orders for the range currently set
            // in the client date pickers. CL_IdColumn must hold an integer.
            if (row > -1 && e.ColumnIndex == DetClColumn.Index)
            {
                int client_id = int.Parse(dataGridView_clienti.Rows[row].Cells["CL_IdColumn"].Value.ToString());
                CardSellDetPrinter printer = new CardSellDetPrinter(vfdbcon, vfu, vfuvf);
                string pdf = printer.PrintComenziClient(client_id, dt_client_dela.Value, dt_client_pinala.Value);
                if (pdf != "")
                {
                    Process.Start("RalvoRo.exe", pdf);
                }
            }
        }

        /// <summary>
        /// The total label is reset to "0" even when can_load_masa is false and nothing is
        /// recalculated. The button is disabled only while LoadListProduse runs.
        /// </summary>
        private void button_calculeaza_Click(object sender, EventArgs e)
        {
            lbl_total_vandute.Text = "0";
            if (can_load_masa)
            {
                button_calculeaza.Enabled = false;
                LoadListProduse();
                button_calculeaza.Enabled = true;
            }
        }

        private void btn_print_dep_Click(object sender, EventArgs e)
        {
            VanzariProdusePrinter printer = new VanzariProdusePrinter(vfdbcon, vfu);
            printer.PrintDocument(dataGridView_prod_vindute, filter2show, false);
        }

        private void button_x_fiscal_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Doriti scoaterea unui raport X?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ObneTra.BFPrinterN printer = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
                // Printing is allowed when the version is registered and selling is enabled. It is
                // also allowed when the cash register serial equals that exact literal, whatever
                // the registration state. Otherwise an error box is shown.
                if ((vfu.RegisteredVersion && vfuvf.ThisVersionCan_Sell) || vfuvf.BF_casa_sn == "0000000000")
                {
                    // The printer reports failure with the string "FAILED". Any other return
                    // counts as success and nothing more is done.
                    if (printer.PrintRaportX() == "FAILED")
                    {
                        MessageBox.Show("Eroare tiparire raport X!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Tiparirea bonului fiscal este posibil doar din versiunea inregistrata!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void button_z_fiscal_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Doriti scoaterea unui raport Z?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ObneTra.BFPrinterN printer = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
                if ((vfu.RegisteredVersion && vfuvf.ThisVersionCan_Sell) || vfuvf.BF_casa_sn == "0000000000")
                {
                    if (printer.PrintRaportZ() == "FAILED")
                    {
                        MessageBox.Show("Eroare tiparire raport Z!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    // For the CASA_N3 model, a successful Z report also closes the register
                    // connection through a new fpr_sam4s on vfuvf and closes this form. Other
                    // models stay open.
                    if (vfuvf.BF_casa_model == vfuvf.CASA_N3)
                    {
                        MessageBox.Show("Raportul Z a fost tiparit. Aplicatia se inchide automat pentru a finaliza inchiderea zilei in casa de marcat!", "Inchidere", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        new ObneTra.fpr_sam4s(vfuvf).CloseConnection();
                        Close();
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Tiparirea bonului fiscal este posibil doar din versiunea inregistrata!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Copies login, path and firm data from vfu onto the shared vfuvf and forces
        /// RegisteredVersion and ThisVersionCan_Sell to true before opening the invoice dialog.
        /// These values stay on vfuvf afterwards. Later code that reads them, such as the X and Z
        /// report gate, sees the forced values.
        /// </summary>
        private void button_factura_Click(object sender, EventArgs e)
        {
            try
            {
                vfuvf.RegisteredVersion = true;
                vfuvf.root_path = vfu.root_path;
                vfuvf.loggeduserid = vfu.loggeduserid;
                vfuvf.loggedusername = vfu.loggedusername;
                vfuvf.ThisVersionCan_Sell = true;
                vfuvf.NumeFirma = vfu.NumeFirma;
                ObneTra.FacturaNoua factura = new ObneTra.FacturaNoua(vfdbcon, vfuvf);
                factura.ShowDialog();
                factura.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR::Facturaclick:" + ex.ToString());
            }
        }

        private void btn_go_1_Click(object sender, EventArgs e)
        {
            // LoadValues runs only once all_loaded is set, so clicks made while the form is still
            // initialising are ignored.
            if (all_loaded)
            {
                LoadValues();
            }
        }

        private void btn_rapbf_Click(object sender, EventArgs e)
        {
            try
            {
                ObneTra.RaportBF raport = new ObneTra.RaportBF(vfdbcon, vfuvf);
                raport.ShowDialog();
                raport.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("bar-rap::Rap2.Click::" + ex);
            }
        }

        private void btn_cauta_bonuri_Click(object sender, EventArgs e)
        {
            FillBonuriNeFiscale();
        }

        /// <summary>
        /// Writes the client grid to a new CSV file in the RaportVanzariPeClienti folder under
        /// root_path, creating the folder if needed. The file name comes from the current time
        /// formatted with vfu.filenameformat. An existing file of that name is deleted first, so
        /// AppendText starts an empty file. The file is then opened through the shell.
        /// </summary>
        private void button_export_csv_rap_cl_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Directory.Exists(vfu.root_path + "/RaportVanzariPeClienti"))
                {
                    Directory.CreateDirectory(vfu.root_path + "/RaportVanzariPeClienti");
                }
                string csvFile = vfu.root_path + "/RaportVanzariPeClienti/" + DateTime.Now.ToString(vfu.filenameformat) + ".csv";
                if (File.Exists(csvFile))
                {
                    File.Delete(csvFile);
                }
                // A null cell value or a non-numeric count or total throws inside the loop. The
                // catch then logs the error and the file is not opened.
                StreamWriter writer = File.AppendText(csvFile);
                writer.WriteLine("\"Nume client\",\"Adresa\",\"Comenzi\",\"Total\"");
                for (int i = 0; i < dataGridView_clienti.Rows.Count; i++)
                {
                    string line = "";
                    line = line + "\"" + dataGridView_clienti.Rows[i].Cells["CL_NumeColumn"].Value.ToString() + "\",";
                    line = line + "\"" + dataGridView_clienti.Rows[i].Cells["CL_AdresaColumn"].Value.ToString() + "\",";
                    // The numbers are parsed to decimal and written with the current culture's
                    // formatting. Names and addresses are wrapped in double quotes.
                    line = line + decimal.Parse(dataGridView_clienti.Rows[i].Cells["CL_ComenziColumn"].Value.ToString()) + ",";
                    line = line + decimal.Parse(dataGridView_clienti.Rows[i].Cells["CL_TotalColumn"].Value.ToString()) + ",";
                    writer.WriteLine(line);
                }
                writer.Close();
                writer.Dispose();
                Process.Start(csvFile);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR RAP:button_export_csv_rap_cl_Click:" + ex.ToString());
            }
        }

        private void btn_load_log_Click(object sender, EventArgs e)
        {
            LoadLogFile();
        }

        /// <summary>
        /// Checking the box disables both date pickers, and unchecking re-enables them.
        /// </summary>
        private void checkBox_just_open_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_just_open.Checked)
            {
                dateTime_from.Enabled = false;
                dateTime_to.Enabled = false;
                return;
            }
            dateTime_from.Enabled = true;
            dateTime_to.Enabled = true;
        }

        private void dateTime_from_ValueChanged(object sender, EventArgs e)
        {
        }

        private void dateTime_to_ValueChanged(object sender, EventArgs e)
        {
        }

        private void btn_fiscal_Click(object sender, EventArgs e)
        {
            RapFiscal rapFiscal = new RapFiscal(vfdbcon, vfu, vfuvf);
            rapFiscal.ShowDialog();
            rapFiscal.Dispose();
        }

        private void btn_mese_Click(object sender, EventArgs e)
        {
            // execode is set before Close, so its value is already "table" when the form has
            // closed.
            execode = "table";
            Close();
        }

        private void btn_z_ospc_Click(object sender, EventArgs e)
        {
            // The day is closed for the currently logged-in user id.
            InchidereZi(vfu.loggeduserid);
        }

        /// <summary>
        /// The form stays disabled while it prints (Mono ignores Close on a disabled form). It closes
        /// even when all_loaded is false and nothing was printed.
        /// </summary>
        private void PrintRaportPeOspatar()
        {
            this.Enabled = false;
            if (all_loaded)
            {
                // LoadValues refreshes dataGridView_list first, so the printout uses the current
                // data together with the angajat_id, from and to fields.
                LoadValues();
                VanzariOspatarPrinter printer = new VanzariOspatarPrinter(vfdbcon, vfu);
                printer.PrintDocument(dataGridView_list, angajat_id, from, to, false);
            }
            this.Enabled = true;
            Close();
        }

        private void btn_meselist_Click(object sender, EventArgs e)
        {
            execode = "table";
            Close();
        }

        private void dataGridView_clienti_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer's components container, when one exists, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
