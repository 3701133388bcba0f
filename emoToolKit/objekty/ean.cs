using System.Linq;

namespace emoToolKit.objekty
{
    public static class ean
    {
        /// <summary>
        /// Sprawdza kod kreskowy GTIN (EAN-8, UPC-A, EAN-13, GTIN-14): same cyfry, właściwa długość
        /// i zgodna cyfra kontrolna (wagi 3 i 1 liczone od prawej, bez cyfry kontrolnej).
        /// </summary>
        public static bool IsValidEan(string code)
        {
            if (string.IsNullOrEmpty(code))
                return false;
            if (!code.All(char.IsDigit))
                return false;
            if (code.Length != 8 && code.Length != 12 && code.Length != 13 && code.Length != 14)
                return false;

            int sum = 0;
            for (int i = code.Length - 2, pos = 0; i >= 0; i--, pos++)
            {
                int digit = code[i] - '0';
                sum += pos % 2 == 0 ? digit * 3 : digit;
            }
            int check = (10 - sum % 10) % 10;
            return check == code[code.Length - 1] - '0';
        }
    }
}
