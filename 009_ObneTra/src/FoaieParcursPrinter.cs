/*
 * Builds a landscape A4 PDF trip log for one vehicle, with one page for each calendar day that has
 * trips after a given moment. The public PrintFoaieParcurs(int, DateTime) stores the vehicle id in
 * the sel_masina_id field, creates the output folder and file, and reads the distinct trip start
 * times from FOAIE_PARCURS in time order. For each new calendar day it calls the private
 * PrintFoaieParcurs(DateTime) overload, which builds an 11-column table from that day's rows. The
 * overload reads sel_masina_id and reuses the shared cell, phrase and table fields, so it only
 * works after the public method has set the id. removeSpecialCharacters and SplitString are
 * standalone string helpers.
 */
using System;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.IO;
using Newtonsoft.Json;
using System.Web;
using RestSharp;
using System.Net.Http;
using System.Net.Http.Headers;
using Renci.SshNet;
using FluentFTP;
using System.Windows.Forms;
using QRCoder;

namespace ObneTra
{
    /// <summary>
    /// Renders trip logs from the FOAIE_PARCURS table into PDF tables, using the connection and
    /// helper object passed in at construction.
    /// </summary>
    public class FoaieParcursPrinter
    {
        /// <summary>
        /// Supplied by the caller and used for both queries; the code never opens or closes it, so
        /// it must already be open when printing starts.
        /// </summary>
        private FbConnection vfdbcon;
        private vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// cell, phrase and table are scratch fields overwritten for every cell and every day;
        /// between calls they only hold the last item built.
        /// </summary>
        private Cell cell;
        private Phrase phrase;
        private Table table;
        /// <summary>
        /// Stays -1 until the public PrintFoaieParcurs sets it; the private overload reads it for
        /// the vehicle name and for the query filter.
        /// </summary>
        private int sel_masina_id = -1;

        /// <summary>
        /// Keeps the connection and helper references and creates a separate vflog for each printer
        /// instance.
        /// </summary>
        public FoaieParcursPrinter(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
        }

