/*
 * Builds PDF reports of issued invoices from the rows of a Windows Forms grid with iTextSharp and
 * returns the path of the file it wrote. Each file goes into an AFRap folder under the working
 * directory, with a name stamped with the current time. Both print methods follow the same order:
 * make sure the folder exists, bind a PdfWriter to the Document, open it, add a bordered table,
 * then close the document. The table starts with the header text from the shared HotelUtils and a
 * title, followed by one row for each grid row that has an id. PrintFacturiEmise also parses
 * amounts and adds a totals row, while PrintFactura prints the cell values as text.
 */
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;
using System.Windows.Forms;

namespace Hotel
{
	public class FacturiEmisePrinter
	{
		/// <summary>
		/// Connection handed in by the constructor and kept for the lifetime of the printer.
		/// </summary>
		private FbConnection vfdbcon;

		private vflog mylog;

		/// <summary>
		/// Shared helper that supplies the header text, the file-name and date formats, and the
		/// number length used by both print methods.
		/// </summary>
		private HotelUtils vfu;

		/// <summary>
		/// Holds the grid passed to the most recent print call, replaced on each call.
		/// </summary>
		private DataGridView dgv;

		/// <summary>
		/// Set once, at construction time, so it holds when the printer was created rather than
		/// when a report was printed.
		/// </summary>
		private DateTime data_emiterii;

		public FacturiEmisePrinter(FbConnection vfdbcon, HotelUtils vfu)
		{
            this.vfdbcon = vfdbcon;
			this.vfu = vfu;
            this.data_emiterii = DateTime.Now;
            this.mylog = new vflog();

        }

		/// <summary>
		/// Replaces punctuation with spaces, drops apostrophes and quotes, then turns space runs
		/// into underscores; for example "A-B (C)" becomes "A B  C " and then "A_B_C_". Runs of
		/// three spaces become a single underscore before pairs and singles are handled, and orig
		/// must not be null.
		/// </summary>
		public string removeSpecialCharacters(string orig)
		{
			return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-", " ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(new char[]
			{
				' '
			});
		}

