/*
 * Rebuilds every product's stock in one base management category, from the latest inventory plus
 * the incoming and outgoing documents dated after it. The Recalculare button calls Recalculeaza on
 * the click thread. Recalculeaza gets the base category from vfu and stops if it has none or no
 * name. Otherwise it removes the other top-level categories, moves all categories under the base,
 * clears the stock tables and points the document tables at the base. It then walks PRODUSE and
 * stores each computed quantity through vfu.SetStocProdus. Log writes each message to the
 * on-screen terminal and to a numbered log file.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ObneTra
{
	public class RecalculareStoc : Form
	{
		public bool autoimport;

		private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;

		private vflog mylog;

		private VFUtils vfu;

		private ProgressBar progressBar_status;

		private RichTextBox rtfTerminal;

		/// <summary>
		/// Counts messages shown in rtfTerminal. Log resets it to 0 when it passes 1000 and clears
		/// the box.
		/// </summary>
		private int loglinecount;

		private Button btn_go;

		private Label label1;

		private Button btn_close;

		private Label label2;

		private Label label3;

		private CheckBox check_nir;

		private CheckBox check_bf;

		private CheckBox check_avize;

		private CheckBox check_facturi;

		private CheckBox check_bc;

		private Label label4;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only stores the connection and helper; Recalculeaza runs commands on vfdbcon as it is,
		/// so it must already be open.
		/// </summary>
		public RecalculareStoc(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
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
			System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(RecalculareStoc));
            progressBar_status = new System.Windows.Forms.ProgressBar();
            rtfTerminal = new System.Windows.Forms.RichTextBox();
            btn_go = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            btn_close = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            check_nir = new System.Windows.Forms.CheckBox();
            check_bf = new System.Windows.Forms.CheckBox();
            check_avize = new System.Windows.Forms.CheckBox();
            check_facturi = new System.Windows.Forms.CheckBox();
            check_bc = new System.Windows.Forms.CheckBox();
            label4 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // progressBar_status
            // 
            progressBar_status.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            progressBar_status.Location = new System.Drawing.Point(5, 484);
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
            rtfTerminal.Location = new System.Drawing.Point(7, 101);
            rtfTerminal.Name = "rtfTerminal";
            rtfTerminal.Size = new System.Drawing.Size(773, 375);
            rtfTerminal.TabIndex = 238;
            rtfTerminal.Text = "";
            // 
            // btn_go
            // 
            btn_go.ForeColor = System.Drawing.Color.Black;
            btn_go.Location = new System.Drawing.Point(703, 9);
            btn_go.Name = "btn_go";
            btn_go.Size = new System.Drawing.Size(75, 23);
            btn_go.TabIndex = 239;
            btn_go.Text = "Recalculare";
            btn_go.UseVisualStyleBackColor = true;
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
            btn_close.ForeColor = System.Drawing.Color.Black;
            btn_close.Location = new System.Drawing.Point(622, 10);
            btn_close.Name = "btn_close";
            btn_close.Size = new System.Drawing.Size(75, 23);
            btn_close.TabIndex = 241;
            btn_close.Text = "Inchide";
            btn_close.UseVisualStyleBackColor = true;
            btn_close.Click += new System.EventHandler(btn_close_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(9, 62);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(58, 13);
            label2.TabIndex = 242;
            label2.Text = "INTRARI";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label3.Location = new System.Drawing.Point(334, 62);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(44, 13);
            label3.TabIndex = 243;
            label3.Text = "IESIRI";
            // 
            // check_nir
            // 
            check_nir.AutoSize = true;
            check_nir.Checked = true;
            check_nir.CheckState = System.Windows.Forms.CheckState.Checked;
            check_nir.Location = new System.Drawing.Point(12, 78);
            check_nir.Name = "check_nir";
            check_nir.Size = new System.Drawing.Size(90, 17);
            check_nir.TabIndex = 244;
            check_nir.Text = "Note receptie";
            check_nir.UseVisualStyleBackColor = true;
            // 
            // check_bf
            // 
            check_bf.AutoSize = true;
            check_bf.Checked = true;
            check_bf.CheckState = System.Windows.Forms.CheckState.Checked;
            check_bf.Location = new System.Drawing.Point(337, 78);
            check_bf.Name = "check_bf";
            check_bf.Size = new System.Drawing.Size(89, 17);
            check_bf.TabIndex = 245;
            check_bf.Text = "Bonuri fiscale";
            check_bf.UseVisualStyleBackColor = true;
            // 
            // check_avize
            // 
            check_avize.AutoSize = true;
            check_avize.Location = new System.Drawing.Point(432, 78);
            check_avize.Name = "check_avize";
            check_avize.Size = new System.Drawing.Size(52, 17);
            check_avize.TabIndex = 246;
            check_avize.Text = "Avize";
            check_avize.UseVisualStyleBackColor = true;
            // 
            // check_facturi
            // 
            check_facturi.AutoSize = true;
            check_facturi.Checked = true;
            check_facturi.CheckState = System.Windows.Forms.CheckState.Checked;
            check_facturi.Location = new System.Drawing.Point(490, 78);
            check_facturi.Name = "check_facturi";
            check_facturi.Size = new System.Drawing.Size(58, 17);
            check_facturi.TabIndex = 247;
            check_facturi.Text = "Facturi";
            check_facturi.UseVisualStyleBackColor = true;
            // 
            // check_bc
            // 
            check_bc.AutoSize = true;
            check_bc.Checked = true;
            check_bc.CheckState = System.Windows.Forms.CheckState.Checked;
            check_bc.Location = new System.Drawing.Point(554, 78);
            check_bc.Name = "check_bc";
            check_bc.Size = new System.Drawing.Size(86, 17);
            check_bc.TabIndex = 248;
            check_bc.Text = "Bon Consum";
            check_bc.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(4, 39);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(378, 13);
            label4.TabIndex = 249;
            label4.Text = "In cazul in care aveti mai multe gestiuni, acestea VOR FI STERSE AUTOMAT!";
            // 
            // RecalculareStoc
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            ClientSize = new System.Drawing.Size(790, 513);
            Controls.Add(label4);
            Controls.Add(check_bc);
            Controls.Add(check_facturi);
            Controls.Add(check_avize);
            Controls.Add(check_bf);
            Controls.Add(check_nir);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(btn_close);
            Controls.Add(label1);
            Controls.Add(btn_go);
            Controls.Add(rtfTerminal);
            Controls.Add(progressBar_status);
            ForeColor = System.Drawing.Color.White;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "RecalculareStoc";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Recalculare stoc";
            ResumeLayout(false);
            PerformLayout();

		}

		/// <summary>
		/// Adds a named parameter through the provider-neutral IDbCommand interface. The
		/// per-product queries use it to bind prodid instead of splicing it into the SQL.
		/// </summary>
		private static void AddParameter(IDbCommand cmd, string name, object value)
		{
			IDbDataParameter param = cmd.CreateParameter();
			param.ParameterName = name;
			param.Value = value;
			cmd.Parameters.Add(param);
		}

		private void Recalculeaza()
		{
			try
			{
				this.progressBar_status.Minimum = 0;
				// The product count is taken before any rows are read. If PRODUSE has more rows
				// than this, setting Value past Maximum throws, and the outer catch ends the run.
				this.progressBar_status.Maximum = this.vfu.GetProdusCount();
				// A negative id or an empty name logs one message and changes nothing in the
				// database.
				int CATID = this.vfu.SET_DEFAUL_GEST();
				if (CATID < 0 || this.vfu.GetNumeCategorie(CATID) == "")
				{
					this.Log("NU AVETI SETAT GESTUNE DE BAZA, sau e fara nume!", 1);
				}
				else
				{
					this.Log("GESTIUNE DE BAZA: " + this.vfu.GetNumeCategorie(CATID), 1);
					this.Log("ELIMINARE GESTIUNI MULTIPLE", 1);
					FirebirdSql.Data.FirebirdClient.FbCommand myfbcommand = this.vfdbcon.CreateCommand();
					myfbcommand = this.vfdbcon.CreateCommand();
					// Removes every top-level category (PARENT=0) except the base one.
					myfbcommand.CommandText = "DELETE FROM GRUP_PRODUSE WHERE PARENT=0 AND ID!=" + CATID;
					myfbcommand.ExecuteNonQuery();
					myfbcommand.Dispose();
					this.Log("Setare gestiune baza pentru categorii", 1);
					myfbcommand = this.vfdbcon.CreateCommand();
					// Every other category becomes a child of the base. With CATID=5 this runs
					// "UPDATE GRUP_PRODUSE SET PARENT=5 WHERE ID!=5".
					myfbcommand.CommandText = string.Concat(new object[]
					{
						"UPDATE GRUP_PRODUSE SET PARENT=",
						CATID,
						" WHERE ID!=",
						CATID
					});
					myfbcommand.ExecuteNonQuery();
					myfbcommand.Dispose();
					myfbcommand = this.vfdbcon.CreateCommand();
					myfbcommand.CommandText = "DELETE FROM MODIFICARI_STOC";
					myfbcommand.ExecuteNonQuery();
					myfbcommand = this.vfdbcon.CreateCommand();
					myfbcommand.CommandText = "DELETE FROM MODIFICARI_STOC";
					myfbcommand.ExecuteNonQuery();
					this.Log("RESET :: STOC :: STERGERE EVENIMENTE STOC", 1);
					// STOC is emptied, so the only stock rows afterwards are the ones
					// SetStocProdus writes in the product loop.
					myfbcommand.CommandText = "DELETE FROM STOC";
					myfbcommand.ExecuteNonQuery();
					myfbcommand.Dispose();
					this.Log("RESET :: STOC :: STERGERE STOC pe GESTIUNI", 1);
					this.Log("SETARE GESTIUNE DE BAZA PE DOCUMENTE", 1);
					myfbcommand = this.vfdbcon.CreateCommand();
					// Moves these document tables to the base category, matching where the
					// recomputed stock is stored.
					myfbcommand.CommandText = "UPDATE BON_CONSUM SET GEST=" + CATID;
					myfbcommand.ExecuteNonQuery();
					myfbcommand.Dispose();
					myfbcommand = this.vfdbcon.CreateCommand();
					myfbcommand.CommandText = "UPDATE FACTURI SET GEST_ID=" + CATID;
					myfbcommand.ExecuteNonQuery();
					myfbcommand.Dispose();
					myfbcommand = this.vfdbcon.CreateCommand();
					myfbcommand.CommandText = "UPDATE RAP_GEST_DATA SET GEST=" + CATID;
					myfbcommand.ExecuteNonQuery();
					myfbcommand.Dispose();
					myfbcommand = this.vfdbcon.CreateCommand();
					myfbcommand.CommandText = "UPDATE RECEPTIE SET GEST_ID=" + CATID;
					myfbcommand.ExecuteNonQuery();
					myfbcommand.Dispose();
					myfbcommand = this.vfdbcon.CreateCommand();
					myfbcommand.CommandText = "UPDATE RECEPTIE_FACTURI SET GEST_ID=" + CATID;
					myfbcommand.ExecuteNonQuery();
					myfbcommand.Dispose();
					// 1970-01-01 is the marker for no inventory; the Year > 1970 test below
					// depends on it. Only the first row of the descending query is read, so this
					// becomes the newest inventory date.
					DateTime minimaldate = new DateTime(1970, 1, 1);
					IDbCommand getfbcommand = this.vfdbcon.CreateCommand();
					getfbcommand.CommandText = "SELECT DATA_ADD FROM INVENTAR ORDER BY DATA_ADD DESC";
					IDataReader myfbreader = getfbcommand.ExecuteReader();
					if (myfbreader.Read() && !myfbreader.IsDBNull(0))
					{
						minimaldate = myfbreader.GetDateTime(0);
					}
					myfbreader.Close();
					myfbreader.Dispose();
					this.Log("************************************", 1);
					this.Log("*** DATA INV: " + minimaldate.ToString(this.vfu.clientdateformat), 1);
					this.Log("************************************", 1);
					getfbcommand = this.vfdbcon.CreateCommand();
					getfbcommand.CommandText = "SELECT ID,NUME FROM PRODUSE ORDER BY ID";
					myfbreader = getfbcommand.ExecuteReader();
					int linecounter = 0;
					decimal cantitate = 0m;
					string prodid = "";
					string prodname = "";
					string log = "";
					while (myfbreader.Read())
					{
						// Value is set before the increment, so it runs from 0 to count-1.
						this.progressBar_status.Value = linecounter;
						linecounter++;
						log = "";
						prodid = myfbreader.GetString(0);
						cantitate = 0m;
						prodname = myfbreader.GetString(1);
						// Passing linecounter makes Log group the file output in blocks of 1000
						// products: products 1 to 999 go to rec_stoc_0, and 1000 onward go to
						// rec_stoc_1.
						this.Log(string.Concat(new object[]
						{
							linecounter,
							". CITIRE PRODUS: ",
							prodid,
							"::",
							prodname
						}), linecounter);
						// The starting quantity is the product's row with the highest INV_ID, and
						// only documents after that inventory's date are added. A product absent
						// from every inventory starts at 0 from the newest inventory date.
						DateTime proddate = minimaldate;
						// If no inventory exists, proddate stays at 1970-01-01, so every document
						// after that date is counted and the quantity starts from 0.
						if (minimaldate.Year > 1970)
						{
							IDbCommand fbcmd = this.vfdbcon.CreateCommand();
							fbcmd.CommandText = "SELECT INVENTAR_PROD.STOC_NOU,INVENTAR_PROD.INV_ID,INVENTAR.DATA_ADD FROM INVENTAR_PROD LEFT JOIN INVENTAR ON INVENTAR.ID=INVENTAR_PROD.INV_ID WHERE INVENTAR_PROD.PRODID=@prodid ORDER BY INVENTAR_PROD.INV_ID DESC";
							AddParameter(fbcmd, "@prodid", prodid);
							IDataReader fbr = fbcmd.ExecuteReader();
							// Only the first row is used. A NULL STOC_NOU keeps quantity 0 and the
							// newest inventory date. A NULL DATA_ADD from the LEFT JOIN keeps that
							// date too.
							if (fbr.Read() && !fbr.IsDBNull(0))
							{
								decimal inventarcantitate = fbr.GetDecimal(0);
								int invid = fbr.GetInt32(1);
								log = log + " INV." + invid + ": " + inventarcantitate;
								cantitate = inventarcantitate;
								if (!fbr.IsDBNull(2))
								{
									proddate = fbr.GetDateTime(2);
								}
							}
							fbr.Close();
							fbr.Dispose();
						}
						if (this.check_nir.Checked)
						{
							IDbCommand fbcmd = this.vfdbcon.CreateCommand();
							// Receptions add to the quantity. The strict > comparison leaves out
							// documents dated exactly at the inventory moment; the same holds for
							// every document type below.
							fbcmd.CommandText = "SELECT SUM(CANTITATEA) FROM RECEPTIE_PROD JOIN RECEPTIE ON RECEPTIE_PROD.REC_ID=RECEPTIE.ID WHERE RECEPTIE_PROD.PROD_ID=@prodid AND RECEPTIE.DATA_ADD>'" + proddate.ToString(this.vfu.dblongdateformat) + "'";
							AddParameter(fbcmd, "@prodid", prodid);
							IDataReader fbr = fbcmd.ExecuteReader();
							if (fbr.Read() && !fbr.IsDBNull(0))
							{
								decimal invall = fbr.GetDecimal(0);
								log = log + " INTRARE PE NIR: " + invall;
								cantitate += invall;
							}
							fbr.Close();
							fbr.Dispose();
						}
						if (this.check_facturi.Checked)
						{
							IDbCommand fbcmd = this.vfdbcon.CreateCommand();
							fbcmd.CommandText = "SELECT SUM(CANTITATEA) FROM FACTURI_PROD JOIN FACTURI ON FACTURI_PROD.FACT_ID=FACTURI.ID WHERE FACTURI_PROD.PROD_ID=@prodid AND DATA_EMITERII>'" + proddate.ToString(this.vfu.dblongdateformat) + "'";
							AddParameter(fbcmd, "@prodid", prodid);
							IDataReader fbr = fbcmd.ExecuteReader();
							// SUM without GROUP BY returns one row, NULL when the product has no
							// matching lines, so this loop subtracts at most once.
							while (fbr.Read())
							{
								if (!fbr.IsDBNull(0))
								{
									decimal invall = fbr.GetDecimal(0);
									log = log + " IESIRE PE FACTURA: " + invall;
									cantitate -= invall;
								}
							}
							fbr.Close();
							fbr.Dispose();
							fbcmd.Dispose();
						}
						// Delivery notes (Avize) are unchecked by default, so they are subtracted
						// only when the user ticks the box.
						if (this.check_avize.Checked)
						{
							IDbCommand fbcmd = this.vfdbcon.CreateCommand();
							fbcmd.CommandText = "SELECT SUM(CANTITATEA) FROM AVIZE_PROD JOIN AVIZE ON AVIZE_PROD.AVIZ_ID=AVIZE.ID WHERE AVIZE_PROD.PROD_ID=@prodid AND DATA_EMITERII>'" + proddate.ToString(this.vfu.dblongdateformat) + "'";
							AddParameter(fbcmd, "@prodid", prodid);
							IDataReader fbr = fbcmd.ExecuteReader();
							while (fbr.Read())
							{
								if (!fbr.IsDBNull(0))
								{
									decimal invall = fbr.GetDecimal(0);
									log = log + "IESIRE PE AVIZ: " + invall;
									cantitate -= invall;
								}
							}
							fbr.Close();
							fbr.Dispose();
							fbcmd.Dispose();
						}
						if (this.check_bf.Checked)
						{
							IDbCommand fbcmd = this.vfdbcon.CreateCommand();
							fbcmd.CommandText = "SELECT SUM(CANT) FROM BON_FISCAL_PROD JOIN BON_FISCAL ON BON_FISCAL_PROD.BON_ID = BON_FISCAL.ID WHERE BON_FISCAL_PROD.PRODID=@prodid AND DATA_ADD>'" + proddate.ToString(this.vfu.dblongdateformat) + "'";
							AddParameter(fbcmd, "@prodid", prodid);
							IDataReader fbr = fbcmd.ExecuteReader();
							while (fbr.Read())
							{
								if (!fbr.IsDBNull(0))
								{
									decimal invall = fbr.GetDecimal(0);
									log = log + " IESIRE PE BON FISCAL: " + invall;
									cantitate -= invall;
								}
							}
							fbr.Close();
							fbr.Dispose();
							fbcmd.Dispose();
						}
						if (this.check_bc.Checked)
						{
							IDbCommand fbcmd = this.vfdbcon.CreateCommand();
							fbcmd.CommandText = "SELECT SUM(CANTITATEA) FROM BON_CONSUM_PROD JOIN BON_CONSUM ON BON_CONSUM_PROD.BON_ID=BON_CONSUM.ID WHERE BON_CONSUM_PROD.PROD_ID=@prodid AND DATA_EMITERII>'" + proddate.ToString(this.vfu.dblongdateformat) + "'";
							AddParameter(fbcmd, "@prodid", prodid);
							IDataReader fbr = fbcmd.ExecuteReader();
							while (fbr.Read())
							{
								if (!fbr.IsDBNull(0))
								{
									decimal invall = fbr.GetDecimal(0);
									log = log + " IESIRE PE BON CONSUM: " + invall;
									cantitate -= invall;
								}
							}
							fbr.Close();
							fbr.Dispose();
							fbcmd.Dispose();
						}
						// Worked case: inventory 10, receptions 5, invoices 3, fiscal receipts 2
						// gives 10 - 0 + 5 - 3 - 2 = 10. This value is stored under CATID with
						// price 0, the current time and the logged-in user.
						this.vfu.SetStocProdus(prodid, cantitate, CATID, "Recalculare STOC", "Recalculare Stoc", 0m, DateTime.Now, this.vfu.loggeduserid);
						// The detail line is empty when the product had no inventory row and no
						// matching documents.
						this.Log(log, linecounter);
					}
					myfbreader.Close();
					myfbreader.Dispose();
					getfbcommand.Dispose();
				}
			}
			catch (Exception ex)
			{
				// The first exception ends the loop, so the products after the failing one get no
				// stock row.
				this.Log("RecalculareStoc::import" + ex.ToString(), 1);
			}
		}

		/// <summary>
		/// Clearing and counting run on the calling thread, while Invoke marshals the append to the
		/// terminal's thread. That needs the control's handle to exist. The file number is
		/// linecounter / 1000, so a message logged with 1 always goes to rec_stoc_0.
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
			this.mylog.LogToFile("rec_stoc_" + logfilecount, msg);
		}
        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the whole recalculation synchronously, so the handler returns only after every
        /// product is processed or an exception is logged.
        /// </summary>
        private void btn_go_Click(object sender, EventArgs e)
        {
            this.Recalculeaza();
        }
    }
}
