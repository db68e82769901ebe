/*
 * Prints a "RETUR" slip, either through a Windows printer or as coded text lines in a file placed
 * in an export folder. The slip holds header texts, each grid row with a name and a positive
 * quantity, the list box lines and a footer. For a printer, PrintDocument resets the paging state
 * and calls Print, which raises OnPrintPage once per page. OnPrintPage resets the cursor py and
 * calls BuildContent, which runs BuildHead on page 1, then BuildTrash, then BuildFoot. BuildTrash
 * and BuildFoot return true when py gets near page_bottom and AutoPageBreak is on; that asks for
 * another page. The fields products_printed, all_products_printed and footer_printed let that next
 * page resume where the last one stopped.
 */
namespace Bar
{
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
	using FirebirdSql.Data.FirebirdClient;
	using System;
	using System.IO;

	public class TrashPrinter
	{
		private Font Font_6N = new Font("Arial", 6f, FontStyle.Regular, GraphicsUnit.Point, 0);
		private Font Font_8I = new Font("Arial", 8f, FontStyle.Italic, GraphicsUnit.Point, 0);
		private Font Font_8B = new Font("Arial", 8f, FontStyle.Bold, GraphicsUnit.Point, 0);
		private Font Font_8N = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
		private Font Font_9B = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
		private Font Font_9N = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		private Font Font_9I = new Font("Arial", 9f, FontStyle.Italic, GraphicsUnit.Point, 0);
		private Font Font_10N = new Font("Arial", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
		private Font Font_11N = new Font("Arial", 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
		private Font Font_11B = new Font("Arial", 11f, FontStyle.Bold, GraphicsUnit.Point, 0);
		private Font Font_12N = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
		private Font Font_12B = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
		private Font Font_14N = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Point, 0);
		private Font Font_14B = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Point, 0);
		/// <summary>
		/// Graphics of the page being printed, assigned by OnPrintPage; the drawing calls need a
		/// page in progress.
		/// </summary>
		private Graphics mypage = null;
		private SolidBrush brush = new SolidBrush(Color.Black);
		private Pen BlackPen = new Pen(Color.Black, 1f);
		private PrintDialog printDialog1;
		private PrintDocument printDocument1;
		private PrintPreviewDialog printPreviewDialog1;
		private FbConnection vfdbcon;
		private vflog mylog;
		private VFUtils vfu;
		/// <summary>
		/// Paper mode read from vfu.SET_banda(1) in the constructor. Only 57, 80 and 99 get their
		/// own branches; with any other value the item and list lines in BuildTrash are not drawn
		/// at all.
		/// </summary>
		private int banda = 57;
		private int page_left = 7;
		private int page_right = 200;
		private int page_top = 10;
		private int page_bottom = 230;
		/// <summary>
		/// Keeps -1 and is used here only inside log messages.
		/// </summary>
		private int masa_id = -1;
		/// <summary>
		/// 1-based position of the last grid row already handled, so that a following page skips
		/// the rows up to it.
		/// </summary>
		private int products_printed = 0;
		/// <summary>
		/// These two flags stop a page break from redrawing sections that are already finished.
		/// </summary>
		private bool all_products_printed = false;
		private bool footer_printed = false;
		private int page_number = 0;
		private int py = 0;

		private DataGridView dgv;
		private ListBox lb;

		
		private StreamWriter sw;
		/// <summary>
		/// True only during file output in PrintDocument; it switches the Build methods from
		/// drawing on mypage to writing lines to sw.
		/// </summary>
		private bool imp_fisc_kube = false;


		public TrashPrinter(FbConnection vfdbcon, VFUtils vfu)
		{
			this.vfdbcon = vfdbcon;
			this.vfu = vfu;
			mylog = new vflog();
			InitializeComponent();
			// ResetValues runs before banda is read; the margins below override the 57 defaults.
			// For example, banda 80 gives page_right 258 and page_bottom 320.
			ResetValues();
			banda = vfu.SET_banda(1);
			if (banda == 80)
			{
				page_right = 258;
				page_bottom = 320;
			}
			if (banda == 99)
			{
				page_left = 130;
				page_right = 389;
				page_bottom = 827;
			}
		}

		private void InitializeComponent()
		{
			BlackPen.Width = 0.5f;
			BlackPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
		}

		/// <summary>
		/// Only moves the cursor down. The callers compare py with page_bottom themselves to decide
		/// on a break.
		/// </summary>
		private void GoNextLine(int pix)
		{
			py += pix;
		}

