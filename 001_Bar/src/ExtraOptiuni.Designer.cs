namespace Bar
{
    partial class ExtraOptiuni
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
            System.ComponentModel.ComponentResourceManager resources = new global::Bar.Properties.FormResources(typeof(ExtraOptiuni));
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_nume = new System.Windows.Forms.Label();
            this.btn_xp1t = new System.Windows.Forms.Button();
            this.btn_xm1t = new System.Windows.Forms.Button();
            this.panel_poza = new System.Windows.Forms.Panel();
            this.btn_close = new System.Windows.Forms.Button();
            this.lbl_xc1t = new System.Windows.Forms.Label();
            this.lbl_xn1t = new System.Windows.Forms.Label();
            this.lbl_xp1t = new System.Windows.Forms.Label();
            this.lbl_code1t = new System.Windows.Forms.Label();
            this.lbl_tl = new System.Windows.Forms.Label();
            this.panel_ingrediente = new System.Windows.Forms.Panel();
            this.panel1t = new System.Windows.Forms.Panel();
            this.check_1t = new System.Windows.Forms.CheckBox();
            this.panel_extraoptiuni = new System.Windows.Forms.Panel();
            this.button_adauga = new System.Windows.Forms.Button();
            this.lbl_var1 = new System.Windows.Forms.Label();
            this.panel_varianta1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.panel_varianta2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.lbl_var2 = new System.Windows.Forms.Label();
            this.panel_varianta3 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.lbl_var3 = new System.Windows.Forms.Label();
            this.panel_ingrediente.SuspendLayout();
            this.panel_extraoptiuni.SuspendLayout();
            this.panel_varianta1.SuspendLayout();
            this.panel_varianta2.SuspendLayout();
            this.panel_varianta3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Roboto", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.label2.Location = new System.Drawing.Point(232, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Ingrediente";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Roboto", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.label3.Location = new System.Drawing.Point(565, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "Ingrediente extra";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Roboto", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.label4.Location = new System.Drawing.Point(21, 521);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 20);
            this.label4.TabIndex = 4;
            this.label4.Text = "Total";
            // 
            // lbl_nume
            // 
            this.lbl_nume.Font = new System.Drawing.Font("Roboto", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nume.ForeColor = System.Drawing.Color.Black;
            this.lbl_nume.Location = new System.Drawing.Point(9, 7);
            this.lbl_nume.Name = "lbl_nume";
            this.lbl_nume.Size = new System.Drawing.Size(545, 25);
            this.lbl_nume.TabIndex = 5;
            this.lbl_nume.Text = "Pizza pepperoni";
            // 
            // btn_xp1t
            // 
            this.btn_xp1t.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_xp1t.BackgroundImage")));
            this.btn_xp1t.FlatAppearance.BorderSize = 0;
            this.btn_xp1t.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_xp1t.Location = new System.Drawing.Point(55, 16);
            this.btn_xp1t.Name = "btn_xp1t";
            this.btn_xp1t.Size = new System.Drawing.Size(18, 29);
            this.btn_xp1t.TabIndex = 18;
            this.btn_xp1t.UseVisualStyleBackColor = true;
            this.btn_xp1t.Visible = false;
            // 
            // btn_xm1t
            // 
            this.btn_xm1t.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_xm1t.BackgroundImage")));
            this.btn_xm1t.FlatAppearance.BorderSize = 0;
            this.btn_xm1t.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_xm1t.Location = new System.Drawing.Point(8, 16);
            this.btn_xm1t.Name = "btn_xm1t";
            this.btn_xm1t.Size = new System.Drawing.Size(18, 29);
            this.btn_xm1t.TabIndex = 17;
            this.btn_xm1t.UseVisualStyleBackColor = true;
            this.btn_xm1t.Visible = false;
            // 
            // panel_poza
            // 
            this.panel_poza.BackgroundImage = global::Bar.Properties.Resources.noimg250;
            this.panel_poza.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel_poza.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_poza.Location = new System.Drawing.Point(14, 72);
            this.panel_poza.Name = "panel_poza";
            this.panel_poza.Size = new System.Drawing.Size(216, 221);
            this.panel_poza.TabIndex = 6;
            // 
            // btn_close
            // 
            this.btn_close.BackgroundImage = global::Bar.Properties.Resources.bg_x;
            this.btn_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_close.FlatAppearance.BorderSize = 0;
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.Location = new System.Drawing.Point(843, 7);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(27, 29);
            this.btn_close.TabIndex = 0;
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // lbl_xc1t
            // 
            this.lbl_xc1t.AutoSize = true;
            this.lbl_xc1t.Font = new System.Drawing.Font("Roboto", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_xc1t.ForeColor = System.Drawing.Color.Black;
            this.lbl_xc1t.Location = new System.Drawing.Point(29, 18);
            this.lbl_xc1t.Name = "lbl_xc1t";
            this.lbl_xc1t.Size = new System.Drawing.Size(23, 25);
            this.lbl_xc1t.TabIndex = 19;
            this.lbl_xc1t.Text = "0";
            this.lbl_xc1t.Visible = false;
            // 
            // lbl_xn1t
            // 
            this.lbl_xn1t.AutoSize = true;
            this.lbl_xn1t.Font = new System.Drawing.Font("Roboto", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_xn1t.ForeColor = System.Drawing.Color.Black;
            this.lbl_xn1t.Location = new System.Drawing.Point(77, 18);
            this.lbl_xn1t.Name = "lbl_xn1t";
            this.lbl_xn1t.Size = new System.Drawing.Size(137, 25);
            this.lbl_xn1t.TabIndex = 20;
            this.lbl_xn1t.Text = "Extra cascaval";
            this.lbl_xn1t.Visible = false;
            // 
            // lbl_xp1t
            // 
            this.lbl_xp1t.AutoSize = true;
            this.lbl_xp1t.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_xp1t.ForeColor = System.Drawing.Color.DimGray;
            this.lbl_xp1t.Location = new System.Drawing.Point(241, 21);
            this.lbl_xp1t.Name = "lbl_xp1t";
            this.lbl_xp1t.Size = new System.Drawing.Size(45, 18);
            this.lbl_xp1t.TabIndex = 21;
            this.lbl_xp1t.Text = "(1 leu)";
            this.lbl_xp1t.Visible = false;
            // 
            // lbl_code1t
            // 
            this.lbl_code1t.AutoSize = true;
            this.lbl_code1t.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_code1t.ForeColor = System.Drawing.Color.Black;
            this.lbl_code1t.Location = new System.Drawing.Point(79, 3);
            this.lbl_code1t.Name = "lbl_code1t";
            this.lbl_code1t.Size = new System.Drawing.Size(35, 15);
            this.lbl_code1t.TabIndex = 42;
            this.lbl_code1t.Text = "CODE";
            this.lbl_code1t.Visible = false;
            // 
            // lbl_tl
            // 
            this.lbl_tl.AutoSize = true;
            this.lbl_tl.Font = new System.Drawing.Font("Roboto", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tl.ForeColor = System.Drawing.Color.Black;
            this.lbl_tl.Location = new System.Drawing.Point(68, 518);
            this.lbl_tl.Name = "lbl_tl";
            this.lbl_tl.Size = new System.Drawing.Size(23, 25);
            this.lbl_tl.TabIndex = 47;
            this.lbl_tl.Text = "0";
            // 
            // panel_ingrediente
            // 
            this.panel_ingrediente.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel_ingrediente.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_ingrediente.Controls.Add(this.panel1t);
            this.panel_ingrediente.Controls.Add(this.check_1t);
            this.panel_ingrediente.Location = new System.Drawing.Point(236, 71);
            this.panel_ingrediente.Name = "panel_ingrediente";
            this.panel_ingrediente.Size = new System.Drawing.Size(319, 221);
            this.panel_ingrediente.TabIndex = 48;
            // 
            // panel1t
            // 
            this.panel1t.BackColor = System.Drawing.Color.Black;
            this.panel1t.Location = new System.Drawing.Point(7, 38);
            this.panel1t.Name = "panel1t";
            this.panel1t.Size = new System.Drawing.Size(238, 1);
            this.panel1t.TabIndex = 10;
            this.panel1t.Visible = false;
            // 
            // check_1t
            // 
            this.check_1t.AutoSize = true;
            this.check_1t.Checked = true;
            this.check_1t.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_1t.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.check_1t.ForeColor = System.Drawing.Color.Black;
            this.check_1t.Location = new System.Drawing.Point(7, 7);
            this.check_1t.Name = "check_1t";
            this.check_1t.Size = new System.Drawing.Size(95, 25);
            this.check_1t.TabIndex = 9;
            this.check_1t.Text = "Cu ceapa";
            this.check_1t.UseVisualStyleBackColor = true;
            this.check_1t.Visible = false;
            // 
            // panel_extraoptiuni
            // 
            this.panel_extraoptiuni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel_extraoptiuni.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_extraoptiuni.Controls.Add(this.lbl_xn1t);
            this.panel_extraoptiuni.Controls.Add(this.btn_xm1t);
            this.panel_extraoptiuni.Controls.Add(this.btn_xp1t);
            this.panel_extraoptiuni.Controls.Add(this.lbl_xc1t);
            this.panel_extraoptiuni.Controls.Add(this.lbl_xp1t);
            this.panel_extraoptiuni.Controls.Add(this.lbl_code1t);
            this.panel_extraoptiuni.Location = new System.Drawing.Point(560, 72);
            this.panel_extraoptiuni.Name = "panel_extraoptiuni";
            this.panel_extraoptiuni.Size = new System.Drawing.Size(319, 220);
            this.panel_extraoptiuni.TabIndex = 49;
            // 
            // button_adauga
            // 
            this.button_adauga.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.button_adauga.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.button_adauga.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_adauga.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_adauga.ForeColor = System.Drawing.Color.White;
            this.button_adauga.Location = new System.Drawing.Point(628, 515);
            this.button_adauga.Name = "button_adauga";
            this.button_adauga.Size = new System.Drawing.Size(250, 45);
            this.button_adauga.TabIndex = 50;
            this.button_adauga.Text = "Adaugă pe comandă";
            this.button_adauga.UseVisualStyleBackColor = false;
            this.button_adauga.Click += new System.EventHandler(this.button_adauga_Click);
            // 
            // lbl_var1
            // 
            this.lbl_var1.AutoSize = true;
            this.lbl_var1.Font = new System.Drawing.Font("Roboto", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_var1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbl_var1.Location = new System.Drawing.Point(11, 302);
            this.lbl_var1.Name = "lbl_var1";
            this.lbl_var1.Size = new System.Drawing.Size(78, 20);
            this.lbl_var1.TabIndex = 51;
            this.lbl_var1.Text = "Varianta 1";
            // 
            // panel_varianta1
            // 
            this.panel_varianta1.BackColor = System.Drawing.Color.White;
            this.panel_varianta1.Controls.Add(this.panel2);
            this.panel_varianta1.Controls.Add(this.checkBox1);
            this.panel_varianta1.Location = new System.Drawing.Point(13, 325);
            this.panel_varianta1.Name = "panel_varianta1";
            this.panel_varianta1.Size = new System.Drawing.Size(283, 180);
            this.panel_varianta1.TabIndex = 52;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Location = new System.Drawing.Point(7, 29);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(266, 10);
            this.panel2.TabIndex = 10;
            this.panel2.Visible = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.ForeColor = System.Drawing.Color.Black;
            this.checkBox1.Location = new System.Drawing.Point(7, 7);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(95, 25);
            this.checkBox1.TabIndex = 9;
            this.checkBox1.Text = "Cu ceapa";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // panel_varianta2
            // 
            this.panel_varianta2.BackColor = System.Drawing.Color.White;
            this.panel_varianta2.Controls.Add(this.panel3);
            this.panel_varianta2.Controls.Add(this.checkBox2);
            this.panel_varianta2.Location = new System.Drawing.Point(305, 325);
            this.panel_varianta2.Name = "panel_varianta2";
            this.panel_varianta2.Size = new System.Drawing.Size(283, 180);
            this.panel_varianta2.TabIndex = 54;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Black;
            this.panel3.Location = new System.Drawing.Point(7, 29);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(266, 10);
            this.panel3.TabIndex = 10;
            this.panel3.Visible = false;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox2.ForeColor = System.Drawing.Color.Black;
            this.checkBox2.Location = new System.Drawing.Point(7, 7);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(95, 25);
            this.checkBox2.TabIndex = 9;
            this.checkBox2.Text = "Cu ceapa";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Visible = false;
            // 
            // lbl_var2
            // 
            this.lbl_var2.AutoSize = true;
            this.lbl_var2.Font = new System.Drawing.Font("Roboto", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_var2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbl_var2.Location = new System.Drawing.Point(303, 302);
            this.lbl_var2.Name = "lbl_var2";
            this.lbl_var2.Size = new System.Drawing.Size(78, 20);
            this.lbl_var2.TabIndex = 53;
            this.lbl_var2.Text = "Varianta 2";
            // 
            // panel_varianta3
            // 
            this.panel_varianta3.BackColor = System.Drawing.Color.White;
            this.panel_varianta3.Controls.Add(this.panel5);
            this.panel_varianta3.Controls.Add(this.checkBox3);
            this.panel_varianta3.Location = new System.Drawing.Point(595, 325);
            this.panel_varianta3.Name = "panel_varianta3";
            this.panel_varianta3.Size = new System.Drawing.Size(283, 180);
            this.panel_varianta3.TabIndex = 56;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Black;
            this.panel5.Location = new System.Drawing.Point(7, 29);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(266, 10);
            this.panel5.TabIndex = 10;
            this.panel5.Visible = false;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox3.ForeColor = System.Drawing.Color.Black;
            this.checkBox3.Location = new System.Drawing.Point(7, 7);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(95, 25);
            this.checkBox3.TabIndex = 9;
            this.checkBox3.Text = "Cu ceapa";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.Visible = false;
            // 
            // lbl_var3
            // 
            this.lbl_var3.AutoSize = true;
            this.lbl_var3.Font = new System.Drawing.Font("Roboto", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_var3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbl_var3.Location = new System.Drawing.Point(597, 302);
            this.lbl_var3.Name = "lbl_var3";
            this.lbl_var3.Size = new System.Drawing.Size(78, 20);
            this.lbl_var3.TabIndex = 55;
            this.lbl_var3.Text = "Varianta 3";
            // 
            // ExtraOptiuni
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(885, 566);
            this.Controls.Add(this.panel_varianta3);
            this.Controls.Add(this.lbl_var3);
            this.Controls.Add(this.panel_varianta2);
            this.Controls.Add(this.lbl_var2);
            this.Controls.Add(this.panel_varianta1);
            this.Controls.Add(this.lbl_var1);
            this.Controls.Add(this.button_adauga);
            this.Controls.Add(this.panel_extraoptiuni);
            this.Controls.Add(this.panel_ingrediente);
            this.Controls.Add(this.lbl_tl);
            this.Controls.Add(this.panel_poza);
            this.Controls.Add(this.lbl_nume);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ExtraOptiuni";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ExtraOptiuni";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExtraOptiuni_FormClosing);
            this.Load += new System.EventHandler(this.ExtraOptiuni_Load);
            this.panel_ingrediente.ResumeLayout(false);
            this.panel_ingrediente.PerformLayout();
            this.panel_extraoptiuni.ResumeLayout(false);
            this.panel_extraoptiuni.PerformLayout();
            this.panel_varianta1.ResumeLayout(false);
            this.panel_varianta1.PerformLayout();
            this.panel_varianta2.ResumeLayout(false);
            this.panel_varianta2.PerformLayout();
            this.panel_varianta3.ResumeLayout(false);
            this.panel_varianta3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_nume;
        private System.Windows.Forms.Panel panel_poza;
        private System.Windows.Forms.Button btn_xm1t;
        private System.Windows.Forms.Button btn_xp1t;
        private System.Windows.Forms.Label lbl_xc1t;
        private System.Windows.Forms.Label lbl_xn1t;
        private System.Windows.Forms.Label lbl_xp1t;
        private System.Windows.Forms.Label lbl_code1t;
        private System.Windows.Forms.Label lbl_tl;
        private System.Windows.Forms.Panel panel_ingrediente;
        private System.Windows.Forms.Panel panel1t;
        private System.Windows.Forms.CheckBox check_1t;
        private System.Windows.Forms.Panel panel_extraoptiuni;
        private System.Windows.Forms.Button button_adauga;
        private System.Windows.Forms.Label lbl_var1;
        private System.Windows.Forms.Panel panel_varianta1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Panel panel_varianta2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label lbl_var2;
        private System.Windows.Forms.Panel panel_varianta3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Label lbl_var3;
    }
}
