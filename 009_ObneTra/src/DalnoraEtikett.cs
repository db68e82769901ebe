/*
 * Builds label PDFs with iTextSharp from the form's controls and from the
 * dataGridView_receptionate grid, and fills that grid's cart from Firebird documents. Each PDF
 * handler follows the same sequence: ensure an Eticheta folder exists, name an output file under
 * vfu.root_path with a random number, create a Document with a fixed page size in points and zero
 * margins, bind a PdfWriter, Open it, draw one label per page on writer.DirectContent, Close it,
 * and then launch an external program on the file if it was written. The grid-driven handlers
 * print one page for each unit of a row's quantity. The aviz and PVP handlers instead read product
 * rows through vfdbcon and pass each product and quantity to AddToCart. The handlers that build
 * PDFs or query the database catch any exception and log it through mylog, so a failure ends only
 * that job.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using iTextSharp.text;
using iTextSharp.text.xml;
using iTextSharp.text.pdf;

using FirebirdSql;
using FirebirdSql.Data.FirebirdClient;



namespace ObneTra
{
	public partial class DalnoraEtikett : System.Windows.Forms.Form
	{
		/// <summary>
		/// Eticheta Rola 40 x 21
		/// </summary>
		private void btn_ski_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Refreshes the vfu.codinchiriabil prefix before the loop, because every barcode
				// generated below starts with it.
				vfu.codinchiriabil = vfu.SET_COD_INCHIRIABIL();

				// FileMode.Create below creates the file but not its folder, so the folder has to
				// exist before the FileStream is opened.
				if(!Directory.Exists("Eticheta")){ Directory.CreateDirectory("Eticheta"); }

				// The random suffix from vfu.RandomNumber(111111, 999999) makes it unlikely that a
				// run reuses an earlier name, which FileMode.Create would overwrite.
				string out_file = vfu.root_path+"/Eticheta/eticheta_rola_40_21_"+vfu.RandomNumber(111111,999999)+".pdf";


				// The page is 114 x 60 points (100*1.14 by 50*1.2), at 72 points per inch. Because
				// the margins below are zero, every coordinate is measured from the bottom-left
				// corner of the label.
				Rectangle pageSize_A6 = new Rectangle(100*1.14f, 50*1.2f);

				Document document = new Document(pageSize_A6, 0, 0, 0, 0);
				document.AddAuthor("Contoso Studio [http://www.contoso.example]");
				document.AddSubject("ObneTra Eticheta Printer");
				document.AddCreator("VFPrinter 1.0");
				// GetInstance binds the writer to the document. The FileStream is then owned by
				// the writer and is closed when document.Close() runs.
				PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(out_file, FileMode.Create));

				// The document must be opened before DirectContent is drawn on or NewPage is
				// called.
				document.Open();

				PdfContentByte cb = writer.DirectContent;
				// Arial is loaded with CP1252 encoding and embedded (the true argument), so the
				// PDF carries its own glyphs.
				BaseFont arial = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, true);

				// When vfu.RegisteredVersion is false, vfu.text_anulat is written at 14 pt,
				// rotated 35 degrees, at (10,10). It is drawn before the loop, so it lands on the
				// first page together with the first label.
				if(!vfu.RegisteredVersion)
				{
					cb.BeginText();
					cb.SetFontAndSize(arial, 14);
					cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 10, 10, 35);
					cb.EndText();
				}



				// The range is inclusive. For example, 5 to 7 gives three pages (5, 6 and 7). If
				// from is larger than to, the loop does not run.
				int from_val = (int)num_ski1.Value;
				int to_val = (int)num_ski2.Value;

				int ii=0;
				for(ii=from_val; ii <= to_val; ii++)
				{
					// The code is the prefix, then "0000", then ii without padding, then the digit
					// from vfu.CalculateChecksum. For ii = 42 that is prefix+"000042" plus the
					// check digit, so the total length grows with the number of digits in ii.
					string sCod = vfu.codinchiriabil+"0000"+ii.ToString();
					sCod = sCod+vfu.CalculateChecksum(sCod);

					BarcodeEAN codeEAN = new BarcodeEAN();
					codeEAN.CodeType = Barcode.EAN13;
					codeEAN.Code=sCod;

					// CreateImageWithBarcode renders bars and human-readable digits into an Image.
					// With null bar and text colours it uses the default black.
					iTextSharp.text.Image img = codeEAN.CreateImageWithBarcode(cb, null, null);

					cb.BeginText();

					// The transform stretches the barcode to 111 x 50 points (page width minus 3,
					// height minus 10) and places it 6 points above the bottom edge.
					cb.AddImage(img, pageSize_A6.Width - 3, 0, 0, pageSize_A6.Height -10, 0 , 6);

					cb.SetFontAndSize(arial, 5);
					cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(c) contoso.example", 2, 2, 0);

					cb.EndText();

					// NewPage ends the current label. After the last iteration the new page is
					// empty, and iTextSharp does not emit a page with no content.
					document.NewPage();
				}

				document.Close();

				// The viewer is started only when the PDF exists on disk, with the file path as
				// its argument.
				if(File.Exists(out_file))
				{
					Process.Start("RalvoRo.exe",out_file);
				}

			}
			catch(Exception caschur)
			{
				mylog.LogMessage("button_rola_4021_Click-SERIE"+caschur.ToString());
			}
		}

		/// <summary>
		/// Eticheta Rotunda 35
		/// </summary>
		private void btn_rotund_Click(object sender, System.EventArgs e)
		{
			try
			{
				vfu.codinchiriabil = vfu.SET_COD_INCHIRIABIL();

				if(!Directory.Exists("Eticheta")){ Directory.CreateDirectory("Eticheta"); }

				string out_file = vfu.root_path+"/Eticheta/eticheta_rotund_35_"+vfu.RandomNumber(111111,999999)+".pdf";


				// The square 99 x 99 point page holds one round label.
				Rectangle pageSize_A6 = new Rectangle(99,99);

				Document document = new Document(pageSize_A6, 0, 0, 0, 0);
				document.AddAuthor("Contoso Studio [http://www.contoso.example]");
				document.AddSubject("ObneTra Eticheta Printer");
				document.AddCreator("VFPrinter 1.0");
				PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(out_file, FileMode.Create));

				document.Open();

				PdfContentByte cb = writer.DirectContent;
				BaseFont arial = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, true);


				int from_val = (int)num_bila_from.Value;
				int to_val = (int)num_bila_to.Value;

				int ii=0;
				// When both numeric controls are 0, the job prints a single page with rotund.jpg
				// from vfu.root_path, stretched to fill the 99 x 99 page. If that image is
				// missing, a message box is shown instead.
				if(from_val == 0 && to_val == 0)
				{
					if(System.IO.File.Exists(vfu.root_path+"/rotund.jpg"))
					{
						iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(vfu.root_path+"/rotund.jpg");
						cb.AddImage(img, pageSize_A6.Width, 0,  0, pageSize_A6.Height , 0, 0);
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("Nu am gasit ROTUND.JPG");
					}
				}
				else
				{
					// Each number in the inclusive range gets its own page. For example, 1 to 3
					// prints "1", "2" and "3".
					for(ii=from_val; ii <= to_val; ii++)
					{
						cb.BeginText();
						cb.SetFontAndSize(arial, 56);
						// The number is centred horizontally at x = 49.5. Its baseline is at 29.5,
						// which is 20 points below the middle, so the 56 pt digits sit near the
						// vertical centre.
						cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, ii.ToString(), pageSize_A6.Width/2, pageSize_A6.Height/2-20, 0);
						cb.EndText();

						document.NewPage();
					}
				}



				document.Close();

				if(File.Exists(out_file))
				{
					Process.Start("RalvoRo.exe",out_file);
				}

			}
			catch(Exception caschur)
			{
				mylog.LogMessage("button_rotund"+caschur.ToString());
			}
		}

		/// <summary>
		/// Stores 37 in the form field model_foaie and calls goPrint. The other sheet buttons in
		/// this class differ only in the value they store.
		/// </summary>
		private void button13_Click_1(object sender, System.EventArgs e)
		{
			model_foaie = 37;
			goPrint();
		}

		private void btn_et_7025_Click(object sender, System.EventArgs e)
		{
			model_foaie = 511;
			goPrint();
			
		}

		/// <summary>
		/// Eticheta Pantofi
		/// </summary>
		private void btn_cutie_etichete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(!Directory.Exists("Eticheta")){ Directory.CreateDirectory("Eticheta"); }

				string out_file = vfu.root_path+"/Eticheta/eticheta_incaltaminte_"+vfu.RandomNumber(111111,999999)+".pdf";

				// The page is 114 x 60 points, the same size as the 40 x 21 roll label.
				Document document = new Document(new Rectangle(114f,60f), 0, 0, 0, 0);
				document.AddAuthor("Contoso Studio [http://www.contoso.example]");
				document.AddSubject("ObneTra Eticheta Printer");
				document.AddCreator("VFPrinter 1.0");
				PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(out_file, FileMode.Create));

				document.Open();

				PdfContentByte cb = writer.DirectContent;
				BaseFont arial = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, true);

				if(!vfu.RegisteredVersion)
				{
					cb.BeginText();
					cb.SetFontAndSize(arial, 14);
					cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 10, 10, 35);
					cb.EndText();
				}

				// Walks every grid row. A row whose F_IdColumn cell is null, such as an empty row,
				// is skipped but still reaches the NewPage below.
				for(int jj=0; jj < dataGridView_receptionate.Rows.Count; jj++)
				{
					if(dataGridView_receptionate.Rows[jj].Cells["F_IdColumn"].Value != null)
					{	
						string sCodProdus = dataGridView_receptionate.Rows[jj].Cells["F_IdColumn"].Value.ToString(); // ID !!!

						// A quantity cell that is null or not numeric throws here, which aborts
						// the whole PDF through the outer catch.
						decimal iCant = decimal.Parse(dataGridView_receptionate.Rows[jj].Cells["F_CantColumn"].Value.ToString());

						// Barcode
						string sCodBare = dataGridView_receptionate.Rows[jj].Cells["F_BarcodeColumn"].Value.ToString();
						// Barcodes shorter than 12 characters are padded to 12 by vfu.AddZeros.
						if(sCodBare.Length < 12){ sCodBare = vfu.AddZeros(sCodBare,12); }//if NOT ZEROS

						string sNume = vfu.GetNumeProdus(sCodProdus);
						string tokus = "-";
						string tokus2 = "-";
						string spret = "-";

						// The product name needs at least three space-separated words. For
						// example, "K2-6 Negru 40" gives "K2-6", "Negru" and "40". With fewer
						// words all three fields print "-", and any words after the third are
						// ignored.
						string[] mytok = sNume.Split(' ');
						if(mytok.Length > 2)
						{
							tokus = mytok[0];
							tokus2 = mytok[1];
							spret = mytok[2];
						}
						
						
						BarcodeEAN codeEAN = new BarcodeEAN();
						codeEAN.CodeType = Barcode.EAN13;

						// The quantity is a decimal, so 2.5 prints three labels (counter values 0,
						// 1 and 2 are all below 2.5). A quantity of zero or less prints none.
						for(int cant_counter =0; cant_counter < iCant; cant_counter++)
						{

							cb.BeginText();

							cb.SetFontAndSize(arial, 16);
							// Layout: the first word at 16 pt at y 45, the second at 14 pt at y
							// 32, and the third at 34 pt at (20,4).
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tokus, 05, 45, 0);
							cb.SetFontAndSize(arial, 14);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tokus2, 05, 32, 0);
							cb.SetFontAndSize(arial, 34);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, spret, 20, 4, 0);

							cb.EndText();
							document.NewPage();
						}
					}
					// This extra NewPage after each row adds no blank label, because the label
					// loop always leaves an empty page.
					document.NewPage();
				}

				document.Close();

				if(File.Exists(out_file))
				{
					Process.Start("RalvoRo.exe",out_file);
				}
			}
			catch(Exception caschur)
			{
				mylog.LogMessage("button_rola_PANTOFI_Click"+caschur.ToString());
			}
		}

		private void btn_aviz_Click(object sender, System.EventArgs e)
		{
			try
			{
				// -1 marks "no document found". If nothing matches the number and series, the
				// product query below runs with AVIZ_ID = -1.
				int aviz_id = -1;

				// select aviz ID

				string select_aviz= "SELECT ID FROM AVIZE WHERE NR=@nr AND SERIA=@seria";
				FbCommand mycmd_aviz_id_select = vfdbcon.CreateCommand();
				mycmd_aviz_id_select.CommandText = select_aviz;
				// Number and series are passed as parameters straight from the text boxes.
				mycmd_aviz_id_select.Parameters.AddWithValue("@nr", box_aviz_nr.Text);
				mycmd_aviz_id_select.Parameters.AddWithValue("@seria", box_aviz_seria.Text);
				FbDataReader myreader_aviz_id = mycmd_aviz_id_select.ExecuteReader();
				// Only the first matching row is used.
				if(myreader_aviz_id.Read())
				{
					aviz_id = myreader_aviz_id.GetInt32(0);
				}
				// The reader is closed before the next command runs on the same vfdbcon
				// connection.
				myreader_aviz_id.Close();myreader_aviz_id.Dispose();
				mycmd_aviz_id_select.Dispose();

				// select produse
				
				FbCommand mycmd_aviz_prod = vfdbcon.CreateCommand();
				// aviz_id is an int, so the query text is built from its decimal digits.
				string select_aviz_prod = "SELECT PROD_ID, CANTITATEA FROM AVIZE_PROD WHERE AVIZ_ID="+aviz_id;
				mycmd_aviz_prod.CommandText = select_aviz_prod;
				FbDataReader reader_aviz = mycmd_aviz_prod.ExecuteReader();

				while(reader_aviz.Read())
				{
					string prod_id = reader_aviz.GetString(0);
					decimal cant = reader_aviz.GetDecimal(1);
					// Quantities are rounded to three decimals, with midpoints rounded away from
					// zero. For example, 2.0005 becomes 2.001.
					cant = Math.Round(cant,3,MidpointRounding.AwayFromZero);

					// Each product row is handed to AddToCart together with its rounded quantity.
					AddToCart(prod_id,cant);
				}
				reader_aviz.Close();reader_aviz.Dispose();
				mycmd_aviz_prod.Dispose();
				
			}
			catch(Exception e99)
			{
				mylog.LogMessage("button_AVIZ click"+e99.ToString());
			}
		}

		private void btn_eti_7035disc_Click(object sender, System.EventArgs e)
		{
			// Same pattern as the other sheet buttons: store 35702 in model_foaie and call
			// goPrint.
			model_foaie = 35702;
			goPrint();
			
		}

		private void btn_4035disc_Click(object sender, System.EventArgs e)
		{
			model_foaie = 35402;
			goPrint();
		}

		private void btn_5725_numepret_Click(object sender, System.EventArgs e)
		{

			try
			{
				if(!Directory.Exists("Eticheta")){ Directory.CreateDirectory("Eticheta"); }

				string out_file = vfu.root_path+"/Eticheta/eticheta_rola_57_25_"+vfu.RandomNumber(111111,999999)+".pdf";


				// 161 x 71 points is about 57 x 25 mm at roughly 2.83 points per mm.
				Document document = new Document(new Rectangle(161f,71f), 0, 0, 0, 0);
				document.AddAuthor("Contoso Studio [http://www.contoso.example]");
				document.AddSubject("ObneTra Eticheta Printer");
				document.AddCreator("VFPrinter 1.0");
				PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(out_file, FileMode.Create));

				document.Open();

				PdfContentByte cb = writer.DirectContent;
				BaseFont arial = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, true);

				if(!vfu.RegisteredVersion)
				{
					cb.BeginText();
					cb.SetFontAndSize(arial, 14);
					cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 10, 10, 35);
					cb.EndText();
				}

				
				for(int r=0; r < dataGridView_receptionate.Rows.Count; r++)
				{
					if(dataGridView_receptionate.Rows[r].Cells["F_IdColumn"].Value != null)
					{	
						string ID = dataGridView_receptionate.Rows[r].Cells["F_IdColumn"].Value.ToString(); // ID !!!

						decimal iCant = decimal.Parse(dataGridView_receptionate.Rows[r].Cells["F_CantColumn"].Value.ToString());

						string codeBare = dataGridView_receptionate.Rows[r].Cells["F_BarcodeColumn"].Value.ToString();
						if(codeBare.Length < 12){ codeBare = vfu.AddZeros(codeBare,12); }//if NOT ZEROS

						// name of product
						string sNume = vfu.GetNumeProdus(ID);
						// SplitString's output is turned into lines: "\n" is replaced with "#" and
						// the text is split on "#", so each line becomes one entry of parts.
						sNume = SplitString(sNume,20);
						sNume = sNume.Replace("\n", "#");
						
						string[] parts = sNume.Split('#');

						// price
						decimal d_price = vfu.GetPretBrutProdus(ID);
						
						// barcode
						if(codeBare.Length == 12)
						{
							int checksum = vfu.CalculateChecksum(codeBare);
							codeBare = codeBare+checksum;
						}

						for(int cant_counter =0; cant_counter < iCant; cant_counter++)
						{

							cb.BeginText();

							cb.SetFontAndSize(arial, 6);
							// The afiseaza_nume_firma field decides whether vfu.NumeFirma is
							// printed at 6 pt across the top at y 65.
							if(afiseaza_nume_firma)
							{
								cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.NumeFirma, 2, 65, 0);
							}

							cb.SetFontAndSize(arial, 12);

							for(int xx=0; xx < parts.Length; xx++)
							{
								cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, parts[xx], 2, 57-(xx*10), 0);
							}



							cb.SetFontAndSize(arial, 5);

							cb.SetFontAndSize(arial, 32);
							// The gross price is printed at 32 pt at (55,8) using the decimal's
							// own ToString format.
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, d_price.ToString(), 55, 08, 0);

							cb.SetFontAndSize(arial, 7);
							// vfu.ExchangeId is printed at 7 pt near the bottom edge at (100,2).
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ExchangeId, 100, 02, 0);

							cb.EndText();

							document.NewPage();


						}


					}

					// An empty trailing page from the label loop is not emitted, so this call adds
					// no blank label.
					document.NewPage();
				}

				document.Close();

				if(File.Exists(out_file))
				{
					Process.Start("RalvoRo.exe",out_file);
				}
			}
			catch(Exception caschur)
			{
				mylog.LogMessage("button_rola_57_25_NP Click"+caschur.ToString());
			}
		}

		// special de la PVP
		private void btn_pvp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// select pvp ID
				int pvpid = 0;
				// If box_pvp does not hold a valid integer, TryParse leaves pvpid at 0 and the
				// query runs for PVID = 0.
				int.TryParse(box_pvp.Text,out pvpid); 

				
				// select produse
				string cash_res = "SELECT PROD_ID,CANT FROM MODIFICARI_PRET WHERE CANT>0 AND PVID = "+pvpid;
				FbCommand mycmd_cash_prod = vfdbcon.CreateCommand();
				mycmd_cash_prod.CommandText = cash_res;
				FbDataReader reader_cash = mycmd_cash_prod.ExecuteReader();
				while(reader_cash.Read())
				{
					string prod_id = reader_cash.GetString(0);
					decimal cant = reader_cash.GetDecimal(1);
					// As in the aviz handler, quantities are rounded to three decimals away from
					// zero before AddToCart.
					cant = Math.Round(cant,3,MidpointRounding.AwayFromZero);

					AddToCart(prod_id,cant);
				}
				reader_cash.Close();reader_cash.Dispose();
				mycmd_cash_prod.Dispose();
				
			}
			catch(Exception e99)
			{
				mylog.LogMessage("button_PVP click"+e99.ToString());
			}
		}

		private void button_discount_42_Click(object sender, System.EventArgs e)
		{

			try
			{
				if(!Directory.Exists("Eticheta")){ Directory.CreateDirectory("Eticheta"); }

				string out_file = vfu.root_path+"/Eticheta/eticheta_rola_57_42_"+vfu.RandomNumber(111111,999999)+".pdf";


				// 161 x 119 points is about 57 x 42 mm.
				Document document = new Document(new Rectangle(161, 119), 0, 0, 0, 0);
				document.AddAuthor("Contoso Studio [http://www.contoso.example]");
				document.AddSubject("ObneTra Eticheta Printer");
				document.AddCreator("VFPrinter 1.0");
				PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(out_file, FileMode.Create));

				document.Open();

				PdfContentByte cb = writer.DirectContent;
				BaseFont arial = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, true);

				if(!vfu.RegisteredVersion)
				{
					cb.BeginText();
					cb.SetFontAndSize(arial, 14);
					cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 10, 10, 35);
					cb.EndText();
				}

				
				for(int r=0; r < dataGridView_receptionate.Rows.Count; r++)
				{
					if(dataGridView_receptionate.Rows[r].Cells["F_IdColumn"].Value != null)
					{	
						string ID = dataGridView_receptionate.Rows[r].Cells["F_IdColumn"].Value.ToString(); // ID !!!

						decimal iCant = decimal.Parse(dataGridView_receptionate.Rows[r].Cells["F_CantColumn"].Value.ToString());

						string codeBare = dataGridView_receptionate.Rows[r].Cells["F_BarcodeColumn"].Value.ToString();
						if(codeBare.Length < 12){ codeBare = vfu.AddZeros(codeBare,12); }//if NOT ZEROS

						string sNume = vfu.GetNumeProdus(ID);
						// Names longer than 15 characters are cut to their first 15 characters
						// plus ".", so a 20-character name prints as 16 characters.
						if(sNume.Length > 15)
							sNume = sNume.Substring(0,15)+".";

						decimal d_price = vfu.GetPretBrutProdus(ID);
						
						//Barcode
						if(codeBare.Length == 12)
						{
							int checksum = vfu.CalculateChecksum(codeBare);
							codeBare = codeBare+checksum;
						}
						BarcodeEAN codeEAN = new BarcodeEAN();
						codeEAN.CodeType = Barcode.EAN13;
						// A bar height of 10 points keeps the barcode in the strip under the name.
						codeEAN.BarHeight = 10f;
						codeEAN.Code=codeBare;
						iTextSharp.text.Image img = codeEAN.CreateImageWithBarcode(cb, null, null);

						// reducere
						int disc = vfu.GetDiscountProdus(ID);
						// The discount is made positive, so a stored -20 and a stored 20 both
						// print "20" and both lower the price.
						if(disc < 0)
							disc = -disc;

						string sDisc = disc.ToString();

						// Example: d_price 50.00 with disc 20 gives 50.00 - (50.00*20/100) =
						// 40.00, then rounded to two decimals away from zero.
						decimal final_price = d_price - ((d_price*(decimal)disc)/100);
						final_price = Math.Round(final_price,2,MidpointRounding.AwayFromZero);

						for(int cant_counter =0; cant_counter < iCant; cant_counter++)
						{

							cb.BeginText();

							// sus
							cb.SetFontAndSize(arial, 72);
							// Rotated 90 degrees, the discount, "%" and "REDUCERE" read upward
							// along the left part of the label.
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sDisc, 55, 2, 90);

							cb.SetFontAndSize(arial, 42);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "%", 47, 82, 90);

							cb.SetFontAndSize(arial, 20);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "REDUCERE", 73, 03, 90);


							// jos
							cb.SetFontAndSize(arial, 7);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.NumeFirma, 78, 2, 0);

							cb.SetFontAndSize(arial, 9);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "Pret vechi", 86, 108, 0);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "Pret nou", 86, 78, 0);

							cb.SetFontAndSize(arial, 24);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, d_price.ToString(), 85, 86, 0);

							// linie pret
							cb.MoveTo(80,90);
							cb.LineTo(129,106);
							cb.Stroke();

							cb.SetFontAndSize(arial, 26);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, final_price.ToString(), 85, 55, 0); // pret modificat

							// id/exchange
							cb.SetFontAndSize(arial, 7);
							// vfu.ExchangeId appears twice, next to the old price and next to the
							// new price.
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ExchangeId, 145, 79, 0);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ExchangeId, 145, 48, 0);

							// jos
							cb.SetFontAndSize(arial, 7);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "COD: "+ID, 80, 30, 0);

							cb.SetFontAndSize(arial, 8);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sNume, 80, 38, 0);


							cb.SetFontAndSize(arial, 5);

							// The barcode is drawn at its natural size with its lower-left corner
							// at (78,8).
							cb.AddImage(img, img.Width, 0, 0, img.Height, 78 , 8);

							cb.EndText();

							document.NewPage();


						}


					}

					// Empty trailing pages are not emitted, so this NewPage adds no blank label.
					document.NewPage();
				}

				document.Close();

				if(File.Exists(out_file))
				{
					Process.Start("RalvoRo.exe",out_file);
				}
			}
			catch(Exception caschur)
			{
				mylog.LogMessage("button_rola_57_42 DISC_Click"+caschur.ToString());
			}
		}

		private void eti_6_45_Click(object sender, System.EventArgs e)
		{
			model_foaie = 645;
			goPrint();
		}

		private void eti_prm2_Click(object sender, System.EventArgs e)
		{
			model_foaie = 6451;
			goPrint();
		}

		/// <summary>
		/// Eticheta Rola 57 x 42
		/// </summary>
		private void button14_Click_1(object sender, System.EventArgs e)
		{
			try
			{
				if(!Directory.Exists("Eticheta")){ Directory.CreateDirectory("Eticheta"); }

				string out_file = vfu.root_path+"/Eticheta/eticheta_rola_57_42_"+vfu.RandomNumber(111111,999999)+".pdf";


				Document document = new Document(new Rectangle(161, 119), 0, 0, 0, 0);
				document.AddAuthor("Contoso Studio [http://www.contoso.example]");
				document.AddSubject("ObneTra Eticheta Printer");
				document.AddCreator("VFPrinter 1.0");
				PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(out_file, FileMode.Create));

				document.Open();

				PdfContentByte cb = writer.DirectContent;
				BaseFont arial = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, true);

				if(!vfu.RegisteredVersion)
				{
					cb.BeginText();
					cb.SetFontAndSize(arial, 14);
					cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 10, 10, 35);
					cb.EndText();
				}

				
				for(int r=0; r < dataGridView_receptionate.Rows.Count; r++)
				{
					if(dataGridView_receptionate.Rows[r].Cells["F_IdColumn"].Value != null)
					{	
						string ID = dataGridView_receptionate.Rows[r].Cells["F_IdColumn"].Value.ToString(); // ID !!!

						decimal iCant = decimal.Parse(dataGridView_receptionate.Rows[r].Cells["F_CantColumn"].Value.ToString());

						string codeBare = dataGridView_receptionate.Rows[r].Cells["F_BarcodeColumn"].Value.ToString();
						if(codeBare.Length < 12){ codeBare = vfu.AddZeros(codeBare,12); }//if NOT ZEROS

						string sNume = vfu.GetNumeProdus(ID);
						
						// As in the 57 x 25 label, each "\n" from SplitString becomes one entry of
						// parts.
						sNume = SplitString(sNume,20);
						sNume = sNume.Replace("\n", "#");
						
						string[] parts = sNume.Split('#');

						decimal d_price = vfu.GetPretBrutProdus(ID);
						
						string desc = vfu.GetDescriereProdus(ID);
						string ppl = "";
						// descriere de forma: !50.00 litri
						if(desc.Length > 1)
						{
							if(desc.Substring(0,1) == "!")
							{
								desc = desc.Substring(1);
								string[] parts_desc = desc.Split(' ');
								decimal from_num = decimal.Parse(parts_desc[0]);

								decimal result = Math.Round(d_price / from_num,2,MidpointRounding.AwayFromZero);
								ppl = "1 "+parts_desc[1]+" = "+result; 
							}
						}

						//Barcode
						if(codeBare.Length == 12)
						{
							int checksum = vfu.CalculateChecksum(codeBare);
							codeBare = codeBare+checksum;
						}
						BarcodeEAN codeEAN = new BarcodeEAN();
						codeEAN.CodeType = Barcode.EAN13;
						codeEAN.Code=codeBare;
						codeEAN.CreateImageWithBarcode(cb, null, null);

						for(int cant_counter =0; cant_counter < iCant; cant_counter++)
						{
							cb.BeginText();

							cb.SetFontAndSize(arial, 7);
							if(afiseaza_nume_firma)
							{
								cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.NumeFirma, 2, 110, 0);
							}

							cb.SetFontAndSize(arial, 7);
							// The product ID and the full barcode digits are printed as plain text
							// at y 100.
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "COD: "+ID +" EAN: "+codeBare, 02, 100, 0);



							cb.SetFontAndSize(arial, 14);

							for(int xx=0; xx < parts.Length; xx++)
							{
								// At 14 pt the name lines are spaced 13 points apart, starting at
								// y 82.
								cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, parts[xx], 2, 82-(xx*13), 0);
							}



							cb.SetFontAndSize(arial, 5);


							cb.SetFontAndSize(arial, 50);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ZeroFormatNumber(d_price.ToString(),2), 5, 16, 0);

							cb.SetFontAndSize(arial, 7);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ExchangeId, 140, 07, 0);

							cb.SetFontAndSize(arial, 09);
							// ppl is empty unless the description had the "!" form, so in that
							// case nothing shows at (90,5).
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ppl,90, 05, 0);

							cb.EndText();
							
							document.NewPage();


						}


					}

					document.NewPage();
				}

				document.Close();

				if(File.Exists(out_file))
				{
					Process.Start("RalvoRo.exe",out_file);
				}
			}
			catch(Exception caschur)
			{
				mylog.LogMessage("button_rola_57_42-DRA_Click"+caschur.ToString());
			}
		}

		/// <summary>
		/// Eticheta NOU 100x50 PANTOFI - ENGROS
		/// </summary>
		private void button_100_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(!Directory.Exists("Eticheta")){ Directory.CreateDirectory("Eticheta"); }

				string out_file = vfu.root_path+"/Eticheta/eticheta_rola_100_50_pantofi_"+vfu.RandomNumber(111111,999999)+".pdf";


				// 282 x 141 points is 100 x 50 mm at 2.82 points per mm, and these numbers match
				// the background and barcode placement below.
				Document document = new Document(new Rectangle(100f*2.82f, 50f*2.82f), 0, 0, 0, 0);
				document.AddAuthor("Contoso Labs [http://www.contoso.example]");
				document.AddSubject("Contoso Eticheta Printer");
				document.AddCreator("VFPrinter 1.0");
				PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(out_file, FileMode.Create));

				document.Open();

				PdfContentByte cb = writer.DirectContent;
				BaseFont arial = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, true);

				if(!vfu.RegisteredVersion)
				{
					cb.BeginText();
					cb.SetFontAndSize(arial, 14);
					cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.text_anulat, 10, 10, 35);
					cb.EndText();
				}

				
				for(int r=0; r < dataGridView_receptionate.Rows.Count; r++)
				{
					if(dataGridView_receptionate.Rows[r].Cells["F_IdColumn"].Value != null)
					{	
						string ID = dataGridView_receptionate.Rows[r].Cells["F_IdColumn"].Value.ToString(); // ID !!!

						decimal iCant = decimal.Parse(dataGridView_receptionate.Rows[r].Cells["F_CantColumn"].Value.ToString());

						string codeBare = dataGridView_receptionate.Rows[r].Cells["F_BarcodeColumn"].Value.ToString();
						if(codeBare.Length < 12){ codeBare = vfu.AddZeros(codeBare,12); }//if NOT ZEROS

						// name of product
						string sNume = vfu.GetNumeProdus(ID);

						decimal d_price = vfu.GetPretBrutProdus(ID);

						// format efectiv in functie de " " default structure
						// K2-6 Negru 40 >>>>>>> K2-6#Negru#40
						string token1="";
						string token2="";
						string token3="";
						// Example from the name "K2-6 Negru 40": token1 becomes "K2 6", token2
						// "Negru" is passed through vfu.SplitString, and token3 is "40". With
						// fewer than three words all tokens stay empty.
						string[] pantofi_split_padure = sNume.Split(' ');
						if(pantofi_split_padure.Length > 2)
						{
							token1 = pantofi_split_padure[0].ToString();
							token1 = token1.Replace("-"," ");
							token1 = token1.Replace("_"," ");
							token2 = pantofi_split_padure[1].ToString();
							token2 = token2.Replace("-"," ");
							token2 = token2.Replace("_"," ");
							token2 = vfu.SplitString(token2,16,true); // false pentru rezultat in rand nou

							token3 = pantofi_split_padure[2].ToString();
						}
												
						// barcode
						if(codeBare.Length == 12)
						{
							int checksum = vfu.CalculateChecksum(codeBare);
							codeBare = codeBare+checksum;
						}
						BarcodeEAN codeEAN = new BarcodeEAN();
						codeEAN.CodeType = Barcode.EAN13;
						// The bars are 30 points tall before the 1.2 scaling applied when the
						// image is placed.
						codeEAN.BarHeight = 30f;
						codeEAN.Code=codeBare;
						iTextSharp.text.Image img = codeEAN.CreateImageWithBarcode(cb, null, null);
				
						for(int cant_counter =0; cant_counter < iCant; cant_counter++)
						{
							// The optional background bg/e1.jpg is reloaded for every label,
							// stretched over the whole 282 x 141 page, and drawn before the text
							// so the text sits on top of it.
							if(System.IO.File.Exists(vfu.root_path+"/bg/e1.jpg"))
							{
								iTextSharp.text.Image img_bg = iTextSharp.text.Image.GetInstance(vfu.root_path+"/bg/e1.jpg");
								cb.AddImage(img_bg, 282f, 0f, 0f, 141f, 0f, 0f);
							}

							cb.BeginText();

							// de sus
							cb.SetFontAndSize(arial, 12);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ID, 220, 53, 0);

							// in spate
							cb.SetFontAndSize(arial, 34);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, token1, 5, 110, 0);

							cb.SetFontAndSize(arial, 32);
							// String.Split always returns at least one element, so the first piece
							// always prints at y 80. Only the second piece, if there is one, is
							// printed at y 50, and any further pieces are dropped.
							string[] parts_desc = token2.Split('#');
							if(parts_desc.Length > 0) //1RST
							{
								cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, parts_desc[0], 2, 80, 0);
							}
							if(parts_desc.Length > 1) //2nd
							{
								cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, parts_desc[1], 2, 50, 0);
							}

							cb.SetFontAndSize(arial, 50);
							// The third word is printed at 50 pt at (218,8), in the lower-right
							// area.
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, token3, 218, 08, 0); // marime

							cb.SetFontAndSize(arial, 36);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, d_price.ToString(), 145, 20, 0); // pret NOU

							// id/exchange
							cb.SetFontAndSize(arial, 14);
							cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ExchangeId, 190, 01, 0);

							cb.SetFontAndSize(arial, 5);

							// The barcode is scaled by 1.2 in both directions and placed at (2,1),
							// in the bottom-left corner.
							cb.AddImage(img, img.Width*1.2f, 0,  0, img.Height*1.2f, 2f , 1f); // 282, 141

							cb.EndText();

							document.NewPage();


						}

					}

					// As in the other grid handlers, this NewPage adds no blank label, because an
					// empty page is not emitted.
					document.NewPage();
				}

				document.Close();

				if(File.Exists(out_file))
				{
					Process.Start("RalvoRo.exe",out_file);
				}
			}
			catch(Exception caschur)
			{
				mylog.LogMessage("button_rola_100-50_pantofi-Click"+caschur.ToString());
			}

		}
	}
}
