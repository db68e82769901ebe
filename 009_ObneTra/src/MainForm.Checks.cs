/*
 * Sets up the main form's menus and screens from the licensed modules and the login state, applies
 * a pending SQL script, fetches a missing native library, and closes the database connection on
 * dispose. CheckVersionRights turns on items for each module flag on vfu and builds the
 * Soft_VersionInfo and Soft_ModuleInfo text. CheckUserStatus switches the form between a
 * logged-out login layout and a logged-in dashboard, using vfu.loggeduserid, vfu.loggedusername
 * and vfu.loggeduserrights. It also stores the remembered username in VF_SETTINGS through vfdbcon,
 * the same connection CheckSqlUpdate runs its script against and Dispose disconnects.
 */
using FluentFTP;
using FirebirdSql.Data.FirebirdClient;
using Google;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace ObneTra
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Works through each vfu.ThisVersionCan_* flag in a fixed order. Each flag enables its
		/// menu items and appends a label to Soft_ModuleInfo. Apart from the marker-file and
		/// licence-date checks, this method only turns items on, so an item shared by several
		/// modules stays enabled if any one of them is licensed. For Soft_VersionInfo the last
		/// block that writes it wins.
		/// </summary>
		private void CheckVersionRights()
		{
			// Both strings are reset first, so a repeat call rebuilds them from the current flags
			// and does not append to earlier text.
			Soft_VersionInfo = "POS & Retail";
			Soft_ModuleInfo = "";
			if (vfu.ThisVersionCan_Sell)
			{
				btn_rap_pos.Enabled = true;
				menu_lista_bonuri.Enabled = true;
				menu_rap_vinz_prod.Enabled = true;
				menu_rapcasaluna.Enabled = true;
				menu_rap_inchirieri.Enabled = true;
				// This file-based setting is provisional: the licence check at the end of the
				// method sets metro_menu.Enabled on every path, replacing this value.
				metro_menu.Enabled = (File.Exists(vfu.root_path + "/metro22.txt") ? true : false);
				if (vfu.loggedusername == "admin")
				{
					menu_setaripos2018.Enabled = true;
					menu_setari_cintar.Enabled = true;
					menu_setari_display.Enabled = true;
					menu_setari_sertar.Enabled = true;
					menu_setariTerminalPOS.Enabled = true;
					menu_skin.Enabled = true;
					importSAGAToolStripMenuItem.Enabled = true;
					// A nosettings.txt marker under root_path takes the settings items back from
					// admin right after they are enabled. menu_skin is not in the list and stays
					// on.
					if (File.Exists(vfu.root_path + "/nosettings.txt"))
					{
						menu_setaripos2018.Enabled = false;
						menu_setari_cintar.Enabled = false;
						menu_setari_display.Enabled = false;
						menu_setari_sertar.Enabled = false;
						menu_setariTerminalPOS.Enabled = false;
						importSAGAToolStripMenuItem.Enabled = false;
					}
				}
				// Every module block uses this pattern: add " - " only when text already exists,
				// so the first label has no leading separator.
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += " POS ";
				// Worked example: with serial ABC and Invoice also licensed, the text becomes "
				// POS [Ser.Fisc.ABC] \n" and then " POS [Ser.Fisc.ABC] \n - Facturare". The
				// newline puts the other modules on a second line.
				Soft_ModuleInfo = Soft_ModuleInfo + "[Ser.Fisc." + vfu.BF_casa_sn_lic + "] ";
				Soft_ModuleInfo += "\n";
			}
			if (vfu.ThisVersionCan_Invoice)
			{
				btn_rap_facturi.Enabled = true;
				menu_gen_factura.Enabled = true;
				menu_fact_emise.Enabled = true;
				menu_fact_emise_cum.Enabled = true;
				menu_rap_fact_incasat.Enabled = true;
				menu_nota_subsol.Enabled = true;
				if (vfu.loggedusername == "admin")
				{
					menu_serii_facturi.Enabled = true;
					menu_raportanual.Enabled = true;
					btn_analiza.Enabled = true;
				}
				menu_rap_prod_pe_baza_facturilor.Enabled = true;
				menu_rap_vinz_prod.Enabled = true;
				menu_lista_incasari.Enabled = true;
				menu_lista_plati.Enabled = true;
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Facturare";
				menu_alte_incasari.Enabled = true;
				menu_lista_proforme_emise.Enabled = true;
				menu_lista_avize_emise.Enabled = true;
			}
			if (vfu.ThisVersionCan_Casa)
			{
				menu_reg_casa.Enabled = true;
				menu_plati.Enabled = true;
				menu_introducere_facturi_fara_receptie.Enabled = true;
				menu_introducere_z.Enabled = true;
				menu_alte_incasari.Enabled = true;
				menu_lista_incasari.Enabled = true;
				menu_lista_plati.Enabled = true;
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Registru Casa";
			}
			if (vfu.ThisVersionCan_Receptii)
			{
				menu_introducere_facturi_fara_receptie.Enabled = true;
				menu_receptie_en_gros.Enabled = true;
				menu_receptie_cu_amanuntul.Enabled = true;
				menu_centralizator_nota_receptie.Enabled = true;
				menu_lista_facturi_receptionate.Enabled = true;
				menu_import_fact_furn.Enabled = true;
				menu_rec_lista.Enabled = true;
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Receptii";
			}
			if (vfu.ThisVersionCan_Fise)
			{
				menu_lista_incasari.Enabled = true;
				menu_lista_plati.Enabled = true;
				menu_fisa_clientului.Enabled = true;
				menu_fisa_furnizorului.Enabled = true;
				menu_jurnale.Enabled = true;
				menu_plati.Enabled = true;
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Rapoarte";
			}
			if (vfu.ThisVersionCan_Productie)
			{
				menu_raport_de_productie.Enabled = true;
				menu_centarlizator_raport_productie.Enabled = true;
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Productie";
			}
			if (vfu.ThisVersionCan_Bar)
			{
				menu_rap_vinz_prod.Enabled = true;
				menuItem_happy_hour.Enabled = true;
				menu_skin.Enabled = true;
				// This version label is set before the hotel and service blocks run. Hotel keeps
				// it when Bar is licensed, and the service block can still replace it later.
				Soft_VersionInfo = "Imperial Bar & Restaurant";
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Bar:Vanzari";
				// The Android count is appended only inside the Bar block. For example, a max of 4
				// adds " - AndroidBar[4]" after "Bar:Vanzari".
				if (vfu.ThisVersionMaxAndroidBar > 0)
				{
					if (Soft_ModuleInfo.Length > 0)
					{
						Soft_ModuleInfo += " - ";
					}
					Soft_ModuleInfo = Soft_ModuleInfo + "AndroidBar[" + vfu.ThisVersionMaxAndroidBar + "]";
				}
			}
			// Either recipe flag enables the same items. The produce flag also reaches the
			// POS.Touch block further down, so both labels can appear.
			if (vfu.ThisVersionCan_Retete || vfu.ThisVersionCan_Legume)
			{
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Retetar";
				menu_retete.Enabled = true;
				menu_extraopt.Enabled = true;
			}
			if (vfu.ThisVersionCan_Scanner)
			{
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Scanner mobil";
			}
			if (vfu.ThisVersionCan_Pda)
			{
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "PDA";
			}
			if (vfu.ThisVersionCan_Comenzi)
			{
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Comenzi la domiciliu";
			}
			if (vfu.ThisVersionCan_Hotel)
			{
				// The hotel label replaces the default only when Bar is not licensed. With both
				// licensed, the Bar label set earlier stays.
				if (!vfu.ThisVersionCan_Bar)
				{
					Soft_VersionInfo = "Imperial Hotel & Rooms";
				}
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Hotel";
			}
			if (vfu.ThisVersionCan_Tv)
			{
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Ecranul bucatarului";
			}
			if (vfu.ThisVersionCan_Gym)
			{
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Gym & Sport";
			}
			if (vfu.ThisVersionCan_Cantar)
			{
				menu_export_cintar.Enabled = true;
				menu_export_cantar_sm300.Enabled = true;
				menu_sm5000.Enabled = true;
				menuI_aclas.Enabled = true;
				menu_cantar_mt_btwin.Enabled = true;
				menu_export_cas15.Enabled = true;
				menu_export_dibal_500.Enabled = true;
				menu_export_cas_5200.Enabled = true;
				menu_export_avery.Enabled = true;
				menu_export_cantar_vedia_vas.Enabled = true;
				menu_export_cantar_tma.Enabled = true;
				menu_export_bizerba.Enabled = true;
				menu_tabel_cantar.Enabled = true;
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Cantar etichete";
			}
			if (vfu.ThisVersionCan_Deviz)
			{
				// This block comes after all other label writes, so on a registered version it
				// overrides both the Bar and Hotel labels. It adds nothing to Soft_ModuleInfo.
				if (vfu.RegisteredVersion)
				{
					Soft_VersionInfo = "Imperial Service";
				}
				menu_bc_deviz.Enabled = true;
			}
			if (vfu.ThisVersionCan_Etichete)
			{
				menu_generare_etichete.Enabled = true;
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Etichete A4";
			}
			if (vfu.ThisVersionCan_Etichete1)
			{
				menu_etichete_lp50.Enabled = true;
				menu_etichete_dibal.Enabled = true;
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Etichete rola";
			}
			if (vfu.ThisVersionCan_CRM)
			{
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "CRM";
				// With both CRM and Bar licensed, the text ends with "CRM - Comenzi sala".
				if (vfu.ThisVersionCan_Bar)
				{
					if (Soft_ModuleInfo.Length > 0)
					{
						Soft_ModuleInfo += " - ";
					}
					Soft_ModuleInfo += "Comenzi sala";
				}
			}
			if (vfu.ThisVersionCan_Bacsis)
			{
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "Bacsis";
			}
			// CRM appears both here and in the CRM block above. With CRM alone, the text reads
			// "... - CRM - POS.Touch".
			if (vfu.ThisVersionCan_Legume || vfu.ThisVersionCan_CRM)
			{
				if (Soft_ModuleInfo.Length > 0)
				{
					Soft_ModuleInfo += " - ";
				}
				Soft_ModuleInfo += "POS.Touch";
				comandaFurnizorToolStripMenuItem.Enabled = true;
				menu_extraopt.Enabled = true;
			}
			// The 1970 start value is only a default for the out parameter. The decision rests on
			// the returned bool and the date the call writes.
			DateTime result = new DateTime(1970, 1, 1);
			if (vfu.API_get_Module("Metro", out result))
			{
				// The module is enabled only while its expiry date is still in the future. A date
				// at or before now disables it and changes the caption to say the licence expired.
				if (result > DateTime.Now)
				{
					metro_menu.Enabled = true;
				}
				else
				{
					metro_menu.Enabled = false;
					metro_menu.Text = "Receptie facturi Metro - Licenta expirata!";
				}
			}
			else
			{
				// A false return means the module entry could not be read, so the item is disabled
				// with a different caption from the expired case.
				metro_menu.Enabled = false;
				metro_menu.Text = "Receptie facturi Metro - Setari invalide!";
			}
			// Processes pending window messages so the menu state and captions changed above
			// repaint before the caller continues.
			Application.DoEvents();
		}

		/// <summary>
		/// Looks for usbpd.dll under vfu.root_path. If it is missing, downloads it from the
		/// vfu.s2s_link_resurse base into the application startup folder. Any failure, such as no
		/// network or a write error, is only logged, so startup goes on without the file.
		/// </summary>
		private void CheckDll()
		{
			try
			{
				if (!File.Exists(vfu.root_path + "/usbpd.dll"))
				{
					WebClient webClient = new WebClient();
					webClient.DownloadFile(vfu.s2s_link_resurse + "/usbpd.dll", Application.StartupPath + "/usbpd.dll");
					webClient.Dispose();
				}
			}
			catch (Exception ex)
			{
				mylog.LogMessage("Eroare descarcare DLL " + ex.ToString());
			}
		}

		/// <summary>
		/// Shows the stock menu exactly when vfu.SET_NO_STOC() returns false.
		/// </summary>
		private void SetDefaultStatus()
		{
			if (vfu.SET_NO_STOC())
			{
				menu_stoc.Visible = false;
			}
			else
			{
				menu_stoc.Visible = true;
			}
		}

		/// <summary>
		/// Runs a one-shot database script. If run.sql exists, relative to the current working
		/// directory, each line is executed as a separate statement on vfdbcon, and the file is
		/// then deleted so it does not run again on the next start.
		/// </summary>
		private void CheckSqlUpdate()
		{
			try
			{
				if (File.Exists("run.sql"))
				{
					StreamReader streamReader = File.OpenText("run.sql");
					string query = "";
					bool hadError = false;
					// One statement per line: a statement spread over several lines would be sent
					// in pieces and fail. Each line is logged before it runs.
					while ((query = streamReader.ReadLine()) != null)
					{
						mylog.LogMessage("SQL UPDATE QUERY:" + query);
						try
						{
							// Lines of two characters or fewer, such as blank lines or a lone ";",
							// are skipped without a database call.
							if (query.Length > 2)
							{
								FbCommand fbCommand = vfdbcon.CreateCommand();
								fbCommand.CommandText = query;
								fbCommand.ExecuteNonQuery();
								mylog.LogMessage("DONE");
								fbCommand.Dispose();
							}
						}
						catch (Exception ex)
						{
							// A failing statement is shown and flagged, but the loop continues
							// with the next line, so later statements still run.
							mylog.ShowError("ObneTra UPDATE::SQL ERROR:\n" + ex.ToString());
							hadError = true;
						}
					}
					streamReader.Close();
					// The reader is closed first because the open file handle would block the
					// delete. The file is deleted whether or not some statements failed.
					File.Delete("run.sql");
					mylog.LogMessage("SQL UPDATE COMPLETE");
					// The restart prompt appears only when every executed line succeeded. After a
					// failure the user has only the per-statement error boxes.
					if (!hadError)
					{
						MessageBox.Show("Baza de date a fost modificata cu succes! Va rugam reporniti aplicatia pentru a avea efect!", "ObneTra - UPDATE", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors outside the per-line handler, such as opening or deleting the file, are
				// only logged.
				mylog.LogMessage("Eroare update la baza de date! " + ex.ToString());
			}
		}

		/// <summary>
		/// Rebuilds the form for the current login. An id of -1 gives the logged-out layout: a
		/// login panel over a dark background with most menus disabled. Any other id gives the
		/// dashboard, with admin, "ADM" and "VANZ1" rights narrowing what stays enabled.
		/// </summary>
		private void CheckUserStatus()
		{
			if (vfu.loggeduserid == -1)
			{
				menu_date_fixe.Enabled = false;
				menu_parteneri.Enabled = false;
				menu_facturi.Enabled = false;
				menu_stoc.Enabled = false;
				menu_statistici.Enabled = false;
				menu_productie.Enabled = false;
				menu_general_settings.Enabled = false;
				menu_setaripos2018.Enabled = false;
				menu_logout.Enabled = false;
				menu_optimizarebd.Enabled = false;
				menu_barcode_filter.Enabled = false;
				toolStripMenuItemArticole.Enabled = false;
				menu_recalc_tva_unic.Enabled = false;
				menu_golire_bd.Enabled = false;
				menu_sold_initial.Enabled = false;
				menu_eliminare_clienti_duplicati.Enabled = false;
				menu_generare_etichete_m.Enabled = false;
				menu_s2s_shop.Enabled = false;
				menuItem_comenzi_m.Enabled = false;
				menuItem_ofertapret.Enabled = false;
				menuItem_inventaire.Enabled = false;
				menu_trimitere_avize.Enabled = false;
				menu_setari_crm.Enabled = false;
				menu_extra.Enabled = false;
				menuItem_comenzi_m.Visible = false;
				menu_sellchecker.Enabled = false;
				// A trimiteavizeoricine.txt marker lets a logged-out user reach the send item
				// under menu_extra, while the other entries in that menu are hidden.
				if (File.Exists(vfu.root_path + "/trimiteavizeoricine.txt"))
				{
					menu_extra.Enabled = true;
					menu_generare_etichete_m.Visible = false;
					menu_s2s_shop.Visible = false;
					menuItem_comenzi_m.Visible = false;
					menuItem_ofertapret.Visible = false;
					menuItem_inventaire.Visible = false;
					menu_foi_de_parcurs.Visible = false;
					menu_trimitere_avize.Enabled = true;
				}
				menu_op_spec.Enabled = false;
				menu_recalculare_stoc.Enabled = false;
				menu_eliminare_gestiuni.Enabled = false;
				menu_recalculare_inventar.Enabled = false;
				menu_dispozitie_inc_plata.Enabled = false;
				menu_sterge_bf_vechi.Enabled = false;
				menu_sterge_cbar_vechi.Enabled = false;
				menu_setari_carduri.Enabled = false;
				resetarePunctePentruTotiClientiiToolStripMenuItem.Enabled = false;
				panel_front_clienti.Visible = false;
				panel_front_vanzari.Visible = false;
				panel_front_incasari.Visible = false;
				panel_front_articole.Visible = false;
				panel_front_clienti_up.Visible = false;
				panel_front_pos.Visible = false;
				panel_front_facturi.Visible = false;
				lbl_foot1.Visible = true;
				lbl_foot_s2s.Visible = true;
				panel_login.Location = new Point(188, 170);
				panel_login.BringToFront();
				panel_login.Visible = true;
				menu_setari_display.Enabled = false;
				menu_setari_rfid_mysql.Enabled = false;
				menu_setari_ftp.Enabled = false;
				menu_setari_email.Enabled = false;
				menu_butoane.Enabled = false;
				setariVerificatorDePretToolStripMenuItem.Enabled = false;
				// The " - INREGISTRARE" suffix replaces the username in the title while no one is
				// logged in.
				Text = vfu.SoftName + " // BackOffice v." + vfu.VersionNumber + "/" + vfu.BetaVersionNumber + " - INREGISTRARE";
				menu_logout.Enabled = false;
				// A non-empty saved username ticks the remember box. The login box is filled only
				// outside master mode, so in master mode the name is remembered but not shown.
				string savedUsername = vfu.SET_saved_un("");
				if (savedUsername != "")
				{
					if (!vfu.mastermode)
					{
						box_username.Text = savedUsername;
					}
					check_tine_minte.Checked = true;
				}
				else
				{
					check_tine_minte.Checked = false;
				}
				btn_rap_clienti.Enabled = false;
				btn_rap_produse.Enabled = false;
				btn_rap_facturi.Enabled = false;
				btn_rap_pos.Enabled = false;
				comandaFurnizorToolStripMenuItem.Enabled = false;
				// The dark colour and centred background image belong to the login layout. The
				// logged-in branch clears them again.
				panel_grey.BackColor = Color.FromArgb(48, 55, 74);
				panel_grey.BackgroundImage = Properties.Resources.bg2020s;
				panel_grey.BackgroundImageLayout = ImageLayout.Center;
			}
			else
			{
				panel_login.Visible = false;
				lbl_foot1.Visible = false;
				// CanLoadGraphics is held false while the period list is rebuilt and its selection
				// set, and set to true only after all dashboard panels are visible.
				CanLoadGraphics = false;
				panel_front_vanzari.Visible = true;
				combo_vanzari_perioada.Items.Clear();
				combo_vanzari_perioada.Items.Add("ultimele 7 zile");
				combo_vanzari_perioada.Items.Add("ultimele 30 zile");
				combo_vanzari_perioada.Items.Add("luna curentă");
				combo_vanzari_perioada.Items.Add("luna trecută");
				// Index 0 makes "last 7 days" the default period after each login.
				combo_vanzari_perioada.SelectedIndex = 0;
				panel_front_incasari.Visible = true;
				panel_front_clienti.Visible = true;
				panel_front_articole.Visible = true;
				panel_front_clienti_up.Visible = true;
				panel_front_pos.Visible = true;
				panel_front_facturi.Visible = true;
				CanLoadGraphics = true;
				Text = vfu.SoftName + " // BackOffice v." + vfu.VersionNumber + "/" + vfu.BetaVersionNumber + " - " + vfu.loggedusername;
				menu_logout.Enabled = true;
				menu_date_fixe.Enabled = true;
				menu_parteneri.Enabled = true;
				menu_facturi.Enabled = true;
				menu_stoc.Enabled = true;
				// Statistics stay disabled here when reports are limited to admin. The admin
				// branch below enables them again.
				if (!vfu.rapoarteDoarAdmin)
				{
					menu_statistici.Enabled = true;
				}
				menu_productie.Enabled = true;
				menu_logout.Enabled = true;
				menu_optimizarebd.Enabled = true;
				menu_barcode_filter.Enabled = true;
				toolStripMenuItemArticole.Enabled = true;
				menu_recalc_tva_unic.Enabled = true;
				menu_op_spec.Enabled = true;
				menu_generare_etichete_m.Enabled = true;
				if (vfu.ThisVersionCan_Legume || vfu.ThisVersionCan_Productie)
				{
					menu_s2s_shop.Enabled = true;
				}
				menuItem_comenda_det.Enabled = true;
				menuItem_ofertapret.Enabled = true;
				menuItem_inventaire.Enabled = true;
				menu_trimitere_avize.Enabled = true;
				menu_eliminare_clienti_duplicati.Enabled = true;
				menu_dispozitie_inc_plata.Enabled = true;
				menu_extra.Enabled = true;
				menuItem_comenzi_m.Enabled = true;
				menu_generare_etichete_m.Visible = true;
				menu_s2s_shop.Visible = true;
				menuItem_comenda_det.Visible = true;
				menuItem_ofertapret.Visible = true;
				menuItem_inventaire.Visible = true;
				menu_foi_de_parcurs.Visible = true;
				menuItem_comenzi_m.Visible = true;
				btn_rap_clienti.Enabled = true;
				btn_rap_produse.Enabled = true;
				btn_rap_facturi.Enabled = true;
				btn_rap_pos.Enabled = true;
				// The name is trimmed here but not in CheckVersionRights or the isAdmin test
				// below, so "admin " with a trailing space passes only this check.
				if (vfu.loggedusername.Trim() == "admin")
				{
					menu_general_settings.Enabled = true;
					menu_golire_bd.Enabled = true;
					menu_setaripos2018.Enabled = true;
					menu_set_database.Enabled = true;
					menuItem_setari_facturi.Enabled = true;
					menu_sold_initial.Enabled = true;
					menu_recalculare_stoc.Enabled = true;
					menu_eliminare_gestiuni.Enabled = true;
					menu_recalculare_inventar.Enabled = true;
					menu_setari_carduri.Enabled = true;
					resetarePunctePentruTotiClientiiToolStripMenuItem.Enabled = true;
					menu_sterge_bf_vechi.Enabled = true;
					menu_setari_display.Enabled = true;
					menu_setari_rfid_mysql.Enabled = true;
					menu_setari_ftp.Enabled = true;
					menu_setari_email.Enabled = true;
					menu_butoane.Enabled = true;
					setariVerificatorDePretToolStripMenuItem.Enabled = true;
					menu_statistici.Enabled = true;
					menu_checkupdate.Enabled = true;
					menu_sellchecker.Enabled = true;
					// As in CheckVersionRights, the nosettings.txt marker withdraws these settings
					// items even from admin.
					if (File.Exists(vfu.root_path + "/nosettings.txt"))
					{
						menu_general_settings.Enabled = false;
						menu_setari_email.Enabled = false;
						menu_butoane.Enabled = false;
						setariVerificatorDePretToolStripMenuItem.Enabled = false;
					}
					if (vfu.ThisVersionCan_Bar)
					{
						menu_sterge_cbar_vechi.Enabled = true;
					}
					if (vfu.ThisVersionCan_CRM)
					{
						menu_setari_crm.Enabled = true;
					}
					menu_export_conta.Enabled = true;
				}
				else
				{
					menu_general_settings.Enabled = false;
					menu_golire_bd.Enabled = false;
					menu_set_database.Enabled = false;
					menuItem_setari_facturi.Enabled = false;
					menu_sold_initial.Enabled = false;
					menu_recalculare_stoc.Enabled = false;
					menu_eliminare_gestiuni.Enabled = false;
					menu_recalculare_inventar.Enabled = false;
					menu_sterge_bf_vechi.Enabled = false;
					menu_date_fixe.Enabled = false;
					menu_setari_cintar.Enabled = false;
					menu_op_spec.Enabled = false;
					menu_export_conta.Enabled = false;
					menu_checkupdate.Enabled = false;
					// "VANZ1" rights further remove partner, stock, production, statistics,
					// invoicing and cash items on top of the general non-admin limits.
					if (vfu.loggeduserrights == "VANZ1")
					{
						menu_parteneri.Enabled = false;
						menu_productie.Enabled = false;
						menu_stoc.Enabled = false;
						menu_extra.Enabled = false;
						menu_statistici.Enabled = false;
						menu_gen_factura.Enabled = false;
						menuItem_facturi.Enabled = false;
						menu_lista_plati.Enabled = false;
						menu_alte_incasari.Enabled = false;
						menu_lista_incasari.Enabled = false;
						menu_dispozitie_inc_plata.Enabled = false;
						menu_proforme.Enabled = false;
						menu_avize.Enabled = false;
						menu_plati_cu_impozitare.Enabled = false;
					}
					// ANGAJAT status ADM counts as admin, as below and in VFUtils.AngajatRightsFor.
					menu_export_conta.Enabled = vfu.loggeduserrights == "ADM";
				}
				// Saves the username under a key tied to this POS number. For example, posnr 3
				// gives "SAVED_UN_3". Deleting before inserting keeps at most one row per key.
				if (check_tine_minte.Checked)
				{
					IDbCommand dbCommand = vfdbcon.CreateCommand();
					dbCommand.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY=@key";
					IDbDataParameter keyParameter = dbCommand.CreateParameter();
					keyParameter.ParameterName = "@key";
					keyParameter.Value = "SAVED_UN_" + vfu.posnr;
					dbCommand.Parameters.Add(keyParameter);
					dbCommand.ExecuteNonQuery();
					// The same command is reused: @key from the delete stays in Parameters, so
					// only @value has to be added for the insert.
					dbCommand.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES (@key,@value)";
					IDbDataParameter valueParameter = dbCommand.CreateParameter();
					valueParameter.ParameterName = "@value";
					valueParameter.Value = vfu.loggedusername;
					dbCommand.Parameters.Add(valueParameter);
					dbCommand.ExecuteNonQuery();
					dbCommand.Dispose();
				}
				// Admin here means either the "admin" login name or "ADM" rights.
				bool isAdmin = vfu.loggedusername == "admin" || vfu.loggeduserrights == "ADM";
				// When reports are limited to admin, other users lose the sales, receipts and
				// clients panels, and the graph timer is stopped.
				if (vfu.rapoarteDoarAdmin && !isAdmin)
				{
					panel_front_vanzari.Visible = false;
					panel_front_incasari.Visible = false;
					panel_front_clienti.Visible = false;
					timer_graph.Stop();
				}
				panel_grey.BackColor = Color.White;
				// The old image is disposed before the reference is dropped, so its resources are
				// released now and not left for the finalizer.
				if (panel_grey.BackgroundImage != null)
				{
					panel_grey.BackgroundImage.Dispose();
				}
				panel_grey.BackgroundImage = null;
				mylog.LogUserActivity("User: " + vfu.loggedusername + " logged in");
			}
		}

		/// <summary>
		/// Disconnects the database whenever a connection object exists. The designer components
		/// are disposed only on an explicit Dispose call, before base cleanup runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (vfdbcon != null)
			{
				DisconnectFromDbServer();
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
