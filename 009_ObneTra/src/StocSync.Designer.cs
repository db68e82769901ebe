using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace ObneTra
{
    partial class StocSync
    {
    /// <summary>
    /// Required designer variable.
    /// </summary>
        private System.ComponentModel.Container components = null;
        private Button btn_cat_prod;
        private OpenFileDialog ofd;
        private ProgressBar progressBar_status;
        private RichTextBox rtfTerminal;
        private Button btn_close;
        private Label lbl_gestcur;
        
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        DisConnectToMysqlServer();
            if (disposing && (components != null))
      {
        components.Dispose();
      }
       base.Dispose( disposing );
    }


        /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.progressBar_status = new System.Windows.Forms.ProgressBar();
            this.rtfTerminal = new System.Windows.Forms.RichTextBox();
            this.btn_close = new System.Windows.Forms.Button();
            this.btn_cat_prod = new System.Windows.Forms.Button();
            this.lbl_gestcur = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ofd
            // 
            this.ofd.Filter = "fisiere TXT (*.txt)|*.txt|Toate fisierele (*.*)|*.*";
            // 
            // progressBar_status
            // 
            this.progressBar_status.Location = new System.Drawing.Point(8, 479);
            this.progressBar_status.Name = "progressBar_status";
            this.progressBar_status.Size = new System.Drawing.Size(678, 10);
            this.progressBar_status.Step = 1;
            this.progressBar_status.TabIndex = 127;
            // 
            // rtfTerminal
            // 
            this.rtfTerminal.BackColor = System.Drawing.Color.White;
            this.rtfTerminal.ForeColor = System.Drawing.Color.Black;
            this.rtfTerminal.Location = new System.Drawing.Point(8, 6);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.Size = new System.Drawing.Size(678, 467);
            this.rtfTerminal.TabIndex = 235;
            this.rtfTerminal.Text = "";
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.DimGray;
            this.btn_close.ForeColor = System.Drawing.Color.Black;
            this.btn_close.Location = new System.Drawing.Point(621, 492);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(65, 31);
            this.btn_close.TabIndex = 236;
            this.btn_close.Text = "Inchide";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // btn_cat_prod
            // 
            this.btn_cat_prod.BackColor = System.Drawing.Color.DimGray;
            this.btn_cat_prod.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_cat_prod.ForeColor = System.Drawing.Color.Black;
            this.btn_cat_prod.Location = new System.Drawing.Point(7, 492);
            this.btn_cat_prod.Name = "btn_cat_prod";
            this.btn_cat_prod.Size = new System.Drawing.Size(134, 31);
            this.btn_cat_prod.TabIndex = 115;
            this.btn_cat_prod.Text = "Trimite pe server";
            this.btn_cat_prod.UseVisualStyleBackColor = true;
            this.btn_cat_prod.Click += new System.EventHandler(this.btn_cat_prod_Click);
            // 
            // lbl_gestcur
            // 
            this.lbl_gestcur.AutoSize = true;
            this.lbl_gestcur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_gestcur.ForeColor = System.Drawing.Color.White;
            this.lbl_gestcur.Location = new System.Drawing.Point(147, 504);
            this.lbl_gestcur.Name = "lbl_gestcur";
            this.lbl_gestcur.Size = new System.Drawing.Size(17, 16);
            this.lbl_gestcur.TabIndex = 237;
            this.lbl_gestcur.Text = "...";
            // 
            // StocSync
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            this.ClientSize = new System.Drawing.Size(698, 529);
            this.Controls.Add(this.lbl_gestcur);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.rtfTerminal);
            this.Controls.Add(this.progressBar_status);
            this.Controls.Add(this.btn_cat_prod);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "StocSync";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "S2S Shop - Sincronizare magazin virtual";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
