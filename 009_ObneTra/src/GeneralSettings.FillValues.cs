/*
 * Copies saved configuration into the controls of the general settings form so the user can review
 * and edit it. FillValues first runs a series of Fill helpers that load lists and choices, then
 * sets each checkbox, numeric box, text box and combo from a matching vfu getter. A few settings
 * come from elsewhere: marker files under vfu.root_path, a row count from the CMD table over the
 * Firebird connection vfdbcon, and a logo image on disk. The all_loaded flag is cleared before
 * this work and set again only once every control has been filled. Dispose releases the form's
 * components container before the base form cleans up.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Xml.Serialization;
using System.Data.Odbc;
using FirebirdSql.Data.FirebirdClient;
using RestSharp;
using UblSharp;
using UblSharp.CommonBasicComponents;

namespace ObneTra
{
    public partial class GeneralSettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills every settings control from stored values. Nothing here writes settings back; it
        /// only reads through vfu, the file system and one database query. Any exception along the
        /// way, such as a failed parse or a value outside a NumericUpDown's Minimum/Maximum range,
        /// ends the method early and leaves all_loaded false.
        /// </summary>
        private void FillValues()
        {
            // all_loaded stays false for the whole fill and becomes true only on the last line, so
            // other code in the class can tell a finished load from one still under way.
            all_loaded = false;
            FillTipFactura();
            FillTipAviz();
            FillTipProforma();
            FillTipPlata();
            FillFundalFactura();
            FillExchanges();
            FillPrinters();
            FillBanda();
            FillGrup();
            FillTva();
            FillAmbalaje();
            FillTransport();
            FillServHotel();
            FillGestiuneHoteliera();
            FillStartWindow();
            FillZBar();
            FillPorts();
            FillPortType();
            FillMese();
            FillProductie();
            FillGest();
            FillScadeLaFacturare();
            FillValoareInventar();
            FillLanguage();
            FillStornoDoc();
            // The list is cleared before adding, so calling FillValues again does not duplicate
            // the two entries. Index 0 is the default, and it changes to 1 only when
            // SET_printer_categorie returns true.
            combo_gestcat.Items.Clear();
            combo_gestcat.Items.Add("Impr.Gest");
            combo_gestcat.Items.Add("Impr.Cat");
            combo_gestcat.SelectedIndex = 0;
            if (vfu.SET_printer_categorie()) { combo_gestcat.SelectedIndex = 1; }
            box_ipsec.Text = vfu.SetDvrIp();
            box_posIp.Text = vfu.SetMyIp();

            // Each checkbox mirrors one boolean getter directly, so the form shows exactly what
            // the getter returns at load time.
            check_scad_prof.Checked = vfu.SET_scade_stoc_salvare_proforma();
            check_scad_aviz.Checked = vfu.SET_scade_stoc_salvare_aviz(); ;
            check_print_prew.Checked = vfu.SET_print_prew();
            check_ascunde_pret_aviz.Checked = vfu.SET_pret_aviz_nu();
            check_auto_bf.Checked = vfu.SET_auto_bf();
            check_ascunde_brut.Checked = vfu.SET_hide_brut();
            check_header_subtire.Checked = vfu.SET_header_subtire();
            check_att_stoc_neg.Checked = vfu.SET_Att_Stoc_negativ();
            check_att_pretmic.Checked = vfu.SET_Att_PretPreaMic();
            check_ascunde_val_inv.Checked = vfu.SET_hide_val_inv();
            check_chit_pe_fact.Checked = vfu.SET_chitanta_pe_factura();
            check_fara_stoc.Checked = vfu.SET_NO_STOC();
            check_membri_just_admin.Checked = vfu.SET_Membri_JustbyAdmin();
            check_close_prod_on_save.Checked = vfu.SET_inchide_produse_la_salvare();
            check_just_english.Checked = vfu.SET_ENGLISH_ONLY();
            check_gest_en_detail.Checked = vfu.SET_gest_en_detail();
            // Assigning NumericUpDown.Value throws ArgumentOutOfRangeException when the stored
            // number lies outside the control's configured range.
            numeric_zeros.Value = vfu.SET_nr_length();
            numeric_tva_grup.Value = vfu.SET_CASA_max_tva_grup();
            numeric_grupa_articole.Value = vfu.SET_CASA_max_produs_grup();
            numeric_departament.Value = vfu.SET_CASA_departament();
            num_tl_pos.Value = vfu.SET_CASA_TotalPosNr();
            numeric_taxa_proc.Value = vfu.SET_TAXA_HOTELIERA_PROCENT();
            box_scanner.Text = vfu.SET_SCAN_Path();
            numeric_bonuspoint.Value = vfu.SET_BONUS_VALUE();
            box_minimBf.Text = vfu.SET_MinimBfPuncte().ToString();
            box_maxPuncte.Text = vfu.SET_MaxPunctePeBf().ToString();
            check_go_bnr.Checked = vfu.SET_GO_BNR();
            check_discount_doar_adm.Checked = vfu.SET_discount_just_by_admin();
            check_stoc_admin.Checked = vfu.SET_stoc_just_by_admin();
            numeric_bar_logout.Value = vfu.SET_BAR_AUTO_LOGOUT();
            check_farmacie.Checked = vfu.SET_FARMACIE();
            check_loturi.Checked = vfu.SET_LOTURI();
            check_auto_add_rec.Checked = vfu.SET_adaug_primul_gasit_pe_receptie();
            check_modfact_adm.Checked = vfu.SET_modifica_factura_doar_admin();
            check_accepta_multiple_preturi_pe_produs.Checked = vfu.SET_accepta_multiple_preturi_pe_produs();
            check_comanda_compacta.Checked = vfu.SET_ComandaCompacta();
            check_stoc_parent_gest.Checked = vfu.SET_MonoGestiune();
            check_scade_ingredient_automat.Checked = vfu.SET_scade_ingredientele_automat();
            check_stornoBfOn.Checked = vfu.SET_StornoBfActiv();
            check_euro.Checked = vfu.SET_euro_bf();
            check_multikelner.Checked = vfu.SET_multikelner();
            check_barcode_receptie.Checked = vfu.SET_nir_barcode();
            check_aduna_prodcom.Checked = vfu.SET_aduna_produse_pe_comanda();

            // Maps the stored text to a combo index. "" or "NO" gives 0, "LIV110" or "YES" gives
            // 1, "LIV55" gives 2 and "PROD55" gives 3. For example, "LIV55" selects the third
            // entry. Any other text matches no branch and leaves the combo's current selection
            // unchanged.
            string sepprodcom = vfu.SET_produse_separat_pe_comanda();
            if (sepprodcom == "" || sepprodcom == "NO") { combo_etibar.SelectedIndex = 0; }
            if (sepprodcom == "LIV110" || sepprodcom == "YES") { combo_etibar.SelectedIndex = 1; }
            if (sepprodcom == "LIV55") { combo_etibar.SelectedIndex = 2; }
            if (sepprodcom == "PROD55") { combo_etibar.SelectedIndex = 3; }

            check_puncte_partial.Checked = vfu.SET_VindePartialPePuncte();
            check_puncteminus.Checked = vfu.SET_VindePePuncteMinus();
            check_zzero.Checked = vfu.SET_z_mese_inchise();
            check_z24.Checked = vfu.Avertizare_z_24();
            // These three getters return strings, and decimal.Parse turns them into numbers. Empty
            // or non-numeric text throws a FormatException. Parsing follows the current culture's
            // number format.
            num_codcantar.Value = decimal.Parse(vfu.SET_COD_CANTAR());
            num_codintern.Value = decimal.Parse(vfu.SET_COD_INTERN());
            num_codinchiriabil.Value = decimal.Parse(vfu.SET_COD_INCHIRIABIL());
            check_deviz_o_pozitie.Checked = vfu.SET_Deviz_piese_pe_o_singura_pozitie_la_facturare();
            check_calcul_rest.Checked = vfu.SET_POS_calcul_rest_client();
            check_npdirect.Checked = vfu.SET_NOTAPLATA_INCHIDE_MASA();
            check_protocol.Checked = vfu.SET_PROTOCOL_ACTIV();
            check_virament_bf.Checked = vfu.SET_ViramentPeBf();
            check_punctebf.Checked = vfu.SET_PunctePeBf();
            check_hidecard.Checked = vfu.SET_HIDECARD();
            check_exclusiv_touchgest.Checked = vfu.SET_FastFoodGest_Exclusiv();
            check_2nivele.Checked = vfu.SET_Bar_2Nivele();
            check_bar_zdet.Checked = vfu.SET_Bar_Zdetailat();
            check_stocz.Checked = vfu.SET_Bar_ZStoc();
            check_retur_doar_admin.Checked = vfu.SET_retur_doar_de_admin();
            check_mutare_doar_admin.Checked = vfu.SET_mutare_doar_de_admin();
            check_protocol_admin.Checked = vfu.SET_protocol_doar_de_admin();
            check_nota_dezactivata.Checked = vfu.SET_NotaplataDezactivat();
            check_ascunde_mod_plata.Checked = vfu.SET_ascunde_mod_plata_factura();
            check_restpebon.Checked = vfu.SET_RestPeBonFiscal();
            check_rapadm.Checked = vfu.SET_RapoarteDoarDeAdmin();
            box_impozit_sut.Text = vfu.SET_IMPOZIT_PROCENT().ToString();
            box_fondmediu_sut.Text = vfu.SET_FOND_MEDIU_PROCENT().ToString();
            check_aviz_inv.Checked = vfu.SET_Avize_ZeroTva();
            check_tvalaincasare.Checked = vfu.SET_TVA_la_incasare();
            check_tastatura_f7.Checked = vfu.SET_tastatura_cautare_pos();
            check_cmdgest.Checked = vfu.SET_NumeroteazaComenziPegestiuni();
            check_2ex_virament.Checked = vfu.SET_Virament_2ex();
            box_smslivrare.Text = vfu.SET_SmsTextLivrare();
            box_backupdir.Text = vfu.SET_BackupFolder();
            num_arhivenr.Value = vfu.SET_BackupCount();
            check_langDoc.Checked = vfu.SET_TraduNotaDePlata();
            // Read here but used only after the search combo has been rebuilt below.
            string likemode = vfu.SET_LIKE_MODE();

            // The two entries are the values of vfu.FILTER_ANY_PROD and vfu.FILTER_LEFT_PROD. Only
            // a stored mode equal to the literal "FILTER_LEFT_PROD" selects the second entry.
            // Every other value, including an empty one, falls back to the first.
            combo_cum_caut.Items.Clear();
            combo_cum_caut.Items.Add(vfu.FILTER_ANY_PROD);
            combo_cum_caut.Items.Add(vfu.FILTER_LEFT_PROD);
            if (likemode == "FILTER_LEFT_PROD") { combo_cum_caut.SelectedIndex = 1; }
            else
            {
                combo_cum_caut.SelectedIndex = 0;
            }

            num_camera_w.Value = vfu.SET_HOTEL_CAMERA_WIDTH();
            num_camera_h.Value = vfu.SET_HOTEL_CAMERA_HEIGHT();
            num_dist_camere.Value = vfu.SET_HOTEL_CAMERA_DIST_X();
            num_dist_etaje.Value = vfu.SET_HOTEL_CAMERA_DIST_Y();
            num_camerepefoaie.Value = vfu.SET_HOTEL_CAMERA_PE_PAGINA();
            num_zilepefoaie.Value = vfu.SET_HOTEL_ZILE_PE_PAGINA();
            // The (int) cast drops any fractional part of the stored font size, so 9.75 is shown
            // as 9.
            num_font_camera.Value = (int)vfu.GetFontSize("HotelCamera");
            num_font_fastfood_prod.Value = (int)vfu.GetFontSize("FastFoodProduse");
            check_statiune.Checked = vfu.SET_StatiuneTuristica();
            check_data_modif.Checked = vfu.SET_ModificaDataSoririiEnabled();
            check_pretpecomanda.Checked = vfu.SET_AfiseazaPretPeComanda();
            check_NrComandePeBf.Checked = vfu.SET_NrComandaPeBf();
            check_resetcomanda.Checked = vfu.SET_ResetZilnicComenzi();
            check_enter.Checked = vfu.SET_EnterNeedForSearch();
            check_show_map_on_note.Checked = vfu.SET_AfisareHartaPeNota();
            // The getters are indexed: slots 1 to 5 for order texts and zone names, and 1 to 3 for
            // the billiard table product codes, each going into its own box.
            box_text1.Text = vfu.SET_ComandaText(1);
            box_text2.Text = vfu.SET_ComandaText(2);
            box_text3.Text = vfu.SET_ComandaText(3);
            box_text4.Text = vfu.SET_ComandaText(4);
            box_text5.Text = vfu.SET_ComandaText(5);
            box_zona1.Text = vfu.SET_NumeZona(1);
            box_zona2.Text = vfu.SET_NumeZona(2);
            box_zona3.Text = vfu.SET_NumeZona(3);
            box_zona4.Text = vfu.SET_NumeZona(4);
            box_zona5.Text = vfu.SET_NumeZona(5);
            box_codpr_masa1.Text = vfu.SET_PridIdBiliard(1);
            box_codpr_masa2.Text = vfu.SET_PridIdBiliard(2);
            box_codpr_masa3.Text = vfu.SET_PridIdBiliard(3);
            numeric_autofocus.Value = vfu.SET_CASA_autofocus_sec();
            numeric_posnr.Value = vfu.SET_POSNR();
            check_np_scade_stoc.Checked = vfu.SET_NotaPlata_ScadeStoc();
            check_np_close_bon.Checked = vfu.SET_NotaPlata_InchideBon();
            // The four captions are added in a fixed order that matches the index values chosen
            // below, so changing their order would change what each stored value selects.
            combo_zrapgest.Items.Clear();
            combo_zrapgest.Items.Add("Nu adauga automat nimic");
            combo_zrapgest.Items.Add("Adauga pe tva-uri, conform Z casa");
            combo_zrapgest.Items.Add("Adauga pe tva-uri, conform raport vanzari");
            combo_zrapgest.Items.Add("Adauga pe tva-uri, conform raport marfa");
            string p_rapz = vfu.SET_RapGest_ZCasa();
            // Starts at 0 ("add nothing"), so an empty or unknown stored value selects the first
            // entry. "YES" and "CASA" both give 1, "RAP" gives 2 and "RAPMARFA" gives 3. For
            // example, "RAP" selects "conform raport vanzari".
            int p_rapgest = 0;
            if (p_rapz == "YES" || p_rapz == "CASA") p_rapgest = 1;
            if (p_rapz == "RAP") p_rapgest = 2;
            if (p_rapz == "RAPMARFA") p_rapgest = 3;
            combo_zrapgest.SelectedIndex = p_rapgest;

            check_timpcomanda.Checked = vfu.SET_AfiseazaTimpComanda();
            check_tva_delivery.Checked = vfu.SET_SchimbaTvaLaDelivery();
            check_afisare_nr_bon.Checked = vfu.SET_afisare_nr_bon();
            check_selfcard.Checked = vfu.SET_ConfirmaSelfOrderCard();
            check_selfcash.Checked = vfu.SET_ConfirmaSelfOrderCash();
            checkSelfActiv.Checked = vfu.SET_SelfOrderActiv();
            check_stoc_fastfood.Checked = vfu.SET_StocInFastFood();
            box_led1.Text = vfu.SET_LedText(1);
            box_led2.Text = vfu.SET_LedText(2);
            dt_programare_incepe.Value = vfu.SET_HotelProgramariStartTime();
            box_micdejun.Text = vfu.SET_MICDEJUN_PRODCODE();
            box_pranz.Text = vfu.SET_PRANZ_PRODCODE();
            box_cina.Text = vfu.SET_CINA_PRODCODE();
            box_codbacsis.Text = vfu.SET_BACSIS_PRODCODE();

            //pdf
            if (System.IO.File.Exists(vfu.root_path + "/runpdf.txt"))
            {
                check_pdf_direct.Checked = true;
                System.IO.StreamReader tfile = System.IO.File.OpenText(vfu.root_path + "/runpdf.txt");
                string lin = "";
                // Reads every line, and each line longer than three characters overwrites the box,
                // so the last such line wins. Shorter lines are ignored. If no line qualifies,
                // box_pdfexe keeps whatever text it had before.
                while ((lin = tfile.ReadLine()) != null)
                {
                    if (lin.Length > 3)
                    {
                        box_pdfexe.Text = lin;
                    }
                }
                // The reader is closed explicitly because it is not wrapped in a using block.
                tfile.Close();
                tfile.Dispose();
            }
            else
            {
                check_pdf_direct.Checked = false;
                box_pdfexe.Text = "";
            }
            // There is no else branch here, so when showpdf.txt is absent check_pdfwin keeps its
            // previous state instead of being cleared.
            if (System.IO.File.Exists(vfu.root_path + "/showpdf.txt"))
            {
                check_pdfwin.Checked = true;
            }

            // Cleared first so that only an existing pdaserver.txt turns it on. The order count is
            // queried only in that case.
            check_pdabar.Checked = false;
            if (System.IO.File.Exists(vfu.root_path + "/pdaserver.txt"))
            {
                check_pdabar.Checked = true;
                int nr_comenzi = 0;
                // Uses the shared Firebird connection vfdbcon, which must already be open when
                // this runs. The IsDBNull check leaves nr_comenzi at 0 if the query returns no
                // usable value. The label then shows, for example, "12 comenzi".
                FbCommand qt = vfdbcon.CreateCommand();
                qt.CommandText = "SELECT COUNT(ID) FROM CMD";
                FbDataReader rt = qt.ExecuteReader();
                if (rt.Read() && !rt.IsDBNull(0)) { nr_comenzi = rt.GetInt32(0); }
                rt.Close(); rt.Dispose(); qt.Dispose();
                lbl_pda.Text = nr_comenzi.ToString() + " comenzi";
            }
            box_ffjud.Text = vfu.SET_FF_Judet();
            box_fforas.Text = vfu.SET_FF_Localitate();
            box_ffstrazi.Text = vfu.SET_FF_StraziFileName();
            if (System.IO.File.Exists(vfu.root_path + "/bg/logo.jpg"))
            {
                // Image.FromFile keeps the file open for as long as the image exists, so logo.jpg
                // stays locked while this picture box holds it.
                pictureBox_logo.BackgroundImage = Image.FromFile(vfu.root_path + "/bg/logo.jpg");
            }

            // Same pattern as the other combos: clear, add two fixed captions, then pick index 1
            // only when the global-discount getter is true.
            combo_discount_bf.Items.Clear();
            combo_discount_bf.Items.Add("Pentru fiecare articol in parte");
            combo_discount_bf.Items.Add("Global, la sfarsitul bonului");
            if (vfu.SET_discount_bf_global()) { combo_discount_bf.SelectedIndex = 1; }
            else { combo_discount_bf.SelectedIndex = 0; }
            box_api_google.Text = vfu.API_get_mapcode();

            // Set only after every control has been filled, which marks the load as complete.
            all_loaded = true;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true when Dispose() is called directly, and only then are the managed
            // components released. The base form's Dispose runs in both cases and runs last.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
