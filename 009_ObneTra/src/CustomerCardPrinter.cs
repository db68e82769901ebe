/*
 * Renders card-sized PDF documents, one card per page, for three kinds of cards: customer cards
 * filled from the DISTRIBUITORI table, employee cards built from caller-supplied parallel arrays
 * with optional photos from the ANGAJAT table, and numbered cards over a range of serial numbers.
 * An instance is built with a database connection, a VFUtils helper, a layout model name and an
 * optional background image path. The model chooses which drawing branch each print method runs.
 * Callers fill the public arrays first, then call one print method, which writes the PDF into the
 * Card folder under vfu.root_path and returns its path; the employee and serial methods also
 * rewrite Card/cardid.txt with the barcode values in page order.
 */
using System;
using System.IO;
using DSBarCode;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing;
using System.Drawing.Imaging;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Windows.Forms;
using RestSharp;
using Image = iTextSharp.text.Image;

namespace ObneTra
{
    /// <summary>
    /// Holds per-instance layout settings. Each print method opens its own Document and PdfWriter,
    /// so between calls only these settings and the public arrays carry over.
    /// </summary>
    public class CustomerCardPrinter
    {
        /// <summary>
        /// Shared connection for the per-card lookups. It must already be open when a print method
        /// runs, since commands created from it call ExecuteReader directly.
        /// </summary>
        private FbConnection vfdbcon = null;
        /// <summary>
        /// Receives the photo load and decode errors from the ANGAJAT4 layout; it is the only
        /// member the constructor creates.
        /// </summary>
        private vflog mylog = null;
        /// <summary>
        /// Supplies root_path, random numbers, name cleaning and splitting, the registration state,
        /// the watermark text and the date format.
        /// </summary>
        private VFUtils vfu = null;
        /// <summary>
        /// Layout key, compared by exact string match in each print method; a value that no branch
        /// matches leaves pages that show at most the watermark.
        /// </summary>
        private string model = "";
        /// <summary>
        /// Path of the background image; an empty string skips the background in every layout.
        /// </summary>
        private string bgimg = "";
        /// <summary>
        /// Employee barcode values, read by the same index as card_nume_list.
        /// </summary>
        public string[] card_barcode_list = null;
        /// <summary>
        /// Employee names. Its length sets the page count in PrintCardAngajat, so the other three
        /// arrays need at least as many entries.
        /// </summary>
        public string[] card_nume_list = null;
        /// <summary>
        /// Employee job titles; an empty entry skips the title line.
        /// </summary>
        public string[] card_functia_list = null;
        /// <summary>
        /// DISTRIBUITORI ids for PrintCardClient, where its length sets the page count, and ANGAJAT
        /// ids for PrintCardAngajat, where an entry is read for every page whatever the model.
        /// </summary>
        public int[] card_client_id_list = null;

        /// <summary>
        /// Stores the collaborators and the layout choice as given, without checking them.
        /// </summary>
        public CustomerCardPrinter(FbConnection vfdbcon, VFUtils vfu, string model, string bgimg)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.model = model;
            this.bgimg = bgimg;
            this.mylog = new vflog();
        }

