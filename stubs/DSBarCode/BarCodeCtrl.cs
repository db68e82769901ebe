// Stands in for the DSBarCode BarCodeCtrl control: draws the value as a Code 39 bar code on a bitmap (ReturnImage).
using System;
using System.Drawing;

namespace DSBarCode
{
    public class BarCodeCtrl : IDisposable
    {
        public enum AlignType { Left, Center, Right, Top = Left }

        public string BarCode { get; set; } = "";
        public int Height { get; set; } = 40;
        public int TopMargin { get; set; }
        public int LeftMargin { get; set; }
        public bool ShowHeader { get; set; }
        public bool ShowFooter { get; set; }
        public string Header { get; set; } = "";
        public AlignType VertAlign { get; set; }
        public int Weight { get; set; } = 1;

        const string Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%*";
        // Code 39 patterns: 9 elements (bar, space, ...), 1 = wide
        static readonly string[] Patterns = {
            "000110100","100100001","001100001","101100000","000110001","100110000","001110000","000100101","100100100","001100100",
            "100001001","001001001","101001000","000011001","100011000","001011000","000001101","100001100","001001100","000011100",
            "100000011","001000011","101000010","000010011","100010010","001010010","000000111","100000110","001000110","000010110",
            "110000001","011000001","111000000","010010001","110010000","011010000","010000101","110000100","011000100","010101000",
            "010100010","010001010","000101010","010010100" };

        public Image ReturnImage()
        {
            string text = "*" + (BarCode ?? "").ToUpperInvariant() + "*";
            int narrow = Math.Max(1, Weight), wide = 3 * narrow;
            int width = LeftMargin * 2;
            foreach (char c in text) width += (Chars.IndexOf(c) < 0 ? 0 : 1) * (6 * narrow + 3 * wide + narrow);
            int textH = ShowFooter ? 14 : 0, headH = ShowHeader ? 14 : 0;
            var bmp = new Bitmap(Math.Max(width, 1), TopMargin + headH + Height + textH);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                int x = LeftMargin, y = TopMargin + headH;
                foreach (char c in text)
                {
                    int idx = Chars.IndexOf(c);
                    if (idx < 0) continue;
                    for (int i = 0; i < 9; i++)
                    {
                        int w = Patterns[idx][i] == '1' ? wide : narrow;
                        if (i % 2 == 0) g.FillRectangle(Brushes.Black, x, y, w, Height);
                        x += w;
                    }
                    x += narrow;
                }
                using (var f = new Font(FontFamily.GenericSansSerif, 8))
                {
                    if (ShowHeader) g.DrawString(Header, f, Brushes.Black, LeftMargin, TopMargin);
                    if (ShowFooter) g.DrawString(BarCode, f, Brushes.Black, LeftMargin, y + Height);
                }
            }
            return bmp;
        }

        public void Dispose() { }
    }
}
