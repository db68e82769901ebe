using System;
using System.Net;
using System.Net.Mail;
using System.Text;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Sends the program's e-mails through the SMTP server of the e-mail settings (EmailServer as
    /// "host" or "host:port", EmailUser, EmailPass): the sales report of the receipts not mailed
    /// yet, and the notice of a CRM task to the employee responsible for it.
    /// </summary>
    public class EmailSender
    {
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private vflog mylog;

        public EmailSender(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            // A connection handed over closed (the bar's mail at exit, after it disconnected) is opened again.
            if (vfdbcon.State != System.Data.ConnectionState.Open) vfdbcon.Open();
            vfu.LoadSetariEmailSms();
        }

        private void Send(string to, string subject, string body)
        {
            string host = vfu.email_server;
            int port = 587;
            int colon = host.LastIndexOf(':');
            if (colon > 0)
            {
                int.TryParse(host.Substring(colon + 1), out port);
                host = host.Substring(0, colon);
            }
            string from = vfu.email_userName.Contains("@") ? vfu.email_userName : "noreply@" + host;
            using (SmtpClient smtp = new SmtpClient(host, port))
            using (MailMessage msg = new MailMessage(from, to, subject, body))
            {
                // Port 25 and a relay on this machine are plain SMTP; the submission ports use TLS.
                smtp.EnableSsl = port != 25 && host != "localhost" && host != "127.0.0.1";
                if (vfu.email_userName.Length > 0) smtp.Credentials = new NetworkCredential(vfu.email_userName, vfu.email_userPass);
                msg.BodyEncoding = Encoding.UTF8;
                smtp.Send(msg);
            }
        }

        private static decimal Sum(FbDataReader rd, int i)
        {
            return rd.IsDBNull(i) ? 0 : rd.GetDecimal(i);
        }

        /// <summary>
        /// Mails the totals of the receipts not reported yet (BON_FISCAL.ZMAIL=0) to the report
        /// address (EmailFwd1) and marks them as reported. Returns false when nothing was sent.
        /// </summary>
        public bool SendSellData()
        {
            try
            {
                if (vfu.email_server.Length == 0 || vfu.email_fwCopy1.Length == 0) return false;
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT POSNR,COUNT(ID),SUM(VALOARE_CU_TVA),SUM(CASH),SUM(CARD),SUM(CEC),SUM(TICHET),MIN(ID),MAX(ID),MIN(DATA_ADD),MAX(DATA_ADD) "
                    + "FROM BON_FISCAL WHERE ZMAIL=0 GROUP BY POSNR ORDER BY POSNR";
                FbDataReader rd = cmd.ExecuteReader();
                StringBuilder body = new StringBuilder();
                body.AppendLine("Raport vanzari " + vfu.NumeFirma + " generat la " + DateTime.Now.ToString("dd.MM.yyyy HH:mm"));
                body.AppendLine();
                decimal total = 0;
                int bonuri = 0, maxId = 0;
                while (rd.Read())
                {
                    decimal t = rd.IsDBNull(2) ? 0 : rd.GetDecimal(2);
                    bonuri += rd.GetInt32(1);
                    total += t;
                    maxId = Math.Max(maxId, rd.GetInt32(8));
                    body.AppendLine("Casa " + (rd.IsDBNull(0) ? 1 : rd.GetInt32(0)) + ": " + rd.GetInt32(1) + " bonuri (nr. " + rd.GetValue(7) + " - " + rd.GetValue(8) + "), "
                        + rd.GetDateTime(9).ToString("dd.MM.yyyy HH:mm") + " - " + rd.GetDateTime(10).ToString("dd.MM.yyyy HH:mm"));
                    body.AppendLine("   Total: " + t + "  Numerar: " + Sum(rd, 3) + "  Card: " + Sum(rd, 4) + "  Cec: " + Sum(rd, 5) + "  Tichete: " + Sum(rd, 6));
                }
                rd.Close();
                cmd.Dispose();
                if (bonuri == 0) return false;
                body.AppendLine();
                body.AppendLine("TOTAL: " + bonuri + " bonuri, " + total + " lei");
                Send(vfu.email_fwCopy1, "Raport vanzari " + vfu.NumeFirma + " " + DateTime.Now.ToString("dd.MM.yyyy HH:mm"), body.ToString());
                // Only the receipts counted above are marked; later ones wait for the next report.
                cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "UPDATE BON_FISCAL SET ZMAIL=1 WHERE ZMAIL=0 AND ID<=@maxid";
                cmd.Parameters.AddWithValue("@maxid", maxId);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("EmailSender::SendSellData " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Mails task task_id (CRM_SARCINI) to the e-mail address of its responsible employee.
        /// mode "new" announces a new task, anything else a changed one.
        /// </summary>
        public bool TrimiteMail4task(int task_id, string mode)
        {
            try
            {
                if (vfu.email_server.Length == 0) return false;
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT S.NUME,S.DESCRIERE,S.DATA_START,S.RESPONSABIL_NUME,A.EMAIL FROM CRM_SARCINI S LEFT JOIN ANGAJAT A ON A.ID=S.RESPONSABIL_ID WHERE S.ID=@id";
                cmd.Parameters.AddWithValue("@id", task_id);
                FbDataReader rd = cmd.ExecuteReader();
                string nume = "", descriere = "", responsabil = "", email = "";
                DateTime start = DateTime.Now;
                if (rd.Read())
                {
                    if (!rd.IsDBNull(0)) nume = rd.GetString(0);
                    if (!rd.IsDBNull(1)) descriere = rd.GetString(1);
                    if (!rd.IsDBNull(2)) start = rd.GetDateTime(2);
                    if (!rd.IsDBNull(3)) responsabil = rd.GetString(3);
                    if (!rd.IsDBNull(4)) email = rd.GetString(4);
                }
                rd.Close();
                cmd.Dispose();
                if (email.Length == 0) return false;
                string subiect = (mode == "new" ? "Sarcina noua: " : "Sarcina modificata: ") + nume;
                Send(email, subiect, "Buna ziua " + responsabil + ",\r\n\r\n" + subiect + "\r\nTermen: " + start.ToString("dd.MM.yyyy HH:mm")
                    + "\r\n\r\n" + descriere + "\r\n\r\n" + vfu.NumeFirma);
                return true;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("EmailSender::TrimiteMail4task(" + task_id + ") " + ex.ToString());
                return false;
            }
        }
    }
}
