/*
 * Splits a house-number string into building and flat parts: first at a slash, else around a
 * standalone word "m", "m." or "lok.", else the whole trimmed text is the building; blank input
 * gives two empty strings.
 */
namespace emoToolKit.Helpers
{
    /// <summary>Rozbiór numeru adresu na numer budynku i lokalu.</summary>
    public static class AddressHelper
    {
        public class AddressParts
        {
            public string BuildingNumber { get; set; }
            public string LocalPart { get; set; }
        }

        /// <summary>"12/4" lub "12 m 4" -&gt; budynek "12", lokal "4"; "12" -&gt; tylko budynek.</summary>
        public static AddressParts SplitBuildingAndLocal(string value)
        {
            var result = new AddressParts { BuildingNumber = string.Empty, LocalPart = string.Empty };
            if (string.IsNullOrWhiteSpace(value))
                return result;

            string text = value.Trim();
            // Only the first slash splits, so "12/4/5" gives "12" and "4/5".
            int slash = text.IndexOf('/');
            if (slash >= 0)
            {
                result.BuildingNumber = text.Substring(0, slash).Trim();
                result.LocalPart = text.Substring(slash + 1).Trim();
                return result;
            }

            string[] parts = text.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            int m = System.Array.FindIndex(parts, a => a.Equals("m", System.StringComparison.OrdinalIgnoreCase) || a.Equals("m.", System.StringComparison.OrdinalIgnoreCase) || a.Equals("lok.", System.StringComparison.OrdinalIgnoreCase));
            // The marker needs words on both sides, so "12 m" stays whole as the building, while
            // "12 a lok. 4" gives "12 a" and "4".
            if (m > 0 && m < parts.Length - 1)
            {
                result.BuildingNumber = string.Join(" ", parts, 0, m);
                result.LocalPart = string.Join(" ", parts, m + 1, parts.Length - m - 1);
                return result;
            }

            result.BuildingNumber = text;
            return result;
        }
    }
}
