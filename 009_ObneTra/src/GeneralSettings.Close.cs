/*
 * An event handler closes this form and ignores its sender and event arguments.
 */
using Google.Apis.Auth.OAuth2;
using Google.Apis.Drive.v3.Data;
using Google.Apis.Drive.v3;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using Newtonsoft.Json;
using System;
using System.Web;
using System.Windows.Forms;

namespace ObneTra
{
    public partial class GeneralSettings : Form
    {
        private void btn_close_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, whose handlers can cancel it, then FormClosed.
            Close();
        }
    }
}
