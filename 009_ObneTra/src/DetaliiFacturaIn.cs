/*
 * Shows one received document, such as a supplier invoice, in a form. LoadFactura takes the
 * document number and supplier ID and reads the header from RECEPTIE_FACTURI. It then reads the
 * received product lines from RECEPTIE_PROD joined to RECEPTIE and writes both as an XHTML page in
 * a temp folder under the VFUtils root path, which the embedded WebBrowser opens. For each line it
 * derives VAT per unit, markup and sale prices, falling back to VFUtils product prices when the
 * stored ones are zero. When the header names an exchange currency, foreign amounts are added. Any
 * exception is logged and swallowed.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Data;

namespace ObneTra
{
    public partial class DetaliiFacturaIn : Form
    {
        /// <summary>
        /// Caller-owned connection; this form only creates commands on it.
        /// </summary>
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        /// <summary>
        /// Logger created per form and written only from the catch in LoadFactura.
        /// </summary>
        private vflog mylog;

        /// <summary>
        /// Shared helper for the path, file suffix, date format, document-type text, VAT
        /// calculation, prices and names.
        /// </summary>
        private VFUtils vfu;

        public DetaliiFacturaIn(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon,VFUtils vfu)
        {
            // Runs first so webBrowser_my exists before LoadFactura navigates it.
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// nr_factura is bound as a parameter in both queries, while furnizor_id is inserted as the
        /// text of the int.
        /// </summary>
        public void LoadFactura(string nr_factura,int furnizor_id)
        {
            try
            {
                string destTemp = vfu.root_path + "/temp";
                if (!Directory.Exists(destTemp))
                {
                    Directory.CreateDirectory(destTemp);
                }

                // The number goes through LeaveJustText before it enters the file name, while the
                // random part between 1000000 and 9999999 normally separates repeated openings.
                string finalPath = destTemp + "/factura_" + vfu.LeaveJustText(nr_factura) + "_" + vfu.RandomNumber(1000000, 9999999) + ".html";
                // Removed first because AppendText would otherwise write after the old content.
                if (File.Exists(finalPath))
                {
                    File.Delete(finalPath);
                }

                // This single writer stays open until the footer and receives every WriteLine
                // below.
                System.IO.StreamWriter file = System.IO.File.AppendText(finalPath);

                // The title carries the HTML-encoded number. The CSS classes are the same as in
                // the other detail views.
                file.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"><html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title>Detalii " + WebUtility.HtmlEncode(nr_factura) + "</title><meta name=\"author\" content=\"(c)2011 Northwind Soft SRL /// Generat de S2S::POS si contabilitate primara. www.pos-vendor.example\"></meta><style type=\"text/css\">"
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
                // The header is matched on number and supplier together. Only the first returned
                // row is read, and a null number is bound as an empty string.
                cmdCe.CommandText = "SELECT ID,TOTAL_CU_TVA,TVA_DEDUCTIBIL,DATA_ADD,TIP_DOCUMENT,EXCHANGE_NAME,EXCHANGE_RATE,EXCHANGE_BRUT FROM RECEPTIE_FACTURI WHERE NR_FACTURA=@nr_factura AND FURNIZOR="+furnizor_id;
                IDbDataParameter paramFacturaCe = cmdCe.CreateParameter();
                paramFacturaCe.ParameterName = "@nr_factura";
                paramFacturaCe.Value = nr_factura ?? "";
                cmdCe.Parameters.Add(paramFacturaCe);
                IDataReader readerCe = cmdCe.ExecuteReader();

                // Defaults used when nothing matches or a column is NULL. An empty exchange_name
                // turns off every foreign-currency output below.
                decimal totalcutva = 0;
                decimal TVA_DEDUCTIBIL = 0;
                DateTime data_add = DateTime.Now;
                string tip_document = "";
                string exchange_name = "";
                decimal exchange_rate = 0;
                decimal exchange_brut = 0;

                if (readerCe.Read())
                {
                    if (!readerCe.IsDBNull(0))
                    {
                        readerCe.GetInt32(0);
                    }
                    if (!readerCe.IsDBNull(1))
                    {
                        totalcutva = readerCe.GetDecimal(1);
                    }
                    if (!readerCe.IsDBNull(2))
                    {
                        TVA_DEDUCTIBIL = readerCe.GetDecimal(2);
                    }
                    if (!readerCe.IsDBNull(3))
                    {
                        data_add = readerCe.GetDateTime(3);
                    }
                    if (!readerCe.IsDBNull(4))
                    {
                        tip_document = readerCe.GetString(4);
                    }
                    if (!readerCe.IsDBNull(5))
                    {
                        exchange_name = readerCe.GetString(5);
                    }
                    if (!readerCe.IsDBNull(6))
                    {
                        exchange_rate = readerCe.GetDecimal(6);
                    }
                    if (!readerCe.IsDBNull(7))
                    {
                        exchange_brut = readerCe.GetDecimal(7);
                    }
                }
                // The header reader is closed before the line query runs on the same connection.
                readerCe.Close();
                readerCe.Dispose();
                cmdCe.Dispose();

                // The stored document-type code is turned into display text, which heads both the
                // caption and the page.
                string tipdocument = vfu.GetTipDocumentText(tip_document);
                


                this.Text = "Detalii " + tipdocument + " " + nr_factura;

                file.WriteLine("<span class=\"mt2\"><strong>" + WebUtility.HtmlEncode(tipdocument) + ": " + WebUtility.HtmlEncode(nr_factura) + "/" + WebUtility.HtmlEncode(data_add.ToString(vfu.clientdateformat)) + "</strong></span><br/>");
                file.WriteLine("<strong>Furnizor:</strong> " + WebUtility.HtmlEncode(vfu.GetNumeDistribuitor(furnizor_id)) + "<br/>");
                // Both totals use decimal's default formatting, unrounded and culture-dependent.
                file.WriteLine("<strong>Total brut:</strong> <span class=\"red1\">"+totalcutva+"</span> TVA deductibil: "+TVA_DEDUCTIBIL+"<br/>");

                // Printed only when a currency name is stored. For example, EXCHANGE_BRUT 100 with
                // rate 4.9 for EUR prints "Total brut in EUR: 100(1 EUR = 4.9 Lei )".
                if (exchange_name != "")
                {
                    file.WriteLine("<strong>Total brut in " + WebUtility.HtmlEncode(exchange_name) + "</strong>: " + exchange_brut + "(1 " + WebUtility.HtmlEncode(exchange_name) + " = " + exchange_rate + " Lei )<br/>");
                }

                // Ten columns, the last with an empty header; each row below ends with a matching
                // empty cell.
                file.WriteLine("<div class=\"mt1\"><table class=\"tbl1\"><tr>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Nr.Crt.</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Cant</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Cod produs</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Denumirea produselor si a serviciilor</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Net intrare pe UM</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>TVA pe UM</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Adaos comercial</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Valoare vanzare fara TVA / UM</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"><strong>Valoare amanunt / UM</strong></td>"
                      + "<td class=\"bl1\" align=\"left\"></td>"
                      + "</tr>");


                IDbCommand cmd = vfdbcon.CreateCommand();
                // Lines are gathered from every RECEPTIE row matching the number and supplier,
                // joined through RP.REC_ID, so all receptions filed under that document are listed
                // together.
                cmd.CommandText = "SELECT RP.PROD_ID,RP.CANTITATEA,RP.VALOARE_BUC,RP.PROC_TVA,RP.PRETCLIENT_NET,RP.PRETCLIENT_BRUT,RP.EUR_VAL FROM RECEPTIE_PROD RP JOIN RECEPTIE R ON(RP.REC_ID = R.ID) WHERE R.NR_FACTURA=@nr_factura AND FURNIZOR="+furnizor_id;
                IDbDataParameter paramFactura = cmd.CreateParameter();
                paramFactura.ParameterName = "@nr_factura";
                paramFactura.Value = nr_factura ?? "";
                cmd.Parameters.Add(paramFactura);

                IDataReader reader = cmd.ExecuteReader();

                // Row counter from 1, in database return order since there is no ORDER BY.
                int contor = 1;
                while (reader.Read())
                {
                    // Each NULL column falls back to an empty string or 0 before the calculations
                    // below.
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
                    decimal valoare_buc = 0;
                    if (!reader.IsDBNull(2))
                    {
                        valoare_buc = reader.GetDecimal(2);
                    }
                    decimal tvaproc = 0;
                    if (!reader.IsDBNull(3))
                    {
                        tvaproc = reader.GetDecimal(3);
                    }

                    decimal pretclientnet = 0;
                    if (!reader.IsDBNull(4))
                    {
                        pretclientnet = reader.GetDecimal(4);
                    }

                    decimal pretclientbrut = 0;
                    if (!reader.IsDBNull(5))
                    {
                        pretclientbrut = reader.GetDecimal(5);
                    }

                    decimal eur_val = 0;
                    if (!reader.IsDBNull(6))
                    {
                        eur_val = reader.GetDecimal(6);
                    }

                    decimal valoarenet = valoare_buc * cantitatea;

                    // VAT per unit comes from CALC_GetTvaValueProd, using the net purchase value
                    // per unit and the stored VAT percentage.
                    decimal valoareTVA = vfu.CALC_GetTvaValueProd(valoare_buc, tvaproc);

                    // A stored sale price of 0, including one that was NULL, is replaced by the
                    // value GetPretProdus returns for the product. The row then shows that price
                    // and the markup computed from it.
                    if (pretclientnet == 0)
                    {
                        pretclientnet = vfu.GetPretProdus(prod_id);
                    }

                    // The same fallback applies to the gross sale price, through
                    // GetPretBrutProdus.
                    if (pretclientbrut == 0)
                    {
                        pretclientbrut = vfu.GetPretBrutProdus(prod_id);
                    }

                    // Markup per unit is the net sale price minus the net purchase price. For
                    // example, 10.00 minus 8.50 gives 1.50; a negative result is shown as is.
                    decimal adaoscomercial = pretclientnet - valoare_buc;

                    decimal adaosgeneral = pretclientbrut - pretclientnet;

                    // The fifth cell is left open here so the optional foreign-currency value can
                    // be added inside it.
                    string row = ""
                        + "<tr>"
                        + "<td class=\"bl1\" align=\"left\">" + contor + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero) + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + WebUtility.HtmlEncode(prod_id) + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + WebUtility.HtmlEncode(vfu.GetNumeProdus(prod_id)) + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + Math.Round(valoare_buc, 4, MidpointRounding.AwayFromZero).ToString();
                    // Adds EUR_VAL and the currency name in red under the local purchase value,
                    // only when the header has a currency.
                    if (exchange_name != "")
                    {
                        row = row + "<br/><span class=\"red1\">" + eur_val + " " + WebUtility.HtmlEncode(exchange_name) + "<span>";
                    }

                     // Closes the purchase-value cell, then adds VAT, markup and both sale prices,
                     // each rounded to 2 decimals with midpoints away from zero.
                     row = row + "</td><td class=\"bl1\" align=\"left\">" + Math.Round(valoareTVA, 2, MidpointRounding.AwayFromZero).ToString() + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + Math.Round(adaoscomercial, 2, MidpointRounding.AwayFromZero).ToString() + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + Math.Round(pretclientnet, 2, MidpointRounding.AwayFromZero).ToString() + "</td>"
                        + "<td class=\"bl1\" align=\"left\">" + Math.Round(pretclientbrut, 2, MidpointRounding.AwayFromZero).ToString() + "</td>"
                        + "<td class=\"bl1\" align=\"left\"></td>"
                        + "</tr>";




                    // Each row is written as soon as it is built, so a failure partway leaves
                    // earlier rows in the file.
                    file.WriteLine(row);


                    contor++;
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();

                // Closes the table, div, body and html elements opened above.
                file.WriteLine("</table></div></body></html>");

                // Must happen before navigation so the browser reads the complete file.
                file.Close();
                file.Dispose();

                // new Uri needs an absolute path; a relative root_path makes it throw into the
                // catch below.
                webBrowser_my.Url = new Uri(finalPath);
                webBrowser_my.Refresh();
                // Pumps pending messages so the browser can begin loading before control returns.
                Application.DoEvents();
            }
            catch (Exception e)
            {
                // The log line carries the document number, supplier ID and full exception;
                // nothing is rethrown.
                this.mylog.LogMessage("DetaliiFact:LoadFact(" + nr_factura + "," + furnizor_id + ")" + e.ToString());
            }
        }
    }
}
