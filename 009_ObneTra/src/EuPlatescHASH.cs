/*
 * Computes the fp_hash signature for a payment request. Each value is encoded as its trimmed
 * length followed by the trimmed text, or as "-" when it is null, blank or "\0". The pieces are
 * concatenated and signed with HMAC-MD5 under a key given as hex, and the digest is returned as 32
 * upper-case hex characters. Overloads take the values as a flat array or as name/value rows, with
 * the key as hex text or bytes. The ArrayToString helpers only format arrays for reading.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace ObneTra
{
    public class EuPlatescHASH
    {

        public string GetFP_HASH(byte[] keyAsHexaByteArray, string[] adata) {
		
            StringBuilder sb = new StringBuilder();
            // For example, {"10.00","RON",""} encodes as "510.003RON-".
            foreach (string s in adata) {
                if (s == null) {
                    sb.Append("-".ToString());
                } else if (s.Trim().Length == 0 || (s.Trim().Equals("\0"))) {
                    sb.Append("-".ToString());
                } else {
                    sb.Append(s.Trim().Length.ToString());
                    sb.Append(s.Trim().ToString());
                }
            }

            // UTF-8 here, so a length prefix counts characters while non-ASCII text contributes
            // more bytes than that.
            MemoryStream message = new MemoryStream(Encoding.UTF8.GetBytes(sb.ToString()));

            HMACMD5 hmac5 = new HMACMD5();
			hmac5.Key = keyAsHexaByteArray;
            
                // ByteArrayToString yields lower-case hex, which is upper-cased here.
                return ByteArrayToString(hmac5.ComputeHash(message)).ToUpper();
            
        }

        public string GetFP_HASH(string keyAsHexaString, string[] adata)
        {
            return GetFP_HASH(StringToByteArray(keyAsHexaString), adata);
        }

        public string GetFP_HASH(byte[] keyAsHexaByteArray, string[,] adata)
        {

            StringBuilder sb = new StringBuilder();
            // Length/2 is the row count of a two-column array; only column 1, the values, is
            // hashed, and the names are ignored.
            for (int i = 0; i < adata.Length / 2; i++) {
				String s = adata[i,1];
                if (s == null) {
                    sb.Append("-".ToString());
                } else if (s.Trim().Length == 0 || (s.Trim().Equals("\0"))) {
                    sb.Append("-".ToString());
                } else {
                    sb.Append(s.Trim().Length.ToString());
                    sb.Append(s.Trim().ToString());
                }
            }

            // ASCII here, unlike the UTF-8 used by the flat-array overload.
            MemoryStream message = new MemoryStream(Encoding.ASCII.GetBytes(sb.ToString()));

            HMACMD5 hmac5 = new HMACMD5();
            hmac5.Key = keyAsHexaByteArray;

            return ByteArrayToString(hmac5.ComputeHash(message)).ToUpper();
        }

        public string GetFP_HASH(string keyAsHexaString, string[,] adata)
        {
            return GetFP_HASH(StringToByteArray(keyAsHexaString), adata);
        }


        public static byte[] StringToByteArray(string hex)
        {
            // Two hex digits make one byte: "0A1B" gives {0x0A, 0x1B}. An odd trailing digit is
            // ignored, and a non-hex pair throws FormatException.
            return Enumerable.Range(0, hex.Length / 2)
                     .Select(x => Byte.Parse(hex.Substring(2 * x, 2), NumberStyles.HexNumber))
                     .ToArray();
        }

        public static string ByteArrayToString(byte[] hex)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hex) {
                sb.Append(b.ToString("x2").ToLower());
            }
            return sb.ToString();
        }

        public static String ArrayToString(string[] data) {
		
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("{");
            int i = 0;
            foreach (string s in data) {
                sb.AppendLine(" " + i.ToString() + ": " + s);
                i++;
            }
            sb.Append("}");
            return sb.ToString();
        }

        public static String ArrayToString(string[,] data) {
		
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("{");
            // Prints each row as "name: value", assuming two columns.
            for (int i=0; i<data.Length/2;i++) {
                String n = data[i, 0];
                string v = data[i, 1];
                sb.AppendLine(" " + n +": " + v);
            }
            sb.Append("}");
            return sb.ToString();
        }
    }
}
