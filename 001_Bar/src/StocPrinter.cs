/*
 * Builds a stock report as a PDF with iTextSharp and returns the path of the file it wrote.
 * PrintStoc is the entry point. It stores the grid it is given, makes sure a Stoc folder exists
 * under vfu.root_path, and opens an A8 or A4 document depending on the scurt flag. It then fills
 * one table from one of two sources: the stored DataGridView, or a walk over product groups and
 * their products in the Firebird database through vfdbcon. Both table builders share one header
 * layout. The scurt flag, fixed in the constructor, cuts that layout from eight columns to two
 * (name and stock) with smaller fonts.
 */
using System;
using System.Windows.Forms;
using System.Data;

//INCLUDE Database
using FirebirdSql.Data.FirebirdClient;

//INCLUDE PDF
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace Bar
{
    /// <summary>
    /// Each instance has a fixed layout, because scurt is set only in the constructor. The dgv
    /// field is refreshed on each PrintStoc call, so the grid-based builder always reads the grid
    /// from the latest call.
    /// </summary>
    public class StocPrinter
    {
        //ObneTra Database Connection
        FbConnection vfdbcon;

        //My Log Utils
        vflog mylog;
        /// <summary>
        /// Supplies the header text, the date format, the output root path, unit lookups and the
        /// text appended to the grand total.
        /// </summary>
        VFUtils vfu;
        /// <summary>
        /// When true, the report uses two columns on A8 pages; otherwise it uses eight columns on
        /// A4.
        /// </summary>
        bool scurt;

        //Data Grid View Content
        DataGridView dgv;
        DateTime data_emiterii = DateTime.Now;
        //Constructor
        public StocPrinter(FbConnection vfdbcon, VFUtils vfu,bool scurt)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.scurt = scurt;
            mylog = new vflog();

        }

        /// <summary>
        /// Turns the listed punctuation into spaces and drops quote characters, then converts
        /// spaces to underscores. Runs of three spaces are replaced before runs of two, and single
        /// spaces last, so "a (b)" becomes "a  b " and then "a_b_", while four spaces in a row end
        /// up as "__". The result contains no spaces. A null orig throws on the first Replace.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(new char[] { ' ' });
        }

        /// <summary>
        /// Inserts "\n" after every strlength characters by repeatedly cutting a prefix off the
        /// remaining text. For example, "abcdefg" with 3 gives "abc\ndef\ng". When the length is an
        /// exact multiple, such as "abcdef" with 3, the loop ends on an empty remainder, so the
        /// result ends in "\n". The loop ends only once the remainder is shorter than strlength, so
        /// strlength has to be positive.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {

            string splitstr = "";
            bool exidus = false;
            while (!exidus)
            {
                if (str2split.Length < strlength)
                {
                    splitstr += str2split;
                    exidus = true;
                }
                else
                {
                    splitstr += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    exidus = false;
                }
            }

            return splitstr;
        }

        /// <summary>
        /// Builds the table straight from the database. An outer reader lists groups whose PARENT
        /// is not 0, sorted by name. For each group, a second command reads that group's products
        /// with stock above zero while the outer reader stays open. A group heading row is written
        /// only when the group has at least one product. Values are rounded with
        /// MidpointRounding.AwayFromZero, unlike the grid-based builder.
        /// </summary>
        private Table PrintStocProduseAll()
        {
            

            // The column count must match the length of the widths array assigned below, which is
            // why both change together when scurt is set.
            int cols = 8;
            if (scurt)
            {
                cols = 2;
            }

            Table Tabel = new Table(cols);
            int fontsize = 12;
            int fontsize2 = 8;
            int cellspacing = 2;
            // These are relative widths summing to 390, so the name column gets 110/390, about 28%
            // of the page width. In the short layout, widths2 splits the width 80% to 20%.
            float[] widths = new float[8];
            widths[0]=40;
            widths[1]=110;
            widths[2]=50;
            widths[3]=50;
            widths[4]=40;
            widths[5]=30;
            widths[6]=30;
            widths[7]=40;


            float[] widths2 = new float[2];
            widths2[0] = 80;
            widths2[1] = 20;
            if (scurt)
            {
                widths = widths2;
                fontsize = 6;            
                fontsize2 = 6;
                cellspacing = 0;
            }

            Tabel.Widths = widths;
            Tabel.WidthPercentage = 100;

            Tabel.BorderWidth = 0;
            Tabel.Cellspacing = cellspacing;
            Tabel.CellsFitPage = false;
            // Pads any row left short of cols cells with empty cells, so a missing cell does not
            // shift later cells into the wrong column.
            Tabel.AutoFillEmptyCells = true;

            //set title row
            Cell cTitleRow = new Cell(new Chunk(vfu.GetHeadText(), FontFactory.GetFont("Courier", fontsize, Font.BOLD)));
            // Spanning all columns makes the title a full-width row in either layout.
            cTitleRow.Colspan = cols;
            // In iTextSharp the border flags are TOP=1, BOTTOM=2, LEFT=4 and RIGHT=8, so this sum
            // draws a full box.
            cTitleRow.Border = 1 + 2 + 4 + 8;
            cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
            Tabel.AddCell(cTitleRow);

           
            cTitleRow = new Cell(new Chunk("Stoc: " + DateTime.Now.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", fontsize, Font.BOLD)));
            cTitleRow.Colspan = cols;
            // The top edge is left off because the row above already draws its bottom edge.
            cTitleRow.Border = 2 + 4 + 8;
            cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
            Tabel.AddCell(cTitleRow);

            //row 1
            if (!scurt)
            {
                // Header cells use bottom and left borders (2+4). Only the last column of a row
                // adds the right border (8), which closes the grid on the right.
                cTitleRow = new Cell(new Chunk("Cod", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cTitleRow.Colspan = 1;
                cTitleRow.Border = 4 + 2;
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);

            }

          
            cTitleRow = new Cell(new Chunk("Denumire", FontFactory.GetFont("Courier", fontsize2, Font.BOLD)));
            cTitleRow.Colspan = 1;
            cTitleRow.Border = 4 + 2 ;
            cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
            Tabel.AddCell(cTitleRow);
            
            if (!scurt)
            {

                cTitleRow = new Cell(new Chunk("Grupa", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cTitleRow.Colspan = 1;
                cTitleRow.Border = 4 + 2;
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);

                cTitleRow = new Cell(new Chunk("Gestiunea", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cTitleRow.Colspan = 1;
                cTitleRow.Border = 4 + 2;
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);

                cTitleRow = new Cell(new Chunk("UM", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cTitleRow.Colspan = 1;
                cTitleRow.Border = 4 + 2;
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);

                cTitleRow = new Cell(new Chunk("Val.", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cTitleRow.Colspan = 1;
                cTitleRow.Border = 4 + 2;
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);
            }

            // In the short layout Stoc is the last column, so it takes the right border that
            // Val.Stoc takes in the full layout.
            cTitleRow = new Cell(new Chunk("Stoc", FontFactory.GetFont("Courier", fontsize2, Font.BOLD)));
            cTitleRow.Colspan = 1;
            if(!scurt)
            { cTitleRow.Border = 4 + 2; }
            else {
                cTitleRow.Border = 2 + 4 + 8;
            }
            
            cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
            Tabel.AddCell(cTitleRow);


            if (!scurt)
            {
                cTitleRow = new Cell(new Chunk("Val.Stoc", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cTitleRow.Colspan = 1;
                cTitleRow.Border = 2 + 4 + 8;
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);

            }



            // The outer query's groups decide the order of sections in the report: alphabetical by
            // group name.
            FirebirdSql.Data.FirebirdClient.FbCommand fbc4 = vfdbcon.CreateCommand();
            fbc4.CommandText = "SELECT ID,DENUMIRE FROM GRUP_PRODUSE WHERE PARENT != 0 ORDER BY DENUMIRE";
            FirebirdSql.Data.FirebirdClient.FbDataReader iDRead = fbc4.ExecuteReader();
            while (iDRead.Read())
            {
                // A null group id falls back to 0, and a null name to "N/A", so one bad row does
                // not stop the report.
                int grup_id = 0;
                if(!iDRead.IsDBNull(0))
                {
                    grup_id=iDRead.GetInt32(0);
                }

                string grup_name = "N/A";
                if (!iDRead.IsDBNull(1))
                {
                    grup_name = iDRead.GetString(1);
                }


                FirebirdSql.Data.FirebirdClient.FbCommand fbc3 = vfdbcon.CreateCommand();
                // The group id is bound as a parameter rather than joined into the SQL text. The
                // product query also sorts by name, so each section lists products alphabetically.
                string proquery = "SELECT P.ID, P.NUME,P.VALOARE, P.STOC, G.DENUMIRE, P.VOLUM,P.BRUT,P.GRUP_PRODUS FROM PRODUSE P JOIN GRUP_PRODUSE G ON P.GRUP_PRODUS = G.ID WHERE P.STOC>0 AND P.GRUP_PRODUS=@grup_id AND P.PRODTYPE ='' ORDER BY P.NUME";
                fbc3.CommandText = proquery;
                fbc3.Parameters.AddWithValue("@grup_id", grup_id);

                FirebirdSql.Data.FirebirdClient.FbDataReader iPRead = fbc3.ExecuteReader();
                // Reset for each group so the heading is added once, just before that group's
                // first product row. Groups with no matching products leave no trace in the table.
                bool gola = false;
                while (iPRead.Read())
                {
                    if (!gola)
                    {

                
                        // The heading spans every column and uses the larger title font to set it
                        // apart from product rows.
                        cTitleRow = new Cell(new Chunk(grup_name, FontFactory.GetFont("Courier", fontsize, Font.BOLD)));
                        cTitleRow.Colspan = cols;
                        cTitleRow.Border = 2 + 4 + 8;
                        cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                        Tabel.AddCell(cTitleRow);
                        gola = true;
                    }
                string id = "";
                string name = "";
                decimal pret;
                pret=0;
                decimal stoc;
                stoc=0;
                decimal volum;
                volum=0;
                decimal brut;
                brut=0;
                string grup_produs="";

                if (!iPRead.IsDBNull(0))
                {
                    id = iPRead.GetString(0);
                }

                if (!iPRead.IsDBNull(1))
                {
                    name = iPRead.GetString(1);                 
                }


                if (!iPRead.IsDBNull(2))
                {
                    // Two decimals with AwayFromZero turns 2.345 into 2.35, not 2.34.
                    pret = Math.Round(iPRead.GetDecimal(2), 2, MidpointRounding.AwayFromZero);
                }


                if (!iPRead.IsDBNull(3))
                {
                    stoc = iPRead.GetDecimal(3);
                    // Stock keeps three decimals, so 1.2345 becomes 1.235.
                    stoc = Math.Round(stoc, 3, MidpointRounding.AwayFromZero);
                }

                if (!iPRead.IsDBNull(4))
                {
                    grup_produs = iPRead.GetString(4);
                }


                if (!iPRead.IsDBNull(5))
                {
                    volum = Math.Round(iPRead.GetDecimal(5), 3, MidpointRounding.AwayFromZero);
                }

                if (!iPRead.IsDBNull(6))
                {
                    brut = iPRead.GetDecimal(6);
                    brut = Math.Round(brut, 2, MidpointRounding.AwayFromZero);
                }

                // The stock value uses the already rounded brut and stoc. With brut 12.50 and stoc
                // 1.235 the product is 15.4375, which is shown as 15.44.
                decimal val_stoc = Math.Round(brut * stoc, 2, MidpointRounding.AwayFromZero);
                stoc = Math.Round(stoc, 3, MidpointRounding.AwayFromZero);


                if (!scurt)
                {
                    // The 7 is the phrase leading in points. It keeps data rows tighter than the
                    // header rows.
                    cTitleRow = new Cell(new Phrase(7, id, FontFactory.GetFont("Courier", 8)));
                    cTitleRow.Colspan = 1;
                    cTitleRow.Border = 4 + 2;
                    cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                    Tabel.AddCell(cTitleRow);
                }

               

                cTitleRow = new Cell(new Phrase(7, name, FontFactory.GetFont("Courier", fontsize2)));
                cTitleRow.Colspan = 1;
                cTitleRow.Border = 4 + 2;
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);


                if (!scurt)
                {
                    // The Grupa, Gestiunea and UM columns get single-space placeholders in this
                    // builder, so the cell count per row still reaches eight.
                    cTitleRow = new Cell(new Phrase(7, " ", FontFactory.GetFont("Courier", 8)));
                    cTitleRow.Colspan = 1;
                    cTitleRow.Border = 4 + 2;
                    cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                    Tabel.AddCell(cTitleRow);

                    cTitleRow = new Cell(new Phrase(7, " ", FontFactory.GetFont("Courier", 8)));
                    cTitleRow.Colspan = 1;
                    cTitleRow.Border = 4 + 2;
                    cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                    Tabel.AddCell(cTitleRow);

                    cTitleRow = new Cell(new Phrase(7, " ", FontFactory.GetFont("Courier", 8)));
                    cTitleRow.Colspan = 1;
                    cTitleRow.Border = 4 + 2;
                    cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                    Tabel.AddCell(cTitleRow);


                    // The Val. column shows brut here, the same figure used to compute the stock
                    // value in the last column.
                    cTitleRow = new Cell(new Phrase(7, brut.ToString(), FontFactory.GetFont("Courier", 8)));
                    cTitleRow.Colspan = 1;
                    cTitleRow.Border = 4 + 2;
                    cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                    Tabel.AddCell(cTitleRow);

                }

            
                cTitleRow = new Cell(new Phrase(7, stoc.ToString(), FontFactory.GetFont("Courier", fontsize2)));
                cTitleRow.Colspan = 1;
                if(!scurt)
                {
                    cTitleRow.Border = 4 + 2;
                }
                else
                {
                    cTitleRow.Border = 2 + 4 + 8;
                }
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);

                if (!scurt)
                {

                    cTitleRow = new Cell(new Phrase(7, val_stoc.ToString(), FontFactory.GetFont("Courier", 8)));
                    cTitleRow.Colspan = 1;
                    cTitleRow.Border = 2 + 4 + 8;
                    cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                    Tabel.AddCell(cTitleRow);

                }
                }

                // The product reader and command are released at the end of each group, before the
                // outer reader moves on, so only one inner reader is open at a time.
                iPRead.Close();
                iPRead.Dispose();
                fbc3.Dispose();

            }
            // Runs only after every group has been processed. An exception thrown mid-loop leaves
            // both readers to the caller's exception path.
            iDRead.Close();
            iDRead.Dispose();
            fbc4.Dispose();

            
            return Tabel;
        }

        /// <summary>
        /// Builds the table from the grid stored by PrintStoc, so PrintStoc must set dgv before
        /// this runs. It adds a final row with the sum of all row values, which the database
        /// builder does not.
        /// </summary>
        private Table PrintStocProduse()
        {


            int cols = 8;
            if (scurt)
            {
                cols = 2;
            }
            Table Tabel = new Table(cols);
            int fontsize = 12;
            int fontsize2 = 8;
            int cellspacing = 2;
            float[] widths = new float[8];
            widths[0]=40;
            widths[1]=110;
            widths[2]=50;
            widths[3]=50;
            widths[4]=40;
            widths[5]=30;
            widths[6]=30;
            widths[7]=40;

            float[] widths2 = new float[2];
            widths2[0] = 80;
            widths2[1] = 20;
            if (scurt)
            {
                widths = widths2;
                // The short layout's title font is 7 here but 6 in PrintStocProduseAll, so the two
                // short reports differ slightly.
                fontsize = 7;               
                fontsize2 = 6;
                cellspacing = 0;
            }

            Tabel.Widths = widths;
            Tabel.WidthPercentage = 100;
            Tabel.BorderWidth = 0;
            Tabel.Cellspacing = cellspacing;
            Tabel.CellsFitPage = false;
            Tabel.AutoFillEmptyCells = true;

            //set title row
            Cell cTitleRow = new Cell(new Chunk(vfu.GetHeadText(), FontFactory.GetFont("Courier", fontsize, Font.BOLD)));
            cTitleRow.Colspan = cols;
            cTitleRow.Border = 1 + 2 + 4 + 8;
            cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
            Tabel.AddCell(cTitleRow);

            


            cTitleRow = new Cell(new Chunk("Lista produselor din stoc la data de " + DateTime.Now.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", fontsize, Font.BOLD)));
            cTitleRow.Colspan = cols;
            cTitleRow.Border = 2 + 4 + 8;
            cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
            Tabel.AddCell(cTitleRow);

          
            if (!scurt)
            {

                cTitleRow = new Cell(new Chunk("Cod", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cTitleRow.Colspan = 1;
                cTitleRow.Border = 4 + 2;
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);

            }

            cTitleRow = new Cell(new Chunk("Denumire", FontFactory.GetFont("Courier", fontsize2, Font.BOLD)));
            cTitleRow.Colspan = 1;
            cTitleRow.Border = 4 + 2;
            cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
            Tabel.AddCell(cTitleRow);

            if (!scurt)
            {

                cTitleRow = new Cell(new Chunk("Grupa", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cTitleRow.Colspan = 1;
                cTitleRow.Border = 4 + 2;
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);

                cTitleRow = new Cell(new Chunk("Gestiunea", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cTitleRow.Colspan = 1;
                cTitleRow.Border = 4 + 2;
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);

                cTitleRow = new Cell(new Chunk("UM", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cTitleRow.Colspan = 1;
                cTitleRow.Border = 4 + 2;
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);

                cTitleRow = new Cell(new Chunk("Val.", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cTitleRow.Colspan = 1;
                cTitleRow.Border = 4 + 2;
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);
            }

            cTitleRow = new Cell(new Chunk("Stoc", FontFactory.GetFont("Courier", fontsize2, Font.BOLD)));
            cTitleRow.Colspan = 1;
            cTitleRow.Border = 4 + 2;
            cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
            Tabel.AddCell(cTitleRow);

            if (!scurt)
            {
                cTitleRow = new Cell(new Chunk("Val.Stoc", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                cTitleRow.Colspan = 1;
                cTitleRow.Border = 2 + 4 + 8;
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);

            }

            
            // The grand total is summed from each row's already rounded total, not from the raw
            // products.
            double total_val=0;
            
            // Rows whose IdColumnStoc cell holds null are skipped entirely. When the id is
            // present, the other read cells must be non-null too, or ToString throws.
            for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Cells["IdColumnStoc"].Value != null)
                    {
                        string id = dgv.Rows[i].Cells["IdColumnStoc"].Value.ToString();
                        string name = dgv.Rows[i].Cells["NumeColumn"].Value.ToString();
                        string grup_produs = dgv.Rows[i].Cells["CatColumn"].Value.ToString();
                        string gest = dgv.Rows[i].Cells["GestColumn"].Value.ToString();
                        // Two lookups through vfu run for every printed row, one from product id
                        // to unit index and one from index to unit short name.
                        int um = vfu.GetUM_IDXProdus(id);
                        string numeum = vfu.GetNumeScurtUM(um);
                        // double.Parse uses the current culture, so the grid text must match its
                        // decimal separator or a FormatException ends the report.
                        double price = double.Parse(dgv.Rows[i].Cells["ValColumn"].Value.ToString());
                        double stock = double.Parse(dgv.Rows[i].Cells["CantColumnStoc"].Value.ToString());
                        double total = (price * stock);
                        // Math.Round with no mode uses banker's rounding. For example, 2.5 × 1.25
                        // = 3.125 rounds to 3.12 here, where the database builder's AwayFromZero
                        // would give 3.13.
                        total = Math.Round(total, 2);
                        total_val += total;

                        if (!scurt)
                        {
                        cTitleRow = new Cell(new Phrase(7, id, FontFactory.GetFont("Courier", 8)));
                        cTitleRow.Colspan = 1;
                        cTitleRow.Border =  2+4;
                        cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                        Tabel.AddCell(cTitleRow);
                        }

                      

                        cTitleRow = new Cell(new Phrase(7, name, FontFactory.GetFont("Courier", fontsize2)));
                        cTitleRow.Colspan = 1;
                        cTitleRow.Border = 2+4;
                        cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                        Tabel.AddCell(cTitleRow);


                        if (!scurt)
                        {

                            // Unlike the database builder, these columns are filled from the
                            // grid's category and warehouse cells and from the unit lookup.
                            cTitleRow = new Cell(new Phrase(7, grup_produs, FontFactory.GetFont("Courier", 8)));
                            cTitleRow.Colspan = 1;
                            cTitleRow.Border = 2 + 4;
                            cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                            Tabel.AddCell(cTitleRow);

                            cTitleRow = new Cell(new Phrase(7, gest, FontFactory.GetFont("Courier", 8)));
                            cTitleRow.Colspan = 1;
                            cTitleRow.Border = 2 + 4;
                            cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                            Tabel.AddCell(cTitleRow);

                            cTitleRow = new Cell(new Phrase(7, numeum, FontFactory.GetFont("Courier", 8)));
                            cTitleRow.Colspan = 1;
                            cTitleRow.Border = 2 + 4;
                            cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                            Tabel.AddCell(cTitleRow);


                            cTitleRow = new Cell(new Phrase(7, price.ToString(), FontFactory.GetFont("Courier", 8)));
                            cTitleRow.Colspan = 1;
                            cTitleRow.Border = 2 + 4;
                            cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                            Tabel.AddCell(cTitleRow);

                        }

                        cTitleRow = new Cell(new Phrase(7, stock.ToString(), FontFactory.GetFont("Courier", fontsize2)));
                        cTitleRow.Colspan = 1;
                        cTitleRow.Border = 2 + 4;
                        cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                        Tabel.AddCell(cTitleRow);

                        if (!scurt)
                        {

                            // The row total is the only cell that adds the right border, since it
                            // is the last column of the full layout.
                            cTitleRow = new Cell(new Phrase(7, total.ToString(), FontFactory.GetFont("Courier", 8)));
                            cTitleRow.Colspan = 1;
                            cTitleRow.Border = 2 + 4 + 8;
                            cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                            Tabel.AddCell(cTitleRow);
                        }




                    }
                }

                // Rounding again removes the floating-point residue left after adding many
                // two-decimal doubles.
                total_val = Math.Round(total_val, 2);
                // The vfu.ExchangeId text is appended directly after the number, with no
                // separator.
                cTitleRow = new Cell(new Chunk("Total valoare produse: " + total_val + vfu.ExchangeId, FontFactory.GetFont("Courier", fontsize2, Font.BOLD)));
                cTitleRow.Colspan = cols;
                cTitleRow.Border = 2 + 4 + 8;
                cTitleRow.HorizontalAlignment = Element.ALIGN_LEFT;
                Tabel.AddCell(cTitleRow);
         

            return Tabel;
        }
        /// <summary>
        /// Writes the report and returns its path. When tot is true the database builder is used;
        /// when false the rows come from dgv. The path is returned even when a caught exception
        /// left the file empty or incomplete.
        /// </summary>
        public string PrintStoc(DataGridView dgv, bool tot)
        {
            // Must be stored before the table builder runs, because PrintStocProduse reads the
            // field rather than a parameter.
            this.dgv = dgv;

            // Creates the Stoc folder on first use, so the FileStream below has a directory to
            // write into.
            if (!System.IO.Directory.Exists(vfu.root_path + "/Stoc"))
            {
                System.IO.Directory.CreateDirectory(vfu.root_path + "/Stoc");
            }
            // The name uses year, month, day, hour and minute, so only two reports made in the same
            // minute share a name and FileMode.Create replaces the earlier file.
            string pdfTempFile = vfu.root_path + "/Stoc/stoc_produse" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + "_" + DateTime.Now.Hour + "_" + DateTime.Now.Minute + ".pdf";

            Document document;
            // The page size follows the same scurt flag as the table layout, so the narrow
            // two-column table goes on A8 and the eight-column one on A4.
            if (scurt)
                document = new Document(PageSize.A8);
            else
                document = new Document(PageSize.A4);

            document.AddAuthor("Northwind Software [http://www.northwind-software.example]");
            document.AddSubject("ObneTra Stoc Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                // Binds the writer to a new stream on the output file. The writer must be attached
                // before Open for the content to reach the PDF.
                PdfWriter.GetInstance(document, new System.IO.FileStream(pdfTempFile, System.IO.FileMode.Create));

                // The document has to be opened before any Add call.
                document.Open();


                Table prnTable;
                if (!tot)
                    prnTable = this.PrintStocProduse();
                else
                    prnTable = this.PrintStocProduseAll();



                // The whole report is added as a single table, and iTextSharp splits it across
                // pages as needed.
                document.Add(prnTable);
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (System.IO.IOException ie)
            {
                Console.Error.WriteLine(ie.Message);
            }
            // Runs after a caught exception as well, so the document is finished on both the
            // normal path and the handled error paths.
            document.Close();
            // The caller gets the same path whether or not the table was written.
            return pdfTempFile;


        }


      



    }
}
