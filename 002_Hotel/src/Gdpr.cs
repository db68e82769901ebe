/*
 * Lets the user edit the GDPR text kept in gdpr.txt under hut.root_path: Load reads the file into
 * the text box and Salvare writes the box back over it. Errors are only logged.
 */
using System;
using System.Windows.Forms;

namespace Hotel
{
	public class Gdpr: System.Windows.Forms.Form
	{
		vflog mylog;
		HotelUtils hut;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox box_gdpr;
		private System.Windows.Forms.Button btn_salvare;
		private System.Windows.Forms.Label label1;

		public Gdpr(HotelUtils hut)
		{
			this.hut = hut;
			InitializeComponent();
			mylog = new vflog();

		}

		/// <summary>
		/// A missing file leaves the box empty. Each line read is appended with a newline, so the
		/// loaded text ends with one.
		/// </summary>
		void LoadGdpr()
		{
			try
			{
				string GdprFile = hut.root_path + "/gdpr.txt";
				if(System.IO.File.Exists(GdprFile))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(GdprFile);
					string GdprLine = "";

					while((GdprLine=file.ReadLine())!=null)
					{
						this.box_gdpr.AppendText(GdprLine);
						this.box_gdpr.AppendText(System.Environment.NewLine);
					}
					file.Close();
					file.Dispose();
				}
			}
			catch(Exception ex)
			{
				mylog.LogMessage("Eroare conectare la baza de date! "+ex.ToString());
			}
		}

		private void btn_salvare_Click(object sender, System.EventArgs e)
		{
			try
			{
				string GdprFile = hut.root_path + "/gdpr.txt";
				if(System.IO.File.Exists(GdprFile))
				{
					System.IO.File.Delete(GdprFile);
				}
				// Deleting first and then appending makes the file match the box exactly, with one
				// WriteLine per box line. The form closes only after the write succeeds.
				System.IO.StreamWriter w = System.IO.File.AppendText(GdprFile);

				for (int i = 0; i < this.box_gdpr.Lines.Length; i++)
				{
					w.WriteLine(this.box_gdpr.Lines[i]);
				}
				w.Close();
				w.Dispose();
				this.Close();

			}
			catch(Exception ex)
			{
				mylog.LogMessage("Eroare conectare la baza de date! "+ex.ToString());
			}
		}

		private void Gdpr_Load(object sender, System.EventArgs e)
		{
			LoadGdpr();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.box_gdpr = new System.Windows.Forms.TextBox();
			this.btn_salvare = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// box_gdpr
			// 
			this.box_gdpr.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.box_gdpr.Location = new System.Drawing.Point(3, 23);
			this.box_gdpr.Multiline = true;
			this.box_gdpr.Name = "box_gdpr";
			this.box_gdpr.Size = new System.Drawing.Size(556, 263);
			this.box_gdpr.TabIndex = 0;
			// 
			// btn_salvare
			// 
			this.btn_salvare.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
			this.btn_salvare.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
			this.btn_salvare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_salvare.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn_salvare.ForeColor = System.Drawing.Color.White;
			this.btn_salvare.Location = new System.Drawing.Point(482, 289);
			this.btn_salvare.Name = "btn_salvare";
			this.btn_salvare.Size = new System.Drawing.Size(75, 25);
			this.btn_salvare.TabIndex = 10;
			this.btn_salvare.Text = "Salvare";
			this.btn_salvare.UseVisualStyleBackColor = false;
			this.btn_salvare.Click += new System.EventHandler(this.btn_salvare_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(4, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(202, 13);
			this.label1.TabIndex = 11;
			this.label1.Text = "Textul GDPR ce apare pe fisa de cazare:";
			// 
			// Gdpr
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
			this.ClientSize = new System.Drawing.Size(563, 318);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btn_salvare);
			this.Controls.Add(this.box_gdpr);
			this.Name = "Gdpr";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Gdpr";
			this.Load += new System.EventHandler(this.Gdpr_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
