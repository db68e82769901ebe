namespace ObneTra
{
    partial class RfidForm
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
            this.lbl_total = new System.Windows.Forms.Label();
            this.lbl_rest = new System.Windows.Forms.Label();
            this.btn_puncte = new System.Windows.Forms.Button();
            this.btn_numerar = new System.Windows.Forms.Button();
            this.btn_card = new System.Windows.Forms.Button();
            this.btn_renunta = new System.Windows.Forms.Button();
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
            this.label_card.Text = "Apropiati cardul:";
            // 
            // box_card
            // 
            this.box_card.Location = new System.Drawing.Point(120, 12);
            this.box_card.Name = "box_card";
            this.box_card.PasswordChar = '*';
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
            // lbl_total
            // 
            this.lbl_total.ForeColor = System.Drawing.Color.White;
            this.lbl_total.Location = new System.Drawing.Point(12, 92);
            this.lbl_total.Name = "lbl_total";
            this.lbl_total.Size = new System.Drawing.Size(376, 20);
            this.lbl_total.TabIndex = 4;
            this.lbl_total.Text = "";
            // 
            // lbl_rest
            // 
            this.lbl_rest.ForeColor = System.Drawing.Color.White;
            this.lbl_rest.Location = new System.Drawing.Point(12, 116);
            this.lbl_rest.Name = "lbl_rest";
            this.lbl_rest.Size = new System.Drawing.Size(376, 20);
            this.lbl_rest.TabIndex = 5;
            this.lbl_rest.Text = "";
            // 
            // btn_puncte
            // 
            this.btn_puncte.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_puncte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_puncte.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_puncte.ForeColor = System.Drawing.Color.White;
            this.btn_puncte.Location = new System.Drawing.Point(12, 150);
            this.btn_puncte.Name = "btn_puncte";
            this.btn_puncte.Size = new System.Drawing.Size(120, 25);
            this.btn_puncte.TabIndex = 6;
            this.btn_puncte.Text = "Plata puncte";
            this.btn_puncte.UseVisualStyleBackColor = false;
            this.btn_puncte.Click += new System.EventHandler(this.btn_puncte_Click);
            // 
            // btn_numerar
            // 
            this.btn_numerar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_numerar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_numerar.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_numerar.ForeColor = System.Drawing.Color.White;
            this.btn_numerar.Location = new System.Drawing.Point(138, 150);
            this.btn_numerar.Name = "btn_numerar";
            this.btn_numerar.Size = new System.Drawing.Size(120, 25);
            this.btn_numerar.TabIndex = 7;
            this.btn_numerar.Text = "Rest numerar";
            this.btn_numerar.UseVisualStyleBackColor = false;
            this.btn_numerar.Click += new System.EventHandler(this.btn_numerar_Click);
            // 
            // btn_card
            // 
            this.btn_card.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_card.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_card.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_card.ForeColor = System.Drawing.Color.White;
            this.btn_card.Location = new System.Drawing.Point(264, 150);
            this.btn_card.Name = "btn_card";
            this.btn_card.Size = new System.Drawing.Size(124, 25);
            this.btn_card.TabIndex = 8;
            this.btn_card.Text = "Rest card";
            this.btn_card.UseVisualStyleBackColor = false;
            this.btn_card.Click += new System.EventHandler(this.btn_card_Click);
            // 
            // btn_renunta
            // 
            this.btn_renunta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_renunta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_renunta.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_renunta.ForeColor = System.Drawing.Color.White;
            this.btn_renunta.Location = new System.Drawing.Point(298, 195);
            this.btn_renunta.Name = "btn_renunta";
            this.btn_renunta.Size = new System.Drawing.Size(90, 25);
            this.btn_renunta.TabIndex = 9;
            this.btn_renunta.Text = "Renunta";
            this.btn_renunta.UseVisualStyleBackColor = false;
            this.btn_renunta.Click += new System.EventHandler(this.btn_renunta_Click);
            // 
            // RfidForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(400, 230);
            this.Controls.Add(this.btn_renunta);
            this.Controls.Add(this.btn_card);
            this.Controls.Add(this.btn_numerar);
            this.Controls.Add(this.btn_puncte);
            this.Controls.Add(this.lbl_rest);
            this.Controls.Add(this.lbl_total);
            this.Controls.Add(this.lbl_puncte);
            this.Controls.Add(this.lbl_client);
            this.Controls.Add(this.box_card);
            this.Controls.Add(this.label_card);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RfidForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Plata cu puncte";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.RfidForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_card;
        private System.Windows.Forms.TextBox box_card;
        private System.Windows.Forms.Label lbl_client;
        private System.Windows.Forms.Label lbl_puncte;
        private System.Windows.Forms.Label lbl_total;
        private System.Windows.Forms.Label lbl_rest;
        private System.Windows.Forms.Button btn_puncte;
        private System.Windows.Forms.Button btn_numerar;
        private System.Windows.Forms.Button btn_card;
        private System.Windows.Forms.Button btn_renunta;
    }
}
