using System.Security.Cryptography;
using System.Text;

namespace emoToolKit.objekty.AB
{
    /// <summary>Pomocnicze operacje na tekstach i plikach.</summary>
    public static class plik
    {
        /// <summary>
        /// Skrót MD5 tekstu (UTF-8) zapisany szesnastkowo małymi literami. Ten sam tekst daje
        /// zawsze ten sam klucz, więc służy jako klucz zapisu w bazie (uprawnienia, kategorie, SK).
        /// </summary>
        public static string HashString(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                var sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
