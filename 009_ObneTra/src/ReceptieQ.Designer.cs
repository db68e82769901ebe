namespace ObneTra
{
    partial class ReceptieQ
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
            this.lbl_receptionat = new System.Windows.Forms.Label();
            this.lbl_factura = new System.Windows.Forms.Label();
            this.lbl_diferenta = new System.Windows.Forms.Label();
            this.lbl_intrebare = new System.Windows.Forms.Label();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_renunta = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_receptionat
            // 
            this.lbl_receptionat.ForeColor = System.Drawing.Color.White;
            this.lbl_receptionat.Location = new System.Drawing.Point(12, 12);
            this.lbl_receptionat.Name = "lbl_receptionat";
            this.lbl_receptionat.Size = new System.Drawing.Size(376, 20);
            this.lbl_receptionat.TabIndex = 0;
            this.lbl_receptionat.Text = "";
            // 
            // lbl_factura
            // 
            this.lbl_factura.ForeColor = System.Drawing.Color.White;
            this.lbl_factura.Location = new System.Drawing.Point(12, 38);
            this.lbl_factura.Name = "lbl_factura";
            this.lbl_factura.Size = new System.Drawing.Size(376, 20);
            this.lbl_factura.TabIndex = 1;
            this.lbl_factura.Text = "";
            // 
            // lbl_diferenta
            // 
            this.lbl_diferenta.ForeColor = System.Drawing.Color.White;
            this.lbl_diferenta.Location = new System.Drawing.Point(12, 64);
            this.lbl_diferenta.Name = "lbl_diferenta";
            this.lbl_diferenta.Size = new System.Drawing.Size(376, 20);
            this.lbl_diferenta.TabIndex = 2;
            this.lbl_diferenta.Text = "";
            // 
            // lbl_intrebare
            // 
            this.lbl_intrebare.ForeColor = System.Drawing.Color.White;
            this.lbl_intrebare.Location = new System.Drawing.Point(12, 92);
            this.lbl_intrebare.Name = "lbl_intrebare";
            this.lbl_intrebare.Size = new System.Drawing.Size(376, 20);
            this.lbl_intrebare.TabIndex = 3;
            this.lbl_intrebare.Text = "Totalul receptionat difera de totalul facturii. Salvati receptia?";
            // 
            // btn_ok
            // 
            this.btn_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ok.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ok.ForeColor = System.Drawing.Color.White;
            this.btn_ok.Location = new System.Drawing.Point(200, 124);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(90, 25);
            this.btn_ok.TabIndex = 4;
            this.btn_ok.Text = "Salveaza";
            this.btn_ok.UseVisualStyleBackColor = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_renunta
            // 
            this.btn_renunta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_renunta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_renunta.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_renunta.ForeColor = System.Drawing.Color.White;
            this.btn_renunta.Location = new System.Drawing.Point(296, 124);
            this.btn_renunta.Name = "btn_renunta";
            this.btn_renunta.Size = new System.Drawing.Size(90, 25);
            this.btn_renunta.TabIndex = 5;
            this.btn_renunta.Text = "Renunta";
            this.btn_renunta.UseVisualStyleBackColor = false;
            this.btn_renunta.Click += new System.EventHandler(this.btn_renunta_Click);
            // 
            // ReceptieQ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(400, 160);
            this.Controls.Add(this.btn_renunta);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.lbl_intrebare);
            this.Controls.Add(this.lbl_diferenta);
            this.Controls.Add(this.lbl_factura);
            this.Controls.Add(this.lbl_receptionat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ReceptieQ";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Verificare total factura";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_receptionat;
        private System.Windows.Forms.Label lbl_factura;
        private System.Windows.Forms.Label lbl_diferenta;
        private System.Windows.Forms.Label lbl_intrebare;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_renunta;
    }
}
