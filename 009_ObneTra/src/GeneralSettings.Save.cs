/*
 * Saves the settings form in three stages: read the controls, write the database, then write local
 * files. The Save button handler reads every control and turns checkboxes into "YES"/"NO" strings.
 * Combo selections become fixed codes, or ids looked up through vfu, and text boxes become
 * literals escaped by SqlText. It then replaces the VF_SETTINGS rows for a fixed list of keys with
 * a DELETE and one EXECUTE BLOCK of INSERTs, both inside a single Firebird transaction on vfdbcon.
 * After commit it passes font sizes and a map code to vfu and rewrites several plain-text files
 * under vfu.root_path. Any exception rolls back a still-open transaction, logs the last SQL with
 * the box_wr_pass value masked, and leaves the form open.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.IO;
using System.Windows.Forms;

namespace ObneTra
{
    public partial class GeneralSettings : Form
    {
        /// <summary>
        /// Doubles each apostrophe so the value can sit between single quotes in the generated SQL.
        /// For example, O'Neil becomes O''Neil, which Firebird reads back as O'Neil. A null value
        /// yields an empty string, so an empty literal '' is written rather than an exception being
        /// thrown. Nothing else is changed, so any value concatenated without this helper must
        /// already be free of apostrophes.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs when Save is pressed. It collects every value first, then writes the database, then
        /// the files, and closes the form only if all of that succeeded. Any exception jumps to the
        /// catch block at the end, which leaves the form open with the user's edits still in the
        /// controls.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            // Holds the statement currently being run so the catch block can log it. It stays
            // empty while controls are read, so a failure in that phase logs an empty command.
            string sql = "";
            // Null until BeginTransaction and set back to null after Commit. The catch block
            // relies on this to roll back only a transaction that is still open.
            FbTransaction fbt = null;
            try
            {
                // Each combo that may have no selection follows the same pattern. It yields an
                // empty string when SelectedItem is null, otherwise the item's text. That string
                // is then stored as is or passed to a vfu lookup.
                string deffactura = "";
                if (combo_tip_factura.SelectedItem != null)
                    deffactura = combo_tip_factura.SelectedItem.ToString();

                string defaviz = "";
                if (combo_tip_aviz.SelectedItem != null)
                    defaviz = combo_tip_aviz.SelectedItem.ToString();

                string defproforma = "";
                if (combo_tip_proforma.SelectedItem != null)
                    defproforma = combo_tip_proforma.SelectedItem.ToString();

                string plata = "";
                if (combo_mod_plata.SelectedItem != null)
                    plata = combo_mod_plata.SelectedItem.ToString();
                // DEF_PLATA stores the id that vfu.GetTipPlataId returns for the selected text,
                // not the text itself. The empty string is passed on when nothing is selected.
                int idplata = vfu.GetTipPlataId(plata);

                string fundal = "";
                if (combo_fundal.SelectedItem != null)
                    fundal = combo_fundal.SelectedItem.ToString();

                string valuta = "";
                if (combo_valuta.SelectedItem != null)
                    valuta = combo_valuta.SelectedItem.ToString();
                // DEF_EXCHANGE is likewise stored as the id returned for the selected currency
                // text.
                int idexchange = vfu.GetExchangeId(valuta);

                // NumericUpDown values are decimal, and these casts drop any fraction toward zero,
                // so 3.7 is saved as 3.
                int nrlength = (int)numeric_zeros.Value;
                int casamaxtva = (int)numeric_tva_grup.Value;
                int casamaxprodgrup = (int)numeric_grupa_articole.Value;
                int casadepartament = (int)numeric_departament.Value;
                int casatlpos = (int)num_tl_pos.Value;

                // CASA_TLPOS is saved as the larger of the two numbers. With num_tl_pos at 2 and
                // numeric_posnr at 5 it becomes 5, while 7 and 5 keep 7.
                if (numeric_posnr.Value > casatlpos)
                    casatlpos = (int)numeric_posnr.Value;

                // Kept as a decimal and concatenated into the SQL later, so its text uses the
                // current culture's decimal separator.
                decimal nrbonuspoint = numeric_bonuspoint.Value;

                int minpuncte = 0;
                // On failure, int.TryParse writes 0 to minpuncte, so empty or non-numeric text
                // saves BfMinPuncte as 0.
                int.TryParse(box_minimBf.Text, out minpuncte);

                int maxpuncte = 9999;
                // A failed TryParse overwrites maxpuncte with 0, so it is set back to 9999 here.
                // Text "abc" saves 9999, while "150" saves 150.
                if (!int.TryParse(box_maxPuncte.Text, out maxpuncte))
                    maxpuncte = 9999;

                decimal taxahotel = numeric_taxa_proc.Value;

                string scanpath = box_scanner.Text;

                string defcat = "";
                if (combo_cat.SelectedItem != null)
                    defcat = combo_cat.SelectedItem.ToString();
                // GetIdCategorie is called with false for combo_cat, combo_ambalaje,
                // combo_transport and the two hotel service combos. It is called with true for
                // combo_gest, combo_gesttouch, combo_gestmp and combo_gest_hotel. In every case
                // the returned id is stored, not the selected name.
                int iddefcat = vfu.GetIdCategorie(defcat, false);

                string gestlocal = "";
                if (combo_gest.SelectedItem != null)
                    gestlocal = combo_gest.SelectedItem.ToString();
                // This pair is used twice. The id goes to DEF_GEST in the database, and both the
                // id and the raw combo text go to gestiune.conf after commit.
                int gidlocal = vfu.GetIdCategorie(gestlocal, true);

                string gesttouch = "";
                if (combo_gesttouch.SelectedItem != null)
                    gesttouch = combo_gesttouch.SelectedItem.ToString();
                int gidtouch = vfu.GetIdCategorie(gesttouch, true);

                // NP_GEST is always saved as -1, because no control feeds this value.
                int pidnp = -1;

                string gestmp = "";
                if (combo_gestmp.SelectedItem != null)
                    gestmp = combo_gestmp.SelectedItem.ToString();
                int gidmp = vfu.GetIdCategorie(gestmp, true);

                string ambalaj = "";
                if (combo_ambalaje.SelectedItem != null)
                    ambalaj = combo_ambalaje.SelectedItem.ToString();
                int idambalaj = vfu.GetIdCategorie(ambalaj, false);

                string transport = "";
                if (combo_transport.SelectedItem != null)
                    transport = combo_transport.SelectedItem.ToString();
                int idtransport = vfu.GetIdCategorie(transport, false);

                string servhotel = "";
                if (combo_cat_serv_hotel.SelectedItem != null)
                    servhotel = combo_cat_serv_hotel.SelectedItem.ToString();
                int idservhotel = vfu.GetIdCategorie(servhotel, false);

                string servprog = "";
                if (combo_cat_serv_prog.SelectedItem != null)
                    servprog = combo_cat_serv_prog.SelectedItem.ToString();
                int idservprog = vfu.GetIdCategorie(servprog, false);

                // With nothing selected, STARTWINDOW falls back to BAR rather than to an empty
                // string.
                string startwindow = "BAR";
                if (combo_startwindow.SelectedItem != null)
                    startwindow = combo_startwindow.SelectedItem.ToString();

                // Index 0 maps to comenzi and index 2 to bfcom. Any other index, including 1 and
                // -1 for no selection, leaves bf.
                string ztip = "bf";
                if (combo_ztip.SelectedIndex == 0)
                    ztip = "comenzi";
                if (combo_ztip.SelectedIndex == 2)
                    ztip = "bfcom";

                string becport = "";
                if (cmbPortName.SelectedItem != null)
                    becport = cmbPortName.SelectedItem.ToString();

                // BECPORTTYPE is the first character of the selected item, or 1 when nothing is
                // selected. An item with empty text would make Substring throw. That lands in the
                // catch block before the transaction starts, so nothing at all is saved.
                string becporttype = "1";
                if (cmb_biliard_cutia.SelectedItem != null)
                    becporttype = cmb_biliard_cutia.SelectedItem.ToString().Substring(0, 1);

                // These three texts are saved as BIL_IP, BIL_U and BIL_P through SqlText. When the
                // catch block logs SQL, it masks the box_wr_pass value.
                string wrip = box_wr_ip.Text;
                string wruser = box_wr_user.Text;
                string wrpass = box_wr_pass.Text;

                string tva = "";
                if (combo_tva.SelectedItem != null)
                    tva = combo_tva.SelectedItem.ToString();
                // DEF_TVA and HOTEL_TVA both come from vfu.GetTvaId, fed with the text of the
                // respective combo.
                int idtva = vfu.GetTvaId(tva);

                string tvahotel = "";
                if (combo_tva_hotel.SelectedItem != null)
                    tvahotel = combo_tva_hotel.SelectedItem.ToString();
                int idtvahq = vfu.GetTvaId(tvahotel);

                // The five printer names are written only to printer.conf after commit and never
                // reach VF_SETTINGS.
                string p1 = "";
                if (combo_printer1.SelectedItem != null)
                    p1 = combo_printer1.SelectedItem.ToString();

                string p2 = "";
                if (combo_printer2.SelectedItem != null)
                    p2 = combo_printer2.SelectedItem.ToString();

                string p3 = "";
                if (combo_printer3.SelectedItem != null)
                    p3 = combo_printer3.SelectedItem.ToString();

                string p4 = "";
                if (combo_printer4.SelectedItem != null)
                    p4 = combo_printer4.SelectedItem.ToString();

                string p5 = "";
                if (combo_printer5.SelectedItem != null)
                    p5 = combo_printer5.SelectedItem.ToString();

                string bilprod1 = box_codpr_masa1.Text;
                string bilprod2 = box_codpr_masa2.Text;
                string bilprod3 = box_codpr_masa3.Text;

                string zona1 = box_zona1.Text;
                string zona2 = box_zona2.Text;
                string zona3 = box_zona3.Text;
                string zona4 = box_zona4.Text;
                string zona5 = box_zona5.Text;

                string ledtext1 = box_led1.Text;
                string ledtext2 = box_led2.Text;
                // Apostrophes in the LED texts become backticks instead of being escaped by
                // SqlText, so the stored text never contains an apostrophe. Joe's, for example, is
                // saved as Joe`s.
                ledtext1 = ledtext1.Replace("'", "`");
                ledtext2 = ledtext2.Replace("'", "`");

                string backupdir = box_backupdir.Text;

                // Saved as BackupCounter, with only the integer part kept.
                int backupcounter = (int)num_arhivenr.Value;

                // PRODUCTIE_BF stays BAR when nothing is selected. Indexes 0 to 4 map to BF, BAR,
                // FACT, MAN and BFNC, so index 1 and no selection store the same value.
                string productie = "BAR";

                if (combo_productie.SelectedItem != null)
                {
                    if (combo_productie.SelectedIndex == 0)
                        productie = "BF";
                    if (combo_productie.SelectedIndex == 1)
                        productie = "BAR";
                    if (combo_productie.SelectedIndex == 2)
                        productie = "FACT";
                    if (combo_productie.SelectedIndex == 3)
                        productie = "MAN";
                    if (combo_productie.SelectedIndex == 4)
                        productie = "BFNC";
                }

                // Index 1 gives en and index 2 gives hu. Index 0 and no selection both give ro.
                string poslang = "ro";
                if (combo_language.SelectedIndex == 1)
                    poslang = "en";
                if (combo_language.SelectedIndex == 2)
                    poslang = "hu";

                // Only index 1 selects factura; every other state, including no selection, stores
                // aviz.
                string stornodoc = "aviz";
                if (combo_stornodoc.SelectedIndex == 1)
                    stornodoc = "factura";

                // Every flag defaults to "NO" and only turns "YES" through its control below.
                // Flags that no control sets, such as pdfprint, autobreak and np57compact, are always
                // saved as "NO".
                string scstproform = "NO";
                string scstaviz = "NO";
                string scstfact = "NO";
                string prewprint = "NO";
                string prethide = "NO";
                string pdfprint = "NO";
                string autobf = "NO";
                string hidebrut = "NO";
                string invhide = "NO";
                string headsm = "NO";
                string attstocneg = "NO";
                string attpretmic = "NO";
                string chitpefact = "NO";
                string closeprodonsave = "NO";
                string nostoc = "NO";
                string justen = "NO";
                string gestendet = "NO";
                string membriiadm = "NO";
                string gobnr = "NO";
                string discadm = "NO";
                string rr_farmacie = "NO";
                string rr_recept = "NO";
                string rr_modfact = "NO";
                string accmultpret = "NO";
                string rr_lot = "NO";
                string stornobf = "NO";
                string rr_euro = "NO";
                string rr_nir = "NO";
                string adunaprodcom = "NO";
                // SEP_PRODCOM and RAPGESTZ start empty rather than NO, because each carries a code
                // picked from a combo instead of a YES/NO flag.
                string sepprodcom = "";
                string zclose = "NO";
                string z24 = "NO";
                string autobreak = "NO";
                string stocadm = "NO";
                string multikelner = "NO";
                string ccomanda = "NO";
                string monogest = "NO";
                string autoingr = "NO";
                string devpiese = "NO";
                string posrestcl = "NO";
                string npdirect = "NO";
                string protocol = "NO";
                string viramentbf = "NO";
                string punctebf = "NO";
                string touchgestex = "NO";
                string barzdet = "NO";
                string barzstoc = "NO";
                string npstoc = "NO";
                string npclose = "NO";
                string vinvmed = "NO";
                string hidecard = "NO";
                string retadm = "NO";
                string moveadm = "NO";
                string fdubluc = "NO";
                string hideplata = "NO";
                string restbon = "NO";
                string rapadmin = "NO";
                string np57compact = "NO";
                string protadm = "NO";
                string statiune = "NO";
                string modsosire = "NO";
                string pretpecomanda = "NO";
                string timpcomanda = "NO";
                string tva9delivery = "NO";
                string confirmaselfcard = "NO";
                string confirmaselfcash = "NO";
                string selfactiv = "NO";
                string nrcomandapebf = "NO";
                string resetcomanda = "NO";
                string avzero = "NO";
                string tvainc = "NO";
                string nrbon = "NO";
                string entertastat = "NO";
                string f7tas = "NO";
                string cmdgest = "NO";
                string printercat = "NO";
                string virament2ex = "NO";
                string rapgestz = "";
                string discbf = "NO";
                string mapnote = "NO";
                string langdoc = "NO";
                string punctepartial = "NO";
                string puncteminus = "NO";
                string stocfastfood = "NO";

                if (check_scad_prof.Checked)
                    scstproform = "YES";
                if (check_scad_aviz.Checked)
                    scstaviz = "YES";
                // SCADE_STOC_FACT comes from a combo, not a checkbox. Index 0 means YES, and any
                // other index or no selection means NO.
                if (combo_scade_la_factura.SelectedIndex == 0)
                    scstfact = "YES";

                if (check_print_prew.Checked)
                    prewprint = "YES";
                if (check_ascunde_pret_aviz.Checked)
                    prethide = "YES";

                if (check_auto_bf.Checked)
                    autobf = "YES";
                if (check_ascunde_brut.Checked)
                    hidebrut = "YES";

                if (check_ascunde_val_inv.Checked)
                    invhide = "YES";
                if (check_header_subtire.Checked)
                    headsm = "YES";

                if (check_att_stoc_neg.Checked)
                    attstocneg = "YES";
                if (check_att_pretmic.Checked)
                    attpretmic = "YES";

                if (check_chit_pe_fact.Checked)
                    chitpefact = "YES";
                // check_fara_stoc takes priority over check_att_stoc_neg. When it is ticked,
                // ATT_STOC_NEG is forced back to NO even if its own box was ticked, so NO_STOC and
                // ATT_STOC_NEG are never both saved as YES.
                if (check_fara_stoc.Checked)
                {
                    nostoc = "YES";
                    attstocneg = "NO";
                }

                if (check_close_prod_on_save.Checked)
                    closeprodonsave = "YES";

                if (check_just_english.Checked)
                    justen = "YES";

                if (check_gest_en_detail.Checked)
                    gestendet = "YES";
                if (check_membri_just_admin.Checked)
                    membriiadm = "YES";
                if (check_go_bnr.Checked)
                    gobnr = "YES";
                if (check_discount_doar_adm.Checked)
                    discadm = "YES";
                if (check_farmacie.Checked)
                    rr_farmacie = "YES";
                if (check_auto_add_rec.Checked)
                    rr_recept = "YES";
                if (check_modfact_adm.Checked)
                    rr_modfact = "YES";
                if (check_stoc_admin.Checked)
                    stocadm = "YES";
                // check_npdirect feeds the NPCLOSE key, while check_np_close_bon feeds the
                // separate NP_CLOSE key further down.
                if (check_npdirect.Checked)
                    npdirect = "YES";
                if (check_hidecard.Checked)
                    hidecard = "YES";

                if (check_accepta_multiple_preturi_pe_produs.Checked)
                    accmultpret = "YES";
                if (check_loturi.Checked)
                    rr_lot = "YES";
                if (check_stornoBfOn.Checked)
                    stornobf = "YES";
                if (check_euro.Checked)
                    rr_euro = "YES";
                if (check_barcode_receptie.Checked)
                    rr_nir = "YES";

                if (check_aduna_prodcom.Checked)
                    adunaprodcom = "YES";

                // Index 0 or no selection leaves SEP_PRODCOM empty. Indexes 1, 2 and 3 store
                // LIV110, LIV55 and PROD55.
                if (combo_etibar.SelectedIndex == 1)
                    sepprodcom = "LIV110";
                if (combo_etibar.SelectedIndex == 2)
                    sepprodcom = "LIV55";
                if (combo_etibar.SelectedIndex == 3)
                    sepprodcom = "PROD55";

                if (check_zzero.Checked)
                    zclose = "YES";
                if (check_z24.Checked)
                    z24 = "YES";

                if (check_multikelner.Checked)
                    multikelner = "YES";

                if (check_comanda_compacta.Checked)
                    ccomanda = "YES";

                if (check_stoc_parent_gest.Checked)
                    monogest = "YES";

                if (check_scade_ingredient_automat.Checked)
                    autoingr = "YES";

                if (check_deviz_o_pozitie.Checked)
                    devpiese = "YES";

                if (check_calcul_rest.Checked)
                    posrestcl = "YES";

                if (check_protocol.Checked)
                    protocol = "YES";

                if (check_virament_bf.Checked)
                    viramentbf = "YES";

                if (check_punctebf.Checked)
                    punctebf = "YES";

                if (check_exclusiv_touchgest.Checked)
                    touchgestex = "YES";
                if (check_np_scade_stoc.Checked)
                    npstoc = "YES";
                if (check_np_close_bon.Checked)
                    npclose = "YES";

                if (check_aviz_inv.Checked)
                    avzero = "YES";

                // Same shape for RAPGESTZ: index 0 or none stores an empty value, and indexes 1 to
                // 3 store CASA, RAP and RAPMARFA.
                if (combo_zrapgest.SelectedIndex == 1)
                    rapgestz = "CASA";
                if (combo_zrapgest.SelectedIndex == 2)
                    rapgestz = "RAP";
                if (combo_zrapgest.SelectedIndex == 3)
                    rapgestz = "RAPMARFA";

                // VINVMED is YES only for the first entry of combo_valinv; any other entry or no
                // selection keeps NO.
                if (combo_valinv.SelectedIndex == 0)
                    vinvmed = "YES";

                if (check_retur_doar_admin.Checked)
                    retadm = "YES";

                if (check_mutare_doar_admin.Checked)
                    moveadm = "YES";

                if (check_protocol_admin.Checked)
                    protadm = "YES";

                if (check_nota_dezactivata.Checked)
                    fdubluc = "YES";

                if (check_ascunde_mod_plata.Checked)
                    hideplata = "YES";

                if (check_restpebon.Checked)
                    restbon = "YES";

                if (check_rapadm.Checked)
                    rapadmin = "YES";

                if (check_puncte_partial.Checked)
                    punctepartial = "YES";

                if (check_puncteminus.Checked)
                    puncteminus = "YES";

                if (check_statiune.Checked)
                    statiune = "YES";

                if (check_data_modif.Checked)
                    modsosire = "YES";

                if (check_pretpecomanda.Checked)
                    pretpecomanda = "YES";

                if (check_timpcomanda.Checked)
                    timpcomanda = "YES";

                if (check_tva_delivery.Checked)
                    tva9delivery = "YES";

                if (check_selfcard.Checked)
                    confirmaselfcard = "YES";
                if (check_selfcash.Checked)
                    confirmaselfcash = "YES";
                if (checkSelfActiv.Checked)
                    selfactiv = "YES";

                if (check_stoc_fastfood.Checked)
                    stocfastfood = "YES";

                if (check_NrComandePeBf.Checked)
                    nrcomandapebf = "YES";

                if (check_resetcomanda.Checked)
                    resetcomanda = "YES";

                if (check_tvalaincasare.Checked)
                    tvainc = "YES";

                if (check_afisare_nr_bon.Checked)
                    nrbon = "YES";
                if (check_enter.Checked)
                    entertastat = "YES";
                if (check_tastatura_f7.Checked)
                    f7tas = "YES";
                if (check_cmdgest.Checked)
                    cmdgest = "YES";

                // PRINTER_CAT is YES only at index 1. DISCBFGLOBAL below applies the same rule to
                // combo_discount_bf.
                if (combo_gestcat.SelectedIndex == 1)
                    printercat = "YES";

                if (check_2ex_virament.Checked)
                    virament2ex = "YES";

                if (combo_discount_bf.SelectedIndex == 1)
                    discbf = "YES";
                if (check_show_map_on_note.Checked)
                    mapnote = "YES";

                if (check_langDoc.Checked)
                    langdoc = "YES";

                // LIKE_MODE is FILTER_LEFT_PROD for index 1 and FILTER_ANY_PROD for everything
                // else.
                string likemode = "FILTER_ANY_PROD";
                if (combo_cum_caut.SelectedIndex == 1)
                    likemode = "FILTER_LEFT_PROD";

                string tx1 = box_text1.Text;
                string tx2 = box_text2.Text;
                string tx3 = box_text3.Text;
                string tx4 = box_text4.Text;
                string tx5 = box_text5.Text;

                // BANDA_1 is 80 for index 1 and 99 for index 2. Anything else, including no
                // selection, gives 57.
                string banda = "57";
                if (combo_banda1.SelectedIndex == 1)
                    banda = "80";
                if (combo_banda1.SelectedIndex == 2)
                    banda = "99";

                string hotelgest = "";
                if (combo_gest_hotel.SelectedItem != null)
                    hotelgest = combo_gest_hotel.SelectedItem.ToString();
                // HOTEL_GEST stores the id looked up with true as the second argument, like the
                // other gest combos.
                int ghotel = vfu.GetIdCategorie(hotelgest, true);

                // BAR_LOGOUT is kept as the raw decimal, so any fraction survives and the current
                // culture picks the separator.
                decimal autlog = numeric_bar_logout.Value;

                // Each code is the decimal's ToString under the current culture, and that text is
                // stored unchanged.
                string codcantar = num_codcantar.Value.ToString();
                string codintern = num_codintern.Value.ToString();
                string codinchiriabil = num_codinchiriabil.Value.ToString();

                int tlfocus = (int)numeric_autofocus.Value;

                // This number goes only to posnr.conf after commit. The SecurityIp and PosIp keys
                // use vfu.posnr instead, so changing the number here does not rename those keys
                // during this save.
                int posnr = (int)numeric_posnr.Value;

                string bar2niv = "NO";
                // BAR2NIV, BARZDET and BARZSTOC follow the same default-NO, ticked-YES rule as the
                // flags above.
                if (check_2nivele.Checked)
                    bar2niv = "YES";
                if (check_bar_zdet.Checked)
                    barzdet = "YES";
                if (check_stocz.Checked)
                    barzstoc = "YES";

                // The FF_JUD, FF_LOC and FF_STRADA texts are saved through SqlText.
                string ffjud = box_ffjud.Text;
                string ffloc = box_fforas.Text;
                string ffstrada = box_ffstrazi.Text;

                // A failed parse is swallowed, and IMPOZIT1 is then saved as 0. decimal.Parse
                // follows the current culture, so whether "9.5" or "9,5" parses depends on it.
                decimal impsut = 0;
                try
                {
                    impsut = decimal.Parse(box_impozit_sut.Text);
                }
                catch (Exception) { }

                // FONDMEDIU uses the same fallback: text that cannot be parsed is saved as 0.
                decimal fsut = 0;
                try
                {
                    fsut = decimal.Parse(box_fondmediu_sut.Text);
                }
                catch (Exception) { }

                // The three meal texts go to HOTEL_MD, HOTEL_PR and HOTEL_CI through SqlText.
                string txt_micdejun = box_micdejun.Text;
                string txt_pranz = box_pranz.Text;
                string txt_cina = box_cina.Text;

                string bacsiscod = box_codbacsis.Text;

                string smslivr = box_smslivrare.Text;

                // Leading and trailing spaces are dropped before the two per-POS IP keys are
                // written.
                string securityip = box_ipsec.Text.Trim();
                string posip = box_posIp.Text.Trim();

                // Removes the rows for every key this save writes, so each inserted key ends up
                // with the single row from this save. Keys in this list that the block below does
                // not insert, such as PRINTER_1 to PRINTER_4, DATECS_TWO, BF_UNIC, CASA_TLPOSMENT
                // and RELOADZONA, have no row afterwards. The SecurityIp and PosIp keys carry
                // vfu.posnr as a suffix, so with posnr 3 only SecurityIp3 and PosIp3 are touched.
                // A new key must be added both here and in the insert block, or saving twice would
                // leave duplicates or lose it.
                sql =
                    "DELETE FROM VF_SETTINGS WHERE VFKEY='SCADE_STOC_PROFORMA' OR " +
                    "VFKEY='SCADE_STOC_AVIZ' OR VFKEY='SCADE_STOC_FACT' OR " +
                    " VFKEY='PRINT_PREW' OR " +
                    " VFKEY='PRET_AVIZ_NU' OR " +
                    " VFKEY='ARCH_PDF' OR " +
                    " VFKEY='AUTO_BF' OR " +
                    " VFKEY='HIDE_BR' OR " +
                    " VFKEY='HIDE_INV' OR " +
                    " VFKEY='HEAD_SM' OR " +
                    " VFKEY='NR_LENGTH' OR " +
                    " VFKEY='ATT_STOC_NEG' OR " +
                    " VFKEY='ATT_PRETMIC' OR " +
                    " VFKEY='CASA_MAX_TVA' OR " +
                    " VFKEY='CASA_MAX_PRODGRUP' OR " +
                    " VFKEY='CASA_DEPARTAMENT' OR " +
                    " VFKEY='CASA_TLPOSMENT' OR " +
                    " VFKEY='CF_ON_FACT' OR " +
                    " VFKEY='LIKE_MODE' OR " +
                    " VFKEY='BF_UNIC' OR " +
                    " VFKEY='NO_STOC' OR " +
                    " VFKEY='PRINTER_1' OR VFKEY='PRINTER_2' OR VFKEY='PRINTER_3' OR VFKEY='PRINTER_4' OR " +
                    " VFKEY='COMTEXT_1' OR " +
                    " VFKEY='COMTEXT_2' OR " +
                    " VFKEY='COMTEXT_3' OR " +
                    " VFKEY='COMTEXT_4' OR " +
                    " VFKEY='COMTEXT_5' OR " +
                    " VFKEY='BANDA_1' OR " +
                    " VFKEY='CLOSE_PROD_ON_SAVE' OR " +
                    " VFKEY='DEF_GRUP' OR " +
                    " VFKEY='DEF_TVA' OR " +
                    " VFKEY='HOTEL_TVA' OR " +
                    " VFKEY='BONUSPOINT' OR " +
                    " VFKEY='GEST_ENDET' OR " +
                    " VFKEY='DISC_ADM' OR " +
                    " VFKEY='STOC_ADM' OR " +
                    " VFKEY='FARMACIE' OR " +
                    " VFKEY='AUTO_PROD_RECEPTIE' OR " +
                    " VFKEY='PRODUCTIE_BF' OR " +
                    " VFKEY='DEF_PROFORMA' OR " +
                    " VFKEY='DEF_FACTURA' OR " +
                    " VFKEY='DEF_AVIZ' OR " +
                    " VFKEY='DEF_PLATA' OR " +
                    " VFKEY='DEF_FUNDAL' OR " +
                    " VFKEY='DEF_EXCHANGE' OR " +
                    " VFKEY='GR_AMBALAJ' OR " +
                    " VFKEY='GR_TRANSP' OR " +
                    " VFKEY='GR_HOTEL' OR " +
                    " VFKEY='GR_HOTELPR' OR " +
                    " VFKEY='TAXA_HOTEL_PROC' OR " +
                    " VFKEY='HOTEL_GEST' OR " +
                    " VFKEY='JUST_EN' OR " +
                    " VFKEY='SCAN_PATH' OR " +
                    " VFKEY='DATECS_TWO' OR " +
                    " VFKEY='STARTWINDOW' OR " +
                    " VFKEY='MEMBRIIADM' OR " +
                    " VFKEY='BECPORT' OR " +
                    " VFKEY='BILPROD_1' OR VFKEY='BILPROD_2' OR VFKEY='BILPROD_3' OR " +
                    " VFKEY='GO_BNR' OR " +
                    " VFKEY='ZONA_1' OR VFKEY='ZONA_2' OR VFKEY='ZONA_3' OR VFKEY='ZONA_4' OR VFKEY='ZONA_5' OR " +
                    " VFKEY='BAR_LOGOUT' OR " +
                    " VFKEY='MODFACT_ADM' OR " +
                    " VFKEY='ACC_MULT_PRET_PE_PROD' OR " +
                    " VFKEY='LOTURI' OR " +
                    " VFKEY='StornoBF' OR " +
                    " VFKEY='EUROBF' OR " +
                    " VFKEY='NIRBARCODE' OR " +
                    " VFKEY='CODCANTAR' OR " +
                    " VFKEY='CODINTERN' OR " +
                    " VFKEY='CODINCHIRIABIL' OR " +
                    " VFKEY='ADUNA_PRODCOM' OR " +
                    " VFKEY='AUTOBREAK' OR " +
                    " VFKEY='DEF_GEST' OR " +
                    " VFKEY='MULTIKELNER' OR " +
                    " VFKEY='CCOMANDA' OR " +
                    " VFKEY='MONOGEST' OR " +
                    " VFKEY='SCAD_AUTOINGR' OR " +
                    " VFKEY='DEVPIESEFACT' OR " +
                    " VFKEY='CASA_FOCUS' OR " +
                    " VFKEY='POSRESTCL' OR " +
                    " VFKEY='TOUCH_GEST' OR " +
                    " VFKEY='NP_GEST' OR " +
                    " VFKEY='MP_GEST' OR " +
                    " VFKEY='TOUCHGESTEX' OR " +
                    " VFKEY='NPCLOSE' OR " +
                    " VFKEY='PROTOCOL' OR " +
                    " VFKEY='VIRAMENTBF' OR " +
                    " VFKEY='PUNCTEBF' OR " +
                    " VFKEY='BAR2NIV' OR " +
                    " VFKEY='BARZDET' OR " +
                    " VFKEY='NP_STOC' OR " +
                    " VFKEY='NP_CLOSE' OR " +
                    " VFKEY='VINVMED' OR " +
                    " VFKEY='FF_JUD' OR VFKEY='FF_LOC' OR VFKEY='FF_STRADA' OR " +
                    " VFKEY='HIDECARD' OR " +
                    " VFKEY='RET.ADM' OR " +
                    " VFKEY='MOVE.ADM' OR " +
                    " VFKEY='PROT.ADM' OR " +
                    " VFKEY='FDUBLUC1' OR " +
                    " VFKEY='HIDEPLATAF' OR " +
                    " VFKEY='RESTBON' OR " +
                    " VFKEY='RAPADMIN' OR " +
                    " VFKEY='NP_57COMPACT' OR " +
                    " VFKEY='IMPOZIT1' OR " +
                    " VFKEY='FONDMEDIU' OR " +
                    " VFKEY='STATIUNE' OR " +
                    " VFKEY='HOTEL_CW' OR " +
                    " VFKEY='HOTEL_CH' OR " +
                    " VFKEY='HOTEL_DX' OR " +
                    " VFKEY='HOTEL_DY' OR " +
                    " VFKEY='DISCBFGLOBAL' OR " +
                    " VFKEY='HOTEL_PAGING' OR " +
                    " VFKEY='HOTEL_ZILE' OR " +
                    " VFKEY='MODSOSIRE' OR " +
                    " VFKEY='PRETPECOMANDA' OR " +
                    " VFKEY='LEDTEXT_1' OR " +
                    " VFKEY='LEDTEXT_2' OR " +
                    " VFKEY='TIMPCOMANDA' OR " +
                    " VFKEY='BECPORTTYPE' OR " +
                    " VFKEY='BIL_IP' OR VFKEY='BIL_U' OR VFKEY='BIL_P' OR VFKEY='RELOADZONA' OR VFKEY='HOTPROGSTART' OR VFKEY='HOTEL_MD' OR VFKEY='HOTEL_PR' OR VFKEY='HOTEL_CI' OR VFKEY='AVZERO' OR VFKEY='TVAINC' OR " +
                    " VFKEY='NRBON' OR VFKEY='ENTER.S' OR VFKEY='BARZSTOC' OR VFKEY='BACSISPC' OR VFKEY='NR_CMD_GEST' OR VFKEY='PRINTER_CAT' OR " +
                    " VFKEY='ZTIP' OR VFKEY='SEP_PRODCOM' OR VFKEY='ZCLOSE' OR VFKEY='Z24' OR " +
                    " VFKEY='PRINTER_EX_1' OR VFKEY='PRINTER_EX_2' OR VFKEY='PRINTER_EX_3' OR VFKEY='PRINTER_EX_4' OR VFKEY='PRINTER_EX_5' OR VFKEY='VIRAMENT2EX' OR VFKEY='POSLANG' OR VFKEY='CASA_TLPOS' OR VFKEY='RAPGESTZ' OR " +
                    " VFKEY='MapOnNote' OR VFKEY='SMSLIVRARE' OR VFKEY='BackupDir' OR VFKEY='BackupCounter' OR VFKEY='NrComandaPeBf' OR " +
                    " VFKEY='Tva9Delivery' OR VFKEY='ConfirmaSelfCard' OR VFKEY='ConfirmaSelfCash' OR VFKEY='SelfActiv' OR VFKEY='ResetNrComanda' OR " +
                    " VFKEY='TraduNota' OR " +
                    " VFKEY='SecurityIp" + vfu.posnr + "' OR " +
                    " VFKEY='PosIp" + vfu.posnr + "' OR " +
                    " VFKEY='BfMinPuncte' OR " +
                    " VFKEY='BfMaxPuncte' OR " +
                    " VFKEY='PunctePartial' OR " +
                    " VFKEY='PuncteMinus' OR " +
                    " VFKEY='STORNODOC' OR " +
                    " VFKEY='StocFastFood' OR " +
                    " VFKEY='TASTF7'";

                // The delete and the insert block are two separate commands on the same
                // connection, run in one transaction.
                fbt = vfdbcon.BeginTransaction();
                // The DELETE runs first inside fbt. If it fails, the catch block rolls back and no
                // INSERT is attempted.
                FbCommand fbc = vfdbcon.CreateCommand();
                fbc.Transaction = fbt;
                fbc.CommandText = sql;
                fbc.ExecuteNonQuery();
                fbc.Dispose();

                // EXECUTE BLOCK sends every INSERT as one Firebird statement, so they travel
                // together and succeed or fail as a unit. Every value is placed inside single
                // quotes, numbers included, so VFVALUE always receives text. Free text goes
                // through SqlText, while flags and fixed codes are literals chosen above. Decimals
                // and NumericUpDown values are converted by string concatenation under the current
                // culture. HOTPROGSTART is formatted with vfu.dblongdateformat.
                string sql2 =
                    "EXECUTE BLOCK AS BEGIN " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('SCADE_STOC_PROFORMA','" +
                        scstproform + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('SCADE_STOC_AVIZ','" +
                        scstaviz + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('SCADE_STOC_FACT','" +
                        scstfact + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRINT_PREW','" +
                        prewprint + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRET_AVIZ_NU','" +
                        prethide + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ARCH_PDF','" +
                        pdfprint + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('AUTO_BF','" +
                        autobf + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HIDE_BR','" +
                        hidebrut + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HIDE_INV','" +
                        invhide + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HEAD_SM','" +
                        headsm + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('DEF_PROFORMA','" +
                        SqlText(defproforma) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('DEF_FACTURA','" +
                        SqlText(deffactura) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('DEF_AVIZ','" +
                        SqlText(defaviz) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('DEF_PLATA','" +
                        idplata + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('DEF_FUNDAL','" +
                        SqlText(fundal) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('DEF_EXCHANGE','" +
                        idexchange + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('NR_LENGTH','" +
                        nrlength + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ATT_STOC_NEG','" +
                        attstocneg + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ATT_PRETMIC','" +
                        attpretmic + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('CASA_MAX_TVA','" +
                        casamaxtva + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('CASA_MAX_PRODGRUP','" +
                        casamaxprodgrup + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('CASA_DEPARTAMENT','" +
                        casadepartament + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('CASA_TLPOS','" +
                        casatlpos + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('CF_ON_FACT','" +
                        chitpefact + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('LIKE_MODE','" +
                        likemode + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('NO_STOC','" +
                        nostoc + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('JUST_EN','" +
                        justen + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRINTER_EX_1','" +
                        num_ex1.Value + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRINTER_EX_2','" +
                        num_ex2.Value + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRINTER_EX_3','" +
                        num_ex3.Value + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRINTER_EX_4','" +
                        num_ex4.Value + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRINTER_EX_5','" +
                        num_ex5.Value + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('COMTEXT_1','" +
                        SqlText(tx1) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('COMTEXT_2','" +
                        SqlText(tx2) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('COMTEXT_3','" +
                        SqlText(tx3) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('COMTEXT_4','" +
                        SqlText(tx4) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('COMTEXT_5','" +
                        SqlText(tx5) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BANDA_1','" +
                        banda + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('DEF_GRUP','" +
                        iddefcat + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('DEF_TVA','" +
                        idtva + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HOTEL_TVA','" +
                        idtvahq + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('CLOSE_PROD_ON_SAVE','" +
                        closeprodonsave + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('GR_AMBALAJ','" +
                        idambalaj + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('GR_TRANSP','" +
                        idtransport + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('GR_HOTEL','" +
                        idservhotel + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('GR_HOTELPR','" +
                        idservprog + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BONUSPOINT','" +
                        nrbonuspoint + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('TAXA_HOTEL_PROC','" +
                        taxahotel + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HOTEL_GEST','" +
                        ghotel + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('SCAN_PATH','" +
                        SqlText(scanpath) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('GEST_ENDET','" +
                        gestendet + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('STARTWINDOW','" +
                        SqlText(startwindow) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('MEMBRIIADM','" +
                        membriiadm + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BECPORT','" +
                        SqlText(becport) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BILPROD_1','" +
                        SqlText(bilprod1) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BILPROD_2','" +
                        SqlText(bilprod2) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BILPROD_3','" +
                        SqlText(bilprod3) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('GO_BNR','" +
                        gobnr + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('DISC_ADM','" +
                        discadm + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ZONA_1','" +
                        SqlText(zona1) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ZONA_2','" +
                        SqlText(zona2) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ZONA_3','" +
                        SqlText(zona3) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ZONA_4','" +
                        SqlText(zona4) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ZONA_5','" +
                        SqlText(zona5) + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BAR_LOGOUT','" +
                        autlog + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('FARMACIE','" +
                        rr_farmacie + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('AUTO_PROD_RECEPTIE','" +
                        rr_recept + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('MODFACT_ADM','" +
                        rr_modfact + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ACC_MULT_PRET_PE_PROD','" +
                        accmultpret + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRODUCTIE_BF','" +
                        productie + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('LOTURI','" +
                        rr_lot + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('StornoBF','" +
                        stornobf + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('EUROBF','" +
                        rr_euro + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('NIRBARCODE','" +
                        rr_nir + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('CODCANTAR','" +
                        codcantar + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('CODINTERN','" +
                        codintern + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('CODINCHIRIABIL','" +
                        codinchiriabil + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ADUNA_PRODCOM','" +
                        adunaprodcom + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('AUTOBREAK','" +
                        autobreak + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('DEF_GEST','" +
                        gidlocal + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('STOC_ADM','" +
                        stocadm + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('MULTIKELNER','" +
                        multikelner + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('CCOMANDA','" +
                        ccomanda + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('MONOGEST','" +
                        monogest + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('SCAD_AUTOINGR','" +
                        autoingr + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('DEVPIESEFACT','" +
                        devpiese + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('CASA_FOCUS','" +
                        tlfocus + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('POSRESTCL','" +
                        posrestcl + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('TOUCH_GEST','" +
                        gidtouch + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('NP_GEST','" +
                        pidnp + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('MP_GEST','" +
                        gidmp + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('NPCLOSE','" +
                        npdirect + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PROTOCOL','" +
                        protocol + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('VIRAMENTBF','" +
                        viramentbf + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PUNCTEBF','" +
                        punctebf + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('TOUCHGESTEX','" +
                        touchgestex + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BAR2NIV','" +
                        bar2niv + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BARZDET','" +
                        barzdet + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BARZSTOC','" +
                        barzstoc + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('NP_STOC','" +
                        npstoc + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('NP_CLOSE','" +
                        npclose + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('VINVMED','" +
                        vinvmed + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('FF_JUD','" +
                        SqlText(ffjud) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('FF_LOC','" +
                        SqlText(ffloc) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('FF_STRADA','" +
                        SqlText(ffstrada) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HIDECARD','" +
                        hidecard + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('VIRAMENT2EX','" +
                        virament2ex + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('RET.ADM','" +
                        retadm + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('MOVE.ADM','" +
                        moveadm + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PROT.ADM','" +
                        protadm + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('FDUBLUC1','" +
                        fdubluc + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HIDEPLATAF','" +
                        hideplata + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('RESTBON','" +
                        restbon + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('RAPADMIN','" +
                        rapadmin + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('NP_57COMPACT','" +
                        np57compact + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('IMPOZIT1','" +
                        impsut + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('FONDMEDIU','" +
                        fsut + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('STATIUNE','" +
                        statiune + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HOTEL_CW','" +
                        num_camera_w.Value + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HOTEL_CH','" +
                        num_camera_h.Value + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HOTEL_DX','" +
                        num_dist_camere.Value + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HOTEL_DY','" +
                        num_dist_etaje.Value + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('DISCBFGLOBAL','" +
                        discbf + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HOTEL_PAGING','" +
                        num_camerepefoaie.Value + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HOTEL_ZILE','" +
                        num_zilepefoaie.Value + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('MODSOSIRE','" +
                        modsosire + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRETPECOMANDA','" +
                        pretpecomanda + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('LEDTEXT_1','" +
                        ledtext1 + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('LEDTEXT_2','" +
                        ledtext2 + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('TIMPCOMANDA','" +
                        timpcomanda + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BECPORTTYPE','" +
                        SqlText(becporttype) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BIL_IP','" +
                        SqlText(wrip) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BIL_U','" +
                        SqlText(wruser) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BIL_P','" +
                        SqlText(wrpass) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('NrComandaPeBf','" +
                        nrcomandapebf + "'); " +


                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HOTPROGSTART','" +
                        dt_programare_incepe.Value.ToString(vfu.dblongdateformat) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HOTEL_MD','" +
                        SqlText(txt_micdejun) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HOTEL_PR','" +
                        SqlText(txt_pranz) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('HOTEL_CI','" +
                        SqlText(txt_cina) + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('AVZERO','" +
                        avzero + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('TVAINC','" +
                        tvainc + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('NRBON','" +
                        nrbon + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ENTER.S','" +
                        entertastat + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('TASTF7','" +
                        f7tas + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BACSISPC','" +
                        SqlText(bacsiscod) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PRINTER_CAT','" +
                        printercat + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ZTIP','" +
                        ztip + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('SEP_PRODCOM','" +
                        sepprodcom + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ZCLOSE','" +
                        zclose + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('Z24','" +
                        z24 + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('NR_CMD_GEST','" +
                        cmdgest + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('POSLANG','" +
                        poslang + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('RAPGESTZ','" +
                        rapgestz + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('MapOnNote','" +
                        mapnote + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('SMSLIVRARE','" +
                        SqlText(smslivr) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BackupDir','" +
                        SqlText(backupdir) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BackupCounter','" +
                        backupcounter + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('Tva9Delivery','" +
                        tva9delivery + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ConfirmaSelfCard','" +
                        confirmaselfcard + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ConfirmaSelfCash','" +
                        confirmaselfcash + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('SelfActiv','" +
                        selfactiv + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('ResetNrComanda','" +
                        resetcomanda + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('TraduNota','" +
                        langdoc + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('SecurityIp" + vfu.posnr + "','" +
                        SqlText(securityip) + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PosIp" + vfu.posnr + "','" +
                        SqlText(posip) + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BfMinPuncte','" +
                        minpuncte + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('BfMaxPuncte','" +
                        maxpuncte + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PunctePartial','" +
                        punctepartial + "'); " +
                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('PuncteMinus','" +
                        puncteminus + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('StocFastFood','" +
                        stocfastfood + "'); " +

                    " INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('STORNODOC','" +
                        stornodoc + "'); " +

                    "END";
                // sql is pointed at the insert block so that a failure from here on logs that
                // block instead of the DELETE.
                sql = sql2;

                // Uses the same connection and transaction as the DELETE, so the removals and the
                // inserts commit together.
                FbCommand fbcc = vfdbcon.CreateCommand();
                fbcc.Transaction = fbt;
                fbcc.CommandText = sql2;
                fbcc.ExecuteNonQuery();
                fbcc.Dispose();
                // The commit happens before any file is touched. If a later step fails, the
                // database stays saved while the config files may be only partly rewritten.
                fbt.Commit();
                fbt.Dispose();
                // Clearing fbt tells the catch block there is nothing left to roll back.
                fbt = null;

                // These vfu calls run only after a successful commit and take their values
                // straight from the controls; the font sizes are cast from decimal to float.
                vfu.SetFontSize("HotelCamera", (System.Single)num_font_camera.Value);
                vfu.SetFontSize("FastFoodProduse", (System.Single)num_font_fastfood_prod.Value);

                vfu.API_set_mapcode(box_api_google.Text);

                // Deleting the file and then calling AppendText rewrites printer.conf from scratch
                // on every save. PR1 to PR5 hold the printer names, or nothing after the equals
                // sign when a combo had no selection.
                string printerconfig = vfu.root_path + "/config/printer.conf";
                if (File.Exists(printerconfig))
                {
                    File.Delete(printerconfig);
                }
                StreamWriter swr = File.AppendText(printerconfig);
                swr.WriteLine("#ELNOTIX::Imperial Bar PRINTER SETTINGS");
                swr.WriteLine("#!!! DO NOT DELETE THIS FILE !!!");
                swr.WriteLine("PR1="+p1);
                swr.WriteLine("PR2=" + p2);
                swr.WriteLine("PR3=" + p3);
                swr.WriteLine("PR4=" + p4);
                swr.WriteLine("PR5=" + p5);
                swr.Close();
                swr.Dispose();

                // gestiune.conf gets the DEF_GEST id as GID and the unescaped combo text as GNA,
                // each below two header lines.
                string gestiuneconfig = vfu.root_path + "/config/gestiune.conf";
                if (File.Exists(gestiuneconfig))
                {
                    File.Delete(gestiuneconfig);
                }
                StreamWriter swg = File.AppendText(gestiuneconfig);
                swg.WriteLine("#ELNOTIX::POS >> GESTIUNEA IMPLICITA(atasat la acest calculator)");
                swg.WriteLine("#!!! DO NOT DELETE THIS FILE !!!");
                swg.WriteLine("GID=" + gidlocal);
                swg.WriteLine("GNA=" + gestlocal);
                swg.Close();
                swg.Dispose();


                // runpdf.txt is always removed first. It is recreated, holding the box_pdfexe
                // text, only when check_pdf_direct is ticked.
                string pdfpath = vfu.root_path + "/runpdf.txt";
                if (File.Exists(pdfpath))
                {
                    File.Delete(pdfpath);
                }
                if (check_pdf_direct.Checked)
                {
                    StreamWriter swp = File.AppendText(pdfpath);
                    swp.WriteLine(box_pdfexe.Text);
                    swp.Close();
                    swp.Dispose();
                }
                // showpdf.txt is created only when it is missing and is not removed here when
                // check_pdfwin is unticked. An existing file keeps its earlier path even if
                // box_pdfexe changed.
                if (check_pdfwin.Checked)
                {
                    if(!File.Exists(vfu.root_path + "/showpdf.txt"))
                    { 
                    StreamWriter swp = File.AppendText(vfu.root_path + "/showpdf.txt");
                    swp.WriteLine(box_pdfexe.Text);
                    swp.Close();
                    swp.Dispose();
                    }
                }

                // pdaserver.txt follows check_pdabar. It is created with a fixed line when the box
                // is ticked and the file is missing, and deleted when the box is unticked.
                if (check_pdabar.Checked)
                {
                    if (!File.Exists(vfu.root_path + "/pdaserver.txt"))
                    {
                        StreamWriter swp = File.AppendText(vfu.root_path + "/pdaserver.txt");
                        swp.WriteLine("DO NOT DELETE THIS FILE!");
                        swp.Close();
                        swp.Dispose();
                    }
                }
                else
                {
                    if (File.Exists(vfu.root_path + "/pdaserver.txt"))
                    {
                        File.Delete(vfu.root_path + "/pdaserver.txt");
                    }
                }

                // posnr.conf is rewritten to hold numeric_posnr as its only line.
                string pospath = vfu.root_path + "/config/posnr.conf";
                if (File.Exists(pospath))
                {
                    File.Delete(pospath);
                }
                StreamWriter swn = File.AppendText(pospath);
                swn.WriteLine(posnr);
                swn.Close();
                swn.Dispose();

                // Reached only when every database and file step above has succeeded.
                this.Close();
            }
            catch (Exception ex)
            {
                // fbt is non-null only between BeginTransaction and Commit, so a failure while
                // reading controls or writing files skips the rollback.
                if (fbt != null)
                {
                    // Rollback is wrapped in its own try so that a failure there cannot prevent
                    // disposal and logging.
                    try { fbt.Rollback(); } catch (Exception) { }
                    fbt.Dispose();
                }
                // The password is masked in its escaped, quoted form as it appears in sql2. A
                // password ab'c appears as 'ab''c' and is replaced by '***'. When the box is empty
                // no replacement is made, and a logged DELETE contains no password anyway.
                string logged = sql;
                if (!string.IsNullOrEmpty(box_wr_pass.Text))
                    logged = logged.Replace("'" + SqlText(box_wr_pass.Text) + "'", "'***'");
                // The exception is only written to the log. No message is shown, and the form
                // stays open.
                mylog.LogMessage("GeneralSettings::Save COMMAND=" + logged + " EX=" + ex.ToString());
            }
        }
    }
}
