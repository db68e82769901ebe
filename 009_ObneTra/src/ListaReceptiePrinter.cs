/*
 * Builds a PDF goods-reception list for one reception number and date from a WinForms grid. The
 * table is built inline in PrintListaReceptie, and the ReceptiiLista folder is relative to the
 * process's current directory rather than vfu.root_path. For each row with a product id, the code
 * prints the earlier stock, the quantity received and the final stock, which is their sum. It also
 * keeps running totals of quantity and of value, where value is quantity times gross price,
 * rounded per line. Rows with a zero quantity still count in the totals as zero but get no table
 * line.
 */
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;
using System.Windows.Forms;

namespace ObneTra
{
   public class ListaReceptiePrinter
	{
		FbConnection vfdbcon;
		vflog mylog;
		VFUtils vfu;
      DataGridView dgv;

      DateTime data_emiterii = DateTime.Now;
		public ListaReceptiePrinter(FbConnection vfdbcon, VFUtils vfu)
		{
			this.vfdbcon = vfdbcon;
			this.vfu = vfu;

			mylog = new vflog();
		}

		/// <summary>
		/// Uses the same mapping as in the other printers: punctuation becomes spaces, quotes are
		/// dropped and space runs become underscores. For example, "A (B)/C" becomes "A_B_C".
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
		/// Splits the text into pieces of strlength characters separated by "\n". For example,
		/// ("abcdefg", 3) gives "abc\ndef\ng", and an exact multiple ends with "\n".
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

