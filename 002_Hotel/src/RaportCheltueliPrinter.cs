/*
 * Builds a landscape A4 PDF expense report from the rows of a DataGridView and returns the path of
 * the written file. PrintRaport creates the output folder under the root path in HotelUtils, opens
 * an iTextSharp document, and fills one eight-column table. The table starts with two full-width
 * heading cells and a row of column titles. Each grid row with a room value adds eight cells plus
 * a full-width observations cell. The constructor only stores its collaborators, so the HotelUtils
 * passed in must already carry the root path, company name and client date format.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Hotel
{
    public class RaportCheltueliPrinter
    {
        private FbConnection vfdbcon;
        private vflog mylog;
        HotelUtils vfu;
        DataGridView dgv;

        /// <summary>
        /// Keeps the connection and the utilities object for later calls and creates its own vflog
        /// instance.
        /// </summary>
        public RaportCheltueliPrinter(FbConnection vfdbcon, HotelUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
        }
        /// <summary>
        /// The grid is kept in a field for the duration of the call. An empty camera string selects
        /// the all-rooms title, and the two dates are used only for the printed period.
        /// </summary>
        public String PrintRaport(DataGridView dgv,String camera,DateTime dela,DateTime pinala )
        {
            this.dgv = dgv;
            // The report folder is created on demand, so the first report on a machine does not
            // fail on a missing directory.
            if (!Directory.Exists(vfu.root_path + "/RapoartMiscari"))
            {
                Directory.CreateDirectory(vfu.root_path + "/RapoartMiscari");
            }
            // The name holds only the current year, month and day, without zero padding; month 3
            // and day 5 give "_3_5". Because FileMode.Create is used below, a second report on the
            // same day overwrites the first one.
            String fileName =vfu.root_path + "/RapoartMiscari/" + "RaportCheltueli_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".pdf";

            // Rotating A4 gives landscape pages, which leaves room for the eight columns.
            Document doc = new Document(PageSize.A4.Rotate());
            doc.AddAuthor("Example Software [http://www.example-software.example]");
            doc.AddSubject("ObneTra RaportCheltueli Printer");
            doc.AddCreator("Example Software");
            

            try
            {
                PdfWriter.GetInstance(doc, new FileStream(fileName, FileMode.Create));
                doc.Open();

                // Cells added with AddCell fill the table left to right and wrap after eight
                // columns. Every group of added cells must therefore total eight columns, and
                // column titles and data cells must be added in the same order.
                Table tabel = new Table(8);
                // The widths are relative weights that total 255. For example, "Nume Produs" gets
                // 70/255, about 27% of the page width, and "Camera" gets 10/255, about 4%.
                float[] widths = new float[] { 10, 30, 50,30, 70, 20, 20,25 };
                tabel.Widths = widths;
                tabel.WidthPercentage = 100;

                tabel.BorderWidth = 0;
                tabel.Cellspacing = 1;
                tabel.Cellpadding = 0;
                tabel.CellsFitPage = false;
                // Any row left short of eight columns is padded with empty cells instead of
                // shifting the next row's cells.
                tabel.AutoFillEmptyCells = true;


                // The company name spans all eight columns and is the only cell with all four
                // borders, so it frames the top of the table.
                Cell cell = new Cell(new Chunk(vfu.GetNumeFirma(), FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
                cell.Colspan = 8;
                cell.Border = Rectangle.TOP_BORDER + Rectangle.RIGHT_BORDER + Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabel.AddCell(cell);
               
                String attr = "Raport cheltueli pe";
                // Only the empty string selects the plural "camere" wording. Any other value,
                // including null, takes the single-room branch.
                if (camera != "")
                {
                    attr += " camera:"+camera;
                }
                else
                {
                    attr += " camere";
                }
                attr += "\npe perioada "+dela.ToString(vfu.clientdateformat) + " - "+pinala.ToString(vfu.clientdateformat);
                cell = new Cell(new Chunk(attr, FontFactory.GetFont(FontFactory.COURIER, 12, Font.BOLD)));
                cell.Colspan = 8;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabel.AddCell(cell);
                
                //titlu worksheet

                cell = new Cell(new Chunk("Camera", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabel.AddCell(cell);

                cell = new Cell(new Chunk("Data", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabel.AddCell(cell);

                cell = new Cell(new Chunk("Client", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabel.AddCell(cell);

                cell = new Cell(new Chunk("Id.Produs", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabel.AddCell(cell);

                cell = new Cell(new Chunk("Nume Produs", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabel.AddCell(cell);

                cell = new Cell(new Chunk("Cant", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabel.AddCell(cell);

                cell = new Cell(new Chunk("Brut", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabel.AddCell(cell);

                cell = new Cell(new Chunk("Factura", FontFactory.GetFont(FontFactory.COURIER, 10, Font.BOLD)));
                cell.Colspan = 1;
                cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tabel.AddCell(cell);
              

                // Rows whose room cell is null are skipped entirely, such as the blank new-row
                // line a grid can show. The other nine cells are read with ToString and no null
                // check, so they must hold values whenever the room cell does.
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Cells["CameraColumn"].Value != null)
                    {
                        
                        //tranzactii
                        cell = new Cell(new Chunk(dgv.Rows[i].Cells["CameraColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.RIGHT_BORDER+Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        tabel.AddCell(cell);

                        cell = new Cell(new Chunk(dgv.Rows[i].Cells["DataColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        tabel.AddCell(cell);

                        cell = new Cell(new Chunk(dgv.Rows[i].Cells["ClientColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        tabel.AddCell(cell);

                        cell = new Cell(new Chunk(dgv.Rows[i].Cells["ProdIdColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        tabel.AddCell(cell);

                        cell = new Cell(new Chunk(dgv.Rows[i].Cells["ProdNumeColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        tabel.AddCell(cell);

                        cell = new Cell(new Chunk(dgv.Rows[i].Cells["CantColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        tabel.AddCell(cell);

                        cell = new Cell(new Chunk(dgv.Rows[i].Cells["BrutColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        tabel.AddCell(cell);


                        cell = new Cell(new Chunk(dgv.Rows[i].Cells["FacturaColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                        cell.Colspan = 1;
                        cell.Border = Rectangle.RIGHT_BORDER + Rectangle.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        tabel.AddCell(cell);


                        // The observations text spans all eight columns, so each transaction
                        // prints as a second, centred line under its values.
                        cell = new Cell(new Chunk(dgv.Rows[i].Cells["ObsColumn"].Value.ToString(), FontFactory.GetFont(FontFactory.COURIER, 10)));
                        cell.Colspan = 8;
                        cell.Border = Rectangle.RIGHT_BORDER + Rectangle.LEFT_BORDER + Rectangle.BOTTOM_BORDER;
                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                        tabel.AddCell(cell);


                    }
                }

                // The whole table is added to the document at once, after every row is built. With
                // CellsFitPage off, a row can break across pages.
                doc.Add(tabel);
            }
            catch (DocumentException de)
            {
                System.Console.Error.WriteLine(de.Message);
            }
            catch (IOException ioe)
            {
                System.Console.Error.WriteLine(ioe.Message);
            }
            // Closing the document writes the final PDF content out through the writer and its
            // file stream.
            doc.Close();
            // The caller gets the full path so it can open or show the generated report.
            return fileName;
        }

    }
}
