namespace bralaVik.Helpers
{
    public static class LongHelper
    {
        /// <summary>The number in the text, or 0 when it is not a whole number.</summary>
        public static long ParseString(string value)
        {
            long result;
            return long.TryParse(value, out result) ? result : 0;
        }
    }
}
