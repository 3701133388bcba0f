using System.Globalization;

namespace bralaVik.Helpers
{
    public static class DecimalHelper
    {
        /// <summary>
        /// The number in the text, with either a comma or a point as decimal separator; 0 when it
        /// is not a number.
        /// </summary>
        public static decimal ParseString(string value)
        {
            decimal result;
            return decimal.TryParse((value ?? string.Empty).Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? result : 0m;
        }
    }
}
