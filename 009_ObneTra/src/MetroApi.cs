/*
 * Links the local point-of-sale database to a supplier's remote services through a Windows Forms
 * dialog. It downloads the product catalog and merges its items, units, categories and VAT rates
 * into local tables. It downloads the invoice list and single invoices, and uploads daily,
 * monthly, quarterly and weekly sales reports over SFTP. Each invoice's progress is kept in
 * METRO_FACTURI.STARE; FillInvoiceList turns that state into a button caption, and the grid click
 * handler moves it forward one step at a time. The update button runs catalog download,
 * processing, confirmation and invoice listing in that order, passing the catalogVersion field
 * between steps, while SendReports checks METRO_RAPOARTE so a report type and period already
 * recorded is skipped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using RestSharp;
using Newtonsoft.Json;
using FirebirdSql.Data.FirebirdClient;
using Renci.SshNet;

namespace ObneTra
{
    /// <summary>
    /// clasa care face legatura cu Metro prin API
    /// </summary>
    public class MetroApi : System.Windows.Forms.Form
    {
        /// <summary>
        /// Selects the SFTP host for reports: false keeps the sandbox host, true switches the
        /// constructor to the production host.
        /// </summary>
        private bool liveServer_rapoarte = false;//catalog
        /// <summary>
        /// When true, ConfirmaFactura and CatalogConfirm return true at once without contacting the
        /// remote service or writing any file or state.
        /// </summary>
        private bool debugMode = false;
        /// <summary>
        /// The single open connection every command in this form is created from; it is only stored
        /// here, never opened or closed by this class.
        /// </summary>
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        /// <summary>
        /// Log sink for the exceptions that nearly every method catches and swallows, so failures
        /// show up in this log rather than as errors to the caller.
        /// </summary>
        private vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// Read once in the constructor; used as the PARENT of categories created from the catalog
        /// and as the store in which new products get their initial zero stock.
        /// </summary>
        private int defGestId;
        /// <summary>
        /// Fallback VAT id for catalog items whose TaxType is anything other than "VAT".
        /// </summary>
        private int defTvaId;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView_facturi;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.Button btn_upd_catalog;
        private System.Windows.Forms.Panel panel_catalog;
        private System.Windows.Forms.Label lbl_c1;
        private System.Windows.Forms.ProgressBar pb_product;
        private System.Windows.Forms.PictureBox pb_d1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pb_d4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pb_d3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pb_d2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_c2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panelWork;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.Panel panel_metrologo;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvNrColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvDataColumn;
        private System.Windows.Forms.DataGridViewButtonColumn DwlColumn;
        private System.Windows.Forms.Button btn_test;
        private System.Windows.Forms.Button btn_rap;
        private System.Windows.Forms.TextBox box_pass;
        private System.Windows.Forms.Label lbl_pass;
        /// <summary>
        /// True makes the constructor use the production catalog URL and authorization value
        /// instead of the sandbox pair.
        /// </summary>
        private bool liveServer_catalog = true;
        /// <summary>
        /// When false, UploadReport skips the SFTP transfer but still records the report in
        /// METRO_RAPOARTE, so it counts as sent.
        /// </summary>
        private bool uploadFiles = true;
        /// <summary>
        /// The initializer is replaced in the constructor by the "MetroApiKey" setting; the value
        /// is sent as a form field to the document endpoints and embedded in catalog URLs.
        /// </summary>
        private string metro_apikey = "V2SC:....";
        /// <summary>
        /// Replaced in the constructor by the "MetroClientId" setting; SendReports splits it on '_'
        /// and expects exactly three parts for report file names.
        /// </summary>
        private string metro_customerId = "xx_xxxxx_xx";
        /// <summary>
        /// The sandbox and production pairs below are never used directly; the constructor copies
        /// one pair into catalog_url and catalog_auth, and one SFTP host into metro_sftp_server.
        /// </summary>
        private string catalog_sandbox_url = "https://api.sbx.metronom.dev/epos-trader-catalog";
        private string catalog_sandbox_auth = "CATALOG_SANDBOX_AUTH_PLACEHOLDER";
        private string metro_sftp_server_sandbox = "pp2.mft.metronom.com";
        private string catalog_production_url = "https://api.metronom.dev/epos-trader-catalog";
        private string catalog_production_auth = "CATALOG_PRODUCTION_AUTH_PLACEHOLDER";
        private string metro_sftp_server_productie = "mft.metronom.com";
        /// <summary>
        /// Port and credentials below are used together with metro_sftp_server only by
        /// UploadReport.
        /// </summary>
        private int metro_sftp_port = 10138;
        private string metro_sftp_user = "SFTP_USER_PLACEHOLDER";
        private string metro_sftp_pass = "SFTP_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// Effective endpoint values, empty until the constructor has chosen between sandbox and
        /// production.
        /// </summary>
        private string catalog_url = "";
        private string catalog_auth = "";
        private string metro_sftp_server = "";
        /// <summary>
        /// Catalog version shared between steps: btn_upd_catalog_Click loads it from settings,
        /// CatalogProcess overwrites it with the number in the processed catalog's header, and the
        /// click handler compares the two to decide whether to rename and confirm.
        /// </summary>
        private string catalogVersion = "0";

        /// <summary>
        /// Needs an open connection and the shared utility object; it builds the UI, caches default
        /// store and VAT ids, makes sure the working folders exist, picks endpoints and reads
        /// credentials from settings.
        /// </summary>
        public MetroApi(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
        {
            // Must run before the grid styling below, because dataGridView_facturi is only created
            // inside InitializeComponent.
            this.InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            vfu.SetTableStyle(dataGridView_facturi, "Tbl_Gri");
            //
            defGestId = vfu.SET_DEFAUL_GEST();
            // Both defaults are read once here, so later changes to the default store or VAT are
            // not seen by an open form.
            defTvaId = vfu.SET_DEFAUL_TVA();
            //Verificare foldere:
            if (!Directory.Exists(vfu.root_path + "/Metro"))
            {
                // The base folder is created before its children; the subfolders hold, in order,
                // raw invoice lists, invoice XML, confirmation responses, catalog XML and
                // confirmation logs, and report CSVs.
                Directory.CreateDirectory(vfu.root_path + "/Metro");
            }
            if (!Directory.Exists(vfu.root_path + "/Metro/InvoiceList"))
            {
                Directory.CreateDirectory(vfu.root_path + "/Metro/InvoiceList");
            }
            if (!Directory.Exists(vfu.root_path + "/Metro/Invoices"))
            {
                Directory.CreateDirectory(vfu.root_path + "/Metro/Invoices");
            }
            if (!Directory.Exists(vfu.root_path + "/Metro/Confirmation"))
            {
                Directory.CreateDirectory(vfu.root_path + "/Metro/Confirmation");
            }
            if (!Directory.Exists(vfu.root_path + "/Metro/Catalog"))
            {
                Directory.CreateDirectory(vfu.root_path + "/Metro/Catalog");
            }
            if (!Directory.Exists(vfu.root_path + "/Metro/Reports"))
            {
                Directory.CreateDirectory(vfu.root_path + "/Metro/Reports");
            }
            //
            catalog_url = catalog_sandbox_url;
            // Sandbox values are set first and production values override them only when
            // liveServer_catalog is true, so both fields are always filled.
            catalog_auth = catalog_sandbox_auth;
            if (liveServer_catalog)
            {
                catalog_url = catalog_production_url;
                catalog_auth = catalog_production_auth;
            }
            // Same pattern for the report host, driven by liveServer_rapoarte instead.
            metro_sftp_server = metro_sftp_server_sandbox;
            if (liveServer_rapoarte)
            {
                metro_sftp_server = metro_sftp_server_productie;
            }
            //
            metro_apikey = vfu.GetSettingsForItem("MetroApiKey");
            // These settings replace the field initializers and must be loaded before any catalog
            // URL, document request or report name is built.
            metro_customerId = vfu.GetSettingsForItem("MetroClientId");
            // The password box stays hidden until the first click on the reports button;
            // ShowReports reveals it.
            lbl_pass.Visible = false;
            box_pass.Visible = false;
        }

        /// <summary>
        /// Adds a named parameter to any command; a null value is stored as an empty string, so a
        /// missing issuer or recipient is saved as '' rather than as database NULL.
        /// </summary>
        private void AddParam(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter prm = cmd.CreateParameter();
            prm.ParameterName = name;
            prm.Value = value ?? "";
            cmd.Parameters.Add(prm);
        }

        /// <summary>
        /// Drives the per-invoice workflow from the button caption: "Descarca" downloads and then
        /// confirms at once, "Confirma" retries only the confirmation, "Receptioneaza" opens the
        /// receiving dialog, and "Receptionat" or any other caption does nothing.
        /// </summary>
        private void dataGridView_facturi_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Reacts only to the button column, ignores the header row (index -1) and rows
                // whose hidden id cell is empty.
                if ((e.ColumnIndex == DwlColumn.Index) && (e.RowIndex > -1) && (dataGridView_facturi.Rows[e.RowIndex].Cells["InvIdColumn"].Value != null))
                {
                    // FillInvoiceList stores the id as an int, so ToString and Parse round-trip
                    // it; the column's N2 format affects display only, not the stored value.
                    int metro_invoice_id = Int32.Parse(dataGridView_facturi.Rows[e.RowIndex].Cells["InvIdColumn"].Value.ToString());
                    // A button cell with no value makes ToString throw; the outer catch logs it
                    // and leaves the row unchanged.
                    if (dataGridView_facturi.Rows[e.RowIndex].Cells["DwlColumn"].Value.ToString() == "Descarca")
                    {
                        // A successful download flips the caption to "Confirma" first, so if the
                        // confirmation that follows fails, the next click retries only the
                        // confirmation.
                        if (DescarcaFactura(metro_invoice_id))
                        {
                            dataGridView_facturi.Rows[e.RowIndex].Cells["DwlColumn"].Value = "Confirma";
                            dataGridView_facturi.Rows[e.RowIndex].Cells["DwlColumn"].Style.BackColor = vfu.Color_DboAlbastruDeschis;
                            //Confirmare:
                            if (ConfirmaFactura(metro_invoice_id))
                            {
                                dataGridView_facturi.Rows[e.RowIndex].Cells["DwlColumn"].Value = "Receptioneaza";
                                dataGridView_facturi.Rows[e.RowIndex].Cells["DwlColumn"].Style.BackColor = vfu.Color_DboVerdeDeschis;
                            }
                            else
                            {
                                MessageBox.Show("Eroare confirmare document!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Eroare descarcare document!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    else
                    {
                        // Reached after a failed confirmation or when the stored state was "dwl",
                        // meaning the XML is already on disk.
                        if (dataGridView_facturi.Rows[e.RowIndex].Cells["DwlColumn"].Value.ToString() == "Confirma")
                        {
                            if (ConfirmaFactura(metro_invoice_id))
                            {
                                dataGridView_facturi.Rows[e.RowIndex].Cells["DwlColumn"].Value = "Receptioneaza";
                                dataGridView_facturi.Rows[e.RowIndex].Cells["DwlColumn"].Style.BackColor = vfu.Color_DboVerdeDeschis;
                            }
                            else
                            {
                                MessageBox.Show("Eroare confirmare document!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                        else
                        {
                            // Receiving needs the downloaded XML file; on success the caption only
                            // changes on screen, because ProceseazaFactura itself does not write
                            // STARE.
                            if (dataGridView_facturi.Rows[e.RowIndex].Cells["DwlColumn"].Value.ToString() == "Receptioneaza")
                            {
                                //Receptie factura!!
                                if (ProceseazaFactura(metro_invoice_id))
                                {
                                    dataGridView_facturi.Rows[e.RowIndex].Cells["DwlColumn"].Value = "Receptionat";
                                    dataGridView_facturi.Rows[e.RowIndex].Cells["DwlColumn"].Style.BackColor = vfu.Color_DboGriInchis;
                                }
                                else
                                {
                                    MessageBox.Show("Eroare receptionare document!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a non-numeric id or a missing caption, is only logged;
                // the grid keeps whatever caption it had at that moment.
                mylog.LogMessage("Metro::dataGridView_facturi_CellContentClick: " + ex.ToString());
            }
        }

        /// <summary>
        /// Posts the API key to the document list endpoint and saves the raw response under a
        /// timestamped name; the base name is returned even when the request or write failed, in
        /// which case ProcesareListaFacturi will not find the file and logs that.
        /// </summary>
        private string DescarcaListaFacturi()
        {
            // The timestamp in vfu.filenameformat gives each run its own list file, so earlier
            // lists stay on disk.
            string fileName = "list_" + DateTime.Now.ToString(vfu.filenameformat);
            try
            {
                var client = new RestClient("https://secure.expertsupplier.com/api/v2/ListDocuments");
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                // The endpoint receives its fields as multipart form data, not as a query string
                // or JSON body.
                request.AlwaysMultipartFormData = true;
                request.AddParameter("key", metro_apikey);
                IRestResponse response = client.Execute(request);
                string fpath = vfu.root_path + "/Metro/InvoiceList/" + fileName + ".txt";
                if (File.Exists(fpath))
                {
                    // Deleting first and then calling AppendText amounts to overwriting the file.
                    File.Delete(fpath);
                }
                StreamWriter sw = File.AppendText(fpath);
                // The response body is saved as is, whatever the HTTP status; an error body is
                // then parsed as if it were a list.
                sw.Write(response.Content);
                sw.Close();
                sw.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Metro::DescarcaLista: " + ex.ToString());
            }
            return fileName;
        }

        /// <summary>
        /// Parses the saved JSON list and inserts every document whose DOCID is not yet in
        /// METRO_FACTURI; it clears the grid but does not refill it, so FillInvoiceList must run
        /// afterwards.
        /// </summary>
        private void ProcesareListaFacturi(string fileName)
        {
            try
            {
                FileStream fs = new FileStream(vfu.root_path + "/Metro/InvoiceList/" + fileName + ".txt", FileMode.Open);
                string jsonData;
                using (StreamReader sr = new StreamReader(fs))
                {
                    jsonData = sr.ReadToEnd();
                }
                MetroInvoicesJson metroInvoices = JsonConvert.DeserializeObject<MetroInvoicesJson>(jsonData);
                // The grid is emptied even if parsing fails further on; the caller refills it from
                // the database.
                dataGridView_facturi.Rows.Clear();
                // When the response carries the error flag, nothing is inserted and known invoices
                // keep their state.
                if (!metroInvoices.error)
                {
                    // The loop is bounded by the count field; if count exceeds the documents
                    // array, the index exception is caught and the rows inserted up to that point
                    // stay.
                    for (int i = 0; i < metroInvoices.count; i++)
                    {
                        // documentDate is split on '-' into year, month and day; anything other
                        // than three parts falls back to year 2000, month 1, day 1.
                        string[] dd = metroInvoices.documents[i].documentDate.Split('-');
                        int yy = 2000;
                        int ll = 1;
                        int zz = 1;
                        if (dd.Length == 3)
                        {
                            // TryParse writes 0 on failure, so a non-numeric part makes the
                            // DateTime constructor throw, which ends processing of the remaining
                            // documents through the outer catch.
                            int.TryParse(dd[0], out yy);
                            int.TryParse(dd[1], out ll);
                            int.TryParse(dd[2], out zz);
                        }
                        DateTime rapdate = new DateTime(yy, ll, zz);
                        int docId = 0;
                        // A non-numeric documentId becomes 0, and all such documents share DOCID
                        // 0.
                        int.TryParse(metroInvoices.documents[i].documentId, out docId);
                        string tp = metroInvoices.documents[i].documentType;
                        // The check only asks whether a row exists, so a known invoice is never
                        // re-inserted and its STARE is kept whatever it is.
                        if (!EsteFacturaMetroReceptionata(docId))
                        {
                            // STARE starts empty, which FillInvoiceList shows as "Descarca".
                            string insq = "INSERT INTO METRO_FACTURI(DOCID,DOCTYPE,DOCNR,DOCDATE,FURNIZOR,CLIENT,STARE) VALUES ('" + docId + "',@doctype,@docnr,'" + rapdate.ToString(vfu.dbdateformat) + "',@furnizor,@client,''); ";
                            FbCommand insc = vfdbcon.CreateCommand();
                            insc.CommandText = insq;
                            AddParam(insc, "@doctype", tp);
                            AddParam(insc, "@docnr", metroInvoices.documents[i].documentNumber);
                            AddParam(insc, "@furnizor", metroInvoices.documents[i].issuer);
                            AddParam(insc, "@client", metroInvoices.documents[i].recipient);
                            insc.ExecuteNonQuery();
                            insc.Dispose();
                        }
                    }
                }
                fs.Close();
                fs.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Metro::ProcesareLista: " + ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the grid from the database alone, without any network call, mapping each STARE
        /// to a caption and colour: "conf" to Receptioneaza, "dwl" to Confirma, "rec" to
        /// Receptionat, and anything else to Descarca.
        /// </summary>
        private void FillInvoiceList()
        {
            try
            {
                dataGridView_facturi.Rows.Clear();
                // Rows are appended at the end of an empty grid, so cnr always equals the index of
                // the row just added.
                int cnr = 0;
                IDbCommand dbCmd = vfdbcon.CreateCommand();
                // Only INVOIC documents are shown, and only the newest 100 by DOCDATE, so older
                // invoices beyond that count do not appear.
                dbCmd.CommandText = "SELECT FIRST 100 DOCID,DOCNR,DOCDATE,FURNIZOR,CLIENT,STARE FROM METRO_FACTURI WHERE DOCTYPE='INVOIC' ORDER BY DOCDATE DESC";
                IDataReader dbR = dbCmd.ExecuteReader();
                while (dbR.Read())
                {
                    int invid = 0;
                    if (!dbR.IsDBNull(0))
                    {
                        invid = dbR.GetInt32(0);
                    }
                    string invnr = "";
                    if (!dbR.IsDBNull(1))
                    {
                        invnr = dbR.GetString(1);
                    }
                    // A null date shows as today, which also affects its position after the sort
                    // below.
                    DateTime invdate = DateTime.Now;
                    if (!dbR.IsDBNull(2))
                    {
                        invdate = dbR.GetDateTime(2);
                    }
                    string invfurnizor = "";
                    if (!dbR.IsDBNull(3))
                    {
                        invfurnizor = dbR.GetString(3);
                    }
                    string invclient = "";
                    if (!dbR.IsDBNull(4))
                    {
                        invclient = dbR.GetString(4);
                    }
                    string invstare = "";
                    if (!dbR.IsDBNull(5))
                    {
                        invstare = dbR.GetString(5);
                    }
                    //
                    dataGridView_facturi.Rows.Add();
                    dataGridView_facturi.Rows[cnr].Cells["InvIdColumn"].Value = invid;
                    dataGridView_facturi.Rows[cnr].Cells["InvDataColumn"].Value = invdate.ToString("yyyy.MM.dd");
                    dataGridView_facturi.Rows[cnr].Cells["InvNrColumn"].Value = invnr;
                    //
                    if (invstare == "conf")
                    {
                        dataGridView_facturi.Rows[cnr].Cells["DwlColumn"].Value = "Receptioneaza";
                        dataGridView_facturi.Rows[cnr].Cells["DwlColumn"].Style.BackColor = vfu.Color_DboVerdeDeschis;
                    }
                    else
                    {
                        if (invstare == "dwl")
                        {
                            dataGridView_facturi.Rows[cnr].Cells["DwlColumn"].Value = "Confirma";
                            dataGridView_facturi.Rows[cnr].Cells["DwlColumn"].Style.BackColor = vfu.Color_DboAlbastruDeschis;
                        }
                        else
                        {
                            if (invstare == "rec")
                            {
                                dataGridView_facturi.Rows[cnr].Cells["DwlColumn"].Value = "Receptionat";
                                dataGridView_facturi.Rows[cnr].Cells["DwlColumn"].Style.BackColor = vfu.Color_DboGriInchis;
                            }
                            else
                            {
                                dataGridView_facturi.Rows[cnr].Cells["DwlColumn"].Value = "Descarca";
                                dataGridView_facturi.Rows[cnr].Cells["DwlColumn"].Style.BackColor = vfu.Color_DboPortocaliu;
                            }
                        }
                    }
                    cnr++;
                }
                dbR.Close();
                dbR.Dispose();
                dbCmd.Dispose();
                // The date cells hold "yyyy.MM.dd" strings, whose text order matches date order,
                // so ascending sort shows the newest 100 invoices oldest first.
                dataGridView_facturi.Sort(InvDataColumn, ListSortDirection.Ascending);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Metro::FillInvoiceList: " + ex.ToString());
            }
        }

        /// <summary>
        /// Posts the key and document id, writes the response to Invoices/Inv_&lt;id&gt;.xml and
        /// sets STARE to "dwl"; it returns true whenever no exception occurs, even for an empty or
        /// error body.
        /// </summary>
        private bool DescarcaFactura(int MetroInvoiceId)
        {
            bool res = false;
            try
            {
                var client = new RestClient("https://secure.expertsupplier.com/api/v2/DownloadDocument");
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AlwaysMultipartFormData = true;
                request.AddParameter("key", metro_apikey);
                // The document id goes as a form field next to the key; the same id also names the
                // saved file, so a later download of the same invoice replaces it.
                request.AddParameter("documentId", MetroInvoiceId);
                IRestResponse response = client.Execute(request);
                string filePath = vfu.root_path + "/Metro/Invoices/Inv_" + MetroInvoiceId + ".xml";
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                StreamWriter sw = File.AppendText(filePath);
                sw.Write(response.Content);
                sw.Close();
                sw.Dispose();
                // STARE is updated only after the file has been written, so "dwl" implies the XML
                // exists locally unless it is removed later.
                SetStareDocument(MetroInvoiceId.ToString(), "dwl");
                res = true;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Metro::DescarcaFactura: " + MetroInvoiceId + " " + ex.ToString());
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Deserializes the saved invoice XML and shows the receiving dialog modally for it; it
        /// returns true once the dialog closes, whatever the user did in it, and false when the
        /// file is missing.
        /// </summary>
        private bool ProceseazaFactura(int MetroInvoiceId)
        {
            bool res = false;
            try
            {
                string filePath = vfu.root_path + "/Metro/Invoices/Inv_" + MetroInvoiceId + ".xml";
                if (File.Exists(filePath))
                {
                    //De incarcat XML:
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(MetroInvoiceXml));
                    // Unknown elements and attributes are written to the console instead of
                    // stopping deserialization.
                    serializer.UnknownNode += new System.Xml.Serialization.XmlNodeEventHandler(serializer_UnknownNode);
                    serializer.UnknownAttribute += new System.Xml.Serialization.XmlAttributeEventHandler(serializer_UnknownAttribute);
                    System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open);
                    MetroInvoiceXml res2 = (MetroInvoiceXml)serializer.Deserialize(fs);
                    //
                    ReceptieProduseMetro rp = new ReceptieProduseMetro(vfdbcon, vfu, res2) { documentId = MetroInvoiceId };
                    rp.ShowDialog();
                    rp.Dispose();
                    //
                    res = true;
                }
                else
                {
                    MessageBox.Show("Factura " + MetroInvoiceId + " nu exista!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    res = false;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Metro::DescarcaFactura: " + MetroInvoiceId + " " + ex.ToString());
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Confirms a downloaded invoice by sending the MD5 of the saved file; it returns true when
        /// the file exists and no exception occurs, without checking the response content.
        /// </summary>
        private bool ConfirmaFactura(int MetroInvoiceId)
        {
            bool res = false;
            if (debugMode)
            {
                return true;
            }
            try
            {
                string filePath = vfu.root_path + "/Metro/Invoices/Inv_" + MetroInvoiceId + ".xml";
                if (File.Exists(filePath))
                {
                    string md5 = "";
                    using (var md5Instance = System.Security.Cryptography.MD5.Create())
                    {
                        using (var stream = System.IO.File.OpenRead(filePath))
                        {
                            // BitConverter gives pairs like "AB-CD-..."; removing dashes and
                            // lowercasing yields a 32-character lowercase hex string.
                            md5 = BitConverter.ToString(md5Instance.ComputeHash(stream)).Replace("-", "").ToLower();
                        }
                    }
                    var client = new RestClient("https://secure.expertsupplier.com/api/v2/ConfirmDocument");
                    client.Timeout = -1;
                    var request = new RestRequest(Method.POST);
                    request.AlwaysMultipartFormData = true;
                    request.AddParameter("key", metro_apikey);
                    request.AddParameter("documentId", MetroInvoiceId);
                    request.AddParameter("md5", md5);
                    IRestResponse response = client.Execute(request);
                    // The raw confirmation response is kept per invoice, overwriting any earlier
                    // one for the same id.
                    string fpath = vfu.root_path + "/Metro/Confirmation/Inv_" + MetroInvoiceId + ".txt";
                    if (File.Exists(fpath))
                    {
                        File.Delete(fpath);
                    }
                    StreamWriter sw = File.AppendText(fpath);
                    sw.Write(response.Content);
                    sw.Close();
                    sw.Dispose();
                    //
                    SetStareDocument(MetroInvoiceId.ToString(), "conf");
                    res = true;
                }
                else
                {
                    res = false;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Metro::ConfirmaFactura: " + MetroInvoiceId + " " + ex.ToString());
            }
            return res;
        }

        /// <summary>
        /// Handler attached to both XML serializers; reports unknown nodes on the console only.
        /// </summary>
        private void serializer_UnknownNode(object sender, System.Xml.Serialization.XmlNodeEventArgs e)
        {
            Console.WriteLine("Unknown Node:" + e.Name + "\t" + e.Text);
        }

        /// <summary>
        /// Companion handler for unknown attributes, also console only.
        /// </summary>
        private void serializer_UnknownAttribute(object sender, System.Xml.Serialization.XmlAttributeEventArgs e)
        {
            System.Xml.XmlAttribute attr = e.Attr;
            Console.WriteLine("Unknown attribute " + attr.Name + "='" + attr.Value + "'");
        }

        /// <summary>
        /// Runs the whole sync in a fixed order: download catalog, process it, rename and confirm
        /// when the version changed, then fetch and store the invoice list and refresh the grid,
        /// ticking one icon per stage.
        /// </summary>
        private void btn_upd_catalog_Click(object sender, EventArgs e)
        {
            try
            {
                //Metro catalog DL & Process
                catalogVersion = vfu.GetSettingsForItem("MetroCatalogVersion");
                // An empty setting is treated as version "0", which is also the name of the
                // working catalog file.
                if (catalogVersion == "")
                {
                    catalogVersion = "0";
                }
                // Snapshot before processing; CatalogProcess changes the field, and comparing
                // against this snapshot detects a new version.
                string catalogVersionInit = catalogVersion;
                lbl_c1.Text = "";
                lbl_c2.Text = "";
                panelWork.Visible = true;
                // DoEvents lets the progress panel paint before the blocking network and database
                // work starts on the UI thread.
                Application.DoEvents();
                //
                bool DlRes = CatalogDwl(catalogVersion);//Descarca catalog curent
                // Each stage icon is set whether or not that stage succeeded.
                pb_d1.BackgroundImage = ObneTra.Properties.Resources.ico_done_32gr;
                if (DlRes)
                {
                    // Processes the freshly saved Catalog_0.xml; on success this.catalogVersion
                    // and the stored setting take the header's catalogue number.
                    CatalogProcess("0");//Process:
                }
                pb_d2.BackgroundImage = ObneTra.Properties.Resources.ico_done_32gr;
                //Confirma descarcare catalog
                if (catalogVersion != catalogVersionInit)
                {
                    // If the new version is "0" the file already has its final name, so only the
                    // confirmation runs.
                    if (catalogVersion != "0")
                    {
                        string fpath2 = vfu.root_path + "/Metro/Catalog/Catalog_0.xml";
                        string fpath1 = vfu.root_path + "/Metro/Catalog/Catalog_" + catalogVersion + ".xml";
                        // The version comes from the XML header, so the built path is accepted
                        // only if it resolves directly inside the Catalog folder; otherwise the
                        // rename is skipped and logged, but the confirmation below still runs.
                        if (EsteInFolderCatalog(fpath1))
                        {
                            if (File.Exists(fpath1))
                            {
                                // An existing file of the target name is removed first because
                                // File.Move fails when the destination exists.
                                File.Delete(fpath1);
                            }
                            if (File.Exists(fpath2))
                            {
                                File.Move(fpath2, fpath1);
                            }
                        }
                        else
                        {
                            mylog.LogMessage("Metro::CatalogM: versiune catalog invalida " + catalogVersion);
                        }
                    }
                    CatalogConfirm(catalogVersion);
                }
                pb_d3.BackgroundImage = ObneTra.Properties.Resources.ico_done_32gr;
                //Descarca facturi
                string lfileName = DescarcaListaFacturi();//descarca lista facturi
                ProcesareListaFacturi(lfileName);
                pb_d4.BackgroundImage = ObneTra.Properties.Resources.ico_done_32gr;
                System.Threading.Thread.Sleep(500);
                // Rows inserted by ProcesareListaFacturi appear only after this refresh from the
                // database.
                FillInvoiceList();
                panelWork.Visible = false;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Metro::CatalogM: " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns true only when fpath's directory, after full path resolution, is the Catalog
        /// folder itself; case is ignored and trailing separators trimmed, so "Catalog_13.xml"
        /// passes while a version such as "../x" resolves one level up and fails, as does any
        /// subfolder.
        /// </summary>
        private bool EsteInFolderCatalog(string fpath)
        {
            string catalogDir = Path.GetFullPath(vfu.root_path + "/Metro/Catalog").TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fileDir = Path.GetDirectoryName(Path.GetFullPath(fpath));
            return fileDir != null && string.Equals(catalogDir, fileDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Sets STARE for every row with the given DOCID; errors are only logged, so callers report
        /// success even if the update failed.
        /// </summary>
        private void SetStareDocument(string docId, string stare)
        {
            try
            {
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "UPDATE METRO_FACTURI SET STARE=@stare WHERE DOCID=@docid";
                AddParam(cmd, "@stare", stare);
                AddParam(cmd, "@docid", docId);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Metro::SetStareDocument: " + ex.ToString());
            }
        }

        /// <summary>
        /// GETs the catalog for the given version with Basic authorization and saves a non-empty
        /// body as Catalog_0.xml; an empty body returns false and leaves any earlier Catalog_0.xml
        /// in place.
        /// </summary>
        private bool CatalogDwl(string catalogVersion)
        {
            bool res = true;
            try
            {
                // Country, API key, client id and version are path segments of the URL, not query
                // parameters.
                var client = new RestClient(catalog_url + "/catalog/country/RO/apiKey/" + metro_apikey + "/clientId/" + metro_customerId + "/catalogVersion/" + catalogVersion);
                client.Timeout = -1;
                var request = new RestRequest(Method.GET);
                request.AddHeader("Authorization", "Basic " + catalog_auth);
                // A new random 32-character uppercase session id is generated for every request.
                request.AddHeader("Cookie", "BIGipServersandbox-wormhole.mars.mgi.de-30001=3985662474.12661.0000; JSESSIONID=" + vfu.RandomString(32).ToUpper());
                IRestResponse response = client.Execute(request);
                // Any non-empty body is saved, including an error page, and CatalogProcess will
                // then fail while parsing it.
                if (response.Content.Length > 0)
                {
                    string fpath = vfu.root_path + "/Metro/Catalog/Catalog_0.xml";
                    if (File.Exists(fpath))
                    {
                        File.Delete(fpath);
                    }
                    StreamWriter sw = File.AppendText(fpath);
                    sw.Write(response.Content);
                    sw.Close();
                    sw.Dispose();
                    res = true;
                }
                else
                {
                    res = false;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Metro::CatalogDwl: " + catalogVersion + " " + ex.ToString());
                res = false;
            }
            return res;
        }

        /// <summary>
        /// POSTs the confirmation for a version and writes a text log of the request URL, status,
        /// response URI and body; it returns true unless an exception occurs, whatever the HTTP
        /// status.
        /// </summary>
        private bool CatalogConfirm(string catalogVersion)
        {
            bool res = true;
            if (debugMode)
            {
                return true;
            }
            try
            {
                // The same path as the download URL with "/confirm" appended.
                string keyUrl = catalog_url + "/catalog/country/RO/apiKey/" + metro_apikey + "/clientId/" + metro_customerId + "/catalogVersion/" + catalogVersion + "/confirm";
                var client = new RestClient(keyUrl);
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Authorization", "Basic " + catalog_auth);
                request.AddHeader("Cookie", "BIGipServersandbox-wormhole.mars.mgi.de-30001=3985662474.12661.0000; JSESSIONID=" + vfu.RandomString(32).ToUpper());
                IRestResponse response = client.Execute(request);
                string fpath = vfu.root_path + "/Metro/Catalog/Catalog_" + catalogVersion + "_confirm.txt";
                // The version is part of the log file name, so the same folder check as for the
                // rename guards it.
                if (EsteInFolderCatalog(fpath))
                {
                    if (File.Exists(fpath))
                    {
                        File.Delete(fpath);
                    }
                    StreamWriter sw = File.AppendText(fpath);
                    sw.WriteLine("Client URI: " + keyUrl);
                    sw.WriteLine("Response URI: " + response.StatusCode.ToString() + " " + response.StatusDescription);
                    sw.WriteLine("Response URI: " + response.ResponseUri.ToString());
                    sw.WriteLine("Response content: " + response.Content);
                    sw.Close();
                    sw.Dispose();
                }
                else
                {
                    mylog.LogMessage("Metro::CatalogConfirm: versiune catalog invalida " + catalogVersion);
                }
                res = true;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Metro::CatalogConfirm: " + catalogVersion + " " + ex.ToString());
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Deserializes Catalog_&lt;version&gt;.xml and, for each line, ensures its unit, category
        /// and VAT rate exist and then either updates the product found by EAN or creates a new
        /// one; progress labels and bar are updated per item.
        /// </summary>
        private bool CatalogProcess(string catalogVersion)
        {
            bool res = true;
            try
            {
                string fpath = vfu.root_path + "/Metro/Catalog/Catalog_" + catalogVersion + ".xml";
                if (!File.Exists(fpath))
                {
                    // A missing file returns false before any label or setting is touched.
                    return false;
                }
                lbl_c1.Text = "Verificare catalog...";
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(MetroCatalogXml));
                serializer.UnknownNode += new System.Xml.Serialization.XmlNodeEventHandler(serializer_UnknownNode);
                serializer.UnknownAttribute += new System.Xml.Serialization.XmlAttributeEventHandler(serializer_UnknownAttribute);
                FileStream fs = new FileStream(fpath, FileMode.Open);
                MetroCatalogXml res2 = (MetroCatalogXml)serializer.Deserialize(fs);
                DocumentProductCatalogueLine[] pcatalog = res2.ProductCatalogueLines;
                int pcnr = pcatalog.Length;
                pb_product.Minimum = 0;
                // The bar range equals the number of catalogue lines; an empty catalogue gives a
                // range of 0 and no loop iterations.
                pb_product.Maximum = pcnr;
                //Setari:
                this.catalogVersion = res2.ProductCatalogueHeader.ProductCatalogueNumber;
                vfu.SetSettingsForItem("MetroCatalogVersion", this.catalogVersion);
                for (int i = 0; i < pcnr; i++)
                {
                    pb_product.Value = i;
                    //Local data:
                    string ean = pcatalog[i].LineItem.EAN;
                    string pname = pcatalog[i].LineItem.ItemDescription;
                    string suppk1 = pcatalog[i].LineItem.SupplierItemCode;
                    string suppk2 = pcatalog[i].LineItem.AdditionalSupplierItemCode;
                    // Apostrophes in product names are replaced by backticks before the name is
                    // displayed and inserted.
                    pname = pname.Replace("'", "`");
                    lbl_c1.Text = pname;
                    lbl_c2.Text = i + "/" + pcnr;
                    // Pumps UI messages so the labels and bar repaint during the long loop on the
                    // UI thread.
                    Application.DoEvents();
                    string pum = pcatalog[i].LineItem.UnitOfMeasure;
                    // A result of 0 or below means the unit code is not known locally.
                    int pum_id = vfu.GetIdUM(pum);
                    if (pum_id <= 0)
                    {
                        string pum2 = pcatalog[i].LineItem.UnitOfMeasureDescr;
                        //Insert UM
                        IDbCommand dbc1 = vfdbcon.CreateCommand();
                        // New ids are max(ID)+1, with 0 as the base for an empty table: max 7
                        // gives 8, no rows gives 1.
                        dbc1.CommandText = "SELECT max(ID) FROM UNITATI_MASURA";
                        IDataReader dbr1 = dbc1.ExecuteReader(CommandBehavior.SingleRow);
                        int idu = 0;
                        if (dbr1.Read())
                        {
                            if (!dbr1.IsDBNull(0))
                            {
                                idu = dbr1.GetInt32(0);
                            }
                        }
                        int nidu = idu + 1;
                        dbr1.Close();
                        dbr1.Dispose();
                        dbc1 = vfdbcon.CreateCommand();
                        // The code goes to PRESCURTARE and the description to DENUMIRE, both as
                        // parameters; the id is concatenated.
                        dbc1.CommandText = "INSERT INTO UNITATI_MASURA(ID,DENUMIRE,PRESCURTARE,STATUS) VALUES(" + nidu + ",@denumire,@prescurtare,'OK')";
                        AddParam(dbc1, "@denumire", pum2);
                        AddParam(dbc1, "@prescurtare", pum);
                        dbc1.ExecuteNonQuery();
                        dbc1.Dispose();
                    }
                    //Verif categorie
                    bool catIsNew = false;
                    string catName = pcatalog[i].LineItem.CategoryName;
                    string catCode = pcatalog[i].LineItem.CategoryCode;
                    // Categories are matched by the catalogue's CategoryCode, stored locally in
                    // METRO_CODE.
                    int catId = vfu.GetIdCategorieMetro(catCode);
                    if (catId <= 0)
                    {
                        // Marks that existing products in this line must be moved into the new
                        // category below.
                        catIsNew = true;
                        IDbCommand dbc1 = vfdbcon.CreateCommand();
                        dbc1.CommandText = "SELECT max(ID) FROM GRUP_PRODUSE";
                        IDataReader dbr1 = dbc1.ExecuteReader(CommandBehavior.SingleRow);
                        int idc = 0;
                        if (dbr1.Read())
                        {
                            if (!dbr1.IsDBNull(0))
                            {
                                idc = dbr1.GetInt32(0);
                            }
                        }
                        catId = idc + 1;
                        dbr1.Close();
                        dbr1.Dispose();
                        dbc1 = vfdbcon.CreateCommand();
                        // New categories hang under defGestId and get fixed defaults for the
                        // remaining columns; the name and catalogue code are parameters.
                        dbc1.CommandText = "INSERT INTO GRUP_PRODUSE(ID,DENUMIRE,CASA_GRUP,EXTRAOPT,PARENT,POS,BARCOL,WEB,PRINTER,PRINTER2,METRO_CODE) VALUES(" + catId + ",@denumire,'1',''," + defGestId + ",'',3,0,1,1,@metrocode)";
                        AddParam(dbc1, "@denumire", catName);
                        AddParam(dbc1, "@metrocode", catCode);
                        dbc1.ExecuteNonQuery();
                        dbc1.Dispose();
                    }
                    //verif produs
                    int defTvaId2 = defTvaId;
                    decimal tvaVal = pcatalog[i].LineItem.TaxRate;
                    // Only "VAT" lines look up their rate; other tax types keep the default VAT
                    // id.
                    if (pcatalog[i].LineItem.TaxType == "VAT")
                    {
                        defTvaId2 = vfu.GetTvaIdByValue(tvaVal);
                        if (defTvaId2 <= 0)
                        {
                            //Insert TVA
                            IDbCommand dbc1 = vfdbcon.CreateCommand();
                            dbc1.CommandText = "SELECT max(ID) FROM TVA";
                            IDataReader dbr1 = dbc1.ExecuteReader(CommandBehavior.SingleRow);
                            int idt = 0;
                            if (dbr1.Read())
                            {
                                if (!dbr1.IsDBNull(0))
                                {
                                    idt = dbr1.GetInt32(0);
                                }
                            }
                            int nidt = idt + 1;
                            dbr1.Close();
                            dbr1.Dispose();
                            dbc1 = vfdbcon.CreateCommand();
                            // A missing rate is added with its value used both as the name text
                            // and as the numeric TVA_VAL.
                            dbc1.CommandText = "INSERT INTO TVA(ID, TVA_NAME, TVA_VAL,CASA_GRUP) VALUES(" + nidt + ",'" + tvaVal + "'," + tvaVal + ",1)";
                            dbc1.ExecuteNonQuery();
                            dbc1.Dispose();
                        }
                    }
                    // An empty id means no local product carries this EAN.
                    string pid = vfu.GetProductByBarcode(ean, false);
                    if (pid.Length > 0)
                    {
                        //Update, assign metro_code
                        lbl_c1.Text = lbl_c1.Text + " OK";
                        // For existing products only the supplier codes and catalog version are
                        // updated; name, price and unit stay as they are.
                        vfu.SetMetroCode(pid, suppk1, suppk2, catalogVersion);
                        if (catIsNew)
                        {
                            IDbCommand dbcd = vfdbcon.CreateCommand();
                            // The group is changed only when the category was created in this same
                            // iteration; products in categories that already existed keep their
                            // group.
                            dbcd.CommandText = "UPDATE PRODUSE SET GRUP_PRODUS=" + catId + " WHERE ID=@id";
                            AddParam(dbcd, "@id", pid);
                            dbcd.ExecuteNonQuery();
                            dbcd.Dispose();
                        }
                    }
                    else
                    {
                        //Insert, assign metro_code
                        lbl_c1.Text = lbl_c1.Text + " NEW";
                        // New products start with price 0 and gross 0; the user must set prices
                        // later.
                        decimal pprice = 0M;
                        decimal tvaval = 0;
                        IDbCommand dbc1 = vfdbcon.CreateCommand();
                        // The new product's IDM is max(IDM)+1, read separately from the product
                        // code.
                        dbc1.CommandText = "SELECT max(IDM) FROM PRODUSE";
                        IDataReader dbr1 = dbc1.ExecuteReader(CommandBehavior.SingleRow);
                        int idp = 0;
                        if (dbr1.Read())
                        {
                            if (!dbr1.IsDBNull(0))
                            {
                                idp = dbr1.GetInt32(0);
                            }
                        }
                        int nidp = idp + 1;
                        dbr1.Close();
                        dbr1.Dispose();
                        pid = "M." + ean;
                        // The proposed code "M.<EAN>" is passed to vfu.CheckCodProdus together
                        // with the new IDM, and its result becomes the product code.
                        pid = vfu.CheckCodProdus(pid, nidp);
                        string depCode = "";
                        string prodType = pcatalog[i].LineItem.ItemType;
                        // The item type sets DEPARTAMENT: "RC" to AMBALAJ, "ENV" and "OTH" to
                        // SERVICII, anything else stays empty.
                        if (prodType == "RC")//Recycle (packaging)
                        {
                            depCode = "AMBALAJ";
                        }
                        if (prodType == "ENV")//Envelope (of a product)
                        {
                            depCode = "SERVICII";
                        }
                        if (prodType == "OTH")//Other item (neither product nor packaging)
                        {
                            depCode = "SERVICII";
                        }
                        dbc1 = vfdbcon.CreateCommand();
                        // Inserts the product with zero stock and status OK; the EAN is stored in
                        // PRODIMG, and the unit and VAT ids come from the lookups above.
                        string prsql = "INSERT INTO PRODUSE(IDM,ID, NUME, GRUP_PRODUS, AMBALAJ, PRET, UM, STOC, STATUS,PRODIMG,TVA_ID,BRUT,PRODTYPE,VOLUM,DESCRIERE,VALOARE,UNITATI,DEPARTAMENT,DISCOUNT,MAXDISCOUNT,SKU) VALUES ('" + nidp + "',@id,@nume," + catId + ",0," + pprice + "," + pum_id + ",0,'OK',@prodimg," + defTvaId2 + "," + tvaval + ",'" + depCode + "',0,'Import catalog Metro'," + pprice + ",1,1,0,0,'')";
                        dbc1.CommandText = prsql;
                        AddParam(dbc1, "@id", pid);
                        AddParam(dbc1, "@nume", pname);
                        AddParam(dbc1, "@prodimg", ean);
                        dbc1.ExecuteNonQuery();
                        dbc1.Dispose();
                        // Creates a zero-stock entry in the default store, then stores the
                        // supplier codes so reports can show them.
                        vfu.SetStocProdus(pid, decimal.Zero, defGestId, "", "Import Metro(Catalog)", tvaval, DateTime.Now, vfu.loggeduserid, true);
                        vfu.SetMetroCode(pid, suppk1, suppk2, catalogVersion);
                    }
                }
                // Sets the bar to full and the counter to n/n, since the loop leaves it one short
                // at pcnr-1.
                pb_product.Value = pb_product.Maximum;
                lbl_c2.Text = pcnr + "/" + pcnr;
                Application.DoEvents();

                res = true;
                fs.Close();
                fs.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Metro::CatalogProcess: " + catalogVersion + " " + ex.ToString());
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Returns true whenever any METRO_FACTURI row has this DOCID, whatever its STARE; on a
        /// query error it returns false.
        /// </summary>
        public bool EsteFacturaMetroReceptionata(int id_factura)
        {
            bool res = false;
            try
            {
                FbCommand dbcmd = vfdbcon.CreateCommand();
                dbcmd.CommandText = "SELECT DOCID FROM METRO_FACTURI WHERE DOCID=" + id_factura;
                IDataReader dbr = dbcmd.ExecuteReader();
                if (dbr.Read())
                {
                    if (!dbr.IsDBNull(0))
                    {
                        res = true;
                    }
                }
                dbr.Close();
                dbr.Dispose();
                dbcmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Metro EsteFacturaMetroReceptionata(" + id_factura + ")" + ex.ToString());
            }
            return res;
        }
        /// <summary>
        /// Returns the RAPID of a row with this report type and period date, or 0 when none exists
        /// or the query fails; callers treat 0 as "not sent yet".
        /// </summary>
        private int ReportSent(string repType, DateTime rapDate)
        {
            int res = 0;
            try
            {
                IDbCommand dbc1 = vfdbcon.CreateCommand();
                dbc1.CommandText = "SELECT RAPID FROM METRO_RAPOARTE WHERE RAPTYPE='" + repType + "' AND DATA_SHED='" + rapDate.ToString(vfu.dbdateformat) + "'";
                IDataReader dbr1 = dbc1.ExecuteReader();
                if (dbr1.Read())
                {
                    if (!dbr1.IsDBNull(0))
                    {
                        res = dbr1.GetInt32(0);
                    }
                }
                dbr1.Close();
                dbr1.Dispose();
                dbc1.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MetroApi ReportSent: " + ex.ToString());
            }
            return res;
        }
        /// <summary>
        /// Uploads a report file to the /IN folder over SFTP (unless uploadFiles is false) and then
        /// records type, send time and period in METRO_RAPOARTE; if the upload throws, the record
        /// is skipped and the report is retried on a later run.
        /// </summary>
        private void UploadReport(string repType, string fname, DateTime rapShed)
        {
            //sftp 
            try
            {
                if (vfu.log_all)
                {
                    mylog.LogToFile("MetroRap", "UploadReport " + repType + " " + rapShed.ToString(vfu.clientdateformat));
                }
                if (uploadFiles)
                {
                    // Setup Credentials and Server Information
                    using (SftpClient client = new SftpClient(metro_sftp_server, metro_sftp_port, metro_sftp_user, metro_sftp_pass))
                    {
                        client.Connect();
                        // Files are always placed in the remote /IN directory under their local
                        // file name.
                        client.ChangeDirectory("/IN");

                        using (FileStream fs = new FileStream(fname, FileMode.Open))
                        {
                            client.BufferSize = 4096; // bypass Payload error large files
                            client.UploadFile(fs, Path.GetFileName(fname));
                        }
                        client.Dispose();
                    }
                }
                //Record in DB
                IDbCommand dbcmd = vfdbcon.CreateCommand();
                // DATA_SHED holds the period the report covers (day, month start or quarter
                // start), which is the value ReportSent later looks up.
                dbcmd.CommandText = "INSERT INTO METRO_RAPOARTE(RAPTYPE,DATA_SEND,DATA_SHED,STARE) VALUES ('" + repType + "','" + DateTime.Now.ToString(vfu.dbextradateformat) + "','" + rapShed.ToString(vfu.dbdateformat) + "','OK') RETURNING RAPID";
                int pin1 = (int)dbcmd.ExecuteScalar();
                dbcmd.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("MetriApi-FTP Error: " + ex.ToString());
            }
        }
        /// <summary>
        /// Downloads the rights text for this client id, reads an expiry from the digits before
        /// "module" and grants access only if "Metro" appears and the expiry is not past; the
        /// outcome and date are passed to vfu.API_set_Module.
        /// </summary>
        public bool AbonamentValabil()
        {
            bool res = false;
            try
            {
                DateTime dtrights = DateTime.Now;
                WebClient wclient = new WebClient();
                string filename = vfu.ApiWebServerLive + "/GetRights?cod_client=" + metro_customerId;
                wclient.DownloadFile(filename, vfu.root_path + "/metro/userrights.txt");
                string rights_data = "";
                if (File.Exists(vfu.root_path + "/metro/userrights.txt"))
                {
                    StreamReader reader = File.OpenText(vfu.root_path + "/metro/userrights.txt");
                    string line = "";
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Lines are joined without separators, so the positions searched below
                        // refer to the joined text.
                        rights_data += line;
                    }
                    reader.Close();
                    reader.Dispose();
                }
                int mPos = rights_data.IndexOf("module");
                // "module" must be found after position 0; at position 0 or absent, the access
                // flag stays false.
                if (mPos > 0)
                {
                    string dtr = rights_data.Substring(0, mPos);//------- 100
                    dtr = vfu.LeaveJustNumbersNumber(dtr);
                    int tyr = DateTime.Now.Year;
                    int tmr = DateTime.Now.Month;
                    int tdr = DateTime.Now.Day;
                    // The first eight digits before "module" are read as year (4), month (2) and
                    // day (2); fewer than eight digits keep today's date parts.
                    if (dtr.Length >= 8)
                    {
                        int.TryParse(dtr.Substring(0, 4), out tyr);
                        int.TryParse(dtr.Substring(4, 2), out tmr);
                        int.TryParse(dtr.Substring(6, 2), out tdr);
                    }
                    dtrights = new DateTime(tyr, tmr, tdr);
                    //
                    if (rights_data.IndexOf("Metro") > 0)
                    {
                        res = true;
                    }
                }
                // When no expiry was parsed, dtrights stays at the moment captured at the start,
                // which is already earlier than this second DateTime.Now, so access is false.
                if (dtrights < DateTime.Now)
                {
                    res = false;
                }
                // Called even when access is denied, so the stored module state follows each
                // check; an exception skips it and returns false.
                vfu.API_set_Module("Metro", dtrights, res);
            }
            catch (Exception e2)
            {
                mylog.LogMessage("Metro: AbonamentValabil! " + e2.ToString());
            }
            return res;
        }

        /// <summary>
        /// Chooses one report day per call and passes it to SendReports: normally yesterday, or the
        /// day after the last SBON report if that day is still before today.
        /// </summary>
        public void SendReportsToMetro()
        {
            try
            {
                if (vfu.log_all)
                {
                    mylog.LogToFile("MetroRap", "SendRap-Begin");
                }
                //De aflat ultima data trimisa:
                //Din ziua urmatoare inainte de ultimul bilant pana la yesterday
                DateTime rapDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0).AddDays(-1);
                IDbCommand dbc1 = vfdbcon.CreateCommand();
                dbc1.CommandText = "SELECT FIRST 1 DATA_SHED FROM METRO_RAPOARTE WHERE RAPTYPE='SBON' ORDER BY DATA_SHED DESC";
                IDataReader dbr1 = dbc1.ExecuteReader();
                if (dbr1.Read())
                {
                    // A null DATA_SHED keeps yesterday as the base, and the day after it is today,
                    // so yesterday is used.
                    DateTime dbdata = rapDate;
                    if (!dbr1.IsDBNull(0))
                    {
                        dbdata = dbr1.GetDateTime(0);
                        if (vfu.log_all)
                        {
                            mylog.LogToFile("MetroRap", "BdDate:" + dbdata.ToString(vfu.clientdateformat));
                        }
                    }
                    DateTime dayplus = dbdata.AddDays(1);
                    if (dayplus < new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0))
                    {
                        rapDate = dbdata.AddDays(1);
                    }
                }
                dbr1.Close();
                dbr1.Dispose();
                dbc1.Dispose();

                if (vfu.log_all)
                {
                    mylog.LogToFile("MetroRap", "RapDate:" + rapDate.ToString(vfu.clientdateformat));
                }
                SendReports(rapDate, "auto");
            }
            catch (Exception e2)
            {
                mylog.LogMessage("Metro: SendReportsToMetro! " + e2.ToString());
            }
        }

        /// <summary>
        /// Builds and uploads the reports for one day: receipts (SBON), articles (SART) and
        /// categories (SCAT) for that day, payments (RPAY) for the previous month, products (SQRT)
        /// for the previous quarter, and on Tuesdays a weekly product file (LDP); each one is
        /// skipped if ReportSent already finds it.
        /// </summary>
        public void SendReports(DateTime rapDate, string obs)
        {
            try
            {
                if (vfu.log_all)
                {
                    mylog.LogToFile("MetroRap", "Trimit pe data " + rapDate.ToString(vfu.clientdateformat) + " " + obs);
                }
                // The check compares against the current time, so today itself is still allowed.
                if (rapDate > DateTime.Now)
                {
                    if (vfu.log_all)
                    {
                        mylog.LogToFile("MetroRap", "Error! - future send" + rapDate.ToString(vfu.clientdateformat));
                    }
                    mylog.LogMessage("Metro SendReports() - nu pot trimite in viitor: " + rapDate.ToString(vfu.clientdateformat));
                    return;
                }
                // Day bounds used by the daily queries, from midnight to 23:59:59 of the report
                // day.
                DateTime dts1 = new DateTime(rapDate.Year, rapDate.Month, rapDate.Day, 0, 0, 0);
                DateTime dte1 = new DateTime(rapDate.Year, rapDate.Month, rapDate.Day, 23, 59, 59);
                if (!Directory.Exists(vfu.root_path + "/Metro/Reports/" + rapDate.Year))
                {
                    Directory.CreateDirectory(vfu.root_path + "/Metro/Reports/" + rapDate.Year);
                }
                // A client id such as "A_B_C" gives three name parts; any other part count leaves
                // all three empty, giving names like "sbon____<day>...".
                string[] fname = metro_customerId.Split('_');
                string custId1 = "";
                string custId2 = "";
                string custId3 = "";
                if (fname.Length == 3)
                {
                    custId1 = fname[0];
                    custId2 = fname[1];
                    custId3 = fname[2];
                }
                // Daily reports carry the report day as yyyyMMdd; the t2 timestamps below make
                // every generated name distinct.
                string t1 = rapDate.ToString("yyyyMMdd");
                // SBON has one line per receipt: receipt id, time of day and total with VAT.
                if (ReportSent("SBON", rapDate) == 0)
                {
                    string t2 = DateTime.Now.ToString("yyyyMMddHHmmss");
                    int linii = 0;
                    // Each report is first written to a fixed per-year working file, overwritten
                    // on every run, and then copied to the final name that gets uploaded.
                    string libqryonfilename = vfu.root_path + "/Metro/Reports/" + rapDate.Year + "/sbon.csv";
                    if (File.Exists(libqryonfilename))
                    {
                        File.Delete(libqryonfilename);
                    }
                    FileInfo libsw = new FileInfo(libqryonfilename);
                    StreamWriter sw0 = libsw.CreateText();
                    sw0.WriteLine("nr_bon|ora|sell_val");
                    //
                    IDbCommand cmds = vfdbcon.CreateCommand();
                    string cmdss = "SELECT ID,DATA_ADD,VALOARE_CU_TVA FROM BON_FISCAL WHERE DATA_ADD>='" + dts1.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<'" + dte1.ToString(vfu.dblongdateformat) + "'";
                    cmds.CommandText = cmdss;
                    IDataReader dbrs = cmds.ExecuteReader();
                    while (dbrs.Read())
                    {
                        int bon_id = 0;
                        if (!dbrs.IsDBNull(0))
                        {
                            bon_id = dbrs.GetInt32(0);
                        }
                        DateTime dtd = DateTime.Now;
                        if (!dbrs.IsDBNull(1))
                        {
                            dtd = dbrs.GetDateTime(1);
                        }
                        decimal btot = 0;
                        if (!dbrs.IsDBNull(2))
                        {
                            btot = dbrs.GetDecimal(2);
                        }
                        // linii counts data lines only, not the header, and becomes the last part
                        // of the file name: 42 receipts end the name in "_42.csv".
                        linii++;
                        sw0.WriteLine(bon_id + "|" + dtd.ToString("HH:mm:ss") + "|" + btot);
                    }
                    dbrs.Close();
                    dbrs.Dispose();
                    cmds.Dispose();
                    sw0.Close();
                    sw0.Dispose();
                    //
                    string libqryonsavename = vfu.root_path + "/Metro/Reports/" + rapDate.Year + "/sbon_" + custId1 + "_" + custId2 + "_" + custId3 + "_" + t1 + "_" + t2 + "_" + linii + ".csv";
                    if (File.Exists(libqryonsavename))
                    {
                        File.Delete(libqryonsavename);
                    }
                    File.Copy(libqryonfilename, libqryonsavename);
                    //
                    UploadReport("SBON", libqryonsavename, rapDate);
                }
                // SART has one line per distinct product sold that day, with EAN, first supplier
                // code, name, category name, summed quantity and VAT rate value.
                if (ReportSent("SART", rapDate) == 0)
                {
                    string t2 = DateTime.Now.ToString("yyyyMMddHHmmss");
                    int linii = 0;
                    string skuonfilename = vfu.root_path + "/Metro/Reports/" + rapDate.Year + "/sart.csv";
                    if (File.Exists(skuonfilename))
                    {
                        File.Delete(skuonfilename);
                    }
                    FileInfo skusw = new FileInfo(skuonfilename);
                    StreamWriter sw0 = skusw.CreateText();
                    sw0.WriteLine("ean_nr|cod_intern|denumire_articol|categorie|sell_qty|cota_TVA");
                    //
                    IDbCommand cmds = vfdbcon.CreateCommand();
                    string cmdss = "SELECT DISTINCT PRODID FROM BON_FISCAL_PROD BFP JOIN BON_FISCAL BF ON BFP.BON_ID = BF.ID WHERE BF.DATA_ADD>='" + dts1.ToString(vfu.dblongdateformat) + "' AND BF.DATA_ADD<'" + dte1.ToString(vfu.dblongdateformat) + "'";
                    cmds.CommandText = cmdss;
                    IDataReader dbrs = cmds.ExecuteReader();
                    while (dbrs.Read())
                    {
                        string prod_id = "";
                        if (!dbrs.IsDBNull(0))
                        {
                            prod_id = dbrs.GetString(0);
                        }
                        string prod_ean = vfu.GetBarcodeProdus(prod_id);
                        // GetMetroCode returns an array, and only its first element is reported.
                        string prod_cod = vfu.GetMetroCode(prod_id)[0];
                        decimal prod_cant = 0;
                        string prod_nume = vfu.GetNumeProdus(prod_id);
                        int prod_cat = vfu.GetCatProdus(prod_id);
                        string prod_categ = vfu.GetNumeCategorie(prod_cat);
                        int prod_tva = vfu.GetTvaId4Produs(prod_id);
                        //
                        IDbCommand cmds2 = vfdbcon.CreateCommand();
                        // The per-product quantity is summed in a second query over the same day
                        // range.
                        string cmdss2 = "SELECT SUM(CANT) FROM BON_FISCAL_PROD BFP JOIN BON_FISCAL BF ON BFP.BON_ID = BF.ID WHERE BF.DATA_ADD>='" + dts1.ToString(vfu.dblongdateformat) + "' AND BF.DATA_ADD<'" + dte1.ToString(vfu.dblongdateformat) + "' AND BFP.PRODID=@prodid";
                        cmds2.CommandText = cmdss2;
                        AddParam(cmds2, "@prodid", prod_id);
                        IDataReader dbrs2 = cmds2.ExecuteReader();
                        if (dbrs2.Read())
                        {
                            if (!dbrs2.IsDBNull(0))
                            {
                                prod_cant = dbrs2.GetDecimal(0);
                            }
                        }
                        dbrs2.Close();
                        dbrs2.Dispose();
                        cmds2.Dispose();
                        decimal prod_tva_val = vfu.GetValueTva(prod_tva);
                        //
                        linii++;
                        sw0.WriteLine(prod_ean + "|" + prod_cod + "|" + prod_nume + "|" + prod_categ + "|" + prod_cant + "|" + prod_tva_val);
                    }
                    dbrs.Close();
                    dbrs.Dispose();
                    cmds.Dispose();
                    sw0.Close();
                    sw0.Dispose();
                    //
                    string skuonsavename = vfu.root_path + "/Metro/Reports/" + rapDate.Year + "/sart_" + custId1 + "_" + custId2 + "_" + custId3 + "_" + t1 + "_" + t2 + "_" + linii + ".csv";
                    if (File.Exists(skuonsavename))
                    {
                        File.Delete(skuonsavename);
                    }
                    File.Copy(skuonfilename, skuonsavename);
                    //
                    UploadReport("SART", skuonsavename, rapDate);
                }
                // SCAT lists active subcategories (PARENT above 0) by name with the day's value,
                // quantity times VALOARE_CU_TVA, summed per category.
                if (ReportSent("SCAT", rapDate) == 0)
                {
                    string t2 = DateTime.Now.ToString("yyyyMMddHHmmss");
                    int linii = 0;
                    string catqryonfilename = vfu.root_path + "/Metro/Reports/" + rapDate.Year + "/scat.csv";
                    if (File.Exists(catqryonfilename))
                    {
                        File.Delete(catqryonfilename);
                    }
                    FileInfo catsw = new FileInfo(catqryonfilename);
                    StreamWriter sw0 = catsw.CreateText();
                    sw0.WriteLine("category|sell_val");
                    //
                    IDbCommand cmds = vfdbcon.CreateCommand();
                    cmds.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE STATUS='OK' AND PARENT>0 ORDER BY DENUMIRE";
                    IDataReader dbrs = cmds.ExecuteReader();
                    while (dbrs.Read())
                    {
                        int gid = 0;
                        if (!dbrs.IsDBNull(0))
                        {
                            gid = dbrs.GetInt32(0);
                        }
                        string gdenumire = "";
                        if (!dbrs.IsDBNull(1))
                        {
                            gdenumire = dbrs.GetString(1);
                        }
                        IDbCommand cmds2 = vfdbcon.CreateCommand();
                        string qry2 = "SELECT SUM(BFP.CANT * BFP.VALOARE_CU_TVA) FROM BON_FISCAL_PROD BFP JOIN BON_FISCAL BF ON (BFP.BON_ID = BF.ID) JOIN PRODUSE P ON (P.ID = BFP.PRODID)  WHERE BF.DATA_ADD>='" + dts1.ToString(vfu.dblongdateformat) + "' AND BF.DATA_ADD<'" + dte1.ToString(vfu.dblongdateformat) + "' AND P.GRUP_PRODUS = " + gid;
                        cmds2.CommandText = qry2;
                        IDataReader dbrs2 = cmds2.ExecuteReader();
                        decimal subval = 0;
                        if (dbrs2.Read())
                        {
                            if (!dbrs2.IsDBNull(0))
                            {
                                subval = dbrs2.GetDecimal(0);
                            }
                        }
                        // Categories with no positive sales are left out of both the file and the
                        // line count.
                        if (subval > 0)
                        {
                            linii++;
                            sw0.WriteLine(gdenumire + "|" + subval);
                        }
                        dbrs2.Close();
                        dbrs2.Dispose();
                        cmds2.Dispose();
                    }
                    dbrs.Close();
                    dbrs.Dispose();
                    cmds.Dispose();
                    sw0.Close();
                    sw0.Dispose();
                    //
                    string catqryonsavename = vfu.root_path + "/Metro/Reports/" + rapDate.Year + "/scat_" + custId1 + "_" + custId2 + "_" + custId3 + "_" + t1 + "_" + t2 + "_" + linii + ".csv";
                    if (File.Exists(catqryonsavename))
                    {
                        File.Delete(catqryonsavename);
                    }
                    File.Copy(catqryonfilename, catqryonsavename);
                    //
                    UploadReport("SCAT", catqryonsavename, rapDate);
                }
                // RPAY covers the whole previous calendar month: a report day in month M gives the
                // first day of M-1 at 00:00 up to the last second of M-1; across January this
                // steps back into December of the prior year.
                DateTime dts3 = new DateTime(rapDate.Year, rapDate.Month, 1, 0, 0, 0).AddMonths(-1);
                DateTime dte3 = dts3.AddMonths(1).AddSeconds(-1);
                // Keyed on the first day of that month, so the monthly report is produced once, on
                // the first run whose report day falls in the following month.
                if (ReportSent("RPAY", dts3) == 0)
                {
                    string t2 = DateTime.Now.ToString("yyyyMMddHHmmss");
                    int linii = 0;
                    string rpayqryonfilename = vfu.root_path + "/Metro/Reports/" + rapDate.Year + "/rpay.csv";
                    if (File.Exists(rpayqryonfilename))
                    {
                        File.Delete(rpayqryonfilename);
                    }
                    FileInfo rpaysb = new FileInfo(rpayqryonfilename);
                    StreamWriter rpaysw = rpaysb.CreateText();
                    rpaysw.WriteLine("payment_id|value");
                    //
                    IDbCommand pmds = vfdbcon.CreateCommand();
                    string qry2 = "SELECT SUM(CASH),SUM(CARD),SUM(CEC),SUM(TICHET),SUM(PROTOCOL),SUM(PUNCTE) FROM BON_FISCAL WHERE DATA_ADD>='" + dts3.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<'" + dte3.ToString(vfu.dblongdateformat) + "'";
                    pmds.CommandText = qry2;
                    IDataReader pmdsbr = pmds.ExecuteReader();
                    // The sums map to payment ids: cash to 1, card to 2, voucher to 3, and cheque,
                    // protocol and points added together to 4; zero totals are omitted and values
                    // are rounded to 2 decimals away from zero, so 10.005 becomes 10.01.
                    if (pmdsbr.Read())
                    {
                        decimal pmdscash = 0;//ID 1
                        if (!pmdsbr.IsDBNull(0))
                        {
                            pmdscash = pmdsbr.GetDecimal(0);
                        }
                        if (pmdscash > 0)
                        {
                            rpaysw.WriteLine("1|" + Math.Round(pmdscash, 2, MidpointRounding.AwayFromZero));
                            linii++;
                        }
                        decimal pmdscard = 0;//ID 2
                        if (!pmdsbr.IsDBNull(1))
                        {
                            pmdscard = pmdsbr.GetDecimal(1);
                        }
                        if (pmdscard > 0)
                        {
                            rpaysw.WriteLine("2|" + Math.Round(pmdscard, 2, MidpointRounding.AwayFromZero));
                            linii++;
                        }
                        decimal pmdscec = 0;//ID 4
                        if (!pmdsbr.IsDBNull(2))
                        {
                            pmdscec = pmdsbr.GetDecimal(2);
                        }
                        decimal pmdstich = 0;//ID 3
                        if (!pmdsbr.IsDBNull(3))
                        {
                            pmdstich = pmdsbr.GetDecimal(3);
                        }
                        if (pmdstich > 0)
                        {
                            rpaysw.WriteLine("3|" + Math.Round(pmdstich, 2, MidpointRounding.AwayFromZero));
                            linii++;
                        }
                        decimal pmdsprot = 0;//ID 4
                        if (!pmdsbr.IsDBNull(4))
                        {
                            pmdsprot = pmdsbr.GetDecimal(4);
                        }
                        decimal pmdspct = 0;//ID 4
                        if (!pmdsbr.IsDBNull(5))
                        {
                            pmdspct = pmdsbr.GetDecimal(5);
                        }
                        decimal pmdspm4 = pmdscec + pmdsprot + pmdspct;
                        if (pmdspm4 > 0)
                        {
                            rpaysw.WriteLine("4|" + Math.Round(pmdspm4, 2, MidpointRounding.AwayFromZero));
                            linii++;
                        }
                    }
                    rpaysw.Close();
                    rpaysw.Dispose();
                    pmdsbr.Close();
                    pmdsbr.Dispose();
                    pmds.Dispose();
                    //
                    string rpayqryonsavename = vfu.root_path + "/Metro/Reports/" + rapDate.Year + "/rpay_" + custId1 + "_" + custId2 + "_" + custId3 + "_" + dts3.ToString("yyyyMM") + "_" + t2 + "_" + linii + ".csv";
                    if (File.Exists(rpayqryonsavename))
                    {
                        File.Delete(rpayqryonsavename);
                    }
                    File.Copy(rpayqryonfilename, rpayqryonsavename);
                    //
                    UploadReport("RPAY", rpayqryonsavename, dts3);
                }
                // The defaults cover the previous year's fourth quarter, used when the report day
                // is in months 1 to 3; the checks below move to quarters 1 to 3 for later months.
                int cacha_q = 4;//luna precedenta in cadrul trim (oct nov dec)
                DateTime dqs3 = new DateTime(rapDate.Year - 1, 10, 1, 0, 0, 0);
                DateTime dqe3 = new DateTime(rapDate.Year - 1, 12, 31, 23, 59, 59);
                // Example: a report day in month 5 selects quarter 1 of the same year, and the
                // file name gets "<year>Q1".
                if ((rapDate.Month == 4) || (rapDate.Month == 5) || (rapDate.Month == 6))
                {
                    cacha_q = 1;
                    dqs3 = new DateTime(rapDate.Year, 1, 1, 0, 0, 0);
                    dqe3 = new DateTime(rapDate.Year, 3, 31, 23, 59, 59);
                }
                if ((rapDate.Month == 7) || (rapDate.Month == 8) || (rapDate.Month == 9))
                {
                    cacha_q = 2;
                    dqs3 = new DateTime(rapDate.Year, 4, 1, 0, 0, 0);
                    dqe3 = new DateTime(rapDate.Year, 6, 30, 23, 59, 59);
                }
                if ((rapDate.Month == 10) || (rapDate.Month == 11) || (rapDate.Month == 12))
                {
                    cacha_q = 3;
                    dqs3 = new DateTime(rapDate.Year, 7, 1, 0, 0, 0);
                    dqe3 = new DateTime(rapDate.Year, 9, 30, 23, 59, 59);
                }
                // Keyed on the quarter's first day, so the quarterly report is produced once per
                // quarter.
                if (ReportSent("SQRT", dqs3) == 0)
                {
                    string t2 = DateTime.Now.ToString("yyyyMMddHHmmss");
                    int linii = 0;
                    string catqryonfilename = vfu.root_path + "/Metro/Reports/" + rapDate.Year + "/sqrt.csv";
                    if (File.Exists(catqryonfilename))
                    {
                        File.Delete(catqryonfilename);
                    }
                    FileInfo catsw = new FileInfo(catqryonfilename);
                    StreamWriter sw0 = catsw.CreateText();
                    sw0.WriteLine("ean_nr|cod_intern|denumire_articol|categorie|sell_val");
                    //
                    IDbCommand cmds = vfdbcon.CreateCommand();
                    string cmdss = "SELECT DISTINCT PRODID FROM BON_FISCAL_PROD BFP JOIN BON_FISCAL BF ON BFP.BON_ID = BF.ID WHERE BF.DATA_ADD>='" + dqs3.ToString(vfu.dblongdateformat) + "' AND BF.DATA_ADD<'" + dqe3.ToString(vfu.dblongdateformat) + "'";
                    cmds.CommandText = cmdss;
                    IDataReader dbrs = cmds.ExecuteReader();
                    while (dbrs.Read())
                    {
                        string prod_id = "";
                        if (!dbrs.IsDBNull(0))
                        {
                            prod_id = dbrs.GetString(0);
                        }
                        string prod_ean = vfu.GetBarcodeProdus(prod_id);
                        string prod_cod = vfu.GetMetroCode(prod_id)[0];
                        string prod_nume = vfu.GetNumeProdus(prod_id);
                        int prod_cat = vfu.GetCatProdus(prod_id);
                        string prod_categ = vfu.GetNumeCategorie(prod_cat);
                        decimal prod_val = 0;
                        //
                        IDbCommand cmds2 = vfdbcon.CreateCommand();
                        // Each product's quarter value is quantity times VALOARE_CU_TVA summed
                        // over the quarter, rounded to 2 decimals away from zero.
                        string cmdss2 = "SELECT SUM(CANT*VALOARE_CU_TVA) FROM BON_FISCAL_PROD BFP JOIN BON_FISCAL BF ON BFP.BON_ID = BF.ID WHERE BF.DATA_ADD>='" + dqs3.ToString(vfu.dblongdateformat) + "' AND BF.DATA_ADD<'" + dqe3.ToString(vfu.dblongdateformat) + "' AND BFP.PRODID=@prodid";
                        cmds2.CommandText = cmdss2;
                        AddParam(cmds2, "@prodid", prod_id);
                        IDataReader dbrs2 = cmds2.ExecuteReader();
                        if (dbrs2.Read())
                        {
                            if (!dbrs2.IsDBNull(0))
                            {
                                prod_val = dbrs2.GetDecimal(0);
                            }
                            prod_val = Math.Round(prod_val, 2, MidpointRounding.AwayFromZero);
                        }
                        dbrs2.Close();
                        dbrs2.Dispose();
                        cmds2.Dispose();
                        linii++;
                        sw0.WriteLine(prod_ean + "|" + prod_cod + "|" + prod_nume + "|" + prod_categ + "|" + prod_val);
                    }
                    dbrs.Close();
                    dbrs.Dispose();
                    cmds.Dispose();
                    sw0.Close();
                    sw0.Dispose();
                    //
                    string catqryonsavename = vfu.root_path + "/Metro/Reports/" + rapDate.Year + "/sqrt_" + custId1 + "_" + custId2 + "_" + custId3 + "_" + dqs3.Year + "Q" + cacha_q + "_" + t2 + "_" + linii + ".csv";
                    if (File.Exists(catqryonsavename))
                    {
                        File.Delete(catqryonsavename);
                    }
                    File.Copy(catqryonfilename, catqryonsavename);
                    //
                    UploadReport("SQRT", catqryonsavename, dqs3);
                }
                //Rap ladoipasi
                bool acticvateLaDoiPasi = vfu.MagazinLaDoiPasi();
                // The weekly file is made only when the report day is a Tuesday, and covers the
                // full Monday-to-Sunday week ending two days earlier (report day -8 to -2).
                if (rapDate.DayOfWeek == DayOfWeek.Tuesday)
                {
                    if (ReportSent("LDP", rapDate) == 0)
                    {
                        // The retailer column holds the company name, or a fixed literal when
                        // vfu.MagazinLaDoiPasi is true.
                        string r1 = vfu.NumeFirma;
                        if (acticvateLaDoiPasi)
                        {
                            r1 = "LaDoiPasi";
                        }
                        DateTime dtp1 = rapDate.AddDays(-8);
                        DateTime dtp2 = rapDate.AddDays(-2);
                        // The week number is computed for the Monday starting the period, with
                        // weeks starting on Monday and week 1 being the first with at least four
                        // days.
                        int weekNo = new System.Globalization.GregorianCalendar(System.Globalization.GregorianCalendarTypes.Localized).GetWeekOfYear(dtp1, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                        // The store-name column comes from GetNumeCategorie applied to the default
                        // store id.
                        string r2 = vfu.GetNumeCategorie(vfu.SET_DEFAUL_GEST());
                        DateTime date1 = new DateTime(dtp1.Year, dtp1.Month, dtp1.Day, 0, 0, 0);
                        DateTime date2 = new DateTime(dtp2.Year, dtp2.Month, dtp2.Day, 23, 59, 59);
                        //
                        string t2 = DateTime.Now.ToString("yyyyMMddHHmmss");
                        int linii = 0;
                        string libqryonfilename = vfu.root_path + "/Metro/Reports/" + rapDate.Year + "/ldp.csv";
                        if (File.Exists(libqryonfilename))
                        {
                            File.Delete(libqryonfilename);
                        }
                        FileInfo libsw = new FileInfo(libqryonfilename);
                        StreamWriter sw0 = libsw.CreateText();
                        sw0.WriteLine("Period|Retailer name|store id|store name|Subgroup of prodcut id|Subgroup of product name|article no/internal code|bar code/EAN CODE| name of the product| selling unit/kg/pieces/ltrs|sales items/sale values");
                        IDbCommand cmds = vfdbcon.CreateCommand();
                        string cmdss = "SELECT DISTINCT PRODID FROM BON_FISCAL_PROD BFP JOIN BON_FISCAL BF ON BFP.BON_ID = BF.ID WHERE BF.DATA_ADD>='" + date1.ToString(vfu.dblongdateformat) + "' AND BF.DATA_ADD<'" + date2.ToString(vfu.dblongdateformat) + "'";
                        cmds.CommandText = cmdss;
                        IDataReader dbrs = cmds.ExecuteReader();
                        while (dbrs.Read())
                        {
                            string prod_id = "";
                            if (!dbrs.IsDBNull(0))
                            {
                                prod_id = dbrs.GetString(0);
                            }
                            string prod_ean = vfu.GetBarcodeProdus(prod_id);
                            string prod_cod = vfu.GetMetroCode(prod_id)[0];
                            string prod_nume = vfu.GetNumeProdus(prod_id);
                            int prod_cat = vfu.GetCatProdus(prod_id);
                            string prod_categ = vfu.GetCatMetroCode(prod_cat);
                            string prod_categd = vfu.GetNumeCategorie(prod_cat);
                            decimal prod_cant = 0;
                            decimal prod_val = 0;
                            IDbCommand cmds2 = vfdbcon.CreateCommand();
                            // Quantity and VALOARE_CU_TVA are summed separately here, not
                            // multiplied as in SCAT and SQRT.
                            string cmdss2 = "SELECT SUM(CANT) AS TLCANT,SUM(VALOARE_CU_TVA) AS TLBRUT FROM BON_FISCAL_PROD BFP JOIN BON_FISCAL BF ON BFP.BON_ID = BF.ID WHERE BF.DATA_ADD>='" + date1.ToString(vfu.dblongdateformat) + "' AND BF.DATA_ADD<'" + date2.ToString(vfu.dblongdateformat) + "' AND BFP.PRODID=@prodid";
                            cmds2.CommandText = cmdss2;
                            AddParam(cmds2, "@prodid", prod_id);
                            IDataReader dbrs2 = cmds2.ExecuteReader();
                            if (dbrs2.Read())
                            {
                                if (!dbrs2.IsDBNull(0))
                                {
                                    prod_cant = dbrs2.GetDecimal(0);
                                }
                                if (!dbrs2.IsDBNull(1))
                                {
                                    prod_val = dbrs2.GetDecimal(1);
                                }
                            }
                            dbrs2.Close();
                            dbrs2.Dispose();
                            cmds2.Dispose();
                            //
                            linii++;
                            // One line per product: "W<week> <year>", retailer, combined client
                            // id, store name, category code and name, supplier code, EAN, product
                            // name, quantity and value.
                            sw0.WriteLine("W" + weekNo + " " + dtp1.Year + "|" + r1 + "|" + custId1 + "_" + custId2 + "_" + custId3 + "|" + r2 + "|" + prod_categ + "|" + prod_categd + "|" + prod_cod + "|" + prod_ean + "|" + prod_nume + "|" + prod_cant + "|" + prod_val);
                        }
                        dbrs.Close();
                        dbrs.Dispose();
                        cmds.Dispose();
                        sw0.Close();
                        sw0.Dispose();
                        //
                        string libqryonsavename = vfu.root_path + "/Metro/Reports/" + rapDate.Year + "/ldp_w" + weekNo + "_" + dtp1.Year + "_" + custId1 + "_" + custId2 + "_" + custId3 + ".csv";
                        if (File.Exists(libqryonsavename))
                        {
                            File.Delete(libqryonsavename);
                        }
                        File.Copy(libqryonfilename, libqryonsavename);
                        //
                        UploadReport("LDP", libqryonsavename, rapDate);
                    }
                }
            }
            catch (Exception e1)
            {
                mylog.LogMessage("Metro SendReports()" + e1.ToString());
            }
        }

        /// <summary>
        /// _Debug_
        /// </summary>
        private void btn_test_Click(object sender, EventArgs e)
        {
            // The button is hidden in the designer; when clicked it sends reports for one fixed
            // day with an empty note.
            SendReports(new DateTime(2022, 3, 8), "");
        }

        /*_______________________Init________________________*/
        private void MetroApi_Load(object sender, EventArgs e)
        {
            // Loading only refills the grid from the database; no remote call is made until the
            // update button is used.
            FillInvoiceList();
        }

        private void btn_rap_Click(object sender, EventArgs e)
        {
            // The first click reveals the password box; later clicks evaluate its text.
            ShowReports();
        }

        /// <summary>
        /// Reveals the password box on the first call; afterwards an exact match with a fixed
        /// string opens the MetroReports dialog, and text starting with "cat" and longer than three
        /// characters reprocesses a saved catalog file.
        /// </summary>
        private void ShowReports()
        {
            try
            {
                if (lbl_pass.Visible)
                {
                    if (box_pass.Text == "REPORTS_PASSWORD_PLACEHOLDER")
                    {
                        MetroReports mp = new MetroReports(vfdbcon, vfu);
                        mp.ShowDialog();
                        mp.Dispose();
                    }
                    // Both checks run independently on the same text, so a value may trigger
                    // either one, both or neither.
                    if (box_pass.Text.Length > 3)
                    {
                        if (box_pass.Text.Substring(0, 3) == "cat")
                        {
                            panelWork.Visible = true;
                            Application.DoEvents();
                            // Example: "cat13" processes Catalog_13.xml, which also overwrites the
                            // stored catalog version with that file's header number.
                            string CatalogVersion = box_pass.Text.Substring(3).Trim();
                            CatalogProcess(CatalogVersion);
                            panelWork.Visible = false;
                            Application.DoEvents();
                        }
                    }

                }
                else
                {
                    lbl_pass.Visible = true;
                    box_pass.Visible = true;
                    box_pass.Focus();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Metro ShowReports()" + ex.ToString());
            }
        }

        /// <summary>
        /// Enter in the password box runs the same check as clicking the reports button.
        /// </summary>
        private void box_pass_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ShowReports();
            }
        }

        //---------------------------------------------Windows Form Designer generated code-------------------------------
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer components; the database connection passed to the
            // constructor is left to its owner.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the invoice grid (hidden id, number, date and action button columns), the catalog
        /// progress panel with four stage icons, which stays hidden until work starts, and the
        /// reports button with its password box.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView_facturi = new System.Windows.Forms.DataGridView();
            this.InvIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvNrColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvDataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DwlColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btn_upd_catalog = new System.Windows.Forms.Button();
            this.panel_catalog = new System.Windows.Forms.Panel();
            this.panel_metrologo = new System.Windows.Forms.Panel();
            this.lbl_c2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pb_d4 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pb_d3 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pb_d2 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pb_d1 = new System.Windows.Forms.PictureBox();
            this.pb_product = new System.Windows.Forms.ProgressBar();
            this.lbl_c1 = new System.Windows.Forms.Label();
            this.panelWork = new System.Windows.Forms.Panel();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_test = new System.Windows.Forms.Button();
            this.btn_rap = new System.Windows.Forms.Button();
            this.box_pass = new System.Windows.Forms.TextBox();
            this.lbl_pass = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_facturi)).BeginInit();
            this.panel_catalog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_d4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_d3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_d2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_d1)).BeginInit();
            this.panelWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_facturi
            // 
            this.dataGridView_facturi.AllowUserToAddRows = false;
            this.dataGridView_facturi.AllowUserToDeleteRows = false;
            this.dataGridView_facturi.AllowUserToOrderColumns = true;
            this.dataGridView_facturi.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(139)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(66)))), ((int)(((byte)(108)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(219)))), ((int)(((byte)(227)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_facturi.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_facturi.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_facturi.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.InvIdColumn,
            this.InvNrColumn,
            this.InvDataColumn,
            this.DwlColumn});
            this.dataGridView_facturi.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView_facturi.EnableHeadersVisualStyles = false;
            this.dataGridView_facturi.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(146)))), ((int)(((byte)(188)))));
            this.dataGridView_facturi.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_facturi.MultiSelect = false;
            this.dataGridView_facturi.Name = "dataGridView_facturi";
            this.dataGridView_facturi.ReadOnly = true;
            this.dataGridView_facturi.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(70)))), ((int)(((byte)(111)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(217)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(91)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_facturi.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_facturi.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_facturi.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_facturi.Size = new System.Drawing.Size(526, 347);
            this.dataGridView_facturi.TabIndex = 149;
            this.dataGridView_facturi.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_facturi_CellContentClick);
            // 
            // InvIdColumn
            // 
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = "0";
            this.InvIdColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.InvIdColumn.HeaderText = "Metro Id";
            this.InvIdColumn.Name = "InvIdColumn";
            this.InvIdColumn.ReadOnly = true;
            this.InvIdColumn.Visible = false;
            // 
            // InvNrColumn
            // 
            this.InvNrColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.InvNrColumn.HeaderText = "Nr. Document";
            this.InvNrColumn.Name = "InvNrColumn";
            this.InvNrColumn.ReadOnly = true;
            // 
            // InvDataColumn
            // 
            this.InvDataColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Format = "yyyy.MM.dd";
            dataGridViewCellStyle4.NullValue = null;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.InvDataColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.InvDataColumn.HeaderText = "Data";
            this.InvDataColumn.Name = "InvDataColumn";
            this.InvDataColumn.ReadOnly = true;
            this.InvDataColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.InvDataColumn.Width = 90;
            // 
            // DwlColumn
            // 
            this.DwlColumn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DwlColumn.HeaderText = "";
            this.DwlColumn.Name = "DwlColumn";
            this.DwlColumn.ReadOnly = true;
            // 
            // btn_upd_catalog
            // 
            this.btn_upd_catalog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_upd_catalog.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_upd_catalog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_upd_catalog.ForeColor = System.Drawing.Color.White;
            this.btn_upd_catalog.Location = new System.Drawing.Point(5, 352);
            this.btn_upd_catalog.Name = "btn_upd_catalog";
            this.btn_upd_catalog.Size = new System.Drawing.Size(142, 23);
            this.btn_upd_catalog.TabIndex = 150;
            this.btn_upd_catalog.Text = "Descarca facturi";
            this.btn_upd_catalog.UseVisualStyleBackColor = false;
            this.btn_upd_catalog.Click += new System.EventHandler(this.btn_upd_catalog_Click);
            // 
            // panel_catalog
            // 
            this.panel_catalog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.panel_catalog.Controls.Add(this.panel_metrologo);
            this.panel_catalog.Controls.Add(this.lbl_c2);
            this.panel_catalog.Controls.Add(this.label5);
            this.panel_catalog.Controls.Add(this.label4);
            this.panel_catalog.Controls.Add(this.pb_d4);
            this.panel_catalog.Controls.Add(this.label3);
            this.panel_catalog.Controls.Add(this.pb_d3);
            this.panel_catalog.Controls.Add(this.label2);
            this.panel_catalog.Controls.Add(this.pb_d2);
            this.panel_catalog.Controls.Add(this.label1);
            this.panel_catalog.Controls.Add(this.pb_d1);
            this.panel_catalog.Controls.Add(this.pb_product);
            this.panel_catalog.Controls.Add(this.lbl_c1);
            this.panel_catalog.Location = new System.Drawing.Point(3, 4);
            this.panel_catalog.Name = "panel_catalog";
            this.panel_catalog.Size = new System.Drawing.Size(477, 261);
            this.panel_catalog.TabIndex = 151;
            // 
            // panel_metrologo
            // 
            this.panel_metrologo.BackgroundImage = global::ObneTra.Properties.Resources.metro;
            this.panel_metrologo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel_metrologo.Location = new System.Drawing.Point(332, 9);
            this.panel_metrologo.Name = "panel_metrologo";
            this.panel_metrologo.Size = new System.Drawing.Size(136, 68);
            this.panel_metrologo.TabIndex = 266;
            // 
            // lbl_c2
            // 
            this.lbl_c2.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_c2.ForeColor = System.Drawing.Color.White;
            this.lbl_c2.Location = new System.Drawing.Point(337, 239);
            this.lbl_c2.Name = "lbl_c2";
            this.lbl_c2.Size = new System.Drawing.Size(132, 18);
            this.lbl_c2.TabIndex = 11;
            this.lbl_c2.Text = "1/12121";
            this.lbl_c2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Roboto", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(6, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(157, 20);
            this.label5.TabIndex = 10;
            this.label5.Text = "Comunicare cu Metro";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(51, 183);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(166, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Descărcare ultimele facturi";
            // 
            // pb_d4
            // 
            this.pb_d4.BackgroundImage = global::ObneTra.Properties.Resources.ico_done_32g;
            this.pb_d4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_d4.Location = new System.Drawing.Point(10, 170);
            this.pb_d4.Name = "pb_d4";
            this.pb_d4.Size = new System.Drawing.Size(32, 32);
            this.pb_d4.TabIndex = 8;
            this.pb_d4.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(51, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(171, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "Salvare articole din catalog";
            // 
            // pb_d3
            // 
            this.pb_d3.BackgroundImage = global::ObneTra.Properties.Resources.ico_done_32g;
            this.pb_d3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_d3.Location = new System.Drawing.Point(10, 130);
            this.pb_d3.Name = "pb_d3";
            this.pb_d3.Size = new System.Drawing.Size(32, 32);
            this.pb_d3.TabIndex = 6;
            this.pb_d3.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(51, 146);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(174, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Confirmare preluare catalog";
            // 
            // pb_d2
            // 
            this.pb_d2.BackgroundImage = global::ObneTra.Properties.Resources.ico_done_32g;
            this.pb_d2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_d2.Location = new System.Drawing.Point(10, 88);
            this.pb_d2.Name = "pb_d2";
            this.pb_d2.Size = new System.Drawing.Size(32, 32);
            this.pb_d2.TabIndex = 4;
            this.pb_d2.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(51, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(164, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Descărcare catalog Metro";
            // 
            // pb_d1
            // 
            this.pb_d1.BackgroundImage = global::ObneTra.Properties.Resources.ico_done_32g;
            this.pb_d1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_d1.Location = new System.Drawing.Point(10, 48);
            this.pb_d1.Name = "pb_d1";
            this.pb_d1.Size = new System.Drawing.Size(32, 32);
            this.pb_d1.TabIndex = 2;
            this.pb_d1.TabStop = false;
            // 
            // pb_product
            // 
            this.pb_product.Location = new System.Drawing.Point(7, 211);
            this.pb_product.Name = "pb_product";
            this.pb_product.Size = new System.Drawing.Size(462, 23);
            this.pb_product.TabIndex = 1;
            // 
            // lbl_c1
            // 
            this.lbl_c1.AutoSize = true;
            this.lbl_c1.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_c1.ForeColor = System.Drawing.Color.White;
            this.lbl_c1.Location = new System.Drawing.Point(6, 239);
            this.lbl_c1.Name = "lbl_c1";
            this.lbl_c1.Size = new System.Drawing.Size(62, 18);
            this.lbl_c1.TabIndex = 0;
            this.lbl_c1.Text = "Ardei iute";
            // 
            // panelWork
            // 
            this.panelWork.BackColor = System.Drawing.Color.White;
            this.panelWork.Controls.Add(this.panel_catalog);
            this.panelWork.Location = new System.Drawing.Point(30, 50);
            this.panelWork.Name = "panelWork";
            this.panelWork.Size = new System.Drawing.Size(485, 268);
            this.panelWork.TabIndex = 152;
            this.panelWork.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = "0";
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn1.HeaderText = "Metro Id";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.HeaderText = "Nr. Document";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 200;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.NullValue = null;
            dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn3.HeaderText = "Data";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn3.Width = 90;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Furnizor";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Client";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // btn_test
            // 
            this.btn_test.Location = new System.Drawing.Point(153, 352);
            this.btn_test.Name = "btn_test";
            this.btn_test.Size = new System.Drawing.Size(75, 23);
            this.btn_test.TabIndex = 153;
            this.btn_test.Text = "Test";
            this.btn_test.UseVisualStyleBackColor = true;
            this.btn_test.Visible = false;
            this.btn_test.Click += new System.EventHandler(this.btn_test_Click);
            // 
            // btn_rap
            // 
            this.btn_rap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_rap.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_rap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rap.ForeColor = System.Drawing.Color.White;
            this.btn_rap.Location = new System.Drawing.Point(438, 351);
            this.btn_rap.Name = "btn_rap";
            this.btn_rap.Size = new System.Drawing.Size(81, 23);
            this.btn_rap.TabIndex = 154;
            this.btn_rap.Text = "Rapoarte";
            this.btn_rap.UseVisualStyleBackColor = false;
            this.btn_rap.Click += new System.EventHandler(this.btn_rap_Click);
            // 
            // box_pass
            // 
            this.box_pass.Location = new System.Drawing.Point(332, 353);
            this.box_pass.Name = "box_pass";
            this.box_pass.PasswordChar = '*';
            this.box_pass.Size = new System.Drawing.Size(100, 20);
            this.box_pass.TabIndex = 155;
            this.box_pass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.box_pass_keyDown);
            // 
            // lbl_pass
            // 
            this.lbl_pass.AutoSize = true;
            this.lbl_pass.ForeColor = System.Drawing.Color.White;
            this.lbl_pass.Location = new System.Drawing.Point(291, 358);
            this.lbl_pass.Name = "lbl_pass";
            this.lbl_pass.Size = new System.Drawing.Size(37, 13);
            this.lbl_pass.TabIndex = 156;
            this.lbl_pass.Text = "Parola";
            // 
            // MetroApi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(526, 378);
            this.Controls.Add(this.lbl_pass);
            this.Controls.Add(this.box_pass);
            this.Controls.Add(this.btn_rap);
            this.Controls.Add(this.btn_test);
            this.Controls.Add(this.panelWork);
            this.Controls.Add(this.btn_upd_catalog);
            this.Controls.Add(this.dataGridView_facturi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MetroApi";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "S2S Metro connect ";
            this.Load += new System.EventHandler(this.MetroApi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_facturi)).EndInit();
            this.panel_catalog.ResumeLayout(false);
            this.panel_catalog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_d4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_d3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_d2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_d1)).EndInit();
            this.panelWork.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
