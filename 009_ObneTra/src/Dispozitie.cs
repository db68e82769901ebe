/*
 * Runs a Windows Forms dialog that records one numbered cash-desk document in the Firebird table
 * DISPOZITIE. The constructor loads the currency list and proposes the next free number.
 * GoSaveDispozitie then validates the fields, asks before overwriting an existing number, inserts
 * the row, has DispozitiePrinter produce a file and opens it, and for the 'Plata' type also adds a
 * matching row to PLATI. LoadStornoData fills the fields from a caller's data and saves straight
 * away with the missing-field message suppressed. button_angajat_Click copies a chosen DELEGAT
 * row's name and identity-card data into the form. Failures are written to the vflog instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Diagnostics;
using FirebirdSql.Data.FirebirdClient;
using System.Security.Cryptography;
using System.Drawing;
using GoogleCredential = Google.Apis.Auth.OAuth2.GoogleCredential;
using GCredService = Google.Apis.Auth.OAuth2.ServiceAccountCredential;
using ApplicationCredentials = Google.Apis.Auth.OAuth2.ServiceAccountCredential;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Services;
using Google.Apis.Upload;
using System.Web.UI;
namespace ObneTra
{
    public class Dispozitie : System.Windows.Forms.Form
    {
        /// <summary>
        /// Connection supplied by the caller and used by every query in this form; this form opens,
        /// closes and disposes only the commands and readers, never the connection.
        /// </summary>
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;

        /// <summary>
        /// Created in the constructor; every catch block in this form writes the exception text
        /// here.
        /// </summary>
        private vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// Reset at the start of each save so that only the first empty required field gets the
        /// focus.
        /// </summary>
        private bool focussetonerror = false;
        #region Variables
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox box_suma;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker dt_chitanta;
        private System.Windows.Forms.TextBox box_scop;
        private System.Windows.Forms.ComboBox combo_moneda;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox combo_tip;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numeric_nrdisp;
        private System.Windows.Forms.TextBox box_nume;
        private System.Windows.Forms.Button button_angajat;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox box_act;
        private System.Windows.Forms.TextBox box_seria;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox box_nr;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.TextBox box_functia;
        private System.Windows.Forms.Label label11;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Background for required fields found empty during a save; NORMALCOLOR is put back once a
        /// field is filled.
        /// </summary>
        private Color ERRORCOLOR = Color.Red;
        private Color NORMALCOLOR = Color.FromArgb(255, 255, 192);

        #endregion
        /// <summary>
        /// InitializeComponent must run first because FillExchanges and ResetFields write to
        /// controls, and both fields must be set before those calls because both query the database
        /// through them.
        /// </summary>
        public Dispozitie(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            FillExchanges();
            ResetFields();
        }



        /// <summary>
        /// Clears the entry fields, selects the first type and proposes max(ID)+1 as the number.
        /// For example, max 41 gives 42, and an empty table gives 1. box_functia and the currency
        /// are not touched, and there is no try block, so a database error propagates to the
        /// caller.
        /// </summary>
        private void ResetFields()
        {
            dt_chitanta.Value = DateTime.Now;
            box_scop.Text = "";
            box_suma.Text = "";
            box_nume.Text = "";
            box_act.Text = "";
            box_seria.Text = "";
            box_nr.Text = "";
            // Index 0 is "Incasare", which GoSaveDispozitie saves as TIPDOC 'I'.
            combo_tip.SelectedIndex = 0;
            // Max(code)
            FbCommand dcomm = vfdbcon.CreateCommand();
            dcomm.CommandText = "SELECT max(ID) FROM DISPOZITIE";
            FbDataReader dr1 = dcomm.ExecuteReader(CommandBehavior.SingleRow);
            int d1 = 0;
            if (dr1.Read())
            {
                // MAX over an empty table still returns one row holding NULL, so the value is read
                // only when it is not NULL.
                if (!dr1.IsDBNull(0))
                {
                    d1 = dr1.GetInt32(0);
                }
            }
            // nr dispozitie
            int nr = d1 + 1;
            // The proposed number can still be edited, which is why the save checks whether it
            // already exists.
            numeric_nrdisp.Value = nr;
            dr1.Close();
            dr1.Dispose();
            dcomm.Dispose();

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// combo_moneda is disabled, so the user cannot change the currency FillExchanges
        /// preselects. combo_tip's item order fixes index 0 and index 1, which the save maps to 'I'
        /// and 'P'.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.box_suma = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dt_chitanta = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.box_scop = new System.Windows.Forms.TextBox();
            this.combo_moneda = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.combo_tip = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numeric_nrdisp = new System.Windows.Forms.NumericUpDown();
            this.box_nume = new System.Windows.Forms.TextBox();
            this.button_angajat = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.box_act = new System.Windows.Forms.TextBox();
            this.box_seria = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.box_nr = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btn_ok = new System.Windows.Forms.Button();
            this.box_functia = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_nrdisp)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(6, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 36);
            this.label2.TabIndex = 52;
            this.label2.Text = "Numele si prenumele";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(6, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 54;
            this.label4.Text = "Suma";
            // 
            // box_suma
            // 
            this.box_suma.Location = new System.Drawing.Point(82, 62);
            this.box_suma.Name = "box_suma";
            this.box_suma.Size = new System.Drawing.Size(104, 20);
            this.box_suma.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(6, 169);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(137, 13);
            this.label5.TabIndex = 56;
            this.label5.Text = "Scopul incasarii sau a platii:";
            // 
            // dt_chitanta
            // 
            this.dt_chitanta.CustomFormat = "dd-MMM-yyyy";
            this.dt_chitanta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_chitanta.Location = new System.Drawing.Point(195, 37);
            this.dt_chitanta.Name = "dt_chitanta";
            this.dt_chitanta.Size = new System.Drawing.Size(84, 20);
            this.dt_chitanta.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(156, 42);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 60;
            this.label7.Text = "Data";
            // 
            // box_scop
            // 
            this.box_scop.Location = new System.Drawing.Point(9, 185);
            this.box_scop.MaxLength = 1000;
            this.box_scop.Multiline = true;
            this.box_scop.Name = "box_scop";
            this.box_scop.Size = new System.Drawing.Size(387, 81);
            this.box_scop.TabIndex = 10;
            // 
            // combo_moneda
            // 
            this.combo_moneda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_moneda.Enabled = false;
            this.combo_moneda.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.combo_moneda.FormattingEnabled = true;
            this.combo_moneda.ItemHeight = 12;
            this.combo_moneda.Location = new System.Drawing.Point(195, 62);
            this.combo_moneda.MaxLength = 3;
            this.combo_moneda.Name = "combo_moneda";
            this.combo_moneda.Size = new System.Drawing.Size(57, 20);
            this.combo_moneda.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(6, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 188;
            this.label1.Text = "Dispozitie de";
            // 
            // combo_tip
            // 
            this.combo_tip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tip.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.combo_tip.ForeColor = System.Drawing.Color.Black;
            this.combo_tip.FormattingEnabled = true;
            this.combo_tip.ItemHeight = 12;
            this.combo_tip.Items.AddRange(new object[] {
            "Incasare",
            "Plata"});
            this.combo_tip.Location = new System.Drawing.Point(82, 7);
            this.combo_tip.MaxLength = 3;
            this.combo_tip.Name = "combo_tip";
            this.combo_tip.Size = new System.Drawing.Size(104, 20);
            this.combo_tip.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(192, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 190;
            this.label3.Text = "catre caserie";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(6, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 13);
            this.label6.TabIndex = 191;
            this.label6.Text = "Nr.";
            // 
            // numeric_nrdisp
            // 
            this.numeric_nrdisp.BackColor = System.Drawing.Color.White;
            this.numeric_nrdisp.ForeColor = System.Drawing.Color.Black;
            this.numeric_nrdisp.Location = new System.Drawing.Point(82, 36);
            this.numeric_nrdisp.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.numeric_nrdisp.Name = "numeric_nrdisp";
            this.numeric_nrdisp.Size = new System.Drawing.Size(66, 20);
            this.numeric_nrdisp.TabIndex = 1;
            // 
            // box_nume
            // 
            this.box_nume.Location = new System.Drawing.Point(82, 89);
            this.box_nume.MaxLength = 200;
            this.box_nume.Name = "box_nume";
            this.box_nume.Size = new System.Drawing.Size(314, 20);
            this.box_nume.TabIndex = 5;
            // 
            // button_angajat
            // 
            this.button_angajat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.button_angajat.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.button_angajat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_angajat.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_angajat.ForeColor = System.Drawing.Color.White;
            this.button_angajat.Location = new System.Drawing.Point(310, 59);
            this.button_angajat.Name = "button_angajat";
            this.button_angajat.Size = new System.Drawing.Size(86, 25);
            this.button_angajat.TabIndex = 4;
            this.button_angajat.Text = "Alege delegat";
            this.button_angajat.UseVisualStyleBackColor = false;
            this.button_angajat.Click += new System.EventHandler(this.button_angajat_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(6, 147);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(69, 13);
            this.label8.TabIndex = 195;
            this.label8.Text = "Act identitate";
            // 
            // box_act
            // 
            this.box_act.Location = new System.Drawing.Point(81, 141);
            this.box_act.MaxLength = 10;
            this.box_act.Name = "box_act";
            this.box_act.Size = new System.Drawing.Size(95, 20);
            this.box_act.TabIndex = 7;
            // 
            // box_seria
            // 
            this.box_seria.Location = new System.Drawing.Point(218, 141);
            this.box_seria.MaxLength = 10;
            this.box_seria.Name = "box_seria";
            this.box_seria.Size = new System.Drawing.Size(42, 20);
            this.box_seria.TabIndex = 8;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(183, 147);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(31, 13);
            this.label9.TabIndex = 197;
            this.label9.Text = "Seria";
            // 
            // box_nr
            // 
            this.box_nr.Location = new System.Drawing.Point(297, 141);
            this.box_nr.MaxLength = 20;
            this.box_nr.Name = "box_nr";
            this.box_nr.Size = new System.Drawing.Size(99, 20);
            this.box_nr.TabIndex = 9;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(269, 147);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(21, 13);
            this.label10.TabIndex = 199;
            this.label10.Text = "Nr.";
            // 
            // btn_ok
            // 
            this.btn_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_ok.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ok.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ok.ForeColor = System.Drawing.Color.White;
            this.btn_ok.Location = new System.Drawing.Point(292, 270);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(104, 25);
            this.btn_ok.TabIndex = 11;
            this.btn_ok.Text = "Incasare/Plata";
            this.btn_ok.UseVisualStyleBackColor = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // box_functia
            // 
            this.box_functia.Location = new System.Drawing.Point(82, 115);
            this.box_functia.MaxLength = 100;
            this.box_functia.Name = "box_functia";
            this.box_functia.Size = new System.Drawing.Size(314, 20);
            this.box_functia.TabIndex = 6;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(7, 121);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(42, 13);
            this.label11.TabIndex = 202;
            this.label11.Text = "Functia";
            // 
            // Dispozitie
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(408, 299);
            this.Controls.Add(this.box_functia);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.box_nr);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.box_seria);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.box_act);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.button_angajat);
            this.Controls.Add(this.box_nume);
            this.Controls.Add(this.numeric_nrdisp);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.combo_tip);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.combo_moneda);
            this.Controls.Add(this.box_scop);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dt_chitanta);
            this.Controls.Add(this.box_suma);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Dispozitie";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dispozitie de incasare/plata";
            ((System.ComponentModel.ISupportInitialize)(this.numeric_nrdisp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region Functionality
        /// <summary>
        /// Removes the row with the given ID. A failure is only logged, so the caller is not told
        /// and goes on to insert.
        /// </summary>
        private void DeleteDisp(int ID)
        {
            try
            {
                FbCommand dcomm = vfdbcon.CreateCommand();
                dcomm.CommandText = "DELETE FROM " + "DISPOZITIE"
                + " WHERE ID=" + ID;
                dcomm.ExecuteNonQuery();
                dcomm.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DISPOZITIE::DeleteDisp" + ex.ToString());
            }
        }
        /// <summary>
        /// Returns true when a non-null ID row with this number exists. If the query throws, it
        /// logs the error and returns false, so the save treats the number as new.
        /// </summary>
        private bool DispozitiaExista(int id)
        {
            bool exista = false;
            try
            {
                FbCommand dcomm = vfdbcon.CreateCommand();
                dcomm.CommandText = "SELECT ID" + " FROM " + "DISPOZITIE"
                + " WHERE ID=" + id;
                FbDataReader dr1 = dcomm.ExecuteReader(CommandBehavior.SingleRow);
                if (dr1.Read())
                {
                    if (!dr1.IsDBNull(0))
                    {
                        exista = true;
                    }
                }
                dr1.Close();
                dr1.Dispose();
                dcomm.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DISPOZITIE:DispozitiaExista" + ex.ToString());
            }
            return exista;

        }
        /// <summary>
        /// Fills the currency list with PRESCURTARE values in sorted order and selects the local
        /// currency returned by vfu. If the local code is absent, index 0 stays selected. If there
        /// are no rows, nothing is selected.
        /// </summary>
        private void FillExchanges()
        {
            try
            {
                string localexchange = vfu.GetExchangeText(vfu.exchange_local_id);
                combo_moneda.Items.Clear();
                IDbCommand dcomm = vfdbcon.CreateCommand();
                dcomm.CommandText = "SELECT PRESCURTARE FROM VALUTE ORDER BY PRESCURTARE";
                IDataReader dr = dcomm.ExecuteReader();
                // dx counts only the non-null codes actually added, so pos matches the combo index
                // of the local code.
                int dx = 0;
                int pos = 0;
                while (dr.Read())
                {
                    if (!dr.IsDBNull(0))
                    {
                        string exch = dr.GetString(0);
                        if (exch == localexchange)
                        {
                            pos = dx;
                        }
                        combo_moneda.Items.Add(exch);
                        dx++;
                    }
                }
                dr.Close();
                dr.Dispose();
                dcomm.Dispose();
                if (combo_moneda.Items.Count > 0)
                {
                    combo_moneda.SelectedIndex = pos;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Dispozitie::FillExchanges" + ex.ToString());
            }
        }
        /// <summary>
        /// Validates and saves the form. HideErrors only suppresses the missing-field message.
        /// Parse errors, the overwrite question and save errors are shown either way. A successful
        /// save closes the form. Any path that ends early leaves it open with the fields as typed.
        /// </summary>
        private void GoSaveDispozitie(bool HideErrors)
        {
            try
            {
                string missingstr = "";
                focussetonerror = false;
                string nume = box_nume.Text;
                // Apostrophes become spaces because these values are placed inside quoted SQL
                // string literals, where a quote would end the literal.
                nume = nume.Replace("'", " ");
                string act = box_act.Text;
                act = act.Replace("'", " ");
                string seria = box_seria.Text;
                seria = seria.Replace("'", " ");
                string nr = box_nr.Text;
                nr = nr.Replace("'", " ");
                string scop = box_scop.Text;
                scop = scop.Replace("'", " ");
                string functia = box_functia.Text;
                functia = functia.Replace("'", " ");
                // The cast drops any fractional part of the NumericUpDown value.
                int nrdisp = (int)numeric_nrdisp.Value;
                string ddtip = "I";
                // Only index 1 gives 'P'. Any other index, including 0, gives 'I'.
                if (combo_tip.SelectedIndex == 1)
                { ddtip = "P"; }
                // sa vedem ce campuri nu au fost introduse
                if (nume.Length < 1)
                {
                    if (missingstr != "")
                    {
                        missingstr += ", ";
                    }
                    missingstr += "Numele si prenumele";
                    box_nume.BackColor = ERRORCOLOR;
                    if (!focussetonerror)
                    {
                        box_nume.Focus();
                        focussetonerror = true;
                    }
                }
                else
                {
                    box_nume.BackColor = NORMALCOLOR;
                }
                if (functia.Length < 1)
                {
                    if (missingstr != "")
                    {
                        missingstr += ", ";
                    }
                    missingstr += "Functia";
                    box_functia.BackColor = ERRORCOLOR;
                    if (!focussetonerror)
                    {
                        box_functia.Focus();
                        focussetonerror = true;
                    }
                }
                else
                {
                    box_functia.BackColor = NORMALCOLOR;
                }
                // The amount is not stripped of apostrophes because it is parsed as a number and
                // written unquoted.
                string essuma = box_suma.Text;
                if (essuma.Length < 1)
                {
                    if (missingstr != "")
                    {
                        missingstr += ", ";
                    }
                    missingstr += "Suma";
                    box_suma.BackColor = ERRORCOLOR;
                    if (!focussetonerror)
                    {
                        box_suma.Focus();
                        focussetonerror = true;
                    }
                }
                else
                {
                    box_suma.BackColor = NORMALCOLOR;
                }
                // When HideErrors is true, empty fields do not stop the save. The code falls
                // through to the else branch, so an empty name is inserted as '', and an empty
                // amount fails parsing below.
                if ((missingstr != "") && (!HideErrors))
                {
                    MessageBox.Show("Va rugam sa completati urmatoarele câmpuri:" + missingstr, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    bool numErr = false;
                    decimal sssuma = 0;
                    try
                    {
                        // Decimal.Parse uses the current culture, so whether "12.50" or "12,50" is
                        // accepted depends on the machine's settings.
                        sssuma = Decimal.Parse(essuma);
                    }
                    catch (Exception)
                    {
                        numErr = true;
                    }
                    if (numErr)
                    {
                        MessageBox.Show("Suma trebue sa contina doar cifre si .!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        try
                        {
                            // With an empty currency list SelectedItem is null, and the exception
                            // lands in the catch below, which shows it to the user.
                            string currency = combo_moneda.SelectedItem.ToString();
                            int exchangeid = vfu.GetExchangeId(currency);
                            bool dAdd = false;
                            // dAdd set to true means skip the insert. It becomes true when the
                            // number exists and returns to false only after the user answers Yes
                            // and the old row is deleted. Answering No leaves the form open.
                            if (DispozitiaExista(nrdisp))
                            {
                                dAdd = true;
                                if (MessageBox.Show("Dispozitia cu acest numar exista deja! Doriti sa rescrieti datele salvate?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    DeleteDisp(nrdisp);
                                    dAdd = false;
                                }
                            }
                            if (!dAdd)
                            {
                                DateTime ddt = dt_chitanta.Value;
                                // The amount is concatenated using the current culture's decimal
                                // format, the date uses vfu.dblongdateformat, and ANGAJAT and
                                // EXCHANGE_ID/EXCHANGE come from the logged user and the selected
                                // currency code.
                                string insstr = "INSERT INTO " + "DISPOZITIE" + "(ID,TIPDOC,NUME,FUNCTIA,ACTID,SERIA,NRSER,DATA_EMITERII,SUMA" +
                                        ",SCOP,ANGAJAT,EXCHANGE_ID,EXCHANGE)"
                                        + " VALUES (" + nrdisp + ",'" + ddtip + "','" + nume + "'" +
                                        ",'" + functia + "'" +
                                        ",'" + act + "'" +
                                        ",'" + seria + "'" +
                                        ",'" + nr + "','" +
                                        dt_chitanta.Value.ToString(vfu.dblongdateformat) + "'" +
                                        "," + sssuma + ",'" + scop + "'," + vfu.loggeduserid + "," +
                                        exchangeid + ",'" + currency + "')";
                                FbCommand dcomm = vfdbcon.CreateCommand();
                                dcomm.CommandText = insstr;
                                dcomm.ExecuteNonQuery();
                                dcomm.Dispose();
                                // Runs after the insert. An empty returned path means there is no
                                // file to open.
                                DispozitiePrinter ddp = new DispozitiePrinter(vfdbcon, vfu);
                                string pdffile = ddp.PrintDispozitie(nrdisp);
                                if (pdffile != "")
                                {
                                    // Starts the external executable named here with the generated
                                    // file path as its only argument.
                                    System.Diagnostics.Process.Start("RalvoRo.exe", pdffile);
                                }
                                // The 'P' type also records a payment in PLATI. CHITANTA holds the
                                // document number, SERIA is 'DP', and the client ID is looked up
                                // from the typed name through vfu.
                                if (ddtip == "P")
                                {
                                    FbCommand icmd = vfdbcon.CreateCommand();
                                    icmd.CommandText = "SELECT max(ID) FROM PLATI";
                                    FbDataReader ddr = icmd.ExecuteReader(CommandBehavior.SingleRow);
                                    int maxid = 0;
                                    if (ddr.Read())
                                    {
                                        if (!ddr.IsDBNull(0))
                                        {
                                            maxid = ddr.GetInt32(0);
                                        }
                                    }
                                    // Next PLATI ID is computed the same way as the document
                                    // number. For example, max 7 gives 8, and an empty table gives
                                    // 1.
                                    int nrpla = maxid + 1;
                                    ddr.Close();
                                    ddr.Dispose();
                                    icmd.Dispose();
                                    // Builds the payment description from the number, the date in
                                    // vfu.clientdateformat and the free text. For example, number
                                    // 42 gives "Conform dispozitie de plata 42 / <date> <scop>".
                                    string recstr = "Conform dispozitie de plata " + nrdisp + " / " + dt_chitanta.Value.ToString(vfu.clientdateformat) + " " + scop;
                                    insstr = "INSERT INTO " + "PLATI" + "(ID, DATA_INC, SUMA_REP,SUMA,CHITANTA,CLIENT_ID"
                                        + ",NR_FACTURA,ANGAJAT_ID,EXCHANGE_ID,SERIA,EXT_MODE)"
                                        + " VALUES (" + nrpla + ",'" + dt_chitanta.Value.ToString(vfu.dblongdateformat) +
                                        "','" + recstr + "'" +
                                        "," + sssuma + ",'" + nrdisp +
                                        "'," + vfu.GetIdDistribuitor(nume, true) + ",'',"
                                        + vfu.loggeduserid + "," + exchangeid + ",'DP'," + vfu.GetTipPlataNumerar() + ")";
                                    FbCommand dcomm2 = vfdbcon.CreateCommand();
                                    dcomm2.CommandText = insstr;
                                    dcomm2.ExecuteNonQuery();
                                    dcomm2.Dispose();
                                }
                                // Each successful save ends with the fields reset and the dialog
                                // closed.
                                ResetFields();
                                this.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Each statement runs on its own command, so rows written before the
                            // failing step, such as the DISPOZITIE insert, remain in the database.
                            mylog.LogMessage("dispozitie::Save" + ex.ToString());
                            MessageBox.Show("Eroare la salvarea dispozitiei: " + ex.Message, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the inner save block, such as reading the controls, are only
                // logged, with no message to the user.
                mylog.LogMessage("Dispozitie::Salvare" + ex.ToString());
            }

        }
        #endregion
        #region Event Handling
        /// <summary>
        /// Interactive save, with the missing-field message enabled.
        /// </summary>
        private void btn_ok_Click(object sender, System.EventArgs e)
        {
            GoSaveDispozitie(false);
        }
        /// <summary>
        /// Prefills a 'Plata' document for a reversal: the client's name, the given text and
        /// amount, and "STORNARE" as the function. It then saves at once with the missing-field
        /// message hidden. The number stays as ResetFields proposed, and the overwrite question can
        /// still appear.
        /// </summary>
        public void LoadStornoData(int clientId, string text2show, decimal suma)
        {
            try
            {
                dt_chitanta.Value = DateTime.Now;
                box_scop.Text = text2show;
                // Formatted with the current culture, which is the same culture Decimal.Parse uses
                // when the save reads it back.
                box_suma.Text = suma.ToString();
                box_nume.Text = vfu.GetNumeDistribuitor(clientId);
                box_act.Text = "";
                box_seria.Text = "";
                box_nr.Text = "";
                box_functia.Text = "STORNARE";
                combo_tip.SelectedIndex = 1;
                GoSaveDispozitie(true);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Dispozitie::LoadStornoData" + ex.ToString());
            }
        }

        /// <summary>
        /// Shows the delegate search dialog modally, then loads the DELEGAT row whose ID matches
        /// selected_delegat. If no row matches, the fields are left as they were.
        /// </summary>
        private void button_angajat_Click(object sender, EventArgs e)
        {
            SearchDalnoraDelegat dlgt = new SearchDalnoraDelegat(vfdbcon, vfu);
            dlgt.ShowDialog();
            int idselected = dlgt.selected_delegat;
            dlgt.Dispose();
            try
            {
                FbCommand dcomm = vfdbcon.CreateCommand();
                string dgstr = "SELECT ID,NUME,BUL_SERIA,BUL_NR,BUL_ELIB,CNP,AUTONR,CLIENT"
                        +" FROM DELEGAT WHERE ID=" + idselected;
                dcomm.CommandText = dgstr;
                IDataReader ddrClient = dcomm.ExecuteReader();
                string nume = "";
                string bulser = "";
                string bulnr = "";
                if (ddrClient.Read())
                {
                    if (!ddrClient.IsDBNull(0))
                    {
                        int delrId = ddrClient.GetInt32(0);
                    }
                    if (!ddrClient.IsDBNull(1))
                    {
                        nume = ddrClient.GetString(1);
                    }
                    if (!ddrClient.IsDBNull(2))
                    {
                        bulser = ddrClient.GetString(2);
                    }
                    if (!ddrClient.IsDBNull(3))
                    {
                        bulnr = ddrClient.GetString(3);
                    }
                    if (!ddrClient.IsDBNull(4))
                    {
                        string bulelib = ddrClient.GetString(4);
                    }
                    if (!ddrClient.IsDBNull(5))
                    {
                        string cnp = ddrClient.GetString(5);
                    }
                    if (!ddrClient.IsDBNull(6))
                    {
                        string autonr = ddrClient.GetString(6);
                    }
                    if (!ddrClient.IsDBNull(7))
                    {
                        int clientid = ddrClient.GetInt32(7);
                    }
                    // Only the name, document type, series and number are written to the form. The
                    // function field is left as typed.
                    box_nume.Text = nume;
                    // The identity document type is always set to the fixed text "C.I." for a
                    // chosen delegate.
                    box_act.Text = "C.I.";
                    box_seria.Text = bulser;
                    box_nr.Text = bulnr;
                }
                ddrClient.Close();
                ddrClient.Dispose();
                dcomm.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Dispozitie:LoadDELEGAT:" + ex.ToString());
            }
        }
        #endregion

    }
}
