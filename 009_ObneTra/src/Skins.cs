/*
 * Lets the user pick a standard or a Christmas look for the sales screen and stores that choice in
 * a file. The constructor builds the controls, then asks vfu.SET_SKIN() for the current setting
 * and checks the matching radio button. Saving writes the choice to config/skin.conf under
 * vfu.root_path and closes the form, while an error is logged through mylog and leaves the form
 * open.
 */
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace ObneTra
{
    /// <summary>
    /// Choice of the sales screen skin.
    /// </summary>
    public class Skins : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btn_save;

        FbConnection vfdbcon;
        /// <summary>
        /// Created in the constructor and used only to record save failures.
        /// </summary>
        vflog mylog;
        VFUtils vfu;

        private System.Windows.Forms.RadioButton radio_standard;        
        private System.Windows.Forms.RadioButton radio_craciun;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fisierToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setariToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setari2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setari3ToolStripMenuItem;
        
        private System.ComponentModel.Container components = null;
        
        
        public Skins(FbConnection vfdbcon, VFUtils vfu)
        {
            // FillValues has to run after InitializeComponent, because it sets radio buttons that
            // InitializeComponent creates.
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
            this.FillValues();
        }


        /// <summary>
        /// Any value other than "christmas", including null or empty, selects Standard, so exactly
        /// one option starts checked.
        /// </summary>
        private void FillValues()
        {
            if (vfu.SET_SKIN() == "christmas")
            {
                this.radio_craciun.Checked = true;
            }
            else
            {
                this.radio_standard.Checked = true;
            }
        }


        /// <summary>
        /// Releases the resources in use.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Cod generat de Windows Form Designer
        /// <summary>
        /// Designer support method.
        /// </summary>
        private void InitializeComponent()
        {
            btn_save = new Button();
            radio_standard = new RadioButton();
            radio_craciun = new RadioButton();
            groupBox1 = new GroupBox();
            pictureBox2 = new PictureBox();
            pictureBox1 = new PictureBox();
            menuStrip1 = new MenuStrip();
            fisierToolStripMenuItem = new ToolStripMenuItem();
            setariToolStripMenuItem = new ToolStripMenuItem();
            setari2ToolStripMenuItem = new ToolStripMenuItem();
            setari3ToolStripMenuItem = new ToolStripMenuItem();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)pictureBox2).BeginInit();
            ((ISupportInitialize)pictureBox1).BeginInit();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // btn_save
            // 
            btn_save.BackColor = Color.DarkGreen;
            btn_save.ForeColor = Color.White;
            btn_save.ImageAlign = ContentAlignment.MiddleLeft;
            btn_save.Location = new Point(414, 282);
            btn_save.Name = "btn_save";
            btn_save.Size = new Size(75, 23);
            btn_save.TabIndex = 17;
            btn_save.Text = "Salveaza";
            btn_save.UseVisualStyleBackColor = false;
            btn_save.Click += btn_save_Click;
            // 
            // radio_standard
            // 
            radio_standard.AutoSize = true;
            radio_standard.Location = new Point(6, 19);
            radio_standard.Name = "radio_standard";
            radio_standard.Size = new Size(68, 17);
            radio_standard.TabIndex = 18;
            radio_standard.TabStop = true;
            radio_standard.Text = "Standard";
            radio_standard.UseVisualStyleBackColor = true;
            // 
            // radio_craciun
            // 
            radio_craciun.AutoSize = true;
            radio_craciun.Location = new Point(8, 148);
            radio_craciun.Name = "radio_craciun";
            radio_craciun.Size = new Size(61, 17);
            radio_craciun.TabIndex = 19;
            radio_craciun.TabStop = true;
            radio_craciun.Text = "Craciun";
            radio_craciun.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.BackColor = Color.Transparent;
            groupBox1.Controls.Add(pictureBox2);
            groupBox1.Controls.Add(pictureBox1);
            groupBox1.Controls.Add(radio_standard);
            groupBox1.Controls.Add(radio_craciun);
            groupBox1.ForeColor = Color.White;
            groupBox1.Location = new Point(0, 27);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(489, 272);
            groupBox1.TabIndex = 20;
            groupBox1.TabStop = false;
            groupBox1.Text = "Setari interfata ------------------  POS";
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Properties.Resources.cap_pos_chr_s;
            pictureBox2.Location = new Point(80, 147);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(150, 112);
            pictureBox2.TabIndex = 21;
            pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.cap_pos_standard_s;
            pictureBox1.Location = new Point(80, 19);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(150, 112);
            pictureBox1.TabIndex = 20;
            pictureBox1.TabStop = false;
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { fisierToolStripMenuItem});
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(501, 24);
            menuStrip1.TabIndex = 21;
            menuStrip1.Text = "menuStrip1";
            // 
            // fisierToolStripMenuItem
            // 
            fisierToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { setariToolStripMenuItem});
            fisierToolStripMenuItem.Name = "fisierToolStripMenuItem";
            fisierToolStripMenuItem.Size = new Size(44, 20);
            fisierToolStripMenuItem.Text = "fisier";
            // 
            // setariToolStripMenuItem
            // 
            setariToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { setari2ToolStripMenuItem, setari3ToolStripMenuItem});
            setariToolStripMenuItem.Name = "setariToolStripMenuItem";
            setariToolStripMenuItem.Size = new Size(152, 22);
            setariToolStripMenuItem.Text = "setari";
            // 
            // setari2ToolStripMenuItem
            // 
            setari2ToolStripMenuItem.Name = "setari2ToolStripMenuItem";
            setari2ToolStripMenuItem.Size = new Size(152, 22);
            setari2ToolStripMenuItem.Text = "setari2";
            setari2ToolStripMenuItem.MouseHover += setari2ToolStripMenuItem_MouseHover;
            // 
            // setari3ToolStripMenuItem
            // 
            setari3ToolStripMenuItem.Name = "setari3ToolStripMenuItem";
            setari3ToolStripMenuItem.Size = new Size(152, 22);
            setari3ToolStripMenuItem.Text = "setari3";
            // 
            // Skins
            // 
            AutoScaleBaseSize = new Size(5, 13);
            BackColor = Color.FromArgb(9, 79, 139);
            ClientSize = new Size(501, 310);
            Controls.Add(groupBox1);
            Controls.Add(btn_save);
            Controls.Add(menuStrip1);
            ForeColor = Color.White;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "Skins";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Setari interfata vanzare";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)pictureBox2).EndInit();
            ((ISupportInitialize)pictureBox1).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private void btn_close_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        private void btn_save_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Standard is stored as an empty line, and only the Christmas choice writes a
                // name, which matches the single comparison in FillValues.
                string skin = "";
                if (this.radio_craciun.Checked) {
                    skin = "christmas";
                }
                string skin_path = vfu.root_path + "/config/skin.conf";
                // Deleting first makes AppendText start from an empty file, so the file holds only
                // the latest choice rather than a growing list.
                if (System.IO.File.Exists(skin_path))
                {
                    System.IO.File.Delete(skin_path);
                }
                // AppendText creates the file but not its folder, so a missing config directory
                // throws and lands in the catch.
                System.IO.StreamWriter sw = System.IO.File.AppendText(skin_path);
                sw.WriteLine(skin);
                sw.Close();
                sw.Dispose();
                this.Close();
            }
            catch (System.Exception ex)
            {
                // If the delete succeeded but the write failed, the file stays missing.
                this.mylog.LogMessage("Skins::Save EX=" + ex.ToString());
            }
        }

        private void setari2ToolStripMenuItem_MouseHover(object sender, EventArgs e)
        {

        }
    }
}
