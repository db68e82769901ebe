using System;
using System.Security.Cryptography;
using System.Text;

namespace ObneTra
{
    /// <summary>
    /// Symmetric encryption of stored settings and passwords: AES-256-CBC, key and IV derived from
    /// the key string with PBKDF2, result as Base64. The same text and key always give the same
    /// result, so an encrypted password can be compared with a stored one.
    /// </summary>
    public class EncDec
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("ObneTra.EncDec");

        private static Aes MakeAes(string key)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(key ?? "", Salt, 1000))
            {
                aes.Key = kdf.GetBytes(32);
                aes.IV = kdf.GetBytes(16);
            }
            return aes;
        }

        public string Encrypt(string text, string key)
        {
            using (Aes aes = MakeAes(key))
            using (ICryptoTransform enc = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
                return Convert.ToBase64String(enc.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>Returns "" when the text is empty or was not made by Encrypt with this key.</summary>
        public string Decrypt(string text, string key)
        {
            if (string.IsNullOrEmpty(text)) return "";
            try
            {
                byte[] data = Convert.FromBase64String(text);
                using (Aes aes = MakeAes(key))
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
