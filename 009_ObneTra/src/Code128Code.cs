using System;
using System.Collections;

namespace ObneTra
{
	/// <summary>
	/// Code 128 symbol values and bar patterns (sets A and B), used by Code128Content and Code128Rendering.
	/// </summary>
	public static class Code128Code
	{
		public enum CodeSetAllowed { CodeA, CodeB, Both }

		private const int cSHIFT = 98;
		private const int cCODEA = 101;
		private const int cCODEB = 100;
		private const int cSTARTA = 103;
		private const int cSTARTB = 104;
		private const int cSTOP = 106;

		// bar/space widths of each symbol value 0..106, in modules (bar first)
		public static readonly string[] Patterns = (
			"212222 222122 222221 121223 121322 131222 122213 122312 132212 221213 221312 231212 112232 122132 122231 113222 " +
			"123122 123221 223211 221132 221231 213212 223112 312131 311222 321122 321221 312212 322112 322211 212123 212321 " +
			"232121 111323 131123 131321 112313 132113 132311 211313 231113 231311 112133 112331 132131 113123 113321 133121 " +
			"313121 211331 231131 213113 213311 213131 311123 311321 331121 312113 312311 332111 314111 221411 431111 111224 " +
			"111422 121124 121421 141122 141221 112214 112412 122114 122411 142112 142211 241211 221114 413111 241112 134111 " +
			"111242 121142 121241 114212 124112 124211 411212 421112 421211 212141 214121 412121 111143 111341 131141 114113 " +
			"114311 411113 411311 113141 114131 311141 411131 211412 211214 211232 2331112").Split(' ');

		public static int StartCodeForCodeSet(CodeSet cs) { return cs == CodeSet.CodeA ? cSTARTA : cSTARTB; }

		public static int StopCode() { return cSTOP; }

		// Control characters need set A, lower case and DEL need set B, the rest fit both.
		public static CodeSetAllowed CodesetAllowedForChar(int CharAscii)
		{
			if (CharAscii >= 32 && CharAscii <= 95) return CodeSetAllowed.Both;
			return CharAscii < 32 ? CodeSetAllowed.CodeA : CodeSetAllowed.CodeB;
		}

		private static bool CharCompatibleWithCodeset(int CharAscii, CodeSet cs)
		{
			CodeSetAllowed csa = CodesetAllowedForChar(CharAscii);
			return csa == CodeSetAllowed.Both || (csa == CodeSetAllowed.CodeA && cs == CodeSet.CodeA) || (csa == CodeSetAllowed.CodeB && cs == CodeSet.CodeB);
		}

		private static int CodeValueForChar(int CharAscii) { return CharAscii >= 32 ? CharAscii - 32 : CharAscii + 64; }

		// A character outside the current set is reached with SHIFT when the next one fits the current set,
		// otherwise the set is switched (CurrCodeSet changes).
		public static int[] CodesForChar(int CharAscii, int LookAheadAscii, ref CodeSet CurrCodeSet)
		{
			if (CharCompatibleWithCodeset(CharAscii, CurrCodeSet))
				return new int[] { CodeValueForChar(CharAscii) };
			bool shift = LookAheadAscii != -1 && CharCompatibleWithCodeset(LookAheadAscii, CurrCodeSet);
			if (shift)
				return new int[] { cSHIFT, CodeValueForChar(CharAscii) };
			if (CurrCodeSet == CodeSet.CodeA) { CurrCodeSet = CodeSet.CodeB; return new int[] { cCODEB, CodeValueForChar(CharAscii) }; }
			CurrCodeSet = CodeSet.CodeA;
			return new int[] { cCODEA, CodeValueForChar(CharAscii) };
		}
	}
}
