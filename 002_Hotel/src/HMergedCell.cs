/*
 * Paints one grid cell as a slice of a colored bar that spans several adjacent columns of the same
 * row. Each cell in the span is expected to carry the same LeftColumn, RightColumn, texts and
 * flags. Paint sums the widths of the sibling cells and places text relative to the span's left
 * edge, so the strings run on across cell boundaries. The first and last cells add white notches
 * that give the bar an arrow shape, and a flag adds a thin red strip along the bottom. The cell's
 * own value is not drawn, since the base Paint is never called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace Hotel
{
    public class HMergedCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// First column index of the span, inclusive. Paint starts from it both when summing the
        /// span width and when finding this cell's offset within the span.
        /// </summary>
        public int LeftColumn
        {
            get
            {
                return m_nLeftColumn;
            }
            set 
            {
                m_nLeftColumn = value;
            }
        }

        /// <summary>
        /// End of the span as used for widths and the end arrow. Only columns up to RightColumn - 1
        /// are summed, so a bar over columns 3, 4 and 5 needs RightColumn = 6.
        /// </summary>
        public int RightColumn
        {
            get
            {
                return m_nRightColumn;
            }
            set
            {
                m_nRightColumn = value;
            }
        }

        /// <summary>
        /// Drawn in the top half of the bar at 10 pt; an empty string skips it.
        /// </summary>
        public string CustomerName
        {
            get
            {
                return m_nCustomerName;
            }
            set
            {
                m_nCustomerName = value;
            }
        }

        /// <summary>
        /// Drawn in the bottom half of the bar at 8 pt, indented slightly further than the name.
        /// </summary>
        public string CustomerDet
        {
            get
            {
                return m_nCustomerDet;
            }
            set
            {
                m_nCustomerDet = value;
            }
        }

        /// <summary>
        /// Drawn bold and centred vertically over the full bar height, so it overlaps CustomerName
        /// when both are set.
        /// </summary>
        public string ArrowText
        {
            get
            {
                return m_nArrowText;
            }
            set
            {
                m_nArrowText = value;
            }
        }

        public bool DrawStart
        {
            get
            {
                return m_nDrawStart;
            }
            set
            {
                m_nDrawStart = value;
            }
        }

        /// <summary>
        /// When true, a 2-pixel red strip is painted along the bottom of the bar.
        /// </summary>
        public bool AvansPlatit
        {
            get
            {
                return m_AvansPlatit;
            }
            set
            {
                m_AvansPlatit = value;
            }
        }

        public bool DrawEnd
        {
            get
            {
                return m_nDrawEnd;
            }
            set
            {
                m_nDrawEnd = value;
            }
        }

        /// <summary>
        /// Background fill of the bar; defaults to red.
        /// </summary>
        public Color ArrowColor
        {
            get
            {
                return arrowcolor;
            }
            set
            {
                arrowcolor = value;
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds,
            Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value,
            object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            try
            {
                int nColumnIndex = this.ColumnIndex;
                int nLeftColumnIndex = m_nLeftColumn;

                    Pen penArrow = new Pen(Brushes.Black);
                        // Each cell fills its whole bounds and draws its own bottom grid line,
                        // because the base painting of background and borders is skipped.
                        graphics.FillRectangle(new SolidBrush(arrowcolor), cellBounds);
                        graphics.DrawLine(new Pen(new SolidBrush(grid_color)), cellBounds.Left, cellBounds.Bottom - 1, cellBounds.Right, cellBounds.Bottom - 1);
                        // The right grid line is drawn only in the cell whose index equals
                        // RightColumn.
                        if (this.ColumnIndex == m_nRightColumn)
                        {
                            graphics.DrawLine(new Pen(new SolidBrush(grid_color)), cellBounds.Right - 1, cellBounds.Top, cellBounds.Right - 1, cellBounds.Bottom);
                        }
 
                StringFormat wrapedFormat = new StringFormat();
                wrapedFormat.Alignment = StringAlignment.Near;
                wrapedFormat.LineAlignment = StringAlignment.Near;
                wrapedFormat.Trimming = StringTrimming.EllipsisCharacter; 

                
                StringFormat NotwrapedFormat = new StringFormat();
                NotwrapedFormat.Alignment = StringAlignment.Near;
                NotwrapedFormat.LineAlignment = StringAlignment.Center;
                NotwrapedFormat.Trimming = StringTrimming.None; 

                // Width of the whole span. With LeftColumn 2, RightColumn 5 and cell widths 40, 50
                // and 60, this is 150.
                int nMergedWidth = 0;
                for(int nColIndex = m_nLeftColumn; nColIndex < m_nRightColumn; nColIndex ++)
                {
                    nMergedWidth += this.OwningRow.Cells[nColIndex].Size.Width;
                }

                // Distance from the span's left edge to this cell. For column 4 in that example it
                // is 90, so the text rectangle starts 90 pixels left of this cell and each cell
                // draws its own part of the same string.
                int nDeltaWidth = 0;
                for (int nColIndex = m_nLeftColumn; nColIndex < this.ColumnIndex; nColIndex++)
                {
                    nDeltaWidth += this.OwningRow.Cells[nColIndex].Size.Width;
                }

                if (m_nCustomerName.Length > 0)
                {
                    RectangleF rcText;
                   
                    rcText = new RectangleF(cellBounds.Left - nDeltaWidth, cellBounds.Top, nMergedWidth, cellBounds.Height / 2);
                    graphics.DrawString("    " + m_nCustomerName, new Font("Arial", 10, FontStyle.Regular), Brushes.White, rcText, wrapedFormat);

                }

                if (m_nCustomerDet.Length > 0)
                {
                    RectangleF rcText ;
                    rcText = new RectangleF(cellBounds.Left - nDeltaWidth, cellBounds.Top + cellBounds.Height / 2, nMergedWidth, cellBounds.Height / 2);
                    graphics.DrawString("      " + m_nCustomerDet, new Font("Arial", 8, FontStyle.Regular), Brushes.White, rcText, wrapedFormat);

                }

                if (m_nArrowText.Length > 0)
                {
                    RectangleF rcText ;

                    rcText = new RectangleF(cellBounds.Left - nDeltaWidth, cellBounds.Top, nMergedWidth, cellBounds.Height );
                    graphics.DrawString("    " + m_nArrowText, new Font("Arial", 10, FontStyle.Bold), Brushes.White, rcText, NotwrapedFormat);
                }

                // Only the first column of the span gets the tail notch. It is a white triangle
                // with its base on the left edge, pointing arrow_width pixels into the bar.
                if (DrawStart && this.ColumnIndex == m_nLeftColumn)
                {
                    System.Drawing.PointF[] curvePoints1 = 
                    {
                        new Point(cellBounds.Left, cellBounds.Top),
                        new Point(cellBounds.Left , cellBounds.Top + cellBounds.Height  -1),
                        new Point(cellBounds.Left + arrow_width, cellBounds.Top + cellBounds.Height /2 )
                    };

                    graphics.FillPolygon(new SolidBrush(Color.White), curvePoints1);

                }

                // In the last summed column, two white triangles cut away the top and bottom right
                // corners. The bar's colour is left forming a point at the middle of the right
                // edge.
                if (DrawEnd && this.ColumnIndex == m_nRightColumn - 1)
                {
                    PointF[] curvePoints2 = 
                    {
                        new Point(cellBounds.Right , cellBounds.Top),
                        new Point(cellBounds.Right, cellBounds.Top + cellBounds.Height/2),
                        new Point(cellBounds.Right - arrow_width, cellBounds.Top)
                    };

                    graphics.FillPolygon(new SolidBrush(Color.White), curvePoints2);


                    PointF[] curvePoints3 = 
                    {
                        new Point(cellBounds.Right , cellBounds.Top + cellBounds.Height/2),                        
                        new Point(cellBounds.Right, cellBounds.Top + cellBounds.Height -1),
                        new Point(cellBounds.Right - arrow_width, cellBounds.Top + cellBounds.Height-1)
                    };

                    graphics.FillPolygon(new SolidBrush(Color.White), curvePoints3);


                }

                if (m_AvansPlatit)
                {
                    int nRight = cellBounds.Right;
                    // In the last column the strip stops arrow_width pixels short, so it does not
                    // run into the white corner cut there.
                    if (DrawEnd && this.ColumnIndex == m_nRightColumn -1)
                    {
                        nRight = cellBounds.Right - arrow_width;
                    }

                    PointF[] curvePoints3 = 
                    {
                        new Point(cellBounds.Left, cellBounds.Bottom-2),
                        new Point(nRight, cellBounds.Bottom-2),
                        new Point(nRight, cellBounds.Bottom),
                        new Point(cellBounds.Left, cellBounds.Bottom)
                    
                    };

                    graphics.FillPolygon(new SolidBrush(Color.Red), curvePoints3);
                }
            }catch(Exception ex)
            {
                // Any exception while painting, such as a column index outside the row, is written
                // to Trace. The rest of this cell's drawing is then skipped instead of the
                // exception leaving Paint.
                Trace.WriteLine(ex.ToString());
            }
        }

        private string m_nCustomerName = "";
        private string m_nCustomerDet = "";
        private string m_nArrowText = "";
        private bool m_nDrawStart = true;
        private bool m_nDrawEnd = true;
        private int m_nLeftColumn;
        private int m_nRightColumn;
        /// <summary>
        /// Horizontal depth, in pixels, of both the start notch and the end point.
        /// </summary>
        private int arrow_width = 8;
        private Color arrowcolor = Color.Red;
        /// <summary>
        /// Colour of the grid lines the cell draws along its bottom and right edges.
        /// </summary>
        private Color grid_color = Color.FromArgb(95,146,188);
        private bool m_AvansPlatit;
    }
}