		/// <summary>
		/// Cuts the string into pieces of strlength characters joined by "\n": "abcdefg" with 3
		/// gives "abc\ndef\ng", and "abcdef" gives "abc\ndef\n" because the empty remainder is
		/// shorter than 3. The loop only ends if strlength is positive, since otherwise the string
		/// never gets shorter.
		/// </summary>
		private string SplitString(string str2split, int strlength)
		{
			string result = "";
			bool done = false;
			while (!done)
			{
				if (str2split.Length < strlength)
				{
					result += str2split;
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

		public string PrintFacturiEmise(DataGridView dgv, bool printdetail)
		{


            this.dgv = dgv;

			// The path is relative, so the folder is created under the process's current working
			// directory.
			if (!Directory.Exists("AFRap"))
			{
				Directory.CreateDirectory("AFRap");
			}
            // FileMode.Create below overwrites any file with the same name, so names are only
            // distinct if filenameformat changes between calls.
            string file = "AFRap/Rap_facturi_emise_" + DateTime.Now.ToString(vfu.filenameformat) + ".pdf";
            Document document = new Document(PageSize.A4);
			document.AddAuthor("Contoso Software [http://www.contoso.example]");
			document.AddSubject("ObneTra AF Printer");
			document.AddCreator("VFPrinter 1.0");
			try
			{
				iTextSharp.text.pdf.PdfWriter.GetInstance(document, new FileStream(file, FileMode.Create));
				document.Open();
				// Widths are relative: they sum to 310, so the last column gets 70/310, about
				// 22.6% of the page width, and each of the other six gets about 12.9%.
				Table table = new Table(7);
				float[] widths = new float[]
				{
					40f,
					40f,
					40f,
					40f,
					40f,
					40f,
                    70f
				};
				table.Widths = widths;
				table.WidthPercentage = 100f;
				table.BorderWidth = 0f;
				table.Cellspacing = 2f;
				table.CellsFitPage = false;
				// Fills any row left short of seven cells with empty cells so that the following
				// rows stay aligned.
				table.AutoFillEmptyCells = true;
				// Border BOX is 15 (top 1, bottom 2, left 4, right 8), so this header is boxed on
				// all sides; style 1 is bold.
				Cell cell = new Cell(new Phrase(10f, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12f, 1)));
				cell.Colspan = 7;
				cell.Border = Rectangle.BOX;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);
                cell = new Cell(new Phrase(10f, "Lista facturi emise care contin TAXA hoteliera", FontFactory.GetFont("Courier", 12f, 1)));
				cell.Colspan = 7;
				// 14 is bottom, left and right without top, so it joins the box above without
				// drawing a double line.
				cell.Border = 14;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);
				cell = new Cell(new Phrase(10f, "Data factura", FontFactory.GetFont("Courier", 10f, 1)));
				cell.Colspan = 1;
				cell.Border = 14;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);
				cell = new Cell(new Phrase(10f, "Seria", FontFactory.GetFont("Courier", 10f, 1)));
				cell.Colspan = 1;
				// 10 is bottom and right only; the first cell of each row carries the left edge
				// (14), and these add the dividers to its right.
				cell.Border = 10;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);
				cell = new Cell(new Phrase(10f, "Nr", FontFactory.GetFont("Courier", 10f, 1)));
				cell.Colspan = 1;
				cell.Border = 10;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);
				cell = new Cell(new Phrase(10f, "Cazare", FontFactory.GetFont("Courier", 10f, 1)));
				cell.Colspan = 1;
				cell.Border = 10;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);
				cell = new Cell(new Phrase(10f, "Taxa hoteliera", FontFactory.GetFont("Courier", 10f, 1)));
				cell.Colspan = 1;
				cell.Border = 10;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);
				cell = new Cell(new Phrase(10f, "Total factura", FontFactory.GetFont("Courier", 10f, 1)));
				cell.Colspan = 1;
				cell.Border = 10;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);
				cell = new Cell(new Phrase(10f, "Fel/Nr.Doc.Incasare", FontFactory.GetFont("Courier", 10f, 1)));
				cell.Colspan = 1;
				cell.Border = 10;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);
				decimal total_cazare = 0m;
				decimal total_taxa = 0m;
				decimal total_factura = 0m;
				// Rows whose IdColumn is null are left out, such as the blank entry a grid shows
				// for adding a row. Every other cell read with ToString in a kept row must be
				// non-null, because a null there throws outside the handled exception types.
				for (int i = 0; i < dgv.Rows.Count; i++)
				{
					if (dgv.Rows[i].Cells["IdColumn"].Value != null)
					{
						cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["DataColumn"].Value.ToString(), FontFactory.GetFont("Courier", 10f)));
						cell.Colspan = 1;
						cell.Border = 14;
						cell.HorizontalAlignment = Element.ALIGN_LEFT;
						table.AddCell(cell);
						cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["SeriaColumn"].Value.ToString(), FontFactory.GetFont("Courier", 10f)));
						cell.Colspan = 1;
						cell.Border = 10;
						cell.HorizontalAlignment = Element.ALIGN_LEFT;
						table.AddCell(cell);
						cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["NrColumn"].Value.ToString(), FontFactory.GetFont("Courier", 10f)));
						cell.Colspan = 1;
						cell.Border = 10;
						cell.HorizontalAlignment = Element.ALIGN_LEFT;
						table.AddCell(cell);
						decimal cazare = 0m;
						// An empty or unparsable amount leaves the value at 0, so the row still
						// prints and adds nothing to the totals. Parsing uses the current culture.
						try
						{
							cazare = decimal.Parse(dgv.Rows[i].Cells["CazareColumn"].Value.ToString());
						}
						catch (Exception)
						{
						}
						decimal taxa = 0m;
						try
						{
							taxa = decimal.Parse(dgv.Rows[i].Cells["TaxaColumn"].Value.ToString());
						}
						catch (Exception)
						{
						}
						decimal total = 0m;
						try
						{
							total = decimal.Parse(dgv.Rows[i].Cells["TotalColumn"].Value.ToString());
						}
						catch (Exception)
						{
						}
						// Running sums across all kept rows, used in the totals row after the
						// loop.
						total_cazare += cazare;
						total_taxa += taxa;
						total_factura += total;
						cell = new Cell(new Phrase(10f, cazare.ToString(), FontFactory.GetFont("Courier", 10f)));
						cell.Colspan = 1;
						cell.Border = 10;
						cell.HorizontalAlignment = Element.ALIGN_RIGHT;
						table.AddCell(cell);
						cell = new Cell(new Phrase(10f, taxa.ToString(), FontFactory.GetFont("Courier", 10f)));
						cell.Colspan = 1;
						cell.Border = 10;
						cell.HorizontalAlignment = Element.ALIGN_RIGHT;
						table.AddCell(cell);
						cell = new Cell(new Phrase(10f, total.ToString(), FontFactory.GetFont("Courier", 10f)));
						cell.Colspan = 1;
						cell.Border = 10;
						cell.HorizontalAlignment = Element.ALIGN_RIGHT;
						table.AddCell(cell);
						cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["AchitatColumn"].Value.ToString(), FontFactory.GetFont("Courier", 10f)));
						cell.Colspan = 1;
						cell.Border = 10;
						cell.HorizontalAlignment = Element.ALIGN_LEFT;
						table.AddCell(cell);
					}
				}
				// Spans three columns so that the sum cells fall under Cazare, Taxa hoteliera and
				// Total factura. Three spanned columns plus four cells make the seven columns of the
				// table.
				cell = new Cell(new Phrase(10f, "Total:", FontFactory.GetFont("Courier", 10f)));
				cell.Colspan = 3;
				cell.Border = 14;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);
				cell = new Cell(new Phrase(10f, total_cazare.ToString(), FontFactory.GetFont("Courier", 10f)));
				cell.Colspan = 1;
				cell.Border = 10;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);
				cell = new Cell(new Phrase(10f, total_taxa.ToString(), FontFactory.GetFont("Courier", 10f)));
				cell.Colspan = 1;
				cell.Border = 10;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);
				cell = new Cell(new Phrase(10f, total_factura.ToString(), FontFactory.GetFont("Courier", 10f)));
				cell.Colspan = 1;
				cell.Border = 10;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);
				// Blank cell that fills the seventh column under the payment-document header,
				// completing the totals row.
				cell = new Cell(new Phrase(10f, " ", FontFactory.GetFont("Courier", 10f)));
				cell.Colspan = 1;
				cell.Border = 10;
				cell.HorizontalAlignment = Element.ALIGN_LEFT;
				table.AddCell(cell);
				// Rows are added to the document only here, after the whole table has been built.
				document.Add(table);



            }
			catch (DocumentException ex)
			{
				Console.Error.WriteLine(ex.Message);
			}
			catch (IOException ex)
			{
				Console.Error.WriteLine(ex.Message);
			}
			// Closing finishes the PDF output, and this runs whether or not one of the handled
			// errors occurred.
			document.Close();
			return file;
        }

        /// <summary>
        /// Produces the general list of issued invoices in five columns: number, invoice and due
        /// dates, client, amount and paid status. The printdetail parameter plays no part in the
        /// output.
        /// </summary>
        public string PrintFactura(DataGridView dgv, bool printdetail)
        {

            this.dgv = dgv;

            if (!Directory.Exists("AFRap"))
            {
                Directory.CreateDirectory("AFRap");
            }
            string file = "AFRap/Rap_facturi_emise_" + DateTime.Now.ToString(vfu.filenameformat) + ".pdf";
            Document document = new Document(PageSize.A4);
            document.AddAuthor("Contoso Software [http://www.contoso.example]");
            document.AddSubject("ObneTra AF Printer");
            document.AddCreator("VFPrinter 1.0");
            try
            {
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, new FileStream(file, FileMode.Create));
                document.Open();
                // Widths sum to 220, so the client column gets 60/220, about 27.3% of the width,
                // and each other column about 18.2%.
                Table table = new Table(5);
                float[] widths = new float[]
                {
                    40f,
                    40f,
                    60f,
                    40f,
                    40f
                };
                table.Widths = widths;
                table.WidthPercentage = 100f;
                table.BorderWidth = 0f;
                table.Cellspacing = 2f;
                table.CellsFitPage = false;
                table.AutoFillEmptyCells = true;
                Cell cell = new Cell(new Phrase(10f, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12f, 1)));
                cell.Colspan = 5;
                cell.Border = Rectangle.BOX;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(10f, "Lista facturi emise", FontFactory.GetFont("Courier", 12f, 1)));
                cell.Colspan = 5;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(10f, "Nr.", FontFactory.GetFont("Courier", 10f, 1)));
                cell.Colspan = 1;
                cell.Border = 14;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                // The line break puts the two dates on separate lines, matching the two-line date
                // cell written for each row.
                cell = new Cell(new Phrase(10f, "Data Fact.\nScadent", FontFactory.GetFont("Courier", 10f, 1)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(10f, "Client", FontFactory.GetFont("Courier", 10f, 1)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(10f, "Suma", FontFactory.GetFont("Courier", 10f, 1)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                cell = new Cell(new Phrase(10f, "Achitat", FontFactory.GetFont("Courier", 10f, 1)));
                cell.Colspan = 1;
                cell.Border = 10;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell);
                // Fetched once before the loop and passed to AddZeros for each row's number, which
                // is appended directly after the series.
                int nr_length = vfu.SET_nr_length();
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["SeriaColumn"].Value.ToString() + vfu.AddZeros(dgv.Rows[i].Cells["NrColumn"].Value.ToString(), nr_length), FontFactory.GetFont("Courier", 10f)));
                        cell.Colspan = 1;
                        cell.Border = 14;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        // These cells must hold DateTime values; any other content makes the cast
                        // throw, and that exception is not handled here.
                        DateTime data_factura = (DateTime)dgv.Rows[i].Cells["DataColumn"].Value;
                        DateTime data_scadent = (DateTime)dgv.Rows[i].Cells["ScadentColumn"].Value;
                        // Both dates use the helper's client date format and a newline, so they
                        // line up under the two-line header.
                        cell = new Cell(new Phrase(10f, data_factura.ToString(vfu.clientdateformat) + "\n" + data_scadent.ToString(vfu.clientdateformat), FontFactory.GetFont("Courier", 10f)));
                        cell.Colspan = 1;
                        cell.Border = 10;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["ClientColumn"].Value.ToString(), FontFactory.GetFont("Courier", 10f)));
                        cell.Colspan = 1;
                        cell.Border = 10;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        // Amounts are printed as the grid's text, without parsing or totals.
                        cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["SumaColumn"].Value.ToString(), FontFactory.GetFont("Courier", 10f)));
                        cell.Colspan = 1;
                        cell.Border = 10;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                        cell = new Cell(new Phrase(10f, dgv.Rows[i].Cells["AchitatColumn"].Value.ToString(), FontFactory.GetFont("Courier", 10f)));
                        cell.Colspan = 1;
                        cell.Border = 10;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        table.AddCell(cell);
                    }
                }
                document.Add(table);
            }
            catch (DocumentException ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
            catch (IOException ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
            document.Close();
            return file;
        }
    }
}
