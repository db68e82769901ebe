namespace AlmeRen
{
    partial class SelfOrderReport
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
            check_rapdef = new System.Windows.Forms.CheckBox();
            btn_print = new System.Windows.Forms.Button();
            dt_pinala = new System.Windows.Forms.DateTimePicker();
            dt_dela = new System.Windows.Forms.DateTimePicker();
            label1 = new System.Windows.Forms.Label();
            btn_card = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // check_rapdef
            // 
            check_rapdef.AutoSize = true;
            check_rapdef.ForeColor = System.Drawing.Color.White;
            check_rapdef.Location = new System.Drawing.Point(15, 60);
            check_rapdef.Name = "check_rapdef";
            check_rapdef.Size = new System.Drawing.Size(99, 17);
            check_rapdef.TabIndex = 60;
            check_rapdef.Text = "Raport defalcat";
            check_rapdef.UseVisualStyleBackColor = true;
            // 
            // btn_print
            // 
            btn_print.BackColor = System.Drawing.Color.DimGray;
            btn_print.ForeColor = System.Drawing.Color.Black;
            btn_print.Location = new System.Drawing.Point(12, 83);
            btn_print.Name = "btn_print";
            btn_print.Size = new System.Drawing.Size(135, 40);
            btn_print.TabIndex = 59;
            btn_print.Text = "Tiparire lista";
            btn_print.UseVisualStyleBackColor = true;
            btn_print.Visible = false;
            // 
            // dt_pinala
            // 
            dt_pinala.CustomFormat = "dd.MM.yyyy HH:mm";
            dt_pinala.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dt_pinala.Location = new System.Drawing.Point(153, 34);
            dt_pinala.Name = "dt_pinala";
            dt_pinala.Size = new System.Drawing.Size(137, 20);
            dt_pinala.TabIndex = 58;
            // 
            // dt_dela
            // 
            dt_dela.CustomFormat = "dd.MM.yyyy HH:mm";
            dt_dela.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dt_dela.Location = new System.Drawing.Point(15, 34);
            dt_dela.Name = "dt_dela";
            dt_dela.Size = new System.Drawing.Size(132, 20);
            dt_dela.TabIndex = 57;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.Color.White;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(96, 13);
            label1.TabIndex = 56;
            label1.Text = "Perioada comenzii:";
            // 
            // btn_card
            // 
            btn_card.BackColor = System.Drawing.Color.DarkGreen;
            btn_card.ForeColor = System.Drawing.Color.White;
            btn_card.Location = new System.Drawing.Point(153, 83);
            btn_card.Name = "btn_card";
            btn_card.Size = new System.Drawing.Size(137, 40);
            btn_card.TabIndex = 61;
            btn_card.Text = "Achitate CARD - fara BF - Printer 80mm";
            btn_card.UseVisualStyleBackColor = false;
            btn_card.Click += new System.EventHandler(btn_card_Click);
            // 
            // SelfOrderReport
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.DarkGray;
            ClientSize = new System.Drawing.Size(302, 130);
            Controls.Add(btn_card);
            Controls.Add(check_rapdef);
            Controls.Add(btn_print);
            Controls.Add(dt_pinala);
            Controls.Add(dt_dela);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "SelfOrderReport";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "SelfOrder Report";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox check_rapdef;
        private System.Windows.Forms.Button btn_print;
        private System.Windows.Forms.DateTimePicker dt_pinala;
        private System.Windows.Forms.DateTimePicker dt_dela;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_card;
    }
}
