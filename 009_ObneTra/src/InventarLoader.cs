/*
 * Builds a stock-count (inventar) list as a landscape A4 PDF for one gestiune and opens it in an
 * external program. The constructor fills three combo boxes from the GRUP_PRODUSE table and from
 * product-type names held by vfu, then reads a product count for the progress label. When the
 * button is confirmed, PrintListaInventar builds a SELECT on PRODUSE from the combo and checkbox
 * choices and asks vfu for each product's stock in the chosen gestiune. It then writes one table
 * row per product, with scriptic, faptic and difference columns for quantity, brut and value,
 * followed by a totals row. The open FbConnection and the VFUtils instance come from the caller
 * and are used by every query here.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Imaging;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace ObneTra
{
    /// <summary>
    /// Summary description for InventarLoader.
    /// </summary>
    public class InventarLoader : System.Windows.Forms.Form
    {
        /// <summary>
        /// Connection passed in by the caller; no method here opens or closes it, so it must
        /// already be open before the constructor runs, because the Fill methods execute readers
        /// straight away.
        /// </summary>
        FbConnection vfdbcon=null;
        /// <summary>
        /// Logger used only by the catch blocks of the Fill methods; it is created in the
        /// constructor before those methods are called.
        /// </summary>
        vflog mylog = null;
        /// <summary>
        /// Helper supplying the root path, file-name format, product-type names, category ids,
        /// stock per gestiune and the registration flag; most values in the report come through it.
        /// </summary>
        VFUtils vfu = null;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btn_jur_cump;
        private System.Windows.Forms.ComboBox combo_gest;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// Progress label set for every product row read, in the form "read/total".
        /// </summary>
        private System.Windows.Forms.Label lbl_cnt;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// When checked, rows whose rounded stock is zero are left out of the PDF; this filter is
        /// applied in code after the query, not in the SQL.
        /// </summary>
        private System.Windows.Forms.CheckBox check_show_pozitive;
        /// <summary>
        /// When checked, the query adds VALOARE&gt;0, so products with a zero, negative or null
        /// value are not read at all.
        /// </summary>
        private System.Windows.Forms.CheckBox check_ascundefv;
        /// <summary>
        /// Index 0 means no type filter; other entries are matched by their text against the vfu
        /// type names.
        /// </summary>
        private System.Windows.Forms.ComboBox combo_spec;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Index 0 is the "all categories" entry, so only a selection above 0 adds a GRUP_PRODUS
        /// filter.
        /// </summary>
        private System.Windows.Forms.ComboBox combo_cat;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Fetched once at construction from vfu.CountProduse(false) and shown as the denominator
        /// of lbl_cnt; it does not take the chosen filters into account, so the counter can stop
        /// below it.
        /// </summary>
        int total_prod = 0;

        public InventarLoader(FbConnection vfdbcon, VFUtils vfu)
        {
            // Must run first, because the Fill methods below use the combo boxes it creates.
            InitializeComponent();

            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            // Each Fill method selects index 0 of its own combo; none of them depends on the
            // others.
            FillGest();
            FillCat();
            FillSpec();
            total_prod = vfu.CountProduse(false);
        }

        /// <summary>
        /// Lists the top-level product groups (PARENT = 0) as the gestiuni to choose from, sorted
        /// by name; a null DENUMIRE is shown as "N/A".
        /// </summary>
        private void FillGest()
        {
            try
            {
                combo_gest.Items.Clear();
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 "+
                                  "ORDER BY DENUMIRE";
                IDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    string gest = "N/A";
                    if (!rdr.IsDBNull(0))
                    {
                        gest = rdr.GetString(0);
                    }
                    combo_gest.Items.Add(gest);
                }
                rdr.Close();
                rdr.Dispose();
                cmd.Dispose();
                // Selects the first gestiune by default; when the query returns no rows this
                // assignment throws, the exception is logged, and the combo is left with nothing
                // selected.
                combo_gest.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // A database error is only logged, so the form still opens with whatever items
                // were added before the failure.
                mylog.LogMessage("InventarLoader:FillGest:"+ex.ToString());
            }
        }

        /// <summary>
        /// Lists the child groups (PARENT != 0) as categories, after a fixed first entry that
        /// stands for no category filter.
        /// </summary>
        private void FillCat()
        {
            try
            {
                combo_cat.Items.Clear();
                // Must stay at index 0: PrintListaInventar treats SelectedIndex 0 as "all" and
                // looks up any other entry by its name.
                combo_cat.Items.Add("Toate categoriile");
                IDbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT != 0 " +
                                  "ORDER BY DENUMIRE";
                IDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    string cat = "N/A";
                    if (!rdr.IsDBNull(0))
                    {
                        cat = rdr.GetString(0);
                    }
                    combo_cat.Items.Add(cat);
                }
                rdr.Close();
                rdr.Dispose();
                cmd.Dispose();
                // The fixed entry guarantees that index 0 exists even when the query returns no
                // rows.
                combo_cat.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                mylog.LogMessage("InventarLoader:FillCat:" + ex.ToString());
            }
        }

        /// <summary>
        /// Fills the product-type filter from the type names held by vfu; PrintListaInventar
        /// compares the selected text with the same vfu properties to choose a PRODTYPE value.
        /// </summary>
        private void FillSpec()
        {
            try
            {
                combo_spec.Items.Clear();
                combo_spec.Items.Add("Oricare");
                combo_spec.Items.Add(vfu.PROD_MARFA);
                combo_spec.Items.Add(vfu.PROD_FOOD);
                combo_spec.Items.Add(vfu.PROD_INGREDIENT);
                combo_spec.Items.Add(vfu.PROD_UZ_INTERN);
                combo_spec.Items.Add(vfu.PROD_AMBALAJ);
                combo_spec.Items.Add(vfu.PROD_SERVICII);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("InvLoader:FillSpec:"+ex.ToString());
            }
            // Placed outside the try, so the first entry is selected even if reading a later vfu
            // property failed.
            combo_spec.SelectedIndex = 0;
        }

        /// <summary>
        /// Writes the inventory PDF and returns its path. The query, the stock lookups and the
        /// table build all run inside one try. DocumentException and IOException are written to the
        /// error stream, after which the document is closed and the path returned. Any other
        /// exception type leaves the method before doc.Close.
        /// </summary>
        public string PrintListaInventar()
        {
            string gest = combo_gest.SelectedItem.ToString();
            // Id of the chosen gestiune, passed to GetStocProdus for every product so that all
            // stock figures refer to this one gestiune.
            int idgest = vfu.GetIdCategorie(gest, true);
            // Daca nu exista directorul pentru inventar , il cream
            if (!Directory.Exists(vfu.root_path+"/Inventar"))
            {
                Directory.CreateDirectory(vfu.root_path + "/Inventar");
            }
            // The current time, formatted with vfu.filenameformat, makes the file name differ
            // between runs; the path is built before the try, so it is returned even if writing
            // fails.
            string tipar = vfu.root_path+"/Inventar/inv_" + DateTime.Now.ToString(vfu.filenameformat) + ".pdf";
            // Creating a Document object 
            Document doc = new Document(PageSize.A4.Rotate());
            doc.AddAuthor("Sample Soft [http://www.vendor.example]");
            doc.AddSubject("ObneTra Inventar Printer");
            doc.AddCreator("VFPrinter 2.0");
            // Checked = doar cele cu disp>0
            bool show_dispo = check_show_pozitive.Checked;
            bool showciocnire = false;
            // Show ciocnire = exista fisierul invok.txt in directorul radacina
            if (File.Exists(vfu.root_path + "/invok.txt"))
            {
                showciocnire = true;
            }
            try
            {
                // FileMode.Create overwrites a file of the same name; the writer has to exist
                // before doc.Open.
                PdfWriter writer = PdfWriter.GetInstance(doc, new System.IO.FileStream(tipar, System.IO.FileMode.Create));
                doc.Open();
                // DirectContent draws straight onto the current page, apart from the table flow
                // added later.
                PdfContentByte cb = writer.DirectContent;
                cb.BeginText();
                // arial.ttf is loaded by file name and embedded in the PDF with the CP1252
                // encoding.
                BaseFont bf_arial = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, BaseFont.EMBEDDED);
                // For an unregistered copy, vfu.text_anulat is drawn twice at 36 pt, rotated 35
                // degrees, at x 30 and y 150 and 400; this runs once right after doc.Open, so it
                // marks the first page.
                if (!vfu.RegisteredVersion)
                {
                    cb.SetFontAndSize(bf_arial, 36);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 30f, 150f, 35);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 30f, 400f, 35);
                }
                // Closes the text block opened by BeginText; the ShowTextAligned calls must stay
                // between the two.
                cb.EndText();
                
                // Definirea unui tabel cu 15 coloane pentru Lista Generala
                Table lista = new Table(15);
                // Widths are relative and sum to 404, so Denumire's 90 takes about 22% of the
                // table width and each 20 takes about 5%.
                float[] widthsl = new float[] {14f,40f, 40f, 90f, 20f, 20f,20f,20f,20f,20f,20f,20f,20f,20f,20f };
                lista.Widths = widthsl;
                lista.WidthPercentage = 100;
                lista.BorderWidth = 0f;
                lista.Cellspacing = 2f;
                lista.CellsFitPage = true; // aproximeaza tot tabelul sa incapa in pagina
                // Pads a row that has too few cells with empty cells.
                lista.AutoFillEmptyCells = true;
                // First header row: the company name across all 15 columns, with a full box
                // border.
                Cell cl = new Cell(new Phrase(10, vfu.GetNumeFirma(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 15;
                cl.Border = iTextSharp.text.Rectangle.BOX;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                string titlu = "Lista Inventar ................ din ..................... Gestiunea: "+gest;
                cl = new Cell(new Phrase(10, titlu, FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 15;
                // Border values are iTextSharp side flags (TOP 1, BOTTOM 2, LEFT 4, RIGHT 8). 14
                // draws bottom, left and right with no top, so this title joins the boxed row
                // above. 6 draws only bottom and left, and the last cell of each row uses 14 to
                // close the right edge.
                cl.Border = 14;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                // Column headers, one cell per column, in the order of the widths array.
                cl = new Cell(new Phrase(10, "Nr.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, "Cod.Prod.", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, "Barcode", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, "Denumire", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, "Brut", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, "Valoare", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, "Cant\nScriptic", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, "Cant\nFaptic", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, "Cant\nDif", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, "Brut\nScriptic", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, "Brut\nFaptic", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, "Brut\nDif", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, "Val.Inv\nScriptic", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, "Val.Inv\nFaptic", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, "Val.Inv\nDif", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 14;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                // i feeds the Nr. column; the four totals sum only the rows that pass the stock
                // filter.
                int i = 0;
                decimal total_brut_sc = 0;
                decimal total_brut_fa = 0;
                decimal total_val_sc = 0;
                decimal total_val_fa = 0;
                IDbCommand cmd = vfdbcon.CreateCommand();
                // The base query keeps products with STATUS 'OK'; the filters below are appended
                // with AND before the final ORDER BY.
                string prodsql = "SELECT ID,NUME,BRUT,PRODIMG,UM,VALOARE FROM PRODUSE "+
                                 "WHERE STATUS='OK'";
                if (check_ascundefv.Checked)
                {
                    prodsql += " AND VALOARE>0";
                }
                if (combo_cat.SelectedIndex > 0)
                {
                    int idgrup = vfu.GetIdCategorie(combo_cat.SelectedItem.ToString(), false);
                    // idgrup is an int from vfu.GetIdCategorie, looked up by the category name
                    // with false as the second argument, where the gestiune lookup passes true.
                    prodsql += " AND GRUP_PRODUS="+idgrup; 
                }
                // Each vfu type name maps to one PRODTYPE literal by exact text comparison; a
                // selected text that matches none of them adds no type filter.
                if (combo_spec.SelectedIndex > 0)
                {
                    if (combo_spec.SelectedItem.ToString() == vfu.PROD_FOOD)
                    {
                        prodsql += " AND PRODTYPE='FOOD'";
                    }
                    if (combo_spec.SelectedItem.ToString() == vfu.PROD_INGREDIENT)
                    {
                        prodsql += " AND PRODTYPE='INGREDIENT'";
                    }
                    if (combo_spec.SelectedItem.ToString() == vfu.PROD_MARFA)
                    {
                        prodsql += " AND PRODTYPE=''";
                    }
                    if (combo_spec.SelectedItem.ToString() == vfu.PROD_UZ_INTERN)
                    {
                        prodsql += " AND PRODTYPE='UZINTERN'";
                    }
                    if (combo_spec.SelectedItem.ToString() == vfu.PROD_AMBALAJ)
                    {
                        prodsql += " AND PRODTYPE='AMBALAJ'";
                    }
                    if (combo_spec.SelectedItem.ToString() == vfu.PROD_SERVICII)
                    {
                        prodsql += " AND PRODTYPE='SERVICII'";
                    }
                }
                // ORDER BY has to be appended last, after every AND clause.
                prodsql += " ORDER BY NUME";
                cmd.CommandText = prodsql;
                IDataReader rdr = cmd.ExecuteReader();
                int cnt_prod = 0;
                while (rdr.Read())
                {
                    // i and cnt_prod both grow for every row read, including rows later skipped by
                    // the stock filter, so the Nr. values can jump.
                    i++;
                    cnt_prod++;
                    lbl_cnt.Text = cnt_prod+"/" + total_prod;
                    // Lets lbl_cnt repaint during the long loop; when the run starts from the
                    // button, the button is already disabled, so a click cannot start a second
                    // run.
                    Application.DoEvents();
                    string prod = "";
                    string barcode = "";
                    string um = "";
                    decimal brut = 0;
                    decimal valoare = 0;
                    // Columns are read by position: 0 into prod, 1 into barcode, 2 into brut, 3
                    // into um, 4 into a local int, 5 into valoare; a null leaves the default of
                    // empty text or zero.
                    if (!rdr.IsDBNull(0))
                    {
                        prod = rdr.GetString(0);
                    }
                    if (!rdr.IsDBNull(1))
                    {
                        barcode = rdr.GetString(1);
                    }
                    if (!rdr.IsDBNull(2))
                    {
                        brut = rdr.GetDecimal(2);
                    }
                    if (!rdr.IsDBNull(3))
                    {
                        um = rdr.GetString(3);
                    }
                    if (!rdr.IsDBNull(4))
                    {
                        int pf = rdr.GetInt32(4);
                    }
                    if (!rdr.IsDBNull(5))
                    {
                        valoare = rdr.GetDecimal(5);
                    }
                    // Rounds to 2 places AwayFromZero, so 1.235 becomes 1.24 and -1.235 becomes
                    // -1.24.
                    brut = Math.Round(brut, 2, MidpointRounding.AwayFromZero);
                    // prod is passed as the product key together with the gestiune id looked up
                    // above.
                    decimal stoc = vfu.GetStocProdus(prod, idgest);
                    stoc = Math.Round(stoc, 2, MidpointRounding.AwayFromZero);
                    // Sc = Scriptic - initial e disponibil scriptic
                    decimal stoc_sc = stoc;
                    // Fa = Faptic - initial e zero
                    decimal stoc_fa = 0;
                    // With the marker file present, faptic equals scriptic and every difference
                    // column is zero; without it faptic is 0, so a stock of 3.5 gives a Dif of
                    // -3.5.
                    if (showciocnire)
                    {
                        stoc_fa = stoc;
                    }
                    //Dif
                    decimal difstoc = stoc_fa - stoc_sc;
                    // Skips a row only when the checkbox is on and the rounded stock is exactly 0;
                    // negative stock is still printed.
                    if (!show_dispo || (show_dispo && stoc != 0))
                    {
                        // Each amount is rounded after the multiplication: brut 2.50 times stock
                        // 3.33 is 8.325, stored as 8.33, and the totals add these rounded amounts.
                        decimal b_sc = Math.Round(brut * stoc_sc, 2, MidpointRounding.AwayFromZero);
                        decimal b_fa = Math.Round(brut * stoc_fa, 2, MidpointRounding.AwayFromZero);
                        decimal b_dif = b_fa - b_sc;
                        decimal v_sc = Math.Round(valoare * stoc_sc, 2, MidpointRounding.AwayFromZero);
                        decimal v_fa = Math.Round(valoare * stoc_fa, 2, MidpointRounding.AwayFromZero);
                        decimal v_dif = v_fa - v_sc;
                        total_brut_fa += b_fa;
                        total_brut_sc += b_sc;
                        total_val_fa += v_fa;
                        total_val_sc += v_sc;
                        
                        // Row cells are added in this order: Nr., prod, um, barcode, brut,
                        // valoare, then quantity, brut and value, each as scriptic, faptic and
                        // difference.
                        cl = new Cell(new Phrase(7, i.ToString(), FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 6;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                        cl = new Cell(new Phrase(7, prod, FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 6;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                        cl = new Cell(new Phrase(7, um, FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 6;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                        cl = new Cell(new Phrase(7, barcode, FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 6;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                        cl = new Cell(new Phrase(7, brut.ToString(), FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 6;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                        cl = new Cell(new Phrase(7, valoare.ToString(), FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 6;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                        cl = new Cell(new Phrase(7, stoc_sc.ToString(), FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 6;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                        cl = new Cell(new Phrase(7, stoc_fa.ToString(), FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 6;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                        cl = new Cell(new Phrase(7, difstoc.ToString(), FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 6;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                        cl = new Cell(new Phrase(7, b_sc.ToString(), FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 6;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                        cl = new Cell(new Phrase(7, b_fa.ToString(), FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 6;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                        cl = new Cell(new Phrase(7, b_dif.ToString(), FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 6;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                        cl = new Cell(new Phrase(7, v_sc.ToString(), FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 6;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                        cl = new Cell(new Phrase(7, v_fa.ToString(), FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 6;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                        // Last cell of the row, with border 14 to close the right edge.
                        cl = new Cell(new Phrase(7, v_dif.ToString(), FontFactory.GetFont("Courier", 8)));
                        cl.Colspan = 1;
                        cl.Border = 14;
                        cl.HorizontalAlignment = Element.ALIGN_LEFT;
                        lista.AddCell(cl);
                    }
                } /* while reader.Read */
                // Reader and command are released before the table is added to the document.
                rdr.Close();
                rdr.Dispose();
                cmd.Dispose();
                // Built from the summed rounded amounts, so each total difference equals the sum
                // of that difference column.
                decimal difbrut = total_brut_fa - total_brut_sc;
                decimal difval = total_val_fa - total_val_sc;
                // Total general
                cl = new Cell(new Phrase(10, "Total", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 9;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, total_brut_sc+"", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, total_brut_fa + "", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, difbrut + "", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, total_val_sc + "", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, total_val_fa + "", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 6;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                cl = new Cell(new Phrase(10, difval + "", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
                cl.Colspan = 1;
                cl.Border = 14;
                cl.HorizontalAlignment = Element.ALIGN_LEFT;
                lista.AddCell(cl);
                // Am terminat tabelul
                doc.Add(lista);

            }
            catch (DocumentException de)
            {
                // Errors go only to the standard error stream; the caller still receives the path.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Close finishes the PDF and releases the file stream given to the writer.
            doc.Close();
            return tipar;
        }

        /// <summary>
        /// Asks for confirmation, disables the button, builds the PDF, passes its path to an
        /// external program and closes the form; answering No leaves the form open and unchanged.
        /// </summary>
        private void btn_jur_cump_Click(object sender, System.EventArgs e)
        {
            //
            // Listez toate produsele cu stocul curent
            //
            if (MessageBox.Show("Va fi tiparita o lista de inventar cu stocul curent, care cuprinde TOATE PRODUSELE" +
                                " in ordine alfabetica.\n Operatiunea poate dura citeva minute!\n" +
                                "Doriti sa continuati?", "Confirmare",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Disabled before the long run, so a click processed by DoEvents inside the loop
                // cannot start the report again.
                btn_jur_cump.Enabled = false;
                string tipar = PrintListaInventar();
                // The returned path is built from non-empty parts, so this check passes even when
                // writing the PDF failed.
                if (tipar != "")
                {
                    // The program is started by file name alone, with the PDF path as its only
                    // argument.
                    System.Diagnostics.Process.Start("RalvoRo.exe", tipar);
                }
                this.Close();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is released only on an explicit Dispose call; the base Form then releases
            // the controls themselves.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_jur_cump = new System.Windows.Forms.Button();
            this.combo_gest = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.lbl_cnt = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.check_show_pozitive = new System.Windows.Forms.CheckBox();
            this.check_ascundefv = new System.Windows.Forms.CheckBox();
            this.combo_spec = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.combo_cat = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_jur_cump
            // 
            this.btn_jur_cump.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
            this.btn_jur_cump.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(88)))), ((int)(((byte)(103)))));
            this.btn_jur_cump.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_jur_cump.ForeColor = System.Drawing.Color.White;
            this.btn_jur_cump.Location = new System.Drawing.Point(199, 105);
            this.btn_jur_cump.Name = "btn_jur_cump";
            this.btn_jur_cump.Size = new System.Drawing.Size(115, 34);
            this.btn_jur_cump.TabIndex = 50;
            this.btn_jur_cump.Text = "Tiparire inventar";
            this.btn_jur_cump.UseVisualStyleBackColor = false;
            this.btn_jur_cump.Click += new System.EventHandler(this.btn_jur_cump_Click);
            // 
            // combo_gest
            // 
            this.combo_gest.BackColor = System.Drawing.Color.White;
            this.combo_gest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_gest.ForeColor = System.Drawing.Color.Black;
            this.combo_gest.FormattingEnabled = true;
            this.combo_gest.Location = new System.Drawing.Point(73, 6);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new System.Drawing.Size(232, 21);
            this.combo_gest.TabIndex = 225;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 11);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(58, 13);
            this.label15.TabIndex = 224;
            this.label15.Text = "Gestiunea:";
            // 
            // lbl_cnt
            // 
            this.lbl_cnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cnt.Location = new System.Drawing.Point(7, 143);
            this.lbl_cnt.Name = "lbl_cnt";
            this.lbl_cnt.Size = new System.Drawing.Size(298, 24);
            this.lbl_cnt.TabIndex = 226;
            this.lbl_cnt.Text = "0/0";
            this.lbl_cnt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 125);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 227;
            this.label1.Text = "Produse citite:";
            // 
            // check_show_pozitive
            // 
            this.check_show_pozitive.AutoSize = true;
            this.check_show_pozitive.Location = new System.Drawing.Point(12, 88);
            this.check_show_pozitive.Name = "check_show_pozitive";
            this.check_show_pozitive.Size = new System.Drawing.Size(217, 17);
            this.check_show_pozitive.TabIndex = 228;
            this.check_show_pozitive.Text = "Afiseaza doar cele cu stoc diferit de zero";
            this.check_show_pozitive.UseVisualStyleBackColor = true;
            // 
            // check_ascundefv
            // 
            this.check_ascundefv.AutoSize = true;
            this.check_ascundefv.Location = new System.Drawing.Point(12, 106);
            this.check_ascundefv.Name = "check_ascundefv";
            this.check_ascundefv.Size = new System.Drawing.Size(150, 17);
            this.check_ascundefv.TabIndex = 229;
            this.check_ascundefv.Text = "Ascunde cele fara valoare";
            this.check_ascundefv.UseVisualStyleBackColor = true;
            // 
            // combo_spec
            // 
            this.combo_spec.BackColor = System.Drawing.Color.White;
            this.combo_spec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_spec.ForeColor = System.Drawing.Color.Black;
            this.combo_spec.FormattingEnabled = true;
            this.combo_spec.Location = new System.Drawing.Point(73, 59);
            this.combo_spec.Name = "combo_spec";
            this.combo_spec.Size = new System.Drawing.Size(198, 21);
            this.combo_spec.TabIndex = 231;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(10, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 230;
            this.label3.Text = "Afiseaza:";
            // 
            // combo_cat
            // 
            this.combo_cat.BackColor = System.Drawing.Color.White;
            this.combo_cat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_cat.ForeColor = System.Drawing.Color.Black;
            this.combo_cat.FormattingEnabled = true;
            this.combo_cat.Location = new System.Drawing.Point(73, 33);
            this.combo_cat.Name = "combo_cat";
            this.combo_cat.Size = new System.Drawing.Size(232, 21);
            this.combo_cat.TabIndex = 233;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 232;
            this.label2.Text = "Categoria:";
            // 
            // InventarLoader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(318, 170);
            this.Controls.Add(this.combo_cat);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.combo_spec);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.check_ascundefv);
            this.Controls.Add(this.check_show_pozitive);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_cnt);
            this.Controls.Add(this.combo_gest);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.btn_jur_cump);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InventarLoader";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Inventar periodic";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
