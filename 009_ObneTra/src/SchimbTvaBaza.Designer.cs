namespace ObneTra
{
    partial class SchimbTvaBaza
    {
        private System.ComponentModel.IContainer components = null;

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
            this.check_schimba_brut = new System.Windows.Forms.CheckBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_close = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.rtfTerminal = new System.Windows.Forms.RichTextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbl_prg = new System.Windows.Forms.Label();
            this.combo_gest = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // check_schimba_brut
            // 
            this.check_schimba_brut.AutoSize = true;
            this.check_schimba_brut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.check_schimba_brut.ForeColor = System.Drawing.Color.White;
            this.check_schimba_brut.Location = new System.Drawing.Point(15, 385);
            this.check_schimba_brut.Name = "check_schimba_brut";
            this.check_schimba_brut.Size = new System.Drawing.Size(309, 20);
            this.check_schimba_brut.TabIndex = 189;
            this.check_schimba_brut.Text = "Schimba pretul BRUT de vanzare al produselor";
            this.check_schimba_brut.UseVisualStyleBackColor = true;
            this.check_schimba_brut.CheckedChanged += new System.EventHandler(this.check_marire_brut_CheckedChanged);
            // 
            // button_ok
            // 
            this.button_ok.BackColor = System.Drawing.Color.DarkGreen;
            this.button_ok.ForeColor = System.Drawing.Color.White;
            this.button_ok.Location = new System.Drawing.Point(389, 411);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(306, 23);
            this.button_ok.TabIndex = 192;
            this.button_ok.Text = "Am citit articolul de mai sus si doresc sa fac schimbarile";
            this.button_ok.UseVisualStyleBackColor = false;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_close
            // 
            this.button_close.BackColor = System.Drawing.Color.DarkRed;
            this.button_close.ForeColor = System.Drawing.Color.White;
            this.button_close.Location = new System.Drawing.Point(17, 411);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(76, 23);
            this.button_close.TabIndex = 193;
            this.button_close.Text = "Revocare";
            this.button_close.UseVisualStyleBackColor = false;
            this.button_close.Click += new System.EventHandler(this.button_close_Click_1);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(10, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(217, 20);
            this.label7.TabIndex = 196;
            this.label7.Text = "Schimbare TVA 20 la 19%";
            // 
            // rtfTerminal
            // 
            this.rtfTerminal.BackColor = System.Drawing.Color.White;
            this.rtfTerminal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtfTerminal.ForeColor = System.Drawing.Color.Black;
            this.rtfTerminal.Location = new System.Drawing.Point(7, 29);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.Size = new System.Drawing.Size(689, 335);
            this.rtfTerminal.TabIndex = 237;
            this.rtfTerminal.Text = "";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(5, 443);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(691, 26);
            this.progressBar1.TabIndex = 238;
            // 
            // lbl_prg
            // 
            this.lbl_prg.AutoSize = true;
            this.lbl_prg.BackColor = System.Drawing.Color.White;
            this.lbl_prg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_prg.ForeColor = System.Drawing.Color.Red;
            this.lbl_prg.Location = new System.Drawing.Point(127, 414);
            this.lbl_prg.Name = "lbl_prg";
            this.lbl_prg.Size = new System.Drawing.Size(26, 16);
            this.lbl_prg.TabIndex = 239;
            this.lbl_prg.Text = "0/0";
            // 
            // combo_gest
            // 
            this.combo_gest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.combo_gest.BackColor = System.Drawing.Color.White;
            this.combo_gest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gest.ForeColor = System.Drawing.Color.Black;
            this.combo_gest.FormattingEnabled = true;
            this.combo_gest.Location = new System.Drawing.Point(492, 384);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new System.Drawing.Size(201, 21);
            this.combo_gest.TabIndex = 250;
            this.combo_gest.SelectedIndexChanged += new System.EventHandler(this.combo_gest_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(343, 389);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 13);
            this.label1.TabIndex = 251;
            this.label1.Text = "Gestiune stoc PV modif. pret";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.LinkColor = System.Drawing.Color.White;
            this.linkLabel1.Location = new System.Drawing.Point(197, 417);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(152, 13);
            this.linkLabel1.TabIndex = 252;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "CLICK pentru detalii importante";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // SchimbTvaBaza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            this.ClientSize = new System.Drawing.Size(705, 476);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.combo_gest);
            this.Controls.Add(this.lbl_prg);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.rtfTerminal);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.button_close);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.check_schimba_brut);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SchimbTvaBaza";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modificare TVA de baza";
            this.Load += new System.EventHandler(this.SchimbTvaBaza_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox check_schimba_brut;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_close;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RichTextBox rtfTerminal;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lbl_prg;
        private System.Windows.Forms.ComboBox combo_gest;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
