namespace ObneTra
{
    partial class NewProduct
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.box_product_code = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.box_denumire = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.box_net = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.combo_tva = new System.Windows.Forms.ComboBox();
            this.box_brut = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.combo_um = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.combo_cat = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btn_ok = new System.Windows.Forms.Button();
            this.box_barcode = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btn_just_close = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.combo_extra = new System.Windows.Forms.ComboBox();
            this.box_descriere = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.timer_load = new System.Windows.Forms.Timer(this.components);
            this.panel_Kg = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.btnCauta = new System.Windows.Forms.Button();
            this.btnAlege = new System.Windows.Forms.Button();
            this.lblPlu = new System.Windows.Forms.Label();
            this.btn_check_online = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.lbl_gestnume = new System.Windows.Forms.Label();
            this.box_stoc = new System.Windows.Forms.TextBox();
            this.panel_Kg.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 154);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Cod produs";
            // 
            // box_product_code
            // 
            this.box_product_code.Location = new System.Drawing.Point(92, 147);
            this.box_product_code.Name = "box_product_code";
            this.box_product_code.Size = new System.Drawing.Size(185, 22);
            this.box_product_code.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Denumire";
            // 
            // box_denumire
            // 
            this.box_denumire.Location = new System.Drawing.Point(91, 32);
            this.box_denumire.Name = "box_denumire";
            this.box_denumire.Size = new System.Drawing.Size(237, 22);
            this.box_denumire.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(188, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Net";
            // 
            // box_net
            // 
            this.box_net.Location = new System.Drawing.Point(219, 90);
            this.box_net.Name = "box_net";
            this.box_net.Size = new System.Drawing.Size(87, 22);
            this.box_net.TabIndex = 3;
            this.box_net.TextChanged += new System.EventHandler(this.box_net_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "Cat.Tva";
            // 
            // combo_tva
            // 
            this.combo_tva.BackColor = System.Drawing.Color.White;
            this.combo_tva.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_tva.ForeColor = System.Drawing.Color.Black;
            this.combo_tva.FormattingEnabled = true;
            this.combo_tva.Location = new System.Drawing.Point(92, 60);
            this.combo_tva.Name = "combo_tva";
            this.combo_tva.Size = new System.Drawing.Size(121, 23);
            this.combo_tva.TabIndex = 2;
            this.combo_tva.SelectedIndexChanged += new System.EventHandler(this.combo_tva_SelectedIndexChanged);
            // 
            // box_brut
            // 
            this.box_brut.Location = new System.Drawing.Point(92, 90);
            this.box_brut.Name = "box_brut";
            this.box_brut.Size = new System.Drawing.Size(87, 22);
            this.box_brut.TabIndex = 3;
            this.box_brut.TextChanged += new System.EventHandler(this.box_brut_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 97);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 15);
            this.label5.TabIndex = 8;
            this.label5.Text = "Brut";
            // 
            // combo_um
            // 
            this.combo_um.BackColor = System.Drawing.Color.White;
            this.combo_um.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_um.ForeColor = System.Drawing.Color.Black;
            this.combo_um.FormattingEnabled = true;
            this.combo_um.Location = new System.Drawing.Point(92, 118);
            this.combo_um.Name = "combo_um";
            this.combo_um.Size = new System.Drawing.Size(87, 23);
            this.combo_um.TabIndex = 4;
            this.combo_um.SelectedIndexChanged += new System.EventHandler(this.combo_um_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 126);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 15);
            this.label6.TabIndex = 10;
            this.label6.Text = "U.M.";
            // 
            // combo_cat
            // 
            this.combo_cat.BackColor = System.Drawing.Color.White;
            this.combo_cat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat.ForeColor = System.Drawing.Color.Black;
            this.combo_cat.FormattingEnabled = true;
            this.combo_cat.Location = new System.Drawing.Point(92, 174);
            this.combo_cat.Name = "combo_cat";
            this.combo_cat.Size = new System.Drawing.Size(237, 23);
            this.combo_cat.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 182);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 15);
            this.label7.TabIndex = 12;
            this.label7.Text = "Categoria";
            // 
            // btn_ok
            // 
            this.btn_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_ok.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ok.ForeColor = System.Drawing.Color.White;
            this.btn_ok.Location = new System.Drawing.Point(168, 297);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(137, 27);
            this.btn_ok.TabIndex = 9;
            this.btn_ok.Text = "Salveaza si inchide";
            this.btn_ok.UseVisualStyleBackColor = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // box_barcode
            // 
            this.box_barcode.Location = new System.Drawing.Point(90, 4);
            this.box_barcode.Name = "box_barcode";
            this.box_barcode.Size = new System.Drawing.Size(169, 22);
            this.box_barcode.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 15);
            this.label8.TabIndex = 15;
            this.label8.Text = "Cod bare";
            // 
            // btn_just_close
            // 
            this.btn_just_close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_just_close.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_just_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_just_close.ForeColor = System.Drawing.Color.White;
            this.btn_just_close.Location = new System.Drawing.Point(25, 297);
            this.btn_just_close.Name = "btn_just_close";
            this.btn_just_close.Size = new System.Drawing.Size(137, 27);
            this.btn_just_close.TabIndex = 19;
            this.btn_just_close.Text = "Inchide fara salvare";
            this.btn_just_close.UseVisualStyleBackColor = false;
            this.btn_just_close.Visible = false;
            this.btn_just_close.Click += new System.EventHandler(this.btn_just_close_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 211);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 15);
            this.label9.TabIndex = 20;
            this.label9.Text = "Tipul produs";
            // 
            // combo_extra
            // 
            this.combo_extra.BackColor = System.Drawing.Color.White;
            this.combo_extra.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_extra.ForeColor = System.Drawing.Color.Black;
            this.combo_extra.FormattingEnabled = true;
            this.combo_extra.Location = new System.Drawing.Point(92, 203);
            this.combo_extra.Name = "combo_extra";
            this.combo_extra.Size = new System.Drawing.Size(237, 23);
            this.combo_extra.TabIndex = 7;
            // 
            // box_descriere
            // 
            this.box_descriere.Location = new System.Drawing.Point(92, 232);
            this.box_descriere.Name = "box_descriere";
            this.box_descriere.Size = new System.Drawing.Size(236, 22);
            this.box_descriere.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(13, 237);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 15);
            this.label10.TabIndex = 24;
            this.label10.Text = "Descriere";
            // 
            // timer_load
            // 
            this.timer_load.Tick += new System.EventHandler(this.timer_load_Tick);
            // 
            // panel_Kg
            // 
            this.panel_Kg.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel_Kg.BackColor = System.Drawing.Color.White;
            this.panel_Kg.Controls.Add(this.label11);
            this.panel_Kg.Controls.Add(this.btnCauta);
            this.panel_Kg.Controls.Add(this.btnAlege);
            this.panel_Kg.Controls.Add(this.lblPlu);
            this.panel_Kg.ForeColor = System.Drawing.Color.Black;
            this.panel_Kg.Location = new System.Drawing.Point(184, 115);
            this.panel_Kg.Name = "panel_Kg";
            this.panel_Kg.Size = new System.Drawing.Size(150, 30);
            this.panel_Kg.TabIndex = 38;
            this.panel_Kg.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Roboto", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(4, 3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(22, 11);
            this.label11.TabIndex = 6;
            this.label11.Text = "PLU";
            // 
            // btnCauta
            // 
            this.btnCauta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCauta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCauta.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCauta.ForeColor = System.Drawing.Color.White;
            this.btnCauta.Location = new System.Drawing.Point(44, 3);
            this.btnCauta.Name = "btnCauta";
            this.btnCauta.Size = new System.Drawing.Size(50, 24);
            this.btnCauta.TabIndex = 5;
            this.btnCauta.Text = "Caută";
            this.btnCauta.UseVisualStyleBackColor = false;
            this.btnCauta.Click += new System.EventHandler(this.btnCauta_Click);
            // 
            // btnAlege
            // 
            this.btnAlege.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btnAlege.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlege.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAlege.ForeColor = System.Drawing.Color.White;
            this.btnAlege.Location = new System.Drawing.Point(96, 3);
            this.btnAlege.Name = "btnAlege";
            this.btnAlege.Size = new System.Drawing.Size(50, 24);
            this.btnAlege.TabIndex = 4;
            this.btnAlege.Text = "Alege";
            this.btnAlege.UseVisualStyleBackColor = false;
            this.btnAlege.Click += new System.EventHandler(this.btnAlege_Click);
            // 
            // lblPlu
            // 
            this.lblPlu.AutoSize = true;
            this.lblPlu.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlu.Location = new System.Drawing.Point(4, 12);
            this.lblPlu.Name = "lblPlu";
            this.lblPlu.Size = new System.Drawing.Size(31, 15);
            this.lblPlu.TabIndex = 3;
            this.lblPlu.Text = "0000";
            // 
            // btn_check_online
            // 
            this.btn_check_online.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_check_online.BackgroundImage = global::ObneTra.Properties.Resources.ico_cloud_32w;
            this.btn_check_online.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_check_online.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_check_online.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_check_online.ForeColor = System.Drawing.Color.White;
            this.btn_check_online.Location = new System.Drawing.Point(265, 3);
            this.btn_check_online.Name = "btn_check_online";
            this.btn_check_online.Size = new System.Drawing.Size(64, 27);
            this.btn_check_online.TabIndex = 22;
            this.btn_check_online.UseVisualStyleBackColor = false;
            this.btn_check_online.Click += new System.EventHandler(this.btn_check_online_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(13, 257);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(97, 15);
            this.label12.TabIndex = 39;
            this.label12.Text = "Stoc pe gestiunea";
            // 
            // lbl_gestnume
            // 
            this.lbl_gestnume.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_gestnume.Location = new System.Drawing.Point(13, 272);
            this.lbl_gestnume.Name = "lbl_gestnume";
            this.lbl_gestnume.Size = new System.Drawing.Size(97, 15);
            this.lbl_gestnume.TabIndex = 40;
            this.lbl_gestnume.Text = "--";
            // 
            // box_stoc
            // 
            this.box_stoc.Location = new System.Drawing.Point(123, 260);
            this.box_stoc.Name = "box_stoc";
            this.box_stoc.Size = new System.Drawing.Size(87, 22);
            this.box_stoc.TabIndex = 41;
            // 
            // NewProduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(340, 341);
            this.ControlBox = false;
            this.Controls.Add(this.box_stoc);
            this.Controls.Add(this.lbl_gestnume);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.panel_Kg);
            this.Controls.Add(this.box_descriere);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btn_check_online);
            this.Controls.Add(this.combo_extra);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.btn_just_close);
            this.Controls.Add(this.box_barcode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.combo_cat);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.combo_um);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.box_brut);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.combo_tva);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.box_net);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.box_denumire);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.box_product_code);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewProduct";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Detalii produs nou";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewProduct_FormClosing);
            this.Load += new System.EventHandler(this.NewProduct_Load);
            this.panel_Kg.ResumeLayout(false);
            this.panel_Kg.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox box_product_code;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox box_denumire;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox box_net;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox combo_tva;
        private System.Windows.Forms.TextBox box_brut;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox combo_um;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox combo_cat;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.TextBox box_barcode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btn_just_close;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox combo_extra;
        private System.Windows.Forms.Button btn_check_online;
        private System.Windows.Forms.TextBox box_descriere;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Timer timer_load;
        private System.Windows.Forms.Panel panel_Kg;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnCauta;
        private System.Windows.Forms.Button btnAlege;
        private System.Windows.Forms.Label lblPlu;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lbl_gestnume;
        private System.Windows.Forms.TextBox box_stoc;
    }
}
