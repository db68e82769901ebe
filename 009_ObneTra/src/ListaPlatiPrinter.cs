/*
 * Builds a PDF list of payments for a date range from the rows of a WinForms grid. The public
 * PrintPlati overload stores the grid and the period in fields and makes sure a ListePlati folder
 * exists under vfu.root_path. It then names the file from the current time plus a random
 * three-digit number, opens an A4 iTextSharp document and adds the table made by the private
 * PrintPlati overload. That overload reads the stored dgv, from and to, so it only works once the
 * public overload has set them. Document and IO errors are written to standard error, and the path
 * is returned either way.
 */
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ObneTra
{
  public class ListaPlatiPrinter
	{
		FbConnection vfdbcon;
		vflog mylog;
		VFUtils vfu;

      /// <summary>
      /// Set by the public PrintPlati; the private table builder walks its rows.
      /// </summary>
      DataGridView dgv;

      /// <summary>
      /// Captured when the instance is constructed, not when a list is printed.
      /// </summary>
      DateTime data_emiterii = DateTime.Now;
		public ListaPlatiPrinter(FbConnection vfdbcon, VFUtils vfu)
		{
			this.vfdbcon = vfdbcon;
			this.vfu = vfu;

			mylog = new vflog();
		}

		/// <summary>
		/// Turns separators and brackets into spaces, drops quote marks, then collapses space runs
		/// into underscores. For example, "A (B)/C" becomes "A  B  C" after the first pass and
		/// "A_B_C" after the collapsing. A null orig throws on the first Replace.
		/// </summary>
		public string removeSpecialCharacters(string orig)
		{
			string stf = orig.Replace("\\", " ");
			stf = stf.Replace("(", " ");
			stf = stf.Replace(")", " ");
			stf = stf.Replace("/", " ");
			stf = stf.Replace("-", " ");
			stf = stf.Replace(",", " ");
			stf = stf.Replace(">", " ");
			stf = stf.Replace("<", " ");
			stf = stf.Replace("-", " ");
			stf = stf.Replace("&", " ");
			stf = stf.Replace("'", "");
			stf = stf.Replace("\"", "");
			stf = stf.Replace("’", "");

			// The three-space run is replaced first, so runs of one to three spaces each become a
			// single "_". A run of four becomes "__": the first three give "_", and the single
			// space left over gives another "_".
			stf = stf.Replace("   ", "_");
			stf = stf.Replace("  ", "_");
			stf = stf.Replace(" ", "_");
			stf = stf.Trim(new char[] { ' ' });

			return stf;
		}

		/// <summary>
		/// Cuts the text into pieces of strlength characters, each followed by "\n", and stops at
		/// the first remainder shorter than strlength. For example, ("abcdefg", 3) gives
		/// "abc\ndef\ng", and ("abcdef", 3) gives "abc\ndef\n" because the empty remainder is
		/// appended last. It expects a positive strlength.
		/// </summary>
		string SplitString(string str2split, int strlength)
		{
			string result = "";

			bool check = false;
			while (!check)
			{
				if (str2split.Length < strlength)
				{
					result += str2split;
					check = true;
				}
				else
				{
					result += str2split.Substring(0, strlength);
					result += "\n";

					str2split = str2split.Substring(strlength);
					check = false;
				}
			}

			return result;
		}

		/// <summary>
		/// Lays out six columns: a boxed heading, a period line, column titles, one row per grid
		/// row that has an id, and a closing total row spanning all columns.
		/// </summary>
		Table PrintPlati()
		{
			Table table = new Table(6);

			// These are relative widths that sum to 470, so the last column gets about 43% of the
			// table width.
			float[] widths = new float[] { 60f, 50f, 40f, 80, 40, 200};

			table.Widths = widths;

			table.WidthPercentage = 100;
			table.BorderWidth = 0;
			table.Cellspacing = 2;
			table.CellsFitPage = true;
			table.AutoFillEmptyCells = true;

			Cell cell = new Cell(new Phrase(10f, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
			cell.Colspan = 6;
			cell.Border = Cell.BOX;
			cell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(cell);

			// from and to come from the fields set by the public overload, formatted with
			// vfu.clientdateformat.
			string ca = "Lista platilor pe perioada "+from.ToString(vfu.clientdateformat)+" - "+to.ToString(vfu.clientdateformat);
			cell = new Cell(new Phrase(10f, ca, FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
			cell.Colspan = 6;
			// The boxed cell above already draws the top line, so this cell adds only its sides
			// and bottom.
			cell.Border = Cell.LEFT_BORDER | Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
			cell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(cell);

			// Each title cell draws left and bottom borders, and only the last one adds a right
			// border, so neighbouring cells share one vertical line.
			cell = new Cell(new Phrase(10f, "Data", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
			cell.Colspan = 1;
			cell.Border = Cell.LEFT_BORDER | Cell.BOTTOM_BORDER;
			cell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(cell);

			cell = new Cell(new Phrase(10f, "Document", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
			cell.Colspan = 1;
			cell.Border = Cell.LEFT_BORDER | Cell.BOTTOM_BORDER;
			cell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(cell);

			cell = new Cell(new Phrase(10f, "Suma", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
			cell.Colspan = 1;
			cell.Border = Cell.LEFT_BORDER | Cell.BOTTOM_BORDER;
			cell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(cell);

			cell = new Cell(new Phrase(10f, "Furnizor", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
			cell.Colspan = 1;
			cell.Border = Cell.LEFT_BORDER | Cell.BOTTOM_BORDER;
			cell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(cell);

			cell = new Cell(new Phrase(10f, "Plata", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
			cell.Colspan = 1;
			cell.Border = Cell.LEFT_BORDER | Cell.BOTTOM_BORDER;
			cell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(cell);

			string cell_text = "Reprezentand";

			cell = new Cell(new Phrase(10f, cell_text, FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
			cell.Colspan = 1;
			cell.Border = Cell.LEFT_BORDER | Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
			cell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(cell);

			decimal tot_sum = 0;
			
			// Rows whose Ch_IdColumn value is null are skipped. In the rows kept, every other
			// listed column must have a value, or ToString throws.
			for (int i = 0; i < dgv.Rows.Count; i++)
			{
				if(dgv.Rows[i].Cells["Ch_IdColumn"].Value != null)
				{
					string ch_data = dgv.Rows[i].Cells["Ch_DataColumn"].Value.ToString();
					string ch_chit = dgv.Rows[i].Cells["Ch_ChitNrColumn"].Value.ToString();
					// decimal.Parse follows the current culture. A FormatException here is not a
					// DocumentException or an IOException, so it leaves the public method
					// uncaught.
					decimal suma = decimal.Parse(dgv.Rows[i].Cells["Ch_SumaColumn"].Value.ToString());
					string furnizor = dgv.Rows[i].Cells["Ch_ClientColumn"].Value.ToString();
					string plata = dgv.Rows[i].Cells["Ch_ModeColumn"].Value.ToString();
					string reprezentand = dgv.Rows[i].Cells["Ch_RepColumn"].Value.ToString();
					// The sum is kept unrounded and rounded once after the loop, so 10.005 + 0.001
					// totals 10.006 and prints as 10.01.
					tot_sum = tot_sum + suma;

					cell = new Cell(new Phrase(7, ch_data, FontFactory.GetFont("Courier", 8)));
					cell.Colspan = 1;
					cell.Border = Cell.LEFT_BORDER | Cell.BOTTOM_BORDER;
					cell.HorizontalAlignment = Element.ALIGN_LEFT;
					table.AddCell(cell);

					cell = new Cell(new Phrase(7, ch_chit, FontFactory.GetFont("Courier", 8)));
					cell.Colspan = 1;
					cell.Border = Cell.LEFT_BORDER | Cell.BOTTOM_BORDER;
					cell.HorizontalAlignment = Element.ALIGN_LEFT;
					table.AddCell(cell);

					cell = new Cell(new Phrase(7, suma.ToString(), FontFactory.GetFont("Courier", 8)));
					cell.Colspan = 1;
					cell.Border = Cell.LEFT_BORDER | Cell.BOTTOM_BORDER;
					cell.HorizontalAlignment = Element.ALIGN_LEFT;
					table.AddCell(cell);

					cell = new Cell(new Phrase(7, furnizor, FontFactory.GetFont("Courier", 8)));
					cell.Colspan = 1;
					cell.Border = Cell.LEFT_BORDER | Cell.BOTTOM_BORDER;
					cell.HorizontalAlignment = Element.ALIGN_LEFT;
					table.AddCell(cell);

					cell = new Cell(new Phrase(7, plata, FontFactory.GetFont("Courier", 8)));
					cell.Colspan = 1;
					cell.Border = Cell.LEFT_BORDER | Cell.BOTTOM_BORDER;
					cell.HorizontalAlignment = Element.ALIGN_LEFT;
					table.AddCell(cell);

					cell = new Cell(new Phrase(7, reprezentand, FontFactory.GetFont("Courier", 8)));
					cell.Colspan = 1;
					cell.Border = Cell.LEFT_BORDER | Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
					cell.HorizontalAlignment = Element.ALIGN_LEFT;
					table.AddCell(cell);
				}
			}

			// AwayFromZero rounds 12.345 to 12.35, where the default banker's rounding would give
			// 12.34.
			tot_sum = Math.Round(tot_sum, 2, MidpointRounding.AwayFromZero);

			cell = new Cell(new Phrase(10f, "Total Plati: "+tot_sum+" LEI", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
			cell.Colspan = 6;
			cell.Border = Cell.LEFT_BORDER | Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
			cell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(cell);

			return table;
		}

      /// <summary>
      /// from and to are filled by the public overload below and read by the private table builder.
      /// </summary>
      DateTime from, to;
		public string PrintPlati(DataGridView dgv, DateTime from, DateTime to)
		{
			this.dgv = dgv;
         this.from = from;
         this.to = to;

			if (!Directory.Exists(vfu.root_path + "/ListePlati"))
				Directory.CreateDirectory(vfu.root_path + "/ListePlati");

			// For example, with a filenameformat result of T, the file is
			// ListePlati/plati_T_NNN.pdf, where NNN comes from vfu.RandomNumber(100, 999). Two
			// runs with the same T and the same number overwrite each other, because the stream
			// uses FileMode.Create.
			string output_file = vfu.root_path + "/ListePlati/plati_" + DateTime.Now.ToString(vfu.filenameformat) + "_" + vfu.RandomNumber(100, 999) + ".pdf";

			//Create document
			Document doc = new Document(iTextSharp.text.PageSize.A4);

			//Set some document's infos
			doc.AddAuthor("Example Software [http://www.maker.example]");
			doc.AddSubject("ObneTra Incasari Printer");
			doc.AddCreator("VFPrinter 1.0");

			// GetInstance must attach the writer before doc.Open, and the table is built only
			// after the document is open.
			try
			{
				//Create a new PDF file
				PdfWriter.GetInstance(doc, new FileStream(output_file, FileMode.Create));

				//Open document
				doc.Open();
			
				//Add table to document
				Table tab = PrintPlati();
				doc.Add(tab);
			}
			catch (DocumentException ex)
			{
				// Errors are only printed. The method still closes the document and returns the
				// path, even if the PDF was not fully written.
				Console.Error.WriteLine(ex.Message);
			}
			catch (IOException ex)
			{
				Console.Error.WriteLine(ex.Message);
			}
			//Close document
			doc.Close();

			return output_file;
		}
	}
}
