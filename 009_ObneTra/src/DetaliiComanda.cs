/*
 * Shows one parts order (comanda) in a form. LoadComanda reads the order header from COMENZI_PIESE
 * by ID and its lines from COMENZI_PIESE_PROD. It writes them as an XHTML page into a temp folder
 * under the VFUtils root path and points the embedded WebBrowser at that file. The customer,
 * recipient and product names come from text columns stored with the order. VFUtils is used only
 * for the path, the file suffix, the date format and the per-line value from GetVolumProdus. Any
 * exception is logged and swallowed, so a failed load leaves the browser as it was.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Data;

namespace ObneTra
{
    public partial class DetaliiComanda : Form
    {
        /// <summary>
        /// Connection passed in by the caller; commands are created on it here, but it is never
        /// opened or closed by this form.
        /// </summary>
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        /// <summary>
        /// Logger created per form and written only from the catch block in LoadComanda.
        /// </summary>
        private vflog mylog;

        /// <summary>
        /// Shared helper for the root path, the random file suffix, the date format and the product
        /// volume lookup.
        /// </summary>
        private VFUtils vfu;

        public DetaliiComanda(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon,VFUtils vfu)
        {
            // Runs first so webBrowser_my exists before LoadComanda navigates it.
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// comanda_id is inserted as the text of the int into both queries, the title, the caption
        /// and the file name.
        /// </summary>
        public void LoadComanda(int comanda_id)
        {
            try
            {
                string destTemp = vfu.root_path + "/temp";
                if (!Directory.Exists(destTemp))
                {
                    Directory.CreateDirectory(destTemp);
                }

                // For example, order 42 with suffix 5038271 gives comanda_42_5038271.html; the
                // random part keeps repeated openings from normally sharing a file.
                string finalPath = destTemp + "/comanda_" + comanda_id + "_" + vfu.RandomNumber(1000000, 9999999) + ".html";

                // Needed because AppendText would otherwise append a second document to an
                // existing file with the same name.
                if (File.Exists(finalPath))
                {
                    File.Delete(finalPath);
                }

                // One writer, kept open until the footer, receives every WriteLine below.
                System.IO.StreamWriter file = System.IO.File.AppendText(finalPath);
                
                
                // Head and inline CSS are the same as the other detail views: mt2 for the title,
                // red1 for highlighted amounts, tbl1/bl1 for the dashed-row table.
                file.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"><html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title>Detalii comanda "+comanda_id+"</title><meta name=\"author\" content=\"(c)2011 Northwind Soft SRL /// Generat de S2S::POS si contabilitate primara. www.pos-vendor.example\"></meta><style type=\"text/css\">"
                               + ".mt1 {"
                              + "	font-family: Arial, Helvetica, sans-serif;"
                              + "	font-size: 12px;"
                              + "	color: #000;"
                              + "}"
                              + ".mt2 {"
                              + "	font-family: Arial, Helvetica, sans-serif;"
                              + "	font-size: 16px;"
                              + "	color: #000;"
                              + "}"
                              + ".red1 {"
                              + "	color: #F00;"
                              + "}"
                              + " .tbl1 {"
                              + "	border: 0px;"
                              + "	padding:2px;"
                              + "	border-spacing:0px;"
                              + "}"
                              + ".bl1 {"
                              + "	border-top-width: 1px;"
                              + "	border-right-width: 1px;"
                              + "	border-bottom-width: 1px;"
                              + "	border-left-width: 1px;"
                              + "	border-top-style: none;"
                              + "	border-right-style: none;"
                              + "	border-bottom-style: dashed;"
                              + "	border-left-style: none;"
                              + "	border-top-color: #666;"
                              + "	border-right-color: #666;"
                              + "	border-bottom-color: #666;"
                              + "	border-left-color: #666;"
                              + "} </style></head><body>");

                FirebirdSql.Data.FirebirdClient.FbCommand cmdCe = vfdbcon.CreateCommand();
                // Header lookup by order ID; only the first returned row is read.
                cmdCe.CommandText = "SELECT BENEFICIAR,BENEFICIAR_NUME,DATA_COMANDA,ANGAJAT,OBS,TOTAL_BRUT,DESTINATAR,DESTINATAR_NUME FROM COMENZI_PIESE WHERE ID=" + comanda_id + "";
                IDataReader readerCe = cmdCe.ExecuteReader();

                // Defaults used when no order matches or a column is NULL: empty names and
                // remarks, total 0 and the current date.
                string beneficiarNume = "";
                DateTime datacomanda = DateTime.Now;
                string obs = "";
                decimal totalbrut = 0;
                string destinatar_nume = "";
                if (readerCe.Read())
                {
                    if (!readerCe.IsDBNull(0))
                    {
                        readerCe.GetInt32(0);
                    }
                    if (!readerCe.IsDBNull(1))
                    {
                        beneficiarNume = readerCe.GetString(1);
                    }
                    if (!readerCe.IsDBNull(2))
                    {
                        datacomanda = readerCe.GetDateTime(2);
                    }
                    if (!readerCe.IsDBNull(4))
                    {
                        obs = readerCe.GetString(4);
                    }
                    if (!readerCe.IsDBNull(5))
                    {
                        totalbrut = readerCe.GetDecimal(5);
                    }
                    if (!readerCe.IsDBNull(6))
                    {
                        readerCe.GetInt32(6);
                    }
                    if (!readerCe.IsDBNull(7))
                    {
                        destinatar_nume = readerCe.GetString(7);
                    }
                }
                // The header reader is closed before the line query runs on the same connection.
                readerCe.Close();
                readerCe.Dispose();
                cmdCe.Dispose();


                this.Text = "Detalii comanda " + comanda_id;

                // The date is formatted with vfu.clientdateformat and then HTML-encoded.
                file.WriteLine("<span class=\"mt2\"><strong>Comanda: " + comanda_id + "/" + WebUtility.HtmlEncode(datacomanda.ToString(vfu.clientdateformat)) + "</strong></span><br/>");
                file.WriteLine("<strong>Client: </strong> " + WebUtility.HtmlEncode(beneficiarNume) + "<br/>");
                file.WriteLine("<strong>Destinatar: </strong> " + WebUtility.HtmlEncode(destinatar_nume) + "<br/>");
                // The total is written with decimal's default formatting, unrounded and
                // culture-dependent.
                file.WriteLine("<strong>Total brut: </strong> <span class=\"red1\">" + totalbrut + "</span><br/>");
                // The remarks are HTML-encoded, so text containing < or & shows literally instead
                // of becoming markup.
                file.WriteLine("<strong>Obs: </strong> " + WebUtility.HtmlEncode(obs) + "<br/>");


                // Eight columns; the last one holds two values stacked with a line break, matching
                // the last cell of each row.
                file.WriteLine("<div class=\"mt1\"><table class=\"tbl1\" width=\"100%\"><tr>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Nr.Crt.</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Stare</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Cod produs</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Denumire</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>UM</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Cant</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Brut</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Greut comanda<br/>Greut BD</strong></td>"
                      + "</tr>"
                  );

                IDbCommand cmd = vfdbcon.CreateCommand();
                // Lines are selected by order ID with no ORDER BY, so rows appear in the
                // database's return order.
                cmd.CommandText = "SELECT PROD_ID, CANTITATEA, PRET_BRUT,UM_STR,STATUS,PROD_NUME,GREUT_UM FROM COMENZI_PIESE_PROD WHERE COMANDA_ID=" + comanda_id;

                IDataReader reader = cmd.ExecuteReader();

                // Running row number shown in the first column, starting at 1.
                int contor = 1;
                while (reader.Read())
                {
                    // PROD_ID, CANTITATEA and PRET_BRUT are read without a NULL check. A NULL in
                    // any of them throws, the catch logs it, and the page is never shown.
                    string prod_id = reader.GetString(0);
                    decimal cantitatea = reader.GetDecimal(1);
                    // Quantity is rounded to 3 decimals and the price to 2, midpoint away from
                    // zero, so 1.2345 becomes 1.235 and 9.995 becomes 10.00.
                    cantitatea=Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero);
                    decimal pret_brut = reader.GetDecimal(2);
                    pret_brut=Math.Round(pret_brut, 2, MidpointRounding.AwayFromZero);
                    string umstr = "";
                    // The remaining columns are optional: NULL leaves an empty string or 0.
                    if (!reader.IsDBNull(3))
                    {
                        umstr = reader.GetString(3);
                    }
                    string status = "";
                    if (!reader.IsDBNull(4))
                    {
                        status = reader.GetString(4);
                    }
                    string prod_nume = "";
                    if (!reader.IsDBNull(5))
                    {
                        prod_nume = reader.GetString(5);
                    }
                    decimal greut_um = 0;
                    if (!reader.IsDBNull(6))
                    {
                        greut_um = reader.GetDecimal(6);
                    }

                    // One GetVolumProdus call per line, keyed by product code.
                    decimal vol_cat = vfu.GetVolumProdus(prod_id);

                    // The product code, name, unit and status are HTML-encoded. The last cell
                    // shows the stored GREUT_UM over the GetVolumProdus value, neither rounded.
                    string row = ""
                        + "<tr>"
                        + "<td class=\"bl1\" align=\"left\">" + (contor) + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + WebUtility.HtmlEncode(status) + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + WebUtility.HtmlEncode(prod_id) + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + WebUtility.HtmlEncode(prod_nume) + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + WebUtility.HtmlEncode(umstr) + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + cantitatea + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + pret_brut + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + greut_um + "<br/>" + vol_cat + "</td>"
                        + "</tr>";




                    file.WriteLine(row);


                    contor++;
                }
                // Reader and command are released once all lines are written.
                reader.Close();
                reader.Dispose();
                cmd.Dispose();




                file.WriteLine("</table></div></body></html>");

                // The file is closed before navigation so the browser reads it complete.
                file.Close();
                file.Dispose();

                // new Uri requires an absolute path; a relative root_path makes it throw into the
                // catch below.
                webBrowser_my.Url = new Uri(finalPath);
                webBrowser_my.Refresh();
                // Lets pending window messages run so the browser can begin loading.
                Application.DoEvents();
            }
            catch (Exception e)
            {
                // The log line carries the order ID and the full exception; nothing is rethrown to
                // the caller.
                this.mylog.LogMessage("DetaliiComanda:LoadComanda(" + comanda_id + ")" + e.ToString());
            }
        }
    }
}