        /// <summary>
        /// Turns punctuation into spaces, drops quotes and apostrophes, then turns runs of spaces
        /// into underscores. Example: "A (B)/C" becomes "A  B  C", and the double-space step then
        /// gives "A_B_C". A run of two or three spaces becomes one underscore, so leading or
        /// trailing spaces end up as underscores, and the final Trim finds no spaces left to
        /// remove.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            string sclean = (orig
               .Replace("\\", " ")
               .Replace("(", " ")
               .Replace(")", " ")
               .Replace("/", " ")
               .Replace("-", " ")
               .Replace(",", " ")
               .Replace(">", " ")
               .Replace("<", " ")
               .Replace("-", " ")
               .Replace("&", " ")
               .Replace("'", "")
               .Replace("\"", "")
               .Replace("’", "")
               .Replace("   ", "_")
               .Replace("  ", "_")
               .Replace(" ", "_")).Trim(new Char[] { ' ' });
            return sclean;
        }

        /// <summary>
        /// Inserts a newline after every strlength characters. Example with strlength 3: "abcdefg"
        /// gives "abc\ndef\ng". A length that is an exact multiple, such as "abcdef", gives
        /// "abc\ndef\n" with a trailing newline, because the empty remainder is appended last.
        /// strlength must be positive for the loop to end.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string result = "";
            bool buclaterminata = false;

            while (!buclaterminata)
            {
                if(str2split.Length<strlength)
                {
                    result += str2split;
                    buclaterminata = true;
                }
                else
                {
                    result += str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    buclaterminata = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds one page's table for the calendar day of ziplecare: heading rows, column headers,
        /// one row per trip of sel_masina_id that day, a total row and a footer line.
        /// </summary>
        private Table PrintFoaieParcurs(DateTime ziplecare)
        {
            table = new Table(11);
            // Relative widths for the 11 columns, in the same order as the header cells added
            // below; the count must match new Table(11).
            float[] headerwidths = { 
                                    10,
                                    30,
                                    30,
                                    30,
                                    50,50,50,
                                    20,20,20,
                                    40
                                    };
            table.Widths = headerwidths;
            table.WidthPercentage = 100;
            table.BorderWidth = 0;
            table.Cellspacing = 2;
            table.CellsFitPage = true;
            table.AutoFillEmptyCells = true;

            // Each heading row spans all 11 columns, so it fills a full table row on its own.
            phrase = new Phrase(10, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 11;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            string x = "FOAIE DE PARCURS";
            phrase = new Phrase(10, x, FontFactory.GetFont("Courier", 16, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 11;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            x = "Masina: "+vfu.GetFoaieParcursMasinaNume(sel_masina_id);
            phrase = new Phrase(10, x, FontFactory.GetFont("Courier", 10, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 11;
            cell.Border = Rectangle.NO_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // The date is written with the client's configured format, while the trip rows below
            // use a fixed dd.MM.yyyy format.
            x = "Data: " + ziplecare.ToString(vfu.clientdateformat);
            phrase = new Phrase(10, x, FontFactory.GetFont("Courier", 10, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 11;
            // A bottom border under the date line separates the headings from the column header
            // row.
            cell.Border = Rectangle.BOTTOM_BORDER;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            phrase = new Phrase(10, "Nr.", FontFactory.GetFont("Courier", 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            // In iTextSharp's Rectangle constants, 4 is LEFT and 2 is BOTTOM; every column except
            // the last draws only these, so neighbouring cells do not double their vertical lines.
            cell.Border = 4 + 2;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            phrase = new Phrase(10, "Data plecare", FontFactory.GetFont("Courier", 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = 4 + 2;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            phrase = new Phrase(10, "Data sosire", FontFactory.GetFont("Courier", 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = 4 + 2;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            phrase = new Phrase(10, "Sofer", FontFactory.GetFont("Courier", 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = 4 + 2;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            phrase = new Phrase(10, "Descriere", FontFactory.GetFont("Courier", 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = 4 + 2;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            phrase = new Phrase(10, "Locatie plecare", FontFactory.GetFont("Courier", 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = 4 + 2;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            phrase = new Phrase(10, "Locatie sosire", FontFactory.GetFont("Courier", 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = 4 + 2;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            phrase = new Phrase(10, "Km plecare", FontFactory.GetFont("Courier", 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = 4 + 2;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            phrase = new Phrase(10, "Km sosire", FontFactory.GetFont("Courier", 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = 4 + 2;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            phrase = new Phrase(10, "Km parcursi", FontFactory.GetFont("Courier", 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            cell.Border = 4 + 2;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            phrase = new Phrase(10, "Semnatura", FontFactory.GetFont("Courier", 8, Font.BOLD));
            cell = new Cell(phrase);
            cell.Colspan = 1;
            // The last column adds RIGHT (8) to close the grid on the right edge.
            cell.Border = 8+4+2;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // Day bounds run from 00:00:00 to 23:59:59, so the whole calendar day is selected
            // whatever time ziplecare carries.
            DateTime ziplecare2=new DateTime(ziplecare.Year,ziplecare.Month,ziplecare.Day,0,0,0);
            DateTime ziplecare3 = new DateTime(ziplecare.Year, ziplecare.Month, ziplecare.Day, 23, 59, 59);

            FbCommand cmd = vfdbcon.CreateCommand();
            // The loop reads columns by ordinal index, so this SELECT list order must stay in step
            // with the GetXxx(n) calls.
            cmd.CommandText = "SELECT ID,ANGAJAT_ID,ANGAJAT_NUME,MASINA_ID,MASINA_NUME,DATA_START,DATA_STOP,KM_START,KM_STOP,KM_PARCURS,LOC_START,LOC_STOP,LOC_START_ID,LOC_STOP_ID,DESCRIERE " +
                            "FROM FOAIE_PARCURS WHERE MASINA_ID=@masina_id AND DATA_START>=@data_start AND DATA_START<=@data_stop ORDER BY DATA_START";
            cmd.Parameters.AddWithValue("@masina_id", sel_masina_id);
            cmd.Parameters.AddWithValue("@data_start", ziplecare2);
            cmd.Parameters.AddWithValue("@data_stop", ziplecare3);
            
            IDataReader rdr = cmd.ExecuteReader();

            // Running row number shown in the "Nr." column, starting at 1 for the first trip of
            // the day.
            int nrcol = 0;

            decimal totalkm = 0;

            // Each trip adds exactly 11 cells, in header order, so every row completes one table
            // row.
            while (rdr.Read())
            {
                nrcol++;

                // Returns int value for column PK
                if (!rdr.IsDBNull(0))
                {
                    int fpid = rdr.GetInt32(0);
                }
                
                if (!rdr.IsDBNull(1))
                {
                    int angid = rdr.GetInt32(1);
                }

                string angajat_nume = "";
                if (!rdr.IsDBNull(2))
                {
                    angajat_nume = rdr.GetString(2);
                }

                if (!rdr.IsDBNull(3))
                {
                    int masina_id_db = rdr.GetInt32(3);
                }

                // Returns string value for column
                if (!rdr.IsDBNull(4))
                {
                    string masina_nume_db = rdr.GetString(4);
                }

                // Returns Datetime value for column
                DateTime data_plecare = DateTime.Now;
                // A missing departure or arrival time falls back to the current time rather than
                // being left blank.
                if (!rdr.IsDBNull(5))
                {
                    data_plecare = rdr.GetDateTime(5);
                }
                DateTime data_sosire = DateTime.Now;
                if (!rdr.IsDBNull(6))
                {
                    data_sosire = rdr.GetDateTime(6);
                }

                
                // Returns decimal value for column
                decimal masina_km_plecare = 0;
                // Missing km values print as 0 and add nothing to the total.
                if (!rdr.IsDBNull(7))
                {
                    masina_km_plecare=rdr.GetDecimal(7);
                }
                decimal masina_km_sosire = 0;
                if (!rdr.IsDBNull(8))
                {
                    masina_km_sosire = rdr.GetDecimal(8);
                }
                decimal masina_km_parcursi = 0;
                if (!rdr.IsDBNull(9))
                {
                    masina_km_parcursi=rdr.GetDecimal(9);
                }

                string loc_start = "";
                if (!rdr.IsDBNull(10))
                {
                    loc_start = rdr.GetString(10);
                }
                string loc_stop = "";
                if (!rdr.IsDBNull(11))
                {
                    loc_stop = rdr.GetString(11);
                }

                // -1 marks a missing location id and is passed unchanged to GetAdresaFurnizor.
                int loc_start_id = -1;
                if (!rdr.IsDBNull(12))
                {
                    loc_start_id = rdr.GetInt32(12);
                }

                int loc_stop_id = -1;
                if (!rdr.IsDBNull(13))
                {
                    loc_stop_id = rdr.GetInt32(13);
                }

                // Returns string value for column
                string descriere = "";
                if (!rdr.IsDBNull(14))
                {
                    descriere = rdr.GetString(14);
                }

                // The total sums the stored KM_PARCURS values, not KM_STOP minus KM_START.
                // Example: trips of 12.5 and 30 give 42.5.
                totalkm = totalkm + masina_km_parcursi;
                phrase = new Phrase(10, nrcol.ToString(), FontFactory.GetFont("Courier", 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = 4 + 2;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                // The date and the time go on two lines inside one narrow cell.
                phrase = new Phrase(10, data_plecare.ToString("dd.MM.yyyy\nHH:mm"), FontFactory.GetFont("Courier", 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = 4+2;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                phrase = new Phrase(10, data_sosire.ToString("dd.MM.yyyy\nHH:mm"), FontFactory.GetFont("Courier", 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = 4 + 2;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                phrase = new Phrase(10, angajat_nume, FontFactory.GetFont("Courier", 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = 4 + 2;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                phrase = new Phrase(10, descriere, FontFactory.GetFont("Courier", 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = 4 + 2;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                // The location name is followed on a second line by the address that vfu looks up
                // by id, with one lookup for each trip row.
                phrase = new Phrase(10, loc_start+"\n"+vfu.GetAdresaFurnizor(loc_start_id), FontFactory.GetFont("Courier", 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = 4 + 2;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                phrase = new Phrase(10, loc_stop + "\n" + vfu.GetAdresaFurnizor(loc_stop_id), FontFactory.GetFont("Courier", 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = 4 + 2;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                phrase = new Phrase(10, masina_km_plecare.ToString(), FontFactory.GetFont("Courier", 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = 4 + 2;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                phrase = new Phrase(10, masina_km_sosire.ToString(), FontFactory.GetFont("Courier", 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = 4 + 2;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                phrase = new Phrase(10, masina_km_parcursi.ToString(), FontFactory.GetFont("Courier", 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = 4 + 2;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);

                // Four empty lines leave blank height in the signature column for a handwritten
                // signature.
                phrase = new Phrase(10, "\n\n\n\n", FontFactory.GetFont("Courier", 8));
                cell = new Cell(phrase);
                cell.Colspan = 1;
                cell.Border = 8+4+2;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
            }

            // The reader and command are released before the total and footer rows are added.
            rdr.Close();
            rdr.Dispose();
            cmd.Dispose();


            // The label spans 9 columns and the value spans 2, so together they fill the 11
            // columns.
            phrase = new Phrase(9, "Total Km:", FontFactory.GetFont("Courier", 8));
            cell = new Cell(phrase);
            cell.Colspan = 9;
            cell.Border = 4 + 2;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            phrase = new Phrase(7, totalkm.ToString(), FontFactory.GetFont("Courier", 8));
            cell = new Cell(phrase);
            cell.Colspan = 2;
            cell.Border = 8+4+2;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);


            // Footer text with the program version and the current year, spanning all columns with
            // no border.
            string ads = "Generat cu ELNOTIX :: POS & Contabilitate Primara " + vfu.VersionNumber + " ©" + DateTime.Now.Year + " S.C. Northwind Soft S.R.L. http://www.pos-vendor.example \n";
            phrase = new Phrase(7, ads, FontFactory.GetFont("Courier", 6));
            cell = new Cell(phrase);
            cell.Colspan = 11;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.BorderWidth = 0;
            table.AddCell(cell);
            // The same object is also left in the table field.
            return table;
        }

        /// <summary>
        /// Entry point: writes every day with trips for the vehicle after dstart into one PDF and
        /// returns its path.
        /// </summary>
        public string PrintFoaieParcurs(int sel_masina_id,DateTime dstart)
        {
            this.sel_masina_id = sel_masina_id;
            // The output folder under root_path is created on first use.
            if (!Directory.Exists(vfu.root_path + "/FoaieParcurs"))
            {
                Directory.CreateDirectory(vfu.root_path + "/FoaieParcurs");
            }

            // The name combines the current time in filenameformat with a value from
            // vfu.RandomNumber(100,999), so two prints within the same time unit can still get
            // different names.
            string filename = vfu.root_path + "/FoaieParcurs/fp_" + DateTime.Now.ToString(vfu.filenameformat) + "_" +vfu.RandomNumber(100,999)+".pdf";

            // Rotate() turns A4 into landscape so the 11 columns fit across the page.
            Document document = new Document(PageSize.A4.Rotate());
            document.AddAuthor("Northwind Soft [http://www.pos-vendor.example]");
            document.AddSubject("ObneTra FoaieParcurs Printer");
            document.AddCreator("VFPrinter 1.0");

            try
            {
                // FileMode.Create replaces any existing file with the same name.
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));
                document.Open();

                FbCommand cmd=vfdbcon.CreateCommand();
                // The comparison is strictly greater than dstart, so a trip starting exactly at
                // dstart does not open a day here. DISTINCT works on full timestamps, so a day
                // with several trips returns several rows.
                cmd.CommandText = "SELECT DISTINCT DATA_START FROM FOAIE_PARCURS WHERE MASINA_ID=@masina_id AND DATA_START>@data_start ORDER BY DATA_START";
                cmd.Parameters.AddWithValue("@masina_id", sel_masina_id);
                cmd.Parameters.AddWithValue("@data_start", dstart);
                IDataReader rdr = cmd.ExecuteReader();

                // Reference date for day changes; a first row on any other date starts a page.
                DateTime zuaprecedenta = new DateTime(1970, 1, 1);

                while (rdr.Read())
                {
                    DateTime ziplecare = DateTime.Now;
                    if (!rdr.IsDBNull(0))
                    {
                        ziplecare = rdr.GetDateTime(0);
                    }

                    // Rows arrive ordered by DATA_START, so times on the same day are adjacent and
                    // comparing with the previous row is enough. Example: 08:00 and 14:30 on one
                    // day give one page, and a trip the next morning gives a second page. The page
                    // then lists every trip of that day from 00:00, including any at or before
                    // dstart.
                    if(ziplecare.Date!=zuaprecedenta.Date)
                    {
                        Table table = PrintFoaieParcurs(ziplecare);
                        document.Add(table);
                        // Each day's table is followed by a page break.
                        document.NewPage();
                    }
                    zuaprecedenta = ziplecare;
                }
                rdr.Close();
                rdr.Dispose();

                cmd.Dispose();
            }
            catch (DocumentException de)
            {
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Close finishes the PDF; the path is returned whether or not one of the caught errors
            // occurred.
            document.Close();
            return filename;
        }

    }
}
