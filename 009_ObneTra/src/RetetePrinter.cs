/*
 * Builds PDF recipe sheets. For each product id in a '#'-separated list, it reads that product's
 * RETETE rows over a Firebird connection and lays them out as a seven-column iTextSharp table:
 * each raw material, its quantity scaled to the requested number of portions, its unit, a unit
 * value and a line value, then a grand total. PrintRetetePdf is the entry point. It creates the
 * file under the Retete folder of the helper's root path, calls PrintRetete once per product and
 * appends each returned table to one A4 document. The connection and helper given to the
 * constructor are shared by every call, and the class never opens the connection itself, so it
 * must already be open.
 */
using System;
using System.IO;
using System.Data;
using FirebirdSql.Data.FirebirdClient;


namespace ObneTra
{
    public class RetetePrinter
    {

        #region "VARIABILE PRIVATE"
        /// <summary>
        /// Connection on which every recipe query is run; it is supplied by the caller and only
        /// borrowed here.
        /// </summary>
        FbConnection vfdbcon;
        /// <summary>
        /// Logger that receives the text of any exception raised while a single recipe row is being
        /// turned into cells.
        /// </summary>
        vflog mylog;
        /// <summary>
        /// Helper that supplies the company name, header text, product and unit names, product
        /// values, the version string and the root output path.
        /// </summary>
        VFUtils vfu;
        #endregion

        #region "FUNC PUBLICE"
        /// <summary>
        /// Keeps the caller's connection and helper as they are and creates a fresh logger for this
        /// instance.
        /// </summary>
        public RetetePrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();

        }


        /// <summary>
        /// Turns a name into a filename-like token. Separators and brackets become spaces, quotes
        /// are dropped, and runs of spaces become underscores. For example, "Pui (file)" becomes
        /// "Pui  file " after the bracket replacements and then "Pui_file_". Three spaces are
        /// collapsed before two and two before one, so four spaces end as "__". Because every space
        /// is already an underscore when Trim runs, trailing underscores stay.
        /// </summary>
        public String removeSpecialCharacters(String orig)
        {
            String fin;
            fin = orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ")
                .Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
            return fin;
        }





        /// <summary>
        /// Breaks a string into pieces of strlength characters joined by newlines. For "abcdefg"
        /// with 3, it appends "abc\n", then "def\n", then the remaining "g", giving "abc\ndef\ng".
        /// When the length is an exact multiple, the last full piece still gets a newline and the
        /// empty remainder is appended, so "abcdef" gives "abc\ndef\n".
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string df = "";
            bool pp = false;
            while (pp == false)
            {
                if (str2split.Length < strlength)
                {
                    df = df + str2split;
                    pp = true;
                }
                else
                {
                    df = df + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    pp = false;
                }
            }

