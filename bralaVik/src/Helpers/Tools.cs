/*
 * Turns text into a fixed 32-character fingerprint by hashing its UTF-8 bytes with MD5; a null
 * text hashes like an empty one.
 */
using System.Security.Cryptography;
using System.Text;

namespace bralaVik.Helpers
{
    public static class Tools
    {
        /// <summary>MD5 of the UTF-8 text as 32 lower-case hex digits.</summary>
        public static string MD5(string value)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty));
                StringBuilder sb = new StringBuilder();
                // "x2" keeps the leading zero, so byte 10 becomes "0a" and the 16 hash bytes give
                // exactly 32 characters.
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
