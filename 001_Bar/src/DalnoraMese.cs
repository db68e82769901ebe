/*
 * Lets the user edit the tables stored in BAR_MESE in a grid, save every change in one
 * transaction, and print QR code labels for chosen rows to a PDF. The constructor fills the image
 * combo column before LoadValues runs, because the load step maps each stored image number to one
 * of those entries. On save, each grid row becomes an insert, an update or a delete, depending on
 * its id and whether its name is blank. The TIPMASA column holds the image number and the rotation
 * as one "image,rotation" string: LoadValues splits it and btn_salvare_Click rebuilds it.
 * PrintQrCode writes one page per selected row, and the "all" button selects the whole grid first
 * and then reuses the same path.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using QRCoder;
using System.Drawing.Imaging;

namespace Bar
{
    public partial class DalnoraMese : Form
    {
        /// <summary>
        /// The connection is passed in and shared by the reads and by the save transaction; this
        /// form never opens or closes it.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        ObneTra.VFUtils vfuvf;
        VFUtils vfu;
        /// <summary>
        /// Built from vfuvf; its GetButoane list is what the F2 key writes into the button column.
        /// </summary>
        ButoaneOspatar butoane;
        Font Font_elnotix;
        Font Font_masa;

        Brush brush;
        Brush brushw;
        public DalnoraMese(FbConnection vfdbcon, VFUtils vfu, ObneTra.VFUtils vfuvf)
        {
            Font_elnotix = new Font("Arial", 16, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Font_masa = new Font("Arial", 32, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            brush = new SolidBrush(Color.Black);
            brushw = new SolidBrush(Color.White);
            // This must run before ImgColumn.Items is touched, because InitializeComponent is what
            // creates the column.
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfuvf = vfuvf;
            this.mylog = new vflog();
            butoane = new ButoaneOspatar(vfuvf);
            // The order of these nine entries is the encoding: position plus one is the image
            // number saved in TIPMASA, so "rotund 2 scaune" is 1 and "masa bar" is 9. Reordering
            // or inserting entries would change the image of tables that are already saved.
            ImgColumn.Items.Clear();
            ImgColumn.Items.Add("rotund 2 scaune");
            ImgColumn.Items.Add("rotund 4 scaune");
            ImgColumn.Items.Add("rotund 6 scaune");
            ImgColumn.Items.Add("rotund 8 scaune");
            ImgColumn.Items.Add("dreptunghi 2 scaune");
            ImgColumn.Items.Add("dreptunghi 4 scaune");
            ImgColumn.Items.Add("dreptunghi 6 scaune");
            ImgColumn.Items.Add("dreptunghi 8 scaune");
            ImgColumn.Items.Add("masa bar");
            // Rows are loaded only after the combo items exist, so the image cells can be set to
            // valid item text.
            LoadValues();
            vfuvf.SetTableStyle(dataGridView_list, "Tbl_Gri");
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Reads every table ordered by zone and then name, and adds one grid row per record. A
        /// null column gets a default: name and description "N/A", size 78x78, zone 1, discount
        /// 100, TIPMASA "1,1". Any exception stops the load at that record and is only logged, so
        /// the rows added before it stay in the grid.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                IDbCommand fbc;
                IDataReader dr;

                fbc = vfdbcon.CreateCommand();
                fbc.CommandText = "SELECT ID, NUME, DESCRIERE,POZ_X,POZ_Y,WIDTH,HEIGHT,BILIARD,BEC,TIP,ZONA,BUTON,DISCOUNT,TIPMASA FROM BAR_MESE ORDER BY ZONA,NUME";
                dr = fbc.ExecuteReader();

                // nRow is the index of the row just added, because each Rows.Add places the new
                // row after the ones loaded before it.
                int nRow = 0;
                while (dr.Read())
                {

                    Int32 idmasa = -1;
                    if (!dr.IsDBNull(0))
                        { idmasa = dr.GetInt32(0); }

                    String numcolumn = "N/A";
                    if (!dr.IsDBNull(1))
                    { numcolumn = dr.GetString(1); }

                    String desccolumn = "N/A";
                    if (!dr.IsDBNull(2))
                    { desccolumn = dr.GetString(2); }

                    Int32 posxcolumn=0;
                    if (!dr.IsDBNull(3))
                    { posxcolumn = dr.GetInt32(3); }

                    Int32 posycolumn = 0;
                    if (!dr.IsDBNull(4))
                    { posycolumn = dr.GetInt32(4); }

                    Int32 widthcolumn = 78;
                    if (!dr.IsDBNull(5))
                    { widthcolumn = dr.GetInt32(5); }

                    Int32 heightcolumn = 78;
                    if (!dr.IsDBNull(6))
                    { heightcolumn = dr.GetInt32(6); }

                    Int32 biliardcolumn = 0;
                    if (!dr.IsDBNull(7))
                    { biliardcolumn = dr.GetInt32(7); }

                    Int32 beccolumn = 0;
                    if (!dr.IsDBNull(8))
                    { beccolumn = dr.GetInt32(8); }

                    Int32 tipcolumn = 0;
                    if (!dr.IsDBNull(9))
                    { tipcolumn = dr.GetInt32(9); }

                    Int32 zonacolumn = 1;
                    if (!dr.IsDBNull(10))
                    { zonacolumn = dr.GetInt32(10); }

                    String btncolumn = "";
                    if (!dr.IsDBNull(11))
                    { btncolumn = dr.GetString(11); }

                    Int32 disccolum = 100;
                    if (!dr.IsDBNull(12))
                    { disccolum = dr.GetInt32(12); }

                    String tipmasa = "1,1";
                    if (!dr.IsDBNull(13))
                    { tipmasa = dr.GetString(13); }

                    // TIPMASA "3,2" gives image 3 and rotation 2. A value without a comma makes
                    // imgrot[1] throw, which ends the load through the catch below.
                    String[] imgrot = tipmasa.Split(',');

                    int imgcolumn = Int32.Parse(imgrot[0]);
                    int rotcolumn = Int32.Parse(imgrot[1]);

                    // BILIARD is stored as an integer, and only the exact value 1 ticks the
                    // checkbox.
                    Boolean biliardc = false;
                    if (biliardcolumn == 1)
                    { biliardc = true; }

                    dataGridView_list.Rows.Add();
                    dataGridView_list.Rows[nRow].Cells["IdColumn"].Value = idmasa;
                    dataGridView_list.Rows[nRow].Cells["NumeColumn"].Value = numcolumn;
                    dataGridView_list.Rows[nRow].Cells["DescColumn"].Value = desccolumn;
                    dataGridView_list.Rows[nRow].Cells["PozXColumn"].Value = posxcolumn;
                    dataGridView_list.Rows[nRow].Cells["PozYColumn"].Value = posycolumn;
                    dataGridView_list.Rows[nRow].Cells["WidthColumn"].Value = widthcolumn;
                    dataGridView_list.Rows[nRow].Cells["HeightColumn"].Value = heightcolumn;
                    dataGridView_list.Rows[nRow].Cells["BiliardColumn"].Value = biliardc;
                    dataGridView_list.Rows[nRow].Cells["BecColumn"].Value = beccolumn;
                    dataGridView_list.Rows[nRow].Cells["TipColumn"].Value = tipcolumn;
                    dataGridView_list.Rows[nRow].Cells["ZonaColumn"].Value = zonacolumn;
                    dataGridView_list.Rows[nRow].Cells["DiscColumn"].Value = disccolum;
                    dataGridView_list.Rows[nRow].Cells["BtnColumn"].Value = btncolumn;
                    // Turns the image number into combo text: 3 selects Items[2], "rotund 6
                    // scaune". A number outside 1 to 9 matches no entry and leaves the cell empty.
                    for (int i = 0; i < ImgColumn.Items.Count; i++)
                    {
                        if (i+1 == imgcolumn)
                        { dataGridView_list.Rows[nRow].Cells["ImgColumn"].Value = ImgColumn.Items[i].ToString(); }
                    }
                    dataGridView_list.Rows[nRow].Cells["RotColumn"].Value =rotcolumn.ToString();
                    nRow++;
                }
                dr.Close();
                dr.Dispose();
                fbc.Dispose();
            }
            catch (Exception ex)
            { mylog.LogMessage("DalnoraMese:Load:" + ex.ToString()); }

        }

        /// <summary>
        /// Adds a named parameter with the given value. The insert and update use it for the text
        /// fields, while the numeric fields are written into the SQL text.
        /// </summary>
        private void AddParameter(IDbCommand cmd, String name, Object value)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value;
            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// Walks every grid row inside one transaction, then commits and closes the form. On any
        /// error it logs the error, rolls back, shows the message and leaves the form open, so the
        /// user's edits are still in the grid.
        /// </summary>
        private void btn_salvare_Click(object sender, EventArgs e)
        {
            FbTransaction tran = null;
            try
            {
                tran = vfdbcon.BeginTransaction();
                // Rows.Count can include the grid's empty new-row line. Its null cells give id -1
                // and an empty name, so it falls into the branch that does nothing.
                for (int i = 0; i < dataGridView_list.Rows.Count; i++)
                {
                    //salvare
                    Int32 idcolumn = -1;
                    // Rows the user typed in have a null id and stay at -1, which marks them for
                    // insert. Loaded rows carry their database id.
                    if (dataGridView_list.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        idcolumn = Int32.Parse(dataGridView_list.Rows[i].Cells["IdColumn"].Value.ToString());
                    }

                    String numecolumn = "";
                    if (dataGridView_list.Rows[i].Cells["NumeColumn"].Value != null)
                    {
                        numecolumn = dataGridView_list.Rows[i].Cells["NumeColumn"].Value.ToString();
                    }
                    // Name, description (300) and button text (50) are cut to a fixed length
                    // before they are written.
                    if (numecolumn.Length > 100)
                    {
                        numecolumn = numecolumn.Substring(0, 100);
                    }

                    String desccolumn = "";
                    if (dataGridView_list.Rows[i].Cells["DescColumn"].Value != null)
                    {
                        desccolumn = dataGridView_list.Rows[i].Cells["DescColumn"].Value.ToString();
                    }
                    if (desccolumn.Length > 300)
                    {
                        desccolumn = desccolumn.Substring(0, 300);
                    }

                    Int32 poxcolumn = 0;
                    if (dataGridView_list.Rows[i].Cells["PozXColumn"].Value != null)
                    {
                        poxcolumn = Int32.Parse(dataGridView_list.Rows[i].Cells["PozXColumn"].Value.ToString());
                    }

                    Int32 poycolumn = 0;
                    if (dataGridView_list.Rows[i].Cells["PozYColumn"].Value != null)
                    {
                        poycolumn = Int32.Parse(dataGridView_list.Rows[i].Cells["PozYColumn"].Value.ToString());
                    }

                    Int32 widthcolumn = 78;
                    if (dataGridView_list.Rows[i].Cells["WidthColumn"].Value != null)
                    {
                        widthcolumn = Int32.Parse(dataGridView_list.Rows[i].Cells["WidthColumn"].Value.ToString());
                    }

                    Int32 heightcolumn = 78;
                    if (dataGridView_list.Rows[i].Cells["HeightColumn"].Value != null)
                    {
                        heightcolumn = Int32.Parse(dataGridView_list.Rows[i].Cells["HeightColumn"].Value.ToString());
                    }

                    Int32 biliardcolumn = 0;
                    // The checkbox value is parsed through its string form, so "True" gives 1 and
                    // null or "False" gives 0.
                    if ((dataGridView_list.Rows[i].Cells["BiliardColumn"].Value != null) && (Boolean.Parse(dataGridView_list.Rows[i].Cells["BiliardColumn"].Value.ToString())))
                    {
                        biliardcolumn = 1;
                    }

                    Int32 beccolumn = 0;
                    if (dataGridView_list.Rows[i].Cells["BecColumn"].Value != null)
                    {
                        beccolumn = Int32.Parse(dataGridView_list.Rows[i].Cells["BecColumn"].Value.ToString());
                    }

                    Int32 tipcolumn = 0;
                    if (dataGridView_list.Rows[i].Cells["TipColumn"].Value != null)
                    {
                        tipcolumn = Int32.Parse(dataGridView_list.Rows[i].Cells["TipColumn"].Value.ToString());
                    }

                    Int32 zonacolumn = 1;
                    if (dataGridView_list.Rows[i].Cells["ZonaColumn"].Value != null)
                    {
                        zonacolumn = Int32.Parse(dataGridView_list.Rows[i].Cells["ZonaColumn"].Value.ToString());
                    }

                    String btncolumn = "";
                    if (dataGridView_list.Rows[i].Cells["BtnColumn"].Value != null)
                    {
                        btncolumn = dataGridView_list.Rows[i].Cells["BtnColumn"].Value.ToString();
                    }
                    if (btncolumn.Length > 50)
                        { btncolumn = btncolumn.Substring(0, 50); }

                    Int32 disccolumn = 100;
                    if (dataGridView_list.Rows[i].Cells["DiscColumn"].Value != null)
                    {
                        disccolumn = Int32.Parse(dataGridView_list.Rows[i].Cells["DiscColumn"].Value.ToString());
                    }
                    String tipimg = "";
                    if (dataGridView_list.Rows[i].Cells["ImgColumn"].Value != null)
                    {
                        tipimg = dataGridView_list.Rows[i].Cells["ImgColumn"].Value.ToString();
                    }
                    int imgcolumn=1;
                    // The reverse of the load mapping: "dreptunghi 4 scaune" at index 5 gives 6.
                    // Empty or unknown text keeps the default 1.
                    for (int im = 0; im < ImgColumn.Items.Count; im++)
                        {
                            if (tipimg == ImgColumn.Items[im].ToString())
                            { imgcolumn = im + 1; }
                        }
                        Int32 rotcolumn = 0;
                        if (dataGridView_list.Rows[i].Cells["RotColumn"].Value != null)
                        {
                            rotcolumn = Int32.Parse(dataGridView_list.Rows[i].Cells["RotColumn"].Value.ToString());
                        }
                        // Rotation counts quarter turns, as the form's label says. Anything
                        // outside 0 to 4 is stored as 0, so 7 becomes 0.
                        if (rotcolumn > 4 || rotcolumn < 0)
                            { rotcolumn = 0; }

                        // For example, image 6 with rotation 1 is stored as "6,1", the format that
                        // LoadValues splits again.
                        String imgrot = imgcolumn + "," + rotcolumn;

                    // A row with id -1 and a name is inserted. A row with a known id and a name is
                    // updated. A row with a known id and a blank name is deleted. A row with id -1
                    // and a blank name is ignored.
                    if (idcolumn == -1)
                    {
                        if (numecolumn.Trim().Length > 0)
                        {
                            //masa noua
                            IDbCommand fbc2;
                            fbc2 = vfdbcon.CreateCommand();
                            // The next id is max(ID)+1, read inside the same transaction. Several
                            // new rows in one save therefore get consecutive ids, because each
                            // later read sees the earlier insert.
                            fbc2.CommandText = "SELECT max(ID) FROM BAR_MESE";
                            fbc2.Transaction = tran;
                            IDataReader dr = fbc2.ExecuteReader(CommandBehavior.SingleRow);
                            Int32 maxid = 0;
                            // An empty table returns NULL for max, so maxid stays 0 and the first
                            // table gets id 1.
                            if ((dr.Read()) && (!dr.IsDBNull(0)))
                            { maxid = dr.GetInt32(0); }
                            Int32 lastid = maxid + 1;
                            dr.Close();
                            dr.Dispose();

                            fbc2 = vfdbcon.CreateCommand();
                            fbc2.CommandText = "INSERT INTO BAR_MESE(ID,NUME,DESCRIERE,POZ_X,POZ_Y,WIDTH,HEIGHT,BILIARD,BEC,TIP,ZONA,BUTON,DISCOUNT,TIPMASA)  " +
                                                                "VALUES(" + lastid + ",@NUME,@DESCRIERE," + poxcolumn + "," + poycolumn + "," + widthcolumn + "," + heightcolumn + "," + biliardcolumn + "," + beccolumn + "," + tipcolumn +"," +zonacolumn+",@BUTON,"+disccolumn+",@TIPMASA)";
                            fbc2.Transaction = tran;
                            AddParameter(fbc2, "@NUME", numecolumn);
                            AddParameter(fbc2, "@DESCRIERE", desccolumn);
                            AddParameter(fbc2, "@BUTON", btncolumn);
                            AddParameter(fbc2, "@TIPMASA", imgrot);
                            fbc2.ExecuteNonQuery();
                            fbc2.Dispose();
                        }
                    }
                    else
                    {
                        if (numecolumn.Trim().Length > 0)
                        {
                            //masa existent-> update
                            IDbCommand fbc2;
                            fbc2 = vfdbcon.CreateCommand();
                            // Writes the same fields as the insert, matched by the existing ID.
                            fbc2.CommandText = "UPDATE BAR_MESE SET NUME=@NUME,DESCRIERE=@DESCRIERE,POZ_X=" + poxcolumn + ",POZ_Y=" + poycolumn + ",WIDTH=" + widthcolumn + ",HEIGHT=" + heightcolumn + ",BILIARD=" + biliardcolumn + ",BEC=" + beccolumn + ",TIP='" + tipcolumn +"'"+",ZONA="+zonacolumn+",BUTON=@BUTON,DISCOUNT="+disccolumn+",TIPMASA=@TIPMASA WHERE ID="+idcolumn;
                            fbc2.Transaction = tran;
                            AddParameter(fbc2, "@NUME", numecolumn);
                            AddParameter(fbc2, "@DESCRIERE", desccolumn);
                            AddParameter(fbc2, "@BUTON", btncolumn);
                            AddParameter(fbc2, "@TIPMASA", imgrot);
                            fbc2.ExecuteNonQuery();
                            fbc2.Dispose();
                        }
                        else
                        {
                            //se sterge masa
                            FbCommand fbc3;

                            // Clearing the name of a row that already exists is how a table is
                            // removed.
                            fbc3 = vfdbcon.CreateCommand();
                            fbc3.CommandText = "DELETE FROM BAR_MESE WHERE ID=" + idcolumn;
                            fbc3.Transaction = tran;
                            fbc3.ExecuteNonQuery();
                            fbc3.Dispose();

                        }
                    }


                }
                // The commit runs only after every row has been written, so a failure on any row
                // leaves the table unchanged.
                tran.Commit();
                this.Close();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("DalnoraMese:Save:" + ex.ToString());
                // Errors from the rollback itself are swallowed, so the original error is still
                // the one shown.
                if (tran != null)
                {
                    try { tran.Rollback(); }
                    catch (Exception) { }
                }
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Handling this event, even with an empty body, stops the grid from showing its default
        /// error dialog, for example when a cell value is not in the combo list.
        /// </summary>
        private void dataGridView_list_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is set on the form, so this handler sees F2 even while the grid has focus. It
        /// acts only when the current cell is in the button column. It fills that row's button cell
        /// and then moves the current cell one row down. Any exception, such as having no current
        /// cell, is only logged.
        /// </summary>
        private void DalnoraMese_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F2)
                {
                    if (dataGridView_list.CurrentCell.ColumnIndex == BtnColumn.Index)
                    {//butoane
                        int row = dataGridView_list.CurrentCell.RowIndex;

                        String valoare_buton = "";

                        // Each entry is stripped by RemoveSpecialCharacters and cut to 6
                        // characters, and only results of exactly 6 characters are kept, joined
                        // with spaces. For example, "ABCDEFG" and "XYZ" give "ABCDEF".
                        string[] tippreturi = butoane.GetButoane();
                        for (int i = 0; i < tippreturi.Length; i++)
                        {
                            String buton = vfuvf.RemoveSpecialCharacters(tippreturi[i], false);
                            if (buton.Length > 6)
                            { buton = buton.Substring(0, 6); }
                            if (buton.Length == 6)
                            {
                                if (valoare_buton.Length > 0)
                                    valoare_buton = valoare_buton + " ";
                                valoare_buton = valoare_buton + buton;
                            }
                        }
                        dataGridView_list.Rows[row].Cells["BtnColumn"].Value = valoare_buton;
                        dataGridView_list.CurrentCell = dataGridView_list.Rows[row + 1].Cells["BtnColumn"];
                        Application.DoEvents();

                    }
                }
            }
            catch (Exception ex)
            { mylog.LogMessage("DalnoraMese:dataGridView_list_KeyDown:" + ex.ToString()); }
        }

        private void button_qr_Click(object sender, EventArgs e)
        {
            this.PrintQrCode();
        }

        /// <summary>
        /// Creates the QrCodes folder under root_path if it does not exist, writes a PDF with one
        /// label page per selected row, then opens the file through the shell. Any failure is only
        /// logged, and no message is shown.
        /// </summary>
        private void PrintQrCode()
        {
            try
            {
                if (!Directory.Exists(vfuvf.root_path + "/QrCodes"))
                { Directory.CreateDirectory(vfuvf.root_path + "/QrCodes"); }

                // A random seven-digit suffix gives each print its own file name. FileMode.Create
                // would overwrite an existing file with the same name.
                String FileName = vfuvf.root_path +"/QrCodes/" + "lista_mese" + "_" + vfu.RandomNumber(1000000, 9999999) + ".pdf";

                // The page size is in PDF points (1/72 inch), which is about 87 by 54 mm. The
                // margins are set to zero.
                int pageWidth = 246;
                int pageHeight = 154;

                iTextSharp.text.Rectangle r = new iTextSharp.text.Rectangle(pageWidth, pageHeight);
                iTextSharp.text.Document document = new iTextSharp.text.Document(r, 0f, 0f, 0f, 0f);
                document.AddAuthor("ELNOTIX Technologies [http://www.elnotix.example]");
                document.AddCreator("ELNOTIX Technologies");

                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, new FileStream(FileName, FileMode.Create));
                document.Open();

                iTextSharp.text.pdf.PdfContentByte cbdoc = writer.DirectContent;
                // The embedded Arial font with the CP1252 encoding is used for the caption text
                // under each code.
                iTextSharp.text.pdf.BaseFont basefont = iTextSharp.text.pdf.BaseFont.CreateFont("arial.ttf", iTextSharp.text.pdf.BaseFont.CP1252, iTextSharp.text.pdf.BaseFont.EMBEDDED);

                for (int i = 0; i < dataGridView_list.SelectedRows.Count; i++)
                {
                    // document.Open already starts the first page, so a new page is needed only
                    // before the second and later rows.
                    if (i > 0)
                        { document.NewPage(); }
                    Int32 idmasa = -1;
                    String masa = "";
                    // A row with no id yet (not saved) gets id -1 and an empty table name in its
                    // caption.
                    if (dataGridView_list.SelectedRows[i].Cells["IdColumn"].Value != null)
                    {
                        idmasa = Int32.Parse(dataGridView_list.SelectedRows[i].Cells["IdColumn"].Value.ToString());
                        masa = dataGridView_list.SelectedRows[i].Cells["NumeColumn"].Value.ToString();
                    }
                    // The QR code carries "ELNOTIX|<id>" encoded as UTF-8 and then Base64, e.g.
                    // "ELNOTIX|12" for table 12.
                    String qrstring = "ELNOTIX" + "|" + idmasa;

                    String encodeTo64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(qrstring));

                    QRCodeGenerator qrGenerator = new QRCodeGenerator();
                    // ECC level H is the strongest QR error correction level. GetGraphic(20) draws
                    // 20 pixels per module, and the bitmap is handed to iTextSharp as a BMP.
                    QRCode qrCode = new QRCode(qrGenerator.CreateQrCode(encodeTo64, QRCodeGenerator.ECCLevel.H));
                    iTextSharp.text.Image qrimage = iTextSharp.text.Image.GetInstance(qrCode.GetGraphic(20), ImageFormat.Bmp);

                    // Coordinates start at the bottom-left corner. The 140-point image at (50,10)
                    // fits within the 246x154 page, and the caption sits below it at (2,5).
                    qrimage.ScaleToFit(140f, 140f);
                    qrimage.SetAbsolutePosition(50f, 10f);
                    cbdoc.AddImage(qrimage);
                    cbdoc.BeginText();
                    cbdoc.SetFontAndSize(basefont, 11);
                    cbdoc.ShowTextAligned(0, "(c)ELNOTIX SelfOrder /// www.elnotix.example Masa: " + masa, 2f, 5f, 0);

                    cbdoc.EndText();



                }
                document.Close();
                // Opens the PDF with the application the system associates with that file type.
                System.Diagnostics.Process.Start(FileName);
            }
            catch (Exception ex)
            { mylog.LogMessage("DalnoraMese:button_qr_Click:" + ex.ToString()); }
        }

        /// <summary>
        /// Selects all of the grid and then runs the same print path, which reads SelectedRows. The
        /// selection stays in place afterwards.
        /// </summary>
        private void btn_qr_all_Click(object sender, EventArgs e)
        {
            this.dataGridView_list.SelectAll();
            this.PrintQrCode();
        }

        /// <summary>
        /// Opens the help page in the default browser.
        /// </summary>
        private void pb_qr_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.elnotix.example/suport/generarea-codurilor-qr-pentru-mese/");
        }
    }
}
