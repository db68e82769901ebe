using System.Text;
using System.Collections;

namespace ObneTra
{
	/// <summary>
	/// Summary description for Code128Content.
	/// </summary>
	public class Code128Content
	{
		//-------------------------------------------------------------------------
		//	Class Data
		//-------------------------------------------------------------------------
		#region Class Data
		private int[] mCodeList;
		#endregion

		//-------------------------------------------------------------------------
		//	Constructors/Destructors
		//-------------------------------------------------------------------------
		#region Constructors/Destructors
		public Code128Content(string AsciiData)
		{
			// The conversion runs once here; Codes returns this same array on every call.
			mCodeList = StringToCode128(AsciiData);
		}
		#endregion

		//-------------------------------------------------------------------------
		//	Methods
		//-------------------------------------------------------------------------
		#region Methods
		//	This function converts a string into a series of codes that may be passed to 
		//	the Code128Bin class.
		private int[]	StringToCode128( string AsciiData )
		{
			//	---------
			//	Initialise
			byte[]	DataBytes = ASCIIEncoding.ASCII.GetBytes(AsciiData);	
			//	Provide first 2 codes
			Code128Code.CodeSetAllowed csaFirst	= ( DataBytes.Length > 0 ) ? Code128Code.CodesetAllowedForChar( DataBytes[0] )	: Code128Code.CodeSetAllowed.Both;
			// Missing first or second characters count as Both, so they do not sway the start set.
			// An empty string therefore starts in CodeB.
			Code128Code.CodeSetAllowed csaSecond= ( DataBytes.Length > 1 ) ? Code128Code.CodesetAllowedForChar( DataBytes[1] )	: Code128Code.CodeSetAllowed.Both;
			//	Choose (mathematically) the better start set
			CodeSet	csStart	= GetBestStartSet( csaFirst, csaSecond );

			//	-----------------
			//	Get Codes needed
			ArrayList	BinCodes = new ArrayList( DataBytes.Length + 3 );
			//	Add initiation code
			BinCodes.Add( Code128Code.StartCodeForCodeSet( csStart ) );
			//	add codes for each character
			for( int i = 0 ; i < DataBytes.Length ; i++ )
			{
				// The bytes come from ASCII encoding, so any non-ASCII character arrives here as
				// '?' (63).
				int btThis = DataBytes[i];
				// -1 tells CodesForChar there is no following character to look ahead to.
				int btNext = (DataBytes.Length>(i+1)) ? DataBytes[i+1] : -1;
				// csStart is passed by ref so a codeset switch made for this character carries
				// over to the next one.
				BinCodes.AddRange( Code128Code.CodesForChar( btThis, btNext, ref csStart ) );
			}

			//	----------------
			//	Calculate Check
			//	initialise with start Code
			int				iCheck	= (int)BinCodes[0];
			//	now iterate other symbols
			for( int i = 1 ; i < BinCodes.Count ; i++ ) 
				iCheck += ( i * (int)BinCodes[i] );

			//	---------------
			//	Return result
			BinCodes.Add( (int)(iCheck%103) );
			// The stop code follows the check value. The check weights the start code by 1 and the
			// i-th later code by i, modulo 103: codes 104, 33, 34 give (104 + 33 + 68) % 103 =
			// 102.
			BinCodes.Add( Code128Code.StopCode() );
			return BinCodes.ToArray(typeof(int)) as int[];
		}
		
		//	This method implements a simple count-based algorithm to determine the CodeSet which minimises the 
		//	number of codes needed to print the barcode.
		private CodeSet GetBestStartSet( Code128Code.CodeSetAllowed csa1, Code128Code.CodeSetAllowed csa2 )
		{
			//	Count the leading characters that need set A & 
			//	decrement for each one that needs set B.
			int		iCount	= 0;
			// Each leading character that needs A adds 1, and each one that needs B subtracts 1.
			// Both adds nothing.
			iCount += ( csa1 == Code128Code.CodeSetAllowed.CodeA ) ? 1 : 0;
			iCount += ( csa1 == Code128Code.CodeSetAllowed.CodeB ) ? -1: 0;
			iCount += ( csa2 == Code128Code.CodeSetAllowed.CodeA ) ? 1 : 0;
			iCount += ( csa2 == Code128Code.CodeSetAllowed.CodeB ) ? -1: 0;

			// Ties, including two Both values, go to CodeB. For example, A followed by Both gives
			// 1, so the start is CodeA.
			return ( iCount <= 0 ) ? CodeSet.CodeB : CodeSet.CodeA;
		}
		#endregion

		//-------------------------------------------------------------------------
		//	Properties
		//-------------------------------------------------------------------------
		#region Properties
		public int[] Codes { get { return mCodeList; } }
		#endregion
	}
}
