using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
	public partial class MainForm : Form
	{
		/// <summary>True when config/use.default holds a line "YES" (as SetariBd writes it).</summary>
		private bool UseDefaultSettings()
		{
			// Read from the current directory, not from root_path as mysql.conf is.
			string f = Directory.GetCurrentDirectory() + "/config/use.default";
			// A missing file also counts as true.
			if (!File.Exists(f)) return true;
			foreach (string line in File.ReadAllLines(f))
				if (line == "YES") return true;
			return false;
		}

		/// <summary>Reads FBS=/FBD=/FBU=/FBP= from config/obnetra.conf (written by SetariBd).</summary>
		private void LoadConfigFile()
		{
			string f = Directory.GetCurrentDirectory() + "/config/obnetra.conf";
			if (!File.Exists(f))
			{
				mylog.ShowError("Nu am gasit fisierul de configurare config/obnetra.conf!");
				// The connection fields keep their previous values.
				return;
			}
			foreach (string line in File.ReadAllLines(f))
			{
				// Shorter lines are skipped so Substring(4) cannot throw. Unknown keys are
				// ignored, and a later duplicate overrides an earlier one.
				if (line.Length < 4) continue;
				string v = line.Substring(4);
				switch (line.Substring(0, 4))
				{
					case "FBS=": FirebirdServer = v; break;
					case "FBD=": FirebirdDb = v; break;
					case "FBU=": FirebirdUser = v; break;
					case "FBP=": FirebirdPasword = v; break;
				}
			}
		}

		private void ConnectToDbServer()
		{
			// Set before connecting so the header and the error message name the target even when
			// the connection fails.
			DbInfo = FirebirdServer + ":" + FirebirdDb;
			try
			{
				vfdbcon = new FbConnection("DataSource=" + FirebirdServer + ";Port=3050;User=" + FirebirdUser + ";Password=" + FirebirdPasword
					+ ";Dialect=1;Database=" + FirebirdDb.Replace('\\', '/'));
				// If Open throws, vfdbcon still holds the new unopened connection, so null checks
				// elsewhere treat it as set.
				vfdbcon.Open();
				mylog.LogMessage("Conectat la baza de date " + DbInfo);
			}
			catch (Exception ex)
			{
				mylog.ShowError("Eroare conectare la baza de date " + DbInfo + "!\nVerificati setarile din Fisier/Setari baza de date.\n" + ex.Message);
			}
		}

		private void DisconnectFromDbServer()
		{
			try
			{
				vfdbcon.Close();
				vfdbcon.Dispose();
			}
			catch (Exception ex)
			{
				mylog.LogMessage("Eroare deconectare " + ex.ToString());
			}
			// vfdbcon is always null afterwards, even when Close or Dispose threw or there was no
			// connection.
			vfdbcon = null;
		}

		/// <summary>Optional MySQL server (stock sync, rfid access): config/mysql.conf with MYS=/MYD=/MYU=/MYP=.</summary>
		private void LoadConfigFile_MySql()
		{
			string f = vfu.root_path + "/config/mysql.conf";
			// The file is optional: without it the MySQL settings stay as they were and no message
			// is shown. PRS, PRD, PRU and PRP fill the prod_ fields the same way.
			if (!File.Exists(f)) return;
			foreach (string line in File.ReadAllLines(f))
			{
				if (line.Length < 4) continue;
				string v = line.Substring(4);
				switch (line.Substring(0, 4))
				{
					case "MYS=": vfu.mysql_server = v; break;
					case "MYD=": vfu.mysql_db = v; break;
					case "MYU=": vfu.mysql_user = v; break;
					case "MYP=": vfu.mysql_pass = v; break;
					case "PRS=": vfu.prod_server = v; break;
					case "PRD=": vfu.prod_db = v; break;
					case "PRU=": vfu.prod_user = v; break;
					case "PRP=": vfu.prod_pass_rw = v; break;
				}
			}
		}

		/// <summary>Fills the info labels under the menu: company, database server, BNR rate, licence and modules.</summary>
		private void SetDownInfo()
		{
			lbl_h1.Text = vfu.GetNumeFirma();
			lbl_h2.Text = DbInfo;
			lbl_lic_info.Text = Soft_RegInfo;
			lbl_foot1.Text = Soft_VersionInfo;
			tt_MainForm.SetToolTip(lbl_lic_info, Soft_ModuleInfo);
			if (vfu.go_online)
			{
				decimal curs = vfu.GetCursValutar("EUR", DateTime.Today);
				// A rate of 0 or less leaves the label as it was.
				if (curs > 0) lbl_cursbnr.Text = "1 EUR = " + curs.ToString("0.0000") + " lei";
			}
		}

		#region login, logout
		private void btn_login_Click(object sender, EventArgs e)
		{
			vfu.CheckAngajat(box_username.Text.Trim(), new EncDec().Encrypt(box_password.Text, vfu.SecurityKey));
			// Cleared before the result is checked, so the box is empty after success and failure
			// alike.
			box_password.Text = "";
			// -1 means no user is logged in, here and in every check below.
			if (vfu.loggeduserid == -1)
			{
				mylog.LogUserActivity("Login refuzat: " + box_username.Text);
				mylog.ShowError("Nume de utilizator sau parola gresita!");
				box_password.Focus();
				return;
			}
			CheckVersionRights();
			CheckUserStatus();
			// The dashboard load restarts from block 1.
			graphId2load = 1;
			timer_load.Start();
			timer_graph.Start();
		}

		private void box_username_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter) { e.Handled = true; box_password.Focus(); }
		}

		private void box_password_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter) { e.Handled = true; btn_login_Click(sender, e); }
		}

		private void menu_logout_Click(object sender, EventArgs e)
		{
			mylog.LogUserActivity("User: " + vfu.loggedusername + " logged out");
			// The timers stop before the user is cleared; the rights checks that follow then run
			// with no user.
			timer_graph.Stop();
			timer_load.Stop();
			vfu.loggeduserid = -1;
			vfu.loggedusername = "";
			vfu.loggeduserrights = "";
			CheckVersionRights();
			CheckUserStatus();
			box_password.Focus();
		}
		#endregion

		#region form events, timers
		private void MainForm_Load(object sender, EventArgs e)
		{
			// When a username is already filled in, focus goes to the password.
			if (box_username.Text.Length > 0) box_password.Select(); else box_username.Select();
		}

		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			timer_graph.Stop();
			timer_load.Stop();
			timerUpdate.Stop();
		}

		/// <summary>The server copy (SERVERBCK setting) backs its database up when a user closes the program.</summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Nothing is logged or backed up when nobody is logged in or there is no connection.
			if (vfu == null || vfdbcon == null || vfu.loggeduserid == -1) return;
			mylog.LogUserActivity("User: " + vfu.loggedusername + " closed the program");
			if (canmakebackup && vfu.SET_BackupPeServer())
			{
				// Cleared before the dialog opens, so a second FormClosing does not start a second
				// backup.
				canmakebackup = false;
				BackupForm bf = new BackupForm(vfdbcon, vfu, FirebirdDb, true);
				bf.ShowDialog();
				bf.Dispose();
			}
		}

		private void menu_iesire_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>The updater (ObneTraUpdater.exe, delivered apart) is offered once it is in the program folder.</summary>
		private void timerUpdate_Tick(object sender, EventArgs e)
		{
			// Checked on every tick, so the button shows up once the file appears and hides again
			// if the file goes.
			btn_update.Visible = File.Exists(vfu.root_path + "/ObneTraUpdater.exe");
			updateStatus = btn_update.Visible ? "ready" : "none";
		}

		private void btn_update_Click(object sender, EventArgs e)
		{
			string updater = vfu.root_path + "/ObneTraUpdater.exe";
			// Checked again because the file may have gone since the last tick.
			if (!File.Exists(updater))
			{
				mylog.ShowError("Programul de actualizare (ObneTraUpdater.exe) nu este instalat!");
				return;
			}
			System.Diagnostics.Process.Start(updater);
			Close();
		}

		private void menu_checkupdate_Click(object sender, EventArgs e)
		{
			btn_update_Click(sender, e);
		}

		private void timer_graph_Tick(object sender, EventArgs e)
		{
			if (vfu.loggeduserid == -1 || !CanLoadGraphics) return;
			graphId2load = 1;
			timer_load.Start();
		}

		/// <summary>Loads the dashboard one block per tick so the window stays responsive.</summary>
		private void timer_load_Tick(object sender, EventArgs e)
		{
			try
			{
				// The increment happens after the switch reads the value, so successive ticks run
				// blocks 1 to 4 and the fifth tick stops the timer. A block whose panel is hidden
				// still uses up its tick.
				switch (graphId2load++)
				{
					case 1: LoadCounters(); break;
					case 2: if (panel_front_vanzari.Visible) LoadVanzari(); break;
					case 3: if (panel_front_incasari.Visible) LoadIncasari(); break;
					case 4: if (panel_front_clienti.Visible) LoadClienti(); break;
					default: timer_load.Stop(); break;
				}
			}
			catch (Exception ex)
			{
				// Any error ends this round: later blocks keep their old contents and the error is
				// only logged, until the next load starts again at block 1.
				timer_load.Stop();
				mylog.LogMessage("MainForm dashboard " + ex.ToString());
			}
		}

		private void combo_vanzari_perioada_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!CanLoadGraphics || vfu.loggeduserid == -1) return;
			// Starting at 2 redraws sales and then also runs blocks 3 and 4; the counters in block
			// 1 are not reloaded.
			graphId2load = 2;
			timer_load.Start();
		}

		private void combo_vanzari_perioada_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
				TextRenderer.DrawText(e.Graphics, combo_vanzari_perioada.Items[e.Index].ToString(), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
			e.DrawFocusRectangle();
		}
		#endregion

		#region dashboard
		private void PeriodVanzari(out DateTime d1, out DateTime d2)
		{
			DateTime today = DateTime.Today;
			DateTime month = new DateTime(today.Year, today.Month, 1);
			// d2 is tomorrow at midnight and is exclusive, so today is included. The default
			// covers 7 days and case 1 covers 30. Case 2 is the month to date (on the 15th, days 1
			// to 15), and case 3 is the whole previous month, ending before the 1st of this one.
			d2 = today.AddDays(1);
			switch (combo_vanzari_perioada.SelectedIndex)
			{
				case 1: d1 = today.AddDays(-29); break;
				case 2: d1 = month; break;
				case 3: d1 = month.AddMonths(-1); d2 = month; break;
				default: d1 = today.AddDays(-6); break;
			}
		}

		private object Scalar(string sql, params object[] p)
		{
			using (FbCommand cmd = vfdbcon.CreateCommand())
			{
				cmd.CommandText = sql;
				for (int i = 0; i < p.Length; i++) cmd.Parameters.AddWithValue("@p" + i, p[i]);
				object o = cmd.ExecuteScalar();
				// DBNull becomes null so that Sum can turn an empty SUM into 0. Parameters are
				// named @p0, @p1 and so on, in argument order.
				return o == DBNull.Value ? null : o;
			}
		}

		private decimal Sum(string sql, params object[] p)
		{
			return Convert.ToDecimal(Scalar(sql, p) ?? 0m);
		}

		/// <summary>Sum of a value column per day of [d1, d2).</summary>
		private Dictionary<DateTime, decimal> SumPerDay(string table, string datecol, string valcol, string where, DateTime d1, DateTime d2)
		{
			Dictionary<DateTime, decimal> r = new Dictionary<DateTime, decimal>();
			using (FbCommand cmd = vfdbcon.CreateCommand())
			{
				// where is appended as is, so it must be empty or start with " AND". Rows are
				// grouped by day, and days with no rows, or whose sum is NULL, get no entry.
				cmd.CommandText = "SELECT CAST(LEFT(" + datecol + ", 11) AS DATE), SUM(" + valcol + ") FROM " + table + " WHERE " + datecol + ">=@d1 AND " + datecol + "<@d2" + where + " GROUP BY 1";
				cmd.Parameters.AddWithValue("@d1", d1);
				cmd.Parameters.AddWithValue("@d2", d2);
				using (FbDataReader rd = cmd.ExecuteReader())
					while (rd.Read())
						if (!rd.IsDBNull(1)) r[rd.GetDateTime(0).Date] = rd.GetDecimal(1);
			}
			return r;
		}

		private static decimal FillSeries(System.Windows.Forms.DataVisualization.Charting.Series s, Dictionary<DateTime, decimal> data, DateTime d1, DateTime d2)
		{
			decimal total = 0;
			s.Points.Clear();
			for (DateTime d = d1; d < d2; d = d.AddDays(1))
			{
				decimal v;
				// A missing day keeps v at 0, so the series always has one point per day; a 7-day
				// period gives 7 points.
				data.TryGetValue(d, out v);
				s.Points.AddXY(d.ToString("dd.MM"), v);
				total += v;
			}
			return total;
		}

		private void LoadCounters()
		{
			// Invoices are counted from the 1st of this month, receipts from midnight today.
			lbl_info_facturi.Text = Scalar("SELECT COUNT(ID) FROM FACTURI WHERE DATA_EMITERII>=@p0", new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1)).ToString();
			lbl_info_clienti.Text = Scalar("SELECT COUNT(ID) FROM DISTRIBUITORI").ToString();
			lbl_info_articole.Text = "Articole: " + vfu.GetProdusCount();
			lbl_info_bonuri.Text = "Bonuri: " + Scalar("SELECT COUNT(ID) FROM BON_FISCAL WHERE DATA_ADD>=@p0", DateTime.Today);
			// The balance is over all receipts and payments ever, not the chosen period; an empty
			// table counts as 0.
			lbl_sold.Text = (Sum("SELECT SUM(SUMA) FROM INCASARI") - Sum("SELECT SUM(SUMA) FROM PLATI")).ToString("0.00");
		}

		private void LoadVanzari()
		{
			DateTime d1, d2;
			PeriodVanzari(out d1, out d2);
			// Cancelled invoices (ACHITAT='ANULAT') are left out, while receipts and proformas are
			// summed without a filter.
			lbl_tl_facturi.Text = FillSeries(chart_vanzari.Series["facturi"], SumPerDay("FACTURI", "DATA_EMITERII", "VALOARE_CU_TVA", " AND ACHITAT!='ANULAT'", d1, d2), d1, d2).ToString("0.00");
			lbl_tl_bonuri.Text = FillSeries(chart_vanzari.Series["bonuri"], SumPerDay("BON_FISCAL", "DATA_ADD", "VALOARE_CU_TVA", "", d1, d2), d1, d2).ToString("0.00");
			lbl_tl_proforme.Text = FillSeries(chart_vanzari.Series["proforme"], SumPerDay("PROFORME", "DATA_EMITERII", "VALOARE_CU_TVA", "", d1, d2), d1, d2).ToString("0.00");
		}

		private void LoadIncasari()
		{
			// 30 points, from 29 days ago up to and including today.
			DateTime d2 = DateTime.Today.AddDays(1), d1 = d2.AddDays(-30);
			decimal inc = FillSeries(chart_incasari.Series["incasari"], SumPerDay("INCASARI", "DATA_INC", "SUMA", "", d1, d2), d1, d2);
			decimal pl = FillSeries(chart_incasari.Series["plati"], SumPerDay("PLATI", "DATA_INC", "SUMA", "", d1, d2), d1, d2);
			lbl_incasari_gr.Text = inc.ToString("0.00");
			lbl_plati_gr.Text = pl.ToString("0.00");
			var s = chart_chelt_inc.Series["incasari"];
			s.Points.Clear();
			s.Points.AddXY("Incasari", inc);
			s.Points.AddXY("Plati", pl);
		}

		/// <summary>Top 10 clients by invoiced value in the last 30 days.</summary>
		private void LoadClienti()
		{
			var s = chart_clienti.Series["facturi"];
			s.Points.Clear();
			using (FbCommand cmd = vfdbcon.CreateCommand())
			{
				// Grouped by NUMEFIRMA, so clients that share a name are summed together.
				cmd.CommandText = "SELECT FIRST 10 D.NUMEFIRMA, SUM(F.VALOARE_CU_TVA) FROM FACTURI F JOIN DISTRIBUITORI D ON F.BENEFICIAR=D.ID"
					+ " WHERE F.ACHITAT!='ANULAT' AND F.DATA_EMITERII>=@d1 GROUP BY D.NUMEFIRMA ORDER BY 2 DESC";
				// Counts from 30 days ago with no upper limit: 31 calendar days including today,
				// one more than LoadIncasari.
				cmd.Parameters.AddWithValue("@d1", DateTime.Today.AddDays(-30));
				using (FbDataReader rd = cmd.ExecuteReader())
					while (rd.Read())
						s.Points.AddXY(rd.GetString(0), rd.IsDBNull(1) ? 0 : rd.GetDecimal(1));
			}
		}
		#endregion
	}
}
