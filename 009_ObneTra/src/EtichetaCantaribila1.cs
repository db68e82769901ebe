/*
 * Runs a weigh-and-label station: a serial scale is polled on a timer, each reading is checked for
 * stability, and a stable new weight becomes a PDF label that is also logged to the CANTAR table.
 * The poll runs timer_main_Tick, then CantClick, which opens the port and calls AskWeightPort and
 * ReadPort before closing it again. ReadPort fills three rotating samples, and only when all three
 * agree does it call PrintEticheta. PrintEticheta builds the barcode text, draws the PDF with
 * iTextSharp, inserts a database row, prints or opens the file, and refreshes the recent-weighings
 * grid through LoadLastGreut. Label layout and product data can be saved to or loaded from a plain
 * text settings file.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.IO.Ports;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    public partial class EtichetaCantaribila1 : Form
    {
        /// <summary>
        /// Open Firebird connection passed in by the caller; used for the CANTAR insert, the recent
        /// list and the archive delete.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        /// <summary>
        /// Helper object holding the scale settings, paths, logged-in user and the barcode and hex
        /// conversion routines this form calls.
        /// </summary>
        VFUtils vfu = null;

        /// <summary>
        /// Single serial port reused by every poll; the constructor configures it once and OpenPort
        /// and ClosePort toggle it around each reading.
        /// </summary>
        SerialPort comport = new System.IO.Ports.SerialPort();
        bool auto_cintar = false;
        /// <summary>
        /// When false, CantClick does nothing, so the START button polls without ever talking to
        /// the scale.
        /// </summary>
        bool manual_cintar = false;
        /// <summary>
        /// Tells timer_main_Tick whether to re-arm itself after a reading; set by START and cleared
        /// by STOP.
        /// </summary>
        bool maintimer_on = false;
        /// <summary>
        /// Compared in AskWeightPort against the vfu.CANTAR_* constants to pick the request
        /// protocol, and passed to vfu.GetCantitateCantar to parse the reply.
        /// </summary>
        string model_cantar = "";
        /// <summary>
        /// Which of the three sample slots the next reading fills; cycles 1, 2, 3, 1 in ReadPort.
        /// </summary>
        int greutidx = 1;

        /// <summary>
        /// The three most recent samples; a weight is stable only when greut1, greut2 and greut3
        /// are equal.
        /// </summary>
        decimal greut1 = 0.0m;
        decimal greut2 = 0.0m;
        decimal greut3 = 0.0m;
        /// <summary>
        /// Last stable weight acted on, so that a weight left on the scale triggers only one label
        /// instead of one per poll.
        /// </summary>
        decimal last_printed_greutate = 0.0m;

        public EtichetaCantaribila1(FbConnection vfdbcon, VFUtils vfu)
        {
            // Controls must exist before the combo box and grid below are filled.
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
            // Scale settings are read once here; changes in vfu after the form opens are not
            // picked up.
            this.auto_cintar = vfu.SET_AUTO_CANTAR();
            this.manual_cintar = vfu.SET_MANUAL_CANTAR();
            this.model_cantar = vfu.SET_CANTAR_MODEL();
            this.comport.PortName = vfu.SET_CANTAR_PORT();
            // Each setting string is matched exactly; a value that matches none of the branches
            // leaves the SerialPort default for that property.
            string c1 = vfu.SET_CANTAR_PARITY();
            if (c1 == "Even")
            {
                this.comport.Parity = System.IO.Ports.Parity.Even;
            }
            if (c1 == "Mark")
            {
                this.comport.Parity = System.IO.Ports.Parity.Mark;
            }
            if (c1 == "None")
            {
                this.comport.Parity = System.IO.Ports.Parity.None;
            }
            if (c1 == "Odd")
            {
                this.comport.Parity = System.IO.Ports.Parity.Odd;
            }
            if (c1 == "Space")
            {
                this.comport.Parity = System.IO.Ports.Parity.Space;
            }
            string c2 = vfu.SET_CANTAR_STOPBIT();
            // SerialPort rejects StopBits.None with an exception, so a "None" setting is mapped to
            // One instead.
            if (c2 == "None")
            {
                this.comport.StopBits = System.IO.Ports.StopBits.One;
            }
            if (c2 == "One")
            {
                this.comport.StopBits = System.IO.Ports.StopBits.One;
            }
            if (c2 == "OnePointFive")
            {
                this.comport.StopBits = System.IO.Ports.StopBits.OnePointFive;
            }
            if (c2 == "Two")
            {
                this.comport.StopBits = System.IO.Ports.StopBits.Two;
            }
            // int.Parse throws on a non-numeric setting, and since the constructor has no try
            // block the exception escapes to whoever creates the form.
            this.comport.DataBits = int.Parse(vfu.SET_CANTAR_DATABIT());
            this.comport.BaudRate = int.Parse(vfu.SET_CANTAR_BPS());
            string c3 = vfu.SET_CANTAR_HS();
            if (c3 == "None")
            {
                this.comport.Handshake = System.IO.Ports.Handshake.None;
            }
            if (c3 == "RTS")
            {
                this.comport.Handshake = System.IO.Ports.Handshake.RequestToSend;
            }
            if (c3 == "RTS_XON_XOFF")
            {
                this.comport.Handshake = System.IO.Ports.Handshake.RequestToSendXOnXOff;
            }
            if (c3 == "XON_XOFF")
            {
                this.comport.Handshake = System.IO.Ports.Handshake.XOnXOff;
            }
            string c4 = vfu.SET_CANTAR_RTS();
            if (c4 == "ON")
            {
                this.comport.RtsEnable = true;
            }
            if (c4 == "OFF")
            {
                this.comport.RtsEnable = false;
            }
            // The item order matters: PrintEticheta branches on SelectedIndex 0 (EAN13 with weight
            // in the code), 1 (GS1-128 with AI 17) and 2 (GS1-128 with AI 15), and the settings
            // file stores this index.
            combo_tipeticheta.Items.Clear();
            combo_tipeticheta.Items.Add("EAN13 - NNPPPPPWWWWWC");
            combo_tipeticheta.Items.Add("CODE128 - (01)0EEEEEEEEEEEEE(17)YYMMDD(3103)WWWWWW");
            combo_tipeticheta.Items.Add("CODE128 - (01)0EEEEEEEEEEEEE(15)YYMMDD(3103)WWWWWW");
            combo_tipeticheta.SelectedIndex = 0;
            // Fills the grid of recent weighings as soon as the form opens.
            LoadLastGreut();
        }

        /// <summary>
        /// One poll of the scale: open the port, request a weight, wait, parse it, close the port.
        /// Any exception is logged, so a failing scale does not stop the timer loop.
        /// </summary>
        private void CantClick()
        {
            try
            {
                if (this.manual_cintar == true)
                {
                    OpenPort();
                    string c1 = AskWeightPort();
                    // Gives the scale time to answer before ReadPort looks at the buffer; this
                    // matters for models where AskWeightPort only sends the request and returns an
                    // empty string.
                    System.Threading.Thread.Sleep(200);
                    ReadPort(c1);
                    ClosePort();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("EtichetaCantaribila1::CantClick::" + ex);
            }
        }

        /// <summary>
        /// Parses one reply, stores it in the current sample slot and acts when three consecutive
        /// samples agree. An empty reply, or one that is just the 0x06 byte, makes it read whatever
        /// is waiting in the port buffer instead. If nothing at all arrives, k stays 0 and a zero
        /// sample is recorded. Example: readings 1.250, 1.250, 1.250 print one label; further 1.250
        /// readings print nothing; readings of 0 then set last_printed_greutate to 0 without
        /// printing, so the next 1.250 prints again.
        /// </summary>
        public void ReadPort(string stream2read)
        {
            try
            {
                decimal k = 0;
                string c1 = stream2read;
                if (stream2read.CompareTo("") == 0 || stream2read.CompareTo(((char)0x06).ToString()) == 0)
                {
                    c1 = comport.ReadExisting();
                }
                if (vfu.log_all == true)
                {
                    mylog.LogPortEvent("RET: " + c1);
                }
                if (c1 != "")
                {
                    // Parsing of the raw reply is delegated to vfu per scale model; a reply it
                    // cannot turn into a decimal throws and lands in the catch below, skipping the
                    // slot update.
                    k = decimal.Parse(vfu.GetCantitateCantar(c1, model_cantar));
                    if (vfu.log_all == true)
                    {
                        mylog.LogPortEvent("CNT: " + k);
                    }
                }
                // Cleared on every reading and refilled only when the three samples agree, so the
                // large box, which PrintEticheta parses, shows a value only while the weight is
                // stable.
                box_greutate.Text = "00.000";
                if (greutidx == 1)
                {
                    greut1 = k;
                    box_greutate1.Text = greut1.ToString();
                    pb_g1.Visible = true;
                    // DoEvents repaints the indicator now, because the rest of this method and the
                    // serial work block the UI thread.
                    Application.DoEvents();
                    // The slot indicator hides again on timer1's first tick; its Interval is not
                    // set in the designer, so the Timer default applies.
                    timer1.Start();
                }
                if (greutidx == 2)
                {
                    greut2 = k;
                    box_greutate2.Text = greut2.ToString();
                    pb_g2.Visible = true;
                    Application.DoEvents();
                    timer2.Start();
                }
                if (greutidx == 3)
                {
                    greut3 = k;
                    box_greutate3.Text = greut3.ToString();
                    pb_g3.Visible = true;
                    Application.DoEvents();
                    timer3.Start();
                }
                if ((greut1 == greut2) && (greut2 == greut3))
                {
                    box_greutate.Text = greut1.ToString();
                    // Only a change from the last acted-on stable weight counts, which stops
                    // repeat labels while the same item sits on the scale.
                    if (last_printed_greutate != greut1) {
                        Console.Beep(800, 100);
                        pb_gm.Visible = true;
                        Application.DoEvents();
                        timer4.Start();
                        last_printed_greutate = greut1;
                        // A stable zero, meaning the scale has been emptied, resets
                        // last_printed_greutate but prints nothing; negative weights are also
                        // skipped.
                        if (greut1 > 0)
                        {
                            PrintEticheta();
                        }
                    }
                }
                greutidx++;
                if (greutidx > 3)
                {
                    greutidx = 1;
                }
                // Drops any bytes that arrived after the reading so the next poll starts with an
                // empty buffer.
                comport.DiscardInBuffer();
            }
            catch (Exception comx)
            {
                mylog.LogPortEvent("CASA.PortWriter::ReadPort" + comx.ToString());
            }
        }

        /// <summary>
        /// Converts millimetres to the PDF units used by iTextSharp with the ratio 159/56, about
        /// 2.84 per mm, rounded to the nearest integer. Example: the default 58 x 40 mm label gives
        /// 9222/56 = 164.68, rounded to 165, and 6360/56 = 113.57, rounded to 114.
        /// </summary>
        int mm2pixel(int mm)
        {
            return (int)(Math.Round((mm * 159.0m) / 56.0m));
        }

        /// <summary>
        /// Builds, stores and outputs one label from the current form values. It takes the weight
        /// from box_greutate rather than from a parameter, so callers must set that box first, as
        /// ReadPort, the list-print button and the test button all do. All failures end in a single
        /// error message box.
        /// </summary>
        void PrintEticheta()
        {
            try
            {
                // Product code and lot become folder names under root_path/etichete_cantar, so
                // labels are grouped as Prod_<code>/Lot_<lot>.
                string codpr = box_codpr_1.Text;
                string lot = box_lot.Text;
                //EXISTA DIRECTORUL ???
                if (!System.IO.Directory.Exists(vfu.root_path + "/etichete_cantar/Prod_" + codpr))
                {
                    System.IO.Directory.CreateDirectory(vfu.root_path + "/etichete_cantar/Prod_" + codpr);
                }
                if (!System.IO.Directory.Exists(vfu.root_path + "/etichete_cantar/Prod_" + codpr + "/Lot_" + lot))
                {
                    System.IO.Directory.CreateDirectory(vfu.root_path + "/etichete_cantar/Prod_" + codpr + "/Lot_" + lot);
                }
                //ADAUG IN BAZA A CANTARIRE
                string barcode = box_ean.Text;
                // Only the first 13 characters of the entered EAN are used in any label type.
                if (barcode.Length > 13)
                {
                    barcode = barcode.Substring(0, 13);
                }
                decimal greut = 0.0m;
                try
                {
                    // An unparsable or empty weight box gives 0, and the label is still produced
                    // with weight 0.
                    greut = decimal.Parse(box_greutate.Text);
                }
                catch (Exception ex)
                {
                    greut = 0.0m;
                }
                string cod_etic = "";
                string disp_cod_etic = "";
                // EAN13 type: the first 7 characters of the padded code are kept and a 5-character
                // weight string from vfu.DoubleToZeroString is appended, giving the 12 data
                // digits; the check digit is added later before drawing.
                if (this.combo_tipeticheta.SelectedIndex == 0)
                {
                    if (barcode.Length < 12)
                    {
                        barcode = vfu.AddZeros(barcode, 12);
                    }
                    cod_etic = barcode.Substring(0, 7) + vfu.DoubleToZeroString(greut, 5, true);
                }
                else if (this.combo_tipeticheta.SelectedIndex == 1)
                {
                    // GS1-128 types: AI 01 with a leading 0 in front of the 13-digit code, then
                    // the date as yyMMdd, then AI 3103, net weight in kg with three implied
                    // decimals, as a 6-character field. cod_etic is the encoded form without
                    // parentheses and disp_cod_etic is the human-readable line printed under the
                    // bars.
                    barcode = vfu.AddZeros(barcode, 13);
                    cod_etic = "010" + barcode + "17" + dt_valabilitate.Value.ToString("yyMMdd") + "3103" + vfu.DoubleToZeroString(greut, 6, true);
                    disp_cod_etic = "(01)0" + barcode + "(17)" + dt_valabilitate.Value.ToString("yyMMdd") + "(3103)" + vfu.DoubleToZeroString(greut, 6, true);
                }
                else if (this.combo_tipeticheta.SelectedIndex == 2)
                {
                    barcode = vfu.AddZeros(barcode, 13);
                    cod_etic = "010" + barcode + "15" + dt_valabilitate.Value.ToString("yyMMdd") + "3103" + vfu.DoubleToZeroString(greut, 6, true);
                    disp_cod_etic = "(01)0" + barcode + "(15)" + dt_valabilitate.Value.ToString("yyMMdd") + "(3103)" + vfu.DoubleToZeroString(greut, 6, true);
                }
                // The file name is the code plus the current minutes and seconds, so the same code
                // printed at the same mm:ss of another hour replaces the earlier file, which the
                // next lines delete first.
                string nume_fisier = vfu.root_path + "/etichete_cantar/Prod_" + codpr + "/Lot_" + lot + "/" + cod_etic + "_" + DateTime.Now.ToString("mmss") + ".pdf";
                if (System.IO.File.Exists(nume_fisier))
                {
                    System.IO.File.Delete(nume_fisier);
                }
                // The page size equals the label size, and the zero margins let the positions
                // entered by the user be measured from the page edge, with 0,0 at the bottom left
                // as in any PDF.
                iTextSharp.text.Rectangle dreptunghi = new iTextSharp.text.Rectangle(mm2pixel((int)num_w.Value), mm2pixel((int)num_h.Value));
                Document documentul = new Document(dreptunghi, 0, 0, 0, 0);
                documentul.AddAuthor("Sample Labelworks [http://www.labelworks.example]");
                documentul.AddSubject("ObneTra Eticheta Printer");
                documentul.AddCreator("VFPrinter 1.2");
                PdfWriter writer = PdfWriter.GetInstance(documentul, new System.IO.FileStream(nume_fisier, System.IO.FileMode.Create));
                documentul.Open();
                PdfContentByte cb = writer.DirectContent;
                // arial.ttf is embedded so the label renders the same on the printing machine; if
                // the font cannot be found, CreateFont throws and no label is produced.
                BaseFont bf = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, BaseFont.EMBEDDED);
                string fundal = box_fundal.Text;
                if (fundal.Length > 0) {
                    if (System.IO.File.Exists(fundal))
                    {
                        iTextSharp.text.Image jpg = iTextSharp.text.Image.GetInstance(fundal);
                        // The transform matrix stretches the background JPG to the full page size
                        // whatever its aspect ratio; a path that no longer exists is skipped
                        // silently.
                        cb.AddImage(jpg, dreptunghi.Width, 0, 0, dreptunghi.Height, 0, 0, true);
                    }
                }
                if (this.combo_tipeticheta.SelectedIndex == 0)
                {
                    BarcodeEAN codeEAN13 = new BarcodeEAN();
                    codeEAN13.CodeType = BarcodeEAN.EAN13;
                    // A 12-digit code gets its check digit from vfu.CalculateChecksum; a code of
                    // any other length is handed to BarcodeEAN unchanged.
                    if (cod_etic.Length == 12)
                    {
                        int checksum = vfu.CalculateChecksum(cod_etic);
                        cod_etic = cod_etic + checksum;
                    }
                    codeEAN13.Code = cod_etic;
                    iTextSharp.text.Image imageEAN13 = codeEAN13.CreateImageWithBarcode(cb, null, null);
                    // The EAN13 image keeps its natural size and its lower-left corner is placed
                    // at the user's barcode X,Y in mm.
                    cb.AddImage(imageEAN13, imageEAN13.Width, 0, 0, imageEAN13.Height, mm2pixel((int)num_bcx.Value), mm2pixel((int)num_bcy.Value));

                    cb.BeginText();
                    // A font size of 0 switches a field off, as the form's hint label says; each
                    // of weight, lot and expiry is drawn only when its size is positive.
                    if (num_grf.Value > 0)
                    {
                        cb.SetFontAndSize(bf, (float)num_grf.Value);
                        cb.ShowTextAligned(0, box_greutate.Text, mm2pixel((int)num_grx.Value), mm2pixel((int)num_gry.Value), 0);
                    }

                    if (num_lotf.Value > 0)
                    {
                        cb.SetFontAndSize(bf, (float)num_lotf.Value);
                        cb.ShowTextAligned(0, box_lot.Text, mm2pixel((int)num_lotx.Value), mm2pixel((int)num_loty.Value), 0);
                    }

                    if (num_expf.Value > 0)
                    { 
                        cb.SetFontAndSize(bf, (float)num_expf.Value);
                        cb.ShowTextAligned(0, dt_valabilitate.Value.ToString("dd.MM.yyyy"), mm2pixel((int)num_expx.Value), mm2pixel((int)num_expy.Value), 0);
                    }
                    cb.SetFontAndSize(bf, 5);
                }
                else
                {
                    barcode = vfu.AddZeros(barcode, 13);
                    Barcode128 code128 = new Barcode128();
                    // CODE128_UCC makes iTextSharp encode the string as GS1-128, with FNC1 and the
                    // AIs taken from cod_etic, so the AI layout built above must be valid for it.
                    code128.CodeType = Barcode.CODE128_UCC;
                    code128.Code = cod_etic;
                    code128.BarHeight = 25;
                    iTextSharp.text.Image imageEAN128 = code128.CreateImageWithBarcode(cb, iTextSharp.text.Color.BLACK, iTextSharp.text.Color.BLACK);
                    // The barcode is stretched to the page width minus 5 units horizontally,
                    // keeping its own height, so its width follows the label size instead of the
                    // code length.
                    cb.AddImage(imageEAN128, dreptunghi.Width - 5, 0, 0, imageEAN128.Height, mm2pixel((int)num_bcx.Value), mm2pixel((int)num_bcy.Value));

                    cb.BeginText();
                    if (num_grf.Value > 0)
                    {
                        cb.SetFontAndSize(bf, (float)num_grf.Value);
                        cb.ShowTextAligned(0, box_greutate.Text, mm2pixel((int)num_grx.Value), mm2pixel((int)num_gry.Value), 0);
                    }

                    if (num_lotf.Value > 0)
                    {
                        cb.SetFontAndSize(bf, (float)num_lotf.Value);
                        cb.ShowTextAligned(0, box_lot.Text, mm2pixel((int)num_lotx.Value), mm2pixel((int)num_loty.Value), 0);
                    }

                    if (num_expf.Value > 0)
                    {
                        cb.SetFontAndSize(bf, (float)num_expf.Value);
                        cb.ShowTextAligned(0, dt_valabilitate.Value.ToString("dd.MM.yyyy"), mm2pixel((int)num_expx.Value), mm2pixel((int)num_expy.Value), 0);
                    }

                    // A white strip 18 units high is painted along the bottom of the label, and
                    // the readable GS1 text is written on it at 7,8 in size 7.
                    cb.Rectangle(0, 0, dreptunghi.Width, 18);
                    cb.SetColorFill(iTextSharp.text.Color.WHITE);
                    cb.Fill();
                    cb.SetColorFill(iTextSharp.text.Color.BLACK);
                    cb.SetFontAndSize(bf, 7);
                    cb.ShowTextAligned(0, disp_cod_etic, 7, 8, 0);
                    cb.SetFontAndSize(bf, 5);
                }
                cb.EndText();
                documentul.NewPage();
                documentul.Close();
                //MESE DE CAS - SALVEZ ETICHETA TIPARITA
                FbCommand fbc1 = vfdbcon.CreateCommand();
                // The new row ID is the current maximum plus one, and 1 when the table is empty,
                // since ret1 stays 0 on a null MAX.
                fbc1.CommandText = "SELECT max(ID) FROM CANTAR";
                IDataReader rd1 = fbc1.ExecuteReader(CommandBehavior.SingleRow);
                int ret1 = 0;
                if (rd1.Read() && !rd1.IsDBNull(0))
                {
                    ret1 = rd1.GetInt32(0);
                }
                int idarticol = ret1 + 1;
                rd1.Close();
                rd1.Dispose();
                fbc1.Dispose();
                // The ID, user id and timestamp are placed in the SQL text; the name, code,
                // product, user name and weight go in as parameters.
                string sql = "INSERT INTO CANTAR(ID,NUME,BARCODE,PRODID,ANGAJAT_ID,ANGAJAT_NUME,DATA_ADD,GREUTATE) VALUES (" +
                                idarticol + ",@NUME" +
                                ",@BARCODE" +
                                ",@PRODID" +
                                "," + vfu.loggeduserid +
                                ",@ANGAJAT_NUME" +
                                ",'" + DateTime.Now.ToString(vfu.dbextradateformat) + "'" +
                                ",@GREUTATE)";
                FbCommand fbc = vfdbcon.CreateCommand();
                fbc.CommandText = sql;
                // NUME records the lot and the padded EAN, not the full barcode string, which is
                // stored separately in BARCODE.
                fbc.Parameters.AddWithValue("@NUME", "LOT:" + lot + " EAN:" + barcode);
                fbc.Parameters.AddWithValue("@BARCODE", cod_etic);
                fbc.Parameters.AddWithValue("@PRODID", codpr);
                fbc.Parameters.AddWithValue("@ANGAJAT_NUME", vfu.loggedusername);
                fbc.Parameters.AddWithValue("@GREUTATE", greut);
                fbc.ExecuteNonQuery();
                fbc.Dispose();
                //AFISEZ ETICHETA PENTRU CONFIRMARE SI TIPARIRE
                if (System.IO.File.Exists(nume_fisier))
                {
                    // With automatic printing on, the PDF goes through the shell print verb;
                    // otherwise it is opened in an external program so the operator can check it
                    // and print it.
                    if (this.check_print.Checked == true)
                    {
                        this.SendToPrinter(nume_fisier);
                    }
                    else {
                        System.Diagnostics.Process.Start("RalvoRo.exe", nume_fisier);
                    }
                }
                // Refreshes the grid so the label just logged appears at the top.
                LoadLastGreut();
            }
            catch (Exception e)
            {
                MessageBox.Show("ERROR: " + e.ToString());
            }
        }

        /// <summary>
        /// Refills the grid with the newest CANTAR rows, ordered by DATA_ADD and limited by
        /// num_show, whose range of 1 to 9999 keeps the FIRST clause valid. A null ID is shown as
        /// -1 and a null weight as 0. Errors are only logged, leaving the grid empty or partly
        /// filled.
        /// </summary>
        void LoadLastGreut()
        {
            try
            {
                dataGridView_list.Rows.Clear();
                IDbCommand command = vfdbcon.CreateCommand();
                command.CommandText = "SELECT FIRST " + num_show.Value + " ID, GREUTATE FROM CANTAR ORDER BY DATA_ADD DESC";
                IDataReader rd = command.ExecuteReader();
                int idx = 0;
                while (rd.Read())
                {
                    int iddoc = -1;
                    if (!rd.IsDBNull(0))
                    {
                        iddoc = rd.GetInt32(0);
                    }
                    decimal greut = 0;
                    if (!rd.IsDBNull(1))
                    {
                        greut = rd.GetDecimal(1);
                    }
                    //IN GRIDVIEW
                    this.dataGridView_list.Rows.Add();
                    this.dataGridView_list.Rows[idx].Cells["IdColumn"].Value = iddoc;
                    this.dataGridView_list.Rows[idx].Cells["GreutColumn"].Value = greut;
                    idx++;
                }
                rd.Close();
                rd.Dispose();
                command.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("ETI1:Load:" + e.ToString());
            }
        }

        /// <summary>
        /// Prints a PDF through the program registered for the shell "print" verb, then gives it
        /// three seconds before closing its window or killing it. If Start returns false, nothing
        /// further is done.
        /// </summary>
        private void SendToPrinter(string PDFFileName)
        {
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
            info.Verb = "print";
            info.FileName = PDFFileName;
            info.CreateNoWindow = true;
            info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo = info;
            if (!p.Start())
            {
                return;
            }
            try
            {
                // WaitForInputIdle throws InvalidOperationException when the started process has
                // no message loop; this is ignored and the fixed wait below still applies.
                p.WaitForInputIdle();
            }
            catch (InvalidOperationException)
            {
            }
            System.Threading.Thread.Sleep(3000);
            if (!p.HasExited && !p.CloseMainWindow())
                p.Kill();
        }

        /// <summary>
        /// The timer is stopped while the reading runs, because the serial waits and the DoEvents
        /// calls inside could otherwise let another tick start a second reading on the same port.
        /// It is restarted only if STOP was not pressed in the meantime.
        /// </summary>
        private void timer_main_Tick(object sender, EventArgs e)
        {
            timer_main.Stop();
            CantClick();
            if (maintimer_on)
            {
                timer_main.Start();
            }
        }

        public void OpenPort()
        {
            try
            {
                if (comport.IsOpen == true)
                {
                    comport.Close();
                }
                else
                {
                    mylog.LogPortEvent("PORT: >>" + comport.PortName + "<< OPEN");
                    comport.Open();
                }
            }
            catch (Exception ex)
            {
                if (comport.IsOpen == true)
                {
                    comport.Close();
                    comport.Dispose();
                }
                mylog.LogPortEvent("CASA.PortWriter::OPEN" + ex.ToString());
                mylog.ShowError(comport.PortName + " " + ex.Message);
            }
        }

        public void ClosePort()
        {
            try
            {
                if (comport.IsOpen == true)
                {
                    mylog.LogPortEvent("PORT: " + comport.PortName + " CLOSE");
                    comport.Close();
                    comport.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("CASA.PortWriter::ClosePort" + ex.ToString());
            }
        }

        /// <summary>
        /// Sends the model-specific weight request and returns whatever reply it collected. Models
        /// CANTAR_3 and any unknown model return an empty string, leaving ReadPort to read the
        /// buffer. A closed port shows an error box and returns an empty string, as do caught
        /// exceptions.
        /// </summary>
        public string AskWeightPort()
        {
            string ret = "";
            try
            {
                if (comport.IsOpen)
                {
                    if (model_cantar == vfu.CANTAR_3)
                    {
                        // Each branch first discards pending input so a stale reply is not taken
                        // as the answer.
                        comport.ReadExisting();
                        byte[] TxByte = vfu.HexToByte("0511");
                        comport.Write(TxByte, 0, TxByte.Length);
                    }

                    if (model_cantar == vfu.CANTAR_4)
                    {
                        comport.ReadExisting();
                        // ENQ asks the scale for a reading; the 400 ms wait lets the reply arrive
                        // before it is read.
                        byte[] bytes = { 0x05 }; //ENQ - trimitere date
                        comport.Write(bytes, 0, bytes.Length);
                        System.Threading.Thread.Sleep(400);
                        string greut = comport.ReadExisting();
                        if (vfu.log_all == true)
                        {
                            mylog.LogPortEvent("RET: " + greut);
                        }
                        // After reading, DC1 is sent to the scale, as the inline comment notes,
                        // before returning the text.
                        byte[] bytes1 = { 0x11 }; //dc1 - golire buffer
                        comport.Write(bytes1, 0, bytes1.Length);
                        ret = greut;
                    }
                    if (model_cantar == vfu.CANTAR_7)
                    {
                        //Aclas
                        comport.ReadExisting();
                        // This model needs a fixed four-step exchange of hex frames with 100 ms
                        // waits; the reply to the third frame is the one returned, as hex text,
                        // and the other replies are only logged.
                        write_port_hex("44");
                        System.Threading.Thread.Sleep(100);
                        string ret1 = read_port_hex();
                        if (vfu.log_all == true)
                        {
                            mylog.LogPortEvent("Aclas.RET1: " + ret1);
                        }
                        write_port_hex("1100000000EF");
                        System.Threading.Thread.Sleep(100);
                        string ret2 = read_port_hex();
                        if (vfu.log_all == true)
                        {
                            mylog.LogPortEvent("Aclas.RET2: " + ret2);
                        }
                        write_port_hex("55FD000002AC");
                        System.Threading.Thread.Sleep(100);
                        string greutate = read_port_hex();
                        if (vfu.log_all == true)
                        {
                            mylog.LogPortEvent("Aclas.RET3: " + greutate);
                        }
                        write_port_hex("3300000000CD");
                        System.Threading.Thread.Sleep(100);
                        string ret4 = read_port_hex();
                        if (vfu.log_all == true)
                        {
                            mylog.LogPortEvent("Aclas.RET4: " + ret4);
                        }
                        ret = greutate;
                    }
                    if (model_cantar == vfu.CANTAR_9)
                    {
                        comport.ReadExisting();
                        // Same ENQ request as CANTAR_4 but with a 100 ms wait and no DC1
                        // afterwards.
                        byte[] bytes = { 0x05 }; //ENQ - trimitere date
                        comport.Write(bytes, 0, bytes.Length);
                        System.Threading.Thread.Sleep(100);
                        string greut = comport.ReadExisting();
                        if (vfu.log_all == true)
                        {
                            mylog.LogPortEvent("RET: " + greut);
                        }
                        ret = greut;
                    }
                }
                else
                {
                    MessageBox.Show("Eroare comunicare cantar!");
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("CASA.PortWriter::AskWeightPort()" + ex.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Converts a hex string through vfu.HexToByte and writes the raw bytes.
        /// </summary>
        private void write_port_hex(string hexmsg)
        {
            byte[] bmsg = vfu.HexToByte(hexmsg);
            comport.Write(bmsg, 0, bmsg.Length);
        }

        /// <summary>
        /// Returns only the bytes already buffered, converted to a hex string; an empty buffer
        /// gives "", so a slow scale reply is missed rather than waited for.
        /// </summary>
        private string read_port_hex()
        {
            string ret = "";
            if (comport.BytesToRead >= 1)
            {
                int size = comport.BytesToRead;
                byte[] buf = new byte[size];
                comport.Read(buf, 0, size);
                ret = vfu.ByteArrayToHexString(buf);
            }
            return ret;
        }

        /// <summary>
        /// Releases the serial port when the form closes.
        /// </summary>
        private void EtichetaCantaribila1_FormClosing(object sender, FormClosingEventArgs e)
        {
            ClosePort();
        }

        /// <summary>
        /// timer1 to timer3 each hide one sample indicator after a single tick; timer4 does the
        /// same for the stable-weight indicator.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            pb_g1.Visible = false;
            Application.DoEvents();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Stop();
            pb_g2.Visible = false;
            Application.DoEvents();
        }

        private void timer3_Tick(object sender, EventArgs e)
        {
            timer3.Stop();
            pb_g3.Visible = false;
            Application.DoEvents();
        }

        private void timer4_Tick(object sender, EventArgs e)
        {
            timer4.Stop();
            pb_gm.Visible = false;
            Application.DoEvents();
        }

        /// <summary>
        /// Starts polling. The flag is set right after Start, but the first tick cannot run before
        /// this handler returns because both run on the UI thread.
        /// </summary>
        private void button_start_Click(object sender, EventArgs e)
        {
            timer_main.Start();
            maintimer_on = true;
        }

        private void button_stop_Click(object sender, EventArgs e)
        {
            timer_main.Stop();
            maintimer_on = false;
        }

        /// <summary>
        /// Opens the product search as a modal dialog, copies the chosen product id and fills the
        /// EAN from that product's barcode.
        /// </summary>
        private void btn_caut1_Click(object sender, EventArgs e)
        {
            SearchDalnoraProduct sp = new SearchDalnoraProduct(vfdbcon, vfu, false);
            sp.ShowDialog();
            box_codpr_1.Text = sp.selected_prod_id;
            sp.Dispose();
            box_ean.Text = vfu.GetBarcodeProdus(box_codpr_1.Text);
        }

        /// <summary>
        /// Writes the settings as one line per value: a 4-character key followed directly by the
        /// value, for example "ETIW58" or "EAN 5940000000000". EAN and LOT keys include a trailing
        /// space to reach 4 characters. The date is split into year, month and day lines.
        /// Exceptions are only logged.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                //ALEGE FISIERUL
                saveFileDialog1.ShowDialog();
                //SALVEZ CONFIG IN FISIER
                string SettingsFileName = saveFileDialog1.FileName;
                // AppendText on an existing file would keep the old contents, so the file is
                // deleted first to make this a full overwrite.
                if (System.IO.File.Exists(SettingsFileName))
                {
                    System.IO.File.Delete(SettingsFileName);
                }
                System.IO.StreamWriter streamwriter = System.IO.File.AppendText(SettingsFileName);
                // The header lines start with '#', which matches no key, so the loader ignores
                // them.
                streamwriter.WriteLine("#ELNOTIX::POS - eticheta cantaribila");
                streamwriter.WriteLine("#################################");
                streamwriter.WriteLine("CODE" + box_codpr_1.Text);
                streamwriter.WriteLine("EAN " + box_ean.Text);
                streamwriter.WriteLine("LOT " + box_lot.Text);
                streamwriter.WriteLine("VALY" + dt_valabilitate.Value.Year);
                streamwriter.WriteLine("VALM" + dt_valabilitate.Value.Month);
                streamwriter.WriteLine("VALD" + dt_valabilitate.Value.Day);
                streamwriter.WriteLine("ETIW" + (int)num_w.Value);
                streamwriter.WriteLine("ETIH" + (int)num_h.Value);
                streamwriter.WriteLine("GREX" + (int)num_grx.Value);
                streamwriter.WriteLine("GREY" + (int)num_gry.Value);
                streamwriter.WriteLine("GREF" + (int)num_grf.Value);
                streamwriter.WriteLine("EXPX" + (int)num_expx.Value);
                streamwriter.WriteLine("EXPY" + (int)num_expy.Value);
                streamwriter.WriteLine("EXPF" + (int)num_expf.Value);
                streamwriter.WriteLine("LOTX" + (int)num_lotx.Value);
                streamwriter.WriteLine("LOTY" + (int)num_loty.Value);
                streamwriter.WriteLine("LOTF" + (int)num_lotf.Value);
                streamwriter.WriteLine("BCOX" + (int)num_bcx.Value);
                streamwriter.WriteLine("BCOY" + (int)num_bcy.Value);
                streamwriter.WriteLine("FUND" + box_fundal.Text);
                streamwriter.WriteLine("TYPE" + this.combo_tipeticheta.SelectedIndex);
                streamwriter.Close();
                streamwriter.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("ETI.CANT1.::Save()" + ex.ToString());
            }
        }

        /// <summary>
        /// Reads a settings file written by btn_save_Click. Each line is matched by its first 4
        /// characters; unknown keys, such as the '#' header lines, are skipped. A bad numeric value
        /// shows an error and keeps the current control value, and values outside a control's 0 to
        /// 999 range throw and are reported the same way.
        /// </summary>
        private void btn_loadset_Click(object sender, EventArgs e)
        {
            try
            {
                // The date parts default to today, so a file missing VALY, VALM or VALD keeps the
                // current year, month or day for that part.
                int valay = DateTime.Now.Year;
                int balm = DateTime.Now.Month;
                int vald = DateTime.Now.Day;
                //ALEGE FISIERUL
                openFileDialog1.ShowDialog();
                //Incarc setarile
                string SettingsFileName = openFileDialog1.FileName;
                if (System.IO.File.Exists(SettingsFileName))
                {
                    System.IO.StreamReader sr = System.IO.File.OpenText(SettingsFileName);
                    string line = "";
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Lines shorter than 4 characters are skipped so Substring(0, 4) cannot
                        // throw.
                        if (line.Length > 3)
                        {
                            if (line.Substring(0, 4) == "CODE")
                            {
                                box_codpr_1.Text = line.Substring(4);
                            }
                            if (line.Substring(0, 4) == "EAN ")
                            {
                                box_ean.Text = line.Substring(4);
                            }
                            if (line.Substring(0, 4) == "LOT ")
                            {
                                box_lot.Text = line.Substring(4);
                            }
                            //DATA EXPIRARII
                            if (line.Substring(0, 4) == "VALY")
                            {
                                try
                                {
                                    valay = int.Parse(line.Substring(4));
                                }
                                catch (Exception ex) {
                                    mylog.ShowError("EROARE CITIRE DATA EXP.Y" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "VALM")
                            {
                                try
                                {
                                    balm = int.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE DATA EXP.M" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "VALD")
                            {
                                try
                                {
                                    vald = int.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE DATA EXP.D" + ex.ToString());
                                }
                            }
                            //ALTELE
                            if (line.Substring(0, 4) == "ETIW")
                            {
                                try
                                {
                                    num_w.Value = decimal.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE ETICHETA(W)" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "ETIH")
                            {
                                try
                                {
                                    num_h.Value = decimal.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE ETICHETA(H)" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "FUND")
                            {
                                string fpath = line.Substring(4);
                                // A background path is taken only if the file exists now;
                                // otherwise the field is cleared and an error is shown.
                                if (System.IO.File.Exists(fpath))
                                {
                                    box_fundal.Text = fpath;
                                }
                                else {
                                    mylog.ShowError("EROARE CITIRE FUNDAL ETICHETA: " + fpath);
                                    box_fundal.Text = "";
                                }
                            }
                            if (line.Substring(0, 4) == "GREX")
                            {
                                try
                                {
                                    num_grx.Value = decimal.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE ETICHETA(GR X)" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "GREY")
                            {
                                try
                                {
                                    num_gry.Value = decimal.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE ETICHETA(GR Y)" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "GREF")
                            {
                                try
                                {
                                    num_grf.Value = decimal.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE ETICHETA(GR Font)" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "LOTX")
                            {
                                try
                                {
                                    num_lotx.Value = decimal.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE ETICHETA(LOT X)" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "LOTY")
                            {
                                try
                                {
                                    num_loty.Value = decimal.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE ETICHETA(LOT Y)" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "LOTF")
                            {
                                try
                                {
                                    num_lotf.Value = decimal.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE ETICHETA(LOT Font)" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "EXPX")
                            {
                                try
                                {
                                    num_expx.Value = decimal.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE ETICHETA(EXP X)" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "EXPY")
                            {
                                try
                                {
                                    num_expy.Value = decimal.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE ETICHETA(EXP Y)" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "EXPF")
                            {
                                try
                                {
                                    num_expf.Value = decimal.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE ETICHETA(EXP Font)" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "BCOX")
                            {
                                try
                                {
                                    num_bcx.Value = decimal.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE ETICHETA(BCODE X)" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "BCOY")
                            {
                                try
                                {
                                    num_bcy.Value = decimal.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE ETICHETA(BCODE Y)" + ex.ToString());
                                }
                            }
                            if (line.Substring(0, 4) == "TYPE")
                            {
                                int tip_eti = 0;
                                try
                                {
                                    tip_eti = int.Parse(line.Substring(4));
                                }
                                catch (Exception ex)
                                {
                                    mylog.ShowError("EROARE CITIRE ETICHETA(TYPE)" + ex.ToString());
                                }
                                // A TYPE value that fails to parse selects 0; a number outside 0
                                // to 2 throws here and ends the load through the outer catch.
                                this.combo_tipeticheta.SelectedIndex = tip_eti;
                            }
                        }
                    }
                    // The date is built only after every line is read, because its parts come from
                    // three separate keys; an impossible combination such as day 31 in a 30-day
                    // month throws and is logged by the outer catch.
                    dt_valabilitate.Value = new DateTime(valay, balm, vald);
                    sr.Close();
                    sr.Dispose();
                }
                else
                {
                    mylog.ShowError("Nu am gasit fisierul de configurare! " + SettingsFileName);
                }
                openFileDialog1.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("ETI.CANT1.::Load()" + ex.ToString());
            }
        }

        /// <summary>
        /// Stores the chosen JPG path; cancelling leaves FileName at its previous value.
        /// </summary>
        private void btn_alege_fundal_Click(object sender, EventArgs e)
        {
            openFileDialog_fundal.ShowDialog();
            box_fundal.Text = openFileDialog_fundal.FileName;
            openFileDialog_fundal.Dispose();
        }

        /// <summary>
        /// Prints one label for the sum of the weights in the selected grid rows; for example,
        /// selected rows of 1.250 and 0.750 produce a 2.000 label. Polling is stopped first so a
        /// scale reading cannot overwrite box_greutate before PrintEticheta reads it. The label is
        /// also logged as a new CANTAR row.
        /// </summary>
        private void btn_print_listaeti_Click(object sender, EventArgs e)
        {
            try
            {
                decimal greut = 0.0m;
                timer_main.Stop();
                for (int i = 0; i < dataGridView_list.SelectedRows.Count; i++)
                {
                    if (dataGridView_list.SelectedRows[i].Cells["GreutColumn"].Value != null)
                    {
                        greut += decimal.Parse(dataGridView_list.SelectedRows[i].Cells["GreutColumn"].Value.ToString());
                    }
                }

                Console.Beep(800, 100);
                box_greutate.Text = greut.ToString();
                this.PrintEticheta();
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("ETI.CANT1.::BAX()" + ex.ToString());
            }
        }

        private void btn_show_eti_Click(object sender, EventArgs e)
        {
            LoadLastGreut();
        }

        /// <summary>
        /// After confirmation, deletes every row in CANTAR and reloads the now empty grid; the PDF
        /// files on disk are not touched.
        /// </summary>
        private void button_sterge_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Doriti sa stergeti arhiva de etichete?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    string sql = "DELETE FROM CANTAR";
                    FbCommand fbc = vfdbcon.CreateCommand();
                    fbc.CommandText = sql;
                    fbc.ExecuteNonQuery();
                    fbc.Dispose();
                    LoadLastGreut();
                }
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("ETI.CANT1.:STERGE()" + ex.ToString());
            }
        }

        /// <summary>
        /// Produces a label for a fixed weight of 2.354 through the full PrintEticheta path,
        /// including the database insert, so the layout can be checked without a scale.
        /// </summary>
        private void button_test_Click(object sender, EventArgs e)
        {
            try
            {
                decimal greut = 2.354m;
                timer_main.Stop();
                Console.Beep(800, 100);
                box_greutate.Text = greut.ToString();
                this.PrintEticheta();
            }
            catch (Exception ex)
            {
                mylog.LogPortEvent("ETI.CANT1.::BAX()" + ex.ToString());
            }
        }
    }
}
