using System;
using System.Windows.Forms;

namespace ObneTra
{
    /// <summary>
    /// Start-up warning (closes itself after 10 s so the start goes on): the MySQL driver (MySQLDriverCS.dll) is missing from the program folder.
    /// </summary>
    public class Alert_MysqlDll : Form
    {
        public Alert_MysqlDll()
        {
            InitializeComponent();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// timer_close starts enabled with a 10000 ms interval, so this closes the warning after 10
        /// s without user input.
        /// </summary>
        private void timer_close_Tick(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // timer_close was created in components, so disposing the container disposes the timer
            // too.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private Timer timer_close;
        private Label label1;
        private Button btn_ok;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer_close = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btn_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // timer_close
            // 
            this.timer_close.Enabled = true;
            this.timer_close.Interval = 10000;
            this.timer_close.Tick += new System.EventHandler(this.timer_close_Tick);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 80);
            this.label1.Text = "Nu am gasit MySQLDriverCS.dll in directorul programului!\nSincronizarea stocului cu serverul MySQL nu va functiona. Restul programului functioneaza normal.";
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(337, 100);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.Text = "OK";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // Alert_MysqlDll
            // 
            this.AcceptButton = this.btn_ok;
            this.ClientSize = new System.Drawing.Size(424, 135);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Alert_MysqlDll";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Atentie!";
            this.ResumeLayout(false);
        }
    }
}
