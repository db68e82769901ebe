/*
 * Produces a PDF list of reservations for one day. PrintRaport stores the day and list type in
 * fields, creates the output file, and adds two tables: first the list from PrintTuristi, then the
 * footer from PrintFoot. PrintTuristi walks the rooms in POZ order. For each room it queries the
 * movements whose stay covers that day and emits one room row followed by one row per movement.
 * The list type "gnep" narrows that query to guaranteed stays with no arrival date and changes the
 * title, while the caller's Firebird connection and the VFUtils instance supply data, names and
 * date formats.
 */
namespace Hotel {
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using ObneTra;
    using FirebirdSql.Data.FirebirdClient;
    using iTextSharp.text;
    using iTextSharp.text.pdf;

    public class Raport_ListaRezervari {
        FbConnection vfdbcon;
        vflog mylog;
        private VFUtils vfuvf;
        /// <summary>
        /// Day and list type of the report being built. PrintRaport assigns both before calling
        /// PrintTuristi, which reads them, so PrintTuristi depends on PrintRaport having run first.
        /// </summary>
        private DateTime cday;
        private string tiplista;
   
        #region Constructors
        /// <summary>
        /// The connection is used as given and never opened here, so it must already be open before
        /// PrintRaport runs its queries.
        /// </summary>
        public Raport_ListaRezervari(FbConnection vfdbcon, VFUtils vfuvf){
            this.vfdbcon = vfdbcon;
            this.vfuvf = vfuvf;
            this.mylog = new vflog();
        }
        #endregion

