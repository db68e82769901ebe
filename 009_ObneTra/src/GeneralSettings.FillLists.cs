/*
 * Fills the combo boxes and numeric fields of the GeneralSettings form and preselects values
 * returned by vfu's SET_ methods. The item lists come from fixed strings, the installed printers,
 * the jpg files in a folder, or tables read through vfdbcon. Most Fill methods clear their combo,
 * add items in a fixed order and then turn the saved value into a position in that list, so the
 * chosen SelectedIndex is always the item's position. The methods share only the form's controls,
 * vfu, vfdbcon and mylog, so they can run in any order. Most of them catch exceptions and log them
 * to mylog under the method's name, which can leave a control partly filled.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace ObneTra
{
    public partial class GeneralSettings : Form
    {
        /// <summary>
        /// Builds five identical printer lists and selects the saved printer in each. Every list is
        /// NO_PRINTER at position 0, then the installed printers, then PRINTER_KUBE, then
        /// PRINTER_EPSON. With two installed printers A and B the list is NO_PRINTER(0), A(1),
        /// B(2), KUBE(3), EPSON(4).
        /// </summary>
        private void FillPrinters()
        {
            try
            {
                // All five lists are cleared first, so calling the method again rebuilds them
                // instead of adding duplicates.
                combo_printer1.Items.Clear();
                combo_printer2.Items.Clear();
                combo_printer3.Items.Clear();
                combo_printer4.Items.Clear();
                combo_printer5.Items.Clear();

                combo_printer1.Items.Add(vfu.NO_PRINTER);
                combo_printer2.Items.Add(vfu.NO_PRINTER);
                combo_printer3.Items.Add(vfu.NO_PRINTER);
                combo_printer4.Items.Add(vfu.NO_PRINTER);
                combo_printer5.Items.Add(vfu.NO_PRINTER);

                // The saved names are read before filling so they can be matched while items are
                // added. A saved name that matches nothing leaves that combo on NO_PRINTER.
                string printer1 = vfu.SET_printer(1);
                string printer2 = vfu.SET_printer(2);
                string printer3 = vfu.SET_printer(3);
                string printer4 = vfu.SET_printer(4);
                string printer5 = vfu.SET_printer(5);

                // Selecting position 0 first makes NO_PRINTER the fallback. Any later match
                // overwrites it.
                combo_printer1.SelectedIndex = 0;
                combo_printer2.SelectedIndex = 0;
                combo_printer3.SelectedIndex = 0;
                combo_printer4.SelectedIndex = 0;
                combo_printer5.SelectedIndex = 0;

                // Assigning NumericUpDown.Value outside the control's Minimum..Maximum range
                // throws. Execution then jumps to the catch before any printer name is listed.
                num_ex1.Value = vfu.SET_printerEx(1);
                num_ex2.Value = vfu.SET_printerEx(2);
                num_ex3.Value = vfu.SET_printerEx(3);
                num_ex4.Value = vfu.SET_printerEx(4);
                num_ex5.Value = vfu.SET_printerEx(5);

                // index counts the installed printers added so far. Each one sits at index + 1
                // because NO_PRINTER takes position 0.
                int index = 0;
                System.Drawing.Printing.PrinterSettings.StringCollection strCollection = System.Drawing.Printing.PrinterSettings.InstalledPrinters;
                foreach (object installedPrinter in strCollection)
                {
                    string strPrinter = installedPrinter.ToString();

                    combo_printer1.Items.Add(strPrinter);
                    // The comparison is an exact, case-sensitive string match. If the same name
                    // appears twice, the later position wins.
                    if (strPrinter == printer1) { combo_printer1.SelectedIndex = index + 1; }

                    combo_printer2.Items.Add(strPrinter);
                    if (strPrinter == printer2) { combo_printer2.SelectedIndex = index + 1; }

                    combo_printer3.Items.Add(strPrinter);
                    if (strPrinter == printer3) { combo_printer3.SelectedIndex = index + 1; }

                    combo_printer4.Items.Add(strPrinter);
                    if (strPrinter == printer4) { combo_printer4.SelectedIndex = index + 1; }

                    combo_printer5.Items.Add(strPrinter);
                    if (strPrinter == printer5) { combo_printer5.SelectedIndex = index + 1; }

                    index++;
                }

                // After the loop index equals the number of installed printers n, so PRINTER_KUBE
                // lands at position n + 1, matching index + 1.
                combo_printer1.Items.Add(vfu.PRINTER_KUBE);
                if (printer1 == vfu.PRINTER_KUBE) { combo_printer1.SelectedIndex = index + 1; }

                combo_printer2.Items.Add(vfu.PRINTER_KUBE);
                if (printer2 == vfu.PRINTER_KUBE) { combo_printer2.SelectedIndex = index + 1; }

                combo_printer3.Items.Add(vfu.PRINTER_KUBE);
                if (printer3 == vfu.PRINTER_KUBE) { combo_printer3.SelectedIndex = index + 1; }

                combo_printer4.Items.Add(vfu.PRINTER_KUBE);
                if (printer4 == vfu.PRINTER_KUBE) { combo_printer4.SelectedIndex = index + 1; }

                combo_printer5.Items.Add(vfu.PRINTER_KUBE);
                if (printer5 == vfu.PRINTER_KUBE) { combo_printer5.SelectedIndex = index + 1; }


                // Moving index on by one keeps index + 1 equal to PRINTER_EPSON's position n + 2.
                index++;
                combo_printer1.Items.Add(vfu.PRINTER_EPSON);
                if (printer1 == vfu.PRINTER_EPSON) { combo_printer1.SelectedIndex = index + 1; }

                combo_printer2.Items.Add(vfu.PRINTER_EPSON);
                if (printer2 == vfu.PRINTER_EPSON) { combo_printer2.SelectedIndex = index + 1; }

                combo_printer3.Items.Add(vfu.PRINTER_EPSON);
                if (printer3 == vfu.PRINTER_EPSON) { combo_printer3.SelectedIndex = index + 1; }

                combo_printer4.Items.Add(vfu.PRINTER_EPSON);
                if (printer4 == vfu.PRINTER_EPSON) { combo_printer4.SelectedIndex = index + 1; }

                combo_printer5.Items.Add(vfu.PRINTER_EPSON);
                if (printer5 == vfu.PRINTER_EPSON) { combo_printer5.SelectedIndex = index + 1; }

                index++;


                // Last fallback so each combo ends with a selection whenever its list has items.
                if (combo_printer1.SelectedIndex < 0 && combo_printer1.Items.Count > 0)
                {
                    combo_printer1.SelectedIndex = 0;
                }

                if (combo_printer2.SelectedIndex < 0 && combo_printer1.Items.Count > 0)
                {
                    combo_printer2.SelectedIndex = 0;
                }

                if (combo_printer3.SelectedIndex < 0 && combo_printer1.Items.Count > 0)
                {
                    combo_printer3.SelectedIndex = 0;
                }

                if (combo_printer4.SelectedIndex < 0 && combo_printer1.Items.Count > 0)
                {
                    combo_printer4.SelectedIndex = 0;
                }

                if (combo_printer5.SelectedIndex < 0 && combo_printer5.Items.Count > 0)
                {
                    combo_printer5.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings::FillPrinters" + ex.ToString());
            }
        }
        /// <summary>
        /// Offers one invoice-notice type and selects it only when the saved default equals it.
        /// Otherwise the combo keeps no selection (SelectedIndex -1).
        /// </summary>
        private void FillTipAviz()
        {
            try
            {
                string def_aviz = vfu.SET_default_aviz();

                combo_tip_aviz.Items.Clear();

                combo_tip_aviz.Items.Add(vfu.DOC_AVIZ_NEW_1);
                if (def_aviz == vfu.DOC_AVIZ_NEW_1)
                {
                    combo_tip_aviz.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings::FillTipAviz" + ex.ToString());
            }
        }
        /// <summary>
        /// Lists two proforma types in a fixed order and selects the one matching the saved
        /// default. Any other saved value leaves nothing selected.
        /// </summary>
        private void FillTipProforma()
        {
            try
            {
                string def_prof = vfu.SET_default_proforma();

            

                combo_tip_proforma.Items.Clear();

                combo_tip_proforma.Items.Add(vfu.DOC_PROF_COL_8);
                combo_tip_proforma.Items.Add(vfu.DOC_PROF_NEW_1);
               

                // The indexes 0 and 1 must follow the order in which the two items were added
                // above.
                if (def_prof == vfu.DOC_PROF_COL_8)
                {
                    combo_tip_proforma.SelectedIndex = 0;
                }
                if (def_prof == vfu.DOC_PROF_NEW_1)
                {
                    combo_tip_proforma.SelectedIndex = 1;
                }
             

            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings::FillTipProforma" + ex.ToString());
            }
        }



        /// <summary>
        /// Offers three paper formats and maps the saved numeric width of slot 1 to a position. 80
        /// gives 1, 99 gives 2, and any other number, including 57, gives 0 ("ROLA 57").
        /// </summary>
        private void FillBanda()
        {
            try
            {
                combo_banda1.Items.Clear();


                combo_banda1.Items.Add("ROLA 57");
                combo_banda1.Items.Add("ROLA 80");
                combo_banda1.Items.Add("DL(99 x 210)");


                // index starts at 0, so an unrecognised width still selects the first format
                // instead of leaving the combo empty.
                int index = 0;

                int value = vfu.SET_banda(1);
                if (value == 80) { index = 1; }
                if (value == 99) { index = 2; }
                combo_banda1.SelectedIndex = index;


            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings::FillTipProforma" + ex.ToString());
            }
        }



        /// <summary>
        /// Only the exact, case-sensitive string "BAR" selects position 0. Every other value,
        /// including an empty one, selects "BILIARD".
        /// </summary>
        private void FillStartWindow()
        {
            try
            {
                combo_startwindow.Items.Clear();

                combo_startwindow.Items.Add("BAR");
                combo_startwindow.Items.Add("BILIARD");

                if (vfu.SET_StartWindow() == "BAR") { combo_startwindow.SelectedIndex = 0; }
                else combo_startwindow.SelectedIndex = 1;


            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings::FillStartWindow" + ex.ToString());
            }
        }


        /// <summary>
        /// Lists three Z-report modes and preselects position 1 ("Incasari") before reading the
        /// saved code.
        /// </summary>
        private void FillZBar()
        {
            try
            {
                combo_ztip.Items.Clear();

                combo_ztip.Items.Add("Comenzi");
                combo_ztip.Items.Add("Incasari");
                combo_ztip.Items.Add("Amandoua");
                // Setting the default before the lookup means any code other than the two checked
                // below keeps "Incasari".
                combo_ztip.SelectedIndex = 1;

                // The codes are matched in lower case exactly. "comenzi" maps to position 0 and
                // "bfcom" to position 2.
                string ztip = vfu.SET_ZTip();
                if (ztip == "comenzi") { combo_ztip.SelectedIndex = 0; }
                if (ztip == "bfcom") { combo_ztip.SelectedIndex = 2; }


            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings::FillZBar" + ex.ToString());
            }
        }
        /// <summary>
        /// Lists five production bases. The trailing comments on each item give the stored code for
        /// that position.
        /// </summary>
        private void FillProductie()
        {
            try
            {
                combo_productie.Items.Clear();

                combo_productie.Items.Add("Bon fiscal");//BF
                combo_productie.Items.Add("Comenzi Bar");//BAR
                combo_productie.Items.Add("Facturi + avize + transfer");//FACT
                combo_productie.Items.Add("Manual, inaintea vinzarii");//MAN
                combo_productie.Items.Add("Bon fiscal (numerar + card + tichet)");//BFNC

                // Each code maps to the position of its item. An unknown code leaves the combo
                // with no selection.
                string pr = vfu.SET_productie_pe_baza_de();
                if (pr == "BF") { combo_productie.SelectedIndex = 0; }
                if (pr == "BAR") { combo_productie.SelectedIndex = 1; }
                if (pr == "FACT") { combo_productie.SelectedIndex = 2; }
                if (pr == "MAN") { combo_productie.SelectedIndex = 3; }
                if (pr == "BFNC") { combo_productie.SelectedIndex = 4; }


            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings::FillProductie" + ex.ToString());
            }
        }


        /// <summary>
        /// Maps the saved boolean onto two options. true selects the average-of-receptions option
        /// at position 0, and false selects the last-received option at position 1.
        /// </summary>
        private void FillValoareInventar()
        {
            try
            {
                combo_valinv.Items.Clear();

                combo_valinv.Items.Add("cu media val. receptiilor cf. stoc");//media
                combo_valinv.Items.Add("cu valoarea ultimului produs receptionat");//ultimul

                if (vfu.SET_ValoareInventarCalculMedie()){ combo_valinv.SelectedIndex = 0; }
                else combo_valinv.SelectedIndex = 1;


            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings::FillProductie" + ex.ToString());
            }
        }

        /// <summary>
        /// Loads active payment types (STATUS='OK') sorted by name and selects the one whose ID
        /// equals the saved default.
        /// </summary>
        private void FillTipPlata()
        {
            try
            {
                int crttip_id = vfu.SET_default_plata();
                combo_mod_plata.Items.Clear();

                IDbCommand dbcmd;
                dbcmd = vfdbcon.CreateCommand();


                dbcmd.CommandText = "SELECT ID,DENUMIRE FROM TIP_PLATA WHERE STATUS='OK' ORDER BY DENUMIRE";

                IDataReader dr;
                dr = dbcmd.ExecuteReader();
                // ii starts at -1 and is incremented before each add, so it equals the position of
                // the row just added: the first row gives 0, the second 1.
                int ii = -1;
                // idx defaults to 0, so a saved ID that is not among the active rows selects the
                // first payment type alphabetically.
                int idx = 0;
                // ok records whether any row was read. With an empty result nothing is selected
                // and the user is told to add a payment method.
                bool ok = false;
                while (dr.Read())
                {
                    ii++;
                    ok = true;
                    int cid = dr.GetInt32(0);
                    combo_mod_plata.Items.Add(dr.GetString(1));

                    if (crttip_id == cid) { idx = ii; }
                }
                dr.Close();
                dr.Dispose();
                dbcmd.Dispose();

                //set default tip plata
                if (ok) { combo_mod_plata.SelectedIndex = idx; }
                else
                {
                    MessageBox.Show("Nu nici o modalitate de plata introdusa! " +
                    "Va rugam sa introduceti o modalitate de plata noua!",
                    "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                //end set default tip plata
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings::FillTipPlata" + ex.ToString());
            }
        }


        /// <summary>
        /// Loads currency abbreviations, except the row with ID 1, sorted by abbreviation. It uses
        /// the same position tracking as FillTipPlata: the matching ID is selected, the first row
        /// is the fallback, and an empty result shows an error box.
        /// </summary>
        private void FillExchanges()
        {
            try
            {
                int crt_id = vfu.SET_default_exchange();
                combo_valuta.Items.Clear();

                IDbCommand dbcmd;
                dbcmd = vfdbcon.CreateCommand();


                dbcmd.CommandText = "SELECT ID,PRESCURTARE FROM VALUTE WHERE ID!=1 ORDER BY PRESCURTARE";

                IDataReader dr;
                dr = dbcmd.ExecuteReader();
                int ii = -1;
                int idx = 0;
                bool ok = false;
                while (dr.Read())
                {
                    ii++;
                    ok = true;
                    int cid = dr.GetInt32(0);
                    combo_valuta.Items.Add(dr.GetString(1));

                    if (crt_id == cid) { idx = ii; }
                }
                dr.Close();
                dr.Dispose();
                dbcmd.Dispose();

                //set default valuta
                if (ok) { combo_valuta.SelectedIndex = idx; }
                else
                {
                    MessageBox.Show("Nu nici o valuta introdusa! " +
                    "Va rugam sa introduceti o valuta!",
                    "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                //end set default valuta
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings::FillExchanges" + ex.ToString());
            }
        }

        /// <summary>
        /// Lists the jpg backgrounds in root_path/fundaluri after a "Fara fundal" entry at position
        /// 0 and selects the file whose short name equals the saved default.
        /// </summary>
        private void FillFundalFactura()
        {
            // These first steps run outside the try, so an exception from vfu or the combo here is
            // not caught or logged by this method.
            string crt = vfu.SET_default_fundal();
            string folder_path = vfu.root_path + "/fundaluri";
            combo_fundal.Items.Clear();

            combo_fundal.Items.Add("Fara fundal");

            try
            {
                // Creating the folder when it is missing lets Directory.GetFiles run on an empty
                // folder instead of throwing.
                if (!Directory.Exists(folder_path)){Directory.CreateDirectory(folder_path);}

                string[] jpg_files = Directory.GetFiles(folder_path, "*.jpg");


                int idx = 0;
                // index starts at 1 because "Fara fundal" occupies position 0. idx stays 0,
                // meaning no background, when the saved name is not found.
                int index = 1;
                for (int i = 0; i < jpg_files.Length; i++)
                {
                    if (File.Exists(jpg_files[i]))
                    {
                        // GetFiles returns the folder path, a separator and the file name. Cutting
                        // folder_path.Length + 1 characters leaves the bare name, so
                        // "<folder>/fundaluri\logo.jpg" becomes "logo.jpg".
                        string short_file_name = jpg_files[i].Substring(folder_path.Length + 1);
                        combo_fundal.Items.Add(short_file_name);
                        if (short_file_name == crt) { idx = index; }
                    }
                    index++;
                }

                combo_fundal.SelectedIndex = idx;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings::FillFundalFactura" + ex.ToString());
            }
        }

        /// <summary>
        /// Lists all product groups that have a parent, sorted by name, after a "! Primul gasit"
        /// entry at position 0, and selects the saved default group.
        /// </summary>
        private void FillGrup()
        {
            try
            {
                int cat_id = vfu.SET_DEFAUL_GRUP();
                combo_cat.Items.Clear();
                combo_cat.Items.Add("! Primul gasit");

                IDbCommand dbcmd;
                dbcmd = vfdbcon.CreateCommand();


                dbcmd.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE PARENT != 0 ORDER BY DENUMIRE";
                IDataReader dr;
                dr = dbcmd.ExecuteReader();

                // ii is incremented before each add, so the k-th row sits at position k, one past
                // the fixed first entry. index stays 0 when the saved ID is absent.
                int ii = 0;
                int index = 0;
                while (dr.Read())
                {
                    ii++;
                    int grupId = -1;
                    // A NULL ID becomes -1 and a NULL name becomes "N/A", so a row with missing
                    // data still takes a position and keeps later positions aligned.
                    if (!dr.IsDBNull(0)) { grupId = dr.GetInt32(0); }
                    string denumim = "N/A";
                    if (!dr.IsDBNull(1)) { denumim = dr.GetString(1); }

                    combo_cat.Items.Add(denumim);
                    if (grupId == cat_id) { index = ii; }
                }
                dr.Close();
                dr.Dispose();
                dbcmd.Dispose();
                combo_cat.SelectedIndex = index;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings:FillGrup:" + ex.ToString());
            }
        }

        /// <summary>
        /// Uses the same query and position logic as FillGrup, with "NA" as the position-0 entry
        /// that is kept when the saved packaging group is not found.
        /// </summary>
        private void FillAmbalaje()
        {
            try
            {
                int cat_id = vfu.SET_AMBALAJE_GRUP();
                combo_ambalaje.Items.Clear();
                combo_ambalaje.Items.Add("NA");

                IDbCommand dbcmd;
                dbcmd = vfdbcon.CreateCommand();


                dbcmd.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE PARENT != 0 ORDER BY DENUMIRE";
                IDataReader dr;
                dr = dbcmd.ExecuteReader();

                int ii = 0;
                int index = 0;
                while (dr.Read())
                {
                    ii++;
                    int grupId = -1;
                    if (!dr.IsDBNull(0)) { grupId = dr.GetInt32(0); }
                    string denumim = "N/A";
                    if (!dr.IsDBNull(1)) { denumim = dr.GetString(1); }

                    combo_ambalaje.Items.Add(denumim);
                    if (grupId == cat_id) { index = ii; }
                }
                dr.Close();
                dr.Dispose();
                dbcmd.Dispose();
                combo_ambalaje.SelectedIndex = index;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings:FillAmbalaje:" + ex.ToString());
            }
        }
        /// <summary>
        /// Uses the same query and position logic as FillGrup, with "NA" at position 0 as the
        /// fallback when the saved transport group is not found.
        /// </summary>
        private void FillTransport()
        {
            try
            {
                int cat_id = vfu.SET_TRANSPORT_GRUP();
                combo_transport.Items.Clear();
                combo_transport.Items.Add("NA");

                IDbCommand dbcmd;
                dbcmd = vfdbcon.CreateCommand();


                dbcmd.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE PARENT != 0 ORDER BY DENUMIRE";
                IDataReader dr;
                dr = dbcmd.ExecuteReader();

                int ii = 0;
                int index = 0;
                while (dr.Read())
                {
                    ii++;
                    int grupId = -1;
                    if (!dr.IsDBNull(0)) { grupId = dr.GetInt32(0); }
                    string denumim = "N/A";
                    if (!dr.IsDBNull(1)) { denumim = dr.GetString(1); }

                    combo_transport.Items.Add(denumim);
                    if (grupId == cat_id) { index = ii; }
                }
                dr.Close();
                dr.Dispose();
                dbcmd.Dispose();
                combo_transport.SelectedIndex = index;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings:FillTransport:" + ex.ToString());
            }
        }
        /// <summary>
        /// Fills two combos with the same child groups of the saved hotel management group. Each
        /// combo gets its own saved selection, and "NEALOCAT" at position 0 is the fallback for
        /// both.
        /// </summary>
        private void FillServHotel()
        {
            try
            {
                int gestiune_hotel_id = vfu.SET_HOTEL_GESTIUNE();

                int cat_id = vfu.SET_SERV_HOTEL_GRUP();
                int cat_prog_id = vfu.SET_SERV_HOTEL_GRUP_PROGR();

                combo_cat_serv_hotel.Items.Clear();
                combo_cat_serv_prog.Items.Clear();

                combo_cat_serv_hotel.Items.Add("NEALOCAT");
                combo_cat_serv_prog.Items.Add("NEALOCAT");

                IDbCommand dbcmd;
                dbcmd = vfdbcon.CreateCommand();

                // The integer ID is concatenated into the SQL, so the list holds only groups whose
                // PARENT equals it.
                dbcmd.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = " + 
                    gestiune_hotel_id + " ORDER BY DENUMIRE";


                IDataReader dr;
                dr = dbcmd.ExecuteReader();

                // One counter serves both combos because they receive identical items in the same
                // order. Each combo keeps its own matched index.
                int ii = 0;
                int index = 0;
                int index_prog = 0;
                while (dr.Read())
                {
                    ii++;
                    int grupId = -1;
                    if (!dr.IsDBNull(0)) { grupId = dr.GetInt32(0); }
                    string denumim = "N/A";
                    if (!dr.IsDBNull(1)) { denumim = dr.GetString(1); }

                    combo_cat_serv_hotel.Items.Add(denumim);
                    combo_cat_serv_prog.Items.Add(denumim);

                    if (grupId == cat_id) { index = ii; }
                    if (grupId == cat_prog_id) { index_prog = ii; }
                }
                dr.Close();
                dr.Dispose();
                dbcmd.Dispose();

                combo_cat_serv_hotel.SelectedIndex = index;
                combo_cat_serv_prog.SelectedIndex = index_prog;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings:FillServHotel:" + ex.ToString());
            }
        }

        /// <summary>
        /// Fills two VAT combos from the TVA table in order of TVA_VAL while showing TVA_NAME. Only
        /// combo_tva gets the "! Primul gasit" entry at position 0.
        /// </summary>
        private void FillTva()
        {
            try
            {
                int tva_id = vfu.SET_DEFAUL_TVA();
                int tva_hotel_id = vfu.SET_HOTEL_TVA();

                combo_tva.Items.Clear();
                combo_tva_hotel.Items.Clear();

                combo_tva.Items.Add("! Primul gasit");

                IDbCommand dbcmd;
                dbcmd = vfdbcon.CreateCommand();


                dbcmd.CommandText = "SELECT ID,TVA_NAME FROM TVA ORDER BY TVA_VAL";
                IDataReader dr;
                dr = dbcmd.ExecuteReader();

                int ii = 0;
                int index = 0;
                // index_hotel defaults to 0, the first VAT row in the hotel list, when the saved
                // hotel VAT ID is not found.
                int index_hotel = 0;
                while (dr.Read())
                {
                    ii++;
                    int tvaId = -1;
                    if (!dr.IsDBNull(0)) { tvaId = dr.GetInt32(0); }
                    string denumim = "N/A";
                    if (!dr.IsDBNull(1)) { denumim = dr.GetString(1); }

                    combo_tva.Items.Add(denumim);
                    combo_tva_hotel.Items.Add(denumim);

                    // In combo_tva the row sits at ii because of the extra first entry. In
                    // combo_tva_hotel the same row sits at ii - 1. With rows X and Y, Y is at 2 in
                    // combo_tva and at 1 in combo_tva_hotel.
                    if (tvaId == tva_id) { index = ii; }
                    if (tvaId == tva_hotel_id) { index_hotel = ii - 1; }
                }
                dr.Close();
                dr.Dispose();
                dbcmd.Dispose();
                combo_tva.SelectedIndex = index;
                combo_tva_hotel.SelectedIndex = index_hotel;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings:FillTva:" + ex.ToString());
            }
        }

        /// <summary>
        /// Lists the top-level groups (PARENT = 0) after a "NEALOCAT" entry and selects the one
        /// saved as the hotel management group. FillServHotel reads its child groups from that same
        /// saved value.
        /// </summary>
        private void FillGestiuneHoteliera()
        {
            try
            {
                int gestiune_hotel_id = vfu.SET_HOTEL_GESTIUNE();
                combo_gest_hotel.Items.Clear();
                combo_gest_hotel.Items.Add("NEALOCAT");



                IDbCommand dbcmd;
                dbcmd = vfdbcon.CreateCommand();


                dbcmd.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
                IDataReader dr;
                dr = dbcmd.ExecuteReader();


                // ii starts at 1 and grows after each add, giving the same positions as the
                // increment-first loops above, because "NEALOCAT" is at 0.
                int ii = 1;
                int index = 0;
                while (dr.Read())
                {
                    int grupId = -1;
                    if (!dr.IsDBNull(0)) { grupId = dr.GetInt32(0); }
                    string denumim = "N/A";
                    if (!dr.IsDBNull(1)) { denumim = dr.GetString(1); }

                    combo_gest_hotel.Items.Add(denumim);
                    if (grupId == gestiune_hotel_id) { index = ii; }
                    ii++;
                }
                dr.Close();
                dr.Dispose();
                dbcmd.Dispose();



                if (combo_gest_hotel.Items.Count > 0)
                { combo_gest_hotel.SelectedIndex = index; }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GeneralSettings:FillGestiuneHoteliera:" + ex.ToString());
            }
        }


        /// <summary>
        /// Adds the integers 1 to 3 as boxed ints, not strings, and selects 1. The list is not
        /// cleared first.
        /// </summary>
        private void FillMese()
        {
            for (int i = 1; i <= 3; i++) { combo_masatip.Items.Add(i); }
            combo_masatip.SelectedIndex = 0;
        }

        /// <summary>
        /// Offers a single "Automat" option and selects it.
        /// </summary>
        private void FillScadeLaFacturare()
        {
            combo_scade_la_factura.Items.Clear();
            combo_scade_la_factura.Items.Add("Automat");
            combo_scade_la_factura.SelectedIndex = 0;
        }


    }
}
