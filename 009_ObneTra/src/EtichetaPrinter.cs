/*
 * Builds a small PDF product label for one product and returns the path of the file it wrote. The
 * overloads all reach the four-argument PrintEticheta, which reads the product's codes, name and
 * BRUT value from Firebird by product ID and fetches the long description through VFUtils. It then
 * draws text, and for some layouts an EAN-13 barcode, straight onto the page content. The layout
 * comes from the model string. Each layout branch closes the text block it draws into, and the
 * last check closes it for every other case, so BeginText and EndText always pair.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ObneTra;

namespace ObneTra
{
    /// <summary>
    /// Holds a shared connection and utility object, so one instance can print many labels one
    /// after another.
    /// </summary>
    public class EtichetaPrinter
    {
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;

        /// <summary>
        /// Overwritten on each PrintEticheta call, so these hold the values from the most recent
        /// label.
        /// </summary>
        string prod_id = "";
        string model = "PRET";

        public EtichetaPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Makes a string usable as a name fragment: separators and brackets become spaces, quotes
        /// are dropped, then space runs become underscores. For example, "A-B (C)" becomes "A B  C
        /// ", then the double space becomes "_" giving "A B_C ", then single spaces give "A_B_C_".
        /// </summary>
        public String removeSpecialCharacters(String orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Cuts the string into strlength-sized pieces, each followed by the marker "/n". For
        /// example, "abcdefg" with 3 gives "abc/ndef/ng". A length that divides exactly ends with
        /// the marker, and strlength must be positive or the loop never shortens the string.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string finalstr = "";
            bool donesplitting = false;

            while (!donesplitting)
            {
                // The remainder is shorter than a piece, so it is appended whole and the loop
                // stops.
                if (str2split.Length < strlength)
                {
                    finalstr += str2split;
                    donesplitting = true;
                }
                else
                {
                    finalstr = finalstr + str2split.Substring(0, strlength) + "/n";
                    str2split = str2split.Substring(strlength);
                    donesplitting = false;
                }
            }
            return finalstr;
        }

        /// <summary>
        /// Convenience overload with no weight and no stamp.
        /// </summary>
        public string PrintEticheta(string prod_id, string model)
        {
            return PrintEticheta(prod_id, model, 0, false);
        }

        /// <summary>
        /// Same as above, but lets the caller choose the stamp; the weight stays 0.
        /// </summary>
        public string PrintEticheta(string prod_id, string model, bool stampila)
        {
            return PrintEticheta(prod_id, model, 0, stampila);
        }

        /// <summary>
        /// A weight of 0 or less leaves both the file name and the description's *GW placeholder
        /// untouched.
        /// </summary>
        public string PrintEticheta(string prod_id, string model, Decimal greutate, bool stampila)
        {
            this.prod_id = prod_id;
            this.model = model;
            
            if (!System.IO.Directory.Exists("Eticheta"))
                System.IO.Directory.CreateDirectory("Eticheta");
            // The name encodes product, model and weight, so a repeat print with the same values
            // overwrites the earlier file. For example, product "A12", model "SIMPLU" and weight
            // 1.5 give ".../Eticheta/eticheta_A12_SIMPLU_1p5.pdf".
            string strEticheta = vfu.root_path + "/Eticheta/eticheta_" + prod_id + "_" + model;
            if (greutate > 0)
            {
                // Replace only changes a period, so a culture that formats decimals with a comma
                // keeps the comma in the name.
                strEticheta += "_" + greutate.ToString().Replace(".", "p");
            }
            strEticheta += ".pdf";

            // iTextSharp sizes are in PDF user units. The second size is exactly twice the height
            // of the first and is used by the two DUBLU models.
            iTextSharp.text.Rectangle pageSize = new iTextSharp.text.Rectangle(159, 71);
            iTextSharp.text.Rectangle pageSize2 = new iTextSharp.text.Rectangle(159, 142);

            Document document;
            if (model == "DUBLU1" || model =="DUBLU2")
                document = new Document(pageSize: pageSize2, marginLeft: 0f, marginRight: 0f, marginTop: 0f, marginBottom: 0f);
            else
                document = new Document(pageSize: pageSize, marginLeft: 0f, marginRight: 0f, marginTop: 0f, marginBottom: 0f);

            document.AddAuthor(author: "Example Labels [http://labels.example]");
            document.AddSubject(subject: "ObneTra Eticheta Printer");
            document.AddCreator(creator: "VFPrinter 1.0");
            try
            {
                // The reader below uses column positions, not names, so the order of this select
                // list must stay as it is: position 1 is ID, 2 is NUME, 9 is PRODIMG (printed as
                // the EAN) and 10 is BRUT.
                string sqlQuery = " SELECT P.IDM,P.ID,P.NUME,G.DENUMIRE,P.PRET,U.PRESCURTARE,P.DISCOUNT,T.TVA_NAME,P.VALOARE,P.PRODIMG,P.BRUT,P.PRODTYPE,P.TVA_ID,T.TVA_VAL,P.VOLUM,P.DESCRIERE,P.UNITATI,P.DEPARTAMENT FROM PRODUSE P JOIN GRUP_PRODUSE  G";
                sqlQuery += " ON (G.ID=P.GRUP_PRODUS) JOIN TVA T ON (T.ID=P.TVA_ID)";
                sqlQuery += " JOIN UNITATI_MASURA U ON (U.ID=P.UM) WHERE P.ID=@prod_id";
                FbCommand sqlCommand = vfdbcon.CreateCommand();
                sqlCommand.CommandText = sqlQuery;
                // The product ID is passed as a parameter rather than joined into the SQL text.
                sqlCommand.Parameters.AddWithValue("@prod_id", prod_id);

                FbDataReader reader = sqlCommand.ExecuteReader();
                string cod_intern = "";
                string nume_produs = "";
                decimal brut = 0;
                string cod_extern = "";

                // If no row matches, the codes and name stay empty and brut stays 0, and the label
                // is still drawn with those values.
                if (reader.Read())
                {
                    if (!reader.IsDBNull(1))
                        cod_intern = reader.GetString(1);   // ID
                    if (!reader.IsDBNull(2))
                        nume_produs = reader.GetString(2); // NUME
                    if (!reader.IsDBNull(9))
                        cod_extern = reader.GetString(9); // PRODIMG
                    if (!reader.IsDBNull(10))
                        brut = reader.GetDecimal(10); // BRUT
                }
                // The reader and command are released before the PDF work starts, so the
                // connection is free again even if drawing fails later.
                reader.Close();
                reader.Dispose();
                sqlCommand.Dispose();

                string label_descriere = vfu.GetDescriereLungaProdus(prod_id);

                if (greutate > 0)
                {
                    label_descriere = label_descriere.Replace("*GW", greutate.ToString());
                }

                // Each CRLF line break becomes '#' and the text is split on it, so "a\r\nb" gives
                // two lines. A '#' already in the description also starts a new line.
                label_descriere = label_descriere.Replace("\r\n", "#");
                string[] sdesc = label_descriere.Split('#');

                // The file is created, or truncated, only at this point. If the query fails
                // earlier, no file is written.
                PdfWriter lbwriter = PdfWriter.GetInstance(document, new
                            FileStream(strEticheta, FileMode.Create));
                document.Open();
                PdfContentByte cb = lbwriter.DirectContent;

                cb.BeginText();
                // The font is loaded from the file name "arial.ttf" with the CP1252 encoding and
                // embedded in the PDF. Characters outside that code page may not render.
                BaseFont font010 = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, true);

                // Unregistered copies stamp the text from vfu.text_anulat diagonally, at 35
                // degrees, across every layout before the model-specific content.
                if (!vfu.RegisteredVersion)
                {
                    cb.SetFontAndSize(bf: font010, size: 14f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: vfu.text_anulat, x: 10f, y: 10f, rotation: 35f);
                }

                if (model == "SIMPLU")
                {
                    cb.SetFontAndSize(bf: font010, size: 7f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: vfu.NumeFirma, x: 2f, y: 59f, rotation: 0f);

                    cb.SetFontAndSize(bf: font010, size: 6f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "COD: " + cod_intern + " EAN: " + cod_extern, x: 2f, y: 52f, rotation: 0f);
                    cb.SetFontAndSize(bf: font010, size: 8f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: nume_produs, x: 2f, y: 45f, rotation: 0f);
                    cb.SetFontAndSize(bf: font010, size: 5f);
                    for (int i = 0; i < sdesc.Length; i++)
                        cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: sdesc[i], x: 2f, y: 37 - 6 * i, rotation: 0f);

                    cb.SetFontAndSize(bf: font010, size: 5f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "(c) labels.example", x: 155f, y: 6f, rotation: 90f);

                    // A 12-digit code gets its check digit appended to reach the 13 digits EAN-13
                    // needs. Any other length is passed to the barcode as it is.
                    if (cod_extern.Length == 12)
                    {
                        int checksum = vfu.CalculateChecksum(cod_extern);
                        cod_extern = cod_extern + checksum;
                    }

                    BarcodeEAN codeEAN = new BarcodeEAN();
                    codeEAN.CodeType = BarcodeEAN.EAN13;
                    codeEAN.Code = cod_extern;
                    Image image = codeEAN.CreateImageWithBarcode(cb, null, null);
                    // The matrix keeps the barcode's own size and puts its lower-left corner at
                    // x=70, y=0.
                    cb.AddImage(image, image.Width, 0, 0, image.Height, 70f, 0f);
                    cb.EndText();
                }

                // This layout has no barcode. Instead it shows BRUT in large type, with
                // vfu.ExchangeId below it on the right.
                if (model == "SIMPLUCP1")
                {
                    cb.SetFontAndSize(bf: font010, size: 6f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "COD: " + cod_intern + " EAN: " + cod_extern, x: 2f, y: 59, rotation: 0f);
                    cb.SetFontAndSize(bf: font010, size: 8f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: nume_produs, x: 2f, y: 52, rotation: 0f);
                    cb.SetFontAndSize(bf: font010, size: 5f);

                    for (int i = 0; i < sdesc.Length; i++)
                        cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: sdesc[i], x: 2f, y: 45f - 6 * i, rotation: 0f);

                    cb.SetFontAndSize(bf: font010, size: 14f);
                    // Decimal.ToString follows the current culture, so the decimal separator shown
                    // depends on the machine.
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: brut.ToString(), x: 110f, y: 59, rotation: 0f);

                    cb.SetFontAndSize(bf: font010, size: 8f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: vfu.ExchangeId, x: 115f, y: 52, rotation: 0f);
              
                    cb.SetFontAndSize(bf: font010, size: 5f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "(c) labels.example", x: 155f, y: 6f, rotation: 90f);

                    cb.EndText();
                }

                // Same top block as SIMPLU, with company, codes, name and description, but no
                // barcode.
                if (model == "SIMPLUFB")
                {
                    
                    cb.SetFontAndSize(bf: font010, size: 7f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: vfu.NumeFirma, x: 2f, y: 59, rotation: 0f);
                    cb.SetFontAndSize(bf: font010, size: 6f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "COD: " + cod_intern + " EAN: " + cod_extern, x: 2f, y: 52, rotation: 0f);
                    cb.SetFontAndSize(bf: font010, size: 8f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: nume_produs, x: 2f, y: 45f, rotation: 0f);
                    cb.SetFontAndSize(bf: font010, size: 5f);
                    for (int i = 0; i < sdesc.Length; i++)
                        cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: sdesc[i], x: 2f, y: 37 - 6 * i, rotation: 0f);
                    cb.SetFontAndSize(bf: font010, size: 5f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "(c) labels.example", x: 155f, y: 6f, rotation: 90f);

                    cb.EndText();
                }

                // This is the minimal layout: only the name and the description, which starts
                // higher at y=52 because the code and company lines are gone.
                if (model == "SIMPLUFBFH")
                {
                    cb.SetFontAndSize(bf: font010, size: 8f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: nume_produs, x: 2f, y: 60, rotation: 0f);
                    cb.SetFontAndSize(bf: font010, size: 5f);

                    for (int i = 0; i < sdesc.Length; i++)
                        cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: sdesc[i], x: 2f, y: 52 - 6 * i, rotation: 0f);

                    cb.SetFontAndSize(bf: font010, size: 5f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "(c) labels.example", x: 155f, y: 6f, rotation: 90f);

                    cb.EndText();
                }

                // SIMPLU layout plus the BRUT value and ExchangeId drawn to the right of the
                // barcode.
                if (model == "SIMPLUCP2")
                {
                    cb.SetFontAndSize(bf: font010, size: 7f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: vfu.NumeFirma, x: 2f, y: 59f, rotation: 0f);
                    
                    cb.SetFontAndSize(bf: font010, size: 6f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "COD: " + cod_intern + " EAN: " + cod_extern, x: 2f, y: 52f, rotation: 0f);
                    cb.SetFontAndSize(bf: font010, size: 8f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: nume_produs, x: 2f, y: 45f, rotation: 0f);
                    cb.SetFontAndSize(bf: font010, size: 5f);
                    for (int i = 0; i < sdesc.Length; i++)
                        cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: sdesc[i], x: 2f, y: 37 - 6 * i, rotation: 0f);
                    cb.SetFontAndSize(bf: font010, size: 5f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "(c) labels.example", x: 155f, y: 6f, rotation: 90f);

                    if (cod_extern.Length == 12)
                    {
                        int checksum = vfu.CalculateChecksum(cod_extern);
                        cod_extern = cod_extern + checksum;
                    }

                    BarcodeEAN codeEAN = new BarcodeEAN();
                    codeEAN.CodeType = BarcodeEAN.EAN13;
                    codeEAN.Code = cod_extern;
                    Image image = codeEAN.CreateImageWithBarcode(cb, null, null);
                    cb.AddImage(image, image.Width, 0, 0, image.Height, 70f, 0f);

                    cb.SetFontAndSize(bf: font010, size: 16f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: brut.ToString(), x: 110f, y: 53f, rotation: 0f);

                    cb.SetFontAndSize(bf: font010, size: 7f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: vfu.ExchangeId, x: 145f, y: 47f, rotation: 0f);

                    cb.EndText();
                }

                // This layout reads sdesc[0] through sdesc[4] directly, so it only runs with more
                // than five description lines. Shorter descriptions skip it and fall through to
                // the final EndText.
                if (model == "DUBLU1" && sdesc.Length > 5)
                {
                    if (stampila == true)
                    {
                        // PDF does not allow path drawing inside a text block, so the text block
                        // is closed around the ellipse and then reopened.
                        cb.EndText();
                        cb.Ellipse(120f, 130f, 150f, 110f);
                        cb.Stroke();
                        cb.BeginText();

                        cb.SetFontAndSize(bf: font010, size: 6f);
                        // The first three description lines are written inside the ellipse; they
                        // are not repeated in the main text.
                        for (int i = 0; i < 3; i++)
                            cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: sdesc[i], x: 122f, y: 124 - 6 * i, rotation: 0f);
                    }

                    cb.SetFontAndSize(bf: font010, size: 11f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: sdesc[3], x: 2f, y: 125, rotation: 0f);
                    int desc_start = 4;
                    int start_offset = 118;

                    if (sdesc[4] != "")
                    {
                        cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: sdesc[4], x: 2f, y: 115, rotation: 0f);
                        desc_start = 5;
                        start_offset = 98;
                    }

                    cb.SetFontAndSize(bf: font010, size: 10f);
                    for (int i = desc_start; i < sdesc.Length; i++)
                        cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: sdesc[i], x: 2f, y: start_offset - 10 * (i - desc_start), rotation: 0f);

                    cb.SetFontAndSize(bf: font010, size: 5f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "(c) labels.example", x: 155f, y: 6f, rotation: 90f);

                    cb.EndText();
                }

                // The tall page uses the SIMPLU arrangement shifted up, starting at y=130 with
                // lines from y=122. The barcode stays at the bottom.
                if (model == "DUBLU2")
                {
                    cb.SetFontAndSize(bf: font010, size: 8f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: nume_produs, x: 2f, y: 130, rotation: 0f);
                    cb.SetFontAndSize(bf: font010, size: 5f);

                    for (int i = 0; i < sdesc.Length; i++)
                        cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: sdesc[i], x: 2f, y: 122 - 6 * i, rotation: 0f);

                    cb.SetFontAndSize(bf: font010, size: 5f);
                    cb.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "(c) labels.example", x: 155f, y: 6f, rotation: 90f);

                    if (cod_extern.Length == 12)
                    {
                        int checksum = vfu.CalculateChecksum(cod_extern);
                        cod_extern = cod_extern + checksum;
                    }

                    BarcodeEAN codeEAN = new BarcodeEAN();
                    codeEAN.CodeType = BarcodeEAN.EAN13;
                    codeEAN.Code = cod_extern;
                    Image image = codeEAN.CreateImageWithBarcode(cb, null, null);
                    cb.AddImage(image, image.Width, 0, 0, image.Height, 70f, 0f);

                    cb.EndText();
                }

                // Ends the text block for every case no branch above closed: DUBLU1 with five or
                // fewer lines, the default PRET model and any other model name. Those cases get at
                // most the watermark.
                if (model != "SIMPLU" && model != "SIMPLUCP1" && model != "SIMPLUFB" && model != "SIMPLUFBFH" && model != "SIMPLUCP2" && model != "DUBLU2" && !(model == "DUBLU1" && sdesc.Length > 5))
                    cb.EndText();
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Closing the document finishes writing the PDF to the file stream opened above.
            document.Close();
            return strEticheta;
        }
    }
}
