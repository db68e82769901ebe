// Stands in for iTextSharp 4.x members that iTextSharp.LGPLv2.Core lacks: Table.WidthPercentage,
// Table.SpaceInsideCell, Table.TOP/BOTTOM/LEFT/RIGHT and Image.GetInstance(System.Drawing.Image, ImageFormat).
// Global namespace, so that files naming iTextSharp.text.Table in full find them too.
using System.IO;
using iTextSharp.text;

public static class ITextSharp4Shims
{
    extension(Table table)
    {
        // In 4.x both names set the width of the table as a percentage of the page.
        public float WidthPercentage { get => table.Width; set => table.Width = value; }
        public float SpaceInsideCell { get => table.Cellpadding; set => table.Cellpadding = value; }
    }

    extension(Table)
    {
        public static int TOP => Rectangle.TOP_BORDER;
        public static int BOTTOM => Rectangle.BOTTOM_BORDER;
        public static int LEFT => Rectangle.LEFT_BORDER;
        public static int RIGHT => Rectangle.RIGHT_BORDER;
    }

    extension(Image)
    {
        // The bitmap goes in as PNG bytes (lossless), whatever format is asked for.
        public static Image GetInstance(System.Drawing.Image image, System.Drawing.Imaging.ImageFormat format)
        {
            using (var ms = new MemoryStream())
            {
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return Image.GetInstance(ms.ToArray());
            }
        }
    }
}
