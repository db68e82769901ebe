namespace ObneTra
{
    partial class ClientPassSimplu
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_card = new System.Windows.Forms.Label();
            this.box_card = new System.Windows.Forms.TextBox();
            this.lbl_client = new System.Windows.Forms.Label();
            this.lbl_puncte = new System.Windows.Forms.Label();
            this.label_adaug = new System.Windows.Forms.Label();
            this.num_puncte = new System.Windows.Forms.NumericUpDown();
            this.btn_adauga = new System.Windows.Forms.Button();
            this.btn_inchide = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.num_puncte)).BeginInit();
            this.SuspendLayout();
            // 
            // label_card
            // 
            this.label_card.AutoSize = true;
            this.label_card.ForeColor = System.Drawing.Color.White;
            this.label_card.Location = new System.Drawing.Point(12, 15);
            this.label_card.Name = "label_card";
            this.label_card.Size = new System.Drawing.Size(100, 13);
            this.label_card.TabIndex = 0;
            this.label_card.Text = "Card client:";
            // 
            // box_card
            // 
            this.box_card.Location = new System.Drawing.Point(120, 12);
            this.box_card.Name = "box_card";
            this.box_card.Size = new System.Drawing.Size(268, 20);
            this.box_card.TabIndex = 1;
            this.box_card.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_card_KeyDown);
            // 
            // lbl_client
            // 
            this.lbl_client.ForeColor = System.Drawing.Color.White;
            this.lbl_client.Location = new System.Drawing.Point(12, 44);
            this.lbl_client.Name = "lbl_client";
            this.lbl_client.Size = new System.Drawing.Size(376, 20);
            this.lbl_client.TabIndex = 2;
            this.lbl_client.Text = "";
            // 
            // lbl_puncte
            // 
            this.lbl_puncte.ForeColor = System.Drawing.Color.White;
            this.lbl_puncte.Location = new System.Drawing.Point(12, 68);
            this.lbl_puncte.Name = "lbl_puncte";
            this.lbl_puncte.Size = new System.Drawing.Size(376, 20);
            this.lbl_puncte.TabIndex = 3;
            this.lbl_puncte.Text = "";
            // 
            // label_adaug
            // 
            this.label_adaug.AutoSize = true;
            this.label_adaug.ForeColor = System.Drawing.Color.White;
            this.label_adaug.Location = new System.Drawing.Point(12, 100);
            this.label_adaug.Name = "label_adaug";
            this.label_adaug.Size = new System.Drawing.Size(105, 13);
            this.label_adaug.TabIndex = 4;
            this.label_adaug.Text = "Puncte de adaugat:";
            // 
            // num_puncte
            // 
            this.num_puncte.DecimalPlaces = 2;
            this.num_puncte.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.num_puncte.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.num_puncte.Location = new System.Drawing.Point(120, 97);
            this.num_puncte.Name = "num_puncte";
            this.num_puncte.Size = new System.Drawing.Size(100, 20);
            this.num_puncte.TabIndex = 5;
            // 
            // btn_adauga
            // 
            this.btn_adauga.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_adauga.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_adauga.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_adauga.ForeColor = System.Drawing.Color.White;
            this.btn_adauga.Location = new System.Drawing.Point(200, 155);
            this.btn_adauga.Name = "btn_adauga";
            this.btn_adauga.Size = new System.Drawing.Size(90, 25);
            this.btn_adauga.TabIndex = 6;
            this.btn_adauga.Text = "Adauga";
            this.btn_adauga.UseVisualStyleBackColor = false;
            this.btn_adauga.Click += new System.EventHandler(this.btn_adauga_Click);
            // 
            // btn_inchide
            // 
            this.btn_inchide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_inchide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_inchide.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_inchide.ForeColor = System.Drawing.Color.White;
            this.btn_inchide.Location = new System.Drawing.Point(298, 155);
            this.btn_inchide.Name = "btn_inchide";
            this.btn_inchide.Size = new System.Drawing.Size(90, 25);
            this.btn_inchide.TabIndex = 7;
            this.btn_inchide.Text = "Inchide";
            this.btn_inchide.UseVisualStyleBackColor = false;
            this.btn_inchide.Click += new System.EventHandler(this.btn_inchide_Click);
            // 
            // ClientPassSimplu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(400, 190);
            this.Controls.Add(this.btn_inchide);
            this.Controls.Add(this.btn_adauga);
            this.Controls.Add(this.num_puncte);
            this.Controls.Add(this.label_adaug);
            this.Controls.Add(this.lbl_puncte);
            this.Controls.Add(this.lbl_client);
            this.Controls.Add(this.box_card);
            this.Controls.Add(this.label_card);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ClientPassSimplu";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Adaugare puncte client";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.num_puncte)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_card;
        private System.Windows.Forms.TextBox box_card;
        private System.Windows.Forms.Label lbl_client;
        private System.Windows.Forms.Label lbl_puncte;
        private System.Windows.Forms.Label label_adaug;
        private System.Windows.Forms.NumericUpDown num_puncte;
        private System.Windows.Forms.Button btn_adauga;
        private System.Windows.Forms.Button btn_inchide;
    }
}
