using System;

namespace emo.SharedCode.webAPI.Order
{
    public class pomoc
    {
        /// <summary>
        /// Returns the trimmed part before the first separator. For example, "AB-1 / x" with
        /// separator "/" gives "AB-1". A null symbol throws.
        /// </summary>
        public static string CheckSymbol(string symbol, string separator)
        {
            if (!string.IsNullOrWhiteSpace(separator) && symbol.Contains(separator))
                return symbol.Split(new[] { separator }, StringSplitOptions.None)[0].Trim();
            else
                return symbol.Trim();
        }

        /// <summary>
        /// Returns false when the name contains any non-empty phrase, ignoring case. For example,
        /// "Kabel USB" with phrases {"usb"} gives false. Phrases are trimmed, and a whitespace-only
        /// phrase is skipped.
        /// </summary>
        public static bool CheckWyjatkiWykluczenia(string nazwa, string[] wyjatki)
        {
            bool canWarehouseMm = true;

            foreach (var item in wyjatki)
            {
                if (!string.IsNullOrWhiteSpace(item) && nazwa.ToLower().Contains(item.Trim().ToLower()))
                {
                    canWarehouseMm = false;
                    break;
                }
            }

            return canWarehouseMm;
        }
    }
}
