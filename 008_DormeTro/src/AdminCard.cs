using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace DormeTro
{
    /// <summary>
    /// Asks for the administrator's password or card; admin_logged tells whether it was the
    /// admin's. The seller logged in on the till stays logged in.
    /// </summary>
    public partial class AdminCard : Form
    {
        private FbConnection vfdbcon;
        private VFUtils vfu;
        public bool admin_logged;

        public AdminCard(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // CheckUserByPass overwrites the logged-user fields of the shared vfu. They are saved
            // here so the seller stays logged in.
            int userid = vfu.loggeduserid;
            string username = vfu.loggedusername;
            string rights = vfu.loggeduserrights;
            vfu.CheckUserByPass(box_parola.Text);
            // Only the user named "admin" counts. -1 means no user matched.
            admin_logged = vfu.loggeduserid != -1 && vfu.loggedusername == "admin";
            // The seller is restored whether or not the check passed.
            vfu.loggeduserid = userid;
            vfu.loggedusername = username;
            vfu.loggeduserrights = rights;
            if (admin_logged) Close();
            else
            {
                lbl_info.Text = "Parola/card incorect!";
                box_parola.Text = "";
                box_parola.Focus();
            }
        }

        private void btn_anulare_Click(object sender, EventArgs e)
        {
            admin_logged = false;
            Close();
        }

        private void box_parola_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Stops the Enter key from also reaching the text box.
                e.SuppressKeyPress = true;
                btn_ok_Click(sender, e);
            }
        }
    }
}
