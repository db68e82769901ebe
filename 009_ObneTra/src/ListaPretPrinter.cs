/*
 * Builds a PDF price list from a WinForms grid: one line per row with a non-empty id, showing the
 * code, the name and the gross price. The price is looked up through vfu.GetPretBrutProdus rather
 * than read from the grid. PrintListaPret stores the grid, makes sure a ListaPret folder exists
 * under vfu.root_path, then opens an A4 document and adds the table from PrintListaPretProduse,
 * which reads the stored dgv. The date in the title comes from the public data_emiterii field.
 * That field is set at construction, and a caller can change it before printing.
 */
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;
using System.Windows.Forms;

namespace ObneTra
{
  public class ListaPretPrinter
	{
		FbConnection vfdbcon;
		vflog mylog;
		VFUtils vfu;
      DataGridView dgv;

      /// <summary>
      /// This is the date shown in the title. It defaults to the moment of construction, not the
      /// moment of printing.
      /// </summary>
      public DateTime data_emiterii = DateTime.Now;
		public ListaPretPrinter(FbConnection vfdbcon, VFUtils vfu)
		{
			this.vfdbcon = vfdbcon;
			this.vfu = vfu;

			mylog = new vflog();
		}

		/// <summary>
		/// Applies the same character mapping as the payment printer, so "A (B)/C" becomes "A_B_C",
		/// and a run of four spaces becomes "__".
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

			stf = stf.Replace("   ", "_");
			stf = stf.Replace("  ", "_");
			stf = stf.Replace(" ", "_");
			stf = stf.Trim(new char[] { ' ' });

			return stf;
		}

		/// <summary>
		/// Splits the text into strlength-sized pieces joined by "\n". For example, ("abcdefg", 3)
		/// gives "abc\ndef\ng". strlength must be positive for the loop to end.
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
		/// Makes three columns with relative widths 40, 110 and 40, so the name column takes about
		/// 58% of the width. The heading cells use Chunk, and the data cells use Phrase with a
		/// leading of 7.
		/// </summary>
		Table PrintListaPretProduse()
		{
			Table table = new Table(3);

			float[] widths = new float[] { 40f, 110f, 40f };

			table.Widths = widths;

			table.WidthPercentage = 100;
			table.BorderWidth = 0;
			table.Cellspacing = 2;
			table.CellsFitPage = true;
			table.AutoFillEmptyCells = true;

			Cell cell = new Cell(new Chunk(vfu.GetNumeFirma(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
			cell.Colspan = 3;
			cell.Border = Cell.BOX;
			cell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(cell);

			cell = new Cell(new Chunk("Lista Pret la data de " + data_emiterii.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
			cell.Colspan = 3;
			cell.Border = Cell.LEFT_BORDER | Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
			cell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(cell);

			cell = new Cell(new Chunk("Cod", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
			cell.Colspan = 1;
			cell.Border = Cell.LEFT_BORDER | Cell.BOTTOM_BORDER;
			cell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(cell);

			cell = new Cell(new Chunk("Denumire", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
			cell.Colspan = 1;
			cell.Border = Cell.LEFT_BORDER | Cell.BOTTOM_BORDER;
			cell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(cell);

			cell = new Cell(new Chunk("Brut", FontFactory.GetFont("Courier", 8, iTextSharp.text.Font.BOLD)));
			cell.Colspan = 1;
			cell.Border = Cell.LEFT_BORDER | Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
			cell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(cell);

			for (int i = 0; i < dgv.Rows.Count; i++)
			{
				// Rows are filtered twice: a null id value is skipped here, and an id whose text
				// is empty is skipped below. For example, DBNull.Value turns into "" through
				// ToString.
				if (dgv.Rows[i].Cells["IdColumn"].Value != null)
				{
					string p_id = dgv.Rows[i].Cells["IdColumn"].Value.ToString();
					if (p_id != "")
					{
						string p_nume = dgv.Rows[i].Cells["NumeColumn"].Value.ToString();
						// Makes one price lookup through vfu for each printed row. NumeColumn must
						// hold a value, or ToString throws.
						decimal p_brut = vfu.GetPretBrutProdus(p_id);
						
						cell = new Cell(new Phrase(7, p_id, FontFactory.GetFont("Courier", 8)));
						cell.Colspan = 1;
						cell.Border = Cell.LEFT_BORDER | Cell.BOTTOM_BORDER;
						cell.HorizontalAlignment = Element.ALIGN_LEFT;
						table.AddCell(cell);

						cell = new Cell(new Phrase(7, p_nume, FontFactory.GetFont("Courier", 8)));
						cell.Colspan = 1;
						cell.Border = Cell.LEFT_BORDER | Cell.BOTTOM_BORDER;
						cell.HorizontalAlignment = Element.ALIGN_LEFT;
						table.AddCell(cell);

						cell = new Cell(new Phrase(7, p_brut.ToString(), FontFactory.GetFont("Courier", 8)));
						cell.Colspan = 1;
						cell.Border = Cell.LEFT_BORDER | Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
						cell.HorizontalAlignment = Element.ALIGN_LEFT;
						table.AddCell(cell);
					}
				}
			}

			return table;
		}

		public string PrintListaPret(DataGridView dgv)
		{
			this.dgv = dgv;

			// Creates ListaPret under root_path when it is missing, before the FileStream opens a
			// file inside it.
			if (!Directory.Exists(vfu.root_path + "/ListaPret"))
				Directory.CreateDirectory(vfu.root_path + "/ListaPret");

			string output_file = vfu.root_path + "/ListaPret/ListaPret_produse";
         
			// The name carries the year, month, day, hour and minute, appended straight after
			// "produse". Runs in the same minute give the same name, and FileMode.Create overwrites
			// the earlier file.
			output_file += DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + "_" + DateTime.Now.Hour + "_" + DateTime.Now.Minute + ".pdf";

			//Create document
			Document doc = new Document(iTextSharp.text.PageSize.A4);

			//Set some document's infos
			doc.AddAuthor("Example Software [http://www.maker.example]");
			doc.AddSubject("ObneTra ListaPret Printer");
			doc.AddCreator("VFPrinter 1.0");

			try
			{
				//Create a new PDF file
				PdfWriter.GetInstance(doc, new FileStream(output_file, FileMode.Create));

				//Open document
				doc.Open();


				// Builds the table only after doc.Open, because adding content requires an open
				// document.
				Table tab = PrintListaPretProduse();
				doc.Add(tab);
			}
			catch (DocumentException ex)
			{
				// Document and IO errors are only printed. The document is then closed and the
				// path returned as usual.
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
