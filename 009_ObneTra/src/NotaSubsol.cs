/*
 * A dialog edits a footer note kept per document type in the NOTA_SUBS table of a Firebird
 * database, along with a YES/NO setting for adding it automatically to issued documents. The combo
 * box index selects the type code: 0 is "P", 1 is "A" and 2 is "F". Changing the selection reloads
 * the note for that code. Saving replaces the row for the selected code and the NOTAPEFACTURA row
 * in VF_SETTINGS. Exceptions go to the log rather than to the user.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace ObneTra
{
    public class NotaSubsol : System.Windows.Forms.Form
    {
        vflog mylog;
        FbConnection vfdbcon;
        private VFUtils vfu;
        private System.Windows.Forms.Button btn_save;		
        private System.Windows.Forms.TextBox box_nota;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_charnr;
        private System.Windows.Forms.ComboBox combo_valabil_pt;
        private System.Windows.Forms.CheckBox check_autosubs;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Upper limit on note length, enforced on save and by CheckLength; it matches
        /// box_nota.MaxLength.
        /// </summary>
        private int maxchars = 800;

		/// <summary>
		/// The controls must exist before the fill methods run, and CheckLength runs last so the
		/// counter reflects the loaded note.
		/// </summary>
		public NotaSubsol(FbConnection vfdbcon, VFUtils vfu)		
		{
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            FillValidTo();
            FillNotaSubsol("P");
            CheckLength();
        }
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
            this.btn_save = new System.Windows.Forms.Button();
            this.box_nota = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_charnr = new System.Windows.Forms.Label();
            this.combo_valabil_pt = new System.Windows.Forms.ComboBox();
            this.check_autosubs = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();

			this.btn_save.BackColor = System.Drawing.Color.DarkGreen;
			this.btn_save.ForeColor = System.Drawing.Color.White;
			this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_save.Location = new System.Drawing.Point(355, 146);
			this.btn_save.Name = "btn_save";
			this.btn_save.Size = new System.Drawing.Size(72, 23);
			this.btn_save.TabIndex = 125;
			this.btn_save.Text = "Salveaza ";
			this.btn_save.UseVisualStyleBackColor = false;
			this.btn_save.Click += new System.EventHandler(this.btn_save_Click);

			this.box_nota.Location = new System.Drawing.Point(4, 4);
            this.box_nota.MaxLength = 800;
            this.box_nota.Multiline = true;
			this.box_nota.Name = "box_nota";
            this.box_nota.Size = new System.Drawing.Size(426, 139);
			this.box_nota.TabIndex = 123;
            this.box_nota.KeyPress += new KeyPressEventHandler(box_nota_KeyPress);


            this.label1.ForeColor = Color.White;
            this.label1.Location = new System.Drawing.Point(1, 151);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 127;
            this.label1.Text = "Caractere ramase:";

            this.lbl_charnr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_charnr.ForeColor = Color.White;
            this.lbl_charnr.Location = new System.Drawing.Point(95, 150);
            this.lbl_charnr.Name = "lbl_charnr";
            this.lbl_charnr.Size = new System.Drawing.Size(47, 17);
            this.lbl_charnr.TabIndex = 128;
            this.lbl_charnr.Text = "250";

            this.combo_valabil_pt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_valabil_pt.Location = new System.Drawing.Point(147, 148);
            this.combo_valabil_pt.Name = "combo_valabil_pt";
            this.combo_valabil_pt.Size = new System.Drawing.Size(202, 21);          
            this.combo_valabil_pt.TabIndex = 129;
            this.combo_valabil_pt.SelectedIndexChanged += new System.EventHandler(this.combo_valabil_pt_SelectedIndexChanged);


            this.check_autosubs.AutoSize = true;
            this.check_autosubs.ForeColor = System.Drawing.Color.White;
            this.check_autosubs.Location = new System.Drawing.Point(6, 174);
            this.check_autosubs.Name = "check_autosubs";
            this.check_autosubs.Size = new System.Drawing.Size(212, 17);
            this.check_autosubs.TabIndex = 130;
            this.check_autosubs.Text = "Incarca automat pe documentele emise";
            this.check_autosubs.UseVisualStyleBackColor = true;


            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			BackColor = System.Drawing.Color.FromArgb(9,79,139);


            ClientSize = new System.Drawing.Size(432, 195);
            this.Controls.Add(this.check_autosubs);
            this.Controls.Add(this.combo_valabil_pt);
            this.Controls.Add(this.lbl_charnr);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.box_nota);

            this.ForeColor = System.Drawing.Color.Black;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Name = "NotaSubsol";
            ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Nota Subsol";
			
			ResumeLayout(false);
            PerformLayout();
		}

        private void FillValidTo()
        {
            combo_valabil_pt.Items.Clear();
            combo_valabil_pt.Items.Add("Proforma");
            combo_valabil_pt.Items.Add("Aviz IM");
            combo_valabil_pt.Items.Add("Factura");
            // Setting SelectedIndex from its initial -1 raises SelectedIndexChanged, which already
            // loads the "P" note.
            combo_valabil_pt.SelectedIndex = 0;
        }
        private void FillNotaSubsol(string tipnota)
        {
            try
            {
                // Clearing first leaves the box empty when no row exists for the type.
                box_nota.Text = "";
                FbCommand docheadcmd = vfdbcon.CreateCommand();
                docheadcmd.CommandText = "SELECT NOTATEXT FROM NOTA_SUBS WHERE VALIDTO=@VALIDTO";
                docheadcmd.Parameters.Add(new FbParameter("@VALIDTO", tipnota));
                IDataReader vreader = docheadcmd.ExecuteReader();
                // Only the first matching row is read.
                if (vreader.Read())
                {
                    box_nota.Text = vreader.GetString(0);
                }
                vreader.Close();
                vreader.Dispose();
                docheadcmd.Dispose();

                // The checkbox reflects one global setting and does not depend on tipnota.
                check_autosubs.Checked = vfu.SET_nota_pe_factura();
            }
            catch(Exception vmyex)
            {
                mylog.LogMessage("NotaSubsol::FillNotaSubsol(" + tipnota + ")" + vmyex.ToString());
            }
        }
        private void btn_revocare_Click(object sender, System.EventArgs e)
        {            
            Close();
        }
        private void btn_save_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same index-to-code mapping as combo_valabil_pt_SelectedIndexChanged; any other
                // index falls back to "P".
                string TOIP = "P";
                if(combo_valabil_pt.SelectedIndex == 1)
                    TOIP = "A";
                if (combo_valabil_pt.SelectedIndex == 2)
                    TOIP = "F";


                IDbCommand mysqlcmdstp = vfdbcon.CreateCommand();
                // Deleting before inserting leaves a single row for this code after the save.
                mysqlcmdstp.CommandText = "DELETE FROM NOTA_SUBS WHERE VALIDTO='" + TOIP + "'";
                mysqlcmdstp.ExecuteNonQuery();
                mysqlcmdstp.Dispose();

                string aigresit = box_nota.Text;
                // For example, 900 characters are cut to the first 800.
                if (aigresit.Length > maxchars)
                    aigresit = aigresit.Substring(0, maxchars);


                mysqlcmdstp = vfdbcon.CreateCommand();
                mysqlcmdstp.CommandText = "INSERT INTO NOTA_SUBS(VALIDTO,NOTATEXT)VALUES('" + TOIP + "',@NOTATEXT)";
                IDbDataParameter notaparam = mysqlcmdstp.CreateParameter();
                notaparam.ParameterName = "@NOTATEXT";
                notaparam.Value = aigresit;
                mysqlcmdstp.Parameters.Add(notaparam);
                mysqlcmdstp.ExecuteNonQuery();
                mysqlcmdstp.Dispose();

                string autoinclude = "NO";
                if (check_autosubs.Checked)
                    autoinclude = "YES";

                mysqlcmdstp = vfdbcon.CreateCommand();
                // Delete and insert share one command, so the key ends up with exactly the newly
                // written value.
                mysqlcmdstp.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='NOTAPEFACTURA'";
                mysqlcmdstp.ExecuteNonQuery();

                mysqlcmdstp.CommandText = "INSERT INTO VF_SETTINGS (VFKEY,VFVALUE) VALUES('NOTAPEFACTURA','" + autoinclude + "')";
                mysqlcmdstp.ExecuteNonQuery();
                mysqlcmdstp.Dispose();

                
                // Reached only when every statement succeeded; on failure the user sees nothing
                // and the error is logged.
                MessageBox.Show("Nota subsol salvata cu succes!", "Succes", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch(Exception vmye)
            {
                mylog.LogMessage("NotaSubsol::SaveSubsol" + vmye.ToString());
            }

        }
        private void CheckLength()
        {
            string doctext = box_nota.Text;
            // For example, 780 characters leave 20; at 800 the Substring call keeps the text
            // unchanged.
            int remainingchars = maxchars - doctext.Length;
            lbl_charnr.Text = remainingchars.ToString();

            if (remainingchars <= 0)
            {
                doctext = doctext.Substring(0, maxchars);
                box_nota.Text = doctext;
            }
        }
        /// <summary>
        /// KeyPress is raised before the typed character enters the text, so the count reflects the
        /// text before this key.
        /// </summary>
        private void box_nota_KeyPress(object sender, KeyPressEventArgs e)
        {
            CheckLength();
        }
        private void combo_valabil_pt_SelectedIndexChanged(object sender, EventArgs e)
        {
            string TOIP = "P";
            if (combo_valabil_pt.SelectedIndex == 1)
                TOIP = "A";
            if (combo_valabil_pt.SelectedIndex == 2)
                TOIP = "F";

            // Reloading also resets the checkbox from the stored setting, discarding unsaved
            // edits.
            FillNotaSubsol(TOIP);
        }
    }
}
