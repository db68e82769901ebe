/*
 * Builds a landscape A4 PDF report from the rows of a DataGridView, writes it to a timestamped
 * file in a Programari folder under vfu.root_path, and returns that file's path. PrintLista lays
 * out one nine-column iTextSharp table in this order: a heading from vfu.GetHeadText(), a centred
 * title, a bold header row, one bordered row per grid row that has an IdColumn value, and a footer
 * with vfu.VersionNumber. Errors during building are logged through vflog, not thrown. The
 * document and the stream are then closed in separate steps, so the caller can get a path back
 * even when the file was not fully written.
 */
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Hotel
{
    class GenerateListaProgramariPdf
    {
        FbConnection vfdbcon;
        vflog mylog;
        /// <summary>
        /// Supplies root_path, filenameformat, GetHeadText and VersionNumber, which PrintLista uses
        /// to place, name, head and sign the report.
        /// </summary>
        HotelUtils vfu;
        /// <summary>
        /// Replaced by the grid passed to each PrintLista call.
        /// </summary>
        DataGridView dgv;

        /// <summary>
        /// Only stores the references it is given; the logger is created here, one per instance.
        /// </summary>
        public GenerateListaProgramariPdf(FbConnection vfdbcon, HotelUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }

        /// <summary>
        /// Returns an empty string if the directory step throws before the path is built; after
        /// that the path is returned even if later steps failed and the file is partial or empty.
        /// </summary>
        public string PrintLista(DataGridView dgv)
        {
            this.dgv = dgv;
            // Rotate swaps the A4 width and height, giving a landscape page.
            Document doc = new Document(PageSize.A4.Rotate());
            doc.AddAuthor("AutoDeviz[www.sample-software.example]");
            doc.AddSubject("AutoDeviz by Sample Software");
            doc.AddCreator("AutoDeviz by Sample Software");
            string path = "";
            FileStream fs = null;
            try
            {
                if (!Directory.Exists(vfu.root_path + "/Programari")) { Directory.CreateDirectory(vfu.root_path + "/Programari"); }
                // Two calls that format to the same time string produce the same name, and
                // FileMode.Create overwrites the earlier file.
                path = vfu.root_path + "/Programari/serv_" + System.DateTime.Now.ToString(vfu.filenameformat) + ".pdf";
                fs = new FileStream(path, FileMode.Create);
                // Binds a writer to the document and stream; this must happen before doc.Open so
                // the content goes to the file.
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                // Every row must add exactly nine cells, or one cell with Colspan 9, so that the
                // cells stay under their headers.
                Table mytable = new Table(9);
                // Relative widths summing to 103; at 100 percent of the page width, Client gets
                // 18/103, about 17.5 percent, and Data 10/103, about 9.7 percent.
                float[] widths = new float[] { 10f, 8f, 18f, 8f, 13f, 13f, 13, 12f, 8f };
                mytable.Widths = widths;
                mytable.WidthPercentage = 100f;
                mytable.BorderWidth = 0f;
                mytable.Cellspacing = (float)5.0;
                mytable.CellsFitPage = true;
                // Pads a row that ends with fewer than nine cells, so a short row does not shift
                // the cells after it.
                mytable.AutoFillEmptyCells = true;
                // The first Phrase argument is the line leading, which is separate from the font
                // size.
                Cell myc = new Cell(new Phrase(11.0f, vfu.GetHeadText(), FontFactory.GetFont("Courier", 12.0f)));
                myc.Colspan = 9;
                myc.Border = Rectangle.NO_BORDER;
                myc.HorizontalAlignment = Element.ALIGN_LEFT;
                mytable.AddCell(myc);

                myc = new Cell(new Phrase(15.0f, "Raport pentru terapeut", FontFactory.GetFont("Courier", 14.0f)));
                myc.Colspan = 9;
                myc.Border = Rectangle.NO_BORDER;
                myc.HorizontalAlignment = Element.ALIGN_CENTER;
                mytable.AddCell(myc);
                // Only the first column gets a left border; the other header and data cells draw
                // top, bottom and right borders.
                myc = new Cell(new Phrase(10.0f, "Data", FontFactory.GetFont("Courier", 10.0f, iTextSharp.text.Font.BOLD)));
                myc.Colspan = 1;
                myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                myc.HorizontalAlignment = Element.ALIGN_LEFT;
                mytable.AddCell(myc);
                myc = new Cell(new Phrase(10.0f, "Ora", FontFactory.GetFont("Courier", 10.0f, iTextSharp.text.Font.BOLD)));
                myc.Colspan = 1;
                myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                myc.HorizontalAlignment = Element.ALIGN_LEFT;
                mytable.AddCell(myc);

                // Header columns in order: Data, Ora, Client, Cam., Servicii, Descriere,
                // Localizare, Sala, Total.
                myc = new Cell(new Phrase(10.0f, "Client", FontFactory.GetFont("Courier", 10.0f, iTextSharp.text.Font.BOLD)));
                myc.Colspan = 1;
                myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                myc.HorizontalAlignment = Element.ALIGN_LEFT;
                mytable.AddCell(myc);
                myc = new Cell(new Phrase(10.0f, "Cam.", FontFactory.GetFont("Courier", 10.0f, iTextSharp.text.Font.BOLD)));
                myc.Colspan = 1;
                myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                myc.HorizontalAlignment = Element.ALIGN_LEFT;
                mytable.AddCell(myc);
                myc = new Cell(new Phrase(10.0f, "Servicii", FontFactory.GetFont("Courier", 10.0f, iTextSharp.text.Font.BOLD)));
                myc.Colspan = 1;
                myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                myc.HorizontalAlignment = Element.ALIGN_LEFT;
                mytable.AddCell(myc);
                myc = new Cell(new Phrase(10.0f, "Descriere", FontFactory.GetFont("Courier", 10.0f, iTextSharp.text.Font.BOLD)));
                myc.Colspan = 1;
                myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                myc.HorizontalAlignment = Element.ALIGN_LEFT;
                mytable.AddCell(myc);
                myc = new Cell(new Phrase(10.0f, "Localizare", FontFactory.GetFont("Courier", 10.0f, iTextSharp.text.Font.BOLD)));
                myc.Colspan = 1;
                myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                myc.HorizontalAlignment = Element.ALIGN_LEFT;
                mytable.AddCell(myc);
                myc = new Cell(new Phrase(10.0f, "Sala", FontFactory.GetFont("Courier", 10.0f, iTextSharp.text.Font.BOLD)));
                myc.Colspan = 1;
                myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                myc.HorizontalAlignment = Element.ALIGN_LEFT;
                mytable.AddCell(myc);
                myc = new Cell(new Phrase(10.0f, "Total", FontFactory.GetFont("Courier", 10.0f, iTextSharp.text.Font.BOLD)));
                myc.Colspan = 1;
                myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                myc.HorizontalAlignment = Element.ALIGN_LEFT;
                mytable.AddCell(myc);
                // Rows whose IdColumn is null are skipped and add no cells.
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Cells["IdColumn"].Value != null)
                    {
                        // If any of these six cells holds null, ToString throws; the general catch
                        // logs it, the remaining rows are dropped and doc.Add is never reached, so
                        // the table is missing from the file.
                        string Data = dgv.Rows[i].Cells["DataColumn"].Value.ToString();
                        string Ora = dgv.Rows[i].Cells["OraColumn"].Value.ToString();
                        string Client = dgv.Rows[i].Cells["ClientNumeColumn"].Value.ToString();
                        string Servicii = dgv.Rows[i].Cells["ServnumeColumn"].Value.ToString();
                        string Camera = dgv.Rows[i].Cells["CameraColumn"].Value.ToString();
                        string Obs = dgv.Rows[i].Cells["ObsColumn"].Value.ToString();
                        myc = new Cell(new Phrase(7.0f, Data, FontFactory.GetFont("Courier", 10.0f)));
                        myc.Colspan = 1;
                        myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                        myc.HorizontalAlignment = Element.ALIGN_LEFT;
                        mytable.AddCell(myc);
                        myc = new Cell(new Phrase(7.0f, Ora, FontFactory.GetFont("Courier", 10.0f)));
                        myc.Colspan = 1;
                        myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        myc.HorizontalAlignment = Element.ALIGN_LEFT;
                        mytable.AddCell(myc);
                        myc = new Cell(new Phrase(7.0f, Client, FontFactory.GetFont("Courier", 10.0f)));
                        myc.Colspan = 1;
                        myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        myc.HorizontalAlignment = Element.ALIGN_LEFT;
                        mytable.AddCell(myc);
                        // Camera is added before Servicii to match the Cam. then Servicii header
                        // order, although the variables are read in the other order.
                        myc = new Cell(new Phrase(7.0f, Camera, FontFactory.GetFont("Courier", 10.0f)));
                        myc.Colspan = 1;
                        myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        myc.HorizontalAlignment = Element.ALIGN_LEFT;
                        mytable.AddCell(myc);
                        myc = new Cell(new Phrase(7.0f, Servicii, FontFactory.GetFont("Courier", 10.0f)));
                        myc.Colspan = 1;
                        myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        myc.HorizontalAlignment = Element.ALIGN_LEFT;
                        mytable.AddCell(myc);
                        // Obs fills the sixth column, under the Descriere header.
                        myc = new Cell(new Phrase(7.0f, Obs, FontFactory.GetFont("Courier", 10.0f)));
                        myc.Colspan = 1;
                        myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        myc.HorizontalAlignment = Element.ALIGN_LEFT;
                        mytable.AddCell(myc);
                        // Three single-space cells fill the Localizare, Sala and Total columns,
                        // which bring each data row to nine cells.
                        myc = new Cell(new Phrase(7.0f, " ", FontFactory.GetFont("Courier", 10.0f)));
                        myc.Colspan = 1;
                        myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        myc.HorizontalAlignment = Element.ALIGN_LEFT;
                        mytable.AddCell(myc);
                        myc = new Cell(new Phrase(7.0f, " ", FontFactory.GetFont("Courier", 10.0f)));
                        myc.Colspan = 1;
                        myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        myc.HorizontalAlignment = Element.ALIGN_LEFT;
                        mytable.AddCell(myc);
                        myc = new Cell(new Phrase(7.0f, " ", FontFactory.GetFont("Courier", 10.0f)));
                        myc.Colspan = 1;
                        myc.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER | Rectangle.RIGHT_BORDER;
                        myc.HorizontalAlignment = Element.ALIGN_LEFT;
                        mytable.AddCell(myc);
                    }
                }

                // Footer spans all nine columns with only a top border, in 6-point text.
                myc = new Cell(new Phrase(3.0f, "Sample Soft::Guest Manager v." + this.vfu.VersionNumber + " | www.samplesoft.example", FontFactory.GetFont("Courier", 6.0F)));
                myc.Colspan = 9;
                myc.Border = iTextSharp.text.Rectangle.TOP_BORDER;
                myc.HorizontalAlignment = Element.ALIGN_LEFT;
                mytable.AddCell(myc);

                // The table reaches the document only here, after every row is built; an exception
                // in any step above leaves the PDF without it.
                doc.Add(mytable);
            }
            catch (System.IO.IOException ioe)
            {
                mylog.LogMessage("GENPDFP::" + ioe.ToString());
            }
            catch (iTextSharp.text.DocumentException de)
            {
                mylog.LogMessage("GENPDFP::" + de.ToString());
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GENPDFP::" + ex.ToString());
            }
            try
            {
                // Closing flushes the document to the stream; it has its own try so that a failure
                // here is logged and fs is still closed below.
                doc.Close();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GENPDFP::" + ex.ToString());
            }
            // fs is null when the FileStream was never created, for example when the directory
            // step or the constructor threw.
            if (fs != null) { fs.Close(); }
            // The path is returned whether or not an error was logged, so callers cannot tell from
            // it alone that the PDF is complete.
            return path;
        }
    }

}
