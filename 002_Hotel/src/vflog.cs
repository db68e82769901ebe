/*
 * Appends timestamped messages to a daily file in a log folder under the working directory;
 * ShowError also shows them in an error box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Hotel {
	public class vflog {
		public vflog() {
		}

		public  void ShowError(string errortext) {	
			MessageBox.Show(errortext, "ELNOTIX::Harbor Suites - EROARE",MessageBoxButtons.OK,MessageBoxIcon.Error);		
			LogMessage(errortext);
		}

		public  void LogMessage(string message) {
			if(!Directory.Exists("log")) {
				Directory.CreateDirectory("log");
			}
			StreamWriter SW;
			// Month and day are not zero-padded.
			SW=File.AppendText("log/elnotix_harbor_suites_log_"+DateTime.Now.Year+"_"+DateTime.Now.Month+"_"+DateTime.Now.Day+".log");
			SW.WriteLine(DateTime.Now.ToLongTimeString()+"_"+message);
			SW.Close();
		}
	}
}
