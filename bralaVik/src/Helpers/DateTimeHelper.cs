using System;

namespace bralaVik.Helpers
{
    public static class DateTimeHelper
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// The date in the text; the current time when the text holds no date (a document without a
        /// readable date is dated now).
        /// </summary>
        public static DateTime ParseString(string value)
        {
            DateTime result;
            return DateTime.TryParse(value, out result) ? result : DateTime.Now;
        }

        /// <summary>Local time of a Unix timestamp (seconds since 1970-01-01 UTC).</summary>
        public static DateTime UnixTimestampToDateTime(double unixTimeStamp)
        {
            return UnixEpoch.AddSeconds(unixTimeStamp).ToLocalTime();
        }

        /// <summary>Unix timestamp (seconds since 1970-01-01 UTC) of a date.</summary>
        public static long DateTimeToUnixTimestamp(DateTime dateTime)
        {
            return (long)(dateTime.ToUniversalTime() - UnixEpoch).TotalSeconds;
        }
    }
}
