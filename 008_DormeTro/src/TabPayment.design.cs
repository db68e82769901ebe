/*
 * Builds the payment window's controls and wires their events to handlers in TabPlata. It creates
 * four amount boxes (box_numerar, box_card, box_tichet, box_cec), a voucher list with a count and
 * a "+" button, labels for the total, the amount paid and the change, and a print button. Each
 * amount box starts at "0", and num_tichetnr only goes up to 99.
 */
namespace DormeTro
{
    partial class TabPlata
    {
        /// <summary> 
        /// Variabila este obligatorie pentru designer
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Se curata toate resursele utilizate.
        /// </summary>
        /// <param name="disposing">true daca resursele gestionate trebuie eliberate; Altfel, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the container's components only on an explicit dispose, then lets the base
            // form release the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Cod generat de Expertul Windows Form

        /// <summary>
        /// Metoda necesara pentru suport designer - nu se modifica
        /// continutul acestei metode in editorul de cod.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_incasare_st = new System.Windows.Forms.Button();
            this.num_tichetnr = new System.Windows.Forms.NumericUpDown();
            this.combo_tichet = new System.Windows.Forms.ComboBox();
            this.button_add_tichet = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.lbl_mod_plata = new System.Windows.Forms.Label();
            this.lbl_rest = new System.Windows.Forms.Label();
            this.lbl_restwww = new System.Windows.Forms.Label();
            this.lbl_achitat = new System.Windows.Forms.Label();
            this.lbl_achitatwww = new System.Windows.Forms.Label();
            this.lbl_total = new System.Windows.Forms.Label();
            this.lbl_b1 = new System.Windows.Forms.Label();
            this.lbl_tichet = new System.Windows.Forms.Label();
            this.box_tichet = new System.Windows.Forms.TextBox();
            this.box_card = new System.Windows.Forms.TextBox();
            this.lbl_card = new System.Windows.Forms.Label();
            this.box_cec = new System.Windows.Forms.TextBox();
            this.lbl_cec = new System.Windows.Forms.Label();
            this.box_numerar = new System.Windows.Forms.TextBox();
            this.lbl_numerar = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.num_tichetnr)).BeginInit();
            this.SuspendLayout();
            // 
            // button_incasare_st
            // 
            this.button_incasare_st.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.button_incasare_st.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_incasare_st.Font = new System.Drawing.Font("Roboto", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_incasare_st.ForeColor = System.Drawing.Color.White;
            this.button_incasare_st.Location = new System.Drawing.Point(289, 205);
            this.button_incasare_st.Name = "button_incasare_st";
            this.button_incasare_st.Size = new System.Drawing.Size(126, 82);
            this.button_incasare_st.TabIndex = 234;
            this.button_incasare_st.Text = "Tiparire   bon";
            this.button_incasare_st.UseVisualStyleBackColor = false;
            this.button_incasare_st.Click += new System.EventHandler(this.button_incasare_st_Click);
            // 
            // num_tichetnr
            // 
            this.num_tichetnr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(78)))), ((int)(((byte)(92)))));
            this.num_tichetnr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.num_tichetnr.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_tichetnr.ForeColor = System.Drawing.Color.White;
            this.num_tichetnr.Location = new System.Drawing.Point(222, 123);
            this.num_tichetnr.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.num_tichetnr.Name = "num_tichetnr";
            this.num_tichetnr.Size = new System.Drawing.Size(51, 25);
            this.num_tichetnr.TabIndex = 194;
            // 
            // combo_tichet
            // 
            this.combo_tichet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(78)))), ((int)(((byte)(92)))));
            this.combo_tichet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tichet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.combo_tichet.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.combo_tichet.ForeColor = System.Drawing.Color.White;
            this.combo_tichet.FormattingEnabled = true;
            this.combo_tichet.Location = new System.Drawing.Point(290, 122);
            this.combo_tichet.Name = "combo_tichet";
            this.combo_tichet.Size = new System.Drawing.Size(125, 26);
            this.combo_tichet.TabIndex = 0;
            this.combo_tichet.SelectedIndexChanged += new System.EventHandler(this.combo_tichet_SelectedIndexChanged);
            // 
            // button_add_tichet
            // 
            this.button_add_tichet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.button_add_tichet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_add_tichet.Font = new System.Drawing.Font("Roboto", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_add_tichet.ForeColor = System.Drawing.Color.White;
            this.button_add_tichet.Location = new System.Drawing.Point(420, 120);
            this.button_add_tichet.Name = "button_add_tichet";
            this.button_add_tichet.Size = new System.Drawing.Size(36, 30);
            this.button_add_tichet.TabIndex = 1;
            this.button_add_tichet.Text = "+";
            this.button_add_tichet.UseVisualStyleBackColor = false;
            this.button_add_tichet.Click += new System.EventHandler(this.button_add_tichet_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(276, 125);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(16, 18);
            this.label14.TabIndex = 193;
            this.label14.Text = "X";
            // 
            // lbl_mod_plata
            // 
            this.lbl_mod_plata.AutoSize = true;
            this.lbl_mod_plata.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_mod_plata.ForeColor = System.Drawing.Color.White;
            this.lbl_mod_plata.Location = new System.Drawing.Point(8, 26);
            this.lbl_mod_plata.Name = "lbl_mod_plata";
            this.lbl_mod_plata.Size = new System.Drawing.Size(87, 21);
            this.lbl_mod_plata.TabIndex = 232;
            this.lbl_mod_plata.Text = "Mod plata:";
            // 
            // lbl_rest
            // 
            this.lbl_rest.AutoSize = true;
            this.lbl_rest.BackColor = System.Drawing.Color.Transparent;
            this.lbl_rest.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_rest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbl_rest.Location = new System.Drawing.Point(167, 269);
            this.lbl_rest.Name = "lbl_rest";
            this.lbl_rest.Size = new System.Drawing.Size(82, 21);
            this.lbl_rest.TabIndex = 231;
            this.lbl_rest.Text = "00000000";
            this.lbl_rest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_restwww
            // 
            this.lbl_restwww.AutoSize = true;
            this.lbl_restwww.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_restwww.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.lbl_restwww.Location = new System.Drawing.Point(32, 269);
            this.lbl_restwww.Name = "lbl_restwww";
            this.lbl_restwww.Size = new System.Drawing.Size(47, 21);
            this.lbl_restwww.TabIndex = 230;
            this.lbl_restwww.Text = "Rest ";
            // 
            // lbl_achitat
            // 
            this.lbl_achitat.AutoSize = true;
            this.lbl_achitat.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_achitat.ForeColor = System.Drawing.Color.White;
            this.lbl_achitat.Location = new System.Drawing.Point(167, 237);
            this.lbl_achitat.Name = "lbl_achitat";
            this.lbl_achitat.Size = new System.Drawing.Size(82, 21);
            this.lbl_achitat.TabIndex = 229;
            this.lbl_achitat.Text = "00000000";
            this.lbl_achitat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_achitatwww
            // 
            this.lbl_achitatwww.AutoSize = true;
            this.lbl_achitatwww.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_achitatwww.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.lbl_achitatwww.Location = new System.Drawing.Point(32, 237);
            this.lbl_achitatwww.Name = "lbl_achitatwww";
            this.lbl_achitatwww.Size = new System.Drawing.Size(63, 21);
            this.lbl_achitatwww.TabIndex = 228;
            this.lbl_achitatwww.Text = "Achitat";
            // 
            // lbl_total
            // 
            this.lbl_total.AutoSize = true;
            this.lbl_total.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbl_total.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total.ForeColor = System.Drawing.Color.White;
            this.lbl_total.Location = new System.Drawing.Point(167, 203);
            this.lbl_total.Name = "lbl_total";
            this.lbl_total.Size = new System.Drawing.Size(82, 21);
            this.lbl_total.TabIndex = 227;
            this.lbl_total.Text = "00000000";
            this.lbl_total.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_b1
            // 
            this.lbl_b1.AutoSize = true;
            this.lbl_b1.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_b1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.lbl_b1.Location = new System.Drawing.Point(32, 203);
            this.lbl_b1.Name = "lbl_b1";
            this.lbl_b1.Size = new System.Drawing.Size(87, 21);
            this.lbl_b1.TabIndex = 226;
            this.lbl_b1.Text = "Total plata";
            // 
            // lbl_tichet
            // 
            this.lbl_tichet.AutoSize = true;
            this.lbl_tichet.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tichet.ForeColor = System.Drawing.Color.White;
            this.lbl_tichet.Location = new System.Drawing.Point(22, 125);
            this.lbl_tichet.Name = "lbl_tichet";
            this.lbl_tichet.Size = new System.Drawing.Size(55, 21);
            this.lbl_tichet.TabIndex = 225;
            this.lbl_tichet.Text = "Tichet";
            // 
            // box_tichet
            // 
            this.box_tichet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(78)))), ((int)(((byte)(92)))));
            this.box_tichet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.box_tichet.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_tichet.ForeColor = System.Drawing.Color.White;
            this.box_tichet.Location = new System.Drawing.Point(123, 124);
            this.box_tichet.Name = "box_tichet";
            this.box_tichet.Size = new System.Drawing.Size(93, 22);
            this.box_tichet.TabIndex = 221;
            this.box_tichet.Text = "0";
            this.box_tichet.TextChanged += new System.EventHandler(this.box_tichet_TextChanged);
            this.box_tichet.Enter += new System.EventHandler(this.box_tichet_Enter);
            this.box_tichet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_tichet_KeyDown);
            // 
            // box_card
            // 
            this.box_card.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(78)))), ((int)(((byte)(92)))));
            this.box_card.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.box_card.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_card.ForeColor = System.Drawing.Color.White;
            this.box_card.Location = new System.Drawing.Point(123, 95);
            this.box_card.Name = "box_card";
            this.box_card.Size = new System.Drawing.Size(94, 22);
            this.box_card.TabIndex = 219;
            this.box_card.Text = "0";
            this.box_card.TextChanged += new System.EventHandler(this.box_card_TextChanged);
            this.box_card.Enter += new System.EventHandler(this.box_card_Enter);
            this.box_card.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_card_KeyDown);
            // 
            // lbl_card
            // 
            this.lbl_card.AutoSize = true;
            this.lbl_card.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_card.ForeColor = System.Drawing.Color.White;
            this.lbl_card.Location = new System.Drawing.Point(22, 96);
            this.lbl_card.Name = "lbl_card";
            this.lbl_card.Size = new System.Drawing.Size(43, 21);
            this.lbl_card.TabIndex = 224;
            this.lbl_card.Text = "Card";
            // 
            // box_cec
            // 
            this.box_cec.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(78)))), ((int)(((byte)(92)))));
            this.box_cec.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.box_cec.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_cec.ForeColor = System.Drawing.Color.White;
            this.box_cec.Location = new System.Drawing.Point(123, 152);
            this.box_cec.Name = "box_cec";
            this.box_cec.Size = new System.Drawing.Size(94, 22);
            this.box_cec.TabIndex = 220;
            this.box_cec.Text = "0";
            this.box_cec.TextChanged += new System.EventHandler(this.box_cec_TextChanged);
            this.box_cec.Enter += new System.EventHandler(this.box_cec_Enter);
            this.box_cec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_cec_KeyDown);
            // 
            // lbl_cec
            // 
            this.lbl_cec.AutoSize = true;
            this.lbl_cec.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cec.ForeColor = System.Drawing.Color.White;
            this.lbl_cec.Location = new System.Drawing.Point(22, 153);
            this.lbl_cec.Name = "lbl_cec";
            this.lbl_cec.Size = new System.Drawing.Size(37, 21);
            this.lbl_cec.TabIndex = 223;
            this.lbl_cec.Text = "Cec";
            // 
            // box_numerar
            // 
            this.box_numerar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(78)))), ((int)(((byte)(92)))));
            this.box_numerar.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.box_numerar.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_numerar.ForeColor = System.Drawing.Color.White;
            this.box_numerar.Location = new System.Drawing.Point(123, 67);
            this.box_numerar.Name = "box_numerar";
            this.box_numerar.Size = new System.Drawing.Size(94, 22);
            this.box_numerar.TabIndex = 218;
            this.box_numerar.Text = "0";
            this.box_numerar.TextChanged += new System.EventHandler(this.box_numerar_TextChanged);
            this.box_numerar.Enter += new System.EventHandler(this.box_numerar_Enter);
            this.box_numerar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_numerar_KeyDown);
            // 
            // lbl_numerar
            // 
            this.lbl_numerar.AutoSize = true;
            this.lbl_numerar.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_numerar.ForeColor = System.Drawing.Color.White;
            this.lbl_numerar.Location = new System.Drawing.Point(22, 68);
            this.lbl_numerar.Name = "lbl_numerar";
            this.lbl_numerar.Size = new System.Drawing.Size(71, 21);
            this.lbl_numerar.TabIndex = 222;
            this.lbl_numerar.Text = "Numerar";
            // 
            // TabPlata
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(102)))));
            this.ClientSize = new System.Drawing.Size(480, 392);
            this.Controls.Add(this.button_add_tichet);
            this.Controls.Add(this.combo_tichet);
            this.Controls.Add(this.num_tichetnr);
            this.Controls.Add(this.button_incasare_st);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.lbl_mod_plata);
            this.Controls.Add(this.lbl_rest);
            this.Controls.Add(this.lbl_restwww);
            this.Controls.Add(this.lbl_achitat);
            this.Controls.Add(this.lbl_achitatwww);
            this.Controls.Add(this.lbl_total);
            this.Controls.Add(this.lbl_b1);
            this.Controls.Add(this.lbl_tichet);
            this.Controls.Add(this.box_tichet);
            this.Controls.Add(this.box_card);
            this.Controls.Add(this.lbl_card);
            this.Controls.Add(this.box_cec);
            this.Controls.Add(this.lbl_cec);
            this.Controls.Add(this.box_numerar);
            this.Controls.Add(this.lbl_numerar);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TabPlata";
            this.Text = "TabPlata";
            ((System.ComponentModel.ISupportInitialize)(this.num_tichetnr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_incasare_st;
        private System.Windows.Forms.NumericUpDown num_tichetnr;
        private System.Windows.Forms.ComboBox combo_tichet;
        private System.Windows.Forms.Button button_add_tichet;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lbl_mod_plata;
        private System.Windows.Forms.Label lbl_rest;
        private System.Windows.Forms.Label lbl_restwww;
        private System.Windows.Forms.Label lbl_achitat;
        private System.Windows.Forms.Label lbl_achitatwww;
        private System.Windows.Forms.Label lbl_total;
        private System.Windows.Forms.Label lbl_b1;
        private System.Windows.Forms.Label lbl_tichet;
        /// <summary>
        /// The four amount boxes are public, unlike the rest, so other classes can read or set
        /// their text.
        /// </summary>
        public System.Windows.Forms.TextBox box_tichet;
        public System.Windows.Forms.TextBox box_card;
        private System.Windows.Forms.Label lbl_card;
        public System.Windows.Forms.TextBox box_cec;
        private System.Windows.Forms.Label lbl_cec;
        public System.Windows.Forms.TextBox box_numerar;
        private System.Windows.Forms.Label lbl_numerar;
    }
}
