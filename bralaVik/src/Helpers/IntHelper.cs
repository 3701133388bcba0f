using System;

namespace bralaVik.Helpers
{
    public static class IntHelper
    {
        /// <summary>The number in the text, or 0 when it is not a whole number.</summary>
        public static int ParseString(string value)
        {
            int result;
            return int.TryParse(value, out result) ? result : 0;
        }

        /// <summary>The value rounded to the nearest multiple of interval (halves away from zero).</summary>
        public static int RoundOff(int value, int interval)
        {
            return (int)Math.Round(value / (double)interval, MidpointRounding.AwayFromZero) * interval;
        }
    }
}