            return df;
        }



        /// <summary>
        /// Returns one product's recipe table. The top holds the company name, the header text and
        /// a title row. Next come seven column headings, then one row per RETETE ingredient scaled
        /// by cant_load, a total row and a small footer. Every cell is added in reading order, so
        /// each row's cells must sum to seven columns for the grid to line up.
        /// </summary>
        private iTextSharp.text.Table PrintRetete(String prod_id,decimal cant_load)
        {      
             iTextSharp.text.Table tblright = new iTextSharp.text.Table(7);

            // Relative widths for the seven columns in heading order; the name column gets the
            // largest share.
            float[] widths = new float[] { 3f, 10f, 30f, 8f,5f,8f,8f};
            tblright.Widths = widths;
            tblright.WidthPercentage = 100;
            tblright.BorderWidth = 0;
            tblright.Cellspacing = 2;
            tblright.CellsFitPage = false;
            // Lets iTextSharp fill any unused positions in the last row with empty cells.
            tblright.AutoFillEmptyCells = true;

            //Nume firma print
            iTextSharp.text.Cell cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.GetNumeFirma(), iTextSharp.text.FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
            // Spans all seven columns so the company name occupies a full row.
            cell_header.Colspan = 7;
            cell_header.Border = iTextSharp.text.Rectangle.NO_BORDER;
            cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
            tblright.AddCell(cell_header);
       

            //Adr + Contact
            cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, vfu.GetHeadText(), iTextSharp.text.FontFactory.GetFont("Courier", 11)));
            cell_header.Colspan = 7;
            cell_header.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
            tblright.AddCell(cell_header);
       

            //tlt mp
            string lista_mp = "Lista materii prime pentru " + cant_load;
            // A decimal 1.0 also equals 1 here, so any single portion takes the singular word.
            if (cant_load == 1)
            {
                lista_mp += " portie";
            }
            else
            {
                lista_mp += " portii";
            }
            lista_mp += " de " + vfu.GetNumeProdus(prod_id);
            cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, lista_mp, iTextSharp.text.FontFactory.GetFont("Courier",9, iTextSharp.text.Font.BOLD)));
            cell_header.Colspan = 7;
            cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
            tblright.AddCell(cell_header);


            // The seven headings below are added one per column, in the same order the data cells
            // are added for each ingredient.
            cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Cnt", iTextSharp.text.FontFactory.GetFont("Courier", 9, iTextSharp.text.Font.BOLD)));
            cell_header.Colspan = 1;
            cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
            tblright.AddCell(cell_header);

            cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Cod", iTextSharp.text.FontFactory.GetFont("Courier", 9, iTextSharp.text.Font.BOLD)));
            cell_header.Colspan = 1;
            cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
            tblright.AddCell(cell_header);

            cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Denumire", iTextSharp.text.FontFactory.GetFont("Courier", 9, iTextSharp.text.Font.BOLD)));
            cell_header.Colspan = 1;
            cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
            tblright.AddCell(cell_header);

            cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Cantitatea", iTextSharp.text.FontFactory.GetFont("Courier", 9, iTextSharp.text.Font.BOLD)));
            cell_header.Colspan = 1;
            cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
            tblright.AddCell(cell_header);
         
            cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "U.M.", iTextSharp.text.FontFactory.GetFont("Courier", 9, iTextSharp.text.Font.BOLD)));
            cell_header.Colspan = 1;
            cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
            tblright.AddCell(cell_header);

            // This column is filled with the value returned by GetValoareProdus for the
            // ingredient, rounded to two decimals.
            cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Net/UM", iTextSharp.text.FontFactory.GetFont("Courier", 9, iTextSharp.text.Font.BOLD)));
            cell_header.Colspan = 1;
            cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
            tblright.AddCell(cell_header);

            cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, "Net/Total", iTextSharp.text.FontFactory.GetFont("Courier", 9, iTextSharp.text.Font.BOLD)));
            cell_header.Colspan = 1;
            cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
            tblright.AddCell(cell_header);
   
            
            IDbCommand dbcmd = vfdbcon.CreateCommand();
            // Parameterized query, so prod_id is passed as a value and not spliced into the SQL
            // text.
            String sql = "SELECT INGRID,CANT,UM FROM RETETE WHERE PRODID=@prodid";
            dbcmd.CommandText = sql;
            IDbDataParameter prodparam = dbcmd.CreateParameter();
            prodparam.ParameterName = "@prodid";
            prodparam.Value = prod_id;
            dbcmd.Parameters.Add(prodparam);
            IDataReader reader = dbcmd.ExecuteReader();
            // rc numbers the printed rows. It is incremented before the try, so a row whose
            // processing throws still uses up a number.
            int rc = 0;
            decimal total = 0;
            while (reader.Read())
            {
                rc++;
                try
                {
                    String ingrid = "";
                    int unimasid = -1;
                    decimal ingquant=0;

                    // Null columns keep their defaults: an empty ingredient id, a quantity of 0
                    // and a unit id of -1, which are then passed on to the helper lookups.
                    if (!reader.IsDBNull(0))
                    {
                        ingrid = reader.GetString(0);
                    }
                    if (!reader.IsDBNull(1))
                    {
                        ingquant = reader.GetDecimal (1);
                    }
                    if (!reader.IsDBNull(2))
                    {
                       unimasid = reader.GetInt32(2);
                    }
                   

                  
                    // Scales the per-portion quantity to the whole batch and rounds it to three
                    // decimals. For example, a CANT of 0.125 for 3 portions gives 0.375.
                    ingquant = cant_load * ingquant; //per total
                    ingquant = Math.Round(ingquant,3);

                    // Value and line total are rounded to two decimals with Math.Round's default
                    // banker's rounding. For example, a value of 12.499 becomes 12.50, and 12.50 ×
                    // 0.375 = 4.6875 gives a line value of 4.69.
                    decimal pret = vfu.GetValoareProdus(ingrid);
                    pret = Math.Round(pret,2);

                    decimal val = pret * ingquant;
                    val = Math.Round(val,2);

                    // The running total is the sum of already-rounded line values, rounded again
                    // after each addition, so it matches the printed lines.
                    total += val;
                    total = Math.Round(total,2);
                   


                    cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10,rc.ToString(), iTextSharp.text.FontFactory.GetFont("Courier", 9)));
                    cell_header.Colspan = 1;
                    cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                    cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tblright.AddCell(cell_header);

                   
                    cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10,ingrid, iTextSharp.text.FontFactory.GetFont("Courier", 9)));
                    cell_header.Colspan = 1;
                    cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                    cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tblright.AddCell(cell_header);

                    cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10,vfu.GetNumeProdus(ingrid), iTextSharp.text.FontFactory.GetFont("Courier", 9)));
                    cell_header.Colspan = 1;
                    cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                    cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tblright.AddCell(cell_header);

                    // The quantity was already rounded to three decimals above, so this second
                    // rounding leaves it unchanged.
                    cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10,Math.Round(ingquant,3).ToString(), iTextSharp.text.FontFactory.GetFont("Courier", 9)));
                    cell_header.Colspan = 1;
                    cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                    cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tblright.AddCell(cell_header);

                    // Unit column shows the helper's short name for the unit id, which is -1 when
                    // the UM column was null.
                    cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10,vfu.GetNumeScurtUM(unimasid), iTextSharp.text.FontFactory.GetFont("Courier", 9)));
                    cell_header.Colspan = 1;
                    cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                    cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tblright.AddCell(cell_header);

                    cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10,pret.ToString(), iTextSharp.text.FontFactory.GetFont("Courier", 9)));
                    cell_header.Colspan = 1;
                    cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                    cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tblright.AddCell(cell_header);

                    cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10,val.ToString(), iTextSharp.text.FontFactory.GetFont("Courier", 9)));
                    cell_header.Colspan = 1;
                    cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                    cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    tblright.AddCell(cell_header);


                }
                catch (Exception ce)
                {
                    mylog.LogMessage("Retetaprinter:ERROR LOADING LINE! "+ce.ToString ());
                }
            }
            // Closes the reader before the same connection is used again for the product-name
            // lookup in the total row.
            reader.Close();
            reader.Dispose();
            dbcmd.Dispose();

            // Same singular/plural choice as the title row, with a colon added because the total
            // value follows in the next cell.
            string total_mp = "Total valoare materii prime pentru " + cant_load;
            if (cant_load == 1)
            {
                total_mp += " portie";
            }
            else
            {
                total_mp += " portii";
            }
            total_mp += " de " + vfu.GetNumeProdus(prod_id)+":";

            cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, total_mp, iTextSharp.text.FontFactory.GetFont("Courier", 10)));
            // Six columns for the label plus one for the total fill the seven-column row.
            cell_header.Colspan = 6;
            cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
            tblright.AddCell(cell_header);

            cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, total.ToString(),iTextSharp.text.FontFactory.GetFont("Courier",12)));
            cell_header.Colspan = 1;
            cell_header.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
            tblright.AddCell(cell_header);


            ////FOOTER
            string footer_name = "Generat cu Exemplu::Gestiune - Retetar " + vfu.VersionNumber  + " ©"+ DateTime.Now.Year.ToString () + " S.C. Exemplu Soft S.R.L. http://www.exemplu-soft.example ";
            cell_header = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(10, footer_name, iTextSharp.text.FontFactory.GetFont("Courier", 6)));
            cell_header.Colspan = 7;
            cell_header.Border = iTextSharp.text.Rectangle.NO_BORDER;
            cell_header.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
            tblright.AddCell(cell_header);

            return tblright;
        }



        /// <summary>
        /// Writes one PDF containing a recipe table for each '#'-separated product id and returns
        /// the path it used. The path is returned even when a DocumentException or IOException was
        /// caught and the file is incomplete. Any other exception type is not caught here and
        /// propagates.
        /// </summary>
        public string PrintRetetePdf(String prod_list,decimal cant)
        {
            // Creates the Retete folder under the helper's root path on first use, so the
            // FileStream below has a directory to write into.
            if (!Directory.Exists(vfu.root_path + "/Retete"))
            {
                Directory.CreateDirectory(vfu.root_path + "/Retete");
            }

            string fullpath = vfu.root_path + "/Retete/";
            // The file name is built from the raw product list, cut to its first 200 characters.
            // For example, "A12#B7" with 2.5 portions becomes Retete/A12#B7_2.5.pdf.
            if (prod_list.Length > 200)
            { 
              fullpath+=prod_list.Substring(0, 200);
            }
            else
            {
              fullpath+=prod_list;
            }

            fullpath += "_" + cant + ".pdf";
            fullpath.Replace(" ", "_");

            // Every product's table is appended to this single A4 document, one after another.
            iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
            document.AddAuthor("Exemplu Soft [http://www.exemplu-soft.example]");
            document.AddSubject("Retete Printer");
            document.AddCreator("VFPrinter 2.0");



            try
            {
                // Binds the writer to a new file, which replaces any existing file of the same
                // name, and the document must be opened before tables can be added.
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, new FileStream(fullpath, FileMode.Create));
                document.Open();
            
               

                // Empty entries, such as the one after a trailing '#' in "A#B#", are skipped. A
                // list containing only separators yields a document with no tables.
                String[] produse = prod_list.Split('#');
                for (int p = 0; p < produse.Length; p++)
                {
                    if (produse[p] != "")
                    {
                        iTextSharp.text.Table headerp = PrintRetete(produse[p], cant);
                        document.Add(headerp);
                    }
                }

            }
            catch (iTextSharp.text.DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }
            // Closing the document finishes the PDF. It runs after either handled exception as
            // well as on success.
            document.Close();

            return fullpath;
        }

        #endregion
    }
}
