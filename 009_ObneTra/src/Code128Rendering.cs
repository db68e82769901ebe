using System;
using System.Drawing;

namespace ObneTra
{
	/// <summary>
	/// Draws a Code 128 bar code (from Code128Content) on a bitmap.
	/// </summary>
	public static class Code128Rendering
	{
		private const int cQuietWidth = 10;
		private const int cBarHeight = 50;

		// BarWeight: pixels per module; AddQuietZone: 10 blank modules on each side.
		public static Image MakeBarcodeImage(string InputData, int BarWeight, bool AddQuietZone)
		{
			int[] codes = new Code128Content(InputData).Codes;
			int modules = codes.Length * 11 + 2 + (AddQuietZone ? 2 * cQuietWidth : 0);
			Bitmap bmp = new Bitmap(Math.Max(1, modules * BarWeight), cBarHeight * Math.Max(1, BarWeight));
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				int x = AddQuietZone ? cQuietWidth * BarWeight : 0;
				foreach (int code in codes)
				{
					string pattern = Code128Code.Patterns[code];
					for (int i = 0; i < pattern.Length; i++)
					{
						int w = (pattern[i] - '0') * BarWeight;
						if (i % 2 == 0) g.FillRectangle(Brushes.Black, x, 0, w, bmp.Height);
						x += w;
					}
				}
			}
			return bmp;
		}
	}
}
