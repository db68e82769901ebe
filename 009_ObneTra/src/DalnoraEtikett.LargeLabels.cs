/*
 * Produces PDF roll labels, 161 by 71 points per page, for every product row in
 * dataGridView_receptionate, then opens the finished file with an external executable. Each label
 * handler creates the document, draws any watermark once on the first page, then loops over the
 * grid rows and, inside each row, prints one page per unit of quantity. Product name, gross price,
 * description and barcode come from the vfu helper for each row's id. Failures anywhere in a
 * handler are caught once and written to mylog. The remaining handlers open a help page, pick a
 * colour and dispose the form's components.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data.OleDb;
using FirebirdSql.Data.FirebirdClient;
using System.Diagnostics;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Management;
using System.Security.Cryptography;
using Newtonsoft.Json;
using RestSharp;
using QRCoder;

namespace ObneTra
{
    public partial class DalnoraEtikett : Form
    {


        #region Etichete mari
       
   
    
        /// <summary>
        /// Prints a 55x25 label per unit of each grid row, with the name split into three parts, a
        /// 12 or 13 digit EAN-13 barcode, the id, the price and vfu.ExchangeId.
        /// </summary>
        private void btnPapuci55_Click(object sender, EventArgs e)
        {
            try
            {
                // The check and creation use the relative "Eticheta" folder, while the PDF is
                // written under vfu.root_path, so both name the same folder only when the working
                // directory equals vfu.root_path.
                if (!Directory.Exists("Eticheta"))
                {
                    // Try to create the directory.
                    Directory.CreateDirectory("Eticheta");
                }

                // A random six digit suffix between 111111 and 999999 keeps earlier PDFs from
                // being overwritten in most runs; a repeated number replaces the older file
                // because of FileMode.Create.
                string fileName = vfu.root_path + "/Eticheta" + "/eticheta_rola_55_25_pantofi_" + vfu.RandomNumber(111111, 999999).ToString() + ".pdf";
                
                // iText measures in points of 1/72 inch, so 161 by 71 points is about 57 by 25 mm;
                // all zero margins let coordinates below start at the page edge.
                iTextSharp.text.Rectangle realPageSize = new iTextSharp.text.Rectangle(161, 71);
                Document doc = new Document(realPageSize, 0, 0, 0, 0);
                doc.AddAuthor("Label Works [http://www.labelworks.example]");
                doc.AddSubject("ELNOTIX Eticheta Printer");
                doc.AddCreator("VFPrinter 1.0");
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(fileName, FileMode.Create));

                doc.Open();
                PdfContentByte cb = writer.DirectContent;
                BaseFont bf = BaseFont.CreateFont(@"arial.ttf", BaseFont.CP1252, BaseFont.EMBEDDED);
                // The watermark is drawn before any NewPage call, so it lands on the first label
                // only, rotated 35 degrees.
                if (!vfu.RegisteredVersion)
                {
                    cb.BeginText();
                    cb.SetFontAndSize(bf, 14);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 10, 10, 35);
                    cb.EndText();
                }
                
                for (int i = 0; i < dataGridView_receptionate.Rows.Count; i++)
                {

                    if (dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value != null)
                    {
                        string F_Id = dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value.ToString();
                        // Decimal.Parse throws on an empty or non numeric quantity, which ends the
                        // whole run in the outer catch.
                        Decimal F_Cant = Decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_CantColumn"].Value.ToString());
                        string F_Barcode = dataGridView_receptionate.Rows[i].Cells["F_BarcodeColumn"].Value.ToString();

                        if (F_Barcode.Length < 12)
                        {
                            F_Barcode = vfu.AddZeros(F_Barcode, 12);
                        }
                          
                        string nume_produs = vfu.GetNumeProdus(F_Id);
                        decimal PretR = vfu.GetPretBrutProdus(F_Id);
                        string linie1 = "";
                        string linie2 = "";
                        string linie3 = "";
                        string[] words = nume_produs.Split(' ');
                        // Names with fewer than three space separated words leave all three lines
                        // empty; words after the third are ignored. For "Acme Sandal-Blue 38",
                        // line one is "Acme", line two starts as "Sandal Blue" before
                        // vfu.SplitString, and line three is "38".
                        if (words.Length > 2)
                        {
                            linie1 = words[0].ToString();
                            linie1 = linie1.Replace("-", " ");
                            linie1 = linie1.Replace("_", " ");
                            linie2 = words[1].ToString();
                            linie2 = linie2.Replace("-", " ");
                            linie2 = linie2.Replace("_", " ");
                            linie2 = vfu.SplitString(linie2, 30, true);
                            linie3 = words[2].ToString();
                        }

                       

                        iTextSharp.text.Image img = null;
                        // Only a code of exactly 12 characters gets the digit from
                        // vfu.CalculateChecksum appended, giving the 13 digits EAN-13 needs; a 13
                        // character code is used as it stands.
                        if (F_Barcode.Length == 12)
                        {
                            int csum = vfu.CalculateChecksum(F_Barcode);
                            F_Barcode = F_Barcode + csum;
                        }

                        BarcodeEAN codeEAN = new BarcodeEAN();
                        codeEAN.CodeType = Barcode.EAN13;
                        codeEAN.BarHeight = 20;
                        codeEAN.Code = F_Barcode;
                        // The barcode image is built once per row and reused on every copy of that
                        // row's label.
                        img = codeEAN.CreateImageWithBarcode(cb, null, null);
                        // The loop compares an int against a decimal, so a fractional quantity
                        // rounds up: for 2.5, j takes 0, 1 and 2 and three labels print; zero or a
                        // negative value prints none.
                        for (int j = 0; j < F_Cant; j++)
                        {
                            //PDF begin

                            if (File.Exists(vfu.root_path + "/bg/e1.jpg"))
                            {
                                // The background is reloaded for each label and stretched across
                                // the full 161 by 71 page; it is drawn before the text so the text
                                // sits on top.
                                iTextSharp.text.Image img_bg = iTextSharp.text.Image.GetInstance(vfu.root_path + "/bg/e1.jpg");
                                cb.AddImage(img_bg, 161, 0, 0, 71, 0, 0);
                            }
                            

                            cb.BeginText();
                            
                            
                            cb.SetFontAndSize(bf, 12);
                            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, F_Id, 105, 37, 0); // Cod

                            cb.SetFontAndSize(bf, 14);
                            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, linie1, 2, 60, 0); // Productor

                            cb.SetFontAndSize(bf, 12);
                            // Only the first two '#' separated parts of line two are printed, at
                            // heights 50 and 40; any further parts are dropped.
                            var words2 = linie2.Split('#');
                            if (words2.Length > 0)
                            {
                                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, words2[0], 2, 50, 0);
                            }
                            if (words2.Length > 1)
                            {
                                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, words2[1], 2, 40, 0);
                            }

                                                       
                            cb.SetFontAndSize(bf, 32);
                            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, linie3, 123, 5, 0);
                            
                            cb.SetFontAndSize(bf, 14);
                            // Rotated 90 degrees, the price reads upward along the right side,
                            // beside the exchange id at x 119.
                            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, PretR.ToString(), 113, 2, 90); // PretR 
                            
                            cb.SetFontAndSize(bf, 7);
                            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ExchangeId, 119, 22, 90);
                            
                            
                            cb.SetFontAndSize(bf, 5);
                            // The transformation matrix scales the barcode by 1.2 in both
                            // directions and places its lower left corner at (2, 1).
                            cb.AddImage(img, img.Width * 1.2f, 0, 0, img.Height * 1.2f, 2, 1);
                            cb.EndText();

                            doc.NewPage();
                        }
                    }
                    // This row level NewPage follows the per label NewPage, and it also runs for
                    // rows whose id cell is null.
                    doc.NewPage();
                }

                doc.Close();

                if (File.Exists(fileName))
                {
                    // The path is wrapped in quotes so a root path containing spaces reaches the
                    // program as one argument.
                    System.Diagnostics.Process.Start("RalvoRo.exe", "\"" + fileName + "\""); 
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("button_rola_5525_pantofi-Click" + ex.ToString());
            }
        }

        
        /// <summary>
        /// Opens a help web page through the shell, which hands the address to the default browser.
        /// </summary>
        private void button14_Click_2(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.labelworks.example/suport/cum-se-fac-etichetele-de-raft-cu-pret-pe-kilogram/");
        }

      

        
        
        /// <summary>
        /// The dialog result is not checked; on Cancel the dialog keeps its previous colour, so the
        /// button gets that colour again.
        /// </summary>
        private void btn_c1_Click(object sender, EventArgs e)
        {
            colorDialog1.ShowDialog();
            btn_c1.BackColor = colorDialog1.Color;

        }

        /// <summary>
        /// Prints a 57x25 stock label per unit of each grid row, with company name, wrapped product
        /// name, code and description, barcode, price, optional unit price and the stock location
        /// in a black side bar.
        /// </summary>
        private void btn_5725stoc_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Directory.Exists("Eticheta"))
                {
                 
                    Directory.CreateDirectory("Eticheta");
                }

                string fileName = vfu.root_path + "/Eticheta" + "/eticheta_rola_5725ST_" + vfu.RandomNumber(111111, 999999).ToString() + ".pdf";

                iTextSharp.text.Rectangle realPageSize = new iTextSharp.text.Rectangle(161, 71);
                Document doc = new Document(realPageSize, 0, 0, 0, 0);
                doc.AddAuthor("Shelf Soft [http://www.labelworks.example]");

                doc.AddSubject("ObneTra Eticheta Printer");
                doc.AddCreator("VFPrinter 1.0");

                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(fileName, FileMode.Create));

                doc.Open();
                PdfContentByte cb = writer.DirectContent;
                BaseFont bf = BaseFont.CreateFont(@"arial.ttf", BaseFont.CP1252, BaseFont.EMBEDDED);
                if (!vfu.RegisteredVersion)
                {
                    cb.BeginText();
                    cb.SetFontAndSize(bf, 14);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 10, 10, 35);
                    cb.EndText();
                }
                
                
                for (int i = 0; i < dataGridView_receptionate.Rows.Count; i++)
                {

                    if (dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value != null)
                    {
                        string F_Id = dataGridView_receptionate.Rows[i].Cells["F_IdColumn"].Value.ToString();
                        Decimal F_Cant = Decimal.Parse(dataGridView_receptionate.Rows[i].Cells["F_CantColumn"].Value.ToString());
                        string F_Barcode = dataGridView_receptionate.Rows[i].Cells["F_BarcodeColumn"].Value.ToString();

                        if (F_Barcode.Length < 12)
                        {
                            F_Barcode = vfu.AddZeros(F_Barcode, 12);
                        }

                        string nume_produs = vfu.GetNumeProdus(F_Id);

                        // The form's own SplitString wraps the name at 27, and its newlines become
                        // '#' so one split yields the lines; only the first three are drawn, at
                        // heights 57, 49 and 41.
                        nume_produs = SplitString(nume_produs, 27);
                        nume_produs = nume_produs.Replace("\n", "#");
                        string[] options = nume_produs.Split(new[] { "#" }, StringSplitOptions.None);

                        Decimal PretR = vfu.GetPretBrutProdus(F_Id);
                        if (F_Barcode.Length == 12)
                        {
                            int csum = vfu.CalculateChecksum(F_Barcode);
                            F_Barcode = F_Barcode + csum;
                        }

                        string data_um = "";
                        string desc = "";
                        desc = vfu.GetDescriereProdus(F_Id);
                        string nume_produs2 = F_Id;
                      
                        // A description of one character or less is ignored. One that starts with
                        // "!" holds a divisor and a unit name; anything else is appended to the
                        // code after a slash.
                        if (desc.Length > 1)
                        {
                            if (desc.Substring(0, 1) == "!")
                            {
                                desc = desc.Substring(1);
                                string[] order = desc.Split(' ');
                                Decimal factor = Decimal.Parse(order[0]);
                                // Example: description "!0.5 kg" with price 12.34 gives 12.34 /
                                // 0.5 = 24.68 and the text "1 kg = 24.68"; price 10 with factor 3
                                // rounds 3.333 to 3.33. A zero factor, a non numeric first token
                                // or a missing unit throws and ends the run in the outer catch.
                                Decimal pr_inventar = Math.Round(PretR / factor, 2, MidpointRounding.AwayFromZero);
                                data_um = "1 " + order[1] + " = " + pr_inventar;
                            }
                            else
                            {
                                nume_produs2 = nume_produs2 + "/" + desc.Trim();
                            }
                        }
                        
                        for (int j = 0; j < F_Cant; j++)
                        {

                            cb.BeginText();
                            cb.SetFontAndSize(bf, 6);

                                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.NumeFirma, 2, 65, 0); // x3 firma
                                
                                cb.SetFontAndSize(bf, 7);
                            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nume_produs2, 2, 30, 0); // x5 cod & um

                            if (data_um != "")
                            {
                                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, data_um, 2, 2, 0); // x6 um
                            }


                            cb.SetFontAndSize(bf, 8);
                            for (int x = 0; x < options.Length; x++)
                            {
                                if (x < 3)
                                {
                                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, options[x], 2, 57 - (8 * x), 0); // x7
                                }
                            }

                                cb.SetFontAndSize(bf, 5);

                            // The barcode is drawn only for an all digit code of 12 or 13
                            // characters; codes iText rejects are skipped by the empty catch, and
                            // that label prints without a barcode.
                            if (vfu.isNumeric(F_Barcode, System.Globalization.NumberStyles.Integer))
                            {

                                if (F_Barcode.Length == 12 || F_Barcode.Length == 13)
                                {
                                    BarcodeEAN codeEAN = new BarcodeEAN();
                                    codeEAN.CodeType = Barcode.EAN13;
                                    codeEAN.Code = F_Barcode;

                                    try
                                    {
                                        iTextSharp.text.Image img = codeEAN.CreateImageWithBarcode(cb, null, null);
                                        // The barcode is stretched to 28 points high at x 60,
                                        // keeping its natural width.
                                        cb.AddImage(img, img.Width , 0, 0, 28, 60, 0); // x16 cod
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                            }

                            // A zero or negative price prints no price text at all.
                            if (PretR > 0)
                            {
                                cb.SetFontAndSize(bf, 26);
                                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, PretR.ToString(), 5, 8, 0); // x8 PRET cu tva                                                                                           
                            }

                            cb.SetFontAndSize(bf, 7);
                            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ExchangeId, 30, 2, 0);

                            // SaveState and RestoreState limit the black fill to the bar, 15
                            // points wide at x 145 and taller than the page, so it covers the full
                            // height; white is then set for the location text drawn on it.
                            cb.SaveState();
                            cb.SetColorFill(iTextSharp.text.Color.BLACK);
                            cb.Rectangle(145, 0, 15, 80);
                            cb.Fill();
                            cb.RestoreState();
                            cb.SetColorFill(iTextSharp.text.Color.WHITE);
                            cb.SetFontAndSize(bf, 11);
                                if (GestiuneStoc.Length > 13)
                                {
                                    // The shortened value is written back to the GestiuneStoc
                                    // field, so it stays at most 13 characters after this click.
                                    GestiuneStoc = GestiuneStoc.Substring(0, 13);
                                }
                                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, GestiuneStoc, 157, 3, 90); // Depozit

                                cb.EndText();

                            doc.NewPage();
                        }
                        
                    }
                    doc.NewPage();
                }

                doc.Close();

                if (File.Exists(fileName))
                {
                    System.Diagnostics.Process.Start("RalvoRo.exe", "\"" + fileName + "\"");
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("button_rola_57_25 ST_Click" + ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