		/// <summary>
		/// Builds a new PrintDocument on each call and hooks its events. PrintDocument calls this
		/// again before printing, so the printer name and paper size are set on a fresh document.
		/// </summary>
		private void ResetValues()
		{
			printDocument1 = new PrintDocument();
			printDocument1.BeginPrint += new PrintEventHandler(OnBeginPrint);
			printDocument1.PrintPage += new PrintPageEventHandler(OnPrintPage);

			printDialog1 = new PrintDialog();
			printDialog1.Document = printDocument1;
			printDialog1.AllowPrintToFile = true;
			printDialog1.AllowSelection = false;
			printDialog1.AllowSomePages = false;

			printPreviewDialog1 = new PrintPreviewDialog();
			printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			printPreviewDialog1.Document = printDocument1;
			printPreviewDialog1.Enabled = true;
			printPreviewDialog1.Location = new System.Drawing.Point(88, 116);
			printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
			printPreviewDialog1.Name = "printPreviewDialog1";
			printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
			printPreviewDialog1.Visible = false;
		}

		private void BuildHead()
		{
			try
			{

				// Header texts 1 to 4; an empty text is skipped in both output modes.
				string header1 = vfu.SET_ComandaText(1);
				string header2 = vfu.SET_ComandaText(2);
				string header3 = vfu.SET_ComandaText(3);
				string header4 = vfu.SET_ComandaText(4);

				if (imp_fisc_kube)
				{
					//antet				
					if (header1.Length > 0)
					{
						// File records start with "21;" and a second field that differs by line
						// (2, 1 or 5); the text is padded to 32 with AddSpacesAfter.
						sw.WriteLine("21;2;" + vfu.AddSpacesAfter(header1, 32));
					}
					if (header2.Length > 0)
					{
						sw.WriteLine("21;1;" + vfu.AddSpacesAfter(header2, 32));
					}
					if (header3.Length > 0)
					{
						sw.WriteLine("21;1;" + vfu.AddSpacesAfter(header3, 32));
					}
					if (header4.Length > 0)
					{
						sw.WriteLine("21;1;" + vfu.AddSpacesAfter(header4, 32));
					}

					sw.WriteLine("21;5;" + vfu.AddSpacesAfter("RETUR", 32) );

					string end_time4 = System.DateTime.Now.ToString(vfu.fullclientdateformat);
					sw.WriteLine("21;2;" + vfu.AddSpacesAfter(end_time4, 32));
				}
				else
				{


					//imagine logo					
					if (File.Exists(vfu.root_path + "/bg/logo.jpg") && banda != 99)
					{
						Image _img = new Bitmap(vfu.root_path + "/bg/logo.jpg");
						mypage.DrawImage(_img, 10, py);
						float _imgheight = _img.Height;
						GoNextLine((int)Math.Round(_imgheight) + 20);

					}

					//termico 12 cm
					if (banda == 99) GoNextLine(80);

					//antet					
					if (header1.Length > 0)
					{
						if (banda == 99)
						{
							mypage.DrawString(header1, Font_14N, brush, page_left, py);
							GoNextLine(20);
						}
						else
						{
							// Centred within the span from 0 to page_right - page_left, not offset
							// by page_left. With banda 57, (200 - 7) / 2 = 96 by integer division,
							// so an 80-unit-wide text starts at x = 56.
							mypage.DrawString(header1, Font_14N, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(header1, Font_14N).Width / 2), py);
							GoNextLine(20);
						}

					}
					if (header2.Length > 0)
					{
						if (banda == 99)
						{
							mypage.DrawString(header2, Font_14N, brush, page_left, py);
							GoNextLine(20);
						}
						else
						{
							mypage.DrawString(header2, Font_12N, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(header2, Font_12N).Width / 2), py);
							GoNextLine(20);
						}
					}
					if (header3.Length > 0)
					{
						if (banda == 99)
						{
							mypage.DrawString(header3, Font_14N, brush, page_left, py);
							GoNextLine(20);
						}
						else
						{
							mypage.DrawString(header3, Font_11N, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(header3, Font_12N).Width / 2), py);
							GoNextLine(20);
						}
					}
					if (header4.Length > 0)
					{
						if (banda == 99)
						{
							mypage.DrawString(header4, Font_14N, brush, page_left, py);
							GoNextLine(20);
						}
						else
						{
							mypage.DrawString(header4, Font_11N, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(header4, Font_12N).Width / 2), py);
							GoNextLine(20);
						}
					}
					GoNextLine(18);
					string end_time = System.DateTime.Now.ToString(vfu.fullclientdateformat);
					if (banda == 99)
					{
						mypage.DrawString("RETUR", Font_14B, brush, page_left + 30, py);
						GoNextLine(20);
						mypage.DrawString(end_time, Font_11B, brush, page_left + 30, py);
						GoNextLine(20);
					}
					else
					{
						mypage.DrawString("RETUR", Font_14B, brush, ((page_right - page_left) / 2) - (mypage.MeasureString("RETUR", Font_14B).Width / 2), py);
						GoNextLine(20);
						mypage.DrawString(end_time, Font_11B, brush, ((page_right - page_left) / 2) - (mypage.MeasureString(end_time, Font_11B).Width / 2), py);
						GoNextLine(20);
					}
					GoNextLine(8);
				}
			}
			catch (System.Exception vError)
			{
				mylog.LogMessage("PrintMasa:BuildHead(" + masa_id + ")" + vError.ToString());
			}
		}

		/// <summary>
		/// Returns true to ask for a new page, without drawing anything, when py has reached
		/// page_bottom - 50 (180 for banda 57) and AutoPageBreak is on. This way the footer is
		/// printed whole on the next page.
		/// </summary>
		private bool BuildFoot()
		{
			try
			{
				if (imp_fisc_kube)
				{
					sw.WriteLine("21;2;--------------------------------");
					sw.WriteLine("21;1;" + vfu.AddSpacesAfter("Unitatea: " + vfu.NumeFirma, 32));
					// File output prints the employee name from GetNumeAngajat after "Ospatar: ",
					// while the drawn footer uses GetSemnaturaAngajat.
					string numeangajat = vfu.GetNumeAngajat(vfu.loggeduserid);
					sw.WriteLine("21;1;" + vfu.AddSpacesAfter("Ospatar: " + numeangajat, 32));

					sw.WriteLine("21;3;" + vfu.AddSpacesAfter("(c)Imperial Bar /// www.pos-vendor.example", 32));					
				}
				else
				{

					if (py >= (page_bottom - 50)) if (vfu.AutoPageBreak) return true;

					GoNextLine(1);
					if (banda == 99)
					{
						mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ", Font_8N, brush, page_left, py);
					}
					else
					{
						mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ", Font_8N, brush, 0, py);
					}
					GoNextLine(12);

					//subsol					
					GoNextLine(10);
					mypage.DrawString("Unitatea: ", Font_8N, brush, page_left, py);
					GoNextLine(13);
					mypage.DrawString(vfu.NumeFirma, Font_9N, brush, page_left, py);
					GoNextLine(13);
					string numeangajat = vfu.GetSemnaturaAngajat(vfu.loggeduserid);
					mypage.DrawString(numeangajat, Font_9N, brush, page_left, py);
					GoNextLine(13);
					mypage.DrawString(System.DateTime.Now.ToString(vfu.fullclientdateformat), Font_10N, brush, page_left, py);

					if (banda == 99)
					{
						StringFormat drawFormat = new StringFormat();
						drawFormat.FormatFlags = StringFormatFlags.DirectionVertical;
						// For banda 99 the credit line is drawn vertically at a fixed point,
						// (page_left - 10, page_bottom - 300) = (120, 527), independent of py.
						mypage.DrawString("(c)Imperial Bar /// www.pos-vendor.example", Font_8N, brush, new Point(page_left - 10, page_bottom - 300), drawFormat);
					}
					else
					{					
					GoNextLine(25);
					mypage.DrawString("(c)Imperial Bar /// www.pos-vendor.example", Font_8N, brush, page_left, py);
					}

					GoNextLine(30); //spatiu separare intre nr de bonuri
					if (banda != 99)
					{
						// A visible dot ends the 30-unit gap. With doublebrnota set, a second gap
						// and dot follow.
						mypage.DrawString(".", Font_8N, brush, page_left, py);  //caracter spatiator
						if (vfu.doublebrnota)
						{
							GoNextLine(30);
							mypage.DrawString(".", Font_8N, brush, page_left, py);  //caracter spatiator
						}
					}
				}

				
				return false;
			}
			catch (System.Exception vError)
			{
				mylog.LogMessage("Printtrash:BuildFoot(" + masa_id + ")" + vError.ToString());
				return false;
			}
		}

		/// <summary>
		/// Walks every grid row. curr_index counts rows from 1, and rows up to products_printed are
		/// skipped; once continue_to_print turns true it stays true. Rows with a null List_IdColumn
		/// cell are skipped. A missing name gives an empty string and skips the row. An unparsable
		/// quantity becomes 0 and is rounded to 3 decimals, and only quantities above 0 are output.
		/// Returns true to break the page; returns false when finished or after logging an
		/// exception.
		/// </summary>
		private bool BuildTrash()
		{
			int curr_index = 0;
			bool continue_to_print = false;

			try
			{

				//collect trash
				for (int i = 0; i < dgv.Rows.Count; i++)
				{
					curr_index++;
					if (curr_index > products_printed) continue_to_print = true;
					if (continue_to_print && dgv.Rows[i].Cells["List_IdColumn"].Value != null)
					{
						string vprodus = "";
						try
						{
							vprodus = dgv.Rows[i].Cells["List_NumeColumn"].Value.ToString();
						}
						catch (System.Exception)
						{
							vprodus = "";
						}
						if (vprodus.Length > 0)
						{
							double vcantitate = 0;
							try
							{
								vcantitate = Double.Parse(dgv.Rows[i].Cells["List_CantColumn"].Value.ToString());
							}
							catch (System.Exception)
							{
								vcantitate = 0;
							}
							vcantitate = Math.Round(vcantitate, 3);
							if (vcantitate > 0)
							{
								
								string vpu = vfu.ZeroFormatNumber(vcantitate + " x " + vprodus, 2);

								if (imp_fisc_kube)
								{
									// A name longer than 15 characters is split into two lines,
									// and the second line then holds the rest of the name instead
									// of the quantity. For example, "Apa minerala plata 0.5"
									// becomes "Apa minerala pl" and "ata 0.5". Shorter names are
									// followed by a quantity line.
									string str_len_1 = vprodus;
									string str_len_2 = vcantitate.ToString();
									if (str_len_1.Length > 15)
									{
										str_len_1 = vprodus.Substring(0, 15);
										str_len_2 = vprodus.Substring(15);
									}
									sw.WriteLine("21;1;" + str_len_1);
									if (str_len_2 != "")
									{
										sw.WriteLine("21;1;" + vfu.AddSpacesAfter(str_len_2, 32));
									}
								}
								else
								{

									if (banda == 80)
									{
										mypage.DrawString(vpu, Font_11N, brush, page_left, py);
										GoNextLine(15);
									}
									if (banda == 99)
									{
										mypage.DrawString(vpu, Font_11N, brush, page_left, py);
										GoNextLine(15);
									}
									if (banda == 57)
									{
										mypage.DrawString(vpu, Font_11N, brush, page_left, py);
										GoNextLine(15);
									}
								}
							}
							// Updated for every named row, even one with quantity 0. So if row 12
							// triggers the break, the next page starts at row 13.
							products_printed = curr_index;
							if (py >= (page_bottom - 5)) if (vfu.AutoPageBreak) return true;
						}
					}
				}
				// The separator and the list box lines follow the rows, 10 units apart, with no
				// page-break check.
				GoNextLine(15);
				mypage.DrawString("###########################################", Font_8N, brush, page_left, py);
				GoNextLine(20);
				for (int i = 0; i < lb.Items.Count; i++)
				{
					string _line = lb.Items[i].ToString();
					if (!imp_fisc_kube)
					{
						if (banda == 80)
						{
							mypage.DrawString(_line, Font_8N, brush, page_left, py);
							GoNextLine(10);
						}
						if (banda == 99)
						{
							mypage.DrawString(_line, Font_8N, brush, page_left, py);
							GoNextLine(10);
						}
						if (banda == 57)
						{
							mypage.DrawString(_line, Font_8N, brush, page_left, py);
							GoNextLine(10);
						}
					}
				}


				return false;
			}
			catch (System.Exception vError)
			{
				mylog.LogMessage("PrintMasa:LoadMasa(" + masa_id + ")" + vError.ToString());
				return false;
			}
		}


		/// <summary>
		/// Replaces any '#' with a space, then rebuilds the text one character at a time. After the
		/// k-th '#' marker, a new marker is added once the measured width, minus the width of the
		/// markers already added, exceeds (k + 1) * width_pixeli. The markers become newlines at
		/// the end. This needs mypage set; on an exception it returns the text built so far.
		/// </summary>
		private string WrapText(string text2split, int width_pixeli, Font myfont)
		{
			string vtemp = "";
			try
			{
				int cnt_diez = 0;
				text2split = text2split.Replace("#", " ");
				//o parcurgere cu sansa unica
				for (int i = 0; i < text2split.Length; i++)
				{
					vtemp += text2split.Substring(i, 1);
					if ((mypage.MeasureString(vtemp, myfont).Width - (cnt_diez * mypage.MeasureString("#", myfont).Width)) > ((cnt_diez + 1) * width_pixeli))
					{
						vtemp += "#";
						cnt_diez++;
					}
				}
				vtemp = vtemp.Replace("#", "\n");
			}
			catch (System.Exception vError)
			{
				mylog.LogMessage("TrashPrint:WRAPTEXT " + vError.ToString());
			}
			return (vtemp);
		}


		private bool BuildContent()
		{
			bool do_break = false;

			// The header goes on page 1 only. File output sets page_number to 1 before calling
			// here so the header is written.
			if (page_number == 1) BuildHead();

			if (!all_products_printed)
			{
				do_break = BuildTrash();
				if (do_break)
				{
					return do_break;
				}
				else
				{
					//produsele sunt printate
					products_printed = 0;
					all_products_printed = true;
				}
			}
			if (!footer_printed)
			{
				do_break = BuildFoot();
				if (do_break)
				{
					return do_break;
				}
				else
				{
					//footerul este printat
					footer_printed = true;
				}
			}

			return (false);
		}


		private void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			page_number++;
			// The first page starts at page_top; later pages start at 0.
			py = page_top;
			if (page_number > 1) py = 0;
			mypage = e.Graphics;
			if (BuildContent())
			{
				e.HasMorePages = true;
			}
			else
			{
				e.HasMorePages = false;
			}
		}

		public void SetupPage()
		{

		}

		private void OnBeginPrint(object sender, PrintEventArgs e)
		{
		}

		/// <summary>
		/// Resets the paging state on each call. NO_PRINTER prints nothing. Errors are only logged,
		/// and "OK" is returned in every case.
		/// </summary>
		public string PrintDocument(DataGridView dgv, ListBox lb)
		{
			this.dgv = dgv;
			this.lb = lb;
			page_number = 0;
			products_printed = 0;
			all_products_printed = false;
			footer_printed = false;
			try
			{
				string selectat = vfu.SET_printer(1);

				if (selectat != vfu.NO_PRINTER)
				{
					if (selectat == vfu.PRINTER_KUBE)
					{
						imp_fisc_kube = true;
						page_number = 1;
						// Turns off AutoPageBreak on the shared vfu, so the single BuildContent
						// call never asks for a page break; it is not restored here.
						vfu.AutoPageBreak = false;
						string vfppath = vfu.root_path + "/temp";
						if (Directory.Exists(vfppath) == false)
						{
							Directory.CreateDirectory(vfppath);
						}
						string vfpxfile = vfu.root_path + "/xbube_tmp.txt";
						// Deleted first so AppendText starts from an empty file, whose first line
						// is "20".
						if (File.Exists(vfpxfile)) File.Delete(vfpxfile);
						sw = File.AppendText(vfpxfile);
						sw.WriteLine("20");
						BuildContent();
						sw.Close();
						sw.Dispose();
						string export_path = vfu.SET_BF_Export_Path();
						// The old ONLINE_NP.txt is removed first because File.Move throws when the
						// target already exists.
						if (File.Exists(export_path + "/ONLINE_NP.txt")) File.Delete(export_path + "/ONLINE_NP.txt");
						File.Move(vfpxfile, export_path + "/ONLINE_NP.txt");
						imp_fisc_kube = false;
					}
					else
					{
						ResetValues();

						printDocument1.PrinterSettings.PrinterName = selectat;

						if (banda == 99)
						{
							// PaperSize is in hundredths of an inch, so 390 by 827 is 3.9 by 8.27
							// inches.
							printDocument1.DefaultPageSettings.PaperSize = new PaperSize("DL", 390, 827);
						}
						printDocument1.Print();
					}
				}
			}
			catch (System.Exception vError)
			{
				mylog.LogMessage("BAR::TrashPrint:" + vError.ToString());
			}
			return ("OK");
		}



	}
}
