/*
 * Splits total_plata between the numerar, card, cec and tichet amounts and keeps the amount paid
 * (achitat) and rest consistent with them. The caller fills the public amount fields and flags
 * before showing the form. On load, InitData copies them into the boxes and ReLoadPlata recomputes
 * everything, and every edit path (on-screen keyboard, adding tickets) ends in ReLoadPlata. Ticket
 * names come from the TICHETE_MASA table, their unit value comes from vfu, and CheckMaxTichets
 * bounds the ticket counter. After the form closes, the caller reads return_ok, the amounts,
 * tipcard_id and payinfo back from the public fields.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlmeRen
{
	public partial class FfPlata : Form
	{
		/// <summary>
		/// Designer container; Dispose releases it only when it is non-null.
		/// </summary>
		private IContainer components;

		private Button button_add_tichet;

		private ComboBox combo_tichet;

		private NumericUpDown num_tichetnr;

		private Button button_incasare_st;

		private Label lbl_mod_plata;

		private Label lbl_rest;

		private Label lbl_restwww;

		private Label lbl_achitat;

		private Label lbl_achitatwww;

		private Label lbl_total;

		private Label lbl_b1;

		private Label lbl_tichet;

		public TextBox box_tichet;

		public TextBox box_card;

		private Label lbl_card;

		public TextBox box_cec;

		private Label lbl_cec;

		public TextBox box_numerar;

		private Label lbl_numerar;

		/// <summary>
		/// Firebird connection supplied by the caller; used for the ticket query and handed on to
		/// PayMethod.
		/// </summary>
		private FbConnection vfdbcon;

		private ObneTra.vflog mylog;

		/// <summary>
		/// Supplies GetValoareTichet, the unit value looked up by ticket name in CheckMaxTichets
		/// and AddTichet.
		/// </summary>
		private ObneTra.VFUtils vfu;

		public int page = 1;

		public int pagecard = 1;

		/// <summary>
		/// Upper bound for num_tichetnr: total_plata divided by the selected ticket value,
		/// truncated.
		/// </summary>
		private decimal maxTichets;

		/// <summary>
		/// The four plata_ fields are both input (the amounts shown on load) and output (the values
		/// after the last ReLoadPlata, rounded to 2 decimals).
		/// </summary>
		public decimal plata_numerar;

		public decimal plata_card;

		public decimal plata_tichet;

		/// <summary>
		/// When true, the ticket panel is shown and filled on load even if plata_tichet is zero.
		/// </summary>
		public bool tichet_activ;

		public decimal plata_cec;

		/// <summary>
		/// When this is zero or negative, ReLoadPlata skips parsing the boxes and only recomputes
		/// achitat and rest from the current fields.
		/// </summary>
		public decimal total_plata;

		public decimal achitat;

		/// <summary>
		/// achitat minus total_plata, never below zero.
		/// </summary>
		public decimal rest;

		/// <summary>
		/// Set from PayMethod on confirm; a zero there cancels the confirm.
		/// </summary>
		public int tipcard_id;

		/// <summary>
		/// Each confirm that opens PayMethod appends its type name after a '#'.
		/// </summary>
		public string payinfo = "";

		/// <summary>
		/// True only after the confirm button closes the form, and only if PayMethod, when shown,
		/// returned a non-zero type.
		/// </summary>
		public bool return_ok = false;

		/// <summary>
		/// When false, ReLoadPlata caps numerar at the remaining amount. When true, numerar may
		/// exceed it and the excess shows as rest.
		/// </summary>
		public bool afisarerestpebon = false;

		/// <summary>
		/// With this flag or MultiPayCec set, a positive card or cec amount opens PayMethod on
		/// confirm.
		/// </summary>
		public bool MultiPayCard = false;

		public bool MultiPayCec = false;

		private Panel panel_tichetdet;

		public FfPlata(FbConnection vfdbcon, ObneTra.VFUtils vfu)
		{
			this.InitializeComponent();
			this.vfdbcon = vfdbcon;
			this.vfu = vfu;
			this.mylog = new ObneTra.vflog();
		}

		/// <summary>
		/// Order matters here. The boxes are filled from the fields first because ReLoadPlata
		/// re-reads them, and the ticket list is loaded before CheckMaxTichets so a selection
		/// exists. Focus moves to the confirm button so that no amount box counts as focused during
		/// the first recalculation.
		/// </summary>
		private void InitData()
		{
			this.box_numerar.Text = this.plata_numerar.ToString();
			this.box_card.Text = this.plata_card.ToString();
			this.box_cec.Text = this.plata_cec.ToString();
			this.box_tichet.Text = this.plata_tichet.ToString();
			this.panel_tichetdet.Visible = false;
			if (this.plata_tichet > 0m || this.tichet_activ)
			{
				this.panel_tichetdet.Visible = true;
				this.LoadTichetValues();
			}
			this.CheckMaxTichets();
			this.button_incasare_st.Focus();
			Application.DoEvents();
			this.ReLoadPlata();
		}

		/// <summary>
		/// Each box is parsed with decimal.Parse and rounded to 2 decimals away from zero; empty or
		/// unparsable text counts as 0. The non-numerar sum may not exceed total_plata, and numerar
		/// fills the rest. Example: total 100, card 30 and tichet 20 leave a remainder of 50.
		/// Numerar 0 becomes 50, and numerar 80 becomes 50 unless afisarerestpebon is set, in which
		/// case it stays 80 and rest is 30. Any exception is logged, not raised.
		/// </summary>
		public void ReLoadPlata()
		{
			this.lbl_total.Text = this.total_plata.ToString();
			try
			{
				// These flags let a box keep a typed trailing dot such as "12." while it is being
				// edited, since formatting the parsed decimal drops the dot.
				bool tichetEndsWithDot = false;
				bool cardEndsWithDot = false;
				bool cecEndsWithDot = false;
				if (this.total_plata > 0m)
				{
					this.plata_cec = 0m;
					try
					{
						if (this.box_cec.Text.Length > 0 && this.box_cec.Text.Substring(this.box_cec.Text.Length - 1, 1) == ".")
						{
							cecEndsWithDot = true;
						}
						this.plata_cec = decimal.Parse(this.box_cec.Text);
						this.plata_cec = Math.Round(this.plata_cec, 2, MidpointRounding.AwayFromZero);
					}
					catch (Exception)
					{
						this.plata_cec = 0m;
					}
					this.plata_card = 0m;
					try
					{
						if (this.box_card.Text.Length > 0 && this.box_card.Text.Substring(this.box_card.Text.Length - 1, 1) == ".")
						{
							cardEndsWithDot = true;
						}
						this.plata_card = decimal.Parse(this.box_card.Text);
						this.plata_card = Math.Round(this.plata_card, 2, MidpointRounding.AwayFromZero);
					}
					catch (Exception)
					{
						this.plata_card = 0m;
					}
					this.plata_tichet = 0m;
					try
					{
						if (this.box_tichet.Text.Length > 0 && this.box_tichet.Text.Substring(this.box_tichet.Text.Length - 1, 1) == ".")
						{
							tichetEndsWithDot = true;
						}
						this.plata_tichet = decimal.Parse(this.box_tichet.Text);
						this.plata_tichet = Math.Round(this.plata_tichet, 2, MidpointRounding.AwayFromZero);
					}
					catch (Exception)
					{
						this.plata_tichet = 0m;
					}
					// A tichet amount above the total is rejected on its own, before the combined
					// check.
					if (this.plata_tichet > this.total_plata)
					{
						MessageBox.Show("Valoarea tichetelor nu poate depasi valoarea totala!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						this.plata_tichet = 0m;
					}
					this.plata_numerar = 0m;
					try
					{
						this.plata_numerar = decimal.Parse(this.box_numerar.Text);
						this.plata_numerar = Math.Round(this.plata_numerar, 2, MidpointRounding.AwayFromZero);
					}
					catch (Exception)
					{
						this.plata_numerar = 0m;
					}
					// Only the box holding focus is reset to 0; the others keep their values.
					if (this.plata_cec + this.plata_card + this.plata_tichet > this.total_plata)
					{
						MessageBox.Show("Doar incasarile in numerar pot depasi valoarea totala!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						if (this.box_cec.Focused)
						{
							this.plata_cec = 0m;
							this.box_cec.Text = this.plata_cec.ToString();
						}
						if (this.box_card.Focused)
						{
							this.plata_card = 0m;
							this.box_card.Text = this.plata_card.ToString();
						}
						if (this.box_tichet.Focused)
						{
							this.plata_tichet = 0m;
							this.box_tichet.Text = this.plata_tichet.ToString();
						}
					}
					// Numerar is adjusted only when its own box is not being edited, so a value
					// typed there is kept as entered.
					if (this.plata_cec + this.plata_card + this.plata_tichet < this.total_plata && !this.box_numerar.Focused)
					{
						decimal remainder = this.total_plata - (this.plata_cec + this.plata_card + this.plata_tichet);
						remainder = Math.Round(remainder, 2, MidpointRounding.AwayFromZero);
						if (this.plata_numerar < remainder)
						{
							this.plata_numerar = remainder;
						}
						if (!this.afisarerestpebon && this.plata_numerar > remainder)
						{
							this.plata_numerar = remainder;
						}
					}
					// When the other methods cover the total exactly, numerar is cleared and rest
					// becomes 0.
					if (this.plata_cec + this.plata_card + this.plata_tichet == this.total_plata)
					{
						this.plata_numerar = 0m;
					}
				}
				if (this.plata_numerar < 0m)
				{
					this.plata_numerar = 0m;
				}
				this.achitat = this.plata_numerar + this.plata_cec + this.plata_card + this.plata_tichet;
				this.achitat = Math.Round(this.achitat, 2, MidpointRounding.AwayFromZero);
				// Example: achitat 120 on a total of 100 gives rest 20, while achitat below the
				// total gives a negative value that is clamped to 0.
				this.rest = this.achitat - this.total_plata;
				this.rest = Math.Round(this.rest, 2, MidpointRounding.AwayFromZero);
				if (this.rest < 0m)
				{
					this.rest = 0m;
				}
				if (!this.box_numerar.Focused)
				{
					this.box_numerar.Text = this.plata_numerar.ToString();
				}
				if (!this.box_cec.Focused)
				{
					string cecText = this.plata_cec.ToString();
					if (cecEndsWithDot)
					{
						cecText += ".";
					}
					this.box_cec.Text = cecText;
				}
				if (!this.box_card.Focused)
				{
					string cardText = this.plata_card.ToString();
					if (cardEndsWithDot)
					{
						cardText += ".";
					}
					this.box_card.Text = cardText;
				}
				if (!this.box_tichet.Focused)
				{
					string tichetText = this.plata_tichet.ToString();
					if (tichetEndsWithDot)
					{
						tichetText += ".";
					}
					this.box_tichet.Text = tichetText;
				}
				this.lbl_achitat.Text = this.achitat.ToString();
				this.lbl_rest.Text = this.rest.ToString();
				this.box_numerar.Text = this.plata_numerar.ToString();
				this.box_card.Text = this.plata_card.ToString();
				this.box_cec.Text = this.plata_cec.ToString();
				this.box_tichet.Text = this.plata_tichet.ToString();
			}
			catch (Exception ex)
			{
				this.mylog.LogMessage("FF ModPlataSelect:: Reload:" + ex.ToString());
			}
		}

		/// <summary>
		/// Load handler; runs after the caller has set the public fields.
		/// </summary>
		private void FfPlata_Load(object sender, EventArgs e)
		{
			this.InitData();
		}

		/// <summary>
		/// PayMethod receives two booleans saying whether the card and cec amounts are positive.
		/// </summary>
		private void button_incasare_st_Click(object sender, EventArgs e)
		{
			this.return_ok = true;
			if ((this.MultiPayCard && this.plata_card > 0m) || (this.MultiPayCec && this.plata_cec > 0m))
			{
				DormeTro.PayMethod payMethod = new DormeTro.PayMethod(this.vfdbcon, this.vfu, this.plata_card > 0m, this.plata_cec > 0m);
				payMethod.ShowDialog();
				this.tipcard_id = payMethod.payTypeId;
				this.payinfo = this.payinfo + "#" + payMethod.payTypeName;
				payMethod.Dispose();
				if (this.tipcard_id == 0)
				{
					this.return_ok = false;
				}
			}
			base.Close();
		}

		/// <summary>
		/// Fills combo_tichet with ticket names from TICHETE_MASA, ordered by value; null names
		/// appear as "N/A". Only the name is kept, so CheckMaxTichets and AddTichet look the value
		/// up again by name. Setting SelectedIndex to 0 raises SelectedIndexChanged, which runs
		/// CheckMaxTichets.
		/// </summary>
		private void LoadTichetValues()
		{
			try
			{
				this.combo_tichet.Items.Clear();
				using (FbCommand fbCommand = this.vfdbcon.CreateCommand())
				{
					fbCommand.CommandText = "SELECT ID, DENUMIRE,VALOARE_CU_TVA FROM TICHETE_MASA ORDER BY VALOARE_CU_TVA";
					using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
					{
						while (fbDataReader.Read())
						{
							if (!fbDataReader.IsDBNull(0))
							{
								fbDataReader.GetInt32(0);
							}
							string denumire = "N/A";
							if (!fbDataReader.IsDBNull(1))
							{
								denumire = fbDataReader.GetString(1);
							}
							if (!fbDataReader.IsDBNull(2))
							{
								fbDataReader.GetDecimal(2);
							}
							this.combo_tichet.Items.Add(denumire);
						}
						if (this.combo_tichet.Items.Count > 0)
						{
							this.combo_tichet.SelectedIndex = 0;
						}
						fbDataReader.Close();
					}
				}
			}
			catch (Exception ex)
			{
				this.mylog.LogMessage("ModPlataSelectLoadTichetValues:" + ex.ToString());
			}
		}

		private void combo_tichet_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.CheckMaxTichets();
		}

		/// <summary>
		/// Bounds the counter to the number of tickets that fit in total_plata. Example: a total of
		/// 47.50 and a ticket worth 15 give 3.1666, truncated to 3, and the counter resets to 1. A
		/// zero ticket value throws on the division and is only logged.
		/// </summary>
		private void CheckMaxTichets()
		{
			try
			{
				if (this.combo_tichet.SelectedIndex >= 0)
				{
					decimal valoareTichet = 0m;
					if (this.combo_tichet.SelectedItem != null)
					{
						string denumireTichet = this.combo_tichet.SelectedItem.ToString();
						valoareTichet = this.vfu.GetValoareTichet(denumireTichet);
					}
					this.maxTichets = Math.Truncate(this.total_plata / valoareTichet);
					this.num_tichetnr.Minimum = 1m;
					this.num_tichetnr.Maximum = this.maxTichets;
					this.num_tichetnr.Value = 1m;
				}
			}
			catch (Exception ex)
			{
				this.mylog.LogMessage("ModPlataSelect::CheckMaxTichets:" + ex.ToString());
			}
		}

		/// <summary>
		/// Adds the chosen count and ticket type, recalculates, then resets the counter to 1.
		/// </summary>
		private void button_add_tichet_Click(object sender, EventArgs e)
		{
			if (this.combo_tichet.SelectedIndex >= 0)
			{
				this.AddTichet();
				this.ReLoadPlata();
				this.CheckMaxTichets();
			}
		}

		/// <summary>
		/// Adds count times value to plata_tichet, clears card and cec, and sets numerar to the
		/// total minus tichet before recalculating. Example: two tickets of 15 on a total of 100
		/// give tichet 30 and numerar 70.
		/// </summary>
		private void AddTichet()
		{
			try
			{
				int tichetCount = (int)this.num_tichetnr.Value;
				decimal valoareTichet = 0m;
				if (this.combo_tichet.SelectedItem != null)
				{
					string denumireTichet = this.combo_tichet.SelectedItem.ToString();
					valoareTichet = this.vfu.GetValoareTichet(denumireTichet);
				}
				this.plata_tichet += tichetCount * valoareTichet;
				this.plata_tichet = Math.Round(this.plata_tichet, 2, MidpointRounding.AwayFromZero);
				this.plata_card = 0m;
				this.plata_cec = 0m;
				this.plata_numerar = this.total_plata - this.plata_tichet;
				this.box_tichet.Text = this.plata_tichet.ToString();
				this.box_numerar.Text = this.plata_numerar.ToString();
				this.box_card.Text = this.plata_card.ToString();
				this.box_cec.Text = this.plata_cec.ToString();
				this.ReLoadPlata();
			}
			catch (Exception ex)
			{
				this.mylog.LogMessage("ModPlataSelect::AddTichet:" + ex.ToString());
			}
		}

		/// <summary>
		/// Opens the on-screen keyboard. Only a positive result replaces the text, so entering 0
		/// leaves the box unchanged, and ReLoadPlata runs either way. The card, tichet and cec
		/// handlers follow the same pattern.
		/// </summary>
		private void box_numerar_Click(object sender, EventArgs e)
		{
			using (Bar.VirtualKeyboard virtualKeyboard = new Bar.VirtualKeyboard(false, "Numerar"))
			{
				virtualKeyboard.ShowDialog();
				if (virtualKeyboard.nr2ret > 0m)
				{
					this.box_numerar.Text = virtualKeyboard.nr2ret.ToString();
				}
			}
			this.ReLoadPlata();
		}

		private void box_card_Click(object sender, EventArgs e)
		{
			using (Bar.VirtualKeyboard virtualKeyboard = new Bar.VirtualKeyboard(false, "Card"))
			{
				virtualKeyboard.ShowDialog();
				if (virtualKeyboard.nr2ret > 0m)
				{
					this.box_card.Text = virtualKeyboard.nr2ret.ToString();
				}
			}
			this.ReLoadPlata();
		}

		private void box_tichet_Click(object sender, EventArgs e)
		{
			using (Bar.VirtualKeyboard virtualKeyboard = new Bar.VirtualKeyboard(false, "Tichet"))
			{
				virtualKeyboard.ShowDialog();
				if (virtualKeyboard.nr2ret > 0m)
				{
					this.box_tichet.Text = virtualKeyboard.nr2ret.ToString();
				}
			}
			this.ReLoadPlata();
		}

		private void box_cec_Click(object sender, EventArgs e)
		{
			using (Bar.VirtualKeyboard virtualKeyboard = new Bar.VirtualKeyboard(false, "Cec"))
			{
				virtualKeyboard.ShowDialog();
				if (virtualKeyboard.nr2ret > 0m)
				{
					this.box_cec.Text = virtualKeyboard.nr2ret.ToString();
				}
			}
			this.ReLoadPlata();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. panel_tichetdet groups the counter, ticket combo and add button, and
		/// CheckMaxTichets replaces the counter's designer maximum of 99.
		/// </summary>
		private void InitializeComponent()
		{
			this.button_add_tichet = new Button();
			this.combo_tichet = new ComboBox();
			this.num_tichetnr = new NumericUpDown();
			this.button_incasare_st = new Button();
			this.lbl_mod_plata = new Label();
			this.lbl_rest = new Label();
			this.lbl_restwww = new Label();
			this.lbl_achitat = new Label();
			this.lbl_achitatwww = new Label();
			this.lbl_total = new Label();
			this.lbl_b1 = new Label();
			this.lbl_tichet = new Label();
			this.box_tichet = new TextBox();
			this.box_card = new TextBox();
			this.lbl_card = new Label();
			this.box_cec = new TextBox();
			this.lbl_cec = new Label();
			this.box_numerar = new TextBox();
			this.lbl_numerar = new Label();
			this.panel_tichetdet = new Panel();
			this.num_tichetnr.BeginInit();
			this.panel_tichetdet.SuspendLayout();
			base.SuspendLayout();
			this.button_add_tichet.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
			this.button_add_tichet.FlatStyle = FlatStyle.Flat;
			this.button_add_tichet.Font = new System.Drawing.Font("Roboto", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.button_add_tichet.ForeColor = System.Drawing.Color.White;
			this.button_add_tichet.Location = new System.Drawing.Point(190, 9);
			this.button_add_tichet.Name = "button_add_tichet";
			this.button_add_tichet.Size = new System.Drawing.Size(36, 36);
			this.button_add_tichet.TabIndex = 236;
			this.button_add_tichet.Text = "+";
			this.button_add_tichet.UseVisualStyleBackColor = false;
			this.button_add_tichet.Click += new EventHandler(this.button_add_tichet_Click);
			this.combo_tichet.BackColor = System.Drawing.Color.FromArgb(72, 78, 92);
			this.combo_tichet.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combo_tichet.FlatStyle = FlatStyle.Flat;
			this.combo_tichet.Font = new System.Drawing.Font("Roboto", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.combo_tichet.ForeColor = System.Drawing.Color.White;
			this.combo_tichet.FormattingEnabled = true;
			this.combo_tichet.Location = new System.Drawing.Point(57, 10);
			this.combo_tichet.Name = "combo_tichet";
			this.combo_tichet.Size = new System.Drawing.Size(127, 26);
			this.combo_tichet.TabIndex = 235;
			this.combo_tichet.SelectedIndexChanged += new EventHandler(this.combo_tichet_SelectedIndexChanged);
			this.num_tichetnr.BackColor = System.Drawing.Color.FromArgb(72, 78, 92);
			this.num_tichetnr.BorderStyle = BorderStyle.None;
			this.num_tichetnr.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.num_tichetnr.ForeColor = System.Drawing.Color.White;
			this.num_tichetnr.Location = new System.Drawing.Point(8, 11);
			this.num_tichetnr.Maximum = new decimal(new int[]
			{
				99,
				0,
				0,
				0
			});
			this.num_tichetnr.Name = "num_tichetnr";
			this.num_tichetnr.Size = new System.Drawing.Size(44, 25);
			this.num_tichetnr.TabIndex = 238;
			this.button_incasare_st.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
			this.button_incasare_st.FlatStyle = FlatStyle.Flat;
			this.button_incasare_st.Font = new System.Drawing.Font("Roboto", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.button_incasare_st.ForeColor = System.Drawing.Color.White;
			this.button_incasare_st.Location = new System.Drawing.Point(321, 157);
			this.button_incasare_st.Name = "button_incasare_st";
			this.button_incasare_st.Size = new System.Drawing.Size(126, 82);
			this.button_incasare_st.TabIndex = 254;
			this.button_incasare_st.Text = "Tiparire   bon";
			this.button_incasare_st.UseVisualStyleBackColor = false;
			this.button_incasare_st.Click += new EventHandler(this.button_incasare_st_Click);
			this.lbl_mod_plata.AutoSize = true;
			this.lbl_mod_plata.Font = new System.Drawing.Font("Roboto", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_mod_plata.ForeColor = System.Drawing.Color.White;
			this.lbl_mod_plata.Location = new System.Drawing.Point(9, 10);
			this.lbl_mod_plata.Name = "lbl_mod_plata";
			this.lbl_mod_plata.Size = new System.Drawing.Size(87, 21);
			this.lbl_mod_plata.TabIndex = 253;
			this.lbl_mod_plata.Text = "Mod plata:";
			this.lbl_rest.AutoSize = true;
			this.lbl_rest.BackColor = System.Drawing.Color.Transparent;
			this.lbl_rest.Font = new System.Drawing.Font("Roboto", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_rest.ForeColor = System.Drawing.Color.FromArgb(245, 128, 0);
			this.lbl_rest.Location = new System.Drawing.Point(183, 223);
			this.lbl_rest.Name = "lbl_rest";
			this.lbl_rest.Size = new System.Drawing.Size(82, 21);
			this.lbl_rest.TabIndex = 252;
			this.lbl_rest.Text = "00000000";
			this.lbl_rest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbl_restwww.AutoSize = true;
			this.lbl_restwww.Font = new System.Drawing.Font("Roboto", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_restwww.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
			this.lbl_restwww.Location = new System.Drawing.Point(48, 223);
			this.lbl_restwww.Name = "lbl_restwww";
			this.lbl_restwww.Size = new System.Drawing.Size(47, 21);
			this.lbl_restwww.TabIndex = 251;
			this.lbl_restwww.Text = "Rest ";
			this.lbl_achitat.AutoSize = true;
			this.lbl_achitat.Font = new System.Drawing.Font("Roboto", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_achitat.ForeColor = System.Drawing.Color.White;
			this.lbl_achitat.Location = new System.Drawing.Point(183, 191);
			this.lbl_achitat.Name = "lbl_achitat";
			this.lbl_achitat.Size = new System.Drawing.Size(82, 21);
			this.lbl_achitat.TabIndex = 250;
			this.lbl_achitat.Text = "00000000";
			this.lbl_achitat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbl_achitatwww.AutoSize = true;
			this.lbl_achitatwww.Font = new System.Drawing.Font("Roboto", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_achitatwww.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
			this.lbl_achitatwww.Location = new System.Drawing.Point(48, 191);
			this.lbl_achitatwww.Name = "lbl_achitatwww";
			this.lbl_achitatwww.Size = new System.Drawing.Size(63, 21);
			this.lbl_achitatwww.TabIndex = 249;
			this.lbl_achitatwww.Text = "Achitat";
			this.lbl_total.AutoSize = true;
			this.lbl_total.BackColor = System.Drawing.Color.FromArgb(245, 128, 0);
			this.lbl_total.Font = new System.Drawing.Font("Roboto", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_total.ForeColor = System.Drawing.Color.White;
			this.lbl_total.Location = new System.Drawing.Point(183, 157);
			this.lbl_total.Name = "lbl_total";
			this.lbl_total.Size = new System.Drawing.Size(82, 21);
			this.lbl_total.TabIndex = 248;
			this.lbl_total.Text = "00000000";
			this.lbl_total.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbl_b1.AutoSize = true;
			this.lbl_b1.Font = new System.Drawing.Font("Roboto", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_b1.ForeColor = System.Drawing.Color.FromArgb(136, 198, 101);
			this.lbl_b1.Location = new System.Drawing.Point(48, 157);
			this.lbl_b1.Name = "lbl_b1";
			this.lbl_b1.Size = new System.Drawing.Size(87, 21);
			this.lbl_b1.TabIndex = 247;
			this.lbl_b1.Text = "Total plata";
			this.lbl_tichet.AutoSize = true;
			this.lbl_tichet.Font = new System.Drawing.Font("Roboto", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_tichet.ForeColor = System.Drawing.Color.White;
			this.lbl_tichet.Location = new System.Drawing.Point(20, 93);
			this.lbl_tichet.Name = "lbl_tichet";
			this.lbl_tichet.Size = new System.Drawing.Size(55, 21);
			this.lbl_tichet.TabIndex = 246;
			this.lbl_tichet.Text = "Tichet";
			this.box_tichet.BackColor = System.Drawing.Color.FromArgb(72, 78, 92);
			this.box_tichet.BorderStyle = BorderStyle.None;
			this.box_tichet.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.box_tichet.ForeColor = System.Drawing.Color.White;
			this.box_tichet.Location = new System.Drawing.Point(121, 91);
			this.box_tichet.Name = "box_tichet";
			this.box_tichet.Size = new System.Drawing.Size(93, 22);
			this.box_tichet.TabIndex = 242;
			this.box_tichet.Text = "0";
			this.box_tichet.Click += new EventHandler(this.box_tichet_Click);
			this.box_card.BackColor = System.Drawing.Color.FromArgb(72, 78, 92);
			this.box_card.BorderStyle = BorderStyle.None;
			this.box_card.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.box_card.ForeColor = System.Drawing.Color.White;
			this.box_card.Location = new System.Drawing.Point(121, 66);
			this.box_card.Name = "box_card";
			this.box_card.Size = new System.Drawing.Size(94, 22);
			this.box_card.TabIndex = 240;
			this.box_card.Text = "0";
			this.box_card.Click += new EventHandler(this.box_card_Click);
			this.lbl_card.AutoSize = true;
			this.lbl_card.Font = new System.Drawing.Font("Roboto", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_card.ForeColor = System.Drawing.Color.White;
			this.lbl_card.Location = new System.Drawing.Point(20, 67);
			this.lbl_card.Name = "lbl_card";
			this.lbl_card.Size = new System.Drawing.Size(43, 21);
			this.lbl_card.TabIndex = 245;
			this.lbl_card.Text = "Card";
			this.box_cec.BackColor = System.Drawing.Color.FromArgb(72, 78, 92);
			this.box_cec.BorderStyle = BorderStyle.None;
			this.box_cec.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.box_cec.ForeColor = System.Drawing.Color.White;
			this.box_cec.Location = new System.Drawing.Point(121, 116);
			this.box_cec.Name = "box_cec";
			this.box_cec.Size = new System.Drawing.Size(94, 22);
			this.box_cec.TabIndex = 241;
			this.box_cec.Text = "0";
			this.box_cec.Click += new EventHandler(this.box_cec_Click);
			this.lbl_cec.AutoSize = true;
			this.lbl_cec.Font = new System.Drawing.Font("Roboto", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_cec.ForeColor = System.Drawing.Color.White;
			this.lbl_cec.Location = new System.Drawing.Point(19, 117);
			this.lbl_cec.Name = "lbl_cec";
			this.lbl_cec.Size = new System.Drawing.Size(37, 21);
			this.lbl_cec.TabIndex = 244;
			this.lbl_cec.Text = "Cec";
			this.box_numerar.BackColor = System.Drawing.Color.FromArgb(72, 78, 92);
			this.box_numerar.BorderStyle = BorderStyle.None;
			this.box_numerar.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.box_numerar.ForeColor = System.Drawing.Color.White;
			this.box_numerar.Location = new System.Drawing.Point(121, 41);
			this.box_numerar.Name = "box_numerar";
			this.box_numerar.Size = new System.Drawing.Size(94, 22);
			this.box_numerar.TabIndex = 239;
			this.box_numerar.Text = "0";
			this.box_numerar.Click += new EventHandler(this.box_numerar_Click);
			this.lbl_numerar.AutoSize = true;
			this.lbl_numerar.Font = new System.Drawing.Font("Roboto", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_numerar.ForeColor = System.Drawing.Color.White;
			this.lbl_numerar.Location = new System.Drawing.Point(20, 42);
			this.lbl_numerar.Name = "lbl_numerar";
			this.lbl_numerar.Size = new System.Drawing.Size(71, 21);
			this.lbl_numerar.TabIndex = 243;
			this.lbl_numerar.Text = "Numerar";
			this.panel_tichetdet.Controls.Add(this.button_add_tichet);
			this.panel_tichetdet.Controls.Add(this.num_tichetnr);
			this.panel_tichetdet.Controls.Add(this.combo_tichet);
			this.panel_tichetdet.Location = new System.Drawing.Point(221, 81);
			this.panel_tichetdet.Name = "panel_tichetdet";
			this.panel_tichetdet.Size = new System.Drawing.Size(253, 57);
			this.panel_tichetdet.TabIndex = 255;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(35, 40, 53);
			base.ClientSize = new System.Drawing.Size(486, 253);
			base.Controls.Add(this.panel_tichetdet);
			base.Controls.Add(this.button_incasare_st);
			base.Controls.Add(this.lbl_mod_plata);
			base.Controls.Add(this.lbl_rest);
			base.Controls.Add(this.lbl_restwww);
			base.Controls.Add(this.lbl_achitat);
			base.Controls.Add(this.lbl_achitatwww);
			base.Controls.Add(this.lbl_total);
			base.Controls.Add(this.lbl_b1);
			base.Controls.Add(this.lbl_tichet);
			base.Controls.Add(this.box_tichet);
			base.Controls.Add(this.box_card);
			base.Controls.Add(this.lbl_card);
			base.Controls.Add(this.box_cec);
			base.Controls.Add(this.lbl_cec);
			base.Controls.Add(this.box_numerar);
			base.Controls.Add(this.lbl_numerar);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FfPlata";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Modalitati de plata";
			base.Load += new EventHandler(this.FfPlata_Load);
			this.num_tichetnr.EndInit();
			this.panel_tichetdet.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
