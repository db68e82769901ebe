namespace ObneTra
{
    partial class AlertNonFiscal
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
            this.lbl_mesaj = new System.Windows.Forms.Label();
            this.btn_da = new System.Windows.Forms.Button();
            this.btn_nu = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_mesaj
            // 
            this.lbl_mesaj.ForeColor = System.Drawing.Color.White;
            this.lbl_mesaj.Location = new System.Drawing.Point(12, 12);
            this.lbl_mesaj.Name = "lbl_mesaj";
            this.lbl_mesaj.Size = new System.Drawing.Size(416, 100);
            this.lbl_mesaj.TabIndex = 0;
            this.lbl_mesaj.Text = "ATENTIE! Vanzarile marcate astfel NU se inregistreaza pe casa de marcat (nu se emite bon fiscal).\nSunteti raspunzator de respectarea legislatiei fiscale in vigoare.\n\nConfirmati modificarea setarii?";
            // 
            // btn_da
            // 
            this.btn_da.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_da.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_da.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_da.ForeColor = System.Drawing.Color.White;
            this.btn_da.Location = new System.Drawing.Point(230, 134);
            this.btn_da.Name = "btn_da";
            this.btn_da.Size = new System.Drawing.Size(100, 25);
            this.btn_da.TabIndex = 1;
            this.btn_da.Text = "Da, confirm";
            this.btn_da.UseVisualStyleBackColor = false;
            this.btn_da.Click += new System.EventHandler(this.btn_da_Click);
            // 
            // btn_nu
            // 
            this.btn_nu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_nu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_nu.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_nu.ForeColor = System.Drawing.Color.White;
            this.btn_nu.Location = new System.Drawing.Point(334, 134);
            this.btn_nu.Name = "btn_nu";
            this.btn_nu.Size = new System.Drawing.Size(100, 25);
            this.btn_nu.TabIndex = 2;
            this.btn_nu.Text = "Renunta";
            this.btn_nu.UseVisualStyleBackColor = false;
            this.btn_nu.Click += new System.EventHandler(this.btn_nu_Click);
            // 
            // AlertNonFiscal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(440, 170);
            this.Controls.Add(this.btn_nu);
            this.Controls.Add(this.btn_da);
            this.Controls.Add(this.lbl_mesaj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AlertNonFiscal";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Atentie";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_mesaj;
        private System.Windows.Forms.Button btn_da;
        private System.Windows.Forms.Button btn_nu;
    }
}
