/*
 * Recomputes the stored VAT totals of every reception (RECEPTIE) from its product lines.
 * Recalculeaza counts the receptions to size the progress bar and calls vfu.SET_DEFAUL_TVA. For
 * each reception it sums its lines, joined with TVA, into a non-exigible VAT total and into base
 * and VAT totals for the 24 and 9 rates, then writes them back to that reception. Log mirrors each
 * message to the terminal and to a numbered file.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ObneTra
{
	public class RecalculareTvaNeexigibil : Form
	{
		public bool autoimport;

		private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;

		private vflog mylog;

		private VFUtils vfu;

		private ProgressBar progressBar_status;

		private RichTextBox rtfTerminal;

		private int loglinecount;

		private Button btn_go;

		private Label label1;

		private Button btn_close;

		private Label label4;

		private System.ComponentModel.Container components = null;

		public RecalculareTvaNeexigibil(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
		{
			this.InitializeComponent();
			this.vfdbcon = vfdbcon;
			this.vfu = vfu;
			this.mylog = new vflog();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(RecalculareTvaNeexigibil));
            progressBar_status = new System.Windows.Forms.ProgressBar();
            rtfTerminal = new System.Windows.Forms.RichTextBox();
            btn_go = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            btn_close = new System.Windows.Forms.Button();
            label4 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // progressBar_status
            // 
            progressBar_status.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            progressBar_status.Location = new System.Drawing.Point(5, 478);
            progressBar_status.Name = "progressBar_status";
            progressBar_status.Size = new System.Drawing.Size(775, 23);
            progressBar_status.Step = 1;
            progressBar_status.TabIndex = 127;
            // 
            // rtfTerminal
            // 
            rtfTerminal.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            rtfTerminal.BackColor = System.Drawing.Color.White;
            rtfTerminal.ForeColor = System.Drawing.Color.Black;
            rtfTerminal.Location = new System.Drawing.Point(7, 55);
            rtfTerminal.Name = "rtfTerminal";
            rtfTerminal.Size = new System.Drawing.Size(773, 417);
            rtfTerminal.TabIndex = 238;
            rtfTerminal.Text = "";
            // 
            // btn_go
            // 
            btn_go.BackColor = System.Drawing.Color.DarkGreen;
            btn_go.ForeColor = System.Drawing.Color.White;
            btn_go.Location = new System.Drawing.Point(703, 29);
            btn_go.Name = "btn_go";
            btn_go.Size = new System.Drawing.Size(75, 23);
            btn_go.TabIndex = 239;
            btn_go.Text = "Recalculare";
            btn_go.UseVisualStyleBackColor = false;
            btn_go.Click += new System.EventHandler(btn_go_Click);
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(4, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(612, 26);
            label1.TabIndex = 240;
            label1.Text = resources.GetString("label1.Text");
            // 
            // btn_close
            // 
            btn_close.BackColor = System.Drawing.Color.DarkRed;
            btn_close.ForeColor = System.Drawing.Color.White;
            btn_close.Location = new System.Drawing.Point(622, 29);
            btn_close.Name = "btn_close";
            btn_close.Size = new System.Drawing.Size(75, 23);
            btn_close.TabIndex = 241;
            btn_close.Text = "Inchide";
            btn_close.UseVisualStyleBackColor = false;
            btn_close.Click += new System.EventHandler(btn_close_Click);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(4, 39);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(266, 13);
            label4.TabIndex = 249;
            label4.Text = "NU folositi aceasta recalculare daca nu este necesara!";
            // 
            // RecalculareTvaNeexigibil
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            ClientSize = new System.Drawing.Size(790, 513);
            Controls.Add(label4);
            Controls.Add(btn_close);
            Controls.Add(label1);
            Controls.Add(btn_go);
            Controls.Add(rtfTerminal);
            Controls.Add(progressBar_status);
            ForeColor = System.Drawing.Color.White;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "RecalculareTvaNeexigibil";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Recalculare TvaNeexigibil";
            ResumeLayout(false);
            PerformLayout();

		}

		private void Recalculeaza()
		{
			try
			{
				// A NULL count leaves Maximum at 0; the guard near the end of the loop then keeps
				// Value from going past it.
				this.progressBar_status.Minimum = 0;
				int Maximum = 0;
				IDbCommand count = this.vfdbcon.CreateCommand();
				count.CommandText = "SELECT COUNT(ID) FROM RECEPTIE";
				IDataReader reader = count.ExecuteReader();
				if (reader.Read() && !reader.IsDBNull(0))
				{
					Maximum = reader.GetInt32(0);
				}
				this.progressBar_status.Maximum = Maximum;
				reader.Close();
				reader.Dispose();
				this.Log("TOTAL NIR uri: " + Maximum, 1);
				this.vfu.SET_DEFAUL_TVA();
				count = this.vfdbcon.CreateCommand();
				count.CommandText = "SELECT ID,TVA_NEEXIGIBIL,VAL_AMANUNT,NR_DOCUMENT,NR_FACTURA FROM RECEPTIE ORDER BY ID";
				reader = count.ExecuteReader();
				int counter = 0;
				while (reader.Read())
				{
					counter++;
					// A NULL ID leaves -1, which is then used as the REC_ID filter for the line
					// query.
					int ReceptieID = -1;
					if (!reader.IsDBNull(0))
					{
						ReceptieID = reader.GetInt32(0);
					}
					decimal NEEXIGIBIL = 0m;
					if (!reader.IsDBNull(1))
					{
						NEEXIGIBIL = reader.GetDecimal(1);
					}
					decimal VAL_AMANUNT = 0m;
					if (!reader.IsDBNull(2))
					{
						VAL_AMANUNT = reader.GetDecimal(2);
					}
					string NIR_NUMBER = "";
					if (!reader.IsDBNull(3))
					{
						NIR_NUMBER = reader.GetString(3);
					}
					string FACT_NUMBER = "";
					if (!reader.IsDBNull(4))
					{
						FACT_NUMBER = reader.GetString(4);
					}
					decimal TVANEEXIGIBIL = 0m;
					decimal BAZA_24 = 0m;
					decimal TVA_24 = 0m;
					decimal BAZA_9 = 0m;
					decimal TVA_9 = 0m;
					IDbCommand fbcmd = this.vfdbcon.CreateCommand();
					// The inner JOIN with TVA skips any line whose TVA_ID has no TVA row, so that
					// line adds to none of the totals.
					fbcmd.CommandText = "SELECT RP.PROD_ID,RP.CANTITATEA,RP.VALOARE_BUC,RP.ADAOS,TVA_ID,RP.PRETCLIENT_NET,RP.PRETCLIENT_BRUT,RP.TVA_PROC_VANZARE,T.TVA_VAL FROM RECEPTIE_PROD RP JOIN TVA T ON T.ID=RP.TVA_ID WHERE REC_ID=" + ReceptieID;
					IDataReader fbr = fbcmd.ExecuteReader();
					while (fbr.Read())
					{
						string ProdID = fbr.GetString(0);
						decimal Cantitate = fbr.GetDecimal(1);
						// Quantity is rounded to 3 decimals and unit value to 4, with halves
						// rounded away from zero: 2.0005 becomes 2.001, and 1.23455 becomes
						// 1.2346.
						Cantitate = Math.Round(Cantitate, 3, MidpointRounding.AwayFromZero);
						decimal Bucata = fbr.GetDecimal(2);
						Bucata = Math.Round(Bucata, 4, MidpointRounding.AwayFromZero);
						decimal Adaos = fbr.GetDecimal(3);
						int Tvaid = fbr.GetInt32(4);
						decimal reciprice = fbr.GetDecimal(5);
						decimal BRUT = fbr.GetDecimal(6);
						decimal PROC = fbr.GetDecimal(7);
						decimal PTVA = fbr.GetDecimal(8);
						// The non-exigible VAT comes from the line's gross total and its sale
						// percentage, whatever its TVA rate.
						TVANEEXIGIBIL += this.vfu.CALC_GetTvaValueFromBrut(BRUT * Cantitate, PROC);
						// Lines are bucketed by the exact TVA_VAL. For example, Bucata 10 times
						// Cantitate 3 at rate 24 adds 30 to BAZA_24 and CALC_GetTvaValueProd(30,
						// 24) to TVA_24. Lines at other rates only affect TVANEEXIGIBIL.
						if (PTVA == 24m)
						{
							BAZA_24 += Bucata * Cantitate;
							TVA_24 += this.vfu.CALC_GetTvaValueProd(Bucata * Cantitate, 24m);
						}
						if (PTVA == 9m)
						{
							BAZA_9 += Bucata * Cantitate;
							TVA_9 += this.vfu.CALC_GetTvaValueProd(Bucata * Cantitate, 9m);
						}
					}
					fbr.Close();
					fbr.Dispose();
					fbcmd.Dispose();
					string SUPDATE = string.Concat(new object[]
					{
						"UPDATE RECEPTIE SET BAZA_24=",
						BAZA_24,
						",TVA_24=",
						TVA_24,
						",BAZA_9=",
						BAZA_9,
						",TVA_9=",
						TVA_9,
						",TVA_NEEXIGIBIL = ",
						TVANEEXIGIBIL,
						" WHERE ID=",
						ReceptieID
					});
					this.Log(string.Concat(new object[]
					{
						"NIR:",
						NIR_NUMBER,
						" (",
						FACT_NUMBER,
						") :: BAZA_24=",
						BAZA_24,
						", TVA_24=",
						TVA_24,
						", BAZA_9=",
						BAZA_9,
						", TVA_9=",
						TVA_9
					}), counter);
					// The difference is only reported; the update below overwrites the stored
					// value either way.
					if (TVANEEXIGIBIL != NEEXIGIBIL)
					{
						this.Log(string.Concat(new object[]
						{
							"! NEEXIGIBIL: ",
							NEEXIGIBIL,
							" RECALCULAT:",
							TVANEEXIGIBIL
						}), counter);
					}
					FirebirdSql.Data.FirebirdClient.FbCommand fbupdatecmd = this.vfdbcon.CreateCommand();
					fbupdatecmd.CommandText = SUPDATE;
					fbupdatecmd.ExecuteNonQuery();
					fbupdatecmd.Dispose();
					// Guards against more receptions being read than were counted.
					if (counter <= this.progressBar_status.Maximum)
					{
						this.progressBar_status.Value = counter;
					}
				}
				reader.Close();
				reader.Dispose();
				count.Dispose();
				this.Log("- END -", 1);
			}
			catch (Exception ex)
			{
				this.Log("RecalculareTvaNeexigibil::ERROR" + ex.ToString(), 1);
			}
		}

		/// <summary>
		/// The terminal is cleared after 1000 messages. The file suffix is linecounter / 1000, so
		/// receptions 1 to 999 log to rec_TvaNeexigibil_0.
		/// </summary>
		private void Log(string msg, int linecounter)
		{
			this.loglinecount++;
			if (this.loglinecount > 1000)
			{
				this.rtfTerminal.Clear();
				this.loglinecount = 0;
			}
			int logfilecount = linecounter / 1000;
			this.rtfTerminal.Invoke(new EventHandler(delegate(object s, EventArgs e)
			{
				this.rtfTerminal.SelectedText = string.Empty;
				this.rtfTerminal.SelectionFont = new Font(this.rtfTerminal.SelectionFont, System.Drawing.FontStyle.Regular);
				this.rtfTerminal.AppendText(msg + "\n");
				this.rtfTerminal.ScrollToCaret();
			}));
			this.mylog.LogToFile("rec_TvaNeexigibil_" + logfilecount, msg);
		}
        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs synchronously; the handler returns after all receptions are updated or an error is
        /// logged.
        /// </summary>
        private void btn_go_Click(object sender, EventArgs e)
        {
            this.Recalculeaza();
        }
    }
}
