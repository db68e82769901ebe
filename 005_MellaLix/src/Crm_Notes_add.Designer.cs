namespace MellaLix
{
    partial class Crm_Notes_add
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
            this.box_callDet = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_save_note = new System.Windows.Forms.Button();
            this.btn_cancel_note = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // box_callDet
            // 
            this.box_callDet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.box_callDet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.box_callDet.ForeColor = System.Drawing.Color.White;
            this.box_callDet.Location = new System.Drawing.Point(6, 30);
            this.box_callDet.MaxLength = 2000;
            this.box_callDet.Multiline = true;
            this.box_callDet.Name = "box_callDet";
            this.box_callDet.Size = new System.Drawing.Size(382, 145);
            this.box_callDet.TabIndex = 1;
            this.box_callDet.Enter += new System.EventHandler(this.box_callDet_Enter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(3, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 18);
            this.label3.TabIndex = 15;
            this.label3.Text = "Adaugă o notă";
            // 
            // btn_save_note
            // 
            this.btn_save_note.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_save_note.BackgroundImage = global::MellaLix.Properties.Resources.ico_save_32_w;
            this.btn_save_note.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_save_note.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_save_note.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_save_note.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save_note.Location = new System.Drawing.Point(292, 178);
            this.btn_save_note.Name = "btn_save_note";
            this.btn_save_note.Size = new System.Drawing.Size(90, 32);
            this.btn_save_note.TabIndex = 2;
            this.btn_save_note.UseVisualStyleBackColor = false;
            this.btn_save_note.Click += new System.EventHandler(this.btn_save_note_Click);
            // 
            // btn_cancel_note
            // 
            this.btn_cancel_note.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_cancel_note.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_cancel_note.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_cancel_note.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_cancel_note.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cancel_note.Location = new System.Drawing.Point(4, 178);
            this.btn_cancel_note.Name = "btn_cancel_note";
            this.btn_cancel_note.Size = new System.Drawing.Size(90, 32);
            this.btn_cancel_note.TabIndex = 0;
            this.btn_cancel_note.Text = "Inchide";
            this.btn_cancel_note.UseVisualStyleBackColor = false;
            this.btn_cancel_note.Click += new System.EventHandler(this.btn_cancel_note_Click);
            // 
            // Crm_Notes_add
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(391, 215);
            this.ControlBox = false;
            this.Controls.Add(this.btn_cancel_note);
            this.Controls.Add(this.btn_save_note);
            this.Controls.Add(this.box_callDet);
            this.Controls.Add(this.label3);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Crm_Notes_add";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nota ";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Crm_Notes_add_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btn_save_note;
        private System.Windows.Forms.TextBox box_callDet;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_cancel_note;
    }
}
