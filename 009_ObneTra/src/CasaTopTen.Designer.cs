namespace ObneTra
{
    partial class CasaTopTen
    {
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox box_prod1;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btn_caut1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox box_prod2;
        private System.Windows.Forms.Button btn_caut2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox box_prod3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox box_prod4;
        private System.Windows.Forms.Button btn_caut3;
        private System.Windows.Forms.Button btn_caut4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox box_prod5;
        private System.Windows.Forms.Button btn_caut5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox box_prod6;
        private System.Windows.Forms.TextBox box_prod8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox box_prod7;
        private System.Windows.Forms.TextBox box_prod9;
        private System.Windows.Forms.TextBox box_prod10;
        private System.Windows.Forms.Button btn_caut6;
        private System.Windows.Forms.Button btn_caut8;
        private System.Windows.Forms.Button btn_caut7;
        private System.Windows.Forms.Button btn_caut9;
        private System.Windows.Forms.Button btn_caut10;
        private System.Windows.Forms.Button btn_caut12;
        private System.Windows.Forms.Button btn_caut11;
        private System.Windows.Forms.TextBox box_prod12;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox box_prod11;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox combo_cat1;
        private System.Windows.Forms.ComboBox combo_cat2;
        private System.Windows.Forms.ComboBox combo_cat3;
        private System.Windows.Forms.ComboBox combo_cat4;
        private System.Windows.Forms.ComboBox combo_cat5;
        private System.Windows.Forms.ComboBox combo_cat6;
        private System.Windows.Forms.ComboBox combo_cat7;
        private System.Windows.Forms.ComboBox combo_cat8;
        private System.Windows.Forms.ComboBox combo_cat9;
        private System.Windows.Forms.ComboBox combo_cat10;
        private System.Windows.Forms.ComboBox combo_cat11;
        private System.Windows.Forms.ComboBox combo_cat12;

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
            System.ComponentModel.ComponentResourceManager resources = new global::ObneTra.Properties.FormResources(typeof(CasaTopTen));
            this.label1 = new System.Windows.Forms.Label();
            this.box_prod1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.box_prod2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.box_prod3 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.box_prod4 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.box_prod5 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.box_prod6 = new System.Windows.Forms.TextBox();
            this.box_prod8 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.box_prod7 = new System.Windows.Forms.TextBox();
            this.box_prod9 = new System.Windows.Forms.TextBox();
            this.box_prod10 = new System.Windows.Forms.TextBox();
            this.btn_caut10 = new System.Windows.Forms.Button();
            this.btn_caut5 = new System.Windows.Forms.Button();
            this.btn_caut9 = new System.Windows.Forms.Button();
            this.btn_caut4 = new System.Windows.Forms.Button();
            this.btn_caut7 = new System.Windows.Forms.Button();
            this.btn_caut2 = new System.Windows.Forms.Button();
            this.btn_caut8 = new System.Windows.Forms.Button();
            this.btn_caut3 = new System.Windows.Forms.Button();
            this.btn_caut6 = new System.Windows.Forms.Button();
            this.btn_caut1 = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_caut12 = new System.Windows.Forms.Button();
            this.btn_caut11 = new System.Windows.Forms.Button();
            this.box_prod12 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.box_prod11 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.combo_cat1 = new System.Windows.Forms.ComboBox();
            this.combo_cat2 = new System.Windows.Forms.ComboBox();
            this.combo_cat3 = new System.Windows.Forms.ComboBox();
            this.combo_cat4 = new System.Windows.Forms.ComboBox();
            this.combo_cat5 = new System.Windows.Forms.ComboBox();
            this.combo_cat6 = new System.Windows.Forms.ComboBox();
            this.combo_cat7 = new System.Windows.Forms.ComboBox();
            this.combo_cat8 = new System.Windows.Forms.ComboBox();
            this.combo_cat9 = new System.Windows.Forms.ComboBox();
            this.combo_cat10 = new System.Windows.Forms.ComboBox();
            this.combo_cat11 = new System.Windows.Forms.ComboBox();
            this.combo_cat12 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(9, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tasta rapida 1";
            // 
            // box_prod1
            // 
            this.box_prod1.Location = new System.Drawing.Point(90, 30);
            this.box_prod1.Name = "box_prod1";
            this.box_prod1.Size = new System.Drawing.Size(147, 20);
            this.box_prod1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(5, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 56;
            this.label2.Text = "Produse taste rapide ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(9, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Tasta rapida 2";
            // 
            // box_prod2
            // 
            this.box_prod2.Location = new System.Drawing.Point(90, 54);
            this.box_prod2.Name = "box_prod2";
            this.box_prod2.Size = new System.Drawing.Size(147, 20);
            this.box_prod2.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(9, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Tasta rapida 3";
            // 
            // box_prod3
            // 
            this.box_prod3.Location = new System.Drawing.Point(90, 80);
            this.box_prod3.Name = "box_prod3";
            this.box_prod3.Size = new System.Drawing.Size(147, 20);
            this.box_prod3.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(9, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Tasta rapida 4";
            // 
            // box_prod4
            // 
            this.box_prod4.Location = new System.Drawing.Point(90, 106);
            this.box_prod4.Name = "box_prod4";
            this.box_prod4.Size = new System.Drawing.Size(147, 20);
            this.box_prod4.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(9, 135);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Tasta rapida 5";
            // 
            // box_prod5
            // 
            this.box_prod5.Location = new System.Drawing.Point(90, 132);
            this.box_prod5.Name = "box_prod5";
            this.box_prod5.Size = new System.Drawing.Size(147, 20);
            this.box_prod5.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(9, 161);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Tasta rapida 6";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(9, 212);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(75, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Tasta rapida 8";
            // 
            // box_prod6
            // 
            this.box_prod6.Location = new System.Drawing.Point(90, 158);
            this.box_prod6.Name = "box_prod6";
            this.box_prod6.Size = new System.Drawing.Size(147, 20);
            this.box_prod6.TabIndex = 1;
            // 
            // box_prod8
            // 
            this.box_prod8.Location = new System.Drawing.Point(90, 213);
            this.box_prod8.Name = "box_prod8";
            this.box_prod8.Size = new System.Drawing.Size(147, 20);
            this.box_prod8.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(9, 187);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(75, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Tasta rapida 7";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(9, 238);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(75, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Tasta rapida 9";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(9, 263);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(81, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Tasta rapida 10";
            // 
            // box_prod7
            // 
            this.box_prod7.Location = new System.Drawing.Point(90, 185);
            this.box_prod7.Name = "box_prod7";
            this.box_prod7.Size = new System.Drawing.Size(147, 20);
            this.box_prod7.TabIndex = 1;
            // 
            // box_prod9
            // 
            this.box_prod9.Location = new System.Drawing.Point(90, 239);
            this.box_prod9.Name = "box_prod9";
            this.box_prod9.Size = new System.Drawing.Size(147, 20);
            this.box_prod9.TabIndex = 1;
            // 
            // box_prod10
            // 
            this.box_prod10.Location = new System.Drawing.Point(90, 264);
            this.box_prod10.Name = "box_prod10";
            this.box_prod10.Size = new System.Drawing.Size(147, 20);
            this.box_prod10.TabIndex = 1;
            // 
            // btn_caut10
            // 
            this.btn_caut10.BackColor = System.Drawing.Color.DimGray;
            this.btn_caut10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_caut10.BackgroundImage")));
            this.btn_caut10.ForeColor = System.Drawing.Color.Black;
            this.btn_caut10.Location = new System.Drawing.Point(243, 262);
            this.btn_caut10.Name = "btn_caut10";
            this.btn_caut10.Size = new System.Drawing.Size(25, 23);
            this.btn_caut10.TabIndex = 55;
            this.btn_caut10.Text = "...";
            this.btn_caut10.UseVisualStyleBackColor = true;
            this.btn_caut10.Click += new System.EventHandler(this.btn_caut10_Click);
            // 
            // btn_caut5
            // 
            this.btn_caut5.BackColor = System.Drawing.Color.DimGray;
            this.btn_caut5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_caut5.BackgroundImage")));
            this.btn_caut5.ForeColor = System.Drawing.Color.Black;
            this.btn_caut5.Location = new System.Drawing.Point(243, 131);
            this.btn_caut5.Name = "btn_caut5";
            this.btn_caut5.Size = new System.Drawing.Size(25, 23);
            this.btn_caut5.TabIndex = 55;
            this.btn_caut5.Text = "...";
            this.btn_caut5.UseVisualStyleBackColor = true;
            this.btn_caut5.Click += new System.EventHandler(this.btn_caut5_Click);
            // 
            // btn_caut9
            // 
            this.btn_caut9.BackColor = System.Drawing.Color.DimGray;
            this.btn_caut9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_caut9.BackgroundImage")));
            this.btn_caut9.ForeColor = System.Drawing.Color.Black;
            this.btn_caut9.Location = new System.Drawing.Point(243, 237);
            this.btn_caut9.Name = "btn_caut9";
            this.btn_caut9.Size = new System.Drawing.Size(25, 23);
            this.btn_caut9.TabIndex = 55;
            this.btn_caut9.Text = "...";
            this.btn_caut9.UseVisualStyleBackColor = true;
            this.btn_caut9.Click += new System.EventHandler(this.btn_caut9_Click);
            // 
            // btn_caut4
            // 
            this.btn_caut4.BackColor = System.Drawing.Color.DimGray;
            this.btn_caut4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_caut4.BackgroundImage")));
            this.btn_caut4.ForeColor = System.Drawing.Color.Black;
            this.btn_caut4.Location = new System.Drawing.Point(243, 105);
            this.btn_caut4.Name = "btn_caut4";
            this.btn_caut4.Size = new System.Drawing.Size(25, 23);
            this.btn_caut4.TabIndex = 55;
            this.btn_caut4.Text = "...";
            this.btn_caut4.UseVisualStyleBackColor = true;
            this.btn_caut4.Click += new System.EventHandler(this.btn_caut4_Click);
            // 
            // btn_caut7
            // 
            this.btn_caut7.BackColor = System.Drawing.Color.DimGray;
            this.btn_caut7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_caut7.BackgroundImage")));
            this.btn_caut7.ForeColor = System.Drawing.Color.Black;
            this.btn_caut7.Location = new System.Drawing.Point(243, 184);
            this.btn_caut7.Name = "btn_caut7";
            this.btn_caut7.Size = new System.Drawing.Size(25, 23);
            this.btn_caut7.TabIndex = 55;
            this.btn_caut7.Text = "...";
            this.btn_caut7.UseVisualStyleBackColor = true;
            this.btn_caut7.Click += new System.EventHandler(this.btn_caut7_Click);
            // 
            // btn_caut2
            // 
            this.btn_caut2.BackColor = System.Drawing.Color.DimGray;
            this.btn_caut2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_caut2.BackgroundImage")));
            this.btn_caut2.ForeColor = System.Drawing.Color.Black;
            this.btn_caut2.Location = new System.Drawing.Point(243, 53);
            this.btn_caut2.Name = "btn_caut2";
            this.btn_caut2.Size = new System.Drawing.Size(25, 23);
            this.btn_caut2.TabIndex = 55;
            this.btn_caut2.Text = "...";
            this.btn_caut2.UseVisualStyleBackColor = true;
            this.btn_caut2.Click += new System.EventHandler(this.btn_caut2_Click);
            // 
            // btn_caut8
            // 
            this.btn_caut8.BackColor = System.Drawing.Color.DimGray;
            this.btn_caut8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_caut8.BackgroundImage")));
            this.btn_caut8.ForeColor = System.Drawing.Color.Black;
            this.btn_caut8.Location = new System.Drawing.Point(243, 211);
            this.btn_caut8.Name = "btn_caut8";
            this.btn_caut8.Size = new System.Drawing.Size(25, 23);
            this.btn_caut8.TabIndex = 55;
            this.btn_caut8.Text = "...";
            this.btn_caut8.UseVisualStyleBackColor = true;
            this.btn_caut8.Click += new System.EventHandler(this.btn_caut8_Click);
            // 
            // btn_caut3
            // 
            this.btn_caut3.BackColor = System.Drawing.Color.DimGray;
            this.btn_caut3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_caut3.BackgroundImage")));
            this.btn_caut3.ForeColor = System.Drawing.Color.Black;
            this.btn_caut3.Location = new System.Drawing.Point(243, 79);
            this.btn_caut3.Name = "btn_caut3";
            this.btn_caut3.Size = new System.Drawing.Size(25, 23);
            this.btn_caut3.TabIndex = 55;
            this.btn_caut3.Text = "...";
            this.btn_caut3.UseVisualStyleBackColor = true;
            this.btn_caut3.Click += new System.EventHandler(this.btn_caut3_Click);
            // 
            // btn_caut6
            // 
            this.btn_caut6.BackColor = System.Drawing.Color.DimGray;
            this.btn_caut6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_caut6.BackgroundImage")));
            this.btn_caut6.ForeColor = System.Drawing.Color.Black;
            this.btn_caut6.Location = new System.Drawing.Point(243, 157);
            this.btn_caut6.Name = "btn_caut6";
            this.btn_caut6.Size = new System.Drawing.Size(25, 23);
            this.btn_caut6.TabIndex = 55;
            this.btn_caut6.Text = "...";
            this.btn_caut6.UseVisualStyleBackColor = true;
            this.btn_caut6.Click += new System.EventHandler(this.btn_caut6_Click);
            // 
            // btn_caut1
            // 
            this.btn_caut1.BackColor = System.Drawing.Color.DimGray;
            this.btn_caut1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_caut1.BackgroundImage")));
            this.btn_caut1.ForeColor = System.Drawing.Color.Black;
            this.btn_caut1.Location = new System.Drawing.Point(243, 28);
            this.btn_caut1.Name = "btn_caut1";
            this.btn_caut1.Size = new System.Drawing.Size(25, 23);
            this.btn_caut1.TabIndex = 55;
            this.btn_caut1.Text = "...";
            this.btn_caut1.UseVisualStyleBackColor = true;
            this.btn_caut1.Click += new System.EventHandler(this.btn_caut1_Click);
            // 
            // btn_save
            // 
            this.btn_save.BackColor = System.Drawing.Color.DimGray;
            this.btn_save.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_save.BackgroundImage")));
            this.btn_save.ForeColor = System.Drawing.Color.Black;
            this.btn_save.Location = new System.Drawing.Point(462, 351);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(72, 23);
            this.btn_save.TabIndex = 55;
            this.btn_save.Text = "OK";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_caut12
            // 
            this.btn_caut12.BackColor = System.Drawing.Color.DimGray;
            this.btn_caut12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_caut12.BackgroundImage")));
            this.btn_caut12.ForeColor = System.Drawing.Color.Black;
            this.btn_caut12.Location = new System.Drawing.Point(243, 313);
            this.btn_caut12.Name = "btn_caut12";
            this.btn_caut12.Size = new System.Drawing.Size(25, 23);
            this.btn_caut12.TabIndex = 85;
            this.btn_caut12.Text = "...";
            this.btn_caut12.UseVisualStyleBackColor = true;
            this.btn_caut12.Click += new System.EventHandler(this.btn_caut12_Click);
            // 
            // btn_caut11
            // 
            this.btn_caut11.BackColor = System.Drawing.Color.DimGray;
            this.btn_caut11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_caut11.BackgroundImage")));
            this.btn_caut11.ForeColor = System.Drawing.Color.Black;
            this.btn_caut11.Location = new System.Drawing.Point(243, 288);
            this.btn_caut11.Name = "btn_caut11";
            this.btn_caut11.Size = new System.Drawing.Size(25, 23);
            this.btn_caut11.TabIndex = 83;
            this.btn_caut11.Text = "...";
            this.btn_caut11.UseVisualStyleBackColor = true;
            this.btn_caut11.Click += new System.EventHandler(this.btn_caut11_Click);
            // 
            // box_prod12
            // 
            this.box_prod12.Location = new System.Drawing.Point(90, 314);
            this.box_prod12.Name = "box_prod12";
            this.box_prod12.Size = new System.Drawing.Size(147, 20);
            this.box_prod12.TabIndex = 67;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(276, 224);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(81, 13);
            this.label12.TabIndex = 62;
            this.label12.Text = "Tasta rapida 20";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(275, 89);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(81, 13);
            this.label13.TabIndex = 58;
            this.label13.Text = "Tasta rapida 15";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(275, 200);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(81, 13);
            this.label14.TabIndex = 57;
            this.label14.Text = "Tasta rapida 19";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(275, 64);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(81, 13);
            this.label15.TabIndex = 60;
            this.label15.Text = "Tasta rapida 14";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(275, 144);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(81, 13);
            this.label16.TabIndex = 61;
            this.label16.Text = "Tasta rapida 17";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(9, 317);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(81, 13);
            this.label17.TabIndex = 59;
            this.label17.Text = "Tasta rapida 12";
            // 
            // box_prod11
            // 
            this.box_prod11.Location = new System.Drawing.Point(90, 289);
            this.box_prod11.Name = "box_prod11";
            this.box_prod11.Size = new System.Drawing.Size(147, 20);
            this.box_prod11.TabIndex = 69;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(275, 172);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(81, 13);
            this.label18.TabIndex = 66;
            this.label18.Text = "Tasta rapida 18";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(275, 38);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(81, 13);
            this.label19.TabIndex = 65;
            this.label19.Text = "Tasta rapida 13";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(275, 117);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(81, 13);
            this.label20.TabIndex = 64;
            this.label20.Text = "Tasta rapida 16";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.White;
            this.label21.Location = new System.Drawing.Point(9, 291);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(81, 13);
            this.label21.TabIndex = 63;
            this.label21.Text = "Tasta rapida 11";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.ForeColor = System.Drawing.Color.White;
            this.label25.Location = new System.Drawing.Point(275, 332);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(81, 13);
            this.label25.TabIndex = 90;
            this.label25.Text = "Tasta rapida 24";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.Color.White;
            this.label27.Location = new System.Drawing.Point(275, 278);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(81, 13);
            this.label27.TabIndex = 89;
            this.label27.Text = "Tasta rapida 22";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.Color.White;
            this.label29.Location = new System.Drawing.Point(275, 303);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(81, 13);
            this.label29.TabIndex = 95;
            this.label29.Text = "Tasta rapida 23";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.Color.White;
            this.label31.Location = new System.Drawing.Point(275, 252);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(81, 13);
            this.label31.TabIndex = 93;
            this.label31.Text = "Tasta rapida 21";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Red;
            this.label22.Location = new System.Drawing.Point(12, 356);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(258, 13);
            this.label22.TabIndex = 116;
            this.label22.Text = "Produsele 11-24 sunt disponibile de pe tastatura POS";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.Color.White;
            this.label23.Location = new System.Drawing.Point(275, 9);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(109, 13);
            this.label23.TabIndex = 117;
            this.label23.Text = "Categorii taste rapide ";
            // 
            // combo_cat1
            // 
            this.combo_cat1.BackColor = System.Drawing.Color.White;
            this.combo_cat1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat1.ForeColor = System.Drawing.Color.Black;
            this.combo_cat1.FormattingEnabled = true;
            this.combo_cat1.Location = new System.Drawing.Point(362, 30);
            this.combo_cat1.Name = "combo_cat1";
            this.combo_cat1.Size = new System.Drawing.Size(175, 21);
            this.combo_cat1.TabIndex = 146;
            // 
            // combo_cat2
            // 
            this.combo_cat2.BackColor = System.Drawing.Color.White;
            this.combo_cat2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat2.ForeColor = System.Drawing.Color.Black;
            this.combo_cat2.FormattingEnabled = true;
            this.combo_cat2.Location = new System.Drawing.Point(362, 57);
            this.combo_cat2.Name = "combo_cat2";
            this.combo_cat2.Size = new System.Drawing.Size(175, 21);
            this.combo_cat2.TabIndex = 147;
            // 
            // combo_cat3
            // 
            this.combo_cat3.BackColor = System.Drawing.Color.White;
            this.combo_cat3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat3.ForeColor = System.Drawing.Color.Black;
            this.combo_cat3.FormattingEnabled = true;
            this.combo_cat3.Location = new System.Drawing.Point(362, 84);
            this.combo_cat3.Name = "combo_cat3";
            this.combo_cat3.Size = new System.Drawing.Size(175, 21);
            this.combo_cat3.TabIndex = 148;
            // 
            // combo_cat4
            // 
            this.combo_cat4.BackColor = System.Drawing.Color.White;
            this.combo_cat4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat4.ForeColor = System.Drawing.Color.Black;
            this.combo_cat4.FormattingEnabled = true;
            this.combo_cat4.Location = new System.Drawing.Point(362, 111);
            this.combo_cat4.Name = "combo_cat4";
            this.combo_cat4.Size = new System.Drawing.Size(175, 21);
            this.combo_cat4.TabIndex = 149;
            // 
            // combo_cat5
            // 
            this.combo_cat5.BackColor = System.Drawing.Color.White;
            this.combo_cat5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat5.ForeColor = System.Drawing.Color.Black;
            this.combo_cat5.FormattingEnabled = true;
            this.combo_cat5.Location = new System.Drawing.Point(362, 138);
            this.combo_cat5.Name = "combo_cat5";
            this.combo_cat5.Size = new System.Drawing.Size(175, 21);
            this.combo_cat5.TabIndex = 150;
            // 
            // combo_cat6
            // 
            this.combo_cat6.BackColor = System.Drawing.Color.White;
            this.combo_cat6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat6.ForeColor = System.Drawing.Color.Black;
            this.combo_cat6.FormattingEnabled = true;
            this.combo_cat6.Location = new System.Drawing.Point(363, 165);
            this.combo_cat6.Name = "combo_cat6";
            this.combo_cat6.Size = new System.Drawing.Size(175, 21);
            this.combo_cat6.TabIndex = 151;
            // 
            // combo_cat7
            // 
            this.combo_cat7.BackColor = System.Drawing.Color.White;
            this.combo_cat7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat7.ForeColor = System.Drawing.Color.Black;
            this.combo_cat7.FormattingEnabled = true;
            this.combo_cat7.Location = new System.Drawing.Point(363, 193);
            this.combo_cat7.Name = "combo_cat7";
            this.combo_cat7.Size = new System.Drawing.Size(175, 21);
            this.combo_cat7.TabIndex = 152;
            // 
            // combo_cat8
            // 
            this.combo_cat8.BackColor = System.Drawing.Color.White;
            this.combo_cat8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat8.ForeColor = System.Drawing.Color.Black;
            this.combo_cat8.FormattingEnabled = true;
            this.combo_cat8.Location = new System.Drawing.Point(363, 219);
            this.combo_cat8.Name = "combo_cat8";
            this.combo_cat8.Size = new System.Drawing.Size(175, 21);
            this.combo_cat8.TabIndex = 153;
            // 
            // combo_cat9
            // 
            this.combo_cat9.BackColor = System.Drawing.Color.White;
            this.combo_cat9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat9.ForeColor = System.Drawing.Color.Black;
            this.combo_cat9.FormattingEnabled = true;
            this.combo_cat9.Location = new System.Drawing.Point(363, 246);
            this.combo_cat9.Name = "combo_cat9";
            this.combo_cat9.Size = new System.Drawing.Size(175, 21);
            this.combo_cat9.TabIndex = 154;
            // 
            // combo_cat10
            // 
            this.combo_cat10.BackColor = System.Drawing.Color.White;
            this.combo_cat10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat10.ForeColor = System.Drawing.Color.Black;
            this.combo_cat10.FormattingEnabled = true;
            this.combo_cat10.Location = new System.Drawing.Point(363, 273);
            this.combo_cat10.Name = "combo_cat10";
            this.combo_cat10.Size = new System.Drawing.Size(175, 21);
            this.combo_cat10.TabIndex = 155;
            // 
            // combo_cat11
            // 
            this.combo_cat11.BackColor = System.Drawing.Color.White;
            this.combo_cat11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat11.ForeColor = System.Drawing.Color.Black;
            this.combo_cat11.FormattingEnabled = true;
            this.combo_cat11.Location = new System.Drawing.Point(363, 299);
            this.combo_cat11.Name = "combo_cat11";
            this.combo_cat11.Size = new System.Drawing.Size(175, 21);
            this.combo_cat11.TabIndex = 156;
            // 
            // combo_cat12
            // 
            this.combo_cat12.BackColor = System.Drawing.Color.White;
            this.combo_cat12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat12.ForeColor = System.Drawing.Color.Black;
            this.combo_cat12.FormattingEnabled = true;
            this.combo_cat12.Location = new System.Drawing.Point(362, 326);
            this.combo_cat12.Name = "combo_cat12";
            this.combo_cat12.Size = new System.Drawing.Size(175, 21);
            this.combo_cat12.TabIndex = 157;
            // 
            // CasaTopTen
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            this.ClientSize = new System.Drawing.Size(549, 386);
            this.Controls.Add(this.combo_cat12);
            this.Controls.Add(this.combo_cat11);
            this.Controls.Add(this.combo_cat10);
            this.Controls.Add(this.combo_cat9);
            this.Controls.Add(this.combo_cat8);
            this.Controls.Add(this.combo_cat7);
            this.Controls.Add(this.combo_cat6);
            this.Controls.Add(this.combo_cat5);
            this.Controls.Add(this.combo_cat4);
            this.Controls.Add(this.combo_cat3);
            this.Controls.Add(this.combo_cat2);
            this.Controls.Add(this.combo_cat1);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.btn_caut12);
            this.Controls.Add(this.btn_caut11);
            this.Controls.Add(this.box_prod12);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.box_prod11);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_caut10);
            this.Controls.Add(this.btn_caut5);
            this.Controls.Add(this.btn_caut9);
            this.Controls.Add(this.btn_caut4);
            this.Controls.Add(this.btn_caut7);
            this.Controls.Add(this.btn_caut2);
            this.Controls.Add(this.btn_caut8);
            this.Controls.Add(this.btn_caut3);
            this.Controls.Add(this.btn_caut6);
            this.Controls.Add(this.btn_caut1);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.box_prod10);
            this.Controls.Add(this.box_prod5);
            this.Controls.Add(this.box_prod9);
            this.Controls.Add(this.box_prod4);
            this.Controls.Add(this.box_prod7);
            this.Controls.Add(this.box_prod2);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.box_prod8);
            this.Controls.Add(this.box_prod3);
            this.Controls.Add(this.box_prod6);
            this.Controls.Add(this.box_prod1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CasaTopTen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Taste rapide";
            this.Load += new System.EventHandler(this.CasaTopTen_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
