// Stands in for iTextSharp 4.x iTextSharp.text.Color (iTextSharp.LGPLv2.Core has BaseColor only).
namespace iTextSharp.text
{
    public class Color : BaseColor
    {
        public static readonly Color WHITE = new Color(255, 255, 255);
        public static readonly Color BLACK = new Color(0, 0, 0);
        public static readonly Color GRAY = new Color(128, 128, 128);
        public static readonly Color LIGHT_GRAY = new Color(192, 192, 192);
        public static readonly Color RED = new Color(255, 0, 0);
        public static readonly Color GREEN = new Color(0, 255, 0);
        public static readonly Color BLUE = new Color(0, 0, 255);
        public static readonly Color YELLOW = new Color(255, 255, 0);

        public Color(int red, int green, int blue) : base(red, green, blue) { }
        public Color(System.Drawing.Color color) : base(color) { }
    }
}