		public string PrintListaReceptie(DataGridView dgv, int nir_id, DateTime recdate)
		{
			this.dgv = dgv;

			// The relative path resolves against the current working directory, so the output
			// location follows wherever the process runs from.
			if (!Directory.Exists("ReceptiiLista"))
				Directory.CreateDirectory("ReceptiiLista");

			// The name depends only on nir_id and recdate. Printing the same reception again
			// targets the same file, and FileMode.Create overwrites it.
			string output_file = "ReceptiiLista/Lista_" + nir_id + "_" + recdate.ToString(vfu.filenameformat) + ".pdf";

			//Create document
			Document doc = new Document(iTextSharp.text.PageSize.A4);

			//Set some document's infos
			doc.AddAuthor("Example Software [http://www.maker.example]");
			doc.AddSubject("ObneTra AF Printer");
			doc.AddCreator("VFPrinter 1.0");

			try
			{
				//Create a new PDF file in current directory
				PdfWriter.GetInstance(doc, new FileStream(output_file, FileMode.Create));

				//Open document
				doc.Open();

				//Create PDF Table with 6 columns
				Table table = new Table(6);
				// The relative widths sum to 150, so the product column takes about 53% of the
				// width and each numeric column 10%.
				float[] widths = new float[] { 10f, 80f, 15f, 15f, 15f, 15f };
				table.Widths = widths;

				table.WidthPercentage = 100;
				table.BorderWidth = 0;
				table.Cellspacing = 2;
				table.CellsFitPage = false;
				table.AutoFillEmptyCells = true;

				Cell cell = new Cell(new Phrase(10f, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
				cell.Colspan = 6;
				cell.Border = Cell.BOX;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);

				cell = new Cell(new Phrase(10f, "Receptie marfa Nr."+nir_id+" din "+recdate.ToString(vfu.clientdateformat),
					FontFactory.GetFont("Courier", 12, iTextSharp.text.Font.BOLD)));
				cell.Colspan = 6;
				cell.Border = Cell.LEFT_BORDER | Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);

				// Only the first title cell draws a left border, and every cell draws a right one,
				// so each vertical line is drawn once.
				cell = new Cell(new Phrase(10f, "Nr.", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
				cell.Colspan = 1;
				cell.Border = Cell.LEFT_BORDER | Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);

				cell = new Cell(new Phrase(10f, "Produs", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
				cell.Colspan = 1;
				cell.Border = Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);

				cell = new Cell(new Phrase(10f, "Brut", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
				cell.Colspan = 1;
				cell.Border = Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);

				cell = new Cell(new Phrase(10f, "Stoc", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
				cell.Colspan = 1;
				cell.Border = Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);

				cell = new Cell(new Phrase(10f, "Intrat", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
				cell.Colspan = 1;
				cell.Border = Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);

				cell = new Cell(new Phrase(10f, "Stoc final", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
				cell.Colspan = 1;
				cell.Border = Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);


				decimal valoare_totala = 0;
				decimal cantitate_totala = 0;

				for (int i = 0; i < dgv.Rows.Count; i++)
				{
					if (dgv.Rows[i].Cells["F_PIdColumn"].Value != null)
					{
						// The number comes from the grid index, so skipped rows leave gaps. For
						// example, if row 2 has a zero quantity, the printed numbers go 1, 3.
						int idnr = i + 1;

						// This parse has no guard. A null or non-numeric stock throws, and a
						// FormatException is not among the caught types, so it leaves the method.
						decimal stoc_anterior = decimal.Parse(dgv.Rows[i].Cells["F_StocColumn"].Value.ToString());

						decimal cantitate = 0;
						// Any failure to read the quantity or the price, such as a null cell or
						// text that is not a number, leaves that value at 0.
						try
						{ 
							cantitate = decimal.Parse(dgv.Rows[i].Cells["F_CantColumn"].Value.ToString());
						}
						catch (Exception)
						{

						}

						decimal brut = 0;
						try
						{
							brut = decimal.Parse(dgv.Rows[i].Cells["F_BrutColumn"].Value.ToString());
						}
						catch (Exception)
						{

						}

						// For example, a stock of 5 plus a received quantity of 3 gives a final
						// stock of 8.
						decimal stoc_final = stoc_anterior + cantitate;

						cantitate_totala += cantitate;
						// Each line value is rounded before it is added. For example, 3 × 1.115 =
						// 3.345 adds 3.35, so the total is a sum of rounded line values.
						valoare_totala += Math.Round(cantitate * brut, 2, MidpointRounding.AwayFromZero);

						// A zero quantity hides the row, but any non-zero value prints, including
						// a negative one.
						if (cantitate != 0)
						{
							cell = new Cell(new Phrase(10f, idnr.ToString(), FontFactory.GetFont("Courier", 10)));
							cell.Colspan = 1;
							cell.Border = Cell.LEFT_BORDER | Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
							cell.HorizontalAlignment = Element.ALIGN_LEFT;
							table.AddCell(cell);

							// F_NumeColumn must hold a value for printed rows, or ToString throws.
							cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["F_NumeColumn"].Value.ToString(), FontFactory.GetFont("Courier", 10)));
							cell.Colspan = 1;
							cell.Border = Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
							cell.HorizontalAlignment = Element.ALIGN_LEFT;
							table.AddCell(cell);

							cell = new Cell(new Phrase(10f, vfu.DoubleToString(brut, false, false), FontFactory.GetFont("Courier", 10)));
							cell.Colspan = 1;
							cell.Border = Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
							cell.HorizontalAlignment = Element.ALIGN_LEFT;
							table.AddCell(cell);

							cell = new Cell(new Phrase(10f, stoc_anterior.ToString(), FontFactory.GetFont("Courier", 10)));
							cell.Colspan = 1;
							cell.Border = Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
							cell.HorizontalAlignment = Element.ALIGN_LEFT;
							table.AddCell(cell);

							cell = new Cell(new Phrase(10f, cantitate.ToString(), FontFactory.GetFont("Courier", 10)));
							cell.Colspan = 1;
							cell.Border = Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
							cell.HorizontalAlignment = Element.ALIGN_LEFT;
							table.AddCell(cell);

							cell = new Cell(new Phrase(10f, stoc_final.ToString(), FontFactory.GetFont("Courier", 10)));
							cell.Colspan = 1;
							cell.Border = Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
							cell.HorizontalAlignment = Element.ALIGN_LEFT;
							table.AddCell(cell);
						}
					}
				}

				// "Total:" spans the number and product columns. The value total then falls under
				// Brut and the quantity total under Intrat, giving 2+1+1+1+1 = 6 cells.
				cell = new Cell(new Phrase(10f, "Total:", FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
				cell.Colspan = 2;
				cell.Border = Cell.LEFT_BORDER | Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);

				cell = new Cell(new Phrase(10f, vfu.DoubleToString(valoare_totala,false,false), FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
				cell.Colspan = 1;
				cell.Border = Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);

				// Empty cells fill the Stoc and Stoc final positions so the total row's borders
				// line up with the columns above.
				cell = new Cell(new Phrase(10f, "", FontFactory.GetFont("Courier", 10)));
				cell.Colspan = 1;
				cell.Border = Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);

				cell = new Cell(new Phrase(10f, vfu.DoubleToString(cantitate_totala, true, false), FontFactory.GetFont("Courier", 10, iTextSharp.text.Font.BOLD)));
				cell.Colspan = 1;
				cell.Border = Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);

				cell = new Cell(new Phrase(10f, "", FontFactory.GetFont("Courier", 10)));
				cell.Colspan = 1;
				cell.Border = Cell.RIGHT_BORDER | Cell.BOTTOM_BORDER;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);

				// The table is added only after every row is built, so an exception during the
				// loop leaves no table in the document.
				doc.Add(table);
			}
			catch (DocumentException ex)
			{
				Console.Error.WriteLine(ex.Message);
			}
			catch (IOException ex)
			{
				Console.Error.WriteLine(ex.Message);
			}
			//Close document
			doc.Close();

			// The returned path is relative, just like the one the file was created with.
			return output_file;
		}
	}
}
