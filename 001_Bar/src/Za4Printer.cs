/*
 * Builds a stock and sales PDF for one Z report id, grouped by the top-level product groups, and
 * saves it under RapZ in the application root. PrintLista reads the report's period from RAP_Z,
 * then goes through each top-level group, its subgroups, and the products of each subgroup,
 * writing one eight-column row per product and a total row per top-level group. Quantity sold is
 * summed from the orders tied to the Z id, current stock comes from vfuvf, and entries for the
 * period come from vfu. Initial stock is worked back from those three numbers. Readers are nested
 * up to four deep on one shared connection.
 */
using System;
using System.Data;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ObneTra;

namespace Bar
{
    public partial class Za4Printer
    {
        private DateTime data_emiterii = System.DateTime.Now;
        private FbConnection vfdbcon;
        private vflog mylog;
        /// <summary>
        /// This utility object supplies current stock, while vfu supplies header text, date
        /// formats, the root path and stock entries.
        /// </summary>
        private ObneTra.VFUtils vfuvf;
        private VFUtils vfu;
        public Za4Printer(FbConnection vfdbcon, VFUtils vfu, ObneTra.VFUtils vfuvf)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfuvf = vfuvf;
            mylog = new vflog();
        }

        /// <summary>
        /// Replaces separators with spaces, drops quotes and turns space runs into underscores,
        /// e.g. "x-y" becomes "x_y".
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return (orig.Replace("\\", " ")
                        .Replace("(", " ").Replace(")", " ")
                        .Replace("/", " ").Replace("-", " ")
                        .Replace(",", " ").Replace(">", " ")
                        .Replace("<", " ").Replace("-", " ")
                        .Replace("&", " ").Replace("'", "")
                        .Replace("\"", "").Replace("’", "")
                        .Replace("   ", "_")
                        .Replace("  ", "_").Replace(" ", "_").Trim(' '));
        }
        /// <summary>
        /// Splits the text into strlength-sized pieces joined by newlines, e.g. "abcd" with 2 gives
        /// "ab\ncd\n".
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string outstr = "";
            bool done = false;


            while (!done)
            {
                if (str2split.Length < strlength)
                {
                    outstr += str2split;
                    done = true;
                }
                else
                {
                    outstr = outstr + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    done = false;
                }
            }
            return outstr;
        }
        /// <summary>
        /// Builds the whole table in memory and adds it to the document once at the end, then
        /// returns the file path.
        /// </summary>
        public string PrintLista(int z_id)
        {
            if (!Directory.Exists(vfu.root_path + "/RapZ"))
            {
                Directory.CreateDirectory(vfu.root_path + "/RapZ");
            }
            // FileMode.Create below truncates an existing file with this name, so a rerun for the
            // same id replaces it.
            string finalname = vfu.root_path + "/RapZ/ZDET_" + z_id + ".pdf";
            Document document = new Document(PageSize.A4);
            document.AddAuthor("Example Software [http://www.vendor.example]");
            document.AddSubject("ObneTra Z Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(finalname, System.IO.FileMode.Create));
                document.Open();
                Table t = new Table(8);
                // The widths are a narrow row counter, a wide product name column and six equal
                // numeric columns.
                float[] widths = new float[] { 10f, 70f, 18f, 18f, 18f, 18f, 18f, 18f };
                t.Widths = widths;
                t.WidthPercentage = 100;
                t.BorderWidth = 0.0f;
                t.Cellspacing = 2;
                t.CellsFitPage = false;
                t.AutoFillEmptyCells = true;
                Cell cel = new Cell(new Phrase(10, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, Font.BOLD)));
                cel.Colspan = 8;
                cel.Border = Rectangle.BOX;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cel);
                cel = new Cell(new Phrase(10, "RAPORT VANZARI Z Nr." + z_id + " pe baza comenzilor", FontFactory.GetFont("Courier", 12, Font.BOLD)));
                cel.Colspan = 8;
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cel);
                // Both ends of the period stay at the current time when RAP_Z has no row for the
                // id or the columns are null.
                DateTime data_min = System.DateTime.Now;
                DateTime data_max = System.DateTime.Now;
                FbCommand cg = vfdbcon.CreateCommand();
                // The period is used in each section header and as the date range for stock
                // entries.
                cg.CommandText = "SELECT DATA_C_MIN,DATA_C_MAX FROM RAP_Z WHERE ID=" + z_id;
                IDataReader rsg = cg.ExecuteReader();
                if (rsg.Read())
                {
                    if (!rsg.IsDBNull(0))
                        data_min = rsg.GetDateTime(0);
                    if (!rsg.IsDBNull(1))
                        data_max = rsg.GetDateTime(1);

                }
                rsg.Close(); rsg.Dispose(); cg.Dispose();

                IDbCommand dbcmd2 = vfdbcon.CreateCommand();
                // Groups with PARENT 0 are the top level, and each one gets its own header, column
                // titles and total row.
                dbcmd2.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
                IDataReader rs2 = dbcmd2.ExecuteReader();
                while (rs2.Read())
                {
                    // The total is reset for each top-level group, so each total row covers only
                    // that group's products.
                    decimal total_general = 0;

                    int id_grup = 0;
                    if (!rs2.IsDBNull(0)) id_grup = rs2.GetInt32(0);
                    string den_grup = "N/A";
                    if (!rs2.IsDBNull(1)) den_grup = rs2.GetString(1);

                    cel = new Cell(new Phrase(10, "Gestiunea " + den_grup + " Perioada:" + data_min.ToString(vfu.fullclientdateformat) + " - " + data_max.ToString(vfu.fullclientdateformat), FontFactory.GetFont("Courier", 12, Font.BOLD)));
                    cel.Colspan = 8;
                    cel.Border = 14;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);
                    // Eight title cells, one per column, matching the widths set above.
                    cel = new Cell(new Phrase(10, "Nr.", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                    cel.Colspan = 1;
                    cel.Border = 14;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);
                    cel = new Cell(new Phrase(10, "Produs", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);
                    cel = new Cell(new Phrase(10, "Stoc\nInitial", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);
                    cel = new Cell(new Phrase(10, "Intrari", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);
                    cel = new Cell(new Phrase(10, "Cant.\nvanduta", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);
                    cel = new Cell(new Phrase(10, "Pret unitar", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);
                    cel = new Cell(new Phrase(10, "Valoare total", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);
                    cel = new Cell(new Phrase(10, "Stoc ramas", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                    cel.Colspan = 1;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);



                    IDbCommand dbcmd3 = vfdbcon.CreateCommand();
                    // Only products whose group is a child of the current top-level group are
                    // listed, because the product query filters on the subgroup id.
                    dbcmd3.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE PARENT =" + id_grup + " ORDER BY DENUMIRE";
                    IDataReader rs3 = dbcmd3.ExecuteReader();
                    while (rs3.Read())
                    {
                        int id_sub = 0;
                        if (!rs3.IsDBNull(0)) id_sub = rs3.GetInt32(0);
                        string den_sub = "N/A";
                        if (!rs3.IsDBNull(1)) den_sub = rs3.GetString(1);

                        string query_prod = "SELECT ID,NUME,BRUT,IDM FROM PRODUSE WHERE GRUP_PRODUS=" + id_sub + " ORDER BY NUME";
                        IDbCommand cmd1 = vfdbcon.CreateCommand();
                        cmd1.CommandText = query_prod;
                        IDataReader rd1 = cmd1.ExecuteReader();
                        // The row counter restarts for each subgroup, so numbering begins at 1
                        // again inside the same section.
                        int cnt_linie = 0;
                        while (rd1.Read())
                        {
                            cnt_linie++;
                            string _pacod = "";
                            string _paden = "";
                            decimal _paval = 0;
                            int _id_um = 0;

                            // The product ID is read as a string and used as the @prodid parameter
                            // below.
                            if (!rd1.IsDBNull(0)) _pacod = rd1.GetString(0);
                            if (!rd1.IsDBNull(1)) _paden = rd1.GetString(1);
                            if (!rd1.IsDBNull(2)) _paval = rd1.GetDecimal(2);
                            // The price is rounded half away from zero, e.g. 2.345 becomes 2.35.
                            _paval = decimal.Round(_paval, 2, MidpointRounding.AwayFromZero);

                            if (!rd1.IsDBNull(3)) _id_um = rd1.GetInt32(3);

                            decimal consum = 0;
                            IDbCommand cg2 = vfdbcon.CreateCommand();
                            // SUM returns one row, null when no order line matches, in which case
                            // consum stays 0; orders on table 999 are left out.
                            cg2.CommandText = "SELECT SUM(CP.CANT) FROM COMENZI_PROD CP JOIN COMENZI C ON(CP.COMANDA_ID = C.ID) WHERE C.ZET = " + z_id + " AND CP.PRODID=@prodid AND C.MASA!=999";
                            IDbDataParameter p_prodid = cg2.CreateParameter();
                            p_prodid.ParameterName = "@prodid";
                            p_prodid.Value = _pacod;
                            cg2.Parameters.Add(p_prodid);
                            IDataReader rsg2 = cg2.ExecuteReader();
                            while (rsg2.Read())
                            {
                                if (!rsg2.IsDBNull(0))
                                    consum = rsg2.GetDecimal(0);

                            }
                            // decimal.Round without a mode rounds half to even, e.g. 2.5 * 0.05 =
                            // 0.125 becomes 0.12, while the away-from-zero rounding above would
                            // give 0.13.
                            decimal val_prod = decimal.Round((consum * _paval), 2);
                            total_general = decimal.Round(total_general + val_prod, 2);
                            rsg2.Close();
                            rsg2.Dispose();
                            cg2.Dispose();


                            // Stock is taken for the product within the top-level group id, not
                            // the subgroup.
                            decimal stoc_final = vfuvf.GetStocProdus(_pacod, id_grup);
                            decimal stoc_intrari = vfu.GetIntrariProdus(_pacod, id_grup, data_min, data_max);
                            stoc_intrari = decimal.Round(stoc_intrari, 2, MidpointRounding.AwayFromZero);

                            // Initial stock is worked back from the other figures, e.g. final 10,
                            // sold 4 and entries 6 give 10 + 4 - 6 = 8.
                            decimal stoc_initial = stoc_final + consum - stoc_intrari;
                            stoc_initial = decimal.Round(stoc_initial, 2, MidpointRounding.AwayFromZero);

                            // The eight cells follow the column titles: counter, name, initial,
                            // entries, sold, price, value and final stock.
                            cel = new Cell(new Phrase(10, cnt_linie.ToString(), FontFactory.GetFont("Courier", 8)));
                            cel.Colspan = 1;
                            cel.Border = 14;
                            cel.HorizontalAlignment = Element.ALIGN_LEFT;
                            t.AddCell(cel);
                            // The product name is prefixed with its subgroup in brackets, since
                            // rows from all subgroups share one section.
                            cel = new Cell(new Phrase(7, "[" + den_sub + "] " + _paden, FontFactory.GetFont("Courier", 8)));
                            cel.Colspan = 1;
                            cel.Border = 10;
                            cel.HorizontalAlignment = Element.ALIGN_LEFT;
                            t.AddCell(cel);
                            cel = new Cell(new Phrase(7, stoc_initial.ToString(), FontFactory.GetFont("Courier", 8)));
                            cel.Colspan = 1;
                            cel.Border = 10;
                            cel.HorizontalAlignment = Element.ALIGN_LEFT;
                            t.AddCell(cel);
                            cel = new Cell(new Phrase(7, stoc_intrari.ToString(), FontFactory.GetFont("Courier", 8)));
                            cel.Colspan = 1;
                            cel.Border = 10;
                            cel.HorizontalAlignment = Element.ALIGN_LEFT;
                            t.AddCell(cel);
                            cel = new Cell(new Phrase(7, consum.ToString(), FontFactory.GetFont("Courier", 8)));
                            cel.Colspan = 1;
                            cel.Border = 10;
                            cel.HorizontalAlignment = Element.ALIGN_LEFT;
                            t.AddCell(cel);
                            cel = new Cell(new Phrase(7, _paval.ToString(), FontFactory.GetFont("Courier", 8)));
                            cel.Colspan = 1;
                            cel.Border = 10;
                            cel.HorizontalAlignment = Element.ALIGN_LEFT;
                            t.AddCell(cel);
                            cel = new Cell(new Phrase(7, val_prod.ToString(), FontFactory.GetFont("Courier", 8)));
                            cel.Colspan = 1;
                            cel.Border = 10;
                            cel.HorizontalAlignment = Element.ALIGN_LEFT;
                            t.AddCell(cel);
                            cel = new Cell(new Phrase(7, stoc_final.ToString(), FontFactory.GetFont("Courier", 8)));
                            cel.Colspan = 1;
                            cel.Border = 10;
                            cel.HorizontalAlignment = Element.ALIGN_LEFT;
                            t.AddCell(cel);


                        }
                        rd1.Close();
                        rd1.Dispose();
                        cmd1.Dispose();

                    }
                    rs3.Close(); rs3.Dispose(); dbcmd3.Dispose();
                    // The closing row spans 1 + 5 + 2 cells to fill all eight columns, with the
                    // group total in the last two.
                    cel = new Cell(new Phrase(10, ".", FontFactory.GetFont("Courier", 8)));
                    cel.Colspan = 1;
                    cel.Border = 14;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);
                    cel = new Cell(new Phrase(7, "Total:", FontFactory.GetFont("Courier", 8)));
                    cel.Colspan = 5;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);
                    cel = new Cell(new Phrase(7, total_general.ToString(), FontFactory.GetFont("Courier", 8)));
                    cel.Colspan = 2;
                    cel.Border = 10;
                    cel.HorizontalAlignment = Element.ALIGN_LEFT;
                    t.AddCell(cel);
                }
                // The note spans six columns, and AutoFillEmptyCells pads the remaining two.
                cel = new Cell(new Phrase(10, "ATENTIE! Raportul nu contine eventualele produse aflate in RETUR!", FontFactory.GetFont("Courier", 10)));
                cel.Colspan = 6;
                cel.Border = 14;
                cel.HorizontalAlignment = Element.ALIGN_LEFT;
                t.AddCell(cel);
                // The group reader is closed only after every section has been built.
                rs2.Close(); rs2.Dispose(); dbcmd2.Dispose();

                document.Add(t);
            }
            catch (DocumentException de)
            {
                System.Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                System.Console.Error.WriteLine(ioe.Message);
            }

            // Closing writes out the PDF, and the path is returned whether or not a caught error
            // happened.
            document.Close();
            return finalname;
        }
    }
}
