/*
 * Exports the stock shown in a product grid to a CSV file under the root path's Stoc folder, as
 * two lists. PrintStoc walks the grid twice. The first pass writes rows whose first quantity is
 * zero or more, the second writes rows whose first quantity is negative, and each pass ends with
 * its own rounded totals row. The h2 and h3 headers add optional quantity columns when they are
 * not empty. The title date and warehouse name come from the public fields data_emiterii and
 * nume_gestiune, which callers set before calling PrintStoc. Unit names are looked up through
 * VFUtils by product id, and any failure is logged and reported by returning an empty path.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Windows.Forms;

namespace ObneTra
{
    public class StocPrinterCsv
    {
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        private VFUtils vfu;
        /// <summary>
        /// Receives the full exception text when PrintStoc fails.
        /// </summary>
        private vflog mylog;
        private DataGridView dgv;
        /// <summary>
        /// Printed in both list titles in the client date format; it holds the construction time
        /// unless a caller sets it before PrintStoc.
        /// </summary>
        public DateTime data_emiterii = DateTime.Now;
        /// <summary>
        /// Printed after "Gestiunea" in the title row of both lists; left empty, only the word is
        /// printed.
        /// </summary>
        public string nume_gestiune = "";
        private bool print_vol = false;

        public StocPrinterCsv(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Turns a string into an identifier-like token: separators and brackets become spaces,
        /// quotes and apostrophes are dropped, and runs of spaces become underscores. Example: "A
        /// (B)" becomes "A  B " after the bracket replacements, then the double space turns into
        /// "_" and the trailing space into "_", giving "A_B_". A null argument throws.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Breaks a string into pieces of strlength characters, each followed by a newline, and
        /// appends the shorter remainder without one. With strlength 3, "abcdefg" gives
        /// "abc\ndef\ng", while "abcdef" gives "abc\ndef\n" because the empty remainder is appended
        /// last.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string strOut = "";
            bool finish = false;
            while (!finish) { 
                if (str2split.Length < strlength)
                {
                    strOut += str2split;
                    finish = true;
                }else
                {
                    strOut += str2split.Substring(0,strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    finish = false;
                }
            }
            return strOut;
        }

        /// <summary>
        /// h1 always adds one quantity column; h2 and h3 add a second and third only when they are
        /// not empty. Every header, data and total row must add the same optional columns so the
        /// columns stay aligned. The file path is returned, or "" when writing failed (the
        /// failure is logged).
        /// </summary>
        public string PrintStoc(DataGridView dgv, bool print_vol, string h1, string h2, string h3)
        {
            // Also kept in fields; every read below in this method uses the parameter dgv.
            this.dgv = dgv;
            this.print_vol = print_vol;
            /* STOC */
            if (!System.IO.Directory.Exists(vfu.root_path + "/Stoc"))
            {
                // The Stoc folder is created on the first export.
                System.IO.Directory.CreateDirectory(vfu.root_path + "/Stoc");
            }

            // The name carries the current time in vfu.filenameformat, so each export gets its own
            // file unless two run within the same formatted time unit.
            string fisier = vfu.root_path + "/Stoc/stoc_produse_" + DateTime.Now.ToString(vfu.filenameformat) + ".csv";
            try
            {
                FileInfo fi1 = new FileInfo(fisier);
                // CreateText overwrites a file of the same name and writes UTF-8 text.
                StreamWriter sw = fi1.CreateText();

                // The first line tells spreadsheet programs to use the comma as separator,
                // whatever the regional settings.
                sw.WriteLine("sep=,");
                // Title rows put the text in the first cell and pad with ten empty cells, plus one
                // more for each non-empty h2 or h3.
                string w = "\"" + vfu.GetNumeFirma() + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"";
                if (h2 != "")
                    w += ",\"\"";
                if (h3 != "")
                    w += ",\"\"";
                sw.WriteLine(w);
                w = "\"Lista produselor din stoc la data de " + data_emiterii.ToString(vfu.clientdateformat) + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"";
                if (h2 != "")
                    w += ",\"\"";
                if (h3 != "")
                    w += ",\"\"";
                sw.WriteLine(w);
                w = "\"Gestiunea " + nume_gestiune + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"";
                if (h2 != "")
                    w += ",\"\"";
                if (h3 != "")
                    w += ",\"\"";
                sw.WriteLine(w);
                // Header row: four text columns, the h1 quantity, the optional h2 and h3
                // quantities, then the seven value, weight, barcode and volume columns that every
                // data row writes in this same order.
                w = "\"Cod\",\"Denumire\",\"Categoria\",\"UM\",\"" + h1 + "\"";
                if (h2 != "")
                    w += ",\"" + h2 + "\"";
                if (h3 != "")
                    w += ",\"" + h3 + "\"";
                w += ",\"Val.Inv.\",\"Total Inv.\",\"Brut.Um\",\"Total Brut\",\"Barcode\",\"Vol.Um\",\"Total Vol\"";
                sw.WriteLine(w);

                // Grand totals sum the unrounded per-row totals and are rounded only once, after
                // the loop.
                decimal gen_val_inv = 0, gen_brut = 0, gen_vol = 0;
                for (int i = 0; i < dgv.Rows.Count; i++)
                { 
                    // Rows with no id are skipped, such as the grid's empty new-row placeholder.
                    // Every other cell read below must hold a value that parses as a decimal, or
                    // the export stops, is logged and no file name is returned.
                    if (dgv.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        string id_prod = dgv.Rows[i].Cells["IdColumn"].Value.ToString();

                        // Embedded double quotes are doubled so the name stays a single quoted CSV
                        // field.
                        string denumire_prod = dgv.Rows[i].Cells["NumeColumn"].Value.ToString().Replace("\"", "\"\"");
                        string categorie = dgv.Rows[i].Cells["CatColumn"].Value.ToString();
                        string barcode = "";
                        // A missing barcode is written as an empty field instead of failing.
                        if (dgv.Rows[i].Cells["BarcodeColumn"].Value != null)
                            barcode = dgv.Rows[i].Cells["BarcodeColumn"].Value.ToString();
                        // The unit name is looked up by product id for every row, in both passes.
                        string um = vfu.GetUM_NameProdus(id_prod);

                        // Cant2Column and Cant3Column are read only when their header is set, so a
                        // grid without those columns works as long as h2 and h3 are empty.
                        decimal cantitate = decimal.Parse(dgv.Rows[i].Cells["CantColumn"].Value.ToString());
                        decimal cantitate2 = 0;
                        if (h2 != "")
                            cantitate2 = decimal.Parse(dgv.Rows[i].Cells["Cant2Column"].Value.ToString());
                        decimal cantitate3 = 0;
                        if (h3 != "")
                            cantitate3 = decimal.Parse(dgv.Rows[i].Cells["Cant3Column"].Value.ToString());
                        decimal valoare_unit = decimal.Parse(dgv.Rows[i].Cells["ValColumn"].Value.ToString());
                        decimal valoare_totala = decimal.Parse(dgv.Rows[i].Cells["TotalValColumn"].Value.ToString());
                        // With any extra quantity column present, per-row totals print as "-" but
                        // are still added to the grand totals; for example, with h2 set and
                        // TotalValColumn 12.5, the cell shows "-" and gen_val_inv grows by 12.5.
                        string valoare_totala_s = "-";
                        if (h2 == "" && h3 == "")
                            valoare_totala_s = valoare_totala.ToString();
                        decimal brut_unit = decimal.Parse(dgv.Rows[i].Cells["BrutColumn"].Value.ToString());
                        decimal brut_total = decimal.Parse(dgv.Rows[i].Cells["TotalBrutColumn"].Value.ToString());
                        string brut_total_s = "-";
                        if (h2 == "" && h3 == "")
                            brut_total_s = brut_total.ToString();
                        decimal vol_unit = decimal.Parse(dgv.Rows[i].Cells["VolUmColumn"].Value.ToString());
                        decimal vol_tot = decimal.Parse(dgv.Rows[i].Cells["VolTotColumn"].Value.ToString());
                        string vol_tot_s = "-";
                        if (h2 == "" && h3 == "")
                            vol_tot_s = vol_tot.ToString();
                        // This pass takes first quantities of zero or more and the second pass
                        // takes only negative ones, so each row with an id lands in exactly one
                        // list; cantitate2 and cantitate3 play no part in the choice.
                        if (cantitate >= 0)
                        {
                            // Text fields are quoted, while numbers are written unquoted as
                            // decimal.ToString produces them.
                            string rand = "\"" + id_prod + "\",\"" + denumire_prod + "\",\"" + categorie + "\",\"" + um + "\"," + cantitate;
                            if (h2 != "")
                                rand += "," + cantitate2;
                            if (h3 != "")
                                rand += "," + cantitate3;
                            rand += ","+ valoare_unit + ",\"" + valoare_totala_s + "\"," + brut_unit + ",\"" + brut_total_s + "\",\"" + barcode + "\"," + vol_unit + ",\"" + vol_tot_s + "\"";
                            sw.WriteLine(rand);
                            gen_val_inv += valoare_totala;
                            gen_brut += brut_total;
                            gen_vol += vol_tot;
                        }                            
                    }                    
                }
                // Money totals round to 2 decimals and volume to 3, with halves going away from
                // zero: 10.005 becomes 10.01 and 1.2345 becomes 1.235.
                gen_val_inv = Math.Round(gen_val_inv, 2, MidpointRounding.AwayFromZero);
                gen_brut = Math.Round(gen_brut, 2, MidpointRounding.AwayFromZero);
                gen_vol = Math.Round(gen_vol, 3, MidpointRounding.AwayFromZero);
                // The label and four empty cells cover Cod through the h1 column. After the
                // optional columns, each total lands under its Total column, with empty cells
                // under Val.Inv., Brut.Um, Barcode and Vol.Um.
                w = "\"Total STOC\",\"\",\"\",\"\",\"\"";
                if (h2 != "")
                    w += ",\"\"";
                if (h3 != "")
                    w += ",\"\"";
                w += ",\"\"," + gen_val_inv + ",\"\"," + gen_brut + ",\"\",\"\"," + gen_vol;
                sw.WriteLine(w);
                /* STOC LIPSA */
                w = "\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",,\"\"\"\"";
                if (h2 != "")
                    w += ",\"\"";
                if (h3 != "")
                    w += ",\"\"";
                // The same filler row is written three times to leave a visible gap before the
                // second list.
                sw.WriteLine(w);
                sw.WriteLine(w);
                sw.WriteLine(w);
                w = "\"Lista STOC LIPSA la data de " + data_emiterii.ToString(vfu.clientdateformat) + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"";
                if (h2 != "")
                    w += ",\"\"";
                if (h3 != "")
                    w += ",\"\"";
                sw.WriteLine(w);
                w = "\"Gestiunea " + nume_gestiune + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"";
                if (h2 != "")
                    w += ",\"\"";
                if (h3 != "")
                    w += ",\"\"";
                sw.WriteLine(w);
                // The second list repeats the first list's header, so both lists share one column
                // layout.
                w = "\"Cod\",\"Denumire\",\"Categoria\",\"UM\",\"" + h1 + "\"";
                if (h2 != "")
                    w += ",\"" + h2 + "\"";
                if (h3 != "")
                    w += ",\"" + h3 + "\"";
                w += ",\"Val.Inv.\",\"Total Inv.\",\"Brut.Um\",\"Total Brut\",\"Barcode\",\"Vol.Um\",\"Total Vol\"";
                sw.WriteLine(w);

                // Totals restart so that the second totals row covers only negative-stock rows.
                gen_val_inv = 0;
                gen_brut = 0;
                gen_vol = 0;
                // A second pass over the same grid reads and parses every cell again; only the
                // sign test differs from the first pass.
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        string id_prod = dgv.Rows[i].Cells["IdColumn"].Value.ToString();
                        string denumire_prod = dgv.Rows[i].Cells["NumeColumn"].Value.ToString().Replace("\"", "\"\"");
                        string barcode = "";
                        if (dgv.Rows[i].Cells["BarcodeColumn"].Value != null)
                            barcode = dgv.Rows[i].Cells["BarcodeColumn"].Value.ToString();
                        
                        string categorie = dgv.Rows[i].Cells["CatColumn"].Value.ToString();
                        string um = vfu.GetUM_NameProdus(id_prod);
                        decimal cantitate = decimal.Parse(dgv.Rows[i].Cells["CantColumn"].Value.ToString());
                        decimal cantitate2 = 0;
                        if (h2 != "")
                            cantitate2 = decimal.Parse(dgv.Rows[i].Cells["Cant2Column"].Value.ToString());
                        decimal cantitate3 = 0;
                        if (h3 != "")
                            cantitate3 = decimal.Parse(dgv.Rows[i].Cells["Cant3Column"].Value.ToString());
                        decimal valoare_unit = decimal.Parse(dgv.Rows[i].Cells["ValColumn"].Value.ToString());
                        decimal valoare_totala = decimal.Parse(dgv.Rows[i].Cells["TotalValColumn"].Value.ToString());
                        string valoare_totala_s = "-";
                        if (h2 == "" && h3 == "")
                            valoare_totala_s = valoare_totala.ToString();
                        decimal brut_unit = decimal.Parse(dgv.Rows[i].Cells["BrutColumn"].Value.ToString());
                        decimal brut_total = decimal.Parse(dgv.Rows[i].Cells["TotalBrutColumn"].Value.ToString());
                        string brut_total_s = "-";
                        if (h2 == "" && h3 == "")
                            brut_total_s = brut_total.ToString();
                        decimal vol_unit = decimal.Parse(dgv.Rows[i].Cells["VolUmColumn"].Value.ToString());
                        decimal vol_tot = decimal.Parse(dgv.Rows[i].Cells["VolTotColumn"].Value.ToString());
                        string vol_tot_s = "-";
                        if (h2 == "" && h3 == "")
                            vol_tot_s = vol_tot.ToString();
                        // A negative first quantity marks missing stock; this row's totals,
                        // negative ones included, are summed below.
                        if (cantitate < 0)
                        {
                            string rand = "\"" + id_prod + "\",\"" + denumire_prod + "\",\"" + categorie + "\",\"" + um + "\"," + cantitate;
                            if (h2 != "")
                                rand += "," + cantitate2;
                            if (h3 != "")
                                rand += "," + cantitate3;
                            rand += "," + valoare_unit + ",\"" + valoare_totala_s + "\"," + brut_unit + ",\"" + brut_total_s + "\",\"" + barcode + "\"," + vol_unit + ",\"" + vol_tot_s + "\"";
                            sw.WriteLine(rand);                           
                            gen_val_inv += valoare_totala;
                            gen_brut += brut_total;
                            gen_vol += vol_tot;
                        }
                    }
                }
                gen_val_inv = Math.Round(gen_val_inv, 2, MidpointRounding.AwayFromZero);
                gen_brut = Math.Round(gen_brut, 2, MidpointRounding.AwayFromZero);
                gen_vol = Math.Round(gen_vol, 3, MidpointRounding.AwayFromZero);
                w = "\"Total STOC LIPSA\",\"\",\"\",\"\",\"\"";
                if (h2 != "")
                    w += ",\"\"";
                if (h3 != "")
                    w += ",\"\"";
                w += ",\"\"," + gen_val_inv + ",\"\"," + gen_brut + ",\"\",\"\"," + gen_vol;
                sw.WriteLine(w);
                // Closing flushes the buffered text; the file is complete only after this line.
                sw.Close();
                sw.Dispose();
            }
            catch (Exception er)
            {
                // Any failure ends the export here, such as a folder that cannot be created, a
                // null or non-numeric cell, or a missing grid column.
                mylog.LogMessage("StocPrinterCsv: " + er.ToString());
                // Callers treat the empty path as failure; rows written before the error may
                // remain in a partial file on disk.
                fisier = "";
            }
                return fisier;
        }


    }
}
