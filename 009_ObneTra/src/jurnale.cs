/*
 * A small Windows Forms dialog for choosing a month and a top-level product group, then printing a
 * purchase journal or one of two sales journals for them. The constructor fills the group combo
 * from GRUP_PRODUSE rows with PARENT = 0, putting a fixed entry first. Each button turns the
 * selected name into an id through vfu.GetIdCategorie and builds a printer from the shared
 * connection and that id. It then opens the file name the printer returns with RalvoRo.exe.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ObneTra
{
    public class jurnale : Form
    {
        /// <summary>
        /// Connection passed in by the caller and handed on to every printer; this form never opens
        /// or closes it.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;

        private System.ComponentModel.IContainer components = null;
        private DateTimePicker dt_lunacur;
        private Label label1;
        private Button btn_jur_cump;
        private Button btn_jur_vinzari;
        private Button btn_jur_vinz_casa;
        private ComboBox combo_gest;
        private Label label15;

        public jurnale(FbConnection vfdbcon, VFUtils vfu)
        {
            this.InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
            this.FillGest();
        }

        /// <summary>
        /// Null DENUMIRE values show as "N/A". If anything throws, the error is only logged and the
        /// combo keeps whatever entries were already added.
        /// </summary>
        void FillGest()
        {
            try
            {
                combo_gest.Items.Clear();
                combo_gest.Items.Add("Toate gestiunile");
                IDbCommand dbcmd = vfdbcon.CreateCommand();
                dbcmd.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
                IDataReader rdr = dbcmd.ExecuteReader();

                while (rdr.Read())
                {
                    string denum = "N/A";
                    if (!rdr.IsDBNull(0))
                    {
                        denum = rdr.GetString(0);
                    }
                    combo_gest.Items.Add(denum);
                }
                rdr.Close();
                rdr.Dispose();
                dbcmd.Dispose();
                // Selecting the first entry makes SelectedItem non-null before any button can read
                // it.
                combo_gest.SelectedIndex = 0;
            }
            catch (Exception exc)
            {
                this.mylog.LogMessage("Jurnale:FillGest:" + exc.ToString());
            }
        }

        private void btn_jur_cump_Click(object sender, EventArgs e)
        {
            // The displayed name, not the combo index, is what gets mapped to the group id.
            int id_gestiune = vfu.GetIdCategorie(combo_gest.SelectedItem.ToString(), true);
            JurnalCumparariPrinter jc = new JurnalCumparariPrinter(vfdbcon, vfu, id_gestiune);
            string fnam = jc.PrintJurnalCuTvaLaIncasare(dt_lunacur.Value);
            // An empty return means there is nothing to open. This name is passed as returned,
            // while the sales handlers prefix vfu.root_path.
            if (fnam != "") { System.Diagnostics.Process.Start("RalvoRo.exe", fnam); }
        }

        private void btn_jur_vinzari_Click(object sender, EventArgs e)
        {
            int id_gestiune = vfu.GetIdCategorie(combo_gest.SelectedItem.ToString(), true);
            JurnalVanzariPrinter jv = new JurnalVanzariPrinter(vfdbcon, vfu, id_gestiune);
            // Passing false belongs to the button labelled as invoice-based sales.
            string fnam = jv.PrintJurnal(dt_lunacur.Value, false);
            if (fnam != "") { System.Diagnostics.Process.Start("RalvoRo.exe", vfu.root_path + "\\" + fnam); }
        }

        private void btn_jur_vinz_casa_Click(object sender, EventArgs e)
        {
            int id_gestiune = vfu.GetIdCategorie(combo_gest.SelectedItem.ToString(), true);
            JurnalVanzariPrinter jv = new JurnalVanzariPrinter(vfdbcon, vfu, id_gestiune);
            // Passing true belongs to the cash-register summary button; everything else matches
            // the invoice-based handler.
            string fnam = jv.PrintJurnal(dt_lunacur.Value, true);
            if (fnam != "") { System.Diagnostics.Process.Start("RalvoRo.exe", vfu.root_path + "\\" + fnam); }
        }

        private void dt_lunacur_ValueChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dt_lunacur = new DateTimePicker();
            this.label1 = new Label();
            this.btn_jur_cump = new Button();
            this.btn_jur_vinzari = new Button();
            this.btn_jur_vinz_casa = new Button();
            this.combo_gest = new ComboBox();
            this.label15 = new Label();
            this.SuspendLayout();
            // 
            // dt_lunacur
            // 
            this.dt_lunacur.CustomFormat = "MM-yyyy";
            this.dt_lunacur.Format = DateTimePickerFormat.Custom;
            this.dt_lunacur.Location = new Point(52, 14);
            this.dt_lunacur.Name = "dt_lunacur";
            this.dt_lunacur.Size = new Size(98, 20);
            this.dt_lunacur.TabIndex = 48;
            this.dt_lunacur.ValueChanged += new EventHandler(this.dt_lunacur_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(34, 13);
            this.label1.TabIndex = 49;
            this.label1.Text = "Luna:";
            // 
            // btn_jur_cump
            // 
            this.btn_jur_cump.BackColor = Color.FromArgb(136, 198, 101);
            this.btn_jur_cump.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
            this.btn_jur_cump.FlatStyle = FlatStyle.Flat;
            this.btn_jur_cump.ForeColor = Color.White;
            this.btn_jur_cump.Location = new Point(12, 67);
            this.btn_jur_cump.Name = "btn_jur_cump";
            this.btn_jur_cump.Size = new Size(115, 23);
            this.btn_jur_cump.TabIndex = 50;
            this.btn_jur_cump.Text = "Jurnal cumparari";
            this.btn_jur_cump.UseVisualStyleBackColor = false;
            this.btn_jur_cump.Click += new EventHandler(this.btn_jur_cump_Click);
            // 
            // btn_jur_vinzari
            // 
            this.btn_jur_vinzari.BackColor = Color.FromArgb(136, 198, 101);
            this.btn_jur_vinzari.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
            this.btn_jur_vinzari.FlatStyle = FlatStyle.Flat;
            this.btn_jur_vinzari.ForeColor = Color.White;
            this.btn_jur_vinzari.Location = new Point(12, 93);
            this.btn_jur_vinzari.Name = "btn_jur_vinzari";
            this.btn_jur_vinzari.Size = new Size(210, 23);
            this.btn_jur_vinzari.TabIndex = 51;
            this.btn_jur_vinzari.Text = "Jurnal vanzari - pe baza facturilor emise";
            this.btn_jur_vinzari.UseVisualStyleBackColor = false;
            this.btn_jur_vinzari.Click += new EventHandler(this.btn_jur_vinzari_Click);
            // 
            // btn_jur_vinz_casa
            // 
            this.btn_jur_vinz_casa.BackColor = Color.FromArgb(136, 198, 101);
            this.btn_jur_vinz_casa.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
            this.btn_jur_vinz_casa.FlatStyle = FlatStyle.Flat;
            this.btn_jur_vinz_casa.ForeColor = Color.White;
            this.btn_jur_vinz_casa.Location = new Point(12, 119);
            this.btn_jur_vinz_casa.Name = "btn_jur_vinz_casa";
            this.btn_jur_vinz_casa.Size = new Size(211, 23);
            this.btn_jur_vinz_casa.TabIndex = 52;
            this.btn_jur_vinz_casa.Text = "Jurnal vanzari - Centralizator Z CASA";
            this.btn_jur_vinz_casa.UseVisualStyleBackColor = false;
            this.btn_jur_vinz_casa.Click += new EventHandler(this.btn_jur_vinz_casa_Click);
            // 
            // combo_gest
            // 
            this.combo_gest.BackColor = Color.White;
            this.combo_gest.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combo_gest.ForeColor = Color.Black;
            this.combo_gest.FormattingEnabled = true;
            this.combo_gest.Location = new Point(77, 40);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new Size(232, 21);
            this.combo_gest.TabIndex = 225;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(13, 43);
            this.label15.Name = "label15";
            this.label15.Size = new Size(58, 13);
            this.label15.TabIndex = 224;
            this.label15.Text = "Gestiunea:";
            // 
            // jurnale
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(48, 55, 74);
            this.ClientSize = new Size(318, 147);
            this.Controls.Add(this.combo_gest);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.btn_jur_vinz_casa);
            this.Controls.Add(this.btn_jur_vinzari);
            this.Controls.Add(this.btn_jur_cump);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dt_lunacur);
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "jurnale";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Jurnale ";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