        /// <summary>
        /// Backslash, brackets, slash, hyphen, comma, angle brackets and ampersand become spaces
        /// and quote characters are dropped; then runs of three, two and one space are turned into
        /// underscores, longest run first. Example: 'A (B)' becomes 'A  B ' once the brackets are
        /// replaced, then 'A_B ' after the double space, and finally 'A_B_'.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(new char[] { ' ' });
        }
        private string SplitString(string str2split, int strlength)
        {
            string retstr = "";
            bool done = false;
            while (!done)
            {
                if (str2split.Length < strlength)
                {
                    retstr = retstr + str2split;
                    done = true;
                }
                else
                {
                    retstr = retstr + str2split.Substring(0, strlength) + "/n";
                    str2split = str2split.Substring(strlength);
                    done = false;
                }
            }
            return retstr;
        }

        /// <summary>
        /// Draws one customer card per id in card_client_id_list, fetching each customer's name,
        /// CARDID and CARDEXPIRE with its own query, and returns the PDF path. The path is returned
        /// even when an error cut the loop short, because both catches only write to the error
        /// stream.
        /// </summary>
        public string PrintCardClient()
        {
            // 246 by 154 points is about 86.8 by 54.3 mm at 72 points per inch, close to the
            // standard ID-1 card size.
            int card_x_size = 246;
            int card_y_size = 154;

            if (!Directory.Exists("Card"))
            {
                Directory.CreateDirectory("Card");
            }
            // Example: for a company name cleaned to ABC and a random value of 4821337 the path
            // becomes root_path/Card/Card_ABC_4821337.pdf. The seven-digit suffix keeps repeated
            // runs apart in most cases, and FileMode.Create below overwrites a file if a name does
            // repeat.
            string strPdfPath = vfu.root_path + "/Card/Card_" + vfu.RemoveSpecialCharacters(vfu.NumeFirma, true) + "_" + vfu.RandomNumber(1000000, 9999999) + ".pdf";
            // This replaces spaces in the file name part only; root_path is kept as it is.
            strPdfPath = vfu.root_path + strPdfPath.Substring(vfu.root_path.Length).Replace(" ", "_");
            // Zero margins on all sides let the absolute coordinates below start at the page's
            // bottom-left corner.
            iTextSharp.text.Rectangle card_size = new iTextSharp.text.Rectangle(card_x_size, card_y_size);
            Document document = new Document(card_size, 0f, 0f, 0f, 0f);

            document.AddAuthor("Sample Cardworks [http://www.cardworks.example]");
            document.AddSubject("ObneTra Card Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                // The writer must be attached before Open. cb then draws at absolute positions on
                // the current page.
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(strPdfPath, FileMode.Create));
                document.Open();
                PdfContentByte cb = writer.DirectContent;

                // The font file is loaded by its bare name and embedded. With CP1252 encoding,
                // characters outside the Windows-1252 set cannot be shown.
                BaseFont bf = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, BaseFont.EMBEDDED);
                for (int ic = 0; ic < card_client_id_list.Length; ic++)
                {
                    // Open already started the first page, so only later customers need NewPage.
                    if (ic > 0)
                    {
                        document.NewPage();
                    }
                    // Paired with the EndText at the end of the loop body. Each customer opens and
                    // closes one text block.
                    cb.BeginText();
                    int ClientId = card_client_id_list[ic];
                    string ClientName = "";
                    // DA/NU defaults, used when the column is null or no row matches. Any other
                    // value read below is also forced back to NU.
                    string ClientRenunceConfirmation = "NU";
                    string ClientDistributieAutomata = "NU";
                    string ClientFactDirect = "NU";
                    string ClientCodClient = "";
                    // Printed as the expiry when CARDEXPIRE is null or when the id has no row.
                    DateTime ClientCardExpDate = new DateTime(1970, 1, 1, 0, 0, 0);

                    // Values are read by column position, so the indexes below depend on this
                    // column order: 1 is NUMEFIRMA, 23 is CARDID and 24 is CARDEXPIRE. Adding or
                    // moving a column shifts every later index.
                    string sqlstm = "SELECT ID,NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, CIF, TEL, FAX, EMAIL, WEB, IBAN, BANCA, "
                        + "DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA,DISCOUNT,CARDID,CARDEXPIRE,ABONAMENT,ASIGURARE "
                        + "FROM DISTRIBUITORI WHERE ID=@id";

                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = sqlstm;
                    cmd.Parameters.AddWithValue("@id", ClientId);
                    IDataReader reader = cmd.ExecuteReader();

                    // With no matching row the defaults stay, giving a card with an empty name and
                    // an empty barcode value.
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(1))
                        {
                            ClientName = reader.GetString(1);
                        }
                        if (!reader.IsDBNull(2))
                        {
                            string ClientEmail = reader.GetString(2);
                        }
                        if (!reader.IsDBNull(3))
                        {
                            string ClientWeb = reader.GetString(3);
                        }
                        if (!reader.IsDBNull(4))
                        {
                            string ClientTelefon = reader.GetString(4);
                        }
                        if (!reader.IsDBNull(5))
                        {
                            string ClientAdresa = reader.GetString(5);
                        }
                        if (!reader.IsDBNull(6))
                        {
                            string ClientAdresa_NrBloc = reader.GetString(6);
                        }
                        if (!reader.IsDBNull(7))
                        {
                            string ClientAdresa_NrScara = reader.GetString(7);
                        }
                        if (!reader.IsDBNull(8))
                        {
                            int ClientIdLocalitate = reader.GetInt32(8);
                        }
                        if (!reader.IsDBNull(9))
                        {
                            string ClientLocalitate = reader.GetString(9);
                        }
                        if (!reader.IsDBNull(10))
                        {
                            string ClientCodPostal = reader.GetString(10);
                        }
                        if (!reader.IsDBNull(11))
                        {
                            string ClientCUI = reader.GetString(11);
                        }
                        if (!reader.IsDBNull(12))
                        {
                            string ClientNrRegCom = reader.GetString(12);
                        }
                        if (!reader.IsDBNull(13))
                        {
                            string ClientCNP = reader.GetString(13);
                        }
                        if (!reader.IsDBNull(14))
                        {
                            string ClientTEL = reader.GetString(14);
                        }
                        if (!reader.IsDBNull(15))
                        {
                            string ClientFAX = reader.GetString(15);
                        }
                        if (!reader.IsDBNull(16))
                        {
                            string ClientEMAIL = reader.GetString(16);
                        }
                        if (!reader.IsDBNull(17))
                        {
                            string ClientWEB = reader.GetString(17);
                        }
                        if (!reader.IsDBNull(18))
                        {
                            string ClientIBAN = reader.GetString(18);
                        }
                        if (!reader.IsDBNull(19))
                        {
                            ClientRenunceConfirmation = reader.GetString(19);
                        }
                        // Example: a stored value of 'da' in lower case is neither DA nor NU, so
                        // it becomes NU.
                        if (ClientRenunceConfirmation != "DA" && ClientRenunceConfirmation != "NU")
                        {
                            ClientRenunceConfirmation = "NU";
                        }
                        if (!reader.IsDBNull(20))
                        {
                            ClientDistributieAutomata = reader.GetString(20);
                        }
                        if (ClientDistributieAutomata != "DA" && ClientDistributieAutomata != "NU")
                        {
                            ClientDistributieAutomata = "NU";
                        }
                        if (!reader.IsDBNull(21))
                        {
                            ClientFactDirect = reader.GetString(21);
                        }
                        if (ClientFactDirect != "DA" && ClientFactDirect != "NU")
                        {
                            ClientFactDirect = "NU";
                        }
                        if (!reader.IsDBNull(22))
                        {
                            decimal ClientDiscount = Math.Round(reader.GetDecimal(22), 2, MidpointRounding.AwayFromZero);
                        }
                        if (!reader.IsDBNull(23))
                        {
                            // CARDID becomes both the printed Id line and the barcode value.
                            ClientCodClient = reader.GetString(23);
                        }
                        if (!reader.IsDBNull(24))
                        {
                            // The expiry date is taken as stored; its time part is dropped only by
                            // whatever vfu.clientdateformat prints.
                            ClientCardExpDate = reader.GetDateTime(24);
                        }
                        if (!reader.IsDBNull(25))
                        {
                            int ClientAbonamentTip = reader.GetInt32(25);
                        }
                        if (!reader.IsDBNull(26))
                        {
                            int ClientAsigurare = reader.GetInt32(26);
                        }
                    }
                    // The reader and command are released on every pass, before any drawing for
                    // this customer.
                    reader.Close();
                    reader.Dispose();
                    cmd.Dispose();
                    // Unregistered installs get vfu.text_anulat at 14 points, rotated 35 degrees
                    // from (10,10). It is written before the background image is added.
                    if (!vfu.RegisteredVersion)
                    {
                        cb.SetFontAndSize(bf, 14f);
                        cb.ShowTextAligned(0, vfu.text_anulat, 10, 10, 35);
                    }

                    // The model branches are separate ifs, and a given value can match at most one
                    // of them.
                    if (this.model == "SIMPLU")
                    {
                        if (this.bgimg != "")
                        {
                            Image img = Image.GetInstance(this.bgimg);
                            // ScaleToFit keeps the image's aspect ratio inside 247 by 154, so a
                            // background of another shape leaves part of the card uncovered.
                            img.ScaleToFit(247, 154);
                            img.SetAbsolutePosition(0, 0);
                            cb.AddImage(img);
                        }
                        // The code is rendered as a bitmap of height 20, with no header or footer
                        // text.
                        BarCodeCtrl barCodeCtrl = new BarCodeCtrl
                        {
                            BarCode = ClientCodClient,
                            Height = 20,
                            TopMargin = 0,
                            LeftMargin = 5,
                            ShowHeader = false,
                            ShowFooter = false,
                            VertAlign = BarCodeCtrl.AlignType.Top
                        };

                        Image barcodeImg = Image.GetInstance(barCodeCtrl.ReturnImage(), ImageFormat.Bmp);
                        // Turned 90 degrees, the strip stands upright. Placed at x 227, it fills
                        // roughly the last 20 points of the 246-point width.
                        barcodeImg.RotationDegrees = 90;
                        barcodeImg.SetAbsolutePosition(227, 0);
                        cb.AddImage(barcodeImg);

                        // Disposed only after its bitmap has been turned into a PDF image.
                        barCodeCtrl.Dispose();

                        // Left-aligned text from x 2 (alignment 0 is left): the name at 18 points
                        // on y 42, the id at 12 points on y 29 and the expiry at 7 points on y 20.
                        cb.SetFontAndSize(bf, 18);
                        cb.ShowTextAligned(0, ClientName, 2f, 42f, 0f);
                        cb.SetFontAndSize(bf, 12);
                        cb.ShowTextAligned(0, "Id: " + ClientCodClient, 2f, 29f, 0f);
                        cb.SetFontAndSize(bf, 7);
                        // Uses vfu.clientdateformat. With the default date this prints 1 January
                        // 1970 in that format.
                        cb.ShowTextAligned(0, "Expira la: " + ClientCardExpDate.ToString(vfu.clientdateformat), 2f, 20f, 0f);
                        cb.SetFontAndSize(bf, 5);
                        // Rotated 90 degrees at x 225, the notice runs upward just left of the
                        // barcode strip.
                        cb.ShowTextAligned(0, "(c) cardworks.example", 225f, 20f, 90f);
                    }

                    // Same text as SIMPLU but without a barcode, so the rotated notice moves out
                    // to x 242, near the right edge.
                    if (this.model == "SIMPLUFB")
                    {
                        if (this.bgimg != "")
                        {
                            Image img = Image.GetInstance(this.bgimg);
                            img.ScaleToFit(247, 154);
                            img.SetAbsolutePosition(0, 0);
                            cb.AddImage(img);
                        }

                        cb.SetFontAndSize(bf, 18);
                        cb.ShowTextAligned(0, ClientName, 2f, 42f, 0f);
                        cb.SetFontAndSize(bf, 12);
                        cb.ShowTextAligned(0, "Id: " + ClientCodClient, 2f, 29f, 0f);
                        cb.SetFontAndSize(bf, 7);
                        cb.ShowTextAligned(0, "Expira la: " + ClientCardExpDate.ToString(vfu.clientdateformat), 2f, 20f, 0f);
                        cb.SetFontAndSize(bf, 5);
                        cb.ShowTextAligned(0, "(c) cardworks.example", 242f, 20f, 90f);
                    }
                    cb.EndText();
                }
            }
            catch (DocumentException de)
            {
                // An error ends all remaining pages. The message goes to standard error, and
                // execution continues to Close.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Close finishes the PDF file. It also runs after either catch.
            document.Close();

            return strPdfPath;
        }

        /// <summary>
        /// Draws one employee card per entry in card_nume_list from the parallel arrays and returns
        /// the PDF path. opt1 adds a barcode image and opt2 prints the barcode text, and both are
        /// used only by ANGAJAT4.
        /// </summary>
        public string PrintCardAngajat(bool opt1, bool opt2)
        {
            int card_x_size = 246;
            int card_y_size = 154;

            // ANGAJAT4 swaps the dimensions for a portrait card 154 wide and 246 high; every other
            // model stays landscape.
            if (this.model == "ANGAJAT4")
            {
                card_x_size = 154;
                card_y_size = 246;
            }

            if (!Directory.Exists("Card"))
            {
                Directory.CreateDirectory("Card");
            }
            string strPdfPath = vfu.root_path + "/Card/Card_angajat_" + vfu.RandomNumber(1000000, 9999999) + ".pdf";
            // Example: for a root_path of 'C:/My App', the prefix is kept as is and only the tail
            // after it has spaces turned into underscores.
            strPdfPath = vfu.root_path + strPdfPath.Substring(vfu.root_path.Length).Replace(" ", "_");

            // Deleting the file first and then appending means each call starts a fresh
            // cardid.txt. PrintCardBg writes the same file, so the later of the two calls leaves
            // its list.
            string logfile = vfu.root_path + "/Card/cardid.txt";
            if (File.Exists(logfile))
            {
                File.Delete(logfile);
            }
            StreamWriter log = File.AppendText(logfile);

            iTextSharp.text.Rectangle card_size = new iTextSharp.text.Rectangle(card_x_size, card_y_size);
            Document document = new Document(card_size, 0f, 0f, 0f, 0f);

            document.AddAuthor("Sample Cardworks [http://www.cardworks.example]");
            document.AddSubject("ObneTra Card Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(strPdfPath, FileMode.Create));
                document.Open();
                PdfContentByte cb = writer.DirectContent;

                BaseFont bf = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, BaseFont.EMBEDDED);
                // Page count follows card_nume_list. The barcode, title and id arrays are read at
                // the same index.
                for (int ic = 0; ic < card_nume_list.Length; ic++)
                {
                    if (ic > 0)
                    {
                        document.NewPage();
                    }
                    cb.BeginText();
                    string card_nume = card_nume_list[ic];
                    string card_functia = card_functia_list[ic];
                    string barcode_value = card_barcode_list[ic];
                    // Runs for every model, so card_client_id_list needs an entry for each name
                    // even when no photo is looked up.
                    int userid = int.Parse(card_client_id_list[ic].ToString());
                    // One barcode value per line, in page order.
                    log.WriteLine(barcode_value);
                    // ic 99 is the 100th card, so one separator line follows the 100th value.
                    // Later hundreds get no separator.
                    if (ic == 99)
                    {
                        log.WriteLine("---------------------- 100 ------- 100 ---------- 100 ---------");
                    }
                    if (!vfu.RegisteredVersion)
                    {
                        cb.SetFontAndSize(bf, 14f);
                        cb.ShowTextAligned(0, vfu.text_anulat, 10, 10, 35);
                    }
                    if (model == "ANGAJAT4")
                    {
                        if (bgimg != "")
                        {
                            Image img = Image.GetInstance(bgimg);
                            // The fit box is 154 by 247, matching the portrait page.
                            img.ScaleToFit(154, 247);
                            img.SetAbsolutePosition(0, 0);
                            cb.AddImage(img);
                        }
                        // POZA holds the photo as base64 text, and its bytes are decoded as UTF-8
                        // to get that text back.
                        string encodedPoza = "";
                        IDbCommand cmd = vfdbcon.CreateCommand();
                        cmd.CommandText = "SELECT POZA FROM ANGAJAT WHERE ID=@id";
                        IDbDataParameter idParam = cmd.CreateParameter();
                        idParam.ParameterName = "@id";
                        idParam.Value = userid;
                        cmd.Parameters.Add(idParam);

                        IDataReader reader = cmd.ExecuteReader();
                        // A missing row or a null POZA leaves encodedPoza empty, and the photo is
                        // skipped.
                        if (reader.Read() && !reader.IsDBNull(0))
                        {
                            try
                            {
                                byte[] tmpBytes = (byte[])reader.GetValue(0);
                                encodedPoza = System.Text.Encoding.UTF8.GetString(tmpBytes);
                            }
                            catch (Exception ex)
                            {
                                // A failed cast or decode is logged with the employee id, and the
                                // card is drawn without a photo.
                                this.mylog.LogMessage("CardPrinter Load poza_encoded(" + userid + ")" + ex.ToString());
                                encodedPoza = "";
                            }
                        }
                        reader.Close();
                        reader.Dispose();
                        cmd.Dispose();
                        if (encodedPoza != "")
                        {
                            try
                            {
                                // Base64 decode first; Bitmap then reads the image format from the
                                // bytes. Any failure here is logged and the photo is skipped.
                                var imageByte = Convert.FromBase64String(encodedPoza);
                                var ms = new MemoryStream(imageByte);
                                var bm = new Bitmap(ms);
                                Image img_photo = Image.GetInstance(bm, System.Drawing.Imaging.ImageFormat.Bmp);
                                // Fitted into 97 by 97 points from (30,136), so the photo ends by
                                // y 233 of the 246-point height, above the name lines.
                                img_photo.ScaleToFit(97, 97);
                                img_photo.SetAbsolutePosition(30, 136);
                                cb.AddImage(img_photo);
                            }
                            catch (Exception ex)
                            {
                                this.mylog.LogMessage("CardPrinter Decode poza(" + userid + ")" + ex.ToString());
                            }
                        }
                        if (opt1 == true)
                        {
                            BarCodeCtrl new_barCodeCtrl = new BarCodeCtrl
                            {
                                BarCode = barcode_value,
                                Height = 20,
                                TopMargin = 0,
                                LeftMargin = 5,
                                ShowHeader = false,
                                ShowFooter = false,
                                VertAlign = BarCodeCtrl.AlignType.Top
                            };

                            // The barcode is drawn unrotated from the bottom-left corner.
                            Image new_barcodeImg = Image.GetInstance(new_barCodeCtrl.ReturnImage(), System.Drawing.Imaging.ImageFormat.Bmp);
                            new_barcodeImg.SetAbsolutePosition(0, 0);
                            cb.AddImage(new_barcodeImg);

                            new_barCodeCtrl.Dispose();
                        }
                        // The result is split on '#', and each piece is drawn on its own centered
                        // line. Lines step down 13 points from y 115, so a two-piece name lands at
                        // 115 and 102.
                        card_nume = vfu.SplitString(card_nume, 14, true);
                        string[] card_numes = card_nume.Split(new char[] { '#' });
                        cb.SetFontAndSize(bf, 16);
                        for (int iname = 0; iname < card_numes.Length; iname++)
                        {
                            // card_size.Width / 2 is 77 on this portrait card, so each line is
                            // centered horizontally.
                            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, card_numes[iname], card_size.Width / 2, 115 - (iname * 13), 0);
                        }
                        // An empty title draws nothing, leaving the space at y 90 blank.
                        if (card_functia != "")
                        {
                            cb.SetFontAndSize(bf, 14);
                            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, card_functia, card_size.Width / 2, 90, 0);
                        }
                        // Prints the barcode value as text, centered at y 5.
                        if (opt2 == true)
                        {
                            cb.SetFontAndSize(bf, 16);
                            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, barcode_value, card_size.Width / 2, 5, 0);
                        }
                    }

                    // Landscape card with an unrotated barcode of height 27 at (10,10). The name
                    // is drawn at 28 points, centered on x 123 at y 75, and the title at y 50.
                    if (model == "ANGAJAT3")
                    {
                        if (this.bgimg != "")
                        {
                            Image img = Image.GetInstance(this.bgimg);
                            img.ScaleToFit(247, 154);
                            img.SetAbsolutePosition(0, 0);
                            cb.AddImage(img);
                        }
                        BarCodeCtrl barCodeCtrl = new BarCodeCtrl
                        {
                            BarCode = barcode_value,
                            Height = 27,
                            TopMargin = 0,
                            LeftMargin = 5,
                            ShowHeader = false,
                            ShowFooter = false,
                            VertAlign = BarCodeCtrl.AlignType.Top
                        };

                        Image barcodeImg = Image.GetInstance(barCodeCtrl.ReturnImage(), ImageFormat.Bmp);
                        barcodeImg.SetAbsolutePosition(10, 10);
                        cb.AddImage(barcodeImg);

                        barCodeCtrl.Dispose();

                        cb.SetFontAndSize(bf, 28);
                        cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, card_nume, card_size.Width / 2, 75, 0);

                        if (card_functia != "")
                        {
                            cb.SetFontAndSize(bf, 16);
                            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, card_functia, card_size.Width / 2, 50, 0);
                        }
                    }

                    // The barcode is placed as in the customer SIMPLU layout, as an upright strip
                    // at x 227. Name at y 60 and title at y 35, both centered on x 123.
                    if (model == "ANGAJAT2")
                    {
                        if (bgimg != "")
                        {
                            Image img = Image.GetInstance(bgimg);
                            img.ScaleToFit(247, 154);
                            img.SetAbsolutePosition(0, 0);
                            cb.AddImage(img);
                        }
                        BarCodeCtrl barCodeCtrl = new BarCodeCtrl
                        {
                            BarCode = barcode_value,
                            Height = 20,
                            TopMargin = 0,
                            LeftMargin = 5,
                            ShowHeader = false,
                            ShowFooter = false,
                            VertAlign = BarCodeCtrl.AlignType.Top
                        };

                        Image barcodeImg = Image.GetInstance(barCodeCtrl.ReturnImage(), ImageFormat.Bmp);
                        barcodeImg.RotationDegrees = 90;
                        barcodeImg.SetAbsolutePosition(227, 0);
                        cb.AddImage(barcodeImg);

                        barCodeCtrl.Dispose();

                        cb.SetFontAndSize(bf, 28);
                        cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, card_nume, card_size.Width / 2, 60, 0);
                        if (card_functia != "")
                        {
                            cb.SetFontAndSize(bf, 16);
                            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, card_functia, card_size.Width / 2, 35, 0);
                        }
                    }
                    // Text-only layout: background, plus a centered name and title at the same
                    // heights as ANGAJAT2, with no barcode.
                    if (model == "ANGAJAT1")
                    {
                        if (bgimg != "")
                        {
                            Image img = Image.GetInstance(bgimg);
                            img.ScaleToFit(247, 154);
                            img.SetAbsolutePosition(0, 0);
                            cb.AddImage(img);
                        }
                        cb.SetFontAndSize(bf, 28);
                        cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, card_nume, card_size.Width / 2, 60, 0);
                        if (card_functia != "")
                        {
                            cb.SetFontAndSize(bf, 16);
                            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, card_functia, card_size.Width / 2, 35, 0);
                        }
                    }

                    cb.EndText();
                }
                // Closes cardid.txt once every card has been written.
                log.Close();
                log.Dispose();
            }
            catch (DocumentException de)
            {
                // As in the other print methods, the error is written to standard error, and the
                // PDF is still closed below.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            document.Close();

            return strPdfPath;
        }

        /// <summary>
        /// Draws one card per serial number from seria_from to seria_to inclusive, using the number
        /// itself as the barcode; 100 through 199 gives 100 pages. It uses neither the database nor
        /// the public arrays.
        /// </summary>
        public string PrintCardBg(int seria_from, int seria_to)
        {
            int card_x_size = 246;
            int card_y_size = 154;

            if (!Directory.Exists("Card"))
            {
                Directory.CreateDirectory("Card");
            }
            string strPdfPath = vfu.root_path + "/Card/Card_fidelizare_" + vfu.RandomNumber(1000000, 9999999) + ".pdf";
            strPdfPath = vfu.root_path + strPdfPath.Substring(vfu.root_path.Length).Replace(" ", "_");

            string logfile = vfu.root_path + "/Card/cardid.txt";
            if (File.Exists(logfile))
            {
                File.Delete(logfile);
            }
            StreamWriter log = File.AppendText(logfile);

            iTextSharp.text.Rectangle card_size = new iTextSharp.text.Rectangle(card_x_size, card_y_size);
            Document document = new Document(card_size, 0f, 0f, 0f, 0f);

            document.AddAuthor("Sample Cardworks [http://www.cardworks.example]");
            document.AddSubject("ObneTra Card Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(strPdfPath, FileMode.Create));
                document.Open();
                PdfContentByte cb = writer.DirectContent;

                BaseFont bf = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, BaseFont.EMBEDDED);
                // n counts values since the last separator. It is 1 for the first value, the
                // separator is written after the 99th, and n restarts at 1 on that same pass, so a
                // separator follows every 99 values.
                int n = 1;
                for (int i = seria_from; i <= seria_to; i++)
                {
                    // The first serial uses the page that Open started.
                    if (i > seria_from)
                    {
                        document.NewPage();
                    }
                    cb.BeginText();
                    // The barcode is the plain decimal serial with no padding: serial 7 is encoded
                    // as 7.
                    string barcode_value = i.ToString();
                    log.WriteLine(barcode_value);
                    if (n == 99)
                    {
                        log.WriteLine("---------------------- 100 ------- 100 ---------- 100 ---------");
                        n = 0;
                    }
                    n++;
                    if (!vfu.RegisteredVersion)
                    {
                        cb.SetFontAndSize(bf, 14f);
                        cb.ShowTextAligned(0, vfu.text_anulat, 10, 10, 35);
                    }
                    // Upright strip of height 22 placed at (10,30) near the left edge. No text is
                    // drawn besides the optional watermark.
                    if (model == "CARDBG1")
                    {
                        if (this.bgimg != "")
                        {
                            Image img = Image.GetInstance(this.bgimg);
                            img.ScaleToFit(247, 154);
                            img.SetAbsolutePosition(0, 0);
                            cb.AddImage(img);
                        }

                        BarCodeCtrl barCodeCtrl = new BarCodeCtrl
                        {
                            BarCode = barcode_value,
                            Height = 22,
                            TopMargin = 0,
                            LeftMargin = 5,
                            ShowHeader = false,
                            ShowFooter = false,
                            VertAlign = BarCodeCtrl.AlignType.Top
                        };

                        Image barcodeImg = Image.GetInstance(barCodeCtrl.ReturnImage(), ImageFormat.Bmp);
                        barcodeImg.RotationDegrees = 90;
                        barcodeImg.SetAbsolutePosition(10, 30);
                        cb.AddImage(barcodeImg);

                        barCodeCtrl.Dispose();
                    }
                    // Unrotated barcode near the top-left corner at (12,108). With height 22 it
                    // reaches about y 130 of 154.
                    if (model == "CARDBG2")
                    {
                        if (bgimg != "")
                        {
                            Image img = Image.GetInstance(bgimg);
                            img.ScaleToFit(247, 154);
                            img.SetAbsolutePosition(0, 0);
                            cb.AddImage(img);
                        }

                        BarCodeCtrl barCodeCtrl = new BarCodeCtrl
                        {
                            BarCode = barcode_value,
                            Height = 22,
                            TopMargin = 0,
                            LeftMargin = 5,
                            ShowHeader = false,
                            ShowFooter = false,
                            VertAlign = BarCodeCtrl.AlignType.Top
                        };

                        Image barcodeImg = Image.GetInstance(barCodeCtrl.ReturnImage(), ImageFormat.Bmp);
                        barcodeImg.SetAbsolutePosition(12, 108);
                        cb.AddImage(barcodeImg);

                        barCodeCtrl.Dispose();
                    }
                    cb.EndText();
                }
                log.Close();
                log.Dispose();
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // If seria_from is greater than seria_to the loop never runs, and no card page is
            // drawn before Close.
            document.Close();
            return strPdfPath;
        }
    }
}
