using System.Drawing;

namespace MellaLix
{
    /// <summary>
    /// The icon shown for a file type: a page drawn with the extension on it.
    /// </summary>
    public static class WinIcon
    {
        public enum SystemIconSize { Large = 32, Small = 16 }

        public static Icon IconFromExtension(string extension, SystemIconSize size)
        {
            int px = (int)size;
            using (Bitmap bmp = new Bitmap(px, px))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The page is three quarters of the icon wide with an eighth margin on each side;
                // at 32 px it spans x 4 to 28 and is 31 px tall, so the outline stays inside the
                // bitmap.
                g.FillRectangle(Brushes.White, px / 8, 0, px * 3 / 4, px - 1);
                g.DrawRectangle(Pens.Gray, px / 8, 0, px * 3 / 4, px - 1);
                // The font is a quarter of the icon in pixels: 8 px at 32, 4 px at 16.
                using (Font f = new Font(FontFamily.GenericSansSerif, px / 4f, FontStyle.Bold, GraphicsUnit.Pixel))
                    g.DrawString(extension.TrimStart('.').ToUpper(), f, Brushes.SteelBlue, new RectangleF(0, px / 3f, px, px / 2f), new StringFormat { Alignment = StringAlignment.Center });
                return Icon.FromHandle(bmp.GetHicon());
            }
        }
    }
}
