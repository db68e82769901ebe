using System;
using System.IO;
using System.Data;
using System.Windows;
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;

using iTextSharp.text;
using iTextSharp.text.pdf;

using ObneTra;

namespace Hotel
{
/// <summary>
/// Keeps the database connection and the utility object for the lifetime of the instance; each
/// print call reads its grid from its own parameter.
/// </summary>
public class RaportMiscariPrinter
{
	/// <summary>
	/// Used only to read the country list; it must already be open when a print method runs.
	/// </summary>
	FbConnection vfdbcon;
	/// <summary>
	/// Log target for exceptions caught while writing the CSV report.
	/// </summary>
	vflog mylog;
	/// <summary>
	/// Supplies the root path, the country count, the firm name, the country long names and the
	/// client date format.
	/// </summary>
	HotelUtils vfu;
	/// <summary>
	/// Overwritten by each print call; the methods read their parameter, not this field.
	/// </summary>
	DataGridView dgv;

	public RaportMiscariPrinter( FbConnection vfdbcon, HotelUtils vfu )
	{
		this.vfdbcon = vfdbcon;
		this.vfu = vfu;
		mylog = new vflog();
	} /* END FUNCTION */

	
	/// <summary>
	/// The title is "Raport miscari pe" plus either " camera X" or " camere", and headtext is
	/// appended with no separator, so any spacing must be part of headtext.
	/// </summary>
	public string PrintRaport( DataGridView dgv, string camera, string headtext )
	{
	this.dgv = dgv;

	int total;
	// Both arrays are sized by this count, and the reader below fills them in query order, one
	// slot per country row.
	total = vfu.GetTotalCountry();
	string[] iso;
	int[] nrclienti;
	IDataReader mreader;
	IDbCommand mcom;
	
	iso = new string[total];
	nrclienti = new int[total];

	mcom = vfdbcon.CreateCommand();
	mcom.CommandText = "SELECT ISO FROM COUNTRY_LIST ORDER BY ISO";
	mreader = mcom.ExecuteReader();
	int iiso=0;  
	while( mreader.Read() )
	{
		// A NULL ISO value is stored as "N/A", so no grid country can match it unless the grid
		// holds that same text.
		string taraname = "N/A";
		if( !mreader.IsDBNull(0) ) {
			taraname = mreader.GetString(0);  }
		iso[iiso] = taraname;
		nrclienti[iiso] = 0;
		iiso++;	} /* END READER */
	// The reader is closed and disposed, then the command, before any file work begins.
	mreader.Close();
	mreader.Dispose();
	mcom.Dispose();
	
	/* creez directorul RapoartMiscari */
	if( !Directory.Exists(vfu.root_path + "/RapoartMiscari")) {
		Directory.CreateDirectory(vfu.root_path + "/RapoartMiscari");  }

	/* numele raportului */
	string repname;
	// Month and day are not zero-padded, so month 3 and day 5 give a name ending in "_3_5.pdf".
	repname = vfu.root_path + "/RapoartMiscari/RaportMiscari_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".pdf";

	/* initializez documentul */
	Document doc = new Document(PageSize.A4.Rotate());
	// These strings only fill the PDF's document information fields and do not appear on the page.
	doc.AddAuthor("Example Soft [http://www.examplesoft.example]");
	doc.AddSubject("ObneTra RaportMiscari Printer");
	doc.AddCreator("Bluecrest Lodge 1.0.1.1");

	// Only DocumentException and IOException are caught; either is printed to standard error, then
	// the document is still closed and the path returned.
	try
	{
		/* declar FileStream ca scriitor */
		PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(repname, FileMode.Create));
		
		/* deschid documentul */
		doc.Open();

		/* tabel cu 12 coloane */
		Table taburi = new Table(12);

		/* latimile coloanelor */
		float[] widths = new float[] {15f,20f,25f,25f,25f,25f,10f,40f,40f,20f,40f,40f};
		// There are twelve relative widths, one per column, summing to 325; a width of 40
		// therefore takes about 12.3 percent of the table width.
		taburi.Widths = widths;

		/* latimea intregului tabel */
		taburi.WidthPercentage = 100f;

		/* border */
		taburi.BorderWidth = 0f;
		// Cell spacing of 1 and padding of 0 keep the borders close to the text in this dense
		// 8-point table.
		taburi.Cellspacing = 1;
		taburi.Cellpadding = 0;

		taburi.CellsFitPage = false;
		// Pads any incomplete row with empty cells, so a row whose colspans fall short of 12 still
		// lays out as a full row.
		taburi.AutoFillEmptyCells = true;

		/* cell */
		Cell cel = new Cell(
				new Chunk( vfu.GetNumeFirma(), FontFactory.GetFont("Courier",12,Font.BOLD) )
		);
		// A colspan of 12 makes the firm name fill a full row of its own.
		cel.Colspan = 12;
		// BOX draws all four sides, marking this top row off as the report heading.
		cel.Border = Rectangle.BOX;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		// For example, camera "12" gives "Raport miscari pe camera 12", and an empty camera gives
		// "Raport miscari pe camere".
		string t = "Raport miscari pe";
		if( camera != "" ) {
			t = t + " camera " + camera;
		} else {
			t = t + " camere";
		}

		t = t + headtext;

		/* COLOANA 1 */
		cel = new Cell(
				new Chunk( t, FontFactory.GetFont("Courier",12,Font.BOLD) )
		);
		cel.Colspan = 12;
		// Border 14 is bottom (2) plus left (4) plus right (8), with no top, so this row adds no
		// second line under the boxed heading.
		cel.Border = 14;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		/* Nr. */
		cel = new Cell(
			new Chunk("Nr.", FontFactory.GetFont("Courier",8,Font.BOLD))
		);
		// This starts the 12-cell header row; only the first cell uses border 14, which adds the
		// left edge.
		cel.Colspan = 1;
		cel.Border = 14;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		/* Camera */
		cel = new Cell(
			new Chunk("Camera", FontFactory.GetFont("Courier",8,Font.BOLD))
		);
		cel.Colspan = 1;
		// Border 10 is bottom (2) plus right (8), so neighbouring cells share one vertical line
		// instead of drawing two.
		cel.Border = 10;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		/* rez de la */
		cel = new Cell(
			new Chunk("Rez. de la", FontFactory.GetFont("Courier",8,Font.BOLD))
		);
		cel.Colspan = 1;
		cel.Border = 10;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		/* rez pina la */
		cel = new Cell(
			new Chunk("Rez. pina la", FontFactory.GetFont("Courier",8,Font.BOLD))
		);
		cel.Colspan = 1;
		cel.Border = 10;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		/* Check IN */
		cel = new Cell(
			new Chunk("Check IN", FontFactory.GetFont("Courier",8,Font.BOLD))
		);
		cel.Colspan = 1;
		cel.Border = 10;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		/* Check OUT */
		cel = new Cell(
			new Chunk("Check OUT", FontFactory.GetFont("Courier",8,Font.BOLD))
		);
		cel.Colspan = 1;
		cel.Border = 10;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		/* nopti */
		cel = new Cell(
			new Chunk("Nopti", FontFactory.GetFont("Courier",8,Font.BOLD))
		);
		cel.Colspan = 1;
		cel.Border = 10;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		/* client */
		cel = new Cell(
			new Chunk("Client", FontFactory.GetFont("Courier",8,Font.BOLD))
		);
		cel.Colspan = 1;
		cel.Border = 10;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		/* facturat pe */
		cel = new Cell(
			new Chunk("Facturat pe", FontFactory.GetFont("Courier",8,Font.BOLD))
		);
		cel.Colspan = 1;
		cel.Border = 10;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		/* tara */
		cel = new Cell(
			new Chunk("Tara", FontFactory.GetFont("Courier",8,Font.BOLD))
		);
		cel.Colspan = 1;
		cel.Border = 10;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		/* factura */
		cel = new Cell(
			new Chunk("Factura", FontFactory.GetFont("Courier",8,Font.BOLD))
		);
		cel.Colspan = 1;
		cel.Border = 10;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		/* garantat */
		cel = new Cell(
			new Chunk("Garantat", FontFactory.GetFont("Courier",8,Font.BOLD))
		);
		cel.Colspan = 1;
		cel.Border = 10;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		// Sums the parsed nights of every printed row for the total line after the loop.
		int totalnopti = 0;

		// Rows with a null room are skipped, but the row number shown is i+1, so if row 2 is
		// skipped the numbers read 1, 3.
		for(int i=0; i<dgv.Rows.Count; i++) {
			if( dgv.Rows[i].Cells["CameraColumn"].Value != null ) {

			/* nr. crt */
			cel = new Cell(
				new Chunk((i+1).ToString(), FontFactory.GetFont("Courier",8))
			);
			cel.Colspan = 1;
			cel.Border = 14;
			cel.HorizontalAlignment = Element.ALIGN_LEFT;
			taburi.AddCell(cel);

			/* camera */
			cel = new Cell(
				new Chunk(dgv.Rows[i].Cells["CameraColumn"].Value.ToString(), FontFactory.GetFont("Courier",8))
			);
			cel.Colspan = 1;
			cel.Border = 10;
			cel.HorizontalAlignment = Element.ALIGN_LEFT;
			taburi.AddCell(cel);

			/* rezervat de la */
			cel = new Cell(
				new Chunk(dgv.Rows[i].Cells["DataInColumn"].Value.ToString(), FontFactory.GetFont("Courier",8))
			);
			cel.Colspan = 1;
			cel.Border = 10;
			cel.HorizontalAlignment = Element.ALIGN_LEFT;
			taburi.AddCell(cel);

			/* rezervat pana la */
			cel = new Cell(
				new Chunk(dgv.Rows[i].Cells["DataOutColumn"].Value.ToString(), FontFactory.GetFont("Courier",8))
			);
			cel.Colspan = 1;
			cel.Border = 10;
			cel.HorizontalAlignment = Element.ALIGN_LEFT;
			taburi.AddCell(cel);

			/* check in */
			cel = new Cell(
				new Chunk(dgv.Rows[i].Cells["CheckInColumn"].Value.ToString(), FontFactory.GetFont("Courier",8))
			);
			cel.Colspan = 1;
			cel.Border = 10;
			cel.HorizontalAlignment = Element.ALIGN_LEFT;
			taburi.AddCell(cel);

			/* check out */
			cel = new Cell(
				new Chunk(dgv.Rows[i].Cells["CheckOutColumn"].Value.ToString(), FontFactory.GetFont("Courier",8))
			);
			cel.Colspan = 1;
			cel.Border = 10;
			cel.HorizontalAlignment = Element.ALIGN_LEFT;
			taburi.AddCell(cel);

			/* nopti */
			int nopti = 0;
			// A nights value that does not parse as an integer shows as 0 and adds nothing to the
			// total.
			try {
			nopti = int.Parse(dgv.Rows[i].Cells["NoptiColumn"].Value.ToString());
			} catch( Exception ) {
			}
			totalnopti += nopti;
			cel = new Cell(
				new Chunk(nopti.ToString(), FontFactory.GetFont("Courier",8))
			);
			cel.Colspan = 1;
			cel.Border = 10;
			cel.HorizontalAlignment = Element.ALIGN_LEFT;
			taburi.AddCell(cel);

			/* client */
			cel = new Cell(
				new Chunk(dgv.Rows[i].Cells["ClientColumn"].Value.ToString(), FontFactory.GetFont("Courier",8))
			);
			cel.Colspan = 1;
			cel.Border = 10;
			cel.HorizontalAlignment = Element.ALIGN_LEFT;
			taburi.AddCell(cel);

			/* facturat pe */
			cel = new Cell(
				new Chunk(dgv.Rows[i].Cells["FacturatNumeColumn"].Value.ToString(), FontFactory.GetFont("Courier",8))
			);
			cel.Colspan = 1;
			cel.Border = 10;
			cel.HorizontalAlignment = Element.ALIGN_LEFT;
			taburi.AddCell(cel);

			/* tara */
			String tara = dgv.Rows[i].Cells["TaraColumn"].Value.ToString();
			// Every ISO entry equal to the row's country is incremented; a country missing from
			// the list is still printed but counted nowhere.
			for( int j=0; j<iso.Length; j++ ) {
				if( iso[j] == tara ) {
					nrclienti[j]++;	}	   }
			cel = new Cell(
				new Chunk(tara, FontFactory.GetFont("Courier",8))
			);
			cel.Colspan = 1;
			cel.Border = 10;
			cel.HorizontalAlignment = Element.ALIGN_LEFT;
			taburi.AddCell(cel);

			/* factura */
			cel = new Cell(
				new Chunk(dgv.Rows[i].Cells["FacturaColumn"].Value.ToString(), FontFactory.GetFont("Courier",8,Font.BOLD))
			);
			cel.Colspan = 1;
			cel.Border = 10;
			cel.HorizontalAlignment = Element.ALIGN_LEFT;
			taburi.AddCell(cel);

			/* garantat */
			cel = new Cell(
				new Chunk(dgv.Rows[i].Cells["GarantatColumn"].Value.ToString(), FontFactory.GetFont("Courier",8,Font.BOLD))
			);
			cel.Colspan = 1;
			cel.Border = 10;
			cel.HorizontalAlignment = Element.ALIGN_LEFT;
			taburi.AddCell(cel);

			/* obs */
			cel = new Cell(
				new Chunk("Observatii: " + dgv.Rows[i].Cells["ObsColumn"].Value.ToString(), FontFactory.GetFont("Courier",8,Font.BOLD))
			);
			// The observations line spans all 12 columns under its stay, centred, with border 14
			// to close the row block.
			cel.Colspan = 12;
			cel.Border = 14;
			cel.HorizontalAlignment = Element.ALIGN_CENTER;
			taburi.AddCell(cel);
			} // END IF
		} // END FOR

		/* total nopti */
		cel = new Cell(
			new Chunk("Total Nopti:", FontFactory.GetFont("Courier",8))
		);
		// The label and the value each span 6 columns, so together they fill one 12-column row
		// with no borders.
		cel.Colspan = 6;
		cel.Border = Rectangle.NO_BORDER;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);
		cel = new Cell(
			new Chunk(totalnopti.ToString(), FontFactory.GetFont("Courier",8))
		);
		cel.Colspan = 6;
		cel.Border = Rectangle.NO_BORDER;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		/* clienti pe tari */
		for( int jt=0; jt<iso.Length; jt++ ) {
			// Only countries with at least one client get a line, and they appear in the list's
			// ISO order: code in 1 column, long name in 4 and count in 7, adding up to 12.
			if( nrclienti[jt] > 0 ) {
		cel = new Cell(
			new Chunk(iso[jt], FontFactory.GetFont("Courier",8))
		);
		cel.Colspan = 1;
		cel.Border = Rectangle.NO_BORDER;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);
		cel = new Cell(
			new Chunk(vfu.GetCountryLongName(iso[jt]), FontFactory.GetFont("Courier",8))
		);
		cel.Colspan = 4;
		cel.Border = Rectangle.NO_BORDER;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);
		cel = new Cell(
			new Chunk(nrclienti[jt].ToString(), FontFactory.GetFont("Courier",8))
		);
		cel.Colspan = 7;
		cel.Border = Rectangle.NO_BORDER;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);
			} // END IF
		} // END FOR

		/* COPYRIGHT */
		cel = new Cell(
				new Chunk( "(c)" + DateTime.Now.Year + " Bluecrest Lodge", FontFactory.GetFont("Courier",6) )
		);
		// A small 6-point line spanning the full width ends the table.
		cel.Colspan = 12;
		cel.Border = Rectangle.NO_BORDER;
		cel.HorizontalAlignment = Element.ALIGN_LEFT;
		taburi.AddCell(cel);

		/* add table to doc */
		doc.Add(taburi);
	}
	catch(DocumentException de) 
	{
		System.Console.Error.WriteLine(de.Message);
	}
	catch(IOException ioe)
	{
		System.Console.Error.WriteLine(ioe.Message);
	}

	/* close doc */ 
	doc.Close();

	// The path is returned even when writing failed, so the file may be missing or incomplete.
	return repname;
	}


	/* print CSV raport */
	public string PrintRaportCsv( DataGridView dgv, string camera, DateTime dela, DateTime pinala )
	{
	// Loads the country list the same way as the PDF method; the title takes the period from the
	// two dates instead of a caller-supplied text.
	this.dgv = dgv;
	int total;
	total = vfu.GetTotalCountry();
	string[] iso;
	int[] nrclienti;
	IDataReader mreader;
	IDbCommand mcom;
	
	iso = new string[total];
	nrclienti = new int[total];

	mcom = vfdbcon.CreateCommand();
	mcom.CommandText = "SELECT ISO FROM COUNTRY_LIST ORDER BY ISO";
	mreader = mcom.ExecuteReader();
	int iiso=0;  
	while( mreader.Read() )
	{
		string taraname = "N/A";
		if( !mreader.IsDBNull(0) ) {
			taraname = mreader.GetString(0);  }
		iso[iiso] = taraname;
		nrclienti[iiso] = 0;
		iiso++;	} /* END READER */
	mreader.Close();
	mreader.Dispose();
	mcom.Dispose();
	
	/* creez directorul RapoartMiscariCsv */
	if( !Directory.Exists(vfu.root_path + "/RapoartMiscariCsv")) {
		Directory.CreateDirectory(vfu.root_path + "/RapoartMiscariCsv");  }

	/* numele raportului */
	string repname;
	repname = vfu.root_path + "/RapoartMiscariCsv/RaportMiscari_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".csv";
	// The old file is deleted first so that AppendText starts from an empty file rather than
	// adding to an earlier report.
	if( File.Exists(repname) ) {
		File.Delete(repname);  }
	StreamWriter file = File.AppendText(repname);

	/* write csv file */
	try
	{
		string t = "Raport miscari pe";
		if( camera != "" ) {
			t = t + " camera " + camera;
		} else {
			t = t + " camere";
		}

		// The newline sits inside a quoted field, so spreadsheet programs show the title as one
		// cell on two lines; both dates use the utility's client date format.
		t = t + "\npe perioada " + dela.ToString(vfu.clientdateformat) + " - " + pinala.ToString(vfu.clientdateformat);
		// The title is followed by twelve empty quoted fields, giving the 13 columns of the header
		// line below.
		file.WriteLine("\"" + t + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"");

		/* COLOANA 1 */
		file.WriteLine("\"Nr.\",\"Camera\",\"Rez. de la\",\"Rez. pina la\",\"Check IN\",\"Check OUT\",\"Nopti\",\"Client\",\"Facturat pe\",\"Tara\",\"Factura\",\"Garantat\",\"Observatii\"");

		/* write data */
		int totalnopti = 0;
		for(int i=0; i<dgv.Rows.Count; i++) {
			if( dgv.Rows[i].Cells["CameraColumn"].Value != null ) {
				/* nopti */
				int nopti = 0;
				try {
				// As in the PDF, a nights value that does not parse counts as 0.
				nopti = int.Parse(dgv.Rows[i].Cells["NoptiColumn"].Value.ToString());
				} catch( Exception ) {
				}
				totalnopti += nopti;

				/* tara */
				String tara = dgv.Rows[i].Cells["TaraColumn"].Value.ToString();
				for( int j=0; j<iso.Length; j++ ) {
					if( iso[j] == tara ) {
						nrclienti[j]++;	}	   }

				/* csv */
				file.WriteLine("\"" + (i+1).ToString() + "\",\"" + dgv.Rows[i].Cells["CameraColumn"].Value.ToString() + "\",\"" +
						dgv.Rows[i].Cells["DataInColumn"].Value.ToString() + "\",\"" +
						dgv.Rows[i].Cells["DataOutColumn"].Value.ToString() + "\",\"" +
						dgv.Rows[i].Cells["CheckInColumn"].Value.ToString() + "\",\"" +
						dgv.Rows[i].Cells["CheckOutColumn"].Value.ToString() + "\",\"" +
						nopti.ToString() + "\",\"" +
						dgv.Rows[i].Cells["ClientColumn"].Value.ToString() + "\",\"" +
						dgv.Rows[i].Cells["FacturatNumeColumn"].Value.ToString() + "\",\"" +
						tara + "\",\"" +
						dgv.Rows[i].Cells["FacturaColumn"].Value.ToString() + "\",\"" +
						dgv.Rows[i].Cells["GarantatColumn"].Value.ToString() + "\",\"" +
						dgv.Rows[i].Cells["ObsColumn"].Value.ToString() + "\"" );
			} // END IF
		} // END FOR
		// The total sits in the seventh field, under the "Nopti" header.
		file.WriteLine("\"Total nopti:\",\"\",\"\",\"\",\"\",\"\",\"" + totalnopti.ToString() + "\",\"\",\"\",\"\",\"\",\"\",\"\"");

		/* clienti pe tari */
		file.WriteLine("\"--\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"");
		for( int jt=0; jt<iso.Length; jt++ ) {
			if( nrclienti[jt] > 0 ) {
				// Each country line holds the ISO code, the long name and the count in its first
				// three fields, then empty fields.
				file.WriteLine("\"" + iso[jt] + "\",\"" + vfu.GetCountryLongName(iso[jt]) + "\",\"" + 
						nrclienti[jt].ToString() + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"");
			} // END IF
		} // END FOR

		/* ----- */
		file.WriteLine("\"--\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"");
		/* COPYRIGHT */
		file.WriteLine("\"(c)" + DateTime.Now.Year + " Bluecrest Lodge\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"");
		// Closing flushes the writer; this is reached only when no exception was thrown earlier in
		// the block.
		file.Close();
		file.Dispose();
	}
	catch(Exception vfce) 
	{
		// Any exception is written to the log with its full text, and the caller still receives
		// the path.
		mylog.LogMessage("RAPORT.HOT " + vfce.ToString() );
	}
	return repname;
	}


} // END CLASS

} // END NAMESPACE 
