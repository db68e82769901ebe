using System;
using System.Windows.Forms;
using System.Drawing;

namespace Bar
{
    partial class PortTester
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
            System.ComponentModel.ComponentResourceManager resources = new global::Bar.Properties.FormResources(typeof(PortTester));
            this.btn_close_test = new System.Windows.Forms.Button();
            this.rtfTerminal = new System.Windows.Forms.RichTextBox();
            this.button_start = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_close_test
            // 
            this.btn_close_test.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_close_test.Location = new System.Drawing.Point(475, 291);
            this.btn_close_test.Name = "btn_close_test";
            this.btn_close_test.Size = new System.Drawing.Size(81, 23);
            this.btn_close_test.TabIndex = 0;
            this.btn_close_test.Text = "EXIT TEST";
            this.btn_close_test.UseVisualStyleBackColor = true;
            this.btn_close_test.Click += new System.EventHandler(this.btn_close_test_Click);
            // 
            // rtfTerminal
            // 
            this.rtfTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtfTerminal.BackColor = System.Drawing.Color.White;
            this.rtfTerminal.ForeColor = System.Drawing.Color.Black;
            this.rtfTerminal.Location = new System.Drawing.Point(0, 0);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.Size = new System.Drawing.Size(564, 285);
            this.rtfTerminal.TabIndex = 233;
            this.rtfTerminal.Text = "";
            // 
            // button_start
            // 
            this.button_start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_start.Location = new System.Drawing.Point(12, 291);
            this.button_start.Name = "button_start";
            this.button_start.Size = new System.Drawing.Size(100, 23);
            this.button_start.TabIndex = 234;
            this.button_start.Text = "START TEST";
            this.button_start.UseVisualStyleBackColor = true;
            this.button_start.Click += new System.EventHandler(this.button_start_Click);
            // 
            // PortTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(560, 317);
            this.Controls.Add(this.button_start);
            this.Controls.Add(this.rtfTerminal);
            this.Controls.Add(this.btn_close_test);
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PortTester";
            this.ShowInTaskbar = false;
            this.Text = "PortTester";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btn_close_test;
        private System.Windows.Forms.RichTextBox rtfTerminal;
        private System.Windows.Forms.Button button_start;

    }
}
