/*
 * Renders one compensation record from the Firebird database as an A4 PDF using iTextSharp.
 * PrintPvCompensare reads the header row from COMPENSARE and the item rows from COMPENSARE_PROD,
 * resolves names and settings through the shared VFUtils instance, and lays everything out in one
 * seven-column table. It writes that table into a file under the PvCompensare folder and returns
 * the file's relative path. The connection given to the constructor must already be open when a
 * report is printed, because commands are executed on it without opening it.
 * removeSpecialCharacters and SplitString are standalone string helpers that the report path does
 * not call.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using FirebirdSql.Data.FirebirdClient;

using System.IO;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ObneTra
{
    /// <summary>
    /// Keeps no per-report state in fields. Each PrintPvCompensare call creates its own commands,
    /// readers and document.
    /// </summary>
    public class PvCompensarePrinter{
         /// <summary>
         /// Connection owned by the caller. This class creates commands on it but never opens or
         /// closes it.
         /// </summary>
         private FbConnection vfdbcon;
         /// <summary>
         /// Source of the lookups (category, employee and unit names), the date format, the header
         /// text, the version number and the registration flag used while drawing.
         /// </summary>
         private VFUtils vfu;
         private vflog mylog;

         public PvCompensarePrinter(FbConnection vfdbcon, VFUtils vfu){
             this.vfdbcon = vfdbcon;
             this.vfu = vfu;
             mylog = new vflog();
         }


         /// <summary>
         /// Turns a free-text name into an underscore-separated token. Most punctuation becomes a
         /// space, quotes and apostrophes are deleted, then runs of spaces become underscores, with
         /// longest runs replaced first. Example: "a (b)/c" becomes "a  b  c" and then "a_b_c". A
         /// run of four spaces becomes "__". A null orig throws NullReferenceException.
         /// </summary>
         public string removeSpecialCharacters(string orig){
                return orig.Replace("\\"," ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">"," ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');	
         }

         /// <summary>
         /// Cuts str2split into chunks of strlength characters and joins them with the two
         /// characters "/n". Example: ("abcdefg", 3) yields "abc/n" and then "def/n", leaving "g",
         /// so the result is "abc/ndef/ng". A string whose length is an exact multiple ends with
         /// "/n". strlength must be positive: with zero the remainder never shrinks and the loop
         /// does not end.
         /// </summary>
         private string SplitString(string str2split, int strlength)
         {
             string results = "";
             bool exitloop = false;
             while (exitloop == false)
             {
                 // Strictly less than, so a remainder of exactly strlength characters takes the
                 // else branch once more and leaves an empty remainder.
                 if (str2split.Length < strlength)
                 {
                     results += str2split;
                     exitloop = true;
                 }
                 else
                 {
                     results += str2split.Substring(0, strlength) + "/n";
                     str2split = str2split.Substring(strlength);
                     exitloop = false;
                 }
             }
             return results;
         }
         
         /// <summary>
         /// Single-copy shortcut. It behaves like the two-argument overload with nrex set to 1,
         /// including its exceptions.
         /// </summary>
         public string PrintPvCompensare(int nr_document){
         	 return PrintPvCompensare(nr_document,1);
         }


        /// <summary>
        /// Builds the report for document nr_document, adds the table nrex times, and returns the
        /// relative path of the PDF. If nrex is zero or negative, no table is added.
        /// DocumentException and IOException are written to the error stream and thrown again
        /// after Close, so no path is returned for a missing or incomplete file. Other exceptions are not caught,
        /// and in that case Close below is skipped.
        /// </summary>
        public string PrintPvCompensare(int nr_document, int nrex) {
             // Relative path, so the folder is created under the process's current working
             // directory.
             if (!Directory.Exists("PvCompensare"))
             {
                 Directory.CreateDirectory("PvCompensare");
             }
             // The name depends only on nr_document, so printing the same document again
             // overwrites the earlier file (see FileMode.Create below).
             string file2generate = "PvCompensare/pv_compensare_" + nr_document + ".pdf";
             // step 1: creation of a document-object
             Document document = new Document(PageSize.A4);
             document.AddAuthor("Demo Software [http://www.demosoft.example]");
             document.AddSubject("Demo PV Compensare Printer");
             document.AddCreator("VFPrinter 1.0");

             // Holds a caught exception so that document.Close can still run before the exception
             // is rethrown.
             Exception failure = null;
             try
             {
                 DateTime actualTime = DateTime.Now;

                 // Defaults used when the COMPENSARE row is missing or a column is NULL. In that
                 // case a report is still produced, with the current time, gest_id 0, angajat_id
                 // -1, an empty reason and a value of 0.
                 int gest_id = 0;
                 int angajat_id = -1;
                 string motiv = "";
                 decimal valoare_tva = 0;

  				 // Parameterized query, so nr_document is bound as a value and never spliced into
  				 // the SQL text.
  				 IDbCommand mycomm = vfdbcon.CreateCommand();
                 mycomm.CommandText = "SELECT DATA_ADD,GEST_ID,ANGAJAT_ID,VALOARE_CU_TVA,MOTIV FROM COMPENSARE WHERE ID=@id";
                 IDbDataParameter idparam = mycomm.CreateParameter();
                 idparam.ParameterName = "@id";
                 idparam.Value = nr_document;
                 mycomm.Parameters.Add(idparam);
                 IDataReader mydr = mycomm.ExecuteReader();
                 // Only the first row returned is read. Any further rows with the same ID are
                 // ignored.
                 if (mydr.Read()){
                 	if (!mydr.IsDBNull(0)) {
                        actualTime = mydr.GetDateTime(0);
                    }

                 	if (!mydr.IsDBNull(1)) {
                        gest_id = mydr.GetInt32(1);
                    }
                    
                    if (!mydr.IsDBNull(2)) {
                        angajat_id = mydr.GetInt32(2);
                    }

                    if (!mydr.IsDBNull(3)) {
                        valoare_tva = mydr.GetDecimal(3);
                    }

                    if (!mydr.IsDBNull(4)) {
                        motiv = mydr.GetString(4);
                    }

                 }
                 // The reader and command are released before the name lookups and before the
                 // second command is created on the same connection.
                 mydr.Close();
                 mydr.Dispose();
                 mycomm.Dispose();

                // Called even when the defaults 0 and -1 are still in place; whatever these
                // lookups return is printed as is.
                string gestiune = vfu.GetNumeCategorie(gest_id);
                string angajat = vfu.GetNumeAngajat(angajat_id);

                 // FileMode.Create truncates an existing file. The stream is handed to the writer,
                 // and document.Close below finishes and closes it.
                 PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(file2generate, FileMode.Create));

                 document.Open();

                 PdfContentByte cb = writer.DirectContent;
                 cb.BeginText();
                 // Embedded Arial with the Cp1252 encoding. If the font file cannot be loaded,
                 // iTextSharp throws DocumentException or IOException, which the handlers below
                 // catch.
                 BaseFont f_cn = BaseFont.CreateFont("arial.ttf", "Cp1252", true);
                 // Unregistered copies get vfu.text_anulat drawn twice at 36 pt, rotated 35
                 // degrees, at heights 150 and 400 on the first page's direct content, outside the
                 // table flow.
                 if (!vfu.RegisteredVersion)
                 {
                     cb.SetFontAndSize(f_cn, 36);
                     cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 150, 35);
                     cb.ShowTextAligned(Element.ALIGN_LEFT, vfu.text_anulat, 30, 400, 35);
                 }
                 cb.EndText();
                 // Seven columns with relative widths that sum to 175. For example, the 50-wide
                 // name column takes 50/175, about 28.6% of the full page width.
                 Table datatable = new Table(7);
                 float[] headerwidths = { 10, 50, 40, 20, 15, 20, 20 };
                 datatable.Widths = headerwidths;
                 datatable.WidthPercentage = 100;
                 datatable.BorderWidth = 0;
                 datatable.Cellspacing = 2;
                 datatable.CellsFitPage = true;
                 // Pads any row left incomplete with empty cells, so a short row does not shift
                 // the layout.
                 datatable.AutoFillEmptyCells = true;

                 // Each header row is sized to fill exactly seven columns: title 5 + "Gestiunea"
                 // 2, then unit text 5 + category name 2. Changing one Colspan moves the following
                 // cells into other rows.
                 Cell headercell1 = new Cell(new Phrase(10, "Proces verbal de compensare", FontFactory.GetFont("Courier", 14, Font.BOLD)));
                 headercell1.Border = Rectangle.NO_BORDER;
                 headercell1.Colspan = 5;
                 headercell1.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
                 datatable.AddCell(headercell1);


                 headercell1 = new Cell(new Phrase(10, "Gestiunea", FontFactory.GetFont("Courier", 11)));
                 headercell1.Border = Rectangle.NO_BORDER;
                 headercell1.Colspan = 2;
                 headercell1.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
                 datatable.AddCell(headercell1);

                 headercell1 = new Cell(new Phrase(10, "Unitatea: "+vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, Font.BOLD)));
                 headercell1.Border = Rectangle.NO_BORDER;
                 headercell1.Colspan = 5;
                 headercell1.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                 datatable.AddCell(headercell1);


                 headercell1 = new Cell(new Phrase(10, gestiune, FontFactory.GetFont("Courier", 12, Font.BOLD)));
                 headercell1.Border = Rectangle.NO_BORDER;
                 headercell1.Colspan = 2;
                 headercell1.HorizontalAlignment = Element.ALIGN_RIGHT; //0=Left, 1=Centre, 2=Right
                 datatable.AddCell(headercell1);


                 // The date comes from DATA_ADD, or the current time if none was read, formatted
                 // with the client format from vfu.
                 string h1_line = "Numar document:"+nr_document+"  Data:"+actualTime.ToString(vfu.clientdateformat);
                 headercell1 = new Cell(new Phrase(10, h1_line, FontFactory.GetFont("Courier", 12)));
                 headercell1.Border = Rectangle.NO_BORDER;
                 headercell1.Colspan = 7;
                 headercell1.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                 datatable.AddCell(headercell1);

                 string h2_line = "Motivul: "+motiv;
                 headercell1 = new Cell(new Phrase(10, h2_line, FontFactory.GetFont("Courier", 12)));
                 headercell1.Border = Rectangle.NO_BORDER;
                 headercell1.Colspan = 7;
                 headercell1.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                 datatable.AddCell(headercell1);

                 //adaug coloanele in table
                 Cell cell = new Cell(new Phrase(10, "Nr.\nCrt", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                 cell.Colspan = 1;
                 cell.Border = Rectangle.BOX;
                 cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                 datatable.AddCell(cell);


                 cell = new Cell(new Phrase(10, "Denumire", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                 cell.Colspan = 1;
                 cell.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                 cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                 datatable.AddCell(cell);

                 
                 cell = new Cell(new Phrase(10, "Cod", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                 cell.Colspan = 1;
                 cell.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                 cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                 datatable.AddCell(cell);


                 cell = new Cell(new Phrase(10, "U.M.", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                 cell.Colspan = 1;
                 cell.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                 cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                 datatable.AddCell(cell);

                 cell = new Cell(new Phrase(10, "Cant", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                 cell.Colspan = 1;
                 cell.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                 cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                 datatable.AddCell(cell);


                 cell = new Cell(new Phrase(10, "Pret unitar", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                 cell.Colspan = 1;
                 cell.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                 cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                 datatable.AddCell(cell);


                 cell = new Cell(new Phrase(10, "Valoare", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                 cell.Colspan = 1;
                 cell.Border = Rectangle.TOP_BORDER + Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                 cell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
                 datatable.AddCell(cell);



                 // 1-based line number shown in the first column, incremented once per item row.
                 int nr = 0;

                 mycomm = vfdbcon.CreateCommand();
                 // There is no ORDER BY, so items appear in whatever order the database returns
                 // them.
                 mycomm.CommandText = "SELECT PRODID,CANT,PRODUS,VALOARE_CU_TVA FROM COMPENSARE_PROD WHERE PV_ID=@id";
                 idparam = mycomm.CreateParameter();
                 idparam.ParameterName = "@id";
                 idparam.Value = nr_document;
                 mycomm.Parameters.Add(idparam);
                 mydr = mycomm.ExecuteReader();
                 // Each item row adds exactly seven cells, keeping the table aligned. NULL columns
                 // fall back to an empty string or 0.
                 while (mydr.Read()){
                    nr++;
                 	string prodid = "";
                 	if (!mydr.IsDBNull(0)) {
                 		prodid = mydr.GetString(0);
                 	}

                 	decimal prodcant = 0;
                 	if (!mydr.IsDBNull(1)) {
                 		prodcant = mydr.GetDecimal(1);
                 	}

                 	string produs = "";
                 	if (!mydr.IsDBNull(2)) {
                 		produs = mydr.GetString(2);
                 	}

                 	decimal valoared = 0;
                 	if (!mydr.IsDBNull(3)) {
                 		valoared = mydr.GetDecimal(3);
                 	}

                 	// Line value is unit value times quantity, rounded to 2 decimals with halves
                 	// away from zero. For example, 3 × 1.235 = 3.705 gives 3.71, where banker's
                 	// rounding would give 3.70.
                 	decimal valoare_totala = Math.Round(valoared*prodcant,2,MidpointRounding.AwayFromZero);

                 	cell = new Cell(new Phrase(10, nr.ToString(), FontFactory.GetFont("Courier", 9)));
                     cell.Colspan = 1;
                     cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                     cell.HorizontalAlignment = Element.ALIGN_LEFT;
                     datatable.AddCell(cell);


                     cell = new Cell(new Phrase(10, produs, FontFactory.GetFont("Courier", 9)));
                     cell.Colspan = 1;
                     cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                     cell.HorizontalAlignment = Element.ALIGN_LEFT;
                     datatable.AddCell(cell);


                     cell = new Cell(new Phrase(10, prodid, FontFactory.GetFont("Courier", 9)));
                     cell.Colspan = 1;
                     cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                     cell.HorizontalAlignment = Element.ALIGN_LEFT;
                     datatable.AddCell(cell);


                     // Unit name is looked up per row by product id, which means one vfu call for
                     // each item.
                     cell = new Cell(new Phrase(10, vfu.GetUM_NameProdus(prodid), FontFactory.GetFont("Courier", 9)));
                     cell.Colspan = 1;
                     cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                     cell.HorizontalAlignment = Element.ALIGN_LEFT;
                     datatable.AddCell(cell);


                     // Quantity and unit value are printed unrounded, using the current culture's
                     // decimal format.
                     cell = new Cell(new Phrase(10, prodcant.ToString(), FontFactory.GetFont("Courier", 9)));
                     cell.Colspan = 1;
                     cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                     cell.HorizontalAlignment = Element.ALIGN_LEFT;
                     datatable.AddCell(cell);


                     cell = new Cell(new Phrase(10, valoared.ToString(), FontFactory.GetFont("Courier", 9)));
                     cell.Colspan = 1;
                     cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                     cell.HorizontalAlignment = Element.ALIGN_LEFT;
                     datatable.AddCell(cell);


                     cell = new Cell(new Phrase(10, valoare_totala.ToString(), FontFactory.GetFont("Courier", 9)));
                     cell.Colspan = 1;
                     cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.RIGHT_BORDER;
                     cell.HorizontalAlignment = Element.ALIGN_LEFT;
                     datatable.AddCell(cell);
                 }
                 mydr.Close();
                 mydr.Dispose();
                 mycomm.Dispose();

                 // Summary row of 6 + 1 columns. Its amount is VALOARE_CU_TVA from the COMPENSARE
                 // header row, not a sum of the item lines above.
                 cell = new Cell(new Phrase(10, "Diferente gestiune:", FontFactory.GetFont("Courier", 9)));
                     cell.Colspan = 6;
                     cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                     cell.HorizontalAlignment = Element.ALIGN_LEFT;
                     datatable.AddCell(cell);


                cell = new Cell(new Phrase(10, valoare_tva.ToString()+" "+vfu.ExchangeId, FontFactory.GetFont("Courier", 9)));
                     cell.Colspan = 1;
                     cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                     cell.HorizontalAlignment = Element.ALIGN_LEFT;
                     datatable.AddCell(cell);


                // Signature block and footer rows each span all seven columns, so each one sits on
                // its own row.
                cell = new Cell(new Phrase(10, "Gestionar:", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                 cell.Colspan = 7;
                 cell.Border = Rectangle.NO_BORDER;
                 cell.HorizontalAlignment = Element.ALIGN_LEFT;
                 datatable.AddCell(cell);


                cell = new Cell(new Phrase(10, angajat+"\n", FontFactory.GetFont("Courier", 8, Font.BOLD)));
                 cell.Colspan = 7;
                 cell.Border = Rectangle.NO_BORDER;
                 cell.HorizontalAlignment = Element.ALIGN_LEFT;
                 datatable.AddCell(cell);


                string footer = "Generat cu Demo::POS "+ vfu.VersionNumber+ " www.demosoft.example\n\n ";
                cell = new Cell(new Phrase(10, footer, FontFactory.GetFont("Courier", 6)));
                cell.Colspan = 7;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                datatable.AddCell(cell);

                // The same fully built table object is added nrex times. Each copy follows the
                // previous one in the flow, and CellsFitPage lets rows move to a new page instead
                // of splitting.
                for (int i = 0; i < nrex; i++) {                    
                     document.Add(datatable);
                 }
             }
             catch (DocumentException de)
             {
                 Console.Error.WriteLine(de.Message);
                 failure = de;
             }
             catch (IOException ioe)
             {
                 Console.Error.WriteLine(ioe.Message);
                 failure = ioe;
             }

             // Runs on success and after either caught exception type, so the PDF stream is
             // finished and released before the method returns or rethrows.
             document.Close();
             if (failure != null)
             {
                 // Rethrows the caught exception, so a caller never receives a path to a file that
                 // failed part-way.
                 throw failure;
             }
             return file2generate;
         }
    }


}
