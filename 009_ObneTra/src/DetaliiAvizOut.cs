/*
 * Shows one delivery note (aviz) in a form. LoadAviz reads the note header from AVIZE by series
 * and number, then reads its product lines from AVIZE_PROD by the header ID. It writes both as a
 * self-contained XHTML page into a temp folder under the VFUtils root path and points the embedded
 * WebBrowser at that file. The caller supplies the connection and VFUtils instance, and the form
 * keeps them for its lifetime. The customer, employee and product names come from VFUtils lookups.
 * Any exception inside LoadAviz is logged and swallowed, so the caller gets no failure signal and
 * the browser keeps whatever it showed before.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Data;

namespace ObneTra
{
    public partial class DetaliiAvizOut : Form
    {
        /// <summary>
        /// Firebird connection handed in by the caller; this form only creates commands on it and
        /// never opens or closes it.
        /// </summary>
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        /// <summary>
        /// Logger created per form instance and written only from the catch block in LoadAviz.
        /// </summary>
        private vflog mylog;

        /// <summary>
        /// Shared helper that supplies the root path, the random file suffix, the client date
        /// format and the name lookups.
        /// </summary>
        private VFUtils vfu;

        public DetaliiAvizOut(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon,VFUtils vfu)
        {
            // Must run before anything else so webBrowser_my exists when LoadAviz later navigates
            // it.
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Builds and shows the page for series seria_Aviz and number nr_Aviz. seria_Aviz must not
        /// be null: Trim is called on it before any query runs, and the resulting exception is only
        /// logged.
        /// </summary>
        public void LoadAviz(string seria_Aviz, int nr_Aviz)
        {
            try
            {
                string destTemp = vfu.root_path + "/temp";
                if (!Directory.Exists(destTemp))
                {
                    Directory.CreateDirectory(destTemp);
                }

                // The name joins the trimmed series, the number and a number drawn between 1000000
                // and 9999999. For example, series "AB ", number 12 and suffix 4821937 give
                // Aviz_AB_12_4821937.html, so repeated openings of the same note normally get
                // different files.
                string finalPath = destTemp + "/Aviz_" + seria_Aviz.Trim() + "_" + nr_Aviz + "_" + vfu.RandomNumber(1000000, 9999999) + ".html";
                // An existing file has to go first because AppendText would add to its end,
                // leaving a second html document after the old one.
                if (File.Exists(finalPath))
                {
                    File.Delete(finalPath);
                }

                // AppendText creates the file when it is absent. This one writer stays open until
                // the footer, and every WriteLine below goes to it.
                System.IO.StreamWriter file = System.IO.File.AppendText(finalPath);
                
                // Head with inline CSS: mt2 styles the title line, red1 styles highlighted
                // amounts, and tbl1/bl1 give a borderless table with dashed row separators. The
                // series is HTML-encoded; the number is an int and needs no encoding.
                file.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"><html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title>Detalii Aviz "+WebUtility.HtmlEncode(seria_Aviz)+" "+nr_Aviz+"</title><meta name=\"author\" content=\"(c)2011 Northwind Soft SRL /// Generat de S2S::POS si contabilitate primara. www.pos-vendor.example\"></meta><style type=\"text/css\">"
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

                
                IDbCommand cmdCe = vfdbcon.CreateCommand();
                // The series is bound as the @seria parameter, while the number goes into the SQL
                // as the text of the int.
                cmdCe.CommandText = "SELECT ID,VALOARE_CU_TVA,DATA_EMITERII,BENEFICIAR,ANGAJAT FROM AVIZE WHERE SERIA=@seria AND NR='"+nr_Aviz+"'";
                IDbDataParameter paramSeria = cmdCe.CreateParameter();
                paramSeria.ParameterName = "@seria";
                paramSeria.Value = seria_Aviz;
                cmdCe.Parameters.Add(paramSeria);
                IDataReader readerCe = cmdCe.ExecuteReader();

                // These defaults stand when no header row matches or a column is NULL. The ID
                // stays 0, so the line query asks for AVIZ_ID=0. The date shows the current time,
                // and -1 is passed to both name lookups.
                int avizecommandId = 0;
                decimal valoarecutva = 0;
                DateTime dataemitereii = DateTime.Now;
                int beneficiar = -1;
                int emis_de = -1;
                // Only the first returned row is read; any further rows with the same series and
                // number are ignored.
                if (readerCe.Read())
                {
                    if (!readerCe.IsDBNull(0))
                    {
                        avizecommandId = readerCe.GetInt32(0);
                    }
                    if (!readerCe.IsDBNull(1))
                    {
                        valoarecutva = readerCe.GetDecimal(1);
                    }
                    if (!readerCe.IsDBNull(2))
                    {
                        dataemitereii = readerCe.GetDateTime(2);
                    }
                    if (!readerCe.IsDBNull(3))
                    {
                        beneficiar = readerCe.GetInt32(3);
                    }
                    if (!readerCe.IsDBNull(4))
                    {
                        emis_de = readerCe.GetInt32(4);
                    }
                }
                // The header reader is closed before the line query runs on the same connection.
                readerCe.Close();
                readerCe.Dispose();
                cmdCe.Dispose();


                // The window caption uses the series as given, untrimmed, unlike the file name.
                this.Text = "Detalii Aviz: " + seria_Aviz + " " + nr_Aviz;

                // The date is formatted with vfu.clientdateformat, so its layout follows that
                // setting.
                file.WriteLine("<span class=\"mt2\"><strong>Aviz: Seria: " + WebUtility.HtmlEncode(seria_Aviz) + ", Nr: " + nr_Aviz + "/" + WebUtility.HtmlEncode(dataemitereii.ToString(vfu.clientdateformat)) + "</strong></span><br/>");
                file.WriteLine("<strong>Beneficiar:</strong> " + WebUtility.HtmlEncode(vfu.GetNumeDistribuitor(beneficiar)) + "<br/>");
                // The total uses decimal's default ToString, with no rounding and the current
                // culture's decimal separator.
                file.WriteLine("<strong>Total brut:</strong> <span class=\"red1\">" + valoarecutva + "</span><br/>");
                file.WriteLine("<strong>Emis de:</strong> <span class=\"red1\">" + WebUtility.HtmlEncode(vfu.GetNumeAngajat(emis_de)) + "</span><br/>");


                // Nine header columns; each row built below must emit its cells in the same order.
                file.WriteLine("<div class=\"mt1\"><table class=\"tbl1\"><tr>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Nr.Crt.</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Cant</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Cod produs</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Denumirea produselor si a serviciilor</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Pret/UM fara tva</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Valoare TVA</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Valoare Net</strong></td>"
                        + "<td class=\"bl1\" align=\"left\"><strong>Pret BRUT / UM</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Valoare BRUT</strong></td>"
                      + "</tr>");


                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT PROD_ID,CANTITATEA,PRET_FINAL_FARA_TVA,TVA_VAL,BRUT FROM AVIZE_PROD WHERE AVIZ_ID=" + avizecommandId;

                IDataReader reader = cmd.ExecuteReader();

                // contor numbers rows from 1 in the order the reader returns them; the query has
                // no ORDER BY.
                int contor = 1;
                while (reader.Read())
                {
                    // Each NULL column falls back to an empty string or 0, so a line with a NULL
                    // quantity shows 0 for quantity and both totals.
                    string prod_id = "";
                    if (!reader.IsDBNull(0))
                    {
                        prod_id = reader.GetString(0);
                    }
                    decimal cantitatea = 0;
                    if (!reader.IsDBNull(1))
                    {
                        cantitatea = reader.GetDecimal(1);
                    }
                    decimal pret_final_fara_tva = 0;
                    if (!reader.IsDBNull(2))
                    {
                        pret_final_fara_tva = reader.GetDecimal(2);
                    }
                    decimal tvaval = 0;
                    if (!reader.IsDBNull(3))
                    {
                        tvaval = reader.GetDecimal(3);
                    }
                    decimal BRUT = 0;
                    if (!reader.IsDBNull(4))
                    {
                        BRUT = reader.GetDecimal(4);
                    }

                    // Net value is the unit price without VAT times quantity. For example, 2.5
                    // units at 10.1234 gives 25.3085, displayed as 25.31. TVA_VAL is shown as read
                    // and is not multiplied by quantity.
                    decimal valoarenet = pret_final_fara_tva * cantitatea;

                    decimal valoareBRUT = BRUT * cantitatea;

                    // Quantity is rounded to 3 decimals, net unit price to 4 and the other amounts
                    // to 2, all with midpoints away from zero, so 0.125 shows as 0.13. The product
                    // code and name are HTML-encoded; numbers are inserted as they are.
                    string row = ""
                        + "<tr>"
                        + "<td class=\"bl1\" align=\"left\">" + contor + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero) + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + WebUtility.HtmlEncode(prod_id) + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + WebUtility.HtmlEncode(vfu.GetNumeProdus(prod_id)) + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + Math.Round(pret_final_fara_tva, 4, MidpointRounding.AwayFromZero).ToString() + "</td>"
                         + "<td class=\"bl1\" align=\"left\">" + Math.Round(tvaval, 2, MidpointRounding.AwayFromZero).ToString() + "</td>"
                         + "<td class=\"bl1\" align=\"left\">" + Math.Round(valoarenet, 2, MidpointRounding.AwayFromZero).ToString() + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + Math.Round(BRUT, 2, MidpointRounding.AwayFromZero).ToString() + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + Math.Round(valoareBRUT, 2, MidpointRounding.AwayFromZero).ToString() + "</td>"
                        + "</tr>";



                    file.WriteLine(row);


                    contor++;
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();

                // Closes the table, div, body and html elements opened above.
                file.WriteLine("</table></div></body></html>");

                // The writer must be closed before navigation so the browser reads the complete
                // file.
                file.Close();
                file.Dispose();

                // new Uri needs an absolute path here. If root_path is relative it throws, and
                // control ends in the catch below.
                webBrowser_my.Url = new Uri(finalPath);
                webBrowser_my.Refresh();
                // Pumps pending window messages so the browser can start loading before control
                // returns to the caller.
                Application.DoEvents();
            }
            catch (Exception e)
            {
                // The log line carries the method, both arguments and the full exception text;
                // nothing is rethrown.
                this.mylog.LogMessage("DetaliiAviz:LoadAviz(" + seria_Aviz + "," + nr_Aviz + ")" + e.ToString());
            }
        }
    }
}
