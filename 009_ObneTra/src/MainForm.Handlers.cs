using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ObneTra
{
	/// <summary>
	/// The menu items of MainForm. Each opens the form that does its job; list printers are joined
	/// by their list screens; menus of jobs that have no code here do nothing.
	/// </summary>
	public partial class MainForm : Form
	{
		/// <summary>
		/// Shows f modally over this window and owns it from then on, so the caller must not use or
		/// dispose f after the call. Errors from the dialog are shown and logged here, not
		/// rethrown.
		/// </summary>
		private void Open(Form f)
		{
			// Mono, which counts no session as interactive, would end the program on an error in the dialog's mouse or paint events
			System.Threading.ThreadExceptionEventHandler shown = (s, e) => ShowOpenError(f, e.Exception);
			// The handler is subscribed only while this dialog runs, so errors raised in its event
			// handlers are reported with its type name and the program goes on.
			Application.ThreadException += shown;
			try
			{
				f.ShowDialog(this);
			}
			catch (Exception ex)
			{
				ShowOpenError(f, ex);
				// This must run before f.Dispose below. Under Mono the dialog is still the
				// thread's running loop at this point, and disposing it first would end the
				// program. On .NET this call returns at once.
				EndModalLoop(f);
			}
			// The handler is removed once the dialog is gone. Left in place, each opened form
			// would add one more handler, each reporting against a form already disposed.
			Application.ThreadException -= shown;
			// ShowDialog hides a closed form without disposing it, so every form opened here is
			// disposed here, whether it closed normally or threw.
			f.Dispose();
		}

		/// <summary>
		/// The user sees only the form's type name and the message; the full exception with its
		/// stack trace goes only to the log.
		/// </summary>
		private void ShowOpenError(Form f, Exception ex)
		{
			mylog.ShowError("Eroare la deschiderea ferestrei " + f.GetType().Name + "!\n" + ex.Message);
			mylog.LogMessage(ex.ToString());
		}

		/// <summary>
		/// Mono's modal loop has no finally: an error out of the dialog's keys leaves the dialog as the thread's running
		/// loop (disposing it would then end the program) and this window disabled. Undone here as the loop's end does it
		/// (.NET has no XplatUI and needs none of it).
		/// </summary>
		private void EndModalLoop(Form f)
		{
			// The members reached below are internal to Windows Forms, so the lookups accept
			// non-public, static and instance members alike.
			const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
			// XplatUI exists only in Mono's Windows Forms. On .NET the lookup gives null and
			// nothing below runs.
			Type xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
			if (xplat == null) return;
			object thread = typeof(Application).GetNestedType("MWFThread", any).GetProperty("Current", any).GetValue(null);
			// Points the thread back at this window's own context, the loop that was running
			// before the dialog opened.
			thread.GetType().GetProperty("Context", any).SetValue(thread, typeof(Form).GetField("context", any).GetValue(this));
			// The modal loop disabled this window; without this step the main window stays
			// unusable after the error.
			xplat.GetMethod("EnableWindow", any).Invoke(null, new object[] { Handle, true });
			// Checked first because reading Handle on a form that has none would create a window
			// just to clear its modal flag.
			if (f.IsHandleCreated) xplat.GetMethod("SetModal", any).Invoke(null, new object[] { f.Handle, false });
			// Keeps the Enabled property in step with the native window enabled above.
			Enabled = true;
		}

		/// <summary>Opens a folder of generated documents under root_path.</summary>
		private void OpenFolder(string sub)
		{
			// sub is one of the fixed folder names the menus pass; a name may serve several menus,
			// as Stoc and RaportVanzariProduse do.
			string path = Path.Combine(vfu.root_path, sub);
			// Creates the folder when it is missing, so a job that has written nothing yet opens
			// an empty folder instead of failing. An existing folder is left as it is.
			Directory.CreateDirectory(path);
			// On .NET a folder path opens in the file manager through the shell. In the fallback
			// below, the quotes keep a path with spaces as a single xdg-open argument.
			try { System.Diagnostics.Process.Start(path); }
			catch (System.ComponentModel.Win32Exception) { System.Diagnostics.Process.Start("xdg-open", "\"" + path + "\""); } // Mono: a folder has no shell association
			catch (Exception ex) { mylog.ShowError("Nu pot deschide " + path + "\n" + ex.Message); }
		}

		/// <summary>
		/// where and defaults go to TabelEditor unchanged; most tables pass neither.
		/// </summary>
		private void OpenTable(string title, string table, string where = "", string defaults = "")
		{
			Open(new TabelEditor(vfdbcon, vfu, title, table, where, defaults));
		}

		#region Fisier
		private void menu_general_settings_Click(object sender, EventArgs e) { Open(new GeneralSettings(vfdbcon, vfu)); }
		private void menu_setaripos2018_Click(object sender, EventArgs e) { Open(new CasaSettings_2018(vfdbcon, vfu)); }
		private void menu_setari_cintar_Click(object sender, EventArgs e) { }
		private void menu_setari_display_Click(object sender, EventArgs e) { Open(new DisplaySettings(vfdbcon, vfu)); }
		private void menu_setari_sertar_Click(object sender, EventArgs e) { }
		private void menu_setariTerminalPOS_Click(object sender, EventArgs e) { Open(new TerminalSettings(vfdbcon, vfu)); }
		private void menu_set_database_Click(object sender, EventArgs e) { Open(new SetariBd(vfu)); }
		private void menu_skin_Click(object sender, EventArgs e) { Open(new Skins(vfdbcon, vfu)); }
		private void menu_setari_rfid_mysql_Click(object sender, EventArgs e) { }
		private void menu_setari_ftp_Click(object sender, EventArgs e) { Open(new SetariBackupServer(vfu.root_path)); }
		private void menu_setari_email_Click(object sender, EventArgs e) { Open(new SetariEmail(vfdbcon, vfu)); }
		private void menu_butoane_Click(object sender, EventArgs e) { Open(new ButoaneSettings(vfdbcon, vfu)); }
		private void setariVerificatorDePretToolStripMenuItem_Click(object sender, EventArgs e) { Open(new SetariShuttle(vfu)); }

		/// <summary>Works on another database file for this session only (the config files stay as they are).</summary>
		private void menu_schimb_bd_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Baza de date Firebird (*.fdb)|*.fdb;*.FDB";
			// Cancelling leaves the current connection and the timers untouched.
			if (ofd.ShowDialog(this) != DialogResult.OK) return;
			// The dashboard timers stop before the connection is dropped, since their ticks query
			// vfdbcon, which DisconnectFromDbServer sets to null.
			timer_graph.Stop();
			timer_load.Stop();
			DisconnectFromDbServer();
			// Only the field changes; config/obnetra.conf keeps the old path.
			FirebirdDb = ofd.FileName;
			ConnectToDbServer();
			MakeInitialSettings();
		}

		private void menu_sold_initial_Click(object sender, EventArgs e) { }
		/// <summary>
		/// OptimizareBd runs the one job picked by the number. Each menu in this region passes its
		/// own number, and no two pass the same one.
		/// </summary>
		private void menu_recalc_tva_unic_Click(object sender, EventArgs e) { Open(new OptimizareBd(vfdbcon, vfu, 4)); }
		private void menu_recalculare_stoc_Click(object sender, EventArgs e) { Open(new RecalculareStoc(vfdbcon, vfu)); }
		private void menu_recalculare_inventar_Click(object sender, EventArgs e) { }
		private void menu_eliminare_gestiuni_Click(object sender, EventArgs e) { }
		private void menu_repdb_Click(object sender, EventArgs e) { }
		private void menu_reindexare_bf_Click(object sender, EventArgs e) { }
		private void menu_neexigibil_Click(object sender, EventArgs e) { Open(new RecalculareTvaNeexigibil(vfdbcon, vfu)); }
		private void menu_recalculare_fisa_Click(object sender, EventArgs e) { Open(new RecalculareFiseMagazie(vfdbcon, vfu)); }
		private void reindexareFurnizoriProduseToolStripMenuItem1_Click(object sender, EventArgs e) { }
		private void aToolStripMenuItem_Click(object sender, EventArgs e) { Open(new OptimizareBd(vfdbcon, vfu, 3)); }
		private void bToolStripMenuItem_Click(object sender, EventArgs e) { Open(new OptimizareBd(vfdbcon, vfu, 8)); }
		private void menu_barcode_filter_Click(object sender, EventArgs e) { Open(new OptimizareBd(vfdbcon, vfu, 2)); }
		private void menu_elimin_cod0_Click(object sender, EventArgs e) { Open(new OptimizareBd(vfdbcon, vfu, 6)); }
		private void menu_eliminare_clienti_duplicati_Click(object sender, EventArgs e) { Open(new OptimizareBd(vfdbcon, vfu, 5)); }
		private void menu_optimizarebd_Click(object sender, EventArgs e) { Open(new OptimizareBd(vfdbcon, vfu, 1)); }
		private void reindexareStocurinuAfecteazaStoculToolStripMenuItem_Click(object sender, EventArgs e) { Open(new OptimizareBd(vfdbcon, vfu, 7)); }
		private void menu_sterge_cbar_vechi_Click(object sender, EventArgs e) { }
		private void menu_sterge_bf_vechi_Click(object sender, EventArgs e) { }
		private void menu_golire_bd_Click(object sender, EventArgs e) { Open(new GolireBd(vfdbcon, vfu)); }
		private void exportBarcodeProduseToolStripMenuItem_Click(object sender, EventArgs e) { }
		private void importSAGAToolStripMenuItem_Click(object sender, EventArgs e) { }
		private void menu_saga_Click(object sender, EventArgs e) { }
		private void menu_export_winmentor_Click(object sender, EventArgs e) { }
		private void menu_export_merlin_Click(object sender, EventArgs e) { }
		private void menu_exp_ins_Click(object sender, EventArgs e) { }
		private void cielToolStripMenuItem_Click(object sender, EventArgs e) { }
		#endregion

		#region Date fixe
		/// <summary>
		/// Open is modal, so SetDownInfo runs after MyData closes and the header shows the company
		/// name as just edited.
		/// </summary>
		private void menu_date_firma_Click(object sender, EventArgs e) { Open(new MyData(vfdbcon, vfu)); SetDownInfo(); }
		private void menu_date_pl_Click(object sender, EventArgs e) { Open(new MyDataPl(vfdbcon, vfu)); }
		private void menu_angajat_firma_Click(object sender, EventArgs e) { OpenTable("Angajati firma", "ANGAJAT"); }
		private void menu_delegat_Click(object sender, EventArgs e) { Open(new DalnoraDelegat(vfdbcon, vfu)); }
		private void menu_judete_Click(object sender, EventArgs e) { OpenTable("Judete/Regiuni", "JUDETE"); }
		/// <summary>
		/// Gestiuni and product categories share GRUP_PRODUSE. Rows with PARENT=0 are gestiuni; the
		/// rest are categories whose PARENT is their gestiune. Only the gestiuni menu also passes
		/// PARENT=0 as defaults.
		/// </summary>
		private void menu_gestiuni_Click(object sender, EventArgs e) { OpenTable("Gestiuni", "GRUP_PRODUSE", "PARENT=0", "PARENT=0"); }
		private void menu_categoriiprod_Click(object sender, EventArgs e) { OpenTable("Categorii de produse (PARENT = gestiunea)", "GRUP_PRODUSE", "PARENT<>0"); }
		private void menu_grupe_produse_Click(object sender, EventArgs e) { Open(new GrupeProduse(vfdbcon, vfu)); }
		private void menu_produse_finite_Click(object sender, EventArgs e) { Open(new DalnoraProduse(vfdbcon, vfu)); }
		private void menu_barcodes_tr_Click(object sender, EventArgs e) { OpenTable("Transformari coduri de bara", "BARCODES"); }
		private void menu_produse_pos_Click(object sender, EventArgs e) { Open(new CasaTopTen(vfdbcon, vfu)); }
		private void menuItem_happy_hour_Click(object sender, EventArgs e) { }
		private void menu_produse_oferta_Click(object sender, EventArgs e) { }
		private void updateListaArticolePeTableteToolStripMenuItem_Click(object sender, EventArgs e) { }
		/// <summary>
		/// List screens open through ListaDocumente.Show rather than Open, so the error handling
		/// and disposal in Open do not apply to them.
		/// </summary>
		private void menu_tabel_cantar_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "tabel_cantar"); }
		private void menu_export_cintar_Click(object sender, EventArgs e) { }
		private void menu_export_cantar_sm300_Click(object sender, EventArgs e) { }
		private void menu_export_bizerba_Click(object sender, EventArgs e) { }
		/// <summary>
		/// Export and import both open ImportSm5000; the one form serves both menus.
		/// </summary>
		private void menu_export_sm5000_Click(object sender, EventArgs e) { Open(new ImportSm5000(vfdbcon, vfu)); }
		private void menu_import_sm5000_Click(object sender, EventArgs e) { Open(new ImportSm5000(vfdbcon, vfu)); }
		private void menu_set_sm5000_Click(object sender, EventArgs e) { Open(new SetariSm5000(vfu.root_path)); }
		private void menuI_aclas_Click(object sender, EventArgs e) { }
		private void menu_cantar_mt_btwin_Click(object sender, EventArgs e) { }
		private void menu_export_cas15_Click(object sender, EventArgs e) { }
		private void menu_export_cas_5200_Click(object sender, EventArgs e) { }
		private void menu_export_dibal_500_Click(object sender, EventArgs e) { }
		private void menu_export_avery_Click(object sender, EventArgs e) { }
		private void menu_export_cantar_vedia_vas_Click(object sender, EventArgs e) { }
		private void menu_export_cantar_tma_Click(object sender, EventArgs e) { }
		private void menu_import_produse_Click(object sender, EventArgs e) { Open(new NA_ImportExportRapid(vfdbcon, vfu)); }
		private void menu_mod_plata_Click(object sender, EventArgs e) { OpenTable("Modalitati de plata", "TIP_PLATA"); }
		private void menu_bonuri_valorice_Click(object sender, EventArgs e) { OpenTable("Bonuri valorice", "TICHETE_MASA"); }
		private void menu_cat_tva_Click(object sender, EventArgs e) { Open(new DalnoraCategoriiTva(vfdbcon, vfu)); }
		private void menu_um_Click(object sender, EventArgs e) { OpenTable("Unitati de masura", "UNITATI_MASURA"); }
		private void menu_exchanges_Click(object sender, EventArgs e) { OpenTable("Valute", "VALUTE"); }
		private void menu_curs_valutar_Click(object sender, EventArgs e) { OpenTable("Curs valutar", "CURS_BNR"); }
		/// <summary>
		/// The Android devices menu shows the same licence message as menu_licenta_online, as does
		/// the licence change menu below.
		/// </summary>
		private void deviceuriAndroidToolStripMenuItem_Click(object sender, EventArgs e) { menu_licenta_online_Click(sender, e); }
		private void crm_relatii_Click(object sender, EventArgs e) { Open(new CrmRelatii(vfdbcon, vfu)); }
		private void crm_interioarevoip_Click(object sender, EventArgs e) { Open(new VoipInterioare(vfdbcon, vfu)); }
		private void menu_categorii_de_sarcini_Click(object sender, EventArgs e) { OpenTable("Categorii de sarcini", "CRM_CAT_SARCINI"); }
		private void menu_lista_autovehicule_Click(object sender, EventArgs e) { Open(new SearchMasini(vfdbcon, vfu)); }
		private void listaDeDocumenteCuValabilitatelimitataToolStripMenuItem_Click(object sender, EventArgs e) { Open(new CrmListaActe(vfdbcon, vfu)); }
		private void campuriPersonalizateClientiToolStripMenuItem_Click(object sender, EventArgs e) { OpenTable("Campuri personalizate clienti", "CRM_CUSTFIELD"); }
		private void documenteTipizateToolStripMenuItem_Click(object sender, EventArgs e) { Open(new Documente_Tipuri(vfdbcon, vfu)); }
		#endregion

		#region Parteneri
		private void menu_distribuitori_Click(object sender, EventArgs e) { Open(new SearchDalnoraCustomers(vfdbcon, vfu)); }
		private void menu_fisa_clientului_Click(object sender, EventArgs e) { Open(new FisaClientului(vfdbcon, vfu)); }
		private void menu_fisa_furnizorului_Click(object sender, EventArgs e) { Open(new FisaFurnizorului(vfdbcon, vfu)); }
		private void menu_imp_client_csv_Click(object sender, EventArgs e) { Open(new ImportClientiCsv(vfdbcon, vfu)); }
		/// <summary>
		/// This export menu opens the same form as the CSV client import above.
		/// </summary>
		private void exportAgendaTelefonToolStripMenuItem_Click(object sender, EventArgs e) { Open(new ImportClientiCsv(vfdbcon, vfu)); }
		private void menu_tip_abonament_Click(object sender, EventArgs e) { Open(new Abonamente(vfdbcon, vfu)); }
		private void menu_verific_puncte_card_Click(object sender, EventArgs e) { }
		private void raportPuncteToolStripMenuItem_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "raportPuncte"); }
		private void menu_setari_carduri_Click(object sender, EventArgs e) { }
		private void menu_clientcardprint_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "clientcardprint"); }
		private void menu_carduri_valorice_Click(object sender, EventArgs e) { }

		/// <summary>Loyalty points are a ledger (FIDELIZARE, last PUNCTETOTAL per card): emptying it sets every card to 0.</summary>
		private void resetarePunctePentruTotiClientiiToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Anything but Yes cancels, including closing the box.
			if (MessageBox.Show("Se vor sterge punctele de fidelitate ale tuturor clientilor. Continuati?", "Resetare puncte",
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
			// ExecuteScalar serves for the DELETE, which removes every row and returns no count.
			// The activity log entry is written only when the delete did not throw.
			Scalar("DELETE FROM FIDELIZARE");
			mylog.LogUserActivity("User: " + vfu.loggedusername + " reset loyalty points");
		}
		#endregion

		#region Facturi
		private void menu_gen_factura_Click(object sender, EventArgs e) { Open(new FacturaNoua(vfdbcon, vfu)); }
		private void menu_introducere_facturi_fara_receptie_Click(object sender, EventArgs e) { Open(new DalnoraReceptieFacturi(vfdbcon, vfu)); }
		private void menu_lista_facturi_receptionate_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "lista_facturi_receptionate"); }
		private void menu_fact_emise_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "fact_emise"); }
		private void menufact_emise_cum_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "fact_emise_cum"); }
		private void menu_rap_fact_incasat_Click(object sender, EventArgs e) { }
		private void menu_plati_Click(object sender, EventArgs e) { }
		private void menuI_lista_plati_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "lista_plati"); }
		private void menu_introducere_z_Click(object sender, EventArgs e) { }
		private void menu_alte_incasari_Click(object sender, EventArgs e) { Open(new IncasareAlteFacturi(vfdbcon, vfu)); }
		private void menu_lista_incasari_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "lista_incasari"); }
		private void menu_serii_facturi_Click(object sender, EventArgs e) { Open(new SeriiFactura(vfdbcon, vfu)); }
		private void menu_nota_subsol_Click(object sender, EventArgs e) { Open(new NotaSubsol(vfdbcon, vfu)); }
		private void menu_dispoz_inc_plata_nou_Click(object sender, EventArgs e) { Open(new Dispozitie(vfdbcon, vfu)); }
		private void menu_disp_inc_plata_lista_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "disp_inc_plata_lista"); }
		private void menu_lista_proforme_emise_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "lista_proforme_emise"); }
		private void menu_lista_avize_emise_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "lista_avize_emise"); }
		private void menu_dispozitie_cu_impozit_Click(object sender, EventArgs e) { Open(new DispozitiePlataCuRetinereImpozit(vfdbcon, vfu)); }
		private void menu_lista_plati_cu_impozitare_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "lista_plati_cu_impozitare"); }
		private void menu_dispozitii_generate_Click(object sender, EventArgs e) { OpenFolder("Dispozitie"); }
		private void menu_adeverinte_generate_Click(object sender, EventArgs e) { OpenFolder("AdeverintaDePrimireSiPlata"); }
		#endregion

		#region Productie
		private void menu_retete_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "retete"); }
		private void menu_raport_de_productie_Click(object sender, EventArgs e) { Open(new DalnoraProductie(vfdbcon, vfu)); }
		private void menu_centarlizator_raport_productie_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "centarlizator_raport_productie"); }
		private void menu_rap_prod_list_Click(object sender, EventArgs e) { OpenFolder("Productie"); }
		private void extraoptiuniProduseToolStripMenuItem_Click(object sender, EventArgs e) { }
		#endregion

		#region Stoc
		private void menu_stoc_actual_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "stoc_actual"); }
		private void menu_receptie_en_gros_Click(object sender, EventArgs e) { }
		private void menu_receptie_cu_amanuntul_Click(object sender, EventArgs e) { Open(new DalnoraReceptieProduseCuAmanuntul(vfdbcon, vfu)); }
		private void menu_rec_lista_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "rec_lista"); }
		private void menu_centralizator_nota_receptie_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "centralizator_nota_receptie"); }
		private void menu_central_rec_csv_Click(object sender, EventArgs e) { }
		private void menu_import_factura_aviz_Click(object sender, EventArgs e) { Open(new ImportFoaieDeDrum(vfdbcon, vfu)); }
		private void menu_import_fact_furn_Click(object sender, EventArgs e) { }
		private void metro_menu_Click(object sender, EventArgs e) { Open(new MetroApi(vfdbcon, vfu)); }
		private void menu_gen_bon_consum_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "gen_bon_consum"); }
		private void menuItem_bontransfer_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "menuItem_bontransfer"); }
		private void menu_schimb_marfa_Click(object sender, EventArgs e) { }
		private void menu_bc_deviz_Click(object sender, EventArgs e) { }
		private void menu_centralizator_bon_consum_Click(object sender, EventArgs e) { Open(new centralizator_bon_consum(vfdbcon, vfu)); }
		private void menu_centralizator_bon_ransfer_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "centralizator_bon_ransfer"); }
		private void menu_adaug_doc_gest_Click(object sender, EventArgs e) { }
		private void menu_raport_de_gestiune_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "raport_de_gestiune"); }
		private void menu_centr_proces_verbal_de_modif_pret_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "centr_proces_verbal_de_modif_pret"); }
		private void menu_pvcompensare_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "pvcompensare"); }
		private void menu_gen_fisa_magazie_Click(object sender, EventArgs e) { }
		private void menu_list_stocuri_pdf_Click(object sender, EventArgs e) { OpenFolder("Stoc"); }
		private void menu_nota_rec_list_Click(object sender, EventArgs e) { OpenFolder("NotaReceptie"); }
		private void menu_centralizator_nir_csv_Click(object sender, EventArgs e) { OpenFolder("ExportCentralizatorReceptie"); }
		private void menu_bon_consum_list_Click(object sender, EventArgs e) { OpenFolder("BonConsum"); }
		private void menu_fise_magazie_list_Click(object sender, EventArgs e) { OpenFolder("RaportVanzariProduse"); }
		private void menuItem_stocminimproduse_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "menuItem_stocminimproduse"); }
		private void menu_raport_inout_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "raport_inout"); }
		private void menu_trimite_stoc_pe_server_Click(object sender, EventArgs e) { Open(new StocSync(vfdbcon, vfu)); }
		private void comandaFurnizorToolStripMenuItem_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "comandaFurnizor"); }
		#endregion

		#region Statistici
		private void menu_rap_vinz_prod_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "rap_vinz_prod"); }
		private void menu_rap_prod_pe_baza_facturilor_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "rap_prod_pe_baza_facturilor"); }
		private void menu_rapcasaluna_Click(object sender, EventArgs e) { Open(new rap_casa_luna(vfdbcon, vfu)); }
		private void menu_jurnale_Click(object sender, EventArgs e) { Open(new jurnale(vfdbcon, vfu)); }
		private void menu_reg_casa_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "reg_casa"); }
		private void menu_lista_bonuri_Click(object sender, EventArgs e) { Open(new RaportBF(vfdbcon, vfu)); }
		private void menu_rap_prod_bf_anulat_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "rap_prod_bf_anulat"); }
		private void menu_rapfidbf_Click(object sender, EventArgs e) { }
		private void menu_raportanual_Click(object sender, EventArgs e) { Open(new AnalizaVanzari(vfdbcon, vfu)); }
		private void menu_rap_inchirieri_Click(object sender, EventArgs e) { }
		private void menu_arh_lista_stoc_Click(object sender, EventArgs e) { OpenFolder("Stoc"); }
		private void menu_arh_rap_vanzari_Click(object sender, EventArgs e) { OpenFolder("RaportVanzariProduse"); }
		private void menu_arch_reg_casa_Click(object sender, EventArgs e) { OpenFolder("RegistruCasa"); }
		private void menu_arh_rap_gest_Click(object sender, EventArgs e) { OpenFolder("RaportGestiuneZi"); }
		private void menu_arhiva_jurnal_cump_Click(object sender, EventArgs e) { OpenFolder("JurnalCumparari"); }
		private void menu_arhiva_jurnal_vanzari_Click(object sender, EventArgs e) { OpenFolder("JurnalVanzari"); }
		private void arhivaPvModificarePretToolStripMenuItem_Click(object sender, EventArgs e) { OpenFolder("ProcesVerbalDeModificarePret"); }
		private void menu_event_list_Click(object sender, EventArgs e) { }
		#endregion

		#region Extra
		private void menu_generare_etichete_Click(object sender, EventArgs e) { Open(new DalnoraEtikett(vfdbcon, vfu)); }
		/// <summary>
		/// Both label menus open the same DalnoraEtikett form.
		/// </summary>
		private void menu_etichete_lp50_Click(object sender, EventArgs e) { Open(new DalnoraEtikett(vfdbcon, vfu)); }
		private void menu_etichete_dibal_Click(object sender, EventArgs e) { Open(new EtichetaCantaribila1(vfdbcon, vfu)); }
		private void menu_import_online_Click(object sender, EventArgs e) { Open(new ImportRemote(vfdbcon, vfu, false)); }
		private void menu_shop_categorii_Click(object sender, EventArgs e) { Open(new ShopSync(vfdbcon, vfu)); }
		private void sincronizareMagazinWooCommerceToolStripMenuItem_Click(object sender, EventArgs e) { Open(new WooSync(vfdbcon, vfu)); }
		private void menuItem_comenzi_Click(object sender, EventArgs e) { Open(new DetaliiComanda(vfdbcon, vfu)); }
		private void menu_lista_comenzi_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "lista_comenzi"); }
		private void menu_verificare_continut_pachet_Click(object sender, EventArgs e) { }
		private void menuItem_ofertapret_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "menuItem_ofertapret"); }
		private void menu_centralizator_inv_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "centralizator_inv"); }
		private void menuItem_formular_inventar_Click(object sender, EventArgs e) { Open(new InventarLoader(vfdbcon, vfu)); }
		private void menu_trimitere_avize_Click(object sender, EventArgs e) { Open(new ImportExportFtpNew(vfdbcon, vfu)); }
		private void menu_organizare_traseu_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "organizare_traseu"); }
		private void menu_rca_Click(object sender, EventArgs e) { Open(new CrmListaDocumenteExp(vfdbcon, vfu)); }
		#endregion

		#region Ajutor
		private void menu_despre_Click(object sender, EventArgs e)
		{
			MessageBox.Show(vfu.SoftName + " BackOffice v." + vfu.VersionNumber + "/" + vfu.BetaVersionNumber + "\n" + Soft_VersionInfo
				+ "\nLicenta: " + Soft_RegInfo + "\nModule: " + Soft_ModuleInfo + "\nFirma: " + vfu.GetNumeFirma() + "\nBaza de date: " + DbInfo,
				"Despre", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void menu_online_help_Click(object sender, EventArgs e) { }
		private void menu_generare_backup_Click(object sender, EventArgs e) { Open(new BackupForm(vfdbcon, vfu, FirebirdDb, false)); }

		/// <summary>Registration has no code here: the menu shows the licence state and registers nothing.</summary>
		private void menu_licenta_online_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Licenta: " + Soft_RegInfo + "\nModule: " + Soft_ModuleInfo + "\nPentru inregistrare va rugam sa ne contactati.",
				"Licenta", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void menuItem_licenta_schimbare_Click(object sender, EventArgs e) { menu_licenta_online_Click(sender, e); }
		#endregion

		#region dashboard and links
		/// <summary>
		/// The dashboard follows the menu item's Enabled state, so a list whose menu is disabled
		/// cannot be reached from the dashboard either. The receipt and cash register links below
		/// follow the same rule.
		/// </summary>
		private void panel_front_facturi_Click(object sender, EventArgs e) { if (menu_fact_emise.Enabled) menu_fact_emise_Click(sender, e); }
		private void lbl_info_facturi_Click(object sender, EventArgs e) { if (menu_fact_emise.Enabled) menu_fact_emise_Click(sender, e); }
		private void lbl_facturi1_Click(object sender, EventArgs e) { if (menu_fact_emise.Enabled) menu_fact_emise_Click(sender, e); }
		private void btn_rap_facturi_Click(object sender, EventArgs e) { if (menu_fact_emise.Enabled) menu_fact_emise_Click(sender, e); }
		/// <summary>
		/// The clients and products panels open their forms without checking any menu's Enabled
		/// state.
		/// </summary>
		private void panel_front_clienti_up_Click(object sender, EventArgs e) { menu_distribuitori_Click(sender, e); }
		private void lbl_info_clienti_Click(object sender, EventArgs e) { menu_distribuitori_Click(sender, e); }
		private void lbl_clienti1_Click(object sender, EventArgs e) { menu_distribuitori_Click(sender, e); }
		/// <summary>
		/// Unlike the client panels above, this button opens the client list report rather than the
		/// search form.
		/// </summary>
		private void btn_rap_clienti_Click(object sender, EventArgs e) { ListaDocumente.Show(vfdbcon, vfu, "lista_clienti"); }
		private void panel_front_articole_Click(object sender, EventArgs e) { menu_produse_finite_Click(sender, e); }
		private void lbl_info_articole_Click(object sender, EventArgs e) { menu_produse_finite_Click(sender, e); }
		private void lbl_articol1_Click(object sender, EventArgs e) { menu_produse_finite_Click(sender, e); }
		private void btn_rap_produse_Click(object sender, EventArgs e) { menu_produse_finite_Click(sender, e); }
		private void panel_front_pos_Click(object sender, EventArgs e) { if (menu_lista_bonuri.Enabled) menu_lista_bonuri_Click(sender, e); }
		private void lbl_info_bonuri_Click(object sender, EventArgs e) { if (menu_lista_bonuri.Enabled) menu_lista_bonuri_Click(sender, e); }
		private void lbl_pos1_Click(object sender, EventArgs e) { if (menu_lista_bonuri.Enabled) menu_lista_bonuri_Click(sender, e); }
		private void btn_rap_pos_Click(object sender, EventArgs e) { if (menu_lista_bonuri.Enabled) menu_lista_bonuri_Click(sender, e); }
		private void btn_analiza_Click(object sender, EventArgs e) { menu_raportanual_Click(sender, e); }
		private void lbl_sold_Click(object sender, EventArgs e) { if (menu_reg_casa.Enabled) menu_reg_casa_Click(sender, e); }
		private void btn_mail_Click(object sender, EventArgs e) { }
		private void lbl_tutoriale_Click(object sender, EventArgs e) { }
		/// <summary>
		/// This link opens the database settings.
		/// </summary>
		private void lbl_cesafacacum_Click(object sender, EventArgs e) { menu_set_database_Click(sender, e); }
		private void pictureBox5_Click(object sender, EventArgs e) { }
		private void label_foot_elnotix_Click(object sender, EventArgs e) { }
		#endregion
	}
}
