/*
 * Builds a one-page A4 PDF guest registration form for one tourist and one room stay, and returns
 * the path of the file it wrote. PrintFisa first collects the guest's details through the
 * HotelUtils and VFUtils helpers, splitting the full name and the identity-document string into
 * parts. It then lays those values out as an eight-column iTextSharp table with labels in four
 * languages. An optional text block read from gdpr.txt is appended before the footer. The helper
 * objects are passed in by the caller, so their settings (root_path, clientdateformat,
 * loggeduserid) decide where the file goes and how dates and the receptionist's name appear.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;

namespace Hotel
{
	/// <summary>
	/// Produces the registration-form PDF from data fetched through the injected helpers; each
	/// PrintFisa call writes one file.
	/// </summary>
	public class FisaDeCazarePrinter
	{
		/// <summary>
		/// Kept from the caller's connection.
		/// </summary>
		private FbConnection vfdbcon;
        /// <summary>
        /// Logger instance owned by this printer, created in the constructor rather than injected.
        /// </summary>
        private vflog mylog;
        /// <summary>
        /// Source of the guest, room and employee lookups, plus the root path, date format and
        /// version number used in the PDF.
        /// </summary>
        private HotelUtils vfu;
        /// <summary>
        /// Supplies the identity-document string and the id of the logged-in user shown as
        /// receptionist.
        /// </summary>
        private VFUtils vfuvf;

        /// <summary>
        /// Stores the caller's connection and helpers as given, without checking them for null.
        /// </summary>
        public FisaDeCazarePrinter(FbConnection vfdbcon, HotelUtils vfu, VFUtils vfuvf)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfuvf = vfuvf;
            this.mylog = new vflog();
        }

        /// <summary>
        /// Writes the form for turist_id in room camera_id and returns the PDF path; sosire and
        /// plecare are printed with vfu.clientdateformat, and scop_cal_desc is upper-cased into the
        /// trip-purpose cell.
        /// </summary>
        public string PrintFisa(int camera_id, int turist_id, DateTime sosire, DateTime plecare, string scop_cal_desc)
        {
            // The full name is split on single spaces, so a double space yields an empty part that
            // takes one of the name slots.
            string[] nume_parts = vfu.GetNumeDistribuitor(turist_id).Split(' ');
            // The first word is treated as the surname; for "POP ION VASILE" nume is "POP" and
            // prenume becomes "ION VASILE".
            string nume = nume_parts[0];
            string prenume = "";
            if (nume_parts.Length > 1)
            {
                prenume = nume_parts[1];
            }
            // At most three given-name words are joined; any fifth or later word of the name is
            // dropped from the form.
            if (nume_parts.Length > 2)
            {
                prenume += " " + nume_parts[2];
            }
            if (nume_parts.Length > 3)
            {
                prenume += " " + nume_parts[3];
            }

            DateTime naschere = vfu.GetDataNasteriiDistribuitor(turist_id);
            string locnast = vfu.GetLocNastDistribuitor(turist_id);
            string tara = vfu.GetTaraDistribuitor(turist_id);
            string domloc = vfu.GetOrasDistribuitor(turist_id);
            string domstr = vfu.GetStradaDistribuitor(turist_id);
            string domnr = vfu.GetNrAdresaDistribuitor(turist_id);
            string tip_act_id = vfu.GetTipActIdDistribuitor(turist_id);

            // The identity-document string is split the same way: for "AB 123456" the first token
            // "AB" fills the SERIA cell and "123456" fills the Nr. cell, and tokens after the
            // second are ignored.
            string[] regcom_parts = vfuvf.GetRegComDistribuitor(turist_id).Split(' ');
            string nrhotincrom = regcom_parts[0];
            string nrhotincrom_comp = "";
            if (regcom_parts.Length>1)
            {
                nrhotincrom_comp = regcom_parts[1];
            }


            // The output folder is created first because FileStream with FileMode.Create does not
            // create missing directories.
            if (!Directory.Exists(vfu.root_path + "/Fisa_de_cazare"))
            {
                Directory.CreateDirectory(vfu.root_path + "/Fisa_de_cazare");
            }

            // The name passes through vfu.ClearString with a limit of 20 before its spaces become
            // underscores. Month and day are not zero-padded, so month 3, day 5 gives "_3_5.pdf".
            // The same guest printed twice on one day maps to the same name, and FileMode.Create
            // overwrites the earlier file.
            String filename = vfu.root_path + "/Fisa_de_cazare/" + "Fisa_De_Cazare_" + vfu.ClearString(nume + "_" + prenume, 20).Replace(" ", "_") + "_" +
                DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".pdf";

            // Document metadata is set here, before Open, because iText takes author, subject and
            // creator only before the document is opened.
            Document document = new Document(PageSize.A4);
            document.AddAuthor("Zalvaren WebSolutions [http://www.elnotix.example]");
            document.AddSubject("ObneTra FisaDeCazare Printer");
            document.AddCreator("Imperial Rooms 1.0.1.2");

            try
            {
                // The writer must be attached before Open so page content goes into the file
                // stream; a missing path or locked file throws IOException, which is caught below.
                PdfWriter.GetInstance(document, new FileStream(filename,FileMode.Create));
                document.Open();
                // The form is one eight-column table. In every row the colspans add up to eight
                // (4+4, 8, 2+6, 1+1+2+1+2+1 and so on); changing a span without rebalancing its
                // row shifts every later cell into the wrong column.
                Table dataTable = new Table(8);
                // The widths are relative weights: they total 315, so the first column gets 60/315
                // of the page width, which WidthPercentage 100 stretches across the full text
                // area.
                float[] widths = { 60f, 35f, 40f, 40f, 20f, 40f, 40f, 40f };
                dataTable.Widths = widths;
                dataTable.WidthPercentage = 100;
                dataTable.BorderWidth = 0;
                dataTable.Cellspacing = 2;
                dataTable.CellsFitPage = false;
                // If a row is left short of eight columns, iTextSharp pads it with empty cells
                // instead of leaving a gap.
                dataTable.AutoFillEmptyCells = true;

                // Header row: the unit text from vfu.GetHeadText on the left and the room name on
                // the right, each spanning half the table.
                Cell cell = new Cell(new Phrase(10, "Unitatea: " + vfu.GetHeadText(), FontFactory.GetFont("Courier", 12)));
                cell.Colspan = 4;
                // Border flags are added together: the first cell of a row gets the left border
                // and the last gets the right one, so each row closes a boxed frame around the
                // form.
                cell.Border = Rectangle.TOP_BORDER + Rectangle.LEFT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                string camere_no = vfu.GetNumeCamera(camera_id);

                cell = new Cell(new Phrase(8, "ROOM No. " + camere_no, FontFactory.GetFont("Courier", 12)));
                cell.Colspan = 4;
                cell.Border = Rectangle.TOP_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                dataTable.AddCell(cell);

                // Three full-width title rows follow, with side borders only; the last one adds
                // the bottom border that closes the header box.
                cell = new Cell(new Phrase(8, "Fisa de anuntare a sosirii si plecarii", FontFactory.GetFont("Courier", 12)));
                cell.Colspan = 8;
                cell.Border = Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "REGISTRATION FORM - ANMELDUNG - FORMULAIRE", FontFactory.GetFont("Courier", 10)));
                cell.Colspan = 8;
                cell.Border = Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "TO BE COMPLETED ON ARRIVAL AND DEPARTURE - AUSZUFULLEN BEI DER ANKUNFT UND ABREISE - POUR COMPLETER A L'ARRIVEE ET AU DEPART", FontFactory.GetFont("Courier", 6)));
                cell.Colspan = 8;
                cell.Border = Rectangle.BOTTOM_BORDER + Rectangle.LEFT_BORDER + Rectangle.RIGHT_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                // Each field is a label cell in 8pt Courier with four language lines, followed by
                // a value cell in bold (style 1) Courier.
                cell = new Cell(new Phrase(8, "NUMELE SI PRENUMELE\nSURNAME AND CHRISTIAN NAME\nNAME UND VORNAME\nNOME ET PRENOME", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 2;
                cell.Border = Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                // The name row gives the label two columns and the upper-cased full name the
                // remaining six.
                cell = new Cell(new Phrase(8, nume.ToUpper() + " " + prenume.ToUpper(), FontFactory.GetFont("Courier", 10, 1)));
                cell.Colspan = 6;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "DATA NASTERII\nDATE OF BIRTH\nGEBURTSDATUM\nDATE DE NAISSANCE", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                // The birth date uses the same client date format as the arrival and departure
                // dates.
                cell = new Cell(new Phrase(8, naschere.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 8, 1)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "LOCUL NASTERII\nPLACE OF BIRTH\nGEBURTSORT\nLIEU DE NAISSANCE", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 2;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, locnast.ToUpper(), FontFactory.GetFont("Courier", 8, 1)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "CETATENIA\nNATIONALITY\nSTAATSANGEHORIGKEIT\nNATIONALITE", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 2;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                // The same tara value fills both the nationality cell here and the residence
                // country cell below.
                cell = new Cell(new Phrase(8, tara.ToUpper(), FontFactory.GetFont("Courier", 8, 1)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                // The residence row uses all eight single columns: label and value pairs for
                // locality, street, number and country.
                cell = new Cell(new Phrase(8, "DOMICILIUL: LOCALITATEA\nRESIDENCE: LOCALITY\nWOHNSITZ: ORT\nDOMICILE: LOCALITE", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, domloc.ToUpper(), FontFactory.GetFont("Courier", 8, 1)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "STRADA\nSTREET\nSTRASSE\nRUE", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, domstr.ToUpper(), FontFactory.GetFont("Courier", 8, 1)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Nr.\nNo.\nNr.\nNo.", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, domnr.ToUpper(), FontFactory.GetFont("Courier", 8, 1)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "TARA\nCOUNTRY\nLAND\nPAYS", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, tara.ToUpper(), FontFactory.GetFont("Courier", 8, 1)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                // The arrival, departure and purpose row: the purpose label spans three columns,
                // so its value has only the last one.
                cell = new Cell(new Phrase(8, "DATA SOSIRII\nDATE OF ARRIVAL\nANKUNFTSDATUM\nDATE D'ARRIVE", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, sosire.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 8, 1)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "DATA PLECARII\nDATE OF DEPARTURE\nABREISEDATUM\nDATE DE DEPART", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, plecare.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 8, 1)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "SCOPUL CALATORIEI IN ROMANIA\nPURPOSE OF TRAVELLING TO ROMANIA\nZWECK DER REISE NACH RUMANIEN\nMOTIVE DE VOTRE VOYAGE EN ROUMANIE", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 3;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, scop_cal_desc.ToUpper(), FontFactory.GetFont("Courier", 8, 1)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                // The identity row shows the document type, then the series (three columns wide),
                // then the document number split from the identity-document string.
                cell = new Cell(new Phrase(8, "ACT DE IDENTITATE\nIDENTITY CARD\nPERSONALAUSWEIS\nPAPIERS D'IDENTITE", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, tip_act_id.ToUpper(), FontFactory.GetFont("Courier", 8, 1)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "SERIA\nSERIES\nSERIE\nSERIE", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, nrhotincrom.ToUpper(), FontFactory.GetFont("Courier", 8, 1)));
                cell.Colspan = 3;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Nr.\nNo.\nNr.\nNo.", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, nrhotincrom_comp.ToUpper(), FontFactory.GetFont("Courier", 8, 1)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                dataTable.AddCell(cell);

                // The signature row leaves dotted lines for the tourist and puts the logged-in
                // employee's name above the receptionist's line.
                cell = new Cell(new Phrase(8, "SEMNATURA TURISTULUI\nTOURIST'S SIGNATURE\nUNTERSCHRIFT DES TOURISTEN\nSIGNATURE DU TOURISTE", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 2;
                cell.Border = Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "\n\n\n...........", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "SEMNATURA RECEPTIONERULUI\nRECEPTIONIST'S SIGNATURE\nUNTERSCHRIFT DES EMPFANGSCHEFS\nSIGNATURE DU RECEPTIONNAIRE", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 4;
                cell.Border = Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                // The receptionist is looked up from vfuvf.loggeduserid at print time, not passed
                // in by the caller.
                cell = new Cell(new Phrase(8, vfu.GetNumeAngajat(vfuvf.loggeduserid) + "\n\n\n...........", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                // The legal text block is optional: it appears only if gdpr.txt exists directly
                // under root_path.
                string fgdpr = vfu.root_path + "/gdpr.txt";
                if (File.Exists(fgdpr))
                {

                    // A blank borderless full-width row with leading 20 separates the framed form
                    // from the legal text.
                    cell = new Cell(new Phrase(20, " ", FontFactory.GetFont("Courier", 8)));
                    cell.Colspan = 8;
                    cell.Border = Rectangle.NO_BORDER;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    dataTable.AddCell(cell);

                    StreamReader vfmsgr = File.OpenText(fgdpr);
                    string str_gdpr = String.Empty;
                    // Each line of the file becomes its own borderless full-width row, so the line
                    // breaks in the file are kept. An empty file adds only the spacer row.
                    while ((str_gdpr = vfmsgr.ReadLine()) != null)
                    {
                        cell = new Cell(new Phrase(10, str_gdpr, FontFactory.GetFont("Courier", 8)));
                        cell.Colspan = 8;
                        cell.Border = Rectangle.NO_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        dataTable.AddCell(cell);
                    }
                    vfmsgr.Close();
                    vfmsgr.Dispose();
                }

                // Footer row, not framed: program name and vfu.VersionNumber on the left half,
                // regulation reference on the right half.
                cell = new Cell(new Phrase(8, "Generat de ELNOTIX::Imperial Rooms v." + vfu.VersionNumber + " /// www.elnotix.example", FontFactory.GetFont("Courier", 6)));
                cell.Colspan = 4;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                dataTable.AddCell(cell);

                cell = new Cell(new Phrase(8, "Conform H.G. nr.237/2001", FontFactory.GetFont("Courier", 8)));
                cell.Colspan = 4;
                cell.Border = Rectangle.NO_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                dataTable.AddCell(cell);

                // The table is added to the document only after all its rows are built; if an
                // exception is thrown before this point, no table is added.
                document.Add(dataTable);
            }
            catch (DocumentException de)
            {
                // Only DocumentException and IOException are caught, and they are reported to
                // standard error; any other exception leaves the method without reaching Close
                // below.
                Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Close finishes the PDF and writes it out; it runs after both catch blocks.
            document.Close();
            // The path is returned whether or not the write succeeded, so a caught failure still
            // hands back a file name.
            return filename;
        }

    }
}
