/*
 * Compares two boxed values and returns 1 when the relation holds and 0 otherwise, never a bool.
 * Each method of WMethods branches on the Type argument. Strings, bools and DateTimes are cast and
 * compared directly. Int32, Int64 and float values are turned into text, have commas replaced by
 * dots and are parsed before comparing. WMAttribute tags each method with the operator text it
 * implements. The ordering methods handle only the numeric types and DateTime, so a string, bool
 * or any other type falls through them and gets 0.
 */
using System;
using System.Globalization;

namespace allegro_api.obiekty.Allegro
{
    /// <summary>
    /// Carries operator text such as "&gt;=" for a comparison method; the constructor is the only
    /// place Method is set, since its setter is private.
    /// </summary>
    public class WMAttribute : Attribute
    {
        public string Method { get; private set; }

        public WMAttribute(string sMethod)
        {
            Method = sMethod;
        }
    }
    public class WMethods
    {

        /// <summary>
        /// Equality across six types. On the string, bool and DateTime branches the casts throw
        /// InvalidCastException if a boxed value has another type. The numeric branches call
        /// ToString on both arguments, so a null argument throws there, while two null strings
        /// compare equal and give 1.
        /// </summary>
        [WMAttribute("==")]
        public int TakieSame(Object dFirst, Object dSecond, Type typ)
        {
            // Stays 0 when typ matches none of the branches, so an unsupported type reads as "not
            // equal".
            int i = 0;
            if (typ == typeof(string))
            {
                if ((string)dFirst == (string)dSecond) i = 1;
                else i = 0;
            }
            else if (typ == typeof(Int64))
            {
                // Int64.TryParse uses the current culture and integer style. Any text it rejects
                // leaves e or f at 0, so that value compares as zero: "abc" against "0" gives 1
                // here.
                Int64.TryParse(dFirst.ToString().Replace(",", "."), out Int64 e);
                Int64.TryParse(dSecond.ToString().Replace(",", "."), out Int64 f);

                if (e == f) i = 1;
                else i = 0;
            }
            else if (typ == typeof(float))
            {

                // The comma is replaced with a dot before parsing, so "1,5" becomes "1.5". It is
                // parsed with the invariant culture, so it gives 1.5 whatever the current culture.
                float.TryParse(dFirst.ToString().Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float e);
                // Float equality is exact on the parsed values, so inputs that differ only beyond
                // float precision also match: 1.00000001 and 1 both parse to 1f and give 1.
                float.TryParse(dSecond.ToString().Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float f);
                if (e == f)
                    i = 1;
                else i = 0;
            }
            else if (typ == typeof(bool))
            {
                // Unboxing to bool needs both arguments to be boxed bools; a string such as "true"
                // throws InvalidCastException.
                if ((bool)dFirst == (bool)dSecond) i = 1;
                else i = 0;
            }
            else if (typ == typeof(Int32))
            {
                Int32.TryParse(dFirst.ToString().Replace(",", "."), out Int32 e);
                Int32.TryParse(dSecond.ToString().Replace(",", "."), out Int32 f);
                if (e == f) i = 1;
                else i = 0;
            }
            else if (typ == typeof(DateTime))
            {
                // DateTime == compares ticks only, so the same clock time with different Kind
                // values still counts as equal.
                if ((DateTime)dFirst == (DateTime)dSecond) i = 1;
                else i = 0;
            }

            return i;
        }

        /// <summary>
        /// Same branches as TakieSame with every test negated. For each supported type it returns 1
        /// minus the TakieSame result; for an unsupported type both return 0.
        /// </summary>
        [WMAttribute("!=")]
        public int Rozne(Object dFirst, Object dSecond, Type typ)
        {
            int i = 0;
            if (typ == typeof(string))
            {
                if ((string)dFirst != (string)dSecond) i = 1;
                else i = 0;
            }
            else if (typ == typeof(Int64))
            {
                Int64.TryParse(dFirst.ToString().Replace(",", "."), out Int64 e);
                Int64.TryParse(dSecond.ToString().Replace(",", "."), out Int64 f);

                if (e != f) i = 1;
                else i = 0;
            }
            else if (typ == typeof(float))
            {

                float.TryParse(dFirst.ToString().Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float e);
                float.TryParse(dSecond.ToString().Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float f);
                if (e != f)
                    i = 1;
                else i = 0;
            }
            else if (typ == typeof(bool))
            {
                if ((bool)dFirst != (bool)dSecond) i = 1;
                else i = 0;
            }
            else if (typ == typeof(Int32))
            {
                Int32.TryParse(dFirst.ToString().Replace(",", "."), out Int32 e);
                Int32.TryParse(dSecond.ToString().Replace(",", "."), out Int32 f);
                if (e != f) i = 1;
                else i = 0;
            }
            else if (typ == typeof(DateTime))
            {
                if ((DateTime)dFirst != (DateTime)dSecond) i = 1;
                else i = 0;
            }

            return i;
        }