        /// <summary>
        /// Turns text into an underscore-separated token. Each listed punctuation mark becomes a
        /// space, quote marks are dropped, then runs of one to three spaces become one underscore.
        /// For example "a (b)" becomes "a  b " and then "a_b_".
        /// </summary>
        public string removeSpecialCharacters(string orig){
            return orig.Replace("\\"," ").Replace("("," ").Replace(")"," ").Replace("/"," ").Replace("-"," ").Replace(","," ").Replace(">"," ").Replace("<"," ").Replace("-"," ").Replace("&"," ").Replace("'","").Replace("\"","").Replace("’","").Replace("   ","_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Inserts a newline after every full chunk of strlength characters. strlength must be
        /// positive, because with zero the remainder never shrinks. For "abcdefg" and 3 the result
        /// is "abc\ndef\ng". For "abc" and 3 it is "abc\n", because a remainder of exactly
        /// strlength is still split before the empty rest is appended.
        /// </summary>
        private string SplitString(string str2split, int strlength)
        {
            string result = "";
            bool done = false;

            while (!done)
            {
                if (str2split.Length < strlength)
                {
                    result = result + str2split;
                    done = true;
                }
                else
                {
                    result = result + str2split.Substring(0, strlength) + "\n";
                    str2split = str2split.Substring(strlength);
                    done = false;
                }
            }
            return result;
        }

        private iTextSharp.text.Table PrintFoot(){
            iTextSharp.text.Table foot = new iTextSharp.text.Table(1);
            float[] widths = { 100f };
            foot.Widths = widths;
            foot.WidthPercentage = 100f;
            foot.BorderWidth=0f;
            foot.Cellspacing=2;
            foot.CellsFitPage=false;
            foot.AutoFillEmptyCells=true;
            Cell cs;
			
            cs = new Cell(new Phrase(20, "Intocmit:"+vfuvf.GetNumeAngajat(vfuvf.loggeduserid),FontFactory.GetFont("Courier", 7)));
            cs.Colspan = 1;
            cs.Border = Rectangle.NO_BORDER;
            cs.HorizontalAlignment = Cell.ALIGN_LEFT;
            foot.AddCell(cs);

            cs = new Cell(new Phrase(7, "Editat la:"+DateTime.Now.ToString(vfuvf.fullclientdateformat),FontFactory.GetFont("Courier", 7)));
            cs.Colspan = 1;
            cs.Border = Rectangle.NO_BORDER;
            cs.HorizontalAlignment = Cell.ALIGN_LEFT;
            foot.AddCell(cs);

            string copyright = "(c)"+DateTime.Now.Year+" Grand Stay ";
            cs = new Cell(new Phrase(7, copyright, FontFactory.GetFont("Courier", 6)));
            cs.Colspan = 1;
            cs.Border = Rectangle.TOP_BORDER;
            cs.HorizontalAlignment = Cell.ALIGN_LEFT;
            foot.AddCell(cs);

            return foot;
        }

        private iTextSharp.text.Table PrintTuristi(){
            iTextSharp.text.Table turisti = new iTextSharp.text.Table(6);
            // Widths are relative weights summing to 260 over the full page width. The room column
            // therefore gets 20/260, about 7.7 percent, and each of the two 70 columns about 27
            // percent.
            float[] widths = { 20f, 40f, 70f, 30f, 30f, 70f};
            turisti.Widths = widths;
            turisti.WidthPercentage = 100f;
            turisti.BorderWidth=0f;
            turisti.Cellspacing=2;
            turisti.CellsFitPage=false;
            turisti.AutoFillEmptyCells=true;
            Cell cs;

            cs = new Cell(new Phrase(20, vfuvf.GetHeadText(),FontFactory.GetFont("Courier", 8)));
            cs.Colspan = 6;
            cs.Border = Rectangle.NO_BORDER;
            cs.HorizontalAlignment = Cell.ALIGN_LEFT;
            turisti.AddCell(cs);

            string ltit="Lista Rezervari";
            // Only the exact value "gnep" switches the title; any other value, including null,
            // keeps the plain title.
            if (tiplista == "gnep"){
                ltit="Lista Rezervari (garantat si neprezent)";
            }
            cs = new Cell(new Phrase(20, ltit, FontFactory.GetFont("Courier", 10)));
            cs.Colspan = 6;
            cs.Border = Rectangle.NO_BORDER;
            cs.HorizontalAlignment = Cell.ALIGN_CENTER;
            turisti.AddCell(cs);

            // Six header cells, one per column, complete the header row so that each room starts
            // on a fresh row.
            cs = new Cell(new Phrase(10, "Cam.",FontFactory.GetFont("Courier", 8)));
            cs.Colspan = 1;
            cs.Border = Rectangle.BOX;
            cs.HorizontalAlignment = Cell.ALIGN_LEFT;
            turisti.AddCell(cs);

            cs = new Cell(new Phrase(10, "Stare actuala",FontFactory.GetFont("Courier", 8)));
            cs.Colspan = 1;
            cs.Border = 11;
            cs.HorizontalAlignment = Cell.ALIGN_LEFT;
            turisti.AddCell(cs);

            cs = new Cell(new Phrase(10, "Turist",FontFactory.GetFont("Courier", 8)));
            cs.Colspan = 1;
            cs.Border = 11;
            cs.HorizontalAlignment = Cell.ALIGN_LEFT;
            turisti.AddCell(cs);

            cs = new Cell(new Phrase(10, "Sosire",FontFactory.GetFont("Courier", 8)));
            cs.Colspan = 1;
            cs.Border = 11;
            cs.HorizontalAlignment = Cell.ALIGN_LEFT;
            turisti.AddCell(cs);

            cs = new Cell(new Phrase(10, "Plecare",FontFactory.GetFont("Courier", 8)));
            cs.Colspan = 1;
            cs.Border = 11;
            cs.HorizontalAlignment = Cell.ALIGN_LEFT;
            turisti.AddCell(cs);

            cs = new Cell(new Phrase(10, "Facturat",FontFactory.GetFont("Courier", 8)));
            cs.Colspan = 1;
            cs.Border = 11;
            cs.HorizontalAlignment = Cell.ALIGN_LEFT;
            turisti.AddCell(cs); 

            IDbCommand aq = vfdbcon.CreateCommand();
            // Rooms are read in POZ order. Each room yields one row with its name and current
            // state plus four empty cells, so every room is listed even when no reservation
            // matches.
            aq.CommandText = "SELECT ID,NUME,CAZATI,STARE FROM HOTEL_CAMERE ORDER BY POZ";
            IDataReader rd = aq.ExecuteReader();
            while(rd.Read()){
                
                int camid=rd.GetInt32(0);
                string camnume=rd.GetString(1);
                string[] cpers=rd.GetString(2).Split(';');
                string camstare=rd.GetString(3);

                cs = new Cell(new Phrase(7, camnume, FontFactory.GetFont("Courier", 8))); 
                cs.Colspan = 1;
                cs.Border = 12;
                cs.HorizontalAlignment = Cell.ALIGN_LEFT;
                turisti.AddCell(cs);
                
                cs = new Cell(new Phrase(7, camstare, FontFactory.GetFont("Courier", 8))); 
                cs.Colspan = 1;
                cs.Border = Rectangle.RIGHT_BORDER;
                cs.HorizontalAlignment = Cell.ALIGN_LEFT;
                turisti.AddCell(cs); 

                cs = new Cell(new Phrase(7, "", FontFactory.GetFont("Courier", 8))); 
                cs.Colspan = 1;
                cs.Border = Rectangle.RIGHT_BORDER;
                cs.HorizontalAlignment = Cell.ALIGN_LEFT;
                turisti.AddCell(cs); 

                cs = new Cell(new Phrase(7, "", FontFactory.GetFont("Courier", 8))); 
                cs.Colspan = 1;
                cs.Border = Rectangle.RIGHT_BORDER;
                cs.HorizontalAlignment = Cell.ALIGN_LEFT;
                turisti.AddCell(cs);

                cs = new Cell(new Phrase(7, "", FontFactory.GetFont("Courier", 8))); 
                cs.Colspan = 1;
                cs.Border = Rectangle.RIGHT_BORDER;
                cs.HorizontalAlignment = Cell.ALIGN_LEFT;
                turisti.AddCell(cs); 

                cs = new Cell(new Phrase(7, "", FontFactory.GetFont("Courier", 8))); 
                cs.Colspan = 1;
                cs.Border = Rectangle.RIGHT_BORDER;
                cs.HorizontalAlignment = Cell.ALIGN_LEFT;
                turisti.AddCell(cs);
                
                IDbCommand ac = vfdbcon.CreateCommand();
                // A movement matches when it started on or before the day and is expected to end
                // on or after it. Both parameters carry the same day, formatted as text with the
                // database date format. With the day set to the 10th, a stay from the 8th to the
                // 10th is listed; one from the 11th to the 12th is not.
                string q="SELECT ID,CLIENT_ID,DATA_IN,DATA_OUT_ESTIMAT,FACTURAT_PE,SCOP_CAL FROM HOTEL_MISCARI WHERE CAMERA_ID=@camid AND DATA_IN<= @dayin AND DATA_OUT_ESTIMAT>= @dayout";
                // For the "gnep" list, only movements marked GARANTAT='YES' that still have no
                // DATASOSIRE are kept.
                if (tiplista == "gnep"){
                    q+=" AND GARANTAT='YES' AND DATASOSIRE IS NULL";
                }
                q+=" ORDER BY DATA_IN";
                ac.CommandText = q;
                IDbDataParameter pcam = ac.CreateParameter(); pcam.ParameterName = "@camid"; pcam.Value = camid; ac.Parameters.Add(pcam);
                IDbDataParameter pin = ac.CreateParameter(); pin.ParameterName = "@dayin"; pin.Value = cday.ToString(vfuvf.dblongdateformat); ac.Parameters.Add(pin);
                IDbDataParameter pout = ac.CreateParameter(); pout.ParameterName = "@dayout"; pout.Value = cday.ToString(vfuvf.dblongdateformat); ac.Parameters.Add(pout);
                IDataReader reader = ac.ExecuteReader();
                while (reader.Read()) {
                    if(!reader.IsDBNull(0)){int id=reader.GetInt32(0);}
                    // A null client becomes -1, and that value is still passed to the name lookup
                    // for the Turist column.
                    int client_id=-1; if(!reader.IsDBNull(1)){client_id=reader.GetInt32(1);}
                    DateTime data_in=reader.GetDateTime(2);
                    DateTime data_out=reader.GetDateTime(3);
                    int facturat_pe=-1;
                    if(!reader.IsDBNull(4)){facturat_pe=reader.GetInt32(4);}
                    if(!reader.IsDBNull(5)){string scop_cal=reader.GetString(5);}
                    string stare="";
                    // The Facturat column is filled only for a positive invoice id. A null id,
                    // kept as -1, or any id of zero or below leaves the column blank.
                    if (facturat_pe>0){
                        stare=vfuvf.GetNumeDistribuitor(facturat_pe);
                    }
                    // The first two cells stay empty to indent the reservation under its room row,
                    // keeping exactly six cells per row so the columns stay aligned.
                    cs = new Cell(new Phrase(7, "", FontFactory.GetFont("Courier", 8)));
                    cs.Colspan = 1;
                    cs.Border = 12;
                    cs.HorizontalAlignment = Cell.ALIGN_LEFT;
                    turisti.AddCell(cs);
                    cs = new Cell(new Phrase(7, "", FontFactory.GetFont("Courier", 8))); 
                    cs.Colspan = 1;
                    cs.Border = Rectangle.RIGHT_BORDER;
                    cs.HorizontalAlignment = Cell.ALIGN_LEFT;
                    turisti.AddCell(cs);
                    cs = new Cell(new Phrase(7, vfuvf.GetNumeDistribuitor(client_id), FontFactory.GetFont("Courier", 8))); 
                    cs.Colspan = 1;
                    cs.Border = Rectangle.RIGHT_BORDER;
                    cs.HorizontalAlignment = Cell.ALIGN_LEFT;
                    turisti.AddCell(cs);
                    // Both dates are shown in the client date format, without the time part used
                    // in the query.
                    cs = new Cell(new Phrase(7, data_in.ToString(vfuvf.clientdateformat), FontFactory.GetFont("Courier", 8))); 
                    cs.Colspan = 1;
                    cs.Border = Rectangle.RIGHT_BORDER;
                    cs.HorizontalAlignment = Cell.ALIGN_LEFT;
                    turisti.AddCell(cs); 
                    cs = new Cell(new Phrase(7, data_out.ToString(vfuvf.clientdateformat), FontFactory.GetFont("Courier", 8))); 
                    cs.Colspan = 1;
                    cs.Border = Rectangle.RIGHT_BORDER;
                    cs.HorizontalAlignment = Cell.ALIGN_LEFT;
                    turisti.AddCell(cs); 
                    cs = new Cell(new Phrase(7, stare, FontFactory.GetFont("Courier", 8))); 
                    cs.Colspan = 1;
                    cs.Border = Rectangle.RIGHT_BORDER;
                    cs.HorizontalAlignment = Cell.ALIGN_LEFT;
                    turisti.AddCell(cs);
                }
                // The inner reader and command are released after each room, while the outer room
                // reader stays open until every room has been processed.
                reader.Close(); reader.Dispose(); ac.Dispose();
            }
            rd.Close(); rd.Dispose(); aq.Dispose();

            // A closing row spanning all six columns draws the top rule that ends the table after
            // the last row.
            cs = new Cell(new Phrase(10, " ",FontFactory.GetFont("Courier", 8)));
            cs.Colspan = 6;
            cs.Border = Rectangle.TOP_BORDER;
            cs.HorizontalAlignment = Cell.ALIGN_LEFT;
            turisti.AddCell(cs);

            return turisti;
        }

   
        /// <summary>
        /// Builds the report for one day into a PDF under the Rapoarte folder of the root path and
        /// returns that file's path, or "" when a DocumentException or IOException was caught and
        /// logged to the error stream.
        /// </summary>
        public string PrintRaport(DateTime cday, string tiplista)
        {
            this.cday=cday;
            this.tiplista=tiplista;
            // The Rapoarte folder is created on demand under the root path before the file stream
            // is opened in it.
            if (Directory.Exists(vfuvf.root_path+"/Rapoarte")==false){
                Directory.CreateDirectory(vfuvf.root_path+"/Rapoarte");
            }
            // The file name depends only on the day. FileMode.Create overwrites an earlier report
            // for that day, and a "gnep" list and a plain list for the same day go to the same
            // file.
            string fn=vfuvf.root_path+"/Rapoarte/lista_rezervari"+cday.ToString(vfuvf.filenameformat)+".pdf";
            Document document = new Document(PageSize.A4);
            document.AddAuthor("Northwind Soft [http://www.northwindsoft.example]");
            document.AddSubject("S2S::GrandStay Raport Printer");
            document.AddCreator("VFPrinter 1.0");
            try{
                PdfWriter writer=PdfWriter.GetInstance(document, new FileStream(fn, FileMode.Create));
                document.Open();
                // The document must be open before tables are added. The list is added before the
                // footer, so the footer follows it in the PDF.
                document.Add(PrintTuristi());
                document.Add(PrintFoot());
            }
            catch (DocumentException de) {
                Console.Error.WriteLine(de.Message);
                fn = "";
            }
            catch (IOException ioe) {
                Console.Error.WriteLine(ioe.Message);
                fn = "";
            }
            // Also runs after either catch, so the document is closed on the two handled failures.
            // Exceptions of other types, such as database errors from PrintTuristi, leave the
            // method before this line.
            document.Close();
            return fn; 
        }

    }

}