        /// <summary>
        /// Covers only Int64, float, Int32 and DateTime, with the same parse-to-zero rule. An
        /// unparseable first value against "-1" is compared as 0 &gt;= -1 and returns 1.
        /// </summary>
        [WMAttribute(">=")]
        public int WiekszeRowne(Object dFirst, Object dSecond, Type typ)
        {
            int i = 0;
            if (typ == typeof(Int64))
            {
                Int64.TryParse(dFirst.ToString().Replace(",", "."), out Int64 e);
                Int64.TryParse(dSecond.ToString().Replace(",", "."), out Int64 f);

                if (e >= f) i = 1;
                else i = 0;
            }
            else if (typ == typeof(float))
            {

                float.TryParse(dFirst.ToString().Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float e);
                float.TryParse(dSecond.ToString().Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float f);
                if (e >= f)
                    i = 1;
                else i = 0;
            }
            else if (typ == typeof(Int32))
            {
                Int32.TryParse(dFirst.ToString().Replace(",", "."), out Int32 e);
                Int32.TryParse(dSecond.ToString().Replace(",", "."), out Int32 f);
                if (e >= f) i = 1;
                else i = 0;
            }
            else if (typ == typeof(DateTime))
            {
                // Like ==, DateTime >= compares ticks and ignores Kind.
                if ((DateTime)dFirst >= (DateTime)dSecond) i = 1;
                else i = 0;
            }

            return i;
        }

        /// <summary>
        /// Same branch set as WiekszeRowne; for equal inputs both this method and WiekszeRowne
        /// return 1.
        /// </summary>
        [WMAttribute("<=")]
        public int MniejszeRowne(Object dFirst, Object dSecond, Type typ)
        {
            int i = 0;
            if (typ == typeof(Int64))
            {
                Int64.TryParse(dFirst.ToString().Replace(",", "."), out Int64 e);
                Int64.TryParse(dSecond.ToString().Replace(",", "."), out Int64 f);

                if (e <= f) i = 1;
                else i = 0;
            }
            else if (typ == typeof(float))
            {

                float.TryParse(dFirst.ToString().Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float e);
                float.TryParse(dSecond.ToString().Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float f);
                if (e <= f)
                    i = 1;
                else i = 0;
            }
            else if (typ == typeof(Int32))
            {
                Int32.TryParse(dFirst.ToString().Replace(",", "."), out Int32 e);
                Int32.TryParse(dSecond.ToString().Replace(",", "."), out Int32 f);
                if (e <= f) i = 1;
                else i = 0;
            }
            else if (typ == typeof(DateTime))
            {
                if ((DateTime)dFirst <= (DateTime)dSecond) i = 1;
                else i = 0;
            }

            return i;
        }

        /// <summary>
        /// Strict form of WiekszeRowne: equal inputs, such as "5" and "5,0" as floats, return 0
        /// here.
        /// </summary>
        [WMAttribute(">")]
        public int Wieksze(Object dFirst, Object dSecond, Type typ)
        {
            int i = 0;
            if (typ == typeof(Int64))
            {
                Int64.TryParse(dFirst.ToString().Replace(",", "."), out Int64 e);
                Int64.TryParse(dSecond.ToString().Replace(",", "."), out Int64 f);

                if (e > f) i = 1;
                else i = 0;
            }
            else if (typ == typeof(float))
            {

                float.TryParse(dFirst.ToString().Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float e);
                float.TryParse(dSecond.ToString().Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float f);
                if (e > f)
                    i = 1;
                else i = 0;
            }
            else if (typ == typeof(Int32))
            {
                Int32.TryParse(dFirst.ToString().Replace(",", "."), out Int32 e);
                Int32.TryParse(dSecond.ToString().Replace(",", "."), out Int32 f);
                if (e > f) i = 1;
                else i = 0;
            }
            else if (typ == typeof(DateTime))
            {
                if ((DateTime)dFirst > (DateTime)dSecond) i = 1;
                else i = 0;
            }

            return i;
        }

        /// <summary>
        /// Strict form of MniejszeRowne; equal inputs return 0, and a string or bool typ returns 0
        /// as well.
        /// </summary>
        [WMAttribute("<")]
        public int Mniejsze(Object dFirst, Object dSecond, Type typ)
        {
            int i = 0;
            if (typ == typeof(Int64))
            {
                Int64.TryParse(dFirst.ToString().Replace(",", "."), out Int64 e);
                Int64.TryParse(dSecond.ToString().Replace(",", "."), out Int64 f);

                if (e < f) i = 1;
                else i = 0;
            }
            else if (typ == typeof(float))
            {

                float.TryParse(dFirst.ToString().Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float e);
                float.TryParse(dSecond.ToString().Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float f);
                if (e < f)
                    i = 1;
                else i = 0;
            }
            else if (typ == typeof(Int32))
            {
                Int32.TryParse(dFirst.ToString().Replace(",", "."), out Int32 e);
                Int32.TryParse(dSecond.ToString().Replace(",", "."), out Int32 f);
                if (e < f) i = 1;
                else i = 0;
            }
            else if (typ == typeof(DateTime))
            {
                if ((DateTime)dFirst < (DateTime)dSecond) i = 1;
                else i = 0;
            }
            return i;
        }
    }
}
